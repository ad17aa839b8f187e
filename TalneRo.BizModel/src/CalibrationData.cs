/*
 * Holds the set points of one calibration run as a list of cycles, each a list of SetPointData,
 * together with the pressure range and accuracy settings those points read through their Owner to
 * compute tolerance and pass/fail. Subclasses supply CreateSetPointDataObject, so CreateSetPoints
 * builds the right point type. AddSetPointData and the getters assign Owner = this on each point
 * they touch. Switch points live in a separate collection nested point-then-cycle, the reverse of
 * the cycle-then-point order of the main collection.
 */
using System;
using System.Collections.Generic;

namespace TalneRo.BizModel
{
    #region Calibration Data class

    [Serializable()]
    public abstract class CalibrationData
    {
        /// <summary>
        /// Outer index is the cycle and inner index is the point within that cycle, and Cycles
        /// counts the outer lists. It is null when the parameterless constructor is used, which is
        /// why most members below test for null before touching it.
        /// </summary>
        protected List<List<SetPointData>> _SetPointDataCollection; 
        /// <summary>
        /// Nested by switch point first, then by cycle: each inner list holds switchCycles copies
        /// of one point. Only CreateSwitchSetPoints fills it, and IsPass never reads it.
        /// </summary>
        public List<List<PressureSwitchSetPointData>> _SwitchSetPointDataCollection;

        /// <summary>
        /// Lower end of the pressure span. PressureHigh - PressureLow is the span that gauge
        /// tolerance and gauge error percent are scaled by.
        /// </summary>
        public double PressureLow
        {
            get;
            set;
        }

        public double PressureHigh
        {
            get;
            set;
        }


        /// <summary>
        /// Selects how set points turn Accuracy, AccuracyGrade or SegmentAccuracy into a tolerance;
        /// only the setting matching the type is read.
        /// </summary>
        public AccuracyType AccuracyType
        {
            get;
            set;
        }

        /// <summary>
        /// Percent of span used when AccuracyType is FullSpanPercent; for example, 0.5 on a 0 to
        /// 100 span gives a tolerance of 0.5.
        /// </summary>
        public double Accuracy
        {
            get;
            set;
        }

        /// <summary>
        /// Read only for AccuracyType.Grade, and matched there by the enum member's name.
        /// </summary>
        public AccuracyGradeASME AccuracyGrade
        {
            get;
            set;
        }

        /// <summary>
        /// Read only for AccuracyType.Custom: the first segment whose RangeMin..RangeMax contains
        /// the reading supplies the tolerance.
        /// </summary>
        public List<Accuracy> SegmentAccuracy
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves both collections null; Cycles, IsPass, Clear and AddSetPointData handle that
        /// state.
        /// </summary>
        public CalibrationData()
        {

        }

        public CalibrationData(double pressureLow, double pressureHigh, 
            AccuracyType accuracyType, double accuracy, 
            AccuracyGradeASME accuracyGrade, List<Accuracy> segmentAccuracy)                       
        {

            this.PressureLow = pressureLow;
            this.PressureHigh = pressureHigh;
            this.AccuracyType = accuracyType;
            this.Accuracy = accuracy;
            this.AccuracyGrade = accuracyGrade;
            this.SegmentAccuracy = segmentAccuracy;

            // Starting with empty lists lets CreateSetPoints and CreateSwitchSetPoints clear and
            // refill them straight away.
            this._SetPointDataCollection = new List<List<SetPointData>>();
            this._SwitchSetPointDataCollection = new List<List<PressureSwitchSetPointData>>();
        }

        /// <summary>
        /// Number of cycles, or 0 when the collection was never created.
        /// </summary>
        public int Cycles
        {
            get
            {
                if (_SetPointDataCollection == null)
                    return 0;

                return _SetPointDataCollection.Count;
            }
        }

