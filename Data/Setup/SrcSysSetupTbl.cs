using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// 信号系情報テーブル (TableData.Setup.SrcSysTbl): the default output of every channel of the
    /// 20 TR-LINKs (frmSystemOutput.cs).
    /// Layout: TblVersion, oDefaultOutputMtx[20, 512] row by row.
    /// </summary>
    [Serializable]
    public class SrcSysSetupTbl : SetupTableData
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// TR-LINKs (TR-LINK1..TR-LINK20)
        /// </summary>
        public const int TR_LINK_MAX = 20;

        /// <summary>
        /// Channels of a TR-LINK (frmSystemOutput rewrites 512 per link)
        /// </summary>
        public const int TR_LINK_CH_MAX = 512;

        /// <summary>
        /// Table size
        /// </summary>
        public static readonly int DEF_TBL_SIZE = 2 + TR_LINK_MAX * TR_LINK_CH_MAX * DefaultOutputMtxTag.SIZE;

        /// <summary>
        /// Default output of each channel [TR-LINK - 1, channel - 1]
        /// </summary>
        public DefaultOutputMtxTag[,] oDefaultOutputMtx = Utiles.AryNewer<DefaultOutputMtxTag>.NewArray(TR_LINK_MAX, TR_LINK_CH_MAX);

        /// <summary>
        /// Default table: version 1, no output set.
        /// </summary>
        public static SrcSysSetupTbl GetDefault()
        {
            SrcSysSetupTbl oTbl = new SrcSysSetupTbl();
            oTbl.TblVersion = 1;
            return oTbl;
        }

        /// <summary>
        /// Working copy for the SYSTEM OUTPUT screen: a separate table with the same contents,
        /// which the screen edits and hands back through SetFromSysOutput.
        /// </summary>
        public SrcSysSetupTbl GetCopyForSysOutput()
        {
            SrcSysSetupTbl oCopy = new SrcSysSetupTbl();
            int index = 0;
            oCopy.GetRecvData(this.ToByte(), ref index);
            return oCopy;
        }

        /// <summary>
        /// Takes over the default outputs edited on the SYSTEM OUTPUT screen (copied, so the
        /// screen's table stays separate). The table version is kept.
        /// </summary>
        public void SetFromSysOutput(SrcSysSetupTbl oSysOutput)
        {
            try
            {
                byte[] abyBuf = new byte[DefaultOutputMtxTag.SIZE];
                for (int i = 0; i < TR_LINK_MAX; i++)
                {
                    for (int j = 0; j < TR_LINK_CH_MAX; j++)
                    {
                        int index = 0;
                        oSysOutput.oDefaultOutputMtx[i, j].GetByte(ref abyBuf, ref index);
                        index = 0;
                        this.oDefaultOutputMtx[i, j].SetRecvData(abyBuf, ref index);
                    }
                }
                poLogger.Info("SrcSysSetupTbl.SetFromSysOutput: default output matrix updated");
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! SrcSysSetupTbl.SetFromSysOutput", exp);
                throw;
            }
        }

        /// <summary>
        /// Bytes of the whole table
        /// </summary>
        protected override int TableSize
        {
            get { return DEF_TBL_SIZE; }
        }

        /// <summary>
        /// Writes the fields after the table version (the comparison image writes the same).
        /// </summary>
        protected override void GetFieldsByte(ref byte[] buf, ref int index, bool bForComp)
        {
            for (int i = 0; i < TR_LINK_MAX; i++)
            {
                for (int j = 0; j < TR_LINK_CH_MAX; j++)
                {
                    this.oDefaultOutputMtx[i, j].GetByte(ref buf, ref index);
                }
            }
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            for (int i = 0; i < TR_LINK_MAX; i++)
            {
                for (int j = 0; j < TR_LINK_CH_MAX; j++)
                {
                    this.oDefaultOutputMtx[i, j].SetRecvData(Recv, ref iOffset);
                }
            }
        }
    }
}
