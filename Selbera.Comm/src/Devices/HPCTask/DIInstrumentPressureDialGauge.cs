/*
 * Models a pressure dial gauge as a pressure instrument with an extra scale division value. The
 * full constructor fixes the category to PressureDialGauge, passes every shared field to the base
 * class, and then stores the division.
 */
using System;
using Selbera.Comm.Data.Common;
using ProtoBuf;

namespace Selbera.Comm.Devices.HPCTask
{
    /// <summary>
    /// Serialized with subtype tag 201; ScaleDivision is this subtype's tag 1.
    /// </summary>
    [ProtoContract()]
    public class DIInstrumentPressureDialGauge : DIInstrumentPressure
    {
        /// <summary>
        /// Parameterless constructor used by protobuf-net deserialization.
        /// </summary>
        public DIInstrumentPressureDialGauge() { }

        public DIInstrumentPressureDialGauge(Guid id, TaskCreationFlags createFlag, string deviceId, string sn, string location, string notes, float accuracy, DIDeviceIO inputInfo, DIDeviceIO outputInfo, DateTime createTime, DateTime updateTime, XferFunTypes xferFunType, float[] points, DIPressureType pType, float scaleDivision)
            : base(id, InstrumentCategory.PressureDialGauge, createFlag, deviceId, sn, location, notes, accuracy, inputInfo, outputInfo, createTime, updateTime, xferFunType, points, pType)
        {
            this.ScaleDivision = scaleDivision;
        }

        /// <summary>
        /// Defaults to 0, so an unset division reads back as 0.
        /// </summary>
        private float _ScaleDivison = 0f;
        /// <summary>
        /// IsRequired makes protobuf-net write the division even when it is 0, a default value it
        /// would otherwise skip.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public float ScaleDivision
        {
            get { return _ScaleDivison; }
            set { _ScaleDivison = value; }
        }

    }
}
