// The plug-in's parameters and goo types: they hold its items, cast them from and to Grasshopper
// types, and write and read what they hold through GH_IO.
using System;
using System.Collections.Generic;
using System.Linq;
using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    public class ParameterTests
    {
        static Type PersistentGoo(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(GH_PersistentParam<>)) return t.GetGenericArguments()[0];
            return null;
        }

        /// <summary>What a parameter's data holds, item by item, as text (a goo's type and its value's public fields).</summary>
        static List<string> Held(IGH_Structure data) => data.AllData(false).Select(g => g == null ? "null" : g.GetType().Name + " " + Host.Fingerprint(g.ScriptVariable())).ToList();

        static IGH_Structure Persistent(IGH_Param p) => (IGH_Structure)p.GetType().GetProperty("PersistentData").GetValue(p);

        /// <summary>These enum goos cast from a number only (their CastFrom reads no names).</summary>
        static readonly string[] NumberOnly = { nameof(ENUM_MemberLocXOrientation), nameof(ENUM_XYDirection) };

        static void SetPersistent(IGH_Param p, params object[] values) => p.GetType().GetMethod("SetPersistentData", new[] { typeof(object[]) }).Invoke(p, new object[] { values });

        [Fact]
        public void Parameters_keep_their_values_when_saved_and_cast_them_from_and_to_Grasshopper_types()
        {
            var faults = new List<string>();
            var doc = Host.NewDocument();
            foreach (var type in Host.ObjectTypes.Where(t => PersistentGoo(t) != null))
            {
                // As created, saved and opened into a fresh parameter: the same persistent value.
                var saved = (IGH_Param)Activator.CreateInstance(type);
                var chunk = new GH_Chunk("param");
                saved.Write(chunk);
                var opened = (IGH_Param)Activator.CreateInstance(type);
                SetPersistent(opened);
                opened.Read(chunk);
                if (!Held(Persistent(saved)).SequenceEqual(Held(Persistent(opened)))) faults.Add($"{type.Name} reopens with [{string.Join(", ", Held(Persistent(opened)))}] for [{string.Join(", ", Held(Persistent(saved)))}]");

                // An enum parameter takes each value set by its number and by its name, and hands it on.
                var goo = PersistentGoo(type);
                var t = goo.GetProperty("Value").PropertyType.GetField("t")?.FieldType;
                if (t == null || !t.IsEnum) continue;
                var input = doc.Add((IGH_Param)Activator.CreateInstance(type));
                foreach (Enum v in Enum.GetValues(t))
                {
                    var given = NumberOnly.Contains(goo.Name) ? new object[] { Convert.ToInt32(v) } : new object[] { Convert.ToInt32(v), v.ToString().ToLowerInvariant() };
                    SetPersistent(input, given);
                    input.ExpireSolution(false);
                    doc.Solve();
                    var got = input.VolatileData.AllData(false).Select(g => g?.ScriptVariable()).Select(x => x?.GetType().GetField("t").GetValue(x)).ToList();
                    if (got.Count != given.Length || got.Any(g => !Equals(g, v))) faults.Add($"{type.Name}: {v} by number and name gives {string.Join(", ", got)}");
                }
            }
            Assert.True(faults.Count == 0, string.Join("\n", faults));

            // Wired: an AXISVM XYZ goes to a point and a vector, a point to an XYZ; a storey to a seismic storey, an id to a storey and back.
            doc = Host.NewDocument();
            var xyz = doc.Add<GH_XYZ>();
            xyz.Set(0, 1.0); xyz.Set(1, 2.0); xyz.Set(2, 3.0);
            var point = doc.Add(new Param_Point()); point.AddSource(xyz.Params.Output[0]);
            var vector = doc.Add(new Param_Vector()); vector.AddSource(xyz.Params.Output[0]);
            var fromPoint = doc.Add(new XYZParameter()); fromPoint.AddSource(point);
            var storey = doc.Add<GH_AxStorey>();
            storey.Set(0, "Roof"); storey.Set(1, 6.0);
            var seismic = doc.Add(new AxSeismicStoreyParameter()); seismic.AddSource(storey.Params.Output[0]);
            var id = doc.Add(new Param_Integer()); id.SetPersistentData(2);
            var byId = doc.Add(new AxStoreyParameter()); byId.AddSource(id);
            var idBack = doc.Add(new Param_Integer()); idBack.AddSource(byId);
            doc.Solve();

            Assert.Equal(new Point3d(1, 2, 3), ((GH_Point)point.VolatileData.AllData(true).Single()).Value);
            Assert.Equal(new Vector3d(1, 2, 3), ((GH_Vector)vector.VolatileData.AllData(true).Single()).Value);
            var back = ((XYZ)fromPoint.VolatileData.AllData(true).Single()).Value;
            Assert.Equal((1.0, 2.0, 3.0), (back.x, back.y, back.z));
            var s = ((AxSeismicStorey)seismic.VolatileData.AllData(true).Single()).Value;
            Assert.Equal(("Roof", 6.0), (s.name, s.z));
            Assert.Equal(2, ((AxStorey)byId.VolatileData.AllData(true).Single()).Value.axisid);
            Assert.Equal(2, ((GH_Integer)idBack.VolatileData.AllData(true).Single()).Value);
        }
    }
}
