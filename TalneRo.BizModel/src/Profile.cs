/*
 * Holds a pressure calibration profile and expands it into the ordered pressure set points for
 * each test cycle. The long constructor builds a profile from stored column values, turning
 * integer flags into booleans and deserializing a binary blob into either switch points or custom
 * points, depending on the asset type. GetSetPoints(bool) either repeats the custom point list per
 * cycle or calls the static generator, which spaces points evenly up from PressureMin to
 * PressureMax and back down. GetSwitchSetPoint repeats each switch point per up cycle. Results are
 * lists indexed by cycle, except the switch result, which is indexed by point.
 */
using System;
using System.Collections.Generic;
using TalneRo.Base;
using NLog;

namespace TalneRo.BizModel
{
    [Serializable]
    public class Profile
    {
        #region fields
        private string profileId;
        private string name;
        private AssetType assetType;
        private double pressureMin;
        private double pressureMax;
        private PressureUnit pressureUnit;
        private bool isCustomProfile;
        private bool isOverRange;
        private CustomCalibrationPoints customCalibrationPoints;
        /// <summary>
        /// The data constructor fills only one of this and customCalibrationPoints, chosen by
        /// assetType.
        /// </summary>
        private List<SwitchCalibrationPoints> switchCalibrationPoints; 
        /// <summary>
        /// Point and cycle counts fed to the static GetSetPoints when the profile is not custom; a
        /// custom profile uses only upCycles.
        /// </summary>
        private int upPoints;
        private int downPoints;
        private int upCycles;
        private int downCycles;
        private DateTime createDate;
        private DateTime updateDate;
        private string lastUpdateUser;
        #endregion

