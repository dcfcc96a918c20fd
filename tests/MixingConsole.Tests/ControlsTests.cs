/*
 * Exercises the custom WinForms controls one rule at a time: each test builds a control, drives it
 * as a user or the program would, and checks the outcome. Three nested probe subclasses expose
 * protected members (WndProc, OnMouseUp, OnCellClick) that a test cannot call from outside. Tests
 * that need a window handle, an editing control or real painting first show the control on a Form,
 * and the using blocks dispose it afterwards. Pixel checks render through DrawToBitmap and compare
 * brightness or exact ARGB values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Controls;
using MixingConsole.Controls.Fader;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// The rules the custom controls carry: byte-limited input, the read-only combo, toggle selection
    /// per style, the cell type of each column, BitCheckBox's value, and FaderMasterMeter's painting.
    /// </summary>
    public class ControlsTests
    {
        /// <summary>
        /// Feeds raw window messages straight into the combo's WndProc, so the read-only filtering
        /// is tested without a real keyboard or mouse; reading Handle creates the native window if
        /// none exists yet, so the box is placed on a shown form first.
        /// </summary>
        private class ProbeCombo : ReadOnlyComboBox
        {
            public void Send(int msg, int wParam)
            {
                System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(Handle, msg, (IntPtr)wParam, IntPtr.Zero);
                WndProc(ref m);
            }
        }

        private class ProbeGrid : ExDataGridView
        {
            /// <summary>
            /// Raises the grid's mouse-up as a right-button release at a client point, which is
            /// what the grid reacts to when it shows a row's menu.
            /// </summary>
            public void RightClick(Point oAt) { OnMouseUp(new MouseEventArgs(MouseButtons.Right, 1, oAt.X, oAt.Y, 0)); }
        }

        private class ProbeToggleGrid : ToggleButtonedDataGridView
        {
            public void ClickCell(int column, int row) { OnCellClick(new DataGridViewCellEventArgs(column, row)); }
            /// <summary>
            /// The cast works only on toggle-button cells, which is what this grid's cells are once
            /// ColumnCount and RowCount are set.
            /// </summary>
            public bool IsChecked(int column, int row) { return ((DataGridViewToggleButtonCell)this[column, row]).Checked; }
        }

        [Fact]
        public void InputIsCutAtTheByteLimitCountingFullWidthAsTwo()
        {
            FormedTextBox oBox = new FormedTextBox();
            oBox.MaxByteLength = 4;
            // Each full-width character counts as two bytes, so a 4-byte limit keeps ＡＢ (2 + 2)
            // and drops Ｃ.
            oBox.Text = "ＡＢＣ";
            Assert.Equal("ＡＢ", oBox.Text);

            using (Form oForm = new Form())
            {
                ExDataGridView oGrid = new ExDataGridView();
                ExDataGridViewTextBoxColumn oColumn = new ExDataGridViewTextBoxColumn();
                oColumn.MaxInputByte = 4;
                oGrid.Columns.Add(oColumn);
                oGrid.Rows.Add(1);
                oForm.Controls.Add(oGrid);
                // The grid needs a shown form, a current cell and BeginEdit before an editing
                // control exists whose text can be limited.
                oForm.Show();
                oGrid.CurrentCell = oGrid[0, 0];
                Assert.True(oGrid.BeginEdit(false));
                // Here a and b are one byte each and Ａ two, so 1 + 1 + 2 = 4 bytes reaches the
                // column's limit and Ｂ is cut.
                oGrid.EditingControl.Text = "abＡＢ";
                Assert.Equal("abＡ", oGrid.EditingControl.Text);
            }
        }

        [Fact]
        public void ReadOnlyComboRefusesKeyChangesButStillReportsClick()
        {
            using (Form oForm = new Form())
            {
                ProbeCombo oCombo = new ProbeCombo();
                oCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                oCombo.Items.AddRange(new object[] { "A", "B", "C" });
                oForm.Controls.Add(oCombo);
                oForm.Show();
                int iClicks = 0;
                oCombo.Click += (s, e) => iClicks++;
                // Win32 message ids for key down and left button down, and the virtual-key code of
                // the down arrow.
                const int WM_KEYDOWN = 0x0100, WM_LBUTTONDOWN = 0x0201, VK_DOWN = 0x28;

                oCombo.SelectedIndex = 0;
                oCombo.ReadOnly = true;
                // With ReadOnly on, the down arrow must leave the selection at 0, while the left
                // button still raises Click once.
                oCombo.Send(WM_KEYDOWN, VK_DOWN);
                oCombo.Send(WM_LBUTTONDOWN, 0);
                Assert.Equal(0, oCombo.SelectedIndex);
                Assert.Equal(1, iClicks);

                oCombo.ReadOnly = false;
                // With ReadOnly off, the same message moves the selection from A to B.
                oCombo.Send(WM_KEYDOWN, VK_DOWN);
                Assert.Equal(1, oCombo.SelectedIndex);

                // The program may still change the selection of a read-only box.
                oCombo.ReadOnly = true;
                oCombo.SelectedIndex = 2;
                Assert.Equal(2, oCombo.SelectedIndex);
            }
        }

        [Fact]
        public void ToggleSelectionFollowsTheGridStyle()
        {
            ProbeToggleGrid oGrid = new ProbeToggleGrid();
            oGrid.ColumnCount = 3;
            oGrid.RowCount = 1;
            // One row of three cells, A, B and C; GetSelectValue returns the texts of the checked
            // cells.
            oGrid.SetCellsText(new string[] { "A", "B", "C" });

            oGrid.GridViewStyle = ToggleButtonedDataGridView.GridStyle.OneClickToggle;
            // OneClickToggle keeps a single checked cell: A, then B, moves the check to B, and a
            // second click on B leaves it checked, so only B is selected.
            oGrid.ClickCell(0, 0);
            oGrid.ClickCell(1, 0);
            oGrid.ClickCell(1, 0);
            Assert.Equal(new[] { "B" }, oGrid.GetSelectValue());

            // Clears every check so the Toggle case starts from nothing.
            oGrid.CheckedCancelAllCels();
            oGrid.GridViewStyle = ToggleButtonedDataGridView.GridStyle.Toggle;
            // In Toggle style each click flips only its own cell: A on, C on, A off again, leaving
            // only C.
            oGrid.ClickCell(0, 0);
            oGrid.ClickCell(2, 0);
            oGrid.ClickCell(0, 0);
            Assert.Equal(new[] { "C" }, oGrid.GetSelectValue());

            // A disabled cell (from a "0～1" range) does not toggle.
            oGrid.SetSellsEnable(new string[] { "0～1" }, false);
            // Column 1 (B) now lies in the disabled range, so clicking it leaves it unchecked, and
            // C keeps its earlier check.
            oGrid.ClickCell(1, 0);
            Assert.False(oGrid.IsChecked(1, 0));
            Assert.True(oGrid.IsChecked(2, 0));
        }

        [Fact]
        public void EachColumnMakesItsOwnCellType()
        {
            ExDataGridView oGrid = new ExDataGridView();
            oGrid.Columns.Add(new ExDataGridViewTextBoxColumn());
            oGrid.Columns.Add(new ExDataGridViewComboBoxColumn());
            oGrid.Rows.Add(2);
            // Index 1 is the second added row; each column's own cell template decides the class
            // of its cells.
            Assert.IsType<ExDataGridViewTextBoxCell>(oGrid[0, 1]);
            Assert.IsType<ExDataGridViewComboBoxCell>(oGrid[1, 1]);

            // The toggle grid turns the plain columns that ColumnCount and RowCount make into
            // toggle-button columns, whichever is set first.
            ToggleButtonedDataGridView oToggle = new ToggleButtonedDataGridView();
            oToggle.RowCount = 2;
            oToggle.ColumnCount = 3;
            // Every cell of both rows is checked, so rows made before the columns are converted as
            // well.
            foreach (DataGridViewRow oRow in oToggle.Rows)
            {
                foreach (DataGridViewCell oCell in oRow.Cells)
                {
                    Assert.IsType<DataGridViewToggleButtonCell>(oCell);
                }
            }
        }

        [Fact]
        public void TextOfARowLowerThanALineIsStillPainted()
        {
            using (Form oForm = new Form())
            {
                // With no headers and no new-row line, the single cell starts at the grid's
                // top-left corner, and the sampled area falls inside it.
                ExDataGridView oGrid = new ExDataGridView { RowHeadersVisible = false, ColumnHeadersVisible = false, AllowUserToAddRows = false };
                oGrid.Columns.Add(new ExDataGridViewTextBoxColumn { Width = 100 });
                oGrid.Rows.Add(1);
                oGrid.Rows[0].Height = 16;
                oGrid[0, 0].Value = "WWWW";
                oForm.Controls.Add(oGrid);
                oForm.Show();
                using (Bitmap oBitmap = new Bitmap(oGrid.Width, oGrid.Height))
                {
                    oGrid.DrawToBitmap(oBitmap, new Rectangle(0, 0, oGrid.Width, oGrid.Height));
                    int iDark = 0;
                    // Samples x 2..59 and y 3..13, inside the 16-px cell and across the four wide
                    // letters; more than 20 pixels with brightness under 0.5 count as text drawn.
                    for (int x = 2; x < 60; x++)
                    {
                        for (int y = 3; y < 14; y++)
                        {
                            if (oBitmap.GetPixel(x, y).GetBrightness() < 0.5f) { iDark++; }
                        }
                    }
                    Assert.True(iDark > 20, "no text drawn in the 16-px row");
                }
            }
        }

        [Fact]
        public void RightClickShowsTheRowMenuWithTheGridAsItsSource()
        {
            using (Form oForm = new Form())
            using (ContextMenuStrip oRowMenu = new ContextMenuStrip())
            {
                oRowMenu.Items.Add("Paste");
                ProbeGrid oGrid = new ProbeGrid();
                oGrid.Columns.Add(new ExDataGridViewTextBoxColumn());
                oGrid.Rows.Add(3);
                oGrid.Rows[1].ContextMenuStrip = oRowMenu;
                oForm.Controls.Add(oGrid);
                oForm.Show();

                // A point 2 px inside the top-left of row 1's cell, the row whose ContextMenuStrip
                // was set.
                Rectangle oCell = oGrid.GetCellDisplayRectangle(0, 1, false);
                oGrid.RightClick(new Point(oCell.X + 2, oCell.Y + 2));
                // The menu must open, and its SourceControl must be the grid, so a menu handler
                // reading SourceControl gets the grid.
                Assert.True(oRowMenu.Visible);
                Assert.Same(oGrid, oRowMenu.SourceControl);
                // Closed while the form still exists, before the using blocks dispose both.
                oRowMenu.Close();
            }
        }

        [Fact]
        public void BitCheckBoxValueFollowsItsButtons()
        {
            BitCheckBox oBits = new BitCheckBox();
            // 5 is binary 101: bits 0 and 2 set and bit 1 clear, mapped to chk0, chk1 and chk2.
            oBits.Value = 5;
            Assert.True(((CheckBox)oBits.Controls["chk0"]).Checked);
            Assert.False(((CheckBox)oBits.Controls["chk1"]).Checked);
            Assert.True(((CheckBox)oBits.Controls["chk2"]).Checked);

            ((CheckBox)oBits.Controls["chk1"]).Checked = true;
            ((CheckBox)oBits.Controls["chk0"]).Checked = false;
            // After chk1 is checked and chk0 cleared, bits 1 and 2 remain: 2 + 4 = 6, so the value
            // is read from the buttons rather than kept from the setter.
            Assert.Equal((byte)6, oBits.Value);
        }

        [Fact]
        public void FaderMasterMeterPaintsItsElementsIntoABitmap()
        {
            using (FaderMasterMeter oMeter = new FaderMasterMeter(0))
            using (Bitmap oBitmap = new Bitmap(oMeter.Width, oMeter.Height))
            {
                // The meter is painted without being placed on a form; DrawToBitmap renders the
                // control at its own size.
                oMeter.DrawToBitmap(oBitmap, new Rectangle(0, 0, oMeter.Width, oMeter.Height));

                // The first bus name box is blue, the first level meter black, and the space
                // between two bus meters keeps the background.
                Rectangle oName = oMeter.busMeter.bm_nameRect[0];
                Rectangle oLevel = oMeter.busMeter.bm_busMeter[0].bm_meter.dispRect;
                Rectangle oNextLevel = oMeter.busMeter.bm_busMeter[1].bm_meter.dispRect;
                // Each colour is sampled one pixel inside its rectangle; the level meter is
                // sampled at half its height.
                Assert.Equal(Color.FromArgb(0, 80, 150).ToArgb(), oBitmap.GetPixel(oName.X + 1, oName.Y + 1).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), oBitmap.GetPixel(oLevel.X + 1, oLevel.Y + oLevel.Height / 2).ToArgb());
                // Two pixels right of the first meter's right edge, at the second meter's top row,
                // lies between the two meters.
                Assert.Equal(oMeter.BackColor.ToArgb(), oBitmap.GetPixel(oLevel.Right + 2, oNextLevel.Y + 1).ToArgb());
            }
        }
    }
}
