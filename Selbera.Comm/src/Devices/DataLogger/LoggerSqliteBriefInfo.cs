/*
 * Summarises one stored logger session for protobuf serialisation: identifier string, start time,
 * name, operator, notes, configured sample count and interval, file path and data length. The
 * members are plain values with no validation, and the constructor fills all but DataLength.
 */
namespace Selbera.Comm.Devices.DataLogger
{
    using ProtoBuf;
    using System;

    [ProtoContract]
    public class LoggerSqliteBriefInfo
    {
        private string guid;
        private DateTime startTime;
        private string loggerName;
        private string loggerOperator;
        private string notes;
        private int setSamples;
        private int setInterval;
        private string loggerFilePath;
        private int dataLength;

        /// <summary>
        /// Required by the protobuf deserializer, which creates the object before setting its
        /// members.
        /// </summary>
        public LoggerSqliteBriefInfo()
        {
        }

        /// <summary>
        /// Takes interval before samples, the reverse of their tag order, and both are int, so
        /// swapped arguments compile without any warning; DataLength stays 0 until set.
        /// </summary>
        public LoggerSqliteBriefInfo(string guid, DateTime startTime, string name, string Operator, string notes, string path, int interval, int samples)
        {
            this.guid = guid;
            this.startTime = startTime;
            this.loggerName = name;
            this.loggerOperator = Operator;
            this.notes = notes;
            this.loggerFilePath = path;
            this.setInterval = interval;
            this.setSamples = samples;
        }

        /// <summary>
        /// Tags 1 to 9 fix the serialised layout, so renumbering or reusing one breaks reading
        /// records written earlier.
        /// </summary>
        [ProtoMember(1)]
        public string Guid
        {
            get => 
                this.guid;
            set => 
                this.guid = value;
        }

        [ProtoMember(2)]
        public DateTime StartTime
        {
            get => 
                this.startTime;
            set => 
                this.startTime = value;
        }

        [ProtoMember(3)]
        public string LoggerName
        {
            get => 
                this.loggerName;
            set => 
                this.loggerName = value;
        }

        [ProtoMember(4)]
        public string LoggerOperator
        {
            get => 
                this.loggerOperator;
            set => 
                this.loggerOperator = value;
        }

        [ProtoMember(5)]
        public string Notes
        {
            get => 
                this.notes;
            set => 
                this.notes = value;
        }

        [ProtoMember(6)]
        public int SetSamples
        {
            get => 
                this.setSamples;
            set => 
                this.setSamples = value;
        }

        [ProtoMember(7)]
        public int SetInterval
        {
            get => 
                this.setInterval;
            set => 
                this.setInterval = value;
        }

        [ProtoMember(8)]
        public string LoggerFilePath
        {
            get => 
                this.loggerFilePath;
            set => 
                this.loggerFilePath = value;
        }

        /// <summary>
        /// Not set by the constructor, so it stays at its default of 0 until assigned.
        /// </summary>
        [ProtoMember(9)]
        public int DataLength
        {
            get => 
                this.dataLength;
            set => 
                this.dataLength = value;
        }
    }
}
