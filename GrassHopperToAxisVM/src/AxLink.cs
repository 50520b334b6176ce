/*
 * Wraps a Structs.AxLink link element as Grasshopper goo so it can pass through parameters, be
 * previewed and be split back into its inputs. The constructors build the wrapped value in one of
 * four ways. It can come from another AxLink, from a line with master point, coordinate system and
 * reference, from a master line with slave and master start/end lines, or from every field at
 * once. The parameterless constructor starts from Structs.AxLink.Default. GetIGHGooList reads the
 * wrapped value one output slot at a time, with the slot layout chosen by link type, while
 * casting, clipping box and wire preview pass through to the wrapped value and stop early when it
 * is null.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxLink : GH_Goo<Structs.AxLink>, IGH_PreviewData, IAXISVMImport
    {
        /// <summary>
        /// Returns the value for one output slot as a one-item list, or an empty list when index is
        /// outside 0 to 9. For LT_NN_LINK, slots 1 to 3 hold master point, coordinate system and
        /// reference. Any other type puts the slave line and the master start and end lines there
        /// instead. Slots 0 and 4 to 9 hold the same fields in both layouts, so a caller can read
        /// them by the same index whatever the type.
        /// </summary>
        public List<IGH_Goo> GetIGHGooList(int index) {
            List<IGH_Goo> gooList = new List<IGH_Goo>();

            if (Value.linkType.t == AxisVM.ELineType.LT_NN_LINK) {
                if (index == 0) {
                    // The line is cloned and converted with as, so a null line, or a clone that is
                    // not a Structs.AxisLine, gives an AxisLine wrapping null rather than an
                    // exception.
                    gooList.Add(new AxisLine() { Value = Value.line?.Clone() as Structs.AxisLine });
                }
                else if (index == 1) {
                    gooList.Add(new GH_Integer(Value.masterPoint));
                }
                else if (index == 2) {
                    gooList.Add(new ENUM_System(Value.csys.t));
                }
                else if (index == 3) {
                    gooList.Add(new AxReference() { Value = Value.reference?.Clone() });
                }
                else if (index == 4) {
                    gooList.Add(new ENUM_BeamRibDistributionType(Value.positionType.t));
                }
                else if (index == 5) {
                    gooList.Add(new GH_Number(Value.position));
                }
                else if (index == 6) {
                    // Each six-part set is unpacked in x, y, z, xx, yy, zz order to build its
                    // output goo; slots 8 and 9 use the same order.
                    gooList.Add(new XYZXXYYZZ(Value.stiffnesses.x, Value.stiffnesses.y, Value.stiffnesses.z, Value.stiffnesses.xx, Value.stiffnesses.yy, Value.stiffnesses.zz));
                }
                else if (index == 7) {
                    gooList.Add(new GH_Boolean(Value.isNonlinear));
                }
                else if (index == 8) {
                    gooList.Add(new XYZXXYYZZ(Value.nonlinearity.x, Value.nonlinearity.y, Value.nonlinearity.z, Value.nonlinearity.xx, Value.nonlinearity.yy, Value.nonlinearity.zz));
                }
                else if (index == 9) {
                    gooList.Add(new XYZXXYYZZ(Value.resistances.x, Value.resistances.y, Value.resistances.z, Value.resistances.xx, Value.resistances.yy, Value.resistances.zz));
                }
            }
            else {
                // Every link type other than LT_NN_LINK takes this layout, not just one specific
                // type.
                if (index == 0) {
                    gooList.Add(new AxisLine() { Value = Value.line?.Clone() as Structs.AxisLine });
                }
                else if (index == 1) {
                    gooList.Add(new AxisLine() { Value = Value.slaveLine?.Clone() as Structs.AxisLine });
                }
                else if (index == 2) {
                    gooList.Add(new AxisLine() { Value = Value.masterStartLink?.Clone() as Structs.AxisLine });
                }
                else if (index == 3) {
                    gooList.Add(new AxisLine() { Value = Value.masterEndLink?.Clone() as Structs.AxisLine });
                }
                else if (index == 4) {
                    gooList.Add(new ENUM_BeamRibDistributionType(Value.positionType.t));
                }
                else if (index == 5) {
                    gooList.Add(new GH_Number(Value.position));
                }
                else if (index == 6) {
                    gooList.Add(new XYZXXYYZZ(Value.stiffnesses.x, Value.stiffnesses.y, Value.stiffnesses.z, Value.stiffnesses.xx, Value.stiffnesses.yy, Value.stiffnesses.zz));
                }
                else if (index == 7) {
                    gooList.Add(new GH_Boolean(Value.isNonlinear));
                }
                else if (index == 8) {
                    gooList.Add(new XYZXXYYZZ(Value.nonlinearity.x, Value.nonlinearity.y, Value.nonlinearity.z, Value.nonlinearity.xx, Value.nonlinearity.yy, Value.nonlinearity.zz));
                }
                else if (index == 9) {
                    gooList.Add(new XYZXXYYZZ(Value.resistances.x, Value.resistances.y, Value.resistances.z, Value.resistances.xx, Value.resistances.yy, Value.resistances.zz));
                }
            }
            return gooList;
        }

        /// <summary>
        /// Hands each field of source to the full Structs.AxLink constructor, linkType included, so
        /// the copy keeps the source's slot layout in GetIGHGooList; Duplicate goes through here.
        /// </summary>
        public AxLink(AxLink source) {
            Value = new Structs.AxLink(source.Value.linkType, source.Value.line, source.Value.slaveLine, source.Value.masterStartLink, source.Value.masterEndLink,
                source.Value.csys, source.Value.masterPoint, source.Value.reference, source.Value.positionType, source.Value.position, source.Value.stiffnesses, source.Value.resistances, source.Value.isNonlinear, source.Value.nonlinearity);
        }

        public AxLink(Structs.AxisLine line, int masterPoint, Structs.ENUM_System csys, Structs.AxReference reference, Structs.ENUM_BeamRibDistributionType positionType, double position, Structs.XYZXXYYZZ stiffnesses,
            bool isNonlinear, Structs.XYZXXYYZZ nonlinearity, Structs.XYZXXYYZZ resistances) {
            Value = new Structs.AxLink(line, masterPoint, csys, reference, positionType, position, stiffnesses, isNonlinear, nonlinearity, resistances);
        }

        public AxLink(Structs.AxisLine masterLine, Structs.AxisLine slaveLine, Structs.AxisLine masterStartLink, Structs.AxisLine masterEndLink,
            Structs.ENUM_BeamRibDistributionType positionType, double position, Structs.XYZXXYYZZ stiffnesses, bool isNonlinear, Structs.XYZXXYYZZ nonlinearity, Structs.XYZXXYYZZ resistances) {
            Value = new Structs.AxLink(masterLine, slaveLine, masterStartLink, masterEndLink, positionType, position, stiffnesses, isNonlinear, nonlinearity, resistances);
        }

        /// <summary>
        /// The argument order here puts resistances before isNonlinear and nonlinearity, unlike the
        /// two shorter constructors; the copy constructor passes fields in this same order.
        /// </summary>
        public AxLink(Structs.ENUM_LineType linkType, Structs.AxisLine line, Structs.AxisLine slaveLine, Structs.AxisLine masterStartLink, Structs.AxisLine masterEndLink,
            Structs.ENUM_System csys, int masterPoint, Structs.AxReference reference, Structs.ENUM_BeamRibDistributionType positionType, double position, Structs.XYZXXYYZZ stiffnesses,
            Structs.XYZXXYYZZ resistances, bool isNonlinear, Structs.XYZXXYYZZ nonlinearity) {
            Value = new Structs.AxLink(linkType, line, slaveLine, masterStartLink, masterEndLink, csys, masterPoint, reference,
                positionType, position, stiffnesses, resistances, isNonlinear, nonlinearity);
        }

        public AxLink() : base() {
            Value = Structs.AxLink.Default;
        }

        /// <summary>
        /// Only a request for Structs.IAXISVMItem succeeds, handing over the wrapped struct through
        /// an object variable so the generic cast compiles; a null value or any other target type
        /// gives false.
        /// </summary>
        public override bool CastTo<Q>(ref Q target) {
            if (Value == null) {
                return false;
            }

            if (typeof(Q) == typeof(Structs.IAXISVMItem)) {
                object ptr = Value;
                target = (Q)ptr;
                return true;
            }

            return false;
        }

        public override IGH_Goo Duplicate() {
            return new AxLink(this);
        }

        /// <summary>
        /// Always reports valid, so Grasshopper never marks an AxLink as invalid data whatever its
        /// contents.
        /// </summary>
        public override bool IsValid {
            get { return true; }
        }

        public override string TypeName {
            get { return ("AxLink"); }
        }

        public override string TypeDescription {
            get { return ("AXISVM Link Element"); }
        }

        public override string ToString() {
            return (Value?.ToString());
        }

        public override bool Equals(object obj) {
            if (obj == null || GetType().Equals(obj.GetType()) == false) {
                return false;
            }

            AxLink item = (AxLink)obj;
            return (Value.Equals(item.Value));
        }

        /// <summary>
        /// The hash is the wrapped value's axisid, so two wrappers that Equals treats as equal must
        /// carry the same axisid for hashed collections to match them.
        /// </summary>
        public override int GetHashCode() {
            return (Value.axisid);
        }

        /// <summary>
        /// Grasshopper uses this box to size the preview; a null value gives an empty box that adds
        /// nothing to the view.
        /// </summary>
        public BoundingBox ClippingBox {
            get {
                if (Value == null) {
                    return (BoundingBox.Empty);
                }
                return (Value.ClippingBox);
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args) {
            if (this.Value == null) {
                return;
            }
            this.Value.DrawViewportWires(args);
        }

        /// <summary>
        /// Links draw only as wires; the mesh pass is left empty.
        /// </summary>
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { }
    }
}
