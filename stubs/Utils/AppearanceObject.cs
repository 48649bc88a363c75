// Stand-in for the editor library's appearance object: colours a control applies when their option is set.
using System;
using System.Drawing;

namespace DevExpress.Utils {
	public class AppearanceObject {
		Color backColor = Color.Empty;
		readonly AppearanceOptions options;

		public AppearanceObject() {
			options = new AppearanceOptions(OnChanged);
		}
		public event EventHandler Changed;
		public Color BackColor {
			get { return backColor; }
			set {
				backColor = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		public AppearanceOptions Options { get { return options; } }
		void OnChanged(object sender, EventArgs e) {
			if(Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
