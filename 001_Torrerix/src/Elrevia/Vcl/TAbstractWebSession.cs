/*
 * Describes a web session as abstract hooks: named values, a timeout in minutes, a session
 * identifier, and operations that write the session into a response or end it. The public
 * TimeoutMinutes, Values and SessionID members only forward to these hooks, so storage, checks and
 * expiry belong to the subclass. The class-info helpers forward to TObjectHelper, and the static
 * constructor makes HTTPApp's class constructor run first.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.HTTPApp")]
    public abstract class TAbstractWebSession
    {
        /// <summary>
        /// Values are variants, and the result for a name that has no stored value is set by the
        /// implementation.
        /// </summary>
        [return: Variant]
        protected internal abstract object GetValue([System.Runtime.InteropServices.In] string AName);

        protected internal abstract void SetValue([System.Runtime.InteropServices.In] string AName, [System.Runtime.InteropServices.In, Variant] object AValue);

        protected internal abstract Int32 GetTimeoutMinutes();

        protected internal abstract void SetTimeoutMinutes(Int32 AValue);

        protected internal abstract String GetSessionID();

        /// <summary>
        /// UpdateResponse receives the response as an argument, so the session writes its own data
        /// into that response rather than keeping a reference to it.
        /// </summary>
        public abstract void UpdateResponse(TWebResponse AResponse);

        public abstract void Terminate();

        /// <summary>
        /// The timeout is an Int32 in minutes with no range check here, so zero or negative values
        /// go straight to SetTimeoutMinutes.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Int32 TimeoutMinutes
        {
            get
            {
                Int32 Result = GetTimeoutMinutes();
                return Result;
            }
            set
            {
                SetTimeoutMinutes(value);
            }
        }

        /// <summary>
        /// Indexer exposed as Values; the getter and setter pass AName unchanged, so case rules and
        /// null names are up to the subclass.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.CompilerServices.IndexerName("Values")]
        public object this[[System.Runtime.InteropServices.In] string AName]
        {
            [return: Variant]
            get
            {
                object Result = GetValue(AName);
                return Result;
            }
            [param: System.Runtime.InteropServices.In, Variant]
            set
            {
                SetValue(AName, value);
            }
        }

        /// <summary>
        /// Read-only because no setter hook exists, so the identifier can only come from the
        /// implementation.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public String SessionID
        {
            get
            {
                String Result = GetSessionID();
                return Result;
            }
        }

        /// <summary>
        /// Hides the inherited Free and hands this instance to TObjectHelper.Free.
        /// </summary>
        new public void Free()
        {
            TObjectHelper.Free(this);
        }

        public new ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The static helpers take the metaclass as Self and pass it unchanged to TObjectHelper.
        /// </summary>
        public static new string ClassName(AbstractWebSessionMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static new bool ClassNameIs(AbstractWebSessionMetaclass Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static new ClassReference ClassParent(AbstractWebSessionMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static new Type ClassInfo(AbstractWebSessionMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static new bool InheritsFrom(AbstractWebSessionMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static new System.Reflection.MemberInfo MethodAddress(AbstractWebSessionMetaclass Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static new string MethodName(AbstractWebSessionMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public new Object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public new void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        public TAbstractWebSession()
        {
        }

        #region Nested Types

        [global::System.Runtime.InteropServices.ComVisible(false)]
        [global::System.CLSCompliant(false)]
        public class AbstractWebSessionMetaclass : ClassReference
        {
            public static AbstractWebSessionMetaclass Instance;
            public AbstractWebSessionMetaclass()
            {
                // Binds the metaclass to TAbstractWebSession without a parent class reference.
                FInstanceTypeHandle = typeof(TAbstractWebSession).TypeHandle;
            }
			static AbstractWebSessionMetaclass()
            {
                // Instance is assigned before the session type's static constructor is forced.
                Instance = new AbstractWebSessionMetaclass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAbstractWebSession).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object Result = System.Activator.CreateInstance(typeof(TAbstractWebSession));
                
                return Result;
            }
        }
        #endregion Nested Types

        static TAbstractWebSession()
        {
            // Forces HTTPApp's class constructor to run before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
        }

    }
}
