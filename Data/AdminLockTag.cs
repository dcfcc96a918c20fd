using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// 管理者ロック情報構造体(システム管理者機能追加)
    /// </summary>
    [Serializable()]
    public class AdminLockTag
    {
        //ロガー
        private Logger pLogger = Logger.GetInstance();


        public static readonly byte ADMIN_LOCK_OFF = 0;	//ロック解除
        public static readonly byte ADMIN_LOCK_ON = 1;	//ロック設定

        //TouchScreen/LCD Unlock/Lock System Menu
        private byte pbyTouch_SystemMenu;
        public byte byTouch_SystemMenu
        {
            get { return pbyTouch_SystemMenu; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Touch_SystemMenu = {0}", value));
                pbyTouch_SystemMenu = value;
            }
        }


        //TouchScreen/LCD Unlock/Lock Status Menu
        private byte pbyTouch_StatusMenu;
        public byte byTouch_StatusMenu
        {
            get { return pbyTouch_StatusMenu; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Touch_StatusMenu = {0}", value));
                pbyTouch_StatusMenu = value;
            }
        }

        //TouchScreen/LCD Unlock/Lock Bank Select
        private byte pbyTouch_BankSelect;
        public byte byTouch_BankSelect
        {
            get { return pbyTouch_BankSelect; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Touch_BankSelect = {0}", value));
                pbyTouch_BankSelect = value;
            }
        }

        //TouchScreen/LCD Unlock/Lock Scene Store
        private byte pbyTouch_SceneStore;
        public byte byTouch_SceneStore
        {
            get { return pbyTouch_SceneStore; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Touch_SceneStore = {0}", value));
                pbyTouch_SceneStore = value;
            }
        }

        //TouchScreen/LCD Unlock/Lock Preset Program Save
        private byte pbyTouch_PresetPrgSave;
        public byte byTouch_PresetPrgSave
        {
            get { return pbyTouch_PresetPrgSave; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Touch_PresetPrgSave = {0}", value));
                pbyTouch_PresetPrgSave = value;
            }
        }

        //Encoder Unlock/Lock Bank Select
        private byte pbyEncoder_BankSelect;
        public byte byEncoder_BankSelect
        {
            get { return pbyEncoder_BankSelect; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Encoder_BankSelect = {0}", value));
                pbyEncoder_BankSelect = value;
            }
        }

        //Encoder Unlock/Lock Bay Isolate
        private byte pbyEncoder_BayIsolate;
        public byte byEncoder_BayIsolate
        {
            get { return pbyEncoder_BayIsolate; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Encoder_BayIsolate = {0}", value));
                pbyEncoder_BayIsolate = value;
            }
        }

        //Encoder Unlock/Lock Bay Swap
        private byte pbyEncoder_BaySwap;
        public byte byEncoder_BaySwap
        {
            get { return pbyEncoder_BaySwap; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Encoder_BaySwap = {0}", value));
                pbyEncoder_BaySwap = value;
            }
        }

        //Encoder Unlock/Lock 1 Assign
        private byte pbyEncoder__1Assign;
        public byte byEncoder__1Assign
        {
            get { return pbyEncoder__1Assign; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Encoder__1Assign = {0}", value));
                pbyEncoder__1Assign = value;
            }
        }

        //Encoder Unlock/Lock Rev Assign
        private byte pbyEncoder_RevAssign;
        public byte byEncoder_RevAssign
        {
            get { return pbyEncoder_RevAssign; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Encoder_RevAssign = {0}", value));
                pbyEncoder_RevAssign = value;
            }
        }

        //Encoder Unlock/Lock Encoder Panel
        private byte pbyEncoder_EncoderPanel;
        public byte byEncoder_EncoderPanel
        {
            get { return pbyEncoder_EncoderPanel; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Encoder_EncoderPanel = {0}", value));
                pbyEncoder_EncoderPanel = value;
            }
        }

        //Center Unlock/Lock Bank Select
        private byte pbyCenter_BankSelect;
        public byte byCenter_BankSelect
        {
            get { return pbyCenter_BankSelect; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Center_BankSelect = {0}", value));
                pbyCenter_BankSelect = value;
            }
        }

        //Center Unlock/Lock Scene Store
        private byte pbyCenter_SceneStore;
        public byte byCenter_SceneStore
        {
            get { return pbyCenter_SceneStore; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Center_SceneStore = {0}", value));
                pbyCenter_SceneStore = value;
            }
        }

        //Center Unlock/Lock Scene Preview
        private byte pbyCenter_ScenePreview;
        public byte byCenter_ScenePreview
        {
            get { return pbyCenter_ScenePreview; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Center_ScenePreview = {0}", value));
                pbyCenter_ScenePreview = value;
            }
        }

        //Center Unlock/Lock Preset Program Save
        private byte pbyCenter_PresetPrgSave;
        public byte byCenter_PresetPrgSave
        {
            get { return pbyCenter_PresetPrgSave; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Center_PresetPrgSave = {0}", value));
                pbyCenter_PresetPrgSave = value;
            }
        }

        //Center Unlock/Lock Bay Swap
        private byte pbyCenter_BaySwap;
        public byte byCenter_BaySwap
        {
            get { return pbyCenter_BaySwap; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Center_BaySwap = {0}", value));
                pbyCenter_BaySwap = value;
            }
        }

        //Center Unlock/Lock 1 Assign
        private byte pbyCenter__1Assign;
        public byte byCenter__1Assign
        {
            get { return pbyCenter__1Assign; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Center__1Assign = {0}", value));
                pbyCenter__1Assign = value;
            }
        }

        //Center Unlock/Lock Rev Assign
        private byte pbyCenter_RevAssign;
        public byte byCenter_RevAssign
        {
            get { return pbyCenter_RevAssign; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Center_RevAssign = {0}", value));
                pbyCenter_RevAssign = value;
            }
        }

        //Fader Unlock/Lock Fader Isolate
        private byte pbyFader_FaderIsolate;
        public byte byFader_FaderIsolate
        {
            get { return pbyFader_FaderIsolate; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Fader_FaderIsolate = {0}", value));
                pbyFader_FaderIsolate = value;
            }
        }

        //Fader Unlock/Lock Fn Key
        private byte pbyFader_FnKey;
        public byte byFader_FnKey
        {
            get { return pbyFader_FnKey; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.Fader_FnKey = {0}", value));
                pbyFader_FnKey = value;
            }
        }

        //Minimum Operation
        private byte pbyMinimumOperation;
        public byte byMinimumOperation
        {
            get { return pbyMinimumOperation; }
            set
            {
                pLogger.Info(string.Format("set AdminLockTag.MinimumOperation = {0}", value));
                pbyMinimumOperation = value;
            }
        }

        //予備名称
        private char[] pcReserve = new char[3];
        public string GetReserve()
        {
            return new string(pcReserve).Trim('\0');
        }
        /// <summary>
        /// Rebuilt at the current length, so the 3-character slot is kept whatever string is
        /// passed.
        /// </summary>
        public void SetReserve(string asValue)
        {
            pLogger.Info("set UtlitAdminLockTagyTag.cReserve value=" + asValue);
            pcReserve = DataUtility.SetCharName(asValue, pcReserve.Length);
        }

        /// <summary>
        /// 配列に展開
        /// </summary>
        /// <param name="buf">戻り値配列</param>
        /// <param name="index">位置</param>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.pbyTouch_SystemMenu, ref index);		// TouchScreen/LCD Unlock/Lock System Menu
                Utiles.SetDataConv(buf, this.pbyTouch_StatusMenu, ref index);		// TouchScreen/LCD Unlock/Lock Status Menu
                Utiles.SetDataConv(buf, this.pbyTouch_BankSelect, ref index); 		// TouchScreen/LCD Unlock/Lock Bank Select
                Utiles.SetDataConv(buf, this.pbyTouch_SceneStore, ref index);	 	// TouchScreen/LCD Unlock/Lock Scene Store
                Utiles.SetDataConv(buf, this.pbyTouch_PresetPrgSave, ref index);	// TouchScreen/LCD Unlock/Lock Preset Program Save
                Utiles.SetDataConv(buf, this.pbyEncoder_BankSelect, ref index); 	// Encoder Unlock/Lock Bank Select
                Utiles.SetDataConv(buf, this.pbyEncoder_BayIsolate, ref index);		// Encoder Unlock/Lock Bay Isolate
                Utiles.SetDataConv(buf, this.pbyEncoder_BaySwap, ref index);		// Encoder Unlock/Lock Bay Swap
                Utiles.SetDataConv(buf, this.pbyEncoder__1Assign, ref index);		// Encoder Unlock/Lock 1 Assign
                Utiles.SetDataConv(buf, this.pbyEncoder_RevAssign, ref index); 		// Encoder Unlock/Lock Rev Assign
                Utiles.SetDataConv(buf, this.pbyEncoder_EncoderPanel, ref index); 	// Encoder Unlock/Lock Encoder Panel
                Utiles.SetDataConv(buf, this.pbyCenter_BankSelect, ref index);		// Center Unlock/Lock Bank Select
                Utiles.SetDataConv(buf, this.pbyCenter_SceneStore, ref index);		// Center Unlock/Lock Scene Store
                Utiles.SetDataConv(buf, this.pbyCenter_ScenePreview, ref index);	// Center Unlock/Lock Scene Preview
                Utiles.SetDataConv(buf, this.pbyCenter_PresetPrgSave, ref index);	// Center Unlock/Lock Preset Program Save
                Utiles.SetDataConv(buf, this.pbyCenter_BaySwap, ref index);			// Center Unlock/Lock Bay Swap
                Utiles.SetDataConv(buf, this.pbyCenter__1Assign, ref index);		// Center Unlock/Lock 1 Assign
                Utiles.SetDataConv(buf, this.pbyCenter_RevAssign, ref index);		// Center Unlock/Lock Rev Assign
                Utiles.SetDataConv(buf, this.pbyFader_FaderIsolate, ref index);		// Fader Unlock/Lock Fader Isolate
                Utiles.SetDataConv(buf, this.pbyFader_FnKey, ref index);			// Fader Unlock/Lock Fn Key
                Utiles.SetDataConv(buf, this.pbyMinimumOperation, ref index);		// Minimum Operation
                Utiles.SetDataConv(buf, this.pcReserve, ref index);					// 予備
            }
            catch (Exception exp)
            {
                pLogger.Error("ERROR! AdminLockTag.GetByte", exp);
                throw;
            }
        }

        /// <summary>
        /// 比較用に配列に展開
        /// </summary>
        /// <param name="buf">戻り値配列</param>
        /// <param name="index">位置</param>
        public void GetByteForComp(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataZero(buf, this.pbyTouch_SystemMenu, ref index);		// TouchScreen/LCD Unlock/Lock System Menu
                Utiles.SetDataZero(buf, this.pbyTouch_StatusMenu, ref index);		// TouchScreen/LCD Unlock/Lock Status Menu
                Utiles.SetDataZero(buf, this.pbyTouch_BankSelect, ref index); 		// TouchScreen/LCD Unlock/Lock Bank Select
                Utiles.SetDataZero(buf, this.pbyTouch_SceneStore, ref index);	 	// TouchScreen/LCD Unlock/Lock Scene Store
                Utiles.SetDataZero(buf, this.pbyTouch_PresetPrgSave, ref index);	// TouchScreen/LCD Unlock/Lock Preset Program Save
                Utiles.SetDataZero(buf, this.pbyEncoder_BankSelect, ref index); 	// Encoder Unlock/Lock Bank Select
                Utiles.SetDataZero(buf, this.pbyEncoder_BayIsolate, ref index);		// Encoder Unlock/Lock Bay Isolate
                Utiles.SetDataZero(buf, this.pbyEncoder_BaySwap, ref index);		// Encoder Unlock/Lock Bay Swap
                Utiles.SetDataZero(buf, this.pbyEncoder__1Assign, ref index);		// Encoder Unlock/Lock 1 Assign
                Utiles.SetDataZero(buf, this.pbyEncoder_RevAssign, ref index); 		// Encoder Unlock/Lock Rev Assign
                Utiles.SetDataZero(buf, this.pbyEncoder_EncoderPanel, ref index); 	// Encoder Unlock/Lock Encoder Panel
                Utiles.SetDataZero(buf, this.pbyCenter_BankSelect, ref index);		// Center Unlock/Lock Bank Select
                Utiles.SetDataZero(buf, this.pbyCenter_SceneStore, ref index);		// Center Unlock/Lock Scene Store
                Utiles.SetDataZero(buf, this.pbyCenter_ScenePreview, ref index);	// Center Unlock/Lock Scene Preview
                Utiles.SetDataZero(buf, this.pbyCenter_PresetPrgSave, ref index);	// Center Unlock/Lock Preset Program Save
                Utiles.SetDataZero(buf, this.pbyCenter_BaySwap, ref index);			// Center Unlock/Lock Bay Swap
                Utiles.SetDataZero(buf, this.pbyCenter__1Assign, ref index);		// Center Unlock/Lock 1 Assign
                Utiles.SetDataZero(buf, this.pbyCenter_RevAssign, ref index);		// Center Unlock/Lock Rev Assign
                Utiles.SetDataZero(buf, this.pbyFader_FaderIsolate, ref index);		// Fader Unlock/Lock Fader Isolate
                Utiles.SetDataZero(buf, this.pbyFader_FnKey, ref index);			// Fader Unlock/Lock Fn Key
                Utiles.SetDataZero(buf, this.pbyMinimumOperation, ref index);		// Minimum Operation
                Utiles.SetDataZero(buf, this.pcReserve, ref index);					// 予備
            }
            catch (Exception exp)
            {
                pLogger.Error("ERROR! AdminLockTag.GetByteForComp", exp);
                throw;
            }
        }

        /// <summary>
        /// 受信データセット
        /// </summary>
        /// <param name="recv">受信データ</param>
        /// <param name="index">位置</param>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                Utiles.GetDataConv(recv, ref this.pbyTouch_SystemMenu, ref index);		// TouchScreen/LCD Unlock/Lock System Menu
                Utiles.GetDataConv(recv, ref this.pbyTouch_StatusMenu, ref index);		// TouchScreen/LCD Unlock/Lock Status Menu
                Utiles.GetDataConv(recv, ref this.pbyTouch_BankSelect, ref index); 		// TouchScreen/LCD Unlock/Lock Bank Select
                Utiles.GetDataConv(recv, ref this.pbyTouch_SceneStore, ref index);	 	// TouchScreen/LCD Unlock/Lock Scene Store
                Utiles.GetDataConv(recv, ref this.pbyTouch_PresetPrgSave, ref index);	// TouchScreen/LCD Unlock/Lock Preset Program Save
                Utiles.GetDataConv(recv, ref this.pbyEncoder_BankSelect, ref index); 		// Encoder Unlock/Lock Bank Select
                Utiles.GetDataConv(recv, ref this.pbyEncoder_BayIsolate, ref index);		// Encoder Unlock/Lock Bay Isolate
                Utiles.GetDataConv(recv, ref this.pbyEncoder_BaySwap, ref index);			// Encoder Unlock/Lock Bay Swap
                Utiles.GetDataConv(recv, ref this.pbyEncoder__1Assign, ref index);			// Encoder Unlock/Lock 1 Assign
                Utiles.GetDataConv(recv, ref this.pbyEncoder_RevAssign, ref index); 		// Encoder Unlock/Lock Rev Assign
                Utiles.GetDataConv(recv, ref this.pbyEncoder_EncoderPanel, ref index); 		// Encoder Unlock/Lock Encoder Panel
                Utiles.GetDataConv(recv, ref this.pbyCenter_BankSelect, ref index);			// Center Unlock/Lock Bank Select
                Utiles.GetDataConv(recv, ref this.pbyCenter_SceneStore, ref index);			// Center Unlock/Lock Scene Store
                Utiles.GetDataConv(recv, ref this.pbyCenter_ScenePreview, ref index);		// Center Unlock/Lock Scene Preview
                Utiles.GetDataConv(recv, ref this.pbyCenter_PresetPrgSave, ref index);		// Center Unlock/Lock Preset Program Save
                Utiles.GetDataConv(recv, ref this.pbyCenter_BaySwap, ref index);			// Center Unlock/Lock Bay Swap
                Utiles.GetDataConv(recv, ref this.pbyCenter__1Assign, ref index);			// Center Unlock/Lock 1 Assign
                Utiles.GetDataConv(recv, ref this.pbyCenter_RevAssign, ref index);			// Center Unlock/Lock Rev Assign
                Utiles.GetDataConv(recv, ref this.pbyFader_FaderIsolate, ref index);		// Fader Unlock/Lock Fader Isolate
                Utiles.GetDataConv(recv, ref this.pbyFader_FnKey, ref index);				// Fader Unlock/Lock Fn Key
                Utiles.GetDataConv(recv, ref this.pbyMinimumOperation, ref index);			// Minimum Operation
                Utiles.GetDataConv(recv, ref this.pcReserve, ref index);					// 予備
            }
            catch (Exception exp)
            {
                pLogger.Error("ERROR! AdminLockTag.SetRecvData", exp);
                throw;
            }
        }

        /// <summary>
        /// デフォルト
        /// </summary>
        public void SetDefault()
        {
            this.pbyTouch_SystemMenu = ADMIN_LOCK_ON;
            this.pbyTouch_StatusMenu = ADMIN_LOCK_OFF;
            this.pbyTouch_BankSelect = ADMIN_LOCK_ON;
            this.pbyTouch_SceneStore = ADMIN_LOCK_ON;
            this.pbyTouch_PresetPrgSave = ADMIN_LOCK_ON;
            this.pbyEncoder_BankSelect = ADMIN_LOCK_ON;
            this.pbyEncoder_BayIsolate = ADMIN_LOCK_ON;
            this.pbyEncoder_BaySwap = ADMIN_LOCK_ON;
            this.pbyEncoder__1Assign = ADMIN_LOCK_ON;
            this.pbyEncoder_RevAssign = ADMIN_LOCK_ON;
            this.pbyEncoder_EncoderPanel = ADMIN_LOCK_OFF;
            this.pbyCenter_BankSelect = ADMIN_LOCK_ON;
            this.pbyCenter_SceneStore = ADMIN_LOCK_ON;
            this.pbyCenter_ScenePreview = ADMIN_LOCK_ON;
            this.pbyCenter_PresetPrgSave = ADMIN_LOCK_ON;
            this.pbyCenter_BaySwap = ADMIN_LOCK_ON;
            this.pbyCenter__1Assign = ADMIN_LOCK_ON;
            this.pbyCenter_RevAssign = ADMIN_LOCK_ON;
            this.pbyFader_FaderIsolate = ADMIN_LOCK_ON;
            this.pbyFader_FnKey = ADMIN_LOCK_ON;
            this.pbyMinimumOperation = ADMIN_LOCK_OFF;
            this.pcReserve = DataUtility.SetCharName(string.Empty, pcReserve.Length);	//照合OK
        }
    }
}
