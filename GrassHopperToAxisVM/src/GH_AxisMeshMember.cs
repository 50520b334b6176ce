using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Linq;
using System.Drawing;
using Rhino.Geometry;
using System.Windows.Forms;
using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Builds one AxMemberMeshSettings object from the mesh type and parameter, registers every
    /// non-null line with it, and outputs it wrapped in AxMeshSettings.
    /// </summary>
    public class GH_AxisMeshMember : AxGH_Component
    {
        #region field
        /// <summary>
        /// This is kept as a field rather than a local so that DrawViewportWires can preview the
        /// lines from the last solve. It is refilled on each SolveInstance.
        /// </summary>
        private List<AxisLine> linesToMesh = new List<AxisLine>();
        #endregion

        #region constructor
        /// <summary>
        /// Component to mesh structural members in AXISVM.
        /// </summary>
        public GH_AxisMeshMember()
            : base("AXISVM Member Mesh", "AxMM", "Component to mesh structural members in AXISVM", "AXISVM", "3. Mesh")
        { }
        #endregion

        #region append menu items
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Parameters of the Axis Line
            // 0 // GETTING INPUT: ONE OR MORE LINES
            pManager.AddParameter(new AxisLineParameter(), "AxLines", "AxL", "AXISVM Lines (members) to be meshed with the user-defined settings.", GH_ParamAccess.list);
            pManager[0].Optional = false;

            // 1 // inputting one of the enumerator options
            pManager.AddParameter(new ENUM_MemberMeshTypeParameter(), "MeshType", "T", "Select the parameter type to consider during meshing. Note: at the moment only the element size and number of segments inputs are valid.", GH_ParamAccess.item);
            pManager[1].Optional = false;

            // 2 // inputting one of the integer values
            pManager.AddNumberParameter("MeshParam", "P", "Define the value of the chosen mesh parameter. Max. deviation from arc [m], max. element size [m], segment count [-] or angle [°].", GH_ParamAccess.item);
            pManager[2].Optional = false;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 1 must match the MeshType input so the value list attaches to the right port.
            Converter.AddItem(1, new GH_ENUM_MemberMeshType_ValueList(), menu, "Member mesh types", "member mesh types (element size, number of segments...)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)

            => pManager.AddParameter(new AxMeshSettingsParameter(), "AXISVM Mesh Settings", "AxMS", "AXISVM settings to generate mesh onto structural members and/or domains.", GH_ParamAccess.item);
        #endregion

        #region solve instance
        /// <summary>
        /// linesToMesh is filled before any early return, so the preview reflects the latest input
        /// even when no output is produced.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            
            //ENUM MEMBERMESHTYPE
            ENUM_MemberMeshType meshType = new ENUM_MemberMeshType();

            //MESHPARAM
            double meshParam = 0;


            
            /* GRASSHOPPER GET INPUT  */

            // 0 // GRASSHOPPER INPUT FOR AXISLINE
            if (!DA.GetDataList(0, linesToMesh))
            {
            }


            // 1 // GRASSHOPPER INPUT FOR ENUM MEMBERMESHTYPE
            if (!DA.GetData(1, ref meshType))
            {
            }

            // 2 //MESHPARAM grasshopper input
            if (!DA.GetData(2, ref meshParam))
            {
            }
            /* END GET */


            //this devil allows only integer number of segments, so check and amend if meshing by number of segments...
            if(meshType.Value.t == EMemberMeshType.mmtNumberOfElement)
            {
                //if segment count is below two, do not create mesh
                if(meshParam < 2)
                {
                    // A count below two is rejected, for example 1 or 1.5. The warning is shown
                    // and no output is set.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"User-defined number of segments is less than two. Mesh cannot be created.");
                    return;
                }

                //if there is a decimal to the number of segments, round it off with a warning
                else if (meshParam % 1 != 0)
                {
                    // The value is rounded here and the message informs the user; for
                    // example 3.4 is passed on as 3.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, $"User-defined number of segments is not an integer. The value is going to be rounded.");
                    meshParam = Math.Round(meshParam);
                }
            }
            
            // The settings object is created only after the segment count check, so a rejected
            // count never produces settings.
            AxMemberMeshSettings axMemberMeshSettings = new AxMemberMeshSettings()
            {
                meshType = meshType.Value,
                meshParam = meshParam
            };

            /* GET VALUES OUT OF WRAPPER */

            List<Structs.AxisMember> axMembers = new List<Structs.AxisMember>();
            // Unwraps each line to its Structs.AxisMember value and skips null entries.
            foreach (AxisLine item in linesToMesh)
            {
                if (item != null)
                {
                    axMembers.Add(item.Value);
                }
            }
            /* END GET */


            //if there is nothing to mesh, exit
            if (axMembers.Count == 0)
            {
                // If there are no usable lines, no output is produced.
                return;
            }


            // Registration happens only after the empty check, so the output always carries at
            // least one member.
            axMemberMeshSettings.RegisterItems(axMembers);

            // Wrap data in the Wrapper class (AxMeshSettings)
            AxMeshSettings axMeshSettings = new AxMeshSettings { Value = axMemberMeshSettings };

            /* GRASSHOPPER SET TO OUTPUT */
            DA.SetData(0, axMeshSettings);



        }
        #endregion


        #region exposure, icon, GUID
        // The exposure option determines if your component is always available 
        // on your component palette or if it is only available if you select
        // one of it's sub categories. By default, all sub categories are off 
        // so new elements will be only available from the General sub category
        public override GH_Exposure Exposure => GH_Exposure.primary;

        /// <summary>
        /// Icon shown on the canvas and in the toolbar.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxMemberMesh;

        /// <summary>
        /// Grasshopper identifies saved instances by this GUID. Changing it breaks files that
        /// already contain the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("318b9995-c29e-4466-b7a3-740e7c27b14d");
        #endregion


        #region preview window
        //drawing the lines to meshed
        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            // The base call is made first so the default preview is still drawn beneath the
            // highlighted lines.
            base.DrawViewportWires(args);

            //preview only works for the selected item, and item 0 is the objects where the signaling should be done
            if (Attributes.Selected )
            {
                // Draws the lines only while the component is selected, using the selection wire
                // colour with a thickness of 1.
                foreach (AxisLine item in linesToMesh)
                {
                    // Stops the whole preview at the first line that is null or has no curves. Any
                    // remaining lines in the list are not drawn.
                    if(item?.Value is null || item.Value.line.Count == 0)
                    {
                        //if the component was publically spawned, we cannot access the lines, just leave
                        return;
                    }

                    foreach(Curve CrvToDraw in item.Value.line)
                    {
                        args.Display.DrawCurve(CrvToDraw, args.WireColour_Selected, 1);

                    }
                }
            }
        }


        #endregion
    }
}
