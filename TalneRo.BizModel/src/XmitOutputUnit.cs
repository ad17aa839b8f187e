/*
 * Describes a transmitter output unit by id, name and remark, and derives from the name both the
 * electrical unit and the measured quantity.
 */
using System;

namespace TalneRo.BizModel
{
    /// <summary>
    /// unit type Transmitter output
    /// </summary>
    [Serializable]
    public class XmitOutputUnit
    {
        #region fields
        private int id;
        private string name;
        private string remark;
        #endregion

        #region properties
        /// <summary>
        /// unit ID
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// unit name
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// unit description
        /// </summary>
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        public MeasureTypeUnit Value
        {
            get
            {
                // Upper-casing makes the match case-insensitive, so mV, MV and mv all give
                // MeasureTypeUnit.mV, and any other name gives None; Name must be set, since
                // ToUpper is called on it.
                switch (Name.ToUpper())
                {
                    case "V": return MeasureTypeUnit.V;
                    case "MV": return MeasureTypeUnit.mV;
                    case "A": return MeasureTypeUnit.A;
                    case "MA": return MeasureTypeUnit.mA;
                }
                return MeasureTypeUnit.None;
            }
        }

        public MeasureType MeasureType
        {
            get
            {
                // Volts and millivolts both map to MeasureType.V, amps and milliamps to
                // MeasureType.I, and anything else to None.
                switch (Name.ToUpper())
                {
                    case "V":
                    case "MV":
                        return MeasureType.V;
                    case "A":
                    case "MA":
                        return MeasureType.I;
                }
                return MeasureType.None;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Returns Name, so lists and bound controls show the unit name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
