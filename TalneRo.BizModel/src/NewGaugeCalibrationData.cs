/*
 * Stores the readings of a gauge calibration as a list of lists of set points and combines their
 * per-point checks into results for the whole run. The constructor builds the grid from nominal
 * pressures. Each point holds a back-reference to this object, which it uses to read the asset's
 * pressure range and rounding decimals. The base class does not serialize Owner, so DataMapping
 * must run after deserialization and before any point is evaluated.
 */
using System;
using System.Collections.Generic;

namespace TalneRo.BizModel
{
  /// <summary>
  /// Gauge calibration data
  /// </summary>
  [Serializable]
  public class NewGaugeCalibrationData : NewCalibrationData
  {
    private List<List<NewGaugeSetPointData>> _TestData = null;
    public List<List<NewGaugeSetPointData>> TestData
    {
      get { return _TestData; }
      set { _TestData = value; }
    }
    public NewGaugeCalibrationData(List<List<double>> points, Asset instrument)
      : base(instrument)
    {
      InitializeSetPoints(points);
    }
    /// <summary>
    /// Reuses the existing outer list, so a caller holding TestData sees it rebuilt in place.
    /// Readings start as NaN, which keeps every new point invalid until both values are entered.
    /// </summary>
    public List<List<NewGaugeSetPointData>> InitializeSetPoints(List<List<double>> pointLists)
    {
      if (_TestData == null)
        _TestData = new List<List<NewGaugeSetPointData>>();

      _TestData.Clear();
      for (int i = 0; i < pointLists.Count; i++)
      {
        _TestData.Add(new List<NewGaugeSetPointData>());
        for (int j = 0; j < pointLists[i].Count; j++)
        {
          _TestData[i].Add(new NewGaugeSetPointData(this) { SetPoint=pointLists[i][j], RefValue= double.NaN, UUTValue=double.NaN });
        }
      }

      return _TestData;
    }

    /// <summary>
    /// Counts only the outer lists; set points inside them are not counted.
    /// </summary>
    public override int GetCycles()
    {
      if (this.TestData != null)
        return this.TestData.Count;
      else
        return 0;
    }

    /// <summary>
    /// An empty grid passes because isPassed starts true. The break leaves only the inner list, and
    /// the result stays false once it is cleared.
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
    /// An empty grid fails here, unlike IsPass, but outer lists that are all empty still pass.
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
    /// Re-links each point to this object after deserialization, because the Owner field in the
    /// base class is not serialized.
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
