using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Fader group management table (classic).
    /// Layout (the order DiffDetector.CheckFaderGrpMng walks it): TblVersion(2),
    /// shFaderPosition[16](32), byFaderGroupCut[16], byCutGroup[16], byMovingFader(1),
    /// byReserve(1).
    /// </summary>
    [Serializable()]
    public class FaderGroupMngTbl : BaseTableData
    {
        //ロガー
        private Logger poLogger = Logger.GetInstance();

        /// <summary>Number of fader groups (DiffDetector: i &lt; 16)</summary>
        public const int FADER_GROUP_MAX = 16;

        /// <summary>Table size: 2 + 16 x 2 + 16 + 16 + 1 + 1 = 68</summary>
        public static readonly int DEF_TBL_SIZE = 2 + FADER_GROUP_MAX * 2 + FADER_GROUP_MAX + FADER_GROUP_MAX + 1 + 1;

        //テーブルバージョン
        private ushort pushTblVersion = 0;
        public ushort TblVersion
        {
            get { return this.pushTblVersion; }
            set
            {
                this.poLogger.Info(string.Format("set FaderGroupMngTbl.TblVersion={0}", value));
                this.pushTblVersion = value;
            }
        }

        /// <summary>Fader position of each group</summary>
        public short[] shFaderPosition = new short[FADER_GROUP_MAX];

        /// <summary>Fader group cut of each group</summary>
        public byte[] byFaderGroupCut = new byte[FADER_GROUP_MAX];

        /// <summary>Cut group of each group (bit 0x80 is a flag, frmMain masks it off)</summary>
        public byte[] byCutGroup = new byte[FADER_GROUP_MAX];

        /// <summary>Moving fader (0 = off)</summary>
        public byte byMovingFader;

        /// <summary>Trailing unused byte (DiffDetector steps over it)</summary>
        public byte byReserve;

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static FaderGroupMngTbl GetDefault()
        {
            FaderGroupMngTbl oTbl = new FaderGroupMngTbl();
            oTbl.TblVersion = 0x0001;
            return oTbl;
        }

        /// <summary>
        /// データクラスをバイト配列に変換
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[DEF_TBL_SIZE];
            try
            {
                int index = 0;
                Utiles.SetDataConv(buf, this.pushTblVersion, ref index);
                for (int i = 0; i < FADER_GROUP_MAX; i++)
                {
                    Utiles.SetDataConv(buf, this.shFaderPosition[i], ref index);
                }
                Utiles.SetDataConv(buf, this.byFaderGroupCut, ref index);
                Utiles.SetDataConv(buf, this.byCutGroup, ref index);
                Utiles.SetDataConv(buf, this.byMovingFader, ref index);
                Utiles.SetDataConv(buf, this.byReserve, ref index);
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! FaderGroupMngTbl.ToByte", exp);
                throw;
            }
            return buf;
        }

        /// <summary>
        /// 受信データセット (mirror of ToByte)
        /// </summary>
        /// <param name="Recv">受信配列</param>
        /// <param name="iOffset">位置</param>
        public void GetRecvData(byte[] Recv, ref int iOffset)
        {
            try
            {
                ushort ushValue = 0;
                Utiles.GetDataConv(Recv, ref this.pushTblVersion, ref iOffset);
                for (int i = 0; i < FADER_GROUP_MAX; i++)
                {
                    Utiles.GetDataConv(Recv, ref ushValue, ref iOffset);
                    this.shFaderPosition[i] = unchecked((short)ushValue);
                }
                Utiles.GetDataConv(Recv, ref this.byFaderGroupCut, ref iOffset);
                Utiles.GetDataConv(Recv, ref this.byCutGroup, ref iOffset);
                Utiles.GetDataConv(Recv, ref this.byMovingFader, ref iOffset);
                Utiles.GetDataConv(Recv, ref this.byReserve, ref iOffset);
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! FaderGroupMngTbl.GetRecvData", exp);
                throw;
            }
        }
    }
}
