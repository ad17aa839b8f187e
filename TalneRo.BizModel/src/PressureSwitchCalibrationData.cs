/*
 * Pressure-switch variant of calibration data that adds Resolution and a stored switch cycle
 * count, and makes CreateSetPoints produce PressureSwitchSetPointData points.
 */
using System;
using System.Collections.Generic;

namespace TalneRo.BizModel
{
    [Serializable()]
    public class PressureSwitchCalibrationData : CalibrationData
    {
        public double Resolution { get; set; }

        public int SwitchCycles { get; set; }

        public PressureSwitchCalibrationData(double pressureLow, double pressureHigh,
                                AccuracyType accuracyType, double accuracy,
                                AccuracyGradeASME accuracyGrade, List<Accuracy> segmentAccuracy,
                                double resolution, int cycles)
            : base(pressureLow, pressureHigh, accuracyType, accuracy, accuracyGrade, segmentAccuracy)
        {

            this.Resolution = resolution;
            SwitchCycles = cycles;
        }

        /// <summary>
        /// Sets only SetPoint and Owner; deadband limits, type and cycle count are filled only on
        /// the objects built by CreateSwitchSetPoints.
        /// </summary>
        public override SetPointData CreateSetPointDataObject(double point)
        {
            return new PressureSwitchSetPointData() { Owner = this, SetPoint = point };
        }        
    }
}
