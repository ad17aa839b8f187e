/*
 * Evaluates one gauge reading against the unit's accuracy spec, with all values in pressure units.
 * Deviation is the unit reading minus the reference, and Error expresses it as a percent of the
 * model's pressure span. The tolerance comes from the owning calibration's model by one of three
 * accuracy schemes: full-span percent, an accuracy grade, or custom segments. Passed compares the
 * absolute deviation with that tolerance after both are rounded to the owner's RefDecimals.
 * Everything reads Owner, so a point that is not linked to a NewGaugeCalibrationData cannot be
 * evaluated.
 */
using System;
using System.Collections.Generic;
using TalneRo.Base;
using System.Xml.Serialization;

namespace TalneRo.BizModel
{
  /// <summary>
  /// Gauge set point data.
  /// </summary>
  [Serializable]
  public class NewGaugeSetPointData : NewSetPointData
  {
    /// <summary>
    /// Example: a deviation of 0.3 on a 0–100 range gives 0.3 / 100 * 100 = 0.3 percent of span. An
    /// invalid point returns NaN before the owner is read.
    /// </summary>
    public double Error
    {
      get
      {
        if (!this.IsValidData)
          return double.NaN;
        else
        {
          NewGaugeCalibrationData calData = this.Owner as NewGaugeCalibrationData;
          return this.Deviation / (calData.Asset.Model.PressureMax - calData.Asset.Model.PressureMin) * 100;
        }
      }
    }
    public NewGaugeSetPointData(NewCalibrationData owner)
      : base(owner)
    {
    }

    #region Override function

    /// <summary>
    /// Check if the entered values are valid
    /// </summary>
    /// <returns>True if the entered values are valid, otherwise false</returns>
    protected override bool ValidInput()
    {
      // Both readings are required, and InitializeSetPoints seeds them as NaN, so a point becomes
      // valid only after both are entered.
      if( this.Owner==null ||
        (( double.IsNaN(this.RefValue) )
        ||( double.IsNaN(this.UUTValue)) ))
        return false;
      else
        return true;
    }

    /// <summary>
    /// Check if the test passed
    /// </summary>
    /// <returns>True if the test data passed, otherwise false</returns>
    protected override bool IsPass()
    {
      // Validity is checked first, so Deviation never yields its invalid-data value here. The
      // comparison uses <=, so a deviation exactly equal to the tolerance passes.
      if (!this.IsValidData || this.Owner==null)
        return false;
      else
      {
        NewGaugeCalibrationData calData = (this.Owner as NewGaugeCalibrationData);
        double deviation = DataConverter.RoundDouble(Math.Abs(this.Deviation), calData.RefDecimals);
        double tolerance = DataConverter.RoundDouble(this.Tolerance, calData.RefDecimals);
        return (deviation <= tolerance);
      }
    }

    /// <summary>
    /// Calculte the deviation of UUT value from the reference value
    /// </summary>
    /// <returns>Return 9999 if deviation can't be calculated because the entered values are invalid.</returns>
    protected override double CalculateDeviation()
    {
      // Error and IsPass both check IsValidData before reading Deviation, so this branch matters
      // only to direct callers of Deviation.
      if( !this.IsValidData )
        return 9999;
      else
      return Convert.ToDouble((this.UUTValue-this.RefValue));
    }

    /// <summary>
    /// Calculte the tolerance by accurancy
    /// </summary>
    protected override double GetTolerance()
    {
      // With no owner, the tolerance is 0.
      if (this.Owner == null)
        return 0;
      else
      {
        NewGaugeCalibrationData calData = this.Owner as NewGaugeCalibrationData;
        return GetToleranceByAccuracy(calData);
      }
    }

