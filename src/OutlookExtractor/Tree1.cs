using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace OutlookExtractor
{
	/// <summary>
	/// Index1 class.
	/// </summary>
	internal class Tree1
	{
		private const int INDEX1_HEADER_SIZE = 512;
		private PstFile pst;
		private Tree tree;
		internal uint totalNodes;
		private readonly Dictionary<ulong, Leaf1> leaves = new Dictionary<ulong, Leaf1>();

		internal Tree1(PstFile pst, PstFile.ProgressEvent progress)
		{
			this.pst = pst;
			this.progress += progress;
			root = new Node1 { offset = pst.index1 };
			read(root, 0, 100);
		}

		internal Leaf1 this[ulong id]
		{
			get { Leaf1 leaf; leaves.TryGetValue(id & ~1UL, out leaf); return leaf; }
		}

		private void read(Node1 parent, float from, float span)
		{
			byte[] page = pst.read(parent.offset, INDEX1_HEADER_SIZE);
			int count = pst.node1itemcount(page);
			for (int i = 0; i < count; i++)
			{
				ulong at = (ulong)(i * 3 * pst.filetype() / 8);
				Node1 node = pst.node1nodelevel(page) == Tree.NodeLevel.LEAF_LEVEL
					? new Leaf1 { id = pst.get_value(page, ref at), offset = pst.get_value(page, ref at), size = (ushort)pst.get_half_value(page, ref at) }
					: new Node1 { id = pst.get_value(page, ref at), blockId = pst.get_value(page, ref at), offset = pst.get_value(page, ref at) };
				if (node is Leaf1)
					leaves[node.id & ~1UL] = (Leaf1)node;
				else
				{
					read(node, from + span * i / count, span / count);
					progress?.Invoke(from + span * (i + 1) / count, PstFile.Stage.FIRST_TREE);
				}
			}
		}

		internal Node1 root
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal event PstFile.ProgressEvent progress;
	}
}
