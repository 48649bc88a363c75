// Stand-in for the editor library's appearance options: which settings of an appearance apply.
using System;

namespace DevExpress.Utils {
	public class AppearanceOptions {
		readonly EventHandler changed;
		bool useBackColor;

		internal AppearanceOptions(EventHandler changed) {
			this.changed = changed;
		}
		public bool UseBackColor {
			get { return useBackColor; }
			set {
				useBackColor = value;
				changed(this, EventArgs.Empty);
			}
		}
	}
}
