/*
 * Central static logger with settings held in shared public fields: path, media, level and an
 * on/off switch. Log maps the caller's CKLogType to a numeric CKLogLevel and drops messages above
 * logLevel. A message that passes goes to any OnLogMessage subscribers, to the console, and as a
 * row appended to an HTML table in the log file. When the file is missing, TraceStart first writes
 * the stylesheet and the table opening. With logging switched off, only subscribers still hear
 * about messages, and not about Debug ones.
 */
using System;
using System.IO;
using System.Web;

namespace Correlate.NET {
	/// <summary>
	/// Summary description for CKLog.
	/// </summary>
	public static class CKLog
	{
		/// <summary>
		/// Lower numbers are more severe; a message passes when its mapped number is &lt;=
		/// logLevel, so Info (4) lets Fatal through Info pass and drops Debug (5).
		/// </summary>
		public enum CKLogLevel { None=0, Fatal=1, Error=2, Warning=3, Info=4, Debug=5 }
		/// <summary>
		/// Bit flags that can be combined with |; Log tests the Console and File bits separately,
		/// so Console | File (3) writes to both.
		/// </summary>
		public enum CKLogMedia { None=0, Console=1, File=2, Event=4 }
		// log levels, as used in Log4Net
		public enum CKLogType {Info, Warning, Error, Fatal, Debug}

		/// <summary>
		/// Subscribers get "Level: msg" plus the level name, without the class or function name.
		/// </summary>
		public delegate void LogEventHandler(string msg, string type);
		public static event LogEventHandler OnLogMessage;


		/// <summary>
		/// Setting this to an empty string turns off file output in both Log and TraceStart.
		/// </summary>
		static public string pathToLogFile = @"c:\CorrelateLog.html";
		static public CKLogMedia logMedia = CKLogMedia.Console | CKLogMedia.File;
		static public CKLogLevel logLevel = CKLogLevel.Info;
		/// <summary>
		/// When false, Log skips the level filter and all media and only raises OnLogMessage for
		/// non-Debug messages.
		/// </summary>
		static public bool isLoggingEnabled = true;

		public static void Log(CKLogType level, string classname, string functionname, string msg) {
			if (isLoggingEnabled) {
				// determine the right log level, normally set to 4
				int runningLogLevel = (int)CKLogLevel.Info;
				// The two enums order their members differently, so mapping is by name, not by
				// cast; for example Warning maps to 3.
				switch(level) {
					case CKLogType.Debug:
						runningLogLevel = (int)CKLogLevel.Debug;
						break;
					case CKLogType.Error:
						runningLogLevel = (int)CKLogLevel.Error;
						break;
					case CKLogType.Fatal:
						runningLogLevel = (int)CKLogLevel.Fatal;
						break;
					case CKLogType.Info:
						runningLogLevel = (int)CKLogLevel.Info;
						break;
					case CKLogType.Warning:
						runningLogLevel = (int)CKLogLevel.Warning;
						break;
					default:
						runningLogLevel = (int)CKLogLevel.Info;
						break;
				}

				// Example: with logLevel Warning (3), an Error message (2) is written and an Info
				// message (4) is dropped.
				if (runningLogLevel <= (int)logLevel) {
					if (OnLogMessage != null) {
						OnLogMessage(level.ToString() + ": " + msg, level.ToString());
					}
					if ((logMedia & CKLogMedia.Console) != CKLogMedia.None) {
						Console.WriteLine(level.ToString() + ": " + classname + "::" + functionname + " \n" + msg);
					}
					if ((logMedia & CKLogMedia.File) != CKLogMedia.None) {
						try {
							string stateclass = "";
							switch (level) {
								case CKLogType.Debug:
									stateclass = "debug";
									break;
								case CKLogType.Info:
									stateclass = "info";
									break;
								case CKLogType.Warning:
									stateclass = "warning";
									break;
								case CKLogType.Error:
									stateclass = "error";
									break;
								case CKLogType.Fatal:
									stateclass = "fatal";
									break;
								default:
									stateclass = "info";
									break;
							}
							if (pathToLogFile != "")
							{
								// A new file gets the style header and table opening first, so the
								// rows appended after it render inside that table.
								if(!File.Exists(pathToLogFile)) {
									TraceStart();
								}
								StreamWriter sw = File.AppendText(pathToLogFile);
								// The text is HTML-encoded so markup characters in messages cannot
								// break the table; the row class picks its colour from
								// TraceStart's stylesheet.
								sw.WriteLine("<tr class=" + stateclass + "><td><b>" + DateTime.Now.ToString() + "</b></td><td>"
									+ HttpUtility.HtmlEncode(level.ToString() + ": " + classname + "::" + functionname + " " + msg) + "</td></tr>");
								sw.Close();
							}
						} catch(Exception ex) {
							// File errors are reported on the console instead of propagating to
							// the caller of Log.
							Console.WriteLine("CKLog cannot write message because: " + ex.Message);
						}
					}
				}
			} else {
				// Disabled logging still informs subscribers, but Debug messages are filtered out.
				if (OnLogMessage != null) {
					if (level != CKLogType.Debug) {
						OnLogMessage(level.ToString() + ": " + msg, level.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Writes the inline stylesheet, opens a two-column table and adds a "Trace started" row;
		/// any exception is reported on the console.
		/// </summary>
		private static void TraceStart() {
			try
			{
				if ( pathToLogFile != "")
				{
					StreamWriter sw = File.AppendText(pathToLogFile);
					sw.WriteLine("<font face=arial><style>" +
						"tr {font-size:11px;color:black;vertical-align:top;}" +
						"td {padding-left:5px;padding-right:5px;}" +
						"tr.debug {background-color:lightgrey;}" +
						"tr.info {background-color:powderblue;}" +
						"tr.warning {background-color:yellow;}" +
						"tr.error {background-color:red;}" +
						"tr.fatal {background-color:purple;}" +
						"tr.err {font-weight:bold;background-color:red;color:white;}" +
						"tr.wrn {font-weight:bold;background-color:yellow;color:red;}" +
						"</style>" +
						"<table cols=2 width=100% cellspacing=2 cellpadding=1 " +
						"bgcolor=white>" +
						"<tr class=msg><td><b>" + DateTime.Now.ToString()
						+ "</b></td><td>" + "Trace started</td>"
						+ "</tr>");
					sw.Close();
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("CKLog cannot write message because: " + ex.Message);
			}
		}

		/// <summary>
		/// Appends a "Trace ended" row and closes the table and font tags opened by TraceStart.
		/// </summary>
		private static void TraceEnd() {
			try
			{
				StreamWriter sw = File.AppendText(pathToLogFile);
				sw.WriteLine("<tr class=msg><td>"
					+ "<b>Trace ended</b></td><td>"
					+ DateTime.Now.ToString() + "</td></tr></table></font>");
				sw.Close();
			}
			catch(Exception ex)
			{
				Console.WriteLine("CKLog cannot write message because: " + ex.Message);
			}
		}

	}
}
