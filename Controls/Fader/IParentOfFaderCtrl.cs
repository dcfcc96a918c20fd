using System.Drawing;

namespace MixingConsole.Controls.Fader
{
    /// <summary>
    /// フェーダー部品（PanelCtrl、ValueCtrl、MeterCtrlなど）を載せて描画するコントロールです。
    /// </summary>
    /// <remarks>
    /// 部品は自分ではウィンドウを持たず、このコントロールに再描画を頼み、操作を通知します。
    /// </remarks>
    public interface IParentOfFaderCtrl
    {
        /// <summary>描画用GDIオブジェクトを取得</summary>
        Graphics CreateGraphics();

        /// <summary>指定矩形の描画再要求</summary>
        void Invalidate(Rectangle rect);

        /// <summary>全体の描画再要求</summary>
        void Invalidate();

        /// <summary>マウスキャプチャ</summary>
        bool Capture { get; set; }

        /// <summary>有効</summary>
        bool Enabled { get; set; }

        /// <summary>パネルのindex番号を取得</summary>
        int GetFaderStripIndex();

        /// <summary>継承親のパネルを取得</summary>
        RootPanelCtrl GetRootPanel();

        /// <summary>フェーダーの移動開始</summary>
        void OnStartMovingFaderSlider();

        /// <summary>フェーダーの移動終了</summary>
        void OnFinishMovingFaderSlider();

        /// <summary>フェーダーの移動（位置と移動量）</summary>
        void OnMovedFaderSlider(int pos, int diff);

        /// <summary>ボタンの変化（イベント、部品の番号、オン/オフ）</summary>
        void OnButtonChange(EEventCode evt, int index, byte onOff);

        /// <summary>エンコーダーの操作開始</summary>
        void OnStartMovingEncoder(EEventCode evt);

        /// <summary>エンコーダーの操作終了</summary>
        void OnFinishMovingEncoder(EEventCode evt);

        /// <summary>エンコーダーの移動（位置と移動量）</summary>
        void OnMovedEncoder(EEventCode evt, int pos, int diff);
    }
}
