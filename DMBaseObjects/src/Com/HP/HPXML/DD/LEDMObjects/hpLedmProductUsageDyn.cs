using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.HP.HPXML.DD.LEDMObjects
{
	/// <summary>
	/// Product usage tree (DevMgmt/ProductUsageDyn.xml): pages printed and pages left per cartridge,
	/// keyed by marker colour ("Black", "Cyan", "Magenta", "Yellow").
	/// </summary>
	[XmlRoot("ProductUsageDyn", Namespace = "", IsNullable = false)]
	public class hpLedmProductUsageDyn : XmlDataModel
	{
		/// <summary>
		/// Usage of one cartridge.
		/// </summary>
		public class ConsumableUsage
		{
			public string MarkerColor { get; set; }

			public int EstimatedPagesRemaining { get; set; }

			[XmlIgnore]
			public bool EstimatedPagesRemainingSpecified { get; set; }

			public int TotalImpressions { get; set; }

			[XmlIgnore]
			public bool TotalImpressionsSpecified { get; set; }
		}

		private List<ConsumableUsage> _consumable = new List<ConsumableUsage>();

		[XmlElement("Consumable")]
		public List<ConsumableUsage> Consumable
		{
			get { return _consumable; }
			set { _consumable = value; }
		}

		#region public interface

		/// <summary>
		/// True when the device reports the estimated pages remaining for that colour.
		/// </summary>
		public bool ConsumableEstimatedPagesRemainingSpecified(string colourKey)
		{
			ConsumableUsage usage = FindConsumable(colourKey);
			return usage != null && usage.EstimatedPagesRemainingSpecified;
		}

		/// <summary>
		/// Estimated pages remaining for that colour; throws when the device does not report it.
		/// </summary>
		public int ConsumableEstimatedPagesRemaining(string colourKey)
		{
			if (!ConsumableEstimatedPagesRemainingSpecified(colourKey))
			{
				throw new InvalidOperationException("No estimated pages remaining for " + colourKey);
			}
			return FindConsumable(colourKey).EstimatedPagesRemaining;
		}

		/// <summary>
		/// Pages printed with the cartridge of that colour; throws when the device does not report it.
		/// </summary>
		public int ConsumableTotalImpressions(string colourKey)
		{
			ConsumableUsage usage = FindConsumable(colourKey);
			if (usage == null || !usage.TotalImpressionsSpecified)
			{
				throw new InvalidOperationException("No total impressions for " + colourKey);
			}
			return usage.TotalImpressions;
		}

		#endregion

		private ConsumableUsage FindConsumable(string colourKey)
		{
			foreach (ConsumableUsage usage in _consumable)
			{
				if (usage.MarkerColor == colourKey)
				{
					return usage;
				}
			}
			return null;
		}
	}
}
