namespace MixingConsole.HostApp
{
    /// <summary>
    /// DownMix画面のOSC/TBボタンのTagに入れる情報
    /// </summary>
    public class MIX_Menu_OscTb_Button
    {
        /// <summary>
        /// ボタンが受け持つビット（受信データのこのビットでボタンを点灯/消灯する）
        /// </summary>
        public byte BitPattern { get; set; }
    }
}
