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

		internal Node2 root
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal event PstFile.ProgressEvent progress;
	}
}
