// Stand-in for the Delphi for .NET VCL (Windows/Graphics/Classes/Variants units): the type-modifier
// attributes that mark a plain value as a Windows handle, a Variant, a component name or a font name,
// written after the pattern of 001's own HDC (Elrevia.Vcl.Graphics). Compiled into 001 because they
// derive from 001's Elrevia.Delphi.TUniqueTypeModifier.
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [TAlias(typeof(uint))]
    public class HKEY : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(uint);
        }
    }

    [TAlias(typeof(uint))]
    public class HWND : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(uint);
        }
    }

    [TAlias(typeof(uint))]
    public class HPALETTE : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(uint);
        }
    }

    [TAlias(typeof(uint))]
    public class HENHMETAFILE : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(uint);
        }
    }

    [TAlias(typeof(uint))]
    public class HBITMAP : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(uint);
        }
    }

    [TAlias(typeof(uint))]
    public class HICON : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(uint);
        }
    }

    [TAlias(typeof(int))]
    public class HINST : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(int);
        }
    }

    [TAlias(typeof(uint))]
    public class HBRUSH : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(uint);
        }
    }

    [TAlias(typeof(uint))]
    public class HPEN : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(uint);
        }
    }

    [TAlias(typeof(uint))]
    public class HMENU : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(uint);
        }
    }

    [TAlias(typeof(object))]
    public class Variant : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(object);
        }
    }

    [TAlias(typeof(string))]
    public class TComponentName : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(string);
        }
    }

    [TAlias(typeof(string))]
    public class TFontName : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(string);
        }
    }

}
