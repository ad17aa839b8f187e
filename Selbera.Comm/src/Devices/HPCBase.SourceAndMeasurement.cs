/*
 * Turns typed calls into text commands for the pressure controller's pressure source, pressure
 * standard, electrical measurement, 24 V supply, current source, calibration and HART functions.
 * Setters build a command string and return what OnExecuteCheckError gives back. When an enum
 * value has no mapping, a setter instead returns a Fault4000 response with an empty result list
 * and sends nothing. Getters pass a query to OnExecute together with an anonymous handler. The
 * handler looks for the first request/response pair in response.Content, then parses firstResponse
 * with an AnalyseDataHelper method, or returns null when no entry matches. The Is... checks turn a
 * typed read into pass/fail, using Fault3003 when the device answered with a different state;
 * SetTargetPressure and SetVentPressure rewrite the IPM unit before sending a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.IO.Ports;
using Selbera.Comm.Core;
using System.Diagnostics;
using SysDateTime = System.DateTime;
using CommDateTime = Selbera.Comm.Data.Common.DateTime;
using Selbera.Comm.Data.Common;
using Selbera.Comm.Data.HPC;
using Selbera.Domain;
using Selbera.Domain.Mechanics;
using Selbera.Comm.Commander;
using Selbera.Domain.DataProcessing;
using Selbera.Domain.SpecialData;
using Selbera.Comm.Devices.Interface;
using Selbera.Domain.Electricity;

namespace Selbera.Comm.Devices
{
    public partial class HPCBase 
        : SCPIBaseDevice
        , IResettable
        , IVersionStringReadable
        , ISerialNumberModifiable
        , IDevTypeModifiable
        , IKeyboardLockable
        , ISystemDateTimeModifiable
        , IBuzzerSettable
        , IPressureControllerDataReadable_AllData
        , ISupplyPressureMeasurementReadable
        , IVacuumPressureMeasurementReadable
        , IAtmosReadable
        , IPressureControlRangeModifiable
        , IPressureSetValueModifiable
        , IPressureControlModeModifiable
        , IMeasureValueReadable_Switch
        , IPressureStableStateReadable
        , IVentPressureModifiable
        , IMeasureItemChangable_mA
        , IMeasureItemChangable_V
        , IMeasureItemChangable_Switch
        , IMeasureValueReadable
        , I24VStateChangable
    {
        #region 读写 - 压力源
        #region 压力控制
        /// <summary>
        /// 读取气压控制器压力单位
        /// </summary>
        public iResponse<Unit> GetPressureUnit__EPM_B()
        {
            // Reads the unit on channel suffix 3, the same suffix that SetPressureUnit_EPM_B
            // writes, so a set followed by this get reads back the EPM_B unit.
            string cmd = "UNIT:PRESsure3?";
#pragma warning disable 0162
            //AnalyseReturnValueHandler
            return OnExecute<Unit>
            ( 
                delegate(iResponse<Unit> response, string firstRequest, string firstResponse)
                {
                    // The result stays null for any device name other than HPC or HPCA, so for
                    // those devices the handler returns null without parsing.
                    iResult result = null;
                    // HPC needs a strict match: an entry counts only when both its request and its
                    // response equal the first pair handed to the handler.
                    if (DeviceData.Value == DeviceName.HPC)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest && tmp.Response == firstResponse;
                            }
                        );
                    }
                    else if(DeviceData.Value == DeviceName.HPCA)
                    {
                        // HPCA only needs the request text to match, so an entry is accepted even
                        // when its stored response differs from firstResponse.
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest;
                            }
                        );
                    }
                    // The found entry only gates parsing; the parsed value always comes from
                    // firstResponse, not from result.Response.
                    if (result != null)
                    {
                        return AnalyseDataHelper.GetPressureUnit(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }

        /// <summary>
        /// 设置气压控制器压力单位
        /// </summary>
        public iResponse SetPressureUnit_IPM(Unit pressureUnit)
        {
            // Builds the IPM unit command with the unit's ToString text inside double quotes.
            // SetTargetPressure and SetVentPressure call this before sending a bare number.
            string cmd = "UNIT:PRESsure1 \"" + pressureUnit.ToString() + "\"";
            // Whatever OnExecuteCheckError returns is passed back unchanged, so callers test
            // IsCorrect on it.
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 设置气压控制器压力单位 EPM-A
        /// </summary>
        /// <param name="pressureUnit"></param>
        /// <returns></returns>
        public iResponse SetPressureUnit_EPM_A(Unit pressureUnit)
        {
            // Same quoted-unit form as the IPM setter, but with channel suffix 2 for EPM_A.
            string cmd = "UNIT:PRESsure2 \"" + pressureUnit.ToString() + "\"";
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 设置气压控制器压力单位 EPM-B
        /// </summary>
        /// <param name="pressureUnit"></param>
        /// <returns></returns>
        public iResponse SetPressureUnit_EPM_B(Unit pressureUnit)
        {
            // Channel suffix 3 for EPM_B, matching the suffix that GetPressureUnit__EPM_B queries.
            string cmd = "UNIT:PRESsure3 \"" + pressureUnit.ToString() + "\"";
            return OnExecuteCheckError(cmd);
        }
        #endregion

        #region 压力设置
        /// <summary>
        /// 读取压力控制器设置压力值
        /// </summary>
        public iResponse<Pressure> GetTargetPressure()
        {
            // Turning the reply into a Pressure is left to InnerGetPressure, which the rate,
            // rate-limit and vent queries in this class share.
            string cmd = "SOURce:PRESsure?";
            return InnerGetPressure(cmd);
        }
        /// <summary>
        /// 设置压力控制器压力值
        /// 1、使用参数单位pressure.Unit
        /// </summary>
        public iResponse SetTargetPressure(Pressure pressure)
        {
            // 设置压力单位
            iResponse rtn = SetPressureUnit_IPM(pressure.Unit);
            // The pressure value is sent only after the unit change succeeds; if the unit write
            // fails, no pressure command goes out.
            if (rtn.IsCorrect)
            {
                // The number carries no unit, so the device reads it in the IPM unit just set. A
                // Pressure of value 100 therefore becomes "SOURce:PRESsure " plus
                // DoubleToICString(100), in pressure.Unit, and that unit stays set on the device
                // afterwards.
                string cmd = "SOURce:PRESsure "
                    + DataConverter.DoubleToICString(pressure.Value);
                return OnExecuteCheckError(cmd);
            }
            else
            {
                // Returning the unit response keeps its error code and content for the caller,
                // instead of hiding why nothing was set.
                return rtn;
            }
        }
        #endregion

        #region 压力速率
        /// <summary>
        /// 读取压力控制器压力速率
        /// </summary>
        public iResponse<Pressure> GetPressureRate()
        {
            // Reads the current slew rate through the same InnerGetPressure path as the target
            // pressure.
            string cmd = "SOURce:PRESsure:SLEW?";
            return InnerGetPressure(cmd);
        }
        /// <summary>
        /// 读取压力控制器压力速率范围
        /// 1、特殊处理，该信息需要发送2条指令
        /// </summary>
        public iResponse<PressureRange> GetPressureRateRange()
        {
            // The range needs two separate queries, lower then upper, and InnerGetPressureRange
            // combines them. These two commands have no SOURce: prefix, while GetPressureRateLower
            // and GetPressureRateUpper use the prefixed form.
            string lowerCmd = "PRESsure:SLEW? LOWer";
            // Upper bound query, sent together with the lower one through InnerGetPressureRange.
            string upperCmd = "PRESsure:SLEW? UPPer";
            return InnerGetPressureRange(lowerCmd, upperCmd);
        }
        /// <summary>
        /// 读取压力控制器低限压力速率
        /// </summary>
        public iResponse<Pressure> GetPressureRateLower()
        {
            // Reads the lower slew limit alone, as a single Pressure rather than a range.
            string cmd = "SOURce:PRESsure:SLEW? LOWer";
            return InnerGetPressure(cmd);
        }
        /// <summary>
        /// 读取压力控制器高限压力速率
        /// </summary>
        public iResponse<Pressure> GetPressureRateUpper()
        {
            // Reads the upper slew limit alone, with the same prefixed form as the lower-limit
            // getter.
            string cmd = "SOURce:PRESsure:SLEW? UPPer";
            return InnerGetPressure(cmd);
        }
        #endregion

        #region 压力状态
        /// <summary>
        /// 读取压力控制器压力模式
        /// </summary>
        /// <returns></returns>
        public iResponse<PressureControlMode> GetPressureControlMode()
        {
            // Queries the pressure-specific mode command, the same keyword path that
            // SetPressureControlMode writes.
            string cmd = "OUTPut:PRESsure:MODE?";
#pragma warning disable 0162
            //AnalyseReturnValueHandler
            return OnExecute<PressureControlMode>
            (
                delegate(iResponse<PressureControlMode> response, string firstRequest, string firstResponse)
                {
                    // Same matching as the unit getter: strict for HPC, request-only for HPCA, and
                    // null for every other device name.
                    iResult result = null;
                    if (DeviceData.Value == DeviceName.HPC)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest 
                                    && tmp.Response == firstResponse;
                            }
                        );
                    }
                    else if (DeviceData.Value == DeviceName.HPCA)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest;
                            }
                        );
                    }
                    if (result != null)
                    {
                        // firstResponse is parsed into a PressureControlMode by AnalyseDataHelper.
                        return AnalyseDataHelper.GetPressureControlMode(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        /// <summary>
        /// 设置压力控制器压力模式
        /// </summary>
        /// <returns></returns>
        public iResponse SetPressureControlMode(PressureControlMode mode)
        {
            // Stays empty until one of the three known modes matches; an unmatched mode never
            // reaches the command line.
            string modeStr = string.Empty;
            // Maps each enum value to its command keyword: Measure to MEASure, Control to CONTrol,
            // Vent to VENT.
            if (mode == PressureControlMode.Measure)
            {
                modeStr = "MEASure";
            }
            else if (mode == PressureControlMode.Control)
            {
                modeStr = "CONTrol";
            }
            else if (mode == PressureControlMode.Vent)
            {
                modeStr = "VENT";
            }
            else
            {
                // Any other enum value returns Fault4000 with an empty result list, and nothing is
                // sent to the device.
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            }
            // Uses OUTPut:PRESsure:MODE, while ChangeToPressureControl, ChangeToPressureMeasure
            // and SetVentMode send OUTPut:MODE.
            string cmd = "OUTPut:PRESsure:MODE " + modeStr;
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 更改仪器为压力控制状态
        /// 1、Measure 模式切换到 Control 模式
        /// 2、Vent 模式切换到 Control 模式
        /// </summary>
        public iResponse ChangeToPressureControl()
        {
            // Sends the fixed control keyword; no current-mode check is made first, so the command
            // goes out even when the device is already in control mode.
            string cmd = "OUTPut:MODE CONTrol";
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 更改仪器为压力测量状态
        /// 1、Control 模式切换到 Measure 模式
        /// 2、Vent 模式切换到 Measure 模式
        /// </summary>
        public iResponse ChangeToPressureMeasure()
        {
            // Fixed measure keyword on OUTPut:MODE, with no read-before-write check.
            string cmd = "OUTPut:MODE MEASure";
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 设置进入放空状态
        /// 1、Control 模式切换到 Vent 模式
        /// 2、Measure 模式切换到 Vent 模式
        /// </summary>
        public iResponse SetVentMode()
        {
            // Fixed VENT keyword on OUTPut:MODE; the vent target itself is set separately through
            // SetVentPressure.
            string cmd = "OUTPut:MODE VENT";
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 获取当前压力稳定状态
        /// </summary>
        /// <returns></returns>
        public iResponse<PressureStableState> GetPressureStableState()
        {
            // Stability query; IsPressureStable turns its parsed result into pass/fail.
            string cmd = "OUTPut:PRESsure:STABle?";
#pragma warning disable 0162
            //AnalyseReturnValueHandler
            return OnExecute<PressureStableState>
            (
                delegate(iResponse<PressureStableState> response, string firstRequest, string firstResponse)
                {
                    // Strict match for HPC and request-only match for HPCA; other device names get
                    // a null result.
                    iResult result = null;
                    if (DeviceData.Value == DeviceName.HPC)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest 
                                    && tmp.Response == firstResponse;
                            }
                        );
                    }
                    else if (DeviceData.Value == DeviceName.HPCA)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest;
                            }
                        );
                    }
                    if (result != null)
                    {
                        // firstResponse is parsed into a PressureStableState.
                        return AnalyseDataHelper.GetPressureStableState(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        /// <summary>
        /// 获取当前压力是否稳定
        /// </summary>
        /// <returns></returns>
        public iResponse IsPressureStable()
        {
            // Reads the typed state first, so this check costs one query.
            iResponse<PressureStableState> response = GetPressureStableState();
            if (response.IsCorrect)
            {
                // Only Stable counts as success; the returned response keeps the read's content
                // and has no error code.
                if (response.Result == PressureStableState.Stable)
                {
                    return new iResponse(response.Content);
                }
                else
                {
                    // A readable state other than Stable becomes Fault3003, keeping the content so
                    // the exchange can still be inspected.
                    return new iResponse(response.Content, iErrorCode.Fault3003);
                }
            }
            else
            {
                // A failed read passes its own error code through, so the caller can tell a
                // communication failure apart from "not stable".
                return new iResponse(response.Content, response.ErrorCode);
            }
        }
        /// <summary>
        /// 设置压力速率
        /// 1、使用传参的压力单位，而不是当前设备单位
        /// </summary>
        public iResponse SetPressureRate(Pressure rate)
        {
            // Reads the device's current IPM unit and uses its Result directly.
            Unit currentUnit = GetPressureUnit_IPM().Result;
            // Converts the requested rate into the device's current unit, so the number sent
            // matches what the device expects. Unlike SetTargetPressure, the device unit is left
            // as it was.
            Pressure rateInCurrentUnit = rate.ToUnit(currentUnit);
            // Only the converted numeric value is sent; the unit is implied by the device's
            // setting.
            string cmd = "SOURce:PRESsure:SLEW "
                + DataConverter.DoubleToICString(rateInCurrentUnit.Value);
            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// 设置压力升降速度模式
        /// </summary>
        /// <returns></returns>
        public iResponse SetPressureRateType(PressureRateType pressureRateType)
        {
            // The enum's ToString name is appended unquoted as the rate-type keyword.
            string cmd = "SOURce:PRESsure:SLEW:TYPE " + pressureRateType.ToString();
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 获取压力升降速度模式
        /// </summary>
        /// <returns></returns>
        public iResponse<PressureRateType> GetPressureRateType()
        {
            // Reads the rate type back; AnalyseDataHelper.GetPressureRateType turns the reply into
            // the enum.
            string cmd = "SOURce:PRESsure:SLEW:TYPE?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<PressureRateType> 
            (
                delegate(iResponse<PressureRateType> response, string firstRequest, string firstResponse)
                {
                    // Strict match for HPC, request-only for HPCA, otherwise null.
                    iResult result = null;
                    if (DeviceData.Value == DeviceName.HPC)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest 
                                    && tmp.Response == firstResponse;
                            }
                        );
                    }
                    else if (DeviceData.Value == DeviceName.HPCA)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest;
                            }
                        );
                    }
                    if (result != null)
                    {
                        return AnalyseDataHelper.GetPressureRateType(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        /// <summary>
        /// 设置压力控制稳定性
        /// 1、设置个数值可以定义实际压力达到设定
        /// 压力时需要满足的范围 +/- 的数值。
        /// 2、这只影响 是否稳定 的判断。
        /// </summary>
        public iResponse SetPressureStability(double stability)
        {
            // The tolerance is sent exactly as given, with no unit attached or converted. Per the
            // summary it only affects the stable/unstable decision read by GetPressureStableState.
            string cmd = "SOURce:PRESsure:TOLerance "
                + DataConverter.DoubleToICString(stability);
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 读取压力控制稳定性
        /// </summary>
        public iResponse<double> GetPressureStability()
        {
            // Reads the tolerance back as a plain double.
            string cmd = "SOURce:PRESsure:TOLerance?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<double>
            (
                delegate(iResponse<double> response, string firstRequest, string firstResponse)
                {
                    // Same device-dependent lookup; the parsed double comes from firstResponse.
                    iResult result = null;
                    if (DeviceData.Value == DeviceName.HPC)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest 
                                    && tmp.Response == firstResponse;
                            }
                        );
                    }
                    else if (DeviceData.Value == DeviceName.HPCA)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest;
                            }
                        );
                    }
                    if (result != null)
                    {
                        // The reply is parsed into a double by
                        // AnalyseDataHelper.GetPressureStability.
                        return AnalyseDataHelper.GetPressureStability(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        #endregion

        #region 放空
        /// <summary>
        /// 读取气压控制器放空压力
        /// </summary>
        public iResponse<Pressure> GetVentPressure()
        {
            // The vent limit is read as a Pressure through the shared InnerGetPressure path.
            string cmd = "CALCulate:PRESsure:LIMit:VENT?";
            return InnerGetPressure(cmd);
        }
        /// <summary>
        /// 设置气压控制器放空压力
        /// 1、使用参数单位pressure.Unit
        /// </summary>
        public iResponse SetVentPressure(Pressure pressure)
        {
            // 设置压力单位
            iResponse rtn = SetPressureUnit_IPM(pressure.Unit);
            // Same order as SetTargetPressure: the IPM unit is set first, and the value is sent
            // only if that succeeds.
            if (rtn.IsCorrect)
            {
                // A bare number read in the unit just set. For example, a value of 5 sends
                // "CALCulate:PRESsure:LIMit:VENT " plus DoubleToICString(5), in pressure.Unit.
                string cmd = "CALCulate:PRESsure:LIMit:VENT "
                    + DataConverter.DoubleToICString(pressure.Value);
                return OnExecuteCheckError(cmd);
            }
            else
            {
                // Unit failure is returned as is, and the vent value is not sent.
                return rtn;
            }
        }
        #endregion
        #endregion

        #region 读取 - 压力源、校压表和标气压力等数据读取（综合性数据）
        /// <summary>
        /// 统一读取压力控制器压力数据
        /// 1、本设备测量单位与参数传递单位保持一致
        /// 2、参数使用传递的单位，无跟随设备操作
        /// </summary>
        public iResponse<PressureControllerData_AllData> GetPressureControllerData_AllData()
        {
            // Three queries go out in one OnExecute call: the unit, the machine pressure and the
            // supply pressure on channel 1.
            string unitCmd = "UNIT:PRESsure?";
            string targetPressureCmd = "DIAGnostic:MAChine:PRESsure?";
            string supplyPressureCmd = "MEASure:SCALar:PRESsure1?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<PressureControllerData_AllData>
            (
                delegate(iResponse<PressureControllerData_AllData> response, string firstRequest, string firstResponse)
                {
                    // The lookup only checks the first pair; it does not check the other two
                    // replies.
                    iResult result = null;
                    if (DeviceData.Value == DeviceName.HPC)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest 
                                    && tmp.Response == firstResponse;
                            }
                        );
                    }
                    else if (DeviceData.Value == DeviceName.HPCA)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest;
                            }
                        );
                    }
                    if (result != null)
                    {
                        // Unlike the single-value getters, the whole Content list is passed, so
                        // the helper can read all three replies, and not only the first.
                        return AnalyseDataHelper.GetPressureController(response.Content, firstRequest, firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , 3
                , unitCmd, targetPressureCmd, supplyPressureCmd
            );
#pragma warning restore 0162
        }
        #endregion

        #region 读写 - 气压标准器
        #region 压力控制
        /// <summary>
        /// 设置压力测量数据是否启用快速模式
        /// </summary>
        public iResponse SetQuickReadingPressureMode(bool enable)
        {
            // enableStr is only used on the enable path; the disable path has its own fixed text.
            string enableStr = enable ? "ON" : "OFF";
            string cmd = "";
            iResponse rsp = null;
            if (enable)
            {
                // The index stays 0 when neither standard reports online, and it is still sent in
                // that case.
                int epmIndex = 0;
                // EPM_A is checked first and EPM_B only when A is not online. With A online the
                // command ends "ON,1"; with only B online it ends "ON,2"; with neither it ends
                // "ON,0".
                rsp = IsOnLine_EPM_A();
                if (rsp.IsCorrect)
                {
                    epmIndex = 1;
                }
                else
                {
                    rsp = IsOnLine_EPM_B();
                    if (rsp.IsCorrect)
                        epmIndex = 2;
                }
                // Produces for example "DIAGnostic:SENSe:SAMPle:ENABled ON,1".
                cmd = string.Format(
                    "DIAGnostic:SENSe:SAMPle:ENABled {0},{1}"
                    , enableStr, epmIndex
                );
            }
            else
            {
                // Disabling needs no index and skips the online checks.
                cmd = "DIAGnostic:SENSe:SAMPle:ENABled OFF";
            }
            // Only the result of this last command is returned; the online-check responses are not
            // merged in.
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 获取标准器1所有压力值
        /// </summary>
        public iResponse<List<Pressure>> GetMultiPressure()
        {
            // Reads several pressures from one query; InnerGetMultiPressure builds the list.
            string cmd = "DIAGnostic:SENSe:SAMPle:PRESsures?";
            return InnerGetMultiPressure(cmd);
        }
        /// <summary>
        /// 读取校压表内短阀是否闭合，读取关咪表内部阀门开关状态
        /// </summary>
        /// <returns></returns>
        public iResponse SwitchZero()
        {
            // Sends a single action command and returns only its error-checked response; no
            // open/closed state is parsed here despite the summary.
            string cmd = "DIAGnostic:ElECtricity:CLS:STACtions";
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 读取开关值状态
        /// 1、HPC 只提供单路感官接口
        /// 2、HPCA 提供 PNP 和 NPN
        /// </summary>
        /// <returns></returns>
        public iResponse<OpenCloseState> GetMeasureValue_Switch()
        {
            // Regular single-channel switch query; InnerGetOpenCloseState parses the reply.
            string cmd = "MEASure:SCALar:SWITch:REGular?";
            return InnerGetOpenCloseState(cmd);
        }
        /// <summary>
        /// 读取开关值状态是否是OPEN
        /// 1、HPC 只提供单路感官接口
        /// 2、HPCA 提供 PNP 和 NPN
        /// </summary>
        /// <returns></returns>
        public iResponse IsSwitchOpen()
        {
            // Reads the switch once and compares with Open.
            iResponse<OpenCloseState> response = GetMeasureValue_Switch();
            if (response.IsCorrect)
            {
                if (response.Result == OpenCloseState.Open)
                {
                    // Open gives a response without an error code that carries the read's content.
                    return new iResponse(response.Content);
                }
                else
                {
                    // Any other parsed state gives Fault3003.
                    return new iResponse(response.Content, iErrorCode.Fault3003);
                }
            }
            else
            {
                // A read failure keeps its original error code.
                return new iResponse(response.Content, response.ErrorCode);
            }
        }
        /// <summary>
        /// 读取开关值状态是否是CLOSE
        /// 1、HPC 只提供单路感官接口
        /// 2、HPCA 提供 PNP 和 NPN
        /// </summary>
        /// <returns></returns>
        public iResponse IsSwitchClose()
        {
            // Same pattern as IsSwitchOpen, but only Close counts as success.
            iResponse<OpenCloseState> response = GetMeasureValue_Switch();
            if (response.IsCorrect)
            {
                if (response.Result == OpenCloseState.Close)
                {
                    return new iResponse(response.Content);
                }
                else
                {
                    return new iResponse(response.Content, iErrorCode.Fault3003);
                }
            }
            else
            {
                return new iResponse(response.Content, response.ErrorCode);
            }
        }
        /// <summary>
        /// 读取开关值PNP
        /// </summary>
        /// <returns></returns>
        public iResponse<OpenCloseState> GetPNPSwitchState()
        {
            // PNP channel query, parsed the same way as the regular switch.
            string cmd = "MEASure:SCALar:SWITch:PNP?";
            return InnerGetOpenCloseState(cmd);
        }
        /// <summary>
        /// 读取开关值PNPis OPEN
        /// </summary>
        /// <returns></returns>
        public iResponse IsPNPSwitchOpen()
        {
            // PNP read compared with Open; a mismatch gives Fault3003 and a read failure keeps its
            // code.
            iResponse<OpenCloseState> response = GetPNPSwitchState();
            if (response.IsCorrect)
            {
                if (response.Result == OpenCloseState.Open)
                {
                    return new iResponse(response.Content);
                }
                else
                {
                    return new iResponse(response.Content, iErrorCode.Fault3003);
                }
            }
            else
            {
                return new iResponse(response.Content, response.ErrorCode);
            }
        }
        /// <summary>
        /// 读取开关值PNPis CLOSE
        /// </summary>
        /// <returns></returns>
        public iResponse IsPNPSwitchClose()
        {
            // PNP read compared with Close, with the same error mapping.
            iResponse<OpenCloseState> response = GetPNPSwitchState();
            if (response.IsCorrect)
            {
                if (response.Result == OpenCloseState.Close)
                {
                    return new iResponse(response.Content);
                }
                else
                {
                    return new iResponse(response.Content, iErrorCode.Fault3003);
                }
            }
            else
            {
                return new iResponse(response.Content, response.ErrorCode);
            }
        }
        /// <summary>
        /// 读取开关值NPN
        /// </summary>
        /// <returns></returns>
        public iResponse<OpenCloseState> GetNPNSwitchState()
        {
            // NPN channel query through InnerGetOpenCloseState.
            string cmd = "MEASure:SCALar:SWITch:NPN?";
            return InnerGetOpenCloseState(cmd);
        }
        /// <summary>
        /// 读取开关值NPNis OPEN
        /// </summary>
        /// <returns></returns>
        public iResponse IsNPNSwitchOpen()
        {
            // NPN read compared with Open.
            iResponse<OpenCloseState> response = GetNPNSwitchState();
            if (response.IsCorrect)
            {
                if (response.Result == OpenCloseState.Open)
                {
                    return new iResponse(response.Content);
                }
                else
                {
                    return new iResponse(response.Content, iErrorCode.Fault3003);
                }
            }
            else
            {
                return new iResponse(response.Content, response.ErrorCode);
            }
        }
        /// <summary>
        /// 读取开关值NPNis CLOSE
        /// </summary>
        /// <returns></returns>
        public iResponse IsNPNSwitchClose()
        {
            // NPN read compared with Close.
            iResponse<OpenCloseState> response = GetNPNSwitchState();
            if (response.IsCorrect)
            {
                if (response.Result == OpenCloseState.Close)
                {
                    return new iResponse(response.Content);
                }
                else
                {
                    return new iResponse(response.Content, iErrorCode.Fault3003);
                }
            }
            else
            {
                return new iResponse(response.Content, response.ErrorCode);
            }
        }

        /// <summary>
        /// 压力开关校准设置压力范围
        /// </summary>
        /// <param name="pressureRangeDown"></param>
        /// <param name="pressureRangeUp"></param>
        /// <returns></returns>
        public iResponse SetSwitchAutoCalibrationPressureRange(double pressureRangeDown, double pressureRangeUp)
        {
            // Invariant culture keeps the decimal point whatever the machine's locale is: 0.5 and
            // 2.5 become "SWITch:PARameter 0.5,2.5". No unit is attached or converted.
            string cmd = string.Format(
                  CultureInfo.InvariantCulture
                , "{0}{1},{2}"
                , "SWITch:PARameter ", pressureRangeDown, pressureRangeUp
            );
            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// 压力开关校准设置校准状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public iResponse SetSwitchAutoCalibrationState(PressureSwitchAutoCalibrationState state)
        {
            // The overload without a mode always uses Mode1.
            return SetSwitchAutoCalibrationState(state, PressureSwitchAutoCalibrationMode.Mode1);
        }

        /// <summary>
        /// 压力开关校准设置校准状态
        /// </summary>
        /// <param name="state"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public iResponse SetSwitchAutoCalibrationState(PressureSwitchAutoCalibrationState state, PressureSwitchAutoCalibrationMode mode)
        {
            // Both enums are sent as their integer values, so no culture formatting is involved;
            // the result is "SWITch:MODE " followed by the state number, a comma and the mode
            // number.
            string cmd = string.Format(
                  "{0}{1},{2}"
                , "SWITch:MODE ", (int)state, (int)mode
            );
            return OnExecuteCheckError(cmd);
        }
        #endregion

        #region 参数配置
        /// <summary>
        /// 更改仪器为电流读取状态
        /// </summary>
        public iResponse ChangeToMeasure_mA()
        {
            // The single-purpose ChangeTo... methods all delegate to SetMeasureItem, so every
            // measure selection goes through one mapping.
            return SetMeasureItem(MeasureItem.mA);
        }

        /// <summary>
        /// 更改仪器为电压读取状态
        /// </summary>
        public iResponse ChangeToMeasure_V()
        {
            return SetMeasureItem(MeasureItem.V);
        }
        /// <summary>
        /// 更改仪器为单路开关测量反馈状态
        /// </summary>
        public iResponse ChangeToMeasure_Switch()
        {
            // Selects the single-channel switch function, the one GetMeasureValue_Switch and the
            // IsSwitch... checks read.
            return SetMeasureItem(MeasureItem.Switch);
        }

        /// <summary>
        /// 更改仪器为独立双路开关  PNP 测量反馈状态
        /// </summary>
        public iResponse ChangeToMeasure_PNPSwitch()
        {
            // PNP switch function, matching GetPNPSwitchState.
            return SetMeasureItem(MeasureItem.PNPSwitch);
        }

        /// <summary>
        /// 更改仪器为独立双路开关  NPN 测量反馈状态
        /// </summary>
        public iResponse ChangeToMeasure_NPNSwitch()
        {
            // NPN switch function, matching GetNPNSwitchState.
            return SetMeasureItem(MeasureItem.NPNSwitch);
        }

        /// <summary>
        /// 更改仪器当前测量的电学值
        /// 1、单路开关只有测量功能，只能是 V-Regular
        /// 2、独立双路开关有 PNP、NPN 2种测量功能
        /// </summary>
        /// <param name="item">仪器当前测量的电学值</param>
        public iResponse SetMeasureItem(MeasureItem item)
        {
            // The function tag is a quoted string; it stays empty until a known item matches.
            string tag = string.Empty;
            if (item == MeasureItem.mA)
            {
                tag = "\"CURRent\"";
            }
            else if (item == MeasureItem.V)
            {
                tag = "\"VOLTage\"";
            }
            else if (item == MeasureItem.Switch)
            {
                tag = "\"SWITch:REGular\"";
            }
            else if (item == MeasureItem.PNPSwitch)
            {
                tag = "\"SWITch:PNP\"";
            }
            else if (item == MeasureItem.NPNSwitch)
            {
                tag = "\"SWITch:NPN\"";
            }
            else
            {
                // Unmapped items return Fault4000 with an empty result list and send nothing.
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            }
            // The same FUNCtion command is used by SetSourceItem, so measuring and sourcing are
            // two selections on one setting.
            string cmd = "SENSe:ElECtricity:FUNCtion " + tag;
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 恢复回到可操作状态
        /// </summary>
        public bool CloseMeasureItem()
        {
            // The steps run in order: mA, then V, then the 24 V supply on. The first failure
            // returns false and skips the rest, so on success the device is left measuring V with
            // 24 V open.
            if (!SetMeasureItem(MeasureItem.mA).IsCorrect)
                return false;
            if (!SetMeasureItem(MeasureItem.V).IsCorrect)
                return false;
            // Open24V sends nothing when the supply already reads as open, so this step can
            // succeed without a write.
            if (!Open24V().IsCorrect)
                return false;
            return true;
        }
        /// <summary>
        /// 更改仪器为供流
        /// </summary>
        public iResponse ChangeToSource_mA()
        {
            // Selects current sourcing, the only source item SetSourceItem maps.
            return SetSourceItem(SourceItem.mA);
        }
        /// <summary>
        /// 更改仪器当前供流的电学值
        /// 1、压力开关只能在供流状态下才可使用
        /// </summary>
        /// <param name="item">仪器当前供流的电学值</param>
        public iResponse SetSourceItem(SourceItem item)
        {
            // The tag stays empty unless the item is mA.
            string tag = string.Empty;
            if (item == SourceItem.mA)
            {
                tag = "\"CURRent:SOURce\"";
            }
            else
            {
                // Every source item other than mA returns Fault4000 without sending.
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            }
            // Shares the FUNCtion command with SetMeasureItem; the quoted tag decides whether the
            // device measures or sources.
            string cmd = "SENSe:ElECtricity:FUNCtion " + tag;
            return OnExecuteCheckError(cmd);
        }
        #endregion

        #region 电学测量
        #region 精确数据
        /// <summary>
        /// 读取当前电学值
        /// </summary>
        /// <returns></returns>
        public iResponse<ValueAndUnit> GetMeasureValue()
        {
            // Extended electrical query that returns both a value and its unit.
            string cmd = "DIAGnostic:ElECtricityEx?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<ValueAndUnit>
            (
                delegate(iResponse<ValueAndUnit> response, string firstRequest, string firstResponse)
                {
                    iResult result = null;
                    // Here the response must be correct before any lookup; a failed response skips
                    // the search and the handler returns null.
                    if (response.IsCorrect)
                    {
                        // HPC uses a strict request-and-response match. HPCA and CPC110 accept a
                        // request-only match; other names, including HPC_Selratix, leave the
                        // result null.
                        if (DeviceData.Value == DeviceName.HPC )
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest && tmp.Response == firstResponse;
                                }
                            );
                        }
                        else if (
                               DeviceData.Value == DeviceName.HPCA 
                            || DeviceData.Value == DeviceName.CPC110
                            )
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest;
                                }
                            );
                        }
                    }
                    if (result != null)
                    {
                        // firstResponse is parsed into a ValueAndUnit, whichever electrical
                        // function is active.
                        return AnalyseDataHelper.GetValueAndUnit_CurrentVoltageValue(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        /// <summary>
        /// 读取当前电学值
        /// </summary>
        /// <returns></returns>
        public iResponse<ValueAndUnit> GetOriginalMeasureValue()
        {
            // This sends the same query as GetMeasureValue, but HPC_Selratix is also accepted with
            // a request-only match.
            string cmd = "DIAGnostic:ElECtricityEx?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<ValueAndUnit>
            (
                delegate(iResponse<ValueAndUnit> response, string firstRequest, string firstResponse)
                {
                    // As in GetMeasureValue, a failed response is never searched.
                    iResult result = null;
                    if (response.IsCorrect)
                    {
                        if (DeviceData.Value == DeviceName.HPC)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest 
                                        && tmp.Response == firstResponse;
                                }
                            );
                        }
                        else if (DeviceData.Value == DeviceName.HPCA
                            || DeviceData.Value == DeviceName.CPC110
                            || DeviceData.Value == DeviceName.HPC_Selratix)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest;
                                }
                            );
                        }
                    }
                    if (result != null)
                    {
                        // Same parser as GetMeasureValue, so both return the same shape of result.
                        return AnalyseDataHelper.GetValueAndUnit_CurrentVoltageValue(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        /// <summary>
        /// 读取当前电学值 -- mA
        /// </summary>
        /// <returns></returns>
        public iResponse<Current> GetOriginalMeasure_mA()
        {
            // Same extended query, but the reply is parsed as a current; only HPC and HPCA can
            // produce a match here.
            string cmd = "DIAGnostic:ElECtricityEx?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<Current>
            (
                delegate(iResponse<Current> response, string firstRequest, string firstResponse)
                {
                    iResult result = null;
                    if (response.IsCorrect)
                    {
                        // Strict match for HPC; HPCA is request-only; CPC110 and HPC_Selratix
                        // return null.
                        if (DeviceData.Value == DeviceName.HPC)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest
                                        && tmp.Response == firstResponse;
                                }
                            );
                        }
                        else if (DeviceData.Value == DeviceName.HPCA)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest;
                                }
                            );
                        }
                    }
                    if (result != null)
                    {
                        // Get_mA reads firstResponse as a Current.
                        return AnalyseDataHelper.Get_mA(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        /// <summary>
        /// 读取当前电学值 -- V
        /// </summary>
        /// <returns></returns>
        public iResponse<Voltage> GetOriginalMeasure_V()
        {
            // Same extended query parsed as a voltage. HPC_Selratix is accepted here with a
            // request-only match, but CPC110 is not.
            string cmd = "DIAGnostic:ElECtricityEx?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<Voltage>
            (
                delegate(iResponse<Voltage> response, string firstRequest, string firstResponse)
                {
                    iResult result = null;
                    if (response.IsCorrect)
                    {
                        if (DeviceData.Value == DeviceName.HPC)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest
                                        && tmp.Response == firstResponse;
                                }
                            );
                        }
                        else if (DeviceData.Value == DeviceName.HPCA
                            || DeviceData.Value == DeviceName.HPC_Selratix)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest;
                                }
                            );
                        }
                    }
                    if (result != null)
                    {
                        // Get_V reads firstResponse as a Voltage.
                        return AnalyseDataHelper.Get_V(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        #endregion

        #region 测量特性
        /// <summary>
        /// 读取当前电流值
        /// </summary>
        /// <returns></returns>
        public iResponse<Current> GetCurrent()
        {
            // Plain current query, parsed as mA; only HPC and HPCA give a match.
            string cmd = "MEASure:SCALar:CURRent?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<Current>
            (
                delegate(iResponse<Current> response, string firstRequest, string firstResponse)
                {
                    iResult result = null;
                    // A failed response skips the search.
                    if (response.IsCorrect)
                    {
                        if (DeviceData.Value == DeviceName.HPC)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest 
                                        && tmp.Response == firstResponse;
                                }
                            );
                        }
                        else if (DeviceData.Value == DeviceName.HPCA)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest;
                                }
                            );
                        }
                    }
                    if (result != null)
                    {
                        // The parsed current comes from firstResponse.
                        return AnalyseDataHelper.Get_mA(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }, cmd
            );
#pragma warning restore 0162
        }
        /// <summary>
        /// 读取当前电压值
        /// </summary>
        /// <returns></returns>
        public iResponse<Voltage> GetVoltage()
        {
            // Plain voltage query, parsed by Get_V; only HPC and HPCA give a match.
            string cmd = "MEASure:SCALar:VOLTage?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<Voltage>
            (
                delegate(iResponse<Voltage> response, string firstRequest, string firstResponse)
                {
                    iResult result = null;
                    if (response.IsCorrect)
                    {
                        if (DeviceData.Value == DeviceName.HPC)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest
                                        && tmp.Response == firstResponse;
                                }
                            );
                        }
                        else if (DeviceData.Value == DeviceName.HPCA)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest;
                                }
                            );
                        }
                    }
                    if (result != null)
                    {
                        // The parsed voltage comes from firstResponse.
                        return AnalyseDataHelper.Get_V(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        /// <summary>
        /// 仪器的电学项 - 先前负载 执行 ZERO 功能（单路开关、独立双路开关 不响应）
        /// </summary>
        public iResponse SetPresentElECtricityItemZero()
        {
            // Zeroes the active electrical item; per the summary the switch functions do not
            // respond to it.
            string cmd = "SENSe:ElECtricity:ZERO";
            return OnExecuteCheckError(cmd);
        }
        #endregion

        #region 电流电压量程
        /// <summary>
        /// 读取电压测量量程
        /// </summary>
        public iResponse<VoltageRange> GetMeasure_V_VoltageRange()
        {
            // Voltage range query; GetVoltRange parses the reply into a VoltageRange.
            string cmd = "SENSe:VOLTage:DC:RANGe?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<VoltageRange>
            (
                delegate(iResponse<VoltageRange> response, string firstRequest, string firstResponse)
                {
                    iResult result = null;
                    // A failed response is not searched; strict match for HPC, request-only for
                    // HPCA.
                    if (response.IsCorrect)
                    {
                        if (DeviceData.Value == DeviceName.HPC)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest
                                        && tmp.Response == firstResponse;
                                }
                            );
                        }
                        else if (DeviceData.Value == DeviceName.HPCA)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest;
                                }
                            );
                        }
                    }
                    if (result != null)
                    {
                        return AnalyseDataHelper.GetVoltRange(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        /// <summary>
        /// 读取电流测量量程
        /// </summary>
        public iResponse<CurrentRange> GetMeasureCurrentRange()
        {
            // Current range query; GetCurrentRange parses the reply.
            string cmd = "SENSe:CURRent:DC:RANGe?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<CurrentRange>
            (
                delegate(iResponse<CurrentRange> response, string firstRequest, string firstResponse)
                {
                    iResult result = null;
                    // Same gate: the response must be correct, then the device-dependent match is
                    // applied.
                    if (response.IsCorrect)
                    {
                        if (DeviceData.Value == DeviceName.HPC)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest 
                                        && tmp.Response == firstResponse;
                                }
                            );
                        }
                        else if (DeviceData.Value == DeviceName.HPCA)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest;
                                }
                            );
                        }
                    }
                    if (result != null)
                    {
                        return AnalyseDataHelper.GetCurrentRange(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        #endregion
        #endregion

        #region 24V 操作
        /// <summary>
        /// 设置气压控制器24V电源状态
        /// </summary>
        /// <param name="state">24V电源状态</param>
        public iResponse Set24VState(Power24VState state)
        {
            // Collects the read-back content; only the return value of OnExecuteCheckError leaves
            // the method on the write path.
            List<iResult> resultList = new List<iResult>();
            iResponse rsp;
            string stateStr = string.Empty;
            // Reads the supply state before writing, so Open24V does nothing when the supply is
            // already open.
            if (state == Power24VState.Open)
            {
                rsp = Is24VOpen();
                // Already open returns the read response without sending. A Fault3003 result (not
                // open) or a failed read both go on to send the command.
                if (rsp.IsCorrect)
                    return rsp;
                // "1" switches the supply on.
                stateStr = "1";
                resultList.AddRange(rsp.Content);
            }
            else if (state == Power24VState.Close)
            {
                // Close mirrors Open: it checks first and writes only when the supply does not
                // already read as closed.
                rsp = Is24VClose();
                if (rsp.IsCorrect)
                    return rsp;
                // "0" switches the supply off.
                stateStr = "0";
                resultList.AddRange(rsp.Content);
            }
            else
            {
                // Any other state returns Fault4000 and sends nothing.
                return new iResponse(resultList, iErrorCode.Fault4000);
            }
            // For example, Open24V on a closed supply sends "OUTPut:24V:STATe 1".
            string cmd = "OUTPut:24V:STATe " + stateStr;
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 设置气压控制器24V电源状态为开
        /// </summary>
        public iResponse Open24V()
        {
            // Goes through Set24VState, so it only writes when the supply is not already reported
            // open.
            return Set24VState(Power24VState.Open);
        }
        /// <summary>
        /// 设置气压控制器24V电源状态为关
        /// </summary>
        public iResponse Close24V()
        {
            // Also goes through the read-before-write check.
            return Set24VState(Power24VState.Close);
        }

        /// <summary>
        /// 读取气压控制器24V电源状态
        /// </summary>
        public iResponse<Power24VState> Get24VState()
        {
            // State query used by Is24VOpen and Is24VClose, and through them by Set24VState.
            string cmd = "OUTPut:24V:STATe?";
#pragma warning disable 0162
            //AnalyseReturnValueHandler
            return OnExecute<Power24VState>
            (
                delegate(iResponse<Power24VState> response, string firstRequest, string firstResponse)
                {
                    // Strict match for HPC, request-only for HPCA, and null for other device
                    // names.
                    iResult result = null;
                    if (DeviceData.Value == DeviceName.HPC)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest && tmp.Response == firstResponse;
                            }
                        );
                    }
                    else if(DeviceData.Value == DeviceName.HPCA)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest;
                            }
                        );
                    }
                    if (result != null)
                    {
                        // GetPowerState turns firstResponse into a Power24VState.
                        return AnalyseDataHelper.GetPowerState(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        /// <summary>
        /// 读取气压控制器24V电源状态是否为开
        /// </summary>
        public iResponse Is24VOpen()
        {
            // One read; Open is success, another state gives Fault3003, and a failed read keeps
            // its own code.
            iResponse<Power24VState> response = Get24VState();
            if (response.IsCorrect)
            {
                if (response.Result == Power24VState.Open)
                {
                    return new iResponse(response.Content);
                }
                else
                {
                    // Fault3003 here is what makes Set24VState go on to send the open command.
                    return new iResponse(response.Content, iErrorCode.Fault3003);
                }
            }
            else
            {
                return new iResponse(response.Content, response.ErrorCode);
            }
        }
        /// <summary>
        /// 读取气压控制器24V电源状态是否为关
        /// </summary>
        public iResponse Is24VClose()
        {
            // Mirror of Is24VOpen, with Close as the success state.
            iResponse<Power24VState> response = Get24VState();
            if (response.IsCorrect)
            {
                if (response.Result == Power24VState.Close)
                {
                    return new iResponse(response.Content);
                }
                else
                {
                    // Fault3003 tells Set24VState that the supply is not closed yet.
                    return new iResponse(response.Content, iErrorCode.Fault3003);
                }
            }
            else
            {
                return new iResponse(response.Content, response.ErrorCode);
            }
        }
        #endregion

        #region 电流源操作
        /// <summary>
        /// 设置电流源工作模式供电电流值
        /// 1、使用 mA 单位
        /// </summary>
        /// <param name="value">值</param>
        /// <param name="sourceMode">模式</param>
        public iResponse SetCurrentSourceModeAndValue(Current value, SourceMode sourceMode)
        {
            // Invariant culture keeps a decimal point, and value.Value is sent in whatever unit
            // the Current holds. SetCurrent and SetOriginalCurrent convert to mA first; 12.5 mA
            // becomes "OUTPut:CURRent:SOURce 12.5," followed by the mode's integer value.
            string cmd = string.Format(
                  CultureInfo.InvariantCulture
                , "OUTPut:CURRent:SOURce {0},{1}"
                , value.Value, (int)sourceMode
            );
            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// 设置电流源电流值
        /// </summary>
        public iResponse SetCurrent(Current current)
        {
            // Conversion to mA lets the caller pass a current in another unit; the number sent is
            // always in mA.
            Current currentSource = current.ToUnit(CurrentUnit.mA);
            // CalAfter is the mode that applies calibration, as opposed to ORIGINAL.
            return SetCurrentSourceModeAndValue(currentSource, SourceMode.CalAfter);
        }

        /// <summary>
        /// 设置电流源电流原始值（不计算电流源电流、不受校准的影响）
        /// 用于设定电流源电流与实际电流的关系
        /// </summary>
        public iResponse SetOriginalCurrent(Current current)
        {
            // Also converted to mA before sending.
            Current currentSource = current.ToUnit(CurrentUnit.mA);
            // ORIGINAL mode sends the raw value that, per the summary, is not affected by
            // calibration.
            return SetCurrentSourceModeAndValue(currentSource, SourceMode.ORIGINAL);
        }

        /// <summary>
        /// 读取电流源模式及其值
        /// </summary>
        public iResponse<Current> GetSourceCurrent()
        {
            // Reads the source current back, parsed in mA by Get_mA.
            string cmd = "OUTPut:CURRent:SOURce?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<Current>
            (
                delegate(iResponse<Current> response, string firstRequest, string firstResponse)
                {
                    iResult result = null;
                    if (response.IsCorrect)
                    {
                        // HPC_Selratix uses the strict HPC match for this query.
                        if (DeviceData.Value == DeviceName.HPC || DeviceData.Value == DeviceName.HPC_Selratix)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest 
                                        && tmp.Response == firstResponse;
                                }
                            );
                        }
                        else if (DeviceData.Value == DeviceName.HPCA)
                        {
                            result = response.Content.Find(
                                delegate(iResult tmp)
                                {
                                    return tmp.Request == firstRequest;
                                }
                            );
                        }
                    }
                    // A null result, from a failed response or a device name with no match, gives
                    // a null return.
                    if (result != null)
                    {
                        return AnalyseDataHelper.Get_mA(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        #endregion

        #region 校准
        /// <summary>
        /// ECal复原电流校准系数
        /// </summary>
        public iResponse ECal_ResumeCalData(CalItem item)
        {
            // The list holds the single result of the preset command.
            List<iResult> resultList = new List<iResult>();
            // Calls ExetuteNonQuery directly rather than OnExecuteCheckError, appending the
            // calibration item as its integer value.
            iResult result = base.ExetuteNonQuery("CALibration:ElECtricity:PRESet " + Convert.ToInt32(item));
            resultList.Add(result);
            // The response is built from that one result without an explicit error code.
            return new iResponse(resultList);
        }
        /// <summary>
        ///  ECal校准电流量值
        /// CAL:CURR <type>, <item>, <unit>, <c>,<p1>, …, <pn>, <a1>, …, <an>,
        ///   \"<date>\"<term>
        /// </summary>
        public iResponse SetElectricityCalibrationData(
            DataType dataType, CalItem calItem, Unit unit
            , List<double> calPointsList, List<double> actuallyPointsList
        )
        {
            // The point count comes from calPointsList alone. Both lists are joined with invariant
            // culture into quoted, comma-separated text, and the local date's year, month and day
            // are appended as plain integers. With points [4,20] and readings [4.01,19.98] the
            // middle reads 2,"4,20","4.01,19.98".
            string cmd = string.Format(
                "CALibration:ElECtricity:DATA {0},{1},{2},{3},\"{4}\",\"{5}\",{6},{7},{8}"
                , Convert.ToInt32(dataType), Convert.ToInt32(calItem), unit.Value
                , calPointsList.Count
                , string.Join(",", (from i in calPointsList select i.ToString(CultureInfo.InvariantCulture)).ToArray())
                , string.Join(",", (from i in actuallyPointsList select i.ToString(CultureInfo.InvariantCulture)).ToArray())
                , SysDateTime.Now.Year, SysDateTime.Now.Month, SysDateTime.Now.Day
            );
            // Sent through OnExecuteCheckError, unlike the preset command above.
            return OnExecuteCheckError(cmd);
        }
        #endregion

        #region HART操作
        /// <summary>
        /// 搜索HART
        /// </summary>
        public iResponse SearchHart(SearchState state)
        {
            // The list holds the single result of the search command.
            List<iResult> resultList = new List<iResult>();
            // The search state's enum name is appended as is, and the raw result is wrapped
            // without an error check.
            iResult result = base.ExetuteNonQuery("HART:SEARCH " + state.ToString());
            resultList.Add(result);
            return new iResponse(resultList);
        }
        /// <summary>
        /// 设置Hart一线制供电模式
        /// 3551定于为支持外供电模式Hart通信
        /// 默认为内部供电
        /// </summary>
        /// <returns></returns>
        public iResponse SetHartSupplyMode(PowerSupplyMode mode)
        {
            // External maps to "0" and Internal to "1"; other values never reach the command.
            string tag = string.Empty;
            if (mode == PowerSupplyMode.External)
            {
                tag = "0";
            }
            else if (mode == PowerSupplyMode.Internal)
            {
                tag = "1";
            }
            else
            {
                // An unmapped mode returns Fault4000 and sends nothing.
                return new iResponse(new List<iResult>(), iErrorCode.Fault4000);
            }
            // For example, Internal sends "HART:SUPPLYMODE 1".
            string cmd = "HART:SUPPLYMODE " + tag;
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// 获取Hart一线制供电模式
        /// 3551定于为支持外供电模式Hart通信
        /// 默认为内部供电
        /// </summary>
        /// <returns></returns>
        public iResponse<PowerSupplyMode> GetHartSupplyMode()
        {
            // Reads the supply mode back for comparison with the values SetHartSupplyMode writes.
            string cmd = "HART:SUPPLYMODE?";
#pragma warning disable 0162
            // AnalyseReturnValueHandler
            return OnExecute<PowerSupplyMode>
            (
                delegate(iResponse<PowerSupplyMode> response, string firstRequest, string firstResponse)
                {
                    // Strict match for HPC, request-only for HPCA, and null for every other device
                    // name.
                    iResult result = null;
                    if (DeviceData.Value == DeviceName.HPC)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest && tmp.Response == firstResponse;
                            }
                        );
                    }
                    else if (DeviceData.Value == DeviceName.HPCA)
                    {
                        result = response.Content.Find(
                            delegate(iResult tmp)
                            {
                                return tmp.Request == firstRequest;
                            }
                        );
                    }
                    if (result != null)
                    {
                        // GetHartSupplyMode parses firstResponse into a PowerSupplyMode.
                        return AnalyseDataHelper.GetHartSupplyMode(firstResponse);
                    }
                    else
                    {
                        return null;
                    }
                }
                , cmd
            );
#pragma warning restore 0162
        }
        #endregion
        #endregion
    }
}
