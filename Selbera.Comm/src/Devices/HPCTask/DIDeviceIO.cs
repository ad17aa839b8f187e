/*
 * Describes one input or output channel of an instrument for protobuf serialization: IO type,
 * pressure type, lower and upper range values, decimal places, resolution and unit. The
 * parameterless constructor is there for the serializer. The other constructor sets every member
 * except Resolution, which keeps its 0.001 default.
 */
using Selbera.Comm.Data.Common;
using ProtoBuf;

namespace Selbera.Comm.Devices.HPCTask
{
    [ProtoContract()]
    public class DIDeviceIO
    {
        public DIDeviceIO() { }

        public DIDeviceIO(IOType ioType, float lrv, float urv, int decimals, DIUnit unit, PressureType type)
        {
            this.IOType = ioType;
            this.LRV = lrv;
            this.URV = urv;
            this.Decimals = decimals;
            this.Unit = unit;
            this.PressureType = type;
        }

        private IOType _IOType;
        /// <summary>
        /// IOType and PressureType are IsRequired, so they are written even when they hold their
        /// default value.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public IOType IOType
        {
            get { return _IOType; }
            set { _IOType = value; }
        }

        private PressureType _PressureType;
        /// <summary>
        /// Tag 100 stands apart from tags 1-6. Tag numbers are part of the stored format, so
        /// renumbering any of them stops earlier data from reading back into the same members.
        /// </summary>
        [ProtoMember(100, IsRequired = true)]
        public PressureType PressureType
        {
            get { return _PressureType; }
            set { _PressureType = value; }
        }

        private float _LRV;
        [ProtoMember(2)]
        public float LRV
        {
            get { return _LRV; }
            set { _LRV = value; }
        }

        private float _URV;
        [ProtoMember(3)]
        public float URV
        {
            get { return _URV; }
            set { _URV = value; }
        }

        /// <summary>
        /// These defaults (4 decimals, 0.001 resolution) apply whenever neither the constructor nor
        /// incoming data sets the value.
        /// </summary>
        private int _Decimals = 4;
        [ProtoMember(4)]
        public int Decimals
        {
            get { return _Decimals; }
            set { _Decimals = value; }
        }

        private float _Resolution = 0.001f;
        [ProtoMember(5)]
        public float Resolution
        {
            get { return _Resolution; }
            set { _Resolution = value; }
        }

        /// <summary>
        /// Unit is a nested DIUnit message and is null until assigned.
        /// </summary>
        private DIUnit _Unit;
        [ProtoMember(6)]
        public DIUnit Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

    }
}
