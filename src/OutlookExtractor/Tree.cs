/*
 * Leaf1 adds a size to Node1; Tree keeps a depth byte and a root node.
 */
namespace OutlookExtractor
{
    class Leaf1 : Node1
    {
        internal ushort size;
    }

    class Tree
    {
        internal enum NodeLevel { LEAF_LEVEL = 0, NODE_LEVEL = 1, ROOT_LEVEL = 2 };
        internal byte depth = 0;
        internal Node root = null;
    }
}
