using System;

namespace MixingConsole.Data
{
    /// <summary>
    /// Check flag of the source setting grid (NOT = 0, USE = 1)
    /// </summary>
    public enum CHK_TRI_FLG
    {
        NOT = 0,
        USE = 1,
    }

    /// <summary>
    /// Admin lock choice. The value is the byte stored in the setup table and the index of the
    /// choice list "OFF"/"ON" (frmAdminLock.cs).
    /// </summary>
    public enum SFC_ADMIN_LOCK
    {
        OFF = 0,
        ON = 1,
    }

    /// <summary>
    /// Index of the first item of a selection combo
    /// </summary>
    public enum enSelectionItem
    {
        SELECTION_ITEM0 = 0,
    }

    /// <summary>
    /// Parameter ids of the pattern selection dialog (case labels of one switch, all distinct)
    /// </summary>
    public enum enParameID
    {
        D2_3 = 1,
        D3_2,
        D4_1,
        D6_1,
        D6_2,
        D6_3,
        D6_4,
        D6_5,
        D6_6,
        D6_7,
        D7_1,
        D7_2,
        D7_3,
        D7_4,
        D7_5,
        D7_6,
        D7_7,
        M1_3,
    }

    /// <summary>
    /// DSP type of ConfSysTbl.oUnitInstall.oDspList[i].oDspCategory.byType (frmCustomize.cs;
    /// case labels of one switch, all distinct)
    /// </summary>
    public enum EmDspType
    {
        NO_USE = 0,
        CONSOLE1 = 1,
        GPD = 2,
        BACK_UP = 3,
    }

    /// <summary>
    /// DSP (DGP) kind tested on the same byType as EmDspType (DspMngTbl.cs). G_PE1B is the GPD
    /// unit (DspMngTbl.GetDefault gives the second and later GPD units a -20 dB gain).
    /// </summary>
    public enum EnumDGPType
    {
        G_PE1B = (int)EmDspType.GPD,
        AC_2 = 4,
    }

    /// <summary>
    /// DSP list information
    /// </summary>
    public enum EmDspInfo
    {
        /// <summary>number of entries of ConfSysTbl.oUnitInstall.oDspList (loops i &lt; 10)</summary>
        DSP_NO_MAX = 10,
    }

    /// <summary>
    /// Index into ConfSysTbl.oUnitInstall.byGpdFunctionList (literal index max 3)
    /// </summary>
    public enum EmGpdFunction
    {
        USER_DEFINED_1 = 0,
        USER_DEFINED_2 = 1,
        AUTOMIX = 2,
        GAIN_SHARING = 3,
    }

    /// <summary>
    /// Function of a GPD slot
    /// </summary>
    public enum EmDspFunction
    {
        USER_DEFINED = 0,
    }

    /// <summary>
    /// Limits of SrcConsTbl.oInsertSrcGrp[SEL, CH] (frmInsertionSource.cs: INSERT_SRC_COUNT = 0,
    /// i.e. one selection, ROW_COUNT = 64 channels)
    /// </summary>
    public enum EmSrcConsLmt
    {
        SRC_CONS_SEL_MAX = 1,
        SRC_CONS_CH_MAX = 64,
    }

    /// <summary>
    /// Number of input source groups (SrcConsTbl.oInputSrcGrp first dimension, loops i &lt; 3)
    /// </summary>
    public enum GROUP_NUM
    {
        I_GRPMAX = 3,
    }

    /// <summary>
    /// DSP category of an input span
    /// </summary>
    public enum DSP_CATEGORY
    {
        C1 = 1,
    }

    /// <summary>
    /// I/O share mode of a system output
    /// </summary>
    public enum IO_SHARE
    {
        OFF = 0,
        INDEPENDENT = 1,
    }

    /// <summary>
    /// I/O card id (DataUtility.GetIoCardID)
    /// </summary>
    public enum IoCardID
    {
        MIC8CH = 1,
        DANTE16CH = 2,
    }

    /// <summary>
    /// Resource id of a system source. 0 (default) means "no resource behind the source"
    /// (frmLayout.cs tests default(RESOURCE_ID) where frmMain.cs tests IO_BLANK on the same
    /// table; the tag constructors use GE_RSC_NON; frmInsertSource.cs blanks DEVICE_NONE ports).
    /// </summary>
    public enum RESOURCE_ID
    {
        GE_RSC_NON = 0,
        DEVICE_NONE = GE_RSC_NON,
        IO_BLANK = GE_RSC_NON,
        CSLOT2 = 2,
    }

    /// <summary>
    /// Resource type of a source entry (byResourceType). 0 is "off".
    /// </summary>
    public enum Resource_Type
    {
        DEVICE = 1,
        BUS_DSP = 2,
    }

    /// <summary>
    /// Resource type of an input source / output matrix source (byResourceType)
    /// </summary>
    public enum ResourceType
    {
        PORT = (int)Resource_Type.DEVICE,
        INPUT = 3,
    }

    /// <summary>
    /// Resource type of an input source record (byResourceType)
    /// </summary>
    public enum EnumInputSourceType
    {
        IO_CH = (int)Resource_Type.DEVICE,
    }

    /// <summary>
    /// Resource type of a setup output source (byResourceType)
    /// </summary>
    public enum SetupResourceSourceType
    {
        Off = 0,
    }

    /// <summary>
    /// Resource type of a setup output source (byResourceType)
    /// </summary>
    public enum eResourceType
    {
        OFF = 0,
    }
}
