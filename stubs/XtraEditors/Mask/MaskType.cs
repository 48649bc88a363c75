// Stand-in for the editor library's kinds of input masks.
namespace DevExpress.XtraEditors.Mask {
	public enum MaskType {
		None
	}
}
