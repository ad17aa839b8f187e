/*
 * Defines one calibration point: a target SetPoint, the readings taken at it, and the Owner
 * calibration data that supplies range and accuracy. The base class exposes IsValidData,
 * Deviation, Tolerance and Passed as thin wrappers over four abstract hooks. Each subclass chains
 * them: Passed checks validity, then compares the absolute Deviation with a Tolerance derived from
 * the owner's AccuracyType. Gauge points compare readings in pressure units against
 * PressureLow..PressureHigh. Transmitter points convert the standard pressure to an expected
 * output through the owner's PressureToEMF and compare in output units. Owner must be set before
 * these give a result.
 */
using System;
using System.Collections.Generic;

namespace TalneRo.BizModel
{
    #region SetPointData

    [Serializable()]
    public abstract class SetPointData
    {
        double _SetPoint;
        /// <summary>
        /// Excluded from serialization, so a deserialized point has no Owner until
        /// CalibrationData's getters or AddSetPointData assign it again; until then, IsValidData is
        /// false for the gauge and transmitter points.
        /// </summary>
        [NonSerialized]
        CalibrationData _Owner;

        public double SetPoint
        {
            get { return _SetPoint; }
            set { _SetPoint = value; }
        }

        public CalibrationData Owner
        {
            get
            {
                return _Owner;
            }
            set
            {
                _Owner = value;
            }
        }

        /// <summary>
        /// Hooks that each subclass implements; the public properties below only forward to them,
        /// so every read recomputes from the current readings and owner settings.
        /// </summary>
        protected abstract bool ValidInput();
        protected abstract bool IsPass();
        protected abstract double CalculateDeviation();
        protected abstract double GetTolerance();

        public bool IsValidData
        {
            get
            {
                return ValidInput();
            }
        }

        public double Tolerance
        {
            get
            {
                return GetTolerance();
            }
        }

        public double Deviation
        {
            get
            {
                return CalculateDeviation();
            }
        }

        public bool Passed
        {
            get
            {
                return IsPass();
            }
        }

    }

    /// <summary>
    /// Gauge point: the standard reading and the reading of the unit under test are both in
    /// pressure units and are compared directly.
    /// </summary>
    [Serializable()]
    public class GaugeSetPointData : SetPointData
    {
        /// <summary>
        /// NaN marks a reading not yet taken; ValidInput treats either NaN as incomplete input.
        /// </summary>
        double _STDValue = double.NaN;
        double _UUTValue = double.NaN;                       

        public double STDValue        
        {
            get { return _STDValue; }
            set { _STDValue = value; }
        }

        public double UUTValue
        {
            get { return _UUTValue; }
            set { _UUTValue = value; }
        }

        /// <summary>
        /// Deviation as a percent of the pressure span: on a 0 to 100 span, UUT 50.3 against STD
        /// 50.0 gives a deviation of 0.3 and an error of 0.3. It is NaN when either reading is
        /// missing. The span is read through a cast of Owner to GaugeCalibrationData.
        /// </summary>
        public double Error
        {
            get
            {
                if (!IsValidData)
                    return double.NaN;

                GaugeCalibrationData calData = Owner as GaugeCalibrationData;
  
                return Deviation / (calData.PressureHigh - calData.PressureLow) * 100;            
            }
        }

        /// <summary>
        /// Returns the owner's Accuracy value unchanged, whatever the AccuracyType.
        /// </summary>
        public double TolerancePercent
        {
            get
            {
                return Owner.Accuracy;
            }
        }

        /// <summary>
        /// Valid only with an owner and both readings present; Passed, Deviation and Error all
        /// depend on this check.
        /// </summary>
        protected override bool ValidInput()
        {
            if (this.Owner == null || double.IsNaN(STDValue) || double.IsNaN(UUTValue))
                return false;

            return true;
        }

        /// <summary>
        /// Missing readings fail. Otherwise the comparison is inclusive, so a deviation exactly
        /// equal to the tolerance passes.
        /// </summary>
        protected override bool IsPass()
        {
            if (!IsValidData)
                return false;

            return Math.Abs(Deviation) <= Tolerance;
        }


        /// <summary>
        /// UUT minus standard, so a positive value means the gauge reads high; it returns 0 when
        /// the input is incomplete.
        /// </summary>
        protected override double CalculateDeviation()
        {
            if (!IsValidData)
                return 0;

            return UUTValue - STDValue;
        }


