/*
 * Checks the reference-device classes: command framing and reply parsing, the scanner's choice of
 * class from a reported type string, auto-scan over serial and USB ports, and read and control
 * calls on each class connected through a SimLink. Every test class calls TestData.Use in its
 * constructor, which triggers TestData's static constructor once, before any device code runs.
 * Devices are given a port and address 255 and opened. Shared helpers then drive them:
 * ReadsNameplateAndPressure for every reference, MeasuresElectrical for classes with mA and V
 * inputs, and ControlsPressure for controllers, which runs both of the others first.
 */
using System;
using System.Reflection;
using Comm.Tests;
using Selbera.IO.USB;
using TalneRo.BizModel;
using TalneRo.Machine.Base;
using TalneRo.Machine.Base.Reference;
using Xunit;


namespace Devices.Tests
{
    /// <summary>Points the program's roaming folder at a copy of the built databases (BandRate is read there) and
    /// loads the edition (device types are looked up by company).</summary>
    static class TestData
    {
        /// <summary>
        /// The static constructor runs once, on the first access to TestData, so the database copy
        /// and the edition are prepared a single time for all the device tests.
        /// </summary>
        static TestData()
        {
            DataAccess.Tests.TestDatabase.Use();
            TalneRo.Base.SoftwareService.GetDeployVersion();
        }

        /// <summary>
        /// The body is empty on purpose: calling it is what triggers the static constructor.
        /// </summary>
        public static void Use()
        {
        }
    }

    public class FrameTests
    {
        public FrameTests()
        {
            TestData.Use();
        }

        [Fact]
        public void FrameCarriesAddressAndReplyFieldsFollowTheLastTag()
        {
            // The frame is the address followed by the command text.
            Assert.Equal("255:R:OVER", new CmdInfo(255, ":R:OVER").ToString());
            MyIOComm io = new MyIOComm();
            // The fields after the tag are returned; with arguments 0 and 3 the test expects the
            // three fields from the first one, "0:60:MPa".
            Assert.Equal("0:60:MPa", io.ResolveMessage("255:R:ORAN:0:60:MPa", ":ORAN:", 0, 3));
            // Without a count, only the first field after the tag is returned, so the trailing "x"
            // is dropped.
            Assert.Equal("SN1", io.ResolveMessage("255:R:OCODE:SN1:x", ":OCODE:"));
            // A reply whose field after the tag is "E" gives the empty string.
            Assert.Equal("", io.ResolveMessage("255:R:OCODE:E:1", ":OCODE:"));
        }

        [Fact]
        public void ScannerChoosesTheClassFromTheReportedType()
        {
            // CreateReferenceInstance is private, so it is reached by reflection on a fresh
            // scanner.
            MethodInfo create = typeof(DeviceScanner).GetMethod("CreateReferenceInstance", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string, string, object> make = (type, port) => create.Invoke(new DeviceScanner(), new object[] { type, port });
            Assert.IsType<DigitalPressureGauge>(make("const211 v1.0", "/dev/ttyUSB0"));
            Assert.IsType<DigitalPressureGaugeM>(make("dpgm v1.0", "/dev/ttyUSB0"));
            Assert.IsType<DigitalPressureCalibrator>(make("const273 v1.0", "/dev/ttyUSB0"));
            Assert.IsType<Telveria780>(make("mpc v1.0", "/dev/ttyUSB0"));
            Assert.IsType<Telveria761>(make("apc v1.0", "/dev/ttyUSB0"));
            // The 760 class is given a USB-style identifier instead of a tty path.
            Assert.IsType<Telveria760>(make("hpc760 v1.0", "11801/760/1"));
            // An unrecognised type string gives null rather than an exception.
            Assert.Null(make("other", "/dev/ttyUSB0"));
        }
    }

    public class ScanTests
    {
        public ScanTests()
        {
            TestData.Use();
        }

