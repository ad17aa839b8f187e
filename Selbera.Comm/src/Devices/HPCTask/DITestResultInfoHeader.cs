/*
 * Protobuf summary of one test result. It holds its own id, the id of the instrument tested, the
 * result type, a pass flag, the operator name, the execution time and a class name string. A new
 * header starts with an empty instrument id, AsFound, not passed and an empty operator.
 */
using System;
using Selbera.Comm.Data.Common.Tasks;
using ProtoBuf;
using Selbera.Comm.Data.Common;

namespace Selbera.Comm.Devices.HPCTask
{
    [ProtoContract()]
    public class DITestResultInfoHeader
    {
        private Guid _Id;
        [ProtoMember(1)]
        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Stays Guid.Empty until assigned, so comparing against Guid.Empty shows whether an
        /// instrument has been linked.
        /// </summary>
        private Guid _InstrumentId = Guid.Empty;
        [ProtoMember(2)]
        public Guid InstrumentId
        {
            get { return _InstrumentId; }
            set { _InstrumentId = value; }
        }

        private TaskResultTypes _ResultType = TaskResultTypes.AsFound;
        [ProtoMember(3)]
        public TaskResultTypes ResultType
        {
            get { return _ResultType; }
            set { _ResultType = value; }
        }

        private bool _IsPassed = false;
        [ProtoMember(4)]
        public bool IsPassed
        {
            get { return _IsPassed; }
            set { _IsPassed = value; }
        }

        /// <summary>
        /// Operator has no null guard, unlike DeviceName and SN elsewhere. Assigning null makes it
        /// read back as null.
        /// </summary>
        private string _Operator = string.Empty;
        [ProtoMember(5)]
        public string Operator
        {
            get { return _Operator; }
            set { _Operator = value; }
        }
        
        /// <summary>
        /// Holds DateTime.MinValue until set.
        /// </summary>
        private DateTime _ExecuteDateTime;
        [ProtoMember(11)]
        public DateTime ExecuteDateTime
        {
            get { return _ExecuteDateTime; }
            set { _ExecuteDateTime = value; }
        }
        
        /// <summary>
        /// Null until assigned. Tag 100 keeps it apart from the data tags.
        /// </summary>
        private string _ClassName;
        [ProtoMember(100)]
        public string ClassName
        {
            get { return _ClassName; }
            set { _ClassName = value; }
        }
    }
}