        /// <summary>
        /// Without an owner there is nothing to scale by, so the tolerance is 0.
        /// </summary>
        protected override double GetTolerance()
        {
            if (Owner == null)
                return 0;

            GaugeCalibrationData calData = Owner as GaugeCalibrationData;            

            return GetToleranceByAccuracy(calData);
        }


        /// <summary>
        /// Returns an absolute tolerance in pressure units. An AccuracyType other than the three
        /// handled here, or a grade name not listed in the switch, leaves it at 0.
        /// </summary>
        private double GetToleranceByAccuracy(CalibrationData calData)
        {
            double tolerance = 0.0;
   
            if (calData.AccuracyType == AccuracyType.FullSpanPercent)
            {
                // Example: a span of 0 to 100 with Accuracy 0.5 gives 100 * 0.5 * 0.01 = 0.5.
                tolerance = (calData.PressureHigh - calData.PressureLow) * calData.Accuracy * 0.01;
            }
            else if (calData.AccuracyType == AccuracyType.Grade)
            {
                // Grades A, B and C are tighter in the middle half of the span; on 0 to 100 the
                // band boundaries are 25 and 75.
                double lowerRangePoint = calData.PressureLow;
                double lowerAccurateRangePoint = calData.PressureLow + (calData.PressureHigh - calData.PressureLow) * 0.25;
                double upperAccurateRangePoint = calData.PressureLow + (calData.PressureHigh - calData.PressureLow) * 0.75;
                double upperRangePoint = calData.PressureHigh;

                // Matched by the enum member's name, so renaming a member of AccuracyGradeASME
                // makes it fall through to a tolerance of 0.
                switch (calData.AccuracyGrade.ToString())
                {
                    // Grades A4 to A1 apply a flat percent of span everywhere: 0.1, 0.25, 0.5 and
                    // 1.0 percent, so A2 on 0 to 100 gives 0.5.
                    case "A4":
                        tolerance = (calData.PressureHigh - calData.PressureLow) * 0.1 * 0.01;
                        break;
                    case "A3":
                        tolerance = (calData.PressureHigh - calData.PressureLow) * 0.25 * 0.01;
                        break;
                    case "A2":
                        tolerance = (calData.PressureHigh - calData.PressureLow) * 0.5 * 0.01;
                        break;
                    case "A1":
                        tolerance = (calData.PressureHigh - calData.PressureLow) * 1.0 * 0.01;
                        break;
                    // The band is chosen by the UUT reading, not by the set point: on 0 to 100, a
                    // reading of 10 gets 2 percent (2.0) and a reading of 50 gets 1 percent (1.0).
                    // A reading outside PressureLow..PressureHigh matches neither branch and keeps
                    // 0.
                    case "A":
                        if ((this.UUTValue >= lowerRangePoint && this.UUTValue < lowerAccurateRangePoint)
                            || (this.UUTValue > upperAccurateRangePoint && this.UUTValue <= upperRangePoint))
                        {
                            tolerance = (calData.PressureHigh - calData.PressureLow) * 2 * 0.01;
                        }
                        else if (this.UUTValue >= lowerAccurateRangePoint && this.UUTValue <= upperAccurateRangePoint)
                        {
                            tolerance = (calData.PressureHigh - calData.PressureLow) * 1.0 * 0.01;
                        }
                        break;
                    // Same band split as grade A, with 3 percent at the ends and 2 percent in the
                    // middle; grade C below uses 4 and 3.
                    case "B":
                        if ((this.UUTValue >= lowerRangePoint && this.UUTValue < lowerAccurateRangePoint)
                            || (this.UUTValue > upperAccurateRangePoint && this.UUTValue <= upperRangePoint))
                        {
                            tolerance = (calData.PressureHigh - calData.PressureLow) * 3.0 * 0.01;
                        }
                        else if (this.UUTValue >= lowerAccurateRangePoint && this.UUTValue <= upperAccurateRangePoint)
                        {
                            tolerance = (calData.PressureHigh - calData.PressureLow) * 2.0 * 0.01;
                        }
                        break;
                    case "C":
                        if ((this.UUTValue >= lowerRangePoint && this.UUTValue < lowerAccurateRangePoint)
                            || (this.UUTValue > upperAccurateRangePoint && this.UUTValue <= upperRangePoint))
                        {
                            tolerance = (calData.PressureHigh - calData.PressureLow) * 4.0 * 0.01;
                        }
                        else if (this.UUTValue >= lowerAccurateRangePoint && this.UUTValue <= upperAccurateRangePoint)
                        {
                            tolerance = (calData.PressureHigh - calData.PressureLow) * 3.0 * 0.01;
                        }
                        break;
                    // Grade D is a flat 5 percent of span.
                    case "D":
                        tolerance = (calData.PressureHigh - calData.PressureLow) * 5.0 * 0.01;
                        break;
                }
            }
            else if (calData.AccuracyType == AccuracyType.Custom)
            {
                // Segments are tried in list order and the first whose range contains the UUT
                // reading wins, so where segments overlap the earlier one takes effect; a reading
                // in no segment gets 0.
                List<Accuracy> accuracyList = calData.SegmentAccuracy;

                for (var pointIndex = 0; pointIndex < accuracyList.Count; pointIndex++)
                {
                    if (this.UUTValue >= accuracyList[pointIndex].RangeMin
                        && this.UUTValue <= accuracyList[pointIndex].RangeMax)
                    {
                        // Percent of reading plus percent of the segment's own width: a reading of
                        // 50 in segment 0 to 100, with 0.1 percent of reading and 0.2 percent of
                        // range, gives 0.05 + 0.2 = 0.25.
                        tolerance = this.UUTValue * accuracyList[pointIndex].PercentReading * 0.01
                            + (accuracyList[pointIndex].RangeMax - accuracyList[pointIndex].RangeMin)
                            * accuracyList[pointIndex].PercentRange * 0.01;

                        break;
                    }
                }
            }

            return tolerance;
        }
    }

