using System;
using System.Linq;

namespace TalneRo.BizModel
{
  /// <summary>
  /// Transmitter model: adds the output signal range, its unit and the transfer function used to
  /// turn pressure into expected output.
  /// </summary>
  [Serializable]
  public class XmitModel: Model
  {
    /// <summary>
    /// Low and high define the output span; the span is used as a divisor, so equal values give
    /// infinite or NaN results.
    /// </summary>
    private double _XmitOutputLow;
    private double _XmitOutputHigh;
    private XmitOutputUnit _XmitOutputUnit;
    private TransferFunction _TransferFunction;

    /// <summary>
    /// Only the default constructor sets AssetType to Transmitter; the parameterised one leaves it
    /// at its default.
    /// </summary>
    public XmitModel()
    {
      AssetType = AssetType.Transmitter;
    }

    /// <summary>
    /// Constructs an XmitModel from a set of output values.
    /// </summary>
    /// <param name="xmitOutputLow">Current, voltage, or frequency output signal low</param>
    /// <param name="xmitOutputHigh">Current, voltage, or frequency output signal high</param>
    /// <param name="xmitOutputUnit">Current, voltage, or frequency output unit</param>
    /// <param name="transferFunction">Transfer function: linear or square root</param>
    public XmitModel(float xmitOutputLow, float xmitOutputHigh, XmitOutputUnit xmitOutputUnit, int transferFunction)
    {
      this.XmitOutputLow = xmitOutputLow;
      this.XmitOutputHigh = xmitOutputHigh;
      this.XmitOutputUnit = xmitOutputUnit;
      // The int is cast straight to the enum, so a value with no matching member is kept as is and
      // is neither linear nor square in later checks.
      this.TransferFunction = (TransferFunction)transferFunction;
    }

    /// <summary>
    /// Gets or sets transmitter signal low
    /// </summary>
    public double XmitOutputLow
    {
      get { return _XmitOutputLow; }
      set { _XmitOutputLow = value; }
    }

    /// <summary>
    /// Gets or sets transmitter signal high
    /// </summary>
    public double XmitOutputHigh
    {
      get { return _XmitOutputHigh; }
      set { _XmitOutputHigh = value; }
    }

    /// <summary>
    /// Gets or sets transmitter signal unit
    /// </summary>
    public XmitOutputUnit XmitOutputUnit
    {
      get { return _XmitOutputUnit; }
      set { _XmitOutputUnit = value; }
    }

    /// <summary>
    /// Gets or sets transfer function
    /// </summary>
    public TransferFunction TransferFunction
    {
      get { return _TransferFunction; }
      set { _TransferFunction = value; }
    }
  }
}
