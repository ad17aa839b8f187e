/*
 * Drives a pressure calibrator through MachineBase. Each reader builds a CmdInfo, sends it, passes
 * the reply through ResolveMessage and splits the result on colons. Under GlobalParam.TestStatus
 * every public reader and setter returns fixed or random values without contacting the device.
 * SetMeasureType stores the requested electrical unit, and GetMeasureData later converts current
 * or voltage readings into that unit, so SetMeasureType should come first. The file also declares
 * the exception types, and SetMeasureType throws one of them.
 */
using System;
using TalneRo.Base;
using TalneRo.BizModel;

namespace TalneRo.Machine.Base
{
    public class DigitalPressureCalibrator : MachineBase, ITransmitterReference, IReference
    {
        public new void Close()
        {
            base.Close();
        }

        #region Private Members

        /// <summary>
        /// Until SetMeasureType stores a unit, this is the enum's zero value. GetMeasureData then
        /// converts readings toward that value's name.
        /// </summary>
        private MeasureTypeUnit _currentMeasureTypeUnit = default(MeasureTypeUnit);
        #endregion Private Members

        public DigitalPressureCalibrator()
            : base("DigitalPressureCalibrator")
        {
            // Every reference class points at the same IO settings file.
            SetIOSetFilePath(GlobalParam.AppDataRoamingPath + ".\\IOSet\\reference.IO");
        }

        #region IReference 成员

        public string ReadDeviceType()
        {
            if (GlobalParam.TestStatus) return "ConST273";
            CmdInfo cmd = new CmdInfo(Address, ":R:OTYPE:", 400, 2, ":OTYPE:");
            string returnMsg = this.SendCMD(cmd);
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue);
            // Only a reply containing 273 is mapped through MachineConfig.GetDeviceType. Any other
            // answer yields an empty string.
            if (returnMsg.IndexOf("273") > -1) return MachineConfig.GetDeviceType(Name, returnMsg);
            return String.Empty;
        }

        public string ReadDeviceID()
        {
            if (GlobalParam.TestStatus) return "232101";
            CmdInfo cmd = new CmdInfo(Address, ":R:OCODE:", 400, 2, ":OCODE:");
            string returnMsg = this.SendCMD(cmd);
            return ResolveMessage(returnMsg, cmd.JudgeValue);
        }

