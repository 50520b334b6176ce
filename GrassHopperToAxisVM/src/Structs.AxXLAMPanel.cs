// The fields and constructors of the CLT panel data (Structs.AxXLAMPanel)
// that AxXLAMPanel.cs uses: a panel from the catalog (manufacturer and name), from
// layers (name and layer thicknesses) or by its AXISVM index.
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxXLAMPanel
        {
            /// <summary>
            /// Catalog name (e.g. "3(60)") or the name of a panel built from layers.
            /// </summary>
            public string name;
            /// <summary>
            /// Catalog manufacturer (e.g. "Binderholz"); null for a panel built from layers.
            /// </summary>
            public string manufacturer;
            /// <summary>
            /// Layer thicknesses in m, from the top layer down.
            /// </summary>
            public List<double> layerThicknesses;
            /// <summary>
            /// 1-based index of the panel in the AXISVM model; 0 or less when not assigned.
            /// </summary>
            public int axisid = 0;
            /// <summary>
            /// Suffix number AXISVM added to the stored name ("_2" gives 2); 0 for none.
            /// </summary>
            public int underscore_ID = 0;

            public AxXLAMPanel(string manufacturer, string name, List<double> layerThicknesses)
            {
                this.manufacturer = manufacturer;
                this.name = name;
                this.layerThicknesses = layerThicknesses;
            }

            /// <summary>
            /// Panel from the catalog; its layers are read when it is added to the model.
            /// </summary>
            public AxXLAMPanel(string manufacturer, string name) : this(manufacturer, name, new List<double>())
            {
            }

            /// <summary>
            /// Panel from layers, without manufacturer.
            /// </summary>
            public AxXLAMPanel(string name, List<double> layerThicknesses) : this(null, name, layerThicknesses)
            {
            }

            /// <summary>
            /// Panel by its index in the AXISVM model.
            /// </summary>
            public AxXLAMPanel(int axisid) : this()
            {
                this.axisid = axisid;
            }
        }
    }
}
