/*
 * Describes a panel type by manufacturer, name and an ordered list of layer thicknesses, plus an
 * index and a numeric suffix. Static comparisons match two panels by their combined name and, in
 * Equals, also by their exact layer sequence. Clone makes a copy whose list is separate from the
 * original's. ToString builds an index-prefixed label, and GenerateAxisName joins manufacturer,
 * name and suffix into one string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public class XLAMPanelData
    {
        public string manufacturer;
        public string name;
        public int index;
        public List<double> layerThickness = new List<double>();
        /// <summary>
        /// A value of 0 means no suffix; any positive value is appended as _n by GenerateAxisName.
        /// </summary>
        public int underscore_ID = 0;

        public XLAMPanelData(string manufacturer, string name, List<double> layerThickness, int index)
        {
            this.manufacturer = manufacturer;
            this.name = name;
            this.layerThickness = layerThickness;
            this.index = index;
        }
        /// <summary>
        /// Leaves index at its default of 0.
        /// </summary>
        public XLAMPanelData(string manufacturer, string name, List<double> layerThickness)
        {
            this.manufacturer = manufacturer;
            this.name = name;
            this.layerThickness = layerThickness;
        }

        /// <summary>
        /// Both arguments must be non-null. Thicknesses are compared element by element in order
        /// with exact double equality, so {20, 40, 20} differs from {20, 20, 40}.
        /// </summary>
        public static bool Equals(XLAMPanelData a, XLAMPanelData b)
        {
            return NameEquals(a, b) && a.layerThickness.SequenceEqual(b.layerThickness);
        }
        /// <summary>
        /// Compares the two fields first. If either differs, it falls back to the joined
        /// manufacturer and name strings, or just the name when manufacturer is null. Example:
        /// manufacturer null with name "M P" matches manufacturer "M" with name "P", since both
        /// give "M P".
        /// </summary>
        public static bool NameEquals(XLAMPanelData a, XLAMPanelData b)
        {
            if(a.manufacturer != b.manufacturer || a.name != b.name)
            {
                string a2 = a.manufacturer == null ? a.name : a.manufacturer + " " + a.name;
                string b2 = b.manufacturer == null ? b.name : b.manufacturer + " " + b.name;
                if(a2 != b2)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Copies the strings and the thickness list, so edits to the clone's list do not reach the
        /// original. underscore_ID is set after construction because no constructor takes it.
        /// </summary>
        public XLAMPanelData Clone()
        {
            string man = manufacturer == null ? null : string.Copy(manufacturer);
            string nam = name == null ? null : string.Copy(name);
            List<double> thc = layerThickness.ConvertAll(x => x);

            return new XLAMPanelData(man, nam, thc, index) { underscore_ID = underscore_ID };
        }
        /// <summary>
        /// Both null gives just the index, e.g. "3". A non-empty manufacturer gives "3: M / P". A
        /// null or empty manufacturer with a name gives "3: P".
        /// </summary>
        public override string ToString()
        {
            if(manufacturer == null && name == null)
            {
                return index.ToString();
            }
            else if (manufacturer != null && manufacturer != "")
            {
                return string.Format("{0}: {1} / {2}", index, manufacturer, name);
            }
            else
            {
                return string.Format("{0}: {1}", index, name);
            }
        }
        /// <summary>
        /// Example: manufacturer "M", name "P" and underscore_ID 2 give "M P_2"; a null
        /// manufacturer with underscore_ID 0 gives just "P".
        /// </summary>
        public string GenerateAxisName()
        {
            string id = (underscore_ID > 0) ? "_" + underscore_ID.ToString() : "";
            string axName = "";
            if(manufacturer == null)
            {
                axName = name + id;
            }
            else
            {
                axName = manufacturer + " " + name + id;
            }
            return axName;
        }
    }
}
