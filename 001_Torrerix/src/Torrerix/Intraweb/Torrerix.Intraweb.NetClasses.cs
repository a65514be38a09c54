/*
 * Wraps the platform picture type so its Width and Height appear as browsable read-only
 * properties, and supplies a class-info object that can create new pictures.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Torrerix.Intraweb {
using Elrevia.Vcl;
using Elrevia.Delphi;
using System.Runtime.Serialization;
using System;
    
    #region Classes
    
    #region WebPicture
    public partial class WebPicture : TPicture, ISerializable
    {
        /// <summary>
        /// Runs the unit's class constructor before the class is used.
        /// </summary>
        static WebPicture()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NetClasses).TypeHandle);
        }
        
        public WebPicture()
        {
        }
        
        /// <summary>
        /// Read-only; the value comes from the base picture, and CustomImage treats zero as no
        /// picture to size from.
        /// </summary>
        [Browsable(true)]
        public int Width
        {
            get
            {
                int Result = 0;
                Result = base.Width;
                return Result;
            }
        }
        
        [Browsable(true)]
        public int Height
        {
            get
            {
                int Result = 0;
                Result = base.Height;
                return Result;
            }
        }
        
        #region Class reference
        /// <summary>
        /// Metaclass whose single shared instance, made in its static constructor, records the type
        /// and parent class info; it only offers the ownerless CreateInstance.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class WebPictureClassInfo : TPicture.PictureMetaclass
        {
            public static WebPictureClassInfo Instance177;
            
            public WebPictureClassInfo()
            {
                FInstanceTypeHandle = typeof(WebPicture).TypeHandle;
                FClassParent = TPicture.PictureMetaclass.Instance;
            }
            
            static WebPictureClassInfo()
            {
                Instance177 = new WebPictureClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(WebPicture).TypeHandle);
            }
            
            public override object CreateInstance()
            {
                object Result = null;
                Result = new WebPicture();
                return Result;
            }
        }
        #endregion
    }
    #endregion
    
    #endregion
}
