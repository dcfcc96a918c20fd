/*
 * Draws an output meter section for one bus (M1 or M2, chosen by the constructor argument) as a
 * tree of custom panel controls painted on one double-buffered user control. The constructor
 * builds a root panel, then a panel holding eight meter columns and eight name labels. Paint hands
 * the device context to the root panel, which draws its children. SetMasterDspFormat regroups the
 * name labels into mono, stereo-pair or six-channel surround spans, and the root panel's
 * ChangeConsoleMode re-runs it for M2 when the sample-rate mode changes. The fader and encoder
 * callbacks required by IParentOfFaderCtrl are empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Controls.Fader;
using MixingConsole.Controls.Message;

namespace MixingConsole.Controls.Fader
{
    public partial class FaderMasterMeter : UserControl, IParentOfFaderCtrl, ISynchronizeInvoke
    {
        /// <summary>
        /// Meter-source captions indexed by the source byte 0 to 3; index 0 shows blanks.
        /// </summary>
        private static readonly string[] strMeterSource = new string[] { "   ", "PRE", "FDR", "PST" };

        /// <summary>
        /// Scale captions for the level meter; the label loop starts at 1, so the first entry is
        /// never shown.
        /// </summary>
        private static readonly string[] strLbl = new string[]
        {
            "10", " 0", "10", "20", "30", "40", "50", "60"
        };

        private BusMeterRootPanel busMeterRootPanel;
        /// <summary>
        /// Public so the root panel's ChangeConsoleMode and outside callers can reach the
        /// per-channel arrays.
        /// </summary>
        public BusMeterPanel busMeter;

        
        /// <summary>
        /// Last sample-rate mode passed to ChangeConsoleMode; it is stored for both M1 and M2.
        /// </summary>
        public bool fs96KHzFlag;
        /// <summary>
        /// When false, bus names are drawn empty and every format is treated as stereo.
        /// </summary>
        public bool dispNameFlag = true;

        public FaderMasterMeter(int m1m2)
        {
            InitializeComponent();

            // The root panel covers the whole control and is the parent the meter panel attaches
            // to, so it is created first; here m1m2 only becomes part of its name.
            this.busMeterRootPanel = new BusMeterRootPanel(this, null, "FaderMasterMeter[" + m1m2 + "]",
                new Rectangle(0, 0, this.Width, this.Height));

            // m1m2 selects the name prefix, with 0 giving "M1" and 1 giving "M2".
            this.busMeter = new BusMeterPanel(this, this.busMeterRootPanel, "busMeterPanel", new Rectangle(0, 0, 240, this.Height), m1m2);

            // Starts hidden; showing it is left to the owner.
            this.Visible = false;
        }

        /// <summary>
        /// M番号毎の各ch表記変更
        /// </summary>
        /// <param name="channel">0-7</param>
        /// <param name="format">2-chまとめて表示</param>
        public void SetMasterDspFormat(int channel, int format)
        {
            // Format currently stored for this channel: 1 is mono, 2 is a stereo pair, and 6 is
            // surround over channels 0 to 5. It is 0 until a format is first set.
            int orgformat = busMeter.bm_dspFormat[channel];

            bool redrawflag = false;

            int iFirst = channel, iLast = channel;

            int RectL, RectR;

            string[] strMonoNumber = new string[] { "1", "2", "3", "4", "5", "6", "7", "8" };
            string[] strStereoNumber = new string[] { "1/2", "1/2", "3/4", "3/4", "5/6", "5/6", "7/8", "7/8" };
            string[] strSurroundNumber = new string[] { "SURR", "SURR", "SURR", "SURR", "SURR", "SURR", "", "" };
            string[] astrChNames = strMonoNumber;

            // Stereo is forced so that paired labels merge into one wide blank span.
            if (dispNameFlag == false) format = 2; // 表示NGの時はSTEREOで表示

            // On a format change, the old group is first split back into single mono labels at
            // their own cells, so no channel of the old group keeps a stretched label. An old
            // format of 0 or any other value resets only the given channel.
            if (orgformat != format)
            {
                if (orgformat == 1)
                {
                    iFirst = channel;
                    iLast = channel;
                }
                else if (orgformat == 2)
                {
                    // Clearing bit 0 picks the even channel of the pair, so channel 5 gives
                    // channels 4 and 5.
                    iFirst = channel & 0xfe;
                    iLast = iFirst + 1;
                }
                else if (orgformat == 6)
                {
                    iFirst = 0;
                    iLast = 5;
                }

                for (int i = iFirst; i <= iLast; i++)
                {
                    RectL = busMeter.bm_nameRect[i].Left;
                    RectR = busMeter.bm_nameRect[i].Right;
                    busMeter.bm_dspFormat[i] = 1;
                    busMeter.bm_busName[i].ChangeDispRect(new Rectangle(RectL, busMeter.bm_busName[i].dispRect.Top, RectR - RectL, busMeter.bm_busName[i].dispRect.Height));
                    busMeter.bm_busName[i].SetDisplayString("M" + (busMeter.m1m2_idx + 1) + "-" + strMonoNumber[i]);
                    busMeter.bm_busNameSpace[i].ChangeDispRect(new Rectangle(RectR, busMeter.bm_busName[i].dispRect.Top, 2, busMeter.bm_busName[i].dispRect.Height));
                    redrawflag = true;
                }
            }

            // Any format other than 1, 2 or 6 keeps the single channel and the mono names, but
            // that format is still stored.
            if (format == 1)
            {
                iFirst = channel;
                iLast = channel;
                astrChNames = strMonoNumber;
            }
            else if (format == 2)
            {
                iFirst = channel & 0xfe;
                iLast = iFirst + 1;
                astrChNames = strStereoNumber;
            }
            else if (format == 6)
            {
                iFirst = 0;
                iLast = 5;
                astrChNames = strSurroundNumber;
            }

            // Every label in the group gets the same rectangle, from the first cell's left edge to
            // the last cell's right edge. For channel 5 in stereo on M1, this spans cells 4 and 5
            // from X+120 to X+178 (width 58), and both labels read "M1-5/6".
            RectL = busMeter.bm_nameRect[iFirst].Left;
            RectR = busMeter.bm_nameRect[iLast].Right;
            for (int i = iFirst; i <= iLast; i++)
            {
                busMeter.bm_dspFormat[i] = format;
                busMeter.bm_busName[i].ChangeDispRect(new Rectangle(RectL, busMeter.bm_busName[i].dispRect.Top, RectR - RectL, busMeter.bm_busName[i].dispRect.Height));
                if (dispNameFlag) busMeter.bm_busName[i].SetDisplayString("M" + (busMeter.m1m2_idx + 1) + "-" + astrChNames[i]);
                else busMeter.bm_busName[i].SetDisplayString("");
                // The 2-pixel spacer moves to the right edge of the merged span.
                busMeter.bm_busNameSpace[i].ChangeDispRect(new Rectangle(RectR, busMeter.bm_busName[i].dispRect.Top, 2, busMeter.bm_busName[i].dispRect.Height));
                redrawflag = true;
            }

            // The apply loop always runs at least once, so these flags are set on every call.
            if (redrawflag)
            {
                busMeter.SetEraseFlag(true);
                busMeter.SetInvalidateFlag();
            }
        }

        /// <summary>
        /// channel is 0 to 7, and msource must be 0 to 3 because it indexes strMeterSource.
        /// </summary>
        public void SetMasterMeterSource(int channel, byte msource)
        {
            busMeter.bm_busMeter[channel].SetMeterSource(msource);
        }

        public byte GetMasterMeterSource(int channel)
        {
            return busMeter.bm_busMeter[channel].GetMeterSource();
        }

        /**************************************
		 * IParentOfFaderCtrlの継承メソッド
		 **************************************/

        #region IParentOfFaderCtrl Members

        /// <summary>
        /// 描画用GDIオブジェクトを取得
        /// </summary>
        /// <returns></returns>
        Graphics IParentOfFaderCtrl.CreateGraphics()
        {
            // These explicit interface members forward to the control, so panel controls can draw
            // and request repaints through IParentOfFaderCtrl.
            return CreateGraphics();
        }

        /// <summary>
        /// 指定矩形の描画再要求
        /// </summary>
        /// <param name="e"></param>
        void IParentOfFaderCtrl.Invalidate(Rectangle e)
        {
            this.Invalidate(e);
        }

        /// <summary>
        /// 全体の描画再要求
        /// </summary>
        void IParentOfFaderCtrl.Invalidate()
        {
            this.Invalidate();
        }

        /// <summary>
        /// マウスキャプチャ
        /// </summary>
        bool IParentOfFaderCtrl.Capture
        {
            get { return this.Capture; }
            set { this.Capture = value; }
        }

        /// <summary>
        /// 有効
        /// </summary>
        bool IParentOfFaderCtrl.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #endregion

        /**************************************
 		 * Control必須メソッド
 		 **************************************/

        #region Control必須メソッド

        /// <summary>
        /// パネルのindex番号を取得
        /// </summary>
        public int GetFaderStripIndex()
        {
            // This control has a single strip, so the index is always 0.
            return (0);
        }

        /// <summary>
        /// 継承親のパネルを取得
        /// </summary>
        public RootPanelCtrl GetRootPanel()
        {
            return this.busMeterRootPanel;
        }

        /// <summary>
        /// OnStartMovingFaderSlider
        /// </summary>
        public virtual void OnStartMovingFaderSlider() { }

        /// <summary>
        /// OnFinishMovingFaderSlider
        /// </summary>
        public virtual void OnFinishMovingFaderSlider() { }

        /// <summary>
        /// OnMovedFaderSlider
        /// </summary>
        public virtual void OnMovedFaderSlider(int pos, int diff) { }

        /// <summary>
        /// OnButtonChange
        /// </summary>
        public virtual void OnButtonChange(EEventCode evt, int index, byte onOff) { }

        /// <summary>
        /// OnStartMovingEncoder
        /// </summary>
        public virtual void OnStartMovingEncoder(EEventCode evt) { }

        /// <summary>
        /// OnFinishMovingEncoder
        /// </summary>
        public virtual void OnFinishMovingEncoder(EEventCode evt) { }

        /// <summary>
        /// OnMovedEncoder
        /// </summary>
        public virtual void OnMovedEncoder(EEventCode evt, int pos, int diff) { }

        #endregion


        private void FaderMasterMeter_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // While the HDC is held, the Graphics object must not be used for drawing, and
            // ReleaseHdc must follow.
            IntPtr hdc = g.GetHdc();

            if (busMeterRootPanel != null)
            {
                // All drawing is delegated: the root panel draws into the raw device context,
                // limited to the clip rectangle.
                busMeterRootPanel.Display(hdc, e.ClipRectangle);
            }

            g.ReleaseHdc();
        }


        /**************************************
         * コントロール
         **************************************/

        #region コントロール


        /// <summary>
        /// M1/M2アウトプット部
        /// </summary>
        public class BusMeterRootPanel : RootPanelCtrl
        {
            // コンストラクタ
            public BusMeterRootPanel(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect)
                : base(parent, panel, name, rect, EUserControlID.UCI_FaderMasterMeter)
            {
            }

            /// <summary>
            /// FsにあわせてGUIを再構成する.
            /// </summary>
            /// <param name="fs96KHzFlag"></param>
            public override void ChangeConsoleMode(bool fs96KHzFlag)
            {
                // 親よびだし
                base.ChangeConsoleMode(fs96KHzFlag);

                // parentCtrl is expected to be a FaderMasterMeter; for any other parent, only the
                // base handling runs.
                var meter = parentCtrl as FaderMasterMeter;

                if (meter != null)
                {
                    meter.fs96KHzFlag = fs96KHzFlag;
                    // Only M2 (index 1) is regrouped. At 96 kHz its names are blanked and its
                    // meter-source displays hidden; otherwise the names return and all eight
                    // channels are paired as stereo.
                    if (meter.busMeter.m1m2_idx == 1)
                    { // M2
                        meter.dispNameFlag = fs96KHzFlag ? false : true;
                        for (int i = 0; i < 8; i++)
                        {
                            // Calling this for every channel handles each pair twice; the second
                            // call finds the format unchanged and reapplies the same span.
                            meter.SetMasterDspFormat(i, 2);
                            meter.busMeter.bm_busMeter[i].bm_meterSource.Visible = fs96KHzFlag ? false : true;
                        }

                        SetEraseFlag(true);
                        SetInvalidateFlag();

                    }
                }


            }

        }

        /// <summary>
        /// M1/M2側のメータ部
        /// </summary>
        public class BusMeter : PanelCtrl
        {
            // 子ControlのIndex参照用
            public ValueCtrl bm_meterSource;
            public ValueCtrl_EX bm_label_C;
            public GrMeterCtrl bm_compMeter;
            public ValueCtrl_EX bm_label_G;
            public GrMeterCtrl bm_GEMeter;
            public MeterCtrl bm_meter;

            /// <summary>
            /// Passed to the main meter at construction; nothing in this class assigns it, so false
            /// is passed.
            /// </summary>
            protected bool bm_haFlag;
            public byte bm_meterSourceByte;

            // コンストラクタ
            public BusMeter(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect)
                : base(parent, panel, name, rect)
            {
                // Metersourceのエリア
                bm_meterSource = new ValueCtrl(parent,
                    this,
                    "bm_meterSource",
                    new Rectangle(rect.X + 10, 2,
                                    17, 12),
                    EStyleCode.SC_IconCyan_ON,
                    EStyleCode.SC_IconCyan_ON,
                    "");

                // The layout stacks down from the source box: source at y 2–14, C label 15–27,
                // comp meter 27–49, G label 50–62, GE meter 62–84. This column sits to the right
                // of the main meter, which runs from y 12 to 84 at rect.X + 2.
                bm_label_C = new ValueCtrl_EX(parent,
                    this,
                    "bm_label_C",
                    new Rectangle(rect.X + 10 + 4, bm_meterSource.dispRect.Bottom + 1,
                                    7, 12),
                    EStyleCode.SC_StaticWhite,
                    EStyleCode.SC_StaticBlack,
                    "C");

                bm_compMeter = new GrMeterCtrl(parent,
                    this,
                    "bm_compMeter",
                    new Rectangle(rect.X + 10 + 4, bm_label_C.dispRect.Bottom,
                                    6,
                                    22));

                bm_label_C.pExCtrl = bm_compMeter;



                bm_label_G = new ValueCtrl_EX(parent,
                    this,
                    "bm_label_G",
                    new Rectangle(rect.X + 10 + 4, bm_compMeter.dispRect.Bottom + 1,
                                    7, 12),
                    EStyleCode.SC_StaticWhite,
                    EStyleCode.SC_StaticBlack,
                    "G");

                bm_GEMeter = new GrMeterCtrl(parent,
                    this,
                    "bm_GEMeter",
                    new Rectangle(rect.X + 10 + 4, bm_label_G.dispRect.Bottom,
                                    6,
                                    22));

                bm_label_G.pExCtrl = bm_GEMeter;

                // Meterは上下12pixel空ける必要がある。（コンプレッサ量/ゲート量の表示域を表示するため)
                bm_meter = new MeterCtrl(parent,
                    this,
                    "bm_meter",
                    new Rectangle(rect.X + 2, 12,
                                    5, 72),
                    false,
                    bm_haFlag);
            }

            /// <summary>
            /// bm_sourceByte現在値更新
            /// </summary>
            /// <param name="msource">0-3</param>
            public void SetMeterSource(byte msource)
            {
                // Compares before writing, so the caption is rebuilt only on change; because the
                // byte starts at 0, selecting source 0 first leaves the caption as its initial
                // empty string.
                if (bm_meterSourceByte != msource)
                {
                    bm_meterSourceByte = msource;
                    bm_meterSource.SetDisplayString(strMeterSource[msource]);
                }
            }

            public byte GetMeterSource()
            {
                return bm_meterSourceByte;
            }

        }

        /// <summary>
        /// M1/M2側のMeterやNAMEの配置をおこなっているPanel
        /// </summary>
        public class BusMeterPanel : PanelCtrl
        {
            /// <summary>
            /// Channel count per bus, which sizes every per-channel array below.
            /// </summary>
            public const int const_bus_num = 8;         // 最大パン数
            public int m1m2_idx;

            // 子ControlのIndex参照用
            public ValueCtrl[] bm_label = new ValueCtrl[const_bus_num];

            /// <summary>
            /// Per-channel display format that SetMasterDspFormat reads back as the previous
            /// format; it starts at 0.
            /// </summary>
            public int[] bm_dspFormat = new int[const_bus_num];
            public ValueCtrl[] bm_busName = new ValueCtrl[const_bus_num];
            public ValueCtrl[] bm_busNameSpace = new ValueCtrl[const_bus_num];
            /// <summary>
            /// Each channel's own name cell, kept unchanged so merged labels can be split back into
            /// it.
            /// </summary>
            public Rectangle[] bm_nameRect = new Rectangle[const_bus_num];

            public BusMeter[] bm_busMeter = new BusMeter[const_bus_num];

            
            // コンストラクタ
            public BusMeterPanel(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect,int m1m2)
                : base(parent, panel, name, rect)
            {
                m1m2_idx = m1m2;

                this.NeedRightLeft();


                // M1のラベル
                for (int i = 1; i < bm_label.Length; i++)
                {
                    // Scale labels step down 10 pixels, from y 16 for entry 1 to y 76 for entry 7.
                    bm_label[i] = new ValueCtrl(parent,
                       this,
                       "lbl[" + i + "]",
                       new Rectangle(rect.X + 2, 6 + 10 * i,
                                       12, 12),
                       EStyleCode.SC_MeterLabelGray,
                       EStyleCode.SC_MeterLabelGray,
                       strLbl[i]);
                }

                // Meter columns start 14 pixels in, after the 12-pixel-wide scale labels at rect.X
                // + 2.
                int StartX = rect.X + 12 + 2;

                // Name cells are 28 pixels wide on a 30-pixel pitch (i * 60 / 2), leaving 2 pixels
                // for each spacer label. They occupy the bottom 27 pixels, which the meter columns
                // (height rect.Height - 27) leave free: with height 115, the meters span 0 to 88
                // and the names start at 88.
                for (int i = 0; i < const_bus_num; i++)
                {
                    // Name表示部
                    bm_nameRect[i] = new Rectangle(rect.X + i * 60 / 2, rect.Bottom - 27,
                                    28, 25);

                    bm_busName[i] = new ValueCtrl(parent,
                        this,
                        "busName",
                        bm_nameRect[i],
                        EStyleCode.SC_FaderNameA_ON,
                        EStyleCode.SC_FaderNameA_ON,
                        "M" + (m1m2_idx + 1) + "-" + (i + 1)); ;
                    bm_busName[i].FontSize = 12;

                    bm_busNameSpace[i] = new ValueCtrl(parent,
                        this,
                        "busName",
                        new Rectangle(bm_nameRect[i].Right, bm_nameRect[i].Top, 2, bm_nameRect[i].Height),
                        EStyleCode.SC_StaticWhite,
                        EStyleCode.SC_StaticWhite,
                        "");

                    // 各出力Meter部　28ピクセル
                    bm_busMeter[i] = new BusMeter(parent,
                        this,
                        "basMeter",
                        new Rectangle(StartX, 0,
                                28, rect.Height - 27));

                    // Columns are 28 pixels apart, so the eighth ends at rect.X + 14 + 224 =
                    // rect.X + 238, inside the 240-wide panel.
                    StartX += 28;

                }
            }
        }
        #endregion
    }
}
