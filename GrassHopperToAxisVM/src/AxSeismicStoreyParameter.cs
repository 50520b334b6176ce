/*
 * Wraps a seismic storey, made of a name and a z value, as Grasshopper data and exposes it through
 * a persistent parameter placed in the fifth toolbar section among obscure items. Duplicating
 * rebuilds the struct from those two fields, and the prompts return a default storey or an empty
 * list without user input.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using System.Collections.Generic;
using Rhino.Display;
using Grasshopper.Kernel.Attributes;
using System.Windows.Forms;
using Rhino.UI;
using Rhino.DocObjects;
using System.Drawing;
using static System.Net.Mime.MediaTypeNames;
using GrassHopperToAxisVM.Properties;

/// <summary>
/// AxSeismicStoreyParameter.cs : Conversion of Structs\AxSeismicStorey.cs to 
/// AXISVM - Grasshopper equivalence.
/// </summary>
namespace GrassHopperToAxisVM
{
    public class AxSeismicStorey : GH_Goo<Structs.AxSeismicStorey>
    {
        public AxSeismicStorey(AxSeismicStorey source)
        {
            // string.Copy gives the duplicate its own string instance for the name, and a null
            // name makes it throw ArgumentNullException.
            Value = new Structs.AxSeismicStorey(string.Copy(source.Value.name), source.Value.z);
        }
        public AxSeismicStorey(string name, double z)
        {
            // The name and z value pass straight to the struct.
            Value = new Structs.AxSeismicStorey(name, z);
        }

        public AxSeismicStorey()
        {
            Value = Structs.AxSeismicStorey.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxSeismicStorey(this);
        }

        public override bool IsValid => true;

        public override string TypeName => "AxSeismicStorey";

        public override string TypeDescription => "AXISVM Seismic Storey.";

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // A type mismatch or null ends the comparison before the cast.
            if (obj == null || !GetType().Equals(obj.GetType()))
                return false;

            AxSeismicStorey other = (AxSeismicStorey)obj;

            // Equality is whatever the struct's Equals decides for name and z.
            return Value.Equals(other.Value);
        }
        public override int GetHashCode()
        {
            // A fixed hash of 0 is consistent with any Equals result, so every storey lands in the
            // same hash bucket.
            return 0;
        }
    }
    public class AxSeismicStoreyParameter : GH_PersistentParam<AxSeismicStorey>
    {
        public AxSeismicStoreyParameter()
          : base("AXISVM Seismic Storey", "AxSeiS", "AXISVM Seismic Storey Parameter.",
              "AXISVM", " Params")
        {
        }


        /// <summary>
        /// The parameter is listed in the fifth section and shown only when obscure objects are
        /// displayed.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Resource1.ip_AxSeismicStorey;


        /// <summary>
        /// The parameter is recreated from saved files through this id.
        /// </summary>
        public override Guid ComponentGuid => new Guid("3cb3bbea-6e1b-4725-aea4-d7c81672c5a1");

        protected override GH_GetterResult Prompt_Singular(ref AxSeismicStorey value)
        {
            // Returns a default storey and reports success without asking the user.
            value = new AxSeismicStorey();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxSeismicStorey> values)
        {
            // Returns an empty list and still reports success.
            values = new List<AxSeismicStorey>();
            return GH_GetterResult.success;
        }
    }
}
