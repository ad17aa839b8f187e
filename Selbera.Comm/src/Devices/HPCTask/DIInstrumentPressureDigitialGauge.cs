/*
 * Digital gauge instrument record. On top of the pressure fields it adds a divided-percent
 * accuracy value, an AccuracyRD value and its own resolution. The constructor fixes the category
 * to PressureDigitalGauge and sets the first two of these.
 */
using System;
using Selbera.Comm.Data.Common;
using ProtoBuf;

namespace Selbera.Comm.Devices.HPCTask
{
    [ProtoContract()]
    public class DIInstrumentPressureDigitialGauge : DIInstrumentPressure
    {
        public DIInstrumentPressureDigitialGauge() { }

        public DIInstrumentPressureDigitialGauge(Guid id, TaskCreationFlags createFlag, string deviceId, string sn, string location, string notes, float accuracy, DIDeviceIO inputInfo, DIDeviceIO outputInfo, DateTime createTime, DateTime updateTime, XferFunTypes xferFunType, float[] points, DIPressureType pType, ushort dividedPercent, float accuracyRD)
            : base(id, InstrumentCategory.PressureDigitalGauge, createFlag, deviceId, sn, location, notes, accuracy, inputInfo, outputInfo, createTime, updateTime, xferFunType, points, pType)
        {
            // Goes through the guarded setter below. A constructor argument of 150, for example,
            // is dropped, and the default 100 stays in place.
            this.AccuracyDividedPercent = dividedPercent;
            this.AccuracyRD = accuracyRD;
        }
        
        private ushort _AccuracyDividedPercent = 100;
        [ProtoMember(1, IsRequired = true)]
        public ushort AccuracyDividedPercent
        {
            get { return _AccuracyDividedPercent; }
            set
            {
                // value is a ushort, so the lower bound always holds and only the 100 upper bound
                // filters. Values outside the range are discarded without error on every
                // assignment through this property.
                if (value >= 0 && value <= 100)
                    _AccuracyDividedPercent = value;
            }
        }

        private float _AccuracyRD = 0.05f;
        [ProtoMember(2, IsRequired = true)]
        public float AccuracyRD
        {
            get { return _AccuracyRD; }
            set { _AccuracyRD = value; }
        }

        /// <summary>
        /// This Resolution is separate from DIDeviceIO.Resolution. It defaults to 0 rather than
        /// 0.001, and the constructor never sets it.
        /// </summary>
        private float _Resolution = 0f;
        [ProtoMember(3, IsRequired = true)]
        public float Resolution
        {
            get { return _Resolution; }
            set { _Resolution = value; }
        }
    }
}
