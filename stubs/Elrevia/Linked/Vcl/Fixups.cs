// Stand-in for the Delphi for .NET VCL Classes unit's reader fixups: FixupReference (a property of a
// component being read that names another component, resolved once every component is loaded),
// DeferredEvent (the same for an interface property), MethodValues (the nil method) and the Classes-unit
// routines 001's TReader calls (FindNestedComponent, GlobalFixupReferences, RemoveFixupReferences,
// FindClass, FindIdentToInt, fvf). Compiled into 001 (they name 001's TComponentHelper/TMethod/TIdentToInt).
using System;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public class FixupReference
    {
        internal MarshalByRefObject FInstance;
        internal Component FInstanceRoot;
        internal MemberInfo FPropInfo;
        internal string FRootName;
        internal string FName;

        public FixupReference(MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, string RootName, string Name)
        {
            FInstance = Instance;
            FInstanceRoot = InstanceRoot;
            FPropInfo = PropInfo;
            FRootName = RootName;
            FName = Name;
        }

        // "Root.Name": a reference into another root, to be resolved by GlobalFixupReferences.
        public bool MakeGlobalReference()
        {
            int lDot = FName.IndexOf('.');
            if (lDot < 0)
                return false;
            FRootName = FName.Substring(0, lDot);
            FName = FName.Substring(lDot + 1);
            return true;
        }

        public virtual void ResolveReference(object Reference)
        {
            if (Reference != null)
                Elrevia.Vcl.Units.TypInfo.SetObjectProp(FInstance, FPropInfo, Reference, false);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    public class DeferredEvent : FixupReference
    {
        public DeferredEvent(MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, string RootName, string Name)
            : base(Instance, InstanceRoot, PropInfo, RootName, Name) { }

        public override void ResolveReference(object Reference)
        {
            if (Reference != null)
                Elrevia.Vcl.Units.TypInfo.SetInterfaceProp(FInstance, FPropInfo, Reference);
        }
    }

    public static class MethodValues
    {
        // the nil method (no code, no object)
        public static readonly TMethod e66f34154ed2a240 = default(TMethod);
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed partial class Classes
    {
        // Root.A.B...: the component reached from Root by the owned-component names of the path.
        public static Component FindNestedComponent(Component Root, string NamePath)
        {
            Component Result = Root;
            if (Result == null || string.IsNullOrEmpty(NamePath))
                return null;
            foreach (string lName in NamePath.Split('.'))
            {
                Result = TComponentHelper.FindComponent(Result, lName);
                if (Result == null)
                    break;
            }
            return Result;
        }

        // A fixup being resolved now replaces any global fixup still pending for the same property.
        public static void fvf(FixupReference Fixup)
        {
            if (Fixup == null)
                return;
            for (int i = fuq.Count - 1; i >= 0; i--)
            {
                FixupReference lFixup = fuq[i] as FixupReference;
                if (lFixup != null && lFixup != Fixup && lFixup.FInstance == Fixup.FInstance && lFixup.FPropInfo == Fixup.FPropInfo)
                {
                    fuq.Delete(i);
                    lFixup.Free();
                }
            }
        }

        // Resolves the global fixups whose root can now be found.
        public static void GlobalFixupReferences()
        {
            if (FindGlobalComponentProc == null)
                return;
            GlobalNameSpace.AcquireWriterLock(-1);
            try
            {
                for (int i = fuq.Count - 1; i >= 0; i--)
                {
                    FixupReference lFixup = fuq[i] as FixupReference;
                    if (lFixup == null)
                        continue;
                    Component lRoot = FindGlobalComponentProc(lFixup.FRootName);
                    if (lRoot == null)
                        continue;
                    object lInstance = FindNestedComponent(lRoot, lFixup.FName);
                    if (lInstance == null)
                        continue;
                    lFixup.ResolveReference(lInstance);
                    fuq.Delete(i);
                    lFixup.Free();
                }
            }
            finally
            {
                GlobalNameSpace.ReleaseWriterLock();
            }
        }

        // Drops the global fixups of Root (any root when nil) that refer to RootName (any when '').
        public static void RemoveFixupReferences(Component Root, string RootName)
        {
            for (int i = fuq.Count - 1; i >= 0; i--)
            {
                FixupReference lFixup = fuq[i] as FixupReference;
                if (lFixup == null)
                    continue;
                if ((Root == null || lFixup.FInstanceRoot == Root)
                    && (string.IsNullOrEmpty(RootName) || string.Compare(lFixup.FRootName, RootName, StringComparison.OrdinalIgnoreCase) == 0))
                {
                    fuq.Delete(i);
                    lFixup.Free();
                }
            }
        }

        // The component class of the given name among the loaded assemblies; a read error when none.
        public static ClassReference FindClass(string ClassName)
        {
            foreach (Assembly lAssembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] lTypes;
                try { lTypes = lAssembly.GetTypes(); }
                catch (ReflectionTypeLoadException E) { lTypes = E.Types; }
                foreach (Type lType in lTypes)
                    if (lType != null && typeof(Component).IsAssignableFrom(lType)
                        && string.Compare(lType.Name, ClassName, StringComparison.OrdinalIgnoreCase) == 0)
                        return Elrevia.Delphi.Units.System.GetClassDelegator(lType.TypeHandle);
            }
            fux(ClassName);
            return null;
        }

        // No integer constants are registered for any type in this runtime.
        public static TIdentToInt FindIdentToInt(Type AIntegerType)
        {
            return null;
        }
    }
}
