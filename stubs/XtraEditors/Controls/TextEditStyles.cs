// Stand-in for the editor library's text edit styles: whether an editor's text can be typed in.
namespace DevExpress.XtraEditors.Controls {
	public enum TextEditStyles {
		Standard,
		HideTextEditor
	}
}
