/*
 * Defines the windowless part tree: each part holds a rectangle on a host control, and each part
 * joins its parent panel's child list from the base constructor. Repaints flow down from
 * RootPanelCtrl.Display, which wraps the device context, clips it and calls Draw. Each PanelCtrl
 * then draws, in registration order, the visible children that meet the clip. Mouse lookup runs
 * the other way, from the last-registered child back, so the part drawn on top is found first.
 * Parts never paint on their own; they ask the host to invalidate their rectangle and wait for the
 * next Display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MixingConsole.Controls.Message;

namespace MixingConsole.Controls.Fader
{
    /// <summary>
    /// フェーダー部品の基底です。ウィンドウを持たず、親コントロールの上の矩形（dispRect）に描画されます。
    /// </summary>
    /// <remarks>
    /// 部品は作られた時に、コンストラクタのpanelの子として登録されます。
    /// </remarks>
    public abstract class FaderCtrl
    {
        /// <summary>
        /// 部品を載せるコントロール
        /// </summary>
        protected IParentOfFaderCtrl parentCtrl;

        /// <summary>
        /// 部品を子に持つパネル（ルートはnull）
        /// </summary>
        protected PanelCtrl panelCtrl;

        /// <summary>
        /// 部品の名前
        /// </summary>
        protected string ctrlName;

        /// <summary>
        /// 表示矩形（親コントロールの座標）
        /// </summary>
        public Rectangle dispRect;

        /// <summary>
        /// 表示するか
        /// </summary>
        private bool pVisible = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">部品を載せるコントロール</param>
        /// <param name="panel">子として登録するパネル（ルートはnull）</param>
        /// <param name="name">部品の名前</param>
        /// <param name="rect">表示矩形</param>
        protected FaderCtrl(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect)
        {
            parentCtrl = parent;
            panelCtrl = panel;
            ctrlName = name;
            dispRect = rect;
            // Registration happens here, before the derived constructor body runs, so a part is
            // already in its panel's list when its own fields are set. A null panel, as for a
            // root, registers nowhere.
            if (panel != null) { panel.AddChild(this); }
        }

        /// <summary>
        /// 表示するか（変えると描き直す）
        /// </summary>
        public bool Visible
        {
            get { return pVisible; }
            set
            {
                // Setting the same value does nothing, so no repaint is requested.
                if (pVisible == value) { return; }
                pVisible = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 表示矩形を変えます。前後の矩形を描き直させます。
        /// </summary>
        /// <param name="rect">新しい表示矩形</param>
        public void ChangeDispRect(Rectangle rect)
        {
            // The old rectangle is invalidated before the move and the new one after it, so the
            // area left behind is repainted as well as the new spot.
            Invalidate();
            dispRect = rect;
            Invalidate();
        }

        /// <summary>
        /// 表示矩形の描き直しを親コントロールに頼みます。
        /// </summary>
        protected void Invalidate()
        {
            // With no host control the request is dropped.
            if (parentCtrl != null) { parentCtrl.Invalidate(dispRect); }
        }

        /// <summary>
        /// 部品を描画します。
        /// </summary>
        /// <param name="g">描画先</param>
        /// <param name="clip">描き直す範囲</param>
        internal abstract void Draw(Graphics g, Rectangle clip);

        /// <summary>
        /// 指定位置にある最も手前の表示中の部品（無ければnull）
        /// </summary>
        internal virtual FaderCtrl HitTest(Point p)
        {
            // A hidden part, or a point outside the rectangle, gives null; a plain part can only
            // return itself.
            return pVisible && dispRect.Contains(p) ? this : null;
        }

        /// <summary>マウスボタンが押された</summary>
        internal virtual void MouseDown(Point p) { }

        /// <summary>マウスが動いた（押したままの部品にだけ届く）</summary>
        internal virtual void MouseMove(Point p) { }

        /// <summary>マウスボタンが離された（押した部品に届く）</summary>
        internal virtual void MouseUp(Point p) { }

        /// <summary>マウスホイールが回された</summary>
        internal virtual void MouseWheel(int delta) { }
    }

    /// <summary>
    /// 子の部品を持つパネルです。子は登録順に描画されます。
    /// </summary>
    public class PanelCtrl : FaderCtrl
    {
        /// <summary>
        /// 子の部品（登録順）
        /// </summary>
        private readonly List<FaderCtrl> pChildren = new List<FaderCtrl>();

        /// <summary>
        /// 次の描画で矩形を背景色で塗ってから子を描くか
        /// </summary>
        private bool pEraseFlag;

        /// <summary>
        /// 左右の端に区切り線を描くか
        /// </summary>
        private bool pNeedRightLeft;

        /// <summary>
        /// 消去に使う背景色
        /// </summary>
        protected Color backColor = Color.FromArgb(64, 64, 64);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">部品を載せるコントロール</param>
        /// <param name="panel">子として登録するパネル（ルートはnull）</param>
        /// <param name="name">部品の名前</param>
        /// <param name="rect">表示矩形</param>
        public PanelCtrl(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect)
            : base(parent, panel, name, rect)
        {
        }

        /// <summary>
        /// 子の部品を登録します（部品のコンストラクタから呼ばれる）。
        /// </summary>
        internal void AddChild(FaderCtrl child)
        {
            // Children are appended, so parts built later are drawn over earlier ones where they
            // overlap.
            pChildren.Add(child);
        }

        /// <summary>
        /// パネルの左右の端に区切り線を描くようにします。
        /// </summary>
        public void NeedRightLeft()
        {
            pNeedRightLeft = true;
        }

        /// <summary>
        /// 次の描画でパネルの矩形を背景色で消してから描くかを設定します。
        /// </summary>
        /// <param name="erase">消すか</param>
        public void SetEraseFlag(bool erase)
        {
            pEraseFlag = erase;
        }

        /// <summary>
        /// パネル全体の描き直しを親コントロールに頼みます。
        /// </summary>
        public void SetInvalidateFlag()
        {
            Invalidate();
        }

        /// <summary>
        /// 消去、子の描画、左右の区切り線の順に描画します。描き直す範囲に掛からない子は描きません。
        /// </summary>
        internal override void Draw(Graphics g, Rectangle clip)
        {
            if (pEraseFlag)
            {
                // The erase happens once: the flag is cleared after painting, so only the next
                // draw wipes the panel to backColor before the children repaint over it.
                using (SolidBrush brush = new SolidBrush(backColor)) { g.FillRectangle(brush, dispRect); }
                pEraseFlag = false;
            }
            foreach (FaderCtrl child in pChildren)
            {
                // A child's Visible is checked here, because panels do not test their own.
                // Children outside the clip are skipped, and those that are drawn still get the
                // full clip.
                if (child.Visible && child.dispRect.IntersectsWith(clip)) { child.Draw(g, clip); }
            }
            if (pNeedRightLeft)
            {
                using (Pen pen = new Pen(Color.FromArgb(110, 110, 110)))
                {
                    // Right and Bottom are one past the last pixel, so the lines use Right - 1 and
                    // Bottom - 1 to stay inside the panel.
                    g.DrawLine(pen, dispRect.Left, dispRect.Top, dispRect.Left, dispRect.Bottom - 1);
                    g.DrawLine(pen, dispRect.Right - 1, dispRect.Top, dispRect.Right - 1, dispRect.Bottom - 1);
                }
            }
        }

        /// <summary>
        /// 後から登録された（手前に描かれる）子から順に探します。
        /// </summary>
        internal override FaderCtrl HitTest(Point p)
        {
            // A hidden panel hides all its children from hit tests, and a point outside the panel
            // is not passed to children, even if a child's rectangle reaches past the panel.
            if (!Visible || !dispRect.Contains(p)) { return null; }
            for (int i = pChildren.Count - 1; i >= 0; i--)
            {
                // Nested panels recurse, so the result is the deepest visible part under the
                // point; a panel never returns itself.
                FaderCtrl hit = pChildren[i].HitTest(p);
                if (hit != null) { return hit; }
            }
            return null;
        }
    }

    /// <summary>
    /// コントロールの部品全体のルートとなるパネルです。Displayで部品全体をデバイスコンテキストに描画します。
    /// </summary>
    public class RootPanelCtrl : PanelCtrl
    {
        /// <summary>
        /// 載せているユーザーコントロールの識別子
        /// </summary>
        protected EUserControlID userControlID;

        /// <summary>
        /// 96kHz動作か
        /// </summary>
        protected bool fs96KHz;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">部品を載せるコントロール</param>
        /// <param name="panel">親パネル（ルートなので通常null）</param>
        /// <param name="name">部品の名前</param>
        /// <param name="rect">表示矩形</param>
        /// <param name="id">ユーザーコントロールの識別子</param>
        public RootPanelCtrl(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect, EUserControlID id)
            : base(parent, panel, name, rect)
        {
            userControlID = id;
        }

        /// <summary>
        /// サンプリング周波数に合わせてGUIを再構成します（基底は値を覚えて描き直させる）。
        /// </summary>
        /// <param name="fs96KHzFlag">96kHz動作か</param>
        public virtual void ChangeConsoleMode(bool fs96KHzFlag)
        {
            // This base version only stores the flag and requests a repaint of the whole root
            // rectangle; an override can rebuild parts for the new rate.
            fs96KHz = fs96KHzFlag;
            SetInvalidateFlag();
        }

        /// <summary>
        /// 部品全体をデバイスコンテキストに描画します。
        /// </summary>
        /// <param name="hdc">描画先のデバイスコンテキスト</param>
        /// <param name="clip">描き直す範囲</param>
        public void Display(IntPtr hdc, Rectangle clip)
        {
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                // Clipping the Graphics keeps children that only partly meet the clip from
                // painting outside it.
                g.SetClip(clip);
                Draw(g, clip);
            }
        }
    }
}
