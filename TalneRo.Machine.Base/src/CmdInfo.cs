/*
 * Holds one instrument command: a device address, the command text, a delay, a send-cycle count
 * and a judge value. The properties clean up bad values as they are read or written: null strings
 * become empty, negative addresses become -1, and a zero send count becomes 1. ToString builds the
 * text to send by putting the address in front of the trimmed command.
 */
using System;

namespace TalneRo.Machine.Base
{
    public class CmdInfo
    {
        private string _cmd;
        private int _address;
        private string _judgeValue;
        private int _sendCycTime;

        private int _delayTime;
        /// <summary>
        /// Uses a delay of 400, a send-cycle count of 2 and an empty judge value.
        /// </summary>
        public CmdInfo(int address, string cmd) : this(address, cmd, 400, 2, "") { }

        /// <summary>
        /// Uses address 1 and the same defaults as the two-argument constructor.
        /// </summary>
        public CmdInfo(string cmd) : this(1, cmd, 400, 2, "") { }

        /// <summary>
        /// 创建仪器命令对象
        /// </summary>
        /// <param name="address"></param>
        /// <param name="cmd"></param>
        /// <param name="delayTime"></param>
        /// <param name="sendCycTime"></param>
        /// <param name="judgeValue"></param>
        public CmdInfo(int address, string cmd, int delayTime, int sendCycTime,
                       string judgeValue)
        {
            // Writes the fields directly, so the setters' cleanup is skipped here, but the getters
            // still apply it when the values are read.
            _address = address;
            _cmd = cmd;
            _delayTime = delayTime;
            _sendCycTime = sendCycTime;
            _judgeValue = judgeValue;
        }


        public string Cmd
        {
            get
            {
                if (_cmd == null)
                    return string.Empty;
                return _cmd;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                _cmd = value;
            }
        }

        public int Address
        {
            get
            {
                // Any negative stored address reads as -1, and ToString then leaves the address
                // off.
                if (_address < 0)
                    return -1;
                return _address;
            }
            set
            {
                if (value < 0)
                    value = -1;
                _address = value;
            }
        }

        public string JudgeValue
        {
            get
            {
                if (_judgeValue == null)
                    return string.Empty;
                return _judgeValue;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                _judgeValue = value;
            }
        }

        public int SendCycTime
        {
            get
            {
                // A stored zero reads as 1; negative counts pass through unchanged.
                if (_sendCycTime == 0)
                    return 1;
                return _sendCycTime;
            }
            set
            {
                if (value == 0)
                    _sendCycTime = 1;
                else
                    _sendCycTime = value;
            }
        }

        public int DelayTime
        {
            get { return _delayTime; }
            set { _delayTime = value; }
        }

        /// <summary>
        /// Reads the fields directly rather than through the properties. For example, address 3
        /// with command " RD " gives "3RD", and a negative address gives "RD".
        /// </summary>
        public override string ToString()
        {
            if (_address < 0)
                return _cmd.Trim();
            return _address + _cmd.Trim();
        }
    }
}
