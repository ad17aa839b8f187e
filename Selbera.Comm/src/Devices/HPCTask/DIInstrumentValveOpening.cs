/*
 * A concrete pressure instrument with no extra members. Its constructor fixes the category to
 * PressureValveOpening and forwards every other argument to DIInstrumentPressure. The serializer
 * recognizes it through ProtoInclude tag 206.
 */
using System;
using Selbera.Comm.Data.Common;
using ProtoBuf;

namespace Selbera.Comm.Devices.HPCTask
{
    [ProtoContract()]
    public class DIInstrumentValveOpening : DIInstrumentPressure
    {
        public DIInstrumentValveOpening() { }

        public DIInstrumentValveOpening(Guid id, TaskCreationFlags createFlag, string deviceId, string sn, string location, string notes, float accuracy, DIDeviceIO inputInfo, DIDeviceIO outputInfo, DateTime createTime, DateTime updateTime, XferFunTypes xferFunType, float[] points, DIPressureType pType)
            : base(id, InstrumentCategory.PressureValveOpening, createFlag, deviceId, sn, location, notes, accuracy, inputInfo, outputInfo, createTime, updateTime, xferFunType, points, pType)
        {
        }
    }
}
