/*
 * Holds one error's numeric id and two text keys. Values are fixed at construction, and the second
 * key may be null.
 */
namespace Com.HP.App.HPAppTools
{
	public class ErrorType
	{
		private int _errorID;
		private string _errorText1;
		private string _errorText2;

		public ErrorType(int errorID, string errorText1Key, string errorText2Key)
		{
			_errorID = errorID;
			_errorText1 = errorText1Key;
			_errorText2 = errorText2Key;
		}

		public int getErrorID()
		{
			return _errorID;
		}

		public string getErrorText1Key()
		{
			return _errorText1;
		}

		public string getErrorText2Key()
		{
			return _errorText2;
		}
	}
}
