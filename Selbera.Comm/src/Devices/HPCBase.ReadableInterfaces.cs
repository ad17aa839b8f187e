/*
 * Turns the string-array replies of an SCPI pressure controller into domain values such as
 * pressures, units, modes, on/off states, currents, voltages and ranges, using private static
 * parsers. Each parser follows the TryParse pattern: it reads the reply, fills an out value and
 * returns true only when every required token parsed. On failure it writes a default, Empty, NaN
 * or -1-cast sentinel, so the return value is the only reliable success signal. All parsers read
 * returnValue[0] except DealthPressureControlPanelData_AllData, which combines elements 0, 1 and 2
 * into one composite record.
 */
using System;
using Selbera.Comm.Devices.Interface;
using Selbera.Comm.Core;
using Selbera.Comm.Core.Exceptions;
using Selbera.Comm.Data.Common;
using Selbera.Comm.Protocol.SCPI;
using Selbera.Domain.Mechanics;
using Selbera.Comm.Core.Logger;
using Selbera.Domain;
using Selbera.Domain.DataProcessing;
using Selbera.Domain.Electricity;
using Selbera.Comm.Data.HPC;

namespace Selbera.Comm.Devices
{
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


		#region implements IPressureControllerDataReadable_AllData
        /// <summary>
        /// 解析方法
        /// </summary>
        /// <param name="returnValue"></param>
        /// <param name="pressure"></param>
        /// <returns></returns>
		private static bool DealthPressureWithUint(string[] returnValue, out Pressure pressure)
		{
			// Expects "value,unit" in the first reply element: "12.5, kPa" splits into "12.5" and
			// " kPa", and both tokens are trimmed before parsing.
			String[] strarray = returnValue[0].Split(new char[] { ',' });
			// Requiring at least two fields makes index 1 safe, and any fields after the second
			// are ignored. An empty reply splits into a single empty field and fails here.
			if (strarray.Length > 1)
			{
				Double value = Double.NaN;
				Unit unit = Domain.Mechanics.PressureUnit.unknown;

				// The && short-circuits, so the unit is parsed only when the number parsed. Both
				// must succeed or the method falls through to the failure path.
				if (DataConverter.ICStringToDouble(strarray[0].Trim(), out value) &&
                    Domain.Mechanics.PressureUnit.TryParse(strarray[1].Trim(), out unit))
				{
					pressure = new Pressure(value, unit);

					

					return true;
				}
			}

			// On failure the out value is default(Pressure), so callers must test the return value
			// before using it.
			pressure = default(Pressure);

			return false;
		}

		/// <summary>
		/// Parses exactly like DealthPressureWithUint: a comma-separated number and pressure unit,
		/// with both tokens trimmed.
		/// </summary>
		private static bool DealthPressureWithUint_with0_NotMax(string[] returnValue, out Pressure pressure)
		{
			String[] strarray = returnValue[0].Split(new char[] { ',' });
			if (strarray.Length > 1)
			{
				Double value = Double.NaN;
				Unit unit = Domain.Mechanics.PressureUnit.unknown;

                if (DataConverter.ICStringToDouble(strarray[0].Trim(), out value) &&
                    Domain.Mechanics.PressureUnit.TryParse(strarray[1].Trim(), out unit))
				{
					pressure = new Pressure(value, unit);



					return true;
				}
			}

			pressure = default(Pressure);

			return false;
		}

        /// <summary>
        /// 解析出true，false
        /// </summary>
        /// <param name="returnValue"></param>
        /// <param name="result"></param>
        /// <returns></returns>
		private static bool DealthPressureWithTOrF(string[] returnValue, out bool result)
		{
			// Matching is exact and untrimmed, so " 1" or "1\r" fails. Because failure also yields
			// false, a "0" reply can only be told apart from a failure by the return value.
			if (returnValue[0].Equals("0"))
			{
				result = false;
				return true;
			}
			else if (returnValue[0].Equals("1"))
			{
				result = true;
				return true;
			}

			result = false;
			return false;
		}

