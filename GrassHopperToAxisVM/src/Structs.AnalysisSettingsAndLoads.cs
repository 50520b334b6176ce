/*
 * Holds analysis settings, seismic storeys and several load kinds as value objects that are
 * compared, cloned, printed and previewed before they are written to an AxisVM model.
 * AxAnalysisSettings is an abstract base: subclasses supply the analysis type and the load setup,
 * and the shared result getters turn that type into AxisVM result queries. Each load class derives
 * from AxisLoad and keeps its geometry wrappers. Each one also has the same null-tolerant
 * member-by-member Equals, a Clone that clones members and keeps the id, and a ClippingBox plus
 * DrawViewportWires pair that only touches geometry that is present. AxSeismicStorey writes itself
 * to the model through Create, which returns the new id.
 */
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        #region Analysis
        public partial class AxConvergenceCriteria
        {
            /// <summary>
            /// Builds one line per criterion, each ending in " \n". The iteration limit always
            /// comes first. Buckling or vibration settings then print both eigen criteria; other
            /// settings print only the enabled displacement, force and work criteria. For example,
            /// a nonlinear run with only force convergence enabled prints two lines: iterations and
            /// force.
            /// </summary>
            public override string ToString()
            {
                var convCriteria = new System.Text.StringBuilder();
                convCriteria.Append("Max. iterations: ").Append(this.iterations).Append(" \n");
                if (this.isBucklingOrVibration)
                {
                    convCriteria.Append("Eigenvalue criteria: ").Append(this.eigenvalueConvergenceValue).Append(" \n");
                    convCriteria.Append("Eigenvector criteria: ").Append(this.eigenvectorConvergenceValue).Append(" \n");
                }
                else
                {
                    if (this.enableDisplacementConvergence)
                        convCriteria.Append("Displ. conv. criteria: ").Append(this.displacementConvergenceValue).Append(" \n");
                    if (this.enableForceConvergence)
                        convCriteria.Append("Force conv. criteria: ").Append(this.forceConvergenceValue).Append(" \n");
                    if (this.enableWorkConvergence)
                        convCriteria.Append("Work conv. criteria: ").Append(this.workConvergenceValue).Append(" \n");
                }

                return convCriteria.ToString();
            }
        }
        #endregion
        #region CreatingObjects
        /// <summary>
        /// A named storey level at height z, printed in metres, that is registered in the model's
        /// seismic storey list.
        /// </summary>
        public class AxSeismicStorey
        {
            public string name = "";
            public double z = 0;
            /// <summary>
            /// One shared instance with a blank name at z = 0 is returned on every access; use
            /// Clone to get an independent copy.
            /// </summary>
            public static AxSeismicStorey Default { get; } = new AxSeismicStorey("", 0.0);

            public AxSeismicStorey(string name, double z)
            {
                this.name = name;
                this.z = z;
            }
            /// <summary>
            /// Passes the height first and the name second, and returns the id the collection
            /// reports without storing it on this object.
            /// </summary>
            public int Create(AxisVM.IAxisVMSeismicStoreys axSeismicStoreys)
            {
                int id = axSeismicStoreys.Add(this.z, this.name);
                return id;
            }
            /// <summary>
            /// A constant hash puts every storey in the same bucket, so hashed collections fall
            /// through to Equals; equal storeys trivially share it.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }
            public override bool Equals(object obj)
            {
                // Requires the exact same runtime type, so a derived instance never equals a base
                // one.
                if (obj == null || !GetType().Equals(obj.GetType()))
                    return false;
                else
                {
                    AxSeismicStorey other = (AxSeismicStorey)obj;
                    bool isEqual = true;
                    // Heights are compared exactly, so 3.0 and 3.0000001 count as different
                    // storeys.
                    isEqual = isEqual && this.name == other.name && this.z == other.z;
                    return isEqual;
                }
            }

            public AxSeismicStorey Clone()
            {
                // string.Copy gives the clone its own string instance; z is a value type and is
                // copied directly.
                var clone = new AxSeismicStorey(string.Copy(this.name), this.z);
                return clone;
            }

            public override string ToString()
            {
                var storey = new System.Text.StringBuilder();
                // For name "L1" and z 3.5 this yields "Name: L1 \n" followed by "z = 3.5m \n".
                storey.Append("Name: ").Append(this.name).Append(" \n").Append("z = ").Append(this.z).Append("m \n");
                return storey.ToString();
            }
        }
        /// <summary>
        /// Base for every analysis kind. Subclasses decide the AxisVM analysis type, prepare loads
        /// and load cases, run the analysis and collect errors into ErrorList. This class adds
        /// shared result lookups keyed on that type.
        /// </summary>
        public abstract class AxAnalysisSettings
        {
            //inputs
            protected GHAxAnalysisType _type;
            protected bool _isLinearAnalysis;
            protected AxisVM.EMainFormTab _mainFormTab;
            /// <summary>
            /// Calculations run without user interaction unless a subclass assigns another mode.
            /// </summary>
            protected AxisVM.ECalculationUserInteraction _userInteraction = AxisVM.ECalculationUserInteraction.CU_NO_USER_INTERACTION;
            /// <summary>
            /// Uses AxisVM's long boolean and is true by default, so errors are shown.
            /// </summary>
            protected AxisVM.ELongBoolean _showErrors = AxisVM.ELongBoolean.lbTrue;

            //output
            protected List<AXISVMError> _errorList = new List<AXISVMError>();
            /// <summary>
            /// Cached by GetResultCaseCount; it stays 0 until that method runs for a non-seismic
            /// type.
            /// </summary>
            protected int _resultCaseCount = 0;

            //getters
            public GHAxAnalysisType Type { get { return this._type; } }
            public bool isLinearAnalysis { get { return this._isLinearAnalysis; } }
            public AxisVM.EMainFormTab MainFormTab { get { return this._mainFormTab; } }
            public AxisVM.ECalculationUserInteraction UserInteraction { get { return this._userInteraction; } }
            public AxisVM.ELongBoolean ShowErrors { get { return this._showErrors; } }
            public List<AXISVMError> ErrorList { get { return this._errorList; } }
            public int ResultCaseCount { get { return this._resultCaseCount; } }
            /// <summary>
            /// Public flag, false by default; nothing in this class reads it.
            /// </summary>
            public bool startAnalysis = false;

            /// <summary>
            /// Returns a wrapper whose t field holds the AxisVM analysis type; the result getters
            /// below call it with the default argument.
            /// </summary>
            public abstract ENUM_AnalysisType GetAnalysisType(bool seismicLinST = false);
            public abstract void SetUpLoads(AxisVM.IAxisVMModel axModel);
            public abstract void SetUpLoadCases(AxisVM.IAxisVMModel axModel);
            /// <summary>
            /// The default returns a fresh empty list, so settings without their own load case
            /// selection yield none.
            /// </summary>
            public virtual List<int> GetLCs(AxisVM.IAxisVMModel axModel, int axLCCount) => new List<int>();
            public abstract void RunAnalysis(AxisVM.IAxisVMApplication axApp, string filePath);
            public abstract AxAnalysisSettings Clone();
            public abstract AxAnalysisSettings New();
            /// <summary>
            /// Null, because the abstract base has no instance of its own.
            /// </summary>
            public static AxAnalysisSettings Default { get; } = null;
            #region Output getters
            /// <summary>
            /// Seismic settings return 0 at once and leave the cached count untouched. Other types
            /// ask the model results for the count under their own analysis type, store it in
            /// _resultCaseCount and then return it.
            /// </summary>
            public int GetResultCaseCount(AxisVM.IAxisVMModel axModel)
            {
                if (this.Type == GHAxAnalysisType.seismic) return 0;
                AxisVM.IAxisVMResults axResults = axModel.Results;
                AxisVM.EAnalysisType analysisType = this.GetAnalysisType().t;
                this._resultCaseCount = axResults.get_ResultCaseCount(analysisType);
                return this.ResultCaseCount;
            }
            public int GetLoadCaseIdOfResultCase(AxisVM.IAxisVMModel axModel, int resultCase)
            {
                if (this.Type == GHAxAnalysisType.seismic) return 0;
                AxisVM.IAxisVMResults axResults = axModel.Results;
                AxisVM.EAnalysisType analysisType = this.GetAnalysisType().t;
                // The call returns a load case type and writes the id to axLCID. A type of 0 maps
                // to id 0: type 1 with id 5 gives 5, while type 0 gives 0 whatever axLCID holds.
                int axLCType = axResults.get_LoadCaseId(analysisType, resultCase, out int axLCID);
                return axLCType != 0 ? axLCID : 0;
            }
            public int GetLoadCombIdOfResultCase(AxisVM.IAxisVMModel axModel, int resultCase)
            {
                if (this.Type == GHAxAnalysisType.seismic) return 0;
                AxisVM.IAxisVMResults axResults = axModel.Results;
                AxisVM.EAnalysisType analysisType = this.GetAnalysisType().t;
                // Unlike the load case lookup above, the AxisVM return value is passed through
                // unchanged.
                int axLCType = axResults.get_LoadCombinationId(analysisType, resultCase);
                return axLCType;
            }
            public int GetLoadLevelCount(AxisVM.IAxisVMModel axModel, int resultCase)
            {
                // Only nonlinear static settings report load levels; every other type yields 0
                // without querying the model.
                if (this.Type != GHAxAnalysisType.nonlinearStatic) return 0;
                AxisVM.IAxisVMResults axResults = axModel.Results;
                int count = axResults.get_LoadLevelCount(AxisVM.EAnalysisType.EAT_LinearStatic, resultCase);
                return count;
            }
            public int GetModeShapeCount(AxisVM.IAxisVMModel axModel, int resultCase)
            {
                // Mode shapes are queried only for vibration and buckling; every other type yields
                // 0 without touching the model.
                if (this.Type != GHAxAnalysisType.vibration && this.Type != GHAxAnalysisType.buckling) return 0;
                AxisVM.IAxisVMResults axResults = axModel.Results;
                AxisVM.EAnalysisType analysisType = this.GetAnalysisType().t;
                int count = axResults.get_ModeShapeCount(analysisType, resultCase);
                return count;
            }
            #endregion

            /// <summary>
            /// Default hooks: any record matches, and nothing is loaded from a record. Subclasses
            /// override them to compare with or read from result case rcID.
            /// </summary>
            public virtual bool RCSettingsMatch(AxisVM.IAxisVMModel axModel, int rcID, int lcID = 0) => true;
            public virtual bool SetUpFromRecord(AxisVM.IAxisVMModel axModel, int rcID, int lcID = 0) => false;

            /// <summary>
            /// Appends a new AXISVMError to ErrorList; extMessage defaults to empty.
            /// </summary>
            protected void AddError(System.Enum error, string parameter, string mainMessage, string extMessage = "") { this._errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage)); }

            #region inouts
            /// <summary>
            /// A constant hash stays consistent with Equals below, since equal settings always
            /// share it.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }
            public override bool Equals(object obj)
            {
                // Requires the same runtime subclass before any field is compared.
                if (obj == null || !GetType().Equals(obj.GetType()))
                    return false;
                else
                {
                    AxAnalysisSettings other = (AxAnalysisSettings)obj;
                    bool isEqual = true;
                    // Only type, main form tab and linearity take part. The interaction mode,
                    // error display, collected errors, cached count and startAnalysis do not
                    // affect equality.
                    isEqual = isEqual && _type == other.Type && _mainFormTab == other.MainFormTab && isLinearAnalysis == other.isLinearAnalysis;
                    return isEqual;
                }
            }

            public override string ToString()
            {
                var app = new System.Text.StringBuilder();
                // Prints only the analysis type name followed by a newline.
                app.Append(this.Type.ToString()).Append("\n");
                return app.ToString();
            }
            #endregion
        }
        #endregion
        #region Loading
        /// <summary>
        /// Load on surface edges given by a mesh wrapper, with a coordinate system, a distribution
        /// type and three force intensities printed in kN.
        /// </summary>
        public class AxSurfaceEdgeLoad : AxisLoad
        {
            public AxisMesh mesh;
            public ENUM_System sys;
            public ENUM_SurfaceDomainDistributionType distrType;
            public XYZ intensities;

            public AxSurfaceEdgeLoad(AxisMesh mesh, ENUM_System sys, ENUM_SurfaceDomainDistributionType distrType, XYZ intensities, int id = -1)
                : base(id)
            {
                this.mesh = mesh;
                this.sys = sys;
                this.distrType = distrType;
                this.intensities = intensities;
            }
            /// <summary>
            /// Built from each member's Default; a single instance is shared by every access.
            /// </summary>
            public static AxSurfaceEdgeLoad Default { get; } = new AxSurfaceEdgeLoad(AxisMesh.Default, ENUM_System.Default, ENUM_SurfaceDomainDistributionType.Default, XYZ.Default);

            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType())) return false;
                else
                {
                    AxSurfaceEdgeLoad other = (AxSurfaceEdgeLoad)obj;
                    bool isEqual = true;
                    // Each member is equal if both sides are non-null and Equals holds, or if both
                    // are null; a null on only one side makes the loads differ. The id is not
                    // compared.
                    isEqual = isEqual && (mesh != null && other.mesh != null && mesh.Equals(other.mesh) || (mesh == null && other.mesh == null));
                    isEqual = isEqual && (sys != null && other.sys != null && sys.Equals(other.sys) || (sys == null && other.sys == null));
                    isEqual = isEqual && (distrType != null && other.distrType != null && distrType.Equals(other.distrType) || (distrType == null && other.distrType == null));
                    isEqual = isEqual && (intensities != null && other.intensities != null && intensities.Equals(other.intensities) || (intensities == null && other.intensities == null));

                    return isEqual;
                }
            }

            public override int GetHashCode() { return this.id; }

            public override AxisLoad Clone()
            {
                // Members are cloned through their own Clone with null-conditional calls, so null
                // members stay null. The id carries over, so the clone and its source keep the
                // same identity.
                var aux = new AxSurfaceEdgeLoad((AxisMesh)(mesh?.Clone()), sys?.Clone(), distrType?.Clone(), intensities?.Clone(), id);
                return aux;
            }

            public override string ToString()
            {
                var app = new System.Text.StringBuilder();
                // The intensities print as Fx, Fy and Fz from x, y and z, in that order.
                app.Append($"Surface edge load:\n").Append("Coord. system: ").Append(this.sys).Append("\n").Append("Distr. type: ").Append(this.distrType).Append("\n")
                    .Append(String.Format("Fx: {0}, Fy: {1}, Fz: {2} [kN] \n", this.intensities.x, this.intensities.y, this.intensities.z));
                return app.ToString();
            }

            #region Methods
            public BoundingBox ClippingBox
            {
                get
                {
                    // Starts from a new box and unions in the mesh only when both the wrapper and
                    // its inner mesh exist.
                    var box = new BoundingBox();
                    if (this.mesh?.mesh != null) box.Union(this.mesh.ClippingBox);
                    return box;
                }
            }
            public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                // Skips drawing when either the wrapper or its inner mesh is null.
                if (this.mesh?.mesh != null) this.mesh.DrawViewportWires(args);
            }
            #endregion
        }
        /// <summary>
        /// Fluid load on a domain or surface mesh along direction dir. It holds two coordinates
        /// with matching intensities, printed in m and kN/m2.
        /// </summary>
        public class AxDomainPanelFluidLoad : AxisLoad
        {
            public AxisMesh mesh;
            public AxisDomain doma;
            public ENUM_Axis dir;
            public double coord1;
            public double coord2;
            public double int1;
            public double int2;

            public AxDomainPanelFluidLoad(AxisMesh mesh, AxisDomain doma, ENUM_Axis dir, double coord1, double coord2, double int1, double int2, int id = -1)
                : base(id)
            {
                this.mesh = mesh;
                this.doma = doma;
                this.dir = dir;
                this.coord1 = coord1;
                this.coord2 = coord2;
                this.int1 = int1;
                this.int2 = int2;
            }
            public static AxDomainPanelFluidLoad Default { get; } = new AxDomainPanelFluidLoad(AxisMesh.Default, AxisDomain.Default, ENUM_Axis.Default, 0.0, 0.0, 0.0, 0.0);

            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                    return false;

                else
                {
                    AxDomainPanelFluidLoad other = (AxDomainPanelFluidLoad)obj;
                    bool isEqual = true;
                    // Reference members use the both-null-or-Equals rule, and the four numbers
                    // compare exactly, so swapping coord1 and coord2 makes the loads differ.
                    isEqual = isEqual && (doma != null && other.doma != null && doma.Equals(other.doma) || (doma == null && other.doma == null));
                    isEqual = isEqual && (mesh != null && other.mesh != null && mesh.Equals(other.mesh) || (mesh == null && other.mesh == null));
                    isEqual = isEqual && this.int1 == other.int1 && this.int2 == other.int2 && this.coord1 == other.coord1 && this.coord2 == other.coord2;
                    isEqual = isEqual && (dir != null && other.dir != null && dir.Equals(other.dir) || (dir == null && other.dir == null));
                    return isEqual;
                }
            }

            public override int GetHashCode() { return this.id; }

            public override AxisLoad Clone()
            {
                // Mesh, domain and axis wrappers are cloned if present; the numbers and the id
                // copy by value.
                var aux = new AxDomainPanelFluidLoad((AxisMesh)(mesh?.Clone()), (AxisDomain)(doma?.Clone()), dir?.Clone(), coord1, coord2, int1, int2, id);
                return aux;
            }

            public override string ToString()
            {
                var app = new System.Text.StringBuilder();
                app.Append($"Domain/Surface Fluid Load: \n");
                app.Append("Load direction: ").Append(this.dir).Append(" \n")
                    .Append(String.Format("Coordinates: {0}, {1} [m] \n", this.coord1, this.coord2))
                    .Append(String.Format("Intensities: {0}, {1} [kN/m2] \n", this.int1, this.int2));
                return app.ToString();
            }
            #region Methods
            public BoundingBox ClippingBox
            {
                get
                {
                    // Unions whichever of mesh and domain exist, so a load with both gets a box
                    // that covers both.
                    var box = new BoundingBox();
                    if (this.mesh?.mesh != null) box.Union(this.mesh.ClippingBox);
                    if (this.doma != null) box.Union(this.doma.ClippingBox);
                    return box;
                }
            }
            public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                // Draws mesh and domain independently, each only when present.
                if (this.mesh?.mesh != null) this.mesh.DrawViewportWires(args);
                if (this.doma != null) this.doma.DrawViewportWires(args);
            }
            #endregion
        }
        /// <summary>
        /// Influence line definition on lines or mesh edges, with direction dir and magnitude
        /// value. Position is measured either as a ratio of each curve's length or as a length in
        /// metres.
        /// </summary>
        public class AxInfluenceLine : AxisLoad
        {
            public AxisLine lines;
            public AxisMesh edges;
            public ENUM_Axis dir;
            public double value;
            public bool byRatio;
            public double position;

            public AxInfluenceLine(AxisLine lines, AxisMesh edges, ENUM_Axis dir, double value, bool byRatio, double position, int id = -1) : base(id)
            {
                this.lines = lines;
                this.edges = edges;
                this.dir = dir;
                this.value = value;
                this.byRatio = byRatio;
                this.position = position;
            }
            public static AxInfluenceLine Default { get; } = new AxInfluenceLine(AxisLine.Default, AxisMesh.Default, ENUM_Axis.Default, 0.0, true, 0.0);
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                    return false;
                else
                {
                    AxInfluenceLine other = (AxInfluenceLine)obj;
                    bool isEqual = true;
                    isEqual = isEqual && (edges != null && other.edges != null && edges.Equals(other.edges) || (edges == null && other.edges == null));
                    isEqual = isEqual && (lines != null && other.lines != null && lines.Equals(other.lines) || (lines == null && other.lines == null));
                    isEqual = isEqual && (dir != null && other.dir != null && dir.Equals(other.dir) || (dir == null && other.dir == null));
                    // Scalars compare exactly, and byRatio is part of equality, so position 0.5 by
                    // ratio differs from 0.5 m by length.
                    isEqual = isEqual && this.value == other.value && this.position == other.position && this.byRatio == other.byRatio;
                    return isEqual;
                }
            }
            public override int GetHashCode() { return this.id; }

            public override AxisLoad Clone()
            {
                var aux = new AxInfluenceLine((AxisLine)(lines?.Clone()), (AxisMesh)(edges?.Clone()), dir?.Clone(), value, byRatio, position, id);
                return aux;
            }
            public override string ToString()
            {
                var app = new System.Text.StringBuilder();
                string direcion = "";
                // Maps the axis enum to a short label. An axis not listed leaves the label empty,
                // so the last printed line starts with ": ".
                switch (this.dir.t)
                {
                    case AxisVM.EAxis.A_X:
                        direcion = "e_x";
                        break;
                    case AxisVM.EAxis.A_Y:
                        direcion = "e_y";
                        break;
                    case AxisVM.EAxis.A_Z:
                        direcion = "e_z";
                        break;
                    case AxisVM.EAxis.A_XX:
                        direcion = "phi_x";
                        break;
                    case AxisVM.EAxis.A_YY:
                        direcion = "phi_y";
                        break;
                    case AxisVM.EAxis.A_ZZ:
                        direcion = "phi_z";
                        break;
                }

                // Ratio positions print without a unit, and length positions get " m". For
                // example, byRatio false, position 2, dir A_Z and value 1 yield "By length",
                // "Position: 2 m" and "e_z: 1 ".
                app.Append(this.byRatio ? "By ratio" : "By length").Append("\n")
                    .Append("Position: ").Append(this.position).Append(this.byRatio ? "\n" : " m \n")
                    .Append(direcion).Append(String.Format(": {0} ", this.value)).Append("\n");
                return app.ToString();
            }
            #region Methods
            public BoundingBox ClippingBox
            {
                get
                {
                    var box = new BoundingBox();
                    if (this.lines != null) box.Union(this.lines.ClippingBox);
                    // Mesh edges count only when the inner mesh exists, while lines count whenever
                    // the wrapper is non-null.
                    if (this.edges?.mesh != null) box.Union(this.edges.ClippingBox);
                    return box;
                }
            }
            public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                if (this.lines != null) this.lines.DrawViewportWires(args);
                if (this.edges?.mesh != null) this.edges.DrawViewportWires(args);
                // Collects one marker per curve at the load position.
                var pts = new List<Point3d>();
                if (this.lines?.line != null)
                {
                    foreach (Curve crv in this.lines.line)
                    {
                        // With byRatio, position is a normalized length from 0 to 1, so 0.5 on a
                        // 10 m curve marks 5 m. Otherwise it is an absolute length, so 3 marks the
                        // point 3 m from the curve start.
                        if (byRatio) pts.Add(crv.PointAtNormalizedLength(this.position));
                        else pts.Add(crv.PointAtLength(this.position));
                    }
                }
                // Points are drawn only when at least one was found, as round points of size 3 in
                // the preview colour.
                if (pts.Count > 0) args.Pipeline.DrawPoints(pts, Rhino.Display.PointStyle.RoundActivePoint, 3, args.Color);
            }
            #endregion
        }
        /// <summary>
        /// One value on lines or members that is either a length fault (isFault, dL in metres) or a
        /// force in kN whose sign decides between tension and compression.
        /// </summary>
        public class AxLineFaultOrTC : AxisLoad
        {
            public AxisLine axLine;
            public double value;
            public bool isFault = false;
            public AxLineFaultOrTC(AxisLine axLine, double faultInLength, bool isFault, int id = -1)
               : base(id)
            {
                this.axLine = axLine;
                // The constructor argument is stored in value whatever isFault says.
                this.value = faultInLength;
                this.isFault = isFault;
            }
            public static AxLineFaultOrTC Default { get; } = new AxLineFaultOrTC(AxisLine.Default, 0.0, false);

            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                    return false;

                else
                {
                    AxLineFaultOrTC other = (AxLineFaultOrTC)obj;
                    bool isEqual = true;
                    // The line wrapper uses the both-null-or-Equals rule; value and isFault
                    // compare exactly.
                    isEqual = isEqual && (axLine != null && other.axLine != null && axLine.Equals(other.axLine) || (axLine == null && other.axLine == null));

                    isEqual = isEqual && (this.value == other.value && this.isFault == other.isFault);

                    return isEqual;
                }
            }

            public override int GetHashCode() { return this.id; }

            public override AxisLoad Clone()
            {
                var aux = new AxLineFaultOrTC((AxisLine)(axLine?.Clone()), value, isFault, id);
                return aux;
            }

            public override string ToString()
            {
                // Counts members when any member ids exist, and otherwise counts the raw lines.
                string axLineID = this.axLine.axisid_member.Count > 0 ? $"{this.axLine.axisid_member.Count} member(s)" : $"{this.axLine.line.Count} line(s)";
                // isFault takes precedence over the sign test. For a force, only values above zero
                // count as tension, so both 0 and -5 print as compression.
                if (this.isFault) return $"{axLineID}, dL: {this.value} m \n";
                else if (this.value > 0) return $"{axLineID}, F: {this.value} kN (tension) \n";
                else return $"{axLineID}, F: {this.value} kN (compression) \n";
            }
            #region Methods
            public BoundingBox ClippingBox
            {
                get
                {
                    var box = new BoundingBox();
                    if (this.axLine != null) box.Union(this.axLine.ClippingBox);
                    return box;
                }
            }
            public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                if (this.axLine != null) this.axLine.DrawViewportWires(args);
            }
            #endregion
        }
        public partial class AxMovingLoad : AxisLoad
        {
            //constructor inputs
            public bool isBeamLoad;
            /// <summary>
            /// Beam-mode inputs: the lines and the start and end points. The domain constructor
            /// leaves them at their initial values, an empty list and the default zero point.
            /// </summary>
            public List<AxisLine> axLines = new List<AxisLine>();
            public Point3d startPoint;
            public Point3d endPoint;
            /// <summary>
            /// Domain-mode inputs: the target domains or panels as Grasshopper goo, plus a point
            /// path. The beam constructor leaves both as empty lists.
            /// </summary>
            public List<IGH_Goo> axDomainsOrPanels = new List<IGH_Goo>();
            public List<Point3d> path = new List<Point3d>();
            public bool customPositions = false;
            public int stepsOneWay;
            public List<double> positions = new List<double>();
            public ENUM_RunningMode runningMode;
            public ENUM_StructureMode structureMode;
            public double offset = 0.0;
            //beam load support inputs
            public List<AxConcMovingLoadOnBeamItem> concLoadsOnBeams = new List<AxConcMovingLoadOnBeamItem>();
            public List<AxDistrMovingLoadOnBeamItem> distrLoadsOnBeams = new List<AxDistrMovingLoadOnBeamItem>();
            //domain/panel load support inputs
            public ENUM_System systemD;
            public ENUM_Axis direction;
            public bool areDomainLoadsConcentrated;
            public List<AxMovingLoadOnDomainItem> loadsOnDomains = new List<AxMovingLoadOnDomainItem>();

            /// <summary>
            /// General constructor: it stores every argument, and lists by reference, so later
            /// changes to a caller's list show up in this load.
            /// </summary>
            public AxMovingLoad(bool isBeamLoad, List<AxisLine> axLines, Point3d startPoint, Point3d endPoint, List<IGH_Goo> axDomainsOrPanels, List<Point3d> path, bool customPositions, int stepsOneWay, ENUM_RunningMode runningMode, ENUM_StructureMode structureMode, double offset, List<double> positions, ENUM_System system, ENUM_Axis direction, List<AxConcMovingLoadOnBeamItem> concLoadsOnBeams, List<AxDistrMovingLoadOnBeamItem> distrLoadsOnBeams, bool areDomainLoadsConcentrated, List<AxMovingLoadOnDomainItem> loadsOnDomains, int id = -1)
            : base(id)
            {
                this.isBeamLoad = isBeamLoad;
                this.axLines = axLines;
                this.startPoint = startPoint;
                this.endPoint = endPoint;
                this.axDomainsOrPanels = axDomainsOrPanels;
                this.path = path;
                this.customPositions = customPositions;
                this.stepsOneWay = stepsOneWay;
                this.runningMode = runningMode;
                this.structureMode = structureMode;
                this.offset = offset;
                this.positions = positions;
                this.systemD = system;
                this.direction = direction;
                this.concLoadsOnBeams = concLoadsOnBeams;
                this.distrLoadsOnBeams = distrLoadsOnBeams;
                this.areDomainLoadsConcentrated = areDomainLoadsConcentrated;
                this.loadsOnDomains = loadsOnDomains;
            }
            //constructor for AxMovingLoad with beam loads
            public AxMovingLoad(List<AxisLine> axLines, Point3d startPoint, Point3d endPoint, bool customPositions, int stepsOneWay, ENUM_RunningMode runningMode, ENUM_StructureMode structureMode, double offset, List<double> positions, List<AxConcMovingLoadOnBeamItem> concLoadsOnBeams, List<AxDistrMovingLoadOnBeamItem> distrLoadsOnBeams, int id = -1) : base(id)
            {
                // Beam-only constructor: it forces isBeamLoad to true and leaves the domain fields
                // at their initializers or null.
                this.isBeamLoad = true;
                this.axLines = axLines;
                this.startPoint = startPoint;
                this.endPoint = endPoint;
                this.customPositions = customPositions;
                this.stepsOneWay = stepsOneWay;
                this.runningMode = runningMode;
                this.structureMode = structureMode;
                this.offset = offset;
                this.positions = positions;
                this.concLoadsOnBeams = concLoadsOnBeams;
                this.distrLoadsOnBeams = distrLoadsOnBeams;
            }
            //constructor for AxMovingLoad with domain loads     
            public AxMovingLoad(List<IGH_Goo> axDomainsOrPanels, List<Point3d> path, bool customPositions, int stepsOneWay, ENUM_RunningMode runningMode, ENUM_StructureMode structureMode, double offset, List<double> positions, ENUM_System system, ENUM_Axis direction, bool areDomainLoadsConcentrated, List<AxMovingLoadOnDomainItem> loadsOnDomains, int id = -1) : base(id)
            {
                // Domain-only constructor: it forces isBeamLoad to false and leaves the beam
                // lines, the beam load lists and both points at their initial values.
                this.isBeamLoad = false;
                this.axDomainsOrPanels = axDomainsOrPanels;
                this.path = path;
                this.customPositions = customPositions;
                this.stepsOneWay = stepsOneWay;
                this.runningMode = runningMode;
                this.structureMode = structureMode;
                this.offset = offset;
                this.positions = positions;
                this.systemD = system;
                this.direction = direction;
                this.areDomainLoadsConcentrated = areDomainLoadsConcentrated;
                this.loadsOnDomains = loadsOnDomains;
            }
            /// <summary>
            /// Start and end points are Point3d.Unset here, while the domain constructor leaves
            /// them at the zero point.
            /// </summary>
            public static AxMovingLoad Default { get; } = new AxMovingLoad(false, new List<AxisLine>(), new Point3d(Point3d.Unset), new Point3d(Point3d.Unset), new List<IGH_Goo>(), new List<Point3d>(), false, 0, ENUM_RunningMode.Default, ENUM_StructureMode.Default, 0.0, new List<double>(), ENUM_System.Default, ENUM_Axis.Default, new List<AxConcMovingLoadOnBeamItem>(), new List<AxDistrMovingLoadOnBeamItem>(), false, new List<AxMovingLoadOnDomainItem>());

            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                    return false;

                else
                {
                    AxMovingLoad other = (AxMovingLoad)obj;
                    bool isEqual = true;

                    // Every field except id takes part; scalars and points compare exactly.
                    isEqual = isEqual && this.isBeamLoad == other.isBeamLoad && this.customPositions == other.customPositions && this.stepsOneWay == other.stepsOneWay;
                    // Lists compare element by element, in order, through each element's Equals,
                    // so the same lines in another order make the loads differ; both lists null
                    // also counts as equal.
                    isEqual = isEqual && (axLines != null && other.axLines != null && axLines.SequenceEqual(other.axLines) || (axLines == null && other.axLines == null));
                    isEqual = isEqual && this.startPoint == other.startPoint && this.endPoint == other.endPoint && this.offset == other.offset && this.areDomainLoadsConcentrated == other.areDomainLoadsConcentrated;
                    isEqual = isEqual && (runningMode != null && other.runningMode != null && runningMode.Equals(other.runningMode) || (runningMode == null && other.runningMode == null));
                    isEqual = isEqual && (structureMode != null && other.structureMode != null && structureMode.Equals(other.structureMode) || (structureMode == null && other.structureMode == null));
                    isEqual = isEqual && (systemD != null && other.systemD != null && systemD.Equals(other.systemD) || (systemD == null && other.systemD == null));
                    isEqual = isEqual && (direction != null && other.direction != null && direction.Equals(other.direction) || (direction == null && other.direction == null));

                    isEqual = isEqual && (axDomainsOrPanels != null && other.axDomainsOrPanels != null && axDomainsOrPanels.SequenceEqual(other.axDomainsOrPanels) || (axDomainsOrPanels == null && other.axDomainsOrPanels == null));

                    isEqual = isEqual && (path != null && other.path != null && path.SequenceEqual(other.path) || (path == null && other.path == null));
                    isEqual = isEqual && (positions != null && other.positions != null && positions.SequenceEqual(other.positions) || (positions == null && other.positions == null));

                    isEqual = isEqual && (concLoadsOnBeams != null && other.concLoadsOnBeams != null && concLoadsOnBeams.SequenceEqual(other.concLoadsOnBeams) || (concLoadsOnBeams == null && other.concLoadsOnBeams == null));

                    isEqual = isEqual && (distrLoadsOnBeams != null && other.distrLoadsOnBeams != null && distrLoadsOnBeams.SequenceEqual(other.distrLoadsOnBeams) || (distrLoadsOnBeams == null && other.distrLoadsOnBeams == null));

                    isEqual = isEqual && (loadsOnDomains != null && other.loadsOnDomains != null && loadsOnDomains.SequenceEqual(other.loadsOnDomains) || (loadsOnDomains == null && other.loadsOnDomains == null));

                    return isEqual;
                }
            }

            public override int GetHashCode() { return this.id; }

            public override AxisLoad Clone()
            {
                // Beam lines are cloned one by one, while the other lists become new lists that
                // hold the same element references. Enum wrappers are cloned individually, and
                // points copy by value.
                var aux = new AxMovingLoad(isBeamLoad, axLines?.ConvertAll(x => (AxisLine)x?.Clone()), startPoint, endPoint, axDomainsOrPanels?.ToList(), path?.ToList(), customPositions, stepsOneWay, runningMode?.Clone(), structureMode?.Clone(), offset, positions?.ToList(), systemD?.Clone(), direction?.Clone(), concLoadsOnBeams?.ToList(), distrLoadsOnBeams?.ToList(), areDomainLoadsConcentrated, loadsOnDomains?.ToList(), id);
                return aux;
            }
        }
        #endregion

    }
}
