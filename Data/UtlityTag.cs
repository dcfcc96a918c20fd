/*
 * Holds eleven one-byte utility switches and a 21-character reserve, and converts them to and from
 * byte arrays at a caller-supplied index. GetByte and SetRecvData walk the fields in one fixed
 * order and advance the shared index, so a new field must be added at the same position in both.
 * GetByteForComp produces a comparison image in the same layout, with most switches passed through
 * SetDataZero instead. SetDefault restores default values, and for byAflSw and byFunctionSw these
 * differ from the field initializers.
 */
using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// ユーティリティ情報構造体
    /// </summary>
    [Serializable()]
    public class UtlityTag
    {
        //ロガー
        private Logger pLogger = Logger.GetInstance();

        //PCL Switch
        private byte pbyPflSw = 0;
        /// <summary>
        /// Each property setter logs the new value and then stores it; SetRecvData and the first
        /// line of SetDefault write the backing fields directly, so those changes are not logged.
        /// </summary>
        public byte byPflSw
        {
            get { return pbyPflSw; }
            set
            {
                pLogger.Info(string.Format("set UtlityTag.PflSw = {0}", value));
                pbyPflSw = value;
            }
        }

        //AFL Switch
        private byte pbyAflSw = 0;
        public byte byAflSw
        {
            get { return pbyAflSw; }
            set
            {
                pLogger.Info(string.Format("set UtlityTag.AflSw = {0}", value));
                pbyAflSw = value;
            }
        }

        //PCL Switch IDM/ISBC
        private byte pbyPflSwMode = 1;
        /// <summary>
        /// This is the only switch whose field initializer is 1 rather than 0.
        /// </summary>
        public byte byPflSwMode
        {
            get { return pbyPflSwMode; }
            set
            {
                pLogger.Info(string.Format("set UtlityTag.PflSwMode = {0}", value));
                pbyPflSwMode = value;
            }
        }

        //Fader Level Display
        private byte pbyFaderLevelDisplay = 0;
        public byte byFaderLevelDisplay
        {
            get { return pbyFaderLevelDisplay; }
            set
            {
                pLogger.Info(string.Format("set UtlityTag.FaderLevelDisplay = {0}", value));
                pbyFaderLevelDisplay = value;
            }
        }

        //CUT Switch
        private byte pbyCutSw = 0;
        public byte byCutSw
        {
            get { return pbyCutSw; }
            set
            {
                pLogger.Info(string.Format("set UtlityTag.CutSw = {0}", value));
                pbyCutSw = value;
            }
        }

        //Clip Switch
        private byte pbyClipSw = 0;
        public byte byClipSw
        {
            get { return pbyClipSw; }
            set
            {
                pLogger.Info(string.Format("set UtlityTag.ClipSw = {0}", value));
                pbyClipSw = value;
            }
        }

        //Bank Switch
        private byte pbyBankSw = 0;
        public byte byBankSw
        {
            get { return pbyBankSw; }
            set
            {
                pLogger.Info(string.Format("set UtlityTag.BankSw = {0}", value));
                pbyBankSw = value;
            }
        }

        //Function Switch
        private byte pbyFunctionSw = 0;
        public byte byFunctionSw
        {
            get { return pbyFunctionSw; }
            set
            {
                pLogger.Info(string.Format("set UtlityTag.FunctionSw = {0}", value));
                pbyFunctionSw = value;
            }
        }

        //Aux
        private byte pbyAux = 0;
        public byte byAux
        {
            get { return pbyAux; }
            set
            {
                pLogger.Info(string.Format("set UtlityTag.Aux = {0}", value));
                pbyAux = value;
            }
        }

        //Monitor Channel Hold
        private byte pbyMoniHold = 0;
        public byte byMoniHold
        {
            get { return pbyMoniHold; }
            set
            {
                pLogger.Info(string.Format("set UtlityTag.MoniHold = {0}", value));
                pbyMoniHold = value;
            }
        }

        //Alarm Popup
        private byte pbyAlmPopUp = 0;
        public byte byAlmPopUp
        {
            get { return pbyAlmPopUp; }
            set
            {
                pLogger.Info(string.Format("set UtlityTag.AlmPopUp= {0}", value));
                pbyAlmPopUp = value;
            }
        }


        //予備名称
        private char[] pcReserve = new char[21];
        /// <summary>
        /// NUL characters at both ends of the 21-character array are trimmed before the string is
        /// returned.
        /// </summary>
        public string GetReserve()
        {
            return new string(pcReserve).Trim('\0');
        }
        public void SetReserve(string asValue)
        {
            pLogger.Info("set UtlityTag.cReserve value=" + asValue);
            // SetCharName is given the current array length, 21, as the size to produce.
            pcReserve = DataUtility.SetCharName(asValue, pcReserve.Length);
        }

        /// <summary>
        /// 配列に展開
        /// </summary>
        /// <param name="buf">戻り値配列</param>
        /// <param name="index">位置</param>
        public void GetByte(ref byte[] buf, ref int index)
        {
            // Writes the eleven switch bytes and then the reserve in exactly this order, leaving
            // index just past the last item; SetRecvData reads the same order. If a helper throws,
            // the exception is logged and rethrown with index already partly advanced.
            try
            {
                Utiles.SetDataConv(buf, this.pbyPflSw, ref index);					// PCL Switch
                Utiles.SetDataConv(buf, this.pbyAflSw, ref index);					// AFL Switch
                Utiles.SetDataConv(buf, this.pbyPflSwMode, ref index);				// PCL Switch IDM/IBSC
                Utiles.SetDataConv(buf, this.pbyFaderLevelDisplay, ref index);		// Fader Level Display
                Utiles.SetDataConv(buf, this.pbyCutSw, ref index);					// CUT Switch
                Utiles.SetDataConv(buf, this.pbyClipSw, ref index);					// Clip Switch
                Utiles.SetDataConv(buf, this.pbyBankSw, ref index);					// Bank Switch
                Utiles.SetDataConv(buf, this.pbyFunctionSw, ref index);				// Function Switch
                Utiles.SetDataConv(buf, this.pbyAux, ref index);					// Aux
                Utiles.SetDataConv(buf, this.pbyMoniHold, ref index);				// Monitor Channel Hold
                Utiles.SetDataConv(buf, this.pbyAlmPopUp, ref index);				// Alarm Popup
                // The reserve is written last, so whatever the caller writes next into buf starts
                // after it.
                Utiles.SetDataConv(buf, this.pcReserve, ref index);					// 予備
            }
            catch (Exception exp)
            {
                pLogger.Error("ERROR! UtlityTag.GetByte", exp);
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
            // Keeps GetByte's layout but sends eight fields through SetDataZero; only
            // byFaderLevelDisplay, byCutSw, byBankSw and the reserve go through SetDataConv as
            // they do in GetByte. Moving a field between the two calls changes what the comparison
            // image reflects.
            try
            {
                Utiles.SetDataZero(buf, this.pbyPflSw, ref index);							// PCL Switch
                Utiles.SetDataZero(buf, this.pbyAflSw, ref index);							// AFL Switch
                Utiles.SetDataZero(buf, this.pbyPflSwMode, ref index);						// PCL Switch IDM/IBSC
                Utiles.SetDataConv(buf, this.pbyFaderLevelDisplay, ref index);				// Fader Level Display
                Utiles.SetDataConv(buf, this.pbyCutSw, ref index);							// CUT Switch
                Utiles.SetDataZero(buf, this.pbyClipSw, ref index);							// Clip Switch
                Utiles.SetDataConv(buf, this.pbyBankSw, ref index);							// Bank Switch
                Utiles.SetDataZero(buf, this.pbyFunctionSw, ref index);						// Function Switch
                Utiles.SetDataZero(buf, this.pbyAux, ref index);							// Aux
                Utiles.SetDataZero(buf, this.pbyMoniHold, ref index);						// Monitor Channel Hold
                Utiles.SetDataZero(buf, this.pbyAlmPopUp, ref index);						// Alarm Popup
                Utiles.SetDataConv(buf, this.pcReserve, ref index);							// 予備
            }
            catch (Exception exp)
            {
                pLogger.Error("ERROR! UtlityTag.GetByte", exp);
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
            // Mirrors GetByte field for field and reads into the backing fields, so no setter
            // logging occurs. index ends just past the reserve, ready for whatever follows in
            // recv. If a helper throws, the error is logged and rethrown, and fields read before
            // the failure keep their new values.
            try
            {
                Utiles.GetDataConv(recv, ref this.pbyPflSw, ref index);					// PCL Switch
                Utiles.GetDataConv(recv, ref this.pbyAflSw, ref index);					// AFL Switch
                Utiles.GetDataConv(recv, ref this.pbyPflSwMode, ref index);				// PCL Switch IDM/IBSC
                Utiles.GetDataConv(recv, ref this.pbyFaderLevelDisplay, ref index);		// Fader Level Display
                Utiles.GetDataConv(recv, ref this.pbyCutSw, ref index);					// CUT Switch
                Utiles.GetDataConv(recv, ref this.pbyClipSw, ref index);				// Clip Switch
                Utiles.GetDataConv(recv, ref this.pbyBankSw, ref index);				// Bank Switch
                Utiles.GetDataConv(recv, ref this.pbyFunctionSw, ref index);			// Function Switch
                Utiles.GetDataConv(recv, ref this.pbyAux, ref index);					// Aux
                Utiles.GetDataConv(recv, ref this.pbyMoniHold, ref index);				// Monitor Channel Hold
                Utiles.GetDataConv(recv, ref this.pbyAlmPopUp, ref index);				// Alarm Popup
                Utiles.GetDataConv(recv, ref this.pcReserve, ref index);				// 予備
            }
            catch (Exception exp)
            {
                pLogger.Error("ERROR! UtlityTag.SetRecvData", exp);
                throw;
            }
        }

        /// <summary>
        /// デフォルト
        /// </summary>
        public void SetDefault()
        {
            // Set through the field, so unlike the rest of this method it writes no log entry.
            this.pbyPflSw = 0;
            // byAflSw defaults to 1 here although its field initializer is 0, and byFunctionSw
            // below does the same; byPflSwMode is 1 in both places.
            this.byAflSw = 1;															//照合OK
            this.byPflSwMode = 1;
            this.byFaderLevelDisplay = 0;
            this.byCutSw = 0;															//照合OK（PMC)
            this.byClipSw = 0;															//照合OK(PMC)
            this.byBankSw = 0;															//照合OK（データ同期）
            this.byFunctionSw = 1;														//照合OK（PMC）
            this.byAux = 0;																//照合OK(PMC)
            this.byMoniHold = 0;														//照合OK(PMC)
            this.byAlmPopUp = 0;														//照合OK(PMC)
            // The reserve is rebuilt at its current length from an empty input rather than cleared
            // in place.
            this.pcReserve = DataUtility.SetCharName(string.Empty, pcReserve.Length);	//照合OK

        }
    }
}
