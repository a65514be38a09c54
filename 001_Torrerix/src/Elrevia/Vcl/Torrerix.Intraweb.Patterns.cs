/*
 * Caches 8x8 two-colour checkerboard bitmaps keyed by a background and foreground colour pair, so
 * each pair's bitmap is built once and then reused. AllocPattern holds the cache's monitor while
 * it walks a singly linked list of PatternEntry nodes for a matching pair. On a miss it calls
 * CreatePatternBitmap and pushes the new node onto the head of the list. No code here removes
 * entries, so a returned entry and its bitmap stay in the list and are shared by every caller
 * asking for the same colours.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace Elrevia.Vcl
{
    internal class PatternEntry
    {
        #region Nested type: PatternEntryClass

        [ComVisible(false)]
        [CLSCompliant(false)]
        protected internal class PatternEntryClass : ClassReference
        {
            public static PatternEntryClass Instance;

            public PatternEntryClass()
            {
                FInstanceTypeHandle = typeof(PatternEntry).TypeHandle;
            }

            static PatternEntryClass()
            {
                Instance = new PatternEntryClass();
                // Forces PatternEntry's static initialisation as soon as this class reference is
                // first used.
                RuntimeHelpers.RunClassConstructor(typeof(PatternEntry).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object instance = new PatternEntry();
                return instance;
            }
        }

        #endregion

        /// <summary>
        /// Links to the entry added before this one; null marks the end of the list.
        /// </summary>
        public PatternEntry Next;
        public TBitmap Bitmap;
        public uint BkColorRef;
        public uint FgColorRef;
    }

    internal class PatternBitmapCache
    {
        #region Nested type: PatternBitmapCacheClass

        [ComVisible(false)]
        [CLSCompliant(false)]
        protected internal class PatternBitmapCacheClass : ClassReference
        {
            public static PatternBitmapCacheClass Instance;

            public PatternBitmapCacheClass()
            {
                FInstanceTypeHandle = typeof(PatternBitmapCache).TypeHandle;
            }

            static PatternBitmapCacheClass()
            {
                Instance = new PatternBitmapCacheClass();
                RuntimeHelpers.RunClassConstructor(typeof(PatternBitmapCache).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object instance = new PatternBitmapCache();
                return instance;
            }
        }

        #endregion

        internal PatternEntry Entries;
        /// <summary>
        /// Builds the bitmap by filling it solid with c and then setting to f each pixel whose x
        /// and y have the same parity. For example (0,0), (1,1) and (2,0) become f, while (1,0) and
        /// (0,1) keep c.
        /// </summary>
        internal TBitmap CreatePatternBitmap(TColor c, TColor f)
        {
            TBitmap tbitmap = new TBitmap();
            try
            {
                tbitmap.Width = 8;
                tbitmap.Height = 8;
                TCanvas tcanvas = tbitmap.Canvas;
                tcanvas.Brush.Style = TBrushStyle.bsSolid;
                tcanvas.Brush.Color = c;
                tcanvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, tbitmap.Width, tbitmap.Height));
                for (int y = 0; y <= 8; y++)
                {
                    for (int x = 0; x <= 8; x++)
                    {
                        if (y % 2 == x % 2)
                        {
                            tcanvas[x, y] = f;
                        }
                    }
                }
                // Runs only after every pixel has been written, once the bitmap's content is
                // final.
                tbitmap.Dormant();
            }
            catch (Exception ex)
            {
                // Unwraps non-Exception throwables so LastException2 holds the thrown object
                // itself; the bitmap is then freed and the exception rethrown, so a failed build
                // hands no bitmap to the caller.
                object exception = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.LastException2 = exception;
                tbitmap.Free();
                throw;
            }
            return tbitmap;
        }
        /// <summary>
        /// Equal colour pairs always return the same entry, so callers share its Bitmap. The lock
        /// covers both the search and the insert, so two threads asking for a new pair cannot each
        /// add an entry for it.
        /// </summary>
        public PatternEntry AllocPattern(uint BkColor, uint FgColor)
        {
            Lock();
            PatternEntry entry;
            try
            {
                entry = this.Entries;
                // Stops at the first node whose two colours both match, or at null when none does.
                for (;
                     entry != null && (entry.BkColorRef != BkColor || entry.FgColorRef != FgColor);
                     entry = entry.Next)
                {
                }
                if (entry == null)
                {
                    entry = new PatternEntry();
                    // Prepends, so the pairs added most recently are found first on later lookups.
                    entry.Next = this.Entries;
                    entry.Bitmap = CreatePatternBitmap((TColor)BkColor, (TColor)FgColor);
                    entry.BkColorRef = BkColor;
                    entry.FgColorRef = FgColor;
                    this.Entries = entry;
                }
            }
            finally
            {
                Unlock();
            }
            return entry;
        }
        /// <summary>
        /// Lock and Unlock take the monitor on this cache object itself and must be called in
        /// pairs.
        /// </summary>
        public void Lock()
        {
            Monitor.Enter(this);
        }
        public void Unlock()
        {
            Monitor.Exit(this);
        }
    }
}
