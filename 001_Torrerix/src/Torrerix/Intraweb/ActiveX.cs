/*
 * Wraps an embedded object element as a designer component and republishes the inherited
 * CustomObject attributes as browsable properties. It also holds a FileReference to the object's
 * file. Assigning ActiveXObject copies the reference and stores its location, resolved against the
 * global server controller's FilesURL, in FFileReference. Outside design mode,
 * DoFileReferenceChage rebuilds CodeBase from the same FilesURL and sets Data to CodeBase plus the
 * object's file name. InitControl creates the owned FileReference and Dispose frees it, and a
 * nested factory creates instances with or without an owner.
 */
using Elrevia.Delphi;

namespace Torrerix.Intraweb {
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Elrevia.Vcl;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using Torrerix.Intraweb;
using System.Security.Cryptography;
using System.Drawing;

[TUnitName("Torrerix.Intraweb.CompActiveX")]
[ToolboxBitmap(typeof(Torrerix.Intraweb.ActiveX),"ActiveX.bmp")]
[ToolboxItem(true)]
public class ActiveX : CustomObject {
	/// <summary>
	/// Owned by this control: it is created in InitControl and freed in Dispose, and the setter
	/// copies into it rather than replacing the instance.
	/// </summary>
	protected internal FileReference FActiveXObject;
	[BrowsableAttribute(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public FileReference ActiveXObject{
		get {
			return FActiveXObject;
		}
		[param: In]
		set {
			// Going through SetActiveXObject keeps the same owned instance and also refreshes
			// FFileReference.
			SetActiveXObject(value);
		}
	}
	[BrowsableAttribute(true)]
	public string Archive{
		get {
			return base.Archive;
		}
		set {
			base.Archive = value;
		}
	}
	[BrowsableAttribute(true)]
	public string ClassID{
		get {
			return base.ClassID;
		}
		set {
			base.ClassID = value;
		}
	}
	[BrowsableAttribute(true)]
	public string CodeBase{
		get {
			return base.CodeBase;
		}
		set {
			base.CodeBase = value;
		}
	}
	[BrowsableAttribute(true)]
	public string CodeType{
		get {
			return base.CodeType;
		}
		set {
			base.CodeType = value;
		}
	}
	[BrowsableAttribute(true)]
	public string Data{
		get {
			return base.Data;
		}
		set {
			base.Data = value;
		}
	}
	[BrowsableAttribute(true)]
	public bool Declare{
		get {
			return base.Declare;
		}
		set {
			base.Declare = value;
		}
	}
	[BrowsableAttribute(true)]
	public string FriendlyName{
		get {
			return base.FriendlyName;
		}
		set {
			base.FriendlyName = value;
		}
	}
	[BrowsableAttribute(true)]
	public string ObjectType{
		get {
			return base.ObjectType;
		}
		set {
			base.ObjectType = value;
		}
	}
	[BrowsableAttribute(true)]
	public string PluginsPage{
		get {
			return base.PluginsPage;
		}
		set {
			base.PluginsPage = value;
		}
	}
	[BrowsableAttribute(true)]
	public bool RenderEMBED{
		get {
			return base.RenderEMBED;
		}
		set {
			base.RenderEMBED = value;
		}
	}
	[BrowsableAttribute(true)]
	public bool StandBy{
		get {
			return base.StandBy;
		}
		set {
			base.StandBy = value;
		}
	}
	public ActiveX() {
	}
	public ActiveX(TPlatformComponent AOwner) : base(AOwner) {
	}
	protected internal void SetActiveXObject([In] FileReference Value) {
		// Assign copies Value's contents, so the caller keeps ownership of Value and the field
		// keeps pointing at the control's own instance.
		FActiveXObject.Assign(Value);
		// The location is taken from the argument and resolved against the global FilesURL.
		FFileReference = Value.Location(Units.Global.GServerController.FilesURL);
	}
	protected internal void DoFileReferenceChage(object Sender) {
		// Skipped at design time, so CodeBase and Data set in the designer are not overwritten
		// with runtime values.
		if ((ComponentState&(Elrevia.Vcl.TComponentState.csDesigning))==0){
			CodeBase = Units.Global.GServerController.FilesURL;
			if (String.IsNullOrEmpty(CodeBase)){
				CodeBase = String.Intern("");
			}
			// Drops one leading slash, e.g. "/files/" becomes "files/".
			if (CodeBase[0]=='/'){
				CodeBase = CodeBase.Substring(1);
			}
			if (!CodeBase.StartsWith(String.Intern(""), StringComparison.Ordinal)){
				CodeBase = String.Intern("")+CodeBase;
			}
			// Only the file name part of ActiveXObject.Filename is appended, e.g. "files/" with
			// "C:\x\ctl.cab" gives "files/ctl.cab".
			Data = CodeBase+Elrevia.Vcl.Units.SysUtils.ExtractFileName(this.ActiveXObject.Filename);
		}
	}
	protected internal override void InitControl() {
		base.InitControl();
		FActiveXObject = new FileReference();
		// EMBED rendering starts off for this control; the RenderEMBED property can still turn it
		// on.
		FRenderEMBED = false;
	}
	protected override void Dispose(bool ADispose) {
		// FreeAndNil takes an object by ref, so the field goes through a local and is read back;
		// it is null before base disposal runs.
		object activeXObject = FActiveXObject;
		Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref activeXObject);
		FActiveXObject = activeXObject as FileReference;
		base.Dispose(ADispose);
	}

	[ComVisible(false), CLSCompliant(false)]
	public class ActiveXClassFactory : CustomObject.CustomObjectFactory {
		/// <summary>
		/// One shared factory; FClassParent links it to the CustomObject factory's shared instance.
		/// </summary>
		public static ActiveXClassFactory Instance4 = new ActiveXClassFactory();
		public ActiveXClassFactory() {
			FInstanceTypeHandle = typeof(ActiveX).TypeHandle;
			FClassParent = CustomObject.CustomObjectFactory.Instance3;
		}
		public override object CreateInstance() {
			return new ActiveX();
		}
		public override object CreateInstance(TPlatformComponent AOwner) {
			return new ActiveX(AOwner);
		}
	}
}

}
