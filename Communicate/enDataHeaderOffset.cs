namespace MixingConsole.Communicate
{
    /// <summary>
    /// コマンドヘッダ部のデータオフセット
    /// </summary>
    public enum enDataHeaderOffset : int
    {
        /// <summary>
        /// Byte offsets within the 32-byte data header; LineKind and CommandNum are one byte each,
        /// the rest two.
        /// </summary>
        SenderID = 0,	        //	送信者装置ID
        ReceiverID = 2,	        //	送信先装置ID
        LineKind = 4,		    //	LINE LSI制御区分
        CommandNum = 5,	        //	コマンド数
        SeqNo = 6,		        //	送信パケット順序番号
        BodySize = 8, 	        //	ボディSIZE
        /// <summary>
        /// Fields after SystemID are not listed, so bytes from offset 12 up to 31 have no named
        /// offset here.
        /// </summary>
        SystemID = 10,	        //	システムID

    }
}
