using System;
using System.Collections.Generic;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Bus custom settings of the edited program: the clip detect setting registered for each
    /// bus together with the sources that feed it, and the bus custom table calculated from
    /// them (the buses whose clip detect is on).
    /// </summary>
    public static class Custom
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>One registration: sources of a bus and its clip detect setting.</summary>
        private class ClipDetectEntry
        {
            public vBusCustomEntry_TAG[] aoSources;
            public bool bClipDetect;
        }

        /// <summary>Registrations by bus (type * 65536 + index).</summary>
        private static readonly Dictionary<int, ClipDetectEntry> poEntries = new Dictionary<int, ClipDetectEntry>();

        /// <summary>The calculated bus custom table: buses with clip detect on, ordered by type and index.</summary>
        private static vBusCustomEntry_TAG[] paoBusCustomTable = new vBusCustomEntry_TAG[0];

        /// <summary>Lock of the registrations and the table.</summary>
        private static readonly object poLock = new object();

        /// <summary>
        /// Registers the clip detect setting of a bus. The last element of the list is the bus
        /// itself, the elements before it are its input sources.
        /// </summary>
        /// <param name="aoEntries">Sources followed by the bus</param>
        /// <param name="iClipDetect">0 = off, any other value = on</param>
        public static void RegClipDetect(vBusCustomEntry_TAG[] aoEntries, int iClipDetect)
        {
            if (aoEntries == null || aoEntries.Length == 0)
            {
                return;
            }
            vBusCustomEntry_TAG oBus = aoEntries[aoEntries.Length - 1];
            ClipDetectEntry oEntry = new ClipDetectEntry();
            oEntry.aoSources = new vBusCustomEntry_TAG[aoEntries.Length - 1];
            Array.Copy(aoEntries, oEntry.aoSources, aoEntries.Length - 1);
            oEntry.bClipDetect = (iClipDetect != 0);
            lock (poLock)
            {
                poEntries[Key(oBus)] = oEntry;
            }
            poLogger.Info(string.Format("Custom.RegClipDetect: bus {0}-{1} clip detect {2} ({3} sources)",
                oBus.byBusType, oBus.shBusIndex, oEntry.bClipDetect ? "ON" : "OFF", oEntry.aoSources.Length));
        }

        /// <summary>
        /// Calculates the bus custom table again from the registrations.
        /// </summary>
        internal static void Recalculate()
        {
            lock (poLock)
            {
                List<int> oKeys = new List<int>();
                foreach (KeyValuePair<int, ClipDetectEntry> oPair in poEntries)
                {
                    if (oPair.Value.bClipDetect)
                    {
                        oKeys.Add(oPair.Key);
                    }
                }
                oKeys.Sort();
                vBusCustomEntry_TAG[] aoTable = new vBusCustomEntry_TAG[oKeys.Count];
                for (int i = 0; i < oKeys.Count; i++)
                {
                    aoTable[i].byBusType = (byte)(oKeys[i] / 65536);
                    aoTable[i].shBusIndex = (short)(oKeys[i] % 65536);
                }
                paoBusCustomTable = aoTable;
            }
        }

        /// <summary>Registration key of a bus.</summary>
        private static int Key(vBusCustomEntry_TAG oBus)
        {
            return oBus.byBusType * 65536 + (ushort)oBus.shBusIndex;
        }
    }
}
