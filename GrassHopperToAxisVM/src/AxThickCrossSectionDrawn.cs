/*
 * Wraps a cross-section record made of a name, a set of polylines and a process type, so
 * Grasshopper can pass it between components, preview its outline and unpack it again.
 * GetIGHGooList hands out the three parts by index for components that read the data back out.
 * CastTo lets the item be passed on as a Structs.IAXISVMItem. The parameter class stores these
 * items persistently and previews their wires through the standard GH_Param helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Gradient;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    #region 'AxCrossSectionDrawn' class: type derives from 'GH_Goo<T>'
    public class AxCrossSectionDrawn : GH_Goo<Structs.AxCrossSectionDrawn>, IGH_PreviewData, IAXISVMImport
    {
        #region 'AxCrossSectionDrawn' constructors

        public AxCrossSectionDrawn(AxCrossSectionDrawn cop)
        {
            // Copy constructor behind Duplicate; it builds a new record from the source's name,
            // polyline list and process type instead of reusing the source record object.
            Value = new Structs.AxCrossSectionDrawn(cop.Value.name, cop.Value.polylines, cop.Value.prType);
        }

        public AxCrossSectionDrawn(string name, List<Polyline> polylines, Structs.ENUM_CrossSectionProcess prType)
        {
            Value = new Structs.AxCrossSectionDrawn(name, polylines, prType);
        }

        public AxCrossSectionDrawn()
        {
            // Parameterless construction starts from the record type's Default.
            Value = Structs.AxCrossSectionDrawn.Default;
        }

        #endregion

        #region methods inherited from interface IAXISVMImport
        /// <summary>
        /// The index selects the part: 0 gives the name as text, 1 each polyline as a curve in list
        /// order, and 2 the process type wrapped again as its enum goo; any other index returns an
        /// empty list.
        /// </summary>
        public List<IGH_Goo> GetIGHGooList(int index)
        {
            List<IGH_Goo> iGH_GooItems = new List<IGH_Goo>();
            if (index == 0) iGH_GooItems.Add(new GH_String(Value.name));
            else if (index == 1)
            {
                // ToNurbsCurve turns each polyline into a generic curve, so three polylines yield
                // three GH_Curve items.
                iGH_GooItems.AddRange(Value.polylines.ConvertAll(x => new GH_Curve(x.ToNurbsCurve())));
            }
            else if (index == 2) iGH_GooItems.Add(new ENUM_CrossSectionProcess(Value.prType.t));
            return iGH_GooItems;
        }
        #endregion

        #region properties + methods (including 'Value', 'IsValid', 'Duplicate()', 'ToString()')

        public override IGH_Goo Duplicate() => new AxCrossSectionDrawn(this);
        public override bool IsValid => true;
        /// <summary>
        /// Users see this type under the name AxThickCrossSection, not the class name.
        /// </summary>
        public override string TypeName => "AxThickCrossSection";
        public override string TypeDescription => "AXISVM Cross-Section - Thick Polygon";

        /// <summary>
        /// The null-conditional returns null for a missing record instead of throwing.
        /// </summary>
        public override string ToString() => Value?.ToString();
        public override bool Equals(object obj)
        {
            if (obj == null || GetType().Equals(obj.GetType()) == false)
            {
                return false;
            }
            AxCrossSectionDrawn other = (AxCrossSectionDrawn)obj;
            return Value.Equals(other.Value);
        }
        public override int GetHashCode()
        {
            // Every instance returns 1, so hashed collections put them all in one bucket and rely
            // on Equals to tell them apart.
            return 1;
        }
        public override bool CastTo<Q>(ref Q target)
        {
            // Only an exact request for Structs.IAXISVMItem succeeds, and it returns the record
            // itself; the detour through object lets the generic cast compile. Any other target
            // type returns false, because the base conversion is never consulted.
            if (typeof(Q) == typeof(Structs.IAXISVMItem))
            {
                object ptr = Value;
                target = (Q)ptr;
                return true;
            }
            return false;
        }
        #endregion
        #region previewing methods
        public BoundingBox ClippingBox
        {
            get
            {
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }
                return Value.ClippingBox;
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (this.Value == null)
            {
                return;
            }
            this.Value.DrawViewportWires(args);
        }
        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
        }
        #endregion
    }
    #endregion

    #region 'AxCrossSectionDrawedParameter' class: parameter derives from 'GH_PersistentParam<T>'
    public class AxCrossSectionDrawedParameter : GH_PersistentParam<AxCrossSectionDrawn>, IGH_PreviewObject
    {
        private bool m_hidden = false;
        public AxCrossSectionDrawedParameter() : base("AXISVM Cross-Section - Thick Polygon", "AxCS_ThP", "AXISVM Cross-Section - Thick Polygon Parameter", "AXISVM", " Params") { }
        /// <summary>
        /// Hidden exposure keeps this parameter off the component toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxCustomXSThick;
        /// <summary>
        /// Saved definitions use this fixed identifier to find the parameter.
        /// </summary>
        public override Guid ComponentGuid => new Guid("0dd3f1b7-9c31-4f8b-82ea-fe7616a70896");
        protected override GH_GetterResult Prompt_Singular(ref AxCrossSectionDrawn value)
        {
            // Set One yields a default cross-section without asking the user for input.
            value = new GrassHopperToAxisVM.AxCrossSectionDrawn();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxCrossSectionDrawn> values)
        {
            // Set Multiple yields an empty list without prompting.
            values = new List<AxCrossSectionDrawn>();
            return GH_GetterResult.success;
        }
        #region previewing methods
        public BoundingBox ClippingBox
        {
            get
            {
                return this.Preview_ComputeClippingBox();
            }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // The GH_Param helper draws the wires of each stored item by calling that item's
            // DrawViewportWires.
            this.Preview_DrawWires(args);
        }

        public bool Hidden
        {
            get
            {
                return this.m_hidden;
            }
            set
            {
                this.m_hidden = value;
            }
        }

        public bool IsPreviewCapable
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
    #endregion
}
