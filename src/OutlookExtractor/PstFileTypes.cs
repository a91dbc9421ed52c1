/*
 * Opens a PST file by reading its fixed-size header, checking the four-byte signature and picking
 * a 32-bit or 64-bit layout from the type byte at offset 10. Each layout subclass supplies the
 * header offsets and field widths the base PstFile needs: 4-byte values and 2-byte halves for
 * 32-bit, 8-byte values and 4-byte halves for 64-bit. The factory passes the open BinaryReader and
 * the header to the chosen instance's open method. It throws PstFileException with a reason when
 * the type is not recognised or the file reports strong encryption.
 */
using System;
using System.IO;
using System.Linq;
using Entities.Exceptions.Outlook;

namespace OutlookExtractor
{
    class PstFileFactory
    {
        private const int FILE_TYPE_OFFSET = 10;
        private const byte FILE_TYPE_32 = 0x0e; //14;
        private const byte FILE_TYPE_64 = 0x17; //23;

        internal static readonly byte[] PST_SIGNATURE = { 0x21, 0x42, 0x44, 0x4E };

        internal static PstFile Open(string path)
        {
            BinaryReader reader = new BinaryReader(File.OpenRead(path));
            byte[] header = reader.ReadBytes(PstFile.FILE_HEADER_SIZE);
            // A short read, for example a file smaller than FILE_HEADER_SIZE, or a signature
            // mismatch gives type 0, which matches neither layout, so pst becomes null on the next
            // line.
            byte type = header.Length == PstFile.FILE_HEADER_SIZE && header.Take(4).SequenceEqual(PST_SIGNATURE) ? header[FILE_TYPE_OFFSET] : (byte)0;
            // Type 15 is accepted as a 32-bit layout alongside FILE_TYPE_32.
            PstFile pst = type == FILE_TYPE_64 ? new Pst64bitFile() : type == FILE_TYPE_32 || type == 15 ? new Pst32bitFile() : null;
            // open is only called when a layout was chosen, and its returned crypt type decides
            // acceptance; a null reason means success.
            string reason = pst == null ? "it is not an Outlook data file" : pst.open(reader, header) == PstFile.CryptType.STRONG_CRYPT ? "strong encryption is not supported" : null;
            if (reason == null)
                return pst;
            // The reader is closed only on the rejection path; on success the returned PstFile
            // keeps the reader.
            reader.Close();
            throw new PstFileException(path, reason);
        }
    }

    /// <summary>
    /// Layout with 4-byte values and 2-byte half values, read little-endian through BitConverter on
    /// the usual platforms.
    /// </summary>
    class Pst32bitFile : PstFile
    {
        private const int CRYPT_TYPE_OFFSET = 461;

        private const int TOTAL_FILE_SIZE_OFFSET = 168;

        private const int INDEX1_OFFSET = 196;
        private const int INDEX2_OFFSET = 188;

        //Offsets from where to read item counts.
        private const int NODE1_ITEM_COUNT_OFFSET = 496;
        /// <summary>
        /// Both node item counts share one offset, so node1 and node2 read the same byte; the same
        /// holds for the node levels.
        /// </summary>
        private const int NODE2_ITEM_COUNT_OFFSET = 496;
        //Offsets from where to read node levels.
        private const int NODE1_NODE_LEVEL_OFFSET = 499;
        private const int NODE2_NODE_LEVEL_OFFSET = 499;

