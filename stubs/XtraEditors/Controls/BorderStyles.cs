// Stand-in for the editor library's border styles of its panels and editors.
namespace DevExpress.XtraEditors.Controls {
	public enum BorderStyles {
		Default,
		NoBorder,
		Simple
	}
}
