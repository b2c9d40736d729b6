using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Base of the password forms that a page's PasswordPage names in the UIConfiguration file.
	/// They are created by reflection with a ClientDevice, so a derived form needs a constructor
	/// taking one, and fills the three values below.
	/// </summary>
	public class BasePasswordForm : Form
	{
		protected string _devicePassword;
		protected string _swPassword;
		protected bool _passwordValid;

		/// <summary>
		/// The password the device is protected with; null or empty when it has none.
		/// </summary>
		public string DevicePassword
		{
			get { return _devicePassword; }
		}

		/// <summary>
		/// The password the application already holds for the device.
		/// </summary>
		public string SWPassword
		{
			get { return _swPassword; }
		}

		/// <summary>
		/// True once the user entered the device's password.
		/// </summary>
		public bool PasswordValid
		{
			get { return _passwordValid; }
		}
	}
}
