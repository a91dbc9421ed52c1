using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace OutlookExtractor
{
	/// <summary>
	/// Context file class encapsulate work with item from PST file
	/// </summary>
	public abstract class PstFile
	{
		public enum CryptType
		{ 
			/// <summary>
			/// No crypting.
			/// </summary>
			NO_CRYPT = 0x00,
			/// <summary>
			/// Crypt bytes inside file.
			/// </summary>
			TRANSPOSE_CRYPT = 0x01,
			/// <summary>
			/// Crypt bytes using two additional tables.
			/// </summary>
			STRONG_CRYPT = 0x02
		};
		
		internal PstFile.CryptType crypt;
		/// <summary>
		/// PST file size.
		/// </summary>
		internal ulong size;
		/// <summary>
		/// Root node address for Index1.
		/// </summary>
		internal ulong index1;
		/// <summary>
		/// Root node address for Index2.
		/// </summary>
		internal ulong index2;
		/// <summary>
		/// Index1 tree.
		/// </summary>
		internal Tree1 tree1;
		/// <summary>
		/// Index2 tree.
		/// </summary>
		internal Tree2 tree2;
		/// <summary>
		/// Pointer for file
		/// </summary>
		internal BinaryReader file;
		/// <summary>
		/// Dictionary for attribute factory.
		/// </summary>
		Dictionary<uint, Attribute> xAttribs;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract PstFile.CryptType getCryptType(byte[] data);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract ulong fileSize(byte[] data);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract ulong index1start(byte[] data);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract ulong index2start(byte[] data);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract ulong convert(byte[] bytes, ulong offset);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract uint convert_half(byte[] bytes, ulong offset);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract ulong get_value(byte[] bytes, ref ulong offset);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract uint get_half_value
			(byte[] bytes, ref ulong offset);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract byte node1itemcount(byte[] data);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract byte node2itemcount(byte[] data);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract Tree.NodeLevel node1nodelevel(byte[] data);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract Tree.NodeLevel node2nodelevel(byte[] data);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract Id2Assoc getListAssociations
			(byte[] block, ref ulong offset);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected abstract ulong getListAssociationsHeaderSize();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract byte item1CountMax(byte[] data);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract byte item2CountMax(byte[] data);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract int filetype();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract ulong leaf1AdditionalOffset();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal abstract ulong leaf2AdditionalOffset();

		public event ProgressEvent progress;

		public event ParsingError error;

		internal delegate void NewMessageFound(OutlookMail e);

		public enum Stage
		{
			FIRST_TREE,
			SECOND_TREE,
			EXTRACTING,
		}

		public delegate void ProgressEvent(float percents, Stage stage);
		public delegate void ParsingError(string message, Exception e);

		private const int FILE_HEADER_SIZE = 514;

		private const int INDEX2_HEADER_SIZE = 512;

		private const int PST_MAP_ATTRIB = 1;

		private const int PST_MAP_HEADER = 2;

		private const string attacmentPrefix = "Attachment";
	}
}
