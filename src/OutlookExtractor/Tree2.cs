using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace OutlookExtractor
{
	/// <summary>
	/// Index2 class
	/// </summary>
	internal class Tree2
	{
		private const int INDEX2_HEADER_SIZE = 512;
		private PstFile pst;
		private Tree tree;
		private Dictionary<ulong, Node2> lost_found;
		internal uint totalNodes;
		private readonly Dictionary<ulong, Node2> nodes = new Dictionary<ulong, Node2>();

		internal Tree2(PstFile pst, PstFile.ProgressEvent progress)
		{
			this.pst = pst;
			this.progress += progress;
			lost_found = new Dictionary<ulong, Node2>();
			read(pst.index2, 0, 100);
			foreach (Node2 node in lost_found.Values)
				link(node);
			root = nodes[0x122];
		}

		private void read(ulong offset, float from, float span)
		{
			byte[] page = pst.read(offset, INDEX2_HEADER_SIZE);
			int count = pst.node2itemcount(page), w = pst.filetype() / 8;
			for (int i = count - 1; i >= 0; i--)
			{
				ulong at = (ulong)(i * 4 * w);
				if (pst.node2nodelevel(page) != Tree.NodeLevel.LEAF_LEVEL)
				{
					read(pst.convert(page, (ulong)(i * 3 * w + 2 * w)), from + span * (count - 1 - i) / count, span / count);
					progress?.Invoke(from + span * (count - i) / count, PstFile.Stage.SECOND_TREE);
					continue;
				}
				Node2 node = new Node2 { id = (uint)pst.get_value(page, ref at), desc = pst.tree1[pst.get_value(page, ref at)], list = pst.tree1[pst.get_value(page, ref at)], parent_id = (uint)pst.get_value(page, ref at) };
				nodes[node.id] = node;
				totalNodes++;
				if (!link(node))
					lost_found[node.id] = node;
			}
		}

		private bool link(Node2 node)
		{
			Node2 parent;
			if (node.parent_id == node.id || !nodes.TryGetValue(node.parent_id, out parent))
				return false;
			node.parent = parent;
			node.next = parent.child;
			parent.child = node;
			return true;
		}

		internal Node2 root
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal event PstFile.ProgressEvent progress;
	}
}
