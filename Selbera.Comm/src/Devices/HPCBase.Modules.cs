/*
 * Translates typed calls into SCPI command strings for a pressure controller and turns the replies
 * into typed values. Each query method builds a command, wraps a parsing lambda in an
 * AnalyseReturnValueHandler, and passes both to OnExecute, which returns an iResponse carrying the
 * raw results and the parsed value. Each write method builds one or more commands and passes them
 * to OnExecuteCheckError. Setters that take a Pressure or PressureRange first send UNIT:PRESsure,
 * so the numbers that follow are read in that unit. The Is* checks turn a state into success or
 * Fault3003, and SetKeyboardState relies on them to skip commands. Channels 1, 2 and 3 in the
 * commands match the _IPM, _EPM_A/_EMP_A and _EPM_B/_EMP_B methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Selbera.Comm.Commander;
using Selbera.Comm.Devices.Interface;
using Selbera.Comm.Data.HPC;
using Selbera.Comm.Data.Common;
using Selbera.Domain.Mechanics;
using Selbera.Domain;
using Selbera.Domain.DataProcessing;
using Selbera.Comm.Data.HPC.Event;

namespace Selbera.Comm.Devices
{
    public partial class HPCBase : SCPIBaseDevice, IResettable,
        IVersionStringReadable, ISerialNumberModifiable, IDevTypeModifiable, IKeyboardLockable,
        ISystemDateTimeModifiable, IBuzzerSettable, IPressureControllerDataReadable_AllData, ISupplyPressureMeasurementReadable,
        IVacuumPressureMeasurementReadable, IAtmosReadable, IPressureControlRangeModifiable, IPressureSetValueModifiable,
        IPressureControlModeModifiable, IMeasureValueReadable_Switch, IPressureStableStateReadable, IVentPressureModifiable,
        IMeasureItemChangable_mA, IMeasureItemChangable_V, IMeasureItemChangable_Switch, IMeasureValueReadable
        , I24VStateChangable
    {
        /// <summary>
        /// Queries the device clock time and parses the first data field with DateTime.TryParse
        /// under the current culture. If parsing fails, the out value is default(DateTime), and the
        /// lambda returns that instead of throwing.
        /// </summary>
        public iResponse<System.DateTime> GetSystemTime()
        {
            string cmd = "SYSTem:TIME?";
            AnalyseReturnValueHandler<System.DateTime> ah = new AnalyseReturnValueHandler<System.DateTime>(
                result =>
                {
                    System.DateTime t;
                    System.DateTime.TryParse(result.DataResults[0], out t);
                    return t;
                });
            return OnExecute<System.DateTime>(ah, cmd);
        }

        /// <summary>
        /// Writes the date as year-month-day with no zero padding, so the seventh day of March
        /// becomes "-3-7" after the year. It is sent as a MfrDate entry of DIAGnostic:HOST, and the
        /// device's error state is checked afterwards.
        /// </summary>
        public iResponse SetManufactureDate(System.DateTime dateTime)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(dateTime.Year)
                .Append("-")
                .Append(dateTime.Month)
                .Append("-")
                .Append(dateTime.Day);
            StringBuilder cmdBuider = new StringBuilder();
            cmdBuider.Append("DIAGnostic:HOST MfrDate,")
                .Append(sb);
            string cmd = cmdBuider.ToString();
            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// Reads the same MfrDate entry through the DIAGnostic:HOST? query. An unparseable reply
        /// gives default(DateTime), as in GetSystemTime.
        /// </summary>
        public iResponse<System.DateTime> GetManufactureDate()
        {
            string cmd = "DIAGnostic:HOST? MfrDate";
            AnalyseReturnValueHandler<System.DateTime> ah = new AnalyseReturnValueHandler<System.DateTime>(
                result =>
                {
                    System.DateTime dt;
                    System.DateTime.TryParse(result.DataResults[0], out dt);
                    return dt;
                });
            return OnExecute<System.DateTime>(ah, cmd);
        }

        /// <summary>
        /// Sends two queries in one OnExecute call (count 2) and joins their first data fields as
        /// "date time" before a single TryParse.
        /// </summary>
        public iResponse<System.DateTime> GetSystemDateTime()
        {
            string cmdDate = "SYSTem:DATE?";
            string cmdTime = "SYSTem:TIME?";
            AnalyseReturnValueHandler<System.DateTime> ah = new AnalyseReturnValueHandler<System.DateTime>(
                result =>
                {
                    StringBuilder dtBuilder = new StringBuilder();
                    System.DateTime dt;
                    // Results[0] must be the date reply and Results[1] the time reply, so the
                    // order of cmdDate and cmdTime in the OnExecute call must not change.
                    dtBuilder.Append(result.Results[0].DataResults[0]).Append(" ")
                        .Append(result.Results[1].DataResults[0]);

                    System.DateTime.TryParse(dtBuilder.ToString(), out dt);
                    return dt;
                });
            return OnExecute<System.DateTime>(ah, 2, cmdDate, cmdTime);
        }

        /// <summary>
        /// Date and time go in one quoted SYSTem:RTC argument; "H:mm:ss" leaves the hour unpadded,
        /// so 9:05:07 in the morning is sent as "9:05:07" and 2:05:07 in the afternoon as
        /// "14:05:07".
        /// </summary>
        public iResponse SetSystemDateTime(System.DateTime dateTime)
        {
            // Sent as year/month/day and 24-hour time whatever the host's regional settings.
            string cmd = "SYSTem:RTC \"" + dateTime.ToString("yyyy/M/d H:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "\"";
            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// 向系统写入时间值存在一定的延迟，所以设定会设置一个误差范围
        /// </summary>
        /// <param name="time">要检验的时间值</param>
        /// <returns></returns>
        public bool RTCCheck(System.DateTime time)
        {
            // The response of the write is discarded, so a rejected write only shows up as a
            // mismatch in the read-back below.
            SetSystemDateTime(time);
            // Both bounds are strict: a reading 0.4 s behind or ahead passes, but a difference of
            // exactly one second fails.
            iResponse<System.DateTime> res = GetSystemDateTime();
            // Passes when the clock read back is within one second of the time written; the
            // device keeps whole seconds, so the reading may be behind it by a fraction.
            if ((res.Result - time) < System.TimeSpan.FromSeconds(1)
                && (res.Result - time) > System.TimeSpan.FromSeconds(-1))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取器件型号
        /// </summary>
        /// <returns>器件型号</returns>
        public iResponse<Data.HPC.DeviceModel> GetDeviceModel()
        {
            // Gathers the raw results of the version query, so every returned response carries
            // them whether or not the model is recognised.
            List<iResult> results = new List<iResult>();
            iResponse<iVersion> res = GetiVersion_Controller();
            results.AddRange(res.Content);
            if (res.IsCorrect)
            {
                // The model comes from a substring match on the controller version prefix, tested
                // in the order LLP, DP, MP. For example, a prefix containing "HPC-DP" gives
                // DeviceModel.DP, and a prefix containing none of the three gives Fault3001.
                string prefix = res.Result.Prefix;
                if (prefix.Contains("HPC-LLP"))
                    return new iResponse<DeviceModel>(results, DeviceModel.LLP);
                else if (prefix.Contains("HPC-DP"))
                    return new iResponse<DeviceModel>(results, DeviceModel.DP);
                else if (prefix.Contains("HPC-MP"))
                    return new iResponse<DeviceModel>(results, DeviceModel.MP);
                else
                    return new iResponse<DeviceModel>(results, iErrorCode.Fault3001);
            }
            else
            {
                // A failed version query returns its own error code, with no model.
                return new iResponse<DeviceModel>(results, res.ErrorCode);
            }
        }

        /// <summary>
        /// Any state other than Open or Close returns Fault4000 with an empty result list, and no
        /// command is sent.
        /// </summary>
        public iResponse SetKeyboardState(OpenCloseState state)
        {
            List<iResult> results = new List<iResult>();
            iResponse res;
            string arg = string.Empty;

            // Unlock first asks whether the keyboard is already unlocked; a correct answer there is
            // returned without sending the unlock command.
            if (state == OpenCloseState.Open)//解锁
            {
                // IsKeyboardUnlocked is not correct both when the keyboard is locked (Fault3003)
                // and when the query itself fails. In either case the unlock command "0" is still
                // sent below.
                res = IsKeyboardUnlocked();
                if (res.IsCorrect)
                    return res;
                else
                    arg = "0";
                results.AddRange(res.Content);
            }
            else if (state == OpenCloseState.Close) //锁定
            {
                // Lock first asks whether the keyboard is already locked; when that query succeeds
                // the method returns before sending "1".
                res = IsKeyboardLocked();
                // As with unlocking, a failed state query is treated like "not locked", and "1" is
                // sent.
                if (res.IsCorrect)
                    return res;
                else
                    arg = "1";
                results.AddRange(res.Content);
            }
            else
            {
                return new iResponse(results, iErrorCode.Fault4000);
            }

            // The argument is "0" to unlock or "1" to lock, as chosen in the branches above.
            string cmd = "SYSTem:KLOCk " + arg;
            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// Goes through the pre-check in SetKeyboardState, so it costs one state query and, only
        /// when the keyboard is not already locked, one command.
        /// </summary>
        public iResponse LockKeyboard()
        {
            return SetKeyboardState(OpenCloseState.Close);
        }

        /// <summary>
        /// Same pre-check path as LockKeyboard, with the Open state.
        /// </summary>
        public iResponse UnlockKeyboard()
        {
            return SetKeyboardState(OpenCloseState.Open);
        }

        /// <summary>
        /// Reads the state through InnerGetOpenCloseState and renames Close to Lock, so
        /// IsKeyboardLocked can compare against Lock. Open is left as it is, and any other value
        /// passes through unchanged.
        /// </summary>
        public iResponse<OpenCloseState> GetKeyboardState()
        {
            string cmd = "SYSTem:KLOCk?";
            iResponse<OpenCloseState> res = InnerGetOpenCloseState(cmd);
            if (res.Result == OpenCloseState.Close)
                res.Result = OpenCloseState.Lock;
            else if (res.Result == OpenCloseState.Open)
                res.Result = OpenCloseState.Open;

            return res;
        }

        /// <summary>
        /// Turns the keyboard state into pass or fail: success when the state is Lock, Fault3003
        /// when the state was read but is not Lock, and the query's own error code when the read
        /// failed. The raw content is kept in every case.
        /// </summary>
        public iResponse IsKeyboardLocked()
        {
            iResponse<OpenCloseState> res = GetKeyboardState();
            if (res.IsCorrect)
            {
                if (res.Result == OpenCloseState.Lock)
                    return new iResponse(res.Content);
                else
                    return new iResponse(res.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(res.Content, res.ErrorCode);
            }
        }

        /// <summary>
        /// Mirror of IsKeyboardLocked for the Open state; a locked keyboard gives Fault3003.
        /// </summary>
        public iResponse IsKeyboardUnlocked()
        {
            iResponse<OpenCloseState> res = GetKeyboardState();
            if (res.IsCorrect)
            {
                if (res.Result == OpenCloseState.Open)
                    return new iResponse(res.Content);
                else
                    return new iResponse(res.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(res.Content, res.ErrorCode);
            }
        }

        /// <summary>
        /// Sends *RST through ExetuteNonQuery and wraps the single result. Unlike the setters, it
        /// does not call OnExecuteCheckError, so no error query follows.
        /// </summary>
        public iResponse Reset()
        {
            List<iResult> results = new List<iResult>();

            iResult r1 = ExetuteNonQuery("*RST");
            results.Add(r1);
            return new iResponse(results);
        }

        /// <summary>
        /// Channel 1 measurement. The first data field is handed to GetPressureParser, which
        /// supplies both the value and the unit.
        /// </summary>
        public iResponse<Pressure> GetPressure_IPM()
        {
            string cmd = "MEASure:SCALar:PRESsure1?";
            AnalyseReturnValueHandler<Pressure> ah = new AnalyseReturnValueHandler<Pressure>(
                result =>
                {
                    return AnalyseReturnValueHandlers.GetPressureParser(result.DataResults[0]);
                });
            return OnExecute<Pressure>(ah, cmd);
        }

        /// <summary>
        /// Channel 2 measurement, parsed the same way as channel 1.
        /// </summary>
        public iResponse<Pressure> GetPressure_EPM_A()
        {
            string cmd = "MEASure:SCALar:PRESsure2?";
            AnalyseReturnValueHandler<Pressure> ah = new AnalyseReturnValueHandler<Pressure>(
                result =>
                {
                    return AnalyseReturnValueHandlers.GetPressureParser(result.DataResults[0]);
                });
            return OnExecute<Pressure>(ah, cmd);
        }

        /// <summary>
        /// Channel 3 measurement, parsed the same way as channel 1.
        /// </summary>
        public iResponse<Pressure> GetPressure_EPM_B()
        {
            string cmd = "MEASure:SCALar:PRESsure3?";
            AnalyseReturnValueHandler<Pressure> ah = new AnalyseReturnValueHandler<Pressure>(
                result =>
                {
                    return AnalyseReturnValueHandlers.GetPressureParser(result.DataResults[0]);
                });
            return OnExecute<Pressure>(ah, cmd);
        }

        /// <summary>
        /// Channel 4. Channels 5 and 6 below, and the limit getters, share the InnerGetPressure
        /// helper instead of an inline parser.
        /// </summary>
        public iResponse<Pressure> GetSupplyPressure()
        {
            string cmd = "MEASure:SCALar:PRESsure4?";
            return InnerGetPressure(cmd);
        }

        /// <summary>
        /// Channel 5 reading, through the same helper.
        /// </summary>
        public iResponse<Pressure> GetVacuumPressure()
        {
            string cmd = "MEASure:SCALar:PRESsure5?";
            return InnerGetPressure(cmd);
        }

        /// <summary>
        /// Channel 6 reading, through the same helper.
        /// </summary>
        public iResponse<Pressure> GetAtmos()
        {
            string cmd = "MEASure:SCALar:PRESsure6?";
            return InnerGetPressure(cmd);
        }
        
        /// <summary>
        /// The SOURce limits are the pair that GetPressureControlRange reads and
        /// SetPressureControlRange writes.
        /// </summary>
        public iResponse<Pressure> GetPressureControlRange_UpperLimit()
        {
            string cmd = "SOURce:PRESsure:LIMit:UPPer?";
            return InnerGetPressure(cmd);
        }

        public iResponse<Pressure> GetPressureControlRange_LowerLimit()
        {
            string cmd = "SOURce:PRESsure:LIMit:LOWer?";
            return InnerGetPressure(cmd);
        }

        /// <summary>
        /// The CALCulate limits are a separate pair from the SOURce limits, and they have their own
        /// enable state (CALCulate:PRESsure:LIMit:STATe).
        /// </summary>
        public iResponse<Pressure> GetPressureControlSettingRange_UpperLimit()
        {
            string cmd = "CALCulate:PRESsure:LIMit:UPPer?";
            return InnerGetPressure(cmd);
        }

        public iResponse<Pressure> GetPressureControlSettingRange_LowerLimit()
        {
            string cmd = "CALCulate:PRESsure:LIMit:LOWer?";
            return InnerGetPressure(cmd);
        }

        /// <summary>
        /// InnerGetPressureRange takes the lower-limit query first and the upper-limit query
        /// second; swapping them would swap the bounds.
        /// </summary>
        public iResponse<PressureRange> GetPressureControlSettingRange()
        {
            string cmdl = "CALCulate:PRESsure:LIMit:LOWer?";
            string cmdu = "CALCulate:PRESsure:LIMit:UPPer?";
            return InnerGetPressureRange(cmdl, cmdu);
        }

        /// <summary>
        /// A unit missing from UnitCodeDictionary returns Fault4000 with an empty result list, and
        /// nothing is sent. Otherwise the unit command goes first, so the device reads the limit in
        /// that unit.
        /// </summary>
        public iResponse SetPressureControlSettingRange_UpperLimit(Pressure p)
        {
            int unitID = -1;
            if (UnitIDConverter.UnitCodeDictionary.ContainsKey(p.Unit))
                unitID = UnitIDConverter.UnitCodeDictionary[p.Unit];
            else
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            string cmd = "UNIT:PRESsure " + unitID.ToString();

            string cmd2 = "CALCulate:PRESsure:LIMit:UPPer " + DataConverter.DoubleToICString(p.Value);

            return OnExecuteCheckError(cmd, cmd2);
        }

        /// <summary>
        /// Same unit lookup and ordering as the upper-limit setter, for the lower CALCulate limit.
        /// </summary>
        public iResponse SetPressureControlSettingRange_LowerLimit(Pressure p)
        {
            int unitID = -1;
            if (UnitIDConverter.UnitCodeDictionary.ContainsKey(p.Unit))
                unitID = UnitIDConverter.UnitCodeDictionary[p.Unit];
            else
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            string cmd = "UNIT:PRESsure " + unitID.ToString();

            string cmd2 = "CALCulate:PRESsure:LIMit:LOWer " + DataConverter.DoubleToICString(p.Value);

            return OnExecuteCheckError(cmd, cmd2);
        }

        /// <summary>
        /// Sends the unit, then the lower limit, then the upper limit, all in one
        /// OnExecuteCheckError call.
        /// </summary>
        public iResponse SetPressureControlSettingRange(PressureRange range)
        {
            int unitID = -1;
            if (UnitIDConverter.UnitCodeDictionary.ContainsKey(range.Unit))
                unitID = UnitIDConverter.UnitCodeDictionary[range.Unit];
            else
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            string cmd = "UNIT:PRESsure " + unitID.ToString();

            string cmd2 = "CALCulate:PRESsure:LIMit:LOWer " + DataConverter.DoubleToICString(range.LowerValue);
            string cmd3 = "CALCulate:PRESsure:LIMit:UPPer " + DataConverter.DoubleToICString(range.UpperValue);

            return OnExecuteCheckError(cmd, cmd2, cmd3);
        }

        /// <summary>
        /// The first data field is parsed as an integer; 1 means enabled and any other integer
        /// means disabled. A non-numeric reply makes int.Parse throw inside the handler.
        /// </summary>
        public iResponse<bool> GetPressureControlSettingRangeEnableState()
        {
            string cmd = "CALCulate:PRESsure:LIMit:STATe?";
            AnalyseReturnValueHandler<bool> ah = new AnalyseReturnValueHandler<bool>(
                result =>
                {
                    int iv = int.Parse(result.DataResults[0]);
                    return iv == 1;
                });
            return OnExecute<bool>(ah, cmd);
        }

        /// <summary>
        /// Gives success when the limit check is on, Fault3003 when it is off, and the query's
        /// error code when the read failed.
        /// </summary>
        public iResponse IsPressureControlSettingRangeEnable()
        {
            var res = GetPressureControlSettingRangeEnableState();

            if (!res.IsCorrect)
                return new iResponse(res.Content, res.ErrorCode);

            else if (res.Result)
                return new iResponse(res.Content);

            else
                return new iResponse(res.Content, iErrorCode.Fault3003);
        }

        /// <summary>
        /// Changes only the enable flag; no unit or limit values are sent.
        /// </summary>
        public iResponse SetPressureControlSettingRangeEnableState(bool enable)
        {
            string cmd2 = "CALCulate:PRESsure:LIMit:STATe " + (enable ? "1" : "0");

            return OnExecuteCheckError(cmd2);
        }

        /// <summary>
        /// Sends a number: Absolute becomes "0" and Gauge becomes "1". Any other PressureType
        /// returns Fault4000 without sending.
        /// </summary>
        public iResponse SetSensorSupplyMode(PressureType pt)
        {
            string result = string.Empty;

            if (pt == PressureType.Absolute)
                result = "0";
            else if (pt == PressureType.Gauge)
                result = "1";
            else
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);

            string cmd = "DIAGnostic:SENSor:SUPPly:MODE " + result;

            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// The reply is read as text rather than a number: exactly "ABS" gives Absolute, and every
        /// other reply, including unexpected text, gives Gauge.
        /// </summary>
        public iResponse<PressureType> GetSensorSupplyMode()
        {
            string cmd = "DIAGnostic:SENSor:SUPPly:MODE?";
            AnalyseReturnValueHandler<PressureType> ah = new AnalyseReturnValueHandler<PressureType>(
                result =>
                {
                    string arg = result.DataResults[0];
                    return arg == "ABS" ? PressureType.Absolute : PressureType.Gauge;
                });
            return OnExecute<PressureType>(ah, cmd);
        }

        /// <summary>
        /// Same "ABS" rule as the supply mode, applied to channel 1; any reply other than "ABS"
        /// reads as Gauge.
        /// </summary>
        public iResponse<PressureType> GetPressureType_IPM()
        {
            string cmd = "SENSe:PRESsure1:MODE?";
            AnalyseReturnValueHandler<PressureType> ah = new AnalyseReturnValueHandler<PressureType>(
                result =>
                {
                    string arg = result.DataResults[0];
                    return arg == "ABS" ?  PressureType.Absolute : PressureType.Gauge;
                });
            return OnExecute<PressureType>(ah, cmd);
        }

        /// <summary>
        /// Same rule as GetPressureType_IPM, on channel 2.
        /// </summary>
        public iResponse<PressureType> GetPressureType_EPM_A()
        {
            string cmd = "SENSe:PRESsure2:MODE?";
            AnalyseReturnValueHandler<PressureType> ah = new AnalyseReturnValueHandler<PressureType>(
                result =>
                {
                    string arg = result.DataResults[0];
                    return arg == "ABS" ? PressureType.Absolute : PressureType.Gauge;
                });
            return OnExecute<PressureType>(ah, cmd);
        }

        /// <summary>
        /// Same rule as GetPressureType_IPM, on channel 3.
        /// </summary>
        public iResponse<PressureType> GetPressureType_EPM_B()
        {
            string cmd = "SENSe:PRESsure3:MODE?";
            AnalyseReturnValueHandler<PressureType> ah = new AnalyseReturnValueHandler<PressureType>(
                result =>
                {
                    string arg = result.DataResults[0];
                    return arg == "ABS" ? PressureType.Absolute : PressureType.Gauge;
                });
            return OnExecute<PressureType>(ah, cmd);
        }

        /// <summary>
        /// Sends the long keyword forms "ABSolute" or "GAUGe". Any other PressureType returns
        /// Fault4000 without sending.
        /// </summary>
        public iResponse SetPressureType_IPM(PressureType type)
        {
            string cmdArg = string.Empty;
            if (type == PressureType.Absolute)
                cmdArg = "ABSolute";
            else if (type == PressureType.Gauge)
                cmdArg = "GAUGe";
            else
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);

            string cmd = "SENSe:PRESsure1:MODE " + cmdArg;

            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// Same mapping as SetPressureType_IPM, on channel 2.
        /// </summary>
        public iResponse SetPressureType_EPM_A(PressureType type)
        {
            string cmdArg = string.Empty;
            if (type == PressureType.Absolute)
                cmdArg = "ABSolute";
            else if (type == PressureType.Gauge)
                cmdArg = "GAUGe";
            else
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            string cmd = "SENSe:PRESsure2:MODE " + cmdArg;

            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// Same mapping as SetPressureType_IPM, on channel 3.
        /// </summary>
        public iResponse SetPressureType_EPM_B(PressureType type)
        {
            string cmdArg = string.Empty;
            if (type == PressureType.Absolute)
                cmdArg = "ABSolute";
            else if (type == PressureType.Gauge)
                cmdArg = "GAUGe";
            else
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            string cmd = "SENSe:PRESsure3:MODE " + cmdArg;

            return OnExecuteCheckError(cmd);
        }

    
        /// <summary>
        /// The model number goes straight into the channel number, so 2 gives
        /// "SENSe:PRESsure2:DIGit?". There is no range check on it.
        /// </summary>
        public iResponse<int> GetDisplayWidth(int model)
        {
           string cmd = string.Format("SENSe:PRESsure{0}:DIGit?", model);
            return InnerGetInt32(cmd);
        }

        /// <summary>
        /// Clamps the digit count. Below 4 sends MINimum and above 7 sends MAXimum, so 3 gives
        /// "MINimum", 9 gives "MAXimum" and 5 is sent as "5".
        /// </summary>
        public iResponse SetDisplayWidth_IPM(int digit)
        {
            string arg = string.Empty;
            if (digit < 4)
                arg = "MINimum";
            else if (digit > 7)
                arg = "MAXimum";
            else if (digit >= 4 && digit <= 7)
                arg = digit.ToString();
            else
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            string cmd = "SENSe:PRESsure1:DIGit " + arg;

            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// Same clamping as SetDisplayWidth_IPM, on channel 2.
        /// </summary>
        public iResponse SetDisplayWidth_EPM_A(int digit)
        {
            string arg = string.Empty;
            if (digit < 4)
                arg = "MINimum";
            else if (digit > 7)
                arg = "MAXimum";
            else if (digit >= 4 && digit <= 7)
                arg = digit.ToString();
            else
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            string cmd = "SENSe:PRESsure2:DIGit " + arg;

            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// Same clamping as SetDisplayWidth_IPM, on channel 3.
        /// </summary>
        public iResponse SetDisplayWidth_EPM_B(int digit)
        {
            string arg = string.Empty;
            if (digit < 4)
                arg = "MINimum";
            else if (digit > 7)
                arg = "MAXimum";
            else if (digit >= 4 && digit <= 7)
                arg = digit.ToString();
            else
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            string cmd = "SENSe:PRESsure3:DIGit " + arg;
            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// Reads the SOURce lower and upper limits, in that order, as one PressureRange.
        /// </summary>
        public iResponse<PressureRange> GetPressureControlRange()
        {
            string cmdl = "SOURce:PRESsure:LIMit:LOWer?";
            string cmdu = "SOURce:PRESsure:LIMit:UPPer?";
            return InnerGetPressureRange(cmdl, cmdu);
        }

        /// <summary>
        /// An unknown unit returns Fault4000 before anything is sent. Otherwise four commands go in
        /// one OnExecuteCheckError call, in the order unit, lower, upper, enable.
        /// </summary>
        public iResponse SetPressureControlRange(PressureRange range)
        {
            int unitID = -1;
            if (UnitIDConverter.UnitCodeDictionary.ContainsKey(range.Unit))
                unitID = UnitIDConverter.UnitCodeDictionary[range.Unit];
            else
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            string cmd = "UNIT:PRESsure " + unitID.ToString();

            // The control range is written to the SOURce limits that GetPressureControlRange
            // reads, then the limit check is switched on.
            string cmd2 = "SOURce:PRESsure:LIMit:LOWer " +
                DataConverter.DoubleToICString(range.LowerValue);
            string cmd3 = "SOURce:PRESsure:LIMit:UPPer " +
                DataConverter.DoubleToICString(range.UpperValue);
            string cmd4 = "CALCulate:PRESsure:LIMit:STATe 1";

            return OnExecuteCheckError(cmd, cmd2, cmd3, cmd4);
        }

        /// <summary>
        /// Upper end of the channel 1 sensor range, parsed with GetPressureParser.
        /// </summary>
        public iResponse<Pressure> GetPressureUpper_IPM()
        {
            string cmd = "SENSe:PRESsure1:RANGe:UPPer?";
            AnalyseReturnValueHandler<Pressure> ah = new AnalyseReturnValueHandler<Pressure>(
                result =>
                {
                    return AnalyseReturnValueHandlers.GetPressureParser(result.DataResults[0]);
                });
            return OnExecute<Pressure>(ah, cmd);
        }

        /// <summary>
        /// Lower end of the channel 1 sensor range.
        /// </summary>
        public iResponse<Pressure> GetPressureLowerer_IPM()
        {
            string cmd = "SENSe:PRESsure1:RANGe:LOWer?";
            AnalyseReturnValueHandler<Pressure> ah = new AnalyseReturnValueHandler<Pressure>(
                result =>
                {
                    return AnalyseReturnValueHandlers.GetPressureParser(result.DataResults[0]);
                });
            return OnExecute<Pressure>(ah, cmd);
        }

        /// <summary>
        /// Both ends of the channel 1 range, queried lower first through InnerGetPressureRange.
        /// </summary>
        public iResponse<PressureRange> GetPressureRange_IPM()
        {
            string cmdl = "SENSe:PRESsure1:RANGe:LOWer?";
            string cmdu = "SENSe:PRESsure1:RANGe:UPPer?";
            return InnerGetPressureRange(cmdl, cmdu);
        }

        /// <summary>
        /// Lower end of the channel 2 sensor range.
        /// </summary>
        public iResponse<Pressure> GetPressureLowerer_EMP_A()
        {
            string cmd = "SENSe:PRESsure2:RANGe:LOWer?";
            AnalyseReturnValueHandler<Pressure> ah = new AnalyseReturnValueHandler<Pressure>(
                result =>
                {
                    return AnalyseReturnValueHandlers.GetPressureParser(result.DataResults[0]);
                });
            return OnExecute<Pressure>(ah, cmd);
        }

        /// <summary>
        /// Upper end of the channel 2 sensor range.
        /// </summary>
        public iResponse<Pressure> GetPressureUpper_EMP_A()
        {
            string cmd = "SENSe:PRESsure2:RANGe:UPPer?";
            AnalyseReturnValueHandler<Pressure> ah = new AnalyseReturnValueHandler<Pressure>(
                result =>
                {
                    return AnalyseReturnValueHandlers.GetPressureParser(result.DataResults[0]);
                });
            return OnExecute<Pressure>(ah, cmd);
        }

        /// <summary>
        /// Both ends of the channel 2 range, lower first.
        /// </summary>
        public iResponse<PressureRange> GetPressureRange_EMP_A()
        {
            string cmdl = "SENSe:PRESsure2:RANGe:LOWer?";
            string cmdu = "SENSe:PRESsure2:RANGe:UPPer?";
            return InnerGetPressureRange(cmdl, cmdu);
        }

        /// <summary>
        /// Lower end of the channel 3 sensor range.
        /// </summary>
        public iResponse<Pressure> GetPressureLowerer_EMP_B()
        {
            string cmd = "SENSe:PRESsure3:RANGe:LOWer?";
            AnalyseReturnValueHandler<Pressure> ah = new AnalyseReturnValueHandler<Pressure>(
                result =>
                {
                    return AnalyseReturnValueHandlers.GetPressureParser(result.DataResults[0]);
                });
            return OnExecute<Pressure>(ah, cmd);
        }

        /// <summary>
        /// Upper end of the channel 3 sensor range.
        /// </summary>
        public iResponse<Pressure> GetPressureUpper_EMP_B()
        {
            string cmd = "SENSe:PRESsure3:RANGe:UPPer?";
            AnalyseReturnValueHandler<Pressure> ah = new AnalyseReturnValueHandler<Pressure>(
                result =>
                {
                    return AnalyseReturnValueHandlers.GetPressureParser(result.DataResults[0]);
                });
            return OnExecute<Pressure>(ah, cmd);
        }

        /// <summary>
        /// Both ends of the channel 3 range, lower first.
        /// </summary>
        public iResponse<PressureRange> GetPressureRange_EMP_B()
        {
            string cmdl = "SENSe:PRESsure3:RANGe:LOWer?";
            string cmdu = "SENSe:PRESsure3:RANGe:UPPer?";
            return InnerGetPressureRange(cmdl, cmdu);
        }

        /// <summary>
        /// Uses SENSe:PRESsure with no channel number, so the device decides which module answers.
        /// </summary>
        public iResponse<Pressure> GetCurrentModulePressureUpper()
        {
            string cmd = "SENSe:PRESsure:RANGe:UPPer?";
            AnalyseReturnValueHandler<Pressure> ah = new AnalyseReturnValueHandler<Pressure>(
                result =>
                {
                    return AnalyseReturnValueHandlers.GetPressureParser(result.DataResults[0]);
                });
            return OnExecute<Pressure>(ah, cmd);
        }

        /// <summary>
        /// Lower end of the range for the module the device picks when no channel number is given.
        /// </summary>
        public iResponse<Pressure> GetCurrentModulePressureLower()
        {
            string cmd = "SENSe:PRESsure:RANGe:LOWer?";
           AnalyseReturnValueHandler<Pressure> ah = new AnalyseReturnValueHandler<Pressure>(
                result =>
                {
                    return AnalyseReturnValueHandlers.GetPressureParser(result.DataResults[0]);
                });
            return OnExecute<Pressure>(ah, cmd);
        }

        /// <summary>
        /// Both ends of that unnumbered range, lower first.
        /// </summary>
        public iResponse<PressureRange> GetCurrentModulePressureRange()
        {
            string cmdl = "SENSe:PRESsure:RANGe:LOWer?";
            string cmdu = "SENSe:PRESsure:RANGe:UPPer?";
            return InnerGetPressureRange(cmdl, cmdu);
        }

        /// <summary>
        /// Zeroing commands take no argument; only the device's error state is checked afterwards.
        /// </summary>
        public iResponse SetPressureZero_IPM()
        {
            string cmd = "SENSe:PRESsure1:ZERO";

            return OnExecuteCheckError(cmd);
        }

        public iResponse SetPressureZero_EPM_A()
        {
            string cmd = "SENSe:PRESsure2:ZERO";

            return OnExecuteCheckError(cmd);
        }

        public iResponse SetPressureZero_EPM_B()
        {
            string cmd = "SENSe:PRESsure3:ZERO";

            return OnExecuteCheckError(cmd);
        }      


        /// <summary>
        /// The index i goes into SENSe{i}, so 3 gives "SENSe3:ONLine?". A reply of 1 means Online
        /// and any other integer means Offline; a non-numeric reply makes int.Parse throw.
        /// </summary>
        public iResponse<OnOFFLineState> GetModuleConnectState(int i)
        {
            string cmd = string.Format("SENSe{0}:ONLine?", i.ToString());

            AnalyseReturnValueHandler<OnOFFLineState> ah = new AnalyseReturnValueHandler<OnOFFLineState>(
                result =>
                {
                    string arg = result.DataResults[0];
                    int rs = int.Parse(arg);
                    return rs == 1 ? OnOFFLineState.Online : OnOFFLineState.Offline;
                });
            return OnExecute<OnOFFLineState>(ah, cmd);
        }

        /// <summary>
        /// Checks channel 1: success when online, Fault3003 when offline, and the query's error
        /// code when the read failed.
        /// </summary>
        public iResponse IsOnLine_IPM()
        {
            var res = GetModuleConnectState(1);
            if (res.IsCorrect)
            {
                if (res.Result == OnOFFLineState.Online)
                    return new iResponse(res.Content);
                else
                    return new iResponse(res.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(res.Content, res.ErrorCode);
            }
        }

        /// <summary>
        /// Same check on channel 2.
        /// </summary>
        public iResponse IsOnLine_EPM_A()
        {
            var res = GetModuleConnectState(2);
            if (res.IsCorrect)
            {
                if (res.Result == OnOFFLineState.Online)
                    return new iResponse(res.Content);
                else
                    return new iResponse(res.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(res.Content, res.ErrorCode);
            }
        }

        /// <summary>
        /// Same check on channel 3.
        /// </summary>
        public iResponse IsOnLine_EPM_B()
        {
            var res = GetModuleConnectState(3);
            if (res.IsCorrect)
            {
                if (res.Result == OnOFFLineState.Online)
                    return new iResponse(res.Content);
                else
                    return new iResponse(res.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(res.Content, res.ErrorCode);
            }
        }

        /// <summary>
        /// The numeric reply is mapped through UnitHPCIDDictionary, not the UnitCodeDictionary used
        /// when setting a unit. An ID missing from it throws KeyNotFoundException inside the
        /// handler.
        /// </summary>
        public iResponse<Unit> GetPressureUnit_IPM()
        {
            string cmd = "UNIT:PRESsure1?";
            AnalyseReturnValueHandler<Unit> ah = new AnalyseReturnValueHandler<Unit>(
                result =>
                {
                    int unitID = int.Parse(result.DataResults[0]);
                    return UnitIDConverter.UnitHPCIDDictionary[unitID];
                });
            return OnExecute<Unit>(ah, cmd);
        }

        /// <summary>
        /// Same unit lookup for channel 2.
        /// </summary>
        public iResponse<Unit> GetPressureUnit_EPM_A()
        {
            string cmd = "UNIT:PRESsure2?";
            AnalyseReturnValueHandler<Unit> ah = new AnalyseReturnValueHandler<Unit>(
                result =>
                {
                    int unitID = int.Parse(result.DataResults[0]);
                    return UnitIDConverter.UnitHPCIDDictionary[unitID];
                });
            return OnExecute<Unit>(ah, cmd);
        }
    }
}
