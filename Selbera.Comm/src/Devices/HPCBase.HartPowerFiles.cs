using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Selbera.Comm.Data;
using Selbera.Comm.Commander;
using Selbera.Comm.Devices.Interface;
using Selbera.Comm.Data.Common;
using Selbera.Comm.Data.HPC;
using Selbera.Domain.Electricity;
using Selbera.Comm.Devices.Data;

namespace Selbera.Comm.Devices
{
    // Functions commonly used by devices with serial communication conducted between a computer and an HPC
    public partial class HPCBase : SCPIBaseDevice,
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
        #region Hart related command function
        /// <summary>
        /// Get the range of all devices in the Hart network
        /// </summary>
        public iResponse<List<int>> GetHartDevices()
        {
            List<iResult> results = new List<iResult>();
            iErrorCode code = new iErrorCode();
            string[] strData = new string[0];
            string cmd = "HART:DEVICES?";
            // The loop ends by a return on a parsed list or by the retry limit; counting starts at
            // zero, so up to RetryCount + 1 queries are sent in total, separated by RetryTimeSpan.
            for (int i = 0; ; )
            {
                iResult finalResult = base.Execute(new iSCPICommand(base.CmdPostfixs, CommInstance.Settings.Encoding, cmd));
                results.Add(finalResult);
                // NUL, CR and LF are stripped before splitting so a trailing terminator does not
                // end up inside the last address entry or make the count unparsable.
                string data = finalResult.GetResultString().Replace("\0", "").Replace("\r", "").Replace("\n", "");
                // The reply is expected as "count;addr,info;addr,info…"; the first field holds the
                // device count and each later field describes one device.
                strData = data.Split(';');
                // Split always yields at least one element, even for an empty string, so this
                // branch never runs and strData[0] below is always present.
                if (strData.Length < 1)
                    code = iErrorCode.Fault2001;
                double addressCount = double.NaN;
                // A count field that does not parse as a number is recorded as Fault3001 and the
                // query is retried.
                if (iAnalyzer.ICStringToDouble(strData[0], out addressCount))
                {
                    // A count of exactly zero returns at once with an empty list and no error, and
                    // further fields in the reply are not looked at.
                    if (addressCount.Equals(0.0))
                        return new iResponse<List<int>>(results, new List<int>());
                    else if (strData.Length - 1 < addressCount)
                        code = iErrorCode.Fault2001;
                    else
                    {
                        List<int> addressArray = new List<int>();
                        bool parseSucced = true;
                        // Index 0 is the count, so device entries start at 1; every entry is
                        // parsed even after one has failed, so the code left at the end belongs to
                        // the last bad entry.
                        for (int index = 1; index < strData.Length; index++)
                        {
                            string[] addressInfo = strData[index].Split(',');
                            // An entry needs at least "address,something"; a lone value without a
                            // comma is a format error (Fault2001), not a number error.
                            if (addressInfo.Length < 2)
                            {
                                parseSucced = false;
                                code = iErrorCode.Fault2001;
                            }
                            else
                            {

                                int adr = -1;
                                // Only the part before the first comma becomes the address; the
                                // other fields are checked for presence but not kept.
                                if (!int.TryParse(addressInfo[0], out adr))
                                {
                                    parseSucced = false;
                                    code = iErrorCode.Fault3001;

                                }
                                else
                                    addressArray.Add(adr);
                            }

                        }
                        // A single bad entry throws away the whole list for this attempt, so a
                        // partial address list is never returned.
                        if (parseSucced)
                            return new iResponse<List<int>>(results, addressArray);
                    }
                }
                else
                    code = iErrorCode.Fault3001;
                // The counter advances only on failure paths; every success path has already
                // returned above.
                i++;
                if (i > RetryCount)
                {
                    break;
                }
                else
                    System.Threading.Thread.Sleep(RetryTimeSpan);
            }
            // All raw results from every attempt are kept in the response together with the error
            // code of the last failed attempt.
            return new iResponse<List<int>>(results, code);
        }
        /// <summary>
        /// Connect the specified address of the HPC device
        /// </summary>
        public iResponse ConnectHartDevice(int address)
        {
            List<iResult> results = new List<iResult>();
            // The address goes out as a plain decimal integer and is not range-checked here; the
            // response carries only the raw result, with no parsing of the reply.
            iResult finalResult = base.ExetuteNonQuery("HART:CONnect " + address.ToString());
            results.Add(finalResult);
            return new iResponse(results);
        }
        /// <summary>
        /// Read the HPC device connected to it
        /// </summary>
        public iResponse<string> GetHartDeviceInfo()
        {
            string cmd = "HART:ONLDEVice:INFO?";
            // HART queries go through a dedicated policy object instead of the default used by the
            // diagnostic reads below, presumably because field devices on the loop answer more
            // slowly.
            return OnExecute(new iPolicy(4000, 50, 1), cmd);
        }

