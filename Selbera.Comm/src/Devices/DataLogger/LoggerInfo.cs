/*
 * Describes one logger recording for protobuf serialisation: sample amount, interval, channel
 * count, start time and the list of ChannelInfo entries.
 */
namespace Selbera.Comm.Devices.DataLogger
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [ProtoContract]
    public class LoggerInfo
    {
        private int _sampleAmount;
        private int _interval;
        private int _channelNum;
        private DateTime _recordTime;
        /// <summary>
        /// Starts as an empty list, so the constructor can append to it and a fresh instance has a
        /// null list only if the setter stores one.
        /// </summary>
        private List<ChannelInfo> _channelInfos = new List<ChannelInfo>();

        public LoggerInfo()
        {
        }

        /// <summary>
        /// ChannelNum is stored as given and not checked against infos.Count; infos is appended to
        /// the list, so passing null throws ArgumentNullException.
        /// </summary>
        public LoggerInfo(int amount, int interval, int num, DateTime startTime, List<ChannelInfo> infos)
        {
            this.SampleAmount = amount;
            this.Interval = interval;
            this.ChannelNum = num;
            this.RecordTime = startTime;
            this.ChannelInfos.AddRange(infos);
        }

        /// <summary>
        /// Tags 1 to 5 define the serialised layout and must stay stable for existing data.
        /// </summary>
        [ProtoMember(1)]
        public int SampleAmount
        {
            get => 
                this._sampleAmount;
            set => 
                this._sampleAmount = value;
        }

        [ProtoMember(2)]
        public int Interval
        {
            get => 
                this._interval;
            set => 
                this._interval = value;
        }

        [ProtoMember(3)]
        public int ChannelNum
        {
            get => 
                this._channelNum;
            set => 
                this._channelNum = value;
        }

        [ProtoMember(4)]
        public DateTime RecordTime
        {
            get => 
                this._recordTime;
            set => 
                this._recordTime = value;
        }

        [ProtoMember(5)]
        public List<ChannelInfo> ChannelInfos
        {
            get => 
                this._channelInfos;
            set => 
                this._channelInfos = value;
        }
    }
}
