using System;
using System.Collections.Generic;
using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// One changed table found by DiffDetector. DiffDetector.ToByte writes its 12-byte header
    /// (ushort TableVersion, ushort TableKind, ushort TableCode, ushort Index, int sub count)
    /// followed by the sub-entries.
    /// </summary>
    [Serializable]
    public class DiffResult
    {
        /// <summary>table version of the host table</summary>
        public ushort TableVersion;
        /// <summary>table kind</summary>
        public enTableKind TableKind;
        /// <summary>table code</summary>
        public enTableCode TableCode;
        /// <summary>table index (0x100 for a single-instance table, 1-based for repeated tables)</summary>
        public ushort Index;
        /// <summary>changed items of the table</summary>
        public List<DiffResultSub> DiffSubList = new List<DiffResultSub>();
    }

    /// <summary>
    /// One changed item of a table. DiffDetector.ToByte writes: uint TableSubCode, int key count,
    /// the keys (ushort KeyCode, ushort KeyValue), uint ColumnCode, then UpdateData.ToByte().
    /// </summary>
    [Serializable]
    public class DiffResultSub
    {
        /// <summary>sub code of the table</summary>
        public uint TableSubCode;
        /// <summary>keys that address the item (channel, table number, ...)</summary>
        public List<DiffKey> DiffKeyList = new List<DiffKey>();
        /// <summary>column code of the item</summary>
        public uint ColumnCode;
        /// <summary>new value: a byte block (DiffDataByte) or changed bits (DiffDataBit)</summary>
        public DiffUpdateData UpdateData;
    }

    /// <summary>
    /// Key of a changed item (code and value, 4 bytes on the wire)
    /// </summary>
    [Serializable]
    public class DiffKey
    {
        /// <summary>key code</summary>
        public ushort KeyCode;
        /// <summary>key value (1-based)</summary>
        public ushort KeyValue;
    }

    /// <summary>
    /// Update data of a changed item. Every update data starts with its format
    /// (ushort: 1 = byte block, 2 = bit items; the values of enUpdateFormat) and a reserved ushort.
    /// </summary>
    [Serializable]
    public abstract class DiffUpdateData
    {
        /// <summary>update format: byte block</summary>
        public const ushort FORMAT_BYTE = 1;
        /// <summary>update format: bit items</summary>
        public const ushort FORMAT_BIT = 2;

        /// <summary>
        /// Bytes of the update data
        /// </summary>
        public abstract byte[] ToByte();
    }

    /// <summary>
    /// Byte block update: the bytes at Offset of the table are replaced by Data.
    /// Layout: ushort format (1), ushort reserve, uint Offset, uint data size, data.
    /// </summary>
    [Serializable]
    public class DiffDataByte : DiffUpdateData
    {
        /// <summary>byte offset in the table</summary>
        public uint Offset;
        /// <summary>new bytes</summary>
        public byte[] Data = new byte[0];

        /// <summary>
        /// Bytes of the update data
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] abyData = (Data != null) ? Data : new byte[0];
            byte[] buf = new byte[12 + abyData.Length];
            int index = 0;
            Utiles.SetDataConv(buf, FORMAT_BYTE, ref index);
            Utiles.SetDataConv(buf, (ushort)0, ref index);
            Utiles.SetDataConv(buf, Offset, ref index);
            Utiles.SetDataConv(buf, (uint)abyData.Length, ref index);
            Utiles.SetDataConv(buf, abyData, ref index);
            return buf;
        }
    }

    /// <summary>
    /// Bit update: a list of bit items.
    /// Layout: ushort format (2), ushort reserve, uint item count, then each item.
    /// </summary>
    [Serializable]
    public class DiffDataBit : DiffUpdateData
    {
        /// <summary>changed bits</summary>
        public List<DiffDataBitItem> Items = new List<DiffDataBitItem>();

        /// <summary>number of bit items</summary>
        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>
        /// Bytes of the update data
        /// </summary>
        public override byte[] ToByte()
        {
            List<byte[]> aoItems = new List<byte[]>();
            int iSize = 8;
            foreach (DiffDataBitItem oItem in Items)
            {
                byte[] abyItem = oItem.ToByte();
                aoItems.Add(abyItem);
                iSize += abyItem.Length;
            }

            byte[] buf = new byte[iSize];
            int index = 0;
            Utiles.SetDataConv(buf, FORMAT_BIT, ref index);
            Utiles.SetDataConv(buf, (ushort)0, ref index);
            Utiles.SetDataConv(buf, (uint)Items.Count, ref index);
            foreach (byte[] abyItem in aoItems)
            {
                Utiles.SetDataConv(buf, abyItem, ref index);
            }
            return buf;
        }
    }

    /// <summary>
    /// One bit item: the bits set in BitMask of the bytes from Offset take the values of Data.
    /// Layout: ushort BitmapType, byte DetectInfo, byte Offset, BitMask (4 bytes),
    /// uint data size, data.
    /// </summary>
    [Serializable]
    public class DiffDataBitItem
    {
        /// <summary>bytes of BitMask (the code masks up to 3 consecutive bytes)</summary>
        public const int BIT_MASK_SIZE = 4;

        /// <summary>bitmap type (0x101.., 0x201.., 0x301..; 0 = none)</summary>
        public int BitmapType;
        /// <summary>detect info byte of the block</summary>
        public byte DetectInfo;
        /// <summary>byte offset in the block</summary>
        public byte Offset;
        /// <summary>changed bits of the bytes from Offset</summary>
        public byte[] BitMask = new byte[BIT_MASK_SIZE];
        /// <summary>new bytes from Offset</summary>
        public byte[] Data = new byte[0];

        /// <summary>
        /// Bytes of the item
        /// </summary>
        public byte[] ToByte()
        {
            byte[] abyData = (Data != null) ? Data : new byte[0];
            byte[] buf = new byte[4 + BIT_MASK_SIZE + 4 + abyData.Length];
            int index = 0;
            Utiles.SetDataConv(buf, (ushort)BitmapType, ref index);
            Utiles.SetDataConv(buf, DetectInfo, ref index);
            Utiles.SetDataConv(buf, Offset, ref index);
            for (int i = 0; i < BIT_MASK_SIZE; i++)
            {
                byte byMask = (BitMask != null && i < BitMask.Length) ? BitMask[i] : (byte)0;
                Utiles.SetDataConv(buf, byMask, ref index);
            }
            Utiles.SetDataConv(buf, (uint)abyData.Length, ref index);
            Utiles.SetDataConv(buf, abyData, ref index);
            return buf;
        }
    }
}