        #region properties
        public string ProfileID
        {
            get { return profileId; }
            set { profileId = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public AssetType AssetType
        {
            get { return assetType; }
            set { assetType = value; }
        }

        public double PressureMin
        {
            get { return pressureMin; }
            set { pressureMin = value; }
        }

        public double PressureMax
        {
            get { return pressureMax; }
            set { pressureMax = value; }
        }

        public PressureUnit PressureUnit
        {
            get { return pressureUnit; }
            set { pressureUnit = value; }
        }

        public bool IsCustomProfile
        {
            get { return isCustomProfile; }
            set { isCustomProfile = value; }
        }

        public bool IsOverRange
        {
            get { return isOverRange; }
            set { isOverRange = value; }
        }

        /// <summary>
        /// the pressure point collection when assetType is Gauge or Transmitter or deadweight
        /// </summary>
        public CustomCalibrationPoints CustomCalibrationPoints
        {
            get { return customCalibrationPoints; }
            set { customCalibrationPoints = value; }
        }
        
        /// <summary>
        /// the pressure point collection when assetType is switch
        /// </summary>
        public List<SwitchCalibrationPoints> SwitchCalibrationPoints
        {
            get { return switchCalibrationPoints; }
            set { switchCalibrationPoints = value; }
        }

        public int UpPoints
        {
            get { return upPoints; }
            set { upPoints = value; }
        }

        public int DownPoints
        {
            get { return downPoints; }
            set { downPoints = value; }
        }

        public int UpCycles
        {
            get { return upCycles; }
            set { upCycles = value; }
        }

        public int DownCycles
        {
            get { return downCycles; }
            set { downCycles = value; }
        }

        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }

        public string LastUpdateUser
        {
            get { return lastUpdateUser; }
            set { lastUpdateUser = value; }
        }

        #endregion

        #region methods

        public Profile()
        { }

        public Profile(string profileID, string name, int assetType, float pressureMin, float pressureMax,
            PressureUnit unit, int customProfileFlag, int overRangeFlag, byte[] customPointsData, int upPoints,
            int downPoints, int upCycles, int downCycles, DateTime createDate, DateTime updateDate, string lastUpdateUser)
        {
            ProfileID = profileID;
            Name = name;
            // The integer goes through its decimal text, and Enum.Parse accepts any numeric
            // string, so a number with no named member still yields an AssetType value rather than
            // failing.
            AssetType = (AssetType)Enum.Parse(typeof(AssetType), assetType.ToString());
            // Going through the float's text keeps its short decimal form, so 0.1f becomes 0.1
            // rather than the widened 0.100000001490116.
            PressureMin = double.Parse(pressureMin.ToString());
            PressureMax = double.Parse(pressureMax.ToString());
            PressureUnit = unit;
            // Any positive flag counts as true; zero and negative values are false.
            IsCustomProfile = (customProfileFlag > 0);
            IsOverRange = (overRangeFlag > 0);
            if (customPointsData != null)
            {
                // If deserialization throws, the exception is logged and construction carries on
                // with both point collections still null; an as cast that meets another type also
                // leaves null.
                try
                {
                    // Switch profiles store a list of switch points; every other asset type stores
                    // one CustomCalibrationPoints object.
                    if (AssetType == AssetType.Switch)
                        SwitchCalibrationPoints = SerializerFactory.BinaryDeserialize(typeof(List<SwitchCalibrationPoints>), customPointsData) as List<SwitchCalibrationPoints>;
                    else
                        CustomCalibrationPoints = SerializerFactory.BinaryDeserialize(typeof(CustomCalibrationPoints), customPointsData) as CustomCalibrationPoints;
                }
                catch (Exception ex)
                {
                    LogWrapper.Exception(ex);
                }
            }
            UpPoints = upPoints;
            DownPoints = downPoints;
            UpCycles = upCycles;
            DownCycles = downCycles;
            CreateDate = createDate;
            UpdateDate = updateDate;
            LastUpdateUser = lastUpdateUser;
        }

        /// <summary>
        /// get set points collection
        /// </summary>
        /// <param name="oneCycle">only one cycle</param>
        /// <returns>set point list</returns>
        public List<List<double>> GetSetPoints(bool oneCycle)
        {
            List<List<double>> retValue = new List<List<double>>();

            // A standard profile generates its points from the range and counts; oneCycle forces
            // one up and one down cycle.
            if (!IsCustomProfile)
            {
                int upcycle = UpCycles;
                int downcycle = DownCycles;

                if (oneCycle)
                {
                    upcycle = 1;
                    downcycle = 1;
                }

                retValue = GetSetPoints(PressureMin, PressureMax, IsOverRange, UpPoints, DownPoints, upcycle, downcycle);
            }
            else
            {
                // A custom profile with no points yields null rather than an empty list, like the
                // static generator does for unusable settings.
                if (CustomCalibrationPoints == null || CustomCalibrationPoints.Points.Count == 0)
                    return null;

                // Custom profiles repeat the same point list once per up cycle; DownCycles is not
                // used here, and an UpCycles of zero gives an empty outer list.
                int cycle = UpCycles;
                if (oneCycle)
                    cycle = 1;  //only one cycle
                for (int i = 0; i < cycle; i++)
                {
                    retValue.Add(new List<double>());
                    // Each cycle gets its own new list filled with the point values.
                    retValue[i].AddRange(CustomCalibrationPoints.Points.ToArray());
                }
            }
            return retValue;
        }

        /// <summary>
        /// generate points collection
        /// </summary>
        /// <param name="pressureMin">the starting value of the pressure scall</param>
        /// <param name="pressureMax">the ending value of the pressure scall</param>
        /// <param name="isOverRange">is over range</param>
        /// <param name="upPoints">total up points（not include the over range point and include the first point）</param>
        /// <param name="downPoints">total down points(not include the first point)</param>
        /// <param name="upCycles">up cycle</param>
        /// <param name="downCycles">down cycle</param>
        /// <returns>set point list</returns>
        public static List<List<double>> GetSetPoints(double pressureMin, double pressureMax, bool isOverRange,
            int upPoints, int downPoints, int upCycles, int downCycles)
        {
            // Null means no points, no cycles, or an empty or inverted range; otherwise the outer
            // list holds one inner list per cycle index.
            if (upPoints + downPoints == 0 || upCycles + downCycles == 0)
            {
                return null;
            }
            if (pressureMin >= pressureMax) return null;

            List<List<double>> retValue = new List<List<double>>();

            // An up sweep needs at least two points, so an upPoints of one yields no up points.
            // Example: min 0, max 10, upPoints 3 gives step 5 and the list 0, 5, 10, with 10.5
            // appended when isOverRange is set.
            if (upPoints > 1)
            {
                for (int i = 0; i < upCycles; i++)          //generate up points and not include the over range point
                {
                    retValue.Add(new List<double>());
                    double step = (pressureMax - pressureMin) / (upPoints - 1);
                    retValue[i].Add(pressureMin);
                    for (int j = 1; j < upPoints - 1; j++)
                    {
                        // Interior points are rounded to four decimals, while both ends are added
                        // unrounded so they equal the range limits exactly.
                        double setpoint = Math.Round(pressureMin + step * j, 4);
                        retValue[i].Add(setpoint);
                    }
                    retValue[i].Add(pressureMax);
                    if (isOverRange)
                    {
                        // The over-range point sits 5% above PressureMax.
                        retValue[i].Add(pressureMax * 1.05);
                    }
                }
            }

            //generate down points and not include the highest point which created in the up points.
            if (downPoints > 1)
            {
                // A down sweep is appended to the same cycle's list after its up sweep; a cycle
                // index beyond the up cycles gets a new list holding only the down sweep.
                for (int i = 0; i < downCycles; i++)
                {
                    if (retValue.Count <= i)
                    {
                        retValue.Add(new List<double>());
                    }

                    // Without an up sweep in this cycle, the down sweep starts at PressureMax,
                    // preceded by the over-range point if enabled. With one, PressureMax was
                    // already the last up point, so it is added again only after an over-range
                    // point, to step back to full scale.
                    if (i >= upCycles || upPoints < 2)          //the collected point isn't include the highest point of up point
                    {
                        if (isOverRange)
                        {
                            retValue[i].Add(pressureMax * 1.05);
                        }
                        retValue[i].Add(pressureMax);
                    }
                    else
                    {
                        if (isOverRange)
                        {
                            retValue[i].Add(pressureMax);
                        }
                    }

                    // Continuing min 0, max 10, upPoints 3, downPoints 3, one cycle each: delta 5
                    // adds 5, then 0 is appended, giving 0, 5, 10, 5, 0, or 0, 5, 10, 10.5, 10, 5,
                    // 0 with over-range.
                    double delta = (pressureMax - pressureMin) / (downPoints - 1);
                    for (int j = 1; j < downPoints - 1; j++)
                    {
                        double setpoint = Math.Round(pressureMax - delta * j, 4);
                        retValue[i].Add(setpoint);
                    }
                    retValue[i].Add(pressureMin);
                }
            }

            return retValue;
        }

        /// <summary>
        /// get switch setpoint with up cycle
        /// </summary>
        public List<List<SwitchCalibrationPoints>> GetSwitchSetPoint(bool oneCycle)
        {
            // Reads SwitchCalibrationPoints directly, so it must be set first. The outer list is
            // indexed by switch point, and each inner list holds that same point object repeated
            // UpCycles times, or once when oneCycle is true.
            List<List<SwitchCalibrationPoints>> retValue = new List<List<SwitchCalibrationPoints>>();
            for (int i = 0; i < SwitchCalibrationPoints.Count; i++)
            {
                // retValue grows by one list per point, so on each pass this adds that point's
                // list.
                if (i >= retValue.Count)
                    retValue.Add(new List<SwitchCalibrationPoints>());
                for (int j = 0; j < (oneCycle ? 1 : UpCycles); j++)
                {
                    retValue[i].Add(SwitchCalibrationPoints[i]);
                }
            }
            return retValue;
        }

        #endregion
    }

