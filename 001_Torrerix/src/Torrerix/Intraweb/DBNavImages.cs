using System;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using Torrerix.Intraweb;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;
using System.Runtime.InteropServices;
using IW=Torrerix.Intraweb;
using ADB=Torrerix.Intraweb.DB;

namespace Torrerix.Intraweb
{
	/// <summary>
	/// Provides Navigation Button Images.
	/// </summary>
	/// <remarks>
	/// The DBNavImages type exposes the following members.
	/// <para><b>Methods</b></para>
	/// <list type="table">
	/// <listheader>
	/// <term>ClassType</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>)
	/// <para>Returns the class type of the object. You can use it for metaclass values and parameters.</para>
	/// </description>
	/// </listheader>
	/// <listheader>
	/// <term>ClassName</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>)
	/// <para>Returns the name of the object's class as a string value. Do not localize. </para>
	/// </description>
	/// </listheader>
	/// <listheader>
	/// <term>ClassNameIs</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>)
	/// <para>Compares the name of the object's class to a given string, ignoring case.</para>
	/// </description>
	/// </listheader>
	/// <listheader>
	/// <term>ClassParent</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>)
	/// <para>Returns the class type that is the immediate ancestor of the object's class.</para>
	/// </description>
	/// </listheader>
	/// <listheader>
	/// <term>ClassInfo</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>)
	/// <para>Returns a pointer to the runtime type information (RTTI) for the object's class.</para>
	/// </description>
	/// </listheader>
	/// <listheader>
	/// <term>InheritsFrom</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>)
	/// <para>Indicates whether a class is a descendant of another class.</para>
	/// </description>
	/// </listheader>
	/// <listheader>
	/// <term>MethodAddress</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>)
	/// <para>Determines the entry point of a published method defined in a class.</para>
	/// </description>
	/// </listheader>
	/// <listheader>
	/// <term>MethodName</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>)
	/// <para>Determines the name of the published method that has a given entry point in a given class.</para>
	/// </description>
	/// </listheader>
	/// <listheader>
	/// <term>Assign</term>
	/// <description>Assign</description>
	/// </listheader>
	/// <listheader>
	/// <term>FieldAddress</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>)
	/// <para>Determines the address of a field in an object.</para>
	/// </description>
	/// </listheader>
	/// <listheader>
	/// <term>Free</term>
	/// <description>(Inherited from <see cref="Elrevia.Delphi.TObject"/>)
	/// <para>Calls the object's Destroy destructor.</para>
	/// </description>
	/// </listheader>
	/// </list>
	/// <para><b>Fields</b></para>
	/// <list type="table">
	/// <listheader>
	/// <term>FCancel</term>
	/// <description>FCancel</description>
	/// </listheader>
	/// <listheader>
	/// <term>FDelete</term>
	/// <description>FDelete</description>
	/// </listheader>
	/// <listheader>
	/// <term>FEdit</term>
	/// <description>FEdit</description>
	/// </listheader>
	/// <listheader>
	/// <term>FFirst</term>
	/// <description>FFirst</description>
	/// </listheader>
	/// <listheader>
	/// <term>FInsert</term>
	/// <description>FInsert</description>
	/// </listheader>
	/// <listheader>
	/// <term>FLast</term>
	/// <description>FLast</description>
	/// </listheader>
	/// <listheader>
	/// <term>FNext</term>
	/// <description>FNext</description>
	/// </listheader>
	/// <listheader>
	/// <term>FPost</term>
	/// <description>FPost</description>
	/// </listheader>
	/// <listheader>
	/// <term>FPrior</term>
	/// <description>FPrior</description>
	/// </listheader>
	/// <listheader>
	/// <term>FRefresh</term>
	/// <description>FRefresh</description>
	/// </listheader>
	/// </list>
	/// <para><b>Properties</b></para>
	/// <list type="table">
	/// <listheader>
	/// <term>Cancel_Disabled</term>
	/// <description>Cancel_Disabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Cancel_Enabled</term>
	/// <description>Cancel_Enabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Delete_Disabled</term>
	/// <description>Delete_Disabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Delete_Enabled</term>
	/// <description>Delete_Enabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Edit_Disabled</term>
	/// <description>Edit_Disabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Edit_Enabled</term>
	/// <description>Edit_Enabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>First_Disabled</term>
	/// <description>First_Disabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>First_Enabled</term>
	/// <description>First_Enabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Insert_Disabled</term>
	/// <description>Insert_Disabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Insert_Enabled</term>
	/// <description>Insert_Enabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Last_Disabled</term>
	/// <description>Last_Disabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Last_Enabled</term>
	/// <description>Last_Enabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Next_Disabled</term>
	/// <description>Next_Disabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Next_Enabled</term>
	/// <description>Next_Enabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Post_Disabled</term>
	/// <description>Post_Disabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Post_Enabled</term>
	/// <description>Post_Enabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Prior_Disabled</term>
	/// <description>Prior_Disabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Prior_Enabled</term>
	/// <description>Prior_Enabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Refresh_Disabled</term>
	/// <description>Refresh_Disabled</description>
	/// </listheader>
	/// <listheader>
	/// <term>Refresh_Enabled</term>
	/// <description>Refresh_Enabled</description>
	/// </listheader>
	/// </list>
	/// </remarks>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.DBStdCtrls")]
	[TypeConverter(typeof(DBNavImagesConverter))]
	public class DBNavImages : System.MarshalByRefObject, IDisposable, Elrevia.Vcl.IDesignPersistent
	{
		protected internal FileReference FDelete;
		protected internal FileReference FDelete_Disabled;
		protected internal FileReference FEdit;
		protected internal FileReference FEdit_Disabled;
		protected internal FileReference FFirst;
		protected internal FileReference FFirst_Disabled;
		protected internal FileReference FInsert;
		protected internal FileReference FInsert_Disabled;
		protected internal FileReference FLast;
		protected internal FileReference FLast_Disabled;
		protected internal FileReference FNext;
		protected internal FileReference FNext_Disabled;
		protected internal FileReference FPost;
		protected internal FileReference FPost_Disabled;
		protected internal FileReference FPrior;
		protected internal FileReference FPrior_Disabled;
		protected internal FileReference FRefresh;
		protected internal FileReference FRefresh_Disabled;
		protected internal FileReference FCancel;
		protected internal FileReference FCancel_Disabled;
		/// <summary>
		/// Indicates whether the object has been disposed.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Frees all images and marks the object as disposed.
		/// </summary>
		public virtual void Dispose()
		{
			// Reading Disposed_ first makes a second call a no-op, since the loop body is skipped
			// once the flag is set.
			bool @do = this.Disposed_;
			// The loop runs at most once and the break at its end always exits it. It acts as a
			// single block that can be skipped when the object is already disposed.
			while (!@do)
			{
				{
					// Each image field is copied to an object local so it can be passed by ref to
					// FreeAndNil. The cast back then stores the null it leaves, so no field keeps
					// a freed reference.
					object tmp_49  = FDelete;
					SysUtils.FreeAndNil(ref tmp_49); FDelete = tmp_49 as FileReference;
				}
				
				{
					object tmp_50  = FPost;
					SysUtils.FreeAndNil(ref tmp_50); FPost = tmp_50 as FileReference;
				}
				
				{
					object tmp_51  = FCancel;
					SysUtils.FreeAndNil(ref tmp_51); FCancel = tmp_51 as FileReference;
				}
				
				{
					object tmp_52  = FFirst;
					SysUtils.FreeAndNil(ref tmp_52); FFirst = tmp_52 as FileReference;
				}
				
				{
					object tmp_53  = FNext;
					SysUtils.FreeAndNil(ref tmp_53); FNext = tmp_53 as FileReference;
				}
				
				{
					object tmp_54  = FInsert;
					SysUtils.FreeAndNil(ref tmp_54); FInsert = tmp_54 as FileReference;
				}
				
				{
					object tmp_55  = FEdit;
					SysUtils.FreeAndNil(ref tmp_55); FEdit = tmp_55 as FileReference;
				}
				
				{
					object tmp_56  = FRefresh;
					SysUtils.FreeAndNil(ref tmp_56); FRefresh = tmp_56 as FileReference;
				}
				
				{
					object tmp_57  = FLast;
					SysUtils.FreeAndNil(ref tmp_57); FLast = tmp_57 as FileReference;
				}
				
				{
					object tmp_58  = FPrior;
					SysUtils.FreeAndNil(ref tmp_58); FPrior = tmp_58 as FileReference;
				}
				
				{
					// The disabled images are released in the same order as the enabled ones. All
					// twenty fields are covered, matching the twenty created in the constructor.
					object tmp_59  = FDelete_Disabled;
					SysUtils.FreeAndNil(ref tmp_59); FDelete_Disabled = tmp_59 as FileReference;
				}
				
				{
					object tmp_60  = FPost_Disabled;
					SysUtils.FreeAndNil(ref tmp_60); FPost_Disabled = tmp_60 as FileReference;
				}
				
				{
					object tmp_61  = FCancel_Disabled;
					SysUtils.FreeAndNil(ref tmp_61); FCancel_Disabled = tmp_61 as FileReference;
				}
				
				{
					object tmp_62  = FFirst_Disabled;
					SysUtils.FreeAndNil(ref tmp_62); FFirst_Disabled = tmp_62 as FileReference;
				}
				
				{
					object tmp_63  = FNext_Disabled;
					SysUtils.FreeAndNil(ref tmp_63); FNext_Disabled = tmp_63 as FileReference;
				}
				
				{
					object tmp_64  = FInsert_Disabled;
					SysUtils.FreeAndNil(ref tmp_64); FInsert_Disabled = tmp_64 as FileReference;
				}
				
				{
					object tmp_65  = FEdit_Disabled;
					SysUtils.FreeAndNil(ref tmp_65); FEdit_Disabled = tmp_65 as FileReference;
				}
				
				{
					object tmp_66  = FRefresh_Disabled;
					SysUtils.FreeAndNil(ref tmp_66); FRefresh_Disabled = tmp_66 as FileReference;
				}
				
				{
					object tmp_67  = FLast_Disabled;
					SysUtils.FreeAndNil(ref tmp_67); FLast_Disabled = tmp_67 as FileReference;
				}
				
				{
					object tmp_68  = FPrior_Disabled;
					SysUtils.FreeAndNil(ref tmp_68); FPrior_Disabled = tmp_68 as FileReference;
				}
				
				// The flag is set only after every image has been released. An exception from any
				// FreeAndNil call leaves Disposed_ false, so a later Dispose runs the whole
				// sequence again.
				Disposed_ = true;
				break;
			} // do
		}
		
