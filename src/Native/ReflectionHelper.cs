using System;
using System.Reflection;

namespace DevExpress.XtraCharts.Native {
	public static class ReflectionHelper {
		/// <summary>
		/// "Namespace.Type" or "Namespace.Type, Assembly": the type from the named assembly, or
		/// from the first loaded assembly that has it; null when none has it or the name is empty.
		/// </summary>
		internal static Type GetTypeByTypeName(string typeName) {
			if(string.IsNullOrEmpty(typeName))
				return null;
			int comma = typeName.IndexOf(',');
			string name = (comma < 0 ? typeName : typeName.Substring(0, comma)).Trim();
			string assemblyName = comma < 0 ? null : typeName.Substring(comma + 1).Split(',')[0].Trim();
			foreach(Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
				if(assemblyName != null && !string.Equals(assembly.GetName().Name, assemblyName, StringComparison.OrdinalIgnoreCase))
					continue;
				Type type = assembly.GetType(name, false);
				if(type != null)
					return type;
			}
			return comma < 0 ? null : Type.GetType(typeName, false);
		}
	}
}
