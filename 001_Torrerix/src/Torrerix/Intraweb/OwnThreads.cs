using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	public abstract partial class TInThread
	{
		/// <summary>
		/// The thread body: BeforeExecute, then BeforeRun / Run / AfterRun; a looping thread
		/// calls Run until it is stopped, any other runs it once. An exception that
		/// HandleRunException does not take ends the thread and goes to OnException.
		/// </summary>
		protected internal override void Execute()
		{
			try
			{
				BeforeExecute();
				try
				{
					while (!Terminated)
					{
						if (Stopped)
						{
							DoStopped();
							break;
						}
						BeforeRun();
						try
						{
							do
							{
								try
								{
									Run();
								}
								catch (Exception E)
								{
									if (!HandleRunException(E))
									{
										throw;
									}
								}
							}
							while (FLoop && !Stopped);
						}
						finally
						{
							AfterRun();
						}
						if (!FLoop)
						{
							break;
						}
					}
				}
				finally
				{
					AfterExecute();
				}
			}
			catch (Exception E)
			{
				FTerminatingException = E.Message;
				DoException(E);
				Terminate();
			}
		}
	}

	internal partial class NotificationThread
	{
		/// <summary>
		/// Waits until AddNotification signals, then frees the queued notifications.
		/// </summary>
		protected internal override void Run()
		{
			FEvent.WaitFor(250);
			TList vList = FNotifications.LockList();
			try
			{
				while (vList.Count > 0)
				{
					object TempObj = vList[0];
					vList.Delete(0);
					(TempObj as TIdNotify).Free();
				}
			}
			finally
			{
				FNotifications.UnlockList();
			}
		}
	}
}