		/// <summary>
		/// The setters copy the incoming image into the FileReference this object already owns,
		/// through Assign, rather than replacing the field. The caller keeps ownership of Value,
		/// and the field stays the instance that Dispose frees. They rely on the field being
		/// non-null, which holds only between construction and Dispose.
		/// </summary>
		protected internal void SetCancel(FileReference Value)
		{
			FCancel.Assign(Value);
		}
		
		protected internal void SetDelete(FileReference Value)
		{
			FDelete.Assign(Value);
		}
		
		protected internal void SetEdit(FileReference Value)
		{
			FEdit.Assign(Value);
		}
		
		protected internal void SetFirst(FileReference Value)
		{
			FFirst.Assign(Value);
		}
		
		protected internal void SetInsert(FileReference Value)
		{
			FInsert.Assign(Value);
		}
		
		protected internal void SetLast(FileReference Value)
		{
			FLast.Assign(Value);
		}
		
		protected internal void SetNext(FileReference Value)
		{
			FNext.Assign(Value);
		}
		
		protected internal void SetPost(FileReference Value)
		{
			FPost.Assign(Value);
		}
		
		protected internal void SetPrior(FileReference Value)
		{
			FPrior.Assign(Value);
		}
		
		protected internal void SetRefresh(FileReference Value)
		{
			FRefresh.Assign(Value);
		}
		