        /// <summary>
        /// Read the sensor information of the HPC device
        /// </summary>
        public iResponse<string> GetHartDeviceSensorInfo()
        {
            string cmd = "HART:ONLDEVice:SENSor?";
            return OnExecute(new iPolicy(4000, 50, 1), cmd);
        }

        /// <summary>
        /// Read the output info from a HPC device
        /// </summary>
        public iResponse<string> GetHartDeviceOutputInfo()
        {
            string cmd = "HART:ONLDEVice:OUTput?";
            return OnExecute(new iPolicy(4000, 50, 1), cmd);
        }

        /// <summary>
        /// Read all data from a HPC device
        /// </summary>
        public iResponse<string> GetHartDeviceAllInfo()
        {
            // The three single queries are sent as one compound SCPI line, the leading colon of
            // each later part resetting to the root, so the answer is one string carrying all
            // three replies.
            string cmd = "HART:ONLDEVice:INFO?;:HART:ONLDEVice:SENSor?;:HART:ONLDEVice:OUTput?";
            return OnExecute(new iPolicy(4000, 50, 1), cmd);
        }
        /// <summary>
        /// Reads the specified item from the HPC device, and reads its value and unit
        /// </summary>
        public iResponse<ValueAndUnit> GetHartDeviceProcessInfo(HartProcessItem item)
        {
            // The serial number cannot be read as a process value, so it is turned away locally
            // with Fault4000 before anything is sent; the empty result list shows that no command
            // went out.
            if (item == HartProcessItem.HartDeviceSerialNumber)
                return new iResponse<ValueAndUnit>(new List<iResult>(), iErrorCode.Fault4000);
            // The item is sent as its underlying enum integer, so enum values must match the
            // device's item numbers.
            string cmd = "HART:ONLDEVice:PROCess? " + ((int)item).ToString();
            return OnExecute<ValueAndUnit>(AnalyzeValueAndUnit, new iPolicy(4000, 50, 1), cmd);
        }
        #endregion
        #region Controller information command functions
        /// <summary>
        /// Read the current power supply voltage
        /// </summary>
        public iResponse<double> GetPowerVoltage()
        {
            // Every controller reading in this region sends the same query and differs only in the
            // analyzer that picks a field from the reply; each call is a full round trip, so
            // reading several values means several queries.
            string cmd = "DIAGnostic:CONTROLLer:INFomation?";
            return OnExecute<double>(AnalyzePowerVoltage, cmd);
        }
        /// <summary>
        /// Read current +8.8V power
        /// </summary>
        /// <returns>Voltage value</returns>
        public iResponse<double> Get8_8VPowerVoltage()
        {
            string cmd = "DIAGnostic:CONTROLLer:INFomation?";
            return OnExecute<double>(AnalyzePower8_8V, cmd);
        }
        /// <summary>
        /// Read the current +8V power supply
        /// </summary>
        /// <returns>Voltage value</returns>
        public iResponse<double> GetPlus8VPowerVoltage()
        {
            string cmd = "DIAGnostic:CONTROLLer:INFomation?";
            return OnExecute<double>(AnalyzePlus8V, cmd);
        }
        /// <summary>
        /// Read the current +5V power supply
        /// </summary>
        /// <returns>Voltage value</returns>
        public iResponse<double> GetPlus5VPowerVoltage()
        {
            string cmd = "DIAGnostic:CONTROLLer:INFomation?";
            return OnExecute<double>(AnalyzePlus5V, cmd);
        }
        /// <summary>
        /// Read the current power supply voltage of -5V
        /// </summary>
        /// <returns>Voltage value</returns>
        public iResponse<double> GetMinus5VPowerVoltage()
        {
            string cmd = "DIAGnostic:CONTROLLer:INFomation?";
            return OnExecute<double>(AnalyzeMinus5V, cmd);
        }
        /// <summary>
        /// Read the power supply value for the current turret pump motor
        /// </summary>
        /// <returns>Electricity value</returns>
        public iResponse<double> GetMotorCurrent()
        {
            string cmd = "DIAGnostic:CONTROLLer:INFomation?";
            return OnExecute<double>(AnalyzeMotorCurrent, cmd);
        }
        /// <summary>
        /// Original air pressure
        /// </summary>
        public iResponse<double> GetBMP280_OriginalAtmosphere()
        {
            string cmd = "DIAGnostic:CONTROLLer:INFomation?";
            return OnExecute<double>(AnalyzeBMP280_OriginalAtmosphere, cmd);
        }
        /// <summary>
        /// Atmospheric pressure
        /// </summary>
        public iResponse<double> GetBMP280_Atmosphere()
        {
            string cmd = "DIAGnostic:CONTROLLer:INFomation?";
            return OnExecute<double>(AnalyzeBMP280_Atmosphere, cmd);
        }
        /// <summary>
        /// Atmospheric temperature
        /// </summary>
        public iResponse<double> GetBMP280_Temperature()
        {
            string cmd = "DIAGnostic:CONTROLLer:INFomation?";
            return OnExecute<double>(AnalyzeBMP280_Temperature, cmd);
        }
        /// <summary>
        /// Read the motor temperature of the current turret pump
        /// </summary>
        /// <returns>Temperature value</returns>
        public iResponse<double> GetMotor_Temperature()
        {
            string cmd = "DIAGnostic:CONTROLLer:INFomation?";
            return OnExecute<double>(AnalyzeMotor_Temperature, cmd);
        }
        #region 三通阀控制
        /// <summary>
        /// Get the status value of the three-way valve
        /// </summary>
        /// <returns>1：released；2：closed</returns>
        public iResponse<int> GetValveStateValue()
        {
            string cmd = "DIAGnostic:CONTROLLer:INFomation?";
            return OnExecute<int>(AnalyzeValve, cmd);
        }
        /// <summary>
        /// Set the three-way valve state
        /// </summary>
        /// <param name="value">1：release；2：close</param>
        public iResponse SetValveStata(int value)
        {
            // The value is passed through without a check; by the doc comment only 1 (release) and
            // 2 (close) are meaningful.
            string cmd = "DIAGnostic:CONTROLLer:VALVe " + value.ToString();
            return OnExecuteCheckError(cmd);
        }

