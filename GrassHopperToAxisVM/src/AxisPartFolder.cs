/*
 * Wraps a Structs.AxisPartFolder as Grasshopper goo with preview support. The wrapped value can be
 * built from a name, path, sub-folders and parts, from a name and parts only, from a clone of
 * another wrapper, or from Structs.AxisPartFolder.Default. Unlike the line and link goo it has no
 * slot-by-slot deconstruction. Equality, hashing, text, clipping box and wire drawing all pass
 * through to the wrapped value.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Interfacing AXISVM Part Folder type
    /// </summary>
    public class AxisPartFolder : GH_Goo<Structs.AxisPartFolder>, IGH_PreviewData
    {
        public AxisPartFolder(String name, String path, List<Structs.AxisPartFolder> subFolders, List<Structs.AxisPart> parts)
            : base() {
            Value = new Structs.AxisPartFolder(name, path, subFolders, parts);
        }

        public AxisPartFolder(String name, List<Structs.AxisPart> parts)
            : base() {
            Value = new Structs.AxisPartFolder(name, parts);
        }

        public AxisPartFolder(AxisPartFolder source) : base() {
            // Wraps a clone of the source's value, so Duplicate does not hand out the source's own
            // struct.
            Value = source.Value.Clone();
        }

        public AxisPartFolder() : base() {
            Value = Structs.AxisPartFolder.Default;
        }

        // Methods
        public override IGH_Goo Duplicate() {
            return new AxisPartFolder(this);
        }

        public override bool IsValid {
            get { return true; }
        }

        public override string TypeName {
            get { return ("AxPartFolder"); }
        }
        public override string TypeDescription {
            get { return ("AXISVM PartFolder"); }
        }
        public override string ToString() {
            return (Value?.ToString());
        }

        public override object ScriptVariable() {
            // Script components receive the wrapped struct directly instead of this wrapper.
            return Value;
        }

        public override bool Equals(object obj) {
            if ((obj == null) || !this.GetType().Equals(obj.GetType())) {
                return false;
            }

            AxisPartFolder item = (AxisPartFolder)obj;
            return Value.Equals(item.Value);
        }

        public override int GetHashCode() {
            // Hashing the wrapped value keeps GetHashCode in line with Equals, which also compares
            // wrapped values.
            return Value.GetHashCode();
        }

        /// <summary>
        /// For baking and preview purposes.
        /// </summary>
        public BoundingBox ClippingBox {
            get {
                // A null value gives an empty box, so it adds nothing to the preview bounds.
                if (Value == null) {
                    return BoundingBox.Empty;
                }
                return Value.ClippingBox;
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args) {
            if (this.Value == null) {
                return;
            }
            this.Value.DrawViewportWires(args);
        }

        /// <summary>
        /// Part folders draw only as wires; the mesh pass is left empty.
        /// </summary>
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }
}
