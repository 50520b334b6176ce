/*
 * Represents a CLT panel for AxisVM, identified by an existing model index, by a catalog
 * manufacturer and name, or by a list of layer thicknesses, and GenXLAMPanel writes it into the
 * model. Before adding anything, GenXLAMPanel searches two lists in the shared AxisAppData,
 * xlamPanelsInModel and xlamPanels_sent, so a panel that was already converted is reused by its
 * index. After each add, both lists get a new or updated entry. SetupAxItem fills xlamPanels_sent
 * from the panels already in the model, NameEquals and GenerateAxisName build the
 * manufacturer-plus-name form used in those searches, and ToString gives the preview text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

using Rhino.Geometry;
using Rhino.Geometry.Intersect;

using AxisVM;

using Grasshopper;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxXLAMPanel : IAXISVMItem
        {
            /// <summary>
            /// Starts with no manufacturer and no name, and with an empty layer list rather than
            /// null, so Clone and ToString can read the list.
            /// </summary>
            public AxXLAMPanel() : this(null, null, new List<double>())
            {
            }

            public static AxXLAMPanel Default
            {
                // A new panel is built on every read, so a caller can change the result without
                // affecting later reads.
                get { return new AxXLAMPanel("Binderholz", "3(60)"); }
            }

            public GHAxSelectItemType SelectItemType => GHAxSelectItemType.sitCLTPanel;
        
            public override bool Equals(Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType())) return false;
                var other = (AxXLAMPanel)obj;

                bool res = true;
                // Each of name, manufacturer and layer list matches when both sides are null, or
                // when both are set and equal. Layers are compared in order, and axisid takes no
                // part.
                res &= (name == null && other.name == null) || (name != null && other.name != null) && name.Equals(other.name);
                res &= (manufacturer == null && other.manufacturer == null) || (manufacturer != null && other.manufacturer != null) && manufacturer.Equals(other.manufacturer);
                res &= (layerThicknesses == null && other.layerThicknesses == null) || (layerThicknesses != null && other.layerThicknesses != null) && Enumerable.SequenceEqual(layerThicknesses, other.layerThicknesses);

                return res;
            }

            public AxXLAMPanel Clone()
            {
                // The layers go into a new list so the clone and the source can change them
                // independently. The strings are copied as well, and axisid is carried over.
                List<double> layers = layerThicknesses.Select<double, double>(t => { return t; }).ToList<double>();
                AxXLAMPanel member = new AxXLAMPanel(manufacturer == null ? null : string.Copy(manufacturer), name == null ? null : string.Copy(name), layers);
                member.axisid = axisid;
                return member;
            }

            public override int GetHashCode()
            {
                return axisid;
            }

            public override String ToString()
            {
                // No need to print properties of the panel because if it does not exist in the model, then the device will define from the layers (if the manufacturer is not defined).
                // In case of a panel by name, then it will be obtained from the AxisVM catalog file (xlambinderholz.MDB / xlamkleiwatt.MDB), which also contains the layers. 

                StringBuilder str = new StringBuilder();
                // With a non-empty manufacturer the text reads as manufacturer / name, and
                // otherwise as Name: followed by the name.
                if ( manufacturer != null && (!manufacturer.Equals("")) )
                    str.Append(manufacturer).Append(" / ");
                else
                    str.Append("Name: ");

                str.Append(name).Append("\n");
                int num = layerThicknesses.Count;

                // Layers are listed only when there are at least three, so 0.04, 0.02, 0.04 prints
                // as Layers: 0.04 m, 0.02 m, 0.04 m.
                if ( num >= 3 )
                {
                    str.Append("Layers: ");
                    for ( int i = 0; i < num; i++ )
                    {
                        str.Append(layerThicknesses[i]);
                        if ( i != num - 1 )
                            str.Append(" m, ");
                        else
                            str.Append(" m\n");
                    }

                }
                return str.ToString();
            }

            // Returns the index of the panel, or a negative value on failure
            public int GenXLAMPanel(AxGH_Component ghComponent)  
            {
                // The method returns the AxisVM index on success, -1 without a model, the negative
                // AxisVM result when an add fails, and -100 when no branch applies. The panel
                // collection is taken from Models[1], and only when at least one model is open.
                AxisAppData appData = ghComponent.appData;
                IAxisVMXLAMpanels model_xlam = appData?.axApp?.Models?.Count > 0 ? appData?.axApp?.Models[1]?.XLAMpanels : null;
                if ( model_xlam == null )
                    return - 1;

                // The three modes exclude each other. Index mode applies only when name is null
                // and axisid is positive, catalog mode when name is a key of
                // AxCatalogTools.xlamNameDict, and any other panel is treated as defined by its
                // layers.
                bool isName = name != null && AxCatalogTools.xlamNameDict.ContainsKey(name);
                bool isIndex = name == null && axisid > 0;
                bool inModel_conv = false, inModel_sent = false, isDifferent_conv = false;

                if ( isIndex )  // Index
                {
                    name = model_xlam.get_Name(axisid);    // Set name for the rest of the logic, e.g. if it is not already added from catalog by name, then use set layers.

                    if ( name == null )    // Panel has not been found in the AxisVM structural model
                    {
                        string type_error = "CLT Panel";
                        string message = string.Format("CLT panel does not exist in AXISVM model with index: {0}", axisid);
                        // After this error inModel_conv stays false, so control falls through to
                        // the add branches below with a null name.
                        ghComponent.AddError(null, type_error, message);
                    }
                    else
                    {
                        inModel_conv = true;

                        // Check if the sent item exists as expected
                        inModel_sent = (
                            appData.xlamPanelsInModel.Exists((x => x.GenerateAxisName() == name && x.index == axisid)) ||
                            appData.xlamPanels_sent.Exists((y => y.GenerateAxisName() == name && y.axisid == axisid))
                        );
                    }
                }
                else if ( isName )      // Name of catalog
                {
                    // A catalog panel counts as converted when either list holds an entry with the
                    // same combined manufacturer and name. isDifferent_conv stays false here, so a
                    // match always reuses the existing index.
                    inModel_conv |= appData.xlamPanelsInModel.Exists((x => XLAMPanelData.NameEquals(x, new XLAMPanelData(manufacturer, name, layerThicknesses))));
                    inModel_conv |= appData.xlamPanels_sent.Exists((y => NameEquals(y, this)));
                }
                else        // Panel by layers
                {
                    inModel_conv |= appData.xlamPanelsInModel.Exists((x => XLAMPanelData.NameEquals(x, new XLAMPanelData(manufacturer, name, layerThicknesses))));
                    inModel_conv |= appData.xlamPanels_sent.Exists((y => NameEquals(y, this)));

                    // isDifferent_conv marks a panel whose name is already recorded but whose full
                    // data matches no recorded entry. Such a panel is added again below, and the
                    // matching records are updated instead of duplicated.
                    isDifferent_conv = inModel_conv &&
                        (
                            !appData.xlamPanelsInModel.Exists(x => XLAMPanelData.Equals(x, new XLAMPanelData(manufacturer, name, layerThicknesses))) &&
                            !appData.xlamPanels_sent.Exists(y => y.Equals(this))
                    );
                }

                // If already exists, get the axisID (it must exist, if check is positive)
                if ( inModel_conv && !isDifferent_conv )
                {
                    // Already in the API conveyor
                    if ( isIndex )      // Index
                    {
                        // The index exists in the model but is not yet recorded, so its layers are
                        // read from AxisVM and the panel is added to both lists.
                        if ( !inModel_sent )
                        {
                            Array info = null;
                            model_xlam.GetLayerThicknesses(axisid, ref info);
                            layerThicknesses.Clear();
                            foreach ( double thickness in info )
                                layerThicknesses.Add(thickness);

                            appData.xlamPanelsInModel.Add(new XLAMPanelData(null, name, layerThicknesses, axisid));
                            appData.xlamPanels_sent.Add(Clone());
                        }
                        else
                        {
                            // Otherwise the recorded entry supplies the layers, name and
                            // manufacturer. The layer list is assigned by reference, so this panel
                            // and the record share one list.
                            string panelName = manufacturer == null ? name : (manufacturer + " " + name);

                            if ( appData.xlamPanelsInModel.Exists(x => panelName.Equals(name) && x.index == axisid) )
                            {
                                XLAMPanelData find_crs = appData.xlamPanelsInModel.Find(x => panelName.Equals(name) && x.index == axisid);
                                layerThicknesses = find_crs.layerThickness;
                                name = find_crs.name;
                                manufacturer = find_crs.manufacturer;
                            }
                            else if ( appData.xlamPanels_sent.Exists(y => panelName.Equals(name) && y.axisid == axisid) )
                            {
                                AxXLAMPanel find_crs = appData.xlamPanels_sent.Find(y => panelName.Equals(name) && y.axisid == axisid);
                                layerThicknesses = find_crs.layerThicknesses;
                                name = find_crs.name;
                                manufacturer = find_crs.manufacturer;
                            }
                        }
                    }
                    else if ( appData.xlamPanelsInModel.Exists(x => XLAMPanelData.NameEquals(x, new XLAMPanelData(manufacturer, name, layerThicknesses))) )  {   // Name
                        // On a name match the index comes from the model record, and on a full
                        // match it comes from the sent panel equal to this one.
                        axisid = appData.xlamPanelsInModel.Find(x => XLAMPanelData.NameEquals(x, new XLAMPanelData(manufacturer, name, layerThicknesses))).index;
                    }
                    else if ( appData.xlamPanels_sent.Exists(y => y.Equals(this)) ) {  // LayerThickness
                        axisid = appData.xlamPanels_sent.Find(y => y.Equals(this)).axisid;
                    }

                    // Every reuse path returns the stored axisid here without adding anything to
                    // the model.
                    return axisid;
                }

                // A non-empty manufacturer selects the catalog by manufacturer and name, even when
                // layers were also given.
                if ( manufacturer != null && !manufacturer.Equals("") )         // Get from catalog (for Name or layerThicknesses)
                {
                    int resultID = model_xlam.AddFromCatalog(manufacturer, name);
                    if ( resultID < 0 )
                    {
                        string type_error = "CLT Panel";
                        string message = string.Format("CLT panel has not been added from the catalog to the AXISVM model (Name: {0}).", name);
                        // A negative result is mapped to its EXLAMpanelsError member for the error
                        // report and is still returned to the caller.
                        ghComponent.AddError(Converter.GetErrorEnumMember<EXLAMpanelsError>(resultID), type_error, message);
                    }
                    else    // Successfully added from the catalog
                    {
                        Array info = null;
                        // The layers are read back from AxisVM, so the records hold the catalog's
                        // thicknesses rather than the input ones.
                        model_xlam.GetLayerThicknesses(resultID, ref info);
                        layerThicknesses.Clear();
                        foreach ( double thickness in info )
                            layerThicknesses.Add(thickness);
                        axisid = resultID;

                        // Save converted objects
                        XLAMPanelData xlamPanel = new XLAMPanelData(manufacturer, name, layerThicknesses, axisid);
                        appData.xlamPanelsInModel.Add(xlamPanel);
                        string extra = model_xlam.get_Name(resultID);
                        // The name AxisVM stored is read back, and the digits after the last
                        // underscore become underscore_ID. For P_2 the suffix starts at index 2
                        // and gives 2. For P, which has no underscore, ind equals the length and
                        // the ID is 0.
                        int ind = extra.Contains('_') ? extra.LastIndexOf('_') + 1 : extra.Length;
                        xlamPanel.underscore_ID = ind == extra.Length ? 0 : Convert.ToInt32(extra.Substring(ind));
                        underscore_ID = xlamPanel.underscore_ID;

                        appData.xlamPanels_sent.Add(Clone());
                    }

                    return resultID;
                }
                else if ( layerThicknesses.Count >= 3 )      // Add from layers. No catalog manufacturer has been defined
                {
                    XLAMPanelData xlamPanel    = null;
                    AxXLAMPanel   xlamPanel_gh = null;

                    // For a changed panel whose name is already recorded, the existing records are
                    // looked up here so they can be updated in place after the add.
                    if ( isDifferent_conv )
                    {
                        xlamPanel    = appData.xlamPanelsInModel.Find(   x => XLAMPanelData.NameEquals(x, new XLAMPanelData(manufacturer, name, layerThicknesses)));
                        xlamPanel_gh = appData.xlamPanels_sent.Find(     y => NameEquals(y, this));
                    }

                    Array layers = layerThicknesses.ToArray();
                    // AxisVM receives the layers as an Array passed by ref, built from a copy of
                    // the list.
                    int index = model_xlam.Add(name, ref layers);
                    if ( index < 0 )
                    {
                        string type_error = "CLT Panel";
                        string message = string.Format("CLT panel (from layers) has not been added to the AXISVM model (Name: {0}).", name);
                        ghComponent.AddError(Converter.GetErrorEnumMember<EXLAMpanelsError>(index), type_error, message);
                    }
                    else    // Successfully added from the layers
                    {
                        // A new model record is made only when none was found above. Otherwise the
                        // found record takes the new layers and index.
                        if ( xlamPanel == null )
                        {
                            xlamPanel = new XLAMPanelData(null, name, layerThicknesses, index);
                            appData.xlamPanelsInModel.Add(xlamPanel);
                        }
                        else {
                            xlamPanel.layerThickness.Clear();
                            xlamPanel.layerThickness.AddRange(layerThicknesses);
                            xlamPanel.index = index;
                        }

                        // The sent list is handled the same way. axisid is set before Clone, so
                        // the new entry carries the index.
                        if ( xlamPanel_gh == null )
                        {
                            axisid = index;
                            xlamPanel_gh = Clone();
                            appData.xlamPanels_sent.Add(xlamPanel_gh);
                        }
                        else
                        {
                            xlamPanel_gh.layerThicknesses.Clear();
                            xlamPanel_gh.layerThicknesses.AddRange(layerThicknesses);
                            xlamPanel_gh.axisid = index;
                        }

                        // Generate and store to which _ID the panel has been assigned
                        string extra = model_xlam.get_Name(index);
                        // Here ind is the underscore position itself. For P_2 it is 1, and
                        // Substring(2) gives 2. With no underscore, or with an underscore as the
                        // last character, ind equals Length - 1 and the ID is 0. A suffix that is
                        // not a number also gives 0 through the catch.
                        int ind = extra.Contains('_') ? extra.LastIndexOf('_') : extra.Length - 1;
                        if ( ind == extra.Length - 1 )
                        {
                            xlamPanel.underscore_ID = 0;
                            xlamPanel_gh.underscore_ID = 0;
                        } else {
                            try {
                                int num = Convert.ToInt32(extra.Substring(ind + 1));
                                xlamPanel.underscore_ID = num;
                                xlamPanel_gh.underscore_ID = num;
                            }
                            catch (Exception)  {
                                xlamPanel.underscore_ID = 0;
                                xlamPanel_gh.underscore_ID = 0;
                            }
                        }
                    }

                    return index;
                }

                // Reached when no reuse applied, there is no manufacturer, and fewer than three
                // layers are given.
                return -100;      // Unknown error
            }

            public List<IGH_Param> GetIGHParamList( bool param = false )
            {
                // Fresh instances of both components are built on each call, and only their input
                // parameters are returned, in the order catalog name, manufacturer, layers.
                List<IGH_Param> list = new List<IGH_Param>();
                GH_Component xlamComponentByCat = new GH_XLAMFromText();
                GH_Component xlamComponentByLayers = new GH_XLAMFromLayers();

                list.Add(xlamComponentByCat.Params.Input[0]);   // catalog name
                list.Add(xlamComponentByLayers.Params.Input[0]);// manufacturer
                list.Add(xlamComponentByLayers.Params.Input[1]);// List of layers

                return list;
            }

            public bool SetupAxItem(AxisAppData appData)
            {
                List<AxXLAMPanel> list = new List<AxXLAMPanel>();
                // Returns false only when no model can be obtained. Otherwise every model panel is
                // appended to xlamPanels_sent.
                IAxisVMModel model = appData?.GetAxModel();

                if ( model == null )
                    return false;

                IAxisVMXLAMpanels panels = model.XLAMpanels;
                int num = panels.Count;
                // Panel indices run from 1 to Count inclusive, and each index becomes that panel's
                // axisid.
                for ( int i = 1; i <= num; i++ )
                {
                    string panelname = panels.get_Name(i);
                    // The name is split on whitespace. When the last word is a catalog key, it
                    // becomes the name and the text before it becomes the manufacturer, so A B
                    // with B a key gives manufacturer A and name B. A one-word key gets an empty
                    // manufacturer. Any other name is kept whole with a null manufacturer.
                    string[] arr = panelname.Split();
                    string last = arr[arr.Length - 1];
                    string maufacturer = arr.Length > 1 ? panelname.Remove(panelname.Length - last.Length - 1) : "";

                    if ( !AxCatalogTools.xlamNameDict.ContainsKey(last) )
                    {
                        last = panelname;
                        maufacturer = null;
                    }

                    Array info = null;
                    panels.GetLayerThicknesses(i, ref info);
                    List<double> layers = new List<double>();
                    // When AxisVM returns no layer array, the panel keeps an empty list.
                    if ( info != null )
                    {
                        foreach ( double layt in info )
                        {
                            layers.Add(layt);
                        }
                    }

                    AxXLAMPanel mem = new AxXLAMPanel(maufacturer, last, layers);
                    mem.axisid = i;

                    list.Add(mem);
                }

                appData.xlamPanels_sent.AddRange(list);

                return true;
            }

            public void SetupGeomRecFromThis()
            {
            }

            public void SetupRecordFromThis()
            {
            }

            public string GenerateAxisName()
            {
                // A positive underscore_ID is appended after an underscore. Manufacturer M, name N
                // and ID 2 give M N_2, and with no manufacturer the result is N_2.
                string uscore = underscore_ID <= 0 ? "" : $"_{underscore_ID}";
                string name = "";
                if ( manufacturer == null )
                    name = this.name + uscore;
                else
                {
                    name = manufacturer + " " + this.name + uscore;
                }
                return name;
            }

            public static bool NameEquals( AxXLAMPanel a, AxXLAMPanel b )
            {
                // Panels match either field by field or by the combined manufacturer-plus-name
                // text. So manufacturer null with name M N equals manufacturer M with name N.
                if ( a.manufacturer != b.manufacturer || a.name != b.name )
                {
                    String name_a = a.manufacturer == null ? a.name : a.manufacturer + " " + a.name;
                    String name_b = b.manufacturer == null ? b.name : b.manufacturer + " " + b.name;
                    if ( name_a != name_b ) return false;
                    else return true;
                }
                else return true;
            }
        }
    }
}
