using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MixingConsole.Controls{
	/// <summary>
	/// 拡張表示機能を持ったLabelです。
	/// </summary>
	/// <remarks>
	/// 描画はExCheckBoxと共通のExRendererで行い、拡張表示の設定はUseExtraStylesプロパティがtrueである時に有効になります。
	/// </remarks>
	public class ExLabel : Label {

		// 拡張レンダラ
		private ExRenderer m_renderer = new ExRenderer();//CheckBoxとLabelは共通レンダラを使う
		/// <summary>
		/// On by default, so a new label draws through the renderer.
		/// </summary>
		private bool m_useExtraStyles = true;
		/// <summary>
		/// Kept here and passed to the renderer on every transfer.
		/// </summary>
		private TextImageRelation m_textImageRelation = TextImageRelation.Overlay;

		/// <summary>
		/// 拡張表示機能を持ったLabelを初期化します。
		/// </summary>
		public ExLabel() {
			// Layout depends on the whole size, so any resize repaints it all. Double buffering
			// avoids flicker from the background being drawn over the control.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>
		/// このコントロールの描画に影響する値をレンダラに反映させます。
		/// </summary>
		protected void TransferToRender() {
			m_renderer.SetSize(this.Size);
			m_renderer.SetPadding(this.Padding);
			m_renderer.SetBackColor(this.BackColor);
			m_renderer.SetForeColor(this.ForeColor);
			m_renderer.SetFont(this.Font);
			m_renderer.SetAutoEllipsis(AutoEllipsis);
			m_renderer.SetText(this.Text);
			m_renderer.SetTextAlign(this.TextAlign);
			m_renderer.SetTextImageRelation(m_textImageRelation);
			m_renderer.SetImage(this.Image);
			m_renderer.SetImageAlign(this.ImageAlign);
			m_renderer.SetImageList(this.ImageList);
			m_renderer.SetImageIndex(this.ImageIndex);
			m_renderer.SetImageKey(this.ImageKey);
			m_renderer.SetBackgroundImage(this.BackgroundImage);
			m_renderer.SetBackgroundImageLayout(this.BackgroundImageLayout);
			// A label draws no check mark.
			m_renderer.SetCheckStyle(CheckStyle.None);
		}

		/// <summary>
		/// テキストとイメージの位置関係を取得または設定します。
		/// </summary>
		[Category("表示")]
		[DefaultValue(TextImageRelation.Overlay)]
		[Description("(拡張表示) テキストとイメージの位置関係です。")]
		[Browsable(true)]
		public TextImageRelation TextImageRelation {
			get { return m_textImageRelation; }
			// Only a real change redoes layout and repaint.
			set { if(m_textImageRelation != value) { m_textImageRelation = value; RefreshLayout(); RefreshPaint(); } }
		}

		#region 拡張表示プロパティ

		/// <summary>
		/// 拡張表示機能の使用有無を取得または設定します。
		/// </summary>
		[Browsable(true)]
		[Category("表示")]
		[DefaultValue(true)]
		[Description("拡張表示機能の使用有無です。")]
		public bool UseExtraStyles {
			get { return m_useExtraStyles; }
			set {
				if(m_useExtraStyles != value) {
					// Turning the styles off clears Region in RefreshRegion, giving back the plain
					// rectangle.
					m_useExtraStyles = value;
					RefreshLayout();
					RefreshRegion();
					RefreshPaint();
				}
			}
		}

		/// <summary>
		/// テキストにアンチエイリアスを施すかどうかを指定する値を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) テキスト描画におけるアンチエイリアスの使用有無です。")]
		[Browsable(true)]
		public bool TextAntiAlias {
			get { return m_renderer.GetTextAntiAlias(); }
			// The renderer's setter returns whether a refresh is needed. When it returns false,
			// nothing is redrawn.
			set { if(m_renderer.SetTextAntiAlias(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// テキストの向きを指定する値を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) テキストを描画する方向です。")]
		[Browsable(true)]
		public Orientation TextOrientation {
			get { return m_renderer.GetTextOrientation(); }
			// Orientation changes the text's extent, so the preferred size is asked for again.
			set { if(m_renderer.SetTextOrientation(value)) { RefreshLayout(); RefreshPaint(); } }
		}

		/// <summary>
		/// テキストの明るい部分の色を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) テキストの明るい側を縁取る色です。")]
		[Browsable(true)]
		public Color TextUpperColor {
			get { return m_renderer.GetTextUpperColor(); }
			set { if(m_renderer.SetTextUpperColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// テキストの暗い部分の色を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) テキストの暗い側を縁取る色です。")]
		[Browsable(true)]
		public Color TextLowerColor {
			get { return m_renderer.GetTextLowerColor(); }
			set { if(m_renderer.SetTextLowerColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// テキストの影の色を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) テキストから投影される影の色です。")]
		[Browsable(true)]
		public Color TextShadowColor {
			get { return m_renderer.GetTextShadowColor(); }
			set { if(m_renderer.SetTextShadowColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// テキストの影のオフセットを取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) テキストから投影される影の位置です。")]
		[Browsable(true)]
		public Point TextShadowOffset {
			get { return m_renderer.GetTextShadowOffset(); }
			set { if(m_renderer.SetTextShadowOffset(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// コントロールの形状に適用する枠線の形状を指定する BorderRegionMode 値を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールの境界線の形状を決定する値です。")]
		[Browsable(true)]
		public BorderRegionMode BorderRegionMode {
			get { return m_renderer.GetBorderRegionMode(); }
			// The border shape sets the control's Region, so the region is rebuilt.
			set { if(m_renderer.SetBorderRegionMode(value)) { RefreshRegion(); RefreshPaint(); } }
		}

		/// <summary>
		/// 境界線の幅をどのようにして決定するかを指定する BorderWidthMode 値を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールの境界線の幅を決定する値です。")]
		[Browsable(true)]
		public BorderWidthMode BorderWidthMode {
			get { return m_renderer.GetBorderWidthMode(); }
			// Border width takes part in the preferred size, so layout is redone.
			set { if(m_renderer.SetBorderWidthMode(value)) { RefreshLayout(); RefreshPaint(); } }
		}

		/// <summary>
		/// 境界線の色をどのようにして決定するかを指定する BorderColorMode 値を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールの境界線の色を決定する値です。")]
		[Browsable(true)]
		public BorderColorMode BorderColorMode {
			get { return m_renderer.GetBorderColorMode(); }
			set { if(m_renderer.SetBorderColorMode(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// 境界線の色を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールの境界線の色です。\nBorderColorModeプロパティがUserの場合に有効です。")]
		[Browsable(true)]
		public Color BorderColor {
			get { return m_renderer.GetBorderColor(); }
			set { if(m_renderer.SetBorderColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// 枠線を特別に描画しない場所を指定する ContentAlignment 値を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールの境界線を特別に描画しない方向です。")]
		[Browsable(true)]
		public ContentAlignment BorderBreakAlignment {
			get { return m_renderer.GetBorderBreakAlignment(); }
			set { if(m_renderer.SetBorderBreakAlignment(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの方向を指定する Orientation 値を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールのグラデーション背景を描画する方向です。")]
		[Browsable(true)]
		public Orientation GradientOrientation {
			get { return m_renderer.GetGradientOrientation(); }
			set { if(m_renderer.SetGradientOrientation(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの開始色を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールのグラデーション背景のスタート描画色です。")]
		[Browsable(true)]
		public Color GradientStartColor {
			get { return m_renderer.GetGradientStartColor(); }
			set { if(m_renderer.SetGradientStartColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの中間色を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールのグラデーション背景のミドル描画色です。")]
		[Browsable(true)]
		public Color GradientMiddleColor {
			get { return m_renderer.GetGradientMiddleColor(); }
			set { if(m_renderer.SetGradientMiddleColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの終了色を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールのグラデーション背景のエンド描画色です。")]
		[Browsable(true)]
		public Color GradientEndColor {
			get { return m_renderer.GetGradientEndColor(); }
			set { if(m_renderer.SetGradientEndColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの開始位置（0.0～1.0）を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールのグラデーション背景の描画開始位置です。")]
		[Browsable(true)]
		public float GradientStartPosition {
			get { return m_renderer.GetGradientStartPosition(); }
			set { if(m_renderer.SetGradientStartPosition(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの中間色の位置（0.0～1.0）を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールのグラデーション背景の描画中央位置です。")]
		[Browsable(true)]
		public float GradientMiddlePosition {
			get { return m_renderer.GetGradientMiddlePosition(); }
			set { if(m_renderer.SetGradientMiddlePosition(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの終了位置（0.0～1.0）を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールのグラデーション背景の描画終了位置です。")]
		[Browsable(true)]
		public float GradientEndPosition {
			get { return m_renderer.GetGradientEndPosition(); }
			set { if(m_renderer.SetGradientEndPosition(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// コントロールの背景に描画する付加画像を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールの背景に描画する付加画像です。")]
		[Browsable(true)]
		public Image OptionalImage {
			get { return m_renderer.GetOptionalImage(); }
			set { if(m_renderer.SetOptionalImage(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// コントロールの背景に描画する付加画像の表示位置を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールの背景に描画する付加画像の位置です。")]
		[Browsable(true)]
		public ContentAlignment OptionalImageAlign {
			get { return m_renderer.GetOptionalImageAlign(); }
			set { if(m_renderer.SetOptionalImageAlign(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// コントロールの背景に描画する付加画像の位置を微調整する値を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) コントロールの背景に描画する付加画像の位置を調整する値です。")]
		[Browsable(true)]
		public Point OptionalImageOffset {
			get { return m_renderer.GetOptionalImageOffset(); }
			set { if(m_renderer.SetOptionalImageOffset(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの中心位置（0.0～1.0）を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) (非推奨) グラデーションの中心を指定する 0 ～ 1 の値。")]
		[Browsable(true)]
		public float BlendFocus {
			get { return m_renderer.GetBlendFocus(); }
			set { if(m_renderer.SetBlendFocus(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの中心位置での EndColor の混合比（0.0～1.0）を取得または設定します。
		/// </summary>
		[Category("表示")]
		[Description("(拡張表示) (非推奨) グラデーションの中心位置での EndColor の混合比です。")]
		[Browsable(true)]
		public float BlendScale {
			get { return m_renderer.GetBlendScale(); }
			set { if(m_renderer.SetBlendScale(value)) { RefreshPaint(); } }
		}

		#endregion

		#region 再計算と描画

		/// <summary>
		/// このコントロールに必要なサイズを取得します。
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize) {
			// With the styles off, sizing is left to Label. With them on, proposedSize is not
			// used.
			if(m_useExtraStyles) {
				// The renderer measures only what was last copied to it, so current values go in
				// first.
				TransferToRender();
				// CreateGraphics makes the window handle if it does not exist yet.
				using(Graphics graph = CreateGraphics()) {
					return m_renderer.GetPreferredSize(graph);
				}
			}
			return base.GetPreferredSize(proposedSize);
		}

		/// <summary>
		/// 配置をやり直させます。
		/// </summary>
		protected void RefreshLayout() {
			// Toggling AutoSize makes the layout engine ask GetPreferredSize again.
			if(m_useExtraStyles && this.AutoSize) { AutoSize = false; AutoSize = true; }
		}

		/// <summary>
		/// 形状を再計算させます。
		/// </summary>
		protected void RefreshRegion() {
			// The region is taken from current values, so they are copied before it is built.
			if(m_useExtraStyles) { TransferToRender(); Region = m_renderer.CreateRegion(); } else { Region = null; }
		}

		/// <summary>
		/// 表示を再描画させます。
		/// </summary>
		protected void RefreshPaint() {
			// Only invalidates, so several property changes end in one paint.
			Invalidate();
		}

		/// <summary>
		/// コントロールの描画時に行う処理です。
		/// </summary>
		/// <param name="pevent">イベントデータです。</param>
		protected override void OnPaint(PaintEventArgs pevent) {
			if(m_useExtraStyles) {
				// Inherited values such as Text change without telling the renderer, so they are
				// copied on every paint.
				TransferToRender();
				// Background first, so the foreground is drawn over it.
				m_renderer.PaintBackground(pevent.Graphics, Enabled, false);
				m_renderer.PaintForeground(pevent.Graphics, Enabled, false);
			}
			else { base.OnPaint(pevent); }
		}

		/// <summary>
		/// クライアント領域のサイズが変更された際に行う処理です。
		/// </summary>
		protected override void OnResize(EventArgs e) {
			// The region is rebuilt before the base call, so Resize handlers already see the new
			// shape.
			RefreshRegion();
			base.OnResize(e);
		}

		#endregion
	}
}
