using System;
using System.Collections.Generic;
using TalneRo.Base;

namespace TalneRo.BizModel
{
    /// <summary>
    /// New calibration data class
    /// </summary>
    [Serializable()]
    public abstract class NewCalibrationData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NewCalibrationData()
        { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instrument">Instrument or asset</param>
        public NewCalibrationData(Asset instrument)
        {
            this.Asset = instrument;
        }

        #region properties for all the instruments or assets

        /// <summary>
        /// [Serializable] is not inherited, so each concrete subclass needs the attribute itself.
        /// Renaming a private field here changes the serialized form. Asset stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private Asset myAsset;
        /// <summary>
        /// 被校系统或者仪器
        /// </summary>
        public Asset Asset
        {
            get { return myAsset; }
            set { myAsset = value; }
        }

        private int exerciseCount;
        /// <summary>
        /// 预压循环次数
        /// </summary>
        public int myExerciseCount
        {
            get { return exerciseCount; }
            set { exerciseCount = value; }
        }

        private Profile myCalProfile;
        /// <summary>
        /// 校准配置
        /// </summary>
        public Profile CalProfile
        {
            get { return myCalProfile; }
            set { myCalProfile = value; }
        }

		/// <summary>
		/// Neither constructor creates this list, so it is null until assigned.
		/// </summary>
		private List<Reference> myCalReferences;
		/// <summary>
		/// CalReferences
		/// </summary>
		public List<Reference> CalReferences
		{
			get { return myCalReferences; }
			set { myCalReferences = value; }
		}


        /// <summary>
        /// Temperature carries no unit of its own and is read in the unit named by TemperatureUnit,
        /// so the two must be set together. For example, 20 means 20 °C only while TemperatureUnit
        /// holds "°C".
        /// </summary>
        private float myTemperature;
        /// <summary>
        /// Temperture when calibrate
        /// </summary>
        public float Temperature
        {
            get { return myTemperature; }
            set { myTemperature = value; }
        }

        private string myTemperatureUnit;
        /// <summary>
        /// 温度单位( "°C;℉")
        /// </summary>
        public string TemperatureUnit
        {
            get { return myTemperatureUnit; }
            set { myTemperatureUnit = value; }
        }

        /// <summary>
        /// Stored as a percentage number, for example 45.5 for 45.5 %, not 0.455.
        /// </summary>
        private float myHumidity;
        /// <summary>
        /// 湿度( % )
        /// </summary>
        public float Humidity
        {
            get { return myHumidity; }
            set { myHumidity = value; }
        }

        /// <summary>
        /// This value means something only together with AtmosphericPressureUnit. That unit is a
        /// free string, not the PressureUnit enum that Model uses, so the two are not
        /// interchangeable without conversion.
        /// </summary>
        private float myAtmosphericPressure;
        /// <summary>
        /// 大气压力
        /// </summary>
        public float AtmosphericPressure
        {
            get { return myAtmosphericPressure; }
            set { myAtmosphericPressure = value; }
        }

        private string myAtmosphericPressureUnit;
        /// <summary>
        /// 大气压单位( "MPa;Bar;Psi" )
        /// </summary>
        public string AtmosphericPressureUnit
        {
            get { return myAtmosphericPressureUnit; }
            set { myAtmosphericPressureUnit = value; }
        }

        private string myOperator;
        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator
        {
            get { return myOperator; }
            set { myOperator = value; }
        }

        private string myDataVersion;
        /// <summary>
        /// 数据版本号
        /// </summary>
        public string DataVersion
        {
            get { return myDataVersion; }
            set { myDataVersion = value; }
        }

        /// <summary>
        /// Left at DateTime.MinValue when never assigned.
        /// </summary>
        private DateTime myExecuteDate;
        /// <summary>
        /// 校准日期
        /// </summary>
        public DateTime ExecuteDate
        {
            get { return myExecuteDate; }
            set { myExecuteDate = value; }
        }

        /// <summary>
        /// RefDecimals and UUTDecimals both stay 0 unless a caller sets them.
        /// </summary>
        private int myRefDecimals;
        /// <summary>
        /// Decimals of reference value
        /// </summary>
        public int RefDecimals
        {
            get
            {
                return myRefDecimals;
            }
            set
            {
                myRefDecimals = value;
            }
        }

        private int myUUTDecimals;
        /// <summary>
        /// Decimals of UUT value
        /// </summary>
        public int UUTDecimals
        {
            get { return myUUTDecimals; }
            set { myUUTDecimals = value; }
        }
        #endregion
        /// <summary>
        /// Get cicles
        /// </summary>
        /// <returns>Cicle</returns>
        public abstract int GetCycles();

        /// <summary>
        /// Verify all points are pass or not
        /// </summary>
        /// <returns>success or failed</returns>
        public abstract bool IsPass();
        /// <summary>
        /// Remove all data of UUT.
        /// </summary>
        public abstract void Clear();
        /// <summary>
        /// is it valid data?
        /// </summary>
        /// <returns>
        /// True for valid data;
        /// false for invalid data.
        /// </returns>
        public abstract bool IsValidData();
        /// <summary>
        /// Get the data from UUT to database
        /// </summary>
        public abstract void DataMapping();
    }
}
