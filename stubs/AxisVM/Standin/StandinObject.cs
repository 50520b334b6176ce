// Stand-in for the AxisVM application (a COM server that cannot run here): the common base of its in-memory objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace AxisVM.Standin
{
    /// <summary>
    /// One item of a stand-in collection: its 1-based place in the owner's list is its index, its
    /// uid never changes, Args holds what it was added with by a call of Kind (e.g. "AddNodalForce"),
    /// Tag the object that stands for it (a material, a cross-section) if it has one.
    /// </summary>
    public class StandinItem
    {
        public int Uid;
        public string Kind;
        public object[] Args;
        public string Name = "";
        public object Tag;
    }

    /// <summary>
    /// Base of every stand-in object. What is set through properties, get_/set_ pairs and Set/Get
    /// calls is kept in StdValues under "name|key..." and read back from there; items added
    /// through Add/BulkAdd calls are kept in StdItems (1-based index, uid that never changes);
    /// child objects (collections, settings, results) are made once and kept, with this object as
    /// their StdOwner. The Std prefix keeps these apart from the AxisVM members.
    /// </summary>
    public partial class StandinObject
    {
        /// <summary>The AxisVM true and false.</summary>
        public const ELongBoolean StdTrue = ELongBoolean.lbTrue, StdFalse = ELongBoolean.lbFalse;

        public StandinObject StdOwner;
        public Dictionary<string, object> StdValues = new Dictionary<string, object>();
        public List<StandinItem> StdItems = new List<StandinItem>();
        public int StdNextUid = 1;

        /// <summary>The model this object belongs to (itself for a model), or null.</summary>
        public StandinModel StdModel
        {
            get
            {
                for (StandinObject o = this; o != null; o = o.StdOwner)
                    if (o is StandinModel m) return m;
                return null;
            }
        }

        public static string StdKey(string name, object[] args)
        {
            if (args == null || args.Length == 0) return name;
            return name + "|" + string.Join("|", args.Select(a => Convert.ToString(a is Enum ? Convert.ToInt64(a) : a, CultureInfo.InvariantCulture)));
        }

        // ---- values ----

        protected internal T StdGet<T>(string name, params object[] args)
        {
            if (StdValues.TryGetValue(StdKey(name, args), out object v) && v is T t) return t;
            return StdDefault<T>();
        }

        protected internal T StdGetOrCreate<T>(string name, Func<StandinObject> make, params object[] args)
        {
            string key = StdKey(name, args);
            if (StdValues.TryGetValue(key, out object v) && v is T t) return t;
            StandinObject child = make();
            child.StdOwner = this;
            StdValues[key] = child;
            return (T)(object)child;
        }

        protected internal void StdSet(string name, object value, params object[] args)
        {
            if (value is StandinObject child && child.StdOwner == null && !ReferenceEquals(child, this)) child.StdOwner = this;
            StdValues[StdKey(name, args)] = value;
        }

        public bool StdHas(string name, params object[] args) => StdValues.ContainsKey(StdKey(name, args));

        /// <summary>Stores the value records of a SetX(keys..., values...) call.</summary>
        protected internal int StdStore(string name, object[] keys, object[] values)
        {
            StdValues[StdKey("#" + name, keys)] = values;
            return 1;
        }

        /// <summary>The value records stored by SetX for these keys, or null.</summary>
        protected internal object[] StdFetch(string name, object[] keys)
        {
            return StdValues.TryGetValue(StdKey("#" + name, keys), out object v) ? v as object[] : null;
        }

        /// <summary>The i-th stored value if it fits T, else the fallback.</summary>
        protected internal static T StdPick<T>(object[] stored, int i, T fallback)
        {
            if (stored != null && i < stored.Length && stored[i] is T t) return t;
            return fallback;
        }

        /// <summary>Stores one value record per id of a BulkSetX(ids, values...) call.</summary>
        protected internal int StdBulkStore(string name, Array ids, params Array[] values)
        {
            if (ids == null) return 0;
            int i = 0;
            foreach (object id in ids)
            {
                object[] rec = new object[values.Length];
                for (int k = 0; k < values.Length; k++)
                    rec[k] = values[k] != null && i < values[k].Length ? values[k].GetValue(values[k].GetLowerBound(0) + i) : null;
                StdStore(name, new[] { id }, rec);
                i++;
            }
            return i;
        }

        /// <summary>An array with the k-th stored value of each id (default where none is stored).</summary>
        protected internal Array StdBulkFetch(string name, Array ids, int k, Type elementType)
        {
            int n = ids == null ? 0 : ids.Length;
            if (elementType == null)
            {
                elementType = typeof(int);
                if (ids != null)
                    foreach (object id in ids)
                    {
                        object[] r = StdFetch(name, new[] { id });
                        if (r != null && k < r.Length && r[k] != null) { elementType = r[k].GetType(); break; }
                    }
            }
            Array result = Array.CreateInstance(elementType, n);
            int i = 0;
            if (ids != null)
                foreach (object id in ids)
                {
                    object[] rec = StdFetch(name, new[] { id });
                    if (rec != null && k < rec.Length && rec[k] != null && elementType.IsInstanceOfType(rec[k]))
                        result.SetValue(rec[k], i);
                    i++;
                }
            return result;
        }

        public static T StdDefault<T>()
        {
            if (typeof(T) == typeof(string)) return (T)(object)"";
            if (typeof(T) == typeof(Array)) return (T)(object)new int[0];
            return default(T);
        }

        public static Array StdEmptyArray(Type elementType) => Array.CreateInstance(elementType, 0);

        // ---- items ----

        public int StdCount => StdItems.Count;

        public StandinItem StdItemAt(int index) => index >= 1 && index <= StdItems.Count ? StdItems[index - 1] : null;

        protected internal int StdAdd(string kind, params object[] args)
        {
            StdItems.Add(new StandinItem { Uid = StdNextUid++, Kind = kind, Args = args });
            return StdItems.Count;
        }

        protected internal int StdAddNamed(string kind, string name, params object[] args)
        {
            int index = StdAdd(kind, args);
            StdItems[index - 1].Name = name ?? "";
            return index;
        }

        /// <summary>Adds one item per element and returns their 1-based indices.</summary>
        protected internal Array StdBulkAdd(string kind, Array elements, params Array[] more)
        {
            int n = elements == null ? 0 : elements.Length;
            int[] ids = new int[n];
            for (int i = 0; i < n; i++)
            {
                object[] args = new object[1 + more.Length];
                args[0] = elements.GetValue(elements.GetLowerBound(0) + i);
                for (int k = 0; k < more.Length; k++)
                    args[1 + k] = more[k] != null && i < more[k].Length ? more[k].GetValue(more[k].GetLowerBound(0) + i) : null;
                ids[i] = StdAdd(kind, args);
            }
            return ids;
        }

        protected internal int StdDelete(int index)
        {
            if (index < 1 || index > StdItems.Count) return -1;
            StdItems.RemoveAt(index - 1);
            return 1;
        }

        /// <summary>Deletes the items marked Selected (set_Selected), from the highest index down, and forgets the marks; gives back their indices.</summary>
        protected internal List<int> StdDeleteSelected()
        {
            var selected = Enumerable.Range(1, StdItems.Count).Where(i => StdGet<ELongBoolean>("Selected", i) != StdFalse).Reverse().ToList();
            foreach (int i in selected) StdDelete(i);
            foreach (string key in StdValues.Keys.Where(k => k.StartsWith("Selected|")).ToList()) StdValues.Remove(key);
            return selected;
        }

        protected internal int StdClear()
        {
            int n = StdItems.Count;
            StdItems.Clear();
            return Math.Max(n, 1);
        }

        /// <summary>
        /// Adds an item that is an object of its own (a material, a cross-section, ...): the object
        /// is kept as the item's Tag and gets the item's name and uid.
        /// </summary>
        protected internal int StdAddChild(string kind, Func<StandinObject> make, string name, object[] props, params object[] args)
        {
            StandinObject child = make();
            child.StdOwner = this;
            int index = StdAdd(kind, args);
            StandinItem item = StdItems[index - 1];
            item.Tag = child;
            item.Name = name ?? "";
            child.StdValues["Name"] = item.Name;
            child.StdValues["UID"] = item.Uid;
            // An enum given to the Add call (a design code, a type) is what the new object reports
            // under the enum's name without its leading E (ENationalDesignCode -> NationalDesignCode).
            foreach (object a in args)
                if (a is Enum e && e.GetType().Name.Length > 1)
                    child.StdValues[e.GetType().Name.Substring(1)] = e;
            // What the Add call gives under a property's name (h, b, Rho, ...) is what the new
            // object reports for that property.
            if (props != null)
                for (int i = 0; i + 1 < props.Length; i += 2)
                    child.StdValues[(string)props[i]] = props[i + 1];
            StdOnAdded(kind, child, args);
            return index;
        }

        /// <summary>Puts a new object, made as an Add call of that kind would, in place of the item at index.</summary>
        protected internal int StdReplaceChild(string kind, int index, Func<StandinObject> make, string name, object[] props, params object[] args)
        {
            StandinItem item = StdItemAt(index);
            if (item == null) return -1;
            StandinObject child = make();
            child.StdOwner = this;
            item.Kind = kind;
            item.Args = args;
            item.Tag = child;
            if (name != null) item.Name = name;
            child.StdValues["Name"] = item.Name;
            child.StdValues["UID"] = item.Uid;
            foreach (object a in args)
                if (a is Enum e && e.GetType().Name.Length > 1)
                    child.StdValues[e.GetType().Name.Substring(1)] = e;
            // What the Add call gives under a property's name (h, b, Rho, ...) is what the new
            // object reports for that property.
            if (props != null)
                for (int i = 0; i + 1 < props.Length; i += 2)
                    child.StdValues[(string)props[i]] = props[i + 1];
            StdOnAdded(kind, child, args);
            return index;
        }

        /// <summary>Lets a collection fill in what its Add call says about the new item.</summary>
        protected internal virtual void StdOnAdded(string kind, StandinObject child, object[] args) { }

        /// <summary>The object kept for the item at index (made if the item has none).</summary>
        protected internal T StdChildAt<T>(int index, Func<StandinObject> make)
        {
            StandinItem item = StdItemAt(index);
            if (item == null) return StdGetOrCreate<T>("Item", make, index);
            if (!(item.Tag is T))
            {
                StandinObject child = make();
                child.StdOwner = this;
                child.StdValues["Name"] = item.Name;
                child.StdValues["UID"] = item.Uid;
                item.Tag = child;
            }
            return (T)item.Tag;
        }

        public string StdItemName(int index)
        {
            StandinItem item = StdItemAt(index);
            if (item == null) return StdGet<string>("Name", index);
            return item.Tag is StandinObject c ? c.StdGet<string>("Name") : item.Name;
        }

        public void StdSetItemName(int index, string name)
        {
            StandinItem item = StdItemAt(index);
            if (item == null) { StdSet("Name", name, index); return; }
            item.Name = name;
            if (item.Tag is StandinObject c) c.StdValues["Name"] = name;
        }

        protected internal int StdUid(int index) => StdItemAt(index)?.Uid ?? 0;

        protected internal Array StdBulkUids(Array indices)
        {
            int[] uids = new int[indices == null ? 0 : indices.Length];
            int i = 0;
            if (indices != null) foreach (object x in indices) uids[i++] = StdUid(Convert.ToInt32(x));
            return uids;
        }

        protected internal int StdIndexOfUid(int uid)
        {
            int i = StdItems.FindIndex(x => x.Uid == uid);
            return i < 0 ? 0 : i + 1;
        }

        protected internal int StdIndexOfName(string name)
        {
            int i = StdItems.FindIndex(x => (x.Tag is StandinObject c ? c.StdGet<string>("Name") : x.Name) == name);
            return i < 0 ? 0 : i + 1;
        }
    }
}
