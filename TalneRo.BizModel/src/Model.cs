using System;
using System.Collections.Generic;
using TalneRo.Base;

namespace TalneRo.BizModel
{
	/// <summary>
	/// Class for calibration model
	/// </summary>
	[Serializable()]
	public class Model
	{
		/// <summary>
		/// The class is [Serializable], so the private field names are part of its binary
		/// serialized form. Renaming one stops earlier serialized objects from reading back into
		/// that field.
		/// </summary>
		private string _modelID;

		/// <summary>
		/// Constructor
		/// </summary>
		public Model()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="modelID">Model ID</param>
		/// <param name="name">Model name</param>
		/// <param name="assetType">Referance asset type</param>
		/// <param name="pressureMin">Minimum presure</param>
		/// <param name="pressureMax">Maximum presure</param>
		/// <param name="unit">Pressure unit</param>
		/// <param name="resolution">Resolution</param>
		/// <param name="accuracyType">Accuracy type</param>
		/// <param name="accuracy">Accuracy</param>
		/// <param name="calibrationInterval">Calibration interval</param>
		/// <param name="calIntervalType">Calibration interval type</param>
		/// <param name="asFound">As found profile</param>
		/// <param name="asLeft">As left profile</param>
		/// <param name="certTemplate">Certificate template</param>
		/// <param name="createDate">Create date</param>
		/// <param name="updateDate">Update date</param>
		/// <param name="lastUpdateUser">Last update user</param>
		public Model(
			string modelID,
			string name,
			int assetType,
			float pressureMin,
			float pressureMax,
			PressureUnit unit,
			double resolution,
			int accuracyType,
			double accuracy,
			int calibrationInterval,
			int calIntervalType,
			Profile asFound,
			Profile asLeft,
			string certTemplate,
			DateTime createDate,
			DateTime updateDate,
			string lastUpdateUser)
		{
			this.ModelID = modelID;
			this.Name = name;
			// Enum.Parse on the number's text does not reject undefined values. An unknown number
			// becomes an AssetType holding that raw value, as the plain cast of calIntervalType
			// below does.
			this.AssetType = (AssetType)Enum.Parse(typeof(AssetType), assetType.ToString());
			// The float arguments widen into double properties. So 0.1f is stored as
			// 0.100000001490116, and an exact comparison with the double 0.1 is false.
			this.PressureMin = pressureMin;
			this.PressureMax = pressureMax;
			this.PressureUnit = unit;
			this.Resolution = resolution;
			// As with AssetType, any number is accepted here, whether or not AccuracyType defines
			// it.
			this.AccuracyType = (AccuracyType)Enum.Parse(typeof(AccuracyType), accuracyType.ToString());
			this.Accuracy = accuracy;
			this.CalibrationInterval = calibrationInterval;
			// The cast does no range check, so CalibrationIntervalType may hold a number the enum
			// does not name.
			this.CalibrationIntervalType = (CalibrationIntervalType)calIntervalType;
			this.AsFoundProfile = asFound;
			this.AsLeftProfile = asLeft;
			this.CertTemplate = certTemplate;
			this.CreateDate = createDate;
			this.UpdateDate = updateDate;
			this.myLastUpdateUser = lastUpdateUser;
		}

		/// <summary>
		/// Model ID
		/// </summary>
		public string ModelID
		{
			get { return _modelID; }
			set { _modelID = value; }
		}

		private string myName;
		/// <summary>
		/// Model name
		/// </summary>
		public string Name
		{
			get { return myName; }
			set { myName = value; }
		}

		private AssetType myAssetType;
		/// <summary>
		/// Referace asset type
		/// </summary>
		public AssetType AssetType
		{
			get { return myAssetType; }
			set { myAssetType = value; }
		}

		private double myMinPressure;
		/// <summary>
		/// Minimum pressure
		/// </summary>
		public double PressureMin
		{
			get { return myMinPressure; }
			set { myMinPressure = value; }
		}

		private double myMaxPressure;
		/// <summary>
		/// Maximum pressure
		/// </summary>
		public double PressureMax
		{
			get { return myMaxPressure; }
			set { myMaxPressure = value; }
		}

		private PressureUnit myPressureUnit;
		/// <summary>
		/// Unit of pressure
		/// </summary>
		public PressureUnit PressureUnit
		{
			get { return myPressureUnit; }
			set { myPressureUnit = value; }
		}

		private double myResolution;
		/// <summary>
		/// Resolution
		/// </summary>
		public double Resolution
		{
			get { return myResolution; }
			set { myResolution = value; }
		}

		private AccuracyType myAccuracyType;
		/// <summary>
		/// Accuracy type
		/// </summary>
		public AccuracyType AccuracyType
		{
			get { return myAccuracyType; }
			set { myAccuracyType = value; }
		}

		/// <summary>
		/// Neither constructor sets this, so it keeps the enum's zero value unless it is assigned
		/// afterwards.
		/// </summary>
		private AccuracyGradeASME myAccuracyGradeASME;
		/// <summary>
		/// Accuracy Grade of ASME
		/// </summary>
		public AccuracyGradeASME AccuracyGradeASME
		{
			get { return myAccuracyGradeASME; }
			set { myAccuracyGradeASME = value; }
		}

		private double myAccuracy;
		/// <summary>
		/// Accuracy
		/// </summary>
		public double Accuracy
		{
			get { return myAccuracy; }
			set { myAccuracy = value; }
		}

		/// <summary>
		/// Neither constructor assigns this list, so it is null until a caller sets it. Enumerating
		/// it before then throws.
		/// </summary>
		private List<Accuracy> mySegmentAccuracys;
		/// <summary>
		/// Segment Accuracys
		/// </summary>
		public List<Accuracy> SegmentAccuracys
		{
			get { return mySegmentAccuracys; }
			set { mySegmentAccuracys = value; }
		}

		private int myCalibrationInterval;
		/// <summary>
		/// Calibration interval
		/// </summary>
		public int CalibrationInterval
		{
			get { return myCalibrationInterval; }
			set { myCalibrationInterval = value; }
		}

		private CalibrationIntervalType myCalibrationIntervalType;
		/// <summary>
		/// Calibration interval type
		/// </summary>
		public CalibrationIntervalType CalibrationIntervalType
		{
			get { return myCalibrationIntervalType; }
			set { myCalibrationIntervalType = value; }
		}

		private Profile myAsFoundProfile;
		/// <summary>
		/// As found profile
		/// </summary>
		public Profile AsFoundProfile
		{
			get { return myAsFoundProfile; }
			set { myAsFoundProfile = value; }
		}

		private Profile myAsLeftProfile;
		/// <summary>
		/// As left profile
		/// </summary>
		public Profile AsLeftProfile
		{
			get { return myAsLeftProfile; }
			set { myAsLeftProfile = value; }
		}

		private string myCertTemplate;
		/// <summary>
		/// Certificate templage
		/// </summary>
		public string CertTemplate
		{
			get { return myCertTemplate; }
			set { myCertTemplate = value; }
		}

		private DateTime myCreateDate;
		/// <summary>
		/// Create date
		/// </summary>
		public DateTime CreateDate
		{
			get { return myCreateDate; }
			set { myCreateDate = value; }
		}

		private DateTime myUpdateDate;
		/// <summary>
		/// Update date
		/// </summary>
		public DateTime UpdateDate
		{
			get { return myUpdateDate; }
			set { myUpdateDate = value; }
		}

		private string myLastUpdateUser;
		/// <summary>
		/// Last update user
		/// </summary>
		public string LastUpdateUser
		{
			get { return myLastUpdateUser; }
			set { myLastUpdateUser = value; }
		}

	}
}
