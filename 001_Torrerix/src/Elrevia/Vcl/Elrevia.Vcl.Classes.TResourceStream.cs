/*
 * Exposes a module resource as a read-only in-memory stream. Each public constructor looks the
 * resource up with FindResource and hands the handle to InitFromResource, which loads it, sizes
 * the buffer through SetSize and copies the bytes into FMemory. A missing or unloadable resource
 * raises EResNotFound, and Write always throws. The nested factory builds instances through the
 * same constructors.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Classes")]
  public class TResourceStream : TCustomMemoryStream
  {
    #region Fields
    internal Int32 resourceHandle;
    
    internal Int32 loadedHandle;
    
    #endregion
    /// <summary>
    /// Both checks run before the try block, so a failed lookup or load throws without reaching
    /// FreeResource.
    /// </summary>
    internal void InitFromResource(
      Int32 instance, 
      Int32 resourceInfo, 
      [In] String resourceName
    )
    {
      String name = resourceName;
      // The name is held here only so that RaiseResourceNotFound can put it in the error message.
      NameHolder holder;
      holder.Name = name;
      this.resourceHandle = resourceInfo;
      if (this.resourceHandle == ((Int32) (0))) RaiseResourceNotFound(ref holder);
      this.loadedHandle = Elrevia.Vcl.Units.Win32Native.LoadResource(instance, this.resourceHandle);
      if (this.loadedHandle == ((Int32) (0))) RaiseResourceNotFound(ref holder);
      try
      {
        // The unsigned resource size is widened through UInt64, so it reaches SetSize as a
        // non-negative Int64.
        this.SetSize(((Int64) ((UInt64) (Elrevia.Vcl.Units.Win32Native.SizeofResource(instance, this.resourceHandle)))));
        {
          IntPtr source = Elrevia.Vcl.Units.Win32Native.LockResource(this.loadedHandle);
          // SetSize has just stored the size in bht, so exactly that many bytes are copied into
          // the buffer it allocated.
          System.Runtime.InteropServices.Marshal.Copy(source, FMemory, ((Int32) (0)), ((Int32) (this.bht)));
        }
      }
      finally
      {
        // The finally block releases the loaded handle even when SetSize or the copy throws.
        Elrevia.Vcl.Units.Win32Native.FreeResource(this.loadedHandle);
      }
    }
    public TResourceStream(
      Int32 Instance, 
      [In] String ResName, 
      Int32 ResType
    )
    {
      this.InitFromResource(Instance, Elrevia.Vcl.Units.Win32Native.FindResource(Instance, ResName, ResType), ResName);
    }
    public TResourceStream(
      Int32 Instance, 
      [In] String ResName, 
      [In] String ResType
    )
    {
      this.InitFromResource(Instance, Elrevia.Vcl.Units.Win32Native.FindResource(Instance, ResName, ResType), ResName);
    }
    [TIdentifier("CreateFromID")]
    public TResourceStream(
      Int32 Instance, 
      Int32 ResID, 
      Int32 ResType, 
      [In][DefaultParameterValue((ReservedFlagA) (0))] 
      ReservedFlagA reserved
    )
    {
      // The ID is turned into decimal text only for the error message; for example, ResID 101
      // gives "101". The lookup itself still uses the integer.
      Int32 id = ResID;
      String name = System.Convert.ToString(id);
      this.InitFromResource(Instance, Elrevia.Vcl.Units.Win32Native.FindResource(Instance, ResID, ResType), name);
    }
    [TIdentifier("CreateFromID")]
    public TResourceStream(
      Int32 Instance, 
      Int32 ResID, 
      String ResType, 
      [In][DefaultParameterValue((ReservedFlagB) (0))] 
      ReservedFlagB reserved
    )
    {
      Int32 id = ResID;
      String name = System.Convert.ToString(id);
      this.InitFromResource(Instance, Elrevia.Vcl.Units.Win32Native.FindResource(Instance, ResID, ResType), name);
    }
    /// <summary>
    /// Replaces the buffer with a new array of the requested length and keeps the leading bytes
    /// that still fit. For example, resizing a 10-byte buffer to 4 copies 4 bytes, and a value of 8
    /// in oldPosition then triggers a seek to the end.
    /// </summary>
    protected internal override void SetSize(Int64 NewSize)
    {
      Int32 oldPosition = ((Int32) (this.b7c71b60627b80a4));
      Byte[] oldMemory;
      Byte[] newMemory;
      Int32 newLength;
      Int32 copyLength;
      this.bht = NewSize;
      oldMemory = this.FMemory;
      newLength = ((Int32) (this.bht));
      // A negative length yields an empty array instead of throwing.
      newMemory = new Byte[newLength < 0 ? 0 : newLength];
      if (newLength > 0 && oldMemory != null)
      {
        copyLength = oldMemory.Length;
        if (copyLength > newLength) copyLength = newLength;
        if (copyLength > 0) System.Array.Copy(oldMemory, newMemory, copyLength);
      }
      this.FMemory = newMemory;
      // Moves the position to the new end when the value saved in oldPosition lies beyond it.
      if (oldPosition > this.bht) this.Seek(((Int64) (0)), TSeekOrigin.soEnd);
    }
    public override int Write(
      [In] byte[] Buffer, 
      int Offset, 
      int Count
    )
    {
      // Any write attempt throws, which keeps the stream read-only.
      throw new EStreamError(Elrevia.Delphi.Units.System.dxj(typeof(RTLConsts), "SCantWriteResourceStreamError"));
    }
    #region Initialization / clean-up
    static TResourceStream()
    {
      // Makes sure the Classes unit's static initialization has run before this type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    }
    /// <summary>
    /// Leaves the stream with no resource loaded; CreateEmpty uses this constructor.
    /// </summary>
    public TResourceStream()
    {
    }
    #region Support code
    private static void RaiseResourceNotFound(
      [In] 
      ref NameHolder holder
    )
    {
      // The resource name is passed as the single format argument of the message.
      throw EResNotFound.CreateFmt
      (
        EResNotFound.ResNotFoundClass.Instance, 
        Elrevia.Delphi.Units.System.dxj(typeof(RTLConsts), "SResNotFound"), 
        new Object[]
        {
          holder.Name
        }
      );
    }
    #endregion
    #endregion
    #region RTTI and class table
    [CLSCompliantAttribute(false)]
    [ComVisibleAttribute(false)]
    public class ResourceStreamFactory : TCustomMemoryStream.hh
    {
      public static TResourceStream.ResourceStreamFactory Default;
      public ResourceStreamFactory()
        : base()
      {
        // Records the type this factory produces and the parent factory, so it can serve as this
        // type's class entry.
        this.FInstanceTypeHandle = typeof(TResourceStream).TypeHandle;
        this.FClassParent = TCustomMemoryStream.hh.cqw;
      }
      static ResourceStreamFactory()
      {
        // Default is assigned first, and then TResourceStream's own static initialization is
        // forced to run.
        Default = new TResourceStream.ResourceStreamFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TResourceStream).TypeHandle);
      }
      public override object CreateEmpty()
      {
        TResourceStream result = new TResourceStream();
        return result;
      }
      /// <summary>
      /// Each Create method forwards its arguments unchanged to the matching TResourceStream
      /// constructor and returns the new stream as an object.
      /// </summary>
      public virtual object CreateFromName(
        Int32 Instance, 
        [In] String ResName, 
        Int32 ResType
      )
      {
        TResourceStream result = new TResourceStream(Instance, ResName, ResType);
        return result;
      }
      public virtual object CreateFromName(
        Int32 Instance, 
        [In] String ResName, 
        [In] String ResType
      )
      {
        TResourceStream result = new TResourceStream(Instance, ResName, ResType);
        return result;
      }
      public virtual object CreateFromId(
        Int32 Instance, 
        Int32 ResID, 
        Int32 ResType, 
        [In][DefaultParameterValue((ReservedFlagA) (0))] 
        ReservedFlagA reserved
      )
      {
        TResourceStream result = new TResourceStream(Instance, ResID, ResType, reserved);
        return result;
      }
      public virtual object CreateFromId(
        Int32 Instance, 
        Int32 ResID, 
        String ResType, 
        [In][DefaultParameterValue((ReservedFlagB) (0))] 
        ReservedFlagB reserved
      )
      {
        TResourceStream result = new TResourceStream(Instance, ResID, ResType, reserved);
        return result;
      }
    }
    #endregion
  }
}
