using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections;
using System.Text;

using Com.HP.App.HPTools;
using Com.HP.App.AppConstants;



namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// The ErrorLog class manages the printing of assembly errors to an XML file as well as to the HPDebug
    /// utility (if debug is enabled).  In addition to logging the error to an XML file and/or HPDebug output,
    /// the WriteLine() method will also display an alert message box to the user.
    ///
    /// This class is mostly static so that it is shared between all code within the "Version Project" utilizing
    /// this class.  The constructor creates an instance of the ErrorLogFile, and then all the static methods
    /// on this ErrorLog class refer back to that static variable.
    /// 
    /// The ErrorLog.WriteLine() & ErrorLog.WriteEvent() writes out 3 pieces of information:
    /// 1. The assembly code.  This is a string that represents the DLL being executed.
    /// 2. The error number.  This value is unique within a DLL.
    /// 3. A description of the error.
    /// 
    /// The assembly code and error number are simply concatenated to make a unique error code, which is
    /// written to the XML log file together with the error description.
    /// </summary>
    public class ErrorLog
    {
        /// <summary>
        /// error XML file object.
        /// </summary>
        private static ErrorLogFile m_errorOutput;

        /// <summary>
        /// Is debug enabled (used to determine if the errors are written out to Debug output).
        /// </summary>
        private static bool m_debugState;

        /// <summary>
        /// Title of the problem report window.
        /// </summary>
        private static string m_title;

        /// <summary>
        /// The windows "friendly" name of this App Toolkit error dialog.
        /// </summary>
        private static string m_errorDialogName;

        /// <summary>
        /// The windows "friendly" description of this App Toolkit error dialog.
        /// </summary>
        private static string m_errorDialogDescription;

        /// <summary>
        /// The Toolbox version string.
        /// </summary>
        private static string m_toolboxVersionString;

        /// <summary>
        /// The Windows version string.
        /// </summary>
        private static string m_windowsVersionString;

        /// <summary>
        /// ErrorLog constructor.  This is called to initialize the shared ErrorLog state.
        /// </summary>
        /// <param name="title">title of the applications problem report window</param>
        /// <param name="errorDialogName">message box subject</param>
        /// <param name="errorDialogDescription">error message box description</param>
        /// <param name="toolboxVersionString">toolbox version string</param>
        /// <param name="windowsVersionString">windows version string</param>
        public ErrorLog(string title, string errorDialogName, string errorDialogDescription, string toolboxVersionString, string windowsVersionString)
        {
            // All fields are static, so each construction replaces the shared state for every
            // caller. Until one construction succeeds, m_errorOutput is null and the static
            // writers skip the file. If ErrorLogFile's constructor throws, no later field is
            // assigned on that call and the message goes only to the console.
            try {
            m_errorOutput = new ErrorLogFile(title);
            // Read once here. A later change to the debug setting has no effect until ErrorLog is
            // constructed again.
            m_debugState = HPDebug.DebugOutput.IsDebugEnabled();
            m_title = title;

            m_errorDialogName = errorDialogName;
            m_errorDialogDescription = errorDialogDescription;
            m_toolboxVersionString = toolboxVersionString;
            m_windowsVersionString = windowsVersionString;
            } catch( Exception e) {
                System.Console.WriteLine("ErrorLog class could not be created: " + e.Message);
            }
        }

        /// <summary>
        /// Writes an Error line to the XML error file, as well as the Debug Output, then
        /// displays a Message box to the user.
        /// </summary>
        /// <param name="assemblyNumber">assembly code</param>
        /// <param name="errorNumber">error number</param>
        /// <param name="errorDescription">error description</param>
        public static void WriteLine(string assemblyNumber, string errorNumber, string errorDescription)
        {
            // Plain concatenation with no separator: assembly "12" and error "034" give "12034".
            // Codes stay distinct only while each part keeps a fixed length.
            string errorCode = assemblyNumber + errorNumber;
            // The dialog is shown before the error reaches the file or the debug output. The
            // dialog never contains errorDescription; it shows the configured dialog text and
            // version details.
            WriteLineMessageBox();
            if (m_errorOutput != null)
                m_errorOutput.WriteLine(errorCode, errorDescription);

            if (m_debugState)
            {
                HPDebug.DebugOutput.WriteLine(errorCode + " : " + errorDescription, HPDebug.DebugOutput.ERROR);
            }
        }

        /// <summary>
        /// Writes an Error line to the XML error file, as well as the Debug Output, then
        /// displays a Message box to the user.  The "formatParams" are used to replace place holders
        /// within the errorDescription.  For example, you can embed "{0}" & "{1}" placeholders within
        /// the errorDescription string, then provide two string parameters at the end of this method to
        /// replace this placeholders.
        /// </summary>
        /// <param name="assemblyNumber">assembly code</param>
        /// <param name="errorNumber">error number</param>
        /// <param name="errorDescription">error description</param>
        /// <param name="formatParams">array of error description params which would replace the placeholders in error description eg.{0} will be replyed by first entry in array</param>
        public static void WriteLine(string assemblyNumber, string errorNumber, string errorDescription, params object[] formatParams)
        {
            string errorCode = assemblyNumber + errorNumber;
            WriteLineMessageBox();
            // The placeholders are filled in by ErrorLogFile and HPDebug. formatParams have no
            // effect on the dialog text.
            if (m_errorOutput != null)
                m_errorOutput.WriteLine(errorCode, errorDescription, formatParams);
            if (m_debugState)
            {
                HPDebug.DebugOutput.WriteLine(errorCode + " : " + errorDescription, HPDebug.DebugOutput.ERROR, formatParams);
            }
        }

        /// <summary>
        ///Writes an Error line to the XML error file, as well as the Debug Output, but do not
        /// don't displays a Message box to the user.
        /// </summary>
        /// <param name="assemblyNumber">assembly code</param>
        /// <param name="errorNumber">error number</param>
        /// <param name="errorDescription">error description</param>
        public static void WriteEvent(string assemblyNumber, string errorNumber, string errorDescription)
        {
            // Same logging as WriteLine but with no dialog. DataGridPrinter reports its drawing
            // errors through this overload.
            string errorCode = assemblyNumber + errorNumber;
            if (m_errorOutput != null)
                m_errorOutput.WriteLine(errorCode, errorDescription);

            if (m_debugState)
            {
                HPDebug.DebugOutput.WriteLine(errorCode + " : " + errorDescription, HPDebug.DebugOutput.ERROR);
            }
        }

        /// <summary>
        /// Writes an Error line to the XML error file, as well as the Debug Output, but do not
        /// don't displays a Message box to the user. The "formatParams" are used to replace place holders
        /// within the errorDescription.  For example, you can embed "{0}" & "{1}" placeholders within
        /// the errorDescription string, then provide two string parameters at the end of this method to
        /// replace this placeholders.
        /// </summary>
        /// <param name="assemblyNumber">assembly code</param>
        /// <param name="errorNumber">error number</param>
        /// <param name="errorDescription">error description</param>
        /// <param name="formatParams">array of error description params which would replace the placeholders in error description eg.{0} will be replyed by first entry in array</param>
        public static void WriteEvent(string assemblyNumber, string errorNumber, string errorDescription, params object[] formatParams)
        {
            string errorCode = assemblyNumber + errorNumber;
            if (m_errorOutput != null)
                m_errorOutput.WriteLine(errorCode, errorDescription, formatParams);
            if (m_debugState)
            {
                HPDebug.DebugOutput.WriteLine(errorCode + " : " + errorDescription, HPDebug.DebugOutput.ERROR, formatParams);
            }
        }

        /// <summary>
        /// Writes an Error Stack trace to the XML error file, as well as the Debug Output.
        /// </summary>
        /// <param name="assemblyNumber">assembly code</param>
        /// <param name="errorNumber">error number</param>
        /// <param name="e">Exception object whose stack trace will be shown</param>
        /// <param name="level">The level for the Debug output.</param>
        public static void PrintStackTrace(string assemblyNumber, string errorNumber, Exception e, int level)
        {

            string errorCode = assemblyNumber + errorNumber;
            // The file entry carries the error code. The debug line below carries only the stack
            // trace.
            if (m_errorOutput != null)
                m_errorOutput.WriteLine(errorCode, e.StackTrace);

            if (m_debugState)
            {
                HPDebug.DebugOutput.WriteLine(e.StackTrace, HPDebug.DebugOutput.ERROR);
            }
        }

        /// <summary>
        /// Writes an Error line for MessageBox display to user.
        /// </summary>
       private static void WriteLineMessageBox()
       {
            // Reads the static text at call time, so a later ErrorLog construction changes the
            // dialog for every later error.
            string errorDialogName = m_errorDialogName;
            string errorDialogDescription = m_errorDialogDescription; 

            string osVersion = Environment.OSVersion.Platform.ToString() + " - " + Environment.OSVersion.Version.ToString();
            // The preference value is cast to string, so a value of any other type throws
            // InvalidCastException here. A null value appends nothing.
            string buildNumber = (string)Com.HP.App.HPTools.Preferences.GetValue("AppVersion");

            StringBuilder builder = new StringBuilder();
            // Layout: dialog name, a blank line, description, a blank line, then the Windows label
            // with the platform and version such as "Win32NT - " plus the version, and last the
            // toolbox label with AppVersion.
            builder.Append(errorDialogName)
                .Append("\r\n\r\n")
                .Append(errorDialogDescription)
                .Append("\r\n\r\n")
                .Append(m_windowsVersionString)
                .Append(" ").Append(osVersion).Append("\r\n")
                .Append(m_toolboxVersionString)
                .Append(" ").Append(buildNumber);
          
            OOVMessageBox.Show(m_title, builder.ToString(), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
        }
    }
}
