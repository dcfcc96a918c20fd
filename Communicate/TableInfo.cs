/*
 * Holds the identifying code and byte size of each configuration table, plus the message classes
 * that turn mode-control and preset notifications into fixed-layout byte arrays and back. Each
 * message class writes its fields in a set order through Common.Utiles.SetDataConv into a buffer
 * sized by its header constant. It reads them back in the same order through GetDataConv,
 * advancing a shared offset. CMD_Common parses in its receive constructor, while the preset
 * classes keep the buffer and offset and parse when GetRecvData is called. CMD_Common.OnReceived
 * drives the mode sequence: it updates the static mode in ComStatusManager, starts or stops the
 * receiver's mode-change timer, and sends replies through ComFacade.
 */
using System;
using System.Collections.Generic;
using MixingConsole.Data;

namespace MixingConsole.Communicate
{
    /// <summary>
    ///  テーブル情報
    ///  各テーブルのユニークコードとサイズ
    /// </summary>
    public class TableInfo
    {
        /// <summary>
        /// ユニークコード
        /// </summary>
        public UInt32 uiUniqueCode { get; set; }

        /// <summary>
        /// テーブルサイズ
        /// </summary>
        public UInt32 uiTableSize { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TableInfo(UInt32 uiUniqueCode, UInt32 uiTableSize)
        {
            this.uiUniqueCode = uiUniqueCode;
            this.uiTableSize = uiTableSize;
        }

    }

    /// <summary>
    /// テーブル情報集合クラス
    /// 各テーブルのテーブル情報の集合クラス
    /// </summary>
    public class TableInfos
    {
        /// <summary>
        /// テーブル情報集合
        /// </summary>
        public static Dictionary<enTableID,TableInfo> TableInfoList;

