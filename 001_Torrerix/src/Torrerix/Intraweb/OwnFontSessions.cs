/*
 * Holds font settings for web controls and the application's list of live sessions. WebFont's
 * property setters and Assign raise OnChange, and its render methods turn the stored fields into
 * CSS declarations, a styled span, an HTML 3.2 font tag or a canvas TFont. Sessions keeps sessions
 * in a thread list whose lock is held around each walk of the list. It lets one request at a time
 * hold a session through a monitor on the session object, and moves timed-out sessions into a
 * caller's list.
 */
using System;
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// Font of a web control: colour, name, size and styles, written as CSS or as a font tag.
	/// </summary>
	public class WebFont
	{
		protected internal Color FColor = Color.Empty;
		protected internal string FFontName = "";
		protected internal FontStyles FStyle;
		protected internal int FSize;
		protected internal string FCSSStyle = "";
		protected internal TNotifyEvent FOnChange;

		public WebFont()
		{
		}

		public WebFont(Color AColor, string AFontName, bool ASize, string ANoColorStr, string ABorderStyle, string ABorderWidth, int AZoom, FontStyles AStyle)
		{
			FColor = AColor;
			FFontName = AFontName;
			FStyle = AStyle;
		}

		public Color Color { get { return FColor; } set { FColor = value; Changed(); } }
		public string FontName { get { return FFontName; } set { FFontName = value; Changed(); } }
		public FontStyles Style { get { return FStyle; } set { FStyle = value; Changed(); } }
		public int Size { get { return FSize; } set { FSize = value; Changed(); } }
		/// <summary>Name of a CSS class the control uses instead of the font's own style.</summary>
		public string CSSStyle { get { return FCSSStyle; } set { FCSSStyle = value; Changed(); } }

		public event TNotifyEvent OnChange
		{
			add { FOnChange = (TNotifyEvent)Delegate.Combine(FOnChange, value); }
			remove { FOnChange = (TNotifyEvent)Delegate.Remove(FOnChange, value); }
		}

		protected internal void Changed()
		{
			// Every property set raises the event, even when the new value equals the old one.
			if (FOnChange != null)
			{
				FOnChange(this);
			}
		}

		/// <summary>A canvas font with the name, size and colour of this font.</summary>
		public static implicit operator TFont(WebFont AFont)
		{
			TFont LFont = new TFont();
			// The name and size are copied only when set, so an empty name or a size of zero or
			// less keeps TFont's own defaults.
			if (!string.IsNullOrEmpty(AFont.FFontName))
				LFont.Name = AFont.FFontName;
			if (AFont.FSize > 0)
				LFont.Size = AFont.FSize;
			LFont.Color = Torrerix.Intraweb.Units.ColorUnit.toTColor(AFont.FColor);
			return LFont;
		}

		public void Assign(WebFont ASource)
		{
			// A null source changes nothing and raises no event; otherwise all five fields are
			// copied and OnChange fires once, not once per field.
			if (ASource != null)
			{
				FColor = ASource.FColor;
				FFontName = ASource.FFontName;
				FStyle = ASource.FStyle;
				FSize = ASource.FSize;
				FCSSStyle = ASource.FCSSStyle;
				Changed();
			}
		}

		protected internal bool HasColor()
		{
			// A color counts only if it is not Empty and its TColor form is not this excluded
			// value, so neither case writes a color.
			return FColor != Color.Empty && (int)Units.ColorUnit.toTColor(FColor) != 536870911;
		}

		/// <summary>The font as CSS declarations (font-family, font-size, color, weight, style, decoration).</summary>
		public string FontToStringStyle(Browser ABrowser, WebFont ADefault)
		{
			string Result = "";
			if (!string.IsNullOrEmpty(FFontName))
			{
				Result = Result + "font-family:" + FFontName + ";";
			}
			if (FSize > 0)
			{
				// For example, bold at size 10 with no name or color gives
				// "font-size:10pt;font-weight:bold;".
				Result = Result + "font-size:" + Convert.ToString(FSize) + "pt;";
			}
			if (HasColor())
			{
				Result = Result + "color:" + Units.ColorUnit.ColorToRGBString(FColor) + ";";
			}
			if ((FStyle & FontStyles.fsBold) != 0)
			{
				Result = Result + "font-weight:bold;";
			}
			if ((FStyle & FontStyles.fsItalic) != 0)
			{
				Result = Result + "font-style:italic;";
			}
			// Only one text-decoration is written: underline wins when both underline and
			// strike-out are set.
			if ((FStyle & FontStyles.fsUnderline) != 0)
			{
				Result = Result + "text-decoration:underline;";
			}
			else if ((FStyle & FontStyles.fsStrikeOut) != 0)
			{
				Result = Result + "text-decoration:line-through;";
			}
			return Result;
		}

		/// <summary>AText in a span carrying the font's style (HTML 4).</summary>
		public HTMLTag FontToStringTag(string AText)
		{
			HTMLTag Result = new HTMLTag("span", CloseTag.cbTrue, null, default(LifetimeMode));
			string LStyle = FontToStringStyle(Browser.brIE, null);
			// With no style the span carries no style attribute at all.
			if (LStyle != "")
			{
				Result.AddStringParam("style", LStyle);
			}
			Result.Contents.AddText(AText, false);
			return Result;
		}

		/// <summary>AText in a font tag (HTML 3.2: face, color; bold/italic/underline as tags).</summary>
		public HTMLTag FontToStringTag32(string AText)
		{
			string LText = AText;
			// Each later style wraps the earlier ones, so bold, italic and underline together give
			// <u><i><b>text</b></i></u>.
			if ((FStyle & FontStyles.fsBold) != 0)
			{
				LText = "<b>" + LText + "</b>";
			}
			if ((FStyle & FontStyles.fsItalic) != 0)
			{
				LText = "<i>" + LText + "</i>";
			}
			if ((FStyle & FontStyles.fsUnderline) != 0)
			{
				LText = "<u>" + LText + "</u>";
			}
			HTMLTag Result = new HTMLTag("font", CloseTag.cbTrue, null, default(LifetimeMode));
			if (!string.IsNullOrEmpty(FFontName))
			{
				Result.AddStringParam("face", FFontName);
			}
			if (HasColor())
			{
				Result.AddStringParam("color", Units.ColorUnit.ColorToRGBString(FColor));
			}
			Result.Contents.AddText(LText, false);
			return Result;
		}
	}

	/// <summary>
	/// The live sessions of the application (Application.GSessions).
	/// </summary>
	public class Sessions
	{
		protected internal TThreadList FSessionList = new TThreadList();
		protected internal TNotifyEvent FOnCreateSession;

		public TNotifyEvent get_OnCreateSession()
		{
			return FOnCreateSession;
		}

		/// <summary>The session with the given application ID, or null.</summary>
		public IWApplication LookupSession(string AAppID)
		{
			// The list stays locked for the whole search; the finally block unlocks it even on the
			// early return.
			TList LList = FSessionList.LockList();
			try
			{
				for (int i = 0; i < LList.Count; i++)
				{
					IWApplication LSession = LList[i] as IWApplication;
					// Entries that are null or not an IWApplication are skipped, and the first
					// matching AppID wins.
					if (LSession != null && LSession.AppID == AAppID)
					{
						return LSession;
					}
				}
				return null;
			}
			finally
			{
				FSessionList.UnlockList();
			}
		}

		/// <summary>Takes the session for one request; Unlock gives it back.</summary>
		public IWApplication Lock(IWApplication ASession, Browser ABrowser, string AClientIP)
		{
			if (ASession != null)
			{
				// Blocks until no other thread holds this session's monitor; each Lock must be
				// matched by an Unlock on the same thread.
				System.Threading.Monitor.Enter(ASession);
			}
			return ASession;
		}

		public void Unlock(IWApplication ASession)
		{
			// Exits only if the calling thread holds the monitor, so an Unlock without a Lock, or
			// on another thread, does nothing.
			if (ASession != null && System.Threading.Monitor.IsEntered(ASession))
			{
				System.Threading.Monitor.Exit(ASession);
			}
		}

		public void Remove(IWApplication ASession)
		{
			FSessionList.Remove(ASession);
		}

		public void Clear()
		{
			TList LList = FSessionList.LockList();
			try
			{
				LList.Clear();
			}
			finally
			{
				FSessionList.UnlockList();
			}
		}

		/// <summary>Moves every session whose time-out (minutes) has passed since its time stamp into AList.</summary>
		public void GetExpiredSessions(TList AList)
		{
			double LNow = TDateTime.Now().ToOADate();
			TList LList = FSessionList.LockList();
			try
			{
				// Walks backwards so Delete(i) shifts only entries already checked.
				for (int i = LList.Count - 1; i >= 0; i--)
				{
					IWApplication LSession = LList[i] as IWApplication;
					// The time-out is in minutes and OLE dates count days, so it is divided by
					// 1440; a stamp of 45000.5 with a 20-minute time-out expires once now passes
					// about 45000.5139.
					if (LSession != null && LSession.GetSessionTimeStamp().ToOADate() + LSession.SessionTimeOut / 1440.0 < LNow)
					{
						// Expired sessions are added to AList and taken out of this list in one
						// locked pass.
						AList.Add(LSession);
						LList.Delete(i);
					}
				}
			}
			finally
			{
				FSessionList.UnlockList();
			}
		}
	}
}
