/*
 * Stores a base, light and dark color for grid borders and exposes them as properties that can be
 * edited in the designer. The colors are plain fields behind properties that only read and assign.
 * Persistence, assignment and owner queries are forwarded to TPersistentHelper, and object-style
 * members such as Free and ClassName to TObjectHelper. A nested metaclass records the type at
 * runtime and can create instances through either constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show Color, Light and Dark as sub-properties
    /// under the owning property.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [TUnitName("Torrerix.Intraweb.GridCommon")]
    public class GridBorderColors : MarshalByRefObject, IDesignPersistent
    {   
        /// <summary>
        /// Held as plain fields, and no setter checks or converts the value it is given.
        /// </summary>
        internal Color BaseColor;
        internal Color LightColor;
        internal Color DarkColor;
        
        /// <summary>
        /// Registers with TPersistentHelper first, then sets all three colors to the same fixed
        /// TColor constant through the properties.
        /// </summary>
        public GridBorderColors()
        {
            TPersistentHelper.Create(this);
            Color = ColorUnit.fromTColor((TColor)0x1FFFFFFF);
            Light = ColorUnit.fromTColor((TColor)0x1FFFFFFF);
            Dark = ColorUnit.fromTColor((TColor)0x1FFFFFFF);
        }
        
        /// <summary>
        /// Stores the three colors as given; the result matches using the parameterless constructor
        /// and then setting each property, because the setters only assign.
        /// </summary>
        public GridBorderColors(Color AColor, Color ALight, Color ADark)
        {
            TPersistentHelper.Create(this);
            BaseColor = AColor;
            LightColor = ALight;
            DarkColor = ADark;
        }

        [BrowsableAttribute(true)]
        public Color Color
        {
            get
            {
                
                return BaseColor;
                
            }
            
            set
            {
                
                BaseColor = value;
                
            }
        }

        [BrowsableAttribute(true)]
        public Color Light
        {
            get
            {
                
                return LightColor;
                
            }
            
            set
            {
                
                LightColor = value;
                
            }
        }

        [BrowsableAttribute(true)]
        public Color Dark
        {
            get
            {
                
                return DarkColor;
                
            }
            
            set
            {
                
                DarkColor = value;
                
            }
        }
        
        /// <summary>
        /// As in the cell class, the explicit interface members forward to these virtual methods so
        /// subclass overrides also apply through IDesignPersistent.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        
        void IDesignPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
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

        /// <summary>
        /// Has no typed copy of its own: every source, another GridBorderColors included, goes to
        /// TPersistentHelper.Assign.
        /// </summary>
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

        /// <summary>
        /// Release goes through TObjectHelper; this class has no Dispose method or disposed flag of
        /// its own.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The class functions take the metaclass record as Self and forward it to TObjectHelper.
        /// </summary>
        [TMethod(MethodKind.mkClassFunction)]
        public static string ClassName(GridBorderColorsMetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static bool ClassNameIs(GridBorderColorsMetaClass Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(MethodKind.mkClassFunction)][return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(GridBorderColorsMetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static Type ClassInfo(GridBorderColorsMetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static bool InheritsFrom(GridBorderColorsMetaClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(GridBorderColorsMetaClass Self, 
         [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static string MethodName(GridBorderColorsMetaClass Self, System.Reflection.MemberInfo 
            ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces the GridCommon class constructor, the unit named in TUnitName, to run before this
        /// type is first used.
        /// </summary>
        static GridBorderColors()
        {
            RuntimeHelpers.RunClassConstructor(typeof(GridCommon).TypeHandle);
        }
        
        /// <summary>
        /// Runtime class record for GridBorderColors; unlike the grid records it sets no
        /// FClassParent.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class GridBorderColorsMetaClass : ClassReference
        {
            
            public static GridBorderColorsMetaClass Instance;
            
            public GridBorderColorsMetaClass()
            {
                FInstanceTypeHandle = typeof(GridBorderColors).TypeHandle;
            }
            
            static GridBorderColorsMetaClass()
            {
                // Instance is created before the GridBorderColors static constructor is triggered.
                Instance = new GridBorderColorsMetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(GridBorderColors).TypeHandle);
            }
            
            public virtual object NewInstance()
            {
                object result = default(object);
                result = new GridBorderColors();
                return result;
            }
            
            /// <summary>
            /// Counterpart of the three-color constructor, so the record can create instances with
            /// either the fixed default colors or given ones.
            /// </summary>
            public virtual object NewInstance(Color AColor, 
                Color ALight, Color ADark)
            {
                object result = default(object);
                result = new GridBorderColors(AColor, ALight, ADark);
                return result;
            }
        }
    }
}
