/*
 * Publishes the inherited list items, selected index and multi-select setting as browsable
 * properties, each passing reads and writes straight to the base. The static constructor runs the
 * list-box unit's class constructor first, so that unit's initialisation precedes any use. The
 * nested factory constructs the list box with or without an owner.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using CultureInfo = System.Globalization.CultureInfo;

using Graphics = System.Drawing.Graphics;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.CompListBoxWAP")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(ListBoxWAP), "ListBoxWAP.bmp")]
	public class ListBoxWAP : CustomListBoxWAP
	{
        /// <summary>
        /// Redeclared with new so the property is browsable. Assigning replaces the base list
        /// through the base setter.
        /// </summary>
        [Browsable(true)]
        public new TDotNetStringList Items
        {
        	get
        	{
				return base.Items;
			}
			[param: In] set
			{
				base.Items = value;
			}
		}// get_Items ..
        
        [Browsable(true)]
        public new int ItemIndex
        {
        	get
        	{
				return base.ItemIndex;
			}
			set
			{
				base.ItemIndex = value;
			}
		}// get_ItemIndex ..
        
        [Browsable(true)]
        public new bool MultiSelect
        {
        	get
        	{
				return base.MultiSelect;
			}
			[param: In] set
			{
				base.MultiSelect = value;
			}
		}// get_MultiSelect ..
		
        static ListBoxWAP()
        {
        	RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompListBoxWAP).TypeHandle);
        }
  
        public ListBoxWAP()
        {}
        
        public ListBoxWAP(TPlatformComponent AOwner) : base(AOwner)
        {}
        
		/// <summary>
		/// Registers ListBoxWAP's type handle with CustomListBoxWAP's factory as parent. Both
		/// CreateInstance overloads call the matching constructor directly.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ListBoxWAPFactory : CustomListBoxWAP.CustomListBoxWAPFactory
		{
			public static ListBoxWAPFactory Instance97 = new ListBoxWAPFactory();
			
			static ListBoxWAPFactory()
			{
				RuntimeHelpers.RunClassConstructor(typeof(ListBoxWAP).TypeHandle);
			}// ListBoxWAPFactory static ..
			
			public ListBoxWAPFactory()
			{
				this.FInstanceTypeHandle = typeof(ListBoxWAP).TypeHandle;
				this.FClassParent = CustomListBoxWAP.CustomListBoxWAPFactory.Instance57;
			}// ListBoxWAPFactory.ListBoxWAPFactory ..
			
			public override object CreateInstance()
			{
				return new ListBoxWAP();
			}// ListBoxWAPFactory.CreateInstance ..
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new ListBoxWAP(AOwner);
			}// ListBoxWAPFactory.CreateInstance ..
			
		}// ListBoxWAPFactory ..
        
	}// ListBoxWAP ..
}