    /// <summary>
    /// Transmitter point: the owner converts the standard pressure into the output the transmitter
    /// should give, and the measured UUTEMF is compared with that in output units.
    /// </summary>
    [Serializable()]
    public class TransmitterSetPointData : SetPointData
    {
        double _STDPressureValue = double.NaN;
        double _UUTEMF = double.NaN;

        public double STDPressureValue
        {
            get
            {
                return _STDPressureValue;
            }
            set
            {
                _STDPressureValue = value;
            }
        }

        /// <summary>
        /// Expected output for the standard pressure, taken from the owner's transfer function; it
        /// is NaN until both the owner and the pressure are set. It is recomputed on every read and
        /// feeds Deviation and the grade and custom tolerance bands.
        /// </summary>
        public double TheoreticEMF
        {
            get
            {
                if (this.Owner == null || double.IsNaN(STDPressureValue))
                    return double.NaN;

                TransmitterCalibrationData calData = this.Owner as TransmitterCalibrationData;

                return calData.PressureToEMF(STDPressureValue);
            }
        }

        public double UUTEMF
        {
            get
            {
                return _UUTEMF;
            }
            set
            {
                _UUTEMF = value;
            }
        }

        /// <summary>
        /// Deviation as a percent of the output span: with a 4 to 20 output, a deviation of 0.08
        /// gives 0.08 / 16 * 100 = 0.5.
        /// </summary>
        public double Error
        {
            get
            {
                if (!IsValidData)
                    return double.NaN;

                TransmitterCalibrationData calData = this.Owner as TransmitterCalibrationData;
     
                return Deviation / (calData.XmitOutputHigh - calData.XmitOutputLow) * 100;
            }
        }

        public double TolerancePercent
        {
            get
            {
                return Owner.Accuracy;
            }
        }

        protected override double GetTolerance()
        {
            if (Owner == null)
                return 0;

            TransmitterCalibrationData calData = Owner as TransmitterCalibrationData;      

            return GetToleranceByAccuracy(calData);
        }

        /// <summary>
        /// Same inclusive comparison as the gauge point, but in output units.
        /// </summary>
        protected override bool IsPass()
        {
            if (!IsValidData)
                return false;

            return Math.Abs(Deviation) <= Tolerance;
        }

        /// <summary>
        /// Measured minus expected output; unlike the gauge version, incomplete input yields NaN
        /// rather than 0.
        /// </summary>
        protected override double CalculateDeviation()
        {
            if (!IsValidData)
                return double.NaN;

            return this.UUTEMF - TheoreticEMF;
        }

        protected override bool ValidInput()
        {
            if (this.Owner == null || double.IsNaN(STDPressureValue) || double.IsNaN(UUTEMF))
                return false;

            return true;
        }

