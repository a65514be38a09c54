/*
 * Represents one HTTP cookie as a collection item and builds its header text. Six fields hold the
 * name, value, path, domain, expiry and secure flag, and the public properties read and write them
 * directly with no checks. GetHeaderValue, reached through HeaderValue, HTTP-encodes the name and
 * value, then appends the domain, path, expiry and secure parts only when each is set. The nested
 * CookieMetaClass is the item class a TCookieCollection is given, and its CreateInstance is what
 * makes new items TCookie objects.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.HTTPApp")]
	public class TCookie : TCollectionItem
	{
		/// <summary>
		/// Class reference for TCookie; the static constructor creates the shared Instance and then
		/// forces TCookie's own static constructor, which in turn runs the HTTPApp one, so both are
		/// ready before any item is built.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class CookieMetaClass : TCollectionItem.ItemClassRef
		{
			public static TCookie.CookieMetaClass Instance;
			
			public CookieMetaClass() : 
				base()
			{
				this.FInstanceTypeHandle = typeof (Elrevia.Vcl.TCookie).TypeHandle;
				this.FClassParent = TCollectionItem.ItemClassRef.SharedInstance;
			}
			
			static CookieMetaClass()
			{
				TCookie.CookieMetaClass.Instance = new TCookie.CookieMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCookie).TypeHandle);
			}
			
			public override object CreateInstance(TCollection Collection)
			{
				return new TCookie(Collection);
			}
		}
		
		internal string CookieName;
		
		internal string CookieValue;
		
		internal string CookiePath;
		
		internal string CookieDomain;
		
		internal Elrevia.Delphi.TDateTime CookieExpires;
		
		internal bool SecureFlag;
		
		protected internal string GetHeaderValue()
		{
			string p = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 130742262));
			object[] f = new object[2];
			f[0] = Elrevia.Vcl.Units.HTTPApp.HTTPEncode(this.CookieName);
			f[1] = Elrevia.Vcl.Units.HTTPApp.HTTPEncode(this.CookieValue);
			string result = Elrevia.Vcl.Units.SysUtils.Format(p, f);
			if (!string.IsNullOrEmpty(Domain))
			{
				string n = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1127108441));
				object[] ar = new object[1];
				ar[0] = Domain;
				result = string.Concat(result, Elrevia.Vcl.Units.SysUtils.Format(n, ar));
			}
			if (!string.IsNullOrEmpty(Path))
			{
				string n = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2045871753));
				object[] ar = new object[1];
				ar[0] = Path;
				result = string.Concat(result, Elrevia.Vcl.Units.SysUtils.Format(n, ar));
			}
			// The constructor sets -1 to mean no expiry, so the expiry part is written only for a
			// later value; a cookie never given Expires gets none.
			if (Expires > (Elrevia.Delphi.TDateTime)(-1))
			{
				// Formatting takes two steps: Expires is first rendered through the date pattern,
				// and the resulting text is then used as a Format pattern filled with the
				// day-of-week and month names from HTTPApp.
				string dateFormat = null;
				string pattern = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2084469898));
				Elrevia.Vcl.Units.SysUtils.DateTimeToString(ref dateFormat, pattern, Expires);
				object[] ar = new object[2];
				ar[0] = Elrevia.Vcl.Units.HTTPApp.DayOfWeekStr(Expires);
				ar[1] = Elrevia.Vcl.Units.HTTPApp.MonthStr(Expires);
				result = string.Concat(result, Elrevia.Vcl.Units.SysUtils.Format(dateFormat, ar));
			}
			if (Secure)
			{
				result = string.Concat(result, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 708227663)));
			}
			// Removes a fixed two-character ending if the built text ends with it; text shorter
			// than two characters is compared as a whole.
			string tail = (result.Length >= 2) ? result.Substring(result.Length - 2) : result;
			if (string.Equals(tail, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1781184401))))
			{
				result = result.Substring(0, result.Length - 2);
			}
			return result;
		}
		
		/// <summary>
		/// Copies all six cookie fields into another TCookie through its properties; any other
		/// destination is left to the base class.
		/// </summary>
		protected internal override void AssignTo(global::System.MarshalByRefObject Dest)
		{
			if (Dest is TCookie)
			{
				TCookie c = ((TCookie)(Dest));
				c.Name = this.CookieName;
				c.Value = this.CookieValue;
				c.Domain = this.CookieDomain;
				c.Path = this.CookiePath;
				c.Expires = this.CookieExpires;
				c.Secure = this.SecureFlag;
			}
			else
			{
				base.AssignTo(Dest);
			}
			return;
		}
		
		public TCookie(TCollection Collection)
			: base(Collection)
		{
			this.CookieExpires = (Elrevia.Delphi.TDateTime)(-1);
		}
		
		[Browsable(false)]
		public string Name
		{
			get
			{
				return this.CookieName;
			}
			set
			{
				this.CookieName = value;
			}
		}
		
		[Browsable(false)]
		public string Value
		{
			get
			{
				return this.CookieValue;
			}
			set
			{
				this.CookieValue = value;
			}
		}
		
		[Browsable(false)]
		public string Domain
		{
			get
			{
				return this.CookieDomain;
			}
			set
			{
				this.CookieDomain = value;
			}
		}
		
		[Browsable(false)]
		public string Path
		{
			get
			{
				return this.CookiePath;
			}
			set
			{
				this.CookiePath = value;
			}
		}
		
		[Browsable(false)]
		public Elrevia.Delphi.TDateTime Expires
		{
			get
			{
				return this.CookieExpires;
			}
			set
			{
				this.CookieExpires = value;
			}
		}
		
		[Browsable(false)]
		public bool Secure
		{
			get
			{
				return this.SecureFlag;
			}
			set
			{
				this.SecureFlag = value;
			}
		}
		
		/// <summary>
		/// Not cached: each read calls GetHeaderValue again, so the text reflects the current field
		/// values.
		/// </summary>
		[Browsable(false)]
		public string HeaderValue
		{
			get
			{
				return this.GetHeaderValue();
			}
		}
		
		static TCookie()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
		}
	}
}
