/*
 * Provides design-time support and rendering for several WAP page components.
 * TemplateFilesWapConverter turns a TemplateFilesWAP, which holds only two strings, into an
 * InstanceDescriptor for its two-string constructor, and rebuilds one from a property dictionary.
 * DynamicImageWAP writes its picture into a server cache file and renders an image tag pointing at
 * the cache URL, while ImageFileWAP renders from a FileReference and reloads its preview when that
 * reference changes at design time. The edit, check box and image classes re-expose inherited
 * properties as browsable and forward them to the base class. Each nested factory stores a
 * singleton, records its instance type and parent factory, and its static constructor runs the
 * outer class's static constructor, which in turn runs the unit class's static constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;
using System.Xml.Schema;
using Torrerix.Intraweb;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.TemplateFilesWapConverterUnit")]
	public class TemplateFilesWapConverter : ExpandableObjectConvertor
	{
	    /// <summary>
	    /// The target type name comes from the unit class, so the base converter knows which type
	    /// it handles before any conversion is asked for.
	    /// </summary>
	    public TemplateFilesWapConverter() : base() 
	    {
	        TargetType = Torrerix.Intraweb.Units.TemplateFilesWapConverterUnit.TargetTypeName;
	    }
	
		/// <summary>
		/// Returns an InstanceDescriptor only for this exact pair of types; every other request
		/// falls through to the base converter.
		/// </summary>
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext AContext, System.Globalization.CultureInfo ACultureInfo, object AObject, System.Type AType)
		{
			 TemplateFilesWAP t;
			    object[] tmpArray;
			    // Compares with Equals on the runtime type, so a subclass of the target type does
			    // not match and takes the base path; a type name that does not resolve gives null
			    // and the test fails.
			    if(AObject.GetType().Equals(System.Type.GetType(Torrerix.Intraweb.Units.TemplateFilesWapConverterUnit.TargetTypeName)) && AType.Equals(System.Type.GetType(Torrerix.Intraweb.Units.CommonConverter.INSTANCE_DESCRIPTOR_TYPE_NAME)))
			    {
			      // The signature looked up is (string, string), which matches the
			      // TemplateFilesWAP constructor that takes the WML and XHTML defaults.
			      System.Type[] ctArgs = new System.Type[2];
			      ctArgs[0] = System.Type.GetType(Torrerix.Intraweb.Units.CommonConverter.STRING_TYPE_NAME);
			      ctArgs[1] = System.Type.GetType(Torrerix.Intraweb.Units.CommonConverter.STRING_TYPE_NAME);
			      System.Reflection.ConstructorInfo c = System.Type.GetType(Torrerix.Intraweb.Units.TemplateFilesWapConverterUnit.TargetTypeName).GetConstructor(ctArgs);
			      // When no such constructor exists, the code does not build a descriptor and
			      // instead defers to the base converter below.
			      if(c != null)
			      {
			        tmpArray = new object[2];
			        t = AObject as TemplateFilesWAP;
			        tmpArray[0] = t.DefaultWML;
			        tmpArray[1] = t.DefaultXHTML;
			        // The argument order must match the constructor's parameter order: DefaultWML
			        // first, then DefaultXHTML.
			        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(c, tmpArray);
			      }
			    }
			    return base.ConvertTo(AContext, ACultureInfo, AObject, AType);
		}
		
		/// <summary>
		/// Rebuilds the object through the two-string constructor from two entries of the property
		/// dictionary; `as string` turns any value that is not a string into null.
		/// </summary>
		public override object CreateInstance(System.ComponentModel.ITypeDescriptorContext AContext, System.Collections.IDictionary APropertyValues)
		{
			object result;
			 result = new TemplateFilesWAP(APropertyValues[string.Intern("\u0044\u0065\u0066\u0061\u0075\u006C\u0074\u0057\u004D\u004C")] as string, APropertyValues[string.Intern("\u0044\u0065\u0066\u0061\u0075\u006C\u0074\u0058\u0048\u0054\u004D\u004C")] as string);
			return result;
		}
		
		static TemplateFilesWapConverter()
		{
			// Forces the unit's static constructor to run first, so TargetTypeName is set before
			// any converter instance reads it.
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.TemplateFilesWapConverterUnit).TypeHandle);
		}
		
		/// <summary>
		/// Class-level descriptor for the converter; CreateObject gives a new converter, and its
		/// parent is the expandable-converter descriptor.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class TemplateFilesWapConverterFactory : ExpandableObjectConvertor.ExpandableObjectConvertorClass
		{
			public static TemplateFilesWapConverter.TemplateFilesWapConverterFactory Instance161;
		    public TemplateFilesWapConverterFactory()
		    {
		        FInstanceTypeHandle = typeof(TemplateFilesWapConverter).TypeHandle;
		        // Reading the parent's Instance triggers the parent descriptor's static
		        // constructor, so the parent chain is set up before this descriptor is used.
		        FClassParent = ExpandableObjectConvertor.ExpandableObjectConvertorClass.Instance;
		    }
		    
		    static TemplateFilesWapConverterFactory()
		    {
		        // The singleton is assigned before the converter's static constructor runs, so it
		        // already exists while unit initialisation runs.
		        TemplateFilesWapConverter.TemplateFilesWapConverterFactory.Instance161 = new TemplateFilesWapConverter.TemplateFilesWapConverterFactory();
		        RuntimeHelpers.RunClassConstructor(typeof(TemplateFilesWapConverter).TypeHandle);
		    }
		    
		    public override object CreateObject()
		    {
		        return new TemplateFilesWapConverter();
		    }
		}
	}
	
	/// <summary>
	/// Holds a pair of default template file names, one for WML and one for XHTML; persistence and
	/// class queries are delegated to the shared helpers.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.TemplateProcessorWAPUnit")]
	[System.ComponentModel.TypeConverter(typeof(Torrerix.Intraweb.TemplateFilesWapConverter))]
	public class TemplateFilesWAP : System.MarshalByRefObject, Elrevia.Vcl.IDesignPersistent
	{
		#region Fields
		
		/// <summary>
		/// Backing fields for the two properties; the parameterless constructor leaves both at
		/// null.
		/// </summary>
		protected internal string FDefaultWML;
		protected internal string FDefaultXHTML;
		
		#endregion
		#region Methods
		
		/// <summary>
		/// When the destination is a TemplateFilesWAP or a subclass of it, both strings are copied
		/// through its properties; any other destination is handed to the generic persistence
		/// helper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject ADest)
		{
			if (ADest is Torrerix.Intraweb.TemplateFilesWAP)
			{
				TemplateFilesWAP vADest = ADest as TemplateFilesWAP;
				vADest.DefaultWML = DefaultWML;
				vADest.DefaultXHTML = DefaultXHTML;
			}
			else
				TPersistentHelper.AssignTo(this, ADest);
		}
		
		/// <summary>
		/// Explicit interface members forward to the virtual methods, so an override in a subclass
		/// is also reached through IDesignPersistent.
		/// </summary>
		void Elrevia.Vcl.IDesignPersistent.AssignTo(System.MarshalByRefObject ADest)
		{
			(this as TemplateFilesWAP).AssignTo(ADest);
		}
		
		public TemplateFilesWAP(string ADefaultWML, string ADefaultXHTML) : base()
		{
			// The helper is called before the fields are set, matching the parameterless
			// constructor, so both construction paths register the object with it the same way.
			TPersistentHelper.Create(this);
			FDefaultWML = ADefaultWML;
			FDefaultXHTML = ADefaultXHTML;
		}
		
		protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void Elrevia.Vcl.IDesignPersistent.DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			(this as TemplateFilesWAP).DefineProperties(Filer);
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		System.MarshalByRefObject Elrevia.Vcl.IDesignPersistent.GetOwner()
		{
			return (this as TemplateFilesWAP).GetOwner();
		}
		
		public TemplateFilesWAP() : base()
		{
			TPersistentHelper.Create(this);
		}
		
		/// <summary>
		/// Assign pulls from Source through the persistence helper, while AssignTo pushes this
		/// object's values into a destination.
		/// </summary>
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Class-level methods take the factory instance as Self in place of a class reference and
		/// delegate to TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string ClassName(Torrerix.Intraweb.TemplateFilesWAP.TemplateFilesWapFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool ClassNameIs(Torrerix.Intraweb.TemplateFilesWAP.TemplateFilesWapFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static Elrevia.Delphi.ClassReference ClassParent(Torrerix.Intraweb.TemplateFilesWAP.TemplateFilesWapFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Type ClassInfo(Torrerix.Intraweb.TemplateFilesWAP.TemplateFilesWapFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool InheritsFrom(Torrerix.Intraweb.TemplateFilesWAP.TemplateFilesWapFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(Torrerix.Intraweb.TemplateFilesWAP.TemplateFilesWapFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static string MethodName(Torrerix.Intraweb.TemplateFilesWAP.TemplateFilesWapFactory Self, System.Reflection.MemberInfo ACode)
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
		
		#endregion
		#region Properties
		
		/// <summary>
		/// Plain field access with no validation; null and empty values are stored as given.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public string DefaultWML
		{
			get
			{
				return FDefaultWML;
			}
			set
			{
				FDefaultWML = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public string DefaultXHTML
		{
			get
			{
				return FDefaultXHTML;
			}
			set
			{
				FDefaultXHTML = value;
			}
		}
		
		#endregion
		
		/// <summary>
		/// Runs the unit's static constructor when this type is first used.
		/// </summary>
		static TemplateFilesWAP()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.TemplateProcessorWAPUnit).TypeHandle);
		}
		
		/// <summary>
		/// Class reference for TemplateFilesWAP; its CreateInstance overloads mirror the two public
		/// constructors.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public new class TemplateFilesWapFactory : Elrevia.Delphi.ClassReference
		{
			public static TemplateFilesWAP.TemplateFilesWapFactory Instance;
		    
		    public TemplateFilesWapFactory()
		    {
		        FInstanceTypeHandle = typeof(TemplateFilesWAP).TypeHandle;
		    }
		    
		    static TemplateFilesWapFactory()
		    {
		        // The singleton is created before the outer class's static constructor is run.
		        TemplateFilesWAP.TemplateFilesWapFactory.Instance = new TemplateFilesWAP.TemplateFilesWapFactory();
		        RuntimeHelpers.RunClassConstructor(typeof(TemplateFilesWAP).TypeHandle);
		    }
		    
		    public virtual object CreateInstance(string ADefaultWML, string ADefaultXHTML)
		    {
		        return new TemplateFilesWAP(ADefaultWML, ADefaultXHTML);
		    }
		    
		    public virtual object CreateInstance()
		    {
		        return new TemplateFilesWAP();
		    }
		}
	}
	
	/// <summary>
	/// Session base component that adds nothing beyond its constructors; its factory links it under
	/// the platform component factory.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.UserSessionBaseUnit")]
	public class UserSessionBase : Torrerix.Intraweb.PlatformComponent
	{
	    static UserSessionBase()
	    {
	        RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.UserSessionBaseUnit).TypeHandle);
	    }
	    
	    public UserSessionBase() : base()
	    {
	    }
	    
	    public UserSessionBase(TPlatformComponent AOwner) : base(AOwner)
	    {
	    }
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class UserSessionBaseFactory : Torrerix.Intraweb.PlatformComponent.PlatformComponentFactory
		{
			public static UserSessionBase.UserSessionBaseFactory Instance170;
		    public UserSessionBaseFactory()
		    {
		        FInstanceTypeHandle = typeof(UserSessionBase).TypeHandle;
		        // The parent link points at the platform component factory singleton, forming the
		        // chain walked by the class-level queries.
		        FClassParent = PlatformComponent.PlatformComponentFactory.Instance;
		    }
		    
		    static UserSessionBaseFactory()
		    {
		        UserSessionBase.UserSessionBaseFactory.Instance170 = new UserSessionBase.UserSessionBaseFactory();
		        RuntimeHelpers.RunClassConstructor(typeof(UserSessionBase).TypeHandle);
		    }
		    
		    public override object CreateInstance()
		    {
		        return new UserSessionBase();
		    }
		    
		    public override object CreateInstance(TPlatformComponent AOwner)
		    {
		        return new UserSessionBase(AOwner);
		    }
		}
	}
	
	/// <summary>
	/// Edit component that only makes inherited members browsable; each property forwards to the
	/// base, so no state is added here.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompEditWAP")]
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(Torrerix.Intraweb.EditWAP), "EditWAP.bmp")]
	public class EditWAP : Torrerix.Intraweb.CustomEditWAP
	{
		#region Properties
		
		/// <summary>
		/// `new` hides the inherited member, and Browsable(true) shows it in the property grid;
		/// reads and writes go straight to the base.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new string Mask
		{
			get
			{
				return base.Mask;
			}
			set
			{
				base.Mask = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public new int MaxLength
		{
			get
			{
				return base.MaxLength;
			}
			set
			{
				base.MaxLength = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public new bool PasswordPrompt
		{
			get
			{
				return base.PasswordPrompt;
			}
			set
			{
				base.PasswordPrompt = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public new bool Required
		{
			get
			{
				return base.Required;
			}
			set
			{
				base.Required = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public new string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public new string Title
		{
			get
			{
				return base.Title;
			}
			set
			{
				base.Title = value;
			}
		}
		
		/// <summary>
		/// Designers treat -1 as the default, so a TabOrder of -1 can be reset and is left out of
		/// serialisation.
		/// </summary>
		[System.ComponentModel.DefaultValue((int)- 1)]
		[System.ComponentModel.Browsable(true)]
		public new int TabOrder
		{
			get
			{
				return base.TabOrder;
			}
			set
			{
				base.TabOrder = value;
			}
		}
		
		#endregion
		
		/// <summary>
		/// Runs the unit's static constructor on first use of the class.
		/// </summary>
		static EditWAP()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompEditWAP).TypeHandle);
		}
		
	    public EditWAP() : base()
	    {
	    }
	    
	    public EditWAP(TPlatformComponent AOwner) : base(AOwner)
	    {
	    }
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class EditWapFactory : Torrerix.Intraweb.CustomEditWAP.CustomEditClassInfo
		{
			public static EditWAP.EditWapFactory Instance77;
		    public EditWapFactory()
		    {
		        FInstanceTypeHandle = typeof(EditWAP).TypeHandle;
		        // The parent descriptor here is Descriptor4 of the CustomEditWAP class info, not
		        // an Instance field as in the other factories.
		        FClassParent = CustomEditWAP.CustomEditClassInfo.Descriptor4;
		    }
		    
		    static EditWapFactory()
		    {
		        EditWAP.EditWapFactory.Instance77 = new EditWAP.EditWapFactory();
		        RuntimeHelpers.RunClassConstructor(typeof(EditWAP).TypeHandle);
		    }
		    
		    public override object CreateInstance()
		    {
		        return new EditWAP();
		    }
		    
		    public override object CreateInstance(TPlatformComponent AOwner)
		    {
		        return new EditWAP(AOwner);
		    }
		}
	}
	
	/// <summary>
	/// Image component whose picture is rendered by writing it to a cache file at request time.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ExtCtrlsWAP")]
	public class DynamicImageWAP : Torrerix.Intraweb.CustomImageWAP
	{
		#region Fields
		
		/// <summary>
		/// Owned by the component: created in InitControl and released in Dispose.
		/// </summary>
		protected internal Torrerix.Intraweb.JpegOptions FJpegOptions;
		
		#endregion
		#region Methods
		
		/// <summary>
		/// Copies the incoming options into the existing object instead of replacing the reference,
		/// so the component keeps ownership of the instance it frees.
		/// </summary>
		protected internal void SetJpegOptions([In] Torrerix.Intraweb.JpegOptions AValue)
		{
			 FJpegOptions.Assign(AValue);
		}
		
		/// <summary>
		/// Runs the base initialisation first, then creates the picture and a fresh options object.
		/// </summary>
		protected internal override void InitControl()
		{
			 base.InitControl();
			CreatePicture();
			FJpegOptions = new Torrerix.Intraweb.JpegOptions();
		}
		
		/// <summary>
		/// Frees the options object before base disposal.
		/// </summary>
		protected override void Dispose(bool ADispose)
		{
			 // FreeAndNil needs a ref to an object variable, so a local is used; the field then
			 // takes back whatever the helper left in that local.
			 object options = FJpegOptions;
			 Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref options);
			 FJpegOptions = options as Torrerix.Intraweb.JpegOptions;
			 base.Dispose(ADispose);
		}
		
		/// <summary>
		/// Returns a tag for the cached picture, a tag with an empty source when only Localsrc is
		/// set, or null otherwise.
		/// </summary>
		public override WAPTag RenderWAP(BaseWAPComponentContext AContext)
		{
			WAPTag result;
			 string file;
			    result = null;
			    // A new cache file name is requested on every render, before the picture is
			    // checked, so one is allocated even when nothing is written to it.
			    file = ServerControllerBase.NewCacheFile(ServerControllerBase.ServerControllerFactory.Instance212, string.Intern("\u002E\u006A\u0070\u0067"), true);
			    // A picture counts as present only when a graphic exists and is not empty.
			    if ((FPicture.Graphic != null) && (!FPicture.Graphic.Empty))
			    {
			      // For the KEto output type the file is not written, but the tag below still
			      // points at the cache file name.
			      if(AContext.PageContext.OutputTagType != Torrerix.Intraweb.TWAPTagOutput.KEto)
			        Torrerix.Intraweb.Units.JpegOptionsUnit.ToJPEGFile(FPicture.Graphic, file, FJpegOptions);
			
			      // Only the file name is used; for a path such as cache\f17 this gives f17, which
			      // is appended to the user cache URL.
			      string nomeArq = Path.GetFileName(file);
			
			      result = ImageWAP(Torrerix.Intraweb.Units.Global.GServerController.UserCacheURL + nomeArq, AContext);
			      return result;
			    }
			
			// Trim makes a Localsrc of only spaces count as blank, so the method then returns
			// null.
			if(!string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(Localsrc)))
			     result = ImageWAP("", AContext);
			
			return result;
		}
		
		#endregion
		#region Properties
		
		/// <summary>
		/// Setting this copies values through SetJpegOptions; the getter returns the owned instance
		/// itself.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public Torrerix.Intraweb.JpegOptions JpegOptions
		{
			get
			{
				return FJpegOptions;
			}
			[param: In]
			set
			{
				SetJpegOptions(value);
			}
		}
		
		#endregion
		
		static DynamicImageWAP()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExtCtrlsWAP).TypeHandle);
		}
		
	    public DynamicImageWAP() : base()
	    {
	    }
	    
	    public DynamicImageWAP(TPlatformComponent AOwner) : base(AOwner)
	    {
	    }
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class DynamicImageWapFactory : Torrerix.Intraweb.CustomImageWAP.CustomImageWAPFactory
		{
			public static DynamicImageWAP.DynamicImageWapFactory Instance75;
		    public DynamicImageWapFactory()
		    {
		        FInstanceTypeHandle = typeof(DynamicImageWAP).TypeHandle;
		        // Both image factories name CustomImageWAPFactory.Instance55 as their parent,
		        // making them siblings in the class chain.
		        FClassParent = CustomImageWAP.CustomImageWAPFactory.Instance55;
		    }
		    
		    static DynamicImageWapFactory()
		    {
		        DynamicImageWAP.DynamicImageWapFactory.Instance75 = new DynamicImageWAP.DynamicImageWapFactory();
		        RuntimeHelpers.RunClassConstructor(typeof(DynamicImageWAP).TypeHandle);
		    }
		    
		    public override object CreateInstance()
		    {
		        return new DynamicImageWAP();
		    }
		    
		    public override object CreateInstance(TPlatformComponent AOwner)
		    {
		        return new DynamicImageWAP(AOwner);
		    }
		}
	}
	
	/// <summary>
	/// Browsable face of the dynamic image, showing Image and Localsrc, which
	/// DynamicImageWAP.RenderWAP reads.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ExtCtrlsWAP")]
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(Torrerix.Intraweb.WebImageWAP), "WebImageWAP.bmp")]
	public class WebImageWAP : Torrerix.Intraweb.DynamicImageWAP
	{
		#region Properties
		
		[System.ComponentModel.Browsable(true)]
		public new System.Drawing.Image Image
		{
			get
			{
				return base.Image;
			}
			set
			{
				base.Image = value;
			}
		}
		
		/// <summary>
		/// Forwards to the base, so a value set here is the same one the inherited RenderWAP checks
		/// before it falls back to an empty source.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new string Localsrc
		{
			get
			{
				return base.Localsrc;
			}
			set
			{
				base.Localsrc = value;
			}
		}
		
		#endregion
		
		static WebImageWAP()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExtCtrlsWAP).TypeHandle);
		}
		
	    public WebImageWAP() : base()
	    {
	    }
	    
	    public WebImageWAP(TPlatformComponent AOwner) : base(AOwner)
	    {
	    }
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class WebImageWapFactory : Torrerix.Intraweb.DynamicImageWAP.DynamicImageWapFactory
		{
			public static WebImageWAP.WebImageWapFactory Instance176;
		    public WebImageWapFactory()
		    {
		        FInstanceTypeHandle = typeof(WebImageWAP).TypeHandle;
		        // Its parent is the DynamicImageWAP factory, which matches the class inheritance.
		        FClassParent = DynamicImageWAP.DynamicImageWapFactory.Instance75;
		    }
		    
		    static WebImageWapFactory()
		    {
		        WebImageWAP.WebImageWapFactory.Instance176 = new WebImageWAP.WebImageWapFactory();
		        RuntimeHelpers.RunClassConstructor(typeof(WebImageWAP).TypeHandle);
		    }
		    
		    public override object CreateInstance()
		    {
		        return new WebImageWAP();
		    }
		    
		    public override object CreateInstance(TPlatformComponent AOwner)
		    {
		        return new WebImageWAP(AOwner);
		    }
		}
	}
	
	/// <summary>
	/// Image component that serves a file named by a FileReference instead of a generated picture.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ExtCtrlsWAP")]
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(Torrerix.Intraweb.ImageFileWAP), "ImageFileWAP.bmp")]
	public class ImageFileWAP : Torrerix.Intraweb.CustomImageWAP
	{
		#region Fields
		
		/// <summary>
		/// Created in InitControl with ReferenceChanged attached as its change handler, and freed
		/// in Dispose.
		/// </summary>
		protected internal Torrerix.Intraweb.FileReference FImageFile;
		
		#endregion
		#region Methods
		
		/// <summary>
		/// Called when the file reference changes; at design time it reloads the preview picture,
		/// and otherwise it can resize the control to the picture.
		/// </summary>
		protected internal void ReferenceChanged(object ASender)
		{
			 string f;
			string ext;
			    // The file system is read only at design time, where the picture shows what the
			    // chosen file looks like.
			    if (IsDesignMode)
			    {
			      f = ImageFile.Filename;
			      if (File.Exists(f))
			      {
			        // The extension is lowercased so the comparison below ignores case, for
			        // example Logo.GIF gives .gif; a file with no extension gets an empty string.
			        ext = Path.GetExtension(ImageFile.Filename);
			        if (!string.IsNullOrEmpty(ext))
			          ext = ext.ToLower();
			        else
			          ext = "";
			        // Loading is attempted only when this extension test passes; otherwise the
			        // current graphic is left unchanged.
			        if (!string.Equals(ext, string.Intern(".jpg")) && string.Equals(ext, string.Intern(".gif")))
			        {
			          try
			          {
			            FPicture.LoadFromFile(ImageFile.Filename);
			          }
			          catch (System.Exception e)
			          {
			            // A file that cannot be loaded clears the graphic instead of letting the
			            // exception out of the change handler.
			            FPicture.Graphic = null;
			          }
			        }
			      }
			      else
			        FPicture.Graphic = null;
			      // Repaints after every design-time change, whether the picture was loaded,
			      // cleared or left as it was.
			      Invalidate();
			    }
			    else if ((AutoSize) && (FPicture != null) && (FPicture.Graphic.Width > 0) && (FPicture.Graphic.Height > 0))
			    {
			      // AutoSize sets Width and Height to the graphic's pixel size, and only when both
			      // sides are positive.
			      int tw = FPicture.Graphic.Width;
			      Width = tw;
			      Height = FPicture.Graphic.Height;
			    }
		}
		
		/// <summary>
		/// Copies into the owned reference, so the OnChange handler attached in InitControl stays
		/// in place.
		/// </summary>
		protected internal void SetImageFile([In] Torrerix.Intraweb.FileReference AValue)
		{
			 FImageFile.Assign(AValue);
		}
		
		/// <summary>
		/// This class creates the picture only in design mode, which is why ReferenceChanged checks
		/// FPicture for null outside it.
		/// </summary>
		protected internal override void InitDesignTime()
		{
			 base.InitDesignTime();
			if (IsDesignMode)
			  CreatePicture();
		}
		
		protected internal override void InitControl()
		{
			 base.InitControl();
			FImageFile = new Torrerix.Intraweb.FileReference();
			// Subscribes before any value is assigned, so every later change to the reference
			// reaches ReferenceChanged.
			FImageFile.set_OnChange(ReferenceChanged);
		}
		
		/// <summary>
		/// Releases the file reference through the same local-variable pattern used in
		/// DynamicImageWAP before base disposal.
		/// </summary>
		protected override void Dispose(bool ADispose)
		{
			 object imageFile = FImageFile;
			 Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref imageFile);
			 FImageFile = imageFile as Torrerix.Intraweb.FileReference;
			 base.Dispose(ADispose);
		}
		
		/// <summary>
		/// The image source is the reference's location resolved against the server's files URL; no
		/// file is read at render time.
		/// </summary>
		public override WAPTag RenderWAP(BaseWAPComponentContext AContext)
		{
			WAPTag result;
			 result = ImageWAP(ImageFile.Location(Torrerix.Intraweb.Units.Global.GServerController.FilesURL), AContext);
			return result;
		}
		
		#endregion
		#region Properties
		
		/// <summary>
		/// Content serialisation makes the designer write the reference's own properties instead of
		/// assigning a new object.
		/// </summary>
		[System.ComponentModel.Bindable(true)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility((System.ComponentModel.DesignerSerializationVisibility)System.ComponentModel.DesignerSerializationVisibility.Content)]
		public Torrerix.Intraweb.FileReference ImageFile
		{
			get
			{
				return FImageFile;
			}
			[param: In]
			set
			{
				SetImageFile(value);
			}
		}
		
		#endregion
		
		static ImageFileWAP()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExtCtrlsWAP).TypeHandle);
		}
		
	    public ImageFileWAP() : base()
	    {
	    }
	    
	    public ImageFileWAP(TPlatformComponent AOwner) : base(AOwner)
	    {
	    }
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class ImageFileWapFactory : Torrerix.Intraweb.CustomImageWAP.CustomImageWAPFactory
		{
			public static ImageFileWAP.ImageFileWapFactory Instance91;
		    public ImageFileWapFactory()
		    {
		        FInstanceTypeHandle = typeof(ImageFileWAP).TypeHandle;
		        // Shares the same parent as DynamicImageWapFactory, matching its base class
		        // CustomImageWAP.
		        FClassParent = CustomImageWAP.CustomImageWAPFactory.Instance55;
		    }
		    
		    static ImageFileWapFactory()
		    {
		        ImageFileWAP.ImageFileWapFactory.Instance91 = new ImageFileWAP.ImageFileWapFactory();
		        RuntimeHelpers.RunClassConstructor(typeof(ImageFileWAP).TypeHandle);
		    }
		    
		    public override object CreateInstance()
		    {
		        return new ImageFileWAP();
		    }
		    
		    public override object CreateInstance(TPlatformComponent AOwner)
		    {
		        return new ImageFileWAP(AOwner);
		    }
		}
	}
	
	/// <summary>
	/// Check box component that only makes Caption and Checked browsable and forwards them to the
	/// base.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompCheckBoxWAP")]
	[System.Drawing.ToolboxBitmap(typeof(Torrerix.Intraweb.CheckBoxWAP), "CheckBoxWAP.bmp")]
	[System.ComponentModel.ToolboxItem(true)]
	public class CheckBoxWAP : Torrerix.Intraweb.CustomCheckBoxWAP
	{
		#region Properties
		
		[System.ComponentModel.Browsable(true)]
		public new string Caption
		{
			get
			{
				return base.Caption;
			}
			set
			{
				base.Caption = value;
			}
		}
		
		/// <summary>
		/// Marked bindable, so Checked can be bound to a data source; the value is stored by the
		/// base class.
		/// </summary>
		[System.ComponentModel.Bindable(true)]
		[System.ComponentModel.Browsable(true)]
		public new bool Checked
		{
			get
			{
				return base.Checked;
			}
			[param: In]
			set
			{
				base.Checked = value;
			}
		}
		
		#endregion
		
		static CheckBoxWAP()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompCheckBoxWAP).TypeHandle);
		}
		
	    public CheckBoxWAP() : base()
	    {
	    }
	    
	    public CheckBoxWAP(TPlatformComponent AOwner) : base(AOwner)
	    {
	    }
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class CheckBoxWapFactory : Torrerix.Intraweb.CustomCheckBoxWAP.CustomCheckBoxClassInfo
		{
			public static CheckBoxWAP.CheckBoxWapFactory Instance34;
		    public CheckBoxWapFactory()
		    {
		        FInstanceTypeHandle = typeof(CheckBoxWAP).TypeHandle;
		        // The parent descriptor is Descriptor3 of the CustomCheckBoxWAP class info.
		        FClassParent = CustomCheckBoxWAP.CustomCheckBoxClassInfo.Descriptor3;
		    }
		    
		    static CheckBoxWapFactory()
		    {
		        CheckBoxWAP.CheckBoxWapFactory.Instance34 = new CheckBoxWAP.CheckBoxWapFactory();
		        RuntimeHelpers.RunClassConstructor(typeof(CheckBoxWAP).TypeHandle);
		    }
		    
		    public override object CreateInstance()
		    {
		        return new CheckBoxWAP();
		    }
		    
		    public override object CreateInstance(TPlatformComponent AOwner)
		    {
		        return new CheckBoxWAP(AOwner);
		    }
		}
	}
}
