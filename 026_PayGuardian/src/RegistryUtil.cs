/*
 * Reads and writes string and integer values in the Windows registry, either under a
 * caller-supplied root key or under HKEY_LOCAL_MACHINE, and looks up an install path. Every method
 * opens the subkey itself and closes it in a finally block, ignoring errors from Close, so callers
 * never hold an open handle. Setters open the subkey writable and create it when it is absent.
 * Getters on an explicit root let exceptions propagate, while the LocalMachine getters return the
 * default value on any exception.
 */
using System;
using Microsoft.Win32;

namespace PayGuardian {
    public static class RegistryUtil {
        /// <summary>
        /// A writable OpenSubKey returns null for an absent subkey, which leads to CreateSubKey.
        /// That returns a writable key too, so SetValue works on either path and stores the string
        /// as REG_SZ.
        /// </summary>
        public static void SetRegistryValue(RegistryKey rootkey, string subkey, string name, string newValue) {
            RegistryKey key = null;

            try {
                key = rootkey.OpenSubKey(subkey,true); 

                if (key == null) {
                    key = rootkey.CreateSubKey(subkey);
                }
                key.SetValue(name, newValue);
            }
            finally {
                if (key != null) {
                    try {
                        key.Close();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Same open-or-create flow as the string setter; the boxed int is stored as a DWORD, which
        /// the int getters read back by cast.
        /// </summary>
        public static void SetRegistryValueInt(RegistryKey rootkey, string subkey, string name, int newValue) {
            RegistryKey key = null;

            try {
                key = rootkey.OpenSubKey(subkey, true);

                if (key == null) {
                    key = rootkey.CreateSubKey(subkey);
                }
                key.SetValue(name, newValue);
            }
            finally {
                if (key != null) {
                    try {
                        key.Close();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Nothing is caught here: a missing subkey leaves key null so GetValue throws, and a
        /// non-string value makes the cast throw; only a missing value name yields defaultValue.
        /// </summary>
        public static string GetRegistryValue(RegistryKey rootkey, string subkey, string name, string defaultValue) {
            RegistryKey key = null;
            string value = defaultValue;

            try {
                key = rootkey.OpenSubKey(subkey);

                object objValue = key.GetValue(name);
                if (objValue != null) {
                    value = (string)objValue;
                }
                else {
                    value = defaultValue;
                }
            }
            finally {
                if (key != null) {
                    try {
                        key.Close();
                    }
                    catch { }
                }
            }

            return value;
        }

        /// <summary>
        /// The cast succeeds only for DWORD data; a string or QWORD value throws
        /// InvalidCastException, which this overload lets through.
        /// </summary>
        public static int GetRegistryValueInt(RegistryKey rootkey, string subkey, string name, int defaultValue) {
            RegistryKey key = null;
            int value = defaultValue;

            try {
                key = rootkey.OpenSubKey(subkey);

                object objValue = key.GetValue(name);
                if (objValue != null) {
                    value = (int)objValue;
                }
                else {
                    value = defaultValue;
                }
            }
            finally {
                if (key != null) {
                    try {
                        key.Close();
                    }
                    catch { }
                }
            }

            return value;
        }

        /// <summary>
        /// Fixed to HKEY_LOCAL_MACHINE, where writing normally needs administrative rights;
        /// failures to open or create propagate to the caller.
        /// </summary>
        public static void SetRegistryValue(string subkey, string name, string newValue) {
            RegistryKey key = null;

            try {
                key = Microsoft.Win32.Registry.LocalMachine;
                key = key.OpenSubKey(subkey, true);

                if (key == null) {
                    // The failed OpenSubKey left key null, so the root is fetched again before
                    // creating.
                    key = Microsoft.Win32.Registry.LocalMachine;
                    key = key.CreateSubKey(subkey);
                }
                key.SetValue(name, newValue);
            }
            finally {
                if (key != null) {
                    try {
                        key.Close();
                    }
                    catch { }
                }
            }
        }

        public static void SetRegistryValueInt(string subkey, string name, int newValue) {
            RegistryKey key = null;

            try {
                key = Microsoft.Win32.Registry.LocalMachine;
                key = key.OpenSubKey(subkey, true);

                if (key == null) {
                    key = Microsoft.Win32.Registry.LocalMachine;
                    key = key.CreateSubKey(subkey);
                }
                key.SetValue(name, newValue);
            }
            finally {
                if (key != null) {
                    try {
                        key.Close();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Any exception here, such as a missing subkey (null key) or a non-string value, is caught
        /// and returns defaultValue, e.g. an absent subkey with default "d" gives "d".
        /// </summary>
        public static string GetRegistryValue(string subkey, string name, string defaultValue) {
            RegistryKey key = null;
            string value = defaultValue;

            try {
                key = Microsoft.Win32.Registry.LocalMachine;
                key = key.OpenSubKey(subkey);

                object objValue = key.GetValue(name);
                if (objValue != null) {
                    value = (string)objValue;
                }
                else {
                    value = defaultValue;
                }
            }
            catch (Exception ex) {
                value = defaultValue;
            }
            finally {
                if (key != null) {
                    try {
                        key.Close();
                    }
                    catch { }
                }
            }

            return value;
        }



        /// <summary>
        /// Reads the Path value from the install key, first under WOW6432Node (the 32-bit view on
        /// 64-bit Windows), then under the native SOFTWARE key; Registry.GetValue gives null when a
        /// key is absent, so null can be returned.
        /// </summary>
        public static string GetKey() {
            try {
                string value = "";
                value = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\RalnoTra Network Solutions, LLC\PayGuardian", "Path", null);
                if (value == null || value == "") {
                    value = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\RalnoTra Network Solutions, LLC\PayGuardian", "Path", null);
                }
                return value;
            }
            catch (Exception ex) {
                // On failure the exception text, preferring the inner message, is returned in
                // place of a path.
                return ex.InnerException != null ? ex.InnerException.Message : ex.Message;
            }
        }

        /// <summary>
        /// Missing subkey, missing value or non-DWORD data all yield defaultValue.
        /// </summary>
        public static int GetRegistryValueInt(string subkey, string name, int defaultValue) {
            RegistryKey key = null;
            int value = defaultValue;

            try {
                key = Microsoft.Win32.Registry.LocalMachine;
                key = key.OpenSubKey(subkey);

                object objValue = key.GetValue(name);
                if (objValue != null) {
                    value = (int)objValue;
                }
                else {
                    value = defaultValue;
                }
            }
            catch (Exception ex) {
                value = defaultValue;
            }
            finally {
                if (key != null) {
                    try {
                        key.Close();
                    }
                    catch { }
                }
            }

            return value;
        }

    }
}