    private double GetToleranceByAccuracy(NewGaugeCalibrationData calData)
    {
      double tolerance = 0;
      Model model = calData.Asset.Model;
      // Full-span example: with a range of 0–100 and an accuracy of 0.5, the tolerance is 100 *
      // 0.5 * 0.01 = 0.5 pressure units.
      if (model.AccuracyType == AccuracyType.FullSpanPercent)
      {
        tolerance = (model.PressureMax - model.PressureMin) * (double)model.Accuracy * 0.01;// 计算绝对容差
      }
      else if (model.AccuracyType == AccuracyType.Grade)
      {
        // For grades A, B and C, the band edges come from the pressure span. On a 0–100 range,
        // line2 is 25 and line3 is 75. line1 and line4 are not read.
        double span = model.PressureMax - model.PressureMin;
        double line1 = model.PressureMin; // 0%
        double line2 = model.PressureMin + span * 0.25;//25%
        double line3 = model.PressureMin + span * 0.75;//75%
        double line4 = model.PressureMax;
        switch (model.AccuracyGradeASME.ToString())
        {
          case "A4"://0.1
            tolerance = (model.PressureMax - model.PressureMin) * (double)0.1 * 0.01;// 计算绝对容差
            break;
          case "A3"://0.25
            tolerance = (model.PressureMax - model.PressureMin) * (double)0.25 * 0.01;
            break;
          case "A2"://0.50
            tolerance = (model.PressureMax - model.PressureMin) * (double)0.5 * 0.01;
            break;
          case "A1"://1
            tolerance = (model.PressureMax - model.PressureMin) * (double)1 * 0.01;
            break;
          case "A":
            // Grade A example on 0–100: a reference of 50 lies in [25, 75), which gives 1 percent
            // of span, a tolerance of 1.0. A reference of 80 gives 2 percent, a tolerance of 2.0.
            if (this.RefValue < line2 || this.RefValue >= line3)
            {
              tolerance = (model.PressureMax - model.PressureMin) * (double)2 * 0.01;
            }
            else if (this.RefValue >= line2 && this.RefValue < line3)
            {
              tolerance = (model.PressureMax - model.PressureMin) * (double)1 * 0.01;
            }
            break;
          case "B":
            if (this.RefValue < line2 || this.RefValue >= line3)
            {
              tolerance = (model.PressureMax - model.PressureMin) * (double)3 * 0.01;
            }
            else if (this.RefValue >= line2 && this.RefValue < line3)
            {
              tolerance = (model.PressureMax - model.PressureMin) * (double)2 * 0.01;
            }
            break;
          case "C":
            if (this.RefValue < line2 || this.RefValue >= line3)
            {
              tolerance = (model.PressureMax - model.PressureMin) * (double)4 * 0.01;
            }
            else if (this.RefValue >= line2 && this.RefValue < line3)
            {
              tolerance = (model.PressureMax - model.PressureMin) * (double)3 * 0.01;
            }
            break;
          case "D":
            tolerance = (model.PressureMax - model.PressureMin) * (double)5 * 0.01;
            // A grade string matching no case leaves the tolerance at 0.
            break;
        }
      }
      else if (model.AccuracyType == AccuracyType.Custom)
      {
        // Each segment adds a percent of the reading to a percent of the span. A reference below
        // the first segment's RangeMin, or at or above the last segment's RangeMax, uses the last
        // segment. A reference in a gap between segments matches none and keeps 0, as does an
        // empty segment list.
        List<Accuracy> accs = model.SegmentAccuracys;
        int segCount = accs.Count;
        for( int i=0; i<segCount; i++)
        {
          if (this.RefValue < accs[0].RangeMin || this.RefValue >= accs[segCount - 1].RangeMax)
          {
            tolerance = this.RefValue * accs[segCount - 1].PercentReading * 0.01 +
              (model.PressureMax - model.PressureMin) * accs[segCount - 1].PercentRange * 0.01;
            break;
          }
          if (RefValue >= accs[i].RangeMin && RefValue < accs[i].RangeMax)
          {
            tolerance = this.RefValue * accs[i].PercentReading * 0.01 +
              (model.PressureMax - model.PressureMin) * accs[i].PercentRange * 0.01;
            break;
          }

        }
      }
      return tolerance;
    }
    #endregion
  }
}
