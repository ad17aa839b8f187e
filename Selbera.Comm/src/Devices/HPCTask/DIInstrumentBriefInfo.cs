/*
 * A small holder for an instrument's name, id and category. Name and InstrumentID can only be set
 * through the constructor, while Category can be changed later.
 */
using System;
using Selbera.Comm.Data.Common;

namespace Selbera.Comm.Devices.HPCTask
{
    public class DIInstrumentBriefInfo
    {
        private string _name;
        private Guid _instrumentId;
        private InstrumentCategory _category;
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public Guid InstrumentID
        {
            get { return _instrumentId; }
            private set { _instrumentId = value; }
        }

        public InstrumentCategory Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public DIInstrumentBriefInfo(string name, string guid, InstrumentCategory category)
        {
            this.Name = name;
            // new Guid(string) throws ArgumentNullException on null and FormatException on text
            // that is not a recognized GUID format, so a bad id makes construction fail.
            this.InstrumentID = new Guid(guid);
            this.Category = category;
        }
    }
}
