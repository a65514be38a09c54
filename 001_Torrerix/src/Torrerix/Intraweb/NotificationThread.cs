/*
 * Collects TIdNotify objects in a thread-safe list and sets an event each time one is added.
 * Dispose frees any notifications still queued while it holds the list lock, then frees the list
 * and the event before disposing the base thread.
 */
namespace Torrerix.Intraweb
{

using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

	internal partial class NotificationThread : TInThread
	{

		public void AddNotification(TIdNotify ASync)
		{
			// The item is added before the event is set, so anything woken by the event finds it
			// already queued. Dispose frees whatever is still queued, so the list owns the items.
			FNotifications.Add(ASync);
			FEvent.SetEvent();
		}
		protected internal TIdLocalEvent FEvent = new TIdLocalEvent(false, false);
		protected internal TThreadList FNotifications = new TThreadList();

		public NotificationThread() : base(false, false, "")
		{
		}
		public override void Dispose()
		{
			// Disposed_ makes a second Dispose call do nothing.
			if (!Disposed_)
			{
				TList vList = FNotifications.LockList();
				try
				{
					// Each pass frees the item at index 0 and then removes it, so the loop ends
					// when the list is empty.
					while (vList.Count > 0)
					{
						object TempObj = vList[0];
						(TempObj as TIdNotify).Free();
						vList.Delete(0);
					}
				}
				finally
				{
					FNotifications.UnlockList();
				}
				{
					object o = FNotifications;
					SysUtils.FreeAndNil(ref o);
					FNotifications = o as TThreadList;
				}
				{
					object o = FEvent;
					SysUtils.FreeAndNil(ref o);
					FEvent = o as TIdLocalEvent;
				}
				base.Dispose();
				Disposed_ = true;
			}
		}

		static NotificationThread()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InSync).TypeHandle);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		protected internal class NotificationThreadClass : TInThread.InThreadFactory
		{
			public static  NotificationThread.NotificationThreadClass Instance179;
			public NotificationThreadClass() : base()
			{
				FInstanceTypeHandle = typeof(NotificationThread).TypeHandle;
				FClassParent = TInThread.InThreadFactory.Instance;
			}

			static NotificationThreadClass()
			{
				Instance179 = new NotificationThread.NotificationThreadClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NotificationThread).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				object Result = new NotificationThread();
				return Result;
			}
		}
	}
}
