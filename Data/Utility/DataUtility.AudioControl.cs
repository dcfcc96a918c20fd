using System;
using System.Collections.Generic;

namespace MixingConsole.Data
{
    /// <summary>
    /// Audio control data of the DSP slots (DspMngTbl.poDspCtlData[..].byAudioControl): reading
    /// and writing it, the path / effect bytes, side chain, bank mute and AUTO N-1 bits.
    /// </summary>
    public partial class DataUtility
    {
        #region Audio control layout

        // Byte positions inside the audio control data of one DSP channel. They are the
        // positions the host code uses: MakeInputFader (16, 19, 20-43, 230), frmLibrary (EQ at
        // 64, dynamics at 92 = 64 + 28, path at 224 = 64 + 160) and frmSetPath / LibraryData
        // (MT path 226 = 224 + 2, meter source 230 = 224 + 6 high nibble, direct out 231 =
        // 224 + 7, effects 1..7 as nibbles in 232..235 = 224 + 8..11).

        /// <summary>DSP format of the channel.</summary>
        private const int AC_DSP_FORMAT = 16;
        /// <summary>Bank mute: one bit per bank (bit 0 = bank 1).</summary>
        private const int AC_BANK_MUTE = 19;
        /// <summary>First byte of the channel bus assign area.</summary>
        private const int AC_BUS_ASSIGN_ST = 20;
        /// <summary>Last byte of the channel bus assign area.</summary>
        private const int AC_BUS_ASSIGN_EN = 43;
        /// <summary>EQ block (25 bytes).</summary>
        private const int AC_EQ = 64;
        private const int AC_EQ_SIZE = 25;
        /// <summary>Dynamics block (36 bytes).</summary>
        private const int AC_DYN = 92;
        private const int AC_DYN_SIZE = 36;
        /// <summary>Path block (12 bytes).</summary>
        private const int AC_PATH = 224;
        private const int AC_PATH_SIZE = 12;
        /// <summary>MT out pick-off point.</summary>
        private const int AC_MT_PATH = AC_PATH + 2;
        /// <summary>Meter pick-off point (high nibble; the low nibble holds other bits).</summary>
        private const int AC_METER_PATH = AC_PATH + 6;
        /// <summary>Direct out pick-off point.</summary>
        private const int AC_DIRECT_OUT = AC_PATH + 7;
        /// <summary>Effect order: effect 1..7 as nibbles, high nibble first, in 232..235.</summary>
        private const int AC_EFFECT = AC_PATH + 8;
        /// <summary>
        /// Dynamics detector channel select (LibraryData.OFFSET_DYN_CH_SEL = 33) and comp 2
        /// channel select (OFFSET_COMP2_CH_SEL = 34). Bits 0-3 are the processing flags the
        /// library shows; the high nibble selects the side chain (key-in) source, 0 = own input.
        /// </summary>
        private const int AC_DYN_CH_SEL = AC_DYN + 33;
        private const int AC_COMP2_CH_SEL = AC_DYN + 34;
        private const byte SIDE_CHAIN_SRC_MASK = 0xF0;

        /// <summary>Number of effects in the effect order (frmSetPath EFX_EFXNUM).</summary>
        private const int EFFECT_COUNT = 7;

        #endregion

        #region Audio control data

        /// <summary>
        /// The DSP channel entry of the classic DSP tables that a DSP processing number addresses
        /// (type = table, details = channel, both 1-based), or null.
        /// </summary>
        private static DspCtlDataTag GetDspCtlData(Category2Tag oDsp)
        {
            int iTbl = GetDspMngTblIndex(oDsp);
            if (iTbl == 0)
            {
                return null;
            }
            return TableData.MainProgramData.Scene.DspMngTbls[iTbl - 1].poDspCtlData[oDsp.byDetails - 1];
        }

        /// <summary>
        /// Copy of the audio control data of a DSP channel (Scene.DspMngTbls[type - 1]
        /// .poDspCtlData[details - 1].byAudioControl), or null when the processing number does
        /// not address a DSP channel (none assigned).
        /// </summary>
        public static byte[] GetAudioControlData(Category2Tag oDsp)
        {
            DspCtlDataTag oCtl = GetDspCtlData(oDsp);
            if (oCtl == null)
            {
                return null;
            }
            return oCtl.byAudioControl.ToArray();
        }

