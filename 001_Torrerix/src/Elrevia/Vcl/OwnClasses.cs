using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public partial class TCollection
	{
		/// <summary>
		/// Adds the item to the collection: the counterpart of RemoveItem. The item gets the next ID
		/// and its default name, then Added and Changed run.
		/// </summary>
		internal void InsertItem(TCollectionItem Item)
		{
			items.Add(Item);
			Item.collection = this;
			Item.itemId = idCounter;
			idCounter++;
			SetItemName(Item);
			Notify(Item, TCollectionNotification.cnAdded);
			Changed();
			Elrevia.Vcl.Units.Classes.b3195c0903d754ed(this, Item, TOperation.opInsert);
		}
	}

	/// <summary>
	/// The entry a ClassGroup keeps for a registered class name: the class reference, set to null
	/// when the class is unregistered.
	/// </summary>
	internal class l
	{
		private ClassReference classRef;

		public l(ClassReference AClass)
		{
			classRef = AClass;
		}

		public ClassReference GetClassRef()
		{
			return classRef;
		}

		public void SetClassRef(ClassReference AClass)
		{
			classRef = AClass;
		}
	}
}