		private static bool DealthPressureTypeWithUpperIN(string[] returnValue, out PressureType result)
		{
			// ToUpper does not change digits, so only the literal "1" or "0" is accepted. Note
			// that "1" maps to Guage and "0" to Absolute.
			string tempValue = returnValue[0].ToUpper();
			if (tempValue.Equals("1"))
			{
				result = PressureType.Guage;
				return true;
			}
			else if (tempValue.Equals("0"))
			{
				result = PressureType.Absolute;
				return true;
			}



			// The enum value -1 is the failure marker for this parser.
			result = (PressureType)(-1);
			return false;
		}

		private static bool DealthPressureTypeWithUpperIn_SensorMode(string[] returnValue, out PressureType result)
		{
            // Accepts the words GAUGE and ABSOLUTE in any letter case via ToUpper, so "gauge" maps
            // to Guage. Surrounding whitespace is not trimmed.
            string tempValue = returnValue[0].ToUpper();
			if (tempValue.Equals("GAUGE"))
			{
				result = PressureType.Guage;
				return true;
			}
			else if (tempValue.Equals("ABSOLUTE"))
			{
				result = PressureType.Absolute;
				return true;
			}



			result = (PressureType)(-1);
			return false;
		}

		private static bool DealthPressureTypeWithUpperIn_SupplyPressureMode(string[] returnValue, out PressureType result)
		{
			// Same word mapping as the sensor-mode parser: GAUGE gives Guage, ABSOLUTE gives
			// Absolute, anything else gives -1 and false.
			string tempValue = returnValue[0].ToUpper();
			if (tempValue.Equals("GAUGE"))
			{
				result = PressureType.Guage;
				return true;
			}
			else if (tempValue.Equals("ABSOLUTE"))
			{
				result = PressureType.Absolute;
				return true;
			}



			result = (PressureType)(-1);
			return false;
		}

		private static bool DealthPressureTypeWithUpperIn_VacuumPressureMode(string[] returnValue, out PressureType result)
		{
			// Same word mapping as the sensor-mode parser, applied to the vacuum pressure mode
			// reply.
			string tempValue = returnValue[0].ToUpper();
			if (tempValue.Equals("GAUGE"))
			{
				result = PressureType.Guage;
				return true;
			}
			else if (tempValue.Equals("ABSOLUTE"))
			{
				result = PressureType.Absolute;
				return true;
			}



			result = (PressureType)(-1);
			return false;
		}

		private static bool DealthPressureWithUint_StringMaxMin(string[] returnValue, out Pressure pressure)
		{
			// Same "value,unit" parse as DealthPressureWithUint, with both tokens trimmed.
			String[] strarray = returnValue[0].Split(new char[] { ',' });
			if (strarray.Length > 1)
			{
				Double value = Double.NaN;
				Unit unit = Domain.Mechanics.PressureUnit.unknown;

                if (DataConverter.ICStringToDouble(strarray[0].Trim(), out value) &&
                    Domain.Mechanics.PressureUnit.TryParse(strarray[1].Trim(), out unit))
				{
					pressure = new Pressure(value, unit);



					return true;
				}
			}

			pressure = default(Pressure);

			return false;
		}

		private static bool DealthPressureWithUint_Max(string[] returnValue, out Pressure pressure)
		{
			// Same "value,unit" parse: a trimmed number followed by a trimmed pressure unit.
			String[] strarray = returnValue[0].Split(new char[] { ',' });
			if (strarray.Length > 1)
			{
				Double value = Double.NaN;
				Unit unit = Domain.Mechanics.PressureUnit.unknown;

                if (DataConverter.ICStringToDouble(strarray[0].Trim(), out value) &&
                    Domain.Mechanics.PressureUnit.TryParse(strarray[1].Trim(), out unit))
				{
					pressure = new Pressure(value, unit);



					return true;
				}
			}

			pressure = default(Pressure);

			return false;
		}

