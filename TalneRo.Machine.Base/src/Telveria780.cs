/*
 * Drives a pressure controller that also carries a multimeter by sending text commands to the
 * instrument at Address through the inherited SendCMD. Each operation first checks
 * GlobalParam.TestStatus and, when it is set, returns fixed or random values without touching the
 * device. Otherwise it sends one command line, often several commands chained with semicolons,
 * strips NUL, CR and LF from the reply, and splits the reply on semicolons into answers and on
 * commas into value and unit. The rated and set-point ranges are fetched lazily and cached, and
 * the unit and pressure-type setters clear that cache so the next read queries again.
 * SetMeasureType stores the multimeter unit that GetMeasureData converts readings into, so
 * readings come out in the chosen unit only after SetMeasureType has run.
 */
using TalneRo.BizModel;
using System;
using TalneRo.Base;
using TalneRo.Culture;
using System.Linq;

namespace TalneRo.Machine.Base
{
    /// <summary>
    /// Telveria780设备
    /// </summary>
    public class Telveria780 : MachineBase, IPressureController, ITransmitterReference, IReference
    {
        /// <summary>
        /// 关闭仪器
        /// </summary>
        public new void Close()
        {
            // Because the method is declared with new rather than override, a call made through a
            // MachineBase reference runs the base Close directly; this method only forwards to it.
            base.Close();
        }

        /// <summary>
        /// 多功能表当前测量类型的单位
        /// </summary>
        MeasureTypeUnit _currentMeasureTypeUnit = default(MeasureTypeUnit);

        /// <summary>
        /// Single-element cache of the rated range. The element stays PressureRange.Empty until the
        /// device has answered, and SetPressureControllerUnit and SetPressureType put Empty back so
        /// the range is read again.
        /// </summary>
        private PressureRange[] _RatedRanges = new PressureRange[] { PressureRange.Empty };
        /// <summary>
        /// 控制器额定压力值域（只包括正常范围，全量程位死区）
        /// </summary>
        public PressureRange[] RatedRanges
        {
            get
            {
                // In test mode the element is overwritten with 0 to 6 MPa on every read, bypassing
                // the cache.
                if (GlobalParam.TestStatus)
                {
                    _RatedRanges[0] = new PressureRange(0, 6, "MPa");
                    return this._RatedRanges;
                }
                // Only an empty cached entry triggers a query; once filled, the cached range is
                // returned until a unit or pressure-type change clears it.
                if (_RatedRanges[0].IsEmpty())
                {

                    // Lower and upper sensing limits are queried in one chained command, so the
                    // reply holds two answers separated by a semicolon.
                    CmdInfo cmdInfo = new CmdInfo(Address, "SENSe:PRESsure:RANGe:LOWer?;:SENSe:PRESsure:RANGe:UPPer?", 400, 3, "");

                    string result = this.SendCMD(cmdInfo);
                    // Removing NUL, newline and carriage return leaves only the answer text, so
                    // the splits below and the exact comparisons elsewhere in the class are not
                    // thrown off by terminators.
                    result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");

                    string[] results = result.Split(';');
                    // A short or malformed reply returns the cache still empty, so the next read
                    // of the property tries the device again.
                    if (results.Length < 2)
                        return _RatedRanges;
                    // Each answer is expected as value then unit; for example, "0,kPa;700,kPa"
                    // gives min 0, max 700 and unit kPa.
                    string[] minResults = results[0].Split(',');
                    string[] maxResults = results[1].Split(',');
                    if (minResults.Length < 2 || maxResults.Length < 2)
                        return _RatedRanges;

                    double min = double.NaN;
                    DataConverter.ICStringToDouble(minResults[0], out min);
                    double max = double.NaN;
                    DataConverter.ICStringToDouble(maxResults[0], out max);

                    // Only the lower limit's unit is used for the whole range; the unit after the
                    // upper value is not read.
                    _RatedRanges[0] = new PressureRange(min, max, minResults[1]);
                }
                return this._RatedRanges;
            }
        }

