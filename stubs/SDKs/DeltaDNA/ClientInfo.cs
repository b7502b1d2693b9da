// Part of the DeltaDNA SDK stand-in: ClientInfo, what the SDK reports about the device it runs on.
using System;
using System.Runtime.InteropServices;

namespace DeltaDNA
{
    public static class ClientInfo
    {
        public static string DeviceName
        {
            get { return Environment.MachineName; }
        }

        /// <summary>
        /// The stand-in runs on a desktop machine.
        /// </summary>
        public static string DeviceType
        {
            get { return "PC"; }
        }

        public static string DeviceModel
        {
            get { return RuntimeInformation.OSArchitecture.ToString(); }
        }

        public static string OperatingSystem
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return "WINDOWS";
                }
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                {
                    return "OSX";
                }
                return "LINUX";
            }
        }

        public static string OperatingSystemVersion
        {
            get { return Environment.OSVersion.Version.ToString(); }
        }
    }
}
