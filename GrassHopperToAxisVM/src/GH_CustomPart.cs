/*
 * Builds a named AXISVM custom part from a list of Grasshopper wrapper items. SolveInstance reads
 * the name and the item list, then runs every validation check and reports each problem as a
 * runtime error. Only after all checks pass does it unwrap each accepted wrapper's Value into a
 * plain list. That list goes into a new AxisPart, which becomes the single output.
 * CreateAttributes swaps in custom attributes, and input registration finishes by calling
 * InitialFillNecessityList.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino.Geometry;


namespace GrassHopperToAxisVM
{
    public class GH_CustomPart : AxGH_Component
    {
        public GH_CustomPart()
      : base("AXISVM Custom Part", "AxCP",
          "Component to define AXISVM Custom Parts.",
          "AXISVM", "4. Import/Send")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name of the user-defined part.", GH_ParamAccess.item);
            pManager.AddGenericParameter("AxItems", "Items", "List of AXISVM items (Point, Line, Spring, Gap, Mesh, Domain, Link, Rigid Element, Diaphragm) to be included in the part.", GH_ParamAccess.list);
            pManager[0].Optional = false;
            pManager[1].Optional = false;
            // Runs only after both inputs exist and their Optional flags are set.
            InitialFillNecessityList();
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisPartParameter(), "AXISVM Part", "AxCP", "AXISVM User-Defined Part", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string name = "";
            List<Object> axItems = new List<object>();
            // The boolean results are ignored on purpose, so a failed read simply leaves name as
            // "" or axItems empty. The checks below then catch both cases.
            if (!DA.GetData(0, ref name)) { };
            if (!DA.GetDataList(1, axItems)) { };

            bool returnErr = false;
            if (name == null || name == "")
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Null or empty name is not accepted.");
                returnErr = true;
            }

            foreach (var item in axItems)
            {
                // A null item only adds a message and does not set returnErr. If non-null items
                // remain, solving continues and the nulls are dropped later because no type
                // pattern matches null.
                if (item == null)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Null item(s) have been found in the list of AxItems. Review the inputs.");
                else if (!(item is AxisPoint || item is AxisLine || item is AxisMesh || item is AxisDomain || item is AxLink || item is AxDiaphragm || item is AxRigidBody))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The AxItems may be AXISVM Point, Line, Mesh, Domain, Spring, Gap, Link, Rigid Element, Diaphragm. Remove other types of inputs from the list.");
                    returnErr = true;
                }
            }
            // TrueForAll also returns true for an empty list. For example, [null, null] yields two
            // null-item messages plus this error, then the method returns.
            if (axItems.Count == 0 || axItems.TrueForAll(x => x == null))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxItems list is null or empty.");
                returnErr = true;
            }
            // Returning only here lets the user see every error from one solve at once, instead of
            // just the first.
            if (returnErr)
                return;


            // Each wrapper is replaced by its Value. Mesh entries also need Value.mesh, and
            // diaphragm and rigid-body entries need Value.lines. Entries failing these tests are
            // skipped silently. For example, [point with a Value, mesh whose mesh is null]
            // produces a one-element list.
            List<Object> axPartItems = new List<object>();
            foreach (var item in axItems)
            {
                if (item is AxisPoint x && x?.Value != null)
                {
                    axPartItems.Add(x.Value);
                    continue;
                }
                if (item is AxisLine y && y?.Value != null)
                {
                    axPartItems.Add(y.Value);
                    continue;
                }
                if (item is AxisMesh z && z?.Value?.mesh != null)                  
                {
                    axPartItems.Add(z.Value);
                    continue;
                }
                if (item is AxisDomain w && w?.Value != null)
                {
                    axPartItems.Add(w.Value);
                    continue;
                }
                if (item is AxDiaphragm v && v?.Value?.lines != null)
                {
                    axPartItems.Add(v.Value);
                    continue;
                }
                if (item is AxRigidBody u && u?.Value?.lines != null)
                {
                    axPartItems.Add(u.Value);
                    continue;
                }
                if (item is AxLink t && t?.Value != null)
                {
                    axPartItems.Add(t.Value);
                    continue;
                }
            }
            // The part may hold fewer entries than axItems, because nulls and empty wrappers were
            // dropped above.
            DA.SetData(0, new AxisPart(true, name, axPartItems));
        }

        public override GH_Exposure Exposure
        {
            // Places this component in the sixth exposure group of its panel.
            get { return GH_Exposure.senary; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxCustomPart;
            }
        }

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old ID will partially fail during loading.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("ea77964b-d9e7-4a42-86e3-a5d0c254352c"); }
        }
    }
}
