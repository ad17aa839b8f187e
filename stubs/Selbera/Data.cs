// Stand-in for the maker's Selbera.Comm.Data library: the enums and records the HPC calls use,
// the parsers that read the HPC's reply texts into them (AnalyseDataHelper,
// AnalyseReturnValueHandlers) and the XML reader for replies that carry a serialised record.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Selbera.Comm.Commander;
using Selbera.Domain;
using Selbera.Domain.DataProcessing;
using Selbera.Domain.Electricity;
using Selbera.Domain.Mechanics;

namespace Selbera.Comm.Data.Common
{
    public enum PressureType { Absolute, Gauge, unknow }
    public enum PressureControlMode { Control, Measure, Vent, Idle, LeakageTest, Unknow }
    public enum PressureStableState { Stable, Run }
    public enum OpenCloseState { Open, Close, Lock, Unknow }
    public enum OnOFFLineState { Online, Offline, On, Off, Unknow }
    public enum CheckStata { OK, Fault, UnKnown }
    public enum TestState { UnKnown, InProgress, Completed, Exception, PositivePresTestFailed, NegativePresTestFailed, PositivePersSensorOverproof, NegativePresSensorOverproof }
    public enum PressureModuleType { UnKnown, CDP, CDPH, DPS100 }
    public enum PressureRateType { Default, Custom }
    public enum PowerSupplyMode { Internal, External }
    public enum Power24VState { Open, Close }
    public enum PumpState { Unknown, Start, Stop }
    public enum InstrumentCategory : ushort { Unkown, PressureDigitalGauge, PressureSwitch, PressureTransmitter, PressureIPConverter, PressureValveOpening, PressureDialGauge }
    public enum TaskCreationFlags { Local, Remote }
    public enum DIPressureType { G, A }
    public enum XferFunTypes { Linear, SquareRoot }
    public enum SwitchType { NormallyOpen, NormallyClosed }
    public enum IOType { Input, Output }
    public enum TaskResultTypes { Unkown, AsFound, AsLeft }
    public enum TransmitterTypes { Analog, Digital }
    public enum TransmitterProcessTypes { AO, DO }

    [Serializable]
    public class ValueAndUnit
    {
        public ValueAndUnit(double value, string unit) { Value = value; Unit = unit; }
        public double Value { get; set; }
        public string Unit { get; set; }
    }

    [Serializable]
    public class SwitchActionValue
    {
        public static readonly SwitchActionValue Empty = new SwitchActionValue(OpenCloseState.Unknow, Pressure.Empty);
        public SwitchActionValue(OpenCloseState state, Pressure pressure) { State = state; Pressure = pressure; }
        public OpenCloseState State { get; private set; }
        public Pressure Pressure { get; private set; }
    }

    [Serializable]
    public class SwitchValue
    {
        public OpenCloseState CurrentStatus { get; set; } = OpenCloseState.Unknow;
        public SwitchActionValue FitstActionValue { get; set; } = SwitchActionValue.Empty;
        public SwitchActionValue SecondActionValue { get; set; } = SwitchActionValue.Empty;
    }

    [Serializable]
    public class iVersion
    {
        public string Prefix { get; set; } = string.Empty;
        public byte Major { get; set; }
        public byte Minor { get; set; }
        public byte TestNumber { get; set; }
    }

    /// <summary>What the HPC reports at once: pressures, electrical reading or switch, mode and state.</summary>
    [Serializable]
    public class PressureControllerData_AllData
    {
        public Pressure CurrentPressure { get; set; } = Pressure.Empty;
        public Pressure TargetPressure { get; set; } = Pressure.Empty;
        public string ElectricalUnit { get; set; } = string.Empty;
        public double ElectricalValue { get; set; } = double.NaN;
        public SwitchValue SwitchValue { get; set; } = new SwitchValue();
        public PressureControlMode ControlMode { get; set; } = PressureControlMode.Unknow;
        public PressureStableState StableState { get; set; } = PressureStableState.Run;
        public bool IsError { get; set; }
        public bool IsBusy { get; set; }
    }

    /// <summary>A command text followed by the terminator characters.</summary>
    public class iSCPICommand
    {
        private readonly string _text;

        public iSCPICommand(char[] postfixs, Encoding encoding) : this(postfixs, encoding, string.Empty) { }
        public iSCPICommand(char[] postfixs, Encoding encoding, string cmd) { _text = cmd + new string(postfixs); Encoding = encoding; }

        public Encoding Encoding { get; private set; }
        public string GetCmdString() { return _text; }
    }

