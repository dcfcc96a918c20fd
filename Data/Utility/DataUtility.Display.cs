using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Texts and colours the host screens show for the table data.
    /// </summary>
    public partial class DataUtility
    {
        #region Colours

        /// <summary>Colours of sections 1, 2, ... (repeating).</summary>
        private static readonly Color[] SECTION_COLORS = {
            Color.LightSteelBlue, Color.LightGreen, Color.Khaki, Color.LightPink, Color.Plum, Color.PaleTurquoise,
        };

        /// <summary>Colours of visual groups 1, 2, ... (repeating).</summary>
        private static readonly Color[] VISUAL_GROUP_COLORS = {
            Color.Red, Color.Orange, Color.Yellow, Color.LimeGreen, Color.DeepSkyBlue, Color.Blue, Color.MediumPurple, Color.HotPink,
        };

        /// <summary>
        /// Header colour of a console section (see <see cref="GetSection"/>); a section number
        /// below 1 gives the control colour.
        /// </summary>
        public static Color GetSectionColor(int iSection)
        {
            if (iSection < 1)
            {
                return SystemColors.Control;
            }
            return SECTION_COLORS[(iSection - 1) % SECTION_COLORS.Length];
        }

        /// <summary>
        /// Colour of a visual group; group 0 (none) gives SystemColors.Control, which the screen
        /// takes as "no group".
        /// </summary>
        public static Color GetVisualGroupColor(byte byVisualGroup)
        {
            if (byVisualGroup == 0)
            {
                return SystemColors.Control;
            }
            return VISUAL_GROUP_COLORS[(byVisualGroup - 1) % VISUAL_GROUP_COLORS.Length];
        }

        /// <summary>
        /// Colour of an input channel's format: mono, stereo and 5.1 each have their own colour,
        /// any other format the window colour.
        /// </summary>
        public static Color GetFormatColor(FormatID eFormat)
        {
            switch (eFormat)
            {
                case FormatID.MONO: return Color.LightCyan;
                case FormatID.ST: return Color.LightYellow;
                case FormatID.SUR51: return Color.MistyRose;
                default: return SystemColors.Window;
            }
        }

        /// <summary>
        /// Colour of a bus channel's format: darker tones of the input colours so bus faders are
        /// told apart; a downmix bus has its own colour, any other format the window colour.
        /// </summary>
        public static Color GetBusFormatColor(FormatID eFormat)
        {
            switch (eFormat)
            {
                case FormatID.MONO: return Color.PaleTurquoise;
                case FormatID.ST: return Color.Khaki;
                case FormatID.SUR51: return Color.LightPink;
                case FormatID.DWNMIX: return Color.Thistle;
                default: return SystemColors.Window;
            }
        }

        #endregion

        #region Grid and form texts

        /// <summary>
        /// Writes the console section of each column of a fader grid (16 columns per bay) into
        /// the column header's tool tip, "SECTION n".
        /// </summary>
        public static void SetSectionInfo(DataGridView oGrid)
        {
            if (oGrid == null)
            {
                return;
            }
            foreach (DataGridViewColumn oColumn in oGrid.Columns)
            {
                int iBay = oColumn.Index / FADERS_PER_BAY + 1;
                oColumn.HeaderCell.ToolTipText = "SECTION " + GetSection(iBay);
            }
        }

        /// <summary>Title of each form before this class added to it.</summary>
        private static readonly ConditionalWeakTable<Form, string> poBaseTitles = new ConditionalWeakTable<Form, string>();

        /// <summary>
        /// Title of a host screen: its own title, the title of the edited program
        /// (ProgramPropertyTbl.oPrgProperty) when it has one, and the host section:
        /// "Main - PROGRAM A [SECTION 1]". The form's first title is kept, so the text can be
        /// set again after the program or section changed.
        /// </summary>
        public static void SetHostFormText(Form oForm)
        {
            if (oForm == null)
            {
                return;
            }
            string sBase = poBaseTitles.GetValue(oForm, f => f.Text);
            StringBuilder sb = new StringBuilder(sBase);
            ProgramPropertyTbl oProp = TableData.MainProgramData.Property.ProgramPropertyTbl;
            string sTitle = (oProp != null && oProp.oPrgProperty != null) ? oProp.oPrgProperty.GetTitle() : string.Empty;
            if (!string.IsNullOrEmpty(sTitle))
            {
                sb.Append(" - ").Append(sTitle);
            }
            sb.Append(" [SECTION ").Append(AppStatus.HostSectionNo).Append("]");
            oForm.Text = sb.ToString();
        }

        #endregion

        #region Channel texts

        /// <summary>
        /// Bus assignment of a DSP channel for the fader table: the buses assigned in its audio
        /// control data (bytes 20..43, laid out as <see cref="BusAssignBitmap2Tag"/>: Mix 1-8,
        /// Cue 1-8, Md 1-32, N-1 1-128), e.g. "M1 M3 C2 Md5 N-1x3". Empty when nothing is
        /// assigned or the channel has no DSP.
        /// </summary>
        public static string GetAssignStatString(Category2Tag oDsp)
        {
            byte[] abyAc = GetAudioControlData(oDsp);
            if (abyAc == null || abyAc.Length <= AC_BUS_ASSIGN_EN)
            {
                return string.Empty;
            }
            List<string> oNames = new List<string>();
            for (int i = 0; i < 8; i++)
            {
                if (BusAssignBitOn(abyAc, i)) oNames.Add("M" + (i + 1));
            }
            for (int i = 0; i < 8; i++)
            {
                if (BusAssignBitOn(abyAc, 8 + i)) oNames.Add("C" + (i + 1));
            }
            for (int i = 0; i < 32; i++)
            {
                if (BusAssignBitOn(abyAc, 16 + i)) oNames.Add("Md" + (i + 1));
            }
            int iN1 = 0;
            for (int i = 0; i < 128; i++)
            {
                if (BusAssignBitOn(abyAc, 64 + i)) iN1++;
            }
            if (iN1 > 0)
            {
                oNames.Add("N-1x" + iN1);
            }
            return string.Join(" ", oNames.ToArray());
        }

        /// <summary>
        /// Name of an insert source (group, return channel; 1-based):
        /// SystemConst.InsertionReturn[group - 1, channel - 1].SystemName1; empty when none is
        /// set (channel 0) or out of range.
        /// </summary>
        public static string GetInsertSrcName(Category2Tag oInsertSrc)
        {
            if (oInsertSrc == null || oInsertSrc.byType == 0 || oInsertSrc.byDetails == 0)
            {
                return string.Empty;
            }
            InsertionReturnTag[,] aoRet = SystemConst.InsertionReturn;
            if (aoRet == null || oInsertSrc.byType > aoRet.GetLength(0) || oInsertSrc.byDetails > aoRet.GetLength(1))
            {
                return string.Empty;
            }
            InsertionReturnTag oRet = aoRet[oInsertSrc.byType - 1, oInsertSrc.byDetails - 1];
            return (oRet != null && oRet.SystemName1 != null) ? oRet.SystemName1 : string.Empty;
        }

        /// <summary>
        /// DSP channels of a fader: "DSP{table}-{channel}", or "DSP{table}-{first}~{last}" when
        /// the format occupies several channels; empty when no DSP is assigned.
        /// </summary>
        public static string GetDspString(Category2Tag oDsp, byte byFormat)
        {
            if (oDsp == null || oDsp.byType == 0 || oDsp.byDetails == 0)
            {
                return string.Empty;
            }
            if (byFormat > 1)
            {
                return string.Format("DSP{0}-{1}~{2}", oDsp.byType, oDsp.byDetails, oDsp.byDetails + byFormat - 1);
            }
            return string.Format("DSP{0}-{1}", oDsp.byType, oDsp.byDetails);
        }

        #endregion
    }
}
