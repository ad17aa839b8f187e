// Stand-in for the maker's serial library ZalmeVex.IOCom.SelvenoIOComm: a text-frame link over
// System.IO.Ports.SerialPort (a pseudo-terminal opens as a plain file). The settings come from an
// INI file (IOSet\reference.IO), section [<name>] first, then [IOSet]:
//   Port=COM1  BaudRate=9600  DataBits=8  Parity=None  StopBits=One  NewLine=\n  ReplyTimeout=500
// A missing file or key keeps these defaults. Transact sends a frame with NewLine and returns the
// first reply line that holds the expected text, sending the frame again up to the given count.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using StandIn.Serial;

namespace ZalmeVex.IOCom.SelvenoIOComm
{
    public class IOSettings
    {
        public string port = "COM1";
        public int baudRate = 9600;
        public int dataBits = 8;
        public Parity parity = Parity.None;
        public StopBits stopBits = StopBits.One;
        public string newLine = "\n";
        /// <summary>Time (ms) a reply may take beyond the frame's own delay.</summary>
        public int replyTimeout = 500;
    }

    public class IOComm : IDisposable
    {
        private SerialLink _port;
        private readonly StringBuilder _pending = new StringBuilder();

        public IOComm(string name, string ioSetFile)
        {
            settings = new IOSettings();
            Dictionary<string, string> keys = ReadIni(ioSetFile, "IOSet");
            foreach (KeyValuePair<string, string> pair in ReadIni(ioSetFile, name)) keys[pair.Key] = pair.Value;
            string value;
            if (keys.TryGetValue("port", out value)) settings.port = value;
            if (keys.TryGetValue("baudrate", out value)) settings.baudRate = int.Parse(value);
            if (keys.TryGetValue("databits", out value)) settings.dataBits = int.Parse(value);
            if (keys.TryGetValue("parity", out value)) settings.parity = (Parity)Enum.Parse(typeof(Parity), value, true);
            if (keys.TryGetValue("stopbits", out value)) settings.stopBits = (StopBits)Enum.Parse(typeof(StopBits), value, true);
            if (keys.TryGetValue("newline", out value)) settings.newLine = value.Replace("\\r", "\r").Replace("\\n", "\n");
            if (keys.TryGetValue("replytimeout", out value)) settings.replyTimeout = int.Parse(value);
        }

        public IOSettings settings;

        public bool Online { get { return _port != null; } }

        /// <summary>Opens settings.port; on failure the link stays offline.</summary>
        public void Open()
        {
            Close();
            try
            {
                _port = new SerialLink(settings.port, settings.baudRate, settings.parity, settings.dataBits, settings.stopBits);
            }
            catch (Exception)
            {
                _port = null;
            }
        }

        public void Close()
        {
            if (_port != null)
            {
                try { _port.Dispose(); } catch (Exception) { }
                _port = null;
            }
            _pending.Length = 0;
        }

        public void Dispose() { Close(); }

        /// <summary>
        /// Sends frame up to sendTimes times until a reply line containing judge comes back (any reply when
        /// judge is empty), waiting delay + replyTimeout ms each time. Returns that reply, else the last
        /// reply, else "".
        /// </summary>
        public object Transact(string frame, int delay, int sendTimes, string judge, bool discardBefore)
        {
            string last = string.Empty;
            if (!Online) return last;
            for (int i = 0; i < Math.Max(1, sendTimes); i++)
            {
                try
                {
                    if (discardBefore)
                    {
                        _pending.Length = 0;
                        _port.Discard();
                    }
                    byte[] data = Encoding.ASCII.GetBytes(frame + settings.newLine);
                    _port.Write(data);
                    string reply = ReadLine(delay + settings.replyTimeout);
                    if (reply == null) continue;
                    last = reply;
                    if (string.IsNullOrEmpty(judge) || reply.Contains(judge)) return reply;
                }
                catch (Exception)
                {
                    Close();
                    return last;
                }
            }
            return last;
        }

        private string ReadLine(int timeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (true)
            {
                string text = _pending.ToString();
                int at = text.IndexOf(settings.newLine, StringComparison.Ordinal);
                if (at >= 0)
                {
                    _pending.Remove(0, at + settings.newLine.Length);
                    return text.Substring(0, at).TrimEnd('\r');
                }
                int left = (int)(end - DateTime.Now).TotalMilliseconds;
                if (left <= 0) return null;
                byte[] buffer = new byte[1024];
                int n = _port.Read(buffer, left);
                _pending.Append(Encoding.ASCII.GetString(buffer, 0, n));
            }
        }

        private static Dictionary<string, string> ReadIni(string file, string section)
        {
            Dictionary<string, string> keys = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return keys;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                    inSection = string.Equals(line.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && line.Contains("=") && !line.StartsWith(";"))
                    keys[line.Substring(0, line.IndexOf('=')).Trim().ToLower()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return keys;
        }
    }
}
