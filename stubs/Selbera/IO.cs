// Stand-in for the maker's Selbera.IO.USB library. There is no USB instrument here: the
// environment variable SELBERA_HPC_PORT names a serial path (e.g. a socat pseudo-terminal) that
// stands for the HPC's USB link. When it is set, Find reports one HPC (VID 0x2E19, PID 0x02F8) at
// location "1", and opening that device opens the path.
using System;
using System.Collections.Generic;

namespace Selbera.IO.USB
{
    [Serializable]
    public class DeviceProperties
    {
        public int VID { get; set; }
        public int PID { get; set; }
        public string DeviceLocation { get; set; }
    }

    public static class USBDevice
    {
        public const string PortVariable = "SELBERA_HPC_PORT";
        private const int HpcVid = 0x2E19, HpcPid = 0x02F8;

        public static void Find(int vid, int pid, ref List<DeviceProperties> devices)
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(PortVariable)) || vid != HpcVid || pid != HpcPid) return;
            devices.Add(new DeviceProperties { VID = vid, PID = pid, DeviceLocation = "1" });
        }

        /// <summary>The serial path behind a device that Find reported, or null.</summary>
        public static string GetPortName(int vid, int pid, string location)
        {
            List<DeviceProperties> devices = new List<DeviceProperties>();
            Find(vid, pid, ref devices);
            return devices.Exists(d => d.DeviceLocation == location) ? Environment.GetEnvironmentVariable(PortVariable) : null;
        }
    }
}

namespace Selbera.Drivers.DriverInstaller
{
    public enum TelveriaSoftwareName { TelveriaCalibrationDriver }

    /// <summary>Drivers are a Windows matter; on this system the serial links need none.</summary>
    public static class USBDriverInstaller
    {
        public static bool DetectAndAutoInstallDriver(TelveriaSoftwareName software) { return true; }
    }
}
