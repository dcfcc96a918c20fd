/*
 * Represents one common-parameter update record: a column kind, three key/value pairs, a reserved
 * block, an update format, a data size and the update value. The value is held either as a single
 * 32-bit word or as a byte array. Three constructors build records for sending, each setting
 * iLength. ToByte writes the fields in a fixed order and picks UpdateData or bUpdateArray
 * depending on whether the array is null. GetRecvData reads the same layout, checks the format and
 * size, and moves the caller's offset past a body padded to a multiple of four.
 */
using System;

using MixingConsole.Common;

namespace MixingConsole.Communicate
{
	/// <summary>
	/// Common Parameter Update用電文編集
	/// </summary>
	public class CommCommonParam
	{
		/// <summary>
		/// 共通パラメ更新データ長
		/// </summary>
		private static readonly int SIZE_BYTE_1DATA = 32;

		/// <summary>
		/// 共通パラメータデータ長
		/// </summary>
		private static readonly int MAX_SIZE = 1000;

		/// <summary>
		/// 電文データのバイト数
		/// </summary>
		public int iLength;

		public UInt32 ColumnKind;
		public UInt16 Key1;
		public UInt16 KeyValue1;
		public UInt16 Key2;
		public UInt16 KeyValue2;
		public UInt16 Key3;
		public UInt16 KeyValue3;
		/// <summary>
		/// Zeroed by every parameterized constructor and filled from the buffer by GetRecvData.
		/// </summary>
		public byte[] Reserve = new byte[6];
		public UInt16 UpdateFormat;
		public UInt32 DataSize;
		public UInt32 UpdateData;
        public UInt64 ulUpdateData;
        /// <summary>
        /// Whether this is null decides what ToByte writes: null writes UpdateData, non-null writes
        /// this array.
        /// </summary>
        public byte[] bUpdateArray = new byte[4];

        /// <summary>
        /// Used before GetRecvData. Until then bUpdateArray keeps its default four zero bytes, so
        /// ToByte would write the array.
        /// </summary>
        public CommCommonParam()
        {
        }

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public CommCommonParam(UInt32 ColumnKind, UInt16 Key1, UInt16 KeyValue1, UInt16 Key2, UInt16 KeyValue2, UInt16 Key3, UInt16 KeyValue3,
            enUpdateFormat UpdateFormat, UInt32 DataSize, UInt32 UpdateData)
        {
            iLength = SIZE_BYTE_1DATA;
            this.ColumnKind = ColumnKind;
            this.Key1 = Key1;
            this.KeyValue1 = KeyValue1;
            this.Key2 = Key2;
            this.KeyValue2 = KeyValue2;
            this.Key3 = Key3;
            this.KeyValue3 = KeyValue3;
            for (int i = 0; i < 6; i++)
            {
                Reserve[i] = 0;
            }
            this.UpdateFormat = (UInt16)UpdateFormat;
            this.DataSize = DataSize;
            this.UpdateData = UpdateData;
            // Null makes ToByte write the single UpdateData word.
            bUpdateArray = null;
        }

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public CommCommonParam(UInt32 ColumnKind, UInt16 Key1, UInt16 KeyValue1, UInt16 Key2, UInt16 KeyValue2, UInt16 Key3, UInt16 KeyValue3,
            enUpdateFormat UpdateFormat, UInt32 DataSize, UInt64 ulUpdateData)
        {
            // The parameter ulUpdateData shadows the field of the same name, so the field stays 0
            // and the value lives only in bUpdateArray. DataSize must be large enough for what
            // SetDataConv writes into it.
            iLength = SIZE_BYTE_1DATA + 4;
            this.ColumnKind = ColumnKind;
            this.Key1 = Key1;
            this.KeyValue1 = KeyValue1;
            this.Key2 = Key2;
            this.KeyValue2 = KeyValue2;
            this.Key3 = Key3;
            this.KeyValue3 = KeyValue3;
            for (int i = 0; i < 6; i++)
            {
                Reserve[i] = 0;
            }
            this.UpdateFormat = (UInt16)UpdateFormat;
            this.DataSize = DataSize;
            UpdateData = 0;
            bUpdateArray = new byte[DataSize];

            int iOffset = 0;
            //Byteﾃﾞｰﾀ配列作成
            Utiles.SetDataConv(bUpdateArray, (ulUpdateData), ref iOffset);
        }

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public CommCommonParam(UInt32 ColumnKind, UInt16 Key1, UInt16 KeyValue1, UInt16 Key2, UInt16 KeyValue2, UInt16 Key3, UInt16 KeyValue3,
            enUpdateFormat UpdateFormat, UInt32 DataSize, byte[] byUpdateDataArray)
        {	
		    this.ColumnKind = ColumnKind;
            this.Key1 = Key1;
		    this.KeyValue1 = KeyValue1;
            this.Key2 = Key2;
		    this.KeyValue2 = KeyValue2;
            this.Key3 = Key3;
	        this.KeyValue3 = KeyValue3;
            for (int i=0; i<6; i++)
            {
                Reserve[i] = 0;
            }
            this.UpdateFormat = (UInt16)UpdateFormat;
	        this.DataSize = DataSize;
            int iArraySize = 4;

            // An empty array becomes four zero bytes. A null array throws on Length.
            if (byUpdateDataArray.Length == 0)
            {
                bUpdateArray = new byte[4];
            }
            else
            {
                // Rounds the length up to a multiple of four; for example 5 gives (5 + 3) / 4 * 4
                // = 8, and iLength becomes 32 + 8 - 4 = 36. DataSize is taken as given, not from
                // the array length.
                iArraySize = (byUpdateDataArray.Length + 3) / 4 * 4;
                bUpdateArray = new byte[iArraySize];
                Array.Copy(byUpdateDataArray, bUpdateArray, byUpdateDataArray.Length);
            }
		    iLength = SIZE_BYTE_1DATA + iArraySize - 4;
        }

