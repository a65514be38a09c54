/*
 * An input control whose SetValue passes a submitted value to the parent when the parent asks for
 * update notifications, then invalidates the control. The explicit IIWInputControl.SetValue
 * forwards to the virtual method, so subclass overrides also serve interface callers. The
 * remaining members republish or override base members without changing what they do. A nested
 * factory creates instances with or without an owner.
 */
using Elrevia.Delphi;

namespace Torrerix.Intraweb {
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;


[TUnitName("Torrerix.Intraweb.Control32Unit")]
public partial class Control32 : CustomControl32, IIWInputControl {
	
	public Control32() {
	}
	public Control32(TPlatformComponent AOwner) : base(AOwner) {
	}
	protected internal virtual void SetValue([In] string AValue) {
		// The parent is notified only when RequiresUpdateNotification says so; Invalidate runs
		// either way.
		if (Units.BaseInterfaces.RequiresUpdateNotification(Parent)) {
			Units.BaseInterfaces.UpdateNotifiedInterface(Parent).NotifyUpdate(this, AValue);
		}
		Invalidate();
	}
	
	/// <summary>
	/// Routing the interface call through the virtual method means overrides in subclasses take
	/// effect for interface callers too.
	/// </summary>
	void IIWInputControl.SetValue(string AValue) { SetValue(AValue); }
	public new ControlEncode ControlEncode{
		get {
			return base.ControlEncode;
		}
		set {
			base.ControlEncode = value;
		}
	}
	/// <summary>
	/// Behaves exactly like the base method.
	/// </summary>
	protected internal override void SetFileValue(THTTPFile AFile) {
		base.SetFileValue(AFile);
	}
	/// <summary>
	/// The new modifier hides the base member, but both accessors still read and write the base
	/// value.
	/// </summary>
	protected internal new bool Editable{
		get {
			return base.Editable;
		}
		set {
			base.Editable = value;
		}
	}
	protected internal new bool NonEditableAsLabel{
		get {
			return base.NonEditableAsLabel;
		}
		set {
			base.NonEditableAsLabel = value;
		}
	}
	protected internal override void GetInputControlNames(TStringList ANames) {
		base.GetInputControlNames(ANames);
	}
	protected internal override bool IsForThisControl(string AName) {
		return base.IsForThisControl(AName);
	}

	[ComVisible(false), CLSCompliant(false)]
	public class Control32ClassFactory : CustomControl32.CustomControl32Factory {
		public static Control32ClassFactory Instance44 = new Control32ClassFactory();
		public Control32ClassFactory() {
			FInstanceTypeHandle = typeof(Control32).TypeHandle;
			FClassParent = CustomControl32.CustomControl32Factory.Prototype;
		}
		public override object CreateInstance() {
			return new Control32();
		}
		public override object CreateInstance(TPlatformComponent AOwner) {
			return new Control32(AOwner);
		}
	}
}

}
