/*
 * Routes both the interface and the virtual DefineProperties to TComponentHelper, so a subclass
 * override also serves interface callers.
 */
namespace Elrevia.Vcl
{
	public partial class TDataModule
	{
		protected internal virtual void DefineProperties(TFiler Filer) {
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void IDesignPersistent.DefineProperties(TFiler Filer) {
			this.DefineProperties(Filer);
		}
	}
}
