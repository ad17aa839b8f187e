/*
 * Drives the HPC class over a socat link to the DeviceSim program, found through the same USB
 * enumeration the scanner uses. xUnit builds a new instance for each test, so every test gets its
 * own SimLink and a freshly opened HPC. Dispose then closes the HPC and kills socat. Each test
 * sends commands in sequence and checks IsCorrect and Result on the responses. Later calls in a
 * test see state set by earlier ones, such as the pressure unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selbera.Comm.Commander;
using Selbera.Comm.Data.Common;
using Selbera.Comm.Data.HPC;
using Selbera.Comm.Devices;
using Selbera.Domain.Mechanics;
using Selbera.IO.USB;
using Xunit;

namespace Comm.Tests
{
    /// <summary>012's HPC against the device stand-in, reached the way the scanner reaches it (USB setting).</summary>
    public class HPCTests : IDisposable
    {
        private readonly SimLink _link = new SimLink("hpc");
        private readonly HPC _hpc;

        public HPCTests()
        {
            // The variable named by USBDevice.PortVariable is set to the link path before the
            // device search on the next line, which the test relies on to reach its own link.
            Environment.SetEnvironmentVariable(USBDevice.PortVariable, _link.Path_);
            // Single fails the setup when no device, or more than one, is found.
            DeviceProperties found = HPCBase.GetAllOnlineUSBDevices().Single();
            _hpc = new HPC((ushort)found.VID, (ushort)found.PID, found.DeviceLocation);
            Assert.True(_hpc.Open());
        }

        public void Dispose()
        {
            _hpc.Close();
            _link.Dispose();
        }

        [Fact]
        public void IdentifiesAndReadsRange()
        {
            Assert.Contains("HPC", _hpc.GetVersion().Result);
            Assert.Equal("HPC760-0001", _hpc.GetSerialNumber().Result);
            iResponse<PressureRange> range = _hpc.GetPressureRange_IPM();
            Assert.True(range.IsCorrect);
            Assert.Equal(-100, range.Result.LowerValue);
            Assert.Equal(1000, range.Result.UpperValue);
        }

        [Fact]
        public void SetsUnitTargetAndVents()
        {
            Assert.True(_hpc.SetPressureUnit_IPM(PressureUnit.bar).IsCorrect);
            Assert.Equal(PressureUnit.bar, _hpc.GetPressure_IPM().Result.Unit);
            // With the unit at bar, the control range tops out at 7, which is 700 kPa.
            Assert.Equal(7, _hpc.GetPressureControlRange().Result.UpperValue);

            // The controller is switched to control mode before the target is set, and the test
            // expects the reported pressure to equal the 2.5 bar target straight away.
            Assert.True(_hpc.ChangeToPressureControl().IsCorrect);
            Assert.True(_hpc.SetTargetPressure(new Pressure(2.5, PressureUnit.bar)).IsCorrect);
            PressureControllerData_AllData data = _hpc.GetPressureControllerData_AllData().Result;
            Assert.Equal(new Pressure(2.5, PressureUnit.bar), data.CurrentPressure);
            Assert.Equal(PressureControlMode.Control, data.ControlMode);

            Assert.True(_hpc.SetVentMode().IsCorrect);
            data = _hpc.GetPressureControllerData_AllData().Result;
            Assert.Equal(0, data.CurrentPressure.Value);
            Assert.Equal(PressureControlMode.Vent, data.ControlMode);
        }

        [Fact]
        public void RefusesTargetOutsideSetPointRange()
        {
            Assert.True(_hpc.SetPressureUnit_IPM(PressureUnit.kPa).IsCorrect);
            // 900 kPa is 9 bar, above the 7 bar upper control limit seen in
            // SetsUnitTargetAndVents, and the target is refused with Fault3003.
            iResponse response = _hpc.SetTargetPressure(new Pressure(900, PressureUnit.kPa));
            Assert.False(response.IsCorrect);
            Assert.Equal(iErrorCode.Fault3003, response.ErrorCode);
        }

        [Fact]
        public void ReadsElectricalAndSwitch()
        {
            Assert.True(_hpc.SetMeasureItem(MeasureItem.mA).IsCorrect);
            PressureControllerData_AllData data = _hpc.GetPressureControllerData_AllData().Result;
            Assert.Equal("mA", data.ElectricalUnit);
            // 4 to 20 is the usual current-loop range in mA.
            Assert.InRange(data.ElectricalValue, 4, 20);

            Assert.True(_hpc.SetMeasureItem(MeasureItem.Switch).IsCorrect);
            data = _hpc.GetPressureControllerData_AllData().Result;
            Assert.Equal("SW", data.ElectricalUnit);
            Assert.NotEqual(OpenCloseState.Unknow, data.SwitchValue.CurrentStatus);
        }

        [Fact]
        public void ListsShowsAndDeletesLoggerRecords()
        {
            int count = _hpc.GetDataLoggerCount().Result;
            Assert.True(count > 0);
            // The count check holds only when the list returned for the arguments 0 and 5 covers
            // every stored record.
            var records = _hpc.GetDataLoggerBriefInfo(0, 5).Result;
            Assert.Equal(count, records.Count);

            var record = records[0];
            var info = _hpc.GetDataLoggerInfo(new Guid(record.Guid)).Result;
            Assert.Equal(record.SetSamples, info.SampleAmount);
            Assert.Equal("P1", info.ChannelInfos[0].ChannelName);
            // DataLength from the brief record sizes the read, and a non-zero last sample shows
            // the final slot was filled rather than left at its default 0.
            float[] samples = _hpc.GetDataLoggerDatas(new Guid(record.Guid), record.DataLength);
            Assert.Equal(record.SetSamples, samples.Length);
            Assert.NotEqual(0f, samples[samples.Length - 1]);

            Assert.True(_hpc.DeleteDataLogger(new Guid(record.Guid)).IsCorrect);
            Assert.Equal(count - 1, _hpc.GetDataLoggerCount().Result);
            // A second delete of the same Guid fails because that record is already gone.
            Assert.False(_hpc.DeleteDataLogger(new Guid(record.Guid)).IsCorrect);
        }
    }
}
