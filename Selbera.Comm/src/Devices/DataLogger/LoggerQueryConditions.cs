/*
 * Holds the filters for searching stored logger records: name, operator, note, and a start and end
 * time kept as strings. It carries no serialisation attributes and performs no validation.
 */
namespace Selbera.Comm.Devices.DataLogger
{
    using System;

    public class LoggerQueryConditions
    {
        private string _name;
        private string _operator;
        private string _note;
        private string _startTime;
        private string _endTime;

        public LoggerQueryConditions()
        {
        }

        /// <summary>
        /// Stores the time strings exactly as given, with no parsing or format check.
        /// </summary>
        public LoggerQueryConditions(string name, string __operator, string note, string startTime, string endTime)
        {
            this.Name = name;
            this.Operator = __operator;
            this.Note = note;
            this.StartTime = startTime;
            this.EndTime = endTime;
        }

        /// <summary>
        /// Keeps only the date as year, two-digit month and two-digit day, dropping the time of
        /// day. The / in the format stands for the current culture's date separator, so under a
        /// culture with another separator the text differs.
        /// </summary>
        public LoggerQueryConditions(string name, string __operator, string note, DateTime startTime, DateTime endTime)
        {
            this.Name = name;
            this.Operator = __operator;
            this.Note = note;
            this.StartTime = startTime.ToString("yyyy/MM/dd");
            this.EndTime = endTime.ToString("yyyy/MM/dd");
        }

        public string Name
        {
            get => 
                this._name;
            set => 
                this._name = value;
        }

        public string Operator
        {
            get => 
                this._operator;
            set => 
                this._operator = value;
        }

        public string Note
        {
            get => 
                this._note;
            set => 
                this._note = value;
        }

        public string StartTime
        {
            get => 
                this._startTime;
            set => 
                this._startTime = value;
        }

        public string EndTime
        {
            get => 
                this._endTime;
            set => 
                this._endTime = value;
        }
    }
}
