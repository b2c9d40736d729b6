using System;
using System.Text;

using Com.HP.HPXML;
using Com.HP.HPXML.DD.LEDMObjects;

namespace Com.HP.HPXML.Mapper
{
	/// <summary>
	/// Read-only mapper that gives the device's event log as text for the event log page.
	/// </summary>
	public class LedmErrorLogPageElementMapper : LedmUiElementMapper, ErrorLogPageElementMapper
	{
		private hpLedmEventLogDyn _eventLogDyn;

		/// <summary>
		/// Passing true for set always throws, because the event log cannot be written.
		/// </summary>
		public LedmErrorLogPageElementMapper(XmlObjectManager xmlObjManager, bool set) : base(xmlObjManager)
		{
			if (set)
			{
				throw new InvalidOperationException("cannot set elements into LedmErrorLogPageElementMapper");
			}
			_eventLogDyn = (hpLedmEventLogDyn)xmlObjManager.GetTreeObject(typeof(hpLedmEventLogDyn));
		}

		/// <summary>
		/// One line per log entry, in the device's order: sequence number, date and time, event
		/// code and description. Null when the log could not be read, empty when it has no entry.
		/// </summary>
		public string ErrorLogData
		{
			get
			{
				if (_eventLogDyn == null)
				{
					return null;
				}
				StringBuilder text = new StringBuilder();
				foreach (hpLedmEventLogDyn.LogEntry entry in _eventLogDyn.Entries)
				{
					if (text.Length > 0)
					{
						text.Append(Environment.NewLine);
					}
					text.AppendFormat("{0,4}  {1:yyyy-MM-dd HH:mm:ss}  {2,-10}  {3}", entry.SequenceNumber, entry.DateTime, entry.EventCode, entry.Description);
				}
				return text.ToString();
			}
		}
	}
}
