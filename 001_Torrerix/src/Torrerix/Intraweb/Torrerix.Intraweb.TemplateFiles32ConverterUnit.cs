/*
 * TemplateFiles32Converter is the type converter for TemplateFiles32, whose only state is the
 * template name in Default. ConvertTo turns a TemplateFiles32 into an InstanceDescriptor that
 * points at its one-string constructor, with Default as the argument, so a serializer can recreate
 * it as new TemplateFiles32(Default). CreateInstance rebuilds one from a property dictionary by
 * reading its "Default" entry. TemplateFiles32 itself hands persistence and class-level queries to
 * TPersistentHelper and TObjectHelper. Each of the two factory classes provides a static instance
 * and a way to construct its type by class reference.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.TemplateFiles32ConverterUnit")]
	public class TemplateFiles32Converter : ExpandableObjectConvertor
	{
		/// <summary>
		/// Creates TemplateFiles32Converter from a class reference, with Instance as the parent
		/// class reference.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class ConverterClassFactory : ExpandableObjectConvertorClass
		{
			public ConverterClassFactory()
			{
				FInstanceTypeHandle = typeof(TemplateFiles32Converter).TypeHandle;
				FClassParent = Instance;
			}
			
			public static ConverterClassFactory Instance159;
			static ConverterClassFactory()
			{
				Instance159 = new ConverterClassFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TemplateFiles32Converter).TypeHandle);
			}
			
			public override Object CreateObject()
			{
				Object result = new TemplateFiles32Converter();
				return result;
			}
			
		}
		
		public TemplateFiles32Converter()
		{
			// The target is named by a string held in the unit class, and ConvertTo resolves that
			// same name again through Type.GetType.
			TargetType = Torrerix.Intraweb.Units.TemplateFiles32ConverterUnit.TargetTypeName;
		}
		
		/// <summary>
		/// Produces an InstanceDescriptor only when three things all hold: the object's exact
		/// runtime type is the target type, the requested type is the instance-descriptor type, and
		/// a constructor taking one string is found. In every other case it defers to the base
		/// converter.
		/// </summary>
		public override Object ConvertTo(ITypeDescriptorContext AContext, CultureInfo ACultureInfo, Object AObject, Type AType)
		 {
			Object result = null;
			// The check compares exact types, so an object of a subclass does not match and goes
			// to the base converter. A name that fails to resolve gives null, which also fails to
			// match.
			if (AObject.GetType().Equals(Type.GetType(Torrerix.Intraweb.Units.TemplateFiles32ConverterUnit.TargetTypeName)))
			{
				if (AType.Equals(Type.GetType(Torrerix.Intraweb.Units.CommonConverter.INSTANCE_DESCRIPTOR_TYPE_NAME)))
				{
					TemplateFiles32 LTemplateFiles32 = AObject as TemplateFiles32;
					Type[] types = new Type[1];
					types[0] = Type.GetType(Torrerix.Intraweb.Units.CommonConverter.STRING_TYPE_NAME);
					ConstructorInfo LConstructor;
					// Looks up the constructor by its parameter list, here a single string.
					// TemplateFiles32(string ADefault) fits, so normally it is found.
					LConstructor = Type.GetType(Torrerix.Intraweb.Units.TemplateFiles32ConverterUnit.TargetTypeName).GetConstructor(types);
					if (LConstructor != null)
					{
						object[] LParam = new object[1];
						// For example, Default "main.html" gives a descriptor for new
						// TemplateFiles32("main.html"). A null Default is passed on as null.
						LParam[0] = LTemplateFiles32.Default;
						result = new InstanceDescriptor(LConstructor, LParam);
					}
					else 
						result = base.ConvertTo(AContext, ACultureInfo, AObject, AType);
				}
				else 
					result = base.ConvertTo(AContext, ACultureInfo, AObject, AType);
			}
			else 
				result = base.ConvertTo(AContext, ACultureInfo, AObject, AType);
			return result;
		}
		
		/// <summary>
		/// Reads only the "Default" entry. If that entry is null or not a string, the as cast gives
		/// null and the new object's Default is null.
		/// </summary>
		public override Object CreateInstance(ITypeDescriptorContext AContext, IDictionary APropertyValues)
		 {
			Object result;
			string LDefault = APropertyValues["Default"] as string;
			result = new TemplateFiles32(LDefault);
			return result;
		}
		
		static TemplateFiles32Converter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.TemplateFiles32ConverterUnit).TypeHandle);
		}
	}
	
	/// <summary>
	/// The TypeConverter attribute connects this class to TemplateFiles32Converter, which is how
	/// designers reach ConvertTo and CreateInstance.
	/// </summary>
	[TypeConverter(typeof(Torrerix.Intraweb.TemplateFiles32Converter))]
	[TUnitName("Torrerix.Intraweb.TemplateProcessorHTML32Unit")]
	public class TemplateFiles32 : MarshalByRefObject, Elrevia.Vcl.IDesignPersistent
	{
		/// <summary>
		/// Lets the framework create TemplateFiles32 from a class reference, with or without an
		/// initial Default.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class FilesClassFactory : ClassReference
		{
			public FilesClassFactory()
			{
				FInstanceTypeHandle = typeof(TemplateFiles32).TypeHandle;
			}
			
			public static FilesClassFactory Instance;
			static FilesClassFactory()
			{
				Instance = new FilesClassFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TemplateFiles32).TypeHandle);
			}
			
			public virtual Object CreateObject(string ADefault)
			{
				Object result = new TemplateFiles32(ADefault);
				return result;
			}
			
			public virtual Object CreateObject()
			{
				Object result = new TemplateFiles32();
				return result;
			}
			
		}
		
		public TemplateFiles32(string ADefault)
		 {
			// Runs the persistent-helper setup before the field is set, in the same order as the
			// parameterless constructor.
			TPersistentHelper.Create(this);
			FDefault = ADefault;
		}
		
		/// <summary>
		/// The template file name. TemplateProcessorHTML32 appends it to the server's TemplateDir
		/// to build the full path.
		/// </summary>
		protected internal string FDefault;
		
		#region IDesignPersistent
		
		/// <summary>
		/// When the target is another TemplateFiles32, only Default is copied. Any other target
		/// goes to TPersistentHelper.AssignTo.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject ADest)
		 {
			var temp17 = ADest as TemplateFiles32;
			if (temp17 != null)
			{
				TemplateFiles32 LDest = temp17 as TemplateFiles32;
				LDest.Default = Default;
			}
			else 
				TPersistentHelper.AssignTo(this, ADest);
		}
		/// <summary>
		/// The interface members forward to the virtual methods, so overrides in subclasses still
		/// take effect when the object is called through IDesignPersistent.
		/// </summary>
		void IDesignPersistent.AssignTo(MarshalByRefObject ADest)
		{
			this.AssignTo(ADest);
		}
		[BrowsableAttribute(true)]
		public string Default
		{
			get
			{
				string Result = FDefault;
				return Result;
			}
			set
			{
				FDefault = value;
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
			MarshalByRefObject Result;
			Result = TPersistentHelper.GetOwner(this);
			return Result;
		}
		MarshalByRefObject IDesignPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		#endregion  //IDesignPersistent
		/// <summary>
		/// Leaves FDefault null. TemplateProcessorHTML32 creates its Templates this way, so its
		/// TemplatePathname starts by deriving a name.
		/// </summary>
		public TemplateFiles32()
		{
			TPersistentHelper.Create(this);
		}
		
		/// <summary>
		/// TemplateProcessorHTML32.SetTemplates copies through this method, so the processor keeps
		/// its own TemplateFiles32 instance.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		 {
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		 {
			string result;
			result = TPersistentHelper.GetNamePath(this);
			return result;
		}
		
		
		public virtual IDesignerNotify GetRootDesigner()
		 {
			IDesignerNotify result;
			result = TPersistentHelper.GetRootDesigner(this);
			return result;
		}
		
		public void Free()
		 {
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		 {
			ClassReference result;
			result = TObjectHelper.ClassType(this);
			return result;
		}
		
		#region Статические методы доступа к свойствам Delphi класса
		
		
		/// <summary>
		/// Class-level queries take the factory as Self and forward to TObjectHelper, so they need
		/// no instance.
		/// </summary>
		[TMethod(0x00000004)]
		public static string ClassName(FilesClassFactory Self)
		{
			string result;
			result = TObjectHelper.ClassName(Self);
			return result;
		}
		
		[TMethod(0x00000004)]
		public static bool ClassNameIs(FilesClassFactory Self, [In] string Name)
		{
			bool result;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[TMethod(0x00000004)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(FilesClassFactory Self)
		{
			ClassReference result;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethod(0x00000004)]
		public static Type ClassInfo(FilesClassFactory Self)
		{
			Type result;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethod(0x00000004)]
		public static bool InheritsFrom(FilesClassFactory Self, ClassReference AClass)
		{
			bool result;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		
		[TMethod(0x00000004)]
		public static MemberInfo MethodAddress(FilesClassFactory Self, [In] string AName)
		{
			MemberInfo result;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethod(0x00000004)]
		public static string MethodName(FilesClassFactory Self, MemberInfo ACode)
		{
			string result;
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		
		#endregion  // Статические методы доступа к свойствам Delphi класса
		
		/// <summary>
		/// Instance-level reflection and message dispatch are forwarded to TObjectHelper with this
		/// object.
		/// </summary>
		public System.Object FieldAddress([In] string AName)
		{
			System.Object result;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		public void Dispatch(ref System.Object Message)
		 {
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the unit class constructor of TemplateProcessorHTML32Unit to run before this type
		/// is first used.
		/// </summary>
		static TemplateFiles32()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.TemplateProcessorHTML32Unit).TypeHandle);
		}
	}
}
