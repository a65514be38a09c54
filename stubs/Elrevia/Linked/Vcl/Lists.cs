// Stand-in for the Delphi for .NET VCL Classes unit: TList, TThreadList, TStrings and TStringList, the list
// classes 001 builds on. Written from 001's calls (Add, Insert, Delete, IndexOf, Count, Items/Strings,
// Objects, Values, Names, Text, ...) and from the metaclass members 001's subclasses override.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public class TList : MarshalByRefObject
    {
        private List<object> FList = new List<object>();

        public TList() { }

        public void Free() { Clear(); }

        // the item storage itself: c.List[Index]
        public List<object> List { get { return FList; } }

        /// <summary>
        /// Sets the capacity to 4 or doubles it, unlike the VCL's growth step, which adds 4, 16 or
        /// a quarter of the capacity depending on its size.
        /// </summary>
        public void Expand()
        {
            if (FList.Count == FList.Capacity)
                FList.Capacity = FList.Capacity < 4 ? 4 : FList.Capacity * 2;
        }

        public static void Error(ListErrorClass AClass, string Msg, int Data)
        {
            throw new EListError(Elrevia.Vcl.Units.SysUtils.Format(Msg, new object[] { Data }));
        }

        // laCopy: this list becomes a copy of ListA (the only operation 001 asks for)
        public void Assign(TList ListA, TListAssignOp AOperator, TList ListB)
        {
            if (AOperator == TListAssignOp.laCopy)
            {
                Clear();
                Capacity = ListA.Capacity;
                for (int i = 0; i < ListA.Count; i++)
                    Add(ListA[i]);
            }
        }

        protected internal virtual void Notify(object Instance, TListNotification Action) { }

        public int Count
        {
            get { return FList.Count; }
            set
            {
                while (FList.Count > value) Delete(FList.Count - 1);
                while (FList.Count < value) FList.Add(null);
            }
        }

        public int Capacity
        {
            get { return FList.Capacity; }
            // A capacity below Count is silently ignored here, unlike the VCL, which raises
            // EListError.
            set { if (value >= FList.Count) FList.Capacity = value; }
        }

        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from List&lt;object&gt; in this
        /// stub, unlike the VCL, which raises EListError; the same holds for Delete, Exchange and
        /// Move.
        /// </summary>
        [IndexerName("Items")]
        public object this[int Index]
        {
            get { return FList[Index]; }
            set
            {
                object lOld = FList[Index];
                FList[Index] = value;
                if (lOld != null) Notify(lOld, TListNotification.lnDeleted);
                if (value != null) Notify(value, TListNotification.lnAdded);
            }
        }

        public int Add(object Item)
        {
            FList.Add(Item);
            if (Item != null) Notify(Item, TListNotification.lnAdded);
            return FList.Count - 1;
        }

        public void Insert(int Index, object Item)
        {
            FList.Insert(Index, Item);
            if (Item != null) Notify(Item, TListNotification.lnAdded);
        }

        public void Delete(int Index)
        {
            object lItem = FList[Index];
            FList.RemoveAt(Index);
            if (lItem != null) Notify(lItem, TListNotification.lnDeleted);
        }

        public int Remove(object Item)
        {
            int lIndex = IndexOf(Item);
            if (lIndex >= 0) Delete(lIndex);
            return lIndex;
        }

        public object Extract(object Item)
        {
            int lIndex = IndexOf(Item);
            if (lIndex < 0) return null;
            FList.RemoveAt(lIndex);
            Notify(Item, TListNotification.lnExtracted);
            return Item;
        }

        public int IndexOf(object Item) { return FList.IndexOf(Item); }

        public object First() { return FList[0]; }

        public object Last() { return FList[FList.Count - 1]; }

        public virtual void Clear()
        {
            while (FList.Count > 0) Delete(FList.Count - 1);
        }

        public void Exchange(int Index1, int Index2)
        {
            object lItem = FList[Index1];
            FList[Index1] = FList[Index2];
            FList[Index2] = lItem;
        }

        public void Move(int CurIndex, int NewIndex)
        {
            if (CurIndex == NewIndex) return;
            object lItem = FList[CurIndex];
            FList.RemoveAt(CurIndex);
            FList.Insert(NewIndex, lItem);
        }

        public void Pack() { FList.RemoveAll(x => x == null); }

        public void Sort(Comparison<object> Compare) { FList.Sort(Compare); }
        public void Sort(TListSortCompare Compare) { FList.Sort(new Comparison<object>(Compare)); }

        public IEnumerator GetEnumerator() { return FList.GetEnumerator(); }

        [CLSCompliant(false)]
        public class ListErrorClass : ClassReference
        {
            public static ListErrorClass Ascending = new ListErrorClass();
            public ListErrorClass() { FInstanceTypeHandle = typeof(TList).TypeHandle; }
            public virtual object NewInstance() { return Activator.CreateInstance(InstanceType()); }
            public virtual object CreateInstance() { return Activator.CreateInstance(InstanceType()); }
            public virtual object CreateDefault() { return Activator.CreateInstance(InstanceType()); }
            public virtual object CreateWithOwner(bool AOwnsObjects) { return Activator.CreateInstance(InstanceType(), new object[] { AOwnsObjects }); }
        }

        [CLSCompliant(false)]
        public class fd : ListErrorClass
        {
            public static fd cos = new fd();
            public fd() { FInstanceTypeHandle = typeof(TList).TypeHandle; }
        }
    }

    public class TThreadList : MarshalByRefObject
    {
        private TList FList = new TList();
        private object FLock = new object();

        public TThreadList() { }

        public TList LockList()
        {
            System.Threading.Monitor.Enter(FLock);
            return FList;
        }

        public void UnlockList()
        {
            System.Threading.Monitor.Exit(FLock);
        }

        /// <summary>
        /// A duplicate is always ignored here; the VCL's TThreadList has a Duplicates property that
        /// can also accept or reject one.
        /// </summary>
        public void Add(object Item)
        {
            LockList();
            try { if (FList.IndexOf(Item) < 0) FList.Add(Item); } finally { UnlockList(); }
        }

        public void Remove(object Item)
        {
            LockList();
            try { FList.Remove(Item); } finally { UnlockList(); }
        }

        public void Clear()
        {
            LockList();
            try { FList.Clear(); } finally { UnlockList(); }
        }
    }

    public abstract class TStrings : MarshalByRefObject
    {
        protected int FUpdateCount;

        public abstract string Get(int Index);
        public abstract int GetCount();
        public abstract void Put(int Index, string S);
        public abstract object GetObject(int Index);
        public abstract void PutObject(int Index, object AObject);
        public abstract void Insert(int Index, string S);
        public abstract void Delete(int Index);
        public abstract void Clear();

        public int Count { get { return GetCount(); } }

        public void Free() { }

        public string get_Values(string Name) { return GetValue(Name); }
        public void set_Values(string Name, string Value) { SetValue(Name, Value); }
        public object get_Objects(int Index) { return GetObject(Index); }
        public void set_Objects(int Index, object AObject) { PutObject(Index, AObject); }

        public TStringsObjects Objects { get { return new TStringsObjects(this); } }

        public string this[int Index]
        {
            get { return Get(Index); }
            set { Put(Index, value); }
        }

        // the Strings[] property by its accessor names, as 001 calls it
        public string get_Strings(int Index) { return Get(Index); }
        public void set_Strings(int Index, string S) { Put(Index, S); }

        public virtual int Add(string S)
        {
            int lIndex = GetCount();
            Insert(lIndex, S);
            return lIndex;
        }

        public virtual int AddObject(string S, object AObject)
        {
            int lIndex = Add(S);
            PutObject(lIndex, AObject);
            return lIndex;
        }

        public void AddStrings(TStrings Strings)
        {
            for (int i = 0; i < Strings.Count; i++)
                AddObject(Strings[i], Strings.GetObject(i));
        }

        public virtual void Assign(TStrings Source)
        {
            Clear();
            if (Source != null) AddStrings(Source);
        }

        /// <summary>
        /// Strings and names compare with ordinal case-insensitive rules here, in IndexOfName and
        /// in TStringList's sorting, unlike the VCL, which uses locale-aware AnsiCompareText.
        /// </summary>
        public virtual int IndexOf(string S)
        {
            for (int i = 0; i < GetCount(); i++)
                if (string.Compare(Get(i), S, StringComparison.OrdinalIgnoreCase) == 0) return i;
            return -1;
        }

        public int IndexOfName(string Name)
        {
            for (int i = 0; i < GetCount(); i++)
            {
                string s = Get(i);
                int p = s.IndexOf(NameValueSeparator);
                if (p >= 0 && string.Compare(s.Substring(0, p), Name, StringComparison.OrdinalIgnoreCase) == 0) return i;
            }
            return -1;
        }

        public int IndexOfObject(object AObject)
        {
            for (int i = 0; i < GetCount(); i++)
                if (GetObject(i) == AObject) return i;
            return -1;
        }

        public char NameValueSeparator = '=';

        public string GetName(int Index)
        {
            string s = Get(Index);
            int p = s.IndexOf(NameValueSeparator);
            return p >= 0 ? s.Substring(0, p) : "";
        }

        public string GetValueFromIndex(int Index)
        {
            string s = Get(Index);
            int p = s.IndexOf(NameValueSeparator);
            return p >= 0 ? s.Substring(p + 1) : "";
        }

        public string GetValue(string Name)
        {
            int i = IndexOfName(Name);
            return i >= 0 ? GetValueFromIndex(i) : "";
        }

        public void SetValue(string Name, string Value)
        {
            int i = IndexOfName(Name);
            if (string.IsNullOrEmpty(Value))
            {
                if (i >= 0) Delete(i);
            }
            else if (i >= 0) Put(i, Name + NameValueSeparator + Value);
            else Add(Name + NameValueSeparator + Value);
        }

        public string GetText()
        {
            StringBuilder lBuilder = new StringBuilder();
            for (int i = 0; i < GetCount(); i++)
                lBuilder.Append(Get(i)).Append("\r\n");
            return lBuilder.ToString();
        }

        public virtual void SetText(string Value)
        {
            BeginUpdate();
            try
            {
                Clear();
                if (!string.IsNullOrEmpty(Value))
                {
                    string[] lLines = Value.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                    int lCount = lLines.Length;
                    if (lCount > 0 && lLines[lCount - 1].Length == 0) lCount--;
                    for (int i = 0; i < lCount; i++) Add(lLines[i]);
                }
            }
            finally { EndUpdate(); }
        }

        public string Text
        {
            get { return GetText(); }
            set { SetText(value); }
        }

        public string CommaText
        {
            get
            {
                StringBuilder lBuilder = new StringBuilder();
                for (int i = 0; i < GetCount(); i++)
                {
                    if (i > 0) lBuilder.Append(',');
                    string s = Get(i);
                    // Only space, comma and quote force quoting here; the VCL also quotes strings
                    // that hold tabs or other characters below space.
                    if (s.IndexOfAny(new char[] { ' ', ',', '"' }) >= 0 || s.Length == 0)
                        lBuilder.Append('"').Append(s.Replace("\"", "\"\"")).Append('"');
                    else
                        lBuilder.Append(s);
                }
                return lBuilder.ToString();
            }
            set
            {
                BeginUpdate();
                try
                {
                    Clear();
                    int p = 0;
                    string s = value ?? "";
                    while (p < s.Length)
                    {
                        while (p < s.Length && s[p] <= ' ') p++;
                        if (p >= s.Length) break;
                        StringBuilder lItem = new StringBuilder();
                        if (s[p] == '"')
                        {
                            p++;
                            while (p < s.Length)
                            {
                                if (s[p] == '"')
                                {
                                    if (p + 1 < s.Length && s[p + 1] == '"') { lItem.Append('"'); p += 2; continue; }
                                    p++; break;
                                }
                                lItem.Append(s[p]); p++;
                            }
                        }
                        else
                        {
                            while (p < s.Length && s[p] > ' ' && s[p] != ',') { lItem.Append(s[p]); p++; }
                        }
                        Add(lItem.ToString());
                        while (p < s.Length && s[p] <= ' ') p++;
                        if (p < s.Length && s[p] == ',') p++;
                    }
                }
                finally { EndUpdate(); }
            }
        }

        public void BeginUpdate()
        {
            if (FUpdateCount == 0)
                SetUpdateState(true);
            FUpdateCount++;
        }

        public void EndUpdate()
        {
            FUpdateCount--;
            if (FUpdateCount == 0)
                SetUpdateState(false);
        }

        // start (true) and end (false) of a batch of changes
        protected virtual void SetUpdateState(bool Updating) { }

        public string get_ValueFromIndex(int Index) { return GetValueFromIndex(Index); }

        public void SaveToStream(TStream Stream)
        {
            byte[] lBytes = Encoding.Default.GetBytes(GetText());
            Stream.Write(lBytes, 0, lBytes.Length);
        }

        public void LoadFromStream(TStream Stream)
        {
            System.IO.MemoryStream lData = new System.IO.MemoryStream();
            byte[] lBuffer = new byte[4096];
            int lRead;
            while ((lRead = Stream.Read(ref lBuffer, 0, lBuffer.Length)) > 0)
                lData.Write(lBuffer, 0, lRead);
            SetText(Encoding.Default.GetString(lData.ToArray()));
        }

        public void SaveToFile(string FileName)
        {
            System.IO.File.WriteAllText(FileName, GetText(), Encoding.Default);
        }

        public void LoadFromFile(string FileName)
        {
            SetText(System.IO.File.ReadAllText(FileName, Encoding.Default));
        }

        public TStringsEnumerator GetEnumerator() { return new TStringsEnumerator(this); }
    }

    // Objects[i] of a TStrings
    public struct TStringsObjects
    {
        private TStrings FStrings;
        public TStringsObjects(TStrings AStrings) { FStrings = AStrings; }
        public object this[int Index]
        {
            get { return FStrings.GetObject(Index); }
            set { FStrings.PutObject(Index, value); }
        }
    }

    public class TStringList : TStrings
    {
        private List<string> FStrings = new List<string>();
        private List<object> FObjects = new List<object>();
        private bool FSorted;

        public TStringList() { }

        // OnChanging runs before and OnChange after each change of the list (once around a
        // BeginUpdate/EndUpdate batch).
        public TNotifyEvent OnChange;
        public TNotifyEvent OnChanging;

        public void set_OnChange(TNotifyEvent Value) { OnChange = Value; }
        public void set_OnChanging(TNotifyEvent Value) { OnChanging = Value; }

        protected virtual void Changing()
        {
            if (FUpdateCount == 0 && OnChanging != null)
                OnChanging(this);
        }

        protected virtual void Changed()
        {
            if (FUpdateCount == 0 && OnChange != null)
                OnChange(this);
        }

        protected override void SetUpdateState(bool Updating)
        {
            if (Updating)
                Changing();
            else
                Changed();
        }

        // A sorted list keeps its strings in order; Add puts a new string in its place.
        public bool Sorted
        {
            get { return FSorted; }
            set
            {
                if (value && !FSorted)
                {
                    for (int i = 1; i < FStrings.Count; i++)
                        for (int j = i; j > 0 && string.Compare(FStrings[j - 1], FStrings[j], StringComparison.OrdinalIgnoreCase) > 0; j--)
                        {
                            string lS = FStrings[j]; FStrings[j] = FStrings[j - 1]; FStrings[j - 1] = lS;
                            object lO = FObjects[j]; FObjects[j] = FObjects[j - 1]; FObjects[j - 1] = lO;
                        }
                }
                FSorted = value;
            }
        }

        /// <summary>
        /// A sorted list accepts duplicates here, unlike the VCL, whose default Duplicates setting
        /// dupIgnore returns the existing index without adding.
        /// </summary>
        public override int Add(string S)
        {
            if (!FSorted)
                return base.Add(S);
            int lIndex = 0;
            while (lIndex < FStrings.Count && string.Compare(FStrings[lIndex], S, StringComparison.OrdinalIgnoreCase) < 0)
                lIndex++;
            Insert(lIndex, S);
            return lIndex;
        }

        public override string Get(int Index) { return FStrings[Index]; }
        public override int GetCount() { return FStrings.Count; }
        /// <summary>
        /// Put and Insert don't check Sorted in this stub, unlike the VCL, which raises
        /// EStringListError on a sorted list and so keeps its order.
        /// </summary>
        public override void Put(int Index, string S)
        {
            Changing();
            FStrings[Index] = S;
            Changed();
        }

        public override object GetObject(int Index) { return FObjects[Index]; }

        public override void PutObject(int Index, object AObject)
        {
            Changing();
            FObjects[Index] = AObject;
            Changed();
        }

        public override void Insert(int Index, string S)
        {
            Changing();
            FStrings.Insert(Index, S);
            FObjects.Insert(Index, null);
            Changed();
        }

        public override void Delete(int Index)
        {
            Changing();
            FStrings.RemoveAt(Index);
            FObjects.RemoveAt(Index);
            Changed();
        }

        public override void Clear()
        {
            if (FStrings.Count == 0)
                return;
            Changing();
            FStrings.Clear();
            FObjects.Clear();
            Changed();
        }

        [CLSCompliant(false)]
        public class ia : ClassReference
        {
            public static ia crn = new ia();
            public ia() { FInstanceTypeHandle = typeof(TStringList).TypeHandle; }
            public virtual object CreateInstance() { return Activator.CreateInstance(InstanceType()); }
        }
    }
}
