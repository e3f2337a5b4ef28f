namespace quaberia.renderer.panels {
	/// <summary>
	/// Adds nothing to RowPanel, so its content lays out as a row.
	/// </summary>
	public class ErrorPanel : RowPanel {
		/**
		 * コンストラクタ。パネルの作成をします。
		 * @param _bean 表示対象xml
		 * @param _parent 親ノード
		 */
		public ErrorPanel(quaberia.common.mathml.beans.MathMLBean _bean, Panel _parent) : base(_bean, _parent) {
		}
	}
}
