/*
 * Declares the abstract socket layer that the server calls: name lookup, local addresses, socket
 * creation, bind, listen, accept, connect, send, receive, byte-order conversion and socket
 * options, all working on System.Net.Sockets.Socket handles. A concrete subclass supplies each
 * operation. Of the socket members, only the LocalAddresses property has a body, and it forwards
 * to GetLocalAddresses. Two nested classes give TInStack a class-reference object:
 * TInStackMetaclass records TInStack's type handle, and _InStack keeps one shared static instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// The socket stack the server calls; TInStackDotNet is the implementation over System.Net.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InStack")]
	public abstract class TInStack
	{
		/// <summary>
		/// These protected internal members can be called only from within this assembly or from a
		/// subclass, so the public API reaches them only through members such as LocalAddresses.
		/// </summary>
		protected internal abstract string ReadHostName();
		/// <summary>
		/// Resolves a name to an address given as text, not an IPAddress object, for the requested
		/// IP version.
		/// </summary>
		protected internal abstract string HostByName(             [System.Runtime.InteropServices.In]string AHostName,             [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/             );
		protected internal abstract string GetLocalAddress();
		protected internal abstract TStrings GetLocalAddresses();
		protected internal abstract void PopulateLocalAddresses();
		/// <summary>
		/// Storage that a subclass can fill in PopulateLocalAddresses and hand out from
		/// GetLocalAddresses; the base class itself never reads or writes it.
		/// </summary>
		protected internal TStrings FLocalAddresses;
		/// <summary>The addresses of this host, filled by PopulateLocalAddresses.</summary>
		public TStrings LocalAddresses { get { return GetLocalAddresses(); } }
		/// <summary>
		/// Bind, Connect, Listen and Accept take the address as a string and the port as an int, so
		/// parsing and building the endpoint for the given IP version are left to the subclass.
		/// </summary>
		public abstract void Bind(             System.Net.Sockets.Socket ASocket,             [System.Runtime.InteropServices.In]string AIP,             [System.Runtime.InteropServices.In]int APort,             [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/             );
		public abstract void Connect(             [System.Runtime.InteropServices.In]System.Net.Sockets.Socket ASocket,             [System.Runtime.InteropServices.In]string AIP,             [System.Runtime.InteropServices.In]int APort,             [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/             );
		public abstract void Disconnect(             System.Net.Sockets.Socket ASocket             );
		/// <summary>
		/// Results come back through the ref parameters; if the implementation does not assign
		/// them, the caller keeps the values it passed in.
		/// </summary>
		public abstract void GetPeerName(             System.Net.Sockets.Socket ASocket,             ref string VIP,             ref int VPort             );
		public abstract void GetSocketName(             System.Net.Sockets.Socket ASocket,             ref string VIP,             ref int VPort             );
		/// <summary>
		/// Creates the socket that the other members then take as their first argument.
		/// </summary>
		public abstract System.Net.Sockets.Socket NewSocketHandle(             [System.Runtime.InteropServices.In]System.Net.Sockets.SocketType ASocketType,             [System.Runtime.InteropServices.In]System.Net.Sockets.ProtocolType AProtocol,             [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion,             [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(false)]bool AOverlapped   /* = False*/             );
		/// <summary>
		/// VBuffer is passed by ref, so an implementation may put a different array into the
		/// caller's variable; the int result is the count it reports.
		/// </summary>
		public abstract int Receive(             System.Net.Sockets.Socket ASocket,             ref byte[] VBuffer             );
		/// <summary>
		/// AOffset and ASize carry the defaults 0 and -1 through DefaultParameterValue; the
		/// implementation decides what -1 means.
		/// </summary>
		public abstract int Send(             System.Net.Sockets.Socket ASocket,             [System.Runtime.InteropServices.In]byte[] ABuffer,             [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)]int AOffset,             [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)]int ASize             );
		/// <summary>
		/// Reports the sender's address and port through VIP and VPort, in the same way GetPeerName
		/// does for a connected socket.
		/// </summary>
		public abstract int ReceiveFrom(             System.Net.Sockets.Socket ASocket,             ref byte[] VBuffer,             ref string VIP,             ref int VPort,             [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/             );
		/// <summary>
		/// Unlike Send, SendTo takes an offset but no size argument.
		/// </summary>
		public abstract int SendTo(             System.Net.Sockets.Socket ASocket,             [System.Runtime.InteropServices.In]byte[] ABuffer,             [System.Runtime.InteropServices.In]int AOffset,             [System.Runtime.InteropServices.In]string AIP,             [System.Runtime.InteropServices.In]int APort,             [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/             );
		/// <summary>
		/// C# picks among these byte-order overloads by the argument's static type, so cast to the
		/// intended width first; the 64-bit pair uses signed Int64.
		/// </summary>
		public abstract ushort HostToNetwork(             ushort AValue             );
		public abstract ushort NetworkToHost(             ushort AValue             );
		public abstract uint HostToNetwork(             uint AValue             );
		public abstract uint NetworkToHost(             uint AValue             );
		public abstract System.Int64 HostToNetwork(             System.Int64 AValue             );
		public abstract System.Int64 NetworkToHost(             System.Int64 AValue             );
		public abstract string HostByAddress(             [System.Runtime.InteropServices.In]string AAddress,             [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/             );
		public abstract void Listen(             System.Net.Sockets.Socket ASocket,             int ABackLog             );
		public abstract System.Net.Sockets.Socket Accept(             System.Net.Sockets.Socket ASocket,             ref string VIP,             ref int VPort,             [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValueAttribute(TIdIPVersion.Id_IPv4)]TIdIPVersion AIPVersion  /* = Id_IPv4*/             );
		/// <summary>
		/// Because AOptVal is an out parameter, every implementation must assign it on each path
		/// that returns normally.
		/// </summary>
		public abstract void GetSocketOption(             System.Net.Sockets.Socket ASocket,             System.Net.Sockets.SocketOptionLevel ALevel,             System.Net.Sockets.SocketOptionName AOptName,             out int AOptVal             );
		public abstract void SetSocketOption(             System.Net.Sockets.Socket ASocket,             System.Net.Sockets.SocketOptionLevel ALevel,             System.Net.Sockets.SocketOptionName AOptName,             int AOptVal             );
		public abstract bool SupportsIPv6();

		/// <summary>
		/// Class-reference type for TInStack; ComVisible(false) hides it from COM and
		/// CLSCompliant(false) exempts it from CLS checks.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class TInStackMetaclass : ClassReference
		{
			public TInStackMetaclass()
			{
				// FInstanceTypeHandle is inherited from ClassReference and is set to TInStack's
				// handle, so this reference stands for TInStack itself.
				FInstanceTypeHandle = typeof(TInStack).TypeHandle;
			}
		}

		/// <summary>
		/// _InStack runs the base constructor, so its handle is also TInStack's.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class _InStack : TInStack.TInStackMetaclass
		{
			/// <summary>
			/// A single shared instance, created when _InStack's static fields are initialized.
			/// </summary>
			public static TInStack._InStack _Instance = new TInStack._InStack();
			public _InStack() : base()
			{
			}
			/// <summary>
			/// Returns null in every case; TInStack is abstract and cannot itself be constructed.
			/// </summary>
			public virtual object CreateInstance()
			{
				return null;
			}
		}
	}
}