        /// <summary>
        /// テーブル情報集合初期化
        /// </summary>
        static TableInfos()
        {
            // The static constructor fills the dictionary once, before TableInfoList is first
            // used. Dictionary.Add throws on a key that is already present, so each enTableID may
            // appear only once in the list below.
            TableInfoList = new Dictionary<enTableID,TableInfo>();

            // Each entry pairs a fixed numeric code with the table's byte size, taken from the
            // matching class's DEF_TBL_SIZE constant and cast to uint.
            TableInfoList.Add(enTableID.SetupTable, new TableInfo(1431586131u, (uint)NT110SetupTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.PresetListTable, new TableInfo(1936028240u, (uint)NT110PresetListTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.ConsoleMngTag, new TableInfo(1095521091u, (uint)NT110ConsoleMngTag.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.FaderConfigurationTable, new TableInfo(1414554694u, (uint)NT110FaderConfigurationTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.FaderMngTable, new TableInfo(1179214918u, (uint)NT110FaderMngTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.InputPathMngTable, new TableInfo(1097887305u, (uint)NT110InputPathMngTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.OutputDspMngTable, new TableInfo(1148482895u, (uint)NT110OutputDspMngTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.FaderGroupMngTable, new TableInfo(1917281350u, (uint)NT110FaderGroupMngTbl.DEF_TBL_SIZE));
            // This entry, like IoMngTable below, records three times DEF_TBL_SIZE rather than a
            // single table size.
            TableInfoList.Add(enTableID.OutputMatrixMngTable, new TableInfo(1098151247u, (uint)(NT110OutputMatrixMngTbl.DEF_TBL_SIZE * 3)));
            TableInfoList.Add(enTableID.AuditionMngTable, new TableInfo(1114533710u, (uint)NT110AuditionMngTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.DspComMngTable, new TableInfo(1296257860u, (uint)NT110DspComMngTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.DspMngTable, new TableInfo(1866683204u, (uint)NT110DspMngTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.IoMngTable, new TableInfo(1866682185u, (uint)(NT110IoMngTbl.DEF_TBL_SIZE * 3)));
            TableInfoList.Add(enTableID.MoniMngTable, new TableInfo(1866690381u, (uint)NT110MoniMngTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.ConsoleCommonTable, new TableInfo(1850297667u, (uint)NT110ConsoleCommonTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.ProgramPropertyTable, new TableInfo(1347241794u, (uint)NT110ProgramPropertyTbl.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.SystemStatusTable, new TableInfo(1951627603u, (uint)NT110SystemStatusTable.DEF_TBL_SIZE));
            TableInfoList.Add(enTableID.IoSlotTable, new TableInfo(1414745929u, (uint)NT110IoSlotTbl.DEF_TBL_SIZE));


        }
    }

    /// <summary>
    /// 通信開始コマンド通知の受信クラス
    /// </summary>
    public class CMD_Common
        : BaseData, IConverableToObject
    {
        /// <summary>
        /// ヘッダの指定サイズ(ヘッダについてはリファレンスマニュアル参照)
        /// </summary>
        private static readonly int GET_REQUEST_COUNT = 28;
        /// <summary>
        /// ユニークコード
        /// </summary>
        public UInt64 Reserve = 0;
        /// <summary>
        /// モードID
        /// </summary>
        public UInt32 ModeID;
        /// <summary>
        /// 任意パラメータ1
        /// </summary>
        public UInt32 OptionParam1;
        /// <summary>
        /// 任意パラメータ2
        /// </summary>
        public UInt32 OptionParam2;
        /// <summary>
        /// 通知ID
        /// </summary>
        public UInt32 NotifyID;
        /// <summary>
        /// 予備
        /// </summary>
        public UInt32 Reserve2;
        /// <summary>
        /// クライアント製品識別値
        /// </summary>
        public enCommunicationCommandID ushCommandID { get; set; }      
        /// <summary>
        /// ヘッダ識別子
        /// </summary>
        public override UInt16 CmdHeaderKind
        {
            // The header kind is just the numeric value of the command ID, so one class serves
            // every command ID it is built with.
            get { return (ushort)ushCommandID; }
        }
        /// <summary>
        /// Leaves every field at its default: Reserve 0, the numeric fields 0, and the command ID
        /// at the enum's zero value.
        /// </summary>
        public CMD_Common()
            :base()
        {
        }

        /// <summary>
        /// 送信電文構造体のコンストラクタです
        /// </summary>
        /// <param name="ushCommandID">コマンドID</param>
        /// <param name="ModeID">モードID</param>
        /// <param name="OptionParam1">任意パラメータ1</param>
        /// <param name="OptionParam2">任意パラメータ2</param>
        /// <param name="NotifyID">通知ID</param>
        public CMD_Common(enCommunicationCommandID ushCommandID, enModeCode ModeID, UInt32 OptionParam1, UInt32 OptionParam2, UInt32 NotifyID)
        {
            // Send constructor: Reserve and Reserve2 are not set here and stay 0, and the mode
            // enum is stored as its numeric value.
            this.ushCommandID   = ushCommandID;
            this.ModeID         = (uint)ModeID;
            this.OptionParam1   = OptionParam1;
            this.OptionParam2   = OptionParam2;
            this.NotifyID       = NotifyID;
        }

        /// <summary>
        /// 受信結果処理構造体のコンストラクタです
        /// </summary>
        /// <param name="ushCmdHeaderKind">クライアント製品識別値</param>
        /// <param name="bRecvDataArray">受信データ配列</param>
        /// <param name="iOffsetData">受信データオフセット</param>
        public CMD_Common(enCommunicationCommandID ushCmdHeaderKind, Byte[] bRecvDataArray, Int32 iOffsetData)
        {
            // The command ID is set before parsing because OnReceived later branches on it.
            this.ushCommandID = ushCmdHeaderKind;

            // iOffsetData is a by-value parameter, so the advance made inside GetRecvData is not
            // seen by whoever built this object.
            GetRecvData(bRecvDataArray, ref iOffsetData);
        }

        /// <summary>
        /// IConverableToObjectの実体化メソッドです。
        /// </summary>
        /// <param name="recv">受信電文の配列</param>
        /// <param name="iOffset">受信電文オフセット</param>
        public void GetRecvData(Byte[] recv, ref Int32 iOffset)
        {
            // Reads Reserve (8 bytes) and then five UInt32 fields in the same order ToByte writes
            // them. Unlike the preset classes, there is no length check before reading.
            Common.Utiles.GetDataConv(recv, ref Reserve, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref ModeID, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref OptionParam1, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref OptionParam2, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref NotifyID, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref Reserve2, ref iOffset);
        }

        /// <summary>
        /// 送信電文のバイト配列取得
        /// </summary>
        /// <returns>送信電文のバイト配列</returns>
        public override Byte[] ToByte()
        {
            // The fields written below take 8 + 5 × 4 = 28 bytes, which matches GET_REQUEST_COUNT.
            Byte[] szTemp = new Byte[GET_REQUEST_COUNT];

            Int32 iOffset = 0;

            Common.Utiles.SetDataConv(szTemp, Reserve, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, ModeID, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, OptionParam1, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, OptionParam2, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, NotifyID, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, Reserve2, ref iOffset);

            return szTemp;
        }

        /// <summary>
        /// CMD_CommonConnectの受信時の挙動を定義します
        /// </summary>
        /// <param name="oCmdReceiver"></param>
        /// <returns></returns>
        public Boolean OnReceived(CmdReceiver oCmdReceiver)
        {
            //通信開始コマンド通知を受信した場合
            if (ushCommandID == enCommunicationCommandID.MSG_MODE_COMMAND_NOTIFY)
            {
                //タイムアウトまでの待機時間をタイマーに渡して開始
                oCmdReceiver.pTimerModeChange.Interval = (NotifyID * 1000 + 5000);
                // The interval set just above is NotifyID × 1000 + 5000; for example, NotifyID 10
                // gives 15000. It is assigned before Start so the timer runs with the new value.
                oCmdReceiver.pTimerModeChange.Start();

                // While a sequence is running, the incoming mode is not adopted. Only SETUP_START
                // triggers a reply, a SETUP_DATA_CONFIRM response that carries ComFacade's
                // enUnmatchTableFlag as OptionParam1.
                if(ComStatusManager.GetInstance().NowInSequece)
                {
                    if (ComStatusManager.Mode == enModeCode.SETUP_START)
                    {
                        CMD_Common oCmdCommon = new CMD_Common(enCommunicationCommandID.MSG_SETUP_COMMAND_RSP, enModeCode.SETUP_DATA_CONFIRM, (uint)ComFacade.GetInstance().enUnmatchTableFlag, 0, 0);
                        ComFacade.GetInstance().Send(oCmdCommon);
                    }
                    return true;
                }
                // The cast through ushort keeps only the low 16 bits of ModeID before it becomes
                // the shared static mode.
                ComStatusManager.Mode = (enModeCode)(ushort)ModeID;

                // Only for preset save and initialize is OptionParam1 copied to ComStatusManager;
                // other modes leave the stored value as it was.
                if (ComStatusManager.Mode == enModeCode.PRESET_SAVE_START || ComStatusManager.Mode == enModeCode.INITIALIZE_START)//プリセット保存orイニシャライズのときはOptionParam1にプリセット番号が入る
                {
                    ComStatusManager.OptionParam1 = OptionParam1;
                }

                // The dialog is shown for every mode that reaches this point, including those
                // answered straight away below.
                ComFacade.GetInstance().ShowAsyncDialog();
                //共通モードを受信したときで、ダウンロード以外だった場合・・・
                if (ModeID == (uint)enModeCode.ETC_LOAD_START 
                    || ModeID == (uint)enModeCode.ETC_SAVE_START 
                    ||ModeID == (uint)enModeCode.ETC_ALLDATALOAD_START
                    ||ModeID == (uint)enModeCode.ETC_ALLDATASAVE_START
                    ||ModeID == (uint)enModeCode.AUDITION_START)
                {
                    //すぐに通信終了応答を返す
                    CMD_Common oCmdCommon = new CMD_Common(enCommunicationCommandID.MSG_SETUP_COMMAND_RSP, enModeCode.SETUP_COMPLETE, 2, 0, 0);
                    // These five modes are completed at once: a SETUP_COMPLETE response with
                    // OptionParam1 2 is sent, and the method returns without waiting for the
                    // application.
                    ComFacade.GetInstance().Send(oCmdCommon);
                    return true;
                }
                if(ModeID == (uint)enModeCode.CUR_VAL_SAVE_START)
                {
                     // CUR_VAL_SAVE_START additionally sends a status-change request that echoes
                     // the same mode ID, then falls through to the common return.
                     CMD_Common oUnyouCmdCommon = new CMD_Common(enCommunicationCommandID.MSG_UNYOU_STATUS_CHG_REQ, (enModeCode)(ushort)ModeID, 0, 0, 0);
                     ComFacade.GetInstance().Send(oUnyouCmdCommon);
                }
                // Every other start mode returns here with the dialog shown and Mode set, leaving
                // the next step to the application.
                return true; //アプリ側からの返答を待つ
            }

            //通信終了コマンド通知を受信した場合
            else if (ushCommandID == enCommunicationCommandID.MSG_MODE_END)
            {
                // On mode end, the receiver's mode-change timer and ComStatusManager's timeout
                // check are both stopped before any branch, so neither can fire after an end
                // notice.
                oCmdReceiver.pTimerModeChange.Stop();
                ComStatusManager.GetInstance().StopTimeoutCheck();

                if (!ComStatusManager.GetInstance().NowInSequece)//プリセット以外
                {
                    // Outside a sequence, an initialize or startup-initialize end sets both
                    // AppStatus flags, sends DataUpdated, resets Mode to INIT, clears the sequence
                    // flag and returns early.
                    if (ComStatusManager.Mode == enModeCode.INITIALIZE_START || ComStatusManager.Mode == enModeCode.STARTUP_INITIALIZE)
                    {
                        Common.AppStatus.bMixerEditCancel = true;
                        Common.AppStatus.bMixerIndependenceMode = true;
                        ComFacade.GetInstance().CommandToHost(new ComToDispArgs() { ComStatus = enComArgsStatus.DataUpdated });
                        ComStatusManager.Mode = enModeCode.INIT;
                        ComStatusManager.GetInstance().NowInSequece = false;
                        return true;
                    }
                }

                // DataUpdated is sent for every end whose ModeID is not one of the six modes
                // answered or handled immediately on start; the check uses this message's ModeID,
                // not the stored Mode.
                if (ModeID != (uint)enModeCode.ETC_LOAD_START 
                    && ModeID != (uint)enModeCode.ETC_SAVE_START 
                    && ModeID != (uint)enModeCode.ETC_ALLDATALOAD_START
                    && ModeID != (uint)enModeCode.ETC_ALLDATASAVE_START
                    && ModeID != (uint)enModeCode.AUDITION_START
                    && ModeID != (uint)enModeCode.CUR_VAL_SAVE_START) //ダウンロードorシーン以外での終了だった場合
                {
                    ComFacade.GetInstance().CommandToHost(new ComToDispArgs() { ComStatus = enComArgsStatus.DataUpdated });
                }
                // Inside a sequence, Mode and the sequence flag are left alone unless the stored
                // mode is STARTUP_INITIALIZE. In that case the sequence ends, independence mode is
                // set, and DataUpdated is sent, so this path can send it twice.
                if(ComStatusManager.GetInstance().NowInSequece)
                {
                    if (ComStatusManager.Mode == enModeCode.STARTUP_INITIALIZE)
                    {
                        ComStatusManager.GetInstance().NowInSequece = false;
                        ComStatusManager.Mode = enModeCode.INIT;
                        Common.AppStatus.bMixerIndependenceMode = true;
                        ComFacade.GetInstance().CommandToHost(new ComToDispArgs() { ComStatus = enComArgsStatus.DataUpdated });
                    }
                    return true;
                }


                // Outside a sequence, every end that reaches here returns the shared state to INIT
                // with no sequence running.
                ComStatusManager.Mode = enModeCode.INIT;
                ComStatusManager.GetInstance().NowInSequece = false;
                return true; //アプリ側からの返答を待つ
            }
            //余分な通信受付中応答通知を受けた際の処理
            else if (ushCommandID == enCommunicationCommandID.MSG_UNYOU_DATA_UPDATE_NOTIFY)
            {
                //不要低頻度コマンドへの受付中応答（、シーンセーブ要求、ユニット復元保存要求）に対して通知IDを生成して返答
                CMD_UnyouDataUpdateNotify oCmdCommon = new CMD_UnyouDataUpdateNotify(enCommunicationCommandID.MSG_UNYOU_DATA_UPDATE_RSP, ModeID, OptionParam1);
                // The response reuses this message's ModeID and OptionParam1 as its two values and
                // is sent immediately.
                ComFacade.GetInstance().Send(oCmdCommon);

                return true;
            }


            // Any other command ID is accepted with no action; every branch of this method returns
            // true.
            return true;
        }
    }

    /// <summary>
    /// プリセットデータ更新通知の受信クラス
    /// </summary>
    public class CMD_PresetDataControlNotify
        : BaseData, IConverableToObject
    {
        /// <summary>
        /// 製品固有
        /// </summary>
        public enCommunicationCommandID ushCommandID { get; set; }
        /// <summary>
        /// The header fields below add up to 8 + 5 × 4 + 2 + 2 + 4 = 36 bytes.
        /// </summary>
        private static readonly int HEADER_LENGTH = 36;
        /// <summary>
        /// Set to true only after GetRecvData has read every field; it is cleared at the start of
        /// each parse.
        /// </summary>
        private bool bValidProperty = false;
        /// <summary>
        /// 受信データ配列
        /// </summary>
        public Byte[] byDataArray = null;
        /// <summary>
        /// 受信データオフセット
        /// </summary>
        public Int32 iOffset = 0;

        /// <summary>
        /// Wire order follows declaration order here: Reserve, ID, the two option parameters,
        /// NotifyID, Reserve2, ControlID, PresetNo, Reserve3.
        /// </summary>
        public UInt64 Reserve = 0;
        public UInt32 ID;
        public UInt32 OptionParam1;
        public UInt32 OptionParam2;
        public UInt32 NotifyID;
        public UInt32 Reserve2;

        public UInt16 ControlID;
        public UInt16 PresetNo;
        public UInt32 Reserve3;

        /// <summary>
        /// 受信結果処理用コンストラクタです
        /// </summary>
        /// <param name="ushCmdHeaderKind">ヘッダ識別子</param>
        /// <param name="bRecvDataArray">受信データ配列</param>
        /// <param name="iOffset">受信データオフセット</param>
        public CMD_PresetDataControlNotify(enCommunicationCommandID ushCmdHeaderKind, Byte[] bRecvDataArray, Int32 iOffset)
        {
            // Receive constructor: it only stores the buffer and start offset. Fields stay at
            // their defaults until a GetRecvData overload is called.
            ushCommandID = ushCmdHeaderKind;

            this.iOffset = iOffset;

            byDataArray = bRecvDataArray;
        }

        /// <summary>
        /// バックアップデータ更新通知用コンストラクタです
        /// 送信電文のみで使用となる
        /// </summary>
        /// <param name="ushControlID">製品固有</param>
        /// <param name="ushPresetNo">プリセット番号</param>
        public CMD_PresetDataControlNotify(enCommunicationCommandID ushCmdHeaderKind, UInt16 ushControlID, UInt16 ushPresetNo)
        {
            // Send constructor: only ControlID and PresetNo are set, so ToByte writes zeros for
            // every other field.
            ushCommandID = ushCmdHeaderKind;

            ControlID = ushControlID;

            PresetNo = ushPresetNo;
        }

        /// <summary>
        /// ヘッダ識別子(製品固有)です
        /// </summary>
        public override UInt16 CmdHeaderKind
        {
            // Returns the command ID's numeric value as the header kind.
            get { return (UInt16)ushCommandID; }
        }

        /// <summary>
        /// 送信電文のバイト配列取得
        /// </summary>
        /// <returns>送信電文のバイト配列</returns>
        public override Byte[] ToByte()
        {
            // A fixed 36-byte buffer, filled in the same field order GetRecvData reads.
            Byte[] szTemp = new Byte[HEADER_LENGTH];

            Int32 iOffset = 0;

            Common.Utiles.SetDataConv(szTemp, Reserve, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, ID, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, OptionParam1, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, OptionParam2, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, NotifyID, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, Reserve2, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, ControlID, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, PresetNo, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, Reserve3, ref iOffset);
            return szTemp;
        }

        /// <summary>
        /// ヘッダの情報をセットする
        /// </summary>
        /// <param name="oCmdReceiver">受信クラス</param>
        public void GetRecvData(CmdReceiver oCmdReceiver)
        {
            //Byte[]にint Offset分足して受渡し
            Int32 iTempOffset = iOffset;
            // Parses from a copy of the stored offset, so iOffset is unchanged and repeated calls
            // read the same bytes again.
            GetRecvData(byDataArray, ref iTempOffset);
        }

        /// <summary>
        /// IConverableToObjectの実体化メソッドです
        /// </summary>
        public void GetRecvData()
        {
            // Same as the overload above; the stored offset is copied so each call starts at the
            // same position.
            Int32 iTempOffset = iOffset;
            GetRecvData(byDataArray, ref iTempOffset);
        }

        /// <summary>
        /// IConverableToObjectの実体化デリゲートです
        /// </summary>
        /// <param name="recv">受信電文</param>
        /// <param name="iOffset">受信電文オフセット</param>
        public void GetRecvData(Byte[] recv, ref Int32 iOffset)
        {
            // Cleared first so that a buffer rejected by the length check leaves the object marked
            // as not parsed, with its fields unchanged.
            bValidProperty = false;

            // The buffer must end exactly where the 36-byte header ends. For iOffset 16, recv must
            // be 52 bytes long; shorter or longer buffers are both rejected.
            if (recv.Length != iOffset + HEADER_LENGTH)
                return;
            // The read order must match ToByte's write order field for field.
            Common.Utiles.GetDataConv(recv, ref Reserve, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref ID, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref OptionParam1, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref OptionParam2, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref NotifyID, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref Reserve2, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref ControlID, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref PresetNo, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref Reserve3, ref iOffset);


            // Reached only after all nine fields have been read.
            bValidProperty = true;
        }

        /// <summary>
        /// 受信データ受信封入
        /// </summary>
        /// <param name="oCmdReceiver">受信処理用クラス</param>
        /// <returns>true :成功</returns>
        public bool OnReceived(CmdReceiver oCmdReceiver)
        {
            // Returns true without calling GetRecvData, so the fields are not parsed by this call.
            return true;
        }
    }

    public class CMD_PresetDataUpdateNotify
    : BaseData, IConverableToObject
    {
        /// <summary>
        /// ヘッダの指定サイズ(ヘッダについてはリファレンスマニュアル参照)
        /// </summary>
        private static readonly int HEADER_LENGTH = 30;
        /// <summary>
        /// プリセットデータ部
        /// </summary>
        private static readonly int DATA_LENGTH = 65536;

        /// <summary>
        /// プリセットデータ部の配列
        /// </summary>
        public Byte[] PesetDataArray = new Byte[DATA_LENGTH];
        /// <summary>
        /// クライアント製品識別値
        /// </summary>
        public enCommunicationCommandID ushCommandID { get; set; }
        /// <summary>
        /// Set by GetRecvData and checked by OnReceived to decide its return value.
        /// </summary>
        private bool bValidProperty = false;
        /// <summary>
        /// 受信データ配列
        /// </summary>
        public Byte[] byDataArray = null;
        /// <summary>
        /// 受信データオフセット
        /// </summary>
        public Int32 iOffset = 0;

        /// <summary>
        /// ユニークコード
        /// </summary>
        public UInt64 Reserve = 0;
        /// <summary>
        /// モードID
        /// </summary>
        public UInt32 ID;
        /// <summary>
        /// 任意パラメータ1(識別値:順調動作)
        /// </summary>
        public UInt32 OptionParam1;
        /// <summary>
        /// 任意パラメータ2
        /// </summary>
        public UInt32 OptionParam2;
        /// <summary>
        /// 通知ID
        /// </summary>
        public UInt32 NotifyID;
        /// <summary>
        /// 予備
        /// </summary>
        public UInt32 Reserve2;
         /// <summary>
        /// プリセット番号
        /// </summary>
        public UInt16 PresetNo;
        
        /// <summary>
        /// 受信結果処理用のコンストラクタです。
        /// </summary>
        /// <param name="ushCmdHeaderKind"></param>
        /// <param name="bRecvDataArray">RECVデータ配列</param>
        /// <param name="iOffset">RECVデータオフセット</param>
        public CMD_PresetDataUpdateNotify(enCommunicationCommandID ushCmdHeaderKind, Byte[] bRecvDataArray, Int32 iOffset)
        {
            // Receive constructor: it stores the buffer and offset only, and PesetDataArray keeps
            // its 65536-byte default, which fixes the length GetRecvData expects.
            ushCommandID = ushCmdHeaderKind;

            this.iOffset = iOffset;

            byDataArray = bRecvDataArray;
        }

        /// <summary>
        /// プリセットデータ更新通知用コンストラクタ
        /// 送信電文のみで使用
        /// </summary>
        /// <param name="ushCmdHeaderKind">クライアント製品識別値</param>
        /// <param name="ushPresetNo">プリセット番号</param>
        /// <param name="byDataArray"></param>
        public CMD_PresetDataUpdateNotify(enCommunicationCommandID ushCmdHeaderKind, UInt16 ushPresetNo, Byte[] byDataArray)
        {
            // Replaces the default 65536-byte array with the caller's array, so ToByte's output
            // length follows that array's length.
            ushCommandID = ushCmdHeaderKind;

            PresetNo = ushPresetNo;

            PesetDataArray = byDataArray;
        }

        /// <summary>
        /// CMDヘッダ識別子
        /// </summary>
        public override UInt16 CmdHeaderKind
        {
            // Returns the command ID's numeric value as the header kind.
            get { return (UInt16)ushCommandID; }
        }

        /// <summary>
        /// 送信電文のバイト配列取得
        /// </summary>
        /// <returns>送信電文のバイト配列</returns>
        public override Byte[] ToByte()
        {
            // The header's seven fields take 8 + 5 × 4 + 2 = 30 bytes, followed by the whole
            // preset array.
            Byte[] szTemp = new Byte[HEADER_LENGTH + PesetDataArray.Length];

            Int32 iOffset = 0;

            Common.Utiles.SetDataConv(szTemp, Reserve, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, ID, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, OptionParam1, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, OptionParam2, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, NotifyID, ref iOffset);

            Common.Utiles.SetDataConv(szTemp, Reserve2, ref iOffset);

            // After PresetNo the offset stands at 30, which is exactly where the data copy below
            // starts.
            Common.Utiles.SetDataConv(szTemp, PresetNo, ref iOffset);


            // The data always starts at HEADER_LENGTH rather than at the running offset; the two
            // agree because the fields fill exactly 30 bytes.
            Array.Copy(PesetDataArray, 0, szTemp, HEADER_LENGTH, PesetDataArray.Length);

            return szTemp;
        }

        /// <summary>
        /// IConverableToObjectの実体化メソッドです
        /// </summary>
        public void GetRecvData()
        {
            // Parses from a copy of the stored offset, so the object can be parsed again from the
            // same position.
            Int32 iTempOffset = iOffset;
            GetRecvData(byDataArray, ref iTempOffset);
        }

        /// <summary>
        /// IConverableToObjectの実体化デリゲートです
        /// </summary>
        /// <param name="recv">RECVデータ</param>
        /// <param name="iOffset">RECVデータオフセット</param>
        public void GetRecvData(Byte[] recv, ref Int32 iOffset)
        {
            // Cleared first so that a rejected buffer leaves OnReceived returning false.
            bValidProperty = false;

            // The buffer must hold exactly the header plus the data array. With the default
            // 65536-byte array and iOffset 16, recv must be 16 + 30 + 65536 = 65582 bytes.
            if (recv.Length != iOffset + HEADER_LENGTH + PesetDataArray.Length)
                return;

            // The read order must match ToByte's write order, ending at PresetNo.
            Common.Utiles.GetDataConv(recv, ref Reserve, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref ID, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref OptionParam1, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref OptionParam2, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref NotifyID, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref Reserve2, ref iOffset);

            Common.Utiles.GetDataConv(recv, ref PresetNo, ref iOffset);

            // Copies the data that follows the 30-byte header into PesetDataArray, overwriting its
            // contents in place.
            Array.Copy(recv,iOffset,PesetDataArray,0,PesetDataArray.Length);

            //正常にデシリアライズも出来ました・・・
            bValidProperty = true;
        }

        /// <summary>
        /// コマンドレシーバーに引数を渡し内部実行処理を行います
        /// </summary>
        /// <param name="oCmdReceiver">コマンドレシーバー</param>
        /// <returns>成功[true]</returns>
        public bool OnReceived(CmdReceiver oCmdReceiver)
        { 
            // Parsing happens here on receipt, from the offset stored by the receive constructor.
            GetRecvData();
            // The result follows bValidProperty: false when the length check rejected the buffer,
            // true after a full parse.
            if (bValidProperty == false)
                return false;
              return true;
               
        }
    }



}
