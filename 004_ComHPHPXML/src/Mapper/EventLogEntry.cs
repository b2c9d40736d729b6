namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// One entry of a device event log (EventLogPageElementMapper.EventLogEntryList).
    /// </summary>
    public class EventLogEntry
    {
    }
}
