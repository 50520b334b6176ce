/*
 * Wraps a distributed line load record from Structs so Grasshopper can pass it between components,
 * preview it in the viewport and store it in a persistent parameter. The goo keeps the record in
 * Value. Its constructors build the record from raw inputs, either as per-axis scalar intensities
 * or as six-component force-moment sets, and the copy path clones an existing record. Bounding-box
 * and wire-drawing calls go to the record and are skipped when Value is null. The parameter class
 * holds these goo and lets the base-class preview helpers bound and draw all of them together.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    //! \brief A Goo for <see cref="AxDistributedLineLoad"/>
    public class AxDistributedLineLoad : GH_Goo<Structs.AxDistributedLineLoad>, IGH_PreviewData
    {
        /// <summary>
        /// Copy constructor behind Duplicate: takes a Clone of the source's record and casts it
        /// back to the record type. A null source or a null Value throws here.
        /// </summary>
        public AxDistributedLineLoad(AxDistributedLineLoad axLineSource)
        {
            Value = (Structs.AxDistributedLineLoad)axLineSource.Value.Clone();
        }
        /// <summary>
        /// Builds a load acting along one axis, with two intensities and a start and end value.
        /// byRatio is passed through together with the trailing -1 that every load constructor in
        /// these wrappers hands to its record.
        /// </summary>
        public AxDistributedLineLoad(Structs.AxisLine lines,
                         Structs.AxisMesh edges,
                         Structs.ENUM_System typ,
                         Structs.ENUM_Axis dir,
                         Double start,
                         Double end,
                         Double int1,
                         Double int2,
                         bool byRatio)
        {
            Value = new Structs.AxDistributedLineLoad(lines, edges, typ, dir, start, end, int1, int2, byRatio, -1);
        }
        /// <summary>
        /// Alternative form that takes a beam/rib distribution type and two force-moment sets in
        /// place of an axis and two scalar intensities, plus a trapezoid flag. The other arguments
        /// are passed on in the same way as in the first constructor.
        /// </summary>
        public AxDistributedLineLoad(Structs.AxisLine lines,
                         Structs.AxisMesh edges,
                         Structs.ENUM_System system,
                         Structs.ENUM_BeamRibDistributionType dtype,
                         Double start,
                         Double end,
                         Structs.XYZXXYYZZ forcemoment1,
                         Structs.XYZXXYYZZ forcemoment2,
                         bool byRatio,
                         bool trapezoid)
        {
            Value = new Structs.AxDistributedLineLoad(lines, edges, system, dtype, start, end, forcemoment1, forcemoment2, byRatio, trapezoid, -1);
        }

        public AxDistributedLineLoad() => Value = Structs.AxDistributedLineLoad.Default;
        public override IGH_Goo Duplicate() => new AxDistributedLineLoad(this);
        public override bool IsValid => true;
        public override string TypeName => "AxDistrLineLoad";
        public override string TypeDescription => "AXISVM Distributed Line Load";
        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // Requires exactly the same runtime type, so an instance of a derived class never
            // equals this one; after that, the two records decide.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxDistributedLineLoad p = (AxDistributedLineLoad)obj;
                return Value.Equals(p.Value);
            }
        }
        /// <summary>
        /// Hashes by the record's id field. A null Value throws.
        /// </summary>
        public override int GetHashCode() { return Value.id; }

        public BoundingBox ClippingBox
        {
            get
            {
                // A null record gives an empty box, so it adds nothing when the parameter combines
                // the boxes of its items.
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }
                else
                    return Value.ClippingBox;
            }
        }
        //! See <see cref="Value"/>'s DrawViewportWires.
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            // The empty branch makes a null record draw nothing instead of throwing.
            if (Value == null) { }
            else
                Value.DrawViewportWires(args);
        }

        //! Does nothing currently.
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }


    public class AxDistributedLineLoadParameter : GH_PersistentParam<AxDistributedLineLoad>, IGH_PreviewObject
    {
        //! \brief Constructs an AxDistributedLineLoad parameter.
        public AxDistributedLineLoadParameter()
            : base("AXISVM Distributed Line Load", "AxDLL", "AXISVM Distributed Line Load Parameter", "AXISVM", " Params") { }
        /// <summary>
        /// Lists the parameter in the secondary toolbar section and flags it obscure.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary
                                                | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLoadLine;
        //! GUID for this param
        public override System.Guid ComponentGuid => new System.Guid("14cff365-c454-49cc-ae91-af07b3c71521");

        //! Try to prompt user for single or multiple AxDistributedLineLoad.
        protected override GH_GetterResult Prompt_Singular(ref AxDistributedLineLoad value) { value = new AxDistributedLineLoad(); return GH_GetterResult.success; }
        /// <summary>
        /// Set One and Set Multiple do no interactive picking: they store a default load or an
        /// empty list and report success.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxDistributedLineLoad> values) { values = new List<AxDistributedLineLoad>(); return GH_GetterResult.success; }

        public BoundingBox ClippingBox
        {
            get
            {
                // Base-class helper that combines the clipping boxes of the stored goo, each of
                // which comes from its record.
                return Preview_ComputeClippingBox();
            }
        }

        //! Does nothing
        public void DrawViewportMeshes(IGH_PreviewArgs args) { }
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // The base helper draws the wires of each stored goo, and each goo passes the call on
            // to its record.
            Preview_DrawWires(args);
        }
        /// <summary>
        /// Backing field for Hidden; false means the preview is shown.
        /// </summary>
        bool m_hidden = false;
        //! Hide or Unhide viewport wires
        public bool Hidden { get { return m_hidden; } set { m_hidden = value; } }
        //! Always true
        public bool IsPreviewCapable { get { return true; } }
    }
}
