using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Signal path setting of a channel (meter point, direct out point, MT out point and the
    /// order of the effects). Used as ConsoleCommonTbl.oConsoleSetting.oAltPathTag (the console
    /// wide alternate path) and as InputPathMngTag.oOrgPath / OutputDspTag.oOrgPath (the path
    /// saved while the alternate path is selected).
    /// </summary>
    [Serializable()]
    public class AltPathTag
    {
        /// <summary>Bytes written by GetByte: byMeter, byDirectOut, byMtOut, byEffect[7]</summary>
        public const int SIZE = 3 + Effect.SIZE;

        /// <summary>Meter point (0:Input 1:Pre EFX 2:Pre Cut 3:Post all EFX)</summary>
        public byte byMeter;

        /// <summary>Direct out point</summary>
        public byte byDirectOut;

        /// <summary>MT out point</summary>
        public byte byMtOut;

        /// <summary>Effect order (effect numbers in processing order)</summary>
        public Effect byEffect = new Effect();

        /// <summary>
        /// Effect order: 7 effect numbers (0:Filter 1:EQ 2:Dynamics 3:Comp 4:Insert 5:Fader+Cut
        /// 6:OSC/TB, see frmSetPath) in processing order. Each number is expected once, so a new
        /// array holds the order 0..6.
        /// </summary>
        [Serializable()]
        public class Effect : ByteArrayTag
        {
            /// <summary>Number of effects (frmSetPath.EFX_EFXNUM)</summary>
            public const int SIZE = 7;

            /// <summary>
            /// Creates the default order 0, 1, ..., 6.
            /// </summary>
            public Effect()
                : base(SIZE)
            {
                for (int i = 0; i < SIZE; i++)
                {
                    this[i] = (byte)i;
                }
            }
        }

        /// <summary>
        /// Returns an independent copy.
        /// </summary>
        public AltPathTag GetCopy()
        {
            AltPathTag oCopy = new AltPathTag();
            oCopy.Set(this);
            return oCopy;
        }

        /// <summary>
        /// Copies all values of aoSrc (the effect order as a copy). A null aoSrc is logged and
        /// ignored.
        /// </summary>
        public void Set(AltPathTag aoSrc)
        {
            if (aoSrc == null)
            {
                Logger.GetInstance().Error("AltPathTag.Set: source is null");
                return;
            }
            this.byMeter = aoSrc.byMeter;
            this.byDirectOut = aoSrc.byDirectOut;
            this.byMtOut = aoSrc.byMtOut;
            this.byEffect.SetArray(aoSrc.byEffect.ToArray());
        }

        /// <summary>
        /// Writes byMeter, byDirectOut, byMtOut, byEffect (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.byMeter, ref index);
                Utiles.SetDataConv(buf, this.byDirectOut, ref index);
                Utiles.SetDataConv(buf, this.byMtOut, ref index);
                this.byEffect.GetByte(ref buf, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! AltPathTag.GetByte", oExc);
                throw;
            }
        }

        /// <summary>
        /// Reads the fields in the order of GetByte.
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                Utiles.GetDataConv(recv, ref this.byMeter, ref index);
                Utiles.GetDataConv(recv, ref this.byDirectOut, ref index);
                Utiles.GetDataConv(recv, ref this.byMtOut, ref index);
                this.byEffect.SetRecvData(recv, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! AltPathTag.SetRecvData", oExc);
                throw;
            }
        }
    }
}
