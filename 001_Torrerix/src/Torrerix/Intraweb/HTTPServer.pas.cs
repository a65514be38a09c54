/*
 * Throttles outgoing data per connection: after each send it sleeps long enough that the rate
 * stays at or below BytesPerSecond, and it passes data straight through when the rate is 0 or
 * negative.
 */
using System.ComponentModel;

using System;
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.HTTPServer")]
	public class SocketThrottler : Torrerix.Intraweb.TIdConnectionIntercept
	{
		internal int BytesPerSecondValue = 0;

		/// <summary>
		/// Times the underlying send, works out the milliseconds the buffer should take at the set
		/// rate, and sleeps for the difference. Example: 4000 bytes at 8000 bytes per second need
		/// 500; if sending took 120 it sleeps 380, and if sending took more than 500 it does not
		/// sleep.
		/// </summary>
		public override void Send(ref byte[] ABuffer)
		{

			if (BytesPerSecondValue > 0)
			{

				long Start;
				Start = Torrerix.Intraweb.Units.InGlobalProtocols.GetClockValue();
				base.Send(ref ABuffer);
				Start = Torrerix.Intraweb.Units.InGlobalProtocols.GetClockValue() - Start;
				// The length is taken after the send, since the buffer is passed by reference; a
				// null buffer counts as 0 bytes and causes no sleep.
				long TotalTimeNeeded = ((((ABuffer == null) ? 0 : ABuffer.Length) * 1000) / BytesPerSecondValue);
				if (TotalTimeNeeded > Start)
				{
					Elrevia.Vcl.Units.SysUtils.Sleep((uint)(TotalTimeNeeded - Start));
				}
			}
			else
			{
				base.Send(ref ABuffer);
			}
		}

		[Browsable(true)]
		public int BytesPerSecond
		{
			get
			{
				return BytesPerSecondValue;
			}
			set
			{
				BytesPerSecondValue = value;
			}
		}
		/// <summary>
		/// Forces the HTTPServer unit's initialization before this type is used.
		/// </summary>
		static SocketThrottler()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.HTTPServer).TypeHandle);
		}

		public SocketThrottler() : base()
		{
		}

		public SocketThrottler(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class SocketThrottlerClass : Torrerix.Intraweb.TIdConnectionIntercept.TIdConnectionInterceptClass
		{
			public static Torrerix.Intraweb.SocketThrottler.SocketThrottlerClass Instance = null;
			public SocketThrottlerClass()
			{
				FInstanceTypeHandle = typeof(SocketThrottler).TypeHandle;
				FClassParent = Torrerix.Intraweb.TIdConnectionIntercept.TIdConnectionInterceptClass.Instance;
			}

			public override object CreateInstance()
			{
				return new SocketThrottler();
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new SocketThrottler(AOwner);
			}
			static SocketThrottlerClass()
			{
				Instance = new Torrerix.Intraweb.SocketThrottler.SocketThrottlerClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SocketThrottler).TypeHandle);
			}
		}
	}
}
