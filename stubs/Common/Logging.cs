// Stand-in for the host framework's logger (Mars.Common.Logging): writes to System.Diagnostics.Trace.
using System.Diagnostics;

namespace Mars.Common.Logging
{
	public static class Log
	{
		public static void Info(string message)
		{
			Write("INFO", message);
		}

		public static void Warn(string message)
		{
			Write("WARN", message);
		}

		public static void Error(string message)
		{
			Write("ERROR", message);
		}

		public static void DebugFormat(string format, params object[] args)
		{
			Write("DEBUG", string.Format(format, args));
		}

		public static void InfoFormat(string format, params object[] args)
		{
			Write("INFO", string.Format(format, args));
		}

		public static void WarnFormat(string format, params object[] args)
		{
			Write("WARN", string.Format(format, args));
		}

		public static void ErrorFormat(string format, params object[] args)
		{
			Write("ERROR", string.Format(format, args));
		}

		private static void Write(string level, string message)
		{
			Trace.WriteLine(message, level);
		}
	}
}
