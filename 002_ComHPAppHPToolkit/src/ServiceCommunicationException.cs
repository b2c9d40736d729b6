/*
 * Exception for service communication errors. When it is built with a message, it writes that
 * message to DebugOutput at level 1. The format overloads run the template through FormatString
 * first, and an exception thrown by the log call is swallowed so that construction still
 * completes.
 */
namespace Com.HP.App.HPToolkit
{
	using System;
	using System.Runtime.Serialization;

	using Com.HP.App.HPTools.HPDebug;
	
	[Serializable]
	public class ServiceCommunicationException:Exception
	{
		public ServiceCommunicationException():base(){}
		public ServiceCommunicationException(string msg):base(msg)
		{
			try
			{
				DebugOutput.WriteLine(msg, 1);
			}
			catch(Exception){}
		}
		public ServiceCommunicationException(string msg, params object[] formatParams):this(FormatString(msg, formatParams)) {}
		public ServiceCommunicationException(Exception e, string msg):base(msg, e)
		{
			try
			{
				DebugOutput.WriteLine("{0}\nInner Exception: {1}", 1, msg, e.Message);
			}
			catch(Exception){}
		}
		public ServiceCommunicationException(Exception e, string msg, params object[] formatParams):this(e, FormatString(msg, formatParams)) {}

		protected ServiceCommunicationException( SerializationInfo info, StreamingContext context ) : base(info, context ) {}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
		}

		/// <summary>
		/// If the placeholders don't fit the arguments, for example "{1}" with one argument,
		/// string.Format throws and the unformatted template is returned instead.
		/// </summary>
		private static string FormatString(string msg, params object[] formatParams)
		{
			try
			{
				return string.Format(msg, formatParams);				
			}
			catch(Exception)
			{
				return msg;
			}
		}


	}
}
