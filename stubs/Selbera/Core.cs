// Stand-in for the maker's Selbera.Comm.Core library: the link to an instrument. A link is a
// serial port (a real port or a pseudo-terminal) or a TCP connection; it writes command text and
// reads reply lines with a timeout.
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using StandIn.Serial;

namespace Selbera.Comm.Core
{
    public interface ICommClient
    {
        CommSettings Settings { get; }
        bool IsOpen { get; }
        bool Open();
        void Close();
        void Write(string text);
        /// <summary>Reads up to the end flag; null when nothing complete came within the timeout.</summary>
        string ReadTo(string endFlag, int timeout);
        void Discard();
    }

    [Serializable]
    public class CommSettings
    {
        public string PortName { get; set; }
        public int BaudRate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public StopBits StopBits { get; set; } = StopBits.One;
        public Parity Parity { get; set; } = Parity.None;
        public IPAddress Address { get; set; }
        public int Port { get; set; }
        public Encoding Encoding { get; set; } = Encoding.ASCII;
    }

    /// <summary>The link named by CommSettings: a TCP connection when Address is set, else a serial port.</summary>
    [Serializable]
    public class CommClient : ICommClient
    {
        [NonSerialized] private SerialLink _serial;
        [NonSerialized] private TcpClient _tcp;
        private readonly StringBuilder _pending = new StringBuilder();

        public CommClient(CommSettings settings) { Settings = settings; }

        public CommSettings Settings { get; private set; }
        public bool IsOpen { get { return _serial != null || _tcp != null; } }

        public bool Open()
        {
            if (IsOpen) return true;
            try
            {
                if (Settings.Address != null)
                {
                    _tcp = new TcpClient();
                    _tcp.Connect(Settings.Address, Settings.Port);
                }
                else
                    _serial = new SerialLink(Settings.PortName, Settings.BaudRate, Settings.Parity, Settings.DataBits, Settings.StopBits);
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        public void Close()
        {
            try { if (_serial != null) _serial.Dispose(); } catch (Exception) { }
            try { if (_tcp != null) _tcp.Close(); } catch (Exception) { }
            _serial = null;
            _tcp = null;
            _pending.Length = 0;
        }

        public void Write(string text)
        {
            byte[] data = Settings.Encoding.GetBytes(text);
            if (_serial != null) _serial.Write(data);
            else _tcp.GetStream().Write(data, 0, data.Length);
        }

        public void Discard()
        {
            _pending.Length = 0;
            if (_serial != null) _serial.Discard();
        }

        public string ReadTo(string endFlag, int timeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            byte[] buffer = new byte[4096];
            while (true)
            {
                string text = _pending.ToString();
                int at = text.IndexOf(endFlag, StringComparison.Ordinal);
                if (at >= 0)
                {
                    _pending.Remove(0, at + endFlag.Length);
                    return text.Substring(0, at);
                }
                int left = (int)(end - DateTime.Now).TotalMilliseconds;
                if (left <= 0) return null;
                int n;
                try
                {
                    if (_serial != null) n = _serial.Read(buffer, left);
                    else
                    {
                        _tcp.GetStream().ReadTimeout = left;
                        n = _tcp.GetStream().Read(buffer, 0, buffer.Length);
                    }
                }
                catch (IOException) { return null; }
                _pending.Append(Settings.Encoding.GetString(buffer, 0, n));
            }
        }
    }

    public class DateTimeFormat
    {
        public string Format { get; set; } = "yyyy,M,d";
    }

    public static class CommMate
    {
        /// <summary>Reads a date in the given format, else as the culture reads it.</summary>
        public static DateTime StringToDateTime(string text, DateTimeFormat format, CultureInfo culture)
        {
            DateTime value;
            if (DateTime.TryParseExact(text.Trim(), format.Format, culture, DateTimeStyles.None, out value)) return value;
            return DateTime.Parse(text, culture);
        }
    }

    public enum CRCCoding { CRC_CCITT }

    public class CRCEntity
    {
        public CRCEntity(CRCCoding coding) { Coding = coding; }
        public CRCCoding Coding { get; private set; }

        /// <summary>CRC-16/CCITT (polynomial 0x1021, start 0xFFFF).</summary>
        public ushort SumCcitt(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }
}
