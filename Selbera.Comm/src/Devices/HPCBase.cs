/*
 * Drives a pressure controller over a SCPI-style command link that can be opened over TCP/UDP, a
 * serial port, USB or a shared comm client. Each constructor ends by applying the same default
 * settings. The device sends commands for resets, identity, versions and the system date, mostly
 * through the shared InnerGetString, InnerGetiVersion and OnExecute helpers. It also exposes
 * sub-module objects (IPM, EPM_A, EPM_B). These are created lazily on the same comm instance and
 * told apart only by their bus address. The class of each EPM object is picked from its version
 * string, read with the SENSe2 or SENSe3 version query.
 */
using System;
using System.Net;
using System.IO.Ports;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows;

using Selbera.Comm.Core;
using Selbera.Comm.Commander;
using Selbera.Comm.Devices;
using Selbera.Comm.Devices.Interface;
using Selbera.Comm.Data.Common;
using Selbera.Comm.Data.HPC;
using Selbera.Comm.Common;
using Selbera.Comm.Devices.Moduel;
using Selbera.Comm.Devices.DataLogger;
using Selbera.Comm.Devices.HPCTask;
using Selbera.Comm.Devices.Pot;
using Selbera.Comm.Devices.DPS;

using Selbera.Domain.Common;
using Selbera.Domain.Mechanics;
using Selbera.Domain.Electricity;

using Selbera.IO.USB;
using Selbera.IO.IniFile;
using DateTimeFormat = Selbera.Comm.Core.DateTimeFormat;


