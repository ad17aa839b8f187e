/*
 * Protobuf summary of a task. It holds an id, instrument category, creation flag, device name,
 * serial number, creation and update times, executed and passed flags, and a class name string.
 * Its tags 1-5 and 11-12 reuse the numbers DIInstrument gives the same-named members. None of its
 * members is IsRequired.
 */
using System;
using Selbera.Comm.Data.Common.Tasks;
using ProtoBuf;
using Selbera.Comm.Data.Common;

namespace Selbera.Comm.Devices.HPCTask
{
    [ProtoContract()]
    public class DITaskHeader
    {
        private Guid _Id;
        [ProtoMember(1)]
        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// A new header starts with Category Unkown and CreationFlag Local, the same starting
        /// values DIInstrument uses.
        /// </summary>
        private InstrumentCategory _Category = InstrumentCategory.Unkown;
        [ProtoMember(2)]
        public InstrumentCategory Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        private TaskCreationFlags _CreationFlag = TaskCreationFlags.Local;
        [ProtoMember(3)]
        public TaskCreationFlags CreationFlag
        {
            get { return _CreationFlag; }
            set { _CreationFlag = value; }
        }

        private string _DeviceName = string.Empty;
        [ProtoMember(4)]
        public string DeviceName
        {
            // Like DIInstrument, the DeviceName and SN getters turn a stored null into an empty
            // string, so readers never get null from them.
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
        
        /// <summary>
        /// Both timestamps hold DateTime.MinValue until set.
        /// </summary>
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
        /// IsExecuted and IsPassed both start false. Nothing here links them, so a header can show
        /// passed without executed.
        /// </summary>
        private bool _IsExecuted = false;
        [ProtoMember(13)]
        public bool IsExecuted
        {
            get { return _IsExecuted; }
            set { _IsExecuted = value; }
        }
        
        private bool _IsPassed = false;
        [ProtoMember(14)]
        public bool IsPassed
        {
            get { return _IsPassed; }
            set { _IsPassed = value; }
        }

        /// <summary>
        /// ClassName has no default and no null guard, so it reads null until assigned. Tag 100
        /// keeps it apart from the data tags.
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
