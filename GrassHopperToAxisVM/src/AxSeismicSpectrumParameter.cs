/*
 * Wraps a seismic response spectrum definition as Grasshopper data and offers it through a
 * parameter kept off the toolbar. The copy constructor rebuilds the struct argument by argument.
 * It gives the duplicate new point lists, clones of the non-null subsoilClass and
 * topographicCategory objects, and a string.Copy of filePath, and passes numbers and flags by
 * value. The full constructor forwards every spectrum setting unchanged, with isVerticalSpectrum
 * defaulting to false. Prompts hand out Default or an empty list.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using System.Collections.Generic;
using System.Linq;
using Rhino.Display;
using Grasshopper.Kernel.Attributes;
using System.Windows.Forms;
using Rhino.UI;
using Rhino.DocObjects;
using System.Drawing;
using static System.Net.Mime.MediaTypeNames;
using GrassHopperToAxisVM.Properties;

/// <summary>
/// AxSeismicSpectrumParameter.cs : Conversion of Structs\AxSeismicSpectrum.cs to 
/// AXISVM - Grasshopper equivalence.
/// </summary>
namespace GrassHopperToAxisVM
{
    public class AxSeismicSpectrum : GH_Goo<Structs.AxSeismicSpectrum>
    {
        public AxSeismicSpectrum(AxSeismicSpectrum source)
        {
            // Select(t => t).ToList() builds new lists, so the duplicate and the source never
            // share a List instance for the spectrum points. A null pointsX or pointsY makes
            // Select throw ArgumentNullException.
            List<double> tpX = source.Value.pointsX.Select(t => t).ToList();
            List<double> tpY = source.Value.pointsY.Select(t => t).ToList();
            // subsoilClass and topographicCategory are cloned only when non-null and are otherwise
            // passed as null. string.Copy throws ArgumentNullException when filePath is null, so
            // the source must have a path string, even an empty one.
            Value = new Structs.AxSeismicSpectrum(source.Value.subsoilClass != null ? source.Value.subsoilClass.Clone() : null, source.Value.agr, source.Value.s,
                               source.Value.beta0, source.Value.tB, source.Value.tC, source.Value.tD,
                               source.Value.gammaI, source.Value.qFactorDifferent, source.Value.qX,
                               source.Value.qY, source.Value.localSpectrum, source.Value.f0,
                               source.Value.p, source.Value.tsc, source.Value.topographicCategory != null ? source.Value.topographicCategory.Clone() : null,
                               tpX, tpY, string.Copy(source.Value.filePath), source.Value.isVerticalSpectrum);
        }
        /// <summary>
        /// Here pointsX and pointsY are forwarded as the caller's lists, without the list copying
        /// the copy constructor does.
        /// </summary>
        public AxSeismicSpectrum(Structs.ENUM_SubsoilClass subsoilClass, double agr, double s, double beta0, double tB, double tC, double tD, double gammaI,
                        bool qFactorDifferent, double qX, double qY, bool localSpectrum, double f0, double p, double tsc, Structs.ENUM_TopographicCategory topographicCategory,
                        List<double> pointsX, List<double> pointsY, string filePath, bool isVerticalSpectrum = false)
        {
            Value = new Structs.AxSeismicSpectrum(subsoilClass, agr, s, beta0, tB, tC, tD, gammaI, qFactorDifferent, qX, qY, localSpectrum, f0, p, tsc, topographicCategory,
                               pointsX, pointsY, filePath, isVerticalSpectrum);
        }

        public AxSeismicSpectrum()
        {
            Value = Structs.AxSeismicSpectrum.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxSeismicSpectrum(this);
        }

        public override bool IsValid => true;

        public override string TypeName => "AxSeismicSpectrum";

        public override string TypeDescription => "AXISVM Seismic Spectrum.";

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // Objects of another runtime type, or null, are unequal without consulting Value.
            if (obj == null || !GetType().Equals(obj.GetType()))
                return false;

            AxSeismicSpectrum other = (AxSeismicSpectrum)obj;

            return Value.Equals(other.Value);
        }
        public override int GetHashCode()
        {
            // Every spectrum hashes to 0, so the hash never disagrees with Equals, and hashed
            // collections depend on Equals to separate items.
            return 0;
        }
    }
    public class AxSeismicSpectrumParameter : GH_PersistentParam<AxSeismicSpectrum>
    {

        public AxSeismicSpectrumParameter()
          : base("AXISVM Seismic Spectrum", "AxSeiSp", "AXISVM Seismic Spectrum Parameter.",
              "AXISVM", " Params")
        {
        }

        /// <summary>
        /// The hidden exposure keeps this parameter off the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resource1.ip_AxSpectrum;


        /// <summary>
        /// This id must stay stable for saved files that contain the parameter.
        /// </summary>
        public override Guid ComponentGuid => new Guid("8d309de0-9f1e-43a3-a0fa-abadb928338c");

        protected override GH_GetterResult Prompt_Singular(ref AxSeismicSpectrum value)
        {
            // Instead of prompting, this supplies Structs.AxSeismicSpectrum.Default wrapped in a
            // new item.
            value = new AxSeismicSpectrum();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxSeismicSpectrum> values)
        {
            // An empty list is returned with success, so "Set multiple" adds nothing.
            values = new List<AxSeismicSpectrum>();
            return GH_GetterResult.success;
        }
    }
}
