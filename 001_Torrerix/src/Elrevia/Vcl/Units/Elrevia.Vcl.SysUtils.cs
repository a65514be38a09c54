using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl.Units {
	public sealed partial class SysUtils {
		internal static readonly System.IO.FileAccess[] FileAccessModes = new System.IO.FileAccess[] {
			System.IO.FileAccess.Read, System.IO.FileAccess.Write, System.IO.FileAccess.ReadWrite};
		internal static readonly System.IO.FileShare[] FileShareModes = new System.IO.FileShare[] {
			System.IO.FileShare.ReadWrite, System.IO.FileShare.None, System.IO.FileShare.Read, System.IO.FileShare.Write, System.IO.FileShare.ReadWrite};
		public const byte fmOpenRead = 0;
		public const byte fmOpenWrite = 1;
		public const byte fmOpenReadWrite = 2;
		public const byte fmShareCompat = 0;
		public const byte fmShareExclusive = 16;
		public const byte fmShareDenyWrite = 32;
		public const byte fmShareDenyRead = 48;
		public const byte fmShareDenyNone = 64;
		public const byte faReadOnly = 1;
		public const byte faHidden = 2;
		public const byte faSysFile = 4;
		public const byte faVolumeID = 8;
		public const byte faDirectory = 16;
		public const byte faArchive = 32;
		public const byte faAnyFile = 63;
		public static string CurrencyString;
		public static byte CurrencyFormat;
		public static byte NegCurrFormat;
		public static string ThousandSeparator;
		public static string DecimalSeparator;
		public static byte CurrencyDecimals;
		public static string DateSeparator;
		public static string ShortDateFormat;
		public static string LongDateFormat;
		public static string TimeSeparator;
		public static string TimeAMString;
		public static string TimePMString;
		public static string ShortTimeFormat;
		public static string LongTimeFormat;
		public static string[] ShortMonthNames;
		public static string[] LongMonthNames;
		public static string[] ShortDayNames;
		public static string[] LongDayNames;
		public static TSysLocale SysLocale;
		public static ushort TwoDigitYearCenturyWindow;
		public static string ListSeparator;
		public const byte MaxEraCount = 7;
		public const string DefaultTrueBoolStr = "True";
		public const string DefaultFalseBoolStr = "False";
		public static string[] TrueBoolStrs;
		public static string[] FalseBoolStrs;
		public const SwitchCharSet SwitchChars = SwitchCharSet.Minus | SwitchCharSet.Slash;
		public const ushort UnixDateDelta = 25569;
		public static readonly ushort[][] MonthDays = new ushort[][] {
			new ushort[] {31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31}, 
			new ushort[] {31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31}};
		public static string HexDisplayPrefix;
		public static char PathDelim;
		public static char DriveDelim;
		public static char PathSep;
		public static byte[] LeadBytes;
		public static string EmptyStr;
		public static string EmptyWideStr;
		public static int Win32Platform;
		public static int Win32MajorVersion;
		public static int Win32MinorVersion;
		public static int Win32BuildNumber;
		public static string Win32CSDVersion;
		internal static readonly string[] BoolIndexStrings;
		internal static readonly float FloatConstant;
		internal static readonly int OpenFlagsMask;
		internal static readonly System.IO.SeekOrigin[] SeekOrigins;
		internal static TLanguages LanguageId;
		internal static System.Globalization.CultureInfo ActiveCulture;
		internal static void ThrowConvertError(string Msg, params object[] Args) {
			throw new EConvertError(Format(Msg, Args));
		}
		 public static void ZeroDivideError() {
			throw new DivideByZeroException(SysConst.SZeroDivide);
		}
		 public static string UpperCase(string S) {
			string Result;
			if (Elrevia.Delphi.Units.System.Length(S, null)!=0) Result = S.ToUpper(); else Result = string.Empty;
			return Result;
		}
		 public static string UpperCase(string S, TLocaleOptions LocaleOptions) {
			string result;
			if (Elrevia.Delphi.Units.System.Length(S, null)!=0) {
				if (LocaleOptions==TLocaleOptions.loUserLocale) {
					result = S.ToUpper();
				} else {
					result = S.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
				}
			} else {
				result = string.Empty;
			}
			return result;
		}
		 public static string LowerCase(string S) {
			string Result;
			if (Elrevia.Delphi.Units.System.Length(S, null)!=0) Result = S.ToLower(); else Result = string.Empty;
			return Result;
		}
		 public static string LowerCase(string S, TLocaleOptions LocaleOptions) {
			string result;
			if (Elrevia.Delphi.Units.System.Length(S, null)!=0) {
				if (LocaleOptions==TLocaleOptions.loUserLocale) {
					result = S.ToLower();
				} else {
					result = S.ToLower(System.Globalization.CultureInfo.InvariantCulture);
				}
			} else {
				result = string.Empty;
			}
			return result;
		}
		 public static int CompareStr(string S1, string S2) {
			int Result;
			Result = string.CompareOrdinal(S1, S2);
			return Result;
		}
		 public static int CompareStr(string S1, string S2, TLocaleOptions LocaleOptions) {
			int result = default;
			if (LocaleOptions==TLocaleOptions.loUserLocale) {
				result = string.Compare(S1, S2, false);
			} else {
				result = string.Compare(S1, S2, false, System.Globalization.CultureInfo.InvariantCulture);
			}
			return result;
		}
		 public static bool SameStr(string S1, string S2) {
			bool Result;
			Result = string.Compare(S1, S2, false)==0;
			return Result;
		}
		 public static bool SameStr(string S1, string S2, TLocaleOptions LocaleOptions) {
			bool result = default;
			result = CompareStr(S1, S2, LocaleOptions)==0;
			return result;
		}
		internal static int CompareTextWithCulture(string S1, string S2, System.Globalization.CultureInfo ci) {
			int L1;
			int L2;
			int N;
			int C;
			if (S1 == null) {
				L1 = 0;
			} else {
				L1 = S1.Length;
			}
			L2 = (S2 != null ? S2.Length : 0);
			for (N = 1; N <= L1; N++) {
				if (N > L2) {
					return 1;
				} else {
					C = char.ToUpper(S1[N - 1], ci) - char.ToUpper(S2[N - 1], ci);
					if (C != 0) {
						return C;
					}
				}
			}
			return (L1 - L2);
		}
		 public static int CompareText(string S1, string S2) {
			int Result;
			Result = CompareTextWithCulture(S1, S2, System.Globalization.CultureInfo.CurrentCulture);
			return Result;
		}
		 public static int CompareText(string S1, string S2, TLocaleOptions LocaleOptions) {
			int result = default;
			if (LocaleOptions==TLocaleOptions.loUserLocale) {
				result = CompareTextWithCulture(S1, S2, System.Globalization.CultureInfo.CurrentCulture);
			} else {
				result = CompareTextWithCulture(S1, S2, System.Globalization.CultureInfo.InvariantCulture);
			}
			return result;
		}
		 public static bool SameText(string S1, string S2) {
			bool Result;
			Result = CompareText(S1, S2)==0;
			return Result;
		}
		 public static bool SameText(string S1, string S2, TLocaleOptions LocaleOptions) {
			bool result = default;
			result = CompareText(S1, S2, LocaleOptions)==0;
			return result;
		}
		 public static Elrevia.Delphi.AnsiString AnsiUpperCase(Elrevia.Delphi.AnsiString S) {
			Elrevia.Delphi.AnsiString Result;
			Result.Data = Elrevia.Delphi.Units.System.Ansi(WideUpperCase(Elrevia.Delphi.Units.System.Uni(S.Data)));
			return Result;
		}
		 public static string AnsiUpperCase(string S) {
			string Result;
			Result = WideUpperCase(S);
			return Result;
		}
		 public static Elrevia.Delphi.AnsiString AnsiLowerCase(Elrevia.Delphi.AnsiString S) {
			Elrevia.Delphi.AnsiString Result;
			Result.Data = Elrevia.Delphi.Units.System.Ansi(WideLowerCase(Elrevia.Delphi.Units.System.Uni(S.Data)));
			return Result;
		}
		 public static string AnsiLowerCase(string S) {
			string Result;
			Result = WideLowerCase(S);
			return Result;
		}
		 public static int AnsiCompareStr(Elrevia.Delphi.AnsiString S1, Elrevia.Delphi.AnsiString S2) {
			int Result;
			Result = WideCompareStr(Elrevia.Delphi.Units.System.Uni(S1.Data), Elrevia.Delphi.Units.System.Uni(S2.Data));
			return Result;
		}
		 public static int AnsiCompareStr(string S1, string S2) {
			int Result;
			Result = WideCompareStr(S1, S2);
			return Result;
		}
		 public static bool AnsiSameStr(Elrevia.Delphi.AnsiString S1, Elrevia.Delphi.AnsiString S2) {
			bool Result;
			Result = WideCompareStr(Elrevia.Delphi.Units.System.Uni(S1.Data), Elrevia.Delphi.Units.System.Uni(S2.Data))==0;
			return Result;
		}
		 public static bool AnsiSameStr(string S1, string S2) {
			bool Result;
			Result = WideCompareStr(S1, S2)==0;
			return Result;
		}
		 public static int AnsiCompareText(Elrevia.Delphi.AnsiString S1, Elrevia.Delphi.AnsiString S2) {
			int Result;
			Result = WideCompareText(Elrevia.Delphi.Units.System.Uni(S1.Data), Elrevia.Delphi.Units.System.Uni(S2.Data));
			return Result;
		}
		 public static int AnsiCompareText(string S1, string S2) {
			int Result;
			Result = WideCompareText(S1, S2);
			return Result;
		}
		 public static bool AnsiSameText(Elrevia.Delphi.AnsiString S1, Elrevia.Delphi.AnsiString S2) {
			bool Result;
			Result = WideCompareText(Elrevia.Delphi.Units.System.Uni(S1.Data), Elrevia.Delphi.Units.System.Uni(S2.Data))==0;
			return Result;
		}
		 public static bool AnsiSameText(string S1, string S2) {
			bool Result;
			Result = WideCompareText(S1, S2)==0;
			return Result;
		}
		 public static string WideUpperCase(string S) {
			string Result;
			if (Elrevia.Delphi.Units.System.Length(S, null)!=0) Result = S.ToUpper(); else Result = string.Empty;
			return Result;
		}
		 public static string WideLowerCase(string S) {
			string Result;
			if (Elrevia.Delphi.Units.System.Length(S, null)!=0) Result = S.ToLower(); else Result = string.Empty;
			return Result;
		}
		 public static int WideCompareStr(string S1, string S2) {
			int Result;
			Result = string.Compare(S1, S2, false);
			return Result;
		}
		 public static bool WideSameStr(string S1, string S2) {
			bool Result;
			Result = string.Compare(S1, S2, false)==0;
			return Result;
		}
		 public static int WideCompareText(string S1, string S2) {
			int Result;
			Result = string.Compare(S1, S2, true);
			return Result;
		}
		 public static bool WideSameText(string S1, string S2) {
			bool Result;
			Result = string.Compare(S1, S2, true)==0;
			return Result;
		}
		 public static string Trim(string S) {
			string Result;
			int l = (S != null ? S.Length : 0);
			int i = 1;
			int I = l;
			char emptyChar = ' ';
			while (i <= I && S[i-1] <= emptyChar) i++;
			if (i <= I) {
				while (S[I-1] <= emptyChar) I--;
				if (i == 1 && I == l) {
					Result = S;
				} else {
					Result = S.Substring(i-1, I-i+1);
				}
			} else {
				Result = string.Empty;
			}
			return Result;
		}
		 public static string TrimLeft(string S) {
			string Result;
			int l = (S != null ? S.Length : 0);
			int i = 1;
			while (i <= l && S[i-1] <= 32) i++;
			if (i > l) {
				Result = string.Empty;
			} else if (i != 1) {
				Result = S.Substring(i-1);
			} else {
				Result = S;
			}
			return Result;
		}
		 public static string TrimRight(string S) {
			string Result;
			int l = (S != null ? S.Length : 0);
			int i = l;
			while (i > 0 && S[i-1] <= 32) i--;
			if (i < l) {
				Result = S.Substring(0, i);
			} else {
				Result = S;
			}
			return Result;
		}
		 public static int AnsiPos(Elrevia.Delphi.AnsiString Substr, Elrevia.Delphi.AnsiString S) {
			int Result;
			Result = Elrevia.Delphi.Units.System.Pos(Substr, S);
			return Result;
		}
		 public static int AnsiPos(string Substr, string S) {
			int Result;
			Result = Elrevia.Delphi.Units.System.Pos(Substr, S);
			return Result;
		}
		 public static string QuotedStr(string S) {
			string Result;
			Result = QuotedStr(S, '\'');
			return Result;
		}
		 public static string QuotedStr(string S, char QuoteChar) {
			string Result;
			System.Text.StringBuilder s = new System.Text.StringBuilder(S);
			int i;
			for (i = s.Length - 1; i >= 0; i--) {
				if (s[i] == QuoteChar) {
					s.Insert(i, QuoteChar);
				}
			}
			s.Insert(0, QuoteChar);
			s.Append(QuoteChar);
			Result = s.ToString();
			return Result;
		}
		 public static Elrevia.Delphi.AnsiString AnsiQuotedStr(Elrevia.Delphi.AnsiString S, Elrevia.Delphi.AnsiChar Quote) {
			Elrevia.Delphi.AnsiString Result;
			Result.Data = Elrevia.Delphi.Units.System.Ansi(QuotedStr(Elrevia.Delphi.Units.System.Uni(S.Data), (char)(byte)Quote));
			return Result;
		}
		 public static string AnsiQuotedStr(string S, char Quote) {
			string Result;
			Result = QuotedStr(S, Quote);
			return Result;
		}
		 public static string DequotedStr(string S) {
			string Result;
			Result = DequotedStr(S, '\'');
			return Result;
		}
		 public static string DequotedStr(string S, char QuoteChar) {
			string Result;
			int i = 1;
			Result = DequotedStr(S, QuoteChar, ref i);
			return Result;
		}
		 public static string DequotedStr(string S, char QuoteChar, ref int p) {
			string result;
			int l = Elrevia.Delphi.Units.System.Length(S, string.Empty);
			if (l != 0 && S[p - 1] == QuoteChar) {
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				bool done = false;
				p = p + 1;
				int i = p;
				while (p <= l && !done) {
					if (S[p - 1] == QuoteChar) {
						if (p != l && S[p] == QuoteChar) {
							p = p + 1;
							s.Append(S.Substring(i-1, p-i));
							i = p + 1;
						} else {
							s.Append(S.Substring(i-1, p-i));
							done = true;
						}
					}
					p = p + 1;
				}
				result = s.ToString();
			} else {
				result = string.Empty;
			}
			return result;
		}
		 public static string AnsiDequotedStr(string S, char AQuote) {
			string Result;
			char q = AQuote;
			int p;
			string s;
			p = 1;
			s = DequotedStr(S, q, ref p);
			if (Elrevia.Delphi.Units.System.Length(s, string.Empty) ==0) Result = S; else Result = s;
			return Result;
		}
		 public static string AdjustLineBreaks(string S, TTextLineBreakStyle Style = TTextLineBreakStyle.tlbsCRLF) {
			string Result;
			int Source;
			int Dest;
			if (Style==TTextLineBreakStyle.tlbsCRLF) {
				System.Text.StringBuilder b = new System.Text.StringBuilder(S);
				Dest = 0;
				Source = Elrevia.Delphi.Units.System.Pos("\n", S);
				while (Source != 0) {
					if (Source ==1 || S[Source-1-1] != '\r') {
						b.Insert(Source - 1 + Dest, '\r');
						Dest++;
					}
					Source = StrUtils.PosEx("\n", S, Source + 1);
				}
				Result = b.ToString();
			} else {
				Result = StringReplace(S, "\r\n", "\n", TReplaceFlags.rfReplaceAll);
			}
			return Result;
		}
		 internal static bool ContainsChar(char c, params char[] values) {
			bool Result = false;
			int l;
			int i;
			l = (values != null ? values.Length : 0) - 1;
			for (i = 0; i <= l; i++) {
				if (values[i] == c) {
					Result = true;
					break;
				}
			}
			return Result;
		}
		 public static string WrapText(string Line, string BreakStr, char[] BreakChars, int MaxCol) {
			string Result;
			char c;
			int Count = 1;
			int lenCount = 1;
			int LastSpace = 0;
			int i = 1;
			char QuoteChar = ' ';
			bool ExistingBreak = false;
			int LineLen = (Line != null ? Line.Length : 0);
			int l = (BreakStr != null ? BreakStr.Length : 0);
			System.Text.StringBuilder sb = new System.Text.StringBuilder(LineLen + l * ((LineLen - 1) / MaxCol));
			while (Count <= LineLen) {
				c = Line[Count - 1];
				if (c == BreakStr[0]) {
					if (QuoteChar == ' ') {
						ExistingBreak = string.CompareOrdinal(BreakStr, 0, Line, Count - 1, l) == 0;
						if (ExistingBreak) {
							Count = Count + (l - 1);
							LastSpace = Count;
						}
					}
				} else if (ContainsChar(c, BreakChars)) {
					if (QuoteChar == ' ') {
						LastSpace = Count;
					}
				} else if (c == '\'' || c == '"') {
					if (c == QuoteChar) {
						QuoteChar = ' ';
					} else if (QuoteChar == ' ') {
						QuoteChar = c;
					}
				}
				Count = Count + 1;
				lenCount = lenCount + 1;
				if ((QuoteChar != '\'') && (QuoteChar != '"')
					&& (ExistingBreak || ((lenCount > MaxCol) && (LastSpace > i)))) {
					lenCount = Count - LastSpace;
					sb.Append(Line, i - 1, LastSpace - i + 1);
					if ((c != '\'') && (c != '"')) {
						while (Count <= LineLen) {
							if (ContainsChar(Line[Count - 1], BreakChars)) {
								Count = Count + 1;
							} else if (string.CompareOrdinal("\r\n", 0, Line, Count - 1, 2) == 0) {
								Count = Count + 2;
							} else {
								break;
							}
						}
					}
					if (!ExistingBreak && (Count < LineLen)) {
						sb.Append(BreakStr);
					}
					LastSpace = LastSpace + 1;
					i = LastSpace;
					ExistingBreak = false;
				}
			}
			if (i <= LineLen) {
				sb.Append(Line, i - 1, LineLen - i + 1);
			}
			Result = sb.ToString();
			return Result;
		}
		 public static string WrapText(Elrevia.Delphi.AnsiString Line, Elrevia.Delphi.AnsiString BreakStr, Elrevia.Delphi.AnsiChar[] BreakChars, int MaxCol) {
			string Result;
			int Len = (BreakChars != null ? BreakChars.Length : 0);
			char[] wBreakChars = new char[Len];
			int i;
			for (i = 0; i < Len; i++) {
				wBreakChars[i] = (char)(byte)BreakChars[i];
			}
			Result = WrapText(Elrevia.Delphi.Units.System.Uni(Line.Data), Elrevia.Delphi.Units.System.Uni(BreakStr.Data), wBreakChars, MaxCol);
			return Result;
		}
		 public static string WrapText(string Line, int MaxCol = 45) {
			string Result;
			Result = WrapText(Line, "\n", StrUtils.CharArrayOf(" -\t"), MaxCol);
			return Result;
		}
		 public static void FreeAndNil(ref object Obj) {
			Elrevia.Delphi.TObjectHelper.Free(Obj);
			Obj = null;
		}
	}
}