		/// <summary>
		/// This setter and the nine after it follow the same copy-into-owned-instance rule as the
		/// enabled setters.
		/// </summary>
		protected internal void SetCancel_Disabled(FileReference Value)
		{
			FCancel_Disabled.Assign(Value);
		}
		
		protected internal void SetDelete_Disabled(FileReference Value)
		{
			FDelete_Disabled.Assign(Value);
		}
		
		protected internal void SetEdit_Disabled(FileReference Value)
		{
			FEdit_Disabled.Assign(Value);
		}
		
		protected internal void SetFirst_Disabled(FileReference Value)
		{
			FFirst_Disabled.Assign(Value);
		}
		
		protected internal void SetInsert_Disabled(FileReference Value)
		{
			FInsert_Disabled.Assign(Value);
		}
		
		protected internal void SetLast_Disabled(FileReference Value)
		{
			FLast_Disabled.Assign(Value);
		}
		
		protected internal void SetNext_Disabled(FileReference Value)
		{
			FNext_Disabled.Assign(Value);
		}
		
		protected internal void SetPost_Disabled(FileReference Value)
		{
			FPost_Disabled.Assign(Value);
		}
		
		protected internal void SetPrior_Disabled(FileReference Value)
		{
			FPrior_Disabled.Assign(Value);
		}
		
