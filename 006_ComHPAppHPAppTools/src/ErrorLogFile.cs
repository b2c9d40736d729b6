using System;
using System.Text;
using System.IO;

using Com.HP.App.HPTools;
using Com.HP.App.AppConstants;
using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Appends timestamped error entries to a per-application log and moves it to a store file once
	/// it reaches MaxSize bytes.
	/// </summary>
	public class ErrorLogFile : IError
	{
		public static long MaxSize
		{
			set {m_maxSize = value;}
		}

		/// <summary>
		/// 20,000,000 bytes, shared by every instance because it is static.
		/// </summary>
		protected internal static long m_maxSize = 20000000;
		private string m_logFile = "ErrorLog.txt";
		private string m_logFileStore = "ErrorLogStore.txt";

		public ErrorLogFile( string firstLine )
		{
			// First create directory for written files

			StringBuilder builder = new StringBuilder( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) );
			string appFolderName = ( string ) Preferences.GetValue( "AppName" );
			if( appFolderName == null )
			{
				appFolderName = string.Empty;
			}
			string companyName = "\\MellaDor";

			builder.Append( companyName );

			// Access is opened up only on a folder that does not exist yet; an existing folder
			// keeps its permissions.
			if( !Directory.Exists( builder.ToString() ) )
			{
				builder.Append( "\\" ).Append( appFolderName );

				OSUtils.SetEveryoneFullAccessDirectorySecurity( builder.ToString() );
			}
			else
			{
				// Only set access on the app folder if it doesn't exist
				builder.Append("\\").Append(appFolderName);
				if (!Directory.Exists(builder.ToString()))
				{
					OSUtils.SetEveryoneFullAccessDirectorySecurity(builder.ToString());
				}
			}

			// The file name is prefixed with the app name, so AppName "Foo" gives
			// ...\Foo\FooErrorLog.txt.
			m_logFile = builder.ToString() + "\\" + appFolderName + "ErrorLog.txt";
			m_logFileStore = builder.ToString() + "\\" + appFolderName + "ErrorLogStore.txt";

			if( !File.Exists( m_logFile ) )		// if the log file does not exist, then create it 
			{
				WriteData( WriteOptions.Init, "zzz", firstLine, null);
			}

		}
		private enum WriteOptions { Init, WriteLine1, WriteLine2, WriteLine3 }
		public void WriteLine( string errorNumber )
		{
			WriteData( WriteOptions.WriteLine1, errorNumber, null, null );
		}
		public void WriteLine( string errorNumber, string msg )
		{
			WriteData( WriteOptions.WriteLine2, errorNumber, msg, null );
		}
		public void WriteLine( string errorNumber, string msg, params object[] formatParams )
		{
			WriteData( WriteOptions.WriteLine3, errorNumber, msg, formatParams );
		}

		private void WriteData( WriteOptions type, string errorNumber, string msg, params object[] formatParams )
		{
			// write message to file
			DateTime now = DateTime.Now;
			// line 1 is the time stamp:
			string time = now.ToString( "r" ) + "; ";
			StreamWriter file = null;

			try
			{
				// Allow a guest session to create the missing log file.
				if( !File.Exists( m_logFile ) )
				{
					OSUtils.SetEveryoneFullAccessFileSecurity( m_logFile );
				}

				// Length is first read after the entry is written and closed, so the size check
				// includes this entry.
				FileInfo fileInfo = new FileInfo( m_logFile );

				file = File.AppendText( m_logFile );

				// Entries from WriteLine1 and WriteLine3 write "Error Code:" with no space, while
				// WriteLine2 includes one. Readers of the log must accept both.
				switch( type )
				{
					case WriteOptions.Init:		// First line written when there is no file
						file.WriteLine( time );
						file.WriteLine( msg );
						file.WriteLine();
						break;
					case WriteOptions.WriteLine1:	// Errorcode line
						file.WriteLine( time );
						file.WriteLine( "Error Code:" + errorNumber );
						file.WriteLine();
						break;
					case WriteOptions.WriteLine2:	// errorcode and description lines
						file.WriteLine( time );
						file.WriteLine( "Error Code: " + errorNumber );
						file.WriteLine( "Description: " + msg );
						file.WriteLine();
						break;
					case WriteOptions.WriteLine3:	// errorcode and description lines with string params
						file.WriteLine( time );
						file.WriteLine( "Error Code:" + errorNumber );
						// msg is a composite format string here, so unmatched braces throw
						// FormatException, which lands in the general catch.
						file.WriteLine( "Description: " + msg, formatParams );
						file.WriteLine();
						break;
				}
				file.Close();

				// if the file is too big then move it to another file and over write any file that is there
				if( fileInfo.Length >= m_maxSize )
				{
					try
					{
						// MoveTo fails if the store name already exists. The catch removes an
						// existing file or an empty directory and retries; if the retry fails, the
						// exception reaches the outer catch.
						fileInfo.MoveTo( m_logFileStore );

						// Allow a guest session to access the stored log file.
						OSUtils.SetEveryoneFullAccessFileSecurity( m_logFileStore );
					}
					catch
					{
						if( File.Exists( m_logFileStore ) ) // it may be a directory!
						{
							File.Delete( m_logFileStore );
						}
						else if( Directory.Exists( m_logFileStore ) )
						{
							Directory.Delete( m_logFileStore );
						}

						fileInfo.MoveTo( m_logFileStore );

						// Allow a guest session to access the stored log file.
						OSUtils.SetEveryoneFullAccessFileSecurity( m_logFileStore );
					}
				}
			}
			catch( UnauthorizedAccessException ex ) // running under guest
			{
				HPDebug.DebugOutput.WriteLine( "Guest is attempting to open file: {0}", 5, ex.Message );
				// This ends the whole process, not just the write.
				Environment.Exit( 0 );
			}
			catch( Exception ex )
			{
				// Closed before the error is logged, since logging writes to this file again.
				if( file != null )
				{
					file.Close();
				}
				ErrorLog.WriteLine(IAssembly_Errors.HPAppTools_ErrorVer, IHPAppTools_ErrorConstants.Error_Log_Cannot_Be_Written,
					"--> ErrorLogFile, msg(): " + ex.ToString());
			}
		}


		public void Clear()
		{
			// File.Delete does nothing if the file is already gone.
			File.Delete( m_logFile );
		}

		public string GetText()
		{
			// Always null; the log is only written, never read back here.
			return null;
		}

		public void CleanUp()
		{
			File.Delete( m_logFile );
		}
	}
}
