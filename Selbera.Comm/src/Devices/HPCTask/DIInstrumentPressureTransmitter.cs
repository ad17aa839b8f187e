/*
 * Pressure transmitter instrument record. It adds a transmitter type and a process type, both
 * taken from the constructor, and the category is fixed to PressureTransmitter.
 */
using System;
using Selbera.Comm.Data.Common;
using ProtoBuf;

namespace Selbera.Comm.Devices.HPCTask
{
    [ProtoContract()]
    public class DIInstrumentPressureTransmitter : DIInstrumentPressure
    {
        public DIInstrumentPressureTransmitter() { }

        public DIInstrumentPressureTransmitter(Guid id, TaskCreationFlags createFlag, string deviceId, string sn, string location, string notes, float accuracy, DIDeviceIO inputInfo, DIDeviceIO outputInfo, DateTime createTime, DateTime updateTime, XferFunTypes xferFunType, float[] points, DIPressureType pType, TransmitterTypes transmitterType, TransmitterProcessTypes processType)
            : base(id, InstrumentCategory.PressureTransmitter, createFlag, deviceId, sn, location, notes, accuracy, inputInfo, outputInfo, createTime, updateTime, xferFunType, points, pType)
        {
            this.TransmitterType = transmitterType;
            this.TransmitterProcessType = processType;
        }
        
        /// <summary>
        /// The Analog and AO defaults apply only to instances made with the parameterless
        /// constructor, such as those the serializer creates before filling in stored values.
        /// </summary>
        private TransmitterTypes _TransmitterType = TransmitterTypes.Analog;
        [ProtoMember(1, IsRequired = true)]
        public TransmitterTypes TransmitterType
        {
            get { return _TransmitterType; }
            set { _TransmitterType = value; }
        }
        
        /// <summary>
        /// Both members are IsRequired, so the default values are written explicitly rather than
        /// left out.
        /// </summary>
        private TransmitterProcessTypes _TransmitterPrpcessType = TransmitterProcessTypes.AO;
        [ProtoMember(2, IsRequired = true)]
        public TransmitterProcessTypes TransmitterProcessType
        {
            get { return _TransmitterPrpcessType; }
            set { _TransmitterPrpcessType = value; }
        }
    }
}
