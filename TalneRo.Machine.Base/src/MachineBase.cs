/*
 * Wraps one machine's serial-style communication link: it holds the port, baud rate, address and
 * settings-file path, creates the communication object on first use, and sends commands through
 * it. Configure the object with SetMachinePort, SetBandRate and SetIOSetFilePath, then call Open
 * or SendCMD. SendCMD reopens the link when it is offline, serializes callers on the instance and
 * reports every response through DataReceived. OnlineState tracks the last known link state and
 * raises OnlineChanged only when that state flips. ResolveMessage and ReplaceCommand cut the
 * echoed command off a reply and pick colon-separated fields out of the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalneRo.Machine.Base
{
    /// <summary>
    /// 机台基类
    /// </summary>
    public abstract class MachineBase : IDisposable
    {
        #region Ctor
        /// <summary>
        /// 复制构造函数
        /// </summary>
        /// <param name="machine"></param>
        public MachineBase(MachineBase machine)
        {
            // A null source leaves every field at its default; otherwise only the name and the
            // communication object are taken over, and port, address, baud rate and path keep
            // their defaults.
            if (machine != null)
            {
                this._name = machine._name;
                this._serialPort = machine._serialPort;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected MachineBase(string name)
        {
            this._name = name;
        }
        #endregion

        /// <summary>
        /// OnlineChanged receives the machine name and the new state; DataReceived receives this
        /// machine, the response text and the command that produced it.
        /// </summary>
        public event OnlineChangedHandle OnlineChanged;
        public event DataReceivedHandler DataReceived;
        #region Fields
        /// <summary>
        /// 机台名称
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// 机台的通讯口
        /// </summary>
        private ZalmeVex.IOCom.SelvenoIOComm.IOComm _serialPort;
        private bool _onlineState = false;

        private string _IOSetFilePath = "";
        /// <summary>
        /// Default port used by Open until SetMachinePort accepts a new name.
        /// </summary>
        public string _port = "COM1";
        private int _address = 1;
        private bool _Enabled = true;

        /// <summary>
        /// -1 means unset: Open only applies a positive value, so the communication object's own
        /// baud rate stays in force otherwise.
        /// </summary>
        private int _bandrate = -1;
        private bool _IsSCPI = false;
        private string _location;

        #endregion

        #region Propertie
        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }
        /// <summary>
        /// 获取机台名称
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// 获取机台通讯口
        /// </summary>
        protected ZalmeVex.IOCom.SelvenoIOComm.IOComm SerialPort 
        {
            get 
            {
                // Created lazily from the name and IOSetFilePath, so SetIOSetFilePath must run
                // before the first Open, SendCMD or Close; later path changes do not reach an
                // existing object.
                if (_serialPort == null)
                {
                    TalneRo.Base.TalneRoFile.RemoveFileReadOnly(this.IOSetFilePath);
                    _serialPort = new ZalmeVex.IOCom.SelvenoIOComm.IOComm(this._name, this.IOSetFilePath);
                }
                return _serialPort; 
            }
        }


        public string IOSetFilePath 
        {
            get { return this._IOSetFilePath; }        
        }

        /// <summary>
        /// 获取通讯口的在线离线状态
        /// </summary>
        public virtual bool Online
        {
            get
            {
                // Reports offline until the communication object exists, without creating it.
                if (_serialPort == null) return false;

                return _serialPort.Online;
            }
        }

        public bool OnlineState
        {
            get
            {
                return this._onlineState;
            }
            set
            {
                // Assigning the current value raises nothing, so repeated refreshes from Open,
                // Close and SendCMD fire OnlineChanged only on a real change.
                if (this._onlineState == value)
                    return;
                this._onlineState = value;

                // Subscriber exceptions are swallowed so a failing handler cannot abort Open,
                // Close or SendCMD.
                try
                {
                    if (OnlineChanged != null)
                        OnlineChanged(this.Name, value);
                }
                catch
                {
                }
            }
        }

        public int Address
        {
            get
            {
                return _address;
            }
        }

        public bool Enabled
        {
            set
            {
                _Enabled = value;
            }
            get
            {
                return _Enabled;
            }
        }

        public int BandRate
        {
            get
            {
                return _bandrate;
            }
        }

        public bool IsSCPI
        {
            get
            {
                return _IsSCPI;
            }
            set
            {
                _IsSCPI = value;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// 打开通讯口
        /// 如果打开失败产生异常
        /// </summary>
        public virtual bool Open()
        {
            //机台的在线离线状态需要设置
            this.SerialPort.settings.port = this._port;
            // The port is applied on every Open, but the baud rate only after SetBandRate stored a
            // positive value.
            if (_bandrate > 0)
                this.SerialPort.settings.baudRate = _bandrate;

            SerialPort.Open();
            // Refreshes OnlineState from the link so subscribers learn whether the open succeeded.
            this.OnlineState = this.Online;
            return Online;
        }

        /// <summary>
        /// 设置机台地址
        /// </summary>
        /// <param name="machineAddress"></param>
        public void SetMachineAddress(int machineAddress)
        {
            // Clamps into the byte range: -5 becomes 0 and 300 becomes 255.
            if (machineAddress < 0)
            {
                machineAddress = 0;
            }
            else if (machineAddress > byte.MaxValue)
            {
                machineAddress = byte.MaxValue;
            }
            this._address = machineAddress;
        }

        /// <summary>
        /// 设置机台端口
        /// </summary>
        /// <param name="portName"></param>
        public void SetMachinePort(string portName)
        {
            if (portName == null || portName.Trim() == string.Empty)
                return;
            
            portName = portName.Trim();

            // A device path (Linux/Mono port names such as /dev/ttyUSB0) is kept as it is.
            if (portName.StartsWith("/"))
            {
                this._port = portName;
                return;
            }
            // Otherwise only "COM" followed by an integer is accepted, so " com3 " is stored as
            // "COM3". Any other input leaves the current port unchanged.
            if (!portName.ToUpper().StartsWith("COM"))
                return;

            // The parsed number is discarded; it only checks that the text after "COM" is an
            // integer, e.g. "COM12" passes and "COMX" is rejected.
            int port = 1;
            if (!int.TryParse(portName.ToUpper().Replace("COM", ""), out port))
                return;

            this._port = portName.ToUpper();
        }

        public void SetIOSetFilePath(string path)
        {
            this._IOSetFilePath=path;
        }

        public void SetBandRate(int bandrate)
        {
            this._bandrate = bandrate;
        }

        /// <summary>
        /// 关闭通讯口
        /// </summary>
        public virtual bool Close()
        {
            // Closes only a link that is online; an already offline link counts as closed and
            // yields true.
            if (this.SerialPort != null && this.SerialPort.Online)
            {
                SerialPort.Close();
                this.OnlineState = this.Online;
                return !this.Online;
            }
            return true;
        }

        /// <summary>
        /// 向机台发送字符串命令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public virtual string SendCMD(CmdInfo cmd)
        {
            //机台发送命令时的线程同步控制
            lock (this)
            {
                // Refreshes the stored state first so a link that dropped since the last call
                // raises OnlineChanged before anything is sent.
                this.OnlineState = this.Online;

                // A disabled machine throws before any port access, so no reopen is attempted.
                if (!this.Enabled)
                {
                    throw new UserException();
                }
                if (!this.Online)
                {
                    Open();
                }

                string resp = string.Empty;

                // SCPI mode sends the trimmed Cmd text; otherwise the whole CmdInfo is sent as
                // formatted by its ToString.
                if (IsSCPI)
                {
                    resp = Convert.ToString(this.SerialPort.Transact(cmd.Cmd.Trim(), cmd.DelayTime, cmd.SendCycTime,cmd.JudgeValue,true));
                }
                else
                {
                    resp = Convert.ToString(this.SerialPort.Transact(cmd.ToString(), cmd.DelayTime, cmd.SendCycTime, cmd.JudgeValue, true));
                }

                // Callers and DataReceived subscribers always get a non-null string.
                if (resp == null)
                    resp = string.Empty;


                try
                {
                    // Raised inside the lock, so a handler runs before the next queued command is
                    // sent.
                    if (DataReceived != null)
                        DataReceived(this, resp, cmd);
                }
                catch
                {
                }

                return resp;
            }
        }
        /// <summary>
        /// 返回设备从缓存中读取到的压力值（低压值_高压值）
        /// </summary>
        /// <returns></returns>
        public string RangeToString(Selbera.Comm.Commander.iResponse<Selbera.Domain.Mechanics.PressureRange> ira)
        {
            // Formats the range as "(lower_upper)" followed by the unit, e.g. lower 0.5, upper 2
            // and unit U give "(0.5_2)U"; an incorrect response gives an empty string.
            if (ira.IsCorrect)
            {
                Selbera.Domain.Mechanics.PressureRange chere = ira.Result;
                return "(" + chere.LowerValue + "_" + chere.UpperValue + ")" + chere.Unit;
            }
            else
                return "";
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// 释放所有的资源
        /// </summary>
        public virtual void Dispose()
        {
            this.Close();
        }

        #endregion
        #region 处理电阻对返回的消息的公共方法
        /// <summary>
        /// The single field right after the last cmd.
        /// </summary>
        public string ResolveMessage(string value, string cmd)
        {
            // Field 0 only, e.g. value "RD1.2:3.4" with cmd "RD" gives "1.2".
            return ResolveMessage(value, cmd, 0, 1);
        }

        public string ResolveMessage(string value, string cmd, int startIndex, int count)
        {
            string message = string.Empty;
            // count is an exclusive end index, not a length, so it must exceed startIndex;
            // otherwise the result is empty.
            if (string.IsNullOrEmpty(value)||startIndex<0||startIndex>count-1)
            { 
                return message;
            }
            // A reply containing ":E:" anywhere yields an empty result.
            if (value.Contains(":E:"))
            {
                return message;
            }
            string valueCmd = ReplaceCommand(cmd, value);//除掉指令得到返回值

            // NUL characters are stripped so they do not end up inside the returned fields.
            if (valueCmd.LastIndexOf("\0")>=0)
	        {
                valueCmd = valueCmd.Replace("\0","");
	        }
            string[] mutValue = valueCmd.Split(':');
            while (startIndex < count)
            {
                // Indices past the end of the split reply add an empty field, so the result always
                // holds count - startIndex fields.
                if (startIndex >= mutValue.Length)
                {
                    message += ":";
                }
                else
                {                                       
                    message += mutValue[startIndex] + ":";
                }
                startIndex++;
            }
            // Only the one colon appended after the last field is removed.
            if (message.Contains(":") && message.LastIndexOf(":") == message.Length - 1)
            {
                message = message.Remove(message.Length - 1, 1);
            }
            return message.ToString();

        }

        public string ReplaceCommand(string cmd, string value)
        {
            string valueCMD = "";
            // An empty command or value, or an error marker right after the command, gives an
            // empty string, as does a value that lacks the command.
            if (string.IsNullOrEmpty(cmd) || string.IsNullOrEmpty(value) || value.Contains(cmd + ":E:"))
            {
                return valueCMD;
            }
            if (value.Contains(cmd))
            {
                // Uses the last occurrence so an echoed command followed by another copy in the
                // reply still cuts at the final one, e.g. "RD" in "xRDRD5" leaves "5".
                int idx = value.LastIndexOf(cmd);
                valueCMD = value.Substring(idx + cmd.Length, value.Length - idx - cmd.Length);                                               
            }            
            return valueCMD;

        }
        #endregion
    }
}
