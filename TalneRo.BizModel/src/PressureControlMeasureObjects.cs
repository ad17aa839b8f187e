/*
 * Holds readings taken from a digital pressure controller. MeasureData stores four value and unit
 * string pairs and reads each one back trimmed and never null. Its equality compares those
 * normalized strings. PressureControllerMeasureValue captures one controller state: target and
 * current Pressure, an electrical value and unit as strings, the control mode, and stable, fault
 * and range-changing flags. It offers a shared Empty instance for when there is no reading.
 * ValidateReceiveIOData is a virtual hook, and in this base class it accepts every reading.
 */
using System;

using TalneRo.Base;

namespace TalneRo.BizModel
{
    // 测量值描述
    public struct MeasureData
    {
        /// <summary>
        /// The fields may hold null or padded text. Each getter first replaces a null field with
        /// string.Empty and then returns a trimmed copy, so readers never see null.
        /// </summary>
        private string _P_value;
        private string _P_unit;
        private string _I_value;
        private string _I_unit;
        private string _S_value;
        private string _S_unit;
        private string _V_value;
        private string _V_unit;

        public string P_Value
        {
            // Example: after P_Value = "  12.5 ", the getter returns "12.5". When nothing has been
            // assigned, it returns "".
            get { if (_P_value == null) _P_value = string.Empty; return _P_value.Trim(); }
            set { _P_value = value; }
        }
        public string P_Unit
        {
            get { if (_P_unit == null) _P_unit = string.Empty; return _P_unit.Trim(); }
            set { _P_unit = value; }
        }
        public string I_Value
        {
            get { if (_I_value == null) _I_value = string.Empty; return _I_value.Trim(); }
            set { _I_value = value; }
        }
        public string I_Unit
        {
            get { if (_I_unit == null) _I_unit = string.Empty; return _I_unit.Trim(); }
            set { _I_unit = value; }
        }
        public string S_Value
        {
            get { if (_S_value == null) _S_value = string.Empty; return _S_value.Trim(); }
            set { _S_value = value; }
        }
        public string S_Unit
        {
            get { if (_S_unit == null) _S_unit = string.Empty; return _S_unit.Trim(); }
            set { _S_unit = value; }
        }
        public string V_Value
        {
            get { if (_V_value == null) _V_value = string.Empty; return _V_value.Trim(); }
            set { _V_value = value; }
        }
        public string V_Unit
        {
            get { if (_V_unit == null) _V_unit = string.Empty; return _V_unit.Trim(); }
            set { _V_unit = value; }
        }

        /// <summary>
        /// Compares all eight pairs through their getters, so a null field equals "" and " kPa"
        /// equals "kPa". Any argument that is not a MeasureData, null included, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is MeasureData)
            {
                MeasureData objComparison = (MeasureData)obj;
                if (I_Unit == objComparison.I_Unit
                    && I_Value == objComparison.I_Value
                    && P_Unit == objComparison.P_Unit
                    && P_Value == objComparison.P_Value
                    && S_Unit == objComparison.S_Unit
                    && S_Value == objComparison.S_Value
                    && V_Unit == objComparison.V_Unit
                    && V_Value == objComparison.V_Value)
                {
                    return true;
                }
                else
                    return false;
            }
            return false;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// This is the default instance, with all eight fields null, so every getter on it returns
        /// "".
        /// </summary>
        public static readonly MeasureData empty = new MeasureData();
    }

    // 记录所有通用项
    /// <summary>
    /// 数字压力控制器的仪表对象
    /// </summary>
    [Serializable]
    public class PressureControllerMeasureValue
    {
        /// <summary>
        /// Stores the arguments exactly as given, with no validation, so null strings are accepted.
        /// </summary>
        public PressureControllerMeasureValue(Pressure targetPressure, Pressure currentPressure, string electricalValue, string electricalUnit, bool stableState, PressureControlMode controlMode, bool fault, bool rangeChangingState)
        {
            this._targetPressure = targetPressure;
            this._currentPressure = currentPressure;
            this._currentElectricalValue = electricalValue;
            this.CurrentElectricalUnit = electricalUnit;
            this._stableState = stableState;
            this._controlMode = controlMode;
            this._fault = fault;
            this._rangeChangingState = rangeChangingState;
        }

        /// <summary>
        /// 表示文件空缺的测量值
        /// </summary>
        public static PressureControllerMeasureValue Empty
        {
            // Returns the same shared instance on every call. Its properties have public setters,
            // so a change made through Empty is seen by all code that uses Empty.
            get
            {
                return _Empty;
            }
        }

        public Pressure TargetPressure
        {
            get { return this._targetPressure; }
            set { this._targetPressure = value; }
        }
        public Pressure CurrentPressure
        {
            get { return this._currentPressure; }
            set { this._currentPressure = value; }
        }
        public string CurrentElectricalValue
        {
            get { return this._currentElectricalValue; }
            set { this._currentElectricalValue = value; }
        }
        public string CurrentElectricalUnit
        {
            get { return this._currentElectricalUnit; }
            set { this._currentElectricalUnit = value; }
        }
        public bool StableState
        {
            get { return this._stableState; }
            set { this._stableState = value; }
        }
        public PressureControlMode ControlMode
        {
            get { return this._controlMode; }
            set { this._controlMode = value; }
        }
        public bool IsFault
        {
            get { return this._fault; }
            set { this._fault = value; }
        }
        public bool RangeChangingState
        {
            get { return this._rangeChangingState; }
            set { this._rangeChangingState = value; }
        }

        /// <summary>
        /// The base version accepts every reading. A derived class can override it to reject
        /// received data before that data is used.
        /// </summary>
        public virtual bool ValidateReceiveIOData()
        {
            return true;
        }


        private Pressure _targetPressure;  // 目标压力
        private Pressure _currentPressure;  // 当前压力
        private string _currentElectricalValue;  // 当前电量值
        private string _currentElectricalUnit;  // 当前电量单位
        private bool _stableState;  // 稳定状态
        private PressureControlMode _controlMode;  // 控制模式
        private bool _fault;  // 故障　
        private bool _rangeChangingState;  // 正在自动量程切换

        /// <summary>
        /// Built once by the static initializer with Pressure.Empty for both pressures, null
        /// electrical value and unit, UnKnown control mode and all three flags false.
        /// </summary>
        private static PressureControllerMeasureValue _Empty = new PressureControllerMeasureValue(
           Pressure.Empty, Pressure.Empty, null, null, false, PressureControlMode.UnKnown, false, false);
    }
}
