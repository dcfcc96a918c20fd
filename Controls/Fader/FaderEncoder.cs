/*
 * A host control for one knob above a name label, which forwards the knob's notifications to up to
 * three optional callbacks. EncoderCtrl keeps a position clamped to a range and draws it as a
 * pointer sweeping 270 degrees. A drag sends start on press, a moved notification for each change
 * while moving, and finish on release. One wheel event sends start, at most one move, then finish.
 * Until Setup is called, min and max are both 0, so the position never changes and no moved
 * notification is sent.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MixingConsole.Controls.Message;

namespace MixingConsole.Controls.Fader
{
    /// <summary>
    /// 名前付きのロータリーエンコーダーです。つまみを上下にドラッグするか、ホイールで値を変えます。
    /// </summary>
    public class FaderEncoder : FaderCtrlHost
    {
        /// <summary>
        /// 名前の高さ（ピクセル）
        /// </summary>
        private const int NAME_HEIGHT = 14;

        /// <summary>
        /// つまみ
        /// </summary>
        public EncoderCtrl enc_encoder;

        /// <summary>
        /// 名前
        /// </summary>
        public Label enc_name;

        /// <summary>
        /// 操作のアクション
        /// </summary>
        private Action<EEventCode, int, int> poMovedAction;
        /// <summary>
        /// A null action means that notification is dropped. Each call site checks for null.
        /// </summary>
        private Action<EEventCode> poStartMovingAction;
        private Action<EEventCode> poFinishMovingAction;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FaderEncoder()
        {
            enc_name = new Label();
            enc_name.Dock = DockStyle.Bottom;
            enc_name.Height = NAME_HEIGHT;
            enc_name.TextAlign = ContentAlignment.MiddleCenter;
            enc_name.ForeColor = Color.White;
            enc_name.BackColor = Color.Transparent;
            Controls.Add(enc_name);

            // These rectangles are only defaults. Initialize re-lays them out at once: for 55x55
            // the knob becomes 41x41 at x=(55-41)/2=7.
            rootPanel = new RootPanelCtrl(this, null, "FaderEncoder", new Rectangle(0, 0, 55, 55), EUserControlID.UCI_FaderEncoder);
            // Passing this as parent sends the knob's notifications to the overrides below.
            enc_encoder = new EncoderCtrl(this, rootPanel, "enc_encoder", new Rectangle(0, 0, 41, 41));
            Initialize(55, 55);
        }

        /// <summary>
        /// サイズを決め、つまみを名前の上の正方形に配置します。
        /// </summary>
        /// <param name="width">幅</param>
        /// <param name="height">高さ（名前の14ピクセルを含む）</param>
        public void Initialize(int width, int height)
        {
            Size = new Size(width, height);
            // The knob is the largest square above the name. For 80x50 it gets min(80, 36)=36.
            // Heights below 14 give 0, and Draw then skips it.
            int knob = Math.Max(0, Math.Min(width, height - NAME_HEIGHT));
            rootPanel.ChangeDispRect(new Rectangle(0, 0, width, height));
            // Integer division centres the knob. An odd leftover pixel ends up on the right.
            enc_encoder.ChangeDispRect(new Rectangle((width - knob) / 2, 0, knob, knob));
            Invalidate();
        }

        /// <summary>
        /// 値が動いた時のアクション（イベント、位置、移動量）を設定します。
        /// </summary>
        public void SetMovedEncoderAction(Action<EEventCode, int, int> action)
        {
            // This replaces any earlier action. Passing null turns the notification off.
            poMovedAction = action;
        }

        /// <summary>
        /// 操作を始めた時のアクションを設定します。
        /// </summary>
        public void SetStartMovingEncoderAction(Action<EEventCode> action)
        {
            poStartMovingAction = action;
        }

        /// <summary>
        /// 操作を終えた時のアクションを設定します。
        /// </summary>
        public void SetFinishMovingEncoderAction(Action<EEventCode> action)
        {
            poFinishMovingAction = action;
        }

        /// <summary>
        /// OnStartMovingEncoder
        /// </summary>
        public override void OnStartMovingEncoder(EEventCode evt)
        {
            if (poStartMovingAction != null) { poStartMovingAction(evt); }
        }

        /// <summary>
        /// OnFinishMovingEncoder
        /// </summary>
        public override void OnFinishMovingEncoder(EEventCode evt)
        {
            if (poFinishMovingAction != null) { poFinishMovingAction(evt); }
        }

        /// <summary>
        /// OnMovedEncoder
        /// </summary>
        public override void OnMovedEncoder(EEventCode evt, int pos, int diff)
        {
            // pos is the new clamped position, and diff is the change actually applied after
            // clamping.
            if (poMovedAction != null) { poMovedAction(evt, pos, diff); }
        }
    }

    /// <summary>
    /// エンコーダーのつまみの部品です。最小～最大の位置を持ち、-135°～+135°の指針で描画します。
    /// </summary>
    public class EncoderCtrl : FaderCtrl
    {
        /// <summary>
        /// 1目盛り動かすドラッグ量（ピクセル）
        /// </summary>
        private const int DRAG_STEP = 4;

        /// <summary>
        /// This code goes with every notification, so one callback can tell several knobs apart.
        /// </summary>
        private EEventCode pEventCode;
        private int pMin;
        private int pMax;
        private int pPos;
        /// <summary>
        /// This is true only between a press on an enabled host and the release. It gates moves and
        /// releases.
        /// </summary>
        private bool pDragging;
        /// <summary>
        /// The anchor advances only by whole steps, so leftover pixels carry into the next move.
        /// </summary>
        private int pLastY;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EncoderCtrl(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect)
            : base(parent, panel, name, rect)
        {
        }

        /// <summary>
        /// 通知するイベントと範囲、初期位置を設定します。
        /// </summary>
        /// <param name="evt">通知するイベント</param>
        /// <param name="min">最小位置</param>
        /// <param name="max">最大位置</param>
        /// <param name="init">初期位置（範囲に丸める）</param>
        public void Setup(EEventCode evt, int min, int max, int init)
        {
            pEventCode = evt;
            // Reversed bounds are accepted. Setup(e, 10, 0, 15) gives min 0, max 10 and position
            // 10.
            pMin = Math.Min(min, max);
            pMax = Math.Max(min, max);
            pPos = Math.Max(pMin, Math.Min(pMax, init));
            // Setup repaints but does not notify the parent.
            Invalidate();
        }

        /// <summary>
        /// 位置を動かし、変わった時は描き直して親へ通知します。
        /// </summary>
        private void Move(int diff)
        {
            // Clamped. At position 9 with max 10, diff +3 gives 10, so the reported move is 1.
            int pos = Math.Max(pMin, Math.Min(pMax, pPos + diff));
            // At a limit nothing is redrawn or reported.
            if (pos == pPos) { return; }
            int moved = pos - pPos;
            pPos = pos;
            Invalidate();
            parentCtrl.OnMovedEncoder(pEventCode, pPos, moved);
        }

        /// <summary>
        /// ドラッグを始めます。
        /// </summary>
        internal override void MouseDown(Point p)
        {
            // If the host is disabled, no drag starts, so the later moves and release are ignored
            // too.
            if (!parentCtrl.Enabled) { return; }
            pDragging = true;
            pLastY = p.Y;
            // Capture keeps moves and the release coming to the host even after the cursor leaves
            // it.
            parentCtrl.Capture = true;
            parentCtrl.OnStartMovingEncoder(pEventCode);
        }

        /// <summary>
        /// 上へのドラッグで増やし、下へのドラッグで減らします（4ピクセルで1）。
        /// </summary>
        internal override void MouseMove(Point p)
        {
            if (!pDragging) { return; }
            // Screen Y grows downward, so moving up gives a positive count. Division truncates
            // toward zero: 7 pixels up is 1 step, with 3 pixels left over.
            int steps = (pLastY - p.Y) / DRAG_STEP;
            if (steps == 0) { return; }
            // From anchor 100, a move to 93 gives 1 step and a new anchor of 96. A later move to
            // 92 gives another step.
            pLastY -= steps * DRAG_STEP;
            Move(steps);
        }

        /// <summary>
        /// ドラッグを終えます。
        /// </summary>
        internal override void MouseUp(Point p)
        {
            if (!pDragging) { return; }
            pDragging = false;
            parentCtrl.Capture = false;
            parentCtrl.OnFinishMovingEncoder(pEventCode);
        }

        /// <summary>
        /// ホイール1ノッチで1動かします。
        /// </summary>
        internal override void MouseWheel(int delta)
        {
            // Any nonzero delta moves exactly one step, whatever its size.
            if (!parentCtrl.Enabled || delta == 0) { return; }
            // The single step is bracketed by start and finish, as a drag is, so listeners see the
            // same sequence.
            parentCtrl.OnStartMovingEncoder(pEventCode);
            Move(delta > 0 ? 1 : -1);
            parentCtrl.OnFinishMovingEncoder(pEventCode);
        }

        /// <summary>
        /// つまみの円と、位置を示す指針を描画します。
        /// </summary>
        internal override void Draw(Graphics g, Rectangle clip)
        {
            // This leaves a 3-pixel margin. A rectangle too small for the margin draws nothing.
            Rectangle knob = Rectangle.Inflate(dispRect, -3, -3);
            if (knob.Width <= 0 || knob.Height <= 0) { return; }
            // The previous mode is restored at the end, so later drawing on the same Graphics is
            // not affected.
            SmoothingMode oldMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(90, 90, 90))) { g.FillEllipse(brush, knob); }
            using (Pen ring = new Pen(Color.FromArgb(150, 150, 150), 2)) { g.DrawEllipse(ring, knob); }

            // ratio runs from 0 to 1, for example min 0, max 100 and position 50 give 0.5. An
            // empty range uses 0, which avoids dividing by zero.
            double ratio = pMax > pMin ? (double)(pPos - pMin) / (pMax - pMin) : 0;
            // Ratio 0 gives -135°, down-left; 0.5 gives 0°, straight up; 1 gives +135°,
            // down-right.
            double angle = (-135 + 270 * ratio) * Math.PI / 180;
            float cx = knob.X + knob.Width / 2F;
            float cy = knob.Y + knob.Height / 2F;
            float r = knob.Width / 2F - 3;
            using (Pen pointer = new Pen(Color.FromArgb(0, 200, 210), 3))
            {
                // Sine gives x, and minus cosine gives y because screen Y points down. At 0° the
                // tip is (cx, cy-r), and at 90° it is (cx+r, cy).
                g.DrawLine(pointer, cx, cy, cx + (float)(r * Math.Sin(angle)), cy - (float)(r * Math.Cos(angle)));
            }
            g.SmoothingMode = oldMode;
        }
    }
}
