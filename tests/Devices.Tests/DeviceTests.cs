using System;
using System.Reflection;
using Comm.Tests;
using Selbera.IO.USB;
using TalneRo.BizModel;
using TalneRo.Machine.Base;
using TalneRo.Machine.Base.Reference;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Devices.Tests
{
    public class FrameTests
    {
        [Fact]
        public void FrameCarriesAddressAndReplyFieldsFollowTheLastTag()
        {
            Assert.Equal("255:R:OVER", new CmdInfo(255, ":R:OVER").ToString());
            MyIOComm io = new MyIOComm();
            Assert.Equal("0:60:MPa", io.ResolveMessage("255:R:ORAN:0:60:MPa", ":ORAN:", 0, 3));
            Assert.Equal("SN1", io.ResolveMessage("255:R:OCODE:SN1:x", ":OCODE:"));
            Assert.Equal("", io.ResolveMessage("255:R:OCODE:E:1", ":OCODE:"));
        }

        [Fact]
        public void ScannerChoosesTheClassFromTheReportedType()
        {
            MethodInfo create = typeof(DeviceScanner).GetMethod("CreateReferenceInstance", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string, string, object> make = (type, port) => create.Invoke(new DeviceScanner(), new object[] { type, port });
            Assert.IsType<DigitalPressureGauge>(make("const211 v1.0", "/dev/ttyUSB0"));
            Assert.IsType<DigitalPressureGaugeM>(make("dpgm v1.0", "/dev/ttyUSB0"));
            Assert.IsType<DigitalPressureCalibrator>(make("const273 v1.0", "/dev/ttyUSB0"));
            Assert.IsType<Telveria780>(make("mpc v1.0", "/dev/ttyUSB0"));
            Assert.IsType<Telveria761>(make("apc v1.0", "/dev/ttyUSB0"));
            Assert.IsType<Telveria760>(make("hpc760 v1.0", "11801/760/1"));
            Assert.Null(make("other", "/dev/ttyUSB0"));
        }
    }

    public class ScanTests
    {
        [Fact]
        public void ScannerFindsSerialAndUsbDevices()
        {
            using (SimLink serial = new SimLink("780"))
            using (SimLink usb = new SimLink("hpc"))
            {
                string port = "/dev/ttyUSB97";
                System.IO.File.Delete(port);
                System.Diagnostics.Process.Start("ln", "-s " + serial.Path_ + " " + port).WaitForExit();
                Environment.SetEnvironmentVariable(USBDevice.PortVariable, usb.Path_);
                try
                {
                    var found = new DeviceScanner().AutoScanReferences(AssetType.Gauge);
                    Assert.Contains(found, r => r is Telveria780);
                    Assert.Contains(found, r => r is Telveria760);
                }
                finally
                {
                    System.IO.File.Delete(port);
                }
            }
        }
    }

    /// <summary>Each device class against the device stand-in on a pseudo-terminal.</summary>
    public class DeviceTests
    {
        private static T OnSim<T>(SimLink link, T device) where T : MachineBase
        {
            device.SetMachinePort(link.Path_);
            device.SetMachineAddress(255);
            Assert.True(device.Open());
            return device;
        }

        private static void ReadsNameplateAndPressure(IReference device)
        {
            Assert.NotEqual("", device.ReadDeviceID());
            Assert.False(device.ReadRange().IsEmpty());
            Assert.True(device.SetPressureUnit("kPa"));
            Assert.False(double.IsNaN(device.ReadPressValue().P));
        }

        [Fact]
        public void GaugesReadNameplateAndPressure()
        {
            using (SimLink a = new SimLink("211"))
            using (SimLink b = new SimLink("dpgm"))
            {
                ReadsNameplateAndPressure(OnSim(a, new DigitalPressureGauge()));
                ReadsNameplateAndPressure(OnSim(b, new DigitalPressureGaugeM()));
            }
        }

        [Fact]
        public void CalibratorMeasuresCurrent()
        {
            using (SimLink link = new SimLink("273"))
            {
                DigitalPressureCalibrator device = OnSim(link, new DigitalPressureCalibrator());
                ReadsNameplateAndPressure(device);
                Assert.True(device.SetMeasureType(MeasureType.I, MeasureTypeUnit.mA));
                Assert.NotEqual("", device.GetMeasureData().I_Value);
            }
        }

        private static void ControlsPressure(IPressureController device)
        {
            ReadsNameplateAndPressure(device);
            Assert.True(device.SetTargetPressure(new Pressure(200.5, "kPa")));
            Assert.True(device.Vent());
        }

        [Fact]
        public void Controller761SetsTargetAndVents()
        {
            using (SimLink link = new SimLink("761"))
                ControlsPressure(OnSim(link, new Telveria761()));
        }

        [Fact]
        public void Controller780SetsTargetAndVents()
        {
            using (SimLink link = new SimLink("780"))
                ControlsPressure(OnSim(link, new Telveria780()));
        }

        [Fact]
        public void Controller760OverUsbSetsTargetAndVents()
        {
            using (SimLink link = new SimLink("hpc"))
            {
                Environment.SetEnvironmentVariable(USBDevice.PortVariable, link.Path_);
                Telveria760 device = new Telveria760("11801/760/1");
                Assert.True(device.Open());
                ControlsPressure(device);
                device.Close();
            }
        }
    }
}
