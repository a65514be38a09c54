/*
 * Holds one replaceable graphic object and exposes it as a bitmap, icon or metafile, passing size,
 * file, stream and clipboard operations on to that graphic. Replacements made here feed into
 * Changed, which raises OnChange and then notifies the adapter. For form streaming,
 * DefineProperties registers an unnamed binary property. Its writer stores the graphic's class
 * name followed by the graphic's own data, and DoWrite decides whether anything is written at all.
 * Static methods that take a PictureMetaclass as Self act as class methods and manage the shared
 * file-format and clipboard-format registries of the Graphics unit.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Graphics")]
	public partial class TPicture: System.MarshalByRefObject, IStreamPersist, IDisposable, IDesignPersistent
	{
		/// <summary>
		/// Class reference for TPicture. Its static constructor builds Instance and also forces
		/// TPicture's own static constructor to run, so the Graphics unit is initialized before any
		/// picture is created.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class PictureMetaclass: Elrevia.Delphi.ClassReference
		{
			public static PictureMetaclass Instance;
			public PictureMetaclass() {
				FInstanceTypeHandle = typeof(TPicture).TypeHandle;
			}
			static PictureMetaclass() {
				Instance = new PictureMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(TPicture).TypeHandle);
			}
			public virtual Object CreateInstance() {
				Object Result = new TPicture();
				return Result;
			}
		}
		/// <summary>
		/// The current graphic, which this picture frees in Dispose and when a clipboard load
		/// succeeds. Null means the picture is empty, and then Width and Height read 0.
		/// </summary>
		internal TGraphic graphic;
		/// <summary>
		/// Holds a single handler, not a multicast list, because the OnChange add accessor
		/// overwrites it.
		/// </summary>
		internal TNotifyEvent onChange;
		/// <summary>
		/// Optional second listener, called after onChange on every Changed call.
		/// </summary>
		internal IChangeNotifier pictureAdapter;
		internal TProgressEvent onProgress;
		/// <summary>
		/// Set by Dispose so the graphic is freed at most once.
		/// </summary>
		protected internal Boolean Disposed_;
		/// <summary>
		/// Hands the bitmap class reference to AdjustBitmap first. The result is the graphic cast
		/// to TBitmap, so it is null whenever the graphic is absent or still of another type.
		/// </summary>
		internal TBitmap GetBitmap()
		{
			 TBitmap Result = default(TBitmap);
			 AdjustBitmap(TBitmap.BitmapClassReference.Instance);
			 Result = this.Graphic as TBitmap;
			return Result;
		}
		/// <summary>
		/// Returns 0 for an empty picture instead of dereferencing a null graphic.
		/// </summary>
		internal Int32 GetHeight()
		{
			 Int32 Result = 0;
			 if (this.graphic != null) {
				 Result = this.graphic.Height;
			}
			return Result;
		}
		/// <summary>
		/// Same pattern as GetBitmap, using the icon class reference and a TIcon cast.
		/// </summary>
		internal TIcon GetIcon()
		{
			 TIcon Result = default(TIcon);
			 AdjustBitmap(TIcon.IconMetaclass.Instance);
			 Result = this.Graphic as TIcon;
			return Result;
		}
		/// <summary>
		/// Same pattern as GetBitmap, using the metafile class reference and a TMetafile cast.
		/// </summary>
		internal TMetafile GetMetafile()
		{
			 TMetafile Result = default(TMetafile);
			 AdjustBitmap(TMetafile.MetafileFactory.Instance218);
			 Result = this.Graphic as TMetafile;
			return Result;
		}
		/// <summary>
		/// Mirrors GetHeight and reads 0 when there is no graphic.
		/// </summary>
		internal Int32 GetWidth()
		{
			 Int32 Result = 0;
			 if (this.graphic != null) {
				 Result = this.graphic.Width;
			}
			return Result;
		}
		/// <summary>
		/// All three typed setters funnel into SetGraphic, so assigning a bitmap, icon or metafile
		/// behaves the same as assigning Graphic.
		/// </summary>
		internal void SetBitmap(TBitmap Value)
		{
			SetGraphic(Value);
		}
		internal void SetIcon(TIcon Value)
		{
			SetGraphic(Value);
		}
		internal void SetMetafile(TMetafile Value)
		{
			SetGraphic(Value);
		}
		/// <summary>
		/// Writer half of the unnamed binary property. It writes a length prefix (passed with a
		/// size argument of 1), then the class name bytes, then the graphic's own WriteData output.
		/// With no graphic the name is empty, so only a zero length is written. A class name of 7
		/// characters gives prefix 7, then the 7 name bytes, then the graphic data. The reader must
		/// consume this same layout in the same order.
		/// </summary>
		internal void WriteData(TStream Stream)
		{
			Byte[] bytes = default(Byte[]);
			 {
				String s_1 = (this.Graphic != null ? TGraphic.ClassName(Elrevia.Delphi.Units.System.ClassOf(this.Graphic) as TGraphic.GraphicClass) : "");
				bytes = Elrevia.Delphi.Units.System.BytesOf(s_1);
				{
					// A null result from BytesOf is treated like an empty array, so the prefix is
					// 0.
					Int32 len = (bytes == null ? 0 : bytes.Length);
					Int32 count = len;
					Stream.Write(count, 1);
					Stream.Write(bytes, count);
				}
				 // Graphic data follows the name only when a graphic exists, which matches the
				 // empty-name case.
				 if (this.Graphic != null) {
					this.Graphic.WriteData(Stream);
				}
			}
		}
		/// <summary>
		/// Copies into Dest only when the current graphic is an instance of Dest's class, for
		/// example a picture holding a TBitmap being assigned to a TBitmap. For an empty picture
		/// IsInstanceOfType(null) is false, so the helper's generic AssignTo runs instead.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			if (Elrevia.Delphi.TObjectHelper.ClassType(Dest).InstanceType().IsInstanceOfType(this.Graphic)) {
				 (Elrevia.Delphi.Units.System.AsHelper(Dest, typeof(TPersistentHelper)) as IDesignPersistent).Assign(this.Graphic);
			}
			else {
				TPersistentHelper.AssignTo(this, Dest);
			}
		}
		void IDesignPersistent.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
		/// <summary>
		/// Passes this picture, not Sender, to OnChange. Handlers therefore see the picture even
		/// when the change started in the graphic's own OnChange.
		/// </summary>
		protected internal virtual void Changed(Object Sender)
		{
			if (this.onChange != null) this.onChange(this);
			if (this.pictureAdapter != null) {
				this.pictureAdapter.Changed();
			}
		}
		/// <summary>
		/// Registers an unnamed binary property backed by ReadData and WriteData. Its has-data flag
		/// is computed by DoWrite at this moment from the filer's ancestor.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			FilerWrapper cstate = new FilerWrapper(); cstate.Filer = Filer;
			 cstate.Filer.DefineBinaryProperty("", new TStreamProc(ReadData), new TStreamProc(WriteData), DoWrite(this, ref cstate));
		}
		void IDesignPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
		/// <summary>
		/// Forwards progress from the loading graphic and keeps the graphic's own Sender.
		/// </summary>
		protected internal virtual void Progress(Object Sender, TProgressStage Stage, Byte PercentDone, Boolean RedrawNow, [In]TRect R, [In]String Msg)
		{
			if (this.onProgress != null) this.onProgress(Sender, Stage, PercentDone, RedrawNow, R, Msg);
		}
		/// <summary>
		/// Both stream methods go through the Bitmap property, so stream input and output always
		/// treat the picture as a bitmap, after AdjustBitmap has run.
		/// </summary>
		protected internal void LoadFromStream(TStream Stream)
		{
			 this.Bitmap.LoadFromStream(Stream);
		}
		void IStreamPersist.LoadFromStream(TStream Stream) { LoadFromStream(Stream); }
		protected internal void SaveToStream(TStream Stream)
		{
			 this.Bitmap.SaveToStream(Stream);
		}
		void IStreamPersist.SaveToStream(TStream Stream) { SaveToStream(Stream); }
		/// <summary>
		/// Runs the persistent-object setup and reads both format registries through their getters
		/// before any graphic is assigned.
		/// </summary>
		public TPicture(): base()
		{
			TPersistentHelper.Create(this);
			Elrevia.Vcl.Units.Graphics.GetFileFormats();
			Elrevia.Vcl.Units.Graphics.GetClipboardFormats();
		}
		/// <summary>
		/// Frees the graphic once. Later calls do nothing because Disposed_ stays set.
		/// </summary>
		public virtual void Dispose()
		{
			 if (!(this.Disposed_)) {
				Elrevia.Delphi.TObjectHelper.Free(graphic);
				this.Disposed_ = true;
			}
		}
		/// <summary>
		/// Does nothing when the picture is empty.
		/// </summary>
		public void SaveToFile([In]String Filename)
		{
			 if (this.graphic != null) {
				 this.graphic.SaveToFile(Filename);
			}
		}
		/// <summary>
		/// Builds a new graphic of the class registered for AFormat and loads the clipboard data
		/// into it before touching the current graphic. If loading throws, the new graphic is freed
		/// and the exception is stored as LastException, unwrapped from RuntimeWrappedException
		/// when needed. The exception is then rethrown and the old graphic stays in place. Only
		/// after a successful load is the old graphic freed and replaced.
		/// </summary>
		public void LoadFromClipboardFormat(UInt16 AFormat, Int32 AData, [HPALETTE]UInt32 APalette)
		{
			 TGraphic.GraphicClass df = default(TGraphic.GraphicClass);
			 TGraphic Image = default(TGraphic);
			 df = Elrevia.Vcl.Units.Graphics.ClipboardFormats.FindFormat(AFormat);
			 {
				 // A format with no registered class is reported through InvalidGraphic with the
				 // EInvalidGraphic resource string.
				 if (df == null) {
					 Elrevia.Vcl.Units.Graphics.InvalidGraphic(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "EInvalidGraphic"));
				}
			}
			Image = df.CreateGraphic() as TGraphic;
			try {
				 // Hooked up before loading so that progress from the load reaches this picture's
				 // OnProgress.
				 Image.set_OnProgress(new TProgressEvent(Progress));
				 Image.LoadFromClipboardFormat(AFormat, AData, APalette);
			}
			catch (Exception ex) {
				Object wrapped = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
				Elrevia.Delphi.Units.System.LastException = wrapped;
				Image.Free();
				throw;
			}
			 {
				 this.graphic.Free();
				 this.graphic = Image;
				 // Wiring the graphic's OnChange to Changed makes later edits of the graphic raise
				 // this picture's OnChange as well.
				 this.graphic.set_OnChange(new TNotifyEvent(Changed));
				Changed(this);
			}
		}
		/// <summary>
		/// With no graphic, the ref arguments come back exactly as they were passed in.
		/// </summary>
		public void SaveToClipboardFormat(ref UInt16 AFormat, ref Int32 AData, [HPALETTE]ref UInt32 APalette)
		{
			 if (this.graphic != null) {
				 this.graphic.SaveToClipboardFormat(ref AFormat, ref AData, ref APalette);
			}
		}
		/// <summary>
		/// Class-level query that returns true only when some graphic class is registered for
		/// AFormat.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static Boolean SupportsClipboardFormat(PictureMetaclass Self, UInt16 AFormat)
		{
			return Elrevia.Vcl.Units.Graphics.GetClipboardFormats().FindFormat(AFormat) != null;
		}
		/// <summary>
		/// A null source clears the picture, and a TPicture source hands its Graphic to SetGraphic.
		/// A TGraphic source is set directly, and anything else goes to the persistent helper's
		/// Assign.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		{
			if (Source == null) {
				SetGraphic(null);
			}
			else if (Source is TPicture) {
				 SetGraphic(( (TPicture)Source).Graphic);
			}
			else if (Source is TGraphic) {
				SetGraphic(Source as TGraphic);
			}
			else {
				TPersistentHelper.Assign(this, Source);
			}
		}
		/// <summary>
		/// The two file-format registrations differ only in which description slot they fill. This
		/// one passes literal text with an empty resource ID, while RegisterFileFormatRes passes a
		/// resource ID with empty text.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static void RegisterFileFormat(PictureMetaclass Self, [In]String AExtension, [In]String ADescription, [TAliasType(typeof(TGraphic.GraphicClass))]TGraphic.GraphicClass AGraphicClass)
		{
			Elrevia.Vcl.Units.Graphics.GetFileFormats().Add(AExtension, ADescription, "", AGraphicClass);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static void RegisterFileFormatRes(PictureMetaclass Self, [In]String AExtension, String ADescriptionResID, [TAliasType(typeof(TGraphic.GraphicClass))]TGraphic.GraphicClass AGraphicClass)
		{
			Elrevia.Vcl.Units.Graphics.GetFileFormats().Add(AExtension, "", ADescriptionResID, AGraphicClass);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static void RegisterClipboardFormat(PictureMetaclass Self, UInt16 AFormat, [TAliasType(typeof(TGraphic.GraphicClass))]TGraphic.GraphicClass AGraphicClass)
		{
			Elrevia.Vcl.Units.Graphics.GetClipboardFormats().Add(AFormat, AGraphicClass);
		}
		/// <summary>
		/// Removes the class from both registries and skips any registry that is still null.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static void UnregisterGraphicClass(PictureMetaclass Self, [TAliasType(typeof(TGraphic.GraphicClass))]TGraphic.GraphicClass AClass)
		{
			if (Elrevia.Vcl.Units.Graphics.FileFormats != null) Elrevia.Vcl.Units.Graphics.FileFormats.Remove(AClass);
			if (Elrevia.Vcl.Units.Graphics.ClipboardFormats != null) Elrevia.Vcl.Units.Graphics.ClipboardFormats.Remove(AClass);
		}
		/// <summary>
		/// Reading Bitmap, Icon or Metafile runs AdjustBitmap first, so these getters are not plain
		/// reads. Width and Height have no setters.
		/// </summary>
		[Browsable(false)]
		public TBitmap Bitmap {
			get { return GetBitmap(); }
			set { SetBitmap(value); }
		}
		[Browsable(false)]
		public TGraphic Graphic {
			get { return this.graphic; }
			set { SetGraphic(value); }
		}
		[Browsable(false)]
		public IChangeNotifier PictureAdapter {
			get { return this.pictureAdapter; }
			set { this.pictureAdapter = value; }
		}
		[Browsable(false)]
		public Int32 Height {
			get { return GetHeight(); }
		}
		[Browsable(false)]
		public TIcon Icon {
			get { return GetIcon(); }
			set { SetIcon(value); }
		}
		[Browsable(false)]
		public TMetafile Metafile {
			get { return GetMetafile(); }
			set { SetMetafile(value); }
		}
		[Browsable(false)]
		public Int32 Width {
			get { return GetWidth(); }
		}
		/// <summary>
		/// Synchronized instance methods lock on this picture while reading or writing the handler.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange() { return this.onChange; }
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value) { this.onChange = Value; }
		/// <summary>
		/// Single-handler event: add overwrites any previous handler. Remove clears the field only
		/// when the given handler is the one currently stored.
		/// </summary>
		[Browsable(false)]
		public event TNotifyEvent OnChange {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { set_OnChange(value); }
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { if ((Object)get_OnChange() == (Object)value) set_OnChange(null); }
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TProgressEvent get_OnProgress() { return this.onProgress; }
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnProgress(TProgressEvent Value) { this.onProgress = Value; }
		/// <summary>
		/// Follows the same single-handler rules as OnChange.
		/// </summary>
		[Browsable(false)]
		public event TProgressEvent OnProgress {
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { set_OnProgress(value); }
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { if ((Object)get_OnProgress() == (Object)value) set_OnProgress(null); }
		}
		/// <summary>
		/// These members delegate to TObjectHelper or TPersistentHelper. The static ones receive
		/// the metaclass as Self.
		/// </summary>
		protected internal virtual MarshalByRefObject GetOwner() { return TPersistentHelper.GetOwner(this); }
		MarshalByRefObject IDesignPersistent.GetOwner() { return GetOwner(); }
		public virtual String GetNamePath() { return TPersistentHelper.GetNamePath(this); }
		public virtual IDesignerNotify GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this); }
		public void Free() { Elrevia.Delphi.TObjectHelper.Free(this); }
		public void Dispatch(ref Object Message) { Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message); }
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType() { return Elrevia.Delphi.TObjectHelper.ClassType(this); }
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(PictureMetaclass Self) { return Elrevia.Delphi.TObjectHelper.ClassParent(Self); }
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static Type ClassInfo(PictureMetaclass Self) { return Elrevia.Delphi.TObjectHelper.ClassInfo(Self); }
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(PictureMetaclass Self, [In]String AName) { return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName); }
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static String MethodName(PictureMetaclass Self, MemberInfo ACode) { return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode); }
		public Object FieldAddress([In]String AName) { return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName); }
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static Boolean ClassNameIs(PictureMetaclass Self, [In]String Name) { return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name); }
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static Boolean InheritsFrom(PictureMetaclass Self, Elrevia.Delphi.ClassReference AClass) { return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass); }
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static String ClassName(PictureMetaclass Self) { return Elrevia.Delphi.TObjectHelper.ClassName(Self); }
		/// <summary>
		/// Forces the Graphics unit's static initialization before TPicture is first used.
		/// </summary>
		static TPicture()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}
		/// <summary>
		/// Decides whether WriteData runs. Without an ancestor, data is written only if a graphic
		/// exists. With an ancestor, data is written unless the ancestor is also a TPicture whose
		/// graphic equals this one, either by reference or by Equals. For example, two pictures
		/// that both hold no graphic count as equal, so nothing is written. An ancestor that is not
		/// a picture always forces a write.
		/// </summary>
		private static Boolean DoWrite([In] TPicture Picture, [In] ref FilerWrapper State)
		{
			Boolean Result;
			if (State.Filer.Ancestor != null) {
				Result = true;
				if (State.Filer.Ancestor is TPicture) {
					TPicture Ancestor = State.Filer.Ancestor as TPicture;
					Boolean same = Object.Equals(Picture.Graphic, Ancestor.Graphic);
					if (!same && Picture.Graphic != null && Ancestor.Graphic != null) {
						same = Picture.Graphic.Equals(Ancestor.Graphic);
					}
					Result = !same;
				}
			}
			else {
				Result = Picture.Graphic != null;
			}
			return Result;
		}
	}
}
