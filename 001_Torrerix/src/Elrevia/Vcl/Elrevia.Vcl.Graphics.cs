/*
 * Defines an abstract base for images that draw, report their size and emptiness, and persist
 * through streams, files and clipboard formats, leaving the format details to subclasses. File
 * loading and saving wrap a file stream around LoadFromStream or SaveToStream. Form streaming goes
 * through DefineProperties to ReadData and WriteData, which call those same stream methods. State
 * changes funnel through Changed, which sets the modified flag and raises the single OnChange
 * handler. Equality serializes both graphics to memory and compares the bytes, and that test also
 * decides whether a graphic that has a filer ancestor needs writing.
 */
namespace Elrevia.Vcl
{
	public abstract class TGraphic : System.MarshalByRefObject, IStreamPersist, IDesignPersistent
	{
		
		/// <summary>
		/// Holds at most one change handler: adding to OnChange replaces it, and removing clears it
		/// only when the same delegate is passed.
		/// </summary>
		internal TNotifyEvent onChangeHandler;
		
		internal TProgressEvent onProgressHandler;
		
		/// <summary>
		/// Set by Changed and cleared only through SetModified(false), which the Modified setter
		/// calls.
		/// </summary>
		internal bool isModified = false;
		
		/// <summary>
		/// Backing value for the default GetTransparent; subclasses may override the getter, so
		/// read Transparent rather than this field.
		/// </summary>
		internal bool isTransparent = false;
		
		/// <summary>
		/// Plain flag: setting PaletteModified neither calls Changed nor touches the palette.
		/// </summary>
		internal bool isPaletteModified = false;
		
		public TGraphic() :  base()
		{
			// Runs the shared persistent-object setup for this instance before any subclass
			// constructor body.
			TPersistentHelper.Create(this);
		}
		
		protected internal abstract void Draw(Elrevia.Vcl.TCanvas ACanvas, [System.Runtime.InteropServices.In]Elrevia.Vcl.TRect Rect);
		
		protected internal abstract bool GetEmpty();
		
		protected internal abstract int GetHeight();
		
		protected internal abstract int GetWidth();
		
		public abstract void LoadFromClipboardFormat(ushort AFormat, int AData, [HPALETTE]uint APalette);
		
		public abstract void LoadFromStream(TStream Stream);
		
		/// <summary>
		/// Hands the whole file stream to the subclass's LoadFromStream and frees the stream in
		/// finally, so a failed load still releases the file.
		/// </summary>
		public virtual void LoadFromFile([System.Runtime.InteropServices.In]string Filename)
		{
			TStream stream = new TFileStream(Filename, 32);
			
			try
			{
				this.LoadFromStream(stream);
			}
			finally
			{
				stream.Free();
			}
		}
		
		/// <summary>
		/// True goes through Changed, so the flag is set and OnChange fires; false only clears the
		/// flag without notifying anyone.
		/// </summary>
		internal void SetModified(bool value)
		{
			if (value)
			{
				this.Changed(this);
			}
			else
			{
				this.isModified = false;
			}
		}
		
		/// <summary>
		/// SetTransparent and SetModified(true) call this central notification point. The flag is
		/// set before the handler runs, so a handler that reads Modified sees true.
		/// </summary>
		protected internal virtual void Changed(object Sender)
		{
			this.isModified = true;
			if (this.onChangeHandler != null)
			{
				this.onChangeHandler.Invoke(this);
			}
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			FilerHolder holder;
			holder.Filer = Filer;
			// Registers one binary property whose reader is ReadData and whose writer is
			// WriteData; the last argument, from HasDataToWrite, tells the filer whether there is
			// data to write.
			holder.Filer.DefineBinaryProperty(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1322201648)), new TStreamProc(this.ReadData), new TStreamProc(this.WriteData), TGraphic.HasDataToWrite(this, ref holder));
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TNotifyEvent OnChange
		{
			// Adding replaces any existing handler instead of combining delegates. Both accessors
			// lock on this instance, as do get_OnChange and set_OnChange.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnChange(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				// Reference comparison: removing a delegate other than the current one leaves the
				// handler in place.
				if ((object)this.get_OnChange() == (object)value)
				{
					this.set_OnChange(null);
				}
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TProgressEvent OnProgress
		{
			// Same single-handler replacement and locking as OnChange.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnProgress(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)this.get_OnProgress() == (object)value)
				{
					this.set_OnProgress(null);
				}
			}
		}
		
		void IDesignPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		/// <summary>
		/// Two graphics match when both are empty, or when they share a class and their WriteData
		/// output is byte-identical; an empty graphic never equals a non-empty one. For example,
		/// two empty graphics of different classes return true, because the empty check comes
		/// before the class result is used.
		/// </summary>
		protected internal virtual bool Equals(TGraphic Graphic)
		{
			if (Graphic == null)
			{
				return false;
			}
			bool f = object.Equals(this.ClassType(), Graphic.ClassType());
			if (this.Empty || Graphic.Empty)
			{
				return this.Empty && Graphic.Empty;
			}
			// Only same-class pairs are serialized; otherwise f is already false and is returned
			// as it is.
			if (f)
			{
				TMemoryStream first = new TMemoryStream();
				
				try
				{
					this.WriteData(first);
					// The nested try blocks free each memory stream even if either WriteData call
					// throws.
					TMemoryStream second = new TMemoryStream();
					
					try
					{
						Graphic.WriteData(second);
						// The size check short-circuits, so the byte comparison runs only on
						// buffers of equal length, over first.Size bytes.
						f = first.Size == second.Size && Elrevia.Vcl.Units.Graphics.CompareByteRange(first.Memory, second.Memory, (int)first.Size);
					}
					finally
					{
						second.Free();
					}
				}
				finally
				{
					first.Free();
				}
			}
			return f;
		}
		
