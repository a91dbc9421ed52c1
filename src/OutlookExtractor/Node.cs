/*
 * Nodes of two trees linked by first-child, next-sibling and parent references. Node1 adds ids, a
 * block id and an offset. Node2 adds a parent id and two Leaf1 links, desc and list.
 */
namespace OutlookExtractor
{
    abstract class Node
    {
    }

    class Node1 : Node
    {
        internal ulong id;
        internal ulong blockId;
        internal ulong offset;

        internal Node1 child = null;
        internal Node1 next = null;
        internal Node1 parent = null;
    }
    class Node2 : Node
    {
        internal ulong id;
        internal ulong parent_id;

        internal Node2 child = null;
        internal Node2 next = null;
        internal Node2 parent = null;

        internal Leaf1 desc = null;
        internal Leaf1 list = null;
    }
}
