/*
 * Abstract layer between DIInstrument and the concrete pressure instrument types. Each type is
 * registered with its own ProtoInclude tag (201-206), so the serializer writes and restores the
 * exact subclass. This layer adds only the pressure type, and its constructor forwards everything
 * else to DIInstrument.
 */
using System;
using Selbera.Comm.Data.Common;
using ProtoBuf;

namespace Selbera.Comm.Devices.HPCTask
{
    [ProtoContract()]
    [ProtoInclude(201, typeof(DIInstrumentPressureDialGauge))]
    [ProtoInclude(202, typeof(DIInstrumentPressureDigitialGauge))]
    [ProtoInclude(203, typeof(DIInstrumentPressureTransmitter))]
    [ProtoInclude(204, typeof(DIInstrumentPressureSwitch))]
    [ProtoInclude(205, typeof(DIInstrumentIPConverter))]
    [ProtoInclude(206, typeof(DIInstrumentValveOpening))]
    public abstract class DIInstrumentPressure : DIInstrument
    {
        public DIInstrumentPressure() { }

        public DIInstrumentPressure(Guid id, InstrumentCategory category, TaskCreationFlags createFlag, string deviceId, string sn, string location, string notes, float accuracy, DIDeviceIO inputInfo, DIDeviceIO outputInfo, DateTime createTime, DateTime updateTime, XferFunTypes xferFunType, float[] points, DIPressureType pType) : base(id, category, createFlag, deviceId, sn, location, notes, accuracy, inputInfo, outputInfo, createTime, updateTime, xferFunType, points) 
        {
            this.PressType = pType;
        }

        /// <summary>
        /// Defaults to G. Tag 1 here does not clash with DIInstrument's tag 1, because protobuf-net
        /// stores each inheritance level in its own sub-message.
        /// </summary>
        private DIPressureType _PressType = DIPressureType.G;
        [ProtoMember(1, IsRequired = true)]
        public DIPressureType PressType
        {
            get { return _PressType; }
            set { _PressType = value; }
        }

    }
}