    [Serializable]
    public class DefaultDeviceCommSettings
    {
        public DefaultDeviceCommSettings(bool serial, bool tcp, bool usb, int baudRate, int dataBits, StopBits stopBits, Parity parity)
        {
            BaudRate = baudRate;
            DataBits = dataBits;
            StopBits = stopBits;
            Parity = parity;
        }

        public int BaudRate { get; private set; }
        public int DataBits { get; private set; }
        public StopBits StopBits { get; private set; }
        public Parity Parity { get; private set; }
    }

    public static class XmlDataConvert
    {
        public static T XmlDeserialize<T>(Type type, string xml)
        {
            using (StringReader reader = new StringReader(xml))
                return (T)new XmlSerializer(type).Deserialize(reader);
        }
    }

    public static class CheckStateParser
    {
        public static bool TryParsCalibrationCheckState(this string text, out CheckStata state)
        {
            state = text.Trim() == "1" ? CheckStata.OK : text.Trim() == "0" ? CheckStata.Fault : CheckStata.UnKnown;
            return state != CheckStata.UnKnown;
        }
    }
}

namespace Selbera.Comm.Data.HPC
{
    public enum MeasureItem { None, Pressure, mA, V, Switch, PNPSwitch, NPNSwitch }
    public enum SourceItem { mA }
    public enum SourceMode { ORIGINAL, CalAfter }
    public enum PowerState { UnKnown, Normal, Abnormal }
    public enum WIFIConnector { Unknow, OPEN, WPA, WPA2 }
    public enum SensorCalibrationItem { SupplySensorCali, VacuumSensorCali }
    public enum PressureSwitchAutoCalibrationMode { Mode1, Mode2 }
    public enum PressureSwitchAutoCalibrationState { Idle, Running, Done }
    public enum CalItem { mA, V }
    public enum DataType { Pressure, Electricity }
    public enum SearchState { Start, Stop }
    public enum PumpTestItem { Positive, Negative }
    public enum FunctionType { LeakTest }
    public enum HartProcessItem { Search }
    public enum DeviceModel { DP, LLP, MP }
}

namespace Selbera.Comm.Devices
{
    using Selbera.Comm.Data.Common;

    /// <summary>Parsers for the HPC's reply texts; each returns null when the text does not parse.</summary>
    public static class AnalyseDataHelper
    {
        private static string[] Fields(string reply, char separator) { return reply.Replace("\"", "").Replace("'", "").Split(separator).Select(s => s.Trim()).ToArray(); }

        public static object GetPressureUnit(string reply)
        {
            Unit unit;
            return PressureUnit.CnvrtHPCUnit(reply, out unit) ? unit : null;
        }

        public static object GetPressureControlMode(string reply)
        {
            string t = reply.Trim().ToUpper();
            if (t.StartsWith("CONT")) return PressureControlMode.Control;
            if (t.StartsWith("MEAS")) return PressureControlMode.Measure;
            if (t.StartsWith("VENT")) return PressureControlMode.Vent;
            if (t.StartsWith("LEAK")) return PressureControlMode.LeakageTest;
            return null;
        }

        public static object GetPressureStableState(string reply)
        {
            string t = reply.Trim().ToUpper();
            return t == "1" || t.StartsWith("STAB") ? PressureStableState.Stable : t == "0" || t.StartsWith("RUN") ? (object)PressureStableState.Run : null;
        }

        public static object GetPressureRateType(string reply)
        {
            string t = reply.Trim().ToUpper();
            return t.StartsWith("CUST") ? PressureRateType.Custom : t.StartsWith("DEF") ? (object)PressureRateType.Default : null;
        }

        public static object GetPressureStability(string reply) { return GetDouble(reply); }

        public static object GetPowerState(string reply)
        {
            string t = reply.Trim();
            return t == "1" ? Selbera.Comm.Data.HPC.PowerState.Normal : t == "0" ? (object)Selbera.Comm.Data.HPC.PowerState.Abnormal : null;
        }

        public static object GetHartSupplyMode(string reply)
        {
            string t = reply.Trim().ToUpper();
            return t.StartsWith("INT") ? PowerSupplyMode.Internal : t.StartsWith("EXT") ? (object)PowerSupplyMode.External : null;
        }

        /// <summary>"value,unit" of the electrical reading.</summary>
        public static object GetValueAndUnit_CurrentVoltageValue(string reply)
        {
            string[] f = Fields(reply, ',');
            double v;
            return f.Length >= 2 && DataConverter.ICStringToDouble(f[0], out v) ? new ValueAndUnit(v, f[1]) : null;
        }

        public static object Get_mA(string reply)
        {
            double v;
            return DataConverter.ICStringToDouble(Fields(reply, ',')[0], out v) ? new Current(v, CurrentUnit.mA) : null;
        }

