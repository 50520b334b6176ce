/*
 * Packs a list of points and a nodal degree of freedom into one AxisPoint output. The public field
 * enumMember holds the DOF as an int. It seeds the DOF input's default when inputs are registered,
 * follows the input on each solve, is saved by Write and is restored by Read. Read also writes it
 * back into input 1's persistent data, so a reopened file shows the same choice.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;
using GrassHopperToAxisVM.Properties;
using System.Windows.Forms;


namespace GrassHopperToAxisVM
{
    public class GH_AxPoint : GH_Component
    {
        public int enumMember = 0; //member of the enum for the node DOF

        public GH_AxPoint()
          : base("AXISVM Point", "AxP",
              "Component for transforming points to AXISVM points (nodes)", "AXISVM", "1. Elements")
        {
        }


        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("Points", "P", "Points to convert to AXISVM Points", GH_ParamAccess.list); //necessary

            pManager.AddParameter(new ENUM_DegreeOfFreedomParameter((AxisVM.EDegreeOfFreedom)enumMember), "DOF", "DOF", "Nodal degree of freedom.", GH_ParamAccess.item);
            pManager[1].Optional = true; //not necessary
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(1, new GH_ENUM_DegreeOfFreedom_ValueList(), menu, "Nodal DOF settings", "nodal degree of freedom settings");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisPointParameter(), "AXISVM Point", "AxP", "Points (nodes) that can be transferred to AXISVM.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<Point3d> points = new List<Point3d>();
            // dof starts as member 0 and is what goes into the output when input 1 has no value,
            // even after enumMember is reset below.
            ENUM_DegreeOfFreedom dof = new ENUM_DegreeOfFreedom(0);
            DA.GetDataList(0, points);

            // The DOF input is read first. If it holds no value and is unwired, the stored value is
            // reset once to DOF_NOT_RELEVANT and pushed into the input.
            if (DA.GetData(1, ref dof))
            { enumMember = (int)dof.Value.t; }
            else if (Params.Input[1].SourceCount == 0 && enumMember != (int)AxisVM.EDegreeOfFreedom.DOF_NOT_RELEVANT)
            {
                enumMember = (int)AxisVM.EDegreeOfFreedom.DOF_NOT_RELEVANT;
                // The value is added as volatile data at path {0}, index 0, so it belongs to the
                // current solution's data rather than the saved persistent data.
                Params.Input[1].AddVolatileData(new Grasshopper.Kernel.Data.GH_Path(0), 0, new Structs.ENUM_DegreeOfFreedom(enumMember));
            }


            AxisPoint axpoint = new AxisPoint(points, dof.Value);
            DA.SetData(0, axpoint);
        }
        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxPoint;

        public override Guid ComponentGuid => new Guid("7821b7e4-6670-49cb-9a66-a6f17b51dea4");

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);

            // The key name must match the one read back in Read.
            writer.SetInt32("enumMember", enumMember);

            return true;
        }
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);

            enumMember = reader.GetInt32("enumMember");


            // After base.Read, the restored value replaces whatever persistent data input 1 held.
            GH_PersistentParam<ENUM_DegreeOfFreedom> param = (Params.Input[1] as GH_PersistentParam<ENUM_DegreeOfFreedom>);
            param.PersistentData.get_DataList(0).Clear();
            // Branch 0 is cleared and given one item, so it holds exactly the restored member.
            param.PersistentData.get_DataList(0).Add(new ENUM_DegreeOfFreedom { Value = new GrassHopperToAxisVM.Structs.ENUM_DegreeOfFreedom(enumMember) });

            // Raises the persistent-data change event for this component.
            OnObjectChanged(GH_ObjectEventType.PersistentData);

            return true;
        }
    }
}
