// Stand-in for the editor library's panel: a WinForms Panel with the library's border styles.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors {
	public class PanelControl : Panel, ISupportInitialize {
		public PanelControl() {
			base.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		}
		public new BorderStyles BorderStyle {
			get {
				switch(base.BorderStyle) {
					case System.Windows.Forms.BorderStyle.None: return BorderStyles.NoBorder;
					case System.Windows.Forms.BorderStyle.FixedSingle: return BorderStyles.Simple;
					// Other styles read back as Default here; the library keeps them.
					default: return BorderStyles.Default;
				}
			}
			set {
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None :
					value == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}
		void ISupportInitialize.BeginInit() {
			SuspendLayout();
		}
		void ISupportInitialize.EndInit() {
			ResumeLayout();
		}
	}
}
