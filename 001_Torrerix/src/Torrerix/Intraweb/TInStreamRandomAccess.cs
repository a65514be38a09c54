/*
 * Abstract base for input streams whose position can be read and set. Subclasses supply
 * GetPosition, GetSize, SetPosition and Skip. The Position and Size properties call straight
 * through to them, and BOF and EOF are derived from those two properties. The nested factory links
 * this type to the shared stream class reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.ComponentModel;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.InStreamRandomAccess")]
    public abstract class TInStreamRandomAccess : TInStream
    {
        protected internal abstract int GetPosition();
        protected internal abstract int GetSize();
        protected internal abstract void SetPosition([In] int AValue);
        public abstract void Skip(int ASize);
        public virtual bool BOF()
        {
            // True only at position 0, whatever the size, so an empty stream is both BOF and EOF.
            bool Result = Position == 0;

            return Result;
        }
        public virtual bool EOF()
        {
            // True once the position reaches the size: with Size 10, position 9 still has one byte
            // to read; an empty stream is always EOF.
            bool Result = Position >= Size;

            return Result;
        }
        [Browsable(false)]
        public int Position
        {
            get
            {
                int Result = GetPosition();

                return Result;
            }
            set
            {
                // The value is passed on unchecked; any range handling belongs to the subclass's
                // SetPosition.
                SetPosition(value);
            }
        }
        [Browsable(false)]
        public int Size
        {
            get
            {
                // Size is read-only here, since only the subclass knows how large its data is.
                int Result = GetSize();

                return Result;
            }
        }
        static TInStreamRandomAccess()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InStreamRandomAccess).TypeHandle);
        }
        public TInStreamRandomAccess()
        {
        }
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class RandomAccessStreamFactory : TInStream.StreamClassRef
        {
            public static TInStreamRandomAccess.RandomAccessStreamFactory Instance;
            public RandomAccessStreamFactory()
            {
                FInstanceTypeHandle = typeof(TInStreamRandomAccess).TypeHandle;
                FClassParent = TInStream.StreamClassRef.SharedClassRef;
            }
            static RandomAccessStreamFactory()
            {
                Instance = new RandomAccessStreamFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TInStreamRandomAccess).TypeHandle);
            }
            public override object CreateInstance()
            {
                object Result = Activator.CreateInstance(typeof(TInStreamRandomAccess));

                return Result;
            }
        }
    }
}
