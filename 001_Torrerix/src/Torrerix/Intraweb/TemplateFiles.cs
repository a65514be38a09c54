/*
 * Holds five strings under the names Default, IE, Netscape6, Netscape7 and Opera, set all at once
 * through the five-argument constructor or one at a time through the browsable properties. It
 * takes part in the Elrevia.Vcl persistence model by implementing IDesignPersistent through
 * explicit members that forward to protected virtual methods. AssignTo copies the five values
 * itself, while DefineProperties and GetOwner go straight to TPersistentHelper.
 * TemplateFilesConverter is attached as the type converter, so a designer can expand the object
 * and serialize it as a constructor call. The nested TemplateFilesClass is the class reference
 * passed as Self to the static class-level methods, and the static constructors make sure
 * TemplateProcessorHTMLUnit is initialized before the type is used.
 */
namespace Torrerix.Intraweb
{
    using System.IO;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Design;
    using System.Reflection;
    using Elrevia.Vcl;
	using Torrerix.Intraweb.Units;
	[TypeConverter(typeof(TemplateFilesConverter))]
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.TemplateProcessorHTMLUnit")]
	public class TemplateFiles : System.MarshalByRefObject, Elrevia.Vcl.IDesignPersistent
	{
        /// <summary>
        /// The backing fields are internal, so code in the same assembly can bypass the setters;
        /// nothing validates them, and null is stored as given.
        /// </summary>
        internal string defaultValue;
        internal string ieValue;
        internal string netscape6Value;
        internal string netscape7Value;
        internal string operaValue;

		protected internal virtual void AssignTo(System.MarshalByRefObject ADest)
        {
            {
                // Only a TemplateFiles destination gets the direct five-value copy, and the
                // destination ends up referencing the same string instances; any other destination
                // is handed to TPersistentHelper.AssignTo with this instance as source.
                if (ADest is TemplateFiles lvDest)
                {
                    lvDest.Default = Default;
                    lvDest.IE = IE;
                    lvDest.Netscape6 = Netscape6;
                    lvDest.Netscape7 = Netscape7;
                    lvDest.Opera = Opera;
                }
                else
                {
                    TPersistentHelper.AssignTo(this, ADest);
                }
            }
        }

		/// <summary>
		/// The explicit implementation routes IDesignPersistent callers to the protected virtual
		/// method, so a subclass override is still reached through the interface.
		/// </summary>
		void Elrevia.Vcl.IDesignPersistent.AssignTo(System.MarshalByRefObject ADest)
		{
			this.AssignTo(ADest);
		}

        /// <summary>
        /// The arguments map by position to Default, IE, Netscape6, Netscape7 and Opera, the same
        /// order TemplateFilesConverter uses when it describes an instance.
        /// TPersistentHelper.Create runs before any value is stored.
        /// </summary>
        public TemplateFiles(string ADefault, string AIE, string ANetscape6, string ANetscape7, string AOpera)
        {
            {
                TPersistentHelper.Create(this);
                defaultValue = ADefault;
                ieValue = AIE;
                netscape6Value = ANetscape6;
                netscape7Value = ANetscape7;
                operaValue = AOpera;
            }
        }

        /// <summary>
        /// Each of the five properties is a plain read/write wrapper over its field with no checks
        /// or change notification, and Browsable(true) keeps it visible in a property grid.
        /// </summary>
        [Browsable(true)]
        public string Default
        {
            get
            {
                string Result = defaultValue;
                return Result;
            }

            set
            {
                defaultValue = value;
            }
        }

        [Browsable(true)]
        public string IE
        {
            get
            {
                string Result = ieValue;
                return Result;
            }

            set
            {
                ieValue = value;
            }
        }

        [Browsable(true)]
        public string Netscape6
        {
            get
            {
                string Result = netscape6Value;
                return Result;
            }

            set
            {
                netscape6Value = value;
            }
        }

        [Browsable(true)]
        public string Netscape7
        {
            get
            {
                string Result = netscape7Value;
                return Result;
            }

            set
            {
                netscape7Value = value;
            }
        }

        [Browsable(true)]
        public string Opera
        {
            get
            {
                string Result = operaValue;
                return Result;
            }

            set
            {
                operaValue = value;
            }
        }

		protected internal virtual void DefineProperties(TFiler Filer)
        {
            {
                // No properties of its own are added to the filer; the whole call is delegated to
                // the helper.
                TPersistentHelper.DefineProperties(this, Filer);
            }
        }

		void Elrevia.Vcl.IDesignPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual global::System.MarshalByRefObject GetOwner()
		{
            return TPersistentHelper.GetOwner(this);
		}

		global::System.MarshalByRefObject Elrevia.Vcl.IDesignPersistent.GetOwner()
		{
			return this.GetOwner();
		}

        /// <summary>
        /// The parameterless constructor leaves all five values null until they are set.
        /// </summary>
        public TemplateFiles()
        {
            TPersistentHelper.Create(this);
        }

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

		/// <summary>
		/// The class reference's type handle points at TemplateFiles, and its static constructor
		/// creates the shared Instance once.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[global::System.CLSCompliantAttribute(false)]
		public class TemplateFilesClass : Elrevia.Delphi.ClassReference
		{
			public static TemplateFilesClass Instance;

			public TemplateFilesClass()
			{
				FInstanceTypeHandle = typeof(TemplateFiles).TypeHandle;
			}

			static TemplateFilesClass()
			{
				Instance = new TemplateFilesClass();
                // Running TemplateFiles' class constructor here chains into
                // TemplateProcessorHTMLUnit's initialization as soon as the class reference is
                // first touched.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TemplateFiles).TypeHandle);
			}

			/// <summary>
			/// Both factory methods return object, so callers must cast to TemplateFiles;
			/// CreateWithValues takes the same argument order as the five-argument constructor.
			/// </summary>
			public virtual object CreateWithValues(string ADefault, string AIE, string ANetscape6, string ANetscape7, string AOpera)
			{
				object Result = default(object);
				Result = new TemplateFiles(ADefault, AIE, ANetscape6, ANetscape7, AOpera);
				return Result;
			}

			public virtual object Create()
			{
				object Result = default(object);
				Result = new TemplateFiles();
				return Result;
			}
		}

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level methods take the class reference as an explicit Self argument and forward it
        /// unchanged to TObjectHelper.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TemplateFilesClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TemplateFilesClass Self, [System.Runtime.InteropServices.InAttribute()] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TemplateFilesClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static Type ClassInfo(TemplateFilesClass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TemplateFilesClass Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TemplateFilesClass Self, [System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TemplateFilesClass Self, MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TemplateFiles()
        {
            // Forces TemplateProcessorHTMLUnit's class constructor to run before TemplateFiles is
            // first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.TemplateProcessorHTMLUnit).TypeHandle);
        }
	}
}
