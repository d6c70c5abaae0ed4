using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo
{
    public enum SoftwareArchitecture { Unknown = 0, Bit32 = 1, Bit64 = 2 }

    public enum ProcessorArchitecture { Unknown = 0, Bit32 = 1, Bit64 = 2, Itanium64 = 3 }

    /// <summary>
    /// Facts about the workstation, the operating system and this program, as plain strings for
    /// logging and for the WorkStation record.
    /// </summary>
    public static class OSVersionInfo
    {
        public static string Name { get { return Environment.OSVersion.Platform.ToString(); } }

        public static string Edition { get { return Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit"; } }

        public static string ServicePack { get { return Environment.OSVersion.ServicePack; } }

        public static string VersionString { get { return Environment.OSVersion.Version.ToString(); } }

        public static ProcessorArchitecture ProcessorBits
        {
            get { return Environment.Is64BitOperatingSystem ? ProcessorArchitecture.Bit64 : ProcessorArchitecture.Bit32; }
        }

        public static SoftwareArchitecture OSBits
        {
            get { return Environment.Is64BitOperatingSystem ? SoftwareArchitecture.Bit64 : SoftwareArchitecture.Bit32; }
        }

        public static SoftwareArchitecture ProgramBits
        {
            get { return Environment.Is64BitProcess ? SoftwareArchitecture.Bit64 : SoftwareArchitecture.Bit32; }
        }

        public static string ProgramMemoryUsage()
        {
            try
            {
                return (Environment.WorkingSet / 1024 / 1024).ToString() + "MB";
            }
            catch { return ""; }
        }

        public static string TotalMemory()
        {
            return (new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory / 1024 / 1024).ToString() + "MB";
        }

        public static string AvailMemory()
        {
            return (new Microsoft.VisualBasic.Devices.ComputerInfo().AvailablePhysicalMemory / 1024 / 1024).ToString() + "MB";
        }

        public static string TotalDriveSpace()
        {
            return DriveSpace(d => d.TotalSize);
        }

        public static string AvailableDriveSpace()
        {
            return DriveSpace(d => d.AvailableFreeSpace);
        }

        private static string DriveSpace(Func<DriveInfo, long> size)
        {
            try
            {
                var drive = new DriveInfo(Path.GetPathRoot(RunFromPath()));
                return (size(drive) / 1024 / 1024 / 1024).ToString() + "GB";
            }
            catch { return ""; }
        }

        public static string ComputerName()
        {
            return Environment.MachineName;
        }

        public static string DomainName()
        {
            return Environment.UserDomainName;
        }

        public static string NetworkLogin()
        {
            return Environment.UserName;
        }

        public static string RunFromPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static string GetNetFrameWorkVersion()
        {
            return Environment.Version.ToString();
        }

        public static string CrystalVersion()
        {
            var crystal = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name.StartsWith("CrystalDecisions"));
            return crystal == null ? "" : crystal.GetName().Version.ToString();
        }

        public static string CPU()
        {
            return ReadRegistry(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0", "ProcessorNameString");
        }

        public static string GraphicsCard()
        {
            return ReadRegistry(@"SYSTEM\CurrentControlSet\Control\Class\{4d36e968-e325-11ce-bfc1-08002be10318}\0000", "DriverDesc");
        }

        private static string ReadRegistry(string key, string value)
        {
            try
            {
                using (var k = Registry.LocalMachine.OpenSubKey(key))
                    return k == null ? "" : Convert.ToString(k.GetValue(value));
            }
            catch { return ""; }
        }

        public static string GetScreenSize()
        {
            try
            {
                var bounds = Screen.PrimaryScreen.Bounds;
                return bounds.Width + "x" + bounds.Height;
            }
            catch { return ""; }
        }

        public static List<string> InstalledPrinters()
        {
            return PrinterSettings.InstalledPrinters.Cast<string>().ToList();
        }
    }
}
