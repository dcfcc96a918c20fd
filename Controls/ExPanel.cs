namespace MixingConsole.Controls{
	/// <summary>
	/// 拡張表示機能を持ったPanelです。ExLabelと同じテキスト・イメージ・拡張表示のプロパティで自分を描画し、子コントロールを載せます。
	/// </summary>
	/// <remarks>
	/// 描画はExCheckBoxと共通のExRendererで行い、拡張表示の設定はUseExtraStylesプロパティがtrueである時に有効になります。
	/// </remarks>
	public class ExPanel : ExLabel {
	}
}