        [Fact]
        public void ScannerFindsSerialAndUsbDevices()
        {
            using (SimLink serial = new SimLink("780"))
            using (SimLink usb = new SimLink("hpc"))
            {
                string port = "/dev/ttyUSB97";
                // Any link left at this path is removed first so that ln can create it.
                System.IO.File.Delete(port);
                // The symlink gives the serial SimLink a /dev/ttyUSB name so the scanner's port
                // search finds it.
                System.Diagnostics.Process.Start("ln", "-s " + serial.Path_ + " " + port).WaitForExit();
                // The USB device is located through this environment variable, pointed at the
                // second link.
                Environment.SetEnvironmentVariable(USBDevice.PortVariable, usb.Path_);
                try
                {
                    var found = new DeviceScanner().AutoScanReferences(AssetType.Gauge);
                    Assert.Contains(found, r => r is Telveria780);
                    Assert.Contains(found, r => r is Telveria760);
                }
                finally
                {
                    // The link is removed even when an assertion fails.
                    System.IO.File.Delete(port);
                }
            }
        }
    }

    /// <summary>Each device class against the device stand-in on a pseudo-terminal.</summary>
    public class DeviceTests
    {
        public DeviceTests()
        {
            TestData.Use();
        }

        private static T OnSim<T>(SimLink link, T device) where T : MachineBase
        {
            device.SetMachinePort(link.Path_);
            // Address 255 matches the frames checked in FrameTests.
            device.SetMachineAddress(255);
            Assert.True(device.Open());
            return device;
        }

        private static void ReadsNameplateAndPressure(IReference device)
        {
            Assert.NotEqual("", device.ReadDeviceType());
            Assert.NotEqual("", device.ReadDeviceID());
            // The range must be non-empty, and the pressure read after switching to kPa must be a
            // number, not NaN.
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

        /// <summary>mA and V readings, and (where the class switches to it) the switch state.</summary>
        private static void MeasuresElectrical(ITransmitterReference device)
        {
            Assert.True(device.SetMeasureType(MeasureType.I, MeasureTypeUnit.mA));
            // Values are parsed with the invariant culture so a dot decimal separator works under
            // any locale, and must fall in 4..20 mA and 1..5 V.
            Assert.InRange(double.Parse(device.GetMeasureData().I_Value, System.Globalization.CultureInfo.InvariantCulture), 4, 20);
            Assert.True(device.SetMeasureType(MeasureType.V, MeasureTypeUnit.V));
            Assert.InRange(double.Parse(device.GetMeasureData().V_Value, System.Globalization.CultureInfo.InvariantCulture), 1, 5);
            Assert.True(device.SetMeasureType(MeasureType.S, MeasureTypeUnit.None));
            // The switch state is accepted in either numeric or ON/OFF form.
            Assert.Contains(device.GetMeasureData().S_Value, new[] { "0", "1", "ON", "OFF" });
        }

        [Fact]
        public void CalibratorMeasuresCurrentVoltageAndSwitch()
        {
            using (SimLink link = new SimLink("273"))
            {
                DigitalPressureCalibrator device = OnSim(link, new DigitalPressureCalibrator());
                ReadsNameplateAndPressure(device);
                MeasuresElectrical(device);
            }
        }

        private static void ControlsPressure(IPressureController device)
        {
            ReadsNameplateAndPressure(device);
            MeasuresElectrical(device);
            // 200.5 kPa lies inside the -80..700 kPa set-point range.
            Assert.True(device.SetTargetPressure(new Pressure(200.5, "kPa")));
            Assert.True(device.Vent());
            // The set-point range is -80..700 kPa (-0.8..7 bar): 9 bar is refused by the class's own check
            // (761 and 780 throw, 760 reads the range in the new unit and reports false).
            Pressure over = new Pressure(9, "bar");
            if (device is Telveria760)
                Assert.False(device.SetTargetPressure(over));
            else
                Assert.Equal(PressureControllerSetPressureException.ControlExceptionType.BeyondSetPointRange,
                    Assert.Throws<PressureControllerSetPressureException>(() => device.SetTargetPressure(over)).ExceptionType);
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
                // The variable must be set before the 760 is constructed and opened.
                Environment.SetEnvironmentVariable(USBDevice.PortVariable, link.Path_);
                Telveria760 device = new Telveria760("11801/760/1");
                Assert.True(device.Open());
                ControlsPressure(device);
                // With the link gone a read fails and gives the empty result, not values made up from defaults.
                link.Dispose();
                // The measure data is compared by value with MeasureData.empty, while the live
                // data must be the PressureControllerMeasureValue.Empty instance itself.
                Assert.Equal(MeasureData.empty, device.GetMeasureData());
                Assert.Same(PressureControllerMeasureValue.Empty, device.GetPressureControllerLiveData());
                device.Close();
            }
        }
    }
}