		protected internal void SetRefresh_Disabled(FileReference Value)
		{
			FRefresh_Disabled.Assign(Value);
		}
		
		/// <summary>
		/// Initializes a new instance of the Torrerix.Intraweb.DBNavImages class.
		/// </summary>
		public DBNavImages() : 
			base()
		{
			// The persistence helper is set up before any image is created, so it is in place for
			// the whole life of the object.
			TPersistentHelper.Create(this);
			// Every image slot gets its own FileReference at construction. The getters and setters
			// never have to check for null until Dispose clears them.
			this.FDelete = new FileReference();
			this.FPost = new FileReference();
			this.FCancel = new FileReference();
			this.FFirst = new FileReference();
			this.FNext = new FileReference();
			this.FInsert = new FileReference();
			this.FEdit = new FileReference();
			this.FRefresh = new FileReference();
			this.FLast = new FileReference();
			this.FPrior = new FileReference();
			this.FDelete_Disabled = new FileReference();
			this.FPost_Disabled = new FileReference();
			this.FCancel_Disabled = new FileReference();
			this.FFirst_Disabled = new FileReference();
			this.FNext_Disabled = new FileReference();
			this.FInsert_Disabled = new FileReference();
			this.FEdit_Disabled = new FileReference();
			this.FRefresh_Disabled = new FileReference();
			this.FLast_Disabled = new FileReference();
			this.FPrior_Disabled = new FileReference();
		}
		
		/// <summary>
		/// Initializes a new instance of the Torrerix.Intraweb.DBNavImages class using the provided parameters.
		/// </summary>
		public DBNavImages(FileReference ACancel, FileReference ADelete, FileReference AEdit, FileReference AFirst, FileReference AInsert, FileReference ALast, FileReference ANext, FileReference APost, FileReference APrior, FileReference ARefresh, FileReference ACancelDisabled, FileReference ADeleteDisabled, FileReference AEditDisabled, FileReference AFirstDisabled, FileReference AInsertDisabled, FileReference ALastDisabled, FileReference ANextDisabled, FileReference APostDisabled, FileReference APriorDisabled, FileReference ARefreshDisabled) : 
			this()
		{
			// The chained this() call has already created all twenty owned images. Each argument
			// is then copied in by Assign, so the new object never shares an instance with the
			// caller.
			this.FDelete.Assign(ADelete);
			this.FPost.Assign(APost);
			this.FCancel.Assign(ACancel);
			this.FFirst.Assign(AFirst);
			this.FNext.Assign(ANext);
			this.FInsert.Assign(AInsert);
			this.FEdit.Assign(AEdit);
			this.FRefresh.Assign(ARefresh);
			this.FLast.Assign(ALast);
			this.FPrior.Assign(APrior);
			// The parameter list gives each enabled image and then its disabled form, Cancel
			// through Refresh. These assignments follow field order instead, so care is needed to
			// keep each parameter matched to its own field.
			this.FDelete_Disabled.Assign(ADeleteDisabled);
			this.FPost_Disabled.Assign(APostDisabled);
			this.FCancel_Disabled.Assign(ACancelDisabled);
			this.FFirst_Disabled.Assign(AFirstDisabled);
			this.FNext_Disabled.Assign(ANextDisabled);
			this.FInsert_Disabled.Assign(AInsertDisabled);
			this.FEdit_Disabled.Assign(AEditDisabled);
			this.FRefresh_Disabled.Assign(ARefreshDisabled);
			this.FLast_Disabled.Assign(ALastDisabled);
			this.FPrior_Disabled.Assign(APriorDisabled);
		}
		
		/// <summary>
		/// A Cancel image when the button is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Cancel_Enabled
		{
			// The getter hands out the owned instance itself rather than a copy. Changes made
			// through it alter this object's image, and it stops being usable once Dispose has
			// freed it.
			get
			{
				FileReference Result = default(FileReference);
				Result = FCancel;
				return Result;
			}
			// Content serialization, together with Assign in the setter, means the designer writes
			// and restores the image's contents into the existing instance.
			set
			{
				SetCancel(value);
			}
		}
		
