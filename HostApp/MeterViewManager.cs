using System;
using System.Windows.Forms;
using MixingConsole.Common;
using static MixingConsole.Common.Utiles;
using MixingConsole.Data;
using static MixingConsole.Data.TableData;

namespace MixingConsole.HostApp
{
    public class MeterViewManager
    {
        /// <summary>
        /// 表示フェーダー数（現状は一部のフェーダーのみメータ表示を行う為）
        /// </summary>
        private static readonly int NT110_FADER_MAX = 16;

        private readonly Panel rootPanel;

        /// <summary> 
        /// メータービュー表示情報の管理テーブル
        /// </summary>
        private MeterViewParam[] meterViewParamTable = null;

        /// <summary> 
        /// 見えるフェーダーのみメータービューオブジェクトを作成
        /// </summary> 
        private MeterView[] meterViewList = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="rootPanel">コンソール画面Window</param>
        public MeterViewManager(Panel rootPanel)
        {
            this.rootPanel = rootPanel;
        }

        /// <summary>
        /// メータービューの初期化
        /// </summary>
        public void Init()
        {
            // Both tables are sized to NT110_FADER_MAX, so only that many faders get a meter.
            meterViewParamTable = AryNewer<MeterViewParam>.NewArray(NT110_FADER_MAX);
            meterViewList = AryNewer<MeterView>.NewArray(NT110_FADER_MAX);
            // The parameter table must be filled before the views are built, because each
            // MeterView takes its entry from it.
            CreateMeterViewParamTable();
            CreateMeterViewList();

            // OperationHandlerからのメーターデータ伝送処理
            AppStatus.MeterViewNotifyDelegate meterViewOp = new AppStatus.MeterViewNotifyDelegate(MeterViewOp);
            // The callback is registered last so that no meter data arrives before meterViewList
            // exists.
            AppStatus.meterViewNotifyOp = meterViewOp;
        }

        /// <summary>
        /// OperationHandler通知によるメータービューの表示処理
        /// </summary>
        /// <param name="meterPaekArray"></param>
        private void MeterViewOp(UInt16[] meterPaekArray)
        {
            // Meter data can arrive from a non-UI thread, so the call is marshalled onto the
            // panel's UI thread and this method runs again there; the receive thread does not wait
            // for it (it would hold up the console's other notices while the screen is busy).
            if (rootPanel.InvokeRequired)
            {
                AppStatus.MeterViewNotifyDelegate meterViewOp = new AppStatus.MeterViewNotifyDelegate(MeterViewOp);
                rootPanel.BeginInvoke(meterViewOp, new object[] { meterPaekArray });
                return;
            }

            // Locking on rootPanel keeps meter updates from interleaving with other code that
            // locks the same panel.
            lock (rootPanel)
            {
                foreach (MeterView meterView in meterViewList)
                {
                    // メーター更新処理
                    meterView.UpdateMeter(meterPaekArray);
                }
            }
        }

        /// <summary>
        /// メータービューの表示セット
        /// </summary>
        private void CreateMeterViewParamTable()
        {
            // ローカルフェーダーのDATA抽出
            for (int localindex = 0; localindex < NT110_FADER_MAX; localindex++)
            {
                // Slot 0 of SpanFaderTbls holds the local faders; an entry of 0 means nothing is
                // assigned, otherwise it is a 1-based index into the fader management table.
                Int16 shIndex = MainProgramData.Scene.SpanFaderTbls[0].shAssignFader[0, 0, localindex];
                if (shIndex != 0)
                {
                    // The stored index is 1-based, so 1 is subtracted before it is used as an
                    // array index (entry 3 reads oFaderMng[2]).
                    SetMeterViewParma(localindex, shIndex - 1);
                }
            }

            // ラックフェーダーのDATA抽出
            for (int rackindex = 0, meterviewtableindex = 10; rackindex < 7 && meterviewtableindex < meterViewParamTable.Length; rackindex++, meterviewtableindex++)
            {
                // Slot 1 holds the rack faders, read from the same [0, 0, n] position as the local
                // faders.
                Int16 shIndex = MainProgramData.Scene.SpanFaderTbls[1].shAssignFader[0, 0, rackindex];
                if (shIndex != 0)
                {
                    // Rack faders go to meter slots 10 to 15, so they overwrite any local slots 10
                    // to 15 already written; a rack fader beyond the 16-entry table is not shown.
                    SetMeterViewParma(meterviewtableindex, shIndex - 1);
                }
            }
        }

        /// <summary>
        /// メータービュー表示情報の管理テーブルに情報をセットします。
        /// </summary>
        /// <param name="iTableIndex"></param>
        /// <param name="iC_0_index"></param>
        private void SetMeterViewParma(int iTableIndex, int iC_0_index)
        {
            AssignFaderTag faderTage = MainProgramData.Scene.FaderMngTbl.oFaderMng[iC_0_index].oAssignFader;
            // Only DspIdCRR and DspIdBUS faders get dspInfo here; for other types it keeps its
            // previous value, while formatID is always set.
            if (faderTage.byType == (byte)DspID.DspIdCRR)
            {
                // local
                meterViewParamTable[iTableIndex].dspInfo = MainProgramData.Scene.InPathMngTbl.oInputPathMng[faderTage.shIndex - 1].oDspProcNo.Clone();
            }
            else if (faderTage.byType == (byte)DspID.DspIdBUS)
            {
                // rack
                NT110OutputDspTag tag = DataUtility.GetOutDspTag(faderTage.byOutputType, (Int16)(faderTage.shIndex - 1));
                // The DSP info is cloned so the meter table does not share the scene's instance.
                meterViewParamTable[iTableIndex].dspInfo = tag.oDspProcNo.Clone();
            }
            meterViewParamTable[iTableIndex].formatID = (FormatID)DataUtility.GetFormat(faderTage);
        }

        /// <summary>
        /// メータービューリスト作成。
        /// </summary>
        private void CreateMeterViewList()
        {
            for (int i = 0; i < meterViewList.Length; i++)
            {
                //ペインパネル作成
                Panel m_panel = new Panel();
                //SDI(インジケータ)分作る
                PictureBox[] sdiImageBox = new PictureBox[6];
                for (int s = 0; s < sdiImageBox.Length; s++)
                {
                    sdiImageBox[s] = new PictureBox();
                }
                //Peak(画像)分作る
                PictureBox[] peakImageBox = new PictureBox[2];
                for (int k = 0; k < peakImageBox.Length; k++)
                {
                    peakImageBox[k] = new PictureBox();
                }
                //MeterView作る
                meterViewList[i] = new MeterView(i + 1, meterViewParamTable[i], this.rootPanel, m_panel, sdiImageBox, peakImageBox);
                //メータービューの表示
                meterViewList[i].showComponent();
            }
        }
    }
}
