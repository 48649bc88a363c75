using System;
using Microsoft.Win32;

namespace DevExpress.XtraCharts.Design {
	public class RegistryHelper {
		public const string XtraChartsRegistryPath = @"Software\Northwind Components\XtraCharts\";
		public const string XtraChartsShowWizardRegistryEntry = "ShowWizard";
		/// <summary>
		/// Returns defaultValue if the key is absent or conversion throws. An absent entry under an
		/// existing key gives false.
		/// </summary>
		public static bool GetBooleanRegistryValue(string entry, bool defaultValue) {
			RegistryKey rk = Registry.CurrentUser.OpenSubKey(XtraChartsRegistryPath);
			if (rk == null)
				return defaultValue;
			object obj = rk.GetValue(entry);
			rk.Close();
			if (obj is bool)
				return (bool)obj;
			try {
				return Convert.ToBoolean(obj);
			}
			catch {
			}
			return defaultValue;
		}
		public static void SetRegistryValue(string entry, bool value) {
			// CreateSubKey also opens the key when it already exists.
			RegistryKey rk = Registry.CurrentUser.CreateSubKey(XtraChartsRegistryPath);
			if (rk == null)
				throw new InvalidOperationException();
			rk.SetValue(entry, value);
			rk.Close();
		}
	}
}
