/*
 * Reads and writes boolean settings under a fixed key in the current user's registry hive.
 */
using System;
using Microsoft.Win32;

namespace DevExpress.XtraCharts.Design {
	public class RegistryHelper {
		public const string XtraChartsRegistryPath = @"Software\Northwind Components\XtraCharts\";
		public const string XtraChartsShowWizardRegistryEntry = "ShowWizard";
		public static bool GetBooleanRegistryValue(string entry, bool defaultValue) {
			RegistryKey key = Registry.CurrentUser.OpenSubKey(XtraChartsRegistryPath);
			if (key == null)
				return defaultValue;
			object value = key.GetValue(entry);
			key.Close();
			if (value is bool)
				return (bool)value;
			try {
				// Non-bool values, such as the strings SetRegistryValue stores, are converted; a
				// failed conversion falls back to defaultValue.
				return Convert.ToBoolean(value);
			}
			catch {
			}
			return defaultValue;
		}
		public static void SetRegistryValue(string entry, bool value) {
			RegistryKey key = Registry.CurrentUser.CreateSubKey(XtraChartsRegistryPath);
			if (key == null)
				throw new InvalidOperationException();
			// RegistryKey stores a bool as its string form, so it is read back through
			// Convert.ToBoolean.
			key.SetValue(entry, value);
			key.Close();
		}
	}
}
