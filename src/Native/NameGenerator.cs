using System;

namespace DevExpress.XtraCharts.Native {
	public static class NameGenerator {
		/// <summary>
		/// The prefix followed by the smallest number from 1 up that gives a name not in the list.
		/// </summary>
		internal static string UniqueName(string prefix, string[] existingNames) {
			for(int i = 1; ; i++) {
				string name = prefix + i;
				if(Array.IndexOf(existingNames, name) < 0)
					return name;
			}
		}
	}
}
