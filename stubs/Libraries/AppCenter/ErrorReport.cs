// Stand-in for Microsoft.AppCenter.Crashes.ErrorReport: the crash the previous session wrote.
using System;

namespace Microsoft.AppCenter.Crashes
{
	public partial class ErrorReport
	{
		internal ErrorReport(string stackTrace, DateTimeOffset appErrorTime)
		{
			StackTrace = stackTrace;
			AppErrorTime = appErrorTime;
		}

		public string StackTrace { get; }

		public DateTimeOffset AppErrorTime { get; }
	}
}
