/*
 * Evaluates one transmitter reading in output-signal units, not in pressure. The reference
 * pressure is converted to an ideal output, TheoreticEMF, through the owner's PressureToEMF.
 * Deviation is the measured output UUTEMF minus that ideal value, and Error expresses it as a
 * percent of the output span. The tolerance follows the same three accuracy schemes as the gauge
 * version but scales by the output span. Passed compares the absolute deviation with the tolerance
 * after both are rounded to the owner's UUTDecimals.
 */
using System;
using System.Collections.Generic;
using TalneRo.Base;
using System.Xml.Serialization;

namespace TalneRo.BizModel
{
  /// <summary>
  /// Transmitter set point data.
  /// </summary>
  [Serializable]
  public class NewTransmitterSetPointData : NewSetPointData
  {
    /// <summary>
    /// Starts as NaN so that a new point fails ValidInput until a measured output is set.
    /// </summary>
    private double _UUTEMF = double.NaN;

    public NewTransmitterSetPointData(NewCalibrationData owner)
      : base(owner)
    {
    }

    /// <summary>
    /// Returns NaN without an owner or a reference, and otherwise the model's ideal output at
    /// RefValue.
    /// </summary>
    public double TheoreticEMF
    {
      get 
      {
        if (Owner == null || double.IsNaN(RefValue)) return double.NaN;
        NewTransmitterCalibrationData caliData= Owner as NewTransmitterCalibrationData;
        return caliData.PressureToEMF(this.RefValue); 
      }
    }

    public double UUTEMF
    {
      get { return _UUTEMF; }
      set { _UUTEMF = value; }
    }

    public double Error
    {
      get
      {
        if (!IsValidData) return double.NaN;
        // Example: a deviation of 0.08 on a 4–20 output gives 0.08 / 16 * 100 = 0.5 percent of
        // span.
        XmitModel xmitModel = (Owner.Asset.Model as XmitModel);
        return this.Deviation / (xmitModel.XmitOutputHigh - xmitModel.XmitOutputLow) * 100;
      }
    }

    public double TolerancePercent
    {
      get
      {
        // Returns the model's Accuracy value as it is, with no conversion to output units.
        return this.Owner.Asset.Model.Accuracy;
      }
    }

    #region Override function

    /// <summary>
    /// Check if the entered values are valid
    /// </summary>
    /// <returns>True if the entered values are valid, otherwise false</returns>
    protected override bool ValidInput()
    {
      // Validity rests on UUTEMF, not UUTValue, so a point is valid once it has an owner, a
      // reference pressure and a measured output.
      if (Owner == null ||double.IsNaN(this.RefValue) || double.IsNaN(this.UUTEMF))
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
      // Validity is checked first, so the owner cast is only reached with Owner set. Ties between
      // deviation and tolerance pass.
      if (!IsValidData)
        return false;
      else
      {
        NewTransmitterCalibrationData calData = (this.Owner as NewTransmitterCalibrationData);
        double deviation = DataConverter.RoundDouble(Math.Abs(this.Deviation), calData.UUTDecimals);
        double tolerance = DataConverter.RoundDouble(this.Tolerance, calData.UUTDecimals);

        return (deviation <= tolerance);
      }
    }

    /// <summary>
    /// Calculte the deviation of UUT value from the reference value
    /// </summary>
    /// <returns>Return double.NaN if deviation can't be calculated because the entered values are invalid.</returns>
    protected override double CalculateDeviation()
    {
      // If the transfer function is not supported, TheoreticEMF is NaN, so the deviation is NaN
      // even for a valid point.
      if (!IsValidData)
        return double.NaN;
      else
        return this.UUTEMF - this.TheoreticEMF;

    }

    protected override double GetTolerance()
    {
      if (Owner == null)
        return 0;
      else
      {
        NewTransmitterCalibrationData calData = Owner as NewTransmitterCalibrationData;
        return GetToleranceByAccuracy(calData);
      }
    }

