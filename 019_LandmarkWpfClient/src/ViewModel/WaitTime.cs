/*
 * Reads two settings from text files in the executing assembly's folder and caches each in a
 * static field after the first read. Later changes to the files are not seen until the process
 * restarts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Landmark.Wpf.Client.ViewModel
{
    public class WaitTime
    {
        private static List<WaitTime> _waitTimes;
        private static bool? _crystalFix = null;

        /// <summary>
        /// Wait time in miliseconds.
        /// </summary>
        public int Miliseconds { get; set; }

        /// <summary>
        /// Reads available wait times from the 'waittimes.txt' file in the application folder.
        /// </summary>
        /// <returns></returns>
        public static List<WaitTime> GetWaitTimes()
        {
            // Each line must parse as a positive integer, and blank, non-numeric, zero or negative
            // lines are skipped, so lines "250", "abc" and "0" yield one entry of 250. A file with
            // no valid lines gives an empty list, while a missing file gives the defaults 500 and
            // 1000.
            if (_waitTimes == null)
            {
                var wts = new List<WaitTime>();
                var filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The trailing separator lets the file name be appended directly.
                if (!filePath.EndsWith("\\")) filePath += "\\";
                string[] contents = null;
                if (File.Exists(filePath + "waittimes.txt"))
                    contents = File.ReadAllLines(filePath + "waittimes.txt");
                if (contents != null)
                {
                    foreach (string content in contents)
                    {
                        int miliseconds = 0;
                        int.TryParse(content, out miliseconds);
                        if (miliseconds > 0)
                            wts.Add(new WaitTime { Miliseconds = miliseconds });
                    }
                }
                else
                {//Default values
                    wts.Add(new WaitTime { Miliseconds = 500 });
                    wts.Add(new WaitTime { Miliseconds = 1000 });
                }
                _waitTimes = wts;
            }
            return _waitTimes;
        }

        /// <summary>
        /// True unless crystalfix.txt exists and its whole content, trimmed and lowercased, is
        /// "off". " Off " with a newline counts as off, while "off please" does not.
        /// </summary>
        public static bool CrystalFix
        {
            get
            {
                if (_crystalFix == null)
                {
                    var filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    if (!filePath.EndsWith("\\")) filePath += "\\";
                    var content = "";
                    if (File.Exists(filePath + "crystalfix.txt"))
                        content = File.ReadAllText(filePath + "crystalfix.txt");
                    if ((content ?? "").Trim().ToLower() == "off")
                        _crystalFix = false;
                    else
                        _crystalFix = true;
                }
                return _crystalFix.Value;

            }
        }
    }
}