		public abstract void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE]ref uint APalette);
		
		/// <summary>
		/// Writes through SaveToStream and frees the file stream even if saving fails.
		/// </summary>
		public virtual void SaveToFile([System.Runtime.InteropServices.In]string Filename)
		{
			TStream stream = new TFileStream(Filename, 65535);
			
			try
			{
				this.SaveToStream(stream);
			}
			finally
			{
				stream.Free();
			}
		}
		
		public abstract void SaveToStream(TStream Stream);
		
		protected internal abstract void SetHeight(int Value);
		
		[return: HPALETTE]
		protected internal virtual uint GetPalette()
		{
			// The default of zero means no palette; SetPalette is likewise a no-op here, and
			// subclasses with palettes override both.
			return (uint)0;
		}
		
		protected internal virtual bool GetTransparent()
		{
			return this.isTransparent;
		}
		
		/// <summary>
		/// Passes Sender through as given, unlike Changed, which always reports this graphic as the
		/// sender.
		/// </summary>
		protected internal virtual void Progress(object Sender, TProgressStage Stage, byte PercentDone, bool RedrawNow, [System.Runtime.InteropServices.In]Elrevia.Vcl.TRect R, [System.Runtime.InteropServices.In]string Msg)
		{
			if (this.onProgressHandler != null)
			{
				this.onProgressHandler.Invoke(Sender, Stage, PercentDone, RedrawNow, R, Msg);
			}
		}
		
		/// <summary>
		/// Reader for the streamed property: the subclass's LoadFromStream parses the property
		/// data.
		/// </summary>
		protected internal virtual void ReadData(TStream Stream)
		{
			this.LoadFromStream(Stream);
		}
		
		protected internal abstract void SetWidth(int Value);
		
		protected internal virtual void SetPalette([HPALETTE]uint Value)
		{
		}
		
		protected internal virtual void SetTransparent(bool Value)
		{
			// Only a real change calls Changed, so assigning the current value does not mark the
			// graphic modified.
			if (Value != this.isTransparent)
			{
				this.isTransparent = Value;
				this.Changed(this);
			}
		}
		
		/// <summary>
		/// Used both by property streaming and by Equals, so its output also defines what counts as
		/// equal content.
		/// </summary>
		protected internal virtual void WriteData(TStream Stream)
		{
			this.SaveToStream(Stream);
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Boolean Empty
		{
			get
			{
				return this.GetEmpty();
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Int32 Height
		{
			get
			{
				return this.GetHeight();
			}
			set
			{
				this.SetHeight((int)value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Boolean Modified
		{
			get
			{
				return this.isModified;
			}
			set
			{
				this.SetModified((bool)value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public uint Palette
		{
			[return: HPALETTE]
			get
			{
				return (uint)this.GetPalette();
			}
			[param: HPALETTE]
			set
			{
				this.SetPalette((uint)value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Boolean PaletteModified
		{
			get
			{
				return this.isPaletteModified;
			}
			set
			{
				this.isPaletteModified = (bool)value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Boolean Transparent
		{
			get
			{
				return this.GetTransparent();
			}
			set
			{
				this.SetTransparent((bool)value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Int32 Width
		{
			get
			{
				return this.GetWidth();
			}
			set
			{
				this.SetWidth((int)value);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			return this.onChangeHandler;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			this.onChangeHandler = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TProgressEvent get_OnProgress()
		{
			return this.onProgressHandler;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnProgress(TProgressEvent Value)
		{
			this.onProgressHandler = Value;
		}
		
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IDesignPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		System.MarshalByRefObject IDesignPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(TGraphic.GraphicClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(TGraphic.GraphicClass Self, [System.Runtime.InteropServices.In]string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		public static Elrevia.Delphi.ClassReference ClassParent(TGraphic.GraphicClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		public static System.Type ClassInfo(TGraphic.GraphicClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(TGraphic.GraphicClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static System.Reflection.MemberInfo MethodAddress(TGraphic.GraphicClass Self, [System.Runtime.InteropServices.In]string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(TGraphic.GraphicClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In]string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref System.Object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TGraphic()
		{
			// Forces the class constructor of Units.Graphics to run before TGraphic is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}
		
		private static bool HasDataToWrite([System.Runtime.InteropServices.In]Elrevia.Vcl.TGraphic graphic, [System.Runtime.InteropServices.In]ref FilerHolder holder)
		{
			// With an ancestor, data is written only if the ancestor is not a TGraphic or differs
			// by Equals. Without one, only a non-empty graphic is written. For example, an
			// inherited form whose image matches its ancestor's image writes nothing.
			if (holder.Filer.Ancestor != null)
			{
				return !(holder.Filer.Ancestor is TGraphic) || !graphic.Equals(holder.Filer.Ancestor as TGraphic);
			}
			return !graphic.Empty;
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class GraphicClass : Elrevia.Delphi.ClassReference
		{
			public static Elrevia.Vcl.TGraphic.GraphicClass Instance;
			
			public GraphicClass() :  base()
			{
				this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TGraphic).TypeHandle;
			}
			
			public virtual object CreateGraphic()
			{
				return System.Activator.CreateInstance(typeof(Elrevia.Vcl.TGraphic));
			}
			
			static GraphicClass()
			{
				// Creates the shared Instance first, then ensures that TGraphic's class
				// constructor has run.
				Elrevia.Vcl.TGraphic.GraphicClass.Instance = new Elrevia.Vcl.TGraphic.GraphicClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TGraphic).TypeHandle);
			}
		}
	}
}
