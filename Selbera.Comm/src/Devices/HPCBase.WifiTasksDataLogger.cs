/*
 * Extends the partial HPCBase device with text commands for the buzzer, the WiFi radio, DHCP and
 * connection, controller diagnostics, stored test tasks and results, and data logger records. Each
 * method builds a command string and hands it to OnExecuteCheckError when only success matters, or
 * to OnExecute with a handler that turns the reply text into a value, usually by deserializing XML
 * through XmlDataConvert. The on/off setters first read the current state through the matching
 * Is...Open/Is...Close check and skip the write when the device is already there. Catalog queries
 * cap their page size before sending, and GetDataLoggerDatas assembles one float array from
 * several chunked reads.
 */
using System;
using System.Collections.Generic;
using Selbera.Comm.Serial;
using Selbera.Comm.Commander;
using Selbera.Comm.Data.Common;
using Selbera.Comm.Data.HPC;
using Selbera.Comm.Serial.Common;
using Selbera.Comm.Devices;
using Selbera.Comm.Devices.Interface;
using System.Net;
using Selbera.Comm.Data.ModuleContainer;
using Selbera.Comm.Data.RecordSource;
using Selbera.Comm.Data.Calibration;
using Selbera.Comm.Devices.RecordSource;
using Selbera.Comm.Devices.HPCTask;
using Selbera.Comm.Data.Recorder;
using ProtoBuf;
using System.IO;

namespace Selbera.Comm.Devices
{
    public partial class HPCBase :
        SCPIBaseDevice,
        IResettable,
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

        #region ---------------- iBuzzerSettable -------------------------
        /// <summary>
        /// 设置蜂鸣器的打开关闭状态
        /// </summary>
        /// <param name="state">蜂鸣器的状态值</param>
        /// <returns></returns>
        public Selbera.Comm.Commander.iResponse SetBuzzerState(Selbera.Comm.Data.Common.OpenCloseState state)
        {
            // Read-then-write: the current state is checked first, and the OUTPut:BEEPer command
            // is sent only when that check does not report success. A failed read and a state
            // mismatch both land in the same path, so a communication error on the read does not
            // stop the write from being tried.
            List<iResult> resultList = new List<iResult>();
            iResponse val;
            string state_value = string.Empty;
            // 设置为打开状态
            if (state == OpenCloseState.Open)
            {
                // 读取目前的状态，如果已经是打开，则直接返回成功
                val = this.IsBuzzerOpen();
                // When the buzzer is already open, the read response itself is returned as the
                // success result and no command is sent.
                if (val.IsCorrect) return val;
                state_value = "1";
                resultList.AddRange(val.Content);
            }
            // 设置为关闭状态
            else if (state == OpenCloseState.Close)
            {
                // 读取目前的状态，如果已经是关闭，则直接返回成功
                val = IsBuzzerClose();
                // Mirror of the open branch: an already-closed buzzer returns the read response
                // unchanged.
                if (val.IsCorrect) return val;
                state_value = "0";
                resultList.AddRange(val.Content);
            }
            else
            {
                // Any OpenCloseState value other than Open or Close is rejected with Fault4000
                // before anything is sent to the device.
                return new iResponse(resultList, iErrorCode.Fault4000);
            }

            // For example, closing an open buzzer sends "OUTPut:BEEPer 0". The state is read back
            // through OUTPut:GPIO6? in GetBuzzerState, not through a BEEPer query.
            string request = "OUTPut:BEEPer " + state_value;
            return this.OnExecuteCheckError(request);
        }


        /// <summary>
        /// 打开蜂鸣器
        /// </summary>
        /// <returns></returns>
        public iResponse OpenBuzzer()
        {
            return this.SetBuzzerState(OpenCloseState.Open);
        }


        /// <summary>
        /// 关闭蜂鸣器
        /// </summary>
        /// <returns></returns>
        public iResponse CloseBuzzer()
        {
            return this.SetBuzzerState(OpenCloseState.Close);
        }


