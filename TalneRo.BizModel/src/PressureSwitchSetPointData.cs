/*
 * Records one set-point test of a pressure switch and judges it against its limits. The set and
 * reset readings start as NaN so that a reading not yet taken stays distinct from zero. The switch
 * Type, "High" or "Low", chooses which reading is compared with the base class's SetPoint. The gap
 * between the two readings is checked against a deadband window, and a pass needs both a set-point
 * error within Tolerance and a deadband error of zero.
 */
using System;


using TalneRo.Base;

namespace TalneRo.BizModel
{
    [Serializable]
    public class PressureSwitchSetPointData : SetPointData
    {
        private double _SetValue = double.NaN;
        private double _ResetValue = double.NaN;
        private PressureSwitchDetectingStatus _DetectingStatus = PressureSwitchDetectingStatus.OpenAndClosed;
        private double _switchTolerance = double.NaN;


        public double SetValue
        {
            get { return _SetValue; }
            set { _SetValue = value; }
        }

        public double ResetValue
        {
            get { return _ResetValue; }
            set { _ResetValue = value; }
        }

        public PressureSwitchDetectingStatus DetectingStatus
        {
            get { return _DetectingStatus; }
            set { _DetectingStatus = value; }
        }
        
        /// <summary>
        /// The window limits default to 0 until assigned, so an unset window accepts only a
        /// deadband of exactly 0.
        /// </summary>
        double _deadbandMin;
        double _deadbandMax;
        string _type;

        public double DeadbandMin
        {
            get { return _deadbandMin; }
            set { _deadbandMin = value; }
        }

        public double DeadbandMax
        {
            get { return _deadbandMax; }
            set { _deadbandMax = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public double SwitchTolerance
        {
            get { return _switchTolerance; }
            set { _switchTolerance = value; }
        }

        PressureSwitchStatus _switchStatus;

        public PressureSwitchStatus SwitchStatus
        {
            get { return _switchStatus; }
            set { _switchStatus = value; }
        }

        int _cycles;
        public int Cycles
        {
            get { return _cycles; }
            set { _cycles = value; }
        }

        public double GetDeadbandValue()
        {
            if (!IsValidData)
                return double.NaN;
            // Example: a set reading of 12.0 and a reset reading of 10.5 give 1.5. If either
            // reading is still NaN, the result is NaN.
            return System.Math.Abs(SetValue - ResetValue);
        }

        public double GetDeadbandError()
        {
            double rst = double.NaN;

            if (!IsValidData)
                return rst;
            double val = GetDeadbandValue();
            // Gives the signed distance outside the window. With limits 1 to 3, a deadband of 0.5
            // gives -0.5, 4 gives 1 and 2 gives 0. A NaN deadband fails every comparison and
            // leaves the result NaN.
            if (val >= DeadbandMin && val <= DeadbandMax)
            {
                rst = 0;
            }
            else if (val < DeadbandMin)
            {
                rst = val - DeadbandMin;
            }
            else if (val > DeadbandMax)
            {
                rst = val - DeadbandMax;
            }

            return rst;
        }

        public double SetPointError
        {
            get
            {
                return this.CalculateDeviation();
            }
        }


        protected override  bool ValidInput()
        {
            // Input counts as present when at least one of the two readings was recorded.
            if (double.IsNaN(SetValue) && double.IsNaN(ResetValue))
                return false;
            return true;
        }

        protected override bool IsPass()
        {
            if (!IsValidData)
                return false;
           
            // A NaN set-point error or deadband error makes its comparison false, so missing data
            // fails instead of passing.
            if (System.Math.Abs(SetPointError)<= Tolerance && GetDeadbandError()==0)
                return true;
            return false;
        }

        protected override double CalculateDeviation()
        {
            double error = double.NaN;
            if (!IsValidData)
                return error;
            // Type is compared case-sensitively, and any value other than "High" or "Low", null
            // included, leaves the error NaN. Example: High with a set reading of 10.2 and
            // SetPoint 10 gives 0.2; Low with SetPoint 5 and a reset reading of 4.8 gives 0.2.
            if (Type == "High")
            {
                error = SetValue - SetPoint;
            }
            else if (Type == "Low")
            {
                error = SetPoint - ResetValue;
            }
            return error;
        }

        protected override double GetTolerance()
        {
            if (!IsValidData)
                return double.NaN;
            return SwitchTolerance;
        }
    }
}
