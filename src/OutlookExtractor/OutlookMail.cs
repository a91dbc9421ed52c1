using System;
using System.Collections.Generic;
using System.Text;

namespace OutlookExtractor
{
    [Serializable]
    class OutlookMail
    {
        internal readonly Dictionary<ItemType, Item> Items = new Dictionary<ItemType, Item>();
        internal readonly List<OutlookMail> Attachments = new List<OutlookMail>();

        internal byte[] Data(ItemType type)
        {
            Item item;
            return Items.TryGetValue(type, out item) ? item.data : null;
        }

        internal string Text(ItemType type)
        {
            byte[] data = Data(type);
            return data == null ? null : (Items[type].ref_type == ReferenceType.UnicodeString ? Encoding.Unicode : Encoding.Default).GetString(data).TrimEnd('\0');
        }

        internal uint Number(ItemType type) => Data(type)?.Length >= 4 ? BitConverter.ToUInt32(Data(type), 0) : 0;

        internal DateTime Date(ItemType type) => Data(type)?.Length >= 8 ? DateTime.FromFileTime(BitConverter.ToInt64(Data(type), 0)) : DateTime.MinValue;
    }
}
