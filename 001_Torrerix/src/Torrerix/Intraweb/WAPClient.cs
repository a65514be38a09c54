/*
 * Describes a WAP device found by its user agent. LoadWAPDB fills the shared Application.GWAPDB
 * list from an embedded resource, followed by an optional reclient.wap file in the application
 * path. Setting UserAgent scans that list for the first entry whose name occurs in the agent
 * string. It parses that entry's value into screen sizes, color depth, HTTP-auth support and
 * version strings, which the read-only properties expose. GWAPDB must be filled before UserAgent
 * is set, since SetUserAgent reads its Count.
 */
namespace Torrerix.Intraweb
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Web;
	using Torrerix.Intraweb.Units;

	public class WAPClient : MarshalByRefObject
	{
		internal bool KnownClient;
		internal WAPOutputTagType TagType;
		internal string AgentString;
		internal int WidthValue;
		internal int HeightValue;
		internal int AreaWidthValue;
		internal int AreaHeightValue;
		internal int DepthValue;
		internal bool HttpAuthFlag;
		internal string WapVersionText;
		internal string WmlVersionText;

		/// <summary>
		/// The agent is stored before the search; if no entry matches, KnownClient and all parsed
		/// fields keep their earlier values.
		/// </summary>
		internal void SetUserAgent(string AUserAgent)
		{
			AgentString = AUserAgent;
			int Iterator_i;
			int Iterator_p;
			// An empty list gives Iterator_p = -1, so the loop body never runs.
			Iterator_p = checked(-1 + Application.GWAPDB.Count);
			for (Iterator_i = 0; Iterator_i <= Iterator_p; Iterator_i++)
			{
				string UpperAgent = "";
				if (AgentString != null && AgentString.Length > 0)
					UpperAgent = AgentString.ToUpper();
				string Entry = Application.GWAPDB.GetName(Iterator_i);
				string UpperEntry = "";
				if (Entry != null && Entry.Length > 0)
					UpperEntry = Entry.ToUpper();
				// Both sides are upper-cased first, so the test is case-insensitive; a result
				// above zero counts as the entry name occurring in the agent.
				if (Elrevia.Delphi.Units.System.Pos(UpperEntry, UpperAgent) > 0)
				{
					KnownClient = true;
					string Buffer = Application.GWAPDB.get_ValueFromIndex(Iterator_i);
					// A non-numeric width, height or area field becomes -1, while depth falls back
					// to 0 instead.
					WidthValue = Elrevia.Vcl.Units.SysUtils.StrToIntDef(SWStrings.Fetch(ref Buffer, "@", true, true), -1);
					HeightValue = Elrevia.Vcl.Units.SysUtils.StrToIntDef(SWStrings.Fetch(ref Buffer, "@", true, true), -1);
					AreaWidthValue = Elrevia.Vcl.Units.SysUtils.StrToIntDef(SWStrings.Fetch(ref Buffer, "@", true, true), -1);
					AreaHeightValue = Elrevia.Vcl.Units.SysUtils.StrToIntDef(SWStrings.Fetch(ref Buffer, "@", true, true), -1);
					DepthValue = Elrevia.Vcl.Units.SysUtils.StrToIntDef(SWStrings.Fetch(ref Buffer, "@", true, true), 0);
					// The comparison is exact, so only the text TRUE turns HTTP auth on.
					HttpAuthFlag = SWStrings.Fetch(ref Buffer, "@", true, true) == "TRUE";
					WapVersionText = SWStrings.Fetch(ref Buffer, "@", true, true);
					// Whatever remains after the seventh field becomes the WML version.
					WmlVersionText = Buffer;
					// The search stops at the first match, so earlier entries take priority over
					// later ones, including those appended from reclient.wap.
					break;
				}
			}
		}

		/// <summary>
		/// Each call replaces Application.GWAPDB with a new list, so entries from an earlier load
		/// are dropped.
		/// </summary>
		[Elrevia.Delphi.TMethod(0x4)]
		public static void LoadWAPDB(WAPClientFactory Self)
		{
			AnsiChar[] Buffer = null;
			int Handle;
			Handle = SWSystem.FindInstanceContainingResource("WAPDB", 10);
			EIWException.ErrorKind ChosenException = EIWException.ErrorKind.Default2;
			// Handle == 0 is the condition passed together with a cannot-find-file message naming
			// WAPDB.
			bool NotExceptionCondition = Handle == 0;
			EInExceptionBase.IfTrue(ChosenException, NotExceptionCondition, Elrevia.Vcl.Units.SysUtils.Format(Torrerix.Intraweb.Units.ResourceStrings.RSCantFindInternalFile, new Object[] { "WAPDB" }));
			Application.GWAPDB = new Elrevia.Vcl.TStringList();
			Elrevia.Vcl.TResourceStream ReClient;
			ReClient = new Elrevia.Vcl.TResourceStream(Handle, "RECLIENT", 10);
			try
			{
				// The stream size is narrowed to int unchecked, and a negative result is clamped
				// to zero for the array length.
				int buffLength = unchecked((int)ReClient.Size);
				if (buffLength < 0)
					buffLength = 0;
				Buffer = new AnsiChar[buffLength];
				ReClient.Read(ref Buffer[0], unchecked((int)ReClient.Size));
			}
			finally
			{
				// The stream is freed in finally, so a failed read still releases it.
				ReClient.Free();
			}
			// Setting Text loads the resource as lines, whose name and value parts SetUserAgent
			// reads later.
			Application.GWAPDB.Text = new StringBuilder("").Append(Elrevia.Delphi.Units.System.ebl(Buffer)).ToString();
			string ADBFile = SWSystem.gsAppPath + "reclient.wap";
			// The optional file only adds entries after the built-in ones, so it cannot override a
			// built-in entry that matches first.
			if (Elrevia.Vcl.Units.SysUtils.FileExists(ADBFile))
			{
				Elrevia.Vcl.TStrings DB = new Elrevia.Vcl.TStringList();
				try
				{
					DB.LoadFromFile(SWSystem.gsAppPath + "reclient.wap");
					Application.GWAPDB.AddStrings(DB);
				}
				finally
				{
					// The list is copied into an object variable because FreeAndNil takes an
					// object by ref; only the copy is set to nil.
					object DBObject = DB;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref DBObject);
				}
			}
		}

		[Browsable(false)]
		public int ColorDepth
		{
			get
			{
				int Result = DepthValue;
				return Result;
			}
		}

		[Browsable(false)]
		public bool IsKnownClient
		{
			get
			{
				bool Result = KnownClient;
				return Result;
			}
		}

		[Browsable(false)]
		public WAPOutputTagType OutputTagType
		{
			get
			{
				WAPOutputTagType Result = TagType;
				return Result;
			}
			set
			{
				TagType = value;
			}
		}

		[Browsable(false)]
		public int ScreenWidth
		{
			get
			{
				int Result = WidthValue;
				return Result;
			}
		}

		[Browsable(false)]
		public int ScreenHeight
		{
			get
			{
				int Result = HeightValue;
				return Result;
			}
		}

		[Browsable(false)]
		public int ScreenAreaWidth
		{
			get
			{
				int Result = AreaWidthValue;
				return Result;
			}
		}

		[Browsable(false)]
		public int ScreenAreaHeight
		{
			get
			{
				int Result = AreaHeightValue;
				return Result;
			}
		}

		[Browsable(false)]
		public bool SupportsHTTPAuth
		{
			get
			{
				bool Result = HttpAuthFlag;
				return Result;
			}
		}

		[Browsable(false)]
		public string UserAgent
		{
			get
			{
				string Result = AgentString;
				return Result;
			}
			set
			{
				SetUserAgent(value);
			}
		}

		[Browsable(false)]
		public string WAPVersion
		{
			get
			{
				string Result = WapVersionText;
				return Result;
			}
		}

		[Browsable(false)]
		public string WMLVersion
		{
			get
			{
				string Result = WmlVersionText;
				return Result;
			}
		}

		static WAPClient()
		{
			// Runs Application's static constructor so that its static state, including GWAPDB's
			// owner, is initialized before WAPClient is used.
			RuntimeHelpers.RunClassConstructor(typeof(Application).TypeHandle);
		}

		public WAPClient()
		{
		}

		public class WAPClientFactory : Elrevia.Delphi.ClassReference
		{
			public static WAPClient.WAPClientFactory Instance;


			public WAPClientFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(WAPClient).TypeHandle;
			}

			static WAPClientFactory()
			{
				Instance = new WAPClient.WAPClientFactory();
				// Creating through the factory first still forces WAPClient's, and so
				// Application's, static initialization.
				RuntimeHelpers.RunClassConstructor(typeof(WAPClient).TypeHandle);
			}

			public virtual Object Create()
			{
				return new WAPClient();
			}

		}
	}
}