        /// <summary>
        /// Writes the audio control data of a DSP channel. Nothing is written when the processing
        /// number does not address a DSP channel or the data is null.
        /// </summary>
        public static void SetAudioControlData(Category2Tag oDsp, byte[] abyData)
        {
            if (abyData == null)
            {
                return;
            }
            DspCtlDataTag oCtl = GetDspCtlData(oDsp);
            if (oCtl == null)
            {
                poLogger.Warn(string.Format("DataUtility.SetAudioControlData: no DSP channel {0}-{1}",
                    (oDsp != null) ? oDsp.byType : 0, (oDsp != null) ? oDsp.byDetails : 0));
                return;
            }
            oCtl.byAudioControl.SetArray((byte[])abyData.Clone());
        }

        /// <summary>
        /// The DSP processing number <paramref name="iOffset"/> channels after a base channel
        /// (the channels of a stereo or 5.1 source follow each other in one DSP table).
        /// </summary>
        private static Category2Tag OffsetDsp(Category2Tag oBase, int iOffset)
        {
            Category2Tag oDsp = new Category2Tag();
            Category2Tag.CopyCategory2Tag(ref oDsp, oBase.byType, oBase.byDetails + iOffset);
            return oDsp;
        }

        #endregion

        #region Path and effects

        /// <summary>
        /// Effect order stored in audio control data: 7 effect numbers taken from the nibbles of
        /// bytes 232..235 (effect 1 = high nibble of 232, effect 2 = low nibble of 232, ...,
        /// effect 7 = high nibble of 235).
        /// </summary>
        public static byte[] GetEFFECT(byte[] abyAudioControl)
        {
            byte[] abyEffect = new byte[EFFECT_COUNT];
            if (abyAudioControl == null || abyAudioControl.Length < AC_EFFECT + (EFFECT_COUNT + 1) / 2)
            {
                return abyEffect;
            }
            for (int i = 0; i < EFFECT_COUNT; i++)
            {
                byte by = abyAudioControl[AC_EFFECT + i / 2];
                abyEffect[i] = (byte)(((i % 2) == 0) ? (by >> 4) : (by & 0x0F));
            }
            return abyEffect;
        }

        /// <summary>
        /// Stores an effect order (7 effect numbers) into audio control data, the inverse of
        /// <see cref="GetEFFECT"/>; the low nibble of byte 235 is kept.
        /// </summary>
        public static void SetEFFECT(ref byte[] abyAudioControl, byte[] abyEffect)
        {
            if (abyAudioControl == null || abyEffect == null || abyAudioControl.Length < AC_EFFECT + (EFFECT_COUNT + 1) / 2)
            {
                return;
            }
            int iCount = Math.Min(EFFECT_COUNT, abyEffect.Length);
            for (int i = 0; i < iCount; i++)
            {
                int iPos = AC_EFFECT + i / 2;
                byte byNibble = (byte)(abyEffect[i] & 0x0F);
                if ((i % 2) == 0)
                {
                    abyAudioControl[iPos] = (byte)((abyAudioControl[iPos] & 0x0F) | (byNibble << 4));
                }
                else
                {
                    abyAudioControl[iPos] = (byte)((abyAudioControl[iPos] & 0xF0) | byNibble);
                }
            }
        }

        /// <summary>
        /// Path setting held in audio control data: meter point (high nibble of 230), direct out
        /// point (231), MT out point (226) and the effect order.
        /// </summary>
        public static AltPathTag GetAltPath(byte[] abyAudioControl)
        {
            AltPathTag oPath = new AltPathTag();
            if (abyAudioControl == null || abyAudioControl.Length < AC_PATH + AC_PATH_SIZE)
            {
                return oPath;
            }
            oPath.byMeter = (byte)(abyAudioControl[AC_METER_PATH] >> 4);
            oPath.byDirectOut = abyAudioControl[AC_DIRECT_OUT];
            oPath.byMtOut = abyAudioControl[AC_MT_PATH];
            oPath.byEffect.SetArray(GetEFFECT(abyAudioControl));
            return oPath;
        }

