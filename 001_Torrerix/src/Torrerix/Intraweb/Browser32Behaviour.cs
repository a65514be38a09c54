/*
 * Holds three boolean settings, each true by default, exposed as browsable properties over
 * internal fields. The TypeConverter attribute lets design-time tools expand the object and
 * rebuild it through the three-argument constructor. A nested factory keeps one static Instance
 * and creates objects through either constructor. Its static constructor builds that Instance and
 * then runs the outer class's static constructor, which in turn runs ServerControllerBaseUnit's.
 */
namespace Torrerix.Intraweb
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using Torrerix.Intraweb.Units;

	[TypeConverter(typeof(Browser32BehaviourConverter))]
	public class Browser32Behaviour : MarshalByRefObject
	{
		internal bool Netscape4Flag;
		internal bool Netscape6Flag;
		internal bool IExplorer4Flag;

		public Browser32Behaviour()
			: base()
		{
			// Called before the flags are assigned, so the three values set below are the ones
			// left in place once construction ends.
			Elrevia.Vcl.TPersistentHelper.Create(this);
			Netscape4Flag = true;
			Netscape6Flag = true;
			IExplorer4Flag = true;
		}

		/// <summary>
		/// The converter finds this constructor by reflection as the one taking three booleans, so
		/// the parameter order Netscape4, Netscape6, IExplorer4 must stay as it is.
		/// </summary>
		public Browser32Behaviour(bool ANetscape4As32, bool ANetscape6As32, bool AIExplorer4As32)
			: base()
		{
			Elrevia.Vcl.TPersistentHelper.Create(this);
			Netscape4Flag = ANetscape4As32;
			Netscape6Flag = ANetscape6As32;
			IExplorer4Flag = AIExplorer4As32;
		}

		[Browsable(true)]
		public bool Netscape4As32
		{
			get
			{
				bool Result = Netscape4Flag;
				return Result;
			}
			set
			{
				Netscape4Flag = value;
			}
		}

		[Browsable(true)]
		public bool Netscape6As32
		{
			get
			{
				bool Result = Netscape6Flag;
				return Result;
			}
			set
			{
				Netscape6Flag = value;
			}
		}

		[Browsable(true)]
		public bool IExplorer4As32
		{
			get
			{
				bool Result = IExplorer4Flag;
				return Result;
			}
			set
			{
				IExplorer4Flag = value;
			}
		}

		static Browser32Behaviour()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ServerControllerBaseUnit).TypeHandle);
		}



		public class Browser32BehaviourFactory : Elrevia.Delphi.ClassReference
		{

			public static Browser32Behaviour.Browser32BehaviourFactory Instance;


			public Browser32BehaviourFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(Browser32Behaviour).TypeHandle;
			}

			static Browser32BehaviourFactory()
			{
				Instance = new Browser32Behaviour.Browser32BehaviourFactory();
				// The outer class's static initialization is forced here, so creating through the
				// factory first still sets up ServerControllerBaseUnit.
				RuntimeHelpers.RunClassConstructor(typeof(Browser32Behaviour).TypeHandle);
			}

			public virtual Object Create()
			{
				return new Browser32Behaviour();
			}

			public virtual Object Create(bool ANetscape4As32, bool ANetscape6As32, bool AIExplorer4As32)
			{
				return new Browser32Behaviour(ANetscape4As32, ANetscape6As32, AIExplorer4As32);
			}

		}
	}
}
