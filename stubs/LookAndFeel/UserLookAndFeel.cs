// Stand-in for the editor library's look-and-feel settings of a control.
namespace DevExpress.LookAndFeel {
	public class UserLookAndFeel {
		bool useWindowsXPTheme = true;

		public bool UseWindowsXPTheme { get { return useWindowsXPTheme; } set { useWindowsXPTheme = value; } }
	}
}
