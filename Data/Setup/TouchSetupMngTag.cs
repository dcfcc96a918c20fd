using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Touch panel buttons (DefParamConsSetupTbl.oTouchSetupMng; frmTouchPanelButton.cs):
    /// the function of each of the 10 buttons, the talkback preset of each of the 10 keys and
    /// the 8-character name of each button.
    /// Layout: bySystemBtn[10], oTbPreset[10], names 10 x 8 characters.
    /// </summary>
    [Serializable]
    public class TouchSetupMngTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Number of buttons (and of key presets)
        /// </summary>
        public const int SYSTEM_BTN_MAX = 10;

        /// <summary>
        /// Characters of a button name (frmTouchPanelButton accepts 8)
        /// </summary>
        public const int SYSTEM_BTN_NAME_SIZE = 8;

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = SYSTEM_BTN_MAX + SYSTEM_BTN_MAX * TbPresetTag.SIZE + SYSTEM_BTN_MAX * SYSTEM_BTN_NAME_SIZE;

        /// <summary>
        /// Function of each button (DataUtility.SysBtnUIStatus)
        /// </summary>
        public byte[] bySystemBtn = new byte[SYSTEM_BTN_MAX];

        /// <summary>
        /// Talkback preset of each key (KEY_1..KEY_10)
        /// </summary>
        public TbPresetTag[] oTbPreset = Utiles.AryNewer<TbPresetTag>.NewArray(SYSTEM_BTN_MAX);

        //ボタン名称
        private char[][] pcSystemBtnName = NewNames();

        private static char[][] NewNames()
        {
            char[][] acNames = new char[SYSTEM_BTN_MAX][];
            for (int i = 0; i < SYSTEM_BTN_MAX; i++)
            {
                acNames[i] = new char[SYSTEM_BTN_NAME_SIZE];
            }
            return acNames;
        }

        /// <summary>
        /// Name of button iIndex (0-based; NUL padding removed)
        /// </summary>
        public string GetSystemBtnName(int iIndex)
        {
            return DataUtility.ConvCharArayToString(pcSystemBtnName[iIndex]);
        }

        /// <summary>
        /// Sets the name of button iIndex (0-based), cut or padded to 8 characters.
        /// </summary>
        public void SetSystemBtnName(string asValue, int iIndex)
        {
            poLogger.Info(string.Format("set TouchSetupMngTag.cSystemBtnName[{0}] value={1}", iIndex, asValue));
            pcSystemBtnName[iIndex] = DataUtility.SetCharName(asValue, SYSTEM_BTN_NAME_SIZE);
        }

        /// <summary>
        /// Copies buttons, presets and names of oOriginal into oTarget (a new tag is made when
        /// oTarget is null); the two tags share no array afterwards.
        /// </summary>
        public static void CopyTouchSetupMngTag(ref TouchSetupMngTag oTarget, TouchSetupMngTag oOriginal)
        {
            if (oTarget == null)
            {
                oTarget = new TouchSetupMngTag();
            }
            oTarget.bySystemBtn = (byte[])oOriginal.bySystemBtn.Clone();
            for (int i = 0; i < SYSTEM_BTN_MAX; i++)
            {
                TbPresetTag.CopyTbPresetTag(ref oTarget.oTbPreset[i], oOriginal.oTbPreset[i]);
                oTarget.pcSystemBtnName[i] = (char[])oOriginal.pcSystemBtnName[i].Clone();
            }
        }

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.bySystemBtn, ref index);
                for (int i = 0; i < SYSTEM_BTN_MAX; i++)
                {
                    this.oTbPreset[i].GetByte(ref buf, ref index);
                }
                for (int i = 0; i < SYSTEM_BTN_MAX; i++)
                {
                    Utiles.SetDataConv(buf, this.pcSystemBtnName[i], ref index);
                }
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! TouchSetupMngTag.GetByte", exp);
                throw;
            }
        }

        /// <summary>
        /// 受信データセット
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                Utiles.GetDataConv(recv, ref this.bySystemBtn, ref index);
                for (int i = 0; i < SYSTEM_BTN_MAX; i++)
                {
                    this.oTbPreset[i].SetRecvData(recv, ref index);
                }
                for (int i = 0; i < SYSTEM_BTN_MAX; i++)
                {
                    Utiles.GetDataConv(recv, ref this.pcSystemBtnName[i], ref index);
                }
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! TouchSetupMngTag.SetRecvData", exp);
                throw;
            }
        }
    }
}
