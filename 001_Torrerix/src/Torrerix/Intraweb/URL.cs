/*
 * Publishes the URL link control for the designer. It inherits the window options and the
 * terminate and target flags from CustomURL, and adds an Address property over the inherited URL
 * field. The other properties re-expose base members with Browsable(true). The nested factory
 * chains to the CustomURL factory, so class-parent lookups go URL, CustomURL, LinkBase.
 */
namespace Torrerix.Intraweb {

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Torrerix.Intraweb.Units;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [ToolboxItem(true)]
    [TUnitName("Torrerix.Intraweb.HTMLControls")]
    [ToolboxBitmap(typeof(URL), "URL.bmp")]
    public class URL : CustomURL {
        /// <summary>
        /// Same value as the base FriendlyName; only its designer visibility changes here.
        /// </summary>
        [Browsable(true)]
        public string FriendlyName {
            get {
                string Result = base.FriendlyName;

                return Result;
            }

            set {
                base.FriendlyName = value;
            }
        }

        /// <summary>
        /// Address is the inherited FURL, which InitControl sets to an empty string.
        /// DefaultValue("") matches that, so the designer treats an empty address as the default.
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        public string Address {
            get {
                string Result = this.FURL;

                return Result;
            }

            set {
                this.FURL = value;
            }
        }

        /// <summary>
        /// The cast to NETBaseControl reaches the base TabOrder instead of this property, which
        /// would otherwise call itself.
        /// </summary>
        [Browsable(true)]
        public int TabOrder {
            get {
                int Result = ((NETBaseControl)this).TabOrder;

                return Result;
            }

            set {
                ((NETBaseControl)this).TabOrder = value;
            }
        }

        /// <summary>
        /// RawText and Text pass straight through to the base members; only the Browsable attribute
        /// is added.
        /// </summary>
        [Browsable(true)]
        public bool RawText {
            get {
                bool Result = base.RawText;

                return Result;
            }

            set {
                base.RawText = value;
            }
        }

        [Browsable(true)]
        public string Text {
            get {
                string Result = base.Text;

                return Result;
            }

            set {
                base.Text = value;
            }
        }

        /// <summary>
        /// Runs HTMLControls' static initialisation before URL is first used.
        /// </summary>
        static URL() {
            RuntimeHelpers.RunClassConstructor(typeof (HTMLControls).TypeHandle);
        }

        public URL() : base() {
        }

        public URL(TPlatformComponent AOwner) : base(AOwner) {
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class URLMetaclass : CustomURL.CustomURLMetaclass {
            public static URLMetaclass Instance167 = new URLMetaclass();

            public URLMetaclass() : base() {
                this.FInstanceTypeHandle = typeof (Torrerix.Intraweb.URL).TypeHandle;
                this.FClassParent = CustomURL.CustomURLMetaclass.Instance;
            }

            static URLMetaclass() {
                RuntimeHelpers.RunClassConstructor(typeof (Torrerix.Intraweb.URL).TypeHandle);
            }

            public override System.Object CreateInstance() {
                System.Object Result = new Torrerix.Intraweb.URL();
                return Result;
            }

            public override System.Object CreateInstance(TPlatformComponent AOwner) {
                System.Object Result = new Torrerix.Intraweb.URL(AOwner);
                return Result;
            }
        }
    }
}
