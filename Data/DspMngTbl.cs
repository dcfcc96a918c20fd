/*
 * Holds a DSP management table made of a version number and 128 DspCtlDataTag entries, and
 * converts it to and from a flat byte image. GetDefault builds a fresh table from the setup
 * defaults. ClearChangeFlg resets per-channel audio-control data for AC_2 modules. ToByte writes
 * the version and then each entry in index order into a fixed 32770-byte buffer, and GetRecvData
 * reads them back in the same order, so the two sequences must stay in step or every later field
 * is shifted.
 */
using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// DSP管理テーブルデータtag
    /// </summary>
    [Serializable()]
    public class DspMngTbl : BaseTableData
    {
        //ロガー
        private Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// テーブルサイズチェック用定数
        /// </summary>
        private const int DEF_TBL_SIZE = 32770;			//テーブルサイズ

        //テーブルバージョン
        private ushort pshTblVersion = 0;
        /// <summary>
        /// Every set through this property is logged, but GetRecvData writes the backing field
        /// directly, so a received version leaves no log entry.
        /// </summary>
        public ushort shTblVersion
		{
			get { return this.pshTblVersion; }
			set
			{
				this.poLogger.Info(string.Format("set DspMngTbl.shTblVersion={0}", value));
				this.pshTblVersion = value;
			}
		}

        //DSP Control Data
        public DspCtlDataTag[] poDspCtlData = Utiles.AryNewer<DspCtlDataTag>.NewArray(128);

		///<summary>
		///デフォルト値設定
		///</summary>
		public static DspMngTbl GetDefault(bool bRequestCheckGPD, int iIndexGPD)
		{
            DspMngTbl oDspMngTbl = new DspMngTbl();
            oDspMngTbl.shTblVersion = 0x0001;

            DspCtlDataTag oWkDspCtlData = new DspCtlDataTag();
            for (int i = 0; i < 128; i++)
            {
                // Each channel gets its own new DspCtlDataTag, so no two channels share one
                // byAudioControl.
                oWkDspCtlData = new DspCtlDataTag();
                // Every channel starts from the audio-control data of entry 0 in the setup
                // defaults table.
                oWkDspCtlData.byAudioControl.SetArray(TableData.Setup.DefParamSysTbl.oDspSetupMngTbl.oDspCtl[0].byAudioControl.ToArray());

                //PGの種類によって、初期値を変更する
                if (bRequestCheckGPD)
                {
                    // The bytes are overwritten only when the caller requests the check and the
                    // DSP at iIndexGPD is of type G_PE1B; bytes 100–104, 106 and 107 change, while
                    // byte 105 keeps the default.
                    if (TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[iIndexGPD].oDspCategory.byType == (int)EnumDGPType.G_PE1B)
                    {
                        //第2以降のDGPであれば、ゲインを-20dBにしておく
                        oWkDspCtlData.byAudioControl[100] = 80;	//① （0x50）
                        oWkDspCtlData.byAudioControl[101] = 80;	//① （0x50）
                        oWkDspCtlData.byAudioControl[102] = 0x04;	//② （0x04）
                        oWkDspCtlData.byAudioControl[103] = 0x2C;	//③ （0x2C）
                        oWkDspCtlData.byAudioControl[104] = 0x00;	//④ （0x00）
                        oWkDspCtlData.byAudioControl[106] = 0x00;	//⑤ （0x00）
                        oWkDspCtlData.byAudioControl[107] = 0x00;	//⑥ （0x00）
                    }
                }

                oDspMngTbl.poDspCtlData[i] = oWkDspCtlData;
            }

			return oDspMngTbl;
		}

        /// <summary>
        /// 変更なし判断用フラグを初期化
        /// </summary>
        /// <param name="oDspMngTbl"></param>
        public static void ClearChangeFlg(ref DspMngTbl oDspMngTbl, int iDspModuleNo)
        {
            //AC-2用の変更なし判断用フラグを初期化
            byte[] abyTmp = new byte[16];
            UInt32 uinParam = 0x0;
            // Only AC_2 modules are touched, and for any other type the table is returned
            // unchanged; each of the 128 channels is given sixteen zero bytes with a parameter of
            // 0 through SetArray.
            if (TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[iDspModuleNo].oDspCategory.byType == (int)EnumDGPType.AC_2)
            {
                for (int iCh = 0; iCh < 128; iCh++)
                {
                    oDspMngTbl.poDspCtlData[iCh].byAudioControl.SetArray(abyTmp, uinParam);
                }
            }
        }

        /// <summary>
        /// データクラスをバイト配列に変換
        /// </summary>
        public override byte[] ToByte()
        {
            // The buffer is newly allocated at the fixed table size, so any bytes past the last
            // written entry stay zero.
            byte[] buf = new byte[DEF_TBL_SIZE];
            try
            {
                int index = 0;
                Utiles.SetDataConv(buf, pshTblVersion, ref index);
                for (int i = 0; i < 128; i++)
                {
                    poDspCtlData[i].GetByte(ref buf, ref index);
                }
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! DspMngTbl.ToByte", exp);
                throw;
            }

            return buf;
        }

        /// <summary>
        /// 受信データセット
        /// </summary>
        /// <param name="Recv">受信配列</param>
        /// <param name="iOffset">位置</param>
        public void GetRecvData(byte[] Recv, ref int iOffset)
        {
            try
            {
                // Reads in the order ToByte writes, and iOffset is advanced by ref so the caller
                // can keep parsing after this table.
                Utiles.GetDataConv(Recv, ref this.pshTblVersion, ref iOffset);
                for (int iCnt = 0; iCnt < 128; iCnt++)
                {
                    poDspCtlData[iCnt].SetRecvData(Recv, ref iOffset);
                }
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! DspMngTbl.GetRecvData", exp);
                throw;
            }
        }

    }
}
