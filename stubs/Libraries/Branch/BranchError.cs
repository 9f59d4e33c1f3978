// Stand-in for BranchXamarinSDK.BranchError and BranchException: a failed Branch request.
using System;

namespace BranchXamarinSDK
{
	public partial class BranchError
	{
		public BranchError(string errorMessage, int errorCode)
		{
			ErrorMessage = errorMessage;
			ErrorCode = errorCode;
		}

		public string ErrorMessage { get; }

		public int ErrorCode { get; }
	}

	public partial class BranchException : Exception
	{
		public BranchException(string message) : base(message)
		{
		}
	}
}
