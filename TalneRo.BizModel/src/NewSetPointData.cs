using System;
using System.Drawing;

namespace TalneRo.BizModel
{
  /// <summary>
  /// Set point data base class.
  /// </summary>
  [Serializable]
  public abstract class NewSetPointData
  {
    private double _SetPoint;
    private double _RefValue;
    private double _UUTValue;
    /// <summary>
    /// Owner and every Bind field are not serialized; after deserialization Owner is null until the
    /// owning calibration data maps it back.
    /// </summary>
    [NonSerialized]
    private NewCalibrationData _Owner;
    [NonSerialized]
    private string _BindUUTNo;
    /// <summary>
    /// Only this bind field starts as an empty string; the other bind strings start as null.
    /// </summary>
    [NonSerialized]
    private string _BindRefValue = "";
    [NonSerialized]
    private string _BindUUTValue;
    [NonSerialized]
    private string _BindTolerance;
    [NonSerialized]
    private string _BindDeviation;
    [NonSerialized]
    private string _BindErrorPercent;
    [NonSerialized]
    private Image _BindPassImage;

    /// <summary>
    /// The owner gives access to the asset model and decimal settings that tolerance, deviation and
    /// pass checks read.
    /// </summary>
    public NewSetPointData(NewCalibrationData owner)
    {
      this._Owner = owner;
    }

    /// <summary>
    /// Gets or sets the set point
    /// </summary>
    public double SetPoint
    {
      get { return _SetPoint; }
      set { _SetPoint = value; }
    }

    /// <summary>
    /// Gets or sets the reference standard value
    /// </summary>
    public double RefValue
    {
      get { return _RefValue; }
      set { _RefValue = value; }
    }

    /// <summary>
    /// Gets or sets the UUT value
    /// </summary>
    public double UUTValue
    {
      get { return _UUTValue; }
      set { _UUTValue = value; }
    }

    /// <summary>
    /// Gets or sets the owner instance for the set point data
    /// </summary>
    public NewCalibrationData Owner
    {
      get { return _Owner; }
      set { _Owner = value; }
    }

    /// <summary>
    /// Gets if the data item is valid
    /// </summary>
    public bool IsValidData
    {
      // Computed on every read, so it follows the current reference and device values.
      get { return ValidInput(); }
    }

    /// <summary>
    /// Override to check if the entered values are valid
    /// </summary>
    /// <returns>True if the entered values are valid, otherwise false</returns>
    protected abstract bool ValidInput();

    /// <summary>
    /// Gets the tolerance
    /// </summary>
    public double Tolerance
    {
      // Computed on every read from the owner's model; subclasses return 0 when there is no owner.
      get { return GetTolerance(); }
    }

    /// <summary>
    /// Gets the deviation of UUT value from the reference value.
    /// </summary>
    public double Deviation
    {
      // Not cached; subclasses return a placeholder (9999 or NaN) when the input is invalid, so
      // check IsValidData before using it.
      get { return CalculateDeviation(); }
    }

    /// <summary>
    /// Gets a value indicating whether the test data passed or failed.
    /// </summary>
    /// <returns>Returns true if the test data passed, otherwise returns false.</returns>
    public bool Passed
    {
      // Computed on every read; invalid data always counts as failed.
      get { return IsPass(); }
    }

    /// <summary>
    /// Override to check if the test passed
    /// </summary>
    /// <returns>True if the test data passed, otherwise false</returns>
    protected abstract bool IsPass();

    /// <summary>
    /// Override to calculte the deviation of UUT value from the reference value
    /// </summary>
    /// <returns>A placeholder value if deviation can't be calculated for the specific
    /// calibration data and calibration method</returns>
    protected abstract double CalculateDeviation();


    /// <summary>
    /// Override to calculte tolerance based on the deviaiton data type: percent or engineering unit
    /// </summary>
    protected abstract double GetTolerance();

    /// <summary>
    /// Display strings and image for data binding; they are never derived from the numeric values
    /// here and must be set by the caller.
    /// </summary>
    public string BindUUTNo
    {
      get { return _BindUUTNo; }
      set { _BindUUTNo = value; }
    }
    public string BindRefValue
    {
      get { return _BindRefValue; }
      set { _BindRefValue = value; }
    }
    public string BindUUTValue
    {
      get { return _BindUUTValue; }
      set { _BindUUTValue = value; }
    }
    public string BindTolerance
    {
      get { return _BindTolerance; }
      set { _BindTolerance = value; }
    }
    public string BindDeviation
    {
      get { return _BindDeviation; }
      set { _BindDeviation = value; }
    }
    public string BindErrorPercent
    {
      get { return _BindErrorPercent; }
      set { _BindErrorPercent = value; }
    }
    public System.Drawing.Image BindPassImage
    {
      get { return _BindPassImage; }
      set { _BindPassImage = value; }
    }



  }
}