        public static object Get_V(string reply)
        {
            double v;
            return DataConverter.ICStringToDouble(Fields(reply, ',')[0], out v) ? new Voltage(v, VoltageUnit.V) : null;
        }

        public static object GetCurrentRange(string reply)
        {
            string[] f = Fields(reply, ',');
            double lo, hi;
            return f.Length >= 2 && DataConverter.ICStringToDouble(f[0], out lo) && DataConverter.ICStringToDouble(f[1], out hi)
                ? new CurrentRange(new Current(lo, CurrentUnit.mA), new Current(hi, CurrentUnit.mA)) : null;
        }

        public static object GetVoltRange(string reply)
        {
            string[] f = Fields(reply, ',');
            double lo, hi;
            return f.Length >= 2 && DataConverter.ICStringToDouble(f[0], out lo) && DataConverter.ICStringToDouble(f[1], out hi)
                ? new VoltageRange(new Voltage(lo, VoltageUnit.V), new Voltage(hi, VoltageUnit.V)) : null;
        }

        private static object GetDouble(string reply)
        {
            double v;
            return DataConverter.ICStringToDouble(Fields(reply, ',')[0], out v) ? (object)v : null;
        }

        /// <summary>
        /// Reads the three replies of UNIT:PRESsure?, DIAGnostic:MAChine:PRESsure? and MEASure:SCALar:PRESsure1?.
        /// The middle one is "p:elec:elecUnit:target:stable:mode:error:x", stable 0 = stable, mode 0 control,
        /// 1 measure, 2 vent; for a switch the unit is SW and elec is "state,s1,v1,s2,v2" (state 1 = open).
        /// </summary>
        public static object GetPressureController(List<iResult> content, string firstRequest, string firstResponse)
        {
            if (content.Count < 3) return null;
            Unit unit;
            Pressure current = AnalyseReturnValueHandlers.GetPressureParser(content[2].Response);
            string[] f = content[1].Response.Split(':');
            double target, elec;
            if (!PressureUnit.TryParse(firstResponse, out unit) || current.IsEmpty() || f.Length < 8
                || !DataConverter.ICStringToDouble(f[3], out target)) return null;

            PressureControllerData_AllData data = new PressureControllerData_AllData();
            data.CurrentPressure = current;
            data.TargetPressure = new Pressure(target, unit);
            data.ElectricalUnit = f[2];
            if (f[2] == "SW")
            {
                string state = f[1].Split(',')[0];
                data.SwitchValue.CurrentStatus = state == "1" ? OpenCloseState.Open : state == "0" ? OpenCloseState.Close : OpenCloseState.Unknow;
            }
            else if (DataConverter.ICStringToDouble(f[1], out elec))
                data.ElectricalValue = elec;
            data.StableState = f[4] == "0" ? PressureStableState.Stable : PressureStableState.Run;
            data.ControlMode = f[5] == "0" ? PressureControlMode.Control : f[5] == "1" ? PressureControlMode.Measure
                             : f[5] == "2" ? PressureControlMode.Vent : PressureControlMode.Unknow;
            int error;
            data.IsError = int.TryParse(f[6], out error) && error > 0;
            return data;
        }
    }

    public static class AnalyseReturnValueHandlers
    {
        /// <summary>"value,unit"; Pressure.Empty when the text does not parse.</summary>
        public static Pressure GetPressureParser(string reply)
        {
            string[] f = reply.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            double value;
            Unit unit;
            if (f.Length < 2 || !DataConverter.ICStringToDouble(f[0], out value) || !PressureUnit.TryParse(f[1], out unit))
                return Pressure.Empty;
            return new Pressure(value, unit);
        }
    }
}

namespace Selbera.Comm.Devices.Interface
{
    // Capability markers the HPC declares.
    public interface IResettable { }
    public interface IVersionStringReadable { }
    public interface ISerialNumberModifiable { }
    public interface IDevTypeModifiable { }
    public interface IKeyboardLockable { }
    public interface ISystemDateTimeModifiable { }
    public interface IBuzzerSettable { }
    public interface IPressureControllerDataReadable_AllData { }
    public interface ISupplyPressureMeasurementReadable { }
    public interface IVacuumPressureMeasurementReadable { }
    public interface IAtmosReadable { }
    public interface IPressureControlRangeModifiable { }
    public interface IPressureSetValueModifiable { }
    public interface IPressureControlModeModifiable { }
    public interface IMeasureValueReadable_Switch { }
    public interface IPressureStableStateReadable { }
    public interface IVentPressureModifiable { }
    public interface IMeasureItemChangable_mA { }
    public interface IMeasureItemChangable_V { }
    public interface IMeasureItemChangable_Switch { }
    public interface IMeasureValueReadable { }
    public interface I24VStateChangable { }
}
