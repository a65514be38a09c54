/*
 * Makes a confirmations property expandable in a property grid: GetPropertiesSupported reports
 * true, and GetProperties supplies the sub-property rows. The rows are always taken from the
 * declared DBNavConfirmations type, never from the value being edited. The nested metaclass serves
 * as a class reference that creates converter instances. The static constructors chain so that the
 * unit's class constructor has run before the converter is first used.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
  [TUnitName("Torrerix.Intraweb.DBNavConfirmationConverterUnit")]
  public class DBNavConfirmationConverter : TypeConverter
  {
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      bool Result;
      Result = true;
      return Result;
    }

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, params Attribute[] attributes)
    {
      PropertyDescriptorCollection Result;
      // The value argument is ignored, so the same rows appear whether value is null or an
      // instance of a derived type; properties declared only in a subclass are not listed.
      Result = TypeDescriptor.GetProperties(typeof(DBNavConfirmations), attributes);
      return Result;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class DBNavConfirmationConverterMetaclass : ClassReference
    {
      public DBNavConfirmationConverterMetaclass()
      {
        this.FInstanceTypeHandle = typeof(DBNavConfirmationConverter).TypeHandle;
      }

      /// <summary>
      /// One shared class reference, created when the metaclass is initialised.
      /// </summary>
      public static DBNavConfirmationConverterMetaclass ConverterClassRef = new DBNavConfirmationConverterMetaclass();

      static DBNavConfirmationConverterMetaclass()
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBNavConfirmationConverter).TypeHandle);
      }

      public virtual object CreateInstance()
      {
        return new DBNavConfirmationConverter();
      }
    }

    static DBNavConfirmationConverter()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DBNavConfirmationConverterUnit).TypeHandle);
    }
  }
}
