using System;
using System.Globalization;

using Com.HP.App.AppConstants;
using Com.HP.App.HPToolkit;

namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Shows the user an error that a page or the device reported (an HTTP status number, or 904
	/// when the device cannot be reached) and logs it. The texts come from the error list
	/// (ErrorList.xml): its Text1 and Text2 keys are looked up in the global strings, and {0} in
	/// them becomes the model name. A code the list does not hold is shown with entry 0.
	/// </summary>
	public static class ErrorManager
	{
		public static void ShowAndLogError(int errorCode, string modelName)
		{
			ErrorType error = null;
			foreach (ErrorType entry in new ErrorList().GetErrorListArray())
			{
				if (entry.getErrorID() == errorCode || (error == null && entry.getErrorID() == 0))
				{
					error = entry;
				}
			}

			StringFactory sFactory = new StringFactory(IHWEPConstants_Fields.GlobalStringsPropertiesFile, CultureInfo.CurrentUICulture.Name);
			string message = String.Format(sFactory.GetString(error.getErrorText1Key()), modelName);
			if (error.getErrorText2Key() != null)
			{
				message += "\r\n\r\n" + String.Format(sFactory.GetString(error.getErrorText2Key()), modelName);
			}

			ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer, errorCode.ToString(), modelName + ": " + message);
			OOVMessageBox.Show(sFactory.GetString("res_HPToolboxFX"), message, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
		}
	}
}
