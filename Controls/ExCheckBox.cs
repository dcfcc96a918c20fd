/*
 * Draws a Windows Forms check box through a separate renderer object when extended styles are on,
 * and falls back to the stock CheckBox painting when they are off. Before each measurement, region
 * build and paint, TransferToRender copies the control's current size, colours, text, images and
 * check state into the renderer, so the renderer never works from stale values. The extended-style
 * properties keep their values inside the renderer. Their setters forward to it and then trigger a
 * relayout, a new window Region, a repaint, or a mix of these, depending on what the value
 * affects. The mouse handlers track a left-button press so the renderer can draw the pushed look.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace MixingConsole.Controls{
	/// <summary>
	/// 拡張表示機能を持ったCheckBoxです。
	/// </summary>
	/// <remarks>
	/// 拡張表示の設定は、すべてUseExtraStylesプロパティがtrueである時に有効になります。
	/// この機能を使用すると、FlatStyleはStandard、Appearanceは NormalとしてCheckBoxが表示されます。
	/// </remarks>
	[ToolboxBitmap(typeof(ExCheckBox), "ToolboxBitmaps.ExtraCheckBox.bmp")]
	public class ExCheckBox : CheckBox {

		// 状態
		private bool m_pressing;//マウス押下中

		// 拡張レンダラ
		private ExRenderer m_renderer = new ExRenderer();//CheckBoxとLabelは共通レンダラを使う
		/// <summary>
		/// Starts true, so a new instance measures, shapes and paints through the renderer until
		/// this is turned off.
		/// </summary>
		private bool m_useExtraStyles = true;

		/// <summary>
		/// 拡張表示機能を持ったCheckBoxを初期化します。
		/// </summary>
		public ExCheckBox() {

			// ResizeRedraw repaints the whole control on every size change, which matters because
			// the renderer is handed the full Size on each paint; double buffering hides the
			// separate background and foreground passes.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			// Opaque stays off so the control's background is painted before OnPaint draws over
			// it.
			SetStyle(ControlStyles.Opaque, false);

		}
		/// <summary>
		/// このコントロールの描画に影響する値をレンダラに反映させます。
		/// </summary>
		protected void TransferToRender() {
			// The renderer holds its own copy of these values, so this must run before any
			// renderer measure, region or paint call; GetPreferredSize, RefreshRegion and OnPaint
			// each call it first.
			m_renderer.SetSize(this.Size);
			m_renderer.SetPadding(this.Padding);
			m_renderer.SetBackColor(this.BackColor);
			m_renderer.SetForeColor(this.ForeColor);
			m_renderer.SetFont(this.Font);
			m_renderer.SetAutoEllipsis(AutoEllipsis);
			m_renderer.SetText(this.Text);
			m_renderer.SetTextAlign(this.TextAlign);
			m_renderer.SetTextImageRelation(this.TextImageRelation);
			m_renderer.SetImage(this.Image);
			m_renderer.SetImageAlign(this.ImageAlign);
			m_renderer.SetImageList(this.ImageList);
			m_renderer.SetImageIndex(this.ImageIndex);
			m_renderer.SetImageKey(this.ImageKey);
			m_renderer.SetBackgroundImage(this.BackgroundImage);
			m_renderer.SetBackgroundImageLayout(this.BackgroundImageLayout);
			m_renderer.SetChecked(this.Checked);
			m_renderer.SetCheckAlign(this.CheckAlign);
			m_renderer.SetCheckState(this.CheckState);
			// Always CheckBox for this control, whatever the other copied state is.
			m_renderer.SetCheckStyle(CheckStyle.CheckBox);
		}//レイアウトやスタイルやパレットの反映


		/// <summary>
		/// 拡張表示機能の使用有無を取得または設定します。
		/// </summary>
		/// <remarks>
		/// この機能を使用すると、FlatStyleはStandardとなり、Appearanceは Normalとなります。
		/// </remarks>
		[Browsable(true)]
		[Category("表示")]
		[Description("拡張表示機能の使用有無です。この機能を有効にすると FlatStyle が Standard に、Appearance が Normal に設定されます。")]
		public bool UseExtraStyles {
			get { return m_useExtraStyles; }
			set {
				// An unchanged value does nothing, so repeated assignments cause no extra layout
				// or repaint work.
				if(m_useExtraStyles != value) {//変更があれば

					// Turning the feature on forces the FlatStyle and Appearance the renderer
					// draws for; turning it off leaves both as they were.
					if(value) {
						FlatStyle = FlatStyle.Standard;
						Appearance = Appearance.Normal;

					}

					// The flag is stored before the refreshes because they branch on it:
					// RefreshRegion clears the Region to null when off, and RefreshLayout only
					// acts while on.
					m_useExtraStyles = value;//レイアウトと形状の再計算
					RefreshLayout();
					RefreshRegion();
					RefreshPaint();

				}
			}
		}


		/// <summary>
		/// テキストにアンチエイリアスを施すかどうかを指定する値を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) テキスト描画におけるアンチエイリアスの使用有無です。")]
		[Browsable(true )]
		public bool TextAntiAlias {
			get { return m_renderer.GetTextAntiAlias(); }
			// Each renderer setter returns a bool, and the control refreshes only when it returns
			// true; purely visual values like this one need just a repaint.
			set { if(m_renderer.SetTextAntiAlias(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// テキストの向きを指定する値を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) テキストを描画する方向です。")]
		[Browsable(true )]
		public Orientation TextOrientation {
			get { return m_renderer.GetTextOrientation(); }
			// Orientation can change how much room the text takes, so a relayout runs before the
			// repaint.
			set { if(m_renderer.SetTextOrientation(value)) { RefreshLayout(); RefreshPaint(); } }
		}


		/// <summary>
		/// テキストの明るい部分の色を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) テキストの明るい側を縁取る色です。")]
		[Browsable(true )]
		public Color TextUpperColor {
			get { return m_renderer.GetTextUpperColor(); }
			set { if(m_renderer.SetTextUpperColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// テキストの暗い部分の色を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) テキストの暗い側を縁取る色です。")]
		[Browsable(true )]
		public Color TextLowerColor {
			get { return m_renderer.GetTextLowerColor(); }
			set { if(m_renderer.SetTextLowerColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// テキストの影の色を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) テキストから投影される影の色です。")]
		[Browsable(true )]
		public Color TextShadowColor {
			get { return m_renderer.GetTextShadowColor(); }
			set { if(m_renderer.SetTextShadowColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// テキストの影のオフセットを取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) テキストから投影される影の位置です。")]
		[Browsable(true )]
		public Point TextShadowOffset {
			get { return m_renderer.GetTextShadowOffset(); }
			set { if(m_renderer.SetTextShadowOffset(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// コントロールの形状に適用する枠線の形状を指定する BorderRegionMode 値を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールの境界線の形状を決定する値です。")]
		[Browsable(true )]
		public BorderRegionMode BorderRegionMode {
			get { return m_renderer.GetBorderRegionMode(); }
			// The border shape feeds the window Region, so only the region is rebuilt; with
			// extended styles off the Region is cleared instead.
			set { if(m_renderer.SetBorderRegionMode(value)) { RefreshRegion(); } }
		}

		/// <summary>
		/// 境界線の幅をどのようにして決定するかを指定する BorderWidthMode 値を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールの境界線の幅を決定する値です。")]
		[Browsable(true )]
		public BorderWidthMode BorderWidthMode {
			get { return m_renderer.GetBorderWidthMode(); }
			// Border width can change the preferred size, so layout is refreshed as well as the
			// paint.
			set { if(m_renderer.SetBorderWidthMode(value)) { RefreshLayout(); RefreshPaint(); } }
		}

		/// <summary>
		/// 境界線の色をどのようにして決定するかを指定する BorderColorMode 値を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールの境界線の色を決定する値です。")]
		[Browsable(true )]
		public BorderColorMode BorderColorMode {
			get { return m_renderer.GetBorderColorMode(); }
			set { if(m_renderer.SetBorderColorMode(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// 境界線の色を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールの境界線の色です。\nBorderColorModeプロパティがUserの場合に有効です。")]
		[Browsable(true )]
		public Color BorderColor {
			get { return m_renderer.GetBorderColor(); }
			set { if(m_renderer.SetBorderColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// 枠線を特別に描画しない場所を指定する ContentAlignment 値を取得または設定します。
		/// </summary>
		/// <remarks>
		/// ContentAlignment は方向と考えて差し支えありません。
		/// </remarks>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールの境界線を特別に描画しない方向です。")]
		[Browsable(true )]
		public ContentAlignment BorderBreakAlignment {
			get { return m_renderer.GetBorderBreakAlignment(); }
			// Like BorderRegionMode, this only rebuilds the region.
			set { if(m_renderer.SetBorderBreakAlignment(value)) { RefreshRegion(); } }
		}

		/// <summary>
		/// グラデーションの方向を指定する Orientation 値を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールのグラデーション背景を描画する方向です。")]
		[Browsable(true )]
		public Orientation GradientOrientation {
			get { return m_renderer.GetGradientOrientation(); }
			set { if(m_renderer.SetGradientOrientation(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの開始色を取得または設定します。
		/// </summary>
		/// <remarks>
		/// 開始位置（背景の左端や上端）の値を指定します。
		/// 背景自体を描画しないときにはこの値をTransparentに設定すると良いでしょう。
		/// </remarks>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールのグラデーション背景のスタート描画色です。")]
		[Browsable(true )]
		[DefaultValue("Transparent")]
		public Color GradientStartColor {
			get { return m_renderer.GetGradientStartColor(); }
			set { if(m_renderer.SetGradientStartColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの中間色を取得または設定します。
		/// </summary>
		/// <remarks>
		/// グラデーションの中点（0.5）の値を指定します。
		/// </remarks>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールのグラデーション背景のミドル描画色です。")]
		[Browsable(true)]
		public Color GradientMiddleColor {
			get { return m_renderer.GetGradientMiddleColor(); }
			set { if(m_renderer.SetGradientMiddleColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの終了色を取得または設定します。
		/// </summary>
		/// <remarks>
		/// 終了位置（背景の右端や下端）の値を指定します。
		/// 背景自体を描画しないときにはこの値をTransparentに設定すると良いでしょう。
		/// </remarks>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールのグラデーション背景のエンド描画色です。")]
		[Browsable(true )]
		public Color GradientEndColor {
			get { return m_renderer.GetGradientEndColor(); }
			set { if(m_renderer.SetGradientEndColor(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの開始位置を取得または設定します。
		/// </summary>
		/// <remarks>
		/// 0.0～1.0の範囲で指定してください。
		/// 0.0で左端や上端です。
		/// 1.0で右端や下端です。
		/// </remarks>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールのグラデーション背景の描画開始位置です。\nGradientStartColorで描画されます。")]
		[Browsable(true )]
		public float GradientStartPosition {
			get { return m_renderer.GetGradientStartPosition(); }
			set { if(m_renderer.SetGradientStartPosition(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの中間色の位置を取得または設定します。
		/// </summary>
		/// <remarks>
		/// 0.0～1.0の範囲で指定してください。
		/// 0.0で左端や上端です。
		/// 1.0で右端や下端です。
		/// </remarks>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールのグラデーション背景の描画中央位置です。\nGradientMiddleColorで描画されます。")]
		[Browsable(true)]
		public float GradientMiddlePosition {
			get { return m_renderer.GetGradientMiddlePosition(); }
			set { if(m_renderer.SetGradientMiddlePosition(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの終了位置を取得または設定します。
		/// </summary>
		/// <remarks>
		/// 0.0～1.0の範囲で指定してください。
		/// 0.0で左端や上端です。
		/// 1.0で右端や下端です。
		/// </remarks>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールのグラデーション背景の描画終了位置です。\nGradientEndColorで描画されます。")]
		[Browsable(true )]
		public float GradientEndPosition {
			get { return m_renderer.GetGradientEndPosition(); }
			set { if(m_renderer.SetGradientEndPosition(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// コントロールの背景に描画する付加画像を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールの背景に描画する付加画像です。")]
		[Browsable(true )]
		public Image OptionalImage {
			get { return m_renderer.GetOptionalImage(); }
			set { if(m_renderer.SetOptionalImage(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// コントロールの背景に描画する付加画像の表示位置を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールの背景に描画する付加画像の位置です。")]
		[Browsable(true   )]
		public ContentAlignment OptionalImageAlign {
			get { return m_renderer.GetOptionalImageAlign(); }
			set { if(m_renderer.SetOptionalImageAlign(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// コントロールの背景に描画する付加画像の位置を微調整する値を取得または設定します。
		/// </summary>
		[Category("表示"     )]
		[Description("(拡張表示) コントロールの背景に描画する付加画像の位置を調整する値です。")]
		[Browsable(true   )]
		public Point OptionalImageOffset {
			get { return m_renderer.GetOptionalImageOffset(); }
			set { if(m_renderer.SetOptionalImageOffset(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの中心位置の混合比を取得または設定します。
		/// </summary>
		/// <remarks>
		/// 0.0～1.0の範囲の値を指定してください。
		/// 指定値が大きいほど、グラデーション中心位置におけるEndColorの混合比が大きくなります。（StartColorとEndColorの比が1：1となる中心位置が移動する。）
		/// </remarks>
		[Category("表示"     )]
		[Description("(拡張表示) (非推奨) グラデーションの中心を指定する 0 ～ 1 の値。")]
		[Browsable(true )]
		public float BlendFocus {
			get { return m_renderer.GetBlendFocus(); }
			set { if(m_renderer.SetBlendFocus(value)) { RefreshPaint(); } }
		}

		/// <summary>
		/// グラデーションの中心位置で EndColor をどのように混合するかを指定するブレンドファクタを取得または設定します。
		/// </summary>
		/// <remarks>
		/// 0.0～1.0の範囲の値を指定してください。
		/// 指定値が大きいほど、グラデーションの中心位置におけるEndColorの混合比が大きくなります。（StartColorとEndColorの比が1：1となる中心位置が移動する。）
		/// </remarks>
		[Category("表示"     )]
		[Description("(拡張表示) (非推奨) グラデーションの中心位置での EndColor の混合比です。")]
		[Browsable(true )]
		public float BlendScale {
			get { return m_renderer.GetBlendScale(); }
			set { if(m_renderer.SetBlendScale(value)) { RefreshPaint(); } }
		}


		/// <summary>
		/// このコントロールに必要なサイズを取得します。
		/// </summary>
		/// <remarks>
		/// 品質やパフォーマンスに悪影響を与えるため、
		/// デザイナの自動サイズ変更機能はオフにしておく必要があります。
		/// </remarks>
		public override Size GetPreferredSize(Size proposedSize) {

			// 拡張表示の場合
			if(m_useExtraStyles) {

				// The renderer measures from its copied Font, Text, Image and Padding, so those
				// are refreshed before asking it for a size.
				TransferToRender();

				// A temporary Graphics is created only for measuring and disposed right after;
				// proposedSize is not consulted in this branch.
				Graphics tgraph = CreateGraphics();
				Size result = m_renderer.GetPreferredSize(tgraph);
				tgraph.Dispose();
				return result;

			}
			// 標準表示の場合
			return base.GetPreferredSize(proposedSize);

		}


		/// <summary>
		/// 配置をやり直させます。
		/// </summary>
		protected void RefreshLayout() {
			// AutoSize is switched off and back on so the property really changes and the layout
			// engine asks GetPreferredSize again; nothing happens with extended styles off or
			// AutoSize false.
			if(m_useExtraStyles && this.AutoSize) { AutoSize = false; AutoSize = true; }
		}//強制的にLayoutEngineにレイアウトさせる


		/// <summary>
		/// 形状を再計算させます。
		/// </summary>
		protected void RefreshRegion() {
			// A null Region returns the control to a plain rectangular window when extended styles
			// are off.
			if(m_useExtraStyles) { TransferToRender(); Region = m_renderer.CreateRegion(); } else { Region = null; }
		}//境界線設定から新しい境界線を構築させて適用

		/// <summary>
		/// 表示を再描画させます。
		/// </summary>
		protected void RefreshPaint() {
			Invalidate();
		}//再描画


		/// <summary>
		/// マウスボタンが押下された際に行う処理です。
		/// </summary>
		/// <param name="mevent">イベントデータです。</param>
		protected override void OnMouseDown(MouseEventArgs mevent) {

			// The press is recorded only for the left button on an enabled control; the base
			// handler still runs so normal CheckBox click handling is kept.
			if(Enabled && mevent.Button == MouseButtons.Left) { m_pressing = true; }

			base.OnMouseDown(mevent);

		}//マウス押下状態

		/// <summary>
		/// マウスボタンが離された際に行う処理です。
		/// </summary>
		/// <param name="mevent">イベントデータです。</param>
		protected override void OnMouseUp(MouseEventArgs mevent) {

			// Release clears the flag for the left button even if the control became disabled
			// meanwhile, so the pushed look does not stay on.
			if(mevent.Button == MouseButtons.Left) { m_pressing = false; }

			base.OnMouseUp(mevent);

		}//マウス押下状態解除

		/// <summary>
		/// コントロールの描画時に行う処理です。
		/// </summary>
		/// <param name="pevent">イベントデータです。</param>
		protected override void OnPaint(PaintEventArgs pevent) {

			Graphics graph = pevent.Graphics;

			// 拡張表示の場合
			if(m_useExtraStyles) {

				// State is copied on every paint, so changes to base properties such as Text or
				// Checked appear without a separate refresh call.
				TransferToRender();

				// Background goes first, then text and check mark on top, then the focus cue only
				// while focused; Enabled and m_pressing select the disabled and pushed looks.
				m_renderer.PaintBackground(graph, Enabled, m_pressing);
				m_renderer.PaintForeground(graph, Enabled, m_pressing);
				if(Focused) { m_renderer.PaintFocus(graph);				}

			}
			// 標準表示の場合
			else { base.OnPaint(pevent); }

		}//ペイント


		/// <summary>
		/// クライアント領域のサイズが変更された際に行う処理です。
		/// </summary>
		protected override void OnResize(EventArgs e) {

			// The Region is rebuilt for the new size before the base handler raises Resize, so
			// handlers and the following redraw see the updated shape.
			RefreshRegion();//形状の再計算

			base.OnResize(e);
		}
	}
}
