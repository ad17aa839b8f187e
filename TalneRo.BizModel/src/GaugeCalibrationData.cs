/*
 * Gauge variant of calibration data: it adds a Resolution value and makes CreateSetPoints produce
 * GaugeSetPointData points, whose tolerance and error are taken against PressureLow..PressureHigh.
 */
using System;
using System.Collections.Generic;

namespace TalneRo.BizModel
{
    #region Gauge Calibration Data
    [Serializable()]
    public class GaugeCalibrationData : CalibrationData
    {
        public double Resolution
        {
            set;
            get;
        }        

        public GaugeCalibrationData(double pressureLow, double pressureHigh,                                       AccuracyType accuracyType, double accuracy,                                        AccuracyGradeASME accuracyGrade, List<Accuracy> segmentAccuracy,                                       double resolution):                                        base(pressureLow,pressureHigh,accuracyType,accuracy,accuracyGrade,segmentAccuracy)
        {
            this.Resolution = resolution;
        }

        /// <summary>
        /// Each point is owned by this object from creation, so its tolerance can read the range
        /// and accuracy settings at once.
        /// </summary>
        public override SetPointData CreateSetPointDataObject(double point)
        {
            return new GaugeSetPointData() { Owner = this, SetPoint = point };
        }

    }

    #endregion
}
