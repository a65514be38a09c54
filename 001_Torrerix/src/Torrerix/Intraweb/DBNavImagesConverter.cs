/*
 * Makes an images property expandable in a property grid. Unlike the confirmations converter, it
 * reads the sub-properties from the value being edited, so the rows follow that value's runtime
 * type. The nested metaclass acts as a class reference that creates converter instances. The
 * static constructors chain so that the unit's class constructor runs before the converter is
 * used.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
  [TUnitName("Torrerix.Intraweb.DBNavImagesConverterUnit")]
  public class DBNavImagesConverter : TypeConverter
  {
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      // Always true, so the grid asks GetProperties for the rows.
      bool Result;
      Result = true;
      return Result;
    }

    /// <summary>
    /// The property rows come from the images value itself, and the
    /// attribute filter is passed through unchanged.
    /// </summary>
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, params Attribute[] attributes)
    {
      return TypeDescriptor.GetProperties(value, attributes);
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class DBNavImagesConverterMetaclass : ClassReference
    {
      public DBNavImagesConverterMetaclass()
      {
        this.FInstanceTypeHandle = typeof(DBNavImagesConverter).TypeHandle;
      }

      /// <summary>
      /// One shared class reference, created when the metaclass is initialised.
      /// </summary>
      public static DBNavImagesConverterMetaclass ImagesConverterClassRef = new DBNavImagesConverterMetaclass();

      static DBNavImagesConverterMetaclass()
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBNavImagesConverter).TypeHandle);
      }

      public virtual object CreateInstance()
      {
        return new DBNavImagesConverter();
      }
    }

    static DBNavImagesConverter()
    {
      // Runs the DBNavImagesConverterUnit class constructor before the first use of this converter
      // type.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DBNavImagesConverterUnit).TypeHandle);
    }
  }
}