		private static bool DealthPressureWithUint_Min(string[] returnValue, out Pressure pressure)
		{
			// Same "value,unit" parse; no range check is applied to the value.
			String[] strarray = returnValue[0].Split(new char[] { ',' });
			if (strarray.Length > 1)
			{
				Double value = Double.NaN;
                Unit unit = Domain.Mechanics.PressureUnit.unknown;

                if (DataConverter.ICStringToDouble(strarray[0].Trim(), out value) && Domain.Mechanics.PressureUnit.TryParse(strarray[1].Trim(), out unit))
				{
					pressure = new Pressure(value, unit);



					return true;
				}
			}

			pressure = default(Pressure);

			return false;
		}

		private static bool DealthPressureWithUint_SetPressureInMode(string[] returnValue, out Pressure pressure)
		{
			// Same "value,unit" parse, returning a Pressure in the reported unit.
			String[] strarray = returnValue[0].Split(new char[] { ',' });
			if (strarray.Length > 1)
			{
				Double value = Double.NaN;
				Unit unit = Domain.Mechanics.PressureUnit.unknown;

				if (DataConverter.ICStringToDouble(strarray[0].Trim(), out value) && Domain.Mechanics.PressureUnit.TryParse(strarray[1].Trim(), out unit))
				{
					pressure = new Pressure(value, unit);



					return true;
				}
			}

			pressure = default(Pressure);

			return false;
		}

		private static bool DealthPressureWithUint_Upper(string[] returnValue, out Pressure pressure)
		{
			// Same "value,unit" parse used for the upper limit reply.
			String[] strarray = returnValue[0].Split(new char[] { ',' });
			if (strarray.Length > 1)
			{
				Double value = Double.NaN;
				Unit unit = Domain.Mechanics.PressureUnit.unknown;

				if (DataConverter.ICStringToDouble(strarray[0].Trim(), out value) && Domain.Mechanics.PressureUnit.TryParse(strarray[1].Trim(), out unit))
				{
					pressure = new Pressure(value, unit);

					return true;
				}
			}

			pressure = default(Pressure);

			return false;
		}

		private static bool DealthPressureWithUint_Lower(string[] returnValue, out Pressure pressure)
		{
			// Same "value,unit" parse used for the lower limit reply.
			String[] strarray = returnValue[0].Split(new char[] { ',' });
			if (strarray.Length > 1)
			{
				Double value = Double.NaN;
				Unit unit = Domain.Mechanics.PressureUnit.unknown;

				if (DataConverter.ICStringToDouble(strarray[0].Trim(), out value) && Domain.Mechanics.PressureUnit.TryParse(strarray[1].Trim(), out unit))
				{
					pressure = new Pressure(value, unit);

					return true;
				}
			}

			pressure = default(Pressure);

			return false;
		}

		private static bool DealthPressureWithUint_Vent(string[] returnValue, out Pressure pressure)
		{
			// Same "value,unit" parse used for the vent pressure reply.
			String[] strarray = returnValue[0].Split(new char[] { ',' });
			if (strarray.Length > 1)
			{
				Double value = Double.NaN;
				Unit unit = Domain.Mechanics.PressureUnit.unknown;

				if (DataConverter.ICStringToDouble(strarray[0].Trim(), out value) && Domain.Mechanics.PressureUnit.TryParse(strarray[1].Trim(), out unit))
				{
					pressure = new Pressure(value, unit);

					return true;
				}
			}

			pressure = default(Pressure);

			return false;
		}

		private static bool DealthPressureWithUint_Hold(string[] returnValue, out Pressure pressure)
		{
			// Same "value,unit" parse used for the hold pressure reply.
			String[] strarray = returnValue[0].Split(new char[] { ',' });
			if (strarray.Length > 1)
			{
				Double value = Double.NaN;
				Unit unit = Domain.Mechanics.PressureUnit.unknown;

				if (DataConverter.ICStringToDouble(strarray[0].Trim(), out value) && Domain.Mechanics.PressureUnit.TryParse(strarray[1].Trim(), out unit))
				{
					pressure = new Pressure(value, unit);

					return true;
				}
			}

			pressure = default(Pressure);

			return false;
		}

