/*
 * Keeps pressure switch calibration results as a list of groups, each a list of set-point records
 * built one-for-one from a matching list of calibration point definitions. The constructor hands
 * the instrument to the base class and fills the groups through InitializeSetPoints. Cycle count,
 * pass result and validity are then read by scanning those records. DataMapping sets every
 * record's Owner back to this instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace TalneRo.BizModel
{
    /// <summary>
    /// 压力开关校准数据 升压 降压都要校准
    /// 建议:直接修改对象属性，不要关联属性
    /// </summary>
    [Serializable]
    public class NewPressureSwitchCalibrationData : NewCalibrationData
    {
        /// <summary>
        /// 自定义设定值校准数据
        /// </summary>
        public List<List<NewPressureSwitchSetPointData>> TestData
        {
            get { return _TestData; }
            set { _TestData = value; }
        }
        /// <summary>
        /// Null until InitializeSetPoints runs; Clear empties it but keeps the list object.
        /// </summary>
        private List<List<NewPressureSwitchSetPointData>> _TestData = null;

        public NewPressureSwitchCalibrationData(List<List<SwitchCalibrationPoints>> points, Asset instrument)
            : base(instrument)
        {
            InitializeSetPoints(points);
        }

        /// <summary>
        /// 传入压力开关校准的设定值
        /// </summary>
        /// <param name="pointLists">压力开关校准的设定值集合</param>
        /// <returns></returns>
        public List<List<NewPressureSwitchSetPointData>> InitializeSetPoints(List<List<SwitchCalibrationPoints>> pointLists)
        {
            // The outer list is reused and cleared rather than replaced, so repeated calls replace
            // earlier groups and a reference taken from TestData sees the new content.
            if (_TestData == null)
                _TestData = new List<List<NewPressureSwitchSetPointData>>();
            _TestData.Clear();
            // Group j of the input becomes group j here, e.g. input [[a, b], [c]] gives two groups
            // of 2 and 1 records; a null input throws.
            for (int j = 0; j < pointLists.Count; j++)
            {
                _TestData.Add(new List<NewPressureSwitchSetPointData>());
                for (int i = 0; i < pointLists[j].Count; i++)
                {
                    // Each record is owned by this instance and copies the set point, both
                    // deadband limits and the type from the matching point.
                    _TestData[j].Add(new NewPressureSwitchSetPointData(this)
                    {
                        SetPoint = pointLists[j][i].SetPoint,
                        DeadbandMin = pointLists[j][i].DeadBandMin,
                        DeadbandMax = pointLists[j][i].DeadBandMax,
                        Type = pointLists[j][i].Type
                    });


                }
            }
            return _TestData;
        }

        /// <summary>
        /// Counts records in the first group only, e.g. groups of 3 and 2 records give 3; no groups
        /// give 0.
        /// </summary>
        public override int GetCycles()
        {
            if (TestData != null && TestData.Count > 0)
                return TestData[0].Count;
            else return 0;
            
        }

        public override bool IsPass()
        {
            if (_TestData == null)
                return false;
            bool result = true;
            for (int j = 0; j < _TestData.Count; j++)
            {
                for (int i = 0; i < _TestData[j].Count; i++)
                {
                    if (!_TestData[j][i].Passed)
                    {
                        result = false;
                        // Break leaves only the inner loop; the outer loop keeps going but result
                        // stays false. With zero groups the method returns true.
                        break;
                    }
                }
            }
            return result;
        }

        public override void Clear()
        {
            if (_TestData != null)
            {
                _TestData.Clear();
            }
        }

        /// <summary>
        /// Unlike IsPass, an empty group list counts as invalid here, while an empty inner group
        /// passes.
        /// </summary>
        public override bool IsValidData()
        {
            if (_TestData == null || _TestData.Count == 0)
                return false;
            for (int j = 0; j < _TestData.Count; j++)
            {
                for (int i = 0; i < _TestData[j].Count; i++)
                {
                    if (!_TestData[j][i].IsValidData)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public override void DataMapping()
        {
            for (int j = 0; j < _TestData.Count; j++)
            {
                for (int i = 0; i < _TestData[j].Count; i++)
                {
                    _TestData[j][i].Owner = this;
                }
            }
        }
    }
}
