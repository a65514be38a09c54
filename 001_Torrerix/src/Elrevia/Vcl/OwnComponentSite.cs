/*
 * Holds the per-component state that TComponentHelper's static methods read and write, together
 * with the helper's renaming and removal steps, which act on a Component passed as Self.
 * RemoveComponent and SetName both bracket the change with SetReference, so the owner's references
 * follow the component's name. The Torrerix.Intraweb enumerators keep a position into a string
 * list or an owned collection.
 */
using Elrevia.Delphi;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The state TComponentHelper keeps for each component: owner, owned components, name, tag,
	/// design info, free-notification list and the component state and style flags.
	/// </summary>
	public partial class TComponentSite
	{
		internal Component component;
		internal bool designMode;
		internal Component FOwner;
		internal TList FComponents;
		internal string FName;
		internal object FTag;
		internal int FDesignInfo;
		internal TList FFreeNotifies;
		internal TComponentState FComponentState;
		internal TComponentStyle FComponentStyle;
		
		/// <summary>
		/// Only the component and its owner are set here; the lists, name, tag and flags start at
		/// their defaults.
		/// </summary>
		public TComponentSite(Component AInstance, Component AOwner)
		{
			component = AInstance;
			FOwner = AOwner;
		}
		
		internal Component ownerComponent
		{
			get { return FOwner; }
		}
		
		internal TList components
		{
			get { return FComponents; }
		}
		
		internal string name
		{
			get { return FName; }
			set { FName = value; }
		}
		
		public partial class ComponentSiteMetaclass
		{
			internal static TComponentSite.ComponentSiteMetaclass instance;
		}
	}
	
	public partial class TComponentHelper
	{
		/// <summary>
		/// The owner first validates renaming the component to an empty name and is notified of its
		/// removal; then the reference is cleared and Remove runs.
		/// </summary>
		public static void RemoveComponent(Component Self, Component AComponent)
		{
			(Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper)) as IComponentBase).ValidateRename(AComponent, get_Name(AComponent), "");
			(Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper)) as IComponentBase).Notification(AComponent, TOperation.opRemove);
			SetReference(AComponent, false);
			Remove(Self, AComponent);
		}
		
		public static void SetName(Component Self, [System.Runtime.InteropServices.In] [TComponentName] string NewName)
		{
			if (get_Name(Self) != NewName)
			{
				if (get_Owner(Self) != null)
					(Elrevia.Delphi.Units.System.GetClassHelper(get_Owner(Self), typeof(TComponentHelper)) as IComponentBase).ValidateRename(Self, get_Name(Self), NewName);
				else
					ValidateRename(Self, null, get_Name(Self), NewName);
				// The reference is cleared under the old name and set again under the new one; a
				// component without an owner validates its own rename.
				SetReference(Self, false);
				ChangeName(Self, NewName);
				SetReference(Self, true);
			}
		}
	}
}

namespace Torrerix.Intraweb
{
	internal partial class StringListEnumerator
	{
		internal int position;
		internal TDotNetStringList stringList;
		
		protected internal partial class StringListEnumeratorClass
		{
			internal static StringListEnumerator.StringListEnumeratorClass instance;
		}
	}
	
	internal partial class OwnedCollectionEnumerator
	{
		internal int position;
		internal OwnedCollection collection;
		
		protected internal partial class OwnedCollectionEnumeratorClass
		{
			internal static OwnedCollectionEnumerator.OwnedCollectionEnumeratorClass instance;
		}
	}
}
