/*
 * Holds the cookies of one TWebResponse as a typed TCollection. The item class passed to the
 * constructor decides what the base collection creates. With TCookie.CookieMetaClass.Instance,
 * which TWebResponse passes, Add and the indexer yield TCookie objects; an item class producing
 * other items makes them return null through the as casts. The owning response is kept only for
 * the WebResponse property.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.HTTPApp")]
	public class TCookieCollection : TCollection
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class CookieCollectionMetaClass : TCollection.CollectionClassRef
		{
			public static TCookieCollection.CookieCollectionMetaClass Instance;
			
			public CookieCollectionMetaClass() : 
				base()
			{
				this.FInstanceTypeHandle = typeof (Elrevia.Vcl.TCookieCollection).TypeHandle;
				this.FClassParent = TCollection.CollectionClassRef.SharedInstance;
			}
			
			static CookieCollectionMetaClass()
			{
				TCookieCollection.CookieCollectionMetaClass.Instance = new TCookieCollection.CookieCollectionMetaClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCookieCollection).TypeHandle);
			}
			
			public virtual object CreateInstance(TWebResponse WebResponse, [TAliasType(typeof(TCollectionItem.ItemClassRef))] TCollectionItem.ItemClassRef ItemClass)
			{
				return new TCookieCollection(WebResponse, ItemClass);
			}
		}
		
		internal TWebResponse OwnerResponse;
		
		/// <summary>
		/// Index checks are left to the base indexer; an item that is not a TCookie comes back as
		/// null.
		/// </summary>
		protected internal TCookie GetCookie(int Index)
		{
			return base[Index] as TCookie;
		}
		
		/// <summary>
		/// Copies the given cookie's fields into the existing item with Assign instead of replacing
		/// the object, so references to that item see the new values.
		/// </summary>
		protected internal void SetCookie(int Index, TCookie Cookie)
		{
			this[Index].Assign(Cookie);
			return;
		}
		
		public TCookieCollection(TWebResponse WebResponse, [TAliasType(typeof(TCollectionItem.ItemClassRef))] TCollectionItem.ItemClassRef ItemClass)
			: base(ItemClass)
		{
			OwnerResponse = WebResponse;
		}
		
		public TCookie Add()
		{
			return base.Add() as TCookie;
		}
		
		[Browsable(false)]
		public TWebResponse WebResponse
		{
			get
			{
				return this.OwnerResponse;
			}
		}
		
		[Browsable(false)]
		[System.Runtime.CompilerServices.IndexerName("Items")]
		public TCookie this[int Index]
		{
			get
			{
				return this.GetCookie(Index);
			}
			set
			{
				this.SetCookie(Index, value);
			}
		}
		
		static TCookieCollection()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
		}
	}
}
