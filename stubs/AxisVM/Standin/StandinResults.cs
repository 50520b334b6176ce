// Stand-in for the AxisVM application (a COM server that cannot run here): plain results sized to the model's items.
using System;

namespace AxisVM.Standin
{
    public partial class StandinObject
    {
        /// <summary>The AxisVM record a result call of this object gives per item or section.</summary>
        Type RecordOf(string method)
        {
            string c = GetType().Name, m = method;
            string name = null;
            if (c.Contains("Displacement")) name = "RDisplacementValues";
            else if (c.Contains("Forces"))
            {
                if (m.Contains("NodalSupport")) name = "RNodalSupportForceValues";
                else if (m.Contains("LineSupport")) name = "RLineSupportForceValues";
                else if (m.Contains("SurfaceSupport")) name = "RSurfaceSupportForces";
                else if (m.Contains("MemberSupport") || m.Contains("MembersSupport") || m.Contains("Gap")) return typeof(double);
                else if (m.Contains("Surface")) name = "RSurfaceForces";
                else if (m.Contains("Spring")) name = "RSpringForceValues";
                else if (m.Contains("LinkElement")) name = "RLinkElementForces";
                else if (m.Contains("EdgeConnection")) name = "REdgeConnectionForces";
                else name = "RLineForceValues";
            }
            else if (c.Contains("Stresses"))
            {
                if (m.Contains("XLAM") || m.Contains("CLT")) name = m.Contains("Efficienc") ? "RXLAMSurfaceEfficiencies" : "RXLAMSurfaceStresses";
                else if (m.Contains("Surface")) name = "RSurfaceStresses";
                else name = "RLineStressValues";
            }
            else if (c.Contains("Reinforcement")) name = "RReinforcements";
            else if (c.Contains("CrackWidth")) name = "RCrackWidths";
            else if (c.Contains("ShearCapacit")) name = "RShearCapacities";
            return name == null ? null : typeof(RPoint3d).Assembly.GetType("AxisVM." + name);
        }

        /// <summary>
        /// The array a result call hands back, made from what the model holds: the items are
        /// picked by the call's name (members, lines, nodes, surfaces, ...), all of them for a
        /// GetAll call and one otherwise; a line or member has two sections (its ends). Counts
        /// give the sections per item, positions run from 0 to 1 along the item, ids give the
        /// item's index, combinations are empty names, and values are plain (zero) records.
        /// </summary>
        protected internal Array StdResultArray(string method, string param, int ordinal, int arrays, Type elementType, object[] args)
        {
            string key = "Nodes";
            int sections = 1;
            if (method.Contains("Member")) { key = "Members"; sections = 2; }
            else if (method.Contains("LinkElement")) key = "LinkElements";
            else if (method.Contains("EdgeConnection")) key = "EdgeConnections";
            else if (method.Contains("Line") || method.Contains("Beam") || method.Contains("Rib") || method.Contains("Truss")
                     || method.Contains("Spring") || method.Contains("Gap")) { key = "Lines"; sections = method.Contains("Spring") ? 1 : 2; }
            else if (method.Contains("Surface")) key = "Surfaces";
            else if (method.Contains("Domain")) key = "Domains";
            else if (method.Contains("NodalSupport")) key = "NodalSupports";

            int items = 1;
            if (method.StartsWith("GetAll"))
            {
                StandinModel model = StdModel;
                items = model != null && model.StdValues.TryGetValue(key, out object c) && c is StandinObject coll ? coll.StdItems.Count : 0;
                // A spring call gives one record per spring line.
                if (method.Contains("Spring") && model?.Lines is StandinLines lines) items = lines.GetFiniteElementCount(ELineType.LT_SPRING);
            }
            string p = param.ToLowerInvariant();
            // A GetAll call that hands back three arrays gives the section counts per item first.
            if (p.Contains("count") || (method.StartsWith("GetAll") && arrays >= 3 && ordinal == 0))
            {
                int[] counts = new int[items];
                for (int i = 0; i < items; i++) counts[i] = sections;
                return counts;
            }
            int n = items * sections;
            if (p.Contains("pos"))
            {
                Array pos = Array.CreateInstance(elementType ?? typeof(double), n);
                for (int i = 0; i < n; i++)
                    pos.SetValue(Convert.ChangeType(sections > 1 ? (double)(i % sections) / (sections - 1) : 0.0, pos.GetType().GetElementType()), i);
                return pos;
            }
            if (p.EndsWith("id") || p.EndsWith("ids"))
            {
                Array ids = Array.CreateInstance(elementType ?? typeof(int), n);
                if (ids.GetType().GetElementType() == typeof(int))
                    for (int i = 0; i < n; i++)
                        ids.SetValue(items == 1 && args.Length > 0 && args[0] is int id ? id : i / sections + 1, i);
                return ids;
            }
            if (p.Contains("combination")) elementType = typeof(string);
            Type et = elementType ?? RecordOf(method) ?? typeof(double);
            Array values = Array.CreateInstance(et, n);
            if (et == typeof(string))
                for (int i = 0; i < n; i++) values.SetValue("", i);
            return values;
        }
    }
}
