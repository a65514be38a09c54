/*
 * Converts HTML in two directions by streaming text through a TCopyParser that copies tokens from
 * an input stream to an output stream. ConvertFromTemplate replaces each {% name %} marker with
 * generated text, which differs for names listed in ACompsOnForm, and rewrites other '{' and '<'
 * tokens. ConvertToTemplate rebuilds every '<...>' tag, reading the attributes of one tag name to
 * choose between a short Name-based form and the rebuilt tag. NormalizeTemplatePath reduces a path
 * attribute to a file name without extension for ConvertToTemplate. Both converters create, and
 * free in nested finally blocks, their own two streams and parser, and decode the output with
 * AnsiEncoding.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class TemplateProcessing
	{
		/// <summary>
		/// ACompsOnForm is changed: each name matched by a marker is deleted from it, so a later
		/// marker with the same name takes the not-found branch.
		/// </summary>
		public static string ConvertFromTemplate([In]string ASrc, TStringList ACompsOnForm)
		{
			string Result;
			var vr = new TStringStream(ASrc);
			try {
				var vs = new TStringStream("");
				try {
					var Parser = new TCopyParser(vr, vs);
					try {
						// A token of 0 ends the input; each branch below advances the parser, so
						// the loop makes progress.
						while (!(Parser.Token == 0)) {
							if (Parser.Token == '{') {
								// SkipToken returns the next token. Only a '{' directly followed
								// by '%' is a marker; for any other '{', a literal is written
								// before the following token is copied.
								if (Parser.SkipToken(true) == '%') {
									Parser.SkipToken(true);
									string SubName = Parser.TokenString();
									// An empty name writes nothing, but the closing '%' and '}'
									// are still required below.
									if ((SubName != null ? SubName.Length : 0) > 0) {
										string Tag = "";
										// A name not in the list still produces text built around
										// SubName, so unknown or repeated markers are not dropped.
										if (ACompsOnForm.IndexOf(SubName) < 0) {
											Tag = Elrevia.Delphi.StringDecryptor.DecryptString("", 1922342607) + SubName + Elrevia.Delphi.StringDecryptor.DecryptString("", 2050674280);
										} else {
											Tag = Elrevia.Delphi.StringDecryptor.DecryptString("", 1917357454);
											// The HTML name part is added only when the list entry
											// carries an object, which is read through
											// BaseHTMLComponentInterface.
											if (ACompsOnForm.Objects[ACompsOnForm.IndexOf(SubName)] != null) {
												Tag = Tag + Elrevia.Delphi.StringDecryptor.DecryptString("", 1575858452) + BaseHTMLInterfaces.BaseHTMLComponentInterface(ACompsOnForm.Objects[ACompsOnForm.IndexOf(SubName)]).HTMLName + Elrevia.Delphi.StringDecryptor.DecryptString("", 1433267486);
											}
											Tag = Tag + Elrevia.Delphi.StringDecryptor.DecryptString("", 34605907) + SubName + Elrevia.Delphi.StringDecryptor.DecryptString("", 1439800801);
											Tag = Tag + Elrevia.Delphi.StringDecryptor.DecryptString("", 608772572) + SubName + Elrevia.Delphi.StringDecryptor.DecryptString("", 1178737789) + Elrevia.Delphi.StringDecryptor.DecryptString("", 691422191) + Elrevia.Delphi.StringDecryptor.DecryptString("", 1240517179);
											// Deleting the name means each listed component is
											// rendered this way only once.
											ACompsOnForm.Delete(ACompsOnForm.IndexOf(SubName));
										}
										Utils.StreamWrite(vs, Tag);
									}
									// After the name, the parser must see '%' and then '}';
									// CheckToken raises on anything else, and the finally blocks
									// still free the parser and streams.
									Parser.SkipToken(true);
									Parser.CheckToken('%');
									Parser.SkipToken(true);
									Parser.CheckToken('}');
									Parser.SkipToken(true);
								} else {
									Utils.StreamWrite(vs, Elrevia.Delphi.StringDecryptor.DecryptString("", 660278359));
									Parser.CopyTokenToOutput();
									Parser.SkipToken(true);
								}
							} else if (Parser.Token == '<') {
								// For a closing tag the '/' is skipped as well; neither '<' nor
								// '/' is copied, and a literal is written before the tag name
								// token instead.
								if (Parser.SkipToken(true) == '/') {
									Parser.SkipToken(true);
									Utils.StreamWrite(vs, Elrevia.Delphi.StringDecryptor.DecryptString("", 1772388197));
									Parser.CopyTokenToOutput();
									Parser.SkipToken(true);
								} else {
									Utils.StreamWrite(vs, Elrevia.Delphi.StringDecryptor.DecryptString("", 1210252759));
									Parser.CopyTokenToOutput();
									Parser.SkipToken(true);
								}
							} else {
								Parser.CopyTokenToOutput();
								Parser.SkipToken(true);
							}
						}
					} finally {
						// FreeAndNil takes a ref object, hence the copies into object locals; the
						// parser, output and input are freed in reverse order of creation.
						object ParserObj = Parser;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ParserObj);
					}
					// The text is read straight from the output stream's memory up to Size, before
					// that stream is freed.
					Result = Elrevia.Delphi.Units.System.AnsiEncoding.GetString(vs.Memory, 0, (int)vs.Size);
				} finally {
					object OutputObj = vs;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref OutputObj);
				}
			} finally {
				object InputObj = vr;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref InputObj);
			}
			return Result;
		}
		
		/// <summary>
		/// Example: for a file name page.htm after the replacements, ExtractFileExt gives .htm, Pos
		/// finds it at 5, and eat is passed 1 and 4. Pos finds the first occurrence, so in
		/// a.htm.htm the cut is made at position 2.
		/// </summary>
		internal static string NormalizeTemplatePath(string Path)
		{
			string Result;
			var TmpStr = Path;
			// eat starts at position 9 of the original string; a null Path passes 0 instead of
			// reading Length.
			if (Path != null) {
				Path = Elrevia.Delphi.Units.System.eat(TmpStr, 9, Path.Length);
			} else {
				Path = Elrevia.Delphi.Units.System.eat(TmpStr, 9, 0);
			}
			// The first replacement passes flags 0, so it replaces only the first match; the
			// second uses rfReplaceAll.
			Path = Elrevia.Vcl.Units.SysUtils.StringReplace(Path, Elrevia.Delphi.StringDecryptor.DecryptString("", 1582811089), Elrevia.Delphi.StringDecryptor.DecryptString("", 198455131), 0);
			string _Path = Path;
			string _OldPattern = Elrevia.Delphi.StringDecryptor.DecryptString("", 1626103650);
			string _NewPattern = Elrevia.Delphi.StringDecryptor.DecryptString("", 484979156);
			Elrevia.Vcl.TReplaceFlags _Flags = TReplaceFlags.rfReplaceAll;
			var StrReplace = Elrevia.Vcl.Units.SysUtils.StringReplace(_Path, _OldPattern, _NewPattern, _Flags);
			Path = StrReplace;
			// Only the part after the last path delimiter is kept; the extension is cut off
			// afterwards.
			Path = Elrevia.Vcl.Units.SysUtils.ExtractFileName(Path);
			string FileExt = Elrevia.Vcl.Units.SysUtils.ExtractFileExt(Path);
			Path = Elrevia.Delphi.Units.System.eat(Path, 1, checked(Elrevia.Delphi.Units.System.Pos(FileExt, Path) - 1));
			Result = Path;
			return Result;
		}
		
		
		/// <summary>
		/// AWorkPath is rewritten first; its only later use is the case-insensitive comparison with
		/// the directory part of a tag's path attribute.
		/// </summary>
		public static string ConvertToTemplate([In]string ASrc, string AWorkPath)
		{
			string Result;
			string _OldPattern = Elrevia.Delphi.StringDecryptor.DecryptString("", 408328206);
			string _NewPattern = Elrevia.Delphi.StringDecryptor.DecryptString("", 1567562628);
			Elrevia.Vcl.TReplaceFlags _Flags = TReplaceFlags.rfReplaceAll;
			var StrReplace = Elrevia.Vcl.Units.SysUtils.StringReplace(AWorkPath, _OldPattern, _NewPattern, _Flags);
			AWorkPath = StrReplace;
			var vr = new TStringStream(ASrc);
			try {
				var vs = new TStringStream("");
				try {
					var Parser = new TCopyParser(vr, vs);
					try {
						while (!(Parser.Token == 0)) {
							// The '<' and '>' are consumed without being copied, so every tag is
							// written back in rebuilt form by one of the branches below.
							if (Parser.Token == '<') {
								Parser.SkipToken(true);
								string TagName = Parser.TokenString();
								// SkipToToken gathers the rest of the tag up to '>', so TagName
								// now holds the whole tag body.
								TagName = TagName + Parser.SkipToToken('>');
								Parser.SkipToken(true);
								string TagParams;
								// The body is split at the first occurrence of a separator. With
								// Position 4, TagName keeps its first 3 characters and eat takes
								// TagParams from character 5, so the separator itself is dropped.
								int Position = Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.StringDecryptor.DecryptString("", 801841761), TagName);
								if (Position > 0) {
									TagParams = Elrevia.Delphi.Units.System.eat(TagName, checked(Position + 1), int.MaxValue);
									TagName = TagName.Substring(0, checked(Position - 1));
								} else {
									TagParams = "";
								}
								// Only this one tag name, compared case-insensitively, is parsed
								// for attributes; all other tags go to the final else.
								if (Elrevia.Vcl.Units.SysUtils.WideCompareText(TagName, Elrevia.Delphi.StringDecryptor.DecryptString("", 998736091)) == 0) {
									string Params = Elrevia.Vcl.Units.SysUtils.StringReplace(TagParams, Elrevia.Delphi.StringDecryptor.DecryptString("", 341667255), "", TReplaceFlags.rfReplaceAll);
									Params = Elrevia.Vcl.Units.SysUtils.StringReplace(Params, Elrevia.Delphi.StringDecryptor.DecryptString("", 861586392), "", TReplaceFlags.rfReplaceAll);
									string Name = "";
									string FullPath = "";
									// The loop ends only when Params is empty, so each pass relies
									// on Fetch consuming text from Params and on the Trim at the
									// end.
									while ((Params != null ? Params.Length : 0) > 0) {
										string Attribute;
										string Value;
										// HasValue needs both searched strings to be present. When
										// it holds, the next attribute is either taken with an
										// empty value or fetched and followed by a value. A value
										// whose first character matches one of two checked strings
										// has that character removed by eaw before being fetched
										// up to its own delimiter.
										bool HasValue = Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.StringDecryptor.DecryptString("", 1375890719), Params) > 0 && Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.StringDecryptor.DecryptString("", 642391891), Params) > 0;
										if (HasValue) {
											if (Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.StringDecryptor.DecryptString("", 1784401825), Params) >= Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.StringDecryptor.DecryptString("", 1348509422), Params)) {
												Attribute = SWStrings.Fetch(ref Params, Elrevia.Delphi.StringDecryptor.DecryptString("", 1164487883), true, true);
												Value = "";
											} else {
												Attribute = SWStrings.Fetch(ref Params, Elrevia.Delphi.StringDecryptor.DecryptString("", 74936234), true, true);
												if (Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.eat(Params, 1, 1), Elrevia.Delphi.StringDecryptor.DecryptString("", 2042405582)) == 0) {
													Elrevia.Delphi.Units.System.eaw(ref Params, 1, 1);
													Value = SWStrings.Fetch(ref Params, Elrevia.Delphi.StringDecryptor.DecryptString("", 1784188415), true, true);
												} else if (Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.eat(Params, 1, 1), Elrevia.Delphi.StringDecryptor.DecryptString("", 746520361)) == 0) {
													Elrevia.Delphi.Units.System.eaw(ref Params, 1, 1);
													Value = SWStrings.Fetch(ref Params, Elrevia.Delphi.StringDecryptor.DecryptString("", 25505324), true, true);
												} else {
													Value = SWStrings.Fetch(ref Params, Elrevia.Delphi.StringDecryptor.DecryptString("", 1640527213), true, true);
												}
											}
										} else {
											// Without HasValue, the next chunk is fetched whole,
											// and the attribute name is split off its front,
											// leaving the rest in Value.
											Value = SWStrings.Fetch(ref Params, Elrevia.Delphi.StringDecryptor.DecryptString("", 1556792138), true, true);
											Attribute = SWStrings.Fetch(ref Value, Elrevia.Delphi.StringDecryptor.DecryptString("", 1381420290), true, true);
										}
										// One leading and one trailing character are stripped when
										// they match the checked strings; ValueLength is measured
										// after the leading strip.
										if (Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.eat(Value, 1, 1), Elrevia.Delphi.StringDecryptor.DecryptString("", 1847337507)) == 0) {
											Elrevia.Delphi.Units.System.eaw(ref Value, 1, 1);
										}
										int ValueLength = Value != null ? Value.Length : 0;
										if (Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.eat(Value, ValueLength, 1), Elrevia.Delphi.StringDecryptor.DecryptString("", 2108481859)) == 0) {
											Value = (Value ?? string.Empty).Substring(0, checked(ValueLength - 1));
										}
										// Attribute names match case-insensitively; if an
										// attribute repeats, its last value wins.
										if (Elrevia.Vcl.Units.SysUtils.WideCompareText(Attribute, Elrevia.Delphi.StringDecryptor.DecryptString("", 1004484660)) == 0) {
											Name = Value;
										}
										if (Elrevia.Vcl.Units.SysUtils.WideCompareText(Attribute, Elrevia.Delphi.StringDecryptor.DecryptString("", 1226770791)) == 0) {
											FullPath = Value;
										}
										Params = Elrevia.Vcl.Units.SysUtils.Trim(Params);
									}
									// A FullPath starting with the given prefix goes through
									// NormalizeTemplatePath. Otherwise, if its directory equals
									// AWorkPath ignoring case, only the file name without
									// extension is kept. Any other path stays as written.
									if (Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.StringDecryptor.DecryptString("", 1466544536), FullPath) == 1) {
										FullPath = NormalizeTemplatePath(FullPath);
									} else if (Elrevia.Vcl.Units.SysUtils.WideCompareText(AWorkPath, Elrevia.Vcl.Units.SysUtils.ExtractFilePath(FullPath)) == 0) {
										FullPath = Elrevia.Vcl.Units.SysUtils.ExtractFileName(FullPath);
										FullPath = Elrevia.Delphi.Units.System.eat(FullPath, 1, checked(Elrevia.Delphi.Units.System.Pos(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(FullPath), FullPath) - 1));
									}
									// The short form with Name is written only when Name is
									// non-empty and eah reports it equal to the reduced FullPath.
									// Otherwise the tag is rebuilt from TagName and the original
									// TagParams, which the attribute loop left untouched because
									// it worked on a copy.
									if (Elrevia.Delphi.Units.System.eah(Name, "") != 0 && Elrevia.Delphi.Units.System.eah(Name, FullPath) == 0) {
										Utils.StreamWrite(vs, Elrevia.Delphi.StringDecryptor.DecryptString("", 1298550533) + Name + Elrevia.Delphi.StringDecryptor.DecryptString("", 64139511));
									} else {
										Utils.StreamWrite(vs, Elrevia.Delphi.StringDecryptor.DecryptString("", 1001824162) + Elrevia.Vcl.Units.SysUtils.Trim(TagName + Elrevia.Delphi.StringDecryptor.DecryptString("", 186327753) + TagParams) + Elrevia.Delphi.StringDecryptor.DecryptString("", 545010028));
									}
								} else {
									// Every other tag is rebuilt the same way, with Trim removing
									// leading and trailing whitespace from the joined text.
									Utils.StreamWrite(vs, Elrevia.Delphi.StringDecryptor.DecryptString("", 394941385) + Elrevia.Vcl.Units.SysUtils.Trim(TagName + Elrevia.Delphi.StringDecryptor.DecryptString("", 2057910057) + TagParams) + Elrevia.Delphi.StringDecryptor.DecryptString("", 902171305));
								}
							} else {
								// Text outside tags is copied token by token, unchanged.
								Parser.CopyTokenToOutput();
								Parser.SkipToken(true);
							}
						}
					} finally {
						object ParserObj = Parser;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ParserObj);
					}
					// As in ConvertFromTemplate, the result is decoded from the output stream's
					// memory before the stream is freed.
					var _Result = Elrevia.Delphi.Units.System.AnsiEncoding.GetString(vs.Memory, 0, (int)vs.Size);
					Result = _Result;
				} finally {
					object OutputObj = vs;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref OutputObj);
				}
			} finally {
				object InputObj = vr;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref InputObj);
			}
			return Result;
		}
		
		/// <summary>
		/// Has an empty body, so calling it has no effect.
		/// </summary>
		public static void InitializeTemplates()
		{
		}
		
	}
}