        /// <summary>
        /// Reads the fields in the same order ToByte writes them, advancing iOffset. It throws if
        /// the format or byte size is invalid, with iOffset already past the fixed fields.
        /// </summary>
        public void GetRecvData(byte[] byDataArray, ref int iOffset)
        {
            string strErrorMSg = "";
            Utiles.GetDataConv(byDataArray, ref ColumnKind, ref iOffset);
            Utiles.GetDataConv(byDataArray, ref Key1, ref iOffset);
            Utiles.GetDataConv(byDataArray, ref KeyValue1, ref iOffset);
            Utiles.GetDataConv(byDataArray, ref Key2, ref iOffset);
            Utiles.GetDataConv(byDataArray, ref KeyValue2, ref iOffset);
            Utiles.GetDataConv(byDataArray, ref Key3, ref iOffset);
            Utiles.GetDataConv(byDataArray, ref KeyValue3, ref iOffset);
            Utiles.GetDataConv(byDataArray, ref Reserve, ref iOffset);
            Utiles.GetDataConv(byDataArray, ref UpdateFormat, ref iOffset);
            Utiles.GetDataConv(byDataArray, ref DataSize, ref iOffset);

            //取得したﾃﾞｰﾀﾌｫｰﾏｯﾄを確認
            if (UpdateFormat == (ushort)enUpdateFormat.Format_Byte)
            {
                //Check size of update data
                if (DataSize == 0 || DataSize > MAX_SIZE)
                {
                    //取得したDataSize 異常
                    strErrorMSg = string.Format("Data length error in  CommCommonParam:GetRecvData() offset={0}, size={1}", iOffset, DataSize);
                    // An offset and size that fail validation are logged, then a generic exception
                    // is thrown.
                    Logger.GetInstance().Error(strErrorMSg);
                    throw new Exception("msg");
                }
                else if (DataSize <= 4)
                {
                    // A copy of the offset keeps the caller's offset from moving twice. A full
                    // word is read even for sizes 1 to 3, so UpdateData includes the padding
                    // bytes.
                    int tmpiOffset = iOffset;
                    Utiles.GetDataConv(byDataArray, ref UpdateData, ref tmpiOffset);
                }

                bUpdateArray = new byte[DataSize];
                for (int i = 0; i < (int)DataSize; i++)
                {
                    bUpdateArray[i] = byDataArray[iOffset + i];
                }
                // Moves past the padded body; for DataSize 5 the offset advances by 8, and for
                // DataSize 2 by 4.
                int iSzTmp = ((int)DataSize + 3) / 4 * 4;
                iOffset = iOffset + iSzTmp;

                if (DataSize == 8)
                {
                    int iArrayOffset = 0;
                    // For an 8-byte body the same bytes are also decoded into ulUpdateData,
                    // starting at the array's first byte.
                    Utiles.GetDataConv(bUpdateArray, ref ulUpdateData, ref iArrayOffset);
                }
            }
            else if (UpdateFormat == (ushort)enUpdateFormat.Format_Bit)
            {
                // Bit format carries one word; bUpdateArray is left as it was.
                Utiles.GetDataConv(byDataArray, ref UpdateData, ref iOffset);
            }
            else
            {
                //取得したﾃﾞｰﾀﾌｫｰﾏｯﾄ異常
                strErrorMSg = string.Format("Update format error in  CommCommonParam:GetRecvData() update format={0}", UpdateFormat);
                Logger.GetInstance().Error(strErrorMSg);
                throw new Exception("msg");
            }
        }

