/*
 * Keeps the meter peak hold and release times in static volatile fields: SetMeterPeakTime writes
 * them and the two internal properties read them in milliseconds. Each value is a single int, so a
 * read sees either the old or the new time, never a mix.
 */
using System;

namespace MixingConsole.Controls.Fader
{
    /// <summary>
    /// フェーダーストリップ共通の設定です。メーターのピークホールド時間とリリース時間を持ちます。
    /// </summary>
    public static class FaderStrip
    {
        /// <summary>
        /// ピークをホールドする時間（ミリ秒、0はホールドしない）
        /// </summary>
        private static volatile int piPeakHoldMilliseconds = 1000;

        /// <summary>
        /// ピークが振り切りから0まで落ちる時間（ミリ秒）
        /// </summary>
        private static volatile int piPeakReleaseMilliseconds = 1000;

        /// <summary>
        /// メーターのピーク時間を設定します。
        /// </summary>
        /// <param name="releaseTime">リリース時間（n は (n+1)×0.5秒で振り切りから落ちる）</param>
        /// <param name="holdTime">ホールド時間（秒、0はホールドしない）</param>
        public static void SetMeterPeakTime(byte releaseTime, byte holdTime)
        {
            // Example: releaseTime 0 gives 500 ms and 1 gives 1000 ms; the byte range caps it at
            // 128000 ms.
            piPeakReleaseMilliseconds = (releaseTime + 1) * 500;
            // Whole seconds: holdTime 3 gives 3000 ms, and 0 disables the hold.
            piPeakHoldMilliseconds = holdTime * 1000;
        }

        /// <summary>
        /// ピークをホールドする時間（ミリ秒）
        /// </summary>
        internal static int PeakHoldMilliseconds
        {
            get { return piPeakHoldMilliseconds; }
        }

        /// <summary>
        /// ピークが振り切りから0まで落ちる時間（ミリ秒）
        /// </summary>
        internal static int PeakReleaseMilliseconds
        {
            get { return piPeakReleaseMilliseconds; }
        }
    }
}