        /// <summary>
        /// Follows the gauge calculation but in output units: the span is XmitOutputHigh -
        /// XmitOutputLow, and TheoreticEMF decides the band instead of a measured reading.
        /// </summary>
        private double GetToleranceByAccuracy(TransmitterCalibrationData calData)
        {
            double tolerance = 0.0;

            // Example: a 4 to 20 output with Accuracy 0.25 gives 16 * 0.25 * 0.01 = 0.04.
            if (calData.AccuracyType == AccuracyType.FullSpanPercent)
            {
                tolerance = (calData.XmitOutputHigh - calData.XmitOutputLow) * calData.Accuracy * 0.01;
            }
            else if (calData.AccuracyType == AccuracyType.Grade)
            {
                // On a 4 to 20 output, the grade band boundaries are 8 and 16.
                double XmitRange = calData.XmitOutputHigh - calData.XmitOutputLow;
                double lowerRangePoint = calData.XmitOutputLow;
                double lowerAccurateRangePoint = calData.XmitOutputLow+ XmitRange * 0.25;
                double upperAccurateRangePoint = calData.XmitOutputLow + XmitRange * 0.75;
                double upperRangePoint = calData.XmitOutputHigh;  
            
                switch (calData.AccuracyGrade.ToString())
                {
                    case "A4":
                        tolerance = XmitRange * 0.1 * 0.01;
                        break;
                    case "A3":
                        tolerance = XmitRange* 0.25 * 0.01;
                        break;
                    case "A2":
                        tolerance = XmitRange * 0.5 * 0.01;
                        break;
                    case "A1":
                        tolerance = XmitRange * 1.0 * 0.01;
                        break;
                    // With a 4 to 20 output, an expected output of 6 gets 2 percent of 16 (0.32),
                    // and an expected output of 12 gets 1 percent (0.16).
                    case "A":
                        if ((this.TheoreticEMF >= lowerRangePoint && this.TheoreticEMF < lowerAccurateRangePoint)
                            || (this.TheoreticEMF > upperAccurateRangePoint && this.TheoreticEMF <= upperRangePoint))
                        {
                            tolerance = XmitRange * 2 * 0.01;
                        }
                        else if (this.TheoreticEMF >= lowerAccurateRangePoint && this.TheoreticEMF <= upperAccurateRangePoint)
                        {
                            tolerance = XmitRange * 1.0 * 0.01;
                        }
                        break;
                    case "B":
                        if ((this.TheoreticEMF >= lowerRangePoint && this.TheoreticEMF < lowerAccurateRangePoint)
                            || (this.TheoreticEMF > upperAccurateRangePoint && this.TheoreticEMF <= upperRangePoint))
                        {
                            tolerance = XmitRange * 3 * 0.01;
                        }
                        else if (this.TheoreticEMF >= lowerAccurateRangePoint && this.TheoreticEMF <= upperAccurateRangePoint)
                        {
                            tolerance = XmitRange * 2.0 * 0.01;
                        }
                        break;
                    case "C":
                        if ((this.TheoreticEMF >= lowerRangePoint && this.TheoreticEMF < lowerAccurateRangePoint)
                            || (this.TheoreticEMF > upperAccurateRangePoint && this.TheoreticEMF <= upperRangePoint))
                        {
                            tolerance = XmitRange * 4 * 0.01;
                        }
                        else if (this.TheoreticEMF >= lowerAccurateRangePoint && this.TheoreticEMF <= upperAccurateRangePoint)
                        {
                            tolerance = XmitRange * 3.0 * 0.01;
                        }
                        break;
                    case "D":
                        tolerance = XmitRange * 5 * 0.01;
                        break;
                }
            }
            else if (calData.AccuracyType == AccuracyType.Custom)
            {
                List<Accuracy> accuracyList = calData.SegmentAccuracy;

                for (var pointIndex = 0; pointIndex < accuracyList.Count; pointIndex++)
                {
                    // Segment limits are stored in pressure and converted to output before
                    // comparison with TheoreticEMF, so SegmentAccuracy stays in pressure units for
                    // both point types.
                    if (this.TheoreticEMF >= calData.PressureToEMF(accuracyList[pointIndex].RangeMin) 
                    && this.TheoreticEMF <= calData.PressureToEMF(accuracyList[pointIndex].RangeMax))
                    {
                        // Percent of the expected output plus percent of the segment width in
                        // output units: mapping 0 to 100 linearly onto 4 to 20, with segment 0 to
                        // 100 at 0.1 and 0.2 percent, an expected output of 12 gives 0.012 + 0.032
                        // = 0.044.
                        tolerance = this.TheoreticEMF * accuracyList[pointIndex].PercentReading * 0.01
                            + (calData.PressureToEMF(accuracyList[pointIndex].RangeMax)
                            - calData.PressureToEMF(accuracyList[pointIndex].RangeMin))
                            * accuracyList[pointIndex].PercentRange * 0.01;
  
                        break;
                    }
                }
            }

            return tolerance;
        }
    }
    #endregion


}
