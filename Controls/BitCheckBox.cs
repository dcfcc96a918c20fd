/*
 * Shows one byte as a row of up to eight toggle buttons, one per bit, and keeps a byte value in
 * step with them. Setting Value splits the byte into bits and sets each button's Checked state.
 * Each resulting CheckedChanged event records the bit in the shared BitArray and adds or subtracts
 * that bit's weight from _value, so _value changes only through the button events. BitNum hides
 * the upper buttons, and the width properties and size handlers keep the control's width equal to
 * the visible button count times the button width.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace MixingConsole.Controls
{
    public partial class BitCheckBox : UserControl
    {
        /// <summary>
        /// Number of visible bit buttons, kept in 1..8 by the BitNum setter; buttons whose index is
        /// at or above it are hidden.
        /// </summary>
        private int _bitNum = 8;
        /// <summary>
        /// Per-button width used when the buttons are not auto-sized; the constructor does not
        /// apply it, so the designer width of 34 stays until BitWidth is set.
        /// </summary>
        private int _bitWidth = 25;

        /// <summary>初期化</summary>
        public BitCheckBox()
        {
            InitializeComponent();

            // Sizes the control to the right edge of chk0, which docks last and so sits at the far
            // right of the row.
            UpdateControlSize();

            // Seeds the per-bit state from _value, which is 0 here; the short conversion yields 16
            // bits, of which only indices 0 to 7 are used.
            bitArray = new BitArray(BitConverter.GetBytes((short)_value));
        }
        
        #region プロパティ

        /// <summary>
        /// コントロールの値
        /// </summary>
        [
            DefaultValue(0)
            , Description("コントロールの値")
            , Category("カスタムプロパティ")
            , Browsable(true)
        ]
        public byte Value
        {
            get { return _value; }
            // Value never assigns _value directly: TenToBit changes the buttons, and the
            // CheckedChanged handler of each button that actually flips updates _value. For
            // example, going from 0 to 5 checks chk0 and chk2, adding 1 and then 4.
            set { TenToBit( value ); }
        }

        /// <summary>
        /// Bitの数
        /// </summary>
        [
          DefaultValue(8)
          , Browsable(true)
          , Description("Bit数")
          , Category("カスタムプロパティ")
        ]
        public int BitNum
        {
            get { return _bitNum; }
            set
            {
                _bitNum = value;
                // Out-of-range counts are clamped, so 0 becomes 1 and 12 becomes 8.
                if (_bitNum <= 0)
                {
                    _bitNum = 1;
                }
                else if (8 < _bitNum)
                {
                    _bitNum = 8;
                }

                // Hiding buttons unchecks them first, so their bits are subtracted from Value
                // before the width is recomputed.
                BitNumChanged();
                BitVisibleChanged();
            }
        }


        [
          DefaultValue(25)
          , Browsable( true )
          , Description( "コントロール一つ一つの幅" )
          , Category( "カスタムプロパティ" )
        ]
        public int BitWidth
        {
            get { return _bitWidth; }
            set
            {
                _bitWidth = value;

                // With auto-size on, each button picks its own width and the stored value is not
                // applied to them.
                if (!this.chk0.AutoSize)
                {
                    CheckBox[] chks = new CheckBox[]
                    {
                        this.chk0, this.chk1, this.chk2, this.chk3, this.chk4, this.chk5, this.chk6, this.chk7
                    };

                    foreach (CheckBox chk in chks)
                    {
                        // Each width change raises chk_SizeChanged, which resizes the whole
                        // control as the loop runs.
                        chk.Width = value;
                    }

                    // Sets the total width to count times width, for example 8 × 25 = 200. This
                    // raises BitCheckBox_SizeChanged, which sets BitWidth again to 200 / 8 = 25.
                    // The recursion stops because nothing changes size a second time.
                    this.Width = this._bitNum * this.chk0.Width;
                }
            }
        }

        /// <summary>
        /// Each TextBitN property reads and writes the caption of the button for bit N directly,
        /// matching the captions "bit0" to "bit7" set in InitializeComponent.
        /// </summary>
        [
            Browsable( true )
          , Category( "カスタムプロパティ" )
          , Description( "Bit0に表示する文字列" )
          , DefaultValue( "bit0" )
        ]
        public string TextBit0
        {
            get { return this.chk0.Text; }
            set { this.chk0.Text = value; }
        }

        [
            Browsable( true )
          , DefaultValue( "bit1" )
          , Category( "カスタムプロパティ" )
          , Description( "Bit1に表示する文字列" )
        ]
        public string TextBit1
        {
            get { return this.chk1.Text; }
            set { this.chk1.Text = value; }
        }

        [
            Category( "カスタムプロパティ" )
            , Browsable( true )
            , Description( "Bit2に表示する文字列" )
            , DefaultValue( "bit2" )
        ]
        public string TextBit2
        {
            get { return this.chk2.Text; }
            set { this.chk2.Text = value; }
        }

        [
            Category( "カスタムプロパティ" )
            , DefaultValue( "bit3" )
            , Browsable( true )
            , Description( "Bit3に表示する文字列" )
        ]
        public string TextBit3
        {
            get { return this.chk3.Text; }
            set { this.chk3.Text = value; }
        }

        [
            DefaultValue( "bit4" )
            , Category( "カスタムプロパティ" )
            , Browsable( true )
            , Description( "Bit4に表示する文字列" )
        ]
        public string TextBit4
        {
            get { return this.chk4.Text; }
            set { this.chk4.Text = value; }
        }

        [
            Browsable( true )
            , Category( "カスタムプロパティ" )
            , DefaultValue( "bit5" )
            , Description( "Bit5に表示する文字列" )
        ]
        public string TextBit5
        {
            get { return this.chk5.Text; }
            set { this.chk5.Text = value; }
        }

        [
            Category( "カスタムプロパティ" )
            , DefaultValue( "bit6" )
            , Browsable( true )
            , Description( "Bit6に表示する文字列" )
        ]
        public string TextBit6
        {
            get { return this.chk6.Text; }
            set { this.chk6.Text = value; }
        }

        [
            Browsable( true )
            , Category( "カスタムプロパティ" )
            , Description( "Bit7に表示する文字列" )
            , DefaultValue( "bit7" )
        ]
        public string TextBit7
        {
            get { return this.chk7.Text; }
            set { this.chk7.Text = value; }
        }

        [
            Category( "カスタムプロパティ" )
            , Browsable( true )
            , Description( "ボタンのサイズを自動にする" )
            , DefaultValue( false )
        ]
        public bool bitAutoSize
        {
            get { return chk0.AutoSize; }
            set
            {
                // One value is applied to all eight buttons, which is why the getter can read chk0
                // alone.
                CheckBox[] chks = new CheckBox[]
                    {
                        this.chk0, this.chk1, this.chk2, this.chk3, this.chk4, this.chk5, this.chk6, this.chk7
                    };

                foreach (CheckBox chk in chks)
                {
                    chk.AutoSize = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// コントロールのサイズを変更.
        /// </summary>
        private void UpdateControlSize()
        {
            // chk0 is the rightmost docked button, so its right edge is the width in use: with
            // eight 34-pixel buttons, 238 + 34 = 272.
            this.Width = this.chk0.Location.X + this.chk0.Width;
            this.Height = this.chk0.Location.Y + this.chk0.Height;
        }

        /// <summary>
        /// BitNumが変更された.
        /// </summary>
        private void BitNumChanged()
        {
            CheckBox[] chks = new CheckBox[]
                    {
                        this.chk0, this.chk1, this.chk2, this.chk3, this.chk4, this.chk5, this.chk6, this.chk7
                    };
            // Runs from bit 7 down to bit 0 so that each BringToFront leaves lower bits in front
            // of higher ones, with chk0 frontmost. With left docking this keeps bit 7 on the left
            // and bit 0 on the right.
            for (int i = chks.Length - 1; i >= 0; i--)
            {
                if (i >= this._bitNum)
                {
                    // Unchecking raises CheckedChanged, so a hidden bit is also cleared from
                    // _value and from the BitArray.
                    if (chks[i].Checked)
                    {
                        chks[i].Checked = false;
                    }
                    chks[i].Visible = false;
                }
                else
                {
                    chks[i].Visible = true;
                    chks[i].BringToFront();
                }
            }
        }

        /// <summary>
        /// コントロールの可視値が変更された.
        /// </summary>
        private void BitVisibleChanged()
        {
            UpdateControlSize();
        }

        /// <summary>
        /// Current byte value; it is written only by BitArrayToTen as individual buttons toggle.
        /// </summary>
        private byte _value;
        /// <summary>
        /// CheckedChanged.
        /// </summary>
        private void chk_CheckedChanged( object sender, EventArgs e )
        {
            CheckBox[] chks = new CheckBox[]
                    {
                        this.chk0, this.chk1, this.chk2, this.chk3, this.chk4, this.chk5, this.chk6, this.chk7
                    };
            // Finds the sending button by comparing its name against the chk0..chk7 list; its
            // position in the array is the bit number.
            int chkNum = 0;
            foreach (var chk in chks)
            {
                if (chk.Name == (sender as CheckBox).Name)
                {
                    break;
                }
                chkNum++;
            }

            // Records the bit before the sum is adjusted, because BitArrayToTen reads that same
            // bit to decide whether to add or subtract.
            this.bitArray.Set(chkNum, chks[chkNum].Checked);

            this.BitArrayToTen(chkNum, bitArray);
        }

        private void TenToBit(byte value)
        {
            // A local BitArray is used here; the field bitArray is updated later, one bit at a
            // time, by the CheckedChanged handler.
            BitArray bitArray = new BitArray( BitConverter.GetBytes( (short)value ));

            BitArrayToCheckBox(bitArray);
        }

        private void BitArrayToCheckBox(BitArray bitArray)
        {
            CheckBox[] chks = new CheckBox[]
                    {
                        this.chk0, this.chk1, this.chk2, this.chk3, this.chk4, this.chk5, this.chk6, this.chk7
                    };
            for (int i = 0; i < chks.Length; i++)
            {
                // Setting Checked to its current value raises no event, so only bits that differ
                // reach chk_CheckedChanged.
                chks[i].Checked = bitArray.Get(i);
            }

        }

        /// <summary>
        /// Per-bit mirror of the buttons, indexed from bit 0; it is created in the constructor with
        /// 16 entries and changed only in chk_CheckedChanged.
        /// </summary>
        BitArray bitArray;

        private void BitArrayToTen(int i, BitArray bit)
        {
            // Adds or subtracts the weight 2^i: setting bit 3 adds 8 and clearing it subtracts 8.
            // This relies on each call matching a real toggle of that bit.
            if (bit.Get(i))
            {
                this._value = (byte)(this._value + Math.Pow(2, i));
            }
            else
            {
                this._value = (byte)(this._value - Math.Pow(2, i));
            }
            
        }

        #region event handler

        private void BitCheckBox_SizeChanged(object sender, EventArgs e)
        {
            // With auto-size on, the width is forced back to BitNum times chk0's width, so a
            // manual resize does not stick.
            if (this.chk0.AutoSize)
            {
                this.Width = this.chk0.Width * this.BitNum;
            }
            else
            {
                // The division is integer division before the conversion, so the remainder is
                // dropped: width 205 with 8 bits gives BitWidth 25, and BitWidth then sets the
                // width to 200.
                double tmp = this.Width / this.BitNum;
                this.BitWidth = (int)tmp;
            }
        }

        #endregion


        private void chk_SizeChanged( object sender, EventArgs e )
        {
            // Uses the width of whichever button changed, treating it as the width of every
            // button.
            this.Width = ( sender as CheckBox ).Width * this.BitNum;
        }
    }
}