        /// <summary>
        /// A run with no cycles counts as failed. Otherwise every point of every cycle must report
        /// Passed, and the first failing point ends the scan. Cycles with no points add nothing, so
        /// [[], []] passes. Gauge and transmitter points report Passed false while their readings
        /// are incomplete.
        /// </summary>
        public bool IsPass()
        {
            if (_SetPointDataCollection == null || _SetPointDataCollection.Count == 0)
                return false;

            for (var cycleIndex = 0; cycleIndex < _SetPointDataCollection.Count; cycleIndex++)
            {
                for (var pointIndex = 0; pointIndex < _SetPointDataCollection[cycleIndex].Count; pointIndex++)
                {
                    if (!_SetPointDataCollection[cycleIndex][pointIndex].Passed)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public abstract SetPointData CreateSetPointDataObject(double point);

        /// <summary>
        /// Removes every cycle, so Cycles drops to 0 and IsPass returns false until points are
        /// added again.
        /// </summary>
        public virtual void Clear()
        {
            if (_SetPointDataCollection != null)
                _SetPointDataCollection.Clear();
        }


        /// <summary>
        /// Empties one cycle's points but keeps its slot, so Cycles does not change; an index at or
        /// beyond Cycles is ignored.
        /// </summary>
        public virtual void Clear(int cycleIndex)
        {
            if (_SetPointDataCollection != null)
            {
                if (Cycles <= cycleIndex)
                    return;

                _SetPointDataCollection[cycleIndex].Clear();
            }
        }

        /// <summary>
        /// Rebuilds the main collection from scratch: pointLists[c][p] becomes a point made by the
        /// subclass's CreateSetPointDataObject, so 2 lists of 5 pressures yield 2 cycles of 5
        /// points. It returns the internal list itself, so a caller's changes to it change this
        /// object.
        /// </summary>
        public virtual List<List<SetPointData>> CreateSetPoints(List<List<double>> pointLists)
        {   

            _SetPointDataCollection.Clear();

            for (var cycleIndex = 0; cycleIndex < pointLists.Count; cycleIndex++)
            {

                _SetPointDataCollection.Add(new List<SetPointData>());

                for (var pointIndex = 0; pointIndex < pointLists[cycleIndex].Count; pointIndex++)
                {
                    _SetPointDataCollection[cycleIndex].Add(CreateSetPointDataObject(pointLists[cycleIndex][pointIndex]));
                }
            }

            return _SetPointDataCollection;
        }

        /// <summary>
        /// Each entry of switchPoints becomes one inner list holding switchCycles new
        /// PressureSwitchSetPointData objects with the same set point, deadband limits and type;
        /// for example, 2 points and 3 cycles give 2 lists of 3. Owner is assigned here because
        /// these objects do not go through CreateSetPointDataObject.
        /// </summary>
        public virtual List<List<PressureSwitchSetPointData>> CreateSwitchSetPoints(
            List<SwitchCalibrationPoints> switchPoints, int switchCycles)
        {

            _SwitchSetPointDataCollection.Clear();

            for (var pointIndex = 0; pointIndex < switchPoints.Count; pointIndex++)
            {
                List<PressureSwitchSetPointData> newAddSetPoint = new List<PressureSwitchSetPointData>();

                for (var cycleIndex = 0; cycleIndex < switchCycles; cycleIndex++)
                {
                    PressureSwitchSetPointData newAddCyclePoint = new PressureSwitchSetPointData();

                    newAddCyclePoint.SetPoint = switchPoints[pointIndex].SetPoint;
                    newAddCyclePoint.Owner = this;
                    newAddCyclePoint.DeadbandMin = switchPoints[pointIndex].DeadBandMin;
                    newAddCyclePoint.DeadbandMax = switchPoints[pointIndex].DeadBandMax;
                    newAddCyclePoint.Type = switchPoints[pointIndex].Type;
                    newAddCyclePoint.Cycles = switchCycles;

                    newAddSetPoint.Add(newAddCyclePoint);
                }

                _SwitchSetPointDataCollection.Add(newAddSetPoint);
            }

            return _SwitchSetPointDataCollection;
        }                             
        /// <summary>
        /// Appends the list as a new cycle after claiming ownership of each of its points; the
        /// caller's list instance is stored as is.
        /// </summary>
        public virtual void AddSetPointData(List<SetPointData> list)
        {
            if (_SetPointDataCollection == null)
                _SetPointDataCollection = new List<List<SetPointData>>();

            foreach(SetPointData item in list)
                item.Owner = this;

            _SetPointDataCollection.Add(list);
        }

        /// <summary>
        /// An index at or beyond Cycles opens one new cycle first: with 2 cycles, cycleIndex 2 adds
        /// a third list and then puts data in it.
        /// </summary>
        public virtual void AddSetPointData(int cycleIndex, SetPointData data)
        {
            if (_SetPointDataCollection == null)
                _SetPointDataCollection = new List<List<SetPointData>>();  

            if (Cycles <= cycleIndex)
                _SetPointDataCollection.Add(new List<SetPointData>());

            data.Owner = this;
            _SetPointDataCollection[cycleIndex].Add(data);
        }


        /// <summary>
        /// Both indexers go through the virtual getters, so subclass overrides apply to indexed
        /// access too.
        /// </summary>
        public List<SetPointData> this[int cycleIndex]
        {
            get
            {
                return GetSetPointData(cycleIndex);
            }
        }

        public SetPointData this[int cycleIndex, int pointIndex]
        {
            get
            {
                return GetSetPointData(cycleIndex, pointIndex);
            }
        }

        /// <summary>
        /// Reassigns Owner on every point before returning, which restores the back-reference that
        /// serialization drops from SetPointData. Returns the stored list, not a copy, and null for
        /// an index outside 0..Cycles-1.
        /// </summary>
        public virtual List<SetPointData> GetSetPointData(int cycleIndex)
        {
            if (cycleIndex < 0 || cycleIndex >= Cycles)
                return null;

            List<SetPointData> data = _SetPointDataCollection[cycleIndex];

            foreach (SetPointData item in data)
            {
                item.Owner = this;
            }

            return data;
        }

        /// <summary>
        /// Returns null when either index is past the end; like the one-argument overload, it
        /// reassigns Owner before handing the point out.
        /// </summary>
        public virtual SetPointData GetSetPointData(int cycleIndex, int pointIndex)
        {
            if (Cycles <= cycleIndex || _SetPointDataCollection[cycleIndex].Count <= pointIndex)
                return null;

            SetPointData data = _SetPointDataCollection[cycleIndex][pointIndex];
            data.Owner = this;

            return data;
        }

    }

    #endregion
   
}
