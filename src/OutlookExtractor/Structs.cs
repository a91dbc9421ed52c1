/*
 * Plain records for raw store data: attribute headers, B5 blocks, items with type, size, bytes and
 * offset, subblocks with both a relative and a file offset, block ranges and headers.
 */
using System;


namespace OutlookExtractor {
    internal struct xAttribute {
        internal ushort ext;
        internal ushort zero;
        internal ushort type;
        internal ushort map;       
    }

    internal struct Attribute {
        internal uint type;
        internal uint mytype;
        internal byte[] data;
    }

    internal struct BlockB5 {
        internal BlockB5Type type;
        internal ushort data_size;
        internal uint desc_offset;
    }  

    [Serializable]
    internal struct Item {
        internal ItemType item_type;
        internal ReferenceType ref_type;
        internal uint size;
        internal byte[] data;
        internal byte[] extra;

        internal ulong offset;
    }
 
    internal struct Subblock {
        internal byte[] data;
        internal uint size;

        internal ulong offset;
        internal ulong fileOffset;
    }

    internal struct BlockPair {
        internal ushort from;
        internal ushort to;
    }

    /// <summary>
    /// Like BlockPair, with from and to widened to uint, plus sb_num.
    /// </summary>
    struct BlockPairPointer {
        internal int sb_num;
        internal uint from;
        internal uint to;
    }

    struct Header {
        internal ushort index_offset;
        internal HeaderType type;
        internal uint offset;
    }
}
