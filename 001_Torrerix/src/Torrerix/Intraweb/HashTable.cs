/*
 * Stores string-keyed objects in a chained hash table: an array of TList buckets, each holding
 * THashNode key/value pairs. A THashFunc supplied by the caller picks the bucket as the hash
 * modulo BucketCount. A TCompareFunc result of zero marks two keys as equal, so both delegates
 * must agree on what counts as the same key. Add, LookUp and LookUpAndRemove each scan one bucket
 * list, ResizeTable moves every node into a new bucket array, and Dispose frees the nodes and
 * lists. TIdentMapEntry is a separate name/value struct.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Torrerix.Intraweb
{
	/// <summary>
	/// Only a result of zero is tested, meaning the keys are equal, so the sign of other results
	/// has no effect here.
	/// </summary>
	public delegate int TCompareFunc(string S1, string S2);
	/// <summary>
	/// Returns an unsigned 16-bit hash, so bucket indexes derived from it are never negative.
	/// </summary>
	public delegate ushort THashFunc(string AStr);

	[TUnitName("Torrerix.Intraweb.HashTable")]
	public class THashTable : System.IDisposable
	{
		
		
		
		/// <summary>
		/// When null, Add skips its duplicate check, LookUp finds nothing and LookUpAndRemove
		/// removes nothing.
		/// </summary>
		internal TCompareFunc CompareFunc;
		
		/// <summary>
		/// When null, Add stores nothing, while LookUp and LookUpAndRemove throw
		/// EHashTableException.
		/// </summary>
		internal THashFunc HashFunc;
		
		/// <summary>
		/// Bucket count and the modulus for every bucket index; the constructor and ResizeTable
		/// keep it equal to BucketList's length.
		/// </summary>
		internal int BucketCount;
		
		/// <summary>
		/// Each slot stays null until the first Add that hashes to it, then holds a TList of
		/// THashNode objects.
		/// </summary>
		internal Elrevia.Vcl.TList[] BucketList;
		
		
		/// <summary>
		/// Class reference for THashTable; the static constructor creates the shared Instance once,
		/// and CreateInstance builds a table from the same three arguments as the constructor.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class HashTableClassRef : Elrevia.Delphi.ClassReference
		{
			public static THashTable.HashTableClassRef Instance;
			public HashTableClassRef() : base()
			{
				this.FInstanceTypeHandle = typeof(THashTable).TypeHandle;
			}
			static HashTableClassRef()
			{
				THashTable.HashTableClassRef.Instance = new THashTable.HashTableClassRef();
			}
			public virtual object CreateInstance(int size, TCompareFunc CmpFunc, THashFunc HashFunc)
			{
				object Result = default(object);
				Result = new THashTable(size, CmpFunc, HashFunc);
				return Result;
			}
		}
		
		/// <summary>
		/// Sums the node counts of the non-null buckets and divides by BucketCount; for example,
		/// 194 nodes in 97 buckets give 2.0.
		/// </summary>
		internal double ComputeLoadFactor()
		{
			double Result = default(double);
			int i = 0;
			int stop3 = 0;
			Result = 0.0;
			for (i = 0, stop3 = checked(BucketCount - 1); i <= stop3; i++)
			{
				if (BucketList[i] != null)
				{
					Result = checked(Result + BucketList[i].Count);
				}
			}
			return Result / BucketCount;
		}
		
		[BrowsableAttribute(false)]
		public double LoadFactor
		{
			
			get
			{
				double Result = default(double);
				Result = ComputeLoadFactor();
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public int Size
		{
			
			get
			{
				int Result = default(int);
				Result = BucketCount;
				return Result;
			}
		}
		
		/// <summary>
		/// Returns the live bucket array, not a copy, so changes made through it alter the table.
		/// </summary>
		[BrowsableAttribute(false)]
		public Elrevia.Vcl.TList[] Buckets
		{
			
			get
			{
				Elrevia.Vcl.TList[] Result = default(Elrevia.Vcl.TList[]);
				Result = BucketList;
				return Result;
			}
		}
		
		/// <summary>
		/// A size of 3 or less falls back to 97 buckets, while a size of 10 gives 10 buckets.
		/// </summary>
		public THashTable(int size, TCompareFunc CmpFunc, THashFunc HashFunc) : base()
		{
			if (size > 3)
			{
				BucketCount = size;
			}
			else
			{
				BucketCount = 97;
			}
			CompareFunc = CmpFunc;
			this.HashFunc = HashFunc;
			{
				// BucketList is still null at this point, so nothing is copied and the result is a
				// fresh array of BucketCount null slots.
				Elrevia.Vcl.TList[] f = BucketList;
				int n = BucketCount;
				Elrevia.Vcl.TList[] p = default(Elrevia.Vcl.TList[]);
				Elrevia.Vcl.TList[] s = default(Elrevia.Vcl.TList[]);
				p = f;
				s = new Elrevia.Vcl.TList[System.Math.Max(n, 0)];
				if (n > 0)
				{
					if (p != null)
					{
						int cp = System.Math.Min(p.Length, n);
						if (cp > 0)
						{
							System.Array.Copy(p, s, cp);
						}
					}
				}
				BucketList = s;
			}
			int i = 0;
			int stop = 0;
			for (i = 0, stop = checked(BucketCount - 1); i <= stop; i++)
			{
				BucketList[i] = null;
			}
		}
		
		/// <summary>
		/// Frees every node in every bucket, then each bucket list, and swaps in an empty array;
		/// Disposed_ makes later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				int i = 0;
				int stop7 = 0;
				for (i = 0, stop7 = checked(BucketCount - 1); i <= stop7; i++)
				{
					if (BucketList[i] != null)
					{
						int j = 0;
						int stop9 = 0;
						for (j = 0, stop9 = checked(BucketList[i].Count - 1); j <= stop9; j++)
						{
							(BucketList[i][j] as THashNode).Free();
						}
						BucketList[i].Free();
					}
				}
				BucketList = new Elrevia.Vcl.TList[0];
				Disposed_ = true;
			}
		}
		
		protected internal bool Disposed_;
		
		public void Add(string AKey, object AValue)
		{
			checked
			{
				int i = 0;
				int u = 0;
				int stop5 = 0;
				THashNode V = default(THashNode);
				if ((HashFunc != null))
				{
					// The hash is a ushort, so the modulus lands in 0..BucketCount-1; a hash of
					// 200 with 97 buckets picks bucket 6.
					i = HashFunc(AKey) % BucketCount;
				}
				else
				{
					// -1 marks the missing hash function, so the key and value are not stored.
					i = -1;
				}
				if (i > -1)
				{
					if (BucketList[i] == null)
					{
						BucketList[i] = new Elrevia.Vcl.TList();
					}
					// A linear scan of the bucket; an equal key throws EHashTableException before
					// anything is added, so with CompareFunc set each key appears at most once.
					for (u = 0, stop5 = BucketList[i].Count - 1; u <= stop5; u++)
					{
						if ((CompareFunc != null))
						{
							if (CompareFunc(AKey, (BucketList[i][u] as THashNode).Key) == 0)
							{
								throw new EHashTableException(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 868790299)));
							}
						}
					}
					V = new THashNode();
					V.Key = AKey;
					V.Value = AValue;
					BucketList[i].Add(V);
				}
			}
		}
		
		/// <summary>
		/// Returns the value of the first node in the key's bucket whose key compares equal, or
		/// null when the bucket is empty or nothing matches, so a stored null value looks the same
		/// as a missing key.
		/// </summary>
		public object LookUp(string AKey)
		{
			object Result = default(object);
			checked
			{
				int i = 0;
				int v = 0;
				int stop7 = 0;
				Result = null;
				if ((HashFunc != null))
				{
					i = HashFunc(AKey) % BucketCount;
				}
				else
				{
					i = -1;
				}
				if (i > -1)
				{
					if (BucketList[i] != null)
					{
						for (v = 0, stop7 = BucketList[i].Count - 1; v <= stop7; v++)
						{
							if ((CompareFunc != null))
							{
								if (CompareFunc(AKey, (BucketList[i][v] as THashNode).Key) == 0)
								{
									Result = (BucketList[i][v] as THashNode).Value;
									return Result;
								}
							}
						}
					}
					else
					{
						Result = default(object);
					}
				}
				else
				{
					throw new EHashTableException(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2099749227)));
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Works like LookUp, but on a match it also removes the node from its bucket list and
		/// frees it, returning the value read before the free; it returns null when nothing
		/// matches.
		/// </summary>
		public object LookUpAndRemove(string AKey)
		{
			object Result = default(object);
			checked
			{
				int i = 0;
				int v = 0;
				int stop8 = 0;
				THashNode w = default(THashNode);
				Result = null;
				if ((HashFunc != null))
				{
					i = HashFunc(AKey) % BucketCount;
				}
				else
				{
					i = -1;
				}
				if (i > -1)
				{
					if ((BucketList[i] != null)
								&& (CompareFunc != null))
					{
						for (v = 0, stop8 = BucketList[i].Count - 1; v <= stop8; v++)
						{
							if (CompareFunc(AKey, (BucketList[i][v] as THashNode).Key) == 0)
							{
								w = BucketList[i][v] as THashNode;
								Result = w.Value;
								BucketList[i].Remove(w);
								w.Free();
								return Result;
							}
						}
					}
				}
				else
				{
					throw new EHashTableException(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2066051720)));
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Rehashes every node with HashFunc modulo the new size into a new bucket array, reusing
		/// the node objects and freeing each old list. A node with hash 200 moves from bucket 6 of
		/// 97 to bucket 0 of 50. A size of zero or less throws EHashTableException and leaves the
		/// table unchanged.
		/// </summary>
		public void ResizeTable(int Size)
		{
			checked
			{
				if (Size > 0)
				{
					int i = 0;
					int u = 0;
					int x = 0;
					int stop12 = 0;
					int stop14 = 0;
					Elrevia.Vcl.TList[] v = new Elrevia.Vcl.TList[Size];
					for (i = 0, stop12 = Size - 1; i <= stop12; i++)
					{
						v[i] = null;
					}
					for (i = 0, stop12 = BucketCount - 1; i <= stop12; i++)
					{
						if (BucketList[i] != null)
						{
							for (x = 0, stop14 = BucketList[i].Count - 1; x <= stop14; x++)
							{
								u = HashFunc((BucketList[i][x] as THashNode).Key) % Size;
								if (v[u] == null)
								{
									v[u] = new Elrevia.Vcl.TList();
								}
								v[u].Add(BucketList[i][x] as THashNode);
							}
							BucketList[i].Free();
						}
					}
					// The new array and count are set together only after all nodes have moved,
					// keeping BucketCount equal to the array length.
					BucketList = v;
					BucketCount = Size;
				}
				else
				{
					throw new EHashTableException(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1550978433)));
				}
			}
		}
		
		/// <summary>
		/// Forwards to TObjectHelper.Free, just as each class-reference helper below forwards to
		/// the TObjectHelper method of the same name.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Each static helper takes the class reference as Self and passes it through unchanged.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(THashTable.HashTableClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(THashTable.HashTableClassRef Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(THashTable.HashTableClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(THashTable.HashTableClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(THashTable.HashTableClassRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(THashTable.HashTableClassRef Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(THashTable.HashTableClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
	
	/// <summary>
	/// One key/value entry in a bucket list; THashTable hashes and compares Key and returns Value.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.HashTable")]
	public class THashNode
	{
		public string Key;
		public object Value;
		
		public THashNode()
		{
		}
		
		/// <summary>
		/// Class reference for THashNode; CreateInstance returns a node whose Key and Value are
		/// null.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class HashNodeClassRef : Elrevia.Delphi.ClassReference
		{
			public static THashNode.HashNodeClassRef Instance;
			public HashNodeClassRef() : base()
			{
				this.FInstanceTypeHandle = typeof(THashNode).TypeHandle;
			}
			static HashNodeClassRef()
			{
				THashNode.HashNodeClassRef.Instance = new THashNode.HashNodeClassRef();
			}
			public virtual object CreateInstance()
			{
				object Result = default(object);
				Result = new THashNode();
				return Result;
			}
		}
		
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(THashNode.HashNodeClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(THashNode.HashNodeClassRef Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(THashNode.HashNodeClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(THashNode.HashNodeClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(THashNode.HashNodeClassRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(THashNode.HashNodeClassRef Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(THashNode.HashNodeClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
namespace Elrevia.Vcl
{
	/// <summary>
	/// Pairs an integer with a name; LayoutKind.Auto lets the runtime choose the field order, so
	/// the struct has no fixed memory layout.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct TIdentMapEntry
	{
		public int Value;
		
		public string Name;
	}
}
