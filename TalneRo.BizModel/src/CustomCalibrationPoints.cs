/*
 * Holds a serializable list of calibration point values, read through a tolerant indexer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalneRo.BizModel
{
    [Serializable]
    public class CustomCalibrationPoints
    {
        private List<double> go;

        public List<double> Points
        {
            get { return go; }
            set { go = value; }
        }

        public double this[int i]
        {
            get
            {
                // A null list or an out-of-range index gives NaN instead of throwing; with three
                // points, index 3 or -1 returns NaN.
                if (Points == null || i < 0 || i >= Points.Count) return double.NaN;
                else return Points[i];
            }
        }
    }
}
