/*
 * Event data holding one port name, set in the constructor and read through PortName. The value is
 * not checked, so null passes through.
 */
#region Namespace Declaration
namespace Com.HP.App.HPToolkit.HPDevice
{
	#region System Namespace Declaration
	using System;
	#endregion

	#region Class Name
	public class DevEnumEventArgs : EventArgs
	{
		#region Members
		private string _portName;
		#endregion

		#region Constructor
			public DevEnumEventArgs(string portName)
			{
				this._portName=portName;
			}
		#endregion

		#region Properties
		public string PortName
		{
			get{return this._portName;}
		}
		#endregion
	}
	#endregion
}
#endregion
