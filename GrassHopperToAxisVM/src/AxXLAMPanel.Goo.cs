/*
 * Wraps a cross-laminated timber panel record as a Grasshopper value. A panel is built either from
 * a manufacturer and product name or from a name and its layer thicknesses. Integers cast in
 * become a panel referring to that model id. Casts out give the record itself or its id, with 0
 * when there is no positive id. GetIGHGooList exposes the manufacturer, name and layers one output
 * slot at a time.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.DocObjects;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public class AxXLAMPanel : GH_Goo<Structs.AxXLAMPanel>, IAXISVMImport
    {
        /// <summary>
        /// Copy used by Duplicate: the layer list is rebuilt, the name is copied, and the
        /// manufacturer stays null when the source has none.
        /// </summary>
        public AxXLAMPanel(AxXLAMPanel source = null)
        {
            if (source != null)
            {
                // A new list, so later changes to the source's layers do not reach the copy.
                List<double> layerThicknessesS = [.. source.Value.layerThicknesses.Select(t => t)];

                this.Value = new Structs.AxXLAMPanel(source.Value.manufacturer != null ? string.Copy(source.Value.manufacturer) : null, string.Copy(source.Value.name), layerThicknessesS);
            }
            else
            {
                this.Value = null;
            }
        }

        /// <summary>
        /// Constructor without file
        /// </summary>
        public AxXLAMPanel(string manufacturer, string name)
        {
            // This is the catalog form, which identifies the panel by manufacturer and name
            // instead of by layers.
            this.Value = new Structs.AxXLAMPanel(string.Copy(manufacturer), string.Copy(name));
        }

        /// <summary>
        /// Constructor without file
        /// </summary>
        public AxXLAMPanel(string name, List<double> layerThicknesses)
        {
            // Copying the caller's list keeps later edits to it out of this panel.
            List<double> layerThicknessesS = layerThicknesses.Select(t => t).ToList();

            this.Value = new Structs.AxXLAMPanel(string.Copy(name), layerThicknessesS);
        }

        public AxXLAMPanel() => Value = Structs.AxXLAMPanel.Default;

        /// <summary>
        /// Slot 0 is the manufacturer, slot 1 the name and slot 2 the layers; any other index
        /// yields an empty list.
        /// </summary>
        public List<IGH_Goo> GetIGHGooList(int index)
        {
            List<IGH_Goo> gooList = new List<IGH_Goo>();

            // With no manufacturer the slot holds one null entry rather than nothing, so its count
            // is still 1.
            if (index == 0) gooList.Add(Value.manufacturer != null ? new GH_String(Value.manufacturer) : null);
            else if (index == 1) gooList.Add(new GH_String(Value.name));
            else if (index == 2) gooList.AddRange(Value.layerThicknesses.ConvertAll(x => new GH_Number(x)));

            return gooList;
        }
        public override IGH_Goo Duplicate() => new AxXLAMPanel(this);


        public override bool IsValid => true;

        public override string TypeName => "AxCLTPanel";

        public override string TypeDescription => "AXISVM CLT Panel";



        public override string ToString() => Value?.ToString();

        /// <summary>
        /// A value that converts to an integer becomes a panel referring to that model id; anything
        /// else is refused, and Value is left unchanged.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (GH_Convert.ToInt32(source, out int num, GH_Conversion.Both))
            {
                Value = new Structs.AxXLAMPanel(num);
                return true;
            }

            var @int = new GH_Integer();
            if (GH_Convert.ToGHInteger(source, GH_Conversion.Both, ref @int))
            {
                Value = new Structs.AxXLAMPanel(@int.Value);
                return true;
            }

            return false;
        }

        public override bool CastTo<Q>(ref Q target)
        {
            // Hands over the same record instance, so changes made through the target affect this
            // panel.
            if (Value != null && typeof(Q) == typeof(Structs.IAXISVMItem))
            {
                object v0 = Value;
                target = (Q)v0;
                return true;
            }
            // A missing value or an id of 0 or less gives 0 to an integer target.
            if ((Value == null || !(Value.axisid > 0)) && typeof(Q).IsAssignableFrom(typeof(GH_Integer)))
            {
                object v01 = new GH_Integer(0);
                target = (Q)v01;
                return true;
            }

            // Reached only with a positive id, because the branch above handles null and ids of 0
            // or less.
            if (typeof(Q).IsAssignableFrom(typeof(GH_Integer)))
            {
                object v1 = new GH_Integer(Value.axisid);
                target = (Q)v1;
                return true;
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            AxXLAMPanel axXLAMPanel = (AxXLAMPanel)obj;
            // Equality is decided by the record's Equals, and only the exact same runtime type is
            // compared.
            return axXLAMPanel.Value.Equals(Value);
        }

        public override int GetHashCode()
        {
            // The hash uses the model id alone, so records that compare equal must carry the same
            // id.
            return Value.axisid;
        }
    }
}
