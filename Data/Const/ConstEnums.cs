namespace MixingConsole.Data
{
    /// <summary>
    /// Use of an optional function (Config.PARAMETER_LIBRARY: "1 = used, 0 = not used";
    /// compared as (byte)UseParameter.USE / NOT_USE in frmMain.FaderCells.cs).
    /// </summary>
    public enum UseParameter : byte
    {
        NOT_USE = 0,
        USE = 1,
    }

    /// <summary>
    /// Kind of fader in the Category3Tag.byType sent to the fader visual group screen
    /// (frmMain.DialogsAndAllView.cs). Same numbering as the fader type of the assign fader tag, where 2 is an
    /// output/bus fader (MakeBusFader writes byType = 0x02, frmSetPath tests byType == 2).
    /// </summary>
    public enum FaderGroup : byte
    {
        OUTPUT = 2,
    }

    /// <summary>
    /// Head amplifier behind an input source (InputSourceTag.enHA; frmMain.DialogsAndAllView.cs appends " HA"
    /// to the format text when it is ON).
    /// </summary>
    public enum HA : byte
    {
        OFF = 0,
        ON = 1,
    }

    /// <summary>
    /// Check kind of DataUtility.ChkTrSettingRange(string, int) (frmSystemOutput passes
    /// (int)eTrCheck.InOut). The code uses only the check for input and output together; the
    /// value is chosen as the two single kinds of DataUtility (1 input / return,
    /// 2 output / send) together: 1 | 2.
    /// </summary>
    public enum eTrCheck
    {
        InOut = 3,
    }

    /// <summary>
    /// Source number group of a default output matrix entry (oOutputSrcNo.byDetails1; group 0
    /// is shown as "OFF", frmSystemOutput.GetSourceNoFromSrcConsSetupTbl).
    /// </summary>
    public enum eSourceNo
    {
        Off = 0,
    }

    /// <summary>
    /// Fixed value written to every field of the source number of a default output matrix entry
    /// that is off (frmSystemOutput.SetDefaultValue).
    /// </summary>
    public enum eSourceNoFixedValue : byte
    {
        Off = 0,
    }

    /// <summary>
    /// I/O protect of a default output matrix entry (DefaultOutputMtxTag.byIoProtect).
    /// </summary>
    public enum eIoProtect : byte
    {
        OFF = 0,
    }

    /// <summary>
    /// TR number of the I/O configuration: "IO Configuration has only TR-1 - TR-20 as setting
    /// value" (AutoN1ConfigManager.cs); TR n reads ConfSysTbl.oUnitInstall.byTrPort[n - 1].
    /// Only the two ends of the range are used.
    /// </summary>
    public enum InputTRNo
    {
        TR1 = 1,
        TR20 = 20,
    }
}
