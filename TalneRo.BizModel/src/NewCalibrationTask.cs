using System;
using NLog;

namespace TalneRo.BizModel {
    /// <summary>
    /// Which contains all data should be saved as single batch
    /// </summary>
    [Serializable]
    public class NewCalibrationTask {
        private string _TaskID;
        private Asset _Asset;
        /// <summary>
        /// Stays DateTime.MinValue until it is assigned.
        /// </summary>
        private DateTime _CalDate;
        /// <summary>
        /// Null until results are recorded. AsFoundData and AsLeftData are set independently of
        /// each other.
        /// </summary>
        private NewCalibrationData _AsFoundData;
        private NewCalibrationData _AsLeftData;
        private string _Operator;
        #region "Properties"
        public string TaskID {
            get { return _TaskID; }
            set { _TaskID = value; }
        }
        public Asset Asset {
            get { return _Asset; }
            set { _Asset = value; }
        }
        public DateTime CalDate {
            get { return _CalDate; }
            set { _CalDate = value; }
        }
        /// <summary>
        /// As Found Data for both GP and SP point sets.
        /// </summary>
        public NewCalibrationData AsFoundData {
            get { return _AsFoundData; }
            set { _AsFoundData = value; }
        }
        /// <summary>
        /// Left As Data for both GP and SP sets
        /// </summary>
        public NewCalibrationData AsLeftData {
            get { return _AsLeftData; }
            set { _AsLeftData = value; }
        }
        /// <summary>
        /// Allow user to set/change operator before he save calibration data
        /// </summary>
        public string Operator {
            get { return _Operator; }
            set { _Operator = value; }
        }
        #endregion

        /// <summary>
        /// Root will call this contructor to create new task
        /// </summary>
        /// <remarks>You need set Asset, TaskID</remarks>
        public NewCalibrationTask() { }
        /// <summary>
        /// Create a task for the given asset
        /// </summary>
        /// <param name="asset">
        /// which asset model will calibrate
        /// </param>
        public NewCalibrationTask(Asset asset) {
            // Only the asset is set here. CalDate, Operator and both result sets keep their
            // defaults.
            this.Asset = asset;
        }
    }
}