		private static bool DealthOnOFFLineStateWith0And1(string[] returnValue, out OnOFFLineState result)
		{
			// Exact, untrimmed match: "0" gives Off and "1" gives On. Anything else yields -1 and
			// false.
			if (returnValue[0].Equals("0"))
			{
				result = OnOFFLineState.Off;
				return true;
			}
			else if (returnValue[0].Equals("1"))
			{
				result = OnOFFLineState.On;
				return true;
			}


			result = (OnOFFLineState)(-1);
			return false;
		}

		private static bool DealthUintWithUint(string[] returnValue, out Unit pressureUnit)
		{
			String strval = returnValue[0];


			// The length check rejects an empty reply, but a whitespace-only reply passes it and
			// then reaches TryParse as an empty string after Trim.
			if (strval.Length > 0)
			{
				Unit tempunit = Unit.unknown;

				// Parsing goes through Unit.TryParse, not PressureUnit.TryParse, so the accepted
				// tokens are whatever Unit's parser allows.
				if (Unit.TryParse(strval.Trim(), out tempunit))
				{
					pressureUnit = tempunit;
					return true;
				}
			}

			pressureUnit = default(Unit);

			return false;
		}

		private static bool DealthUintWithUint_Display(string[] returnValue, out Unit pressureUnit)
		{
			String strval = returnValue[0];

			// Same single-token unit parse as DealthUintWithUint.
			if (strval.Length > 0)
			{
				Unit tempunit = Unit.unknown;

				if (Unit.TryParse(strval.Trim(), out tempunit))
				{
					pressureUnit = tempunit;
					return true;
				}
			}

			pressureUnit = default(Unit);

			return false;
		}

		private static bool DealthUintWithUint_Control(string[] returnValue, out Unit pressureUnit)
		{
			String strval = returnValue[0];

			// Same single-token unit parse as DealthUintWithUint.
			if (strval.Length > 0)
			{
				Unit tempunit = Unit.unknown;

				if (Unit.TryParse(strval.Trim(), out tempunit))
				{
					pressureUnit = tempunit;
					return true;
				}
			}

			pressureUnit = default(Unit);

			return false;
		}

		private static bool DealthPressureControlModeWithUpper(string[] returnValue, out PressureControlMode result)
		{
			// Accepts CONTROL, MEASURE, VENT and TEST in any letter case, mapping them to
			// Control_0, Measure_1, Vent_2 and Test_4. No word maps to a value of 3.
			string tempValue = returnValue[0].ToUpper();
			if (tempValue.Equals("CONTROL"))
			{
				result = PressureControlMode.Control_0;
				return true;
			}
			else if (tempValue.Equals("MEASURE"))
			{
				result = PressureControlMode.Measure_1;
				return true;
			}
			else if (tempValue.Equals("VENT"))
			{
				result = PressureControlMode.Vent_2;
				return true;
			}
			else if (tempValue.Equals("TEST"))
			{
				result = PressureControlMode.Test_4;
				return true;
			}

			result = (PressureControlMode)(-1);
			return false;
		}

		private static bool DealthPressureStableStateWith0And1(string[] returnValue, out PressureStableState result)
		{
			// The sentinel is assigned first so the default branch can return without writing
			// result.
			result = (PressureStableState)(-1);

			// Exact match: "0" gives Stable and "1" gives Run.
			switch (returnValue[0])
			{
				case "0":
					result = PressureStableState.Stable;
					return true;
				case "1":
					result = PressureStableState.Run;
					return true;
				default:
					return false;
			}
		}

		private static bool DealthPressureRateTypeWithUpper(string[] returnValue, out PressureRateType result)
		{
			// MAX and CUSTOM are matched case-insensitively. Failure yields
			// PressureRateType.UnKnown instead of a -1 cast.
			string tempValue = returnValue[0].ToUpper();
			if (tempValue.Equals("MAX"))
			{
				result = PressureRateType.Max;
				return true;
			}
			else if (tempValue.Equals("CUSTOM"))
			{
				result = PressureRateType.Custom;
				return true;
			}

			result = PressureRateType.UnKnown;
			return false;
		}

