// Stand-in for the editor library's mask auto-complete modes.
namespace DevExpress.XtraEditors.Mask {
	public enum AutoCompleteType {
		Default
	}
}
