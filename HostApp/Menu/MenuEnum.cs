/*
 * Holds menu display text as string constants in two structs, for console channel formats and
 * sampling rates, plus a byte-backed PROGRAM_PROTECT enum numbered 0 to 2.
 */
using System;


namespace MixingConsole.HostApp.Menu
{
    // Console Add
    public struct stConsoleMode
    {
        public const string sSt = "Stereo";
        public const string sSur5 = "5.1 Surround";
        public const string sSur6 = "6.1 Surround";
        public const string sSur7 = "7.1 Surround";
    }

    // Console Add
    public struct stSamplingRate
    {
        public const string s48kHz = "48 kHz";
        public const string s96kHz = "96 kHz";
    }
   
    public enum PROGRAM_PROTECT : byte
    {
        OFF = 0,
        ON_PASS_OFF,
        ON_PASS_ON,
    }
   
}
