/*
 * Wraps the convergence criteria for nonlinear static analysis as Grasshopper data and pairs the
 * wrapper with a persistent parameter that stores and passes it. The wrapper has three value
 * constructors. One takes an iteration count with eigenvalue and eigenvector tolerances. One takes
 * an iteration count with displacement, force and work switches and limits. One takes all of these
 * together. The parameterless constructor takes Structs.AxConvergenceCriteria.Default. Duplicate
 * goes through the copy constructor, which rebuilds the struct from its fields instead of calling
 * Clone. The parameter is kept off the toolbar, and its prompts return defaults without user
 * input.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using System.Collections.Generic;
using Rhino.Display;
using Grasshopper.Kernel.Attributes;
using System.Windows.Forms;
using Rhino.UI;
using Rhino.DocObjects;
using System.Drawing;
using static System.Net.Mime.MediaTypeNames;
using GrassHopperToAxisVM.Properties;

/// <summary>
/// AxConvCriteriaParameter.cs : Conversion of Structs\AxConvergenceCriteria.cs to 
/// AXISVM - Grasshopper equivalence.
/// </summary>
namespace GrassHopperToAxisVM
{
    public class AxConvergenceCriteria : GH_Goo<Structs.AxConvergenceCriteria>
    {
        public AxConvergenceCriteria(AxConvergenceCriteria source)
        {
            // Every field the nine-argument constructor accepts is read from the source and passed
            // back in, so the duplicate gets the same limits, switches and tolerances.
            Value = new Structs.AxConvergenceCriteria(source.Value.iterations, source.Value.enableDisplacementConvergence, source.Value.enableForceConvergence,
                                                      source.Value.enableWorkConvergence, source.Value.displacementConvergenceValue, source.Value.forceConvergenceValue,
                                                      source.Value.workConvergenceValue, source.Value.eigenvalueConvergenceValue, source.Value.eigenvectorConvergenceValue);
            // isBucklingOrVibration is not a constructor argument, so it is copied afterwards.
            // Without this line the duplicate would keep whatever value the constructor sets.
            Value.isBucklingOrVibration = source.Value.isBucklingOrVibration;
        }
        /// <summary>
        /// This is the eigenvalue/eigenvector form, and the struct's own constructor decides which
        /// other fields it fills.
        /// </summary>
        public AxConvergenceCriteria(int iterations, double eigenvalueConvValue, double eigenvectorConvValue)
        {
            Value = new Structs.AxConvergenceCriteria(iterations, eigenvalueConvValue, eigenvectorConvValue);
        }
        /// <summary>
        /// This is the displacement/force/work form; no eigen tolerances are given.
        /// </summary>
        public AxConvergenceCriteria(int iterations, bool enableDisplConv, bool enableForceConv, bool enableWorkConv,
                                            double displConvValue, double forceConvValue, double workConvValue)
        {
            Value = new Structs.AxConvergenceCriteria(iterations, enableDisplConv, enableForceConv, enableWorkConv, displConvValue, forceConvValue, workConvValue);

        }
        /// <summary>
        /// This form combines both sets, and its argument order is the one the copy constructor
        /// follows.
        /// </summary>
        public AxConvergenceCriteria(int iterations, bool enableDisplConv, bool enableForceConv, bool enableWorkConv,
                                            double displConvValue, double forceConvValue, double workConvValue,
                                            double eigenvalueConvValue, double eigenvectorConvValue)
        {
            Value = new Structs.AxConvergenceCriteria(iterations, enableDisplConv, enableForceConv, enableWorkConv, displConvValue, forceConvValue, workConvValue, eigenvalueConvValue, eigenvectorConvValue);
        }

        public AxConvergenceCriteria()
        {
            Value = Structs.AxConvergenceCriteria.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxConvergenceCriteria(this);
        }

        public override bool IsValid => true;

        public override string TypeName => "AxConvergenceCriteria";

        public override string TypeDescription => "AXISVM Convergence Criteria for nonlinear static analysis.";

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // Null and objects of any other runtime type, derived types included, compare unequal
            // before the cast below is reached.
            if (obj == null || !GetType().Equals(obj.GetType()))
                return false;

            AxConvergenceCriteria other = (AxConvergenceCriteria)obj;

            // Equality is delegated entirely to the struct's own Equals.
            return Value.Equals(other.Value);
        }
        public override int GetHashCode()
        {
            // A constant hash stays consistent with Equals for any Value, so hashed lookups
            // compare items one by one with Equals.
            return 0;
        }
    }
    public class AxConvergenceCriteriaParameter : GH_PersistentParam<AxConvergenceCriteria>
    {
        public AxConvergenceCriteriaParameter()
          : base("AXISVM Convergence Criteria", "AxCC", "AXISVM Convergence Criteria Parameter for nonlinear static analysis.",
              "AXISVM", " Params")
        {
        }

        /// <summary>
        /// GH_Exposure.hidden keeps this parameter off the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resource1.ip_AnalysisConvergence;


        /// <summary>
        /// This id identifies the parameter in saved documents and must stay fixed for those files
        /// to load.
        /// </summary>
        public override Guid ComponentGuid => new Guid("639ecaa8-2cd4-4c76-89c9-74538b3b174b");

        protected override GH_GetterResult Prompt_Singular(ref AxConvergenceCriteria value)
        {
            // Returns a default criteria item rather than prompting, and reports success.
            value = new AxConvergenceCriteria();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxConvergenceCriteria> values)
        {
            // Returns an empty list as a successful result.
            values = new List<AxConvergenceCriteria>();
            return GH_GetterResult.success;
        }
    }
}