    /// <summary>
    /// One switch test point: the set point pressure, a deadband given by lower and upper
    /// pressures, and a type string; Profile's constructor restores lists of these from binary
    /// data.
    /// </summary>
    [Serializable]
    public class SwitchCalibrationPoints
    {
        private double setPoint;
        private double deadBandMin;
        private double deadBandMax;
        private string type;      //on 开；off 关
        /// <summary>
        /// setpoint value
        /// </summary>
        public double SetPoint
        {
            get { return setPoint; }
            set { setPoint = value; }
        }
        
        /// <summary>
        /// deadband min pressure
        /// </summary>
        public double DeadBandMin
        {
            get { return deadBandMin; }
            set { deadBandMin = value; }
        }

        /// <summary>
        /// deadband max pressure
        /// </summary>
        public double DeadBandMax
        {
            get { return deadBandMax; }
            set { deadBandMax = value; }
        }

        /// <summary>
        /// SwitchType [on | off]
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public SwitchCalibrationPoints()
        {
        }

        /// <summary>
        /// Assigns through the properties; nothing here relates setPoint to the deadband bounds or
        /// limits type to on or off.
        /// </summary>
        public SwitchCalibrationPoints(double setPoint, double deadBandMin, double deadBandMax, string type)
        {
            this.SetPoint = setPoint;
            this.DeadBandMin = deadBandMin;
            this.DeadBandMax = deadBandMax;
            this.Type = type;
        }
    }
}
