// Stand-in for the data library's binding helper: turns a data component into a data adapter.
using System.Data;

namespace DevExpress.Data.Native {
	public static class BindingHelper {
		public static IDataAdapter ConvertToIDataAdapter(object obj) {
			return obj as IDataAdapter;
		}
	}
}
