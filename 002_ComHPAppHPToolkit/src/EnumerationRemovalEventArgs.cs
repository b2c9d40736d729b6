/*
 * Event data holding a string array given at construction and returned as the same reference by
 * RemovedList.
 */
#region Object Namespace
namespace Com.HP.App.HPToolkit
{
	using System;
	public class EnumerationRemovalEventArgs : EventArgs
	{
		public EnumerationRemovalEventArgs(string[] removed)
		{
			_removed=removed;
		}

		public string[] RemovedList
		{
			get{return _removed;}
		}

		private string[] _removed;

	}
}
#endregion
