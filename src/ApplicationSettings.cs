/*
 * Reads and writes three per-user preferences as values under one registry key in the current
 * user's hive. Each property opens the key through getKey, reads or writes one value, and closes
 * the key again. When a value is absent, the getters fall back to defaults: a blank startup
 * criteria, an empty criteria name, and showing the quick start.
 */
using Microsoft.Win32;

namespace RandomRat {			
	/// <summary>
	/// Per-user application preferences stored in the registry.
	/// </summary>
	public class ApplicationSettings {
		public const string baseKey = @"Software\zalrezo\RandomRat";
		public static StartupCriteriaType StartupCriteria {
			get {
				RegistryKey key = getKey(false);
				object val = key.GetValue("StartupCritiera");
				key.Close();
				if (val != null) {
					// The setter stores the enum as an int, so the boxed int is unboxed back into
					// the enum here.
					return (StartupCriteriaType) val;
				}
				else {
					return StartupCriteriaType.Blank;
				}
			}
			set {
				RegistryKey key = getKey(true);
				key.SetValue("StartupCritiera", (int) value);
				key.Close();
			}
		}
		public static string SpecifiedCriteria {
			get {
				RegistryKey key = getKey(false);
				object val = key.GetValue("SpecifiedCriteria");
				key.Close();
				if (val != null) {
					return (string) val;
				}
				else {
					return "";
				}
			}
			set {
				RegistryKey key = getKey(true);
				key.SetValue("SpecifiedCriteria", value);
				key.Close();
			}
		}
		public static bool ShowQuickStart {
			get {
				RegistryKey key = getKey(false);
				object val = key.GetValue("ShowQuickStart");
				key.Close();
				if (val == null) {
					return true;
				}
				// The flag is kept as 1 or 0, so any stored number other than 1 reads as false.
				return (((int) val) == 1);
			}
			set {
				RegistryKey key = getKey(true);
				key.SetValue("ShowQuickStart", value? 1 : 0);
				key.Close();
			}
		}
		/// <summary>
		/// Creates the key when it is absent, so the getters never receive a null key. The caller
		/// closes it.
		/// </summary>
		private static RegistryKey getKey(bool writable) {
			RegistryKey key;
			key = Registry.CurrentUser.OpenSubKey(baseKey, writable);
			if (key == null) {
				key = Registry.CurrentUser.CreateSubKey(baseKey);
			}
			return key;
		}
	}
}
