/*
 * Holds one pressure switch set point's measured set and reset readings and checks them against
 * the asset's specification. Deviation is measured from the set point in the direction given by
 * Type. The deadband (the gap between set and reset) must fall inside the DeadbandMin–DeadbandMax
 * window. Tolerance comes from the asset model's pressure span and accuracy. IsPass needs both the
 * deviation and the deadband check to succeed, and the base class calls the overridden hooks.
 */
using System;
using TalneRo.Base;
using TalneRo.BizModel;
using NLog;

namespace TalneRo.BizModel{
	[global::System.Serializable]
	public class NewPressureSwitchSetPointData :NewSetPointData{

		#region "Constructors"
		public NewPressureSwitchSetPointData(NewCalibrationData owner)
			:base(owner)
		{
			
		}
		#endregion

		#region "Fields"
		double _DeadbandMin;
		double _DeadbandMax;
		string _Type;
		int _Cycles;
		#endregion

		#region "Properties"
/// <summary>
/// NaN marks a reading not yet taken.
/// </summary>
private double _SetValue = double.NaN;
		#endregion
		public double SetValue 
		{
			get
			{
				return _SetValue;

			}
			set
			{
				_SetValue = value;
			}
		}
		private double _ResetValue = double.NaN;
		public double ResetValue
		{
			
			get
			{
				return _ResetValue;

			}
			set
			{
				_ResetValue = value;
			}
		}
		public double DeadbandMin {
			get { return _DeadbandMin; }
			set { _DeadbandMin = value; }
		}
		public double DeadbandMax {
			get { return _DeadbandMax; }
			set { _DeadbandMax = value; }
		}
		public string Type {
			get { return _Type; }
			set { _Type = value; }
		}
		public double SwitchTolerance {
			get
			{
                if (Owner == null) return double.NaN;
				Asset asset = Owner.Asset;

                // Accuracy is a percent of span, so a range of 0 to 100 with Accuracy 0.5 gives a
                // tolerance of 0.5. This assumes Owner.Asset and its Model are set.
                return (asset.Model.PressureMax - asset.Model.PressureMin) * asset.Model.Accuracy * 0.01;
			}
		}
		public double SetPointError
		{
			get
            {
                return CalculateDeviation();
            }
		}
		public int Cycles {
			get { return _Cycles; }
			set { _Cycles = value; }
		}
		#region "Private Methods"
		#endregion
		#region "Virtual Methods"

		public double GetDeadbandValue()
		{
            if (!IsValidData) return double.NaN;
            // Rounding to 5 places removes floating noise. Set 10.2 with reset 9.9 gives 0.3.
            return  Math.Abs( Math.Round(this.SetValue - this.ResetValue, 5));
		}
		public double GetDeadbandError()
		{
			double result = Double.NaN;
            if (!IsValidData) return result;

            double deadBandValue = GetDeadbandValue();
            
            // Inside the window the error is 0. Below it the error is negative and above it
            // positive: with min 0.5 and max 1.0, a deadband of 0.3 gives -0.2. A NaN deadband
            // fails every test and stays NaN.
            if (deadBandValue >= this.DeadbandMin && deadBandValue <= this.DeadbandMax)
            {
                result = 0.0;
            }
            else if (deadBandValue < this.DeadbandMin)
            {
                result = Math.Round(deadBandValue - this.DeadbandMin, 7);
            }
            else if (deadBandValue > this.DeadbandMax)
            {
                result =Math.Round(deadBandValue - this.DeadbandMax, 7);
            }

			return result;
		}


		protected override bool ValidInput()
		{
            // Input counts as valid if either reading is present.
            if (Double.IsNaN(SetValue) && Double.IsNaN(ResetValue)) return false;
            else   return true;
		}
		protected override bool IsPass() {
			if (!this.IsValidData) {
				return false;
			}else {
				NewPressureSwitchCalibrationData owner = this.Owner as NewPressureSwitchCalibrationData;
                // Both values are rounded to the owner's UUTDecimals before comparing, so the
                // check works at the displayed precision.
                double deviation = DataConverter.RoundDouble(Math.Abs(this.Deviation), owner.UUTDecimals);
                double tolerance = DataConverter.RoundDouble(this.Tolerance, owner.UUTDecimals);
                
				//== Validate the SET Point
				if ((deviation <= tolerance) && GetDeadbandError() == 0.0)
            	{
					return true;
				} else{
					return false;
				}
			}
		}
		protected override double CalculateDeviation()
		{
			double result = double.NaN;
			if (!this.IsValidData) {
				return result;
			}else{
                // With a set point of 50, a High switch tripping at 50.4 gives 0.4. A Type other
                // than High or Low leaves the result NaN.
                if (Type == "High")
                {
                    result = Math.Round(SetValue - SetPoint, 7);
                }
                else if (Type == "Low")
                {
                    result = Math.Round(SetPoint - SetValue, 7);
				}
			}
			return result;
		}
		protected override double GetTolerance()
		{
			if ((this.IsValidData == false)) {
				return double.NaN;
			} else {
                return SwitchTolerance;
			}
		}
		#endregion
	}
}
