// Stand-in for the AxisVM application (a COM server that cannot run here): saves an in-memory model to a file and loads it back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace AxisVM.Standin
{
    /// <summary>
    /// Plain serialization of a stand-in object tree: values, items and child objects, with the
    /// AxisVM records (structs), enums, arrays and strings they hold. The format is private to the
    /// stand-in.
    /// </summary>
    public static class StandinFile
    {
        sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public new bool Equals(object a, object b) => ReferenceEquals(a, b);
            public int GetHashCode(object o) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
        }

        const string Magic = "AXISVM-STANDIN-MODEL-1";

        enum Tag : byte { Null, Int, Double, Bool, String, Long, Float, Short, Byte, UInt, Enum, Struct, Array, Standin, Item, ObjArray, Other }

        public static void Save(StandinObject root, string path)
        {
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Magic);
                Write(w, root, new HashSet<object>(ReferenceComparer.Instance));
            }
        }

        public static StandinObject Load(string path)
        {
            using (var r = new BinaryReader(File.OpenRead(path)))
            {
                if (r.ReadString() != Magic) throw new InvalidDataException("Not a stand-in model file: " + path);
                return (StandinObject)Read(r, null);
            }
        }

        static void Write(BinaryWriter w, object v, HashSet<object> path)
        {
            switch (v)
            {
                case null: w.Write((byte)Tag.Null); return;
                case StandinObject o when !path.Add(o):
                    // An object that holds one of its own holders is written as empty there.
                    w.Write((byte)Tag.Null);
                    return;
                case StandinObject o:
                    w.Write((byte)Tag.Standin);
                    w.Write(o.GetType().AssemblyQualifiedName);
                    w.Write(o.StdNextUid);
                    w.Write(o.StdValues.Count);
                    foreach (var kv in o.StdValues) { w.Write(kv.Key); Write(w, kv.Value, path); }
                    w.Write(o.StdItems.Count);
                    foreach (var it in o.StdItems) Write(w, it, path);
                    path.Remove(o);
                    return;
                case StandinItem it:
                    w.Write((byte)Tag.Item);
                    w.Write(it.Uid); w.Write(it.Kind ?? ""); w.Write(it.Name ?? "");
                    Write(w, it.Args, path); Write(w, it.Tag, path);
                    return;
                case Enum e: w.Write((byte)Tag.Enum); w.Write(e.GetType().AssemblyQualifiedName); w.Write(Convert.ToInt64(e)); return;
                case int i: w.Write((byte)Tag.Int); w.Write(i); return;
                case double d: w.Write((byte)Tag.Double); w.Write(d); return;
                case bool b: w.Write((byte)Tag.Bool); w.Write(b); return;
                case string s: w.Write((byte)Tag.String); w.Write(s); return;
                case long l: w.Write((byte)Tag.Long); w.Write(l); return;
                case float f: w.Write((byte)Tag.Float); w.Write(f); return;
                case short sh: w.Write((byte)Tag.Short); w.Write(sh); return;
                case byte by: w.Write((byte)Tag.Byte); w.Write(by); return;
                case uint u: w.Write((byte)Tag.UInt); w.Write(u); return;
                case object[] oa:
                    w.Write((byte)Tag.ObjArray); w.Write(oa.Length);
                    foreach (var x in oa) Write(w, x, path);
                    return;
                case Array a:
                    w.Write((byte)Tag.Array);
                    w.Write(a.GetType().GetElementType().AssemblyQualifiedName);
                    w.Write(a.Length);
                    foreach (var x in a) Write(w, x, path);
                    return;
            }
            Type t = v.GetType();
            if (t.IsValueType)
            {
                w.Write((byte)Tag.Struct);
                w.Write(t.AssemblyQualifiedName);
                FieldInfo[] fields = t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                w.Write(fields.Length);
                foreach (var f in fields) { w.Write(f.Name); Write(w, f.GetValue(v), path); }
                return;
            }
            // Anything else (an outside COM object, a delegate) is not part of a saved model.
            w.Write((byte)Tag.Null);
        }

        static object Read(BinaryReader r, StandinObject owner)
        {
            Tag tag = (Tag)r.ReadByte();
            switch (tag)
            {
                case Tag.Null: return null;
                case Tag.Int: return r.ReadInt32();
                case Tag.Double: return r.ReadDouble();
                case Tag.Bool: return r.ReadBoolean();
                case Tag.String: return r.ReadString();
                case Tag.Long: return r.ReadInt64();
                case Tag.Float: return r.ReadSingle();
                case Tag.Short: return r.ReadInt16();
                case Tag.Byte: return r.ReadByte();
                case Tag.UInt: return r.ReadUInt32();
                case Tag.Enum: { Type t = Type.GetType(r.ReadString(), true); return Enum.ToObject(t, r.ReadInt64()); }
                case Tag.ObjArray:
                    {
                        var oa = new object[r.ReadInt32()];
                        for (int i = 0; i < oa.Length; i++) oa[i] = Read(r, owner);
                        return oa;
                    }
                case Tag.Array:
                    {
                        Type et = Type.GetType(r.ReadString(), true);
                        Array a = Array.CreateInstance(et, r.ReadInt32());
                        for (int i = 0; i < a.Length; i++) a.SetValue(Read(r, owner), i);
                        return a;
                    }
                case Tag.Struct:
                    {
                        Type t = Type.GetType(r.ReadString(), true);
                        object s = Activator.CreateInstance(t);
                        int n = r.ReadInt32();
                        for (int i = 0; i < n; i++)
                        {
                            string name = r.ReadString();
                            object fv = Read(r, owner);
                            FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                            if (f != null && (fv == null ? !f.FieldType.IsValueType : f.FieldType.IsInstanceOfType(fv))) f.SetValue(s, fv);
                        }
                        return s;
                    }
                case Tag.Item:
                    {
                        var it = new StandinItem { Uid = r.ReadInt32(), Kind = r.ReadString(), Name = r.ReadString() };
                        it.Args = Read(r, owner) as object[];
                        it.Tag = Read(r, owner);
                        return it;
                    }
                case Tag.Standin:
                    {
                        Type t = Type.GetType(r.ReadString(), true);
                        var o = (StandinObject)Activator.CreateInstance(t);
                        o.StdOwner = owner;
                        o.StdNextUid = r.ReadInt32();
                        int n = r.ReadInt32();
                        for (int i = 0; i < n; i++) { string k = r.ReadString(); o.StdValues[k] = Read(r, o); }
                        n = r.ReadInt32();
                        for (int i = 0; i < n; i++) o.StdItems.Add((StandinItem)Read(r, o));
                        return o;
                    }
            }
            throw new InvalidDataException("Unknown entry in stand-in model file.");
        }
    }
}