		/// <summary>
		/// A Cancel image when the button is disabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Cancel_Disabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FCancel_Disabled;
				return Result;
			}
			set
			{
				SetCancel_Disabled(value);
			}
		}
		
		/// <summary>
		/// A Delete image when the button is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Delete_Enabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FDelete;
				return Result;
			}
			set
			{
				SetDelete(value);
			}
		}
		
		/// <summary>
		/// A Delete image when the button is disabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Delete_Disabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FDelete_Disabled;
				return Result;
			}
			set
			{
				SetDelete_Disabled(value);
			}
		}
		
		/// <summary>
		/// An Edit image when the button is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Edit_Enabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FEdit;
				return Result;
			}
			set
			{
				SetEdit(value);
			}
		}
		
		/// <summary>
		/// An Edit image when the button is disabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Edit_Disabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FEdit_Disabled;
				return Result;
			}
			set
			{
				SetEdit_Disabled(value);
			}
		}
		
		/// <summary>
		/// A First image when the button is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference First_Enabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FFirst;
				return Result;
			}
			set
			{
				SetFirst(value);
			}
		}
		
		/// <summary>
		/// A First image when the button is disabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference First_Disabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FFirst_Disabled;
				return Result;
			}
			set
			{
				SetFirst_Disabled(value);
			}
		}
		
		/// <summary>
		/// An Insert image when the button is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Insert_Enabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FInsert;
				return Result;
			}
			set
			{
				SetInsert(value);
			}
		}
		
		/// <summary>
		/// An Insert image when the button is disabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Insert_Disabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FInsert_Disabled;
				return Result;
			}
			set
			{
				SetInsert_Disabled(value);
			}
		}
		
		/// <summary>
		/// A Last image when the button is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Last_Enabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FLast;
				return Result;
			}
			set
			{
				SetLast(value);
			}
		}
		
		/// <summary>
		/// A Last image when the button is disabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Last_Disabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FLast_Disabled;
				return Result;
			}
			set
			{
				SetLast_Disabled(value);
			}
		}
		
		/// <summary>
		/// A Next image when the button is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Next_Enabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FNext;
				return Result;
			}
			set
			{
				SetNext(value);
			}
		}
		
		/// <summary>
		/// A Next image when the button is disabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Next_Disabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FNext_Disabled;
				return Result;
			}
			set
			{
				SetNext_Disabled(value);
			}
		}
		
		/// <summary>
		/// A Post image when the button is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Post_Enabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FPost;
				return Result;
			}
			set
			{
				SetPost(value);
			}
		}
		
		/// <summary>
		/// A Post image when the button is disabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Post_Disabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FPost_Disabled;
				return Result;
			}
			set
			{
				SetPost_Disabled(value);
			}
		}
		
		/// <summary>
		/// A Prior image when the button is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Prior_Enabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FPrior;
				return Result;
			}
			set
			{
				SetPrior(value);
			}
		}
		
		/// <summary>
		/// A Prior image when the button is disabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Prior_Disabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FPrior_Disabled;
				return Result;
			}
			set
			{
				SetPrior_Disabled(value);
			}
		}
		
		/// <summary>
		/// A Refresh image when the button is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Refresh_Enabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FRefresh;
				return Result;
			}
			set
			{
				SetRefresh(value);
			}
		}
		
		/// <summary>
		/// A Refresh image when the button is disabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public FileReference Refresh_Disabled
		{
			get
			{
				FileReference Result = default(FileReference);
				Result = FRefresh_Disabled;
				return Result;
			}
			set
			{
				SetRefresh_Disabled(value);
			}
		}
		
		#region generated VCL code
		
		/// <summary>
		/// Copies properties, event handlers, and, if not a persistent component, name from Source.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			// These members forward to TPersistentHelper. Their behaviour is whatever that helper
			// defines for this object.
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		/// <summary>
		/// The explicit interface members route to the virtual methods, so an override in a
		/// subclass is also reached through IDesignPersistent.
		/// </summary>
		void Elrevia.Vcl.IDesignPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		/// <summary>
		/// Defines properties for filing that are not defined as published properties of the object.
		/// </summary>
		protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void Elrevia.Vcl.IDesignPersistent.DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		/// <summary>
		/// Returns the component or other object that owns the object being filed in or defined with DefineProperties.
		/// </summary>
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		System.MarshalByRefObject Elrevia.Vcl.IDesignPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		
		/// <summary>
		/// Copies Source to Self.
		/// </summary>
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		/// <summary>
		/// Returns an object's name and the names of all objects that own it, from the root object on down to but not including the object's form.
		/// </summary>
		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		/// <summary>
		/// Returns the interface used for descendent lookup in the ancestral table. Valid for persistent objects only.
		/// </summary>
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		#endregion
		
		#region generated VCL code
		/// <summary>
		/// CSDK equivalent to self.Free;
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// Returns the class type of the object. You can use it for metaclass values and parameters.
		/// </summary>
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Returns the name of the object's class as a string value. Do not localize. 
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(DBNavImagesClassInfo Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		/// <summary>
		/// Compares the name of the object's class to a given string, ignoring case.
		/// </summary>
		[TMethod(4u)]
		public static bool ClassNameIs(DBNavImagesClassInfo Self, string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		/// <summary>
		/// Returns the class type that is the immediate ancestor of the object's class.
		/// </summary>
		[TMethod(4u)]
		public static ClassReference ClassParent(DBNavImagesClassInfo Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		/// <summary>
		/// Returns a pointer to the runtime type information (RTTI) for the object's class.
		/// </summary>
		[TMethod(4u)]
		public static System.Type ClassInfo(DBNavImagesClassInfo Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		/// <summary>
		/// Indicates whether a class is a descendant of another class.
		/// </summary>
		[TMethod(4u)]
		public static bool InheritsFrom(DBNavImagesClassInfo Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		/// <summary>
		/// Determines the entry point of a published method defined in a class.
		/// </summary>
		[TMethod(4u)]
		public static MemberInfo MethodAddress(DBNavImagesClassInfo Self, string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		/// <summary>
		/// Determines the name of the published method that has a given entry point in a given class.
		/// </summary>
		[TMethod(4u)]
		public static string MethodName(DBNavImagesClassInfo Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		/// <summary>
		/// Determines the address of a field in an object.
		/// </summary>
		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Dispatch and Handles the message.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static DBNavImages()
		{
			// Running the unit's class constructor first makes sure its static state is set up
			// before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DBStdCtrls).TypeHandle);
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class DBNavImagesClassInfo : ClassReference
		{
			
			/// <summary>
			/// Provides static members for managing the values and parameters of the class type.
			/// </summary>
			public static DBNavImagesClassInfo Descriptor;
			
			public DBNavImagesClassInfo() : base()
			{
				// The descriptor stands for DBNavImages as a class reference. CreateInstance
				// overrides build that type.
				this.FInstanceTypeHandle = typeof(IW.DBNavImages).TypeHandle;
			}
			
			static DBNavImagesClassInfo()
			{
				// Descriptor is created before the outer class's static constructor is forced to
				// run. Each static constructor triggers the other's unit, and the runtime runs
				// each only once, so this cannot recurse without end.
				Descriptor = new DBNavImagesClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IW.DBNavImages).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				object Result = new DBNavImages();
				return Result;
			}
			
			/// <summary>
			/// The arguments are passed through in the same order as the DBNavImages constructor,
			/// so the same mapping of each parameter to its field applies.
			/// </summary>
			public virtual object CreateInstance(FileReference ACancel, FileReference ADelete, FileReference AEdit, FileReference AFirst, FileReference AInsert, FileReference ALast, FileReference ANext, FileReference APost, FileReference APrior, FileReference ARefresh, FileReference ACancelDisabled, FileReference ADeleteDisabled, FileReference AEditDisabled, FileReference AFirstDisabled, FileReference AInsertDisabled, FileReference ALastDisabled, FileReference ANextDisabled, FileReference APostDisabled, FileReference APriorDisabled, FileReference ARefreshDisabled)
			{
				object Result = new DBNavImages(ACancel, ADelete, AEdit, AFirst, AInsert, ALast, ANext, APost, APrior, ARefresh, ACancelDisabled, ADeleteDisabled, AEditDisabled, AFirstDisabled, AInsertDisabled, ALastDisabled, ANextDisabled, APostDisabled, APriorDisabled, ARefreshDisabled);
				return Result;
			}
		}
		#endregion
	}
}
