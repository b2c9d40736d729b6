/*
 * Exposes a read-only alerts view by handing every status, alert, supplies and capability query to
 * a device-status-page mapper built once from the same object manager. Set mode throws in the
 * constructor and WriteSettings always throws, so an instance can only be read. Each property
 * reads through the inner mapper on every access, so any caching is up to that mapper.
 */
using System;

using Com.HP.HPXML;
using Com.HP.HPXML.DD.LEDMObjects;

namespace Com.HP.HPXML.Mapper
{
	public class LedmAlertsUiElementMapper : LedmUiElementMapper, AlertsElementMapper
	{
		private LedmDeviceStatusPageUiElementMapper _ledmDeviceStatusPageUiElementMapper;

		public LedmAlertsUiElementMapper(XmlObjectManager xmlObjManager, bool set) : base(xmlObjManager)
		{
			if (set)
			{
				throw new InvalidOperationException("cannot set elements into LedmAlertsUiElementMapper");
			}
			_ledmDeviceStatusPageUiElementMapper = new LedmDeviceStatusPageUiElementMapper(xmlObjManager, false);
		}

		/// <summary>
		/// Declared with new, so it hides the base WriteSettings only for calls made through this
		/// class's type; such calls throw instead of writing.
		/// </summary>
		public new void WriteSettings(XmlObjectManager.SetType setMethod)
		{
			throw new InvalidOperationException("Cannot set elements into LedmSuppliesStatusPageUiElementMapper");
		}

		public bool ColorSupported { get {return _ledmDeviceStatusPageUiElementMapper.ColorSupported; } }
		public bool FaxSupported { get {return _ledmDeviceStatusPageUiElementMapper.FaxSupported; } }

		public UiStatusCategory[] StatusMessages
		{
			get {return _ledmDeviceStatusPageUiElementMapper.StatusMessages; }
		}

		public AlertTableData[] AlertTable
		{
			get { return _ledmDeviceStatusPageUiElementMapper.AlertTable; }
		}

		public SuppliesStatusData[] SuppliesStatus
		{
			get { return _ledmDeviceStatusPageUiElementMapper.SuppliesStatus; }
		}

		public UiConsumableLabelCodes[] getSupportedConsumableLabelCodes()
		{
			return _ledmDeviceStatusPageUiElementMapper.getSupportedConsumableLabelCodes();
		}

		public SuppliesStatusData getConsumableData(UiConsumableLabelCodes consumableCode)
		{
			return _ledmDeviceStatusPageUiElementMapper.getConsumableData(consumableCode);
		}
	}
}
