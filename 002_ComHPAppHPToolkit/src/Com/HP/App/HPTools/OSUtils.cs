#region HPTools Namespace Declaration
namespace Com.HP.App.HPTools
{
	#region System Namespace Declaration
	using System;
	using System.IO;
	using System.Security.AccessControl;
	using System.Security.Principal;
	#endregion

	/// <summary>
	/// Creates folders that every user of the machine may write. Mono has no file access control
	/// lists, so there only the folder is created.
	/// </summary>
	public static class OSUtils
	{
		/// <summary>
		/// Creates the folder that is to hold the file, and lets everyone use the file once it exists.
		/// </summary>
		public static void SetEveryoneFullAccessFileSecurity(string path)
		{
			SetEveryoneFullAccessDirectorySecurity(Path.GetDirectoryName(path));
			if (IsWindows && File.Exists(path))
			{
				FileSecurity security = File.GetAccessControl(path);
				security.AddAccessRule(new FileSystemAccessRule(Everyone, FileSystemRights.FullControl, AccessControlType.Allow));
				File.SetAccessControl(path, security);
			}
		}

		/// <summary>
		/// Creates the folder (and its parents) and lets everyone use it.
		/// </summary>
		public static void SetEveryoneFullAccessDirectorySecurity(string path)
		{
			Directory.CreateDirectory(path);
			if (IsWindows)
			{
				DirectorySecurity security = Directory.GetAccessControl(path);
				security.AddAccessRule(new FileSystemAccessRule(Everyone, FileSystemRights.FullControl,
					InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
				Directory.SetAccessControl(path, security);
			}
		}

		private static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		private static SecurityIdentifier Everyone
		{
			get { return new SecurityIdentifier(WellKnownSidType.WorldSid, null); }
		}
	}
}
#endregion
