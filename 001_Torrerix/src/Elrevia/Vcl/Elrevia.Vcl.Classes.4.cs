/*
 * Routes filer and component calls for a wrapped object to helper objects looked up at call time,
 * starts threads so the native thread id is known before startup returns, and orders reflected
 * members by name. Each class has a nested class-reference type whose static constructor builds a
 * singleton Instance and then forces the outer type's static constructor. That constructor in turn
 * runs a unit type's static constructor, so unit-level setup is done before any of these types is
 * used. Thread startup ties TWin32Thread to a ThreadStarter through a shared ManualResetEvent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ComponentModel;
using System.Threading;
using Elrevia.Delphi;
#pragma warning disable 1591
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TFilerAccess
	{
	  /// <summary>
	  /// The wrapped object. DefineProperties passes it as it is, while every other forwarding
	  /// method first casts it with "as Component", so those methods need a Component instance to
	  /// reach the component helper.
	  /// </summary>
	  internal MarshalByRefObject Persistent;
	  [CLSCompliant(false), ComVisible(false)]
	  public class FilerAccessClass:ClassReference
	  {
	    public static FilerAccessClass Instance;
	    
	    public FilerAccessClass()
	    {
	      FInstanceTypeHandle=typeof(TFilerAccess).TypeHandle;
	    }
	    static FilerAccessClass()
	    {
	      Instance=new FilerAccessClass();
	      // Instance is assigned before TFilerAccess's static constructor is forced to run, so
	      // code reached from that chain already finds the singleton set.
	      RuntimeHelpers.RunClassConstructor(typeof(TFilerAccess).TypeHandle);
	    }
	    public virtual object CreateInstance(MarshalByRefObject APersistent)
	    {
	      object Result=new TFilerAccess(APersistent);
	      return Result;
	    }
	  }
	  public TFilerAccess(MarshalByRefObject APersistent)
	  {
	    Persistent=APersistent;
	  }
	  /// <summary>
	  /// The helper is resolved again on every call and never cached. If the resolved helper does
	  /// not implement IDesignPersistent, the "as" cast gives null and the call throws
	  /// NullReferenceException.
	  /// </summary>
	  public void DefineProperties(TFiler AFiler)
	  {
	    (Elrevia.Delphi.Units.System.ResolveHelper(Persistent,typeof(TPersistentHelper)) as IDesignPersistent).DefineProperties(AFiler);
	  }
	  /// <summary>
	  /// GetChildren, GetChildOwner, GetChildParent, SetChildOrder, Updated and Updating all follow
	  /// one pattern: resolve the TComponentHelper for Persistent, then call the same-named
	  /// IComponentBase member on it.
	  /// </summary>
	  public void GetChildren(TGetChildProc Proc,System.ComponentModel.Component Root)
	  {
	    (Elrevia.Delphi.Units.System.ResolveHelper(Persistent as System.ComponentModel.Component,typeof(TComponentHelper)) as IComponentBase).GetChildren(Proc,Root);
	  }
	  public System.ComponentModel.Component GetChildOwner()
	  {
	    System.ComponentModel.Component Result=(Elrevia.Delphi.Units.System.ResolveHelper(Persistent as System.ComponentModel.Component,typeof(TComponentHelper)) as IComponentBase).GetChildOwner();
	    return Result;
	  }
	  public System.ComponentModel.Component GetChildParent()
	  {
	    System.ComponentModel.Component Result=(Elrevia.Delphi.Units.System.ResolveHelper(Persistent as System.ComponentModel.Component,typeof(TComponentHelper)) as IComponentBase).GetChildParent();
	    return Result;
	  }
	  public void SetAncestor(bool Value)
	  {
	    // Unlike the neighbouring methods, this calls a static TComponentHelper method directly
	    // instead of going through a resolved helper interface.
	    TComponentHelper.SetAncestor(Persistent as System.ComponentModel.Component,Value);
	  }
	  public void SetChildOrder(System.ComponentModel.Component Child,int Order)
	  {
	    (Elrevia.Delphi.Units.System.ResolveHelper(Persistent as System.ComponentModel.Component,typeof(TComponentHelper)) as IComponentBase).SetChildOrder(Child,Order);
	  }
	  public void Updated()
	  {
	    (Elrevia.Delphi.Units.System.ResolveHelper(Persistent as System.ComponentModel.Component,typeof(TComponentHelper)) as IComponentBase).Updated();
	  }
	  public void Updating()
	  {
	    (Elrevia.Delphi.Units.System.ResolveHelper(Persistent as System.ComponentModel.Component,typeof(TComponentHelper)) as IComponentBase).Updating();
	  }
	  public void Free()
	  {
	    TObjectHelper.Free(this);
	  }
	  
	  [return:TAliasType(typeof(ClassReference))]
	  public ClassReference ClassType()
	  {
	    return TObjectHelper.ClassType(this);
	  }
	  /// <summary>
	  /// These static methods take the class reference as Self instead of an instance, and hand it
	  /// straight to TObjectHelper. The MemberNameComparer methods further down follow the same
	  /// pattern.
	  /// </summary>
	  [TMethod(MethodKind.mkSSMethod)]
	  public static string ClassName(FilerAccessClass Self)
	  {
	    return TObjectHelper.ClassName(Self);
	  }
	  [TMethod(MethodKind.mkSSMethod)]
	  public static bool ClassNameIs(FilerAccessClass Self,[In] string Name)
	  {
	    return TObjectHelper.ClassNameIs(Self,Name);
	  }
	  [TMethod(MethodKind.mkSSMethod)]
	  [return:TAliasType(typeof(ClassReference))]
	  public static ClassReference ClassParent(FilerAccessClass Self)
	  {
	    return TObjectHelper.ClassParent(Self);
	  }
	  [TMethod(MethodKind.mkSSMethod)]
	  public static Type ClassInfo(FilerAccessClass Self)
	  {
	    return TObjectHelper.ClassInfo(Self);
	  }
	  [TMethod(MethodKind.mkSSMethod)]
	  public static bool InheritsFrom(FilerAccessClass Self,ClassReference AClass)
	  {
	    return TObjectHelper.InheritsFrom(Self,AClass);
	  }
	  [TMethod(MethodKind.mkSSMethod)]
	  public static MemberInfo MethodAddress(FilerAccessClass Self,[In] string AName)
	  {
	    return TObjectHelper.MethodAddress(Self,AName);
	  }
	  [TMethod(MethodKind.mkSSMethod)]
	  public static string MethodName(FilerAccessClass Self,MemberInfo ACode)
	  {
	    return TObjectHelper.MethodName(Self,ACode);
	  }
	  public object FieldAddress([In] string AName)
	  {
	    return TObjectHelper.FieldAddress(this,AName);
	  }
	  public void Dispatch(ref object Message)
	  {
	    TObjectHelper.Dispatch(this,ref Message);
	  }
	  
	  static TFilerAccess()
	  {
	    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
	  }
	}// TFilerAccess
	[TUnitName("Elrevia.Vcl.Classes")]
	public abstract class TWin32Thread:TThread
	{
	  internal int ThreadIdValue;
	  [CLSCompliant(false), ComVisible(false)]
	  public class Win32ThreadClass:TThread.ThreadFactory
	  {
	    public static Win32ThreadClass Instance220;
	    
	    public Win32ThreadClass()
	    {
	      FInstanceTypeHandle=typeof(TWin32Thread).TypeHandle;
	      // Linking FClassParent to TThread's factory lets class-parent queries walk from this
	      // class reference up to TThread's.
	      FClassParent=TThread.ThreadFactory.Instance;
	    }
	    static Win32ThreadClass()
	    {
	      Instance220=new Win32ThreadClass();
	      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWin32Thread).TypeHandle);
	    }
	    public override object CreateInstance(bool CreateSuspended)
	    {
	      // Uses reflection on the stored type handle, and Activator picks the constructor that
	      // takes one bool argument.
	      return Activator.CreateInstance(Type.GetTypeFromHandle(FInstanceTypeHandle),new object[]{CreateSuspended});
	    }
	  }
	  /// <summary>
	  /// The order of steps matters. Started is set before the OS thread starts. Then WaitOne
	  /// blocks until the starter's Initialize sets StartedSignal, so ThreadIdValue is already
	  /// written when Suspend runs or Initialize returns. The event is closed only after the wait.
	  /// </summary>
	  protected internal override void Initialize()
	  {
	    ThreadStarter Starter=new ThreadStarter(this);
	    OsThread=new System.Threading.Thread(Starter.ThreadProc);
	    Started=true;
	    OsThread.Start();
	    // Without this wait, ThreadID could still read 0 and Suspend could run against a thread
	    // that has not reached its start code.
	    Starter.StartedSignal.WaitOne();
	    if(SuspendOnStart)
	      Suspend();
	    Starter.StartedSignal.Close();
	  }
	  [Browsable(false)]
	  public int ThreadID
	  {
	    get
	    {
	      // Reads 0 until ThreadStarter.Initialize has stored the native id.
	      int Result=ThreadIdValue;
	      return Result;
	    }
	  }
	  
	  static TWin32Thread()
	  {
	    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
	  }
	  
	  public TWin32Thread(bool CreateSuspended):base(CreateSuspended)
	  {
	  }
	}// TWin32Thread
	internal class ThreadStarter:ThreadRunner
	{
		/// <summary>
		/// Created unsignaled. As a manual-reset event it stays signaled once Set, so a WaitOne
		/// that starts after Set still returns at once.
		/// </summary>
		internal System.Threading.ManualResetEvent StartedSignal;
		
		[CLSCompliant(false), ComVisible(false)]
		protected internal class ThreadStarterClass:ThreadRunner.ThreadRunnerFactory
		{
		  public static ThreadStarter.ThreadStarterClass Instance221;
		  
		  public ThreadStarterClass()
		  {
		    FInstanceTypeHandle=typeof(ThreadStarter).TypeHandle;
		    FClassParent=ThreadRunner.ThreadRunnerFactory.Instance;
		  }
		  
		  static ThreadStarterClass()
		  {
		    Instance221=new ThreadStarterClass();
		    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ThreadStarter).TypeHandle);
		  }
		  public override object CreateInstance(TThread AThread)
		  {
		    object Result=new ThreadStarter(AThread);
		    return Result;
		  }
		}// ThreadStarterClass
		
		public ThreadStarter(TThread AThread):base(AThread)
		{
			StartedSignal=new System.Threading.ManualResetEvent(false);
		}
		public override void Initialize()
		{
			// Only TWin32Thread instances get their id recorded; for any other TThread this method
			// just signals.
			if(FThread is TWin32Thread)
			{
				TWin32Thread Self1=(TWin32Thread)FThread;
				// Records the native id of whichever thread is executing this method, cast to int
				// to fit the field.
				Self1.ThreadIdValue=(int)Elrevia.Vcl.Units.Win32Native.GetCurrentThreadId();
			}
			// Set comes after the id write, so the thread blocked in TWin32Thread.Initialize sees
			// the id once it wakes.
			StartedSignal.Set();
		}
		static ThreadStarter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
	}// ThreadStarter
	/// <summary>
	/// Alias type for a class reference. GetOriginalType returns the same nested factory type that
	/// the TAlias attribute names.
	/// </summary>
	[TClassRef(typeof(TBasicActionLink))][TAlias(typeof(TBasicActionLink.BasicActionLinkFactory))]
	public class TBasicActionLinkClass:TAliasTypeBase
	{
		public TBasicActionLinkClass()
		{
		}
		public Type GetOriginalType()
		{
			Type Result=typeof(TBasicActionLink.BasicActionLinkFactory);
			return Result;
		}
	}
	/// <summary>
	/// Same alias pattern as above, mapping to TBasicAction's factory type.
	/// </summary>
	[TAlias(typeof(TBasicAction.BasicActionFactory))][TClassRef(typeof(TBasicAction))]
	public class TBasicActionClass:TAliasTypeBase
	{
		public TBasicActionClass()
		{
		}
		public Type GetOriginalType()
		{
			Type Result=typeof(TBasicAction.BasicActionFactory);
			return Result;
		}
	}
	internal class MemberNameComparer:System.Collections.IComparer
	{
		[ComVisible(false), CLSCompliant(false)]
		protected internal class MemberNameComparerClass:ClassReference
		{
		  public static MemberNameComparer.MemberNameComparerClass Instance;
		  
		  public MemberNameComparerClass()
		  {
		    FInstanceTypeHandle=typeof(MemberNameComparer).TypeHandle;
		  }
		  static MemberNameComparerClass()
		  {
		    Instance=new MemberNameComparerClass();
		    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemberNameComparer).TypeHandle);
		  }
		  public virtual object CreateInstance()
		  {
		    object Result=new MemberNameComparer();
		    return Result;
		  }
		}// MemberNameComparerClass
		
		public MemberNameComparer()
		{
		}
		/// <summary>
		/// Both arguments are cast to MemberInfo; an argument of any other type becomes null and
		/// reading Name throws. string.Compare with ignoreCase false gives a case-sensitive,
		/// culture-sensitive order. For example, comparing "Count" with "Add" returns a positive
		/// number, so "Add" sorts first.
		/// </summary>
		public int Compare(object A,object B)
		{
			string NameA=(A as MemberInfo).Name;
			string NameB=(B as MemberInfo).Name;
			int Result=string.Compare(NameA,NameB,false);
			return Result;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return:TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(MethodKind.mkSSMethod)]
		public static string ClassName(MemberNameComparerClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(MethodKind.mkSSMethod)]
		public static bool ClassNameIs(MemberNameComparerClass Self,[In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self,Name);
		}
		[TMethod(MethodKind.mkSSMethod)]
		[return:TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(MemberNameComparerClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(MethodKind.mkSSMethod)]
		public static Type ClassInfo(MemberNameComparerClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(MethodKind.mkSSMethod)]
		public static bool InheritsFrom(MemberNameComparerClass Self,ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self,AClass);
		}
		[TMethod(MethodKind.mkSSMethod)]
		public static MemberInfo MethodAddress(MemberNameComparerClass Self,[In] string AName)
		{
			return TObjectHelper.MethodAddress(Self,AName);
		}
		[TMethod(MethodKind.mkSSMethod)]
		public static string MethodName(MemberNameComparerClass Self,MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self,ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this,AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this,ref Message);
		}
		
		static MemberNameComparer()
		{
			// This class forces the TypInfo unit's static constructor, where the other classes in
			// this file force the Classes unit's.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
		}
	}// MemberNameComparer
}// Elrevia.Vcl
#pragma warning restore 1591
