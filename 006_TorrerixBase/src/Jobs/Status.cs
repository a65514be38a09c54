using System;

namespace Torrerix.Base.Jobs
{
	public enum StatusCode
	{
		Success,
		Message,
		Error,
		InternalError,
		NotConnected,
		NotAuthenticated
	}

	/// <summary>
	/// The outcome of a call: a code, a message for the user and an optional result. OK, ERROR and
	/// INTERNAL_ERROR hand out a fresh instance on every read, since callers set Message and
	/// Result on what they get.
	/// </summary>
	[Serializable]
	public class Status
	{
		private StatusCode _code;
		private string _message;
		private object _result;
		private Exception _exception;

		public Status(StatusCode code, string message)
		{
			_code = code;
			_message = message;
		}

		public static Status OK
		{
			get { return new Status(StatusCode.Success, ""); }
		}

		public static Status ERROR
		{
			get { return new Status(StatusCode.Error, "Error"); }
		}

		public static Status INTERNAL_ERROR
		{
			get { return new Status(StatusCode.InternalError, "Internal error"); }
		}

		public StatusCode Code
		{
			get { return _code; }
			set { _code = value; }
		}

		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}

		public object Result
		{
			get { return _result; }
			set { _result = value; }
		}

		/// <summary>
		/// The exception an INTERNAL_ERROR was made from, or null.
		/// </summary>
		public Exception Exception
		{
			get { return _exception; }
		}

		public bool IsOK
		{
			get { return _code == StatusCode.Success; }
		}

		public bool IsInternalError
		{
			get { return _code == StatusCode.InternalError; }
		}

		/// <summary>
		/// Throws a CoreException carrying this status unless it is OK.
		/// </summary>
		public void Check()
		{
			if (!IsOK)
			{
				throw new CoreException(this);
			}
		}

		/// <summary>
		/// A CoreException gives back its own status; any other exception becomes an
		/// INTERNAL_ERROR with the exception's message.
		/// </summary>
		public static Status FromException(Exception e)
		{
			if (e is CoreException)
			{
				return (e as CoreException).Status;
			}
			Status result = INTERNAL_ERROR;
			result._message = e.Message;
			result._exception = e;
			return result;
		}

		public override string ToString()
		{
			return _code + ": " + _message;
		}
	}
}
