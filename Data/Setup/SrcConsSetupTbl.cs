using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// 制御素子情報テーブル (TableData.Setup.SrcConsTbl): the source groups (input, output,
    /// monitor, external send), insertions, downmix patterns, monitor source switches and the
    /// talkback mic input.
    /// Layout: TblVersion; input / output / monitor group names (16 characters each);
    /// oInputSrcGrp[3, 128]; oOutputSrcGrp[24, 128]; oMonitorSrcGrp[8, 128];
    /// oSendExtSrcGrp[1, 128]; oSendExtContSrcGrp[1, 128]; oInsertSrcGrp[1, 64];
    /// oMaster123InsSetup[3, 8]; oAudioGroupInsSetup[32]; oDownmix; oMonitorSw; oTbSrc.
    /// Two-dimensional arrays are written row by row.
    /// </summary>
    [Serializable]
    public class SrcConsSetupTbl : SetupTableData
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        #region Sizes

        /// <summary>
        /// Input source groups (frmSettingSource: 3 categories of 128)
        /// </summary>
        public const int INPUT_GRP_MAX = 3;

        /// <summary>
        /// Output source groups (24 categories of 128)
        /// </summary>
        public const int OUTPUT_GRP_MAX = 24;

        /// <summary>
        /// Monitor source groups (8 categories of 128)
        /// </summary>
        public const int MONITOR_GRP_MAX = 8;

        /// <summary>
        /// Sources of a group
        /// </summary>
        public const int GRP_SRC_MAX = 128;

        /// <summary>
        /// External send sources (one list; frmInsertSource reads 128, the EXT INT screen shows
        /// the first 64)
        /// </summary>
        public const int SEND_EXT_SRC_MAX = 128;

        /// <summary>
        /// External control sources (one list of 128)
        /// </summary>
        public const int SEND_EXT_CONT_SRC_MAX = 128;

        /// <summary>
        /// Insert source selections (EmSrcConsLmt.SRC_CONS_SEL_MAX; frmInsertionSource
        /// INSERT_SRC_COUNT = 0)
        /// </summary>
        public const int INSERT_SRC_SEL_MAX = 1;

        /// <summary>
        /// Insert sources of a selection (EmSrcConsLmt.SRC_CONS_CH_MAX; frmInsertionSource
        /// ROW_COUNT = 64)
        /// </summary>
        public const int INSERT_SRC_CH_MAX = 64;

        /// <summary>
        /// Master outputs with insertions (Master1..Master3)
        /// </summary>
        public const int MASTER_MAX = 3;

        /// <summary>
        /// Insertions of a master output (frmFixedInsertion ROW_M_COUNT8)
        /// </summary>
        public const int MASTER_CH_MAX = 8;

        /// <summary>
        /// Insertions of the audio groups (frmFixedInsertion ROW_G_COUNT32)
        /// </summary>
        public const int AUDIO_GROUP_CH_MAX = 32;

        /// <summary>
        /// Characters of a group name (frmSettingSource accepts 16 bytes)
        /// </summary>
        public const int GRP_NAME_SIZE = 16;

        /// <summary>
        /// Table size
        /// </summary>
        public static readonly int DEF_TBL_SIZE =
            2
            + (INPUT_GRP_MAX + OUTPUT_GRP_MAX + MONITOR_GRP_MAX) * GRP_NAME_SIZE
            + INPUT_GRP_MAX * GRP_SRC_MAX * InputSrcTag.SIZE
            + (OUTPUT_GRP_MAX + MONITOR_GRP_MAX) * GRP_SRC_MAX * SrcDataTag.SIZE
            + (SEND_EXT_SRC_MAX + SEND_EXT_CONT_SRC_MAX) * SrcDataTag.SIZE
            + (INSERT_SRC_SEL_MAX * INSERT_SRC_CH_MAX + MASTER_MAX * MASTER_CH_MAX + AUDIO_GROUP_CH_MAX) * InsertSrcTag.SIZE
            + DownmixTag.SIZE
            + MonitorSwTag.SIZE
            + IoChTag.SIZE;

        #endregion

        #region Fields

        //グループ名称
        private char[][] pcInputSrcGrpName = NewNames(INPUT_GRP_MAX);
        private char[][] pcOutputSrcGrpName = NewNames(OUTPUT_GRP_MAX);
        private char[][] pcMonitorSrcGrpName = NewNames(MONITOR_GRP_MAX);

        /// <summary>
        /// Input sources [category, number]
        /// </summary>
        public InputSrcTag[,] oInputSrcGrp = Utiles.AryNewer<InputSrcTag>.NewArray(INPUT_GRP_MAX, GRP_SRC_MAX);

        /// <summary>
        /// Output sources [category, number]
        /// </summary>
        public SrcDataTag[,] oOutputSrcGrp = Utiles.AryNewer<SrcDataTag>.NewArray(OUTPUT_GRP_MAX, GRP_SRC_MAX);

        /// <summary>
        /// Monitor user sources [category, number]
        /// </summary>
        public SrcDataTag[,] oMonitorSrcGrp = Utiles.AryNewer<SrcDataTag>.NewArray(MONITOR_GRP_MAX, GRP_SRC_MAX);

        /// <summary>
        /// External send sources [0, number]
        /// </summary>
        public SrcDataTag[,] oSendExtSrcGrp = Utiles.AryNewer<SrcDataTag>.NewArray(1, SEND_EXT_SRC_MAX);

        /// <summary>
        /// External control sources [0, number]
        /// </summary>
        public SrcDataTag[,] oSendExtContSrcGrp = Utiles.AryNewer<SrcDataTag>.NewArray(1, SEND_EXT_CONT_SRC_MAX);

        /// <summary>
        /// Insert sources [selection, channel]
        /// </summary>
        public InsertSrcTag[,] oInsertSrcGrp = Utiles.AryNewer<InsertSrcTag>.NewArray(INSERT_SRC_SEL_MAX, INSERT_SRC_CH_MAX);

        /// <summary>
        /// Fixed insertions of Master1..3 [master, channel]
        /// </summary>
        public InsertSrcTag[,] oMaster123InsSetup = Utiles.AryNewer<InsertSrcTag>.NewArray(MASTER_MAX, MASTER_CH_MAX);

        /// <summary>
        /// Fixed insertions of the audio groups
        /// </summary>
        public InsertSrcTag[] oAudioGroupInsSetup = Utiles.AryNewer<InsertSrcTag>.NewArray(AUDIO_GROUP_CH_MAX);

        /// <summary>
        /// Downmix patterns
        /// </summary>
        public DownmixTag oDownmix = new DownmixTag();

        /// <summary>
        /// Monitor source switches
        /// </summary>
        public MonitorSwTag oMonitorSw = new MonitorSwTag();

        /// <summary>
        /// Talkback mic input (I/O number and channel; frmConfig.cs)
        /// </summary>
        public IoChTag oTbSrc = new IoChTag();

        #endregion

        #region Group names

        private static char[][] NewNames(int iCount)
        {
            char[][] acNames = new char[iCount][];
            for (int i = 0; i < iCount; i++)
            {
                acNames[i] = new char[GRP_NAME_SIZE];
            }
            return acNames;
        }

        /// <summary>
        /// Sets name iIndex of acNames, cut or padded to 16 characters. The change is logged
        /// unless iNoLog is nonzero (the screens pass 1 when they copy whole tables).
        /// </summary>
        private static void SetName(char[][] acNames, string asName, int iIndex, int iNoLog, string asWhat)
        {
            if (iNoLog == 0)
            {
                poLogger.Info(string.Format("set SrcConsSetupTbl.{0}[{1}] value={2}", asWhat, iIndex, asName));
            }
            acNames[iIndex] = DataUtility.SetCharName(asName, GRP_NAME_SIZE);
        }

        /// <summary>
        /// Name of input source category iIndex (0-based)
        /// </summary>
        public string GetInputSrcGrpName(int iIndex)
        {
            return DataUtility.ConvCharArayToString(pcInputSrcGrpName[iIndex]);
        }

        /// <summary>
        /// Sets the name of input source category iIndex (0-based); iNoLog nonzero: not logged.
        /// </summary>
        public void SetInputSrcGrpName(string asName, int iIndex, int iNoLog = 0)
        {
            SetName(pcInputSrcGrpName, asName, iIndex, iNoLog, "cInputSrcGrpName");
        }

        /// <summary>
        /// Name of output source category iIndex (0-based)
        /// </summary>
        public string GetOutputSrcGrpName(int iIndex)
        {
            return DataUtility.ConvCharArayToString(pcOutputSrcGrpName[iIndex]);
        }

        /// <summary>
        /// Sets the name of output source category iIndex (0-based); iNoLog nonzero: not logged.
        /// </summary>
        public void SetOutputSrcGrpName(string asName, int iIndex, int iNoLog = 0)
        {
            SetName(pcOutputSrcGrpName, asName, iIndex, iNoLog, "cOutputSrcGrpName");
        }

        /// <summary>
        /// Name of monitor source category iIndex (0-based)
        /// </summary>
        public string GetMonitorSrcGrpName(int iIndex)
        {
            return DataUtility.ConvCharArayToString(pcMonitorSrcGrpName[iIndex]);
        }

        /// <summary>
        /// Sets the name of monitor source category iIndex (0-based); iNoLog nonzero: not logged.
        /// </summary>
        public void SetMonitorSrcGrpName(string asName, int iIndex, int iNoLog = 0)
        {
            SetName(pcMonitorSrcGrpName, asName, iIndex, iNoLog, "cMonitorSrcGrpName");
        }

        #endregion

        /// <summary>
        /// Default table: version 1, every source OFF, every name empty.
        /// </summary>
        public static SrcConsSetupTbl GetDefault()
        {
            SrcConsSetupTbl oTbl = new SrcConsSetupTbl();
            oTbl.TblVersion = 1;
            return oTbl;
        }

        #region Serialization

        private static void WriteNames(byte[] buf, char[][] acNames, ref int index)
        {
            for (int i = 0; i < acNames.Length; i++)
            {
                Utiles.SetDataConv(buf, acNames[i], ref index);
            }
        }

        private static void ReadNames(byte[] recv, char[][] acNames, ref int index)
        {
            for (int i = 0; i < acNames.Length; i++)
            {
                Utiles.GetDataConv(recv, ref acNames[i], ref index);
            }
        }

        private static void WriteGroup(ref byte[] buf, SrcDataTag[,] aoGroup, ref int index)
        {
            for (int i = 0; i < aoGroup.GetLength(0); i++)
            {
                for (int j = 0; j < aoGroup.GetLength(1); j++)
                {
                    aoGroup[i, j].GetByte(ref buf, ref index);
                }
            }
        }

        private static void ReadGroup(byte[] recv, SrcDataTag[,] aoGroup, ref int index)
        {
            for (int i = 0; i < aoGroup.GetLength(0); i++)
            {
                for (int j = 0; j < aoGroup.GetLength(1); j++)
                {
                    aoGroup[i, j].SetRecvData(recv, ref index);
                }
            }
        }

        private static void WriteInsert(ref byte[] buf, InsertSrcTag[,] aoInsert, ref int index)
        {
            for (int i = 0; i < aoInsert.GetLength(0); i++)
            {
                for (int j = 0; j < aoInsert.GetLength(1); j++)
                {
                    aoInsert[i, j].GetByte(ref buf, ref index);
                }
            }
        }

        private static void ReadInsert(byte[] recv, InsertSrcTag[,] aoInsert, ref int index)
        {
            for (int i = 0; i < aoInsert.GetLength(0); i++)
            {
                for (int j = 0; j < aoInsert.GetLength(1); j++)
                {
                    aoInsert[i, j].SetRecvData(recv, ref index);
                }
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
            WriteNames(buf, this.pcInputSrcGrpName, ref index);
            WriteNames(buf, this.pcOutputSrcGrpName, ref index);
            WriteNames(buf, this.pcMonitorSrcGrpName, ref index);
            for (int i = 0; i < INPUT_GRP_MAX; i++)
            {
                for (int j = 0; j < GRP_SRC_MAX; j++)
                {
                    this.oInputSrcGrp[i, j].GetByte(ref buf, ref index);
                }
            }
            WriteGroup(ref buf, this.oOutputSrcGrp, ref index);
            WriteGroup(ref buf, this.oMonitorSrcGrp, ref index);
            WriteGroup(ref buf, this.oSendExtSrcGrp, ref index);
            WriteGroup(ref buf, this.oSendExtContSrcGrp, ref index);
            WriteInsert(ref buf, this.oInsertSrcGrp, ref index);
            WriteInsert(ref buf, this.oMaster123InsSetup, ref index);
            for (int i = 0; i < AUDIO_GROUP_CH_MAX; i++)
            {
                this.oAudioGroupInsSetup[i].GetByte(ref buf, ref index);
            }
            this.oDownmix.GetByte(ref buf, ref index);
            this.oMonitorSw.GetByte(ref buf, ref index);
            this.oTbSrc.GetByte(ref buf, ref index);
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            ReadNames(Recv, this.pcInputSrcGrpName, ref iOffset);
            ReadNames(Recv, this.pcOutputSrcGrpName, ref iOffset);
            ReadNames(Recv, this.pcMonitorSrcGrpName, ref iOffset);
            for (int i = 0; i < INPUT_GRP_MAX; i++)
            {
                for (int j = 0; j < GRP_SRC_MAX; j++)
                {
                    this.oInputSrcGrp[i, j].SetRecvData(Recv, ref iOffset);
                }
            }
            ReadGroup(Recv, this.oOutputSrcGrp, ref iOffset);
            ReadGroup(Recv, this.oMonitorSrcGrp, ref iOffset);
            ReadGroup(Recv, this.oSendExtSrcGrp, ref iOffset);
            ReadGroup(Recv, this.oSendExtContSrcGrp, ref iOffset);
            ReadInsert(Recv, this.oInsertSrcGrp, ref iOffset);
            ReadInsert(Recv, this.oMaster123InsSetup, ref iOffset);
            for (int i = 0; i < AUDIO_GROUP_CH_MAX; i++)
            {
                this.oAudioGroupInsSetup[i].SetRecvData(Recv, ref iOffset);
            }
            this.oDownmix.SetRecvData(Recv, ref iOffset);
            this.oMonitorSw.SetRecvData(Recv, ref iOffset);
            this.oTbSrc.SetRecvData(Recv, ref iOffset);
        }

        #endregion
    }
}