        protected override CryptType getCryptType(byte[] data) => (CryptType)data[CRYPT_TYPE_OFFSET];
        protected override ulong fileSize(byte[] data) => BitConverter.ToUInt32(data, TOTAL_FILE_SIZE_OFFSET);
        protected override ulong index1start(byte[] data) => BitConverter.ToUInt32(data, INDEX1_OFFSET);
        protected override ulong index2start(byte[] data) => BitConverter.ToUInt32(data, INDEX2_OFFSET);
        internal override ulong convert(byte[] bytes, ulong offset) => BitConverter.ToUInt32(bytes, (int)offset);
        internal override uint convert_half(byte[] bytes, ulong offset) => BitConverter.ToUInt16(bytes, (int)offset);
        internal override byte node1itemcount(byte[] data) => data[NODE1_ITEM_COUNT_OFFSET];
        internal override byte node2itemcount(byte[] data) => data[NODE2_ITEM_COUNT_OFFSET];
        /// <summary>
        /// The maximum item count is the byte directly after the item count.
        /// </summary>
        internal override byte item1CountMax(byte[] data) => data[NODE1_ITEM_COUNT_OFFSET + 1];
        internal override byte item2CountMax(byte[] data) => data[NODE2_ITEM_COUNT_OFFSET + 1];
        internal override Tree.NodeLevel node1nodelevel(byte[] data) => (Tree.NodeLevel)data[NODE1_NODE_LEVEL_OFFSET];
        internal override Tree.NodeLevel node2nodelevel(byte[] data) => (Tree.NodeLevel)data[NODE2_NODE_LEVEL_OFFSET];
        /// <summary>
        /// The offset is advanced before the read, so the value comes from the old position: offset
        /// 8 reads bytes 8 to 11 and leaves offset at 12.
        /// </summary>
        internal override ulong get_value(byte[] bytes, ref ulong offset) { offset += 4; return convert(bytes, offset - 4); }
        internal override uint get_half_value(byte[] bytes, ref ulong offset) { offset += 2; return convert_half(bytes, offset - 2); }
        /// <summary>
        /// Reads three consecutive values, 12 bytes in this layout, with id2 cast down to uint.
        /// </summary>
        protected override Id2Assoc getListAssociations(byte[] block, ref ulong offset) => new Id2Assoc { id2 = (uint)get_value(block, ref offset), id = get_value(block, ref offset), table2 = get_value(block, ref offset) };
        protected override ulong getListAssociationsHeaderSize() => 4;
        internal override int filetype() => 32;
        /// <summary>
        /// No extra leaf offset in this layout, unlike the 64-bit layout's 4.
        /// </summary>
        internal override ulong leaf1AdditionalOffset() => 0;
        internal override ulong leaf2AdditionalOffset() => 0;
    }

    /// <summary>
    /// Layout with 8-byte values and 4-byte half values, so each get_value step moves the offset by
    /// 8.
    /// </summary>
    class Pst64bitFile : PstFile
    {
        private const int CRYPT_TYPE_OFFSET = 513;

        private const int TOTAL_FILE_SIZE_OFFSET = 184;

        private const int INDEX1_OFFSET = 240;
        private const int INDEX2_OFFSET = 224;

        //Offsets from where to read item counts.
        private const int NODE1_ITEM_COUNT_OFFSET = 488;
        private const int NODE2_ITEM_COUNT_OFFSET = 488;
        //Offsets from where to read node levels.
        private const int NODE1_NODE_LEVEL_OFFSET = 491;
        private const int NODE2_NODE_LEVEL_OFFSET = 491;

        protected override CryptType getCryptType(byte[] data) => (CryptType)data[CRYPT_TYPE_OFFSET];
        protected override ulong fileSize(byte[] data) => BitConverter.ToUInt64(data, TOTAL_FILE_SIZE_OFFSET);
        protected override ulong index1start(byte[] data) => BitConverter.ToUInt64(data, INDEX1_OFFSET);
        protected override ulong index2start(byte[] data) => BitConverter.ToUInt64(data, INDEX2_OFFSET);
        internal override ulong convert(byte[] bytes, ulong offset) => BitConverter.ToUInt64(bytes, (int)offset);
        internal override uint convert_half(byte[] bytes, ulong offset) => BitConverter.ToUInt32(bytes, (int)offset);
        internal override byte node1itemcount(byte[] data) => data[NODE1_ITEM_COUNT_OFFSET];
        internal override byte node2itemcount(byte[] data) => data[NODE2_ITEM_COUNT_OFFSET];
        internal override byte item1CountMax(byte[] data) => data[NODE1_ITEM_COUNT_OFFSET + 1];
        internal override byte item2CountMax(byte[] data) => data[NODE2_ITEM_COUNT_OFFSET + 1];
        internal override Tree.NodeLevel node1nodelevel(byte[] data) => (Tree.NodeLevel)data[NODE1_NODE_LEVEL_OFFSET];
        internal override Tree.NodeLevel node2nodelevel(byte[] data) => (Tree.NodeLevel)data[NODE2_NODE_LEVEL_OFFSET];
        /// <summary>
        /// Starting at offset 16, this reads bytes 16 to 23 and leaves offset at 24.
        /// </summary>
        internal override ulong get_value(byte[] bytes, ref ulong offset) { offset += 8; return convert(bytes, offset - 8); }
        internal override uint get_half_value(byte[] bytes, ref ulong offset) { offset += 4; return convert_half(bytes, offset - 4); }
        /// <summary>
        /// Three 8-byte values, 24 bytes in all; the uint cast keeps only the low 32 bits of id2.
        /// </summary>
        protected override Id2Assoc getListAssociations(byte[] block, ref ulong offset) => new Id2Assoc { id2 = (uint)get_value(block, ref offset), id = get_value(block, ref offset), table2 = get_value(block, ref offset) };
        protected override ulong getListAssociationsHeaderSize() => 8;
        internal override int filetype() => 64;
        internal override ulong leaf1AdditionalOffset() => 4;
        internal override ulong leaf2AdditionalOffset() => 4;
    }
}