		private static bool DealthDoupleWithDouple(string[] returnValue, out double result)
		{
			string tempValue = returnValue[0].ToUpper();

			Double doublenum = Double.NaN;
			// On failure the result is NaN, so callers can detect it by testing for NaN as well as
			// by the return value.
			if (DataConverter.ICStringToDouble(tempValue, out doublenum))
			{
				result = doublenum;
				return true;
			}
			else
			{
				result = Double.NaN;
				return false;
			}
		}

		private static bool DealthPressureControlPanelData_AllData(string[] returnValue, out PressureControllerData_AllData result)
		{
			// isOK collects soft failures. After the three early-return checks, later parse errors
			// do not stop parsing; the partly filled record is still returned, but with false.
			bool isOK = true;
			// Element 0 carries the unit for the target pressure, and any "?" characters are
			// removed before parsing.
			string unitstring = returnValue[0].Replace("?", string.Empty);
			Unit unit = Unit.unknown;
			if (!PressureUnit.TryParse(unitstring, out unit)) isOK = false;


			// result is set to Empty before any early return, so callers always receive a defined
			// record.
			result = PressureControllerData_AllData.Empty;

			// Element 1 is a colon-separated record. Field 1 holds the electrical reading or
			// switch list, field 2 the electrical unit or "SW", field 3 the target value, field 4
			// the stable flag, field 5 the mode code and field 6 the error code. At least 8 fields
			// are required.
			string[] subStrings = returnValue[1].Split(":".ToCharArray());
			if (!isOK || subStrings.Length < 8)
			{
				return false;
			}

			// Element 2 holds the current pressure as "value,unit".
			String[] strarr = returnValue[2].Split(new char[] { ',' });
			if (strarr.Length < 2)
			{
				return false;
			}

			Double value = Double.NaN;
			Unit valueUnit = PressureUnit.unknown;

			// These tokens are not trimmed, unlike in the single-value parsers, so surrounding
			// spaces reach the converters unchanged.
			if (!iAnalyzer.ICStringToDouble(strarr[0], out value) ||
				!PressureUnit.TryParse(strarr[1], out valueUnit))
			{
				return false;
			}


			// The current pressure keeps the unit from element 2, independent of the unit taken
			// from element 0.
			result.CurrentPressure = new Pressure(value, valueUnit);

			// A literal, case-sensitive "SW" in field 2 means field 1 carries switch data instead
			// of an analog reading.
			if (subStrings[2] == "SW")
			{
				result.ElectricalUnit = subStrings[2];
				// ElectricalValue is NaN to show that no analog reading exists in switch mode.
				result.ElectricalValue = Double.NaN;

				// The switch list needs 5 comma items: status, first state, first value, second
				// state, second value. For example "1,0,12.5,1,30.0" gives status OPEN, first
				// action CLOSE at 12.5 kPa and second action OPEN at 30 kPa.
				string[] swstrarr = subStrings[1].Split(new char[] { ',' });
				if (swstrarr.Length < 5)
				{
					// With too few items the switch value is reset and marked failed, while the
					// remaining fields are still parsed.
					result.SwitchValue = new SwitchValue();
					isOK = false;
				}
				else
				{


					// "0" gives CLOSE and "1" gives OPEN; any other status marks failure without
					// stopping.
					if (swstrarr[0].Equals("0"))
						result.SwitchValue.CurrentStatus = OpenCloseState.CLOSE;
					else if (swstrarr[0].Equals("1"))
						result.SwitchValue.CurrentStatus = OpenCloseState.OPEN;
					else isOK = false;


					//处理开关值1
					Double EL1 = Double.NaN;
					// "---" in either the state or the value means the action is not configured.
					// The action is set to Empty and this does not count as a failure.
					if (swstrarr[1] == "---" || swstrarr[2] == "---")
					{
						result.SwitchValue.FitstActionValue = Selbera.Comm.Data.Common.SwitchActionValue.Empty;
					}
					else if (!iAnalyzer.ICStringToDouble(swstrarr[2], out EL1))
					{
						result.SwitchValue.FitstActionValue = Selbera.Comm.Data.Common.SwitchActionValue.Empty;
						isOK = false;
					}
					else
					{
						// Action pressures are always built in kPa, regardless of the unit in
						// element 0.
						if (swstrarr[1].Equals("0"))
							result.SwitchValue.FitstActionValue = new SwitchActionValue(
								OpenCloseState.CLOSE, new Pressure(EL1, PressureUnit.kPa));
						else if (swstrarr[1].Equals("1"))
							result.SwitchValue.FitstActionValue = new SwitchActionValue(
								OpenCloseState.OPEN, new Pressure(EL1, PressureUnit.kPa));
						else isOK = false;
					}

					//处理开关值2
					Double EL2 = Double.NaN;
					// The second action uses items 3 and 4 with the same rules as the first.
					if (swstrarr[3] == "---" || swstrarr[4] == "---")
					{
						result.SwitchValue.SecondActionValue = Selbera.Comm.Data.Common.SwitchActionValue.Empty;
					}
					else if (!iAnalyzer.ICStringToDouble(swstrarr[4], out EL2))
					{
						result.SwitchValue.SecondActionValue = Selbera.Comm.Data.Common.SwitchActionValue.Empty;
						isOK = false;
					}
					else
					{
						if (swstrarr[3].Equals("0"))
							result.SwitchValue.SecondActionValue = new SwitchActionValue(
								OpenCloseState.CLOSE, new Pressure(EL2, PressureUnit.kPa));
						else if (swstrarr[3].Equals("1"))
							result.SwitchValue.SecondActionValue = new SwitchActionValue(
								OpenCloseState.OPEN, new Pressure(EL2, PressureUnit.kPa));
						else isOK = false;
					}
				}

			}

			else
			{
				// Outside switch mode, field 2 is stored as the unit text unchanged, and field 1
				// must be numeric.
				result.ElectricalUnit = subStrings[2];


				Double el = Double.NaN;
				// If the reading fails to parse, ElectricalValue keeps whatever Empty holds and
				// the record is marked failed.
				if (!iAnalyzer.ICStringToDouble(subStrings[1], out el)) isOK = false;
				else result.ElectricalValue = el;
			}

			Double seted = Double.NaN;


			// The target pressure uses the unit parsed from element 0.
			if (!iAnalyzer.ICStringToDouble(subStrings[3], out seted)) isOK = false;
			else result.TargetPressure = new Pressure(seted, unit);

			// An unrecognised stable flag becomes -1 but does not affect the return value.
			if (subStrings[4] == "0") result.StableState = PressureStableState.Stable;
			else if (subStrings[4] == "1") result.StableState = PressureStableState.Run;
			else result.StableState = (PressureStableState)(-1);

			// Numeric mode codes 0, 1 and 2 are mapped here; a Test code has no mapping and
			// becomes -1, again without affecting isOK.
			if (subStrings[5] == "0") result.ControlMode = PressureControlMode.Control_0;
			else if (subStrings[5] == "1") result.ControlMode = PressureControlMode.Measure_1;
			else if (subStrings[5] == "2") result.ControlMode = PressureControlMode.Vent_2;
			else result.ControlMode = (PressureControlMode)(-1);


			// GetIntValue falls back to -1, so a non-numeric error field leaves IsError unset. Any
			// positive code sets it, for example "3" sets IsError and "0" leaves it unchanged.
			if (iAnalyzer.GetIntValue(subStrings[6], -1) > 0) result.IsError = true;

			if (isOK) return true;
			else return false;
		}
		#endregion

