/*
 * Abstract protobuf base for an instrument record. It holds identity, category, creation flag,
 * name, serial number, location, notes, owner, input and output channel descriptions, timestamps,
 * calibration points, the AccuracyFS value and the transfer-function type. ProtoInclude tag 100
 * lets the serializer round-trip a DIInstrumentPressure subclass through a DIInstrument reference,
 * and that class in turn registers its own subclasses. The full constructor chains to the
 * parameterless one and then assigns everything except Owner, which stays empty.
 */
using System;
using Selbera.Comm.Data.Common;
using ProtoBuf;

namespace Selbera.Comm.Devices.HPCTask
{
    [ProtoContract()]
    [ProtoInclude(100, typeof(DIInstrumentPressure))]
    public abstract class DIInstrument
    {
        public DIInstrument() { }

        /// <summary>
        /// The accuracy argument goes into AccuracyFS and points goes into CalPoints. Passing null
        /// for points replaces the empty-array default with null.
        /// </summary>
        public DIInstrument(Guid id, InstrumentCategory category, TaskCreationFlags createFlag, string deviceName, string sn, string location, string notes, float accuracy, DIDeviceIO inputInfo, DIDeviceIO outputInfo, DateTime createTime, DateTime updateTime, XferFunTypes xferFunType, float[] points) : this()
        {
            this.Id = id;
            this.Category = category;
            this.CreationFlag = createFlag;
            this.DeviceName = deviceName;
            this.SN = sn;
            this.Location = location;
            this.Notes = notes;
            this.InputInfo = inputInfo;
            this.OutputInfo = outputInfo;
            this.CreateTime = createTime;
            this.UpdateTime = updateTime;
            this.AccuracyFS = accuracy;
            this.XferFunType = xferFunType;
            this.CalPoints = points;
        }
        
        private Guid _Id;
        [ProtoMember(1)]
        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Category and CreationFlag default to Unkown and Local. IsRequired makes the serializer
        /// write them even when they hold those defaults.
        /// </summary>
        private InstrumentCategory _Category = InstrumentCategory.Unkown;
        [ProtoMember(2, IsRequired = true)]
        public InstrumentCategory Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        private TaskCreationFlags _CreationFlag = TaskCreationFlags.Local;
        [ProtoMember(3, IsRequired = true)]
        public TaskCreationFlags CreationFlag
        {
            get { return _CreationFlag; }
            set { _CreationFlag = value; }
        }

        private string _DeviceName = string.Empty;
        [ProtoMember(4)]
        public string DeviceName
        {
            // The DeviceName, SN and Owner getters turn a stored null into an empty string.
            // Location and Notes return whatever was stored, including null.
            get { return _DeviceName == null ? string.Empty : _DeviceName; }
            set { _DeviceName = value; }
        }

        private string _SN = string.Empty;
        [ProtoMember(5)]
        public string SN
        {
            get { return _SN == null ? string.Empty : _SN; }
            set { _SN = value; }
        }

        private string _Location = string.Empty;
        [ProtoMember(6)]
        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        private string _Notes = string.Empty;
        [ProtoMember(7)]
        public string Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }

        private string _Owner = string.Empty;
        [ProtoMember(8)]
        public string Owner
        {
            get { return _Owner == null ? string.Empty : _Owner; }
            set { _Owner = value; }
        }
        
        /// <summary>
        /// The input and output channel descriptions start null and stay null unless assigned.
        /// Callers must check them before reading their ranges or units.
        /// </summary>
        private DIDeviceIO _InputInfo = null;
        [ProtoMember(9)]
        public DIDeviceIO InputInfo
        {
            get { return _InputInfo; }
            set { _InputInfo = value; }
        }
        
        private DIDeviceIO _OutputInfo = null;
        [ProtoMember(10)]
        public DIDeviceIO OutputInfo
        {
            get { return _OutputInfo; }
            set { _OutputInfo = value; }
        }

        private DateTime _CreateTime;
        [ProtoMember(11)]
        public DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

        private DateTime _UpdateTime;
        [ProtoMember(12)]
        public DateTime UpdateTime
        {
            get { return _UpdateTime; }
            set { _UpdateTime = value; }
        }

        /// <summary>
        /// OverwriteList makes deserialization replace the array instead of appending to the
        /// existing empty default.
        /// </summary>
        private float[] _CalPoints = new float[0];
        [ProtoMember(21, OverwriteList = true)]
        public float[] CalPoints
        {
            get { return _CalPoints; }
            set { _CalPoints = value; }
        }

        /// <summary>
        /// Defaults to 0.1 and is required on the wire. It is virtual, so a subclass may override
        /// it.
        /// </summary>
        private float _AccuracyFS = 0.1f;
        [ProtoMember(22, IsRequired = true)]
        public virtual float AccuracyFS
        {
            get { return _AccuracyFS; }
            set { _AccuracyFS = value; }
        }

        /// <summary>
        /// Until assigned this holds the enum's zero value. Tags 21-23 follow a gap after 12, and
        /// the tag numbers must stay fixed for stored data to read back.
        /// </summary>
        private XferFunTypes _XferFunType;
        [ProtoMember(23, IsRequired = true)]
        public XferFunTypes XferFunType
        {
            get { return _XferFunType; }
            set { _XferFunType = value; }
        }
    }
}
