using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

		private static readonly CryptEngine engine = new TransposeCryptEngine();

		internal CryptType open(BinaryReader reader, byte[] header)
		{
			file = reader;
			size = fileSize(header);
			index1 = index1start(header);
			index2 = index2start(header);
			return crypt = getCryptType(header);
		}

		internal byte[] read(ulong offset, int count)
		{
			file.BaseStream.Position = (long)offset;
			return file.ReadBytes(count);
		}

		private byte[] block(ulong id)
		{
			Leaf1 leaf = tree1[id];
			byte[] data = read(leaf.offset, leaf.size);
			if (crypt == CryptType.TRANSPOSE_CRYPT && (id & 2) == 0)
				engine.Decrypt(data);
			return data;
		}

		private List<byte[]> blocks(ulong id, List<byte[]> list)
		{
			byte[] data = block(id);
			if ((id & 2) == 0)
				list.Add(data);
			else
				for (ulong i = 0, at = 8; i < BitConverter.ToUInt16(data, 2); i++)
					blocks(get_value(data, ref at), list);
			return list;
		}

		private Dictionary<uint, Id2Assoc> subnodes(ulong id, Dictionary<uint, Id2Assoc> list)
		{
			byte[] data = id == 0 ? new byte[4] : block(id);
			ulong at = getListAssociationsHeaderSize();
			for (int i = 0; i < BitConverter.ToUInt16(data, 2); i++)
			{
				if (data[1] != 0)
				{
					get_value(data, ref at);
					subnodes(get_value(data, ref at), list);
					continue;
				}
				Id2Assoc assoc = getListAssociations(data, ref at);
				list[assoc.id2] = assoc;
			}
			return list;
		}

		private static byte[] item(List<byte[]> heap, uint hid)
		{
			byte[] page = heap[(int)(hid >> 16)];
			int map = BitConverter.ToUInt16(page, 0) + 2 + 2 * (int)(hid >> 5 & 0x7FF);
			BlockPair pair = new BlockPair { from = BitConverter.ToUInt16(page, map), to = BitConverter.ToUInt16(page, map + 2) };
			return page.Skip(pair.from).Take(pair.to - pair.from).ToArray();
		}

		private OutlookMail context(ulong data, ulong sub)
		{
			List<byte[]> heap = blocks(data, new List<byte[]>());
			Dictionary<uint, Id2Assoc> subs = subnodes(sub, new Dictionary<uint, Id2Assoc>());
			Header header = new Header { type = (HeaderType)BitConverter.ToUInt16(heap[0], 2), offset = BitConverter.ToUInt32(heap[0], 4) };
			if (header.type != HeaderType.header_BCEC)
				throw new InvalidDataException("not a property context");
			byte[] records = item(heap, BitConverter.ToUInt32(item(heap, header.offset), 4));
			OutlookMail mail = new OutlookMail();
			for (int i = 0; i < records.Length; i += 8)
			{
				Item it = new Item { item_type = (ItemType)BitConverter.ToUInt16(records, i), ref_type = (ReferenceType)BitConverter.ToUInt16(records, i + 2) };
				uint value = BitConverter.ToUInt32(records, i + 4);
				if (!Enum.IsDefined(typeof(ItemType), it.item_type))
					continue;
				it.data = it.ref_type < ReferenceType.Doble || it.ref_type == ReferenceType.Error32bit || it.ref_type == ReferenceType.Boolean ? BitConverter.GetBytes(value)
					: (value & 0x1F) != 0 ? blocks(subs[value].id, new List<byte[]>()).SelectMany(b => b).ToArray()
					: value == 0 ? new byte[0] : item(heap, value);
				mail.Items[it.item_type] = it;
			}
			foreach (Id2Assoc assoc in subs.Values)
				if ((assoc.id2 & 0x1F) == 5)
					mail.Attachments.Add(context(assoc.id, assoc.table2));
			return mail;
		}

		internal void extract(NewMessageFound found)
		{
			tree1 = new Tree1(this, progress);
			tree2 = new Tree2(this, progress);
			uint done = 0;
			walk(tree2.root, found, ref done);
		}

		private void walk(Node2 node, NewMessageFound found, ref uint done)
		{
			for (; node != null; node = node.next)
			{
				bool folder = (node.id & 0x1F) == 2;
				if (!folder && (node.id & 0x1F) != 4)
					continue;
				progress?.Invoke(100f * ++done / tree2.totalNodes, Stage.EXTRACTING);
				OutlookMail mail;
				try
				{
					mail = context(node.desc.id, node.list?.id ?? 0);
				}
				catch (Exception e)
				{
					error?.Invoke(string.Format("The item {0:X} is broken", node.id), e);
					continue;
				}
				if (!folder)
					mail.Items.Remove(ItemType.FolderName);
				found(mail);
				if (folder)
				{
					walk(node.child, found, ref done);
					found(null);
				}
			}
		}

		public enum Stage
		{
			FIRST_TREE,
			SECOND_TREE,
			EXTRACTING,
		}

		public delegate void ProgressEvent(float percents, Stage stage);
		public delegate void ParsingError(string message, Exception e);

		internal const int FILE_HEADER_SIZE = 514;

		private const int INDEX2_HEADER_SIZE = 512;

		private const int PST_MAP_ATTRIB = 1;

		private const int PST_MAP_HEADER = 2;

		private const string attachmentPrefix = "Attachment";
	}
}