    private double GetToleranceByAccuracy(NewTransmitterCalibrationData calData)
    {
      double tolerance = 0;
      XmitModel model =  calData.Asset.Model as XmitModel;
      if (model.AccuracyType == AccuracyType.FullSpanPercent)
      {
        tolerance = (model.XmitOutputHigh - model.XmitOutputLow) * (double)model.Accuracy * 0.01;// 计算绝对容差
      }
      else if (model.AccuracyType == AccuracyType.Grade)
      {
        // Grade bands lie on the output scale. For a 4–20 output, line2 is 8 and line3 is 16, and
        // they are compared against TheoreticEMF, not the reference pressure.
        double span = model.XmitOutputHigh - model.XmitOutputLow;
        double line1 = model.XmitOutputLow; // 0%
        double line2 = model.XmitOutputLow + span * 0.25;//25%
        double line3 = model.XmitOutputLow + span * 0.75;//75%
        double line4 = model.XmitOutputHigh;
        switch (model.AccuracyGradeASME.ToString())
        {
          case "A4":
            tolerance = span * (double)0.1 * 0.01;// 计算绝对容差
            break;
          case "A3":
            tolerance = span * (double)0.25 * 0.01;
            break;
          case "A2":
            tolerance = span * (double)0.5 * 0.01;
            break;
          case "A1":
            tolerance = span * (double)1 * 0.01;
            break;
          case "A":
            // Grade A example on 4–20: a TheoreticEMF of 12 lies in [8, 16), which gives 1 percent
            // of 16, a tolerance of 0.16. A TheoreticEMF of 18 gives 2 percent, a tolerance of
            // 0.32.
            if (this.TheoreticEMF < line2 || this.TheoreticEMF >= line3)
            {
              tolerance = span * (double)2 * 0.01;
            }
            else if (this.TheoreticEMF >= line2 && this.TheoreticEMF < line3)
            {
              tolerance = span * (double)1 * 0.01;
            }
            break;
          case "B":
            if (this.TheoreticEMF < line2 || this.TheoreticEMF >= line3)
            {
              tolerance = span * (double)3 * 0.01;
            }
            else if (this.TheoreticEMF >= line2 && this.TheoreticEMF < line3)
            {
              tolerance = span * (double)2 * 0.01;
            }
            break;
          case "C":
            if (this.TheoreticEMF < line2 || this.TheoreticEMF >= line3)
            {
              tolerance = span * (double)4 * 0.01;
            }
            else if (this.TheoreticEMF >= line2 && this.TheoreticEMF < line3)
            {
              tolerance = span * (double)3 * 0.01;
            }
            break;
          case "D":
            tolerance = span * (double)5 * 0.01;
            break;
        }
      }
      else if (model.AccuracyType == AccuracyType.Custom)
      {
        // Segments are chosen by RefValue, in pressure, but the reading term uses TheoreticEMF, in
        // output units. Out-of-range references use the last segment. A reference in a gap, or an
        // empty list, leaves the tolerance at 0.
        List<Accuracy> accs = model.SegmentAccuracys;
        int segCount = accs.Count;
        for (int i = 0; i < segCount; i++)
        {
          if (this.RefValue < accs[0].RangeMin || this.RefValue >= accs[segCount - 1].RangeMax)
          {
            tolerance = this.TheoreticEMF * accs[segCount - 1].PercentReading * 0.01 +
              (model.XmitOutputHigh - model.XmitOutputLow) * accs[segCount - 1].PercentRange * 0.01;
            break;
          }
          if (RefValue >= accs[i].RangeMin && RefValue < accs[i].RangeMax)
          {
            tolerance = this.TheoreticEMF * accs[i].PercentReading * 0.01 +
              (model.XmitOutputHigh - model.XmitOutputLow) * accs[i].PercentRange * 0.01;
            break;
          }

        }
      }
      return tolerance;
    }
    #endregion
    

  }
}