        /// <summary>
        /// Writes a path setting into audio control data, the inverse of <see cref="GetAltPath"/>
        /// (the low nibble of the meter byte is kept).
        /// </summary>
        public static void SetAltPath(ref byte[] abyAudioControl, AltPathTag oPath)
        {
            if (abyAudioControl == null || oPath == null || abyAudioControl.Length < AC_PATH + AC_PATH_SIZE)
            {
                return;
            }
            abyAudioControl[AC_METER_PATH] = (byte)((abyAudioControl[AC_METER_PATH] & 0x0F) | ((oPath.byMeter & 0x0F) << 4));
            abyAudioControl[AC_DIRECT_OUT] = oPath.byDirectOut;
            abyAudioControl[AC_MT_PATH] = oPath.byMtOut;
            SetEFFECT(ref abyAudioControl, oPath.byEffect.ToArray());
        }

        /// <summary>Effect number of the channel filter (AltPathTag.Effect: 0 = Filter).</summary>
        private const byte EFFECT_FILTER = 0;

        /// <summary>
        /// Whether a fader type has an effect that cannot be used, and which. An output (bus)
        /// fader has no input filter stage, so its Filter effect is disabled; other faders have
        /// every effect.
        /// </summary>
        /// <param name="oAssignFader">Fader</param>
        /// <param name="byDisableEffect">The disabled effect number (0 when none)</param>
        /// <returns>true when an effect is disabled</returns>
        public static bool GetDisableEffectPresenseFromFaderType(NT110AssignFaderTag oAssignFader, out byte byDisableEffect)
        {
            byDisableEffect = 0;
            if (oAssignFader != null && IsOutputFaderType(oAssignFader.byType))
            {
                byDisableEffect = EFFECT_FILTER;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the disabled effect to the front of an effect order (the path dialog hides the
        /// first slot when an effect is disabled); the other effects keep their order.
        /// </summary>
        public static void SortEffectFromFaderType(byte byDisableEffect, ref AltPathTag.Effect oEffect)
        {
            if (oEffect == null)
            {
                return;
            }
            byte[] abyOrder = oEffect.ToArray();
            int iPos = Array.IndexOf(abyOrder, byDisableEffect);
            if (iPos <= 0)
            {
                return;
            }
            for (int i = iPos; i > 0; i--)
            {
                abyOrder[i] = abyOrder[i - 1];
            }
            abyOrder[0] = byDisableEffect;
            oEffect.SetArray(abyOrder);
        }

        /// <summary>
        /// Text of a path setting for the fader table: meter, direct out and MT out points.
        /// Direct out and MT out are shown for input faders only (the bus faders' path dialog
        /// hides them). The option argument is 0 at every caller and selects nothing else.
        /// </summary>
        public static string GetAudioPathStatusString(AltPathTag oPath, int iOption, NT110AssignFaderTag oAssignFader)
        {
            if (oPath == null)
            {
                return string.Empty;
            }
            string[] asMeter = { "Input", "PreEffect", "PreCut", "PstAllEffect" };
            string[] asDirectOut = { "Input", "PreEffect", "PstEffect1", "PstEffect2", "PstEffect3", "PstEffect4", "PstEffect5", "PstEffect6", "PstAllEffect" };
            string[] asMt = { "Input", "PreEffect", "PreCut", "PstCut", "PstAllEffect", "PstPan" };

            string sText = "M:" + NameAt(asMeter, oPath.byMeter);
            bool bInput = (oAssignFader == null) || IsInputFaderType(oAssignFader.byType);
            if (bInput)
            {
                sText += " D:" + NameAt(asDirectOut, oPath.byDirectOut);
                sText += " MT:" + NameAt(asMt, oPath.byMtOut);
            }
            return sText;
        }

        /// <summary>Entry of a name list, or the number itself when outside the list.</summary>
        private static string NameAt(string[] asNames, int iIndex)
        {
            return (iIndex >= 0 && iIndex < asNames.Length) ? asNames[iIndex] : iIndex.ToString();
        }

        #endregion

        #region Side chain, bank mute, monitor bits

        /// <summary>
        /// Turns off the side chain (key-in) source of the dynamics of a DSP channel and the
        /// following channels of its format: the high nibble of the dynamics and comp 2 channel
        /// select bytes is cleared, so the detectors listen to their own input again. Called when
        /// the fader that fed the key-in is removed.
        /// </summary>
        /// <param name="oDsp">First DSP channel</param>
        /// <param name="byFormat">Format ID = number of channels</param>
        public static void BitOffAudioContSideChainSrcDel(Category2Tag oDsp, byte byFormat)
        {
            if (oDsp == null || oDsp.byType == 0)
            {
                return;
            }
            int iCount = Math.Max(1, (int)byFormat);
            for (int i = 0; i < iCount; i++)
            {
                Category2Tag oCh = OffsetDsp(oDsp, i);
                byte[] abyAc = GetAudioControlData(oCh);
                if (abyAc == null || abyAc.Length <= AC_COMP2_CH_SEL)
                {
                    continue;
                }
                abyAc[AC_DYN_CH_SEL] &= unchecked((byte)~SIDE_CHAIN_SRC_MASK);
                abyAc[AC_COMP2_CH_SEL] &= unchecked((byte)~SIDE_CHAIN_SRC_MASK);
                SetAudioControlData(oCh, abyAc);
            }
        }

        /// <summary>
        /// DSP processing number and channel count of the fader placed at a position (NT110
        /// tables), or null.
        /// </summary>
        private static Category2Tag GetPlacedFaderDsp(int iBank, int iLayer, int iFader, out int iChannels)
        {
            iChannels = 0;
            int iIndex = GetFaderMngIndex(iBank, iLayer, iFader);
            if (iIndex == 0)
            {
                return null;
            }
            NT110AssignFaderTag oAssign = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iIndex - 1].oAssignFader;
            object oData = GetFaderData(oAssign);
            Category2Tag oDsp = null;
            if (oData is NT110InputPathMngTag)
            {
                oDsp = ((NT110InputPathMngTag)oData).oDspProcNo;
            }
            else if (oData is NT110OutputDspTag)
            {
                oDsp = ((NT110OutputDspTag)oData).oDspProcNo;
            }
            if (oDsp == null || oDsp.byType == 0)
            {
                return null;
            }
            iChannels = Math.Max(1, (int)GetFormat(oAssign));
            return oDsp;
        }

        /// <summary>
        /// Writes the bank mute bits of every DSP channel before a layout is sent: bit (bank - 1)
        /// of byte 19 is set when a fader of that bank uses the channel and auto mute is on for
        /// the bank (Scene.ConsComTbl.oConsoleSetting.byAutoMuteBank, one byte per bank, non-zero
        /// = on). Channels used on no auto-muted bank get 0.
        /// </summary>
        public static void SetBankMuteAllBank()
        {
            Scene oScene = TableData.MainProgramData.Scene;
            if (oScene == null || oScene.DspMngTbls == null)
            {
                return;
            }
            byte[] abyAutoMute = (oScene.ConsComTbl != null && oScene.ConsComTbl.oConsoleSetting != null)
                ? oScene.ConsComTbl.oConsoleSetting.byAutoMuteBank.ToArray() : new byte[0];

            // Mask per DSP channel: key = table * 1000 + channel (both 1-based).
            Dictionary<int, byte> oMask = new Dictionary<int, byte>();
            for (int iBank = 1; iBank <= BANK_MAX; iBank++)
            {
                bool bMute = (iBank - 1) < abyAutoMute.Length && abyAutoMute[iBank - 1] != 0;
                for (int iLayer = 0; iLayer < LAYER_MAX; iLayer++)
                {
                    for (int iFader = 1; iFader <= FADER_MAX; iFader++)
                    {
                        int iChannels;
                        Category2Tag oDsp = GetPlacedFaderDsp(iBank, iLayer, iFader, out iChannels);
                        if (oDsp == null || !bMute)
                        {
                            continue;
                        }
                        for (int i = 0; i < iChannels; i++)
                        {
                            int iKey = oDsp.byType * 1000 + oDsp.byDetails + i;
                            byte by;
                            oMask.TryGetValue(iKey, out by);
                            oMask[iKey] = (byte)(by | (1 << (iBank - 1)));
                        }
                    }
                }
            }

            for (int iTbl = 0; iTbl < oScene.DspMngTbls.Length; iTbl++)
            {
                DspMngTbl oTbl = oScene.DspMngTbls[iTbl];
                if (oTbl == null || oTbl.poDspCtlData == null)
                {
                    continue;
                }
                for (int iCh = 0; iCh < oTbl.poDspCtlData.Length; iCh++)
                {
                    byte byMask;
                    oMask.TryGetValue((iTbl + 1) * 1000 + iCh + 1, out byMask);
                    if (oTbl.poDspCtlData[iCh].byAudioControl[AC_BANK_MUTE] != byMask)
                    {
                        oTbl.poDspCtlData[iCh].byAudioControl[AC_BANK_MUTE] = byMask;
                    }
                }
            }
        }

        /// <summary>
        /// Resets the monitor (AFL/PFL) bits of every DSP port of the NT110 DSP table before a
        /// layout is sent, so no channel stays soloed on the monitor.
        /// </summary>
        public static void SetOFFMoniAudioContBit()
        {
            Scene oScene = TableData.MainProgramData.Scene;
            if (oScene == null || oScene.D2_DspMngTable == null || oScene.D2_DspMngTable.poDspCtlData == null)
            {
                return;
            }
            foreach (NT110DspCtlDataTag oCtl in oScene.D2_DspMngTable.poDspCtlData)
            {
                if (oCtl != null && oCtl.byApfl != 0)
                {
                    oCtl.byApfl = 0;
                }
            }
        }

        /// <summary>
        /// Remote isolate to remote unisolate: a fader management entry that holds no fader any
        /// more (NT110 assign type 0) cannot stay isolated, so its isolate flag
        /// (ProgramPropertyTbl.byIsolate) is cleared. The next change detection then carries the
        /// unisolate to the console.
        /// </summary>
        public static void SetRemIso()
        {
            Scene oScene = TableData.MainProgramData.Scene;
            ProgramPropertyTbl oProp = TableData.MainProgramData.Property.ProgramPropertyTbl;
            if (oScene == null || oProp == null || oProp.byIsolate == null
                || oScene.C0_FaderMngTable == null || oScene.C0_FaderMngTable.oFaderMng == null)
            {
                return;
            }
            int iCount = Math.Min(oProp.byIsolate.Length, oScene.C0_FaderMngTable.oFaderMng.Length);
            for (int i = 0; i < iCount; i++)
            {
                NT110FaderMngTag oMng = oScene.C0_FaderMngTable.oFaderMng[i];
                if (oMng != null && oMng.oAssignFader != null && oMng.oAssignFader.byType == 0 && oProp.byIsolate[i] != 0)
                {
                    oProp.byIsolate[i] = 0;
                    poLogger.Info(string.Format("DataUtility.SetRemIso: unisolate fader management index {0}", i + 1));
                }
            }
        }

        #endregion

        #region AUTO N-1

        /// <summary>
        /// Byte of the bus assign area that bit <paramref name="iBit"/> of a
        /// <see cref="BusAssignBitmap2Tag"/> maps to: the bitmap has the size and layout of the
        /// channel bus assign area (bytes 20..43), bit n = byte n / 8, bit n % 8.
        /// </summary>
        private static bool BusAssignBitOn(byte[] abyAudioControl, int iBit)
        {
            int iPos = AC_BUS_ASSIGN_ST + iBit / 8;
            return iPos <= AC_BUS_ASSIGN_EN && iPos < abyAudioControl.Length
                && (abyAudioControl[iPos] & (1 << (iBit % 8))) != 0;
        }

        /// <summary>
        /// AUTO N-1 assign: for every auto assign entry of the setup
        /// (DefParamConsTbl.oAutoAssignMngTag) whose bus pattern is not empty and fully assigned
        /// in the channel's bus assign area, the N-1 buses of the entry's setting are assigned
        /// too.
        /// </summary>
        /// <param name="abyAudioControl">Audio control data of the input channel (changed in place)</param>
        public static void ApplyAutoN1AutoAssign(ref byte[] abyAudioControl)
        {
            if (abyAudioControl == null || abyAudioControl.Length <= AC_BUS_ASSIGN_EN)
            {
                return;
            }
            DefParamConsSetupTbl oTbl = TableData.Setup.DefParamConsTbl;
            if (oTbl == null || oTbl.oAutoAssignMngTag == null)
            {
                return;
            }
            foreach (var oEntry in oTbl.oAutoAssignMngTag)
            {
                if (oEntry == null || oEntry.oBusAssignPattern == null || oEntry.oAutoAssignSetting == null)
                {
                    continue;
                }
                byte[] abyPattern = oEntry.oBusAssignPattern.byBitmap;
                bool bAny = false;
                bool bAll = true;
                for (int iBit = 0; iBit < abyPattern.Length * 8; iBit++)
                {
                    if (!GetBit(abyPattern, iBit))
                    {
                        continue;
                    }
                    bAny = true;
                    if (!BusAssignBitOn(abyAudioControl, iBit))
                    {
                        bAll = false;
                        break;
                    }
                }
                if (!bAny || !bAll)
                {
                    continue;
                }
                byte[] abySetting = oEntry.oAutoAssignSetting.byBitmap;
                for (int i = 0; i < abySetting.Length && AC_BUS_ASSIGN_ST + i <= AC_BUS_ASSIGN_EN; i++)
                {
                    abyAudioControl[AC_BUS_ASSIGN_ST + i] |= abySetting[i];
                }
            }
        }

        /// <summary>
        /// AUTO N-1 assign protect: the N-1 buses listed in the assign protect info of the
        /// channel's input source (SrcConsTbl.oInputSrcGrp[..].oAssignProtectInfo) are removed
        /// from the channel's bus assign area, so a source is never sent back to its own N-1.
        /// </summary>
        /// <param name="iInputChIndex">Input path entry of the channel, 1-based (C1 table)</param>
        /// <param name="abyAudioControl">Audio control data of the channel (changed in place)</param>
        public static void ApplyAutoN1AssignProtectInfo(int iInputChIndex, ref byte[] abyAudioControl)
        {
            if (abyAudioControl == null || abyAudioControl.Length <= AC_BUS_ASSIGN_EN)
            {
                return;
            }
            NT110InputPathMngTag[] aoIn = TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng;
            if (aoIn == null || iInputChIndex < 1 || iInputChIndex > aoIn.Length)
            {
                return;
            }
            InputSrcTag oSrc = GetInputSrcSetup(aoIn[iInputChIndex - 1].oInputSrcNo);
            if (oSrc == null || oSrc.oAssignProtectInfo == null)
            {
                return;
            }
            byte[] abyProtect = oSrc.oAssignProtectInfo.byBitmap;
            for (int i = 0; i < abyProtect.Length && AC_BUS_ASSIGN_ST + i <= AC_BUS_ASSIGN_EN; i++)
            {
                abyAudioControl[AC_BUS_ASSIGN_ST + i] &= (byte)~abyProtect[i];
            }
        }

        /// <summary>
        /// Applies the AUTO N-1 assign protect to every input path entry that has a source and a
        /// DSP, for all channels of its format.
        /// </summary>
        public static void ApplyAutoN1AssignProtectAtAllInputFader()
        {
            NT110InputPathMngTag[] aoIn = TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng;
            if (aoIn == null)
            {
                return;
            }
            for (int iEntry = 1; iEntry <= aoIn.Length; iEntry++)
            {
                NT110InputPathMngTag oIn = aoIn[iEntry - 1];
                if (oIn == null || oIn.oInputSrcNo.byType == 0 || oIn.oDspProcNo.byType == 0)
                {
                    continue;
                }
                int iChannels = Math.Max(1, (int)(byte)GetFormatIDSetIntSrc(oIn.oInputSrcNo));
                for (int i = 0; i < iChannels; i++)
                {
                    Category2Tag oCh = OffsetDsp(oIn.oDspProcNo, i);
                    byte[] abyAc = GetAudioControlData(oCh);
                    if (abyAc == null)
                    {
                        continue;
                    }
                    ApplyAutoN1AssignProtectInfo(iEntry, ref abyAc);
                    SetAudioControlData(oCh, abyAc);
                }
            }
        }

        #endregion

        #region Fader groups

        /// <summary>
        /// Grouping offset of a channel that is (or stays) in a fader group. With moving faders
        /// (byMovingFaderFlg not 0) the faders follow the group master themselves and the offset
        /// is 0. Otherwise (VCA style) the channel takes the group master's fader position
        /// (Scene.FaderGrpMngTbl.shFaderPosition) as its offset. A cut group (byCutGroup, without
        /// its 0x80 flag, equal to 1) only mutes and gives 0, as does group 0 (no group). The
        /// change flag and the last argument (0 at the caller) do not alter the rule.
        /// </summary>
        public static void SetOffsetAndFaderLevel(byte byMovingFaderFlg, byte byFaderGroupNo, Category2Tag oDspProcNo,
            byte byFormatID, ref short shGroupingOffsetLevel, bool bChgFlg, byte byOption)
        {
            FaderGroupMngTbl oGrp = TableData.MainProgramData.Scene.FaderGrpMngTbl;
            if (byFaderGroupNo == 0 || byMovingFaderFlg != 0 || oGrp == null || oGrp.shFaderPosition == null
                || byFaderGroupNo > oGrp.shFaderPosition.Length)
            {
                shGroupingOffsetLevel = 0;
                return;
            }
            if (oGrp.byCutGroup != null && byFaderGroupNo <= oGrp.byCutGroup.Length
                && (oGrp.byCutGroup[byFaderGroupNo - 1] & ~0x80) == 1)
            {
                shGroupingOffsetLevel = 0;
                return;
            }
            shGroupingOffsetLevel = (short)oGrp.shFaderPosition[byFaderGroupNo - 1];
        }

        /// <summary>
        /// After a channel left its VCA group: every other input path entry that uses the same
        /// DSP channels (the link partners) and no longer has a fader group gets its grouping
        /// offset reset too, so no VCA offset remains on the shared DSP.
        /// </summary>
        public static void ChkVCAFaderLevel(Category2Tag oDspProcNo, byte byFormatID)
        {
            if (oDspProcNo == null || oDspProcNo.byType == 0)
            {
                return;
            }
            int iFirst = oDspProcNo.byDetails;
            int iLast = iFirst + Math.Max(1, (int)byFormatID) - 1;
            foreach (NT110InputPathMngTag oIn in TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng)
            {
                if (oIn == null || oIn.oDspProcNo.byType != oDspProcNo.byType || oIn.byFaderGroupNo != 0)
                {
                    continue;
                }
                if (oIn.oDspProcNo.byDetails >= iFirst && oIn.oDspProcNo.byDetails <= iLast && oIn.shGroupingOffsetLevel != 0)
                {
                    oIn.shGroupingOffsetLevel = 0;
                }
            }
        }

        /// <summary>
        /// Fader group check of one bus: when the group number of the bus (NT110 output DSP table)
        /// differs from the one last sent to the console, the grouping offset of the bus (classic
        /// output DSP table) is set again with <see cref="SetOffsetAndFaderLevel"/>; 0 when the
        /// bus left its group. Kinds: 1 = master (Master1), 2 = aux (Master2), 3 = matrix (Sum),
        /// as frmMain.Event pairs them with the NT110 arrays.
        /// </summary>
        /// <param name="byBusKind">1 master, 2 aux, 3 matrix</param>
        /// <param name="shIndex">Bus index, 1-based</param>
        public static void ChkFaderGroupForBus(byte byBusKind, short shIndex)
        {
            BusDspID eBus;
            switch (byBusKind)
            {
                case 1: eBus = BusDspID.MASTER1; break;
                case 2: eBus = BusDspID.MASTER2; break;
                case 3: eBus = BusDspID.MASTER3; break;
                default:
                    poLogger.Warn("DataUtility.ChkFaderGroupForBus: unknown bus kind " + byBusKind);
                    return;
            }
            NT110OutputDspTag oMain = GetNT110OutDsp(TableData.MainProgramData.Scene, eBus, shIndex);
            NT110OutputDspTag oRouter = GetNT110OutDsp(TableData.RouterProgramData.Scene, eBus, shIndex);
            OutputDspTag oClassic = GetClassicOutDsp(TableData.MainProgramData.Scene, eBus, shIndex);
            if (oMain == null || oRouter == null || oClassic == null)
            {
                return;
            }
            if (oMain.byFaderGroupNo == oRouter.byFaderGroupNo || oMain.oDspProcNo.byType == 0)
            {
                return;
            }
            short shOffset = oClassic.shGroupingOffsetLevel;
            SetOffsetAndFaderLevel(TableData.MainProgramData.Scene.FaderGrpMngTbl.byMovingFader, oMain.byFaderGroupNo,
                oMain.oDspProcNo, GetBusFormat(eBus, shIndex), ref shOffset, oRouter.byFaderGroupNo != 0, 0);
            oClassic.shGroupingOffsetLevel = shOffset;
        }

        #endregion
    }
}
