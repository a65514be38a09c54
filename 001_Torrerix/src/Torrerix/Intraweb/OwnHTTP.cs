/*
 * Holds settings for a stand-alone HTTP server component: its socket bindings, port, keep-alive
 * and active flags, a connect handler and a registered web module object, each simply stored and
 * handed back. Alongside it, class-reference types for authentication, decoders and encoders each
 * record the runtime type handle of the class they stand for. The 4-to-3 decoder's factory builds
 * decoders with or without an owner. Several request and response types declare no members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// The sockets a server listens on; Add gives a new binding to fill in.
	/// </summary>
	public class TInSocketHandles
	{
		/// <summary>
		/// Bindings are kept in the order they were added, and the indexer reads this list
		/// directly, so an index outside 0 to Count-1 throws.
		/// </summary>
		protected internal System.Collections.Generic.List<TInSocketHandle> FItems = new System.Collections.Generic.List<TInSocketHandle>();

		/// <summary>
		/// Appends the new handle before returning it, so whatever the caller fills in afterwards
		/// is already part of the list.
		/// </summary>
		public TInSocketHandle Add()
		{
			TInSocketHandle Result = new TInSocketHandle();
			FItems.Add(Result);
			return Result;
		}

		public void Clear()
		{
			FItems.Clear();
		}

		public int Count
		{
			get { return FItems.Count; }
		}

		public TInSocketHandle this[int AIndex]
		{
			get { return FItems[AIndex]; }
		}
	}

	/// <summary>
	/// The stand-alone HTTP server that hands requests to the registered web module
	/// (HTTPServerModule.HTTP / HTTPS).
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InHTTPWebBrokerBridge")]
	public class TInHTTPWebBrokerBridge : TIdInitializerComponent
	{
		protected internal bool FActive;
		protected internal int FDefaultPort;
		/// <summary>
		/// Keep-alive starts on; the other flags and the port start at their type defaults.
		/// </summary>
		protected internal bool FKeepAlive = true;
		/// <summary>
		/// Made once with the component; Bindings has no setter, so callers always work on this
		/// same instance.
		/// </summary>
		protected internal TInSocketHandles FBindings = new TInSocketHandles();
		protected internal object FWebModuleClass;
		protected internal TIdServerThreadEvent FOnConnect;

		public TInHTTPWebBrokerBridge() : base()
		{
		}

		public TInHTTPWebBrokerBridge(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Setting Active only stores the flag; nothing here opens or closes a socket.
		/// </summary>
		public bool Active { get { return FActive; } set { FActive = value; } }
		public int DefaultPort { get { return FDefaultPort; } set { FDefaultPort = value; } }
		public bool KeepAlive { get { return FKeepAlive; } set { FKeepAlive = value; } }
		public TInSocketHandles Bindings { get { return FBindings; } }

		public void RegisterWebModuleClass(object AClass)
		{
			// Stores the reference as given; a later call replaces it.
			FWebModuleClass = AClass;
		}

		/// <summary>
		/// The connect handler is exposed through a getter and setter method pair rather than a
		/// property.
		/// </summary>
		public TIdServerThreadEvent get_OnConnect()
		{
			return FOnConnect;
		}

		public void set_OnConnect(TIdServerThreadEvent Value)
		{
			FOnConnect = Value;
		}
	}

	public class TInHTTPSession
	{
	}

	public class TInHTTPRequestInfo
	{
	}

	public class TInHTTPResponseInfo
	{
	}

	public class TIdEntityHeaderInfo
	{
	}

	public class TIdRequestHeaderInfo : TIdEntityHeaderInfo
	{
	}

	public class TIdResponseHeaderInfo : TIdEntityHeaderInfo
	{
	}

	public class TIdProxyConnectionInfo
	{
	}

	public class TInTCPStream
	{
	}

	/// <summary>
	/// Base of the HTTP authentication methods registered in InAuthentication.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InAuthentication")]
	public class TInAuthentication
	{
		[ComVisible(false), CLSCompliant(false)]
		public class AuthClassType : ClassReference
		{
			public AuthClassType()
			{
				// Each subclass constructor runs after this one and overwrites the handle; for va,
				// the base sets TInAuthentication's handle, then va replaces it with
				// TIdBasicAuthentication's.
				FInstanceTypeHandle = typeof(TInAuthentication).TypeHandle;
			}
		}

		public static string ClassName(TInAuthentication.AuthClassType Self)
		{
			return TObjectHelper.ClassName(Self);
		}
	}

	/// <summary>
	/// The Basic HTTP authentication method.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.InAuthentication")]
	public class TIdBasicAuthentication : TInAuthentication
	{
		[ComVisible(false), CLSCompliant(false)]
		public class va : TInAuthentication.AuthClassType
		{
			/// <summary>
			/// ddx is one shared va created when the type is initialized.
			/// </summary>
			public static TIdBasicAuthentication.va ddx = new TIdBasicAuthentication.va();
			public va() : base()
			{
				FInstanceTypeHandle = typeof(TIdBasicAuthentication).TypeHandle;
			}
		}
	}

	/// <summary>
	/// One registered authentication method (InAuthentication.AuthMethods objects).
	/// </summary>
	public class AuthEntry
	{
		public TInAuthentication.AuthClassType Auth;
	}

	/// <summary>
	/// Base of the decoders.
	/// </summary>
	public class TIdDecoder : TIdInitializerComponent
	{
		public TIdDecoder() : base()
		{
		}

		public TIdDecoder(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class DecoderType : TIdInitializerComponent.InitializerClassRef
		{
			public DecoderType() : base()
			{
				FInstanceTypeHandle = typeof(TIdDecoder).TypeHandle;
			}
		}
	}

	/// <summary>
	/// Decoder of 4 characters to 3 bytes through a decode table (MIME base64 fills it in).
	/// </summary>
	public class TIdDecoder4to3 : TIdDecoder
	{
		/// <summary>
		/// Has 256 entries, one per possible byte value, so any input byte can index it; the
		/// entries stay zero until something fills the table.
		/// </summary>
		protected internal byte[] FDecodeTable = new byte[256];
		protected internal string FCodingTable = "";
		protected internal char FFillChar;

		public TIdDecoder4to3() : base()
		{
		}

		public TIdDecoder4to3(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class Decoder4to3Factory : TIdDecoder.DecoderType
		{
			/// <summary>
			/// Instance is one shared factory, created when the type is initialized.
			/// </summary>
			public static TIdDecoder4to3.Decoder4to3Factory Instance = new TIdDecoder4to3.Decoder4to3Factory();
			public Decoder4to3Factory() : base()
			{
				FInstanceTypeHandle = typeof(TIdDecoder4to3).TypeHandle;
			}
			/// <summary>
			/// Both overloads return a new decoder; the second passes AOwner on to the component
			/// constructor.
			/// </summary>
			public override object CreateInstance()
			{
				return new TIdDecoder4to3();
			}
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TIdDecoder4to3(AOwner);
			}
		}
	}

	/// <summary>
	/// Base of the encoders of 3 bytes to 4 characters.
	/// </summary>
	public class TIdEncoder3to4 : TIdInitializerComponent
	{
		[ComVisible(false), CLSCompliant(false)]
		public class Encoder3to4Type : TIdInitializerComponent.InitializerClassRef
		{
			public Encoder3to4Type() : base()
			{
				// Records the encoder base's handle, so this reference stands for TIdEncoder3to4
				// itself.
				FInstanceTypeHandle = typeof(TIdEncoder3to4).TypeHandle;
			}
		}
	}
}
