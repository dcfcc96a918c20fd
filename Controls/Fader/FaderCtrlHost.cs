/*
 * Paints a tree of fader parts through a raw device context and routes mouse input to them. A
 * left-button press records the part under the cursor. Later moves and the left release go to that
 * same part, wherever the cursor is. Wheel input goes to whichever part is under the cursor at
 * that moment. rootPanel is not assigned here, so until a subclass sets it, painting and part
 * input do nothing. The virtual notification methods are empty hooks that subclasses override to
 * react to part events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MixingConsole.Controls.Fader
{
    /// <summary>
    /// フェーダー部品を載せるユーザーコントロールの基底です。部品全体をRootPanelCtrl.Displayで描画し、マウス操作を部品へ渡します。
    /// </summary>
    public class FaderCtrlHost : UserControl, IParentOfFaderCtrl
    {
        /// <summary>
        /// 部品全体のルート
        /// </summary>
        protected RootPanelCtrl rootPanel;

        /// <summary>
        /// マウスボタンを押した部品（離すまでマウス操作を渡す）
        /// </summary>
        private FaderCtrl pPressedCtrl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FaderCtrlHost()
        {
            // With double buffering, e.Graphics draws off-screen, so the frame drawn through the
            // device context appears at once instead of flickering.
            DoubleBuffered = true;
            BackColor = Color.FromArgb(48, 48, 48);
        }

        #region 描画とマウス

        /// <summary>
        /// 部品全体をデバイスコンテキスト経由で描画します。
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Subclasses assign rootPanel. Before that, only the base painting runs.
            if (rootPanel == null) { return; }
            // The Graphics object must not be used between GetHdc and ReleaseHdc.
            IntPtr hdc = e.Graphics.GetHdc();
            // If Display throws, the finally still releases the handle, so e.Graphics stays usable
            // for disposal and later painting.
            try
            {
                rootPanel.Display(hdc, e.ClipRectangle);
            }
            finally
            {
                e.Graphics.ReleaseHdc(hdc);
            }
        }

        /// <summary>
        /// 押された位置の部品にマウス操作を渡します。
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Right and middle presses are ignored and leave any earlier pressed part unchanged.
            if (rootPanel == null || e.Button != MouseButtons.Left) { return; }
            // HitTest can give null. Storing that null clears the previous press, so later moves
            // reach no part.
            pPressedCtrl = rootPanel.HitTest(e.Location);
            if (pPressedCtrl != null) { pPressedCtrl.MouseDown(e.Location); }
        }

        /// <summary>
        /// 押したままの部品にマウスの移動を渡します。
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Moves are sent only while a part is pressed, not while merely hovering.
            if (pPressedCtrl != null) { pPressedCtrl.MouseMove(e.Location); }
        }

        /// <summary>
        /// 押した部品にボタンを離したことを渡します。
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing another button does not end a left-button press.
            if (pPressedCtrl != null && e.Button == MouseButtons.Left)
            {
                // The field is cleared before the call, so a move or release raised during
                // ctrl.MouseUp is not routed back to it. An exception there also still ends the
                // press.
                FaderCtrl ctrl = pPressedCtrl;
                pPressedCtrl = null;
                ctrl.MouseUp(e.Location);
            }
        }

        /// <summary>
        /// マウスの下の部品にホイールの回転を渡します。
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // The target is chosen by position, not by the pressed part, so the wheel works
            // without any press.
            FaderCtrl ctrl = rootPanel == null ? null : rootPanel.HitTest(e.Location);
            if (ctrl != null) { ctrl.MouseWheel(e.Delta); }
        }

        #endregion

        #region Control必須メソッド

        /// <summary>
        /// パネルのindex番号を取得
        /// </summary>
        public virtual int GetFaderStripIndex()
        {
            // Hosts that do not override this report index 0.
            return 0;
        }

        /// <summary>
        /// 継承親のパネルを取得
        /// </summary>
        public RootPanelCtrl GetRootPanel()
        {
            return rootPanel;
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
    }
}
