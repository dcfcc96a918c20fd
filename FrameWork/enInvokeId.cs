namespace MixingConsole.FrameWork
{
    /// <summary>
    /// Ids under which ApplicationConsole starts, commands and closes the application forms.
    /// The setup menu's children lie in 2..90 (frmSetupMenu.AutoCloseChild closes that range);
    /// the host screens, the setup menu itself and the pure reply addresses lie outside it.
    /// Two names for one screen are aliases of one value.
    /// </summary>
    public enum enInvokeId
    {
        #region 未設定
        Invalid = -1,
        UNASSIGNED = Invalid,
        MENU_NONE = Invalid,
        #endregion

        /// <summary>The host's main screen (frmHostMenu).</summary>
        System = 1,

        #region SETUP MENU の子画面 (2..90)
        Setup_System = 2,
        Setup_Console = 3,
        Setup_Util = 4,
        Setup_Source = 5,
        Setup_Insertion = 6,
        Setup_DspSetUp = 7,
        Customize = 8,
        SetUpFileVer = 9,

        SetupConfigForm = 10,
        SetupSystemOutputForm = 11,
        SetupPropertyForm = 12,
        SetupInstallationForm = 13,
        SetupFunctionForm = 14,
        SetupIoForm = 15,

        ConsoleMonitorSourceSelectForm = 16,
        ConsoleTouchPanelAssignForm = 17,
        ConsoleUserDefineKeyForm = 18,

        PROMPT_DOWNMIX = 19,
        PROMPT_OPERATION_DISPLAYMODE = 20,
        PROMPT_OSC_INHIBIT = 21,
        SETUP_UTIL_OSC_INHIBIT = PROMPT_OSC_INHIBIT,
        PROMPT_TB_INHIBIT = 22,
        SETUP_UTIL_TB_INHIBIT = PROMPT_TB_INHIBIT,
        PROMPT_ADMIN_LOCK = 23,

        INSERTION_SOURCE = 24,
        FIXED_INSERTION = 25,

        Dsp_Setup_Extend_DSP = 26,
        DSP_Setup_Extend_Default = 27,
        Dsp_Setup_Extend_MONITOR_DSP = 28,
        MENU_DEF_PARAM_IO_BU = 29,

        eResourceMenu = 30,
        RESOURCE_ID = 31,
        SELECT = 32,
        ResourceIdSelect = 33,
        ResourcePartsSelectApp = 34,
        SystemButtonName = 35,
        PanelTBAssignSelect = SetupMenu,
        COM_KEYBOARD_SF = 37,
        MENU_SETUP = 38,
        SetupMenu = 39,
        SetupApp = SetupMenu,
        SrcNoSelect = 41,

        ConfigInputParamSystemForm = 42,
        ConfigDefaultParamSystemForm = 43,
        ConfigDefaultParamConsoleForm = 44,
        FunctionCredentialForm = 45,
        FunctionCredentialConsoleForm = 46,
        RestoreFromUsbForm = 47,

        ConsoleResourceEdit = ConsoleUserDefineKeyForm,
        eSourceSw = ConsoleMonitorSourceSelectForm,
        FADER_PANEL = SystemButtonName,
        /// <summary>Reply address of the fixed-insertion pickers: frmFixedInsertion itself.</summary>
        FixedInsertion = FIXED_INSERTION,
        frmSetup = 52,
        MENU_DEF_PARAM_IN = ResourceIdSetting_DSP1_DSP8_1_DLG,
        MENU_DEF_PARAM_AX = ResourceIdSetting_DSP1_DSP8_7_DLG,
        MENU_DEF_PARAM_GP = ResourceIdSetting_DSP1_DSP8_5_DLG,
        MENU_DEF_PARAM_MA = ResourceIdSetting_DSP1_DSP8_3_DLG,
        MENU_DEF_PARAM_MT = ResourceIdSetting_DSP1_DSP8_11_DLG,
        MENU_DEF_PARAM_N1 = ResourceIdSetting_DSP1_DSP8_9_DLG,
        RESOURCE_ID_INPUT = 59,
        RESOURCE_ID_OUTPUT = 60,
        RESOURCE_ID_MONI = 61,
        RESOURCE_ID_EXT_IN = 62,
        RESOURCE_ID_EXT_CONT = 63,
        SETUP_DOWNMIX_LEVEL_SELECT_SF = PROMPT_DOWNMIX,
        /// <summary>Reply address of the output source-no picker: frmSystemOutput itself.</summary>
        SetupAppOutputMtx = SetupSystemOutputForm,
        /// <summary>Reply address of the insertion-source pickers: frmInsertionSource itself.</summary>
        SetupAppResourceId = INSERTION_SOURCE,
        /// <summary>Reply address of the TB MIC INPUT picker: frmConfig itself.</summary>
        TbMicInput = SetupConfigForm,
        TouchPanelButton_Setup = ConsoleTouchPanelAssignForm,
        BTN_FUNCTION = ConsoleTouchPanelAssignForm,
        #endregion

        /// <summary>SETUP MENU itself, outside the range of its children.</summary>
        HostApp_SetupMenu = 99,

        #region ホスト画面
        HostApp_Main = 100,
        HostApp_Layout = 101,
        HostApp_OutPort = 102,
        HostApp_DownMix = 103,
        COMMUNICATE_LAUNCH_MONITORLOG = 104,
        COMMUNICATE_LAUNCH_OPERATIONLOG = 105,
        HostApp_FirmVersion = 106,

        BusAssignFader = 110,
        LpfLimitForm = 111,
        Dyn1Form = 112,
        DspSelectForm = 113,
        NoiseGateForm = 114,
        Eq4BandForm = 115,

        // The fader table tells which of its row dialogs is open by these names.
        LINK_FUNCTION_WORKING = BusAssignFader,
        FLOW_WORKING = NoiseGateForm,
        LIBRARY_WORKING = Eq4BandForm,
        LINK = 122,
        StartNavigation = 124,
        ShowBusyDialog = 125,
        #endregion

        #region リソースID設定の応答先
        /// <summary>Caller id of a reply of the resource picker: the picker itself, started as SetupMenu
        /// (frmConfig takes the TB MIC INPUT reply by it).</summary>
        ResourceIdSetting_DLG_RET = SetupMenu,
        ResourceIdSettingDlgOk_DLG_NO15 = DSP_Setup_Extend_Default,
        ResourceIdSetting_AFL1_CHANNEL = ConsoleMonitorSourceSelectForm,
        ResourceIdSetting_AFL1_DLG = 203,
        ResourceIdSetting_AFL5_DLG = 204,
        ResourceIdSetting_DSP1_DSP8_1_DLG = 205,
        ResourceIdSetting_DSP1_DSP8_3_DLG = 206,
        ResourceIdSetting_DSP1_DSP8_5_DLG = 207,
        ResourceIdSetting_DSP1_DSP8_7_DLG = 208,
        ResourceIdSetting_DSP1_DSP8_9_DLG = 209,
        ResourceIdSetting_DSP1_DSP8_11_DLG = 210,
        ResourceIdSetting_DSP1_DSP8_24_DLG = ConsoleTouchPanelAssignForm,
        ResourceIdSetting_DSP1_DSP8_24_48_DLG = ConsoleUserDefineKeyForm,
        ResourceIdSetting_EvNameFil_DLG = 213,
        ResourceIdSetting_INPUT1_DLG = 214,
        ResourceIdSetting_InputGain_INPUT_LARGE_DLG = 215,
        ResourceIdSetting_INT_SOURCE_DLG = 216,
        ResourceIdSetting_INT_SOURCE_LARGE_DLG = 217,
        ResourceIdSetting_NoName3 = 218,
        #endregion
    }
}
