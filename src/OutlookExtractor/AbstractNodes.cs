/*
 * Tag codes, value-kind codes and small records for reading a mail store file. ItemType names
 * match IMail and IAttachment properties, plus a folder name. ReferenceType names how a value is
 * typed. DescriptorEntry joins one of each with a 32-bit value. Id2Assoc links an id2 to an id and
 * a table2, and ItemExtra holds a name with raw bytes.
 */
using System;

namespace OutlookExtractor {
    enum ItemType : int {
        AtrribHeader = -1,
        ImportanceLevel = 0x17,
        Priotiry = 0x26,
        ReadReceipt = 0x29,
        OriginalSensitivity = 0x2E,
        Sensitivity = 0x036,
        Subject = 0x37,
        SenderDate = 0x039,
        OutlookSenderAddress = 0x3b,
        OutlookRecipientName = 0x51,
        Sender = 0x65,
        Topic = 0x070,
        Receiver = 0x076,
        EMailHeader = 0x07D,
        BCCAddress = 0xe02,
        CCAddress = 0x0e03,
        SendToAddress = 0x0e04,
        Date = 0x0e06,
        FlagBits = 0x0e07,
        MessageSize = 0x0e08,
        AttachmentSize = 0x0e20,
        PlainText = 0x01000,
        HTMLText = 0x01013,
        ReturnPath = 0x1046,
        FolderName = 0x3001,
        AttachmentData = 0x3701,
        AttachmentFileName = 0x3704,
        AttachmentMethod = 0x3705,
        AttachmentLongFileName = 0x3707,
        AttachmentPosition = 0x370b,
        AttachmentMimeTag = 0x370e,
        AttachmentMimeSequence = 0x3710,
        AttachmentId2 = 0x67f2
    }

    enum ReferenceType : int {
        Signed16bit = 0x02,
        Signed32bit = 0x03,
        Float = 0x04,
        Doble = 0x05,
        Signed64bit = 0x06,
        ApplicationTime = 0x07,
        Error32bit = 0x0A,
        Boolean = 0x0B,
        EmbeddedObject = 0x0D,
        Signed8byte = 0x14,

        String = 0x1E,
        UnicodeString = 0x1F,

        SysFileTime = 0x40,
        OLEGuid = 0x48,
        BinaryData = 0x102,

        /// <summary>
        /// Array kinds add 0x1000 to an element kind: 0x1003 is 0x1000 plus Signed32bit 0x03,
        /// 0x101E plus String 0x1E, 0x1102 plus BinaryData 0x102.
        /// </summary>
        Array32bit = 0x1003,
        Array64bit = 0x1014,

        ArrayString = 0x101E,
        ArrayBinary = 0x1102
    }

    internal struct DescriptorEntry {
        internal ItemType item_type;
        internal ReferenceType ref_type;
        internal uint value;
    }

    public struct Id2Assoc {
        internal uint id2;
        internal ulong id;
        internal ulong table2;
    }

    public struct ItemExtra {
        public string name;
        public byte[] value;
    }

}
