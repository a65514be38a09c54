/*
 * Keeps the client-side scripts of an HTML control's events, one collection item per event, and
 * writes them into a page during rendering. Script text is read or written by event name through
 * get_Values and set_Values. These look the item up in FEventNames, a name-to-item list that
 * EndUpdate rebuilds from the items. HookEvent uses the same lookup to store a script either as an
 * event's main code or as an extra hooked script. RenderEvents walks every item and, for its main
 * script and each hooked script, adds a script block and a registration line to the given
 * PageContext40.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// <para>
	/// A collection which contains ScriptEventsItems, one for each client-side
	/// event of the owning HTML 4.0 control.
	/// </para>
	/// <para>
	/// Items can be reached by index through Items, or by event name through
	/// Values, which holds the script code written for that event.
	/// </para>
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ScriptEventsUnit")]
	[System.ComponentModel.Editor("Torrerix.Intraweb.Design.ScriptEventsEditor, Torrerix.Intraweb.Design", typeof(System.Drawing.Design.UITypeEditor))]
	public partial class ScriptEvents : OwnedCollection
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class ScriptEventsFactory : OwnedCollection.OwnedCollectionClassFactory
		{
			/// <summary>
			/// Created once by the static constructor below, before any code reads it.
			/// </summary>
			public static ScriptEvents.ScriptEventsFactory Instance;

			public ScriptEventsFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(ScriptEvents).TypeHandle;
				// Links this factory under the owned-collection factory, in the same way
				// FInstanceTypeHandle ties it to ScriptEvents.
				FClassParent = OwnedCollection.OwnedCollectionClassFactory.SharedFactory2;
			}

			static ScriptEventsFactory()
			{
				Instance = new ScriptEvents.ScriptEventsFactory();
				// Forces the static constructor of ScriptEvents to run, which in turn runs the one
				// of ScriptEventsUnit.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScriptEvents).TypeHandle);
			}

			public virtual object CreateInstance(System.MarshalByRefObject AOwner)
			{
				object result = new ScriptEvents(AOwner);
				return result;
			}
		}

		#region Variables
		/// <summary>
		/// Maps each event name to its ScriptEventsItem, held as the string's object. Only
		/// EndUpdate fills the objects, so a name lookup sees just the items present at the last
		/// EndUpdate.
		/// </summary>
		protected internal Elrevia.Vcl.TStringList FEventNames;
		#endregion



		#region Methods
		protected internal void SetEventNames([System.Runtime.InteropServices.In] string Value)
		{
			// Replaces the whole name list from comma-separated text; entries set this way carry
			// no item objects.
			FEventNames.CommaText = Value;
		}

		protected internal string GetEventNames()
		{
			string result = FEventNames.CommaText;
			return result;
		}

		protected internal string GetItemByEvent(string AEventName)
		{
			string result;
			if (FEventNames.IndexOf(AEventName) >= 0)
			{
				ScriptEvents __withvar0 = this;
				// IndexOf is evaluated twice; both calls find the same entry, whose object is cast
				// to ScriptEventsItem.
				result = ((ScriptEventsItem)__withvar0.FEventNames.get_Objects(FEventNames.IndexOf(AEventName))).EventCode.Text;
				// Passes eat a start of 1 and a count two below the text's length, so a
				// 12-character Text gives a count of 10; a null text gives a count of -2.
				result = Elrevia.Delphi.Units.System.eat(result, 1, checked((result?.Length ?? 0) - 2));
			}
			else
			{
				// An event name absent from FEventNames reads as an empty string rather than
				// failing.
				result = "";
			}

			return result;
		}

		protected internal void SetItemByEvent(string AEventName, [System.Runtime.InteropServices.In] string Value)
		{
			TDotNetStringList AItems = new TDotNetStringList();
			try
			{
				// The value is split into lines through the Text property before being handed to
				// the item.
				AItems.Text = Value;
				if (FEventNames.IndexOf(AEventName) >= 0)
				{
					((ScriptEventsItem)FEventNames.get_Objects(FEventNames.IndexOf(AEventName))).EventCode = AItems;
				}
				else
				{
					{
						// When the name is not yet listed, a new item is appended. It becomes
						// findable by name only after the next EndUpdate.
						ScriptEventsItem __withvar0 = Add(AEventName);
						__withvar0.EventCode = AItems;
					}
				}


			}
			finally
			{
				// Runs on every path, including when Add or the EventCode assignment throws.
				AItems.Free();
			}

		}

		protected internal void SetItem(int AIndex, [System.Runtime.InteropServices.In] ScriptEventsItem Value)
		{
			// Assigns into the existing item at AIndex instead of swapping the item reference held
			// by the collection.
			this[AIndex].Assign(Value);
		}

		protected internal void SetEventNamesList([System.Runtime.InteropServices.In] Elrevia.Vcl.TStringList Value)
		{
			FEventNames.Assign(Value);
		}

		public ScriptEvents(System.MarshalByRefObject AOwner)
			: base(AOwner, ScriptEventsItem.ScriptEventsItemClassFactory.SharedFactory3)
		{
			// Created after the base constructor, so base code that runs during construction
			// cannot yet use FEventNames.
			FEventNames = new Elrevia.Vcl.TStringList();
		}

		public override void Dispose()
		{
			// Guards against a second Dispose freeing FEventNames again.
			if (!Disposed_)
			{
				base.Dispose();
				object __tempobj0 = FEventNames;
				// FreeAndNil needs a ref to an object variable, so the field goes through a
				// temporary; the cast back stores the result in the field.
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __tempobj0);
				FEventNames = __tempobj0 as Elrevia.Vcl.TStringList;

				Disposed_ = true;
			}
		}

		public ScriptEventsItem Add(string AEvent)
		{
			// The parameterless Add creates the item through the item factory given to the base
			// constructor; the cast yields null if that item is some other type.
			ScriptEventsItem result = Add() as ScriptEventsItem;
			result.Event = AEvent;
			return result;
		}

		public void HookEvent([System.Runtime.InteropServices.In] string AEventName, string AIWScript)
		{
			// Surrounding whitespace is removed first, so the end-of-text check below looks at the
			// script's real last character.
			AIWScript = Elrevia.Vcl.Units.SysUtils.Trim(AIWScript);
			if (Elrevia.Delphi.Units.System.eah(AIWScript, "") != 0)
			{
				// Appends two fixed fragments only when the first fragment is absent, so a script
				// that already contains it is left as is.
				if (Elrevia.Delphi.Units.System.Pos(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1944414957)), AIWScript) == 0)
				{
					AIWScript = AIWScript + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 876994035)) + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1599218121));
				}

				// Compares the piece eat returns for the last position with a fixed fragment, and
				// appends another fragment when they differ.
				if (Elrevia.Delphi.Units.System.eah(AIWScript, "") != 0 && Elrevia.Delphi.Units.System.eah(Elrevia.Delphi.Units.System.eat(AIWScript, AIWScript?.Length ?? 0, 1), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 209156601))) != 0)
				{
					string tmp = AIWScript;
					AIWScript = tmp + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1855433706));
				}

				// The event's existing main code decides the path: non-blank code keeps the new
				// script as a hook, and blank code makes the new script the main code.
				string t = Elrevia.Vcl.Units.SysUtils.Trim(get_Values(AEventName));
				if ((t?.Length ?? 0) > 0)
				{
					if (EventNamesList.IndexOf(AEventName) >= 0)
					{
						ScriptEventsItem sei = EventNamesList.get_Objects(EventNamesList.IndexOf(AEventName)) as ScriptEventsItem;
						// If the name is not in EventNamesList, for example because EndUpdate has
						// not run since the item was added, the script is dropped.
						sei?.AddHookScript(AIWScript);
					}

				}
				else
				{
					set_Values(AEventName, AIWScript);
				}
			}

		}

		public override void EndUpdate()
		{
			// The base runs first so the name list is rebuilt from the items as they stand after
			// the update.
			base.EndUpdate();
			FEventNames.Clear();
			if (((Elrevia.Vcl.TCollection)this).Count > 0)
			{
				int curr = 0;
				for (int i = curr, stop = checked(((Elrevia.Vcl.TCollection)this).Count - 1); i <= stop; i++)
				{
					// Names are added in collection order, each paired with its own item as the
					// object.
					FEventNames.AddObject(this[i].Event, this[i]);
				}

			}

		}

		public string RenderEvents(PageContext40 APageContext)
		{
			// Stays empty on every path; all output goes into APageContext.
			string result = "";
			if (((Elrevia.Vcl.TCollection)this).Count > 0)
			{
				// The owning control supplies the HTMLName used in every generated name and
				// registration.
				IIWHTML40Control x = Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ControlInterface(((Elrevia.Vcl.TOwnedCollection)this).GetOwner());
				{
					var stop = checked(((Elrevia.Vcl.TCollection)this).Count - 1);
					for (int i = 0; i <= stop; i++)
					{
						string script = this[i].EventCode.Text;
						// Items with no main code skip the block and registration below, but their
						// hooked scripts are still rendered.
						if ((script?.Length ?? 0) > 0)
						{
							string AEvent = this[i].Event;
							string s = "";
							// A null event name is treated as empty before lowercasing.
							if (AEvent != null)
							{
								s = AEvent.ToLower();
							}
							else
							{
								s = "";
							}

							// Joins the control's HTML name, the lowercased event name and the
							// item's code into one block. A fixed fragment is included only when
							// the browser is not brIE.
							string LS = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2090273324)) + x.HTMLName + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 923941558)) + s + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 565743620)) + Torrerix.Intraweb.Units.SWSystem.iif(APageContext.WebApplication.Browser != Browser.brIE, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1875319131)), "") + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 971709003)) + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2035613678)) + this[i].EventCode.Text + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 147127400)) + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1792924653));
							APageContext.AddToJavaScriptOnce(LS);

							string LEvent;
							// When s begins with the fixed fragment, LEvent keeps the text eat
							// returns from position 3, which drops the first two characters.
							if (Elrevia.Delphi.Units.System.Pos(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 755093886)), s) == 1)
							{
								LEvent = Elrevia.Delphi.Units.System.eat(s, 3, s?.Length ?? 0);
							}
							else
							{
								LEvent = s;
							}

							// For the one event name matched here, case-insensitively, the handler
							// goes into the control's extra tag parameters; every other event is
							// registered through the init procedure.
							if (Elrevia.Vcl.Units.SysUtils.WideCompareText(LEvent, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1404311286))) == 0)
							{
								TDotNetStringList __withvar2 = x.ExtraTagParams;
								((Elrevia.Vcl.TStringList)__withvar2).Add(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 381098571)) + x.HTMLName + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 649704897)) + s + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 229814737)));
							}
							else
							{
								APageContext.AddToIWCLInitProc(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 532336996)) + x.HTMLName + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 937393322)) + x.HTMLName + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1050971041)) + LEvent + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 831278683)) + x.HTMLName + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1790700834)) + s + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1127571823)));
							}
						}

						{
							// Each hooked script list is rendered separately, whether or not the
							// main code was.
							var stop_0 = checked(this[i].FHookedCode.Count - 1);
							for (int z = 0; z <= stop_0; z++)
							{
								Elrevia.Vcl.TStringList AScript = this[i].FHookedCode[z] as Elrevia.Vcl.TStringList;
								string REvent = this[i].Event;
								string RS = "";
								if (REvent != null)
								{
									RS = REvent.ToLower();
								}
								else
								{
									RS = "";
								}

								// Appends the hook index z to the lowercased event name, so hooks
								// 0 and 1 of "onclick" give "onclick0" and "onclick1" and their
								// blocks stay distinct.
								string S = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1482988626)) + x.HTMLName + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 442313571)) + RS + System.Convert.ToString(z) + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 91981421)) + Torrerix.Intraweb.Units.SWSystem.iif(APageContext.WebApplication.Browser != Browser.brIE, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 732407117)), "") + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 455196076)) + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 653972959)) + AScript.Text + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1849454016)) + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1388591092));
								APageContext.AddToJavaScriptOnce(S);

								string LS;
								if (Elrevia.Delphi.Units.System.Pos(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1318800274)), RS) == 1)
								{
									LS = Elrevia.Delphi.Units.System.eat(RS, 3, RS?.Length ?? 0);
								}
								else
								{
									LS = RS;
								}

								// Unlike the main script, a hooked script is always registered
								// through the init procedure, with no tag-parameter case.
								APageContext.AddToIWCLInitProc(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1931916142)) + x.HTMLName + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 783375556)) + x.HTMLName + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1107654392)) + LS + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1346388590)) + x.HTMLName + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1355314321)) + RS + System.Convert.ToString(z) + string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 349962301)));
							}

						}

					}

				}

			}

			return result;
		}

		#endregion


		#region Delphi class properties accessor methods

		[System.ComponentModel.Browsable(false)]
		public string EventNames
		{
			get
			{
				string result = GetEventNames();
				return result;
			}

			[param: System.Runtime.InteropServices.In]
			set
			{
				SetEventNames(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TStringList EventNamesList
		{
			get
			{
				// Returns the live list, not a copy, so changes made through it also change name
				// lookups.
				Elrevia.Vcl.TStringList result = FEventNames;
				return result;
			}
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public ScriptEventsItem this[int AIndex]
		{
			get
			{
				// The cast yields null if the stored item is not a ScriptEventsItem.
				ScriptEventsItem result = GetItem(AIndex) as ScriptEventsItem;
				return result;
			}

			[param: System.Runtime.InteropServices.In]
			set
			{
				SetItem(AIndex, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public string get_Values(string AEventName)
		{
			string result = GetItemByEvent(AEventName);
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Values(string AEventName, [System.Runtime.InteropServices.In] string Value)
		{
			SetItemByEvent(AEventName, Value);
		}

		#endregion

		static ScriptEvents()
		{
			// Makes sure the ScriptEventsUnit type is initialised before any ScriptEvents is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ScriptEventsUnit).TypeHandle);
		}
	}
}
