/*
 * Holds the border and scroll settings of a container control: border style, color, width preset,
 * numeric width, background color and horizontal and vertical scroll bar flags. Each property
 * setter goes through a Set method that stores the value and raises the single OnChange handler
 * only when the value actually differs. ComputePixelWidth turns the width preset into pixels,
 * falling back to NumericWidth. CreateDefaultFrame builds a throw-away instance with fixed
 * defaults, adjusts a control's Clip state around CreateFrame and frees the instance. The nested
 * class reference type creates instances through the same constructors.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.ComponentModel;
using Torrerix.Intraweb.Units;
using System.Drawing;
using System.Reflection;

namespace Torrerix.Intraweb 
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[TUnitName("Torrerix.Intraweb.ContainerBorderOptionsUnit")]
	public partial class ContainerBorderOptions : MarshalByRefObject, IDesignPersistent
	{
		/// <summary>
		/// Background color; the (TColor) constructor sets it to the same converted constant that
		/// CreateDefaultFrame uses.
		/// </summary>
		internal Color bgColor;
		internal bool horizScrollBar;
		internal bool vertScrollBar;
		/// <summary>
		/// Single handler, not a multicast list: the OnChange add accessor replaces whatever was
		/// stored.
		/// </summary>
		internal TNotifyEvent onChange;
		internal ContainerBorderStyle borderStyle;
		internal Color borderColor;
		/// <summary>
		/// Set only by the (object) constructor or the Control property; stays null when that
		/// constructor gets anything that is not a NETBaseControl.
		/// </summary>
		protected internal NETBaseControl FControl;
		protected internal ContainerBorderWidth FBorderWidth;
		/// <summary>
		/// Pixel width used only when BorderWidth matches none of the three presets handled in
		/// ComputePixelWidth.
		/// </summary>
		protected internal int FNumericWidth;
		internal void SetHorizScrollBar([In] bool Value)
		{
			if (Value != horizScrollBar)
			{
				horizScrollBar = Value;
				NotifyChanged();
			}
		}
		
		internal void SetBorderStyle([In] ContainerBorderStyle Value)
		{
			if (Value != borderStyle)
			{
				borderStyle = Value;
				NotifyChanged();
			}
		}
		
		internal void SetVertScrollBar([In] bool Value)
		{
			if (vertScrollBar != Value)
			{
				vertScrollBar = Value;
				NotifyChanged();
			}
		}
		
		/// <summary>
		/// Called by every setter after a real change, so a handler sees the new value already
		/// stored; nothing happens when no handler is attached.
		/// </summary>
		internal void NotifyChanged()
		{
			if (onChange != null)
			{
				onChange(this);
			}
		}
		
		internal void SetNumericWidth([In] int Value)
		{
			if (FNumericWidth != Value)
			{
				FNumericWidth = Value;
				NotifyChanged();
			}
		}
		
		internal void SetBGColor([In] Color Value)
		{
			if (bgColor != Value)
			{
				bgColor = Value;
				NotifyChanged();
			}
		}
		
		/// <summary>
		/// The three handled presets override NumericWidth. For example, NumericWidth 10 with
		/// cbwThick gives 6, and with cbwNone gives 2. Only a BorderWidth outside these three cases
		/// returns the 10 unchanged.
		/// </summary>
		internal int ComputePixelWidth()
		{
			int Result = NumericWidth;
			switch (BorderWidth)
			{
				case ContainerBorderWidth.cbwNone: 
				{
					Result = 2;
				}
				break;
				
				case ContainerBorderWidth.cbwNormal: 
				{
					Result = 4;
				}
				break;
				
				case ContainerBorderWidth.cbwThick: 
				{
					Result = 6;
				}
				break;
			}
			return Result;
		}
		
		protected internal void SetColor([In] Color Value)
		{
			if (borderColor != Value)
			{
				borderColor = Value;
				NotifyChanged();
			}
		}
		
		protected internal void SetWidth([In] ContainerBorderWidth Value)
		{
			if (FBorderWidth != Value)
			{
				FBorderWidth = Value;
				NotifyChanged();
			}
		}
		
		/// <summary>
		/// Copies settings into another ContainerBorderOptions through its public properties, so
		/// the destination's OnChange fires once per value that differs. Neither Control nor the
		/// change handler is copied.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject ADest)
		{
			if (ADest is ContainerBorderOptions)
			{
				ContainerBorderOptions TmpADest = (ContainerBorderOptions) ADest;
				TmpADest.Style = Style;
				TmpADest.Color = Color;
				// Written to the field rather than the BorderWidth property, so a width change
				// alone raises no OnChange on the destination.
				TmpADest.FBorderWidth = BorderWidth;
				TmpADest.NumericWidth = NumericWidth;
				TmpADest.BGColor = BGColor;
				TmpADest.HorizScrollBar = HorizScrollBar;
				TmpADest.VertScrollBar = VertScrollBar;
			}
			else
			{
				// Any other destination type goes to the generic persistent copy logic.
				TPersistentHelper.AssignTo(this, ADest);
			}
		}
		
		void IDesignPersistent.AssignTo(MarshalByRefObject ADest)
		{
			this.AssignTo(ADest);
		}
		
		/// <summary>
		/// Writes defaults straight to the fields, so no OnChange fires during construction. Style,
		/// BorderWidth and NumericWidth keep their zero defaults.
		/// </summary>
		public ContainerBorderOptions(object AControl)
		{
			TPersistentHelper.Create(this);
			NETBaseControl TmpControl = AControl as NETBaseControl;
			FControl = TmpControl;
			borderColor = ColorUnit.fromTColor((TColor) 0);
			bgColor = ColorUnit.fromTColor((TColor) 536870911);
			horizScrollBar = true;
			vertScrollBar = true;
		}
		
		/// <summary>
		/// Chains to the parameterless constructor and sets fields directly. Background color and
		/// both scroll bar flags are left at their default values, unlike in the (object)
		/// constructor.
		/// </summary>
		public ContainerBorderOptions(int ANumericWidth, ContainerBorderWidth ABorderWidth, ContainerBorderStyle AStyle, Color AColor) : this()
		{
			FNumericWidth = ANumericWidth;
			FBorderWidth = ABorderWidth;
			borderStyle = AStyle;
			borderColor = AColor;
		}
		
		/// <summary>
		/// Renders AContent inside a frame using fixed options: inset style, both scroll bars
		/// enabled, border and background set to the same converted constant.
		/// </summary>
		[TMethod(TMethodImplementationFlags.__fastcall)]
		public static HTMLTag CreateDefaultFrame(ContainerBorderOptionsClass Self, [In] HTMLTag AContent, PageContext40 APageContext, IIWBaseHTMLControl AControl)
		{
			HTMLTag Result = null;
			ContainerBorderOptions opt = new ContainerBorderOptions();
			try
			{
				opt.Style = ContainerBorderStyle.cbsInset;
				opt.Color = ColorUnit.fromTColor((TColor) 536870911);
				opt.BGColor = ColorUnit.fromTColor((TColor) 536870911);
				opt.HorizScrollBar = true;
				opt.VertScrollBar = true;
				bool oldClip = false;
				// For controls exposing IIWHTML40Control, Clip is temporarily set to the control's
				// UseFrame value for the duration of CreateFrame, and the previous value is saved
				// first.
				if (BaseInterfaces.SupportsInterface(AControl.InterfaceInstance(), typeof(IIWHTML40Control).TypeHandle))
				{
					IIWHTML40Control iw = (IIWHTML40Control) AControl;
					oldClip = iw.Clip;
					iw.Clip = iw.UseFrame;
				}
				Result = opt.CreateFrame(AContent, APageContext, AControl);
				// Puts back the Clip value saved before rendering.
				if (BaseInterfaces.SupportsInterface(AControl.InterfaceInstance(), typeof(IIWHTML40Control).TypeHandle))
				{
					IIWHTML40Control ctrl = (IIWHTML40Control) AControl;
					ctrl.Clip = oldClip;
				}
			}
			finally
			{
				// Runs even if rendering throws, so the temporary options object is always
				// released.
				opt.Free();
			}
			return Result;
		}
		
		protected internal NETBaseControl Control
		{
			get
			{
				NETBaseControl Result = FControl;
				return Result;
			}
			set
			{
				FControl = value;
			}
		}
		
		protected internal bool HorizScrollBar
		{
			get
			{
				bool Result = horizScrollBar;
				return Result;
			}
			[param: In]
			set
			{
				SetHorizScrollBar(value);
			}
		}
		
		protected internal bool VertScrollBar
		{
			get
			{
				bool Result = vertScrollBar;
				return Result;
			}
			[param: In]
			set
			{
				SetVertScrollBar(value);
			}
		}
		
		protected internal Color BGColor
		{
			get
			{
				Color Result = bgColor;
				return Result;
			}
			[param: In]
			set
			{
				SetBGColor(value);
			}
		}
		
		/// <summary>
		/// Assigns through the properties, so each argument that differs from the current value
		/// raises OnChange, up to three times per call.
		/// </summary>
		public void InitalizeForRendering(Color ABGColor, bool AHorizScrollBar, bool AVertScrollBar)
		{
			BGColor = ABGColor;
			HorizScrollBar = AHorizScrollBar;
			VertScrollBar = AVertScrollBar;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			TNotifyEvent Result = onChange;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			onChange = Value;
		}
		
		[Browsable(false)]
		public  event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Reference comparison of the delegate objects.
				if ((object) get_OnChange() == (object) value)
				{
					set_OnChange(null);
				}
			}
		}
		
		[Browsable(false)]
		public int PixelWidth
		{
			get
			{
				int Result = ComputePixelWidth();
				return Result;
			}
		}
		
		[Browsable(true)]
		public int NumericWidth
		{
			get
			{
				int Result = FNumericWidth;
				return Result;
			}
			[param: In]
			set
			{
				SetNumericWidth(value);
			}
		}
		
		[Browsable(true)]
		public ContainerBorderWidth BorderWidth
		{
			get
			{
				ContainerBorderWidth Result = FBorderWidth;
				return Result;
			}
			[param: In]
			set
			{
				SetWidth(value);
			}
		}
		
		[Browsable(true)]
		public ContainerBorderStyle Style
		{
			get
			{
				ContainerBorderStyle Result = borderStyle;
				return Result;
			}
			[param: In]
			set
			{
				SetBorderStyle(value);
			}
		}
		
		[Browsable(true)]
		public Color Color
		{
			get
			{
				Color Result = borderColor;
				return Result;
			}
			[param: In]
			set
			{
				SetColor(value);
			}
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void IDesignPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		MarshalByRefObject IDesignPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		
		public ContainerBorderOptions()
		{
			TPersistentHelper.Create(this);
		}
		
		public virtual void Assign(MarshalByRefObject Source)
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
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(TMethodImplementationFlags.__fastcall)]
		public static string ClassName(ContainerBorderOptionsClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(TMethodImplementationFlags.__fastcall)]
		public static bool ClassNameIs(ContainerBorderOptionsClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(TMethodImplementationFlags.__fastcall)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ContainerBorderOptionsClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(TMethodImplementationFlags.__fastcall)]
		public static Type ClassInfo(ContainerBorderOptionsClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(TMethodImplementationFlags.__fastcall)]
		public static bool InheritsFrom(ContainerBorderOptionsClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(TMethodImplementationFlags.__fastcall)]
		public static MemberInfo MethodAddress(ContainerBorderOptionsClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(TMethodImplementationFlags.__fastcall)]
		public static string MethodName(ContainerBorderOptionsClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the unit's static initialization to run before this type is first used.
		/// </summary>
		static ContainerBorderOptions()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ContainerBorderOptionsUnit).TypeHandle);
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ContainerBorderOptionsClass : ClassReference
		{
			/// <summary>
			/// Shared instance, created once in the static constructor below.
			/// </summary>
			public static ContainerBorderOptionsClass Instance;
			
			public ContainerBorderOptionsClass()
			{
				FInstanceTypeHandle = typeof(ContainerBorderOptions).TypeHandle;
			}
			
			static ContainerBorderOptionsClass()
			{
				Instance = new ContainerBorderOptionsClass();
				// Makes sure ContainerBorderOptions, and through it the unit, is initialized
				// whenever the class reference is first touched.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ContainerBorderOptions).TypeHandle);
			}
			
			public virtual object CreateInstance(object AControl)
			{
				object Result = new ContainerBorderOptions(AControl);
				return Result;
			}
			
			public virtual object CreateInstance(int ANumericWidth, ContainerBorderWidth ABorderWidth, ContainerBorderStyle AStyle, Color AColor)
			{
				object Result = new ContainerBorderOptions(ANumericWidth, ABorderWidth, AStyle, AColor);
				return Result;
			}
			
			public virtual object CreateInstance()
			{
				object Result = new ContainerBorderOptions();
				return Result;
			}
		}
	}
}