		/// <summary>
		/// 送信データ作成
		/// <param name="byDataArray"></param>
        /// <param name="iOffset"></param>
		/// </summary>
        public void ToByte(byte[] byDataArray, ref int iOffset)
        {
            // Writes at iOffset and advances it. The caller's buffer must have room from iOffset
            // for iLength bytes.
            Utiles.SetDataConv(byDataArray, ColumnKind, ref iOffset);
            Utiles.SetDataConv(byDataArray, Key1, ref iOffset);
            Utiles.SetDataConv(byDataArray, KeyValue1, ref iOffset);
            Utiles.SetDataConv(byDataArray, Key2, ref iOffset);
            Utiles.SetDataConv(byDataArray, KeyValue2, ref iOffset);
            Utiles.SetDataConv(byDataArray, Key3, ref iOffset);
            Utiles.SetDataConv(byDataArray, KeyValue3, ref iOffset);
            Utiles.SetDataConv(byDataArray, Reserve, ref iOffset);
            Utiles.SetDataConv(byDataArray, UpdateFormat, ref iOffset);
            Utiles.SetDataConv(byDataArray, DataSize, ref iOffset);
            //全差分以外は単一更新
            if (bUpdateArray == null)
            {
                Utiles.SetDataConv(byDataArray, UpdateData, ref iOffset);
            }
            else
            {
                //RMT差分
                Utiles.SetDataConv(byDataArray, bUpdateArray, ref iOffset);
            }
        }

		/// <summary>
		/// Key１で指定されたKeyValueをそのまま設定
		/// <param name="enKeyKind1">設定対象キー１</param>
        /// <param name="uiKeyValue1">設定すべきキー１の値</param>
		/// </summary>
        public bool GetKeyValue(enKeyKind enKeyKind1, ref ushort uiKeyValue1)
        {
            string strErrorMSg = "";
            // Keys are checked in the order Key1, Key2, Key3, and the first match wins. On no
            // match the output is left unchanged and false is returned.
            if (this.Key1 == (ushort)enKeyKind1)
            {
                uiKeyValue1 = this.KeyValue1;
            }
            else if (this.Key2 == (ushort)enKeyKind1)
            {
                uiKeyValue1 = this.KeyValue2;
            }
            else if (this.Key3 == (ushort)enKeyKind1)
            {
                uiKeyValue1 = this.KeyValue3;
            }
            else
            {
                strErrorMSg = string.Format(" Received data error. No key ID:0x{0:X4}] in CommCommonParam:GetKeyValue() ", (ushort)enKeyKind1);
                Logger.GetInstance().Error(strErrorMSg);
                return false;
            }
            return true;
        }

        public bool GetKeyValue(enKeyKind enKeyKind1, ref ushort uiKeyValue1, enKeyKind enKeyKind2, ref ushort uiKeyValue2)
        {
            // Stops at the first missing key; outputs already found stay assigned.
            if (GetKeyValue(enKeyKind1, ref uiKeyValue1) == false)
            {
                return false;
            }
            else if (GetKeyValue(enKeyKind2, ref uiKeyValue2) == false)
            {
                return false;
            }
            return true;
        }

        public bool GetKeyValue(enKeyKind enKeyKind1, ref ushort uiKeyValue1, enKeyKind enKeyKind2, ref ushort uiKeyValue2,
            enKeyKind enKeyKind3, ref ushort uiKeyValue3)
        {
            if (GetKeyValue(enKeyKind1, ref uiKeyValue1) == false)
            {
                return false;
            }
            else if (GetKeyValue(enKeyKind2, ref uiKeyValue2) == false)
            {
                return false;
            }
            else if (GetKeyValue(enKeyKind3, ref uiKeyValue3) == false)
            {
                return false;
            }
            return true;
        }

        public String GetStringUpdateArray()
        {
            if(bUpdateArray == null)
            {
                return("");
            }

            // The copy is one byte longer than bUpdateArray, so the converter receives an extra
            // trailing zero byte.
            byte[] byTmpArray = new byte[this.bUpdateArray.Length+1];
            Array.Copy(this.bUpdateArray, byTmpArray, this.bUpdateArray.Length);

            return(Data.DiffDispenser.ByteToString(byTmpArray));
        }
	}
}
