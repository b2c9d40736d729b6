using System.Collections;

namespace Com.HP.App.HPToolkit
{
	/// <summary>
	/// A module that the application starts with the others and shuts down at its end.
	/// </summary>
	public interface IStartupModule
	{
		void InitializeModule(Hashtable modules);
		void ShutDown();
		bool ModuleDisposed { get; }
	}
}
