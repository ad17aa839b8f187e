/*
 * Stores the readings of a transmitter calibration as a list of lists of set points and combines
 * their per-point checks into results for the whole run. It also converts a pressure into the
 * ideal output signal of the model, which its points call through their Owner reference. Like the
 * gauge version, DataMapping must re-link points after deserialization because Owner is not
 * serialized.
 */
using System;
using System.Collections.Generic;

namespace TalneRo.BizModel
{
  /// <summary>
  /// Transmitter calibration data
  /// </summary>
  [Serializable]
  public class NewTransmitterCalibrationData : NewCalibrationData
  {
    private List<List<NewTransmitterSetPointData>> _TestData = null;
    public List<List<NewTransmitterSetPointData>> TestData
    {
      get { return _TestData; }
      set { _TestData = value; }
    }
    public NewTransmitterCalibrationData(List<List<double>> points, Asset instrument)
      : base(instrument)
    {
      InitializeSetPoints(points);
    }

    /// <summary>
    /// Only SetPoint is assigned here. RefValue keeps its default of 0, while UUTEMF starts as NaN,
    /// so each new point stays invalid until an output reading is entered.
    /// </summary>
    public List<List<NewTransmitterSetPointData>> InitializeSetPoints(List<List<double>> pointLists)
    {
      if (_TestData == null)
        _TestData = new List<List<NewTransmitterSetPointData>>();
      _TestData.Clear();
      for (int i = 0; i < pointLists.Count; i++)
      {
        _TestData.Add(new List<NewTransmitterSetPointData>());
        for (int j = 0; j < pointLists[i].Count; j++)
        {
          _TestData[i].Add(new NewTransmitterSetPointData(this) { SetPoint = pointLists[i][j]});
        }
      }
      return _TestData;
    }

    public double PressureToEMF(double pressure)
    {
      // The cast assumes the asset's model is an XmitModel. A transfer function other than Linear
      // or Square returns NaN, and that NaN carries into TheoreticEMF and Deviation.
      XmitModel xmitModel = (this.Asset.Model as XmitModel);
      if (xmitModel.TransferFunction == TransferFunction.Linear)
      {
        // Linear example for a 0–100 pressure range and a 4–20 output: a pressure of 25 gives 4 +
        // 25 / 100 * 16 = 8.
        return xmitModel.XmitOutputLow + (pressure - xmitModel.PressureMin) / (xmitModel.PressureMax - xmitModel.PressureMin) * (xmitModel.XmitOutputHigh - xmitModel.XmitOutputLow);
      }
      else if ((xmitModel.TransferFunction == TransferFunction.Square))
      {
        return GetTheoryE_SquareRoot(pressure,xmitModel.PressureMax,xmitModel.PressureMin ,xmitModel.XmitOutputHigh,xmitModel.XmitOutputLow);
      }
      else
        return double.NaN;
    }
    public static double GetTheoryE_SquareRoot(double setP, double rangeUpper, double rangeLower, double VOrmAUpper,double VOrmALower)
    {
      // Example for the same ranges: a pressure of 25 gives 4 + 16 * sqrt(0.25) = 12. A pressure
      // below rangeLower takes the square root of a negative number, which returns NaN.
      return VOrmALower + (VOrmAUpper - VOrmALower) * Math.Sqrt((setP - rangeLower) / (rangeUpper - rangeLower));
    }

    public override int GetCycles()
    {
      if (this.TestData != null)
        return this.TestData.Count;
      else
        return 0;
    }

    /// <summary>
    /// An empty grid passes because isPassed starts true. The break exits only the inner loop.
    /// </summary>
    public override bool IsPass()
    {
      if (_TestData == null)
      {
        return false;
      }
      bool isPassed = true;
      for (int i = 0; i < _TestData.Count; i++)
      {
        for (int j = 0; j < _TestData[i].Count; j++)
        {
          if (!_TestData[i][j].Passed)
          {
            isPassed = false;
            break;
          }
        }
      }
      return isPassed;
    }

    public override void Clear()
    {
      if (_TestData != null)
      {
        _TestData.Clear();
      }
    }

    /// <summary>
    /// An empty outer list is invalid, but outer lists that hold only empty inner lists are
    /// reported as valid.
    /// </summary>
    public override bool IsValidData()
    {
      if (_TestData == null || _TestData.Count == 0)
      {
        return false;
      }
      for (int i = 0; i < _TestData.Count; i++)
      {
        for (int j = 0; j < _TestData[i].Count; j++)
        {
          if (!_TestData[i][j].IsValidData)
          {
            return false;
          }
        }
      }
      return true;
    }
    /// <summary>
    /// Restores each point's Owner after deserialization. Points read their ranges and decimals
    /// through Owner, so this must run before they are evaluated.
    /// </summary>
    public override void DataMapping()
    {
      for (int i = 0; i < _TestData.Count; i++)
      {
        for (int j = 0; j < _TestData[i].Count; j++)
        {
          _TestData[i][j].Owner = this;
        }
      }
    }

  }
}
