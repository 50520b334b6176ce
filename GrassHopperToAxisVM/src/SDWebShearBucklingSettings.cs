/*
 * Wraps web shear buckling settings for steel design members as Grasshopper data and offers a
 * parameter for them; the settings are a transversal stiffener flag, a, and eta. Values come from
 * the three-field constructor, from another instance's fields, or from the struct's Default.
 * Printing and equality are delegated to the struct, and the parameter supplies a default instance
 * when prompted.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    #region WebShearBuckling

    public class AxSDWebShearBuckling :
       GH_Goo<Structs.AxSDWebShearBuckling>
    {
        #region Constructors

        /// <summary>
        /// Creates a structure of Web Shear Buckling settings from another one.
        /// </summary>
        /// <param name="source">Web Shear Buckling settings</param>
        public AxSDWebShearBuckling(AxSDWebShearBuckling source)
        {
            // Copies by rebuilding the struct from the source's three fields instead of calling
            // Clone; any field later added to the struct must also be passed here for Duplicate to
            // carry it over.
            Value = new Structs.AxSDWebShearBuckling(
                source.Value.transversalStiffeners,
                source.Value.a,
                source.Value.eta);
        }

        public AxSDWebShearBuckling(bool transversalStiffeners, double a, double eta)
        {
            // The arguments reach the struct unchanged, and a and eta are not range-checked here.
            Value = new Structs.AxSDWebShearBuckling(transversalStiffeners, a, eta);
        }

        /// <summary>
        /// The parameterless constructor starts from the struct's Default and is what the
        /// parameter's prompts create.
        /// </summary>
        public AxSDWebShearBuckling() => Value = Structs.AxSDWebShearBuckling.Default;

        public override IGH_Goo Duplicate() => new AxSDWebShearBuckling(this);

        #endregion

        #region Properties

        /// <summary>
        /// Every instance counts as valid regardless of its a and eta values.
        /// </summary>
        public override bool IsValid => true;

        public override string TypeName => "AxSDWebShearBuckling";

        public override string TypeDescription => "AXISVM Web Shear Buckling Settings for Steel Design Members";

        #endregion

        #region Methods

        public override string ToString() => Value.ToString();


        public override bool Equals(object obj)
        {
            // Exact runtime type equality is needed, and null or a subclass gives false; field
            // comparison is left to the struct's Equals.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = (AxSDWebShearBuckling)obj;
            return Value.Equals(other.Value);
        }

        /// <summary>
        /// Serves as the default hash function. 
        /// Returns a hash code for the current object.
        /// </summary>
        /// <returns>
        /// A hash code for the current Object.
        /// </returns>
        public override int GetHashCode()
        {
            // The cast truncates toward zero, so a = 1.8 hashes to 1 and any a strictly between -1
            // and 1 hashes to 0.
            return (int)Value.a;
        }

        #endregion
    }

    public class AxSDWebShearBucklingParameter : GH_PersistentParam<AxSDWebShearBuckling>
    {
        public AxSDWebShearBucklingParameter()
          : base("AXISVM Web Shear Buckling Settings - SD1", "AxSDWSB",
                "AXISVM Web Shear Buckling Settings for Steel Design Members",
                "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxSteelWSB;

        public override Guid ComponentGuid => new Guid("4934d503-f04f-432a-b0f0-f56b47349a6a");

        #region Methods

        /// <summary>
        /// Stores a default instance with no dialog and reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxSDWebShearBuckling value)
        {
            value = new AxSDWebShearBuckling();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Returns an empty list with success, leaving the parameter without items.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxSDWebShearBuckling> values)
        {
            values = new List<AxSDWebShearBuckling>();
            return GH_GetterResult.success;
        }


        #endregion
    }

    #endregion
}
