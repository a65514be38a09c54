using System;

namespace Torrerix.Base.Jobs
{
	/// <summary>
	/// An exception that carries a Status. Unless the status is an internal error it is a report
	/// for the user rather than a fault.
	/// </summary>
	[Serializable]
	public class CoreException : Exception
	{
		private Status _status;

		public CoreException(Status status) : base(status.Message, status.Exception)
		{
			_status = status;
		}

		public Status Status
		{
			get { return _status; }
		}

		public static CoreException Error(string message)
		{
			return new CoreException(new Status(StatusCode.Error, message));
		}
	}
}
