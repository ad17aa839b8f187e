/*
 * Exposes one pressure device, reached through the hpc connection, as a pressure reference and
 * controller: reading and setting pressure, choosing which electrical signal to measure, switching
 * modes and listing attached modules. Most members send one hpc command and return its IsCorrect
 * flag, or convert the response payload into BizModel types with an empty or fallback value when
 * the read fails. The global WorkingModule setting picks the inner module or outside module A or B
 * for pressure reads and unit changes, so it must hold the intended module before those calls.
 * SetTargetPressure combines range reads, unit changes and mode switching in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selbera.Comm.Core;
using Selbera.Comm.Commander;
using Selbera.Comm.Devices;

namespace TalneRo.Machine.Base.Reference
{
    public class Telveria760 : MachineBase, IPressureController, ITransmitterReference, IReference, IMultiChannels
    {
        #region Comm Parameter
        /// <summary>
        /// The single device connection that every member goes through; it is created in the
        /// constructor and closed by both Close and Dispose.
        /// </summary>
        private HPC hpc { get; set; }
        /// <summary>
        /// Records the measurement type last chosen by SetMeasureType; it is reset to None when
        /// None or an unsupported type is requested.
        /// </summary>
        private BizModel.MeasureType getSetType = BizModel.MeasureType.None;
        #endregion
 
        #region Construction
 

        /// <summary>
        /// The argument must split on '/' into at least three parts: vid and pid as decimal
        /// integers, then location. For example, "1234/5678/usb1" gives vid 1234, pid 5678 and
        /// location "usb1". Any extra parts are ignored. Fewer parts throw
        /// IndexOutOfRangeException, and non-numeric ids throw FormatException. The connection is
        /// only constructed here; nothing is opened.
        /// </summary>
        public Telveria760(string vidPidLocation)
            : base("Telveria760")
        {
            string[] args = vidPidLocation.Split('/');
            int vid = int.Parse(args[0]);
            int pid = int.Parse(args[1]);
            string location = args[2];
            // In the default unchecked context, an id above 65535 is truncated to its low 16 bits
            // by the ushort cast rather than rejected.
            hpc = new HPC((ushort)vid, (ushort)pid, location);

            // The path is built by plain string concatenation onto the roaming app-data root.
            SetIOSetFilePath(TalneRo.Base.GlobalParam.AppDataRoamingPath + ".\\IOSet\\reference.IO");
 
        }

        #endregion

        #region Interface implemenation

        public override bool Open()
        {
            return hpc.Open();
        }

        public string ReadDeviceType()
        {
            iResponse<string> version = hpc.GetVersion();
            if (version.IsCorrect == true)
            {
                string deviceTypeString = version.Result;

                // The check is case-insensitive, so a version string such as "HPC 1.2" or "hpc-x"
                // maps to the fixed type name. Any other text, or a failed read, gives an empty
                // string.
                if (deviceTypeString.ToLower().Contains("hpc") == true)
                {
                    return "Telveria760";
                }
            }
            return "";
        }

        public string ReadDeviceID()
        {
            // Starts empty so that a failed serial-number read returns "" instead of null.
            string snCode = "";
            iResponse<string> response = hpc.GetSerialNumber();
            if (response.IsCorrect == true)
            {
                snCode = response.Result;
            }
            return snCode;
        }

        public BizModel.PressureRange ReadRange()
        {
            iResponse<Selbera.Domain.Mechanics.PressureRange> response = hpc.GetPressureRange_IPM();

            // On a failed read these defaults survive, so the result is a 0..0 range with an empty
            // unit, not PressureRange.Empty as SetPointRange returns.
            double up = 0;
            double down = 0;
            string unit = "";

            if (response.IsCorrect == true)
            {
                Selbera.Domain.Mechanics.PressureRange range = response.Result;
                up = Convert.ToDouble(range.UpperValue.ToString());
                down = Convert.ToDouble(range.LowerValue.ToString());
                unit = range.Unit.Display.ToString();

            }

            // The BizModel constructor takes the lower bound first, then the upper bound.
            return new BizModel.PressureRange(down, up, unit);
        }

        public DateTime ReadProductionDate()
        {
            // Returns a fixed value without querying the device.
            return new DateTime(2000, 1, 1); 
        }

        public string ReadVersion()
        {
            iResponse<string> version = hpc.GetVersion();
            
            if (version.IsCorrect == true)
            {
                // The raw version text is returned unchanged. ReadDeviceType applies the "hpc"
                // test to this same response.
                return version.Result;
            }
            else
                return "";
        }

        public BizModel.Pressure ReadPressValue()
        {
            // Inner reads the inner module directly. Every other module value goes through
            // ReadOutsideModulePressureValue, which handles A and B and throws for Outside.
            if (TalneRo.Base.GlobalParam.WorkingModule == TalneRo.BizModel.ModuleType.Inner)
            {
                return ReadInnerModulePressValue();
            }
            else
            {
                return ReadOutsideModulePressureValue();
            }
        }

        public bool SetPressureUnit(string unit)
        {
            // The same WorkingModule dispatch as ReadPressValue. For outside modules,
            // SetOutsideModulePressureUnit returns false for any module other than A or B, and
            // throws for Outside.
            if (TalneRo.Base.GlobalParam.WorkingModule == TalneRo.BizModel.ModuleType.Inner)
            {
                Selbera.Domain.Unit pressureUnit = Selbera.Domain.Unit.Parse(unit);
                iResponse response = hpc.SetPressureUnit_IPM(pressureUnit);
                return response.IsCorrect;
            }
            else
            {
                return SetOutsideModulePressureUnit(unit);
            }
        }

        public void Close()
        {
            hpc.Close();
        }

        /// <summary>
        /// Closes the same connection as Close, so calling both is one close followed by another.
        /// </summary>
        public override void Dispose()
        {
            hpc.Close();
        }

        /// <summary>
        /// Each read of Online calls hpc.Open and reports that call's result.
        /// </summary>
        public override bool Online
        {
            get
            {
                return hpc.Open();
            }
        }


        public bool SetMeasureType(BizModel.MeasureType measureType, BizModel.MeasureTypeUnit unit)
        {
            iResponse response;
            if (measureType == BizModel.MeasureType.None)
            {
                getSetType = BizModel.MeasureType.None;
                response = hpc.SetMeasureItem(Selbera.Comm.Data.HPC.MeasureItem.Pressure);
                
            }
            else if (measureType == BizModel.MeasureType.I)
            {
                if (unit == BizModel.MeasureTypeUnit.A || unit == BizModel.MeasureTypeUnit.mA)
                {
                    getSetType = BizModel.MeasureType.I;
                    response = hpc.SetMeasureItem(Selbera.Comm.Data.HPC.MeasureItem.mA);

                }
                else
                {
                    // In the unit-mismatch cases getSetType is left at its previous value; only
                    // the final else resets it to None before throwing.
                    throw new MachineArgumentInvalidatedException(string.Format("{0} reference don't support {1} signal measurement.", Name, measureType));
                }
            }
            else if (measureType == BizModel.MeasureType.V)
            {
                if (unit == BizModel.MeasureTypeUnit.V || unit == BizModel.MeasureTypeUnit.mV)
                {
                    getSetType = BizModel.MeasureType.V;
                    response = hpc.SetMeasureItem(Selbera.Comm.Data.HPC.MeasureItem.V);
                }
                else
                {
                    throw new MachineArgumentInvalidatedException(string.Format("{0} reference don't support {1} signal measurement.", Name, measureType));
                }
            }
            else if (measureType == BizModel.MeasureType.S)
            {
                getSetType = BizModel.MeasureType.S;
                response = hpc.SetMeasureItem(Selbera.Comm.Data.HPC.MeasureItem.Switch);
            }
            else
            {
                getSetType = BizModel.MeasureType.None;
                throw new MachineArgumentInvalidatedException(string.Format("{0} reference don't support {1} signal measurement.", Name, measureType));
            }
            return response.IsCorrect;
        }

        /// <summary>
        /// Builds one snapshot from a single all-data read. If that read fails, MeasureData.empty
        /// is returned.
        /// </summary>
        public BizModel.MeasureData GetMeasureData()
        {

            string ivalue="";
            string iunit = "";
            string presureValue = "";
            string presureunit = "";
            string vvalue = "";
            string vunit = "";
            string swValue = "";
            string swunit="";
            BizModel.MeasureData measurevalue = new BizModel.MeasureData();
            Selbera.Comm.Data.Common.PressureControllerData_AllData response = new Selbera.Comm.Data.Common.PressureControllerData_AllData();
            // One all-data read supplies pressure, electrical value and switch state together, so
            // the fields come from the same device sample.
            iResponse<Selbera.Comm.Data.Common.PressureControllerData_AllData> someData = hpc.GetPressureControllerData_AllData();
            if (someData.IsCorrect == true)
            { 
                response=someData.Result ; 
            }
            else
                return BizModel.MeasureData.empty;

            // This pressure is kept only when WorkingModule is Inner; it is replaced further down
            // otherwise.
            presureValue=response.CurrentPressure.Value.ToString();
            presureunit=response.CurrentPressure.Unit.Display;

            // The exact, case-sensitive ElectricalUnit string decides which one group is filled.
            // For example, unit "mA" with value 4 gives I_Unit "mA" and I_Value "4", while the V
            // and S fields stay empty strings. A unit matching none of the tests leaves all three
            // groups empty.
            if (response.ElectricalUnit == "A" || response.ElectricalUnit == "mA")
            {
                iunit = response.ElectricalUnit;
                ivalue = response.ElectricalValue.ToString();
            }

            if (response.ElectricalUnit == "V" || response.ElectricalUnit == "mV")
            {
                vunit = response.ElectricalUnit;
                vvalue = response.ElectricalValue.ToString();
            }

            if (response.ElectricalUnit == "SW")
            {
                swunit = response.ElectricalUnit;
                // Only the switch state is stored for "SW". ElectricalValue is ignored, and the
                // state becomes "ON" or "OFF".
                swValue =SwitchOnOrOffTurn(response.SwitchValue.CurrentStatus);
            }

           

            measurevalue.I_Unit = iunit;
            measurevalue.I_Value = ivalue.ToString();


            measurevalue.P_Unit = presureunit;
            measurevalue.P_Value = presureValue;

        

            measurevalue.V_Unit = vunit;
            measurevalue.V_Value = vvalue;

            measurevalue.S_Unit = swunit;
            measurevalue.S_Value = swValue;


            // Outside modules replace the all-data pressure with a second, separate read. That
            // read can yield 0 with unit "CantRead" for A or B, or throw when WorkingModule is
            // Outside.
            if (TalneRo.Base.GlobalParam.WorkingModule!=TalneRo.BizModel.ModuleType.Inner)
            {
                BizModel.Pressure press = ReadOutsideModulePressureValue();
                measurevalue.P_Value = press.P.ToString();
                measurevalue.P_Unit = press.Unit.ToString();
            }
            return measurevalue;
        }
        #endregion




        public BizModel.PressureRange[] RatedRanges
        {
            get { throw new NotImplementedException(); }
        }

        public BizModel.PressureRange SetPointRange
        {
            get
            {
                // Unlike ReadRange, a failed read here returns PressureRange.Empty, and the bounds
                // are used as doubles without a text round trip.
                iResponse<Selbera.Domain.Mechanics.PressureRange> response = hpc.GetPressureControlRange();
                if (response.IsCorrect == true)
                {
                    Selbera.Domain.Mechanics.PressureRange range = response.Result;
                    double p1 = range.UpperValue;
                    double p2 = range.LowerValue;
                    Selbera.Domain.Unit u = range.Unit;
                    return new BizModel.PressureRange(p2, p1, u.Display);
                }
                else
                    return BizModel.PressureRange.Empty;
            }
        }

        public BizModel.PressureRange[] InvalidRange
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsControlMode()
        {
            throw new NotImplementedException();
        }

        public bool SetMeasureMode()
        {
            // Each mode command returns only the IsCorrect flag of its single hpc call.
            return hpc.ChangeToPressureMeasure().IsCorrect;
        }

        public bool SetControlMode()
        {
            return hpc.ChangeToPressureControl().IsCorrect;
        }

        public bool Vent()
        {
            return hpc.SetVentMode().IsCorrect;
        }

        public bool Zero()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Two paths. If the requested unit already matches the control range unit, the device is
        /// switched to control mode first and the target is sent without a range check. Otherwise
        /// the unit is changed first, the device is switched to control mode, and the target must lie
        /// within the range bounds (read in the new unit) inclusively;
        /// e.g. with bounds 0..700, a target of 700 is sent and 700.1 returns false.
        /// </summary>
        public bool SetTargetPressure(BizModel.Pressure pressure)
        {
            iResponse<Selbera.Domain.Mechanics.PressureRange> response = hpc.GetPressureControlRange();
            if (response.IsCorrect == true)
            {

                Selbera.Domain.Mechanics.PressureRange range = response.Result;
                double p1 = range.UpperValue;
                double p2 = range.LowerValue;
                Selbera.Domain.Unit u = range.Unit;
                // Equals here is an exact, case-sensitive string match between the requested unit
                // and the range unit's Display text, so "kpa" does not match "kPa" and takes the
                // unit-change path.
                if (pressure.Unit.Equals(u.Display))
                {
                    // If switching to control mode fails, execution falls through to the final
                    // false without sending a target.
                    if (hpc.ChangeToPressureControl().IsCorrect)
                    {
                        double p= pressure.P;
                        string t=pressure.Unit;
                        Selbera.Domain.Mechanics.Pressure Pre=new Selbera.Domain.Mechanics.Pressure(p,Selbera.Domain.Unit.Parse(t));
                        return hpc.SetTargetPressure(Pre).IsCorrect;
                    }

                }
                else
                {
                    // SetPressureUnit changes the unit of the module selected by WorkingModule,
                    // while the bounds always come from GetPressureControlRange.
                    if (SetPressureUnit(pressure.Unit)) 
                    {
                        // The bounds are read again in the new unit.
                        response = hpc.GetPressureControlRange();
                        // The && chain short-circuits, so control mode is entered only after the
                        // range read succeeds and the target is within bounds. An out-of-range
                        // target leaves the new unit in place but the mode unchanged.
                        if (response.IsCorrect && response.Result.UpperValue >= pressure.P && pressure.P >= response.Result.LowerValue
                            && hpc.ChangeToPressureControl().IsCorrect)
                        {
                            double p = pressure.P;
                            string t = pressure.Unit;
                            Selbera.Domain.Mechanics.Pressure Pre = new Selbera.Domain.Mechanics.Pressure(p, Selbera.Domain.Unit.Parse(t));
                            return hpc.SetTargetPressure(Pre).IsCorrect; 
                        }
                    }
                }
            }

            // Reached when the first range read, the unit change, the second range read, the
            // bounds test or the mode switch fails.
            return false;
        }

        public bool SetPressureControllerUnit(string unit)
        {
            throw new NotImplementedException();
        }

        public bool SetSlewrate(BizModel.SlewRateMode mode)
        {
            throw new NotImplementedException();
        }

        public BizModel.PressureRange GetSlewrateRange()
        {
            throw new NotImplementedException();
        }

        public bool SetPressureType(BizModel.PressureSensorType type)
        {
            // Sensor types other than A and G map to the device's unknow value, and that value is
            // still sent.
            Selbera.Comm.Data.Common.PressureType pressureType = PressureTypeTurn(type);
            return hpc.SetPressureType_IPM(pressureType).IsCorrect;
        }

        public BizModel.Pressure GetTargetPressure()
        {
           // Returns the same reading as ReadPressValue, including its WorkingModule dispatch and
           // its "CantRead" fallback.
           return ReadPressValue();
        }

        /// <summary>
        /// As in GetMeasureData, a failed read gives an empty result
        /// (PressureControllerMeasureValue.Empty).
        /// </summary>
        public BizModel.PressureControllerMeasureValue GetPressureControllerLiveData()
        {
            Selbera.Comm.Data.Common.PressureControllerData_AllData liveData=new Selbera.Comm.Data.Common.PressureControllerData_AllData();
            iResponse<Selbera.Comm.Data.Common.PressureControllerData_AllData> response = hpc.GetPressureControllerData_AllData();
            if (response.IsCorrect == true)
            {
                liveData = response.Result;
            }
            else
                return BizModel.PressureControllerMeasureValue.Empty;
            // Measure and Idle both become Standby_Measure, so a caller cannot tell those two
            // device modes apart.
            BizModel.PressureControlMode controlMode=PressuerControlModelTurn(liveData.ControlMode);
            BizModel.Pressure targetPresure=PressureTurn (liveData.TargetPressure);
            BizModel.Pressure currentPressure=PressureTurn (liveData.CurrentPressure);
            // Unlike GetMeasureData, the electrical value and unit are passed on unfiltered,
            // whatever signal type the unit names.
            string signalValue=liveData.ElectricalValue.ToString ();
            string signalUnit=liveData.ElectricalUnit;
            // Only the device's Stable state counts as stable.
            bool isStable=StableState(liveData.StableState);
            bool isError=liveData.IsError;
            bool isBusy=liveData.IsBusy;
            BizModel.PressureControllerMeasureValue value = new BizModel.PressureControllerMeasureValue(targetPresure,currentPressure,signalValue,signalUnit,isStable,controlMode,isError,isBusy);
            
            return value;
        }

        public BizModel.PressureSensorType GetPressureType()
        {
            BizModel.PressureSensorType type = new BizModel.PressureSensorType();
            // On a failed read, type2 keeps the enum's default value, and the result is whatever
            // PressureTypeTurn gives for it: None unless that default is Absolute or Gauge.
            Selbera.Comm.Data.Common.PressureType type2=new Selbera.Comm.Data.Common.PressureType();
            iResponse<Selbera.Comm.Data.Common.PressureType> response = hpc.GetPressureType_IPM();
            if (response.IsCorrect == true)
            {
                type2 = response.Result;
            }
            type=PressureTypeTurn(type2);
            return type;

        }

        public string GetPressureControllerUnit()
        {
            throw new NotImplementedException();
        }


        public bool InitializeDevice(DeviceInitializationArgument argument)
        {
            throw new NotImplementedException();
        }


        #region   跟机外模块有关的
        
        public BizModel.Pressure ReadOutsideModulePressureValue()
        {
            // ModuleA and ModuleB each have their own read command. When WorkingModule is Inner,
            // this method does not read the inner module; it falls through to the "CantRead"
            // result.
            if (TalneRo.Base.GlobalParam.WorkingModule == TalneRo.BizModel.ModuleType.ModuleA)
            {
                iResponse<Selbera.Domain.Mechanics.Pressure> response = hpc.GetPressure_EPM_A();
                if (response.IsCorrect == true)
                {
                    Selbera.Domain.Mechanics.Pressure press = response.Result;

                    string value = press.Value.ToString();
                    string unit = press.Unit.Display.ToString();
                    return new BizModel.Pressure(Convert.ToDouble(value), unit);
                }
                
            }
            else if (TalneRo.Base.GlobalParam.WorkingModule == TalneRo.BizModel.ModuleType.ModuleB)
            {
                iResponse<Selbera.Domain.Mechanics.Pressure> response = hpc.GetPressure_EPM_B();
                if (response.IsCorrect == true)
                {
                    Selbera.Domain.Mechanics.Pressure press = response.Result;
                    string value = press.Value.ToString();
                    string unit = press.Unit.Display.ToString();
                    return new BizModel.Pressure(Convert.ToDouble(value), unit);
                }
            }
            else if (TalneRo.Base.GlobalParam.WorkingModule == TalneRo.BizModel.ModuleType.Outside)
            {
                throw new NotImplementedException();
            }

            // A failed read and an unmatched module both give 0 with the unit text "CantRead".
            // Callers can only recognise the failure by that unit.
            return new BizModel.Pressure(0, "CantRead");
            
        }

        public List<BizModel.ModuleType> GetAllModuleOnline()
        {
            List<BizModel.ModuleType> list = new List<BizModel.ModuleType>();
            // Inner is always listed first without any device check. A and then B are appended
            // when their online query returns IsCorrect, so the order is always Inner, A, B.
            list.Add(BizModel.ModuleType.Inner);
            bool EPM_A_OnLine = hpc.IsOnLine_EPM_A().IsCorrect;
            bool EPM_B_OnLine = hpc.IsOnLine_EPM_B().IsCorrect;

            if (EPM_A_OnLine)
            {
                list.Add(BizModel.ModuleType.ModuleA);
            }
            if (EPM_B_OnLine)
            {
                list.Add(BizModel.ModuleType.ModuleB);
            }

            return list;
        }
        
        public bool SetOutsideModulePressureUnit(string unit)
        {
            // Mirrors ReadOutsideModulePressureValue: Inner and unmatched modules return false
            // here, because SetPressureUnit handles Inner itself.
            if (TalneRo.Base.GlobalParam.WorkingModule == TalneRo.BizModel.ModuleType.ModuleA)
            {
                Selbera.Domain.Unit u = Selbera.Domain.Unit.Parse(unit);
                iResponse response = hpc.SetPressureUnit_EPM_A(u);
                return response.IsCorrect;
            }
            else if (TalneRo.Base.GlobalParam.WorkingModule == TalneRo.BizModel.ModuleType.ModuleB)
            {
                Selbera.Domain.Unit u = Selbera.Domain.Unit.Parse(unit);
                iResponse response = hpc.SetPressureUnit_EPM_B(u);
                return response.IsCorrect;
            }
            else if (TalneRo.Base.GlobalParam.WorkingModule == TalneRo.BizModel.ModuleType.Outside)
            {
                throw new NotImplementedException();
            }

            return false;
        }

        public List<string> GetOutsideSeletedTypeModuleOnlineInfo(BizModel.ModuleType type)
        {
            List<string> list = new List<string>();
            // Inner and other module types give an empty list. For A or B, the range text is added
            // only when it is non-empty, and the serial number is always added last, so the list
            // has one or two entries.
            switch (type)
            {
                case BizModel.ModuleType.Inner:
                    break;
                case BizModel.ModuleType.ModuleA:
                    // The range is read from the device twice, once for the emptiness test and
                    // once for the value added, so the two reads can differ.
                    if (!string.IsNullOrEmpty(RangeToString(hpc.GetPressureRange_EMP_A())))
                    {
                        list.Add(RangeToString(hpc.GetPressureRange_EMP_A()));
                    }
                    list.Add(GetOutsideModuleSN(type));
                    break;
                case TalneRo.BizModel.ModuleType.ModuleB:
                    if (!string.IsNullOrEmpty(RangeToString(hpc.GetPressureRange_EMP_B())))
                    {
                        list.Add(RangeToString(hpc.GetPressureRange_EMP_B()));
                    }
                    list.Add(GetOutsideModuleSN(type));
                    break;
                default:
                    break;
            }
            return list;

        }

        #endregion

        #region internal functions

        /// <summary>
        /// 此接口仅被ReadPressValue所调用，是内部接口
        /// </summary>
        /// <returns></returns>
        public BizModel.Pressure ReadInnerModulePressValue()
        {
            // A failed read gives 0 with unit "CantRead", the same fallback as the outside-module
            // reads.
            iResponse<Selbera.Domain.Mechanics.Pressure> response = hpc.GetPressure_IPM();
            if (response.IsCorrect == true)
            {
                Selbera.Domain.Mechanics.Pressure press = response.Result;
                string value = press.Value.ToString();
                string unit = press.Unit.Display.ToString();
                return new BizModel.Pressure(Convert.ToDouble(value), unit);
            }
            else
                return new BizModel.Pressure(0, "CantRead");
        }

        public Selbera.Comm.Data.HPC.MeasureItem TypeTurn(BizModel.MeasureType type)
        {
            switch (type)
            {
                case BizModel.MeasureType.None:
                    return Selbera.Comm.Data.HPC.MeasureItem.None;
                case BizModel.MeasureType.V:
                    return Selbera.Comm.Data.HPC.MeasureItem.V;
                case BizModel.MeasureType.I:
                    return Selbera.Comm.Data.HPC.MeasureItem.mA;
                default:
                    return Selbera.Comm.Data.HPC.MeasureItem.None;
            }
        }

        /// <summary>
        /// A and G map to Absolute and Gauge. Every other sensor type maps to unknow, which
        /// SetPressureType still sends.
        /// </summary>
        public Selbera.Comm.Data.Common.PressureType PressureTypeTurn(BizModel.PressureSensorType type)
        {
            switch (type)
            {
                case TalneRo.BizModel.PressureSensorType.A:
                    return Selbera.Comm.Data.Common.PressureType.Absolute;
                case TalneRo.BizModel.PressureSensorType.G:
                    return Selbera.Comm.Data.Common.PressureType.Gauge;
                default:
                    return Selbera.Comm.Data.Common.PressureType.unknow;
            }
        }

        /// <summary>
        /// The inverse of the overload above for Absolute and Gauge; every other device type,
        /// unknow included, maps to None.
        /// </summary>
        public BizModel.PressureSensorType PressureTypeTurn(Selbera.Comm.Data.Common.PressureType type)
        {
            switch (type)
            {
                case Selbera.Comm.Data.Common.PressureType.Absolute:
                    return TalneRo.BizModel.PressureSensorType.A;
                case Selbera.Comm.Data.Common.PressureType.Gauge:
                    return TalneRo.BizModel.PressureSensorType.G;
                default:
                    return TalneRo.BizModel.PressureSensorType.None;
            }
        
        }
     
        /// <summary>
        /// Any device mode beyond the four known ones maps to UnKnown.
        /// </summary>
        public BizModel.PressureControlMode PressuerControlModelTurn(Selbera.Comm.Data.Common.PressureControlMode mode)
        {
            switch (mode)
            {
                case Selbera.Comm.Data.Common.PressureControlMode.Control:
                    return TalneRo.BizModel.PressureControlMode.Control;
                case Selbera.Comm.Data.Common.PressureControlMode.Measure:
                    // Measure and Idle collapse to the same Standby_Measure value.
                    return TalneRo.BizModel.PressureControlMode.Standby_Measure;
                case Selbera.Comm.Data.Common.PressureControlMode.Vent:
                    return TalneRo.BizModel.PressureControlMode.Vent;
                case Selbera.Comm.Data.Common.PressureControlMode.Idle:
                    return TalneRo.BizModel.PressureControlMode.Standby_Measure;
                default:
                    return TalneRo.BizModel.PressureControlMode.UnKnown;
            }
        }

        public BizModel.Pressure PressureTurn(Selbera.Domain.Mechanics.Pressure presure)
        {
            // Copies the numeric value and the unit's Display text directly, with no text round
            // trip.
            double value = presure.Value;
            string unit = presure.Unit.Display;
            return new BizModel.Pressure(value, unit);
        }

        public Boolean StableState(Selbera.Comm.Data.Common.PressureStableState state)
        {
            // Only Stable returns true; every other state, including unknown values, returns
            // false.
            switch (state)
            {
                case Selbera.Comm.Data.Common.PressureStableState.Stable:
                    return true;
            }
            return false;
        
        }

        public string SwitchOnOrOffTurn(Selbera.Comm.Data.Common.OpenCloseState state)
        {
            switch (state)
            {

                    
                // Close and any unlisted state both give "OFF"; only Open gives "ON".
                case Selbera.Comm.Data.Common.OpenCloseState.Close:
                    return "OFF";
                     
                case Selbera.Comm.Data.Common.OpenCloseState.Open:
                    return "ON";
                default:
                    return "OFF";
            }
        }


        public string GetOutsideModuleSN( BizModel.ModuleType type)
        {
            // Reads the serial number through the module's firmware accessor, FW_EPM_A or
            // FW_EPM_B. Inner and other types give an empty string.
            if (type == TalneRo.BizModel.ModuleType.ModuleA)
            {
                return hpc.FW_EPM_A.GetSN();
            }
            else if(type==TalneRo.BizModel.ModuleType.ModuleB)
            {
                return hpc.FW_EPM_B.GetSN();
            }
            else
                return "";
        }
        #endregion
    }

}
