// Stand-in for the editor library's editor button: a button of a given kind beside an editor's text.
namespace DevExpress.XtraEditors.Controls {
	public class EditorButton {
		public EditorButton(ButtonPredefines kind) {
		}
	}
}
