/*
 * Base for an HTTP response whose header values, content, status code and log text are stored by a
 * subclass through the abstract Get/Set methods, addressed by index. The properties map onto those
 * indices: strings 0 to 11 are Version, ReasonString, Server, WWWAuthenticate, Realm, Allow,
 * Location, ContentEncoding, ContentType, ContentVersion, DerivedFrom and Title; dates 0 to 2 are
 * Date, Expires and LastModified; and integer 0 is ContentLength. The base class owns the content
 * stream, the custom header list and the cookie collection, creating the last two in the
 * constructor and freeing all three once in Dispose. Subclasses also supply the sending methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.HTTPApp")]
	public abstract class TWebResponse : System.IDisposable
	{
		/// <summary>
		/// Class reference for TWebResponse; its static constructor creates the shared Instance and
		/// then runs the TWebResponse static constructor.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class WebResponseMetaClass : Elrevia.Delphi.ClassReference
		{
			public static TWebResponse.WebResponseMetaClass Instance;
			
			public WebResponseMetaClass() : 
				base()
			{
				this.FInstanceTypeHandle = typeof (Elrevia.Vcl.TWebResponse).TypeHandle;
			}
			
			static WebResponseMetaClass()
			{
				TWebResponse.WebResponseMetaClass.Instance = new TWebResponse.WebResponseMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWebResponse).TypeHandle);
			}
			
			public virtual object CreateInstance(TWebRequest HTTPRequest)
			{
				return global::System.Activator.CreateInstance(typeof(TWebResponse), new object[] { HTTPRequest });
			}
		}
		
		/// <summary>
		/// Owned by the response: it is freed when another stream replaces it and in Dispose, so a
		/// caller must not free a stream it has handed over.
		/// </summary>
		internal TStream StoredContentStream;
		
		internal TCookieCollection CookieList;
		
		protected internal TWebRequest FHTTPRequest;
		
		protected internal TStrings FCustomHeaders;
		
		/// <summary>
		/// Set at the end of Dispose so that later calls free nothing twice.
		/// </summary>
		protected internal bool Disposed_;
		
		protected internal abstract string GetStringVariable(int Index);
		
		protected internal abstract void SetStringVariable(int Index, [In()] string Value);
		
		protected internal abstract Elrevia.Delphi.TDateTime GetDateVariable(int Index);
		
		protected internal abstract void SetDateVariable(int Index, [In()] Elrevia.Delphi.TDateTime Value);
		
		protected internal abstract int GetIntegerVariable(int Index);
		
		protected internal abstract void SetIntegerVariable(int Index, int Value);
		
		protected internal abstract string GetContent();
		
		protected internal abstract void SetContent([In()] string Value);
		
		protected internal abstract int GetStatusCode();
		
		protected internal abstract void SetStatusCode(int Value);
		
		protected internal abstract string GetLogMessage();
		
		protected internal abstract void SetLogMessage([In()] string Value);
		
		/// <summary>
		/// Sending is left to the subclass; Sent in this class always reports false unless a
		/// subclass overrides it.
		/// </summary>
		public abstract void SendResponse();
		
		public abstract void SendRedirect([In()] string URI);
		
		public abstract void SendStream(global::Elrevia.Vcl.TStream AStream);
		
		/// <summary>
		/// Copies the lines of headers into the list the response already owns, so the caller keeps
		/// its own list and the property keeps returning the same object.
		/// </summary>
		internal void AssignCustomHeaders(global::Elrevia.Vcl.TStrings headers)
		{
			this.FCustomHeaders.Assign(headers);
			return;
		}
		
		/// <summary>
		/// Appends each custom header to Headers in list order as name, separator, value and
		/// terminator; the value is fetched by name through get_Values rather than by position. An
		/// empty list leaves Headers unchanged.
		/// </summary>
		protected internal void AddCustomHeaders(ref string Headers)
		{
			int t = this.FCustomHeaders.Count;
			for (int i = 0; i < t; i++)
			{
				string n = this.FCustomHeaders.GetName(i);
				string p = this.FCustomHeaders.get_Values(n);
				string[] by = new string[5];
				by[0] = Headers;
				by[1] = n;
				by[2] = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1443712019));
				by[3] = p;
				by[4] = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 817371628));
				Headers = string.Concat(by);
			}
			return;
		}
		
		/// <summary>
		/// Does nothing when Value equals the stored stream. Otherwise it frees the old stream,
		/// stores the new one and resets ContentLength from it: a stream of Size 1500 gives 1500,
		/// while null falls back to the Content length, which is 0 for null Content or 3 for "abc".
		/// Content is read only after the field has been cleared.
		/// </summary>
		protected internal virtual void SetContentStream(global::Elrevia.Vcl.TStream Value)
		{
			if (!object.Equals((object)Value, (object)StoredContentStream))
			{
				global::Elrevia.Vcl.TStream f = StoredContentStream;
				if (f != null)
				{
					f.Free();
				}
				StoredContentStream = Value;
				if (StoredContentStream != null)
				{
					global::Elrevia.Vcl.TStream s = StoredContentStream;
					ContentLength = (int)s.Size;
				}
				else
				{
					int t;
					string c = Content;
					if (c == null)
					{
						t = 0;
					}
					else
					{
						t = c.Length;
					}
					ContentLength = t;
				}
			}
			return;
		}
		
		/// <summary>
		/// An empty or null Realm returns WWWAuthenticate unchanged; otherwise both values are
		/// filled into a pattern, WWWAuthenticate first.
		/// </summary>
		protected internal string FormatAuthenticate()
		{
			string n = Realm;
			if (string.IsNullOrEmpty(n))
			{
				return WWWAuthenticate;
			}
			object[] f = new object[2];
			f[0] = WWWAuthenticate;
			f[1] = Realm;
			string x = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 336598594));
			return Elrevia.Vcl.Units.SysUtils.Format(x, f);
		}
		
		/// <summary>
		/// The cookie collection gets this response as its owner and TCookie's class reference as
		/// its item class, which is what makes Cookies.Add return TCookie objects.
		/// </summary>
		public TWebResponse(TWebRequest HTTPRequest)
			: base()
		{
			FHTTPRequest = HTTPRequest;
			FCustomHeaders = new TStringList();
			CookieList = new TCookieCollection(this, TCookie.CookieMetaClass.Instance);
		}
		
		/// <summary>
		/// Frees the stored stream, the header list and the cookie collection; the request passed
		/// to the constructor is not freed. The flag makes a second call a no-op.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (StoredContentStream != null)
				{
					StoredContentStream.Free();
				}
				FCustomHeaders.Free();
				CookieList.Free();
				Disposed_ = true;
			}
			return;
		}
		
		public string GetCustomHeader([In()] string Name)
		{
			return this.FCustomHeaders.get_Values(Name);
		}
		
		public virtual bool Sent()
		{
			return false;
		}
		
		/// <summary>
		/// Adds one new cookie per line of Values, taking the name and value from that line and the
		/// same domain, path, expiry and secure flag for all of them. Existing cookies are kept, so
		/// a name already present is added again; an empty list adds nothing.
		/// </summary>
		public void SetCookieField(TStrings Values, [In()] string ADomain, [In()] string APath, Elrevia.Delphi.TDateTime AExpires, bool ASecure)
		{
			int p = Values.Count;
			for (int i = 0; i < p; i++)
			{
				global::Elrevia.Vcl.TCookie c = this.Cookies.Add();
				c.Name = Values.GetName(i);
				c.Value = Values.get_ValueFromIndex(i);
				c.Domain = ADomain;
				c.Path = APath;
				c.Expires = AExpires;
				c.Secure = ASecure;
			}
			return;
		}
		
		/// <summary>
		/// Writes the value under Name in the custom header list; reading it back goes through
		/// GetCustomHeader.
		/// </summary>
		public void SetCustomHeader([In()] string Name, [In()] string Value)
		{
			this.FCustomHeaders.set_Values(Name, Value);
			return;
		}
		
		[Browsable(false)]
		public TCookieCollection Cookies
		{
			get
			{
				return this.CookieList;
			}
		}
		
		[Browsable(false)]
		public TWebRequest HTTPRequest
		{
			get
			{
				return this.FHTTPRequest;
			}
		}
		
		[Browsable(false)]
		public string Version
		{
			get
			{
				return this.GetStringVariable(0);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(0, value);
			}
		}
		
		[Browsable(false)]
		public string ReasonString
		{
			get
			{
				return this.GetStringVariable(1);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(1, value);
			}
		}
		
		[Browsable(false)]
		public string Server
		{
			get
			{
				return this.GetStringVariable(2);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(2, value);
			}
		}
		
		[Browsable(false)]
		public string WWWAuthenticate
		{
			get
			{
				return this.GetStringVariable(3);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(3, value);
			}
		}
		
		[Browsable(false)]
		public string Realm
		{
			get
			{
				return this.GetStringVariable(4);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(4, value);
			}
		}
		
		[Browsable(false)]
		public string Allow
		{
			get
			{
				return this.GetStringVariable(5);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(5, value);
			}
		}
		
		[Browsable(false)]
		public string Location
		{
			get
			{
				return this.GetStringVariable(6);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(6, value);
			}
		}
		
		[Browsable(false)]
		public string ContentEncoding
		{
			get
			{
				return this.GetStringVariable(7);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(7, value);
			}
		}
		
		[Browsable(false)]
		public string ContentType
		{
			get
			{
				return this.GetStringVariable(8);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(8, value);
			}
		}
		
		[Browsable(false)]
		public string ContentVersion
		{
			get
			{
				return this.GetStringVariable(9);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(9, value);
			}
		}
		
		[Browsable(false)]
		public string DerivedFrom
		{
			get
			{
				return this.GetStringVariable(10);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(10, value);
			}
		}
		
		[Browsable(false)]
		public string Title
		{
			get
			{
				return this.GetStringVariable(11);
			}
			[param: In()]
			set
			{
				this.SetStringVariable(11, value);
			}
		}
		
		[Browsable(false)]
		public int StatusCode
		{
			get
			{
				return this.GetStatusCode();
			}
			set
			{
				this.SetStatusCode(value);
			}
		}
		
		/// <summary>
		/// SetContentStream also sets this whenever the stream changes, so a value written here is
		/// replaced on the next stream assignment.
		/// </summary>
		[Browsable(false)]
		public int ContentLength
		{
			get
			{
				return this.GetIntegerVariable(0);
			}
			set
			{
				this.SetIntegerVariable(0, value);
			}
		}
		
		[Browsable(false)]
		public Elrevia.Delphi.TDateTime Date
		{
			get
			{
				return this.GetDateVariable(0);
			}
			[param: In()]
			set
			{
				this.SetDateVariable(0, value);
			}
		}
		
		[Browsable(false)]
		public Elrevia.Delphi.TDateTime Expires
		{
			get
			{
				return this.GetDateVariable(1);
			}
			[param: In()]
			set
			{
				this.SetDateVariable(1, value);
			}
		}
		
		[Browsable(false)]
		public Elrevia.Delphi.TDateTime LastModified
		{
			get
			{
				return this.GetDateVariable(2);
			}
			[param: In()]
			set
			{
				this.SetDateVariable(2, value);
			}
		}
		
		[Browsable(false)]
		public string Content
		{
			get
			{
				return this.GetContent();
			}
			[param: In()]
			set
			{
				this.SetContent(value);
			}
		}
		
		/// <summary>
		/// Assigning goes through SetContentStream, which frees the previous stream.
		/// </summary>
		[Browsable(false)]
		public TStream ContentStream
		{
			get
			{
				return this.StoredContentStream;
			}
			set
			{
				this.SetContentStream(value);
			}
		}
		
		[Browsable(false)]
		public string LogMessage
		{
			get
			{
				return this.GetLogMessage();
			}
			[param: In()]
			set
			{
				this.SetLogMessage(value);
			}
		}
		
		/// <summary>
		/// The setter copies the given lines in rather than replacing the list object.
		/// </summary>
		[Browsable(false)]
		public TStrings CustomHeaders
		{
			get
			{
				return this.FCustomHeaders;
			}
			set
			{
				this.AssignCustomHeaders(value);
			}
		}
		
		/// <summary>
		/// Free and the methods below forward to TObjectHelper, passing this object or, for the
		/// static ones, the class reference as Self.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TWebResponse.WebResponseMetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TWebResponse.WebResponseMetaClass Self, [In()] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TWebResponse.WebResponseMetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static global::System.Type ClassInfo(TWebResponse.WebResponseMetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TWebResponse.WebResponseMetaClass Self, ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(TWebResponse.WebResponseMetaClass Self, [In()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TWebResponse.WebResponseMetaClass Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the HTTPApp static constructor before this type is first used.
		/// </summary>
		static TWebResponse()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
		}
	}
}
