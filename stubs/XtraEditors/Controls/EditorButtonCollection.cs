// Stand-in for the editor library's collection of an editor's buttons.
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls {
	public class EditorButtonCollection : List<EditorButton> {
	}
}