        #endregion
        #region 总开关电源控制
        /// <summary>
        /// Reading power status
        /// </summary>
        public iResponse<GetSourceState> GetControlPanelPowerState()
        {
            // The query text is spelled "StATe" here and in the rail state reads; SCPI keywords
            // are case-insensitive, so it matches the "STATe" used for setting.
            string cmd = "DIAGnostic:CONTROLLer:POWer:StATe?";
            return OnExecute<GetSourceState>(AnalyzeControlPanelPower, cmd);
        }
        /// <summary>
        /// Open the general switch +8V and -8.8V power
        /// </summary>
        public iResponse Open8VAnd8_8VPower()
        {
            // The two arguments switch the two rails together; there is no call here to switch
            // only one of them.
            string cmd = "DIAGnostic:CONTROLLer:POWer:STATe 1,1";
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// Close the general switch +8V and -8.8V power
        /// </summary>
        public iResponse Close8VAnd8_8VPower()
        {
            string cmd = "DIAGnostic:CONTROLLer:POWer:STATe 0,0";
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// Read the status of -8.8V
        /// </summary>
        /// <returns>-8.8V Power Status</returns>
        public iResponse<PowerState> Get8_8VPowerState()
        {
            string cmd = "DIAGnostic:CONTROLLer:POWer:StATe?";
            return OnExecute<PowerState>(AnalyzeGet8_8VTPower, cmd);
        }
        /// <summary>
        /// Read the status of +8V
        /// </summary>
        /// <returns>+8V power status</returns>
        public iResponse<PowerState> GetPlus8VPowerState()
        {
            string cmd = "DIAGnostic:CONTROLLer:POWer:StATe?";
            return OnExecute<PowerState>(AnalyzeGet8TPower, cmd);
        }
        /// <summary>
        /// Read the status of +5V
        /// </summary>
        /// <returns>+5V power status</returns>
        public iResponse<PowerState> GetPlus5VPowerState()
        {
            string cmd = "DIAGnostic:CONTROLLer:POWer:StATe?";
            return OnExecute<PowerState>(AnalyzeGet5TPower, cmd);
        }
        /// <summary>
        /// Read the status of -5V
        /// </summary>
        /// <returns>-5V power status</returns>
        public iResponse<PowerState> GetMinus5VPowerState()
        {
            string cmd = "DIAGnostic:CONTROLLer:POWer:StATe?";
            return OnExecute<PowerState>(AnalyzeGetMinus5TPower, cmd);
        }
        /// <summary>
        /// Read the status of 3.3V
        /// </summary>
        /// <returns>3.3V power status</returns>
        public iResponse<PowerState> Get3_3VPowerState()
        {
            string cmd = "DIAGnostic:CONTROLLer:POWer:StATe?";
            return OnExecute<PowerState>(AnalyzeGet3_3VPower, cmd);
        }
        #endregion
        #region 呼吸灯控制
        public iResponse SetBreathingLight(OpenCloseState stata)
        {
            // The state is sent as its enum integer value.
            string cmd = "DIAGnostic:BLIGht " + ((int)(stata)).ToString();
            return OnExecuteCheckError(cmd);
        }
        #endregion
        #endregion
        #region Command Parsing
        #region 电池和电源
        public iResponse<Voltage> GetBatteryVoltage()
        {
            string cmd = "DIAGnostic:BATTery:VOLTage?";
            return OnExecute<Voltage>(AnalyzeBatteryVoltage, cmd);
        }
        public iResponse<CheckStata> GetBatteryCheckStata()
        {
            const string cmd = "TEST:BATTery?";
            return InnerGetCheckState(cmd);
        }
        #endregion

        #region 自检
        #region 自检项
        /// <summary>
        /// 24V power check
        /// </summary>
        public iResponse<CheckStata> Check24VPower()
        {
            // All the self-test checks below send one exception query and differ only in which
            // flag their analyzer pulls out, so the reply format is shared by all of them.
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerExp24V, cmd);
        }

        /// <summary>
        /// 5V analog power check
        /// </summary>
        public iResponse<CheckStata> CheckAnalog5VPower()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerAnalog5V, cmd);
        }
        /// <summary>
        /// 5V Digital Power Check
        /// </summary>
        public iResponse<CheckStata> CheckDigital5VPower()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerDigital5V, cmd);
        }
        /// <summary>
        /// 2.5V analog power check
        /// </summary>
        public iResponse<CheckStata> CheckAnalog2_5VPower()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerAnalog2_5V, cmd);
        }
        /// <summary>
        /// -2.5V analog power check
        /// </summary>
        public iResponse<CheckStata> CheckAnalogNegative2_5VPower()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerAnalogNegative2_5V, cmd);
        }
        /// <summary>
        /// AD5700 chip check
        /// </summary>
        public iResponse<CheckStata> CheckAD5700()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerAD5700, cmd);
        }
        /// <summary>
        /// AD7190 chip check
        /// </summary>
        public iResponse<CheckStata> CheckAD7190()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerAD7190, cmd);
        }
        /// <summary>
        /// Timed mode view AD7190 chip check
        /// </summary>
        public iResponse<CheckStata> CheckAD7190WithOutInterruptDriven()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerAD7190WithOutInterruptDriven, cmd);
        }
        /// <summary>
        /// AD7190 chip reset check
        /// </summary>
        public iResponse<CheckStata> CheckAD7190ReSet()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerAD7190ReSet, cmd);
        }
        /// <summary>
        /// Internal Memory Check
        /// </summary>
        public iResponse<CheckStata> CheckMemory()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerMemory, cmd);
        }
        /// <summary>
        /// Correction Data Check
        /// </summary>
        public iResponse<CheckStata> CheckCalData()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerCalData, cmd);
        }
        /// <summary>
        /// Data Check
        /// </summary>
        public iResponse<CheckStata> CheckCRC()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerCRC, cmd);
        }
        /// <summary>
        /// FRAM internal memory check
        /// </summary>
        public iResponse<CheckStata> TestMemory_Controller(int index)
        {
            // The index is appended unchecked; its valid range is set by the device.
            string cmd = "DIAGnostic:CONTROLLer:FRAM:AUToTEST " + index;
            return OnExecute<CheckStata>(AnalyzeHPC602EpmMemory, cmd);
        }
        #endregion

        #region 主板电源自检
        /// <summary>
        /// Read the status of 3.3V
        /// </summary>
        /// <returns>3.3V power status</returns>
        public iResponse<PowerState> Get3_3VPowerStata()
        {
            // These mainboard reads share one information query, the same way the controller reads
            // share theirs.
            const string cmd = "DIAGnostic:MBOard:INFomation?";
            return OnExecute<PowerState>(AnalyzeGetMainBoence3_3VPower, cmd);
        }
        /// <summary>
        /// Read 4.2V status
        /// </summary>
        /// <returns>4.2V power status</returns>
        public iResponse<PowerState> Get4_2VPowerStata()
        {
            const string cmd = "DIAGnostic:MBOard:INFomation?";
            return OnExecute<PowerState>(AnalyzeGetMainBoence4_2VPower, cmd);
        }

        /// <summary>
        /// Reading 5V status
        /// </summary>
        /// <returns>5V power status</returns>
        public iResponse<PowerState> Get5VPowerStata()
        {
            const string cmd = "DIAGnostic:MBOard:INFomation?";
            return OnExecute<PowerState>(AnalyzeGetMainBoence5V, cmd);
        }
        /// <summary>
        /// Reading the battery voltage of the mainboard
        /// </summary>
        /// <returns>Voltage value</returns>
        public iResponse<Voltage> GetBatteryVoltageWithMainboard()
        {
            string cmd = "DIAGnostic:MBOard:INFomation?";
            return OnExecute<Voltage>(AnalyzeBatteryVoltageWithMainboard, cmd);
        }
        /// <summary>
        /// Read the power adapter voltage
        /// </summary>
        /// <returns>Voltage value</returns>
        public iResponse<Voltage> GetPowerAdapterVoltage()
        {
            string cmd = "DIAGnostic:MBOard:INFomation?";
            return OnExecute<Voltage>(AnalyzePowerAdapterVoltage, cmd);
        }

        public iResponse<Voltage> GetMainBoard8V()
        {
            string cmd = "DIAGnostic:MBOard:INFomation?";
            return OnExecute<Voltage>(AnalyzeGetMainBoard8V, cmd);
        }
        /// <summary>
        /// Power adapter voltage self-test
        /// </summary>
        public iResponse<CheckStata> GetPowerAdapterCheck()
        {
            const string cmd = "TEST:MBoard:ADAPter?";
            return InnerGetCheckState(cmd);
        }

        /// <summary>
        /// Check the self-inspection of the motherboard power supply
        /// </summary>
        public iResponse<CheckStata> GetMainBoardCheckStata()
        {
            const string cmd = "TEST:MBoard:POWer?";
            return InnerGetCheckState(cmd);
        }

        #endregion
        /// <summary>
        /// Perform power consumption detection
        /// </summary>
        public iResponse<List<double>> GetEnergyCheckStata()
        {
            string cmd = "TEST:Consumption?";
            return OnExecute<List<double>>(AnalyzeTestEnergy, cmd);
        }
        /// <summary>
        /// Self-reading detection error value
        /// </summary>
        public iResponse<CheckStata> GetPowerCheckStata()
        {
            string cmd = "DIAGnostic:ElECtricity:EXCeption:DATA?";
            return OnExecute<CheckStata>(AnalyzeHPC602PressureControllerErrorValueCheck, cmd);
        }
        /// <summary>
        /// Power Library
        /// </summary>
        public iResponse<List<double>> GetVoltageCheckStata()
        {
            string cmd = "TEST:ElECtricity:ITEM? V";
            return OnExecute<List<double>>(AnalyzeTestVoltage, cmd);
        }
        /// <summary>
        /// mA value
        /// </summary>
        public iResponse<List<double>> GetCurrentCheckStata()
        {
            string cmd = "TEST:ElECtricity:ITEM? MA";
            return OnExecute<List<double>>(AnalyzeTestCurrent, cmd);
        }
        /// <summary>
        /// ma source value
        /// </summary>
        public iResponse<List<double>> GetSourceCurrentCheckStata()
        {
            string cmd = "TEST:ElECtricity:ITEM? MASource";
            return OnExecute<List<double>>(AnalyzeTestSourceCurrent, cmd);
        }
        /// <summary>
        /// SW value
        /// </summary>
        public iResponse<List<int>> GetSwitchCheckStata()
        {
            string cmd = "TEST:ElECtricity:ITEM? SW";
            return OnExecute<List<int>>(AnalyzeTestSw, cmd);
        }
        /// <summary>
        /// Expansion board component inspection
        /// </summary>
        public iResponse<CheckStata> GetCheckStata_EPM()
        {
            const string cmd = "TEST:MBoard:EXModule?";
            return InnerGetCheckState(cmd);
        }
        /// <summary>
        /// SD card internal hardware detection
        /// </summary>
        public iResponse<CheckStata> GetSDCardCheckStata()
        {
            const string cmd = "TEST:MBoard:SD?";
            return InnerGetCheckState(cmd);
        }
        /// <summary>
        /// Open the color screen to display the test status
        /// </summary>
        /// <param name="test"></param>
        public iResponse OpenDisplayTest(DisplayTest test)
        {
            const string format = "DISPlay:CHEcher:STATe 1,{0}";
            // The display test is sent as its enum integer; opening and closing use the same test
            // number with a leading 1 or 0.
            string cmd = string.Format(format, Convert.ToInt32(test));
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// Close Color Screen Display Test Status
        /// </summary>
        /// <param name="test"></param>
        public iResponse CloseDisplayTest(DisplayTest test)
        {
            const string format = "DISPlay:CHEcher:STATe 0,{0}";
            string cmd = string.Format(format, Convert.ToInt32(test));
            return OnExecuteCheckError(cmd);
        }
        /// <summary>
        /// Open the screen correction UI
        /// </summary>
        public iResponse OpenDisplayTouchCal()
        {
            var results = new List<iResult>();
            // This is sent as a non-query, so only the raw result is returned and no device error
            // status is checked.
            iResult result = ExetuteNonQuery("CALibration:TOUCh:ECHO");
            results.Add(result);
            return new iResponse(results);
        }
        /// <summary>
        /// Set the backlight brightness
        /// </summary>
        /// <param name="level"></param>
        public iResponse SetDisplayLevel(int level)
        {
            // The level is sent unchecked; any range check is left to the device.
            string cmd = "DISPlay:BRIGhtness " + level;
            return OnExecuteCheckError(cmd);
        }
        #endregion
        #region 文件管理
        /// <summary>
        /// Find the specified file and return whether it exists
        /// </summary>
        /// <param name="path"></param>
        public iResponse<bool> SearchFile(string path)
        {
            // The path is quoted and inner quotes doubled so that spaces and quotes in it stay one
            // SCPI string argument.
            string cmd = string.Format("MMEMory:EXISt:FILE? \"{0}\"", EscapeQuotes(path));
            return OnExecute<bool>(AnalyzeHPCBaseSearchFile, cmd);
        }
        /// <summary>
        /// Find the specified directory and return whether it exists
        /// </summary>
        /// <param name="path"></param>
        public iResponse<bool> SearchDirectory(string path)
        {
            string cmd = string.Format("MMEMory:EXISt:DIREctory? \"{0}\"", EscapeQuotes(path));
            return OnExecute<bool>(AnalyzeHPCBaseSearchDirectory, cmd);
        }
        /// <summary>
        /// To write data to a certain file, fileMode can only be append or truncation
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileMode"></param>
        public iResponse WriteFileData(string path, string data, System.IO.FileMode fileMode)
        {
            // Only Append and Truncate are accepted; any other FileMode returns Fault4000 without
            // sending anything.
            if (fileMode == System.IO.FileMode.Append || fileMode == System.IO.FileMode.Truncate)
            {
                // FileMode is formatted by its enum name ("Append" or "Truncate"), not its number,
                // so the device is sent the word itself.
                string cmd = string.Format("MMEMory:DATA \"{0}\",\"{1}\",{2}", EscapeQuotes(path), EscapeQuotes(data), fileMode);
                return OnExecuteCheckError(cmd);
            }
            return new iResponse(new List<iResult>(),iErrorCode.Fault4000);
        }
        /// <summary>
        /// Read the contents of a file
        /// </summary>
        /// <param name="path"></param>
        public iResponse ReadFileData(string path)
        {
            string cmd = string.Format("MMEMory:DATA? \"{0}\"", EscapeQuotes(path));
            // The analyzer yields a string, but the declared return type is the untyped iResponse.
            return OnExecute<string>(AnalyzeHPCBaseReadFile, cmd);
        }
        /// <summary>
        /// Delete file
        /// </summary>
        /// <param name="path"></param>
        public iResponse DeleteFile(string path)
        {
            string cmd = string.Format("MMEMory:DELete \"{0}\"", EscapeQuotes(path));
            return OnExecute<string>(AnalyzeHPCBaseDeleteFile, cmd);
        }
        /// <summary>
        /// Doubles quotes so that a value stays inside a quoted SCPI string
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            // Null is passed through, and string.Format then writes it as an empty quoted
            // argument.
            return value == null ? null : value.Replace("\"", "\"\"");
        }
        #endregion
        #endregion
    }
}