		#region implements IPressureMeasurementReadable

        /// <summary>
        /// 解析供气压力测量
        /// </summary>
		private static bool DealthSupplyPressureMeasurement(string[] returnValue, out ValueAndUnit result)
		{
			// Needs at least 3 comma fields and reads the value from field 0 and the unit text
			// from field 2. For example "5.2,0.3,kPa" gives 5.2 with unit "kPa".
			String[] strarr = returnValue[0].Split(new char[] { ',' });
			if (strarr.Length > 2)
			{
				Double value = Double.NaN;

				if (iAnalyzer.ICStringToDouble(strarr[0], out value))
				{
					result = new ValueAndUnit(value, strarr[2]);
					return true;
				}
			}

			result = ValueAndUnit.Empty;
			return false;
		}

        /// <summary>
        /// 解析真空压力
        /// </summary>
		private static bool DealthVacuumPressureMeasurement(string[] returnValue, out ValueAndUnit result)
		{
			// Same layout as the supply reply, but the value comes from field 1; "5.2,0.3,kPa"
			// gives 0.3 with unit "kPa".
			String[] strarr = returnValue[0].Split(new char[] { ',' });
			if (strarr.Length > 2)
			{
				Double value = Double.NaN;

				if (iAnalyzer.ICStringToDouble(strarr[1], out value))
				{
					result = new ValueAndUnit(value, strarr[2]);
					return true;
				}
			}

			result = ValueAndUnit.Empty;
			return false;
		}