        public DateTime ReadProductionDate()
        {
            if (GlobalParam.TestStatus) return new DateTime(2013, 01, 12);
            CmdInfo cmd = new CmdInfo(Address, ":R:OPRDA:", 400, 2, ":OPRDA:");
            string returnMsg = this.SendCMD(cmd);
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue);
            DateTime value = DateTime.MinValue;
            // If the reply cannot be parsed, the result is DateTime.MinValue.
            DateTime.TryParse(returnMsg, out value);
            return value;
        }

        public string ReadVersion()
        {
            if (GlobalParam.TestStatus) return "2.1";
            CmdInfo cmd = new CmdInfo(Address, ":R:OVER", 400, 2, ":OVER:");
            string returnMsg = this.SendCMD(cmd);
            return ResolveMessage(returnMsg, cmd.JudgeValue);
        }

        #endregion IReference 成员

        #region IReference Members

        public Pressure ReadPressValue()
        {
            if (GlobalParam.TestStatus)
            {
                Random random = new Random(DateTime.Now.Millisecond);
                Pressure validate = new Pressure(random.NextDouble(), "MPa");
                return validate;
            }
            var cmd = new CmdInfo(Address, ":R:MRMD:", 400, 3, ":MRMD:");
            var returnMsg = this.SendCMD(cmd);
            // The resolved reply is expected as value:unit. For example, 1.25:MPa gives 1.25 MPa.
            // Fewer than two fields give NaN with an empty unit, and the converter's success flag
            // is ignored.
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue, 0, 2);
            var values = returnMsg.Split(':');
            if (values.Length < 2) return new Pressure(Double.NaN, "");
            double value = Double.NaN;
            DataConverter.ICStringToDouble(values[0], out value);
            return new Pressure(value, values[1]);
        }

        public PressureRange ReadRange()
        {
            if (GlobalParam.TestStatus) return new PressureRange(0, 6, "MPa");
            var cmd = new CmdInfo(Address, ":R:ORAN:", 400, 3, ":ORAN:");
            var returnMsg = this.SendCMD(cmd);
            // Expects lower:upper:unit. For example, 0:6:MPa gives a range from 0 to 6 MPa. Fewer
            // than three fields give a NaN range with an empty unit.
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue, 0, 3);
            var values = returnMsg.Split(':');
            if (values.Length < 3) return new PressureRange(Double.NaN, Double.NaN, "");
            double lowerRange = Double.NaN, uppperRange = Double.NaN;
            DataConverter.ICStringToDouble(values[0], out lowerRange);
            DataConverter.ICStringToDouble(values[1], out uppperRange);
            return new PressureRange(lowerRange, uppperRange, values[2]);
        }

        public bool SetPressureUnit(string unit)
        {
            if (GlobalParam.TestStatus) return true;

            // The unit is upper-cased into the command, and a null unit throws. Success means the
            // resolved reply contains OK.
            var cmd = new CmdInfo(Address, $":W:OUNIT:{unit.ToUpper()}:", 400, 2, ":OUNIT:");
            string returnMsg = this.SendCMD(cmd);
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue);
            return returnMsg.Contains("OK");
        }

        #endregion IReference Members

        #region ITransmitterReference Members

        private void SetBeep(bool open)
        {
            // Does nothing in test status or while the device is offline, and the reply is not
            // checked.
            if (TalneRo.Base.GlobalParam.TestStatus) return;
            if (!Online) return;
            var cmd = new CmdInfo(Address, $":W:OBEEP:{(open ? "1" : "0")}:", 200, 1, "OK");
            this.SendCMD(cmd);
        }

        public bool SetMeasureType(MeasureType measureType, MeasureTypeUnit unit)
        {
            if (TalneRo.Base.GlobalParam.TestStatus) return true;
            // The unit is stored before the support check, so it stays recorded even when the
            // method then throws. In test status nothing is stored.
            _currentMeasureTypeUnit = unit;
            if (measureType == MeasureType.S)
            {
                SetBeep(true);
                CmdInfo cmd = new CmdInfo(Address, ":W:MCONE:S:", 300, 2, ":F:");
                // Success is judged on the raw reply containing OK, without ResolveMessage.
                return this.SendCMD(cmd).IndexOf("OK") >= 0;
            }
            else if (measureType == MeasureType.I)
            {
                CmdInfo cmd = null;
                if (unit == MeasureTypeUnit.A || unit == MeasureTypeUnit.mA)
                    cmd = new CmdInfo(Address, ":W:MCONE:I", 300, 2, ":F:");
                else throw new MachineArgumentInvalidatedException($"{Name} reference don't support {measureType} signal measurement.");
                return this.SendCMD(cmd).IndexOf("OK") >= 0;
            }
            else if (measureType == MeasureType.V)
            {
                CmdInfo cmd = null;
                if (unit == MeasureTypeUnit.V || unit == MeasureTypeUnit.mV)
                    cmd = new CmdInfo(Address, ":W:MCONE:V", 300, 2, ":F:");
                else throw new MachineArgumentInvalidatedException($"{Name} reference don't support {measureType} signal measurement.");
                return this.SendCMD(cmd).IndexOf("OK") >= 0;
            }
            else
            {
                throw new MachineArgumentInvalidatedException($"{Name} reference don't support {measureType} signal measurement.");
            }
        }

        public MeasureData GetMeasureData()
        {
            if (TalneRo.Base.GlobalParam.TestStatus)
            {
                System.Random tem = new Random(DateTime.Now.Millisecond);
                double temp = (4 + tem.NextDouble() * 16.0);
                var measureResult = new MeasureData();
                measureResult.P_Value = tem.NextDouble().ToString();
                measureResult.P_Unit = "kPa";
                measureResult.I_Value = temp.ToString();
                measureResult.I_Unit = "mA";
                if (DateTime.Now.Second % 6 < 3)
                {
                    measureResult.S_Value = "ON";
                }
                else
                {
                    measureResult.S_Value = "OFF";
                }
                return measureResult;
            }

            // Two queries are sent in sequence. The first reply supplies the pressure, and the
            // second supplies the current, voltage or switch value.
            var readMODE = new CmdInfo(Address, ":R:MRMD:", 300, 1, ":MRMD:");
            var readDATA = new CmdInfo(Address, ":R:MVAL:", 300, 1, ":MVAL:");
            string returnMODE = SendCMD(readMODE);
            string returnDATA = SendCMD(readDATA);

            // The result is empty only when both replies are empty. If just one is empty, parsing
            // goes ahead with it.
            if (string.IsNullOrEmpty(returnMODE) && string.IsNullOrEmpty(returnDATA))
            {
                return MeasureData.empty;
            }

            MeasureData result;
            // Spaces, NUL, CR and LF are stripped so that the colon split yields clean fields. The
            // value sits at index 3 and the unit at index 4, so a reply needs at least five fields
            // to be used.
            var readMode = returnMODE.Replace(" ", "").Replace("\0", "").Replace("\n","").Replace("\r","");
            var readData = returnDATA.Replace(" ", "").Replace("\0", "").Replace("\n","").Replace("\r","");
            var MODEs = readMode.Split(':');
            var DATAs = readData.Split(':');
            if (MODEs.Length < 5 && DATAs.Length < 5)
            {
                return MeasureData.empty;
            }
            result = new MeasureData();
            // Pressure value and unit are copied as text, without unit conversion.
            if (MODEs.Length > 4) //压力值
            {
                result.P_Value = MODEs[3];
                result.P_Unit = MODEs[4];
            }

            if (DATAs.Length > 4)
            {
                // Units are matched in this order: MA case-insensitively, then V and SW
                // case-sensitively. A plain A unit matches none of them, and no signal value is
                // set. For example, fields 12.5 and mA with a stored unit of mA give I_Value 12.5
                // and I_Unit mA.
                if (DATAs[4].ToUpper().IndexOf("MA") >= 0)
                {
                    string value = null;
                    // If the conversion fails, for example when the stored unit is V, I_Value
                    // stays unset but the pressure part is still returned.
                    if (ConvertA_mA(DATAs[3], DATAs[4], _currentMeasureTypeUnit.ToString(), out value))
                    {
                        result.I_Value = value;
                        result.I_Unit = _currentMeasureTypeUnit.ToString();
                    }
                }
                else if (DATAs[4].IndexOf("V") >= 0)
                {
                    string value = null;
                    if (ConvertV_mV(DATAs[3], DATAs[4], _currentMeasureTypeUnit.ToString(), out value))
                    {
                        result.V_Value = value;
                        result.V_Unit = _currentMeasureTypeUnit.ToString();
                    }
                }
                else if (DATAs[4].IndexOf("SW") >= 0)
                {
                    result.S_Value = DATAs[3];
                    result.S_Unit = DATAs[4];
                }
            }

            return result;
        }



        /// <summary>
        /// Converts voltage text between V and mV with decimal arithmetic. Units are compared
        /// case-insensitively, and equal units return the original text unchanged. For example, 1.5
        /// from V to mV gives 1500, and 250 from mV to V gives 0.25. It returns false for
        /// unparsable values, empty units or any other unit pair.
        /// </summary>
        private bool ConvertV_mV(string value, string currentUnit, string targetUnit, out string result)
        {
            result = null;
            decimal v = 0;
            if (!DataConverter.ICStringToDecimal(value, out v)) return false;
            if (string.IsNullOrEmpty(currentUnit) || string.IsNullOrEmpty(targetUnit)) return false;
            if (currentUnit.ToUpper() == targetUnit.ToUpper())
            {
                result = value;
                return true;
            }
            else if (currentUnit.ToUpper() == MeasureTypeUnit.V.ToString().ToUpper() && targetUnit.ToUpper() == MeasureTypeUnit.mV.ToString().ToUpper())
            {
                result = DataConverter.DecimalToICString(v * 1000);
                return true;
            }
            else if (currentUnit.ToUpper() == MeasureTypeUnit.mV.ToString().ToUpper() && targetUnit.ToUpper() == MeasureTypeUnit.V.ToString().ToUpper())
            {
                result = DataConverter.DecimalToICString(v * (decimal)0.001);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts current text between A and mA in the same way. For example, 12.5 from mA to A
        /// gives 0.0125, and 0.02 from A to mA gives 20. It returns false for unparsable values,
        /// empty units or unknown pairs.
        /// </summary>
        private bool ConvertA_mA(string value, string currentUnit, string targetUnit, out string result)
        {
            result = null;
            decimal v = 0;
            if (!DataConverter.ICStringToDecimal(value, out v)) return false;
            if (string.IsNullOrEmpty(currentUnit) || string.IsNullOrEmpty(targetUnit)) return false;

            if (currentUnit.ToUpper() == targetUnit.ToUpper())
            {
                result = value;
                return true;
            }
            else if (currentUnit.ToUpper() == MeasureTypeUnit.A.ToString().ToUpper() && targetUnit.ToUpper() == MeasureTypeUnit.mA.ToString().ToUpper())
            {
                result = DataConverter.DecimalToICString(v * 1000);
                return true;
            }
            else if (currentUnit.ToUpper() == MeasureTypeUnit.mA.ToString().ToUpper() && targetUnit.ToUpper() == MeasureTypeUnit.A.ToString().ToUpper())
            {
                result = DataConverter.DecimalToICString(v * (decimal)0.001);
                return true;
            }
            return false;
        }

        #endregion
    }

    public class UserException : Exception
    {
        public UserException(): base()
        {
        }
    }

    public class MachineException : Exception
    {
        public MachineException(String message)
            : base(message)
        {
        }
    }

    public class ReferenceException : Exception
    {
        public ReferenceException()
            : base()
        {

        }
    }

    /// <summary>
    /// Thrown by SetMeasureType for unsupported measure types or units. Because it derives from
    /// MachineException, callers catching MachineException also catch it.
    /// </summary>
    public class MachineArgumentInvalidatedException : MachineException
    {
        public MachineArgumentInvalidatedException(string message)
            : base(message)
        {
        }
    }
}
