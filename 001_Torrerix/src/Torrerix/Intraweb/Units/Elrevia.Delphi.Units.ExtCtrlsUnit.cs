/*
 * Holds an empty Register method and a private nested class of ten static slots typed to the radio
 * group, image, image mouse-down, image output and timer types, each starting at its default
 * value.
 */
namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class ExtCtrlsUnit {
        public static void Register() {
        }
		private static class ExtCtrlFields {
            private static CustomRadioGroup CustomRadioGroup_;
            private static RadioGroup RadioGroup_;
            private static TIWImageOnMouseDown FIWImageOnMouseDown;
            private static ImageOutput FImageOutput;
            private static CustomImage CustomImage_;
            private static DynamicImage DynamicImage_;
            private static DynamicImageFile DynamicImageFile_;
            private static WebImage WebImage_;
            private static ImageFile ImageFile_;
            private static Timer Timer_;
		}  

    }
}
