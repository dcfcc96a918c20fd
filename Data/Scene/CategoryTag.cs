using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Common base of the two-byte DSP process numbers (DSP number, channel).
    /// The host code keeps clones of InputPathMngTag.oDspProcNo / NT110InputPathMngTag.oDspProcNo
    /// (Category2Tag values) in variables of this type, so Category2Tag derives from it.
    /// </summary>
    [Serializable()]
    public abstract class DspProcessNoTag
    {
    }

    /// <summary>
    /// Two-level number (type, details): source numbers, DSP process numbers, insert sources,
    /// source selections. Both values are 1-based; 0 means "not set".
    /// </summary>
    [Serializable()]
    public class Category2Tag : DspProcessNoTag
    {
        /// <summary>Bytes written by GetByte: byType(1) + byDetails(1)</summary>
        public const int SIZE = 2;

        /// <summary>Type (1st level)</summary>
        public byte byType;

        /// <summary>Details (2nd level)</summary>
        public byte byDetails;

        /// <summary>
        /// Returns an independent copy (of the same runtime type).
        /// </summary>
        public Category2Tag Clone()
        {
            return (Category2Tag)this.MemberwiseClone();
        }

        /// <summary>
        /// Sets type and details into aoTag. A null aoTag is replaced by a new tag first.
        /// The values are stored as bytes (the low 8 bits).
        /// </summary>
        /// <param name="aoTag">Destination</param>
        /// <param name="aiType">Type</param>
        /// <param name="aiDetails">Details</param>
        public static void CopyCategory2Tag(ref Category2Tag aoTag, int aiType, int aiDetails)
        {
            if (aoTag == null)
            {
                aoTag = new Category2Tag();
            }
            aoTag.byType = unchecked((byte)aiType);
            aoTag.byDetails = unchecked((byte)aiDetails);
        }

        /// <summary>
        /// Sets type and details into aoTag. A null aoTag is replaced by a new tag first.
        /// </summary>
        /// <param name="aoTag">Destination</param>
        /// <param name="aiType">Type</param>
        /// <param name="abyDetails">Details</param>
        public static void CopyCategory2Tag(ref Category2Tag aoTag, int aiType, byte abyDetails)
        {
            CopyCategory2Tag(ref aoTag, aiType, (int)abyDetails);
        }

        /// <summary>
        /// Writes byType, byDetails (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.byType, ref index);
                Utiles.SetDataConv(buf, this.byDetails, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! Category2Tag.GetByte", oExc);
                throw;
            }
        }

        /// <summary>
        /// Reads byType, byDetails (mirror of GetByte).
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                Utiles.GetDataConv(recv, ref this.byType, ref index);
                Utiles.GetDataConv(recv, ref this.byDetails, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! Category2Tag.SetRecvData", oExc);
                throw;
            }
        }
    }

    /// <summary>
    /// DSP process number of a bus (DSP number = byType, DSP index = byDetails), as used by the
    /// bus fader deletion (DataUtility.StINT_OUTDSP_TBLRef_TAG.oDspProcNo). It is a Category2Tag,
    /// so it can be passed wherever a DSP number is expected.
    /// </summary>
    [Serializable()]
    public class vDspNo_DspIndex_TAG : Category2Tag
    {
    }

    /// <summary>
    /// Three-level number (type, details 1, details 2): output source numbers, source selections
    /// with a sub number, meter selections.
    /// </summary>
    [Serializable()]
    public class Category3Tag
    {
        /// <summary>Bytes written by GetByte: byType(1) + byDetails1(1) + byDetails2(1)</summary>
        public const int SIZE = 3;

        /// <summary>Type (1st level)</summary>
        public byte byType;

        /// <summary>Details 1 (2nd level)</summary>
        public byte byDetails1;

        /// <summary>Details 2 (3rd level)</summary>
        public byte byDetails2;

        /// <summary>
        /// Copies the three values of aoSrc. A null aoSrc is logged and ignored.
        /// </summary>
        public void Set(Category3Tag aoSrc)
        {
            if (aoSrc == null)
            {
                Logger.GetInstance().Error("Category3Tag.Set: source is null");
                return;
            }
            this.byType = aoSrc.byType;
            this.byDetails1 = aoSrc.byDetails1;
            this.byDetails2 = aoSrc.byDetails2;
        }

        /// <summary>
        /// Writes byType, byDetails1, byDetails2 (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.byType, ref index);
                Utiles.SetDataConv(buf, this.byDetails1, ref index);
                Utiles.SetDataConv(buf, this.byDetails2, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! Category3Tag.GetByte", oExc);
                throw;
            }
        }

        /// <summary>
        /// Reads byType, byDetails1, byDetails2 (mirror of GetByte).
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                Utiles.GetDataConv(recv, ref this.byType, ref index);
                Utiles.GetDataConv(recv, ref this.byDetails1, ref index);
                Utiles.GetDataConv(recv, ref this.byDetails2, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! Category3Tag.SetRecvData", oExc);
                throw;
            }
        }
    }
}
