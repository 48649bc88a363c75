// Stand-in for the editor library's user control: a WinForms UserControl with an Appearance and a LookAndFeel.
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors {
	public class XtraUserControl : UserControl {
		readonly AppearanceObject appearance = new AppearanceObject();
		readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

		public XtraUserControl() {
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			appearance.Changed += OnAppearanceChanged;
		}
		public AppearanceObject Appearance { get { return appearance; } }
		public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
		void OnAppearanceChanged(object sender, EventArgs e) {
			if(appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty)
				BackColor = appearance.BackColor;
		}
	}
}
