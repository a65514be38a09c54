/*
 * Keeps a registry of graphic file formats and implements an icon graphic on top of a shareable
 * icon image. GraphicClassList stores FileFormatEntry records that pair a lowercased extension, a
 * description or description resource ID, and a graphic class. It answers lookups by extension or
 * class name starting from the newest entry, removes entries by class ancestry, and builds
 * combined description and filter strings. TIcon holds one TIconImage that it references and
 * releases, and it swaps in a whole new image on load, assign or handle change instead of editing
 * the current one. The image can hold a System.Drawing.Icon, an encoded memory stream, or both,
 * and EnsureIconLoaded and EncodeIconToStream each build one form from the other only when it is
 * needed.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    internal class GraphicClassList : TList, System.IDisposable
    {
        /// <summary>
        /// Forces the Graphics unit's static constructor to run before this list is first used.
        /// </summary>
        static GraphicClassList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        protected internal class GraphicClassListMetaclass : TList.ListErrorClass
        {
            public static GraphicClassList.GraphicClassListMetaclass Instance;
            public GraphicClassListMetaclass()
            {
                FInstanceTypeHandle = typeof(GraphicClassList).TypeHandle;
                FClassParent = TList.ListErrorClass.Ascending;
            }

            static GraphicClassListMetaclass()
            {
                // The shared Instance is created here, and the list's own static constructor is
                // then forced to run so its dependencies are initialised too.
                Instance = new GraphicClassList.GraphicClassListMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(GraphicClassList).TypeHandle);
            }

            public override object CreateInstance()
            {
                object instance;
                instance = new GraphicClassList();
                return instance;
            }
        }

        protected internal bool Disposed_;
        /// <summary>
        /// Frees each stored entry, but the list itself is not cleared. Disposed_ turns a second
        /// call into a no-op, so the entries are never freed twice.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                int count;
                count = Count;
                for (int index = 0; index < count; index++)
                {
                    Elrevia.Delphi.TObjectHelper.Free(this[index]);
                }

                Disposed_ = true;
            }

        }

        /// <summary>
        /// Registers a format. When eah(Ext, null) is nonzero the extension is stored lowercased,
        /// so "BMP" is kept as "bmp"; otherwise it is stored as an empty string. Duplicates are not
        /// rejected: a later Add for the same extension sits after the earlier one.
        /// </summary>
        public void Add([System.Runtime.InteropServices.InAttribute()] string Ext, [System.Runtime.InteropServices.InAttribute()] string Desc, string DescID, [Elrevia.Delphi.TAliasType(typeof(TGraphic.GraphicClass))] TGraphic.GraphicClass AClass)
        {
            FileFormatEntry entry;
            entry = new FileFormatEntry();
            string extension;
            if (Elrevia.Delphi.Units.System.eah(Ext, null) != 0)
            {
                extension = Ext.ToLower();
            }
            else
            {
                extension = string.Empty;
            }

            entry.Extension = extension;
            entry.GraphicClass = AClass;
            entry.Description = Desc;
            entry.DescResID = DescID;
            // Hands the entry object to the inherited TList Add, not to this four-argument
            // overload.
            Add(entry);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(TGraphic.GraphicClass))]
        public TGraphic.GraphicClass FindExt(string Ext)
        {
            string extension;
            if (Elrevia.Delphi.Units.System.eah(Ext, null) != 0)
            {
                extension = Ext.ToLower();
            }
            else
            {
                extension = string.Empty;
            }

            Ext = extension;
            for (int index = Count - 1; index >= 0; index--)
            {
                FileFormatEntry entry;
                // Each item is cast with 'as', which assumes the list holds only FileFormatEntry
                // objects, as Add puts there.
                entry = this[index] as FileFormatEntry;
                if (Elrevia.Delphi.Units.System.eah(entry.Extension, Ext) == 0)
                {
                    return entry.GraphicClass;
                }
            }

            return null;
        }

        [return: Elrevia.Delphi.TAliasType(typeof(TGraphic.GraphicClass))]
        public TGraphic.GraphicClass FindClassName([System.Runtime.InteropServices.InAttribute()] string Classname)
        {
            for (int index = Count - 1; index >= 0; index--)
            {
                TGraphic.GraphicClass graphicClass;
                graphicClass = (this[index] as FileFormatEntry).GraphicClass;
                if (Elrevia.Delphi.Units.System.eah(TGraphic.ClassName(graphicClass), Classname) == 0)
                {
                    return graphicClass;
                }
            }

            return null;
        }

        public void Remove([Elrevia.Delphi.TAliasType(typeof(TGraphic.GraphicClass))] TGraphic.GraphicClass AClass)
        {
            // Walks backwards so that Delete(index) only shifts entries that have already been
            // visited. Every entry whose class is AClass or inherits from it is freed and removed,
            // so removing a base class also drops its descendants.
            for (int index = Count - 1; index >= 0; index--)
            {
                FileFormatEntry entry;
                entry = this[index] as FileFormatEntry;
                if (TGraphic.InheritsFrom(entry.GraphicClass, AClass))
                {
                    entry.Free();
                    Delete(index);
                }
            }
        }

        /// <summary>
        /// Builds two outputs from the entries whose class inherits from AClass and whose extension
        /// is not empty, newest first. Descriptions gets one formatted item per entry, joined by
        /// '|', and Filters gets one formatted pattern per entry, joined by ';'. With three
        /// matching entries, descriptions holds two '|' separators and filters holds two ';'.
        /// </summary>
        public void BuildFilterStrings([Elrevia.Delphi.TAliasType(typeof(TGraphic.GraphicClass))] TGraphic.GraphicClass AClass, ref string Descriptions, ref string Filters)
        {
            FileFormatEntry entry;
            int formatCount;
            StringBuilder descriptions;
            descriptions = new System.Text.StringBuilder();
            StringBuilder filters;
            filters = new System.Text.StringBuilder();

            formatCount = 0;
            for (int index = Count - 1; index >= 0; index--)
            {
                entry = this[index] as FileFormatEntry;
                if (!TGraphic.InheritsFrom(entry.GraphicClass, AClass))
                {
                    continue;
                }

                if (Elrevia.Delphi.Units.System.eah(entry.Extension, string.Empty) == 0)
                {
                    continue;
                }

                // Separators go before every entry except the first accepted one, so neither
                // string starts or ends with one.
                if (formatCount != 0)
                {
                    descriptions.Append('|');
                    filters.Append(';');
                }

                // A missing description is loaded from the entry's resource ID the first time it
                // is needed and written back to the entry. Later calls reuse the loaded text. If
                // both are empty, the empty description is formatted as is.
                if (Elrevia.Delphi.Units.System.eah(entry.Description, string.Empty) == 0)
                {
                    if (Elrevia.Delphi.Units.System.eah(entry.DescResID, string.Empty) != 0)
                    {
                        entry.Description = Elrevia.Delphi.Units.System.LoadResString(entry.DescResID);
                    }
                }

                descriptions.Append(Elrevia.Vcl.Units.SysUtils.Format(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1602961620)), new Object[] { entry.Description, entry.Extension }));
                filters.Append(Elrevia.Vcl.Units.SysUtils.Format(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 230205968)), new Object[] { entry.Extension }));
                formatCount++;
            }

            // With two or more formats, a combined item is inserted at the front of descriptions.
            // It is built from a Consts resource string and the full ';'-joined filter list. A
            // single format gets no combined item.
            if (formatCount > 1)
            {
                descriptions.Insert(0, Elrevia.Vcl.Units.SysUtils.Format(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 384333014)), new Object[] { Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.Consts), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 212174189))), filters.ToString() }));
            }

            Descriptions = descriptions.ToString();
            Filters = filters.ToString();
        }

    }

    /// <summary>
    /// Plain record for one registered format; its instance and static methods only forward to
    /// TObjectHelper.
    /// </summary>
    internal class FileFormatEntry
    {
        public TGraphic.GraphicClass GraphicClass;
        public string Extension;
        public string Description;
        public string DescResID;
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(FileFormatEntry.FileFormatEntryMetaclass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(FileFormatEntry.FileFormatEntryMetaclass Self, [System.Runtime.InteropServices.InAttribute()] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(FileFormatEntry.FileFormatEntryMetaclass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static Type ClassInfo(FileFormatEntry.FileFormatEntryMetaclass Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(FileFormatEntry.FileFormatEntryMetaclass Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(FileFormatEntry.FileFormatEntryMetaclass Self, [System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(FileFormatEntry.FileFormatEntryMetaclass Self, System.Reflection.MemberInfo ACode)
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

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        protected internal class FileFormatEntryMetaclass : Elrevia.Delphi.ClassReference
        {
            public static FileFormatEntry.FileFormatEntryMetaclass Instance;
            public FileFormatEntryMetaclass()
            {
                FInstanceTypeHandle = typeof(FileFormatEntry).TypeHandle;
            }

            static FileFormatEntryMetaclass()
            {
                Instance = new FileFormatEntry.FileFormatEntryMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(FileFormatEntry).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object instance;
                instance = new FileFormatEntry();
                return instance;
            }
        }

        static FileFormatEntry()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
        }

        public FileFormatEntry()
        {
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Graphics")]
    public class TIcon : TGraphic, System.IDisposable
    {
        /// <summary>
        /// Image may be shared with other TIcon objects through Assign, which is why it is replaced
        /// rather than edited in place. PendingSize records sizes set while no Icon is loaded.
        /// </summary>
        internal TIconImage Image;
        internal TPoint PendingSize;
        protected internal bool Disposed_;

        [return: HICON()]
        internal uint GetIconHandle()
        {
            uint handle;
            EnsureIconLoaded();
            if (((object)Image.Icon) != null)
            {
                handle = (uint)((System.IntPtr)Image.Icon.Handle).ToInt64();
            }
            else
            {
                handle = 0u;
            }

            return handle;
        }

        internal void EnsureIconLoaded()
        {
            TIconImage image;
            image = Image;
            System.Drawing.Icon icon = null;
            if (image.Icon != null)
                return;
            if (image.IconStream == null)
                return;
            // Rewinds the stream so that fta reads it from the first byte, whatever earlier reads
            // left the position at.
            image.IconStream.Position = 0L;
            ushort iconType;
            iconType = Elrevia.Vcl.Units.Graphics.fta(image.IconStream);
            // A result of 0 wraps the fsf handle, 1 decodes a real icon from the stream, and any
            // other value calls fss. If fss returns, the null icon is stored.
            if (iconType == 0)
            {
                icon = System.Drawing.Icon.FromHandle((System.IntPtr)(int)Elrevia.Vcl.Units.Graphics.fsf);
            }
            else if (iconType == 1)
            {
                icon = new System.Drawing.Icon((System.IO.Stream)(TStream)image.IconStream);
            }
            else
            {
                Elrevia.Vcl.Units.Graphics.fss();
            }

            image.Icon = icon;
        }

        internal void EncodeIconToStream()
        {
            TIconImage image;
            image = Image;
            if (image.IconStream != null)
                return;
            // With no Icon or a zero handle, fss is called; if it returns, encoding carries on
            // with the checks below.
            if (image.Icon == null || image.Icon.Handle == System.IntPtr.Zero)
            {
                Elrevia.Vcl.Units.Graphics.fss();
            }

            TMemoryStream stream;
            stream = new TMemoryStream();
            try
            {
                uint handle;
                handle = GetIconHandle();
                // The fsf handle, which EnsureIconLoaded produces for an fta result of 0, is
                // written as three WriteBuffer calls of a zero value with count 2 each, instead of
                // through Icon.Save.
                if (handle == Elrevia.Vcl.Units.Graphics.fsf)
                {
                    stream.WriteBuffer((sbyte)0, 2);
                    stream.WriteBuffer((sbyte)0, 2);
                    stream.WriteBuffer((sbyte)0, 2);
                }
                else
                {
                    image.Icon.Save((System.IO.Stream)(TStream)stream);
                }
            }
            catch (System.Exception ex)
            {
                object exception;
                exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.LastException = exception;
                stream.Free();
                throw;
            }

            image.IconStream = stream;
        }

        internal void ReplaceImage(System.Drawing.Icon icon, TMemoryStream stream)
        {
            TIconImage image;
            image = new TIconImage();
            try
            {
                image.Icon = icon;
                image.IconStream = stream;
            }
            catch (System.Exception ex)
            {
                object exception;
                exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.LastException = exception;
                image.Free();
                throw;
            }

            // The new image is referenced before the old one is released, and only then assigned,
            // so Image always points at a referenced object.
            image.Reference();
            Image.Release();
            Image = image;
        }

        internal void SetIconHandle([HICON()] uint handle)
        {
            if (handle == 0u)
            {
                ReplaceImage(null, null);
            }
            else
            {
                ReplaceImage(System.Drawing.Icon.FromHandle((System.IntPtr)(int)handle), null);
            }

            Changed((object)this);
        }

        protected internal override void Draw(TCanvas ACanvas, [System.Runtime.InteropServices.InAttribute()] TRect Rect)
        {
            ACanvas.RequiredState(TCanvasState.csHandleValid);
            Elrevia.Vcl.Units.Win32Native.DrawIconEx(ACanvas.bmq, Rect.Left, Rect.Top, Handle, 0, 0, 0u, 0u, 3u);
        }

        protected internal override bool GetEmpty()
        {
            TIconImage image;
            image = Image;
            return image.Icon == null && image.IconStream == null;
        }

        protected internal override int GetHeight()
        {
            int height;
            height = Image.Size.Y;
            if (height == 0)
            {
                height = Elrevia.Vcl.Units.Win32Native.GetSystemMetrics(12);
            }

            return height;
        }

        protected internal override int GetWidth()
        {
            int width;
            width = Image.Size.X;
            if (width == 0)
            {
                width = Elrevia.Vcl.Units.Win32Native.GetSystemMetrics(11);
            }

            return width;
        }

        protected internal override void SetHeight(int Value)
        {
            if (Image.Icon == null)
            {
                PendingSize.Y = Value;
            }
            else
            {
                Elrevia.Vcl.Units.Graphics.d5b07d746ab6828e(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.Consts), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1213784123))));
            }
        }

        protected internal override void SetTransparent(bool Value)
        {
        }

        protected internal override void SetWidth(int Value)
        {
            if (Image.Icon == null)
            {
                PendingSize.X = Value;
            }
            else
            {
                Elrevia.Vcl.Units.Graphics.d5b07d746ab6828e(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.Consts), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 962460455))));
            }
        }

        public TIcon()
        {
            isTransparent = true;
            Image = new TIconImage();
            Image.Reference();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Image.Release();
                Disposed_ = true;
            }

        }

        public override void Assign(System.MarshalByRefObject Source)
        {
            if (Source != null && !(Source is TIcon))
            {
                base.Assign(Source);
                return;
            }

            if (Source == null)
            {
                ReplaceImage(null, null);
            }
            else
            {
                (Source as TIcon).Image.Reference();
                // The source's image is referenced before this one is released. That order matters
                // when Source is this object or already shares the same image, because releasing
                // first would lower the shared count before it is raised.
                Image.Release();
                Image = (Source as TIcon).Image;
            }

            Changed((object)this);
        }

        public bool HandleAllocated()
        {
            if (Image == null || Image.Icon == null)
                return false;
            return Image.Icon.Handle != System.IntPtr.Zero;
        }

        public override void LoadFromClipboardFormat(ushort AFormat, int AData, [HPALETTE()] uint APalette)
        {
            Elrevia.Vcl.Units.Graphics.d5b07d746ab6828e(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.Consts), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 453827936))));
        }

        public void LoadFromResourceName([System.Runtime.InteropServices.InAttribute()] string ResName, [System.Runtime.InteropServices.InAttribute()] string BaseName, System.Reflection.Assembly ResourceAssembly, [System.Runtime.InteropServices.DefaultParameterValue(null)] System.Globalization.CultureInfo Culture)
        {
            System.Resources.ResourceManager resourceManager;
            resourceManager = new System.Resources.ResourceManager(BaseName, ResourceAssembly);
            ReplaceImage(resourceManager.GetObject(ResName, Culture) as System.Drawing.Icon, null);
        }

        public void LoadFromResourceName([System.Runtime.InteropServices.InAttribute()] string ResName, [System.Runtime.InteropServices.InAttribute()] string BaseName, System.Reflection.Assembly ResourceAssembly, System.Type ResourceSet, [System.Runtime.InteropServices.DefaultParameterValue(null)] System.Globalization.CultureInfo Culture)
        {
            System.Resources.ResourceManager resourceManager;
            resourceManager = new System.Resources.ResourceManager(BaseName, ResourceAssembly, ResourceSet);
            ReplaceImage(resourceManager.GetObject(ResName, Culture) as System.Drawing.Icon, null);
        }

        public void LoadFromResourceName([System.Runtime.InteropServices.InAttribute()] string ResName, System.Type AType, [System.Runtime.InteropServices.DefaultParameterValue(null)] System.Globalization.CultureInfo Culture)
        {
            System.Resources.ResourceManager resourceManager;
            resourceManager = new System.Resources.ResourceManager(AType);
            ReplaceImage(resourceManager.GetObject(ResName, Culture) as System.Drawing.Icon, null);
        }

        public void LoadFromResourceName(int Instance, [System.Runtime.InteropServices.InAttribute()] string ResName)
        {
            SetIconHandle(Elrevia.Vcl.Units.Win32Native.LoadIcon(Instance, ResName));
        }

        public void LoadFromResourceID(int Instance, int ResID)
        {
            SetIconHandle(Elrevia.Vcl.Units.Win32Native.LoadIcon(Instance, ResID));
        }

        public override void LoadFromStream(TStream Stream)
        {
            TMemoryStream memoryStream;
            memoryStream = new TMemoryStream();
            try
            {
                long remaining;
                remaining = Stream.Size - Stream.Position;
                memoryStream.SetSize(remaining);
                // The cast to int limits a single load to what fits in an int byte count.
                Stream.ReadBuffer(memoryStream.Memory, (int)memoryStream.Size);
                ushort iconType;
                iconType = Elrevia.Vcl.Units.Graphics.fta(memoryStream);
                // An fta result of 2 or more calls fss before the image is replaced; results 0 and
                // 1 match the cases EnsureIconLoaded can decode.
                if (iconType >= 2)
                {
                    Elrevia.Vcl.Units.Graphics.fss();
                }

                ReplaceImage(null, memoryStream);
            }
            catch (System.Exception ex)
            {
                object exception;
                exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                Elrevia.Delphi.Units.System.LastException = exception;
                memoryStream.Free();
                throw;
            }

            Changed((object)this);
        }

        [return: HICON()]
        public uint ReleaseHandle()
        {
            uint handle;
            TIconImage image;
            EnsureIconLoaded();
            image = Image;
            // When image.boq is above 1, a cloned icon is first placed in a new image. The Icon
            // freed below is then the clone, and the previous image object is left untouched.
            if (image.boq > 1)
            {
                ReplaceImage(image.Icon.Clone() as System.Drawing.Icon, null);
                image = Image;
            }

            handle = Elrevia.Vcl.Units.Win32Native.CopyIcon((uint)((System.IntPtr)image.Icon.Handle).ToInt64());
            Elrevia.Delphi.TObjectHelper.Free(image.Icon);
            image.Icon = null;
            Changed((object)this);
            return handle;
        }

        public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE()] ref uint APalette)
        {
            Elrevia.Vcl.Units.Graphics.d5b07d746ab6828e(Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.Consts), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1343829902))));
        }

        public override void SaveToStream(TStream Stream)
        {
            EncodeIconToStream();
            TCustomMemoryStream iconStream;
            iconStream = Image.IconStream;
            byte[] buffer;
            buffer = iconStream.Memory;
            int size;
            size = (int)iconStream.Size;
            Stream.WriteBuffer(buffer, size);
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public uint Handle
        {
            [return: HICON()]
            get
            {
                uint handle;
                handle = GetIconHandle();
                return handle;
            }

            [param: HICON()]
            set
            {
                SetIconHandle(value);
            }
        }

        static TIcon()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class IconMetaclass : TGraphic.GraphicClass
        {
            public static TIcon.IconMetaclass Instance;
            public IconMetaclass()
            {
                FInstanceTypeHandle = typeof(TIcon).TypeHandle;
                FClassParent = TGraphic.GraphicClass.Instance;
            }

            static IconMetaclass()
            {
                Instance = new TIcon.IconMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TIcon).TypeHandle);
            }

            public override object CreateGraphic()
            {
                object instance;
                instance = new TIcon();
                return instance;
            }
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Graphics")]
    public class TIconImage : TSharedImage
    {
        internal System.Drawing.Icon Icon;
        internal TCustomMemoryStream IconStream;
        internal TPoint Size;
        protected internal override void FreeHandle()
        {
            if (Icon != null)
            {
                object icon;
                icon = Icon;
                // FreeAndNil works on an object reference, so a local is used and the result, null
                // after the call, is cast back into Icon.
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref icon);
                Icon = icon as System.Drawing.Icon;
            }
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                IconStream?.Free();
                if (Icon != null)
                {
                    Elrevia.Delphi.TObjectHelper.Free(Icon);
                }

                base.Dispose();
                Disposed_ = true;
            }

        }

        static TIconImage()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
        }

        public TIconImage()
        {
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class IconImageMetaclass : TSharedImage.jq
        {
            public static TIconImage.IconImageMetaclass Instance;
            public IconImageMetaclass()
            {
                FInstanceTypeHandle = typeof(TIconImage).TypeHandle;
                FClassParent = TSharedImage.jq.csz;
            }

            static IconImageMetaclass()
            {
                Instance = new TIconImage.IconImageMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TIconImage).TypeHandle);
            }

            public override object CreateInstance()
            {
                object instance;
                instance = new TIconImage();
                return instance;
            }
        }
    }
}
