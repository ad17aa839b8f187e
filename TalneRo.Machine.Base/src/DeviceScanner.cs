/*
 * Finds pressure reference devices attached to the machine and wraps each one in an IReference
 * instance. Serial ports are probed one at a time with a short-lived MyIOComm that sends a version
 * query. Online USB devices are probed through HPC.GetVersion. Each reported type string is
 * lower-cased and passed to CreateReferenceInstance, which picks the class by substring and sets
 * baud rate, port and machine address from shared settings. Serial results always come before USB
 * results in the returned list. Under GlobalParam.TestStatus the serial replies are replaced by
 * fixed type names, but the USB probe still queries real hardware.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.Culture;
using TalneRo.DataAccess;
using TalneRo.BizModel;
using Selbera.Comm.Devices;




namespace TalneRo.Machine.Base
{
    /// <summary>
    /// Keeps no state between calls, so each scan starts from an empty result list and probes every
    /// port again.
    /// </summary>
    public class DeviceScanner
    {
        /// <summary>
        /// Runs the driver installer's detect-and-install for the calibration driver. A localized
        /// information box appears only when that call returns false, and it blocks the caller
        /// until it is closed.
        /// </summary>
        public void ShowDriveForm()
        {
            if (!Selbera.Drivers.DriverInstaller.USBDriverInstaller.DetectAndAutoInstallDriver(Selbera.Drivers.DriverInstaller.TelveriaSoftwareName.TelveriaCalibrationDriver))
            {
                MessageBox.Show(CultureManager.Resources["AutoDriverFaildToHelp"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// With AssetType.Transmitter, gauges are left out because they cannot measure
        /// electrical signals.
        /// </summary>
        public List<IReference> AutoScanReferences(AssetType assetType)
        {
            List<IReference> result = new List<IReference>();
            #region Serial
            //自动扫描串口设备
            //多次加载串口，机器启动后串口获取值有时前后不一致
            string[] ports = null;
            // Only the array from the last of the four calls is kept. If no serial port exists it
            // is empty, and the serial section adds nothing.
            for (int i = 0; i < 4; i++)
            {
                ports = System.IO.Ports.SerialPort.GetPortNames();
            }

            for (int i = 0; i < ports.Length; i++)
            {
                // Dispose runs at the end of every iteration, including when continue skips the
                // port.
                using (MyIOComm io = new MyIOComm())
                {
                    // int.Parse throws if the BandRate setting is not integer text, and that
                    // aborts the whole scan, USB section included.
                    io.SetBandRate(int.Parse(SystemSetDAO.Instance["BandRate"]));
                    io.SetMachinePort(ports[i]);
                    io.SetIOSetFilePath(GlobalParam.AppDataRoamingPath + ".\\IOSet\\reference.IO");
                    io.SetMachineAddress(MachineConfig.Address);
                    io.Open();
                    // The same version query goes to every port, and the resolved reply is used
                    // directly as the device type string.
                    var cmd = new CmdInfo(io.Address, ":R:OVER", 400, 3, ":OVER:");
                    var returnValue = io.SendCMD(cmd);
                    var deviceType = io.ResolveMessage(returnValue, cmd.JudgeValue);//获取设备类型
                    // Test status overrides whatever the port answered. For Gauge scans, even
                    // indexes become ConST211 and odd ones ConST273, so three ports give gauge,
                    // calibrator, gauge. Every other asset type always gets ConST273.
                    if (GlobalParam.TestStatus)
                    {
                        //测试状态时
                        if (assetType == AssetType.Gauge)
                        {
                            if (i%2==0)
                                deviceType = "ConST211";
                            else deviceType = "ConST273";
                        }
                        else
                        {
                            deviceType = "ConST273";
                        }
                    }
                    // A port whose resolved reply is null or empty is skipped.
                    if (string.IsNullOrEmpty(deviceType)) continue;
                    // Lower-casing lets the lower-case substring checks in CreateReferenceInstance
                    // match. For example, ConST273 becomes const273 and yields a
                    // DigitalPressureCalibrator.
                    var refer = CreateReferenceInstance(deviceType.ToLower(), ports[i]);
                    // Type strings that match no known substring come back as null and are
                    // dropped.
                    if (refer != null)
                    {
                        // The instance is fully configured before this filter runs, so a gauge
                        // found during a Transmitter scan is built and then discarded.
                        if (assetType == AssetType.Transmitter)
                        {
                            if (refer is DigitalPressureGauge || refer is DigitalPressureGaugeM)
                            {
                                continue;
                            }
                        }
                        result.Add(refer);
                    }
                }
            }
            #endregion
            #region USB
            //自动扫描USB设备
            List<Selbera.IO.USB.DeviceProperties> deviceProperties = Selbera.Comm.Devices.HPCBase.GetAllOnlineUSBDevices();
            // The driver installer runs at most once per scan. It runs before any USB device is
            // queried, and only when at least one USB device is online.
            if(deviceProperties!=null&&deviceProperties.Count>0)
            {
                ShowDriveForm();
            }
            // A null device list is replaced by an empty one, so the loop then does nothing.
            foreach (Selbera.IO.USB.DeviceProperties deviceProperty in deviceProperties ?? new List<Selbera.IO.USB.DeviceProperties>())
            {
                //获取类型
                Selbera.Comm.Devices.HPC device = new HPC((ushort)deviceProperty.VID, (ushort)deviceProperty.PID, deviceProperty.DeviceLocation);
                var response = device.GetVersion();
                // The probe handle is closed right after the version query. The reference created
                // below receives only the composed port name, not this HPC object.
                device.Close();
                string deviceType = "";
                // A failed version response leaves deviceType empty, so that device is skipped.
                if (response.IsCorrect)
                {
                    deviceType = response.Result;
                }
                if (string.IsNullOrEmpty(deviceType)) continue;

                // The USB port name joins VID, PID and location with slashes. For example, VID
                // 1000, PID 2000 and location L1 give 1000/2000/L1. That string becomes the
                // reference's machine port.
                string portName = deviceProperty.VID + "/" + deviceProperty.PID + "/" + deviceProperty.DeviceLocation;
                var refer = CreateReferenceInstance(deviceType.ToLower(), portName);
                if (refer != null)
                {
                    if (assetType == AssetType.Transmitter)
                    {
                        if (refer is DigitalPressureGauge || refer is DigitalPressureGaugeM)
                        {
                            continue;
                        }
                    }
                    result.Add(refer);
                }

            }
            #endregion
            return result;
        }

        /// <summary>
        /// Runs the same serial-then-USB scan without asset filtering, so gauges are always kept.
        /// In test status every serial port alternates between ConST211 at even indexes and
        /// ConST273 at odd ones.
        /// </summary>
        public List<IReference> AutoScanReferences()
        {
            //自动扫描串口设备
            //多次加载串口，机器启动后串口获取值有时前后不一致
            string[] items = null;
            for (int i = 0; i < 4; i++)
            {
                items = System.IO.Ports.SerialPort.GetPortNames();
            }
            List<IReference> result = new List<IReference>();
            #region COM
            for(int i=0;i<items.Length;i++)
            {
                using (MyIOComm io = new MyIOComm())
                {
                    io.SetBandRate(int.Parse(SystemSetDAO.Instance["BandRate"]));
                    io.SetMachinePort(items[i]);
                    io.SetIOSetFilePath(GlobalParam.AppDataRoamingPath + ".\\IOSet\\reference.IO");
                    io.SetMachineAddress(MachineConfig.Address);
                    io.Open();
                    var cmd = new CmdInfo(io.Address, ":R:OVER", 400, 3, ":OVER:");
                    var returnValue = io.SendCMD(cmd);
                    var deviceType = io.ResolveMessage(returnValue, cmd.JudgeValue);//获取设备类型
                    if (GlobalParam.TestStatus)
                    {
                        //测试状态时
                        if (i % 2 == 0)
                            deviceType = "ConST211";
                        else deviceType = "ConST273";
                    }
                    if (string.IsNullOrEmpty(deviceType)) continue;
                    var refer = CreateReferenceInstance(deviceType.ToLower(), items[i]);
                    if (refer != null)
                    {
                        result.Add(refer);
                    }
                }
            }
            #endregion
            #region USB
            //自动扫描USB设备
            List<Selbera.IO.USB.DeviceProperties> deviceProperties = Selbera.Comm.Devices.HPCBase.GetAllOnlineUSBDevices();
            if (deviceProperties != null && deviceProperties.Count > 0)
            {
                ShowDriveForm();
            }
            foreach (Selbera.IO.USB.DeviceProperties deviceProperty in deviceProperties ?? new List<Selbera.IO.USB.DeviceProperties>())
            {
                //获取类型
                Selbera.Comm.Devices.HPC device = new HPC((ushort)deviceProperty.VID, (ushort)deviceProperty.PID, deviceProperty.DeviceLocation);
                var response = device.GetVersion();
                device.Close();
                string deviceType = "";
                if (response.IsCorrect)
                {
                    deviceType = response.Result;
                }
                if (string.IsNullOrEmpty(deviceType)) continue;

                string portName = deviceProperty.VID + "/" + deviceProperty.PID + "/" + deviceProperty.DeviceLocation;
                var refer = CreateReferenceInstance(deviceType.ToLower(), portName);
                if (refer != null)
                {
                    result.Add(refer);
                }

            }
            #endregion
            return result;
        }


        /// <summary>
        /// 根据型号创建设备实例
        /// </summary>
        private IReference CreateReferenceInstance(string deviceType, string portName)
        {
            // The checks run in this order and the first substring found wins. A type string
            // containing both hpc and another token therefore becomes a Telveria760.
            if (deviceType.Contains("hpc"))
            {
                // Only this type also gets the port name through its constructor, besides
                // SetMachinePort.
                Reference.Telveria760 reference = new Reference.Telveria760(portName);
                reference.SetBandRate(int.Parse(SystemSetDAO.Instance["BandRate"]));
                reference.SetMachinePort(portName);
                reference.SetMachineAddress(MachineConfig.Address);
                return reference;

            }
            else if (deviceType.Contains("const211"))
            {
                DigitalPressureGauge reference = new DigitalPressureGauge();
                reference.SetBandRate(int.Parse(SystemSetDAO.Instance["BandRate"]));
                reference.SetMachinePort(portName);
                reference.SetMachineAddress(MachineConfig.Address);
                return reference;

            }
            else if (deviceType.Contains("dpgm"))
            {
                DigitalPressureGaugeM reference = new DigitalPressureGaugeM();
                reference.SetBandRate(int.Parse(SystemSetDAO.Instance["BandRate"]));
                reference.SetMachinePort(portName);
                reference.SetMachineAddress(MachineConfig.Address);
                return reference;

            }
            else if (deviceType.Contains("const273"))
            {
                DigitalPressureCalibrator reference = new DigitalPressureCalibrator();
                reference.SetBandRate(int.Parse(SystemSetDAO.Instance["BandRate"]));
                reference.SetMachinePort(portName);
                reference.SetMachineAddress(MachineConfig.Address);
                return reference;

            }
            else if (deviceType.Contains("mpc"))
            {
                Telveria780 reference = new Telveria780();
                reference.SetBandRate(int.Parse(SystemSetDAO.Instance["BandRate"]));
                reference.SetMachinePort(portName);
                reference.SetMachineAddress(MachineConfig.Address);
                return reference;

            }
            else if (deviceType.Contains("apc"))
            {
                Telveria761 reference = new Telveria761();
                reference.SetBandRate(int.Parse(SystemSetDAO.Instance["BandRate"]));
                reference.SetMachinePort(portName);
                reference.SetMachineAddress(MachineConfig.Address);
                return reference;
            }
            else return null;
        }


    }

    /// <summary>
    /// A MachineBase with an empty name. The scanner uses it only as a temporary probe to send the
    /// version query before the device class is known.
    /// </summary>
    public class MyIOComm : MachineBase
    {
        public MyIOComm()
            : base("")
        {
        }
    }
}
