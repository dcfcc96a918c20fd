namespace MixingConsole.Communicate
{
    /// <summary>
    /// [概要]
    ///   コマンド送信第三引数に使用するキーの種別
    /// </summary>
    public enum enKeyKind : ushort
    {
        /// <summary>
        /// Members after PresetNo count up by one, so BankNo is 2 and GpioAvlNo is 30 (0x001E).
        /// Inserting a member shifts every later wire value.
        /// </summary>
        PresetNo = 0x0001,      /// 識別データ
        BankNo,			        /// 識別データ
        LayerIndx,              // 識別データ
        FaderNo,                // 識別データ
        /// <summary>
        /// Marked as a scheduling target even though unused on the CS-R10 screen.
        /// </summary>
        FadrChNo,			    // 識別データ(スケジューリング対象:CS-R10 画面未使用)
        InputDspChNo,           // 識別データ(スケジューリング対象)
        BusKind,                // 識別データ(スケジューリング対象)
        BusChNo,                // 識別データ(スケジューリング対象)
        FaderGroupMasterNo,     /// 識別データ(スケジューリング対象)
        InputSourceCategoryNo,  /// 識別データ(スケジューリング対象)
        InputSourceListNo,      /// 識別データ(スケジューリング対象)
        OutputSourceCategoryNo, /// 識別データ(スケジューリング対象)
        OutputSourceListNo,     /// 識別データ(スケジューリング対象)
        InsertSourceCategoryNo, /// 識別データ(スケジューリング対象)
        InsertSourceListNo,     /// 識別データ(スケジューリング対象)
        MonitorNo,              /// 識別データ(スケジューリング対象)
        MonitorSourceMixNo,     /// 識別データ(スケジューリング対象)
        MonitorSwSrcNo,         /// 識別データ(スケジューリング対象)
        DspKind,			    /// 識別データ(スケジューリング対象)
        DspChNo,                /// 識別データ(スケジューリング対象)
        FilterNo,			    /// 識別データ(スケジューリング対象)
        EqNo,			        /// 識別データ(スケジューリング対象)
        SubInNo,                // 識別データ(スケジューリング対象:CS-R10 画面未使用)
        Aes3ChNo,               // 識別データ(スケジューリング対象:CS-R10 画面未使用)
        MoniSubChSrc,           // 識別データ
        IoSlotNo,               // 識別データ
        AesIdChNo,              // 識別データ
        GpioChNo,               // 識別データ
        GpioFuNo,               // 識別データ
        /// <summary>
        /// This is the last key kind, and new kinds belong after it to keep existing values.
        /// </summary>
        GpioAvlNo,              // 識別データ
        /// <summary>
        /// Identifier of the data item a parameter update is about (the group meter page ties an
        /// update to its group with it); 31 (0x001F), after GpioAvlNo.
        /// </summary>
        dataID,                 // 識別データ
    }
}
