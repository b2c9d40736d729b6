/*
 * Declares a public getter of device error text and an internal writer of numbered error lines,
 * with optional message and format arguments.
 */
using Com.HP.App.HPToolkit;

namespace Com.HP.App.HPAppTools
    {
    public interface IDeviceError
        {
        string RetrieveError();

        }

    internal interface IError
        {
        void WriteLine(string errorNumber);
        void WriteLine(string errorNumber, string msg);
        void WriteLine(string errorNumber, string msg, params object[] formatParams);
        }

}
