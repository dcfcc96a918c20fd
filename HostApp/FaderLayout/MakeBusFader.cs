/*
 * Assigns a bus output to the fader at a bank, layer and channel slot of the scene. It gets a
 * fader management number and stores it in the configuration table. It then fills the 1-based C0
 * management entry with the object type, output type and entry number. Pan and HA trim settings
 * follow by bus type. Returns false without writing anything when no number is available.
 */
using System;
using MixingConsole.Common;
using static MixingConsole.Common.Utiles;
using MixingConsole.Data;
using static MixingConsole.Data.TableData;

namespace MixingConsole.HostApp.FaderLayout
{
    internal class MakeBusFader : MakeFaderData
    {
        public static bool MakeFader(int iBank, int iLayer, int iCh, Category2Tag oBusNum)
        {
            // ミキシング情報テーブルの、フェーダー構成テーブル（Ａ層）フェーダー構成管理番号データを設定します。
            Int16 faderMngIndex = MakeFaderData.GetFaderMngIndex();
            // The failure value is compared as its byte value.
            if (faderMngIndex == (byte)DSP_BASIC_PARAM.FAILD_ADD)
            {
                return false;
            }

            // The number is 1-based, so every table access below subtracts one.
            MainProgramData.Scene.B_FaderConfigurationTable[iBank, iLayer, iCh] = (Byte)faderMngIndex;

            // SCENE情報テーブルのフェーダー管理テーブル（Ｃ０テーブル）フェーダー管理情報を作成します。
            MainProgramData.Scene.C0_FaderMngTable.oFaderMng[faderMngIndex - 1].oAssignFader.byType = 0x02;   //オブジェクト種別
            MainProgramData.Scene.C0_FaderMngTable.oFaderMng[faderMngIndex - 1].oAssignFader.byOutputType = oBusNum.byType;   //出力系統ID
            Int16 iEntryNo = oBusNum.byDetails;//エントリーNo
            MainProgramData.Scene.C0_FaderMngTable.oFaderMng[faderMngIndex - 1].oAssignFader.byEntryNo = (Byte)iEntryNo;

            //フェーダーがMIX6になるならパンリンクする
            int consoleMode =  DataUtility.GetConsoleMode(); //コンソールモード
            byte busFormat = DataUtility.GetBusFormat((BusDspID)oBusNum.byType, (int)iEntryNo);

            // Pan width is set only when both the new console mode and a bus format of MIX6 or
            // above hold.
            if (consoleMode >= CommonConst.CONSOLE_MODE_NEW && busFormat >= CommonConst.NT110_BUS_FORMAT_MIX6)
            {                    //MIX8　or MIXS
                if (oBusNum.byType == (byte)BusDspID.DspIdMIX8 || oBusNum.byType == (byte)BusDspID.DspIdMIXS)
                {
                    // Output is Stereo
                    MainProgramData.Scene.FaderMngTbl.oFaderMng[faderMngIndex - 1].byPanDefineDivWidSelect = (Byte)FADER_PAN_DEFFINE_DIV_WID_TYPE.PAN_DIV_35;
                }        
            }
            
            // Output is MIXm8
            if (oBusNum.byType == (Byte)BusDspID.DspIdMIXm8)
            {
                MainProgramData.Scene.FaderMngTbl.oFaderMng[faderMngIndex - 1].byHaTrimSelect = (Byte)FADER_HATRIM_TYPE.NOT_USE_PADSWICH;
            }
            return true;
        }
    }
}
