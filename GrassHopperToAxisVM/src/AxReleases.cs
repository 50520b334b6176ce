/*
 * Wraps a set of seven AxRelease values, named x, y, z, xx, yy, zz and ew, as Grasshopper goo, and
 * supplies a hidden persistent parameter for it. Unlike the load wrappers, it copies by rebuilding
 * the record from its components instead of cloning, and it has no viewport preview.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    //! \brief A Goo for <see cref="AxReleases"/>
    public class AxReleases : GH_Goo<Structs.AxReleases> {
        public AxReleases(AxReleases cop)
        {
            // Builds a new record from the source's seven components. A null source or a null
            // Value throws.
            Value = new Structs.AxReleases(cop.Value.x, cop.Value.y, cop.Value.z, cop.Value.xx, cop.Value.yy, cop.Value.zz, cop.Value.ew);
        }
        public AxReleases(Structs.AxRelease x,
                          Structs.AxRelease y,
                          Structs.AxRelease z,
                          Structs.AxRelease xx,
                          Structs.AxRelease yy,
                          Structs.AxRelease zz,
                          Structs.AxRelease ew)
        {
            // Arguments keep the record's order: x, y, z, xx, yy, zz, ew.
            Value = new Structs.AxReleases(x, y, z, xx, yy, zz, ew);
        }

        public AxReleases() => Value = Structs.AxReleases.Default;
        public override IGH_Goo Duplicate() => new AxReleases(this);
        public override bool IsValid => true;
        public override string TypeName => "AxReleases";
        public override string TypeDescription => "AXISVM Releases";
        /// <summary>
        /// Because of the null-conditional operator, a null Value yields a null string instead of
        /// an exception.
        /// </summary>
        public override string ToString() => Value?.ToString();

        public override bool Equals(object obj)
        {
            // Check for null values and compare run-time types.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                // Null or a different runtime type is never equal.
                return false;
            }
            else
            {
                AxReleases p = (AxReleases)obj;
                // Equality is left to the wrapped record.
                return Value.Equals(p.Value);
            }
        }

        /// <summary>
        /// Every instance returns 1, so equal objects always share a hash and hash lookups depend
        /// on Equals.
        /// </summary>
        public override int GetHashCode() { return 1; }

    }

    public class AxReleasesParameter : GH_PersistentParam<AxReleases>
    {
        public AxReleasesParameter()
            : base("AXISVM Beam End Releases", "AxRs", "AXISVM Beam End Releases Parameter", "AXISVM", " Params") { }
        /// <summary>
        /// Hidden exposure keeps the parameter out of the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxReleases;
        public override System.Guid ComponentGuid => new System.Guid("569e9082-6fd1-47b6-857b-86a1b073b93a");
        /// <summary>
        /// Both prompts skip user input: they return a default value or an empty list and report
        /// success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxReleases value) { value = new AxReleases(); return GH_GetterResult.success; }
        protected override GH_GetterResult Prompt_Plural(ref List<AxReleases> values) { values = new List<AxReleases>(); return GH_GetterResult.success; }
    }
}
