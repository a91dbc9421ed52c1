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

		internal Node1 root
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		internal event PstFile.ProgressEvent progress;
	}
}
