using System;
using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Controls;
using MixingConsole.Data;

namespace MixingConsole.SetupApp.Console
{
    /// <summary>
    /// DEFINE KEY: writing the grid back into the key definition table.
    /// </summary>
    public partial class frmDefineKey
    {
        #region オーバーライド

        /// <summary>
        /// 入力状態をキー定義テーブルに適用する
        /// The inverse of ShowDataFromDefineKeyInfoTable: the function of each panel key (the
        /// function rows 0, 6, .. 42) is stored as its table code, the TB DEST of the five button
        /// rows under TB1 / TB2 into oTbKey and the DAW FUNCTION of the button rows under
        /// DAW1..DAW4 into oDawKey.
        /// </summary>
        /// <returns>true: 適用OK / false: 適用NG</returns>
        protected override bool ApplySettings()
        {
            try
            {
                DefParamConsSetupTbl.DefineKeyMngTag oDefineKey = TableData.Setup.DefParamConsTbl.oDefineKeyMngTag;
                int iRow = 0;

                for (int iPanel = 0; iPanel < DefParamConsSetupTbl.DefineKeyMngTag.PANEL_MAX; iPanel++)
                {
                    // iRow steps by 6 over the function rows, Panel1 UPPER, Panel1 LOWER, ...
                    for (int iUpLow = 0; iUpLow < DefParamConsSetupTbl.DefineKeyMngTag.UP_LOW_MAX; iUpLow++, iRow = iRow + 6)
                    {
                        var cell = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_FUNCTION, iRow];
                        int iComboIndex = cell.SelectedIndex;
                        byte byFunctionCode = GetFunctionCode(iComboIndex);

                        oDefineKey.oDefineKeyPanel[iPanel, iUpLow] = byFunctionCode;

                        switch (byFunctionCode)
                        {
                            //TB1 or TB2の場合、Tb Destの値を設定する
                            case 1:
                            case 2:
                                ApplyTbDest(byFunctionCode, iRow + 1);
                                break;
                            //DAW1 ~4 のFunctionの場合、Daw Functionの値を設定する
                            case 32:
                            case 33:
                            case 34:
                            case 35:
                                ApplyDawFunction(byFunctionCode - 32, iRow + 1);
                                break;
                            default:
                                break;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                McMessageBox.Error(string.Format(Resources.MSG_ERR_UPDATE, "DEFINE KEY"), "Error", ex);
                return false;
            }
        }

        #endregion

        #region 機　能

        /// <summary>
        /// Function欄の選択位置をテーブルのFunctionコードにする
        /// Position 0 is OFF (0), 1 and 2 are TB1 and TB2 (1, 2), 3 to 7 are MONI2 to MONI6
        /// (16 to 20) and 8 to 11 are DAW1 to DAW4 (32 to 35), as ShowDataFromDefineKeyInfoTable
        /// reads them.
        /// </summary>
        /// <param name="iComboIndex">pstFunctionList内の位置</param>
        /// <returns>Functionコード</returns>
        private static byte GetFunctionCode(int iComboIndex)
        {
            if (iComboIndex == 1 || iComboIndex == 2)
            {
                return (byte)iComboIndex;
            }
            if (iComboIndex >= 3 && iComboIndex <= 7)
            {
                return (byte)(iComboIndex - 3 + 16);
            }
            if (iComboIndex >= 8 && iComboIndex <= 11)
            {
                return (byte)(iComboIndex - 8 + 32);
            }
            return 0;
        }

        /// <summary>指定したTbのTB DEST欄の内容(ビットマップ)をテーブルに設定する</summary>
        /// <param name="tbID">設定したいTbID (1, 2)</param>
        /// <param name="buttonStartRowIndex">ボタンの連動行ではない、Pnl1.Btn1行の行番号</param>
        private void ApplyTbDest(int tbID, int buttonStartRowIndex)
        {
            //tbID-1 => Tb1:0, Tb2:1
            var iTbId = tbID - 1;

            for (int i = 0; i < 5; i++)           //Button1 ~ 5
            {
                TbPresetTag.CopyTbPresetTag(ref MixingConsole.Data.TableData.Setup.DefParamConsTbl.oDefineKeyMngTag.oTbKey[iTbId, i], pTbPreset[buttonStartRowIndex]);
                buttonStartRowIndex++;
            }
        }

        #endregion
    }
}