        /// <summary>
        /// Cache of the set-point range, handled like _RatedRanges: it is empty until read and is
        /// reset to Empty by the unit and pressure-type setters.
        /// </summary>
        PressureRange _SetPointRange = PressureRange.Empty;
        /// <summary>
        /// 控制器设定压力值域(包括正常范围与死区;无死区的控制器该参数返回的物理量顺序编码的枚举可能会引用额定压力值域)
        /// </summary>
        public PressureRange SetPointRange
        {
            get
            {
                if (GlobalParam.TestStatus)
                {
                    _SetPointRange = new PressureRange(0, 6, "MPa");
                    return _SetPointRange;
                }
                // Set-point limits come from the source limit commands rather than the sensing
                // range, and they are parsed in the same value,unit;value,unit form as
                // RatedRanges.
                if (_SetPointRange.IsEmpty())
                {
                    CmdInfo cmdInfo = new CmdInfo(Address, "SOURce:PRESsure:LIMit:LOWer?;:SOURce:PRESsure:LIMit:UPPer?", 400, 3, "");

                    string result = this.SendCMD(cmdInfo);
                    result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");

                    string[] results = result.Split(';');
                    // As with RatedRanges, an incomplete reply leaves the cache empty so a later
                    // read queries again.
                    if (results.Length < 2)
                        return _SetPointRange;
                    string[] minResults = results[0].Split(',');
                    string[] maxResults = results[1].Split(',');
                    if (minResults.Length < 2 || maxResults.Length < 2)
                        return _SetPointRange;

                    double min = double.NaN;
                    DataConverter.ICStringToDouble(minResults[0], out min);
                    double max = double.NaN;
                    DataConverter.ICStringToDouble(maxResults[0], out max);

                    _SetPointRange = new PressureRange(min, max, minResults[1]);
                }
                return _SetPointRange;
            }
        }

