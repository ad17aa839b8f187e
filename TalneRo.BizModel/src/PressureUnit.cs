using System;

namespace TalneRo.BizModel
{
    /// <summary>
    /// Be used for displaying the Pressure data and converting the pressure data to base unit
    /// </summary>
    [Serializable]
    public class PressureUnit {
        private int _ID;
        private string _FullName;
        private string _SimpliedName;
        private string _Remark;
        /// <summary>
        /// Zero until assigned, so an unset unit names no base unit of its own.
        /// </summary>
        private int _BaseUnitID;
        /// <summary>
        /// Decimal keeps factors with exact decimal digits, where double would round them to
        /// binary.
        /// </summary>
        private decimal _Coefficient;
        /// <summary>
        /// False unless it is set, so units default to non-custom.
        /// </summary>
        private bool _IsCustom;
        #region "Properties"
        /// <summary>
        /// set/return the pressure unit id.
        /// </summary>
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// set/return the pressure unit's full name, such, i.e. Hectopascal
        /// </summary>
        public string FullName {
            get { return _FullName; }
            set { _FullName = value; }
        }
        /// <summary>
        /// set/return the pressure unit's simplified name
        /// </summary>
        public string SimpliedName {
            get { return _SimpliedName; }
            set { _SimpliedName = value; }
        }
        /// <summary>
        /// set/return the description of the pressure unit.
        /// </summary>
        public string Remark {
            get { return _Remark; }
            set { _Remark = value; }
        }
        /// <summary>
        /// set/return the Base Unit ID of the current Unit
        /// </summary>
        public int BaseUnitID {
            get { return _BaseUnitID; }
            set { _BaseUnitID = value; }
        }
        /// <summary>
        /// set/return the conversion coefficient of the current unit
        /// </summary>
        public decimal Coefficient {
            get { return _Coefficient; }
            set { _Coefficient = value; }
        }
        /// <summary>
        /// set/return whether the unit is a custom unit
        /// </summary>
        public bool IsCustom {
            get { return _IsCustom; }
            set { _IsCustom = value; }
        }
        #endregion
        #region "Methods"
        /// <summary>
        /// Return pressure unit name.
        /// </summary>
        public override string ToString() {
            // Lists show FullName, not SimpliedName. ToString returns null while FullName is
            // unset.
            return FullName;
        }
        #endregion
    }
}
