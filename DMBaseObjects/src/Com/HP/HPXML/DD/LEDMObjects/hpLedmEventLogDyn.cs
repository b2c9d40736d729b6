using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.HP.HPXML.DD.LEDMObjects
{
	/// <summary>
	/// Event log tree (DevMgmt/EventLogDyn.xml): the device's event log entries in the device's
	/// order; the list is empty when the log is.
	/// </summary>
	[XmlRoot("EventLogDyn", Namespace = "", IsNullable = false)]
	public class hpLedmEventLogDyn : XmlDataModel
	{
		/// <summary>
		/// One event of the log.
		/// </summary>
		public class LogEntry
		{
			public int SequenceNumber { get; set; }

			public DateTime DateTime { get; set; }

			public string EventCode { get; set; }

			public string Description { get; set; }
		}

		private List<LogEntry> _entries = new List<LogEntry>();

		[XmlElement("Entry")]
		public List<LogEntry> Entries
		{
			get { return _entries; }
			set { _entries = value; }
		}
	}
}
