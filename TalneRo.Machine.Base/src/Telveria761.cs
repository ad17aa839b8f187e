/*
 * Drives a pressure controller that also measures electrical signals over a text protocol. Each
 * operation builds a CmdInfo with a colon-separated command (":R:" reads, ":W:" writes) and a
 * reply prefix, sends it with SendCMD, trims the reply with ResolveMessage and splits the fields
 * on ':'. Writes succeed when the reply contains "OK". With GlobalParam.TestStatus set, most
 * members return fixed or random values without touching the device, and GlobalParam.WorkingModule
 * picks inner or outside-module (EPM) commands. Unit and type changes clear the range caches,
 * InitializeDevice decides whether SetTargetPressure switches ranges, and SetMeasureType fixes the
 * unit GetMeasureData converts to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalneRo.BizModel;
using TalneRo.Base;
using Selbera.Comm.Core;

namespace TalneRo.Machine.Base
{
    public class Telveria761 : MachineBase, IPressureController, ITransmitterReference, IReference, IMultiChannels
    {
        /// <summary>
        /// This class reads the connection only when FW_EPM is first built, so it has to be set
        /// before that first access.
        /// </summary>
        private ICommClient _commInstance;
        private Selbera.Comm.Devices.CDP _EPM;
        /// <summary>
        /// Guards only the one-time creation of _EPM inside FW_EPM.
        /// </summary>
        private object _EPMLock = new object();

        public ICommClient CommInstance
        {
            get { return _commInstance; }
           set { _commInstance = value; }
        }

        /// <summary>
        /// Double-checked lazy creation. The unlocked null test skips the lock once the object
        /// exists, and the second test inside the lock stops two threads that both saw null from
        /// each building one. The object gets whatever CommInstance holds at that moment and the
        /// fixed address 131, not this.Address.
        /// </summary>
        public Selbera.Comm.Devices.CDP FW_EPM
        {
            get
            {
                if (_EPM == null)
                {
                    lock (_EPMLock)
                    {
                        if (_EPM == null)
                        {
                            _EPM = new Selbera.Comm.Devices.CDP(this.CommInstance);
                            _EPM.Address = 131;
                        }
                    }
                }
                return _EPM;
            }
        }

        #region Member
        /// <summary>
        /// Target unit for current and voltage values in GetMeasureData, set by SetMeasureType.
        /// While it is still None, its text "None" matches no device unit, so the converters fail
        /// and the I/V values stay unset.
        /// </summary>
        private MeasureTypeUnit _currentMeasureTypeUnit = MeasureTypeUnit.None;
        /// <summary>
        /// Cache behind RatedRanges. Slot 0 is filled from ":R:ORANL" and slot 1 from ":R:ORANH".
        /// An Empty slot means not read yet and triggers a device read on the next get.
        /// </summary>
        private PressureRange[] _RatedRanges = new PressureRange[] { PressureRange.Empty, PressureRange.Empty };
        /// <summary>
        /// Cache behind SetPointRange; Empty means not read yet.
        /// </summary>
        private PressureRange _SetPointRange = PressureRange.Empty;
        /// <summary>
        /// Set only by InitializeDevice, when the UUT range fits neither single range but fits the
        /// set-point range. SetTargetPressure then picks a range for each target.
        /// </summary>
        private bool _isDoublePressureRange = false;
        #endregion

        /// <summary>
        /// Registers under the name "Telveria761" with the base class and points the IO settings at
        /// the reference.IO file under the roaming application-data path.
        /// </summary>
        public Telveria761()
            : base("Telveria761")
        {
            this.SetIOSetFilePath(GlobalParam.AppDataRoamingPath + @".\IOSet\reference.IO");
        }

        #region ImachineB Member
        /// <summary>
        /// Hides rather than overrides the base Close, so a call through a MachineBase reference
        /// goes straight to the base method; this one only forwards to it.
        /// </summary>
        public new void Close()
        {
            base.Close();
        }

        /// <summary>
        /// Returns the configured type only when the ":R:OTYPE" reply contains "811". Any other
        /// reply, including an empty one, yields string.Empty.
        /// </summary>
        public string ReadDeviceType()
        {
            if (GlobalParam.TestStatus)
                return "Telveria761";
            CmdInfo cmd = new CmdInfo(this.Address, ":R:OTYPE", 400, 2, ":OTYPE:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);

            if (rtkey.IndexOf("811") > -1)
                return MachineConfig.GetDeviceType(this.Name, rtkey);
            else
                return string.Empty;
        }

        public string ReadDeviceID()
        {
            if (GlobalParam.TestStatus)
                return "811150824";

            CmdInfo cmd = new CmdInfo(this.Address, ":R:ODEVSN", 400, 2, ":ODEVSN:");
            string rtkey = this.SendCMD(cmd);
            return this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
        }

        /// <summary>
        /// Falls back to DateTime.MinValue when the reply is not a date, because DateTime.TryParse
        /// sets its out value to MinValue on failure. Callers can test for that value.
        /// </summary>
        public DateTime ReadProductionDate()
        {
            if (GlobalParam.TestStatus)
                return DateTime.Now;

            CmdInfo cmd = new CmdInfo(this.Address, ":R:OMFRDATE", 400, 2, ":OMFRDATE:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
            DateTime date = DateTime.MinValue;
            DateTime.TryParse(rtkey, out date);
            return date;
        }

        public string ReadVersion()
        {
            if (GlobalParam.TestStatus)
                return "APC V1.1.1.1";

            CmdInfo cmd = new CmdInfo(this.Address, ":R:OVER", 400, 2, ":OVER:");
            string rtkey = this.SendCMD(cmd);
            return this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
        }

        #endregion

        #region IpressureController Member

        /// <summary>
        /// Routes the read by GlobalParam.WorkingModule: the inner module via ":R:CPV", any other
        /// module via ":R:EPMVALUE".
        /// </summary>
        public Pressure ReadPressValue()
        {
            if (GlobalParam.WorkingModule == ModuleType.Inner)
                return ReadInnerModulePressValue();
            else
                return ReadOutsideModulePressureValue();
        }

        /// <summary>
        /// The test branch returns a random value in [0, 1) MPa. The device branch expects value
        /// then unit, so "1.5:kPa" gives Pressure(1.5, "kPa"). Fewer than two fields give NaN with
        /// an empty unit.
        /// </summary>
        public Pressure ReadInnerModulePressValue()
        {
            if (GlobalParam.TestStatus)
            {
                Random random = new Random(DateTime.Now.Millisecond);
                Pressure p = new Pressure(random.NextDouble(), "MPa");
                return p;
            }

            CmdInfo cmd = new CmdInfo(this.Address, ":R:CPV", 400, 3, ":CPV:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 2);
            string[] values = rtkey.Split(':');
            if (values.Length < 2)
                return new Pressure(double.NaN, string.Empty);
            double result = double.NaN;
            DataConverter.ICStringToDouble(values[0], out result);
            return new Pressure(result, values[1]);
        }

        /// <summary>
        /// First asks which internal range is active, then reads that range's limits. "0" selects
        /// ":R:ORANH" and "1" selects ":R:ORANL", the same pairing Zero uses, and ChangeRange
        /// writes "0" when isHRange is true. Any other answer returns a NaN range without a second
        /// query. The limits reply must hold low, high and unit, as in "0:6:MPa".
        /// </summary>
        public PressureRange ReadRange()
        {
            if (GlobalParam.TestStatus)
                return new PressureRange(0, 6, "MPa");

            CmdInfo cmd = new CmdInfo(this.Address, ":R:OCURRENTIPM", 400, 2, ":OCURRENTIPM:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);

            if (rtkey == "0")
                cmd = new CmdInfo(this.Address, ":R:ORANH", 400, 3, ":ORANH:");
            else if (rtkey == "1")
                cmd = new CmdInfo(this.Address, ":R:ORANL", 400, 3, ":ORANL:");
            else
                return new PressureRange(double.NaN, double.NaN,string.Empty);

            rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 3);
            string[] values = rtkey.Split(':');
            if (values.Length < 3)
                return new PressureRange(double.NaN, double.NaN, string.Empty);
            double low = double.NaN;
            DataConverter.ICStringToDouble(values[0], out low);
            double upper = double.NaN;
            DataConverter.ICStringToDouble(values[1], out upper);
            return new PressureRange(low, upper, values[2]);
        }

        /// <summary>
        /// Uses the same module routing as ReadPressValue: inner units go through ":W:OIPMUNIT",
        /// others through ":W:OEPMUNIT". SetTargetPressure relies on this to put the target's unit
        /// in place before writing it.
        /// </summary>
        public bool SetPressureUnit(string unit)
        {
            if (GlobalParam.WorkingModule == ModuleType.Inner)
                return SetInnerModuelPressureUnit(unit);
            else
                return SetOutsideModulePressureUnit(unit);
        }

        /// <summary>
        /// Maps a unit name, case-insensitively, to the device's index and writes it. Unknown names
        /// return false without sending anything. HPA is the one unit whose index depends on the
        /// hardware: an extra ":R:OHARDVER" read picks 13 when the reply contains "APC-LLP" and 11
        /// otherwise. SetOutsideModulePressureUnit uses the same table.
        /// </summary>
        public bool SetInnerModuelPressureUnit(string unit)
        {
            if (GlobalParam.TestStatus)
                return true;

            int index = -1;
            // A null unit throws at ToUpper before any command is sent.
            if (unit.ToUpper() == "HPA")
            {
                CmdInfo cmd = new CmdInfo(this.Address, ":R:OHARDVER", 400, 2, ":OHARDVER:");
                string rtkey = this.SendCMD(cmd);
                rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);

                if (rtkey.Contains("APC-LLP"))
                    index = 13;
                else
                    index = 11;
            }
            else
            {
                // For example, "kpa" becomes "KPA" and index 1, sent as ":W:OIPMUNIT:1".
                switch (unit.ToUpper())
                {
                    case "PA":
                        index = 0;
                        break;
                    case "KPA":
                        index = 1;
                        break;
                    case "MPA":
                        index = 2;
                        break;
                    case "PSI":
                        index = 3;
                        break;
                    case "BAR":
                        index = 4;
                        break;
                    case "MBAR":
                        index = 5;
                        break;
                    case "INHG":
                        index = 6;
                        break;
                    case "HG":
                        index = 7;
                        break;
                    case "INH2O":
                        index = 8;
                        break;
                    case "H2O":
                        index = 9;
                        break;
                    case "KGF":
                        index = 10;
                        break;
                }

            }
            if (index == -1)
                return false;
            CmdInfo unitCmd = new CmdInfo(this.Address, string.Format(":W:OIPMUNIT:{0}", index.ToString()), 400, 2, ":OIPMUNIT:");
            string unitKey = this.SendCMD(unitCmd);
            unitKey = this.ResolveMessage(unitKey, unitCmd.JudgeValue, 0, 1);
            return unitKey.Contains("OK");
        }

        #endregion

        #region IMeasure Member

        /// <summary>
        /// Stores the unit before choosing the command, so the stored unit changes even when this
        /// method then throws for an unsupported combination. Test mode returns before storing.
        /// Replies here are searched for "OK" directly, without ResolveMessage.
        /// </summary>
        public bool SetMeasureType(MeasureType measureType, MeasureTypeUnit unit)
        {
            if (GlobalParam.TestStatus)
                return true;

            _currentMeasureTypeUnit = unit;
            if (measureType == MeasureType.S)
            {
                CmdInfo cmd = new CmdInfo(this.Address, ":R:OHARDVER", 400, 2, ":OHARDVER:");
                string rtkey = this.SendCMD(cmd);
                rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);

                // The S type uses item 3 on hardware whose ":R:OHARDVER" reply contains "APC-BP",
                // and item 2 on all others.
                if (rtkey.Contains("APC-BP"))
                    cmd = new CmdInfo(this.Address, ":W:MITEM:3", 300, 2, ":F:");
                else
                    cmd = new CmdInfo(this.Address, ":W:MITEM:2", 300, 2, ":F:");
                return this.SendCMD(cmd).IndexOf("OK") >= 0;
            }
            else if (measureType == MeasureType.V)
            {
                CmdInfo cmd;
                if (unit == MeasureTypeUnit.V ||
                    unit == MeasureTypeUnit.mV)
                    cmd = new CmdInfo(this.Address, ":W:MITEM:0", 300, 2, ":F:");
                else
                    throw new MachineArgumentInvalidatedException(string.Format("{0} reference don't support {1} signal measurement.",
                        this.Name, measureType));

                return this.SendCMD(cmd).IndexOf("OK") >= 0;
            }
            else if (measureType == MeasureType.I)
            {
                CmdInfo cmd;
                if (unit == MeasureTypeUnit.A ||
                    unit == MeasureTypeUnit.mA)
                    cmd = new CmdInfo(this.Address, ":W:MITEM:1", 300, 2, ":F:");
                else
                    throw new MachineArgumentInvalidatedException(string.Format("{0} reference don't support {1} signal measurement.",
                         this.Name, measureType));

                return this.SendCMD(cmd).IndexOf("OK") >= 0;
            }
            else
            {

                throw new MachineArgumentInvalidatedException(string.Format("{0} reference don't support {1} signal measurement.",
                         this.Name, measureType));
            }
        }

        /// <summary>
        /// Reads pressure (":R:CPV") and the signal measurement (":R:MVAL") back to back and merges
        /// them into one MeasureData. Either reply may be empty and the other still fills its part.
        /// When the outside module is working, its reading replaces the pressure afterwards.
        /// </summary>
        public MeasureData GetMeasureData()
        {
            if (GlobalParam.TestStatus)
            {
                // Test data: pressure in [0, 1) kPa and current in [4, 20) mA from 4 + NextDouble
                // × 16. The state reads "ON" when seconds mod 6 is 0–2 and "OFF" for 3–5.
                Random random = new Random(DateTime.Now.Millisecond);

                double d = 4 + random.NextDouble() * 16;
                MeasureData data = new MeasureData();
                data.P_Value = random.NextDouble().ToString();
                data.P_Unit = "kPa";

                data.I_Value = d.ToString();
                data.I_Unit = "mA";

                if (DateTime.Now.Second % 6 < 3)
                {
                    data.S_Value = "ON";
                }
                else
                {
                    data.S_Value = "OFF";
                }

                return data;
            }

            CmdInfo cmdMeasurePressure = new CmdInfo(this.Address,
                ":R:CPV", 300, 1, ":CPV:");
            CmdInfo cmdSensor = new CmdInfo(this.Address,
                ":R:MVAL", 300, 1, ":MVAL:");

            string rtkey1 = this.SendCMD(cmdMeasurePressure);
            string rtkey2 = this.SendCMD(cmdSensor);

            if (string.IsNullOrEmpty(rtkey1) && string.IsNullOrEmpty(rtkey2))
            {
                return MeasureData.empty;
            }
            // NUL, LF and CR are stripped before splitting so they cannot end up inside the last
            // field, for example a unit read as "kPa\r".
            string[] Measurevalues = rtkey1.Replace("\0", "").Replace("\n", "").Replace("\r", "").Split(':');
            string[] measureSensorValues = rtkey2.Replace("\0", "").Replace("\n", "").Replace("\r", "").Split(':');
            // Gives up only when neither reply has enough fields. Pressure needs five parts (value
            // at 3, unit at 4); the signal reply needs four.
            if (Measurevalues.Length < 5 && measureSensorValues.Length < 4)
            {
                return MeasureData.empty;
            }

            MeasureData measureData = new MeasureData();
            if (Measurevalues.Length > 4)
            {
                measureData.P_Value = Measurevalues[3];
                measureData.P_Unit = Measurevalues[4];
            }

            // Exactly four parts means a bare state in part 3, recorded with unit "SW". Five or
            // more means part 3 is a number and part 4 its unit. For example, 12.5 mA with the
            // stored unit mA passes "12.5" through unchanged; with unit A it gives 12.5 × 0.001.
            if (measureSensorValues.Length == 4)
            {
                measureData.S_Value = measureSensorValues[3];
                measureData.S_Unit = "SW";
            }
            else if (measureSensorValues.Length > 4)
            {
                string value;
                if (measureSensorValues[4].ToUpper().IndexOf("MA") >= 0)//A,mA
                {
                    value = null;
                    if (this.ConvertA_mA(measureSensorValues[3], measureSensorValues[4], _currentMeasureTypeUnit.ToString(), out value))
                    {
                        measureData.I_Value = value;
                        measureData.I_Unit = _currentMeasureTypeUnit.ToString();
                    }
                }
                else if (measureSensorValues[4].ToUpper().IndexOf("V") >= 0)//V,mV
                {
                    value = null;
                    if (this.ConvertV_mV(measureSensorValues[3], measureSensorValues[4], _currentMeasureTypeUnit.ToString(), out value))
                    {
                        measureData.V_Value = value;
                        measureData.V_Unit = _currentMeasureTypeUnit.ToString();
                    }
                }
            }

            // When the working module is not Inner, the pressure from ":R:EPMVALUE" replaces what
            // ":R:CPV" gave, even if the new read returns NaN.
            if (!(GlobalParam.WorkingModule == ModuleType.Inner))
            {
                Pressure p = ReadOutsideModulePressureValue();
                measureData.P_Value = p.P.ToString();
                measureData.P_Unit = p.Unit.ToString();
            }

            return measureData;
        }

        /// <summary>
        /// Converts through decimal, so scaling by 1000 or 0.001 stays exact: "1.5" V to mV gives
        /// 1500, and "250" mV to V gives 0.25. Matching units (case-insensitive) return the input
        /// text untouched. An unparsable value, an empty unit or any other pair returns false with
        /// a null result.
        /// </summary>
        private bool ConvertV_mV(string value, string currentUnit, string targetUnit, out string result)
        {
            result = null;
            decimal v = new decimal(0);
            if (!DataConverter.ICStringToDecimal(value, out v))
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
                result = DataConverter.DecimalToICString(v * 1000);
                return true;
            }
            else if (currentUnit.ToUpper() == "MV" && targetUnit.ToUpper() == "V")
            {
                result = DataConverter.DecimalToICString(v * (decimal)0.001);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same rules as ConvertV_mV for A and mA: "0.02" A to mA gives 20, and "4" mA
        /// to A gives 0.004.
        /// </summary>
        private bool ConvertA_mA(string value, string currentUnit, string targetUnit, out string result)
        {
            result = null;
            decimal v = new decimal(0);
            if (!DataConverter.ICStringToDecimal(value, out v))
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
                result = DataConverter.DecimalToICString(v * 1000);
                return true;
            }
            else if (currentUnit.ToUpper() == "MA" && targetUnit.ToUpper() == "A")
            {
                result = DataConverter.DecimalToICString(v * (decimal)0.001);
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region IPressureController Member
        /// <summary>
        /// Reads each empty slot on demand and keeps it until SetPressureControllerUnit or a
        /// successful SetPressureType replaces the array. A reply with fewer than three fields
        /// stores Empty again, so the next get retries. In test mode both slots are overwritten on
        /// every call with 0–6 and 0–25 MPa.
        /// </summary>
        public PressureRange[] RatedRanges
        {
            get
            {
                if (GlobalParam.TestStatus)
                {
                    _RatedRanges[0] = new PressureRange(0, 6, "MPa");
                    _RatedRanges[1] = new PressureRange(0, 25, "MPa");
                    return _RatedRanges;
                }

                if (_RatedRanges[0].IsEmpty())
                {
                    CmdInfo cmd = new CmdInfo(this.Address, ":R:ORANL", 400, 3, ":ORANL:");
                    string rtkey = this.SendCMD(cmd);
                    rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 3);
                    string[] values = rtkey.Split(':');
                    if (values.Length < 3)
                        _RatedRanges[0] = PressureRange.Empty;
                    else
                    {
                        double low = double.NaN;
                        DataConverter.ICStringToDouble(values[0], out low);
                        double upper = double.NaN;
                        DataConverter.ICStringToDouble(values[1], out upper);
                        _RatedRanges[0] = new PressureRange(low, upper, values[2]);
                    }
                }
                if (_RatedRanges[1].IsEmpty())
                {
                    CmdInfo cmd = new CmdInfo(this.Address, ":R:ORANH", 400, 3, ":ORANH:");
                    string rtkey = this.SendCMD(cmd);
                    rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 3);
                    string[] values = rtkey.Split(':');
                    if (values.Length < 3)
                        _RatedRanges[1] = PressureRange.Empty;
                    else
                    {
                        double low = double.NaN;
                        DataConverter.ICStringToDouble(values[0], out low);
                        double upper = double.NaN;
                        DataConverter.ICStringToDouble(values[1], out upper);
                        _RatedRanges[1] = new PressureRange(low, upper, values[2]);
                    }
                }
                return _RatedRanges;
            }
        }

        /// <summary>
        /// Read from ":R:OCTRLPRESSURE" as low, high and unit, then cached like RatedRanges.
        /// SetTargetPressure and InitializeDevice both test against it.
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

                if (_SetPointRange.IsEmpty())
                {
                    CmdInfo cmd = new CmdInfo(this.Address, ":R:OCTRLPRESSURE", 400, 3, ":OCTRLPRESSURE:");
                    string rtkey = this.SendCMD(cmd);
                    rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 3);
                    string[] values = rtkey.Split(':');
                    if (values.Length < 3)
                        _SetPointRange = PressureRange.Empty;
                    else
                    {
                        double low = double.NaN;
                        DataConverter.ICStringToDouble(values[0], out low);
                        double upper = double.NaN;
                        DataConverter.ICStringToDouble(values[1], out upper);
                        _SetPointRange = new PressureRange(low, upper, values[2]);
                    }
                }
                return _SetPointRange;
            }
        }

        /// <summary>
        /// Always empty for this controller, so the dead-zone loop in SetTargetPressure has nothing
        /// to reject.
        /// </summary>
        public PressureRange[] InvalidRange
        {
            get { return new PressureRange[0]; }
        }

        /// <summary>
        /// ":R:ORUNKIND" reports control mode as "1". Any other reply, including an empty one,
        /// counts as not in control.
        /// </summary>
        public bool IsControlMode()
        {
            if (GlobalParam.TestStatus)
                return true;


            CmdInfo cmd = new CmdInfo(this.Address, ":R:ORUNKIND", 400, 2, ":ORUNKIND:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
            if (rtkey.ToUpper().Equals("1"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes standby flag 0 for measure mode; SetControlMode writes 1 to the same command.
        /// </summary>
        public bool SetMeasureMode()
        {
            if (GlobalParam.TestStatus)
                return true;

            CmdInfo cmd = new CmdInfo(this.Address, ":W:CSTANDBY:0", 400, 2, ":CSTANDBY:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
            return rtkey.ToUpper().Contains("OK");
        }
        public bool SetControlMode()
        {
            if (GlobalParam.TestStatus)
                return true;

            CmdInfo cmd = new CmdInfo(this.Address, ":W:CSTANDBY:1", 400, 2, ":CSTANDBY:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
            return rtkey.ToUpper().Contains("OK");
        }
        public bool Vent()
        {
            if (GlobalParam.TestStatus)
                return true;

            CmdInfo cmd = new CmdInfo(this.Address, ":W:CVENT:1", 400, 2, ":CVENT:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
            return rtkey.ToUpper().Contains("OK");
        }

        /// <summary>
        /// Zeroes only the range currently active. The ":R:OCURRENTIPM" answer "0" picks
        /// ":W:PINTHZERO" and "1" picks ":W:PINTLZERO", the same pairing ReadRange uses. An
        /// unrecognised answer returns false without writing.
        /// </summary>
        public bool Zero()
        {
            if (GlobalParam.TestStatus)
                return true;

            CmdInfo cmd = new CmdInfo(this.Address, ":R:OCURRENTIPM", 400, 2, ":OCURRENTIPM:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);

            if (rtkey == "0")
                cmd = new CmdInfo(this.Address, ":W:PINTHZERO", 400, 2, ":PINTHZERO:");
            else if (rtkey == "1")
                cmd = new CmdInfo(this.Address, ":W:PINTLZERO", 400, 2, ":PINTLZERO:");
            else
                return false;

            rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
            return rtkey.ToUpper().Contains("OK");
        }
        /// <summary>
        /// Runs its steps in this order: dead-zone ranges, set-point range, range switch, unit, and
        /// only then ":W:CSV". A failed step stops the sequence, so the set point is not written
        /// after a failed range switch or unit change.
        /// </summary>
        public bool SetTargetPressure(Pressure pressure)
        {
            if (GlobalParam.TestStatus)
                return true;

            PressureRange[] tmpRange = ((IPressureController)this).InvalidRange;
            if (null != tmpRange)
            {
                for (int i = 0; i < tmpRange.Length; i++)
                {
                    if (pressure > tmpRange[i].Down && pressure < tmpRange[i].Up)
                    {
                        throw new PressureControllerSetPressureException(PressureControllerSetPressureException.ControlExceptionType.SetDeadZeroPressure);
                    }
                }
            }

            // Both limits are exclusive. With a set-point range of 0–6, targets of exactly 0 or 6
            // throw BeyondSetPointRange just as 7 does.
            PressureRange spr = ((IPressureController)this).SetPointRange;
            if (pressure > spr.Down && pressure < spr.Up)
            { }
            else
            {
                throw new PressureControllerSetPressureException(PressureControllerSetPressureException.ControlExceptionType.BeyondSetPointRange);
            }

            // In double-range mode the target picks the range. The threshold is 100 for a G sensor
            // and 0 otherwise, compared with the target's number in its own unit. With a G sensor,
            // 150 leads to ChangeRange(true) and 50 to ChangeRange(false). With any other type,
            // every positive target leads to ChangeRange(true). Each call here adds a
            // ":R:CPFORMSTAT" query.
            if (_isDoublePressureRange)
            {
                double range = 0;
                if (this.GetPressureType() == PressureSensorType.G)
                    range = 100;
                if (pressure.P > range)
                {
                    if (!this.ChangeRange(true))
                        return false;
                }
                else
                {
                    if (!this.ChangeRange(false))
                        return false;
                }
            }

            // The unit goes through SetPressureUnit, so the module choice follows
            // GlobalParam.WorkingModule, and the number is sent as given.
            if (this.SetPressureUnit(pressure.Unit))
            {
                // The number goes out in the culture-independent form the protocol expects.
                CmdInfo cmd = new CmdInfo(this.Address, string.Format(":W:CSV:{0}", DataConverter.DoubleToICString(pressure.P)), 400, 2, ":CSV:");
                string rtkey = this.SendCMD(cmd);
                rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
                return rtkey.ToUpper().Contains("OK");
            }
            else
                return false;
        }
        /// <summary>
        /// The cached ranges carry limits and unit text read under the old unit, so both caches are
        /// reset and refilled on the next RatedRanges or SetPointRange get.
        /// </summary>
        public bool SetPressureControllerUnit(string unit)
        {
            if (GlobalParam.TestStatus)
                return true;
            if (this.SetPressureUnit(unit))
            {
                this._RatedRanges = new PressureRange[] { PressureRange.Empty, PressureRange.Empty };
                _SetPointRange = PressureRange.Empty;
                return true;
            }
            return false;
        }
        /// <summary>
        /// High, Middle and Low map to 0, 1 and 2 in ":W:CSLEWRATE". Any other mode returns false
        /// without sending.
        /// </summary>
        public bool SetSlewrate(SlewRateMode mode)
        {
            if (GlobalParam.TestStatus)
                return true;

            int index = -1;
            if (mode == SlewRateMode.High)
                index = 0;
            else if (mode == SlewRateMode.Middle)
                index = 1;
            else if (mode == SlewRateMode.Low)
                index = 2;
            else
                return false;
            CmdInfo cmd = new CmdInfo(this.Address, string.Format(":W:CSLEWRATE:{0}", index.ToString()), 400, 2, ":CSLEWRATE:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
            return rtkey.ToUpper().Contains("OK");
        }

        /// <summary>
        /// No slew-rate range is read from this controller; callers always receive Empty.
        /// </summary>
        public PressureRange GetSlewrateRange()
        {
            return PressureRange.Empty ;
        }

        /// <summary>
        /// None is refused at once. The ":R:OENABLEABS" reply decides what can change. With "0",
        /// only A is accepted, and nothing is written. With "1", ":W:CPFORMSTAT" is written with A
        /// as 0 and G as 1, the same codes GetPressureType reads back. Any other reply returns
        /// false.
        /// </summary>
        public bool SetPressureType(PressureSensorType type)
        {
            if (GlobalParam.TestStatus)
                return true;
            if (type == PressureSensorType.None)
                return false;

            CmdInfo cmd = new CmdInfo(this.Address, ":R:OENABLEABS", 400, 2, ":OENABLEABS:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);

            if (rtkey == "0")
            {
                if (type == PressureSensorType.A)
                    return true;
                else
                    return false;
            }
            else if (rtkey == "1")
            {
                int index = -1;
                if (type == PressureSensorType.A)
                {
                    index = 0;
                }
                else if (type == PressureSensorType.G)
                {
                    index = 1;
                }
                cmd = new CmdInfo(this.Address, string.Format(":W:CPFORMSTAT:{0}", index.ToString()), 400, 2, ":CPFORMSTAT:");
                rtkey = this.SendCMD(cmd);
                rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
                if (rtkey.ToUpper().Contains("OK"))
                {
                    // Both caches are dropped here too, so the ranges are re-read after the type
                    // change.
                    this._RatedRanges = new PressureRange[] { PressureRange.Empty, PressureRange.Empty };
                    _SetPointRange = PressureRange.Empty;
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Reads back the active set point as value and unit. A short reply gives NaN with an empty
        /// unit, as in ReadInnerModulePressValue.
        /// </summary>
        public Pressure GetTargetPressure()
        {
            if (GlobalParam.TestStatus)
            {
                Random random = new Random(DateTime.Now.Millisecond);
                Pressure p = new Pressure(random.NextDouble(), "MPa");
                return p;
            }

            CmdInfo cmd = new CmdInfo(this.Address, ":R:CSV", 400, 2, ":CSV:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 2);
            string[] values = rtkey.Split(':');
            if (values.Length < 2)
                return new Pressure(double.NaN, string.Empty);
            double result = double.NaN;
            DataConverter.ICStringToDouble(values[0], out result);
            return new Pressure(result, values[1]);
        }

        /// <summary>
        /// 获取直读
        /// </summary>
        /// <returns></returns>
        public PressureControllerMeasureValue GetPressureControllerLiveData()
        {
            if (GlobalParam.TestStatus)
            {
                Random random = new Random(DateTime.Now.Millisecond);
                return new PressureControllerMeasureValue(
                    new Pressure(random.NextDouble(), "MPa"),
                    new Pressure(random.NextDouble(), "MPa"),
                    null, null, true, PressureControlMode.Vent, false, false);
            }

            // The target value in the reply carries no unit of its own, so the unit is read first;
            // without it the whole result is Empty. The current pressure is always labelled kPa,
            // whatever this unit is.
            string unit = this.GetPressureControllerUnit();
            if (string.IsNullOrEmpty(unit))
                return PressureControllerMeasureValue.Empty;
            // Starts with control mode -1 and every flag false, so fields the reply leaves
            // unmatched keep those values.
            PressureControllerMeasureValue measureValue = new PressureControllerMeasureValue(Pressure.Empty, Pressure.Empty,
                null, null, false, (PressureControlMode)(-1), false, false);
            CmdInfo cmd = new CmdInfo(this.Address, ":R:OALLCTRLDATA", 400, 2, ":OALLCTRLDATA:");
            string rtkey = this.SendCMD(cmd);
            // The raw reply's part count picks the layout. More than nine parts is the long form
            // with electrical values, resolved to eight fields; otherwise the short form, resolved
            // to six.
            if (rtkey.Split(':').Length > 9)
                rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 8);
            else
                rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 6);
            string[] values = rtkey.Split(':');
            // Fewer than six fields give Empty. Six or seven use the short layout: pressure,
            // target, stable flag, control mode, fault code, range-changing flag.
            if (values.Length < 6)
                return PressureControllerMeasureValue.Empty;
            else if (values.Length < 8)
            {
                double r = double.NaN;
                if (!DataConverter.ICStringToDouble(values[0], out r))
                    return PressureControllerMeasureValue.Empty;
                measureValue.CurrentPressure = new Pressure(r, "kPa");
                double v = double.NaN;
                if (!DataConverter.ICStringToDouble(values[1], out v))
                    return PressureControllerMeasureValue.Empty;
                measureValue.TargetPressure = new Pressure(v, unit);

                // The stable flag must be exactly "0" or "1"; anything else discards the whole
                // reading. An unknown mode only leaves ControlMode at -1.
                if (values[2] == "0")
                    measureValue.StableState = false;
                else if (values[2] == "1")
                    measureValue.StableState = true;
                else
                    return PressureControllerMeasureValue.Empty;

                // Mode codes: "0" is Standby_Measure, "1" is Vent, "2" is Control.
                if (values[3] == "0")
                    measureValue.ControlMode = PressureControlMode.Standby_Measure;
                else if (values[3] == "1")
                    measureValue.ControlMode = PressureControlMode.Vent;
                else if (values[3] == "2")
                    measureValue.ControlMode = PressureControlMode.Control;
                else
                    measureValue.ControlMode = (PressureControlMode)(-1);

                // Any fault code above zero sets IsFault. Zero or an unparsable code leaves it
                // false.
                int result = -1;
                if (int.TryParse(values[4], out result) && result > 0)
                    measureValue.IsFault = true;

                // Only "0" clears RangeChangingState. Every other text, including empty, marks a
                // range change in progress.
                if (values[5] == "0")
                    measureValue.RangeChangingState = false;
                else
                    measureValue.RangeChangingState = true;
            }
            else
            {
                // Long layout: pressure, electrical value, electrical unit, target, stable flag,
                // mode, fault code, range-changing flag. The last five follow the short-form
                // rules, two positions later.
                double r = double.NaN;
                if (!DataConverter.ICStringToDouble(values[0], out r))
                    return PressureControllerMeasureValue.Empty;
                measureValue.CurrentPressure = new Pressure(r, "kPa");
                // When the unit field is "SW", field 1 is a comma-separated list that must have at
                // least five items, and only the first is kept, so "x1,x2,x3,x4,x5" gives "x1".
                if (values[2] == "SW")
                {
                    string[] elevalue = values[1].Split(',');
                    if (elevalue.Length < 5)
                        return PressureControllerMeasureValue.Empty;
                    measureValue.CurrentElectricalValue = elevalue[0];
                }
                else
                {
                    measureValue.CurrentElectricalValue = values[1];
                }
                measureValue.CurrentElectricalUnit = values[2];
                double v = double.NaN;
                if (!DataConverter.ICStringToDouble(values[3], out v))
                    return PressureControllerMeasureValue.Empty;
                measureValue.TargetPressure = new Pressure(v, unit);

                if (values[4] == "0")
                    measureValue.StableState = false;
                else if (values[4] == "1")
                    measureValue.StableState = true;
                else
                    return PressureControllerMeasureValue.Empty;

                if (values[5] == "0")
                    measureValue.ControlMode = PressureControlMode.Standby_Measure;
                else if (values[5] == "1")
                    measureValue.ControlMode = PressureControlMode.Vent;
                else if (values[5] == "2")
                    measureValue.ControlMode = PressureControlMode.Control;
                else
                    measureValue.ControlMode = (PressureControlMode)(-1);

                int result = -1;
                if (int.TryParse(values[6], out result) && result > 0)
                    measureValue.IsFault = true;

                if (values[7] == "0")
                    measureValue.RangeChangingState = false;
                else
                    measureValue.RangeChangingState = true;
            }
            return measureValue;
        }

        /// <summary>
        /// Decodes ":R:CPFORMSTAT": "0" is A, "1" is G, and anything else is None, which is also
        /// the test-mode answer.
        /// </summary>
        public PressureSensorType GetPressureType()
        {
            if (GlobalParam.TestStatus)
                return PressureSensorType.None;
            CmdInfo cmd = new CmdInfo(this.Address, ":R:CPFORMSTAT", 400, 2, ":CPFORMSTAT:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
            if (rtkey.Equals("0"))
            {
                return PressureSensorType.A;
            }
            else if (rtkey.Equals("1"))
            {
                return PressureSensorType.G;
            }
            else
            {
                return PressureSensorType.None;
            }
        }

        /// <summary>
        /// Returns the second resolved field of ":R:OIPMUNIT", or empty when there are fewer than
        /// two. Test mode answers "KPA". GetPressureControllerLiveData treats an empty result as
        /// failure.
        /// </summary>
        public string GetPressureControllerUnit()
        {
            if (GlobalParam.TestStatus)
                return "KPA";

            CmdInfo cmd = new CmdInfo(this.Address, ":R:OIPMUNIT", 400, 2, ":OIPMUNIT:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 2);
            string[] values = rtkey.Split(':');
            if (values.Length < 2)
                return string.Empty;
            return values[1];
        }

        /// <summary>
        /// Chooses controller ranges that cover the UUT range in three tries: after
        /// ChangeRange(false), after ChangeRange(true), then the set-point range as a whole. Each
        /// single range is read back from ":R:OSETPRANGE" after the switch, so the check uses the
        /// range actually active. Containment is inclusive at both ends.
        /// </summary>
        public bool InitializeDevice(DeviceInitializationArgument argument)
        {
            if (GlobalParam.TestStatus)
                return true;

            // Cleared up front so double-range mode from an earlier initialisation does not remain
            // when this call ends early with false.
            _isDoublePressureRange = false;
            PressureRange uutRange = argument.UUTPressureRange;

            // Any type other than G, including None, is set up as A.
            if (argument.PressureType == PressureSensorType.G)
            {
                if (!this.SetPressureType(PressureSensorType.G))
                    return false;
            }
            else
            {
                if (!this.SetPressureType(PressureSensorType.A))
                    return false;
            }
            if (!ChangeRange(false))
                return false;
            CmdInfo cmd = new CmdInfo(this.Address, ":R:OSETPRANGE", 400, 3, ":OSETPRANGE:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 3);
            string[] values = rtkey.Split(':');
            if (values.Length < 3)
                return false;
            double low = double.NaN;
            if (!DataConverter.ICStringToDouble(values[0], out low))
                return false;
            double upper = double.NaN;
            if (!DataConverter.ICStringToDouble(values[1], out upper))
                return false;
            PressureRange range = new PressureRange(low, upper, values[2]);
            // With an active range of 0–1 and a UUT range of 0–0.5, both tests pass and the
            // controller stays as it is. A NaN limit in the UUT range makes these comparisons
            // false, so it never fits.
            if ((uutRange.Down > range.Down || uutRange.Down == range.Down) &&
                (uutRange.Up < range.Up || uutRange.Up == range.Up))
            {
                return true;
            }
            else
            {
                // A UUT range of 0–8 does not fit 0–1, so the other range is tried. If that reads
                // 0–10, the method returns true there.
                if (!ChangeRange(true))
                    return false;
                cmd = new CmdInfo(this.Address, ":R:OSETPRANGE", 400, 3, ":OSETPRANGE:");
                rtkey = this.SendCMD(cmd);
                rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 3);
                values = rtkey.Split(':');
                if (values.Length < 3)
                    return false;
                low = double.NaN;
                if (!DataConverter.ICStringToDouble(values[0], out low))
                    return false;
                upper = double.NaN;
                if (!DataConverter.ICStringToDouble(values[1], out upper))
                    return false;
                PressureRange range2 = new PressureRange(low, upper, values[2]);

                if ((uutRange.Down > range2.Down || uutRange.Down == range2.Down) &&
                    (uutRange.Up < range2.Up || uutRange.Up == range2.Up))
                {
                    return true;
                }
                else
                {
                    // As a last resort, a UUT range such as −0.05–10 that fits a set-point range
                    // of −0.1–10 enables double-range mode. The controller is left as
                    // ChangeRange(true) set it, and SetTargetPressure switches for each target.
                    // SetPointRange may come from the cache rather than a fresh read.
                    if ((uutRange.Down > this.SetPointRange.Down || uutRange.Down == this.SetPointRange.Down) &&
                        (uutRange.Up < this.SetPointRange.Up || uutRange.Up == this.SetPointRange.Up))
                    {
                        _isDoublePressureRange = true;
                        return true;
                    }
                    else
                        return false;
                }
            }
        }

        /// <summary>
        /// Writes "0" for isHRange true and "1" for false, then polls ":R:OALLCTRLDATA" until the
        /// range-changing flag reads "0". A write reply without "OK" returns false at once.
        /// </summary>
        private bool ChangeRange(bool isHRange)
        {
            CmdInfo cmd = new CmdInfo(this.Address, string.Format(":W:CSWITCHRANGE:{0}", isHRange ? "0" : "1"), 400, 2, ":CSWITCHRANGE:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);
            if (rtkey.ToUpper().Contains("OK"))
            {
                int timeoutCount = 0;
                while (true)
                {
                    cmd = new CmdInfo(this.Address, ":R:OALLCTRLDATA", 400, 2, ":OALLCTRLDATA:");
                    string value = this.SendCMD(cmd);
                    // As in GetPressureControllerLiveData, the long form carries the flag in field
                    // 7 and the short form in field 5.
                    int flagIndex = value.Split(':').Length > 9 ? 7 : 5;
                    // Eight fields are requested. A reply that resolves to fewer than eight ends
                    // the wait with false.
                    value = this.ResolveMessage(value, cmd.JudgeValue, 0, 8);
                    string[] values = value.Split(':');
                    if (values.Length < 8)
                        return false;
                    // The flag is the one GetPressureControllerLiveData reads as
                    // RangeChangingState. "0" means the switch has finished, so the method returns
                    // only once the controller reports it is settled.
                    if (values[flagIndex] == "0")
                        return true;
                    // Allows up to 20 sleeps of 500 ms before giving up with false: about ten
                    // seconds and at most 21 reads. The first read happens without delay.
                    if (timeoutCount++ < 20)
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        #endregion

        #region EPM
        /// <summary>
        /// Reads the outside module's pressure as value and unit, with the same parsing, NaN
        /// fallback and random test value as ReadInnerModulePressValue.
        /// </summary>
        public Pressure ReadOutsideModulePressureValue()
        {
            if (GlobalParam.TestStatus)
            {
                Random random = new Random(DateTime.Now.Millisecond);
                Pressure p = new Pressure(random.NextDouble(), "MPa");
                return p;
            }

            CmdInfo cmd = new CmdInfo(this.Address, ":R:EPMVALUE", 400, 3, ":EPMVALUE:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 2);
            string[] values = rtkey.Split(':');
            if (values.Length < 2)
                return new Pressure(double.NaN, string.Empty);
            double result = double.NaN;
            DataConverter.ICStringToDouble(values[0], out result);
            return new Pressure(result, values[1]);
        }

        /// <summary>
        /// Uses the same unit table and HPA hardware check as SetInnerModuelPressureUnit, written
        /// with ":W:OEPMUNIT" for the outside module.
        /// </summary>
        public bool SetOutsideModulePressureUnit(string unit)
        {
            if (GlobalParam.TestStatus)
                return true;

            int index = -1;
            if (unit.ToUpper() == "HPA")
            {
                CmdInfo cmd = new CmdInfo(this.Address, ":R:OHARDVER", 400, 2, ":OHARDVER:");
                string rtkey = this.SendCMD(cmd);
                rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 1);

                if (rtkey.Contains("APC-LLP"))
                    index = 13;
                else
                    index = 11;
            }
            else
            {
                switch (unit.ToUpper())
                {
                    case "PA":
                        index = 0;
                        break;
                    case "KPA":
                        index = 1;
                        break;
                    case "MPA":
                        index = 2;
                        break;
                    case "PSI":
                        index = 3;
                        break;
                    case "BAR":
                        index = 4;
                        break;
                    case "MBAR":
                        index = 5;
                        break;
                    case "INHG":
                        index = 6;
                        break;
                    case "HG":
                        index = 7;
                        break;
                    case "INH2O":
                        index = 8;
                        break;
                    case "H2O":
                        index = 9;
                        break;
                    case "KGF":
                        index = 10;
                        break;
                }

            }
            if (index == -1)
                return false;

            CmdInfo unitCmd = new CmdInfo(this.Address, string.Format(":W:OEPMUNIT:{0}", index.ToString()), 400, 2, ":OEPMUNIT:");
            string unitKey = this.SendCMD(unitCmd);
            unitKey = this.ResolveMessage(unitKey, unitCmd.JudgeValue, 0, 1);
            return unitKey.Contains("OK");
        }

        /// <summary>
        /// Inner is always listed. Outside is added only when the first resolved field of
        /// ":R:OEPMENABLED" is "1". There is no TestStatus shortcut here, so it always queries the
        /// device.
        /// </summary>
        public List<ModuleType> GetAllModuleOnline()
        {
            List<ModuleType> moduleTypeList = new List<ModuleType>();
            moduleTypeList.Add(ModuleType.Inner);
            CmdInfo cmd = new CmdInfo(this.Address, ":R:OEPMENABLED", 400, 3, ":OEPMENABLED:");
            string rtkey = this.SendCMD(cmd);
            rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 2);
            string[] values = rtkey.Split(':');
            if (values[0].Equals("1"))
            {
                moduleTypeList.Add(ModuleType.Outside);
            }
            return moduleTypeList;
        }

        /// <summary>
        /// For Outside, returns the range as "(low_upper)unit" followed by the ":R:OCODE" reply;
        /// limits 0 and 100 with unit kPa give "(0_100)kPa". Any other module type, or a range
        /// reply with fewer than three fields, gives an empty list.
        /// </summary>
        public List<string> GetOutsideSeletedTypeModuleOnlineInfo(ModuleType type)
        {
            if (type == ModuleType.Outside)
            {
                List<string> valuesList = new List<string>();
                CmdInfo cmd = new CmdInfo(this.Address, ":R:ORANE", 400, 3, ":ORANE:");
                string rtkey = this.SendCMD(cmd);
                rtkey = this.ResolveMessage(rtkey, cmd.JudgeValue, 0, 3);
                string[] values = rtkey.Split(':');
                if (values.Length < 3)
                    return valuesList;
                double low = double.NaN;
                DataConverter.ICStringToDouble(values[0], out low);
                double upper = double.NaN;
                DataConverter.ICStringToDouble(values[1], out upper);
                // low and upper are formatted with double.ToString() in the current culture rather
                // than the IC converters, so the decimal separator follows the machine's settings.
                string value = "(" +
                    low.ToString() + "_" +
                    upper.ToString() + ")" +
                    values[2];
                valuesList.Add(value);
                // This query goes to the fixed address 131, the same one FW_EPM uses, not to
                // this.Address.
                CmdInfo quaryCmd = new CmdInfo(131, ":R:OCODE", 400, 3, ":OCODE:");
                string quaryString = this.SendCMD(quaryCmd);
                quaryString = this.ResolveMessage(quaryString, quaryCmd.JudgeValue, 0, 1);
                valuesList.Add(quaryString);
                return valuesList;
            }
            else
            {
                return new List<string>();
            }
        }
        #endregion
    }
}