        /// <summary>
        /// 返回蜂鸣器是否处于打开状态的标志
        /// </summary>
        /// <returns></returns>
        public iResponse IsBuzzerOpen()
        {
            // Folds the three-way read into one pass/fail: a matching state returns success with
            // the read content, a readable but different state gives Fault3003, and a failed read
            // passes its own error code through.
            var result = GetBuzzerState();
            if (result.IsCorrect)
            {
                if (result.Result == OpenCloseState.Open) return new iResponse(result.Content);
                else return new iResponse(result.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(result.Content, result.ErrorCode);
            }
        }


        /// <summary>
        /// 返回蜂鸣器是否处于关闭状态的标志
        /// </summary>
        /// <returns></returns>
        public iResponse IsBuzzerClose()
        {
            // Same mapping as IsBuzzerOpen with Close as the state that counts as success, so for
            // a readable state exactly one of the two checks succeeds.
            var result = GetBuzzerState();
            if (result.IsCorrect)
            {
                if (result.Result == OpenCloseState.Close) return new iResponse(result.Content);
                else return new iResponse(result.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(result.Content, result.ErrorCode);
            }
        }


        public iResponse<OpenCloseState> GetBuzzerState()
        {
            string request = "OUTPut:GPIO6?";
            return InnerGetOpenCloseState(request);
        }
        #endregion


        /// <summary>
        /// 跟设备控制台上点击连接WIFI一样
        /// </summary>
        /// <returns></returns>
        public iResponse TestWifi()
        {
            string request = "TEST:WLAN";
            
            return InnerSetParameter("OK", request);
        }


        /// <summary>
        /// 断开已有连接
        /// </summary>
        /// <returns></returns>
        public iResponse DisconnectWifi()
        {
            string request = "SYSTem:COMMunicate:SOCKet:WLAN:DISConnect";
            // Passes an explicit iPolicy to this one call instead of using the single-argument
            // OnExecuteCheckError overload.
            return this.OnExecuteCheckError(new iPolicy(5000, 50, 1), request);
        }


        public iResponse SetWifiDHCPState(OpenCloseState state)
        {
            // Same read-then-write pattern as SetBuzzerState, applied to the WLAN DHCP flag:
            // success from IsWifiDHCPOpen or IsWifiDHCPClose ends the call early.
            List<iResult> resultList = new List<iResult>();
            iResponse val;
            string state_value = string.Empty;
            // 设置为打开状态
            if (state == OpenCloseState.Open)
            {
                // 读取目前的状态，如果已经是打开，则直接返回成功
                val = this.IsWifiDHCPOpen();
                if (val.IsCorrect) return val;
                state_value = "1";
                resultList.AddRange(val.Content);
            }
            // 设置为关闭状态
            else if (state == OpenCloseState.Close)
            {
                // 读取目前的状态，如果已经是关闭，则直接返回成功
                val = IsWifiDHCPClose();
                if (val.IsCorrect) return val;
                state_value = "0";
                resultList.AddRange(val.Content);
            }
            else
            {
                return new iResponse(resultList, iErrorCode.Fault4000);
            }

            // For example, enabling DHCP while it reads as off sends
            // "SYSTem:COMMunicate:SOCKet:WLAN:DHCP:STATe 1"; the same path with "?" appended is
            // the query used by GetWifiDHCPState.
            string request = "SYSTem:COMMunicate:SOCKet:WLAN:DHCP:STATe " + state_value;
            return this.OnExecuteCheckError(request);
        }


        /// <summary>
        /// 打开WIFI无线的DHCP
        /// </summary>
        /// <returns></returns>
        public iResponse OpenWifiDHCP()
        {
            return this.SetWifiDHCPState(OpenCloseState.Open);
        }


        /// <summary>
        /// 关闭WIFI无线的DHCP
        /// </summary>
        /// <returns></returns>
        public iResponse CloseWifiDHCP()
        {
            return this.SetWifiDHCPState(OpenCloseState.Close);
        }


        public iResponse<OpenCloseState> GetWifiDHCPState()
        {
            string request = "SYSTem:COMMunicate:SOCKet:WLAN:DHCP:STATe?";
            return InnerGetOpenCloseState(request);
        }


        /// <summary>
        /// 返回WIFI无线的DHCP是否处于打开状态的标志
        /// </summary>
        /// <returns></returns>
        public iResponse IsWifiDHCPOpen()
        {
            // Fault3003 here means the DHCP state was read but is not Open; other error codes come
            // from the read itself.
            var result = GetWifiDHCPState();
            if (result.IsCorrect)
            {
                if (result.Result == OpenCloseState.Open) return new iResponse(result.Content);
                else return new iResponse(result.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(result.Content, result.ErrorCode);
            }
        }


        /// <summary>
        /// 返回WIFI无线的DHCP是否处于关闭状态的标志
        /// </summary>
        /// <returns></returns>
        public iResponse IsWifiDHCPClose()
        {
            var result = GetWifiDHCPState();
            if (result.IsCorrect)
            {
                if (result.Result == OpenCloseState.Close) return new iResponse(result.Content);
                else return new iResponse(result.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(result.Content, result.ErrorCode);
            }
        }


        public iResponse SetWifiState(OpenCloseState state)
        {
            List<iResult> resultList = new List<iResult>();
            iResponse val;
            iPolicy policy = new iPolicy(5000, 50, 1);
            string state_value = string.Empty;
            // 设置为打开状态
            if (state == OpenCloseState.Open)
            {
                // 读取目前的状态，如果已经是打开，则直接返回成功
                val = this.IsWifiOpen();
                // An already-open radio returns the read response and sends nothing; a failed read
                // or a closed radio falls through to the write.
                if (val.IsCorrect) return val;
                state_value = "1";
                resultList.AddRange(val.Content);
            }
            // 设置为关闭状态
            else if (state == OpenCloseState.Close)
            {
                // 读取目前的状态，如果已经是关闭，则直接返回成功
                val = IsWifiClose();
                if (val.IsCorrect) return val;
                state_value = "0";
                resultList.AddRange(val.Content);
            }
            else
            {
                return new iResponse(resultList, iErrorCode.Fault4000);
            }

            // The write goes through the single-argument OnExecuteCheckError, so the policy built
            // at the top of this method is not passed with it.
            string request = "SYSTem:COMMunicate:SOCKet:WLAN:STATe " + state_value;
            return this.OnExecuteCheckError(request);
        }


        /// <summary>
        /// 打开WIFI无线
        /// </summary>
        /// <returns></returns>
        public iResponse OpenWifi()
        {
            return this.SetWifiState(OpenCloseState.Open);
        }


        /// <summary>
        /// 关闭WIFI无线
        /// </summary>
        /// <returns></returns>
        public iResponse CloseWifi()
        {
            return this.SetWifiState(OpenCloseState.Close);
        }

        public iResponse<OpenCloseState> GetWifiState()
        {
            string request = "SYSTem:COMMunicate:SOCKet:WLAN:STATe?";
            return InnerGetOpenCloseState(request);
        }


        /// <summary>
        /// 返回WIFI无线是否处于打开状态的标志
        /// </summary>
        /// <returns></returns>
        public iResponse IsWifiOpen()
        {
            // Success only when the radio reads as Open; GetWifiConnectState relies on this check
            // before it asks for the connection state.
            var result = GetWifiState();
            if (result.IsCorrect)
            {
                if (result.Result == OpenCloseState.Open) return new iResponse(result.Content);
                else return new iResponse(result.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(result.Content, result.ErrorCode);
            }
        }


        /// <summary>
        /// 返回WIFI无线是否处于关闭状态的标志
        /// </summary>
        /// <returns></returns>
        public iResponse IsWifiClose()
        {
            var result = GetWifiState();
            if (result.IsCorrect)
            {
                if (result.Result == OpenCloseState.Close) return new iResponse(result.Content);
                else return new iResponse(result.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(result.Content, result.ErrorCode);
            }
        }


        public iResponse<List<WifiNameAndConnector>> GetWifiList()
        {
            string request = "SYSTem:COMMunicate:SOCKet:WLAN:SSID? ALL";
            // Unlike the methods that pass an iPolicy argument to OnExecute, this one assigns the
            // policy to the instance's Policy property before executing.
            this.Policy = new iPolicy(5000, 50, 1);
            AnalyseReturnValueHandler<List<WifiNameAndConnector>> handler = reply =>
            {
                string content = reply.Response;
                // The reply is expected to be an XML document describing a list of
                // WifiNameAndConnector entries; its SSID values are what SetWifiConnect takes.
                var result = XmlDataConvert.XmlDeserialize<List<WifiNameAndConnector>>(
                    typeof(List<WifiNameAndConnector>),
                    content);
                return result;
            };

            return this.OnExecute<List<WifiNameAndConnector>>(handler, request);

        }

        /// <summary>
        /// 根据所给的name,和其他参数连接wifi
        /// </summary>
        /// <param name="ssid">从获取的Wifi列表中提取</param>
        /// <param name="encryptionMode">密码加密方式(WEP,WPA)  EAP-TTLS需要带上证书所在位置(USB0,USB1)</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public iResponse SetWifiConnect(string ssid, string encryptionMode, string password)
        {
            // The SSID and password are wrapped in double quotes and the encryption mode is sent
            // bare; for example ssid Lab, mode WPA, password abc gives WLAN:CONNect
            // "Lab",WPA,"abc".
            string request = "SYSTem:COMMunicate:SOCKet:WLAN:CONNect \""
                                + ssid + "\"," + encryptionMode + ",\"" 
                                + password + "\"";
            return this.OnExecuteCheckError(request);
        }


        /// <summary>
        /// 根据所给的name连接没有密码的wifi
        /// </summary>
        /// <param name="ssid">从获取的Wifi列表中提取</param>
        /// <param name="encryptionMode">密码加密方式(WEP,WPA)  EAP-TTLS需要带上证书所在位置(USB0,USB1)</param>
        /// <returns></returns>
        public iResponse SetWifiConnect(string ssid, string encryptionMode)
        {
            // Same command without the trailing password field, e.g. WLAN:CONNect "Lab",WEP for an
            // open network name Lab.
            string request = "SYSTem:COMMunicate:SOCKet:WLAN:CONNect \"" 
                + ssid + "\"," + encryptionMode;
            return this.OnExecuteCheckError(request);
        }


        /// <summary>
        /// 状态 - 在线/离线
        /// </summary>
        /// <returns></returns>
        public iResponse<OnOFFLineState> GetWifiConnectState()
        {
            List<iResult> resultList = new List<iResult>();
            // The radio must read as Open before the connection is queried; a closed radio returns
            // Fault3003 from IsWifiOpen and the CONNect? query is never sent.
            var result = IsWifiOpen();
            if (!result.IsCorrect) return new iResponse<OnOFFLineState>(result.Content, result.ErrorCode);
            // The radio check's content is kept so the returned response carries both exchanges,
            // the state read and the connection query.
            resultList.AddRange(result.Content);
            string request = "SYSTem:COMMunicate:SOCKet:WLAN:CONNect?";
            AnalyseReturnValueHandler<OnOFFLineState> handler = reply =>
            {
                string content = reply.Response;
                // Only the exact reply "1" means Online; "0" and any other text, including
                // whitespace variants, are treated as Offline rather than as an error.
                if (content == "1") return OnOFFLineState.Online;
                else if (content == "0") return OnOFFLineState.Offline;
                else return OnOFFLineState.Offline;
            };

            var response = this.OnExecute<OnOFFLineState>(handler, request);
            // Content from both steps is merged into resultList, and the final response takes
            // either the parsed state or the query's error code.
            resultList.AddRange(response.Content);
            if (response.IsCorrect)
                return new iResponse<OnOFFLineState>(resultList, response.Result);
            else
                return new iResponse<OnOFFLineState>(resultList, response.ErrorCode);
        }


        /// <summary>
        /// 返回Wifi连接状态是否处于在线状态的标志
        /// </summary>
        /// <returns></returns>
        public iResponse IsWifiOnline()
        {
            // Succeeds only when the radio is open and the device replies "1" to the connection
            // query.
            var result = GetWifiConnectState();
            if (result.IsCorrect)
            {
                if (result.Result == OnOFFLineState.Online) return new iResponse(result.Content);
                else return new iResponse(result.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(result.Content, result.ErrorCode);
            }
        }
        /// <summary>
        /// 返回Wifi连接状态是否处于离线状态的标志
        /// </summary>
        /// <returns></returns>
        public iResponse IsWifiOffline()
        {
            // Because GetWifiConnectState fails when the radio is off, a closed radio gives the
            // Fault3003 from IsWifiOpen here instead of reporting Offline as success.
            var result = GetWifiConnectState();
            if (result.IsCorrect)
            {
                if (result.Result == OnOFFLineState.Offline) return new iResponse(result.Content);
                else return new iResponse(result.Content, iErrorCode.Fault3003);
            }
            else
            {
                return new iResponse(result.Content, result.ErrorCode);
            }
        }


        /// <summary>
        /// 返回IP地址
        /// </summary>
        /// <returns></returns>
        public iResponse<IPAddress> GetWifiIPAddress()
        {
            string request = "SYSTem:COMMunicate:SOCKet:WLAN:ADDRess?";
            AnalyseReturnValueHandler<IPAddress> handler = reply =>
            {
                string content = reply.Response;
                // The reply text is deserialized as XML into an IPAddress; a reply that does not
                // match that XML form fails inside the handler.
                var result = XmlDataConvert.XmlDeserialize<IPAddress>(
                    typeof(IPAddress),
                    content);
                return result;
            };
            return this.OnExecute<IPAddress>(handler,request);
        }


        /// <summary>
        /// 设置为试验模式，在程控时，需要设置，否则各种功能无法正常使用
        /// </summary>
        /// <returns></returns>
        public iResponse SetTestMode()
        {
            // Sends the fixed TEST argument to the same DIAGnostic:CONTROLLer:MODE path that
            // GetPressureControlModeEX queries.
            string request = "DIAGnostic:CONTROLLer:MODE TEST";
            return OnExecuteCheckError(request);
        }


        public iResponse<PressureControlMode> GetPressureControlModeEX()
        {
            string request = "DIAGnostic:CONTROLLer:MODE?";
            // Reuses the pressure control mode parser on the diagnostic controller mode query
            // instead of defining a separate handler.
            return this.InnerGetPressureControlMode(request);
        }


        public iResponse<PumpState> GetPumpState()
        {
            string request = "DIAGnostic:CONTROLLer:PUMP:STATe?";

            AnalyseReturnValueHandler<PumpState> handler = reply =>
            {
                string content = reply.Response;
                // Enum.Parse accepts a member name (case-sensitive) or a numeric string; any other
                // reply makes it throw ArgumentException inside the handler.
                return (PumpState)Enum.Parse(typeof(PumpState), content);
            };
            return this.OnExecute<PumpState>(handler, request);
        }


        /// <summary>
        /// 获取当前语言
        /// </summary>
        /// <returns></returns>
        public iResponse<string> GetLanguageSource()
        {
            string request = "DISPlay:LANGuage?";
                   
            return InnerGetString(request);
        }


        public iResponse<int> GetTaskCount()
        {
            string request = "TASK:COUNt?";
            return this.InnerGetInt32(request);
        }


        public iResponse<int> GetQueryTaskCount(DIQueryInstumentConditions conditions)
        {
            string request = "TASK:Query:INSTrument:COUNt? ";
            // The filter text produced by SolutionInstrumentCondition follows the query after one
            // space; GetQueryTaskBriefInfo builds the same filter so counts and pages line up.
            request += this.SolutionInstrumentCondition(conditions); 
            return this.InnerGetInt32(request);
        }


        public iResponse<int> GetQueryResultCount(DIQueryResultConditions conditions)
        { 
            string request = "TASK:Query:RESult:COUNt? ";
            // Uses SolutionResultCondition, the same filter builder GetQueryResultBriefInfo uses
            // for paging the results counted here.
            request += this.SolutionResultCondition(conditions);
            return this.InnerGetInt32(request);
        }


        public iResponse<List< DITaskHeader>> GetTaskHeader(uint index, ushort count)
        {
            string request = "TASK:CATalog? " + index.ToString() + ",";
            // Page size is capped at 10: index 3 with count 15 sends "TASK:CATalog? 3,10", while
            // count 0 is sent as 0 unchanged.
            if (count > 10)
            {
                request += "10";
            }
            else
            {
                request += count.ToString();
            }
            AnalyseReturnValueHandler<List<DITaskHeader>> handler = reply =>
            {
                string content = reply.Response;
                var result = XmlDataConvert.XmlDeserialize<List<DITaskHeader>>(
                     typeof(List<DITaskHeader>), 
                     content);
                return result;
            };
            return this.OnExecute<List<DITaskHeader>>(handler,request);
        }

        public iResponse<DIInstrument> GetTaskInstrument(Guid instrumentId)
        {
            // The Guid overload sends the identifier unquoted in its default hyphenated form; the
            // name overload below wraps the name in double quotes.
            string request = "TASK:INSTrument? " + instrumentId.ToString();
            AnalyseReturnValueHandler<DIInstrument> handler = reply =>
            {
                string content = reply.Response;
                var result = XmlDataConvert.XmlDeserialize<DIInstrument>(
                     typeof(DIInstrument),
                     content);
                return result;
            };
            return this.OnExecute<DIInstrument>(handler,request);
        }


        /// <summary>
        /// 获取指定仪器的任务明细
        /// </summary>
        /// <param name="deviceName">仪器名 - 唯一</param>
        /// <returns></returns>
        public iResponse<DIInstrument> GetTaskInstrument(string deviceName)
        {
            // Names are sent inside double quotes, so a name that itself contains a quote
            // character changes the command text.
            string request = "TASK:INSTrument? \"" + deviceName + "\"";
            
            AnalyseReturnValueHandler<DIInstrument> handler = reply =>
            {
                string content = reply.Response;
                var result = XmlDataConvert.XmlDeserialize<DIInstrument>(
                     typeof(DIInstrument),
                     content);
                return result;
            };
            return this.OnExecute<DIInstrument>(handler, request);
        }


        public iResponse<int> GetTaskInstrumentResultCount(Guid instrumentId)
        {
            string request = "TASK:INSTrument:RESult:COUNt? " + instrumentId.ToString();
            return InnerGetInt32(request);
        }


        /// <summary>
        /// 指定查询任务的简易信息,显示在列表中对应的简要数据
        /// </summary>
        /// <param name="conditions"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public iResponse<List<DIInstrumentBriefInfo>> GetQueryTaskBriefInfo(
            DIQueryInstumentConditions conditions,
            int index,
            int count)
        {
            // Counts above 25 are cut to 25 before sending; index and smaller counts, including
            // negatives, are passed through as given.
            if (count > 25) count = 25;
            string request = "TASK:Query:INSTrument? ";
            request += this.SolutionInstrumentCondition(conditions);
            // With index 0 and count 40 the request ends in "<filter>,0,25", where the filter text
            // comes from SolutionInstrumentCondition.
            request += "," + index + ","+ count;

            AnalyseReturnValueHandler<List<DIInstrumentBriefInfo>> handler = reply =>
            {
                string content = reply.Response;
                var result = XmlDataConvert.XmlDeserialize<List<DIInstrumentBriefInfo>>(
                     typeof(List<DIInstrumentBriefInfo>),
                     content);
                return result;
            };
            return this.OnExecute<List< DIInstrumentBriefInfo>>(handler, request);

        }


        /// <summary>
        /// 获取测试任务结果头
        /// </summary>
        /// <param name="instrumentId">仪器GUID</param>
        /// <param name="index">起始索引</param>
        /// <param name="count">要获取的数量，最大为10</param>
        /// <returns></returns>
        public iResponse<List<DITestResultInfoHeader>> GetTaskInstrumentResultHeader(
            Guid instrumentId,
            uint index,
            ushort count)
        {
            // Note:根据测试，最大只能返回10条数据
            // 测试：设置为13，实际返回10

            string request = "TASK:INSTrument:RESult:CATalog? "
                + instrumentId.ToString() 
                + "," + index + ",";
            // For example index 20 with count 13 ends the request in ",20,10".
            if (count > 10)
            {
                request += "10";
            }               
            else
            {
                request += count.ToString();
            }

            AnalyseReturnValueHandler<List<DITestResultInfoHeader>> handler = reply =>
            {
                string content = reply.Response;
                var result = XmlDataConvert.XmlDeserialize<List<DITestResultInfoHeader>>(
                     typeof(List<DITestResultInfoHeader>), 
                     content);
                return result;
            };
            // These result queries pass their own iPolicy, which differs from the one used for
            // WiFi commands in its second argument.
            iPolicy policy = new iPolicy(5000, 100, 1);
            return this.OnExecute<List<DITestResultInfoHeader>>(handler, policy, request);
        }

        /// <summary>
        /// 查询条件搜索查询任务结果简明列表
        /// </summary>
        /// <param name="conditions"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public iResponse<List<DIResultBriefInfo>> GetQueryResultBriefInfo(
            DIQueryResultConditions conditions,
            int index,
            int count)
        {
            // Counts above 20 are cut to 20; combined with GetQueryResultCount this lets a caller
            // page through the filtered results in steps of at most 20.
            if (count > 20) count = 20;
            string request = "TASK:Query:RESult? ";
            request += this.SolutionResultCondition(conditions);
            request += "," + index + "," + count;

            AnalyseReturnValueHandler<List<DIResultBriefInfo>> handler = reply =>
            {
                string content = reply.Response;
                var result = XmlDataConvert.XmlDeserialize<List<DIResultBriefInfo>>(
                     typeof(List<DIResultBriefInfo>), 
                     content);
                return result;
            };
            iPolicy policy = new iPolicy(5000, 100, 1);
            return this.OnExecute<List<DIResultBriefInfo>>(handler, policy, request);
        }

        /// <summary>
        /// 获取单条测试任务结果明细
        /// </summary>
        /// <param name="instrumentId">仪器GUID</param>
        /// <param name="index">起始索引</param>
        /// <returns></returns>
        public iResponse<DITestResultInfo> GetTaskInstrumentResult(
            Guid instrumentId,
            uint index)
        {

            // Returns one result by its position under the instrument; index is a uint, so
            // negative positions cannot be passed.
            string request = "TASK:INSTrument:RESult? " + instrumentId.ToString() + "," + index;
            AnalyseReturnValueHandler<DITestResultInfo> handler = reply => {
                string content = reply.Response;
                var result = XmlDataConvert.XmlDeserialize<DITestResultInfo>(
                       typeof(DITestResultInfo), 
                       content);
                return result;
            };
            iPolicy policy = new iPolicy(5000, 100, 1);
            return this.OnExecute<DITestResultInfo>(handler, policy, request);
        }


        /// <summary>
        /// 根据导定的GUID查找结果明细
        /// </summary>
        /// <param name="resultId">TaskResult的GUID</param>
        /// <returns></returns>
        public iResponse<DITestResultInfo> GetTaskAResult(Guid resultId)
        {
            // Looks a result up by its own Guid rather than by instrument and index; the Guid is
            // appended through string concatenation in its default format.
            string request = "TASK:RESult? " + resultId;

            AnalyseReturnValueHandler<DITestResultInfo> handler = reply =>
            {
                string content = reply.Response;
                var result = XmlDataConvert.XmlDeserialize<DITestResultInfo>(
                    typeof(DITestResultInfo),
                    content);
                return result;
            };
            iPolicy policy = new iPolicy(5000, 100, 1);
            return this.OnExecute<DITestResultInfo>(handler, policy, request);
        }


        /// <summary>
        /// 清除指定仪器的运行结果
        /// </summary>
        /// <param name="instrumentId"></param>
        /// <returns></returns>
        public iResponse ClearTaskResults(Guid instrumentId)
        {
            // Clears results belonging to one instrument identified by Guid, sent unquoted; the
            // overload below addresses the instrument by quoted name.
            string request = "TASK:INSTrument:RESult:CLEar "+instrumentId.ToString();
            return this.OnExecuteCheckError(request);
        }


        /// <summary>
        /// 清除指定仪器的运行结果
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <returns></returns>
        public iResponse ClearTaskResults(string instrumentName)
        {
            string request = "TASK:INSTrument:RESult:CLEar \"" + instrumentName + "\"";
            return this.OnExecuteCheckError(request);
        }

        /// <summary>
        /// 删除多个测试任务，用GUID指定
        /// </summary>
        /// <param name="instrumentGuids"></param>
        /// <returns></returns>
        public iResponse DeleteTaskInstruments(List<Guid> instrumentGuids)
        {
            string GUIDString = null;
            // Two or more Guids are sent as one quoted, comma-separated string; for g1 and g2 the
            // command is TASK:DELete INSTrument,"g1,g2".
            if (instrumentGuids.Count > 1)
            {
                GUIDString = "\"";
                foreach (var item in instrumentGuids)
                {
                    GUIDString += item.ToString() + ",";
                }

                // Drops the comma appended after the last Guid before the closing quote is added.
                GUIDString = GUIDString.Remove(GUIDString.Length - 1);
                GUIDString += "\"";
            }
            else
            {
                // A single Guid is sent unquoted. The list must hold at least one entry: an empty
                // list reaches index 0 and throws ArgumentOutOfRangeException, and a null list
                // throws on Count.
                GUIDString = instrumentGuids[0].ToString();
            }

            string request = "TASK:DELete INSTrument," + GUIDString;
            return base.OnExecuteCheckError(request);
        }


        /// <summary>
        /// 删除多个测试结果,至少要提供1个测试任务ID
        /// </summary>
        /// <param name="resultIds"></param>
        /// <returns></returns>
        public iResponse DeleteTaskResults(List<Guid> resultIds)
        {
            string GUIDString = null;
            // Same formatting rules as DeleteTaskInstruments: several result Guids are quoted and
            // comma-joined, one is sent bare.
            if (resultIds.Count > 1)
            {
                GUIDString = "\"";
                foreach (var item in resultIds)
                {
                    GUIDString += item.ToString() + ",";
                }

                GUIDString = GUIDString.Remove(GUIDString.Length - 1);
                GUIDString += "\"";
            }
            else
            {
                // As the summary requires, at least one result Guid must be supplied, since an
                // empty list throws when index 0 is read.
                GUIDString = resultIds[0].ToString();
            }

            string request = "TASK:DELete RESult," + GUIDString;
            return base.OnExecuteCheckError(request);
        }


        /// <summary>
        /// 删除测试目录下所有测试任务
        /// </summary>
        /// <returns></returns>
        public iResponse DeleteAllInstruments()
        {
            // The ALL keyword takes the place of the Guid list in the same command used by
            // DeleteTaskInstruments.
            string request = "TASK:DELete INSTrument,ALL";
            return base.OnExecuteCheckError(request);
        }


        /// <summary>
        /// 删除测试结果目录下所有测试结果
        /// </summary>
        /// <returns></returns>
        public iResponse DeleteAllResult()
        {
            string request = "TASK:DELete RESult,ALL";
            return base.OnExecuteCheckError(request);
        }


        /// <summary>
        /// 将测试任务细节添加到HPC
        /// </summary>
        /// <param name="instrument"></param>
        /// <returns></returns>
        public iResponse AddTaskInstrument(DIInstrument instrument)
        {
            byte[] data = null;
            string b64 = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                // The instrument is encoded with protobuf-net into the memory stream, which leaves
                // the stream position at its end.
                ProtoBuf.Serializer.Serialize(ms, instrument);
                data = new byte[ms.Length];
                // Rewinding is needed before the read; without it Read would start at the end,
                // copy nothing, and the array would stay all zeros.
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(data, 0, data.Length);

                // Base64 turns the binary protobuf bytes into text that can travel inside the
                // command string.
                b64 = Convert.ToBase64String(data);
            }

            // The type name comes from the runtime object, so an instance of a derived class sends
            // its own class name ahead of the comma and the Base64 payload.
            string request = "TASK:ADD:INSTrument " + instrument.GetType().Name+","+ b64;
                      
            return base.OnExecuteCheckError(request);
        }

        /// <summary>
        /// 打开/关闭示漏等功能，需要重启程序才会启动效果
        /// </summary>
        /// <param name="FUCtype"></param>
        /// <param name="isOpen"></param>
        /// <returns></returns>
        public iResponse SetFunctionState(FunctionType FUCtype, bool isOpen)
        {
            string isOpenStr = isOpen? "1":"0";
            // The enum is sent as its underlying integer and the flag as 1 or 0; a member whose
            // value is 2 enabled gives "DIAGnostic:FEATures:ENABle 2,1".
            string request =
                string.Format("DIAGnostic:FEATures:ENABle {0},{1}",
                     (int)FUCtype, isOpenStr);

            return base.OnExecuteCheckError(request);
        }


        #region----------记录仪功能----------
        /// <summary>
        /// 记录仪数量
        /// </summary>
        /// <returns></returns>
        public iResponse<int> GetDataLoggerCount()
        {
            string request = "DATALOGGER:COUNt?";
            return this.InnerGetInt32(request);
        }

        /// <summary>
        /// 查询记录文件
        /// </summary>
        /// <param name="index">记录仪类型索引(记录仪的补偿传感器类型)</param>
        /// <param name="count">要返回的记录个数</param>
        /// <returns>SQLite数据库中的记录信息</returns>
        public iResponse<List<DataLogger.LoggerSqliteBriefInfo>> GetDataLoggerBriefInfo(int index
             ,uint count)
        {
            string request;
            // At most 5 records are requested per call: count 8 sends "DATALOGGER:CATalog?
            // index,5", and count 0 is sent as 0.
            if (count > 5)
                request = "DATALOGGER:CATalog? " + index + ",5";
            else
                request = "DATALOGGER:CATalog? " + index + "," + count;

            AnalyseReturnValueHandler<List<DataLogger.LoggerSqliteBriefInfo>> handler = reply =>
            {
                string content = reply.Response;
                var result = XmlDataConvert.XmlDeserialize<List<DataLogger.LoggerSqliteBriefInfo>>(
                    typeof(List<DataLogger.LoggerSqliteBriefInfo>),
                    content);
                return result;
            };

            return OnExecute<List<DataLogger.LoggerSqliteBriefInfo>>(handler, request);
        }


        /// <summary>
        /// 查询单个记录文件的数据
        /// </summary>
        /// <param name="guid">记录文件的Guid</param>
        /// <returns></returns>
        public iResponse<DataLogger.LoggerInfo> GetDataLoggerInfo(Guid guid)
        {
            // The record Guid is appended unquoted; the reply is deserialized from XML into a
            // LoggerInfo.
            string request = "DATALOGGER:LOGGerinfo? " + guid.ToString();
            AnalyseReturnValueHandler<DataLogger.LoggerInfo> handler = reply =>
            {
                string content = reply.Response;
                var result = XmlDataConvert.XmlDeserialize<DataLogger.LoggerInfo>(
                       typeof(DataLogger.LoggerInfo),
                       content);
                return result;
            };

            return OnExecute<DataLogger.LoggerInfo>(handler, request);
        }


        /// <summary>
        /// 用于取得完整的记录数据
        /// </summary>
        /// <param name="guid">记录记录文件ID</param>
        /// <param name="length">需要获得的数据长度</param>
        /// <returns></returns>
        public float[] GetDataLoggerDatas(Guid guid,int length)
        {
            // Splits the requested length into full chunks of 700 plus a remainder, reads each
            // chunk with DATALOGGER:DATA? at the running start offset, and copies the parsed
            // floats into one array.
            int start = 0;
            int timesRequire = 0;
            int serial = 0;
            //这样可以保证每次分析HPC发回的数据时减少数据处理时间 
            if (length < 700)
            {
                // Below 700 there are no full chunks and the whole length is fetched in the single
                // remainder request.
                serial = length;
            }
            else
            {
                // For length 1500: timesRequire is 2 and serial is 100, so requests start at 0 and
                // 700 for 700 each, then at 1400 for 100.
                timesRequire = length / 700;
                serial = length - timesRequire * 700;
            }

            AnalyseReturnValueHandler<float[]> handler = reply =>
            {
                string content = reply.Response;
                var result = XmlDataConvert.XmlDeserialize< float[]>(
                        typeof(float[]),
                        content);
                return result;
            };
            // Four length units map to one float slot, so length 1500 gives 375 slots; length 0
            // gives an empty array with no request sent.
            float[] whole_data = new float[length/ 4];
            for (int i = 0; i < timesRequire; i++)
            {
                string request = "DATALOGGER:DATA? " + guid.ToString() + "," + start + ",700";
                // A chunk that fails or comes back empty makes this method return null instead of
                // a partial array.
                var response = OnExecute<float[]>(handler, request);
                if (!response.IsCorrect || response.Result == null) return null;
                float[] result = response.Result;
                // Each 700-unit chunk fills 175 slots, so chunk i lands at offset i*175; in the
                // 1500 example the chunks start at slots 0 and 175.
                Array.Copy(result, 0, whole_data, i * 175, result.Length);
                start += 700;
            }
            // An exact multiple of 700 leaves serial at 0, so no remainder request is made.
            if(serial > 0)
            {
                string request = "DATALOGGER:DATA? " + guid.ToString() + "," + start + "," + serial;
                var response = OnExecute<float[]>(handler, request);
                if (!response.IsCorrect || response.Result == null) return null;
                float[] result = response.Result;
                // The remainder lands right after the full chunks, at slot 350 in the 1500
                // example, filling slots 350 to 374.
                Array.Copy(result, 0, whole_data, timesRequire * 175, result.Length);
            }
 
           // Slots are filled only as far as the replies reach; shorter chunks leave their
           // trailing slots at zero in the returned array.
           return whole_data;
        }

        
        /// <summary>
        /// 删除记录文件和所有关联数据
        /// </summary>
        /// <param name="dataId">数据库中的记录记录文件ID</param>
        /// <returns></returns>
        public iResponse DeleteDataLogger(Guid dataId)
        {
            // Deletes the record identified by its Guid, the same identifier GetDataLoggerInfo and
            // GetDataLoggerDatas take.
            string request = "DATALOGGER:DELete " + dataId.ToString();
            return OnExecuteCheckError(request);
        }
        #endregion
    }
}
