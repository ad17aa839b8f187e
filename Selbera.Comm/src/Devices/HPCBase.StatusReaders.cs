using System;
using System.Collections.Generic;
using System.Windows;
using Selbera.Comm.Common;
using Selbera.Comm.Data.Common;
using Selbera.Comm.Data.HPC;
using Selbera.Comm.Devices.Interface;
using Selbera.Domain.DataProcessing;
using Selbera.Domain.Electricity;

namespace Selbera.Comm.Devices
{
    public partial class HPCBase : SCPIBaseDevice, IResettable, IVersionStringReadable, ISerialNumberModifiable, IDevTypeModifiable, IKeyboardLockable,
        ISystemDateTimeModifiable, IBuzzerSettable, IPressureControllerDataReadable_AllData, ISupplyPressureMeasurementReadable,
        IVacuumPressureMeasurementReadable, IAtmosReadable, IPressureControlRangeModifiable, IPressureSetValueModifiable, IPressureControlModeModifiable,
        IMeasureValueReadable_Switch, IPressureStableStateReadable, IVentPressureModifiable, IMeasureItemChangable_mA, IMeasureItemChangable_V,
        IMeasureItemChangable_Switch, IMeasureValueReadable, I24VStateChangable
    {
        #region 获取圧力の現状

        #region Read端 共通

        #region AttributeConverter

        /// <summary>
        /// Maps the first reply string to a supply mode. returnValue must hold at least one
        /// non-null element, or the indexing or Equals call throws instead of returning false.
        /// </summary>
        private static bool ConvertPowerSupplyMode(string[] returnValue, out PowerSupplyMode result)
        {
            // The match is exact and ordinal, so "0" is DC and "1" is AC. A reply with spaces or a
            // line ending left on it, such as " 0", falls through to None and reports not valid.
            if (returnValue[0].Equals("0"))
            {
                result = PowerSupplyMode.DC;
                return true;
            }
            else if (returnValue[0].Equals("1"))
            {
                result = PowerSupplyMode.AC;
                return true;
            }
            else
            {
                result = PowerSupplyMode.None;
                return false;
            }
        }

        #endregion

        #region IPressureControllerDataReadable_AllData接口

        private static bool ConvertValueAndUnitData(string[] returnValue, out ValueAndUnit result)
        {
            // The reply carries value and unit in one string separated by '|', e.g. "12.5|kPa"
            // gives 12.5 with unit "kPa". Anything after the second segment is ignored. A reply
            // with no '|' reports not valid.
            string[] temp = returnValue[0].Split('|');
            if (temp.Length > 1)
            {
                double value = double.NaN;
                if (iAnalyzer.ICStringToDouble(temp[0], out value))
                {
                    result = new ValueAndUnit(value, temp[1]);
                    return true;
                }
            }
            // Every failure path hands back ValueAndUnit.Empty, so callers should check the return
            // flag rather than the value.
            result = ValueAndUnit.Empty;
            return false;
        }

        #endregion

        #region AttributeConverter

        /// <summary>
        /// Reads field 0 of the comma-separated measurement record as a double. The siblings
        /// numbered 1 to 9 read fields 1 to 9 of the same record under the same 11-field rule.
        /// </summary>
        private static bool ConvertMeasureCurrent(string[] returnValue, out double result)
        {
            double value = double.NaN;
            string[] temp = returnValue[0].Split(',');
            // The reply must split into at least 11 comma fields, even though only field 0 is read
            // here. A shorter reply reports not valid with NaN, so a reading is only taken from a
            // complete record.
            if (temp.Length > 10)
            {
                if (DataConverter.ICStringToDouble(temp[0], out value))
                {
                    result = value;
                    return true;
                }
            }
            // On failure the result is NaN, either from the initial value or from whatever the
            // parser left. Callers must test the return flag, because NaN compares unequal to
            // everything, itself included.
            result = value;
            return false;
        }

        private static bool ConvertMeasureCurrent1(string[] returnValue, out double result)
        {
            double value = double.NaN;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 10)
            {
                if (DataConverter.ICStringToDouble(temp[1], out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        private static bool ConvertMeasureCurrent2(string[] returnValue, out double result)
        {
            double value = double.NaN;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 10)
            {
                if (DataConverter.ICStringToDouble(temp[2], out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        private static bool ConvertMeasureCurrent3(string[] returnValue, out double result)
        {
            double value = double.NaN;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 10)
            {
                if (DataConverter.ICStringToDouble(temp[3], out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        private static bool ConvertMeasureCurrent4(string[] returnValue, out double result)
        {
            double value = double.NaN;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 10)
            {
                if (DataConverter.ICStringToDouble(temp[4], out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        private static bool ConvertMeasureCurrent5(string[] returnValue, out double result)
        {
            double value = double.NaN;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 10)
            {
                if (DataConverter.ICStringToDouble(temp[5], out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        private static bool ConvertMeasureCurrent6(string[] returnValue, out double result)
        {
            double value = double.NaN;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 10)
            {
                if (DataConverter.ICStringToDouble(temp[6], out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        private static bool ConvertMeasureCurrent7(string[] returnValue, out double result)
        {
            double value = double.NaN;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 10)
            {
                if (DataConverter.ICStringToDouble(temp[7], out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        private static bool ConvertMeasureCurrent8(string[] returnValue, out double result)
        {
            double value = double.NaN;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 10)
            {
                if (DataConverter.ICStringToDouble(temp[8], out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        private static bool ConvertMeasureCurrent9(string[] returnValue, out double result)
        {
            double value = double.NaN;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 10)
            {
                if (DataConverter.ICStringToDouble(temp[9], out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        /// <summary>
        /// The last field of the same 11-field record is read as an integer, not a double. On any
        /// failure the result is int.MinValue.
        /// </summary>
        private static bool ConvertMeasureCurrent10(string[] returnValue, out int result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 10)
            {
                // int.TryParse uses the current culture and accepts only integer text. A field
                // such as "3.0" is rejected and reports not valid.
                if (int.TryParse(temp[10], out value))
                {
                    result = value;
                    return true;
                }
                else
                {
                    result = value;
                    return false;
                }
            }
            result = value;
            return false;
        }

        #endregion

        #region IVacuumPressureMeasurementReadable接口

        /// <summary>
        /// Only checks that the reply has more than 5 comma fields, which means at least 6. The
        /// whole returnValue array, not the split fields, is then passed to AnalyseSourceState.
        /// </summary>
        private static bool ConvertGetSourceState(string[] returnValue, out GetSourceState result)
        {
            var temp = new GetSourceState();
            string[] strs = returnValue[0].Split(',');
            if (strs.Length > 5)
            {
                temp.AnalyseSourceState(returnValue);
                result = temp;
                return true;
            }
            // On a short reply the result is still a freshly constructed object rather than null,
            // so callers must rely on the return flag.
            result = temp;
            return false;
        }

        /// <summary>
        /// Reads field 1 of a reply that has at least 6 comma fields. 0 maps to Normal and 1 maps
        /// to Abnormal. The siblings numbered 2 to 5 read fields 2 to 5 the same way, and field 0
        /// is not read by this group.
        /// </summary>
        private static bool ConvertPressure24VStateChangable1(string[] returnValue, out PowerState result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 5)
            {
                if (int.TryParse(temp[1], out value))
                {
                    if (value == 0)
                    {
                        result = PowerState.Normal;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = PowerState.Abnormal;
                        return true;
                    }
                    // A number that parses but is neither 0 nor 1, e.g. "2", yields UnKnown and
                    // reports not valid.
                    result = PowerState.UnKnown;
                    return false;
                }
            }
            result = PowerState.UnKnown;
            return false;
        }

        private static bool ConvertPressure24VStateChangable2(string[] returnValue, out PowerState result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 5)
            {
                if (int.TryParse(temp[2], out value))
                {
                    if (value == 0)
                    {
                        result = PowerState.Normal;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = PowerState.Abnormal;
                        return true;
                    }
                    result = PowerState.UnKnown;
                    return false;
                }
            }
            result = PowerState.UnKnown;
            return false;
        }

        private static bool ConvertPressure24VStateChangable3(string[] returnValue, out PowerState result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 5)
            {
                if (int.TryParse(temp[3], out value))
                {
                    if (value == 0)
                    {
                        result = PowerState.Normal;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = PowerState.Abnormal;
                        return true;
                    }
                    result = PowerState.UnKnown;
                    return false;
                }
            }
            result = PowerState.UnKnown;
            return false;
        }

        private static bool ConvertPressure24VStateChangable4(string[] returnValue, out PowerState result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 5)
            {
                if (int.TryParse(temp[4], out value))
                {
                    if (value == 0)
                    {
                        result = PowerState.Normal;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = PowerState.Abnormal;
                        return true;
                    }
                    result = PowerState.UnKnown;
                    return false;
                }
            }
            result = PowerState.UnKnown;
            return false;
        }

        private static bool ConvertPressure24VStateChangable5(string[] returnValue, out PowerState result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 5)
            {
                if (int.TryParse(temp[5], out value))
                {
                    if (value == 0)
                    {
                        result = PowerState.Normal;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = PowerState.Abnormal;
                        return true;
                    }
                    result = PowerState.UnKnown;
                    return false;
                }
            }
            result = PowerState.UnKnown;
            return false;
        }

        /// <summary>
        /// The whole first reply string is parsed as one voltage in volts, with no splitting on
        /// commas.
        /// </summary>
        private static bool ConvertVoltage(string[] returnValue, out Voltage result)
        {
            Voltage value = Voltage.Empty;
            string temp = returnValue[0];
            // An empty reply reports not valid with Voltage.Empty, without being passed to the
            // parser.
            if (temp.Length > 0)
            {
                if (Voltage.TryParse(temp, VoltageUnit.V, out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        /// <summary>
        /// Self-check results come as at least 12 comma fields. Converter n reads field n-1, so
        /// this one reads field 0 and the twelfth reads field 11. In these, 0 is OK and 1 is Fault.
        /// </summary>
        private static bool ConvertSystemCheckResult1(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            // All twelve converters require more than 11 fields, so a truncated reply fails every
            // item, not only the missing ones.
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[0], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        private static bool ConvertSystemCheckResult2(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[1], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        private static bool ConvertSystemCheckResult3(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[2], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        private static bool ConvertSystemCheckResult4(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[3], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        private static bool ConvertSystemCheckResult5(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[4], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        private static bool ConvertSystemCheckResult6(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[5], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        private static bool ConvertSystemCheckResult7(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[6], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        private static bool ConvertSystemCheckResult8(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[7], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        private static bool ConvertSystemCheckResult9(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[8], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        private static bool ConvertSystemCheckResult10(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[9], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        private static bool ConvertSystemCheckResult11(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[10], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        private static bool ConvertSystemCheckResult12(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 11)
            {
                if (int.TryParse(temp[11], out value))
                {
                    if (value == 0)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        /// <summary>
        /// Unlike the twelve above, this reads the whole reply as a single integer, and the meaning
        /// is reversed: 1 is OK and 0 is Fault.
        /// </summary>
        private static bool ConvertSystemCheckResult13(string[] returnValue, out CheckStata result)
        {
            int value = int.MinValue;
            string temp = returnValue[0];
            if (temp.Length > 0)
            {
                if (int.TryParse(temp, out value))
                {
                    if (value == 1)
                    {
                        result = CheckStata.OK;
                        return true;
                    }
                    else if (value == 0)
                    {
                        result = CheckStata.Fault;
                        return true;
                    }
                    result = CheckStata.UnKnown;
                    return false;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        #endregion

        #region AttributeConverter

        /// <summary>
        /// The valve states read fields 0 to 2 of a reply with at least 6 comma fields. Here 0 maps
        /// to Abnormal and 1 maps to Normal, which is the reverse of the 24V converters.
        /// </summary>
        private static bool ConvertPressureValveState1(string[] returnValue, out PowerState result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 5)
            {
                if (int.TryParse(temp[0], out value))
                {
                    if (value == 0)
                    {
                        result = PowerState.Abnormal;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = PowerState.Normal;
                        return true;
                    }
                    result = PowerState.UnKnown;
                    return false;
                }
            }
            result = PowerState.UnKnown;
            return false;
        }

        private static bool ConvertPressureValveState2(string[] returnValue, out PowerState result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 5)
            {
                if (int.TryParse(temp[1], out value))
                {
                    if (value == 0)
                    {
                        result = PowerState.Abnormal;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = PowerState.Normal;
                        return true;
                    }
                    result = PowerState.UnKnown;
                    return false;
                }
            }
            result = PowerState.UnKnown;
            return false;
        }

        private static bool ConvertPressureValveState3(string[] returnValue, out PowerState result)
        {
            int value = int.MinValue;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 5)
            {
                if (int.TryParse(temp[2], out value))
                {
                    if (value == 0)
                    {
                        result = PowerState.Abnormal;
                        return true;
                    }
                    else if (value == 1)
                    {
                        result = PowerState.Normal;
                        return true;
                    }
                    result = PowerState.UnKnown;
                    return false;
                }
            }
            result = PowerState.UnKnown;
            return false;
        }

        #endregion

        #region AttributeConverter

        /// <summary>
        /// Reads field 3 as a voltage in volts under the same 6-field rule as the valve states.
        /// ConverY2 and ConverY3 read fields 4 and 5.
        /// </summary>
        private static bool ConverY1(string[] returnValue, out Voltage result)
        {
            Voltage value = Voltage.Empty;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 5)
            {
                if (Voltage.TryParse(temp[3], VoltageUnit.V, out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        private static bool ConverY2(string[] returnValue, out Voltage result)
        {
            Voltage value = Voltage.Empty;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 5)
            {
                if (Voltage.TryParse(temp[4], VoltageUnit.V, out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        private static bool ConverY3(string[] returnValue, out Voltage result)
        {
            Voltage value = Voltage.Empty;
            string[] temp = returnValue[0].Split(',');
            if (temp.Length > 5)
            {
                if (Voltage.TryParse(temp[5], VoltageUnit.V, out value))
                {
                    result = value;
                    return true;
                }
            }
            result = value;
            return false;
        }

        /// <summary>
        /// Returns three values in reply order, fields 0, 1 and 2, e.g. "0.1,1,20" gives [0.1, 1,
        /// 20]. Fields after the third are ignored.
        /// </summary>
        private static bool ConvertMeasureRangeChangable_mA(string[] returnValue, out List<double> result)
        {
            result = new List<double>();
            if (returnValue[0].Length < 0)
            {
                return false;
            }
            else
            {
                string[] strs = returnValue[0].Split(',');
                List<double> doubles = new List<double>();
                string mini_e, mili_e, maxi_e;
                if (strs.Length > 2)
                {
                    mini_e = strs[0];
                    mili_e = strs[1];
                    maxi_e = strs[2];
                    // double.Parse throws on a non-numeric field rather than reporting not valid.
                    // It also uses the current culture, so the decimal separator follows the
                    // machine's settings.
                    doubles.Add(double.Parse(mini_e));
                    doubles.Add(double.Parse(mili_e));
                    doubles.Add(double.Parse(maxi_e));
                    result = doubles;
                    return true;
                }
                else
                {
                    // With fewer than 3 fields the result is an empty list and the reply reports
                    // not valid.
                    result = doubles;
                    return false;
                }

            }       
        }

        /// <summary>
        /// All commas are removed before comparing, so "0,0,0,0" is OK. Any other non-empty reply,
        /// including "0,0,0", counts as Fault and still reports valid. Only an empty reply gives
        /// UnKnown.
        /// </summary>
        private static bool ConvertMeasureResult13(string[] returnValue, out CheckStata result)
        {
            if (returnValue[0].Length > 0)
            {
                if (returnValue[0].Replace(",", "") == "0000")
                {
                    result = CheckStata.OK;
                    return true;
                }
                else
                {
                    result = CheckStata.Fault;
                    return true;
                }
            }
            result = CheckStata.UnKnown;
            return false;
        }

        /// <summary>
        /// Returns the first two comma fields as [minimum, maximum] in reply order. Extra fields
        /// are ignored, and fewer than 2 fields give an empty list.
        /// </summary>
        private static bool ConvertMeasureRangeChangable_V(string[] returnValue, out List<double> result)
        {
            result = new List<double>();
            if (returnValue[0].Length < 0)
            {
                return false;
            }
            else
            {
                string[] strs = returnValue[0].Split(',');
                List<double> doubles = new List<double>();
                string mini_e, maxi_e;
                if (strs.Length > 1)
                {
                    mini_e = strs[0];
                    maxi_e = strs[1];
                    doubles.Add(double.Parse(mini_e));
                    doubles.Add(double.Parse(maxi_e));
                    result = doubles;
                    return true;
                }
                else
                {
                    result = doubles;
                    return false;
                }

            }
        }

        /// <summary>
        /// Returns fields 0 and 1 as doubles in reply order. With fewer than two fields the list is
        /// empty and the reply reports not valid.
        /// </summary>
        private static bool ConvertMeasureItemChangable_1(string[] returnValue, out List<double> result)
        {
            result = new List<double>();
            if (returnValue[0].Length < 0)
            {
                return false;
            }
            else
            {
                string[] strs = returnValue[0].Split(',');
                List<double> doubles = new List<double>();
                string y, z;
                if (strs.Length > 1)
                {
                    y = strs[0];
                    z = strs[1];
                    doubles.Add(double.Parse(y));
                    doubles.Add(double.Parse(z));
                    result = doubles;
                    return true;
                }
                else
                {
                    result = doubles;
                    return false;
                }

            }
        }

        /// <summary>
        /// Same two-field layout as above: field 0 goes first and field 1 second in the list.
        /// </summary>
        private static bool ConvertMeasureItemChangable_2(string[] returnValue, out List<double> result)
        {
            result = new List<double>();
            if (returnValue[0].Length < 0)
            {
                return false;
            }
            else
            {
                string[] strs = returnValue[0].Split(',');
                List<double> doubles = new List<double>();
                string ampere, voltage;
                if (strs.Length > 1)
                {
                    ampere = strs[0];
                    voltage = strs[1];
                    doubles.Add(double.Parse(ampere));
                    doubles.Add(double.Parse(voltage));
                    result = doubles;
                    return true;
                }
                else
                {
                    result = doubles;
                    return false;
                }

            }
        }

        /// <summary>
        /// Parses the two fields as integers, so a decimal such as "1.5" makes int.Parse throw
        /// instead of returning false.
        /// </summary>
        private static bool ConvertMeasureItemChangable_3(string[] returnValue, out List<int> result)
        {
                result = new List<int>();
                if (returnValue[0].Length < 0)
                {
                    return false;
                }
                else
                {
                    string[] strs = returnValue[0].Split(',');
                    List<int> ints = new List<int>();
                    string ampere, voltage;
                    if (strs.Length > 1)
                    {
                        ampere = strs[0];
                        voltage = strs[1];
                        ints.Add(int.Parse(ampere));
                        ints.Add(int.Parse(voltage));
                        result = ints;
                        return true;
                    }
                    else
                    {
                        result = ints;
                        return false;
                    }
                
                }
        }


        #endregion

        #region AttributeConverter

        /// <summary>
        /// Only the exact, case-sensitive text "TRUE" is accepted. "true", "FALSE" and any other
        /// text give false and also report not valid, so a false result cannot be told apart from a
        /// bad reply.
        /// </summary>
        private static bool ConvertHypmo(string[] returnValue, out bool result)
        {
            string resultvalue = returnValue[0];
            if (resultvalue.Length > 0)
            {
                if (resultvalue == "TRUE")
                {
                    result = true;
                    return true;
                }
                else
                {
                    result = false;
                    return false;
                }
            }
            result = false;
            return false;
        }

        #endregion

        #endregion

        #endregion
    }
}