namespace Selbera.Comm.Devices
{
    [Serializable]
    public partial class HPCBase : SCPIBaseDevice, IResettable,
                                           IVersionStringReadable,                                        
                                           ISerialNumberModifiable,
                                           IDevTypeModifiable,
                                           IKeyboardLockable,
                                           ISystemDateTimeModifiable,
                                           IBuzzerSettable,
                                           IPressureControllerDataReadable_AllData,                                     
                                           ISupplyPressureMeasurementReadable,
                                           IVacuumPressureMeasurementReadable,
                                           IAtmosReadable,
                                           IPressureControlRangeModifiable,
                                           IPressureSetValueModifiable,
                                           IPressureControlModeModifiable,
                                           IMeasureValueReadable_Switch,
                                           IPressureStableStateReadable,
                                           IVentPressureModifiable,
                                           IMeasureItemChangable_mA,
                                           IMeasureItemChangable_V,
                                           IMeasureItemChangable_Switch,
                                           IMeasureValueReadable,
                                           I24VStateChangable
    {
        #region 一些变量。
        //子模块。
        //IPM
        private CDPV07 _IPM;
        // Guards the one-time creation of _IPM in FW_IPM, so concurrent first readers build only
        // one CDPV07.
        private readonly object _IPMLock = new object();

        //EPM_A
        private ConSTBaseDevice _EPM_A;
        // Shared by EPMType_A and FW_EPM_A. FW_EPM_A reads EPMType_A while already holding this
        // lock, which works because C# lock is re-entrant on the same thread.
        private readonly object _EPMLock_A = new object();
        // Stays UnKnown until a version reply names a recognised module, so a failed or
        // unrecognised read is retried on the next access rather than cached.
        private PressureModuleType _EPMType_A = PressureModuleType.UnKnown;

        //EPM_B
        private ConSTBaseDevice _EPM_B;
        // Plays the same role for EPM_B as _EPMLock_A does for EPM_A, shared by EPMType_B and
        // FW_EPM_B.
        private readonly object _EPMLock_B = new object();
        // Like _EPMType_A, only a recognised type is ever stored here. UnKnown means detection is
        // tried again on each read.
        private PressureModuleType _EPMType_B = PressureModuleType.UnKnown;
        #endregion

        #region 构造函数和初始化函数。
        #region 构造函数。
        public HPCBase(IPAddress ipAddress, Int32 port, Boolean isConnectionOriented)
            : base(ipAddress, port, isConnectionOriented)
        {
            // Every constructor ends with this call, so default comm settings, name and command
            // terminator are set the same way for every transport.
            ConstructDefaultInfo();
        }

        public HPCBase(IPAddress ipAddress, Int32 port)
            : base(ipAddress, port)
        {
            ConstructDefaultInfo();
        }

        public HPCBase(String serialPortName, Int32 baudrate, Int32 databits, StopBits stopBits, Parity parity)
            : base(serialPortName, baudrate, databits, stopBits, parity)
        {
            ConstructDefaultInfo();
        }

        public HPCBase(String serialPortName)
            : base(serialPortName, new DefaultDeviceCommSettings(true, true, true, 9600, 8, StopBits.Two, Parity.None))
        {
            ConstructDefaultInfo();
        }

        public HPCBase(UInt16 vid, UInt16 pid, String location)
            : base(vid, pid, location)
        {
            ConstructDefaultInfo();
        }

        public HPCBase(CommSettings settings)
            : base(settings)
        {
            ConstructDefaultInfo();
        }

        public HPCBase(ICommClient commInstance)
            : base(commInstance)
        {
            ConstructDefaultInfo();
        }
        #endregion

        #region 初始化函数。
        private void ConstructDefaultInfo()
        {
            // Registers the serial defaults whatever the transport was, so the base class has them
            // available.
            this.SetDefaultDeviceCommSettings(new DefaultDeviceCommSettings(true, true, true,
                                                                            9600, 8,
                                                                            StopBits.Two, Parity.None));

            this.Name = "HPC";
            this.SN = string.Empty;
            // Tag gets a fresh empty object rather than null, so callers can lock on it or compare
            // it without a null check.
            this.Tag = new object();

            this.Policy = new iPolicy(2000, 100, 1);
            // Replies and commands are framed by a single newline.
            this.CmdPostfixs = new Char[] { '\n' };
            this.RetryCount = 0;
            this.RetryTimeSpan = 300;
        }
        #endregion
        #endregion

        #region 模块的读取。
        public CDPV07 FW_IPM
        {
            get
            {
                // Double-checked creation. The outer test skips the lock once the module exists,
                // and the inner test stops a second thread that waited on the lock from replacing
                // the first thread's object.
                if (_IPM == null)
                {
                    lock (_IPMLock)
                    {
                        if (_IPM == null)
                        {
                            // The module shares this device's CommInstance, so its traffic goes
                            // over the same link. Address 0x81 is what separates it from EPM_A
                            // (0x82) and EPM_B (0x83).
                            _IPM = new CDPV07(this.CommInstance);
                            _IPM.Address = 0x81;//129
                        }
                    }
                }

                return _IPM;
            }
        }

        #region EPM_A。CDP,CDPH,DPS。
        public PressureModuleType EPMType_A
        {
            get
            {
                // The unlocked check is the fast path once a type is known. Only the UnKnown state
                // pays for the lock and a round trip to the instrument.
                if (_EPMType_A == PressureModuleType.UnKnown)
                {
                    lock (_EPMLock_A)
                    {
                        if (_EPMType_A == PressureModuleType.UnKnown)
                        {
                            // Queries SENSe2, the same channel GetVersion_EPM_A uses, so the
                            // detected type follows whatever that module reports.
                            iResponse<String> iResponse = GetVersion_EPM_A();
                            if (iResponse.IsCorrect)
                            {
                                // Matching is case-insensitive and ordered. A reply such as
                                // "pmk-x" becomes "PMK-X" and maps to CDP. A reply containing both
                                // "CDP" and "DPS" maps to CDP, because that test runs first.
                                // Anything else leaves the type UnKnown.
                                if (iResponse.Result.ToUpper().Contains("CDP") || iResponse.Result.ToUpper().Contains("PMK"))
                                    _EPMType_A = PressureModuleType.CDP;
                                else if (iResponse.Result.ToUpper().Contains("DPS"))
                                    _EPMType_A = PressureModuleType.DPS100;
                                else
                                    _EPMType_A = PressureModuleType.UnKnown;
                            }
                        }
                    }
                }

                return _EPMType_A;
            }
        }

        // The module object is built once, and its class is chosen from EPMType_A at that moment.
        // If detection fails, a plain ConSTBaseDevice is returned without being cached, so a later
        // access detects the type again.
        public ConSTBaseDevice FW_EPM_A
        {
            get
            {
                if (_EPM_A == null)
                {
                    lock (_EPMLock_A)
                    {
                        if (_EPM_A == null)
                        {
                            // EPMType_A may itself query the instrument here, while _EPMLock_A is
                            // already held.
                            if (this.EPMType_A == PressureModuleType.CDP)
                                _EPM_A = new CDP(this.CommInstance);
                            else if (this.EPMType_A == PressureModuleType.CDPH)
                                _EPM_A = new CDPV03(this.CommInstance);
                            else if (this.EPMType_A == PressureModuleType.DPS100)
                                _EPM_A = new DPS100(this.CommInstance);
                            else
                            {
                                // This fallback device gets the same prefix and address as a typed
                                // one, so callers can still send raw diagnostic commands to the
                                // slot before its type is known.
                                ConSTBaseDevice device = new ConSTBaseDevice(this.CommInstance);
                                device.Prefix = "DIAGnostic:FW:PRESsure:MODule ";
                                device.Address = 0x82;//130
                                return device;
                            }

                            // Prefix and address are set only after the class is chosen, because
                            // each branch above creates a different object.
                            _EPM_A.Prefix = "DIAGnostic:FW:PRESsure:MODule ";
                            _EPM_A.Address = 0x82;//130
                        }
                    }
                }

                return _EPM_A;
            }
        }
        #endregion

        #region EPM_B。CDP,CDPH,DPS。
        public PressureModuleType EPMType_B
        {
            get
            {
                if (_EPMType_B == PressureModuleType.UnKnown)
                {
                    lock (_EPMLock_B)
                    {
                        if (_EPMType_B == PressureModuleType.UnKnown)
                        {
                            // Same detection as EPMType_A but over SENSe3, which GetVersion_EPM_B
                            // also queries.
                            iResponse<String> iResponse = GetVersion_EPM_B();
                            if (iResponse.IsCorrect)
                            {
                                // Same ordered, upper-cased matching as for EPM_A: CDP or PMK
                                // first, then DPS, otherwise unchanged.
                                if (iResponse.Result.ToUpper().Contains("CDP") || iResponse.Result.ToUpper().Contains("PMK"))
                                    _EPMType_B = PressureModuleType.CDP;
                                else if (iResponse.Result.ToUpper().Contains("DPS"))
                                    _EPMType_B = PressureModuleType.DPS100;
                                else
                                    _EPMType_B = PressureModuleType.UnKnown;
                            }
                        }
                    }
                }

                return _EPMType_B;
            }
        }

        // This mirrors FW_EPM_A and is fixed to address 0x83. The chosen class depends on
        // EPMType_B and is never rebuilt once a known type is cached.
        public ConSTBaseDevice FW_EPM_B
        {
            get
            {
                if (_EPM_B == null)
                {
                    lock (_EPMLock_B)
                    {
                        if (_EPM_B == null)
                        {
                            if (this.EPMType_B == PressureModuleType.CDP)
                                _EPM_B = new CDP(this.CommInstance);
                            else if (this.EPMType_B == PressureModuleType.CDPH)
                                _EPM_B = new CDPV03(this.CommInstance);
                            else if (this.EPMType_B == PressureModuleType.DPS100)
                                _EPM_B = new DPS100(this.CommInstance);
                            else
                            {
                                // The uncached fallback used while EPM_B's type is unknown,
                                // addressed to 0x83 so it still reaches the second slot.
                                ConSTBaseDevice device = new ConSTBaseDevice(this.CommInstance);
                                device.Prefix = "DIAGnostic:FW:PRESsure:MODule ";
                                device.Address = 0x83;//131
                                return device;
                            }

                            _EPM_B.Prefix = "DIAGnostic:FW:PRESsure:MODule ";
                            _EPM_B.Address = 0x83;//131
                        }
                    }
                }

                return _EPM_B;
            }
        }
        #endregion
        #endregion

        #region 静态函数与属性。
        // Static, so a change through VID or PID affects every instance and every later
        // GetAllOnlineUSBDevices call.
        private static int _vid = 11801;
        private static int _pid = 760;

        public static Int32 VID
        {
            get { return _vid; }
            set { _vid = value; }
        }

        public static Int32 PID
        {
            get { return _pid; }
            set { _pid = value; }
        }

        public static List<DeviceProperties> GetAllOnlineUSBDevices()
        {
            List<DeviceProperties> allUsbDevicePros = new List<DeviceProperties>();
            // The list is passed by ref, so Find may fill it or replace it. The returned reference
            // is whatever the list is after the call.
            USBDevice.Find(_vid, _pid, ref allUsbDevicePros);

            return allUsbDevicePros;
        }
        #endregion    

        #region IResettable
        public iResponse ClearRegister()
        {
            List<iResult> iResultList = new List<iResult>();

            iResult iResult;
            // *CLS is the IEEE 488.2 common command that clears the status registers. Its single
            // result is wrapped in a list because iResponse is built from a result collection.
            iResult = this.ExetuteNonQuery("*CLS");
            iResultList.Add(iResult);

            return new iResponse(iResultList);
        }

        public iResponse<String> GetVersion()
        {
            string[] str = new string[] { "DIAGnostic:VERSion?" };

            // Uses the DIAGnostic branch, unlike GetVersion_Controller, which goes through
            // SYSTem:VERSion? with a board selector.
            return InnerGetString(str);
        }
        #endregion

        #region ISerialNumberModifiable
        public iResponse<String> GetSerialNumber()
        {
            String[] strs = new String[] { "DIAGnostic:IDN?" };

            AnalyseReturnValueHandler<String> handler = new AnalyseReturnValueHandler<String>(
                delegate(iResult iResultList)
                {
                    // Only the first result is read, because only one command is sent.
                    iResult t=iResultList.Results[0];
                    String result = string.Empty;

                    // The reply arrives split into ReturnValue parts, and this handler puts them
                    // back together with commas. For example, parts "A", "B", "C" give "A,B,C",
                    // while a single part is returned as it is.
                    if (t.ReturnValue.Count == 1)
                    {
                        result = t.ReturnValue[0];
                    }
                    else
                    {
                        for (Int32 Index = 0; Index < t.ReturnValue.Count - 1; Index++)
                            result += t.ReturnValue[Index] + ",";

                        result += t.ReturnValue[t.ReturnValue.Count - 1];
                    }

                    return result;
                }
            );

            return this.OnExecute<String>(handler, strs);
        }

        public iResponse SetSerialNumber(String SN)
        {
            // The serial number is appended after a space exactly as given, with no quoting.
            // OnExecuteCheckError then reports whether the instrument accepted it.
            String cmd = "DIAGnostic:IDN " + SN;

            return OnExecuteCheckError(cmd);
        }
        #endregion

        #region IDevTypeModifiable
        public iResponse<String> GetDevType()
        {
            String[] str = new string[] { "DIAGnostic:MODel?" };

            return InnerGetString(str);
        }

        public iResponse SetDevType(String devType)
        {
            // Built the same way as SetSerialNumber: a raw value after a space, checked through
            // OnExecuteCheckError.
            String cmd = "DIAGnostic:MODel " + devType;

            return OnExecuteCheckError(cmd);
        }
        #endregion

        #region    读取软硬件版本
        /// <summary>
        /// 获得（或格式化目标返回值）控制板软件版本的改良 Version 类型。
        /// </summary>
        public iResponse<iVersion> GetiVersion_Controller()
        {
            // The quoted argument picks which board and which kind of version is reported.
            // InnerGetiVersion takes a single command string, so only strs[0] is passed.
            String[] strs = new String[] { "SYSTem:VERSion? \"CONTroller:FIRMware\"" };

            return InnerGetiVersion(strs[0]);
        }

        /// <summary>
        /// 获得（或格式化目标返回值）控制板软件版本的 String 类型。
        /// </summary>
        public iResponse<String> GetVersion_Controller()
        {
            String[] strs = new String[] { "SYSTem:VERSion? \"CONTroller:FIRMware\"" };

            // Sends the same query as GetiVersion_Controller but returns the raw text instead of
            // parsing it into iVersion.
            return InnerGetString(strs);
        }

        /// <summary>
        /// 获得（或格式化目标返回值）控制板硬件版本的改良 Version 类型。
        /// </summary>
        public iResponse<iVersion> GetHardiVersion_Controller()
        {
            String[] strs = new String[] { "SYSTem:VERSion? \"CONTroller:HARDware\"" };

            return InnerGetiVersion(strs[0]);
        }

        /// <summary>
        /// 获得（或格式化目标返回值）控制板硬件版本的 String 类型。
        /// </summary>
        public iResponse<String> GetHardVersion_Controller()
        {
            String[] strs = new String[] { "SYSTem:VERSion? \"CONTroller:HARDware\"" };

            return InnerGetString(strs);
        }

        /// <summary>
        /// 获得（或格式化目标返回值）电器板软件版本的改良 Version 类型。
        /// </summary>
        public iResponse<iVersion> GetiVersion_Electricity()
        {
            // The selector is spelled "ElECtricity" in mixed case; SCPI keywords are normally
            // matched without regard to case.
            String[] strs = new String[] { "SYSTem:VERSion? \"ElECtricity:FIRMware\"" };

            return InnerGetiVersion(strs[0]);
        }

        /// <summary>
        /// 获得（或格式化目标返回值）电器板硬件版本的改良 Version 类型。
        /// </summary>
        public iResponse<iVersion> GetHardiVersion_Electricity()
        {
            String[] strs = new String[] { "SYSTem:VERSion? \"ElECtricity:HARDware\"" };

            return InnerGetiVersion(strs[0]);
        }

        /// <summary>
        /// 获得（或格式化目标返回值）APP 程序包的改良 Version 类型。
        /// </summary>
        public iResponse<iVersion> GetiVersion_Application()
        {
            // This selector has no board sub-node, unlike the CONTroller and ElECtricity queries
            // above.
            String[] strs = new String[] { "SYSTem:VERSion? \"APPLication\"" };

            return InnerGetiVersion(strs[0]);
        }
        #endregion

        #region 模块-IPM
        public iResponse<String> GetVersion_IPM()
        {
            // SENSe1 is the IPM channel. SENSe2 and SENSe3 below are the two EPM slots.
            String[] strs = new String[] { "SENSe1:VERSion?" };

            return InnerGetString(strs);
        }
        #endregion

        #region 模块-EPM_A
        public iResponse<String> GetVersion_EPM_A()
        {
            // EPMType_A uses this reply to choose the class that FW_EPM_A builds, so changing the
            // query changes module detection too.
            String[] strs = new String[] { "SENSe2:VERSion?" };
            return InnerGetString(strs);
        }
        #endregion

        #region 模块-EPM_B
        public iResponse<String> GetVersion_EPM_B()
        {
            // EPMType_B relies on this query in the same way for FW_EPM_B.
            String[] strs = new String[] { "SENSe3:VERSion?" };

            return InnerGetString(strs);
        }
        #endregion

        #region 与系统日期 / 时间 / 启动 有关的函数。

        public iResponse<DateTime> GetSystemDate()
        {
            String[] strs = new String[] { "SYSTem:DATE?" };

            AnalyseReturnValueHandler<DateTime> handler = new AnalyseReturnValueHandler<DateTime>(
               delegate(iResult iResultList)
               {
                   // A default DateTimeFormat describes how the reply is laid out, and the en-US
                   // culture makes parsing independent of the host machine's regional settings.
                   DateTimeFormat dateTimeFormat = new DateTimeFormat();
                   iResult t = iResultList.Results[0];
                   // Only the first returned value is parsed, so a date split across several parts
                   // would use just the first one.
                   return CommMate.StringToDateTime(t.ReturnValue[0], dateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));
               }
           );

            return base.OnExecute<DateTime>(handler, strs);
        }
        #endregion
    }
}
