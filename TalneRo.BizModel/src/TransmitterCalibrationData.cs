/*
 * Transmitter variant of calibration data: besides the pressure range, it holds the output range
 * and unit and a transfer function, and PressureToEMF maps a pressure to the output the
 * transmitter should produce. TransmitterSetPointData points, created here with this object as
 * owner, call that mapping for their expected output and their tolerance bands.
 */
using System;
using System.Collections.Generic;

namespace TalneRo.BizModel
{
    [Serializable()]
    public class TransmitterCalibrationData : CalibrationData
    {
        public double Resolution
        {
            get;
            set;
        }

        public double XmitOutputLow
        {
            get;
            set;
        }

        public double XmitOutputHigh
        {
            get;
            set;
        }

        public XmitOutputUnit XmitUnit
        {
            get;
            set;
        }  
      

        public TransferFunction Function
        {
            get;
            set;
        }

        public TransmitterCalibrationData(double pressureLow, double pressureHigh,
                                AccuracyType accuracyType, double accuracy,
                                AccuracyGradeASME accuracyGrade, List<Accuracy> segmentAccuracy,
                                double resolution, double xmitOutputLow, double xmitOutputHigh,
                                XmitOutputUnit xmitUnit, TransferFunction transferFunction)
                :base(pressureLow,pressureHigh,accuracyType,accuracy,accuracyGrade,segmentAccuracy)
        {
           
            this.Resolution = resolution;
            this.XmitOutputLow = xmitOutputLow;
            this.XmitOutputHigh = xmitOutputHigh;
            this.XmitUnit = xmitUnit;
            this.Function = transferFunction;
        }

        /// <summary>
        /// Linear maps the pressure span proportionally onto the output span: 0 to 100 onto 4 to 20
        /// turns 25 into 4 + 0.25 * 16 = 8. Any transfer function other than Linear or Square
        /// yields NaN.
        /// </summary>
        public double PressureToEMF(double pressure)
        {
            if (Function == TransferFunction.Linear)
            {
                return XmitOutputLow + (pressure - PressureLow) / (PressureHigh - PressureLow) * (XmitOutputHigh - XmitOutputLow);
            }
            else if (Function == TransferFunction.Square)
            {
                return GetTheoryE_SquareRoot(pressure, PressureHigh, PressureLow, XmitOutputHigh, XmitOutputLow);
            }            
            else
                return double.NaN;
        }

        /// <summary>
        /// Output rises with the square root of the pressure fraction: with the same ranges, 25
        /// gives 4 + 16 * sqrt(0.25) = 12. A pressure below rangeLower makes the fraction negative,
        /// and Math.Sqrt then returns NaN.
        /// </summary>
        public static double GetTheoryE_SquareRoot(double setP, double rangeUpper, double rangeLower, double VOrmAUpper, double VOrmALower)
        {
            return VOrmALower + (VOrmAUpper - VOrmALower) * Math.Sqrt((setP - rangeLower) / (rangeUpper - rangeLower));
        }

        public override SetPointData CreateSetPointDataObject(double pointPrssure)
        {
            return new TransmitterSetPointData() { Owner = this, SetPoint = pointPrssure};
        }
    }
}
