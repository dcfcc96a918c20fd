/*
 * Shared codes for the fader parts: display styles, host control identifiers and the event kinds
 * that parts report. A lookup turns each style code into a fill colour and a text colour. Styles
 * without their own fill fall to the default branch, and any unlisted style gets white text.
 */
using System.Drawing;
using MixingConsole.Controls.Message;

namespace MixingConsole.Controls.Message
{
    /// <summary>
    /// フェーダー部品の表示スタイル（背景色と文字色の組）
    /// </summary>
    public enum EStyleCode
    {
        /// <summary>シアンの背景に黒文字（点灯したアイコン）</summary>
        SC_IconCyan_ON,
        /// <summary>背景なしの白文字</summary>
        SC_StaticWhite,
        /// <summary>背景なしの黒文字</summary>
        SC_StaticBlack,
        /// <summary>背景なしの灰色文字（メーター目盛り）</summary>
        SC_MeterLabelGray,
        /// <summary>青の背景に白文字（フェーダー名）</summary>
        SC_FaderNameA_ON,
    }

    /// <summary>
    /// フェーダー部品を載せるユーザーコントロールの識別子
    /// </summary>
    public enum EUserControlID
    {
        /// <summary>M1/M2マスターメーター</summary>
        UCI_FaderMasterMeter,
        /// <summary>ツールバーのアイコン</summary>
        UCI_FaderToolBarIcons,
        /// <summary>ツールバーのマスターメーター</summary>
        UCI_FaderToolBarMaster,
        /// <summary>エンコーダー</summary>
        UCI_FaderEncoder,
    }
}

namespace MixingConsole.Controls.Fader
{
    /// <summary>
    /// フェーダー部品から親コントロールへ通知するイベントの種類
    /// </summary>
    public enum EEventCode
    {
        /// <summary>ボタン（アイコン）がクリックされた</summary>
        OnClicked,
        /// <summary>OSCトリム（レベル）のエンコーダー</summary>
        OscTrimLevel,
    }

    /// <summary>
    /// 表示スタイルの色
    /// </summary>
    internal static class FaderStyle
    {
        /// <summary>
        /// 背景色（Emptyは塗らない）
        /// </summary>
        public static Color BackColor(EStyleCode code)
        {
            // Only the cyan icon and fader-name styles have a fill. Every other code, for example
            // SC_StaticWhite, gets Color.Empty.
            switch (code)
            {
                // This is the same cyan that the encoder uses for its pointer.
                case EStyleCode.SC_IconCyan_ON: return Color.FromArgb(0, 200, 210);
                case EStyleCode.SC_FaderNameA_ON: return Color.FromArgb(0, 80, 150);
                // This branch also catches any integer cast to EStyleCode outside the listed
                // values.
                default: return Color.Empty;
            }
        }

        /// <summary>
        /// 文字色
        /// </summary>
        public static Color ForeColor(EStyleCode code)
        {
            // Black goes to the cyan icon and static-black styles, and grey to meter labels. White
            // goes to the rest, including SC_StaticWhite and SC_FaderNameA_ON.
            switch (code)
            {
                case EStyleCode.SC_IconCyan_ON: return Color.Black;
                case EStyleCode.SC_StaticBlack: return Color.Black;
                case EStyleCode.SC_MeterLabelGray: return Color.FromArgb(160, 160, 160);
                default: return Color.White;
            }
        }
    }
}