		#endregion

		#region implements IMeasurementValueReadable

        /// <summary>
        /// 解析测量的电流
        /// </summary>
		private static bool DealthMeasureCurrent(string[] returnValue, out Domain.Electricity.Current result)
		{
			// Field 1 is the value and field 2 must be exactly "mA". For example "x,12.0,mA" gives
			// 12.0 mA, while "x,12.0,MA" fails.
			String[] strarr = returnValue[0].Split(new char[] { ',' });
			if (strarr.Length > 2)
			{
				Double value = Double.NaN;

				if (iAnalyzer.ICStringToDouble(strarr[1], out value) && strarr[2] == "mA")
				{
					result = new Domain.Electricity.Current(value, CurrentUnit.mA);
					return true;
				}
			}

			result = Domain.Electricity.Current.Empty;
			return false;
		}

        /// <summary>
        /// 解析测量的电压
        /// </summary>
		private static bool DealthMeasureVoltage(string[] returnValue, out Domain.Electricity.Voltage result)
		{
			// Field 1 is the value and field 2 must be exactly "V", which the parser compares
			// case-sensitively.
			String[] strarr = returnValue[0].Split(new char[] { ',' });
			if (strarr.Length > 2)
			{
				Double value = Double.NaN;

				if (iAnalyzer.ICStringToDouble(strarr[1], out value) && strarr[2] == "V")
				{
					result = new Domain.Electricity.Voltage(value, VoltageUnit.V);
					return true;
				}
			}

			result = Domain.Electricity.Voltage.Empty;
			return false;
		}

		#endregion

		#region 处理电流、电压等单位的方法

		#region 电流电压有关的
        /// <summary>
        /// 带电流的解析
        /// </summary>
        private static bool DealthCurrentWithUnit(string[] returnValue, out Domain.Electricity.Current current)
		{
			// Expects the number and unit separated by a space, for example "4.00 mA" gives 4.00
			// and the token "mA". With two spaces the second token is empty and the unit parse
			// fails.
			string result = returnValue[0];
			if (result.Length > 0)
			{
				Domain.Unit tempunit = Domain.Electricity.CurrentUnit.unknown;
				Double value = Double.NaN;

                if (DataConverter.ICStringToDouble(result.Trim().Split(" ".ToCharArray())[0], out value) && 
                    CurrentUnit.TryParse(result.Trim().Split(" ".ToCharArray())[1], out tempunit))
				{
					current = new Domain.Electricity.Current(value, tempunit);

					return true;
				}
			}

			current = default(Domain.Electricity.Current);
			return false;
		}

        /// <summary>
        /// 带电压的解析
        /// </summary>
		private static bool DealthVoltageWithUnit(string[] returnValue, out Domain.Electricity.Voltage current)
		{
			// Same "number unit" layout as the current parser, but with voltage units.
			string result = returnValue[0];
			if (result.Length > 0)
			{
				Domain.Unit tempunit = Domain.Electricity.VoltageUnit.unknown;
				Double value = Double.NaN;

                if (DataConverter.ICStringToDouble(result.Trim().Split(" ".ToCharArray())[0], out value) && 
                    VoltageUnit.TryParse(result.Trim().Split(" ".ToCharArray())[1], out tempunit))
				{
					current = new Domain.Electricity.Voltage(value, tempunit);

					return true;
				}
			}

			current = default(Domain.Electricity.Voltage);
			return false;
		}

