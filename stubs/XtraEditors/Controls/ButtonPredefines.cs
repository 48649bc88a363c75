// Stand-in for the editor library's kinds of editor buttons.
namespace DevExpress.XtraEditors.Controls {
	public enum ButtonPredefines {
		Combo
	}
}
