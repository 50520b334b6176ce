/*
 * Builds an AXISVM reference (point, vector, axis, plane or angle) from a reference type, up to
 * three points and an angle. SolveInstance checks that each point the chosen type needs is
 * connected and records every missing one before it decides whether to return early. When all
 * required points are present, the inputs are wrapped in a single AxReference output.
 */
using System;
using System.Drawing;
using AxisVM;
using System.Windows.Forms;

using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;

using Rhino;
using Rhino.Geometry;
using Rhino.Collections;
using Rhino.DocObjects;
using Grasshopper;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_AxisReference : GH_Component
    {
        public GH_AxisReference() : base("AXISVM Reference", "AxRef", "Component for defining reference points, vectors, axes, planes or angles in AXISVM", "AXISVM", "1. Elements") { }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Only the type is required, because which points are needed depends on the type
            // chosen and is checked in SolveInstance.
            pManager.AddParameter(new ENUM_ReferenceTypeParameter(), "RefType", "RT", "Reference type: point, vector, axis, plane, angle.", GH_ParamAccess.item);
            pManager.AddPointParameter("Point1", "P1", "Point to be considered as reference point or as a point of a vector, axis or plane definition.", GH_ParamAccess.item);
            pManager.AddPointParameter("Point2", "P2", "Point to be considered as a point of a reference vector, axis or plane definition.", GH_ParamAccess.item);
            pManager.AddPointParameter("Point3", "P3", "Point to be considered as a point of a reference plane definition.", GH_ParamAccess.item);
            pManager.AddNumberParameter("Beta", "B", "Angle [rad] to be considered as reference angle.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager[1].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = true;
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Adds a context-menu entry that supplies a value list of reference types for input 0
            // (RefType).
            Converter.AddItem(0, new GH_ENUM_ReferenceType_ValueList(), menu, "Reference types", "reference types");
            base.AppendAdditionalMenuItems(menu);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxReferenceParameter(), "AXISVM Reference", "AxRef", "Reference point, vector, axis, plane or angle.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // An unconnected point keeps its Point3d default, the origin (0,0,0), and Beta stays 0
            // when it is not supplied.
            ENUM_ReferenceType Enum_RefType = new ENUM_ReferenceType();
            Point3d Point1 = new Point3d();
            Point3d Point2 = new Point3d();
            Point3d Point3 = new Point3d();
            double Beta = 0;
            // Set by each missing-input check rather than returning at once, so that every missing
            // point gets its own error before the method stops.
            bool flag = false;

            if (!DA.GetData(0, ref Enum_RefType))
            {
                Enum_RefType = new ENUM_ReferenceType();
            }

            // Every type except angle needs Point1; axis, vector and plane also need Point2 (next
            // check); only plane needs Point3.
            if (!DA.GetData(1, ref Point1) && Enum_RefType.Value.t != EReferenceType.RT_ANGLE)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Point 1 input is required for this reference type.");
                flag = true;
            }
            if (!DA.GetData(2, ref Point2) && (Enum_RefType.Value.t == EReferenceType.RT_AXIS || Enum_RefType.Value.t == EReferenceType.RT_VECTOR || Enum_RefType.Value.t == EReferenceType.RT_PLANE))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Point 2 input is required for this reference type.");
                flag = true;
            }
            if (!DA.GetData(3, ref Point3) && Enum_RefType.Value.t == EReferenceType.RT_PLANE)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Point 3 input is required for this reference type.");
                flag = true;
            }
            // Point3d.Equals compares coordinates exactly, so points that differ by a tiny amount
            // are not treated as coincident. A vector or axis needs two distinct points, and a
            // plane needs three pairwise distinct ones.
            if (((Enum_RefType.Value.t == EReferenceType.RT_VECTOR || Enum_RefType.Value.t == EReferenceType.RT_AXIS) && Point1.Equals(Point2)) || (Enum_RefType.Value.t == EReferenceType.RT_PLANE && (Point1.Equals(Point2) || Point2.Equals(Point3) || Point1.Equals(Point3))))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Coincident points are not acceptable as input.");
            }


            if (!DA.GetData(4, ref Beta)) { }

            // The reference is output only when no required point was missing.
            if (flag)
                return;
            else
                DA.SetData(0, new AxReference(Enum_RefType.Value, Point1, Point2, Point3, Beta));

        }
        /// <summary>
        /// Places the component in the seventh section of its toolbar panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.septenary;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxRef;
        public override Guid ComponentGuid => new Guid("929f39fb-cfe7-428e-a7dd-aebd85168191");
    }
}
