/*
 * Describes one data-logger channel for protobuf serialisation: its SN, Lrv, Urv, unit and name.
 */
namespace Selbera.Comm.Devices.DataLogger
{
    using ProtoBuf;
    using Selbera.Comm.Devices.HPCTask;

    [ProtoContract]
    public class ChannelInfo
    {
        private int _SN;
        private float _Lrv;
        private float _Urv;
        private DIUnit _ChannelUnit;
        private string _ChannelName;

        /// <summary>
        /// Lets the protobuf deserializer create an instance before it fills the members;
        /// ChannelUnit stays null until set.
        /// </summary>
        public ChannelInfo()
        {
        }

        /// <summary>
        /// Builds the DIUnit from its separate parts; unitType is cast to DIUnitType with no range
        /// check, so any int is accepted.
        /// </summary>
        public ChannelInfo(int sn, float lrv, float urv, int unitId, string unitName, string unitAlias, string unitOfficial, int unitType, string name)
        {
            this.SN = sn;
            this.Lrv = lrv;
            this.Urv = urv;
            this.ChannelUnit = new DIUnit(unitId, unitName, unitAlias, unitOfficial, (DIUnitType) unitType);
            this.ChannelName = name;
        }

        /// <summary>
        /// Tag numbers 1 to 5 fix the serialised layout, so changing or reusing one breaks reading
        /// data written earlier.
        /// </summary>
        [ProtoMember(1)]
        public int SN
        {
            get => 
                this._SN;
            set => 
                this._SN = value;
        }

        [ProtoMember(2)]
        public float Lrv
        {
            get => 
                this._Lrv;
            set => 
                this._Lrv = value;
        }

        [ProtoMember(3)]
        public float Urv
        {
            get => 
                this._Urv;
            set => 
                this._Urv = value;
        }

        [ProtoMember(4)]
        public DIUnit ChannelUnit
        {
            get => 
                this._ChannelUnit;
            set => 
                this._ChannelUnit = value;
        }

        [ProtoMember(5)]
        public string ChannelName
        {
            get => 
                this._ChannelName;
            set => 
                this._ChannelName = value;
        }
    }
}
