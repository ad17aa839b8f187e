/*
 * Pressure switch instrument record. It adds a set point, a switch type and a minimum and maximum
 * deadband. The constructor fixes the category to PressureSwitch and sets SetPoint and SwitchType.
 * Both deadband limits stay 0 until assigned.
 */
using System;
using Selbera.Comm.Data.Common;
using ProtoBuf;

namespace Selbera.Comm.Devices.HPCTask
{
    [ProtoContract()]
    public class DIInstrumentPressureSwitch : DIInstrumentPressure
    {
        public DIInstrumentPressureSwitch() { }

        public DIInstrumentPressureSwitch(Guid id, TaskCreationFlags createFlag, string deviceId, string sn, string location, string notes, float accuracy, DIDeviceIO inputInfo, DIDeviceIO outputInfo, DateTime createTime, DateTime updateTime, XferFunTypes xferFunType, float[] points, DIPressureType pType, float setPoint, SwitchType swType)
            : base(id, InstrumentCategory.PressureSwitch, createFlag, deviceId, sn, location, notes, accuracy, inputInfo, outputInfo, createTime, updateTime, xferFunType, points, pType)
        {
            this.SwitchType = swType;
            this.SetPoint = setPoint;
        }

        /// <summary>
        /// All four members are IsRequired, so a zero set point or zero deadbands are still written
        /// out.
        /// </summary>
        private float _SetPoint;
        [ProtoMember(1, IsRequired = true)]
        public float SetPoint
        {
            get { return _SetPoint; }
            set { _SetPoint = value; }
        }

        private SwitchType _SwitchType;
        [ProtoMember(2, IsRequired = true)]
        public SwitchType SwitchType
        {
            get { return _SwitchType; }
            set { _SwitchType = value; }
        }

        /// <summary>
        /// Nothing ties DeadbandMin to DeadbandMax. A minimum greater than the maximum is stored as
        /// given.
        /// </summary>
        private float _DeadbandMin = 0f;
        [ProtoMember(3, IsRequired = true)]
        public float DeadbandMin
        {
            get { return _DeadbandMin; }
            set { _DeadbandMin = value; }
        }

        private float _DeadbandMax = 0f;
        [ProtoMember(4, IsRequired = true)]
        public float DeadbandMax
        {
            get { return _DeadbandMax; }
            set { _DeadbandMax = value; }
        }
    }
}
