using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace OutlookExtractor
{
    // One message (or one attachment) as the property context gave it: the item's data by its ItemType.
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

        internal void Save(BinaryWriter writer)
        {
            writer.Write(Items.Count);
            foreach (Item item in Items.Values)
            {
                writer.Write((int)item.item_type);
                writer.Write((int)item.ref_type);
                writer.Write(item.data == null ? -1 : item.data.Length);
                if (item.data != null)
                    writer.Write(item.data);
            }
            writer.Write(Attachments.Count);
            foreach (OutlookMail attachment in Attachments)
                attachment.Save(writer);
        }

        internal static OutlookMail Load(BinaryReader reader)
        {
            OutlookMail mail = new OutlookMail();
            for (int count = reader.ReadInt32(); count > 0; count--)
            {
                Item item = new Item { item_type = (ItemType)reader.ReadInt32(), ref_type = (ReferenceType)reader.ReadInt32() };
                int size = reader.ReadInt32();
                item.data = size < 0 ? null : reader.ReadBytes(size);
                mail.Items[item.item_type] = item;
            }
            for (int count = reader.ReadInt32(); count > 0; count--)
                mail.Attachments.Add(Load(reader));
            return mail;
        }
    }
}