        /// <summary>
        /// 处理电压范围
        /// </summary>
		private static bool DealthVoltageRange(string[] returnValue, out VoltageRange voltageRange)
		{
			// The range ends come from the third and fourth comma fields. Only the text before
			// each field's first space is used, and it is read as volts; for example "a,b,0 V,10
			// V" gives 0 V to 10 V.
			string[] values = returnValue[0].Split(",".ToCharArray());
			if (values.Length > 1)
			{
				Domain.Electricity.Voltage from = Domain.Electricity.Voltage.Empty;
				Domain.Electricity.Voltage to = Domain.Electricity.Voltage.Empty;

                if (Voltage.TryParse(values[2].Trim().Split(" ".ToCharArray())[0], VoltageUnit.V, out from) &&
                    Voltage.TryParse(values[3].Trim().Split(" ".ToCharArray())[0], VoltageUnit.V, out to))
				{
					voltageRange = new VoltageRange(from, to);

					return true;
				}
			}

			voltageRange = default(VoltageRange);
			return false;
		}


        /// <summary>
        /// 处理电流范围
        /// </summary>
		private static bool DealthCurrentRange(string[] returnValue, out Domain.Electricity.CurrentRange currentrange)
		{
			// The unit comes from the token after the space in the first field, and both ends are
			// parsed in that unit. For example "4 mA,20 mA" gives 4 mA to 20 mA, and the second
			// field's own unit token is not read.
			string[] values = returnValue[0].Split(",".ToCharArray());
			if (values.Length > 1)
			{
				Domain.Unit unit = CurrentUnit.unknown;
				Domain.Electricity.Current from = Domain.Electricity.Current.Empty;
				Domain.Electricity.Current to = Domain.Electricity.Current.Empty;



                if (Domain.Electricity.CurrentUnit.TryParse(values[0].Trim().Split(" ".ToCharArray())[1], out unit) &&
                    Domain.Electricity.Current.TryParse(values[0].Trim().Split(" ".ToCharArray())[0], unit, out from) &&
                    Domain.Electricity.Current.TryParse(values[1].Trim().Split(" ".ToCharArray())[0], unit, out to))
				{
					currentrange = new CurrentRange(from, to);

					return true;
				}
			}

			currentrange = default(Domain.Electricity.CurrentRange);
			return false;
		}

        /// <summary>
        /// 24vOUT
        /// </summary>
		private static bool DealthPower24V(string[] returnValue, out Power24VState result)
		{
			// ToUpper has no effect on digits: "1" gives ON, "0" gives OFF, and any other reply
			// gives -1 and false.
			if (returnValue[0].ToUpper().Equals("1"))
			{
				result = Power24VState.ON;

				return true;
			}
			else if (returnValue[0].ToUpper().Equals("0"))
			{
				result = Power24VState.OFF;

				return true;
			}



			result = (Power24VState)(-1);
			return false;
		}

		/// <summary>
		/// 处理4maOut的单位
		/// </summary>
		private static bool Dealth4mAOutputUnit(string[] returnValue, out Domain.Electricity.Current current)
		{

			// The reply is a bare number that is always read as milliamps, so "4.0" gives 4.0 mA.
			string resultstr = returnValue[0];
			if (resultstr.Length > 0)
			{
				Double value = Double.NaN;


				if (DataConverter.ICStringToDouble(resultstr.Trim(), out value))
				{
					current = new Domain.Electricity.Current(value, CurrentUnit.mA);



					return true;
				}
			}

			current = default(Domain.Electricity.Current);
			return false;
		}

		private static string GenerateChannelIDString(double idnum)
        {
			// double.ToString() uses the current culture and drops trailing zeros, so 3.0 becomes
			// "3", and 1.5 may become "1,5" where the decimal separator is a comma.
			return idnum.ToString();

        }

		private static string GenerateChannelItemString(double item)
		{
			// Formats the value the same culture-dependent way as GenerateChannelIDString.
			return item.ToString();
		}

		#endregion

		#endregion
	}
}