        /// <summary>
        /// 不可用的压力值域（只包含死区；无死区的控制器该返回空数组）
        /// </summary>
        public PressureRange[] InvalidRange
        {
            // This controller reports no dead zone: a new empty array is returned on every read,
            // so the dead-zone loop in SetTargetPressure has nothing to check.
            get { return new PressureRange[0]; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Telveria780()
            : base("Telveria780")
        {
            // Sets the inherited IsSCPI flag; every command in this class uses the
            // colon-separated, semicolon-chained syntax.
            IsSCPI = true;
            // The IO settings file path is formed by appending the IOSet folder and reference.IO
            // to GlobalParam.AppDataRoamingPath.
            SetIOSetFilePath(GlobalParam.AppDataRoamingPath + ".\\IOSet\\" + "reference.IO");
        }

        /// <summary>
        /// 获取多功能表的类型
        /// </summary>
        /// <returns>设备型号；不是MPC型号时为空</returns>
        public string ReadDeviceType()
        {
            if (GlobalParam.TestStatus)
                return "Telveria780";
            CmdInfo cmdInfo = new CmdInfo(base.Address, "DIAGnostic:MODel?", 400, 2, "");

            string type = this.SendCMD(cmdInfo);
            type = type.Replace("\0", "").Replace("\n", "").Replace("\r", "");

            // The match is case-insensitive and looks for the text MPC anywhere in the reply. A
            // matching reply is mapped through MachineConfig.GetDeviceType with this device's
            // Name, and any other reply gives an empty string.
            if (type.ToUpper().IndexOf("MPC") > -1)
            {
                return MachineConfig.GetDeviceType(Name, type);
            }
            return string.Empty;
        }

        /// <summary>
        /// 多功能表的ID
        /// </summary>
        public string ReadDeviceID()
        {
            // Test mode returns a fixed ID string; otherwise the cleaned reply text is returned
            // unchanged, with no format check.
            if (GlobalParam.TestStatus)
                return "822150820";

            CmdInfo cmdInfo = new CmdInfo(Address, "DIAGnostic:IDN?", 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            return result;
        }

        /// <summary>
        /// 生产日期
        /// </summary>
        public DateTime ReadProductionDate()
        {
            if (GlobalParam.TestStatus)
                return DateTime.Now;
            CmdInfo cmdInfo = new CmdInfo(Address, "DIAGnostic:HOST? MfrDate", 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            DateTime date = DateTime.MinValue;
            // DateTime.TryParse leaves date at DateTime.MinValue when the reply cannot be parsed,
            // so a bad or empty reply gives MinValue rather than an exception.
            DateTime.TryParse(result, out date);

            return date;
        }

        /// <summary>
        /// 硬件版本
        /// </summary>
        /// <returns></returns>
        public string ReadVersion()
        {
            if (GlobalParam.TestStatus)
                return "MPC V1.1.1.1";

            // The version reply is returned as cleaned text without any check; test mode returns a
            // fixed string instead.
            CmdInfo cmdInfo = new CmdInfo(Address, "DIAGnostic:VERSion?", 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            return result;
        }

        /// <summary>
        /// 获取压力值
        /// </summary>
        public Pressure ReadPressValue()
        {
            if (GlobalParam.TestStatus)
            {
                // Test mode gives a random value from 0 up to but not including 1 MPa, seeded from
                // the current millisecond, so two calls in the same millisecond repeat the same
                // value.
                Random rdm = new Random(DateTime.Now.Millisecond);
                Pressure result = new Pressure(rdm.NextDouble(), "MPa");
                return result;
            }
            CmdInfo cmdInfo = new CmdInfo(Address, "MEASure:SCALar:PRESsure1?", 400, 3, "");

            string result1 = this.SendCMD(cmdInfo);
            result1 = result1.Replace("\0", "").Replace("\n", "").Replace("\r", "");

            // The reply is read as value,unit; for example, "1.25,kPa" gives 1.25 kPa, and fewer
            // than two fields yield NaN with an empty unit.
            string[] results = result1.Split(',');
            if (results.Length < 2)
                return new Pressure(double.NaN, "");
            double r = double.NaN;
            DataConverter.ICStringToDouble(results[0], out r);

            return new Pressure(r, results[1]);
        }

        /// <summary>
        /// 控制器量程
        /// </summary>
        public PressureRange ReadRange()
        {
            if (GlobalParam.TestStatus)
                return new PressureRange(0, 6, "MPa");

            // Sends the same query as RatedRanges but caches nothing: every call asks the device,
            // and a malformed reply returns a NaN range with an empty unit.
            CmdInfo cmdInfo = new CmdInfo(Address, "SENSe:PRESsure:RANGe:LOWer?;:SENSe:PRESsure:RANGe:UPPer?", 400, 3, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");

            string[] results = result.Split(';');
            if (results.Length < 2)
                return new PressureRange(double.NaN, double.NaN, "");
            string[] minResults = results[0].Split(',');
            string[] maxResults = results[1].Split(',');
            if (minResults.Length < 2 || maxResults.Length < 2)
                return new PressureRange(double.NaN, double.NaN, "");

            double min = double.NaN;
            DataConverter.ICStringToDouble(minResults[0], out min);
            double max = double.NaN;
            DataConverter.ICStringToDouble(maxResults[0], out max);
            return new PressureRange(min, max, minResults[1]);
        }

        /// <summary>
        /// 设置压力控制器的单位
        /// </summary>
        /// <param name="unit"></param>
        /// <returns>true:设置成功；false:设置失败</returns>
        public bool SetPressureUnit(string unit)
        {

            if (GlobalParam.TestStatus)
                return true;
            // The unit text is upper-cased before sending, so a null unit throws a
            // NullReferenceException here. Success is judged only by the cleaned reply containing
            // OK in any case.
            CmdInfo cmdInfo = new CmdInfo(Address, string.Format("DIAGnostic:UNIT:PRESsure {0}", unit.ToString().ToUpper()), 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");

            return result.ToUpper().Contains("OK");
        }

        /// <summary>
        /// 设置标准多功能表信号测量类型
        /// </summary>
        /// <param name="measureType">类型</param>
        /// <param name="unit">单位</param>
        /// <exception cref="MachineArgumentInvalidatedException">该设备不支持该类型信号测量</exception>
        /// <returns>是否设置成功</returns>
        public bool SetMeasureType(MeasureType measureType, MeasureTypeUnit unit)
        {
            if (GlobalParam.TestStatus)
                return true;
            // The unit is stored before the type is checked, so it changes even when this method
            // later throws or the device does not answer OK. GetMeasureData converts current and
            // voltage readings into this unit; test mode returns before this line and leaves it
            // unchanged.
            _currentMeasureTypeUnit = unit;
            CmdInfo cmdInfo;
            if (measureType == MeasureType.S)
            {
                // Switch measurement ignores the unit argument. Success here is a case-sensitive
                // search for OK in the raw reply, which is not cleaned first.
                cmdInfo = new CmdInfo(Address, "DIAGnostic:MULTimeter:SWITch", 300, 2, "");
                return this.SendCMD(cmdInfo).IndexOf("OK") >= 0;
            }
            else if (measureType == MeasureType.I)
            {
                // Current accepts only A or mA, and the same command is sent for both units. The
                // conversion into the stored unit happens later in GetMeasureData, and any other
                // unit throws MachineArgumentInvalidatedException.
                if (unit == MeasureTypeUnit.A || unit == MeasureTypeUnit.mA)
                    cmdInfo = new CmdInfo(Address, "DIAGnostic:MULTimeter:MA", 300, 2, "");
                else
                    throw new MachineArgumentInvalidatedException(string.Format("{0} reference don't support {1} signal measurement.", Name, measureType));
                return this.SendCMD(cmdInfo).IndexOf("OK") >= 0;
            }
            else if (measureType == MeasureType.V)
            {
                if (unit == MeasureTypeUnit.V)
                    cmdInfo = new CmdInfo(Address, "DIAGnostic:MULTimeter:VOLTage", 300, 2, "");
                else if (unit == MeasureTypeUnit.mV)
                    cmdInfo = new CmdInfo(Address, "DIAGnostic:MULTimeter:MILLivolt", 300, 2, "");
                else
                    throw new MachineArgumentInvalidatedException(string.Format("{0} reference don't support {1} signal measurement.", Name, measureType));
                return this.SendCMD(cmdInfo).IndexOf("OK") >= 0;
            }
            else
            {
                throw new MachineArgumentInvalidatedException(string.Format("{0} reference don't support {1} signal measurement.", Name, measureType));
            }
        }

        /// <summary>
        /// 读取当前的测量数据
        /// </summary>
        public MeasureData GetMeasureData()
        {
            if (GlobalParam.TestStatus)
            {
                // Test data: pressure is random from 0 to 1 kPa and current is random from 4 up to
                // 20 mA. The switch reads ON during the first three seconds of each six-second
                // window (Second % 6 below 3) and OFF otherwise.
                Random rdm = new Random(DateTime.Now.Millisecond);
                double i = 4 + rdm.NextDouble() * 16;

                MeasureData testData = new MeasureData();
                testData.P_Value = rdm.NextDouble().ToString();
                testData.P_Unit = "kPa";
                testData.I_Value = i.ToString();
                testData.I_Unit = "mA";
                if (DateTime.Now.Second % 6 < 3)
                {
                    testData.S_Value = "ON";
                }
                else
                {
                    testData.S_Value = "OFF";
                }
                return testData;
            }
            // Pressure and multimeter are read with two separate commands. MeasureData.empty is
            // returned only when both replies are empty; otherwise whichever part parsed is
            // filled.
            CmdInfo cmdInfo = new CmdInfo(Address, "MEASure:SCALar:PRESsure1?", 300, 1, "");
            CmdInfo cmdInfo1 = new CmdInfo(Address, "DIAGnostic:MULTimeter:MEASure?", 300, 1, "");

            string result = this.SendCMD(cmdInfo);
            string result1 = this.SendCMD(cmdInfo1);
            if (string.IsNullOrEmpty(result) && string.IsNullOrEmpty(result1))
            {
                return MeasureData.empty;
            }
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");

            string[] results = result.Split(',');
            result1 = result1.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            string[] results1 = result1.Split(',');
            // Each reply must split into value and unit; only when neither does is the empty
            // record returned.
            if (results.Length < 2 && results1.Length < 2)
            {
                return MeasureData.empty;
            }

            MeasureData result_ = new MeasureData();
            if (results.Length > 1)
            {
                result_.P_Value = results[0];
                result_.P_Unit = results[1];
            }
            if (results1.Length > 1)
            {
                // The multimeter unit text picks the field: text containing MA is current, then
                // text containing V is voltage, then SW is a switch state. Text is tested against
                // a later case only when an earlier one did not match.
                if (results1[1].ToUpper().IndexOf("MA") >= 0)
                {
                    string temp = null;
                    // Current is converted from the device unit into the unit stored by
                    // SetMeasureType; for example, "12.5,mA" with A stored gives I_Value 0.0125
                    // and I_Unit A. If the conversion fails, both fields stay unset.
                    if (ConvertA_mA(results1[0], results1[1], _currentMeasureTypeUnit.ToString(), out temp))
                    {
                        result_.I_Value = temp;
                        result_.I_Unit = _currentMeasureTypeUnit.ToString();
                    }
                }
                else if (results1[1].ToUpper().IndexOf("V") >= 0 || results1[1].ToUpper().IndexOf("MV") >= 0)
                {
                    string temp = null;
                    if (ConvertV_mV(results1[0], results1[1], _currentMeasureTypeUnit.ToString(), out temp))
                    {
                        result_.V_Value = temp;
                        result_.V_Unit = _currentMeasureTypeUnit.ToString();
                    }
                }
                else if (results1[1].ToUpper().IndexOf("SW") >= 0)
                {
                    // Switch readings are copied as given, with no conversion.
                    result_.S_Value = results1[0];
                    result_.S_Unit = results1[1];
                }
            }

            return result_;
        }

        #region 单位compare

        /// <summary>
        /// Converts a voltage string between V and mV, comparing units case-insensitively: "2.5"
        /// from V to mV gives 2500, from mV to V gives 0.0025, and equal units return the original
        /// string untouched. An unparsable value, an empty unit or any other pair returns false
        /// with result null.
        /// </summary>
        private bool ConvertV_mV(string value, string currentUnit, string targetUnit, out string result)
        {
            result = null;
            decimal d = new decimal(0);
            if (!DataConverter.ICStringToDecimal(value, out d))
                return false;
            if (string.IsNullOrEmpty(currentUnit) || string.IsNullOrEmpty(targetUnit))
                return false;
            if (currentUnit.ToUpper() == targetUnit.ToUpper())
            {
                result = value;
                return true;
            }
            else if (currentUnit.ToUpper() == "V" && targetUnit.ToUpper() == "MV")
            {
                result = DataConverter.DecimalToICString(d * 1000);
                return true;
            }
            else if (currentUnit.ToUpper() == "MV" && targetUnit.ToUpper() == "V")
            {
                result = DataConverter.DecimalToICString(d * (decimal)0.001);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same rules as ConvertV_mV for A and mA: "0.02" from A to mA gives 20, and
        /// "12.5" from mA to A gives 0.0125.
        /// </summary>
        private bool ConvertA_mA(string value, string currentUnit, string targetUnit, out string result)
        {
            result = null;
            decimal d = new decimal(0);
            if (!DataConverter.ICStringToDecimal(value, out d))
                return false;
            if (string.IsNullOrEmpty(currentUnit) || string.IsNullOrEmpty(targetUnit))
                return false;
            if (currentUnit.ToUpper() == targetUnit.ToUpper())
            {
                result = value;
                return true;
            }
            else if (currentUnit.ToUpper() == "A" && targetUnit.ToUpper() == "MA")
            {
                result = DataConverter.DecimalToICString(d * 1000);
                return true;
            }
            else if (currentUnit.ToUpper() == "MA" && targetUnit.ToUpper() == "A")
            {
                result = DataConverter.DecimalToICString(d * (decimal)0.001);
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// 控制器是否处于控制模式
        /// </summary>
        public bool IsControlMode()
        {
            if (GlobalParam.TestStatus)
                return true;
            // The whole cleaned reply must equal CONTROL after upper-casing; an abbreviated or
            // extended answer counts as not in control mode.
            CmdInfo cmdInfo = new CmdInfo(Address, "OUTPut:PRESsure:MODE?", 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            if (result.ToUpper().Equals("CONTROL"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置控制器处于测量模式
        /// </summary>
        public bool SetMeasureMode()
        {
            if (GlobalParam.TestStatus)
                return true;
            // The mode is set and read back in one chained command. Success requires the whole
            // cleaned reply to be exactly MEASURE, so any extra text in the reply makes the method
            // return false.
            CmdInfo cmdInfo = new CmdInfo(Address, "OUTPut:PRESsure:MODE MEASure;:OUTPut:PRESsure:MODE?", 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            if (result.ToUpper().Equals("MEASURE"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 控制器设置控制模式
        /// </summary>
        public bool SetControlMode()
        {
            if (GlobalParam.TestStatus)
                return true;
            // Uses the same set-then-read-back check as SetMeasureMode, expecting exactly CONTROL.
            CmdInfo cmdInfo = new CmdInfo(Address, "OUTPut:PRESsure:MODE CONTrol;:OUTPut:PRESsure:MODE?", 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            if (result.ToUpper().Equals("CONTROL"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置放空指令
        /// </summary>
        public bool Vent()
        {
            if (GlobalParam.TestStatus)
                return true;
            // Venting is also a mode change, confirmed only when the read-back equals VENT.
            CmdInfo cmdInfo = new CmdInfo(Address, "OUTPut:PRESsure:MODE VENT;:OUTPut:PRESsure:MODE?", 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            if (result.ToUpper().Equals("VENT"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 对当前输出的压力值进行数字清零
        /// </summary>
        public bool Zero()
        {
            if (GlobalParam.TestStatus)
                return true;
            // Zeroing runs a calibration command and succeeds when the cleaned reply contains OK
            // in any case.
            CmdInfo cmdInfo = new CmdInfo(Address, "DIAGnostic:CALibration:ZERO:RUN", 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            return result.ToUpper().Contains("OK");

        }

        /// <summary>
        /// 设置目标压力输出给控制器
        /// </summary>
        public bool SetTargetPressure(Pressure pressure)
        {
            if (GlobalParam.TestStatus)
            {
                return true;
            }
            // A request strictly inside any dead zone throws SetDeadZeroPressure before anything
            // is sent to the device.
            PressureRange[] invalidRanges = (this as IPressureController).InvalidRange;
            if (invalidRanges != null)
            {
                for (int i = 0; i < invalidRanges.Length; i++)
                {
                    if (pressure > invalidRanges[i].Down && pressure < invalidRanges[i].Up)
                    {
                        throw new PressureControllerSetPressureException(PressureControllerSetPressureException.ControlExceptionType.SetDeadZeroPressure);
                    }
                }
            }

            // Only values strictly between the set-point limits pass; a request equal to either
            // limit, or beyond them, throws BeyondSetPointRange. Reading SetPointRange here may
            // itself query the device if the cache is empty.
            PressureRange setPointRange = (this as IPressureController).SetPointRange;
            if (pressure > setPointRange.Down && pressure < setPointRange.Up)
            {
            }
            else
            {
                throw new PressureControllerSetPressureException(PressureControllerSetPressureException.ControlExceptionType.BeyondSetPointRange);
            }
            // Switches the unit to the request's unit, sets the value and queries the set point
            // back, all in one line; the read-back must then report that same unit.
            CmdInfo cmdInfo = new CmdInfo(Address, string.Format("DIAGnostic:UNIT:PRESsure {0};:SOURce:PRESsure {1};:SOURce:PRESsure?", pressure.Unit.ToUpper(), DataConverter.DoubleToICString(pressure.P)), 400, 3, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            string[] results = result.Split(';');
            // The reply needs an OK acknowledgement in its first answer and a value,unit pair in
            // its second. A missing part, another unit or an unparsable number returns false
            // rather than throwing.
            if (results.Length < 2)
                return false;
            if (!results[0].ToUpper().Contains("OK"))
                return false;
            string[] resultPs = results[1].Split(',');
            if (resultPs.Length < 2)
                return false;
            if (resultPs[1].ToUpper() != pressure.Unit.ToUpper())
                return false;
            double p = double.NaN;
            // For example, a target of 100 allows a difference of up to 0.010001, so an echo of
            // 100.008 passes and 100.02 returns false.
            if (!DataConverter.ICStringToDouble(resultPs[0], out p))
                return false;
            // The echoed set point may differ by an absolute 1e-6 plus a relative 1e-4, so
            // rounding in the device echo is tolerated.
            if (Math.Abs(pressure.P - p) > 0.000001 + Math.Abs(pressure.P * 0.0001))
                return false;

            return true;
        }

        /// <summary>
        /// 设置控制器压力单位制
        /// </summary>
        public bool SetPressureControllerUnit(string unit)
        {
            if (GlobalParam.TestStatus)
                return true;

            // On OK, both cached ranges are cleared so the next access to RatedRanges or
            // SetPointRange queries the device again in the new unit.
            CmdInfo cmdInfo = new CmdInfo(Address, string.Format("DIAGnostic:UNIT:PRESsure {0}", unit.ToUpper()), 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");

            if (result.ToUpper().Contains("OK"))
            {
                _RatedRanges = new PressureRange[] { PressureRange.Empty };
                _SetPointRange = PressureRange.Empty;
                return true;
            }
            return false;
        }

        /// <summary>
        ///  设置控制器斜速压力
        /// </summary>
        public bool SetSlewrate(SlewRateMode mode)
        {
            if (GlobalParam.TestStatus)
                return true;

            // The slew rate is picked from the device's slew range, so a range that reports empty
            // makes the method return false without sending anything. The lower limit's unit is
            // used for the command.
            PressureRange range = GetSlewrateRange();
            if (range.IsEmpty())
                return false;

            double slewrate = double.NaN;
            string unit = range.Down.Unit;

            // High takes the upper limit and Low takes the lower limit; any mode not handled here
            // returns false.
            if (mode == SlewRateMode.High)
                slewrate = range.Up.P;
            else if (mode == SlewRateMode.Middle)
                slewrate = (range.Up.P - range.Down.P) / 2;
            else if (mode == SlewRateMode.Low)
                slewrate = range.Down.P;
            else
                return false;

            // Five commands go in one line: set unit, set slew rate, read the rate back, set the
            // slew type to Custom and read the type back. The reply therefore needs at least three
            // answers: the OK, the rate as value,unit, and CUSTOM.
            CmdInfo cmdInfo = new CmdInfo(Address, string.Format("DIAGnostic:UNIT:PRESsure {0};:SOURce:PRESsure:SLEW {1};:SOURce:PRESsure:SLEW?;:SOURce:PRESsure:SLEW:TYPE Custom;:SOURce:PRESsure:SLEW:TYPE?", unit.ToUpper(), DataConverter.DoubleToICString(slewrate)), 400, 3, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            string[] results = result.Split(';');
            if (results.Length < 3)
                return false;
            if (!results[0].ToUpper().Contains("OK"))
                return false;
            string[] resultPs = results[1].Split(',');
            if (resultPs.Length < 2)
                return false;
            if (resultPs[1].ToUpper() != unit.ToUpper())
                return false;
            double p = double.NaN;
            if (!DataConverter.ICStringToDouble(resultPs[0], out p))
                return false;
            // The read-back rate uses the same tolerance as SetTargetPressure; for example, a rate
            // of 50 allows a difference of up to 0.005001.
            if (Math.Abs(slewrate - p) > 0.000001 + Math.Abs(slewrate * 0.0001))
                return false;
            // The type answer must equal CUSTOM exactly after upper-casing.
            if (results[2].ToUpper() != "CUSTOM")
                return false;

            return true;
        }

        /// <summary>
        /// 获取控制器斜速压力范围
        /// </summary>
        public PressureRange GetSlewrateRange()
        {
            if (GlobalParam.TestStatus)
                return new PressureRange(0, 6, "MPa");

            // Queries the lower and upper slew limits and parses them like ReadRange, returning a
            // NaN range with an empty unit when the reply is incomplete; nothing is cached.
            CmdInfo cmdInfo = new CmdInfo(Address, "SOURce:PRESsure:SLEW? LOWer;:SOURce:PRESsure:SLEW? UPPer", 400, 3, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");

            string[] results = result.Split(';');
            if (results.Length < 2)
                return new PressureRange(double.NaN, double.NaN, "");
            string[] minResults = results[0].Split(',');
            string[] maxResults = results[1].Split(',');
            if (minResults.Length < 2 || maxResults.Length < 2)
                return new PressureRange(double.NaN, double.NaN, "");

            double min = double.NaN;
            DataConverter.ICStringToDouble(minResults[0], out min);
            double max = double.NaN;
            DataConverter.ICStringToDouble(maxResults[0], out max);
            return new PressureRange(min, max, minResults[1]);
        }

        /// <summary>
        /// 设置压力压力输出压力是否是绝压
        /// </summary>
        public bool SetPressureType(PressureSensorType type)
        {
            if (GlobalParam.TestStatus)
                return true;

            string setValue = string.Empty;

            // Only G and A map to command words; any other type returns false without sending.
            if (type == PressureSensorType.G)
                setValue = "GAUGE";
            else if (type == PressureSensorType.A)
                setValue = "ABSOLUTE";
            else
                return false;

            CmdInfo cmdInfo = new CmdInfo(Address, string.Format("SENSe:PRESsure:MODE {0};:SENSe:PRESsure:MODE?", setValue), 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");

            // Both range caches are cleared as soon as the command has been sent, whether or not
            // the read-back confirms the change, so the next read of either range queries the
            // device again.
            _RatedRanges = new PressureRange[] { PressureRange.Empty };
            _SetPointRange = PressureRange.Empty;
            string readBack = result.ToUpper();
            // The read-back may be an abbreviation of at least three letters: "ABS" passes for
            // ABSOLUTE and "GAUGE" passes for GAUGE, while "AB" fails. The length check matters
            // because every string starts with the empty string, so an empty reply would otherwise
            // pass.
            return readBack.Length >= 3 && setValue.StartsWith(readBack);
        }

        /// <summary>
        /// 获取控制器目标压力
        /// </summary>
        public Pressure GetTargetPressure()
        {
            if (GlobalParam.TestStatus)
            {
                Random rdm = new Random(DateTime.Now.Millisecond);
                Pressure testPressure = new Pressure(rdm.NextDouble(), "MPa");
                return testPressure;
            }

            // Reads the current set point in the same value,unit form as ReadPressValue, returning
            // NaN with an empty unit on a short reply.
            CmdInfo cmdInfo = new CmdInfo(Address, "SOURce:PRESsure?", 400, 3, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");

            string[] results = result.Split(',');
            if (results.Length < 2)
                return new Pressure(double.NaN, "");
            double r = double.NaN;
            DataConverter.ICStringToDouble(results[0], out r);

            return new Pressure(r, results[1]);
        }

        /// <summary>
        /// 获取压力控制器实时数据
        /// </summary>
        public PressureControllerMeasureValue GetPressureControllerLiveData()
        {
            if (GlobalParam.TestStatus)
            {
                Random rdm = new Random(DateTime.Now.Millisecond);
                return new PressureControllerMeasureValue(new Pressure(rdm.NextDouble(), "MPa"), new Pressure(rdm.NextDouble(), "MPa"), null, null, true, PressureControlMode.Control, false, false);
            }

            // Starts from a record with empty pressures, no stability and an unknown mode. Every
            // rejection below returns PressureControllerMeasureValue.Empty rather than this partly
            // filled record.
            PressureControllerMeasureValue result_ = new PressureControllerMeasureValue(Pressure.Empty, Pressure.Empty, null, null, false, PressureControlMode.UnKnown, false, false);

            // The reply holds the pressure unit, a semicolon, and then one colon-separated status
            // record. The record must have at least eight fields, though only the first seven are
            // read.
            CmdInfo cmdInfo = new CmdInfo(Address, "UNIT:PRESsure?;:DIAGnostic:MAChine:PRESsure?", 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");

            string[] results = result.Split(';');
            if (results.Length < 2)
                return PressureControllerMeasureValue.Empty;
            // For example, "KPA;101.3:12.0:mA:100.0:1:1:0:0" gives a current pressure of 101.3
            // kPa, an electrical value of 12.0 in mA, a target of 100.0 KPA, stable state, Control
            // mode and no fault.
            string[] results1 = results[1].Split(':');
            if (results1.Length < 8)
                return PressureControllerMeasureValue.Empty;

            double r = double.NaN;
            if (!DataConverter.ICStringToDouble(results1[0], out r))
                return PressureControllerMeasureValue.Empty;
            // Field 0 is the current pressure and is labelled kPa; a non-numeric value rejects the
            // whole record.
            result_.CurrentPressure = new Pressure(r, "kPa");
            // For a switch reading, field 1 is itself a comma list that must have at least five
            // entries, and only its first entry is kept as the electrical value.
            if (results1[2] == "SW")
            {
                string[] result1s = results1[1].Split(',');
                if (result1s.Length < 5)
                    return PressureControllerMeasureValue.Empty;
                result_.CurrentElectricalValue = result1s[0];
            }
            else
            {
                result_.CurrentElectricalValue = results1[1];
            }

            result_.CurrentElectricalUnit = results1[2];

            double r1 = double.NaN;
            if (!DataConverter.ICStringToDouble(results1[3], out r1))
                return PressureControllerMeasureValue.Empty;
            // Field 3 is the target pressure, labelled with the unit from the first answer; a
            // non-numeric value rejects the record.
            result_.TargetPressure = new Pressure(r1, results[0]);

            // Field 4 must be exactly 0 or 1 for stability; any other text rejects the record.
            if (results1[4] == "0")
                result_.StableState = false;
            else if (results1[4] == "1")
                result_.StableState = true;
            else
                return PressureControllerMeasureValue.Empty;

            // An unknown mode code does not reject the record; it maps to PressureControlMode.UnKnown
            // instead.
            if (results1[5] == "0")
                result_.ControlMode = PressureControlMode.Vent;
            else if (results1[5] == "1")
                result_.ControlMode = PressureControlMode.Control;
            else if (results1[5] == "2")
                result_.ControlMode = PressureControlMode.Standby_Measure;
            else
                result_.ControlMode = PressureControlMode.UnKnown;

            int failure = -1;
            // Field 6 is a fault code: a positive integer marks a fault, while zero, a negative
            // number or unparsable text leaves IsFault false.
            if (int.TryParse(results1[6], out failure) && failure > 0)
                result_.IsFault = true;

            result_.RangeChangingState = false;//控制器目前没有扫量程,默认false
            return result_;
        }

        /// <summary>
        /// 获取压力控制器输出的压力是否为绝压
        /// </summary>
        /// <returns>
        /// PressureSensorType.G : 压力控制器输出的压力是表压
        /// PressureSensorType.A   : 压力控制器输出的压力是绝压
        /// PressureSensorType.None  : 查询未知错误导致获取失败
        /// </returns>
        public PressureSensorType GetPressureType()
        {
            if (GlobalParam.TestStatus)
                return PressureSensorType.None;
            CmdInfo cmdInfo = new CmdInfo(Address, "SENSe:PRESsure:MODE?", 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            string type = result.ToUpper();
            // Only the exact answers GAUGE and ABS, compared after upper-casing, are recognised;
            // anything else, including an empty reply, gives None.
            if (type.Equals("GAUGE"))
            {
                return PressureSensorType.G;
            }
            else if (type.Equals("ABS"))
            {
                return PressureSensorType.A;
            }
            return PressureSensorType.None;
        }


        /// <summary>
        /// 获取控制器的压力单位
        /// </summary>
        /// <returns>为空，则获取失败</returns>
        public string GetPressureControllerUnit()
        {
            if (GlobalParam.TestStatus)
                return "KPA";
            // Returns the cleaned unit text as the device sent it, with no upper-casing or check;
            // test mode returns KPA.
            CmdInfo cmdInfo = new CmdInfo(Address, "UNIT:PRESsure?", 400, 2, "");

            string result = this.SendCMD(cmdInfo);
            result = result.Replace("\0", "").Replace("\n", "").Replace("\r", "");
            return result;
        }

        /// <summary>
        /// 根据初始化参数中的压力类型（绝压或表压）初始化设备。
        /// </summary>
        /// <param name="argument">初始化参数</param>
        /// <returns></returns>
        public bool InitializeDevice(DeviceInitializationArgument argument)
        {
            if (GlobalParam.TestStatus)
                return true;
            // Any pressure type other than A, including None, configures gauge mode. A failed
            // read-back in SetPressureType makes initialisation return false, and a null argument
            // throws when PressureType is read.
            if (argument.PressureType == PressureSensorType.A)
            {
                if (!(this as IPressureController).SetPressureType(PressureSensorType.A))
                    return false;
            }
            else
            {
                if (!(this as IPressureController).SetPressureType(PressureSensorType.G))
                    return false;
            }
            return true;
        }
    }
}
