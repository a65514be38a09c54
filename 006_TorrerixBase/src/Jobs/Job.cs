using System;

namespace Torrerix.Base.Jobs
{
	public interface IProgressMonitor
	{
		void BeginTask(string name, int totalWork);
		void Worked(int work);
		void Done();
	}

	public delegate Status JobHandler(object argument, IProgressMonitor monitor);

	/// <summary>
	/// A named piece of work. Schedule runs the handler on the calling thread and keeps what it
	/// returns in Status; an exception thrown by the handler is kept as its status as well, so
	/// Status.Check is where a failure reaches the caller.
	/// </summary>
	public class Job
	{
		private string _name;
		private JobHandler _handler;
		private IProgressMonitor _progressMonitor;
		private Status _status;

		public Job(string name, JobHandler handler) : this(name, handler, null)
		{
		}

		public Job(string name, JobHandler handler, IProgressMonitor progressMonitor)
		{
			_name = name;
			_handler = handler;
			// Handlers use the monitor without a null check, so a job always has one.
			_progressMonitor = (progressMonitor != null) ? progressMonitor : new NullProgressMonitor();
		}

		public string Name
		{
			get { return _name; }
		}

		public IProgressMonitor ProgressMonitor
		{
			get { return _progressMonitor; }
		}

		/// <summary>
		/// Null until the job has been scheduled.
		/// </summary>
		public Status Status
		{
			get { return _status; }
		}

		public void Schedule()
		{
			Schedule(null);
		}

		public void Schedule(object argument)
		{
			try
			{
				_status = _handler(argument, _progressMonitor);
			}
			catch (Exception e)
			{
				_status = Status.FromException(e);
			}
		}

		private class NullProgressMonitor : IProgressMonitor
		{
			public void BeginTask(string name, int totalWork)
			{
			}

			public void Worked(int work)
			{
			}

			public void Done()
			{
			}
		}
	}
}
