// Stand-in for the editor library's tooltip icon kinds; the values match WinForms' ToolTipIcon.
namespace DevExpress.Utils {
	public enum ToolTipIconType {
		None,
		Information,
		Warning,
		Error
	}
}
