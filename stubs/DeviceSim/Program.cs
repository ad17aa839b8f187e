// Device stand-in: a plain simulator of the pressure instruments, not a rebuild of them. Each
// argument kind=path opens a serial path (one end of a socat pseudo-terminal pair) and answers
// there as one instrument: hpc (SCPI, as over its USB link), 780 (SCPI), 761, 211, dpgm and 273
// (address-prefixed frames "<addr>:R:KEY" / "<addr>:W:KEY:value", answered by echoing the request
// and appending the fields). All instruments share one pressure line: a controller in control mode
// drives it to its set point, vent brings it to 0, and every reading (pressure, mA, V, switch)
// follows it in the unit and measure item last set. The HPC holds a few data-logger records.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using StandIn.Serial;

namespace DeviceSim
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: DeviceSim kind=path ...   kinds: hpc 780 761 211 dpgm 273");
                return;
            }
            foreach (string arg in args)
            {
                string[] kv = arg.Split(new[] { '=' }, 2);
                Start(kv[0], kv[1]);
                Console.WriteLine(kv[0] + " on " + kv[1]);
            }
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Opens path and answers there as the instrument kind, on a background thread.</summary>
        public static void Start(string kind, string path)
        {
            Instrument instrument = new Instrument(kind.ToLower());
            SerialLink port = new SerialLink(path, 9600, Parity.None, 8, StopBits.One);
            new Thread(() => Serve(instrument, port)) { IsBackground = true }.Start();
        }

        private static void Serve(Instrument instrument, SerialLink port)
        {
            StringBuilder pending = new StringBuilder();
            byte[] buffer = new byte[1024];
            while (true)
            {
                int n = port.Read(buffer, 1000);
                if (n == 0) continue;
                pending.Append(Encoding.ASCII.GetString(buffer, 0, n));
                int at;
                while ((at = pending.ToString().IndexOf('\n')) >= 0)
                {
                    string line = pending.ToString(0, at).Trim('\r', '\0', ' ');
                    pending.Remove(0, at + 1);
                    if (line.Length == 0) continue;
                    string reply;
                    lock (Instrument.Line) reply = instrument.Handle(line);
                    if (reply != null) port.Write(Encoding.ASCII.GetBytes(reply + "\n"));
                }
            }
        }
    }

    /// <summary>One record of the HPC's data logger.</summary>
    public class LoggerRecord
    {
        public Guid Id;
        public string Name, Operator, Notes;
        public DateTime Start;
        public int Interval;
        public float[] Samples;
    }

    public class Instrument
    {
        /// <summary>The shared pressure line, in kPa (also the lock of all instruments).</summary>
        public static readonly double[] Line = { 0 };

        // Unit name, 761 token, size in kPa; the position is the 761 unit index.
        private static readonly string[][] Units =
        {
            new[] { "Pa", "PA", "0.001" }, new[] { "kPa", "KPA", "1" }, new[] { "MPa", "MPA", "1000" }, new[] { "psi", "PSI", "6.894757" },
            new[] { "bar", "BAR", "100" }, new[] { "mbar", "MBAR", "0.1" }, new[] { "inHg", "INHG", "3.386389" }, new[] { "mmHg", "HG", "0.1333224" },
            new[] { "inH2O", "INH2O", "0.2490889" }, new[] { "mmH2O", "H2O", "0.00980665" }, new[] { "kgf/cm2", "KGF", "98.0665" }, new[] { "hPa", "HPA", "0.1" },
        };

        private readonly string _kind;
        private int _unit = 1;                          // kPa
        private double _target;                         // kPa
        private string _mode = "MEASURE";               // MEASURE, CONTROL, VENT
        private string _item = "mA";                    // mA, V, mV, SW
        private string _sensorMode = "GAUGE";
        private double _slew = 1;
        private readonly double _lo = -100, _hi = 1000, _spLo = -80, _spHi = 700;
        private int _error;                             // SCPI error queue (one entry)
        private readonly List<LoggerRecord> _records = new List<LoggerRecord>();

        public Instrument(string kind)
        {
            _kind = kind;
            if (kind != "hpc") return;
            for (int i = 0; i < 3; i++)
            {
                LoggerRecord r = new LoggerRecord
                {
                    Id = new Guid(i + 1, 0x681, 0, 1, 2, 3, 4, 5, 6, 7, 8), Name = "Logger " + (i + 1), Operator = "op" + i,
                    Notes = "leak test " + (i + 1), Start = new DateTime(2024, 3, 1 + i, 9, 0, 0), Interval = 1 + i,
                    Samples = Enumerable.Range(0, 200 + 100 * i).Select(k => (float)Math.Round(100 + 10 * i + Math.Sin(k / 10.0), 3)).ToArray()
                };
                _records.Add(r);
            }
        }

        private double Factor { get { return double.Parse(Units[_unit][2], CultureInfo.InvariantCulture); } }
        private string UnitName { get { return Units[_unit][0]; } }
        private string UnitToken { get { return Units[_unit][1]; } }
        private static string N(double v) { return Math.Round(v, 6).ToString("R", CultureInfo.InvariantCulture); }
        private string P(double kPa) { return N(kPa / Factor); }
        private double Pressure { get { return Line[0]; } }
        private double Fraction { get { return (Pressure - _lo) / (_hi - _lo); } }
        private string SwitchState { get { return Pressure >= (_lo + _hi) / 2 ? "1" : "0"; } }

        private string Elec
        {
            get
            {
                if (_item == "mA") return N(4 + 16 * Fraction);
                if (_item == "V") return N(1 + 4 * Fraction);
                if (_item == "mV") return N(1000 + 4000 * Fraction);
                return SwitchState;
            }
        }

        private static int FindUnit(string text)
        {
            text = text.Trim().Trim('"', '\'');
            int code;
            if (int.TryParse(text, out code)) return code >= 0 && code < Units.Length ? code : -1;
            return Array.FindIndex(Units, u => string.Equals(u[0], text, StringComparison.OrdinalIgnoreCase)
                                             || string.Equals(u[1], text, StringComparison.OrdinalIgnoreCase));
        }

        private void SetMode(string mode)
        {
            _mode = mode;
            if (mode == "CONTROL") Line[0] = _target;
            if (mode == "VENT") Line[0] = 0;
        }

        /// <summary>Sets the target in the current unit; false when outside the set-point range.</summary>
        private bool SetTarget(string text)
        {
            double v;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return false;
            v *= Factor;
            if (v < _spLo - 1e-9 || v > _spHi + 1e-9) return false;
            _target = v;
            if (_mode == "CONTROL") Line[0] = v;
            return true;
        }

        public string Handle(string line)
        {
            if (_kind == "hpc" || _kind == "780")
            {
                // The scanner probes every port with the legacy frame, SCPI instruments too.
                if (line.EndsWith(":R:OVER")) return _kind == "780" ? line + ":MPC V1.0" : null;
                List<string> replies = line.Split(new[] { ";:" }, StringSplitOptions.None).Select(Scpi).Where(r => r != null).ToList();
                return replies.Count == 0 ? null : string.Join(";", replies.ToArray());
            }
            return Frame(line);
        }

        #region SCPI (HPC and 780)
        private string Scpi(string command)
        {
            int space = command.IndexOf(' ');
            string head = (space < 0 ? command : command.Substring(0, space)).ToUpper();
            string arg = space < 0 ? string.Empty : command.Substring(space + 1).Trim();
            string argU = arg.Trim('"').ToUpper();
            bool hpc = _kind == "hpc";
            string ok = hpc ? null : "OK";
            switch (head)
            {
                case "DIAGNOSTIC:VERSION?": return hpc ? "HPC-MP V1.2.0" : "MPC V1.0";
                case "DIAGNOSTIC:IDN?": return hpc ? "HPC760-0001" : "MPC780-0001";
                case "DIAGNOSTIC:MODEL?": return hpc ? "HPC" : "MPC";
                case "DIAGNOSTIC:HOST?": return "2024-01-15";
                case "SENSE:PRESSURE1:RANGE:LOWER?":
                case "SENSE:PRESSURE:RANGE:LOWER?": return P(_lo) + "," + UnitName;
                case "SENSE:PRESSURE1:RANGE:UPPER?":
                case "SENSE:PRESSURE:RANGE:UPPER?": return P(_hi) + "," + UnitName;
                case "SOURCE:PRESSURE:LIMIT:LOWER?": return P(_spLo) + "," + UnitName;
                case "SOURCE:PRESSURE:LIMIT:UPPER?": return P(_spHi) + "," + UnitName;
                case "UNIT:PRESSURE?":
                case "UNIT:PRESSURE1?": return UnitName;
                case "UNIT:PRESSURE1":
                case "DIAGNOSTIC:UNIT:PRESSURE":
                    int unit = FindUnit(arg);
                    if (unit < 0) return Fail(-224);
                    _unit = unit;
                    return ok;
                case "MEASURE:SCALAR:PRESSURE1?": return P(Pressure) + "," + UnitName;
                case "SOURCE:PRESSURE?": return P(_target) + "," + UnitName;
                case "SOURCE:PRESSURE":
                    if (!SetTarget(arg)) return Fail(-222);
                    // The 780 controls as soon as it is given a set point (the program sends no mode
                    // change to it); the HPC is switched to control mode first.
                    if (_kind == "780") SetMode("CONTROL");
                    return null;
                case "OUTPUT:MODE":
                case "OUTPUT:PRESSURE:MODE":
                    SetMode(argU.StartsWith("CONT") ? "CONTROL" : argU.StartsWith("VENT") ? "VENT" : "MEASURE");
                    return null;
                case "OUTPUT:PRESSURE:MODE?": return _mode;
                case "SENSE:ELECTRICITY:FUNCTION":
                    _item = argU == "CURRENT" ? "mA" : argU == "VOLTAGE" ? "V" : argU.StartsWith("SWITCH") ? "SW" : _item;
                    return null;
                case "DIAGNOSTIC:MULTIMETER:SWITCH": _item = "SW"; return ok;
                case "DIAGNOSTIC:MULTIMETER:MA": _item = "mA"; return ok;
                case "DIAGNOSTIC:MULTIMETER:VOLTAGE": _item = "V"; return ok;
                case "DIAGNOSTIC:MULTIMETER:MILLIVOLT": _item = "mV"; return ok;
                case "DIAGNOSTIC:MULTIMETER:MEASURE?": return Elec + "," + _item;
                case "DIAGNOSTIC:CALIBRATION:ZERO:RUN": return "OK";
                case "DIAGNOSTIC:MACHINE:PRESSURE?":
                    // HPC: stable 0, mode 0 control / 1 measure / 2 vent; 780: stable 1, mode 0 vent / 1 control / 2 measure.
                    string mode = hpc ? (_mode == "CONTROL" ? "0" : _mode == "MEASURE" ? "1" : "2")
                                      : (_mode == "VENT" ? "0" : _mode == "CONTROL" ? "1" : "2");
                    string elec = _item == "SW" ? (hpc ? SwitchState + ",---,---,---,---" : SwitchState) + ":SW" : Elec + ":" + _item;
                    return P(Pressure) + ":" + elec + ":" + P(_target) + ":" + (hpc ? "0" : "1") + ":" + mode + ":0:0";
                case "SOURCE:PRESSURE:SLEW": double s; if (double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) _slew = s; return null;
                case "SOURCE:PRESSURE:SLEW?":
                    if (argU == "LOWER") return "0.1," + UnitName;
                    if (argU == "UPPER") return "100," + UnitName;
                    return N(_slew) + "," + UnitName;
                case "SOURCE:PRESSURE:SLEW:TYPE": return null;
                case "SOURCE:PRESSURE:SLEW:TYPE?": return "CUSTOM";
                case "SENSE:PRESSURE:MODE": _sensorMode = argU.StartsWith("ABS") ? "ABS" : "GAUGE"; return null;
                case "SENSE:PRESSURE:MODE?":
                case "SENSE:PRESSURE1:MODE?": return _sensorMode;
                case "SENSE:PRESSURE1:MODE": _sensorMode = argU.StartsWith("ABS") ? "ABS" : "GAUGE"; return null;
                case "SYSTEM:ERROR?":
                    string e = _error == 0 ? "0,\"No error\"" : _error + ",\"Error\"";
                    _error = 0;
                    return e;
                case "DATALOGGER:COUNT?": return hpc ? _records.Count.ToString() : Fail(-113);
                case "DATALOGGER:CATALOG?": return hpc ? Catalog(arg) : Fail(-113);
                case "DATALOGGER:LOGGERINFO?": return hpc ? Info(arg) : Fail(-113);
                case "DATALOGGER:DATA?": return hpc ? Data(arg) : Fail(-113);
                case "DATALOGGER:DELETE":
                    if (!hpc || _records.RemoveAll(r => r.Id.ToString() == arg.Trim()) == 0) return Fail(-224);
                    return null;
                default: return Fail(-113);
            }
        }

        /// <summary>Queues a SCPI error; the command itself gets no reply.</summary>
        private string Fail(int code)
        {
            _error = code;
            return null;
        }

        private LoggerRecord Record(string id) { return _records.FirstOrDefault(r => r.Id.ToString() == id.Trim()); }

        private string Catalog(string arg)
        {
            string[] a = arg.Split(',');
            int count = a.Length > 1 ? int.Parse(a[1]) : 5;
            StringBuilder x = new StringBuilder("<ArrayOfLoggerSqliteBriefInfo>");
            foreach (LoggerRecord r in _records.Take(count))
                x.Append("<LoggerSqliteBriefInfo><Guid>").Append(r.Id).Append("</Guid><StartTime>").Append(r.Start.ToString("s"))
                 .Append("</StartTime><LoggerName>").Append(r.Name).Append("</LoggerName><LoggerOperator>").Append(r.Operator)
                 .Append("</LoggerOperator><Notes>").Append(r.Notes).Append("</Notes><SetSamples>").Append(r.Samples.Length)
                 .Append("</SetSamples><SetInterval>").Append(r.Interval).Append("</SetInterval><LoggerFilePath>/data/").Append(r.Id)
                 .Append(".db</LoggerFilePath><DataLength>").Append(r.Samples.Length * 4).Append("</DataLength></LoggerSqliteBriefInfo>");
            return x.Append("</ArrayOfLoggerSqliteBriefInfo>").ToString();
        }

        private string Info(string arg)
        {
            LoggerRecord r = Record(arg);
            if (r == null) return Fail(-224);
            return "<LoggerInfo><SampleAmount>" + r.Samples.Length + "</SampleAmount><Interval>" + r.Interval + "</Interval><ChannelNum>1</ChannelNum><RecordTime>"
                 + r.Start.ToString("s") + "</RecordTime><ChannelInfos><ChannelInfo><SN>1</SN><Lrv>" + N(_lo) + "</Lrv><Urv>" + N(_hi)
                 + "</Urv><ChannelUnit><Id>1</Id><Name>kPa</Name><Alias>kPa</Alias><Official>kPa</Official><UnitType>Pressure</UnitType></ChannelUnit>"
                 + "<ChannelName>P1</ChannelName></ChannelInfo></ChannelInfos></LoggerInfo>";
        }

        /// <summary>"guid,start,length": length bytes from byte offset start, 4 bytes a sample.</summary>
        private string Data(string arg)
        {
            string[] a = arg.Split(',');
            LoggerRecord r = Record(a[0]);
            if (r == null || a.Length < 3) return Fail(-224);
            StringBuilder x = new StringBuilder("<ArrayOfFloat>");
            foreach (float f in r.Samples.Skip(int.Parse(a[1]) / 4).Take(int.Parse(a[2]) / 4))
                x.Append("<float>").Append(f.ToString("R", CultureInfo.InvariantCulture)).Append("</float>");
            return x.Append("</ArrayOfFloat>").ToString();
        }
        #endregion

        #region Address-prefixed frames (761, 211, DPGM, 273)
        private string Frame(string line)
        {
            string[] f = line.TrimEnd(':').Split(':');
            if (f.Length < 3) return null;
            string echo = f[0] + ":" + f[1] + ":" + f[2] + ":";
            string key = f[2].ToUpper(), value = f.Length > 3 ? f[3] : string.Empty;
            string reply = f[1] == "R" ? Read(key) : f[1] == "W" ? Write(key, value) : null;
            return reply == null ? echo + "E:" + key : echo + reply;
        }

        private string Read(string key)
        {
            bool apc = _kind == "761";
            string unit = apc ? UnitToken : UnitName;
            string range = P(_lo) + ":" + P(_hi) + ":" + unit;
            switch (key)
            {
                case "OTYPE": return apc ? "811" : _kind == "273" ? "273" : "211";
                case "OVER": return apc ? "APC V1.0" : _kind == "273" ? "ConST273 V1.0" : _kind == "dpgm" ? "DPGM V1.0" : "ConST211 V1.0";
                case "OCODE":
                case "ODEVSN": return _kind.ToUpper() + "-0001";
                case "OPRDA":
                case "OMFRDATE": return "2024-01-15";
                case "CPV":
                case "MRMD": return P(Pressure) + ":" + unit;
                case "ORAN":
                case "ORANH":
                case "ORANL":
                case "ORANE": return range;
                case "OSETPRANGE":
                case "OCTRLPRESSURE": return P(_spLo) + ":" + P(_spHi) + ":" + unit;
                case "OCURRENTIPM": return "0";
                case "OHARDVER": return "APC-HP V1";
                case "OIPMUNIT": return _unit + ":" + UnitToken;
                case "CSV": return P(_target) + ":" + unit;
                case "ORUNKIND": return _mode == "CONTROL" ? "1" : "0";
                case "OENABLEABS": return "0";
                case "CPFORMSTAT": return _sensorMode == "ABS" ? "0" : "1";
                case "UNCOE": return "1.0000";
                case "MVAL": return _item == "SW" ? (apc ? SwitchState : SwitchState + ":SW") : Elec + ":" + _item;
                case "OALLCTRLDATA":
                    string elec = _item == "SW" ? SwitchState + ":SW" : Elec + ":" + _item;
                    string mode = _mode == "VENT" ? "1" : _mode == "CONTROL" ? "2" : "0";
                    return P(Pressure) + ":" + elec + ":" + P(_target) + ":1:" + mode + ":0:0";
                default: return null;
            }
        }

        private string Write(string key, string value)
        {
            switch (key)
            {
                case "OUNIT":
                case "OIPMUNIT":
                    int unit = FindUnit(value);
                    if (unit < 0) return null;
                    _unit = unit;
                    return "OK";
                case "MITEM": _item = value == "0" ? "V" : value == "1" ? "mA" : "SW"; return "OK";
                case "MCONE": _item = value == "I" ? "mA" : value == "V" ? "V" : "SW"; return "OK";
                case "CVENT": SetMode("VENT"); return "OK";
                case "CSTANDBY": SetMode(value == "1" ? "MEASURE" : "CONTROL"); return "OK";
                case "CSV":
                    if (!SetTarget(value)) return null;
                    SetMode("CONTROL");
                    return "OK";
                case "CPFORMSTAT": _sensorMode = value == "0" ? "ABS" : "GAUGE"; return "OK";
                case "OBEEP":
                case "UNCOE":
                case "CSLEWRATE":
                case "CSWITCHRANGE":
                case "PINTHZERO":
                case "PINTLZERO": return "OK";
                default: return null;
            }
        }
        #endregion
    }
}
