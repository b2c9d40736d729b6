#region HPToolkit Namespace Declaration
namespace Com.HP.App.HPToolkit
{
#endregion

	#region System.NameSpace Declaration
	using System;
	using System.Collections;
	#endregion

	#region HPToolkit Namespace Declaration
	using Com.HP.App.HPTools;
	using Com.HP.App.HPTools.HPDebug;
	#endregion

	
	/// <summary>
	/// This class manages the ability for the application clients to register for FUS polling notifications.
	/// </summary>
	public class FUSManager : IStartupModule
	{
		#region Properties and variables
		/// <summary>
		/// Holds type full names, not client references, so it never keeps a client alive.
		/// </summary>
		protected ArrayList _registrarList;
		protected event DevicePollingEventHandler DevicePolling;
		protected bool _disposed=false;
		#endregion
		/// <summary>
		/// Constructor.
		/// </summary>
		public FUSManager()
		{
			_registrarList=new ArrayList();
		}

		#region Public Methods (see interface description)
		/// <summary>
		/// This function allows an external object to "Register" and be notified when FUS data is recieved.
		/// This function does not keep a copy of the reference passed in, nor does it adjust the reference counter
		/// of the object.  It does, however attempt to keep the object from being disposed by keeping track of its
		/// name.
		/// </summary>
		/// <param name="fusClient">a reference to the object wishing to recieve FUS events from the manager</param>
		public void Register(IFUSEvents fusClient)
		{								
			//Is somebody already registered with the same name name?
			if(!_registrarList.Contains(fusClient.GetType().FullName))
			{
				this.DevicePolling+=new DevicePollingEventHandler(fusClient.FUSCallBack);
				AddRegistrar(fusClient.GetType().FullName);
				DebugOutput.WriteLine("FUSManager.Register(): {0} has registered.", 3, fusClient.GetType().FullName);
			}

		}

		/// <summary>
		/// This function allows an external object to "Unregister" and quit being notified when FUS data is recieved.
		/// This function does not keep a copy of the reference passed in, nor does it adjust the reference counter
		/// of the object.  It does, however attempt to keep the object from being disposed by keeping track of its
		/// name.
		/// </summary>
		/// <param name="fusClient">a reference to the object wishing to unregister from FUS events from the manager</param>
		public void UnRegister(IFUSEvents fusClient)
		{			
			// ShutDown sets the list to null, so Register after shutdown throws while UnRegister
			// only logs.
			if(_registrarList !=null)
			{
				if(_registrarList.Contains(fusClient.GetType().FullName))
				{
					// Removing a freshly built delegate works because delegate equality compares
					// target and method, so it matches the one added in Register.
					this.DevicePolling -=new DevicePollingEventHandler(fusClient.FUSCallBack);
					RemoveRegistrar(fusClient.GetType().FullName);
					DebugOutput.WriteLine("FUSManager.UnRegister(): {0} has unregistered.", 3, fusClient.GetType().FullName);
				
				}
			}
			else
			{
				DebugOutput.WriteLine("FUSManager.UnRegister(): Called with: {0}.  _registrarList is null.", 3, fusClient.GetType().FullName);
			}

		}

		/// <summary>
		/// Method used to send a polling event to clients, requesting that they disable remote polling.
		/// </summary>
		public void DisableDevicePolling()
		{
			// With no registered clients the event is null, and raising it would throw.
			if(DevicePolling != null)
			{
				DevicePollingEventArgs eventArgs = new DevicePollingEventArgs(false);
				// Handlers run synchronously on the caller's thread, in registration order; an
				// exception from one stops the rest.
				DevicePolling(this, eventArgs);
			}		
		}

		/// <summary>
		/// Method used to send a polling event to clients, requesting that they enable remote polling.
		/// </summary>
		public void EnableDevicePolling()
		{
			if(DevicePolling != null)
			{
				DevicePollingEventArgs eventArgs = new DevicePollingEventArgs(true);
				DevicePolling(this, eventArgs);
			}	
		}

		#endregion

		#region Protected methods for manipulating the internal data lists

		protected void AddRegistrar(string registrar)
		{
			_registrarList.Add(registrar);
		}

		protected void RemoveRegistrar(string registrar)
		{
			_registrarList.Remove(registrar);
		}

		#endregion

		#region Object and IStartupModule overrides
		/// <summary>
		/// This method is used to represent the object as a string object.
		/// Here it is used to return the "name" of the helper.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.GetType().FullName;
		}

		/// <summary>
		/// Idempotent; only the first call clears the list and detaches the event handlers.
		/// </summary>
		public void ShutDown()
		{
			if(_disposed==false)
			{
				_disposed=true;
				_registrarList = null;
				DevicePolling = null;
			}
		}

		public bool ModuleDisposed
		{
			get
			{
				return _disposed;
			}
		}
		#endregion

		/// <summary>
		/// Nothing to initialize; the module needs no other modules.
		/// </summary>
		public void InitializeModule(Hashtable modules)
		{ }

	}
}
