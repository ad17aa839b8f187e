/*
 * Protobuf description of a measurement unit. It holds a numeric id, name, alias, official text
 * and unit type, plus for customized units a reference unit id and a factor. The shorter
 * constructor delegates to the longer one with IsCustomized false, reference id 0 and factor 0, so
 * such a unit carries no reference data.
 */
using ProtoBuf;

namespace Selbera.Comm.Devices.HPCTask
{
    [ProtoContract()]
    public class DIUnit
    {
        /// <summary>
        /// Two named id values. This class never compares Id against them itself.
        /// </summary>
        public const int TextualUnitId = 2000;
        public const int EmptyUnitId = 65535;

        /// <summary>
        /// Used by the serializer. Leaves the strings null, the ids 0 and the factor 0.
        /// </summary>
        public DIUnit() { }

        public DIUnit(int id, string name, string alias, string official, DIUnitType unitType) : this(id, name, alias, official, unitType, false, 0, 0d) { }
        /// <summary>
        /// refUnitId goes into ReferenceUnitId and refFactor into Factor. No check requires a
        /// nonzero factor or reference id when isCustomized is true.
        /// </summary>
        public DIUnit(int id, string name, string alias, string official, DIUnitType unitType, bool isCustomized, int refUnitId, double refFactor)
        {
            this.Id = id;
            this.Name = name;
            this.Alias = alias;
            this.Official = official;
            this.UnitType = unitType;
            this.IsCustomized = isCustomized;
            this.ReferenceUnitId = refUnitId;
            this.Factor = refFactor;
        }

        private int _Id;
        [ProtoMember(1)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Name;
        [ProtoMember(2)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Alias;
        [ProtoMember(3)]
        public string Alias
        {
            get { return _Alias; }
            set { _Alias = value; }
        }

        private string _Official;
        [ProtoMember(4)]
        public string Official
        {
            get { return _Official; }
            set { _Official = value; }
        }

        private DIUnitType _UnitType;
        [ProtoMember(5)]
        public DIUnitType UnitType
        {
            get { return _UnitType; }
            set { _UnitType = value; }
        }

        private bool _IsCustomized = false;
        [ProtoMember(6)]
        public bool IsCustomized
        {
            get { return _IsCustomized; }
            set { _IsCustomized = value; }
        }

        private int _ReferenceUnitId = 0;
        [ProtoMember(7)]
        public int ReferenceUnitId
        {
            get { return _ReferenceUnitId; }
            set { _ReferenceUnitId = value; }
        }
        
        /// <summary>
        /// Any unit built without the full constructor, or with a factor of 0 passed in, keeps
        /// Factor at 0. Code reading it cannot tell "not set" from a real zero.
        /// </summary>
        private double _Factor = 0d;
        [ProtoMember(8)]
        public double Factor
        {
            get { return _Factor; }
            set { _Factor = value; }
        }
    }
}
