/*
 * Wraps six obsolete V5p0 AXISVM records as Grasshopper goo: a line eccentricity, a cross-section,
 * a drawn thick-polygon cross-section, a domain concentrated load, a distributed domain load and a
 * diaphragm. Each goo is paired with a hidden persistent parameter. Every goo type builds its
 * Value from the record's constructors or Default, duplicates through a copy constructor and
 * reports itself valid. Two goo objects are equal only when their runtime types match and the
 * wrapped records compare equal. A cross-section can be cast from a drawn section and a diaphragm
 * from a rigid body.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using System.Windows;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Goo for the line eccentricity record. Its constructor takes sixteen values: eccentricity
    /// types and Y/Z offsets for each end, alignment points, a group index, two reference lines
    /// with their alignment points, and two end releases.
    /// </summary>
    public class AxLineEccentricity_OBSOLETE_V5p0 : GH_Goo<Structs.AxLineEccentricity_OBSOLETE_V5p0>
    {
        /// <summary>
        /// Passes all sixteen source fields back through the full record constructor. Any change to
        /// that constructor's parameter list must be mirrored here and in the overload below.
        /// </summary>
        public AxLineEccentricity_OBSOLETE_V5p0(AxLineEccentricity_OBSOLETE_V5p0 cop)
        {
            this.Value = new Structs.AxLineEccentricity_OBSOLETE_V5p0(cop.Value.aeType,cop.Value.startEccentricityType, cop.Value.startEccentricity_Y, cop.Value.startEccentricity_Z, cop.Value.endEccentricityType, cop.Value.endEccentricity_Y, cop.Value.endEccentricity_Z, cop.Value.startAlignmentPoint, cop.Value.endAlignmentPoint, cop.Value.eccGroupIndex, cop.Value.startRefLine, cop.Value.endRefLine, cop.Value.refStartAlignmentPoint, cop.Value.refEndAlignmentPoint, cop.Value.startEccRelease, cop.Value.endEccRelease);
        }

        public AxLineEccentricity_OBSOLETE_V5p0(Structs.ENUM_AutoExcentricityType aeType, Structs.ENUM_LEEccType startexcentricityType, double startEccentricity_Y, double startEccentricity_Z, Structs.ENUM_LEEccType endexcentricityType, double endEccentricity_Y, double endEccentricity_Z, Structs.ENUM_LEEccAlignementPoint startAlignmentPoint, Structs.ENUM_LEEccAlignementPoint endAlignmentPoint, int excGroupIndex, Structs.AxisLine_OBSOLETE_V5p0 startRefLine, Structs.AxisLine_OBSOLETE_V5p0 endRefLine, Structs.ENUM_LEEccAlignementPoint refStartAlignmentPoint, Structs.ENUM_LEEccAlignementPoint refEndAlignmentPoint,Structs.AxEccReleases startExcRelease, Structs.AxEccReleases endExcRelease)
        {
            this.Value = new Structs.AxLineEccentricity_OBSOLETE_V5p0(aeType,startexcentricityType,startEccentricity_Y,startEccentricity_Z,endexcentricityType,endEccentricity_Y,endEccentricity_Z,startAlignmentPoint,endAlignmentPoint,excGroupIndex,startRefLine,endRefLine,refStartAlignmentPoint,refEndAlignmentPoint,startExcRelease,endExcRelease);
        }

        /// <summary>
        /// The parameterless form, used by the parameter's prompts, starts from the record's
        /// Default.
        /// </summary>
        public AxLineEccentricity_OBSOLETE_V5p0()
        {
            this.Value = Structs.AxLineEccentricity_OBSOLETE_V5p0.Default;
        }

        /// <summary>
        /// Duplicate relies on the copy constructor, which builds a new record rather than
        /// returning this goo's own Value.
        /// </summary>
        public override IGH_Goo Duplicate()
        {
            return new AxLineEccentricity_OBSOLETE_V5p0(this);
        }

        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeName
        {
            get { return "AxLineEcc_V5p0"; }
        }

        public override string TypeDescription
        {
            get { return "AXISVM Line Eccentricity"; }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// The exact runtime-type test rejects other goo types and subclasses even when they wrap
        /// an equal record. Only after it passes is the comparison handed to the record's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxLineEccentricity_OBSOLETE_V5p0 otherCast = (AxLineEccentricity_OBSOLETE_V5p0)obj;
                return this.Value.Equals(otherCast.Value);
            }
        }

        /// <summary>
        /// Every instance returns the same hash, so any two objects that Equals calls equal also
        /// hash alike. Hash sets and dictionaries then depend on Equals for each lookup.
        /// </summary>
        public override int GetHashCode()
        {
            return 1;
        }
    }

    /// <summary>
    /// Hidden persistent parameter that carries line eccentricity goo between components.
    /// </summary>
    public class AxLineEccentricityParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxLineEccentricity_OBSOLETE_V5p0>
    {
        public AxLineEccentricityParameter_OBSOLETE_V5p0()
            : base("AXISVM Line Eccentricity_V5p0", "AxLEcc_V5p0", "AXISVM Line Eccentricity Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar, like the other parameters in this
        /// file.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return GrassHopperToAxisVM.Properties.Resource1.ip_AxBeamEcc; }
        }

        /// <summary>
        /// Grasshopper matches saved parameters to this type by this GUID, so it must stay
        /// unchanged for existing documents to load it.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("cc069d22-d565-de03-036f-1e36e68f8b1c"); }
        }

        /// <summary>
        /// There is no interactive picking: the prompt returns a default eccentricity and reports
        /// success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxLineEccentricity_OBSOLETE_V5p0 value)
        {
            value = new AxLineEccentricity_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// The plural prompt reports success with an empty list, so no values are added.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxLineEccentricity_OBSOLETE_V5p0> values)
        {
            values = new List<AxLineEccentricity_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }


    /// <summary>
    /// Goo for the cross-section record. The record holds a shape string, a table ID, a table
    /// program name, a section name and a drawn section in crs_draw.
    /// </summary>
    public class CrossSection_OBSOLETE_V5p0 : GH_Goo<Structs.CrossSection_OBSOLETE_V5p0>
    {
        /// <summary>
        /// A null source gives the record's Default instead of throwing. Otherwise csShape,
        /// tablePrgName and csName must be non-null, because String.Copy throws
        /// ArgumentNullException on null.
        /// </summary>
        public CrossSection_OBSOLETE_V5p0(CrossSection_OBSOLETE_V5p0 source)
        {
            if (source != null)
            {
                this.Value = new Structs.CrossSection_OBSOLETE_V5p0
                    (
                    String.Copy(source.Value.csShape),
                    source.Value.tableID,
                    String.Copy(source.Value.tablePrgName),
                    String.Copy(source.Value.csName)
                    );
                // A present crs_draw is cloned, so the duplicate does not hold the source's
                // drawn-section object. A null one is replaced by the drawn record's Default.
                this.Value.crs_draw = source.Value.crs_draw != null ? source.Value.crs_draw.Clone() : Structs.AxCrossSectionDrawn_OBSOLETE_V5p0.Default;
            }
            else
            {
                this.Value = Structs.CrossSection_OBSOLETE_V5p0.Default;
            }
        }

        /// <summary>
        /// The three-argument form leaves the table program name to the record's own three-argument
        /// constructor.
        /// </summary>
        public CrossSection_OBSOLETE_V5p0(string csShape, int tableID, string csName)
        {
            Value = new Structs.CrossSection_OBSOLETE_V5p0(csShape, tableID, csName);
        }

        public CrossSection_OBSOLETE_V5p0(string csShape, int tableID, string tablePrgName, string csName)
        {
            Value = new Structs.CrossSection_OBSOLETE_V5p0(csShape, tableID, tablePrgName, csName);
        }

        /// <summary>
        /// Unlike the other goo types here, the parameterless form calls the record's parameterless
        /// constructor rather than its Default.
        /// </summary>
        public CrossSection_OBSOLETE_V5p0()
        {
            this.Value = new Structs.CrossSection_OBSOLETE_V5p0();
        }

        public override IGH_Goo Duplicate()
        {
            return new CrossSection_OBSOLETE_V5p0(this);
        }

        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeName
        {
            get { return "AxCrossSection_V5p0"; }
        }

        public override string TypeDescription
        {
            get { return "AXISVM Cross-Section"; }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// This follows the same exact-type rule as the other goo types, with the record comparison
        /// called on the other object's Value.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                CrossSection_OBSOLETE_V5p0 otherCast = (CrossSection_OBSOLETE_V5p0)obj;
                return otherCast.Value.Equals(this.Value);
            }
        }

        /// <summary>
        /// The constant hash works as in the line eccentricity goo, so hash collections fall back
        /// to Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 1;
        }

        /// <summary>
        /// Only drawn thick-polygon section goo converts. Null and every other source return false.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null)
                return false;
            else if (source is AxCrossSectionDrawn_OBSOLETE_V5p0)
            {
                Structs.AxCrossSectionDrawn_OBSOLETE_V5p0 cs = ((AxCrossSectionDrawn_OBSOLETE_V5p0)source).Value;

                // For example, a drawn section named "S1" becomes a record with shape "", table ID
                // 0 and name "S1".
                this.Value = new Structs.CrossSection_OBSOLETE_V5p0("", 0, cs.name);
                // Unlike the copy constructor, no Clone is taken: the drawn record is attached as
                // the source goo holds it.
                this.Value.crs_draw = cs;
                return true;
            }
            else
                return false;
        }
    }
    /// <summary>
    /// Hidden persistent parameter for cross-section goo. Its prompts return a default
    /// cross-section or an empty list without asking the user.
    /// </summary>
    public class CrossSectionParameter_OBSOLETE_V5p0 : GH_PersistentParam<CrossSection_OBSOLETE_V5p0>
    {
        public CrossSectionParameter_OBSOLETE_V5p0()
            : base("AXISVM Cross-Section_V5p0", "AxCS_V5p0", "AXISVM Cross-Section Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return GrassHopperToAxisVM.Properties.Resource1.ip_AxCrossSection; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("5d27dc9d-512a-42b2-9530-51ff6afda8ce"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref CrossSection_OBSOLETE_V5p0 value)
        {
            value = new CrossSection_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<CrossSection_OBSOLETE_V5p0> values)
        {
            values = new List<CrossSection_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }


    /// <summary>
    /// Goo for a drawn cross-section record made of a name, a list of Rhino polylines and a process
    /// type. Cross-section goo can be cast from it.
    /// </summary>
    public class AxCrossSectionDrawn_OBSOLETE_V5p0 : GH_Goo<Structs.AxCrossSectionDrawn_OBSOLETE_V5p0>
    {
        /// <summary>
        /// The copy passes the source's name, polyline list and process type to the record
        /// constructor.
        /// </summary>
        public AxCrossSectionDrawn_OBSOLETE_V5p0(AxCrossSectionDrawn_OBSOLETE_V5p0 cop)
        {
            this.Value = new Structs.AxCrossSectionDrawn_OBSOLETE_V5p0(cop.Value.name, cop.Value.polylines, cop.Value.prType);
        }

        public AxCrossSectionDrawn_OBSOLETE_V5p0(string name, List<Rhino.Geometry.Polyline> polylines, Structs.ENUM_CrossSectionProcess prType)
        {
            this.Value = new Structs.AxCrossSectionDrawn_OBSOLETE_V5p0(name, polylines, prType);
        }

        /// <summary>
        /// The default goo, also returned by the parameter's singular prompt, wraps the record's
        /// Default.
        /// </summary>
        public AxCrossSectionDrawn_OBSOLETE_V5p0()
        {
            this.Value = Structs.AxCrossSectionDrawn_OBSOLETE_V5p0.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxCrossSectionDrawn_OBSOLETE_V5p0(this);
        }

        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeName
        {
            get { return "AxThickCrossSection_V5p0"; }
        }

        public override string TypeDescription
        {
            get { return "AXISVM Cross-Section - Thick Polygon"; }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// Equal only for the same runtime type and equal wrapped records. The hash below is
        /// constant, so any two equal objects share it.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxCrossSectionDrawn_OBSOLETE_V5p0 otherCast = (AxCrossSectionDrawn_OBSOLETE_V5p0)obj;
                return this.Value.Equals(otherCast.Value);
            }
        }

        public override int GetHashCode()
        {
            return 1;
        }
    }

    /// <summary>
    /// Hidden persistent parameter for drawn thick-polygon cross-sections, the source type that
    /// cross-section goo accepts in CastFrom.
    /// </summary>
    public class AxCrossSectionDrawedParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxCrossSectionDrawn_OBSOLETE_V5p0>
    {
        public AxCrossSectionDrawedParameter_OBSOLETE_V5p0()
            : base("AXISVM Cross-Section - Thick Polygon_V5p0", "AxCS_ThP_V5p0", "AXISVM Cross-Section - Thick Polygon Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return GrassHopperToAxisVM.Properties.Resource1.ip_AxCustomXSThick; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("e1b55aad-ce12-63ad-2480-1214fec40151"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref AxCrossSectionDrawn_OBSOLETE_V5p0 value)
        {
            value = new AxCrossSectionDrawn_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxCrossSectionDrawn_OBSOLETE_V5p0> values)
        {
            values = new List<AxCrossSectionDrawn_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }


    /////CONCENTRATED LOAD/////
    public class AxDomainConcentratedLoad_OBSOLETE_V5p0 : GH_Goo<Structs.AxDomainConcentratedLoad_OBSOLETE_V5p0>
    {
        /// <summary>
        /// Forwards mesh, domain, force and moment vectors, position, reference ID and system type.
        /// The last constructor argument is -1 rather than a value read from the source, as in the
        /// public constructor below.
        /// </summary>
        public AxDomainConcentratedLoad_OBSOLETE_V5p0(AxDomainConcentratedLoad_OBSOLETE_V5p0 cop)
        {
            Structs.AxDomainConcentratedLoad_OBSOLETE_V5p0 o = cop.Value;

            this.Value = new Structs.AxDomainConcentratedLoad_OBSOLETE_V5p0(o.mesh,
                                                                 o.doma,
                                                                 o.forces,
                                                                 o.moments,
                                                                 o.positions,
                                                                 o.referenceid,
                                                                 o.type,
                                                                 -1);

        }

        /// <summary>
        /// The caller supplies one position point and separate force and moment vectors. The type
        /// argument selects the ENUM_System value the record stores.
        /// </summary>
        public AxDomainConcentratedLoad_OBSOLETE_V5p0(Structs.AxisMesh_OBSOLETE_V5p0 mesh, Structs.AxisDomain_OBSOLETE_V5p0 doma,
                                           Structs.XYZ forces, Structs.XYZ moments, Rhino.Geometry.Point3d positions, int referenceid, Structs.ENUM_System type)
        {

            this.Value = new Structs.AxDomainConcentratedLoad_OBSOLETE_V5p0(mesh, doma, forces, moments, positions, referenceid, type, -1);

        }

        public AxDomainConcentratedLoad_OBSOLETE_V5p0()
        {
            this.Value = Structs.AxDomainConcentratedLoad_OBSOLETE_V5p0.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxDomainConcentratedLoad_OBSOLETE_V5p0(this);
        }

        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeName
        {
            get { return "AxDomainConcLoad_V5p0"; }
        }

        public override string TypeDescription
        {
            get { return "AXISVM Domain Concentrated Load"; }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {

            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxDomainConcentratedLoad_OBSOLETE_V5p0 otherCast = (AxDomainConcentratedLoad_OBSOLETE_V5p0)obj;
                return this.Value.Equals(otherCast.Value);
            }
        }

        /// <summary>
        /// The hash is the wrapped record's id field, so hash collections place loads by that id
        /// before Equals compares them.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.id;
        }
    }

    /// <summary>
    /// Hidden persistent parameter for domain concentrated loads. Its prompts yield a default load
    /// or an empty list.
    /// </summary>
    public class AxDomainConcentratedLoadParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxDomainConcentratedLoad_OBSOLETE_V5p0>
    {
        public AxDomainConcentratedLoadParameter_OBSOLETE_V5p0()
            : base("AXISVM Domain Concentrated Load_V5p0", "AxDCL_V5p0", "AXISVM Domain Concentrated Load Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return GrassHopperToAxisVM.Properties.Resource1.ip_AxDomainConcLoad; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("deac4457-c8fc-40d4-80bd-50f5e370d155"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref AxDomainConcentratedLoad_OBSOLETE_V5p0 value)
        {
            value = new AxDomainConcentratedLoad_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxDomainConcentratedLoad_OBSOLETE_V5p0> values)
        {
            values = new List<AxDomainConcentratedLoad_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }

    /// DISTRIBUTED DOMAIN LOAD
    public class AxDistributedDomainLoad_OBSOLETE_V5p0 : GH_Goo<Structs.AxDistributedDomainLoad_OBSOLETE_V5p0>
    {
        /// <summary>
        /// Duplication goes through the record's Clone, cast back to the record type, instead of
        /// listing fields as the other copy constructors do.
        /// </summary>
        public AxDistributedDomainLoad_OBSOLETE_V5p0(AxDistributedDomainLoad_OBSOLETE_V5p0 source)
        {

            this.Value = (Structs.AxDistributedDomainLoad_OBSOLETE_V5p0)source.Value.Clone();

        }

        public AxDistributedDomainLoad_OBSOLETE_V5p0(Structs.AxisMesh_OBSOLETE_V5p0 mesh, Structs.AxisDomain_OBSOLETE_V5p0 doma,
            Structs.ENUM_System sys, Structs.ENUM_SurfaceDomainDistributionType distrType, Structs.ENUM_Axis direction, double intensity, bool windowLoad)
        {

            // As with the concentrated load, the last record constructor argument is fixed at -1.
            this.Value = new Structs.AxDistributedDomainLoad_OBSOLETE_V5p0(mesh, doma,sys,distrType,direction,intensity,windowLoad, -1);

        }

        public AxDistributedDomainLoad_OBSOLETE_V5p0()
        {
            this.Value = Structs.AxDistributedDomainLoad_OBSOLETE_V5p0.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxDistributedDomainLoad_OBSOLETE_V5p0(this);
        }

        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeName
        {
            get { return "AxDistrDomainLoad_V5p0"; }
        }

        public override string TypeDescription
        {
            get { return "AXISVM Distributed Domain Load"; }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {

            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxDistributedDomainLoad_OBSOLETE_V5p0 otherCast = (AxDistributedDomainLoad_OBSOLETE_V5p0)obj;
                return this.Value.Equals(otherCast.Value);
            }
        }

        /// <summary>
        /// The hash is the load's hash, so equal loads share it.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }

    /// <summary>
    /// Hidden persistent parameter for distributed domain loads, with the same prompt behaviour as
    /// the others.
    /// </summary>
    public class AxDistributedDomainLoadParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxDistributedDomainLoad_OBSOLETE_V5p0>
    {
        public AxDistributedDomainLoadParameter_OBSOLETE_V5p0()
            : base("AXISVM Distributed Domain Load_V5p0", "AxDDL_V5p0", "AXISVM Distributed Domain Load Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return GrassHopperToAxisVM.Properties.Resource1.ip_AxLoadDistDomain; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("65d4b4d4-b6ab-431c-b3e9-9353317013eb"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref AxDistributedDomainLoad_OBSOLETE_V5p0 value)
        {
            value = new AxDistributedDomainLoad_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxDistributedDomainLoad_OBSOLETE_V5p0> values)
        {
            values = new List<AxDistributedDomainLoad_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }

    /// DIAPHGRAM ///
    public class AxDiaphragm_OBSOLETE_V5p0 : GH_Goo<Structs.AxDiaphragm_OBSOLETE_V5p0>
    {
        /// <summary>
        /// The copy rebuilds the diaphragm from the source's degree-of-freedom setting and its
        /// lines.
        /// </summary>
        public AxDiaphragm_OBSOLETE_V5p0(AxDiaphragm_OBSOLETE_V5p0 cop)
        {
            this.Value = new Structs.AxDiaphragm_OBSOLETE_V5p0(cop.Value.degreeOfFreedom, cop.Value.lines);
        }

        public AxDiaphragm_OBSOLETE_V5p0(Structs.ENUM_DegreeOfFreedom dof, Structs.AxisLine_OBSOLETE_V5p0 lines)
        {
            this.Value = new Structs.AxDiaphragm_OBSOLETE_V5p0(dof, lines);
        }
        /// <summary>
        /// The lines-only form leaves the degree of freedom to the record's one-argument
        /// constructor. CastFrom takes this path for rigid bodies.
        /// </summary>
        public AxDiaphragm_OBSOLETE_V5p0(Structs.AxisLine_OBSOLETE_V5p0 lines)
        {
            this.Value = new Structs.AxDiaphragm_OBSOLETE_V5p0(lines);
        }

        public AxDiaphragm_OBSOLETE_V5p0()
        {
            this.Value = Structs.AxDiaphragm_OBSOLETE_V5p0.Default;

        }

        public override IGH_Goo Duplicate()
        {
            return new AxDiaphragm_OBSOLETE_V5p0(this);
        }

        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeName
        {
            get { return "AxDiaphragm_V5p0"; }
        }

        public override string TypeDescription
        {
            get { return "AXISVM Diaphragm"; }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {

            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                // The type test above guarantees this as-cast is non-null.
                AxDiaphragm_OBSOLETE_V5p0 diaphragm = obj as AxDiaphragm_OBSOLETE_V5p0;
                return this.Value.Equals(diaphragm.Value);
            }
        }

        /// <summary>
        /// The constant hash matches the line eccentricity and cross-section goo, so hash lookups
        /// rely on Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 1;
        }

        /// <summary>
        /// Only rigid body goo converts, and only its lines are used to build the diaphragm. Null
        /// and any other source return false and leave Value unchanged.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null)
                return false;
            else if (source is AxRigidBody_OBSOLETE_V5p0)
            {
                Structs.AxRigidBody_OBSOLETE_V5p0 rb = ((AxRigidBody_OBSOLETE_V5p0)source).Value;

                this.Value = new Structs.AxDiaphragm_OBSOLETE_V5p0(rb.lines);
                return true;
            }
            else
                return false;
        }
    }

    /// <summary>
    /// Hidden persistent parameter for diaphragm goo. Its prompts return a default diaphragm or an
    /// empty list, always with success.
    /// </summary>
    public class AxDiaphragmParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxDiaphragm_OBSOLETE_V5p0>
    {
        public AxDiaphragmParameter_OBSOLETE_V5p0()
            : base("AXISVM Diaphragm_V5p0", "AxDiaph_V5p0", "AXISVM Diaphragm Parameter", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return GrassHopperToAxisVM.Properties.Resource1.ip_AxDiaphragm; }
        }

        public override Guid ComponentGuid
        {
            // The fixed GUID lets saved documents find this parameter type again.
            get { return new Guid("3b9fed6c-04d9-465a-8ace-d820f542b6f5"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref AxDiaphragm_OBSOLETE_V5p0 value)
        {
            value = new AxDiaphragm_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxDiaphragm_OBSOLETE_V5p0> values)
        {
            values = new List<AxDiaphragm_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }
}
