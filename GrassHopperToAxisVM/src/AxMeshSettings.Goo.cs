/*
 * Wraps a Structs.AxMeshSettings value for Grasshopper and previews the structural members it
 * applies to. A value either comes from cloning a source's value or starts from Default, and
 * Duplicate uses the cloning path. The preview code walks AxMemberList and sorts each entry by its
 * runtime type with as-casts. Axis lines add their boxes to the clipping box and draw their wires,
 * and axis domains draw their wires.
 */
using Rhino.Geometry;

using static GrassHopperToAxisVM.Structs;

using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxMeshSettings : Grasshopper.Kernel.Types.GH_Goo<Structs.AxMeshSettings>, Grasshopper.Kernel.IGH_PreviewData
    {
        public AxMeshSettings(AxMeshSettings source)
        {
            Value = source.Value.Clone();
        }

        public AxMeshSettings()
        {
            Value = Structs.AxMeshSettings.Default;
        }

        // ----------- Duplication
        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate() => new AxMeshSettings(this);


        // ------------ Grasshopper Goo ------------

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeName
        {
            get
            {
                return "AxMeshSettings";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Mesh Settings (for structural members and/or domains).";
            }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// Exact runtime type match is required, so a subclass instance never equals this class and
        /// null returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            var castSource = (AxMeshSettings)obj;
            return Value.Equals(castSource.Value);
        }

        /// <summary>
        /// A constant hash is always consistent with Equals; hashed collections then tell instances
        /// apart by Equals alone.
        /// </summary>
        public override int GetHashCode()
        {
            return 0; // not important here, actually...
        }

        // ****** interface section ******
        // implementing "IGH_PreviewData"
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                if (Value == null)
                {
                    return Rhino.Geometry.BoundingBox.Empty;
                }

                // Starts empty, so a list without axis lines gives an empty box; each line's box
                // is merged in by Union.
                BoundingBox bb = BoundingBox.Empty;
                // Read once into a local so the loop indexes a single list reference.
                List<AxisMember> members = Value.AxMemberList;
                for (int i = 0; i < members.Count; i++)
                {
                    // The as-cast yields null for a member that is not an AxisLine, including a
                    // null entry, so such entries add nothing here.
                    var axLine = members[i] as Structs.AxisLine;
                    if (axLine != null)
                    {
                        bb.Union(axLine.ClippingBox);

                    }
                    else
                    {
                        var axDomain =  members[i] as Structs.AxisDomain;
                        if (axDomain != null)
                        {
                        }
                    }
                }

                return bb;
            }
        }

        public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
        {
            if (Value == null)
            {
                return;
            }

            // draw..
            List<AxisMember> members = Value.AxMemberList;
            // Lines are tried first, then domains; an entry that is neither, or a null entry,
            // draws nothing.
            for (int i = 0; i < members.Count; i++)
            {
                var axLine = members[i] as Structs.AxisLine;
                if (axLine != null)
                {
                    axLine.DrawViewportWires(args);

                }
                else
                {
                    var axDomain = members[i] as Structs.AxisDomain;
                    if (axDomain != null)
                    {
                        axDomain.DrawViewportWires(args);
                    }
                }
            }
        }

        public void DrawViewportMeshes(Grasshopper.Kernel.GH_PreviewMeshArgs args)
        {
            // nothing to do
        }
    }
}
