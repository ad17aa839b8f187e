/*
 * Holds two settable values: the pressure range of the unit under test and the pressure sensor
 * type.
 */
using TalneRo.Base;
using TalneRo.BizModel;
using Utilities = TalneRo.Base.Utilities;

namespace TalneRo.Machine.Base
{
    public class DeviceInitializationArgument
    {
        #region Properteis

        public PressureRange UUTPressureRange { get; set; }

        public PressureSensorType PressureType
        {
            get { return this._PressureType; }
            set { this._PressureType = value; }
        }

        #endregion

        /// <summary>
        /// The sensor type starts as A until it is set.
        /// </summary>
        private PressureSensorType _PressureType = PressureSensorType.A;
    }
}
