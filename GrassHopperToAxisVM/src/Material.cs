/*
 * Connects a Material to an AxisVM model's material table in both directions. GenMat writes it: it
 * resolves the model and parses designCode. It then either reuses a matching entry already tracked
 * in appData.matlsInModel or appData.mat_sent, or adds a new entry, as a custom material with full
 * properties or from the catalog by code and name. It records the result in both lists.
 * SetupAxItem reads every material of the model back, loading properties through
 * FillParamsFromDatabase and using the catalog to decide whether each material counts as custom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using AxisVM;
using static GrassHopperToAxisVM.Structs;




namespace GrassHopperToAxisVM
{



    public partial class Structs
    {


        public partial class Material : IAXISVMItem
        {
            // FillParamsFromDatabase
            public void FillParamsFromDatabase(EMaterialType type, AxisVM.AxisVMMaterial selectedMat)
            {
                // The property template depends on the material type. When no template exists for
                // the type, matProps is left as it was.
                AxMatProps tempMatProps = AxMatPropHandler.GetByType(type);
                if (tempMatProps != null)
                {
                    // A new instance named after the database material's design name takes each
                    // parameter value from selectedMat.
                    matProps = tempMatProps.CreateNewInstance(((AxisVM.IAxisVMMaterial)selectedMat).MaterialDesignName);
                    foreach (AxMatParameter MatParameter in matProps.MatParameterList)
                    {
                        MatParameter.GetValueFromDatabase(selectedMat);
                    }
                }
            }

            // Genmat
            public int GenMat(AxGH_Component ghComponent)
            {
                AxisAppData appData = ghComponent.appData;

                AxisVM.IAxisVMMaterials axMaterials = null;
                if (appData != null)
                {
                    if (appData.axApp != null)
                    {
                        if (appData.axApp.Models != null)
                        {
                            if (appData.axApp.Models.Count > 0)
                            {
                                // Model collections are indexed from 1, so Models[1] is the first
                                // model, and the Count check guards that index.
                                if (appData.axApp.Models[1] != null)
                                {
                                    axMaterials = (IAxisVMMaterials)appData.axApp.Models[1].Materials;
                                }
                            }
                        }
                    }
                }

                // A return of -1 means no model or material table could be reached. No error is
                // added in that case.
                if (axMaterials == null)
                {
                    return -1;
                }

                AxisVM.ENationalDesignCode eNationalDesignCode = 0;
                try
                {
                    // designCode must parse as an ENationalDesignCode, which means a member name
                    // matched case-sensitively. Anything else adds an error and returns -1.
                    eNationalDesignCode = (AxisVM.ENationalDesignCode)Enum.Parse(typeof(AxisVM.ENationalDesignCode), designCode);
                }
                catch (Exception)
                {
                    ghComponent.AddError(null, "", "Invalid Material Design Code.");
                    return -1;
                }

                if (isCustom == true)
                {
                    // Only a result above 0, with the name also tracked in matlsInModel or
                    // mat_sent, leads to the reuse check below.
                    int indexByName = axMaterials.IndexOf(name);

                    // MEGORIZÁLANDÓ ANYAG ELNEVEZÉSE, HA LÉTEZIK
                    if (indexByName > 0 && (appData.matlsInModel.Exists(x => x.name == name) || appData.mat_sent.Exists(x => x.name == name)))
                    {
                        var tempMatInModel = axMaterials[indexByName];

                        Material matFromAxis = new Material(tempMatInModel.NationalDesignCode.ToString(), tempMatInModel.Name);
                        matFromAxis.isCustom = true;
                        matFromAxis.FillParamsFromDatabase(matProps.MatType, tempMatInModel);

                        // Reuse happens only when every property read back from the model equals
                        // this material's. Otherwise the existing model entry and its tracked
                        // record get the suffix _TO_DELETE, which frees the name for the new
                        // material.
                        if (this.Equals(matFromAxis))
                        {
                            return indexByName;
                        }
                        else
                        {
                            tempMatInModel.Name = name + "_TO_DELETE";
                            if (appData.matlsInModel.Exists(x => x.name == name))
                            {
                                MaterialData tempMat = appData.matlsInModel.Find(x => x.name == name);
                                tempMat.name += "_TO_DELETE";
                            }
                            else if (appData.mat_sent.Exists(x => x.name == name))
                            {
                                Material tempMat = appData.mat_sent.Find(x => x.name == name);
                                
                                    tempMat.name += "_TO_DELETE";
                                
                            }
                        }
                    }

                    // Here a negative result is a failure and any other value is the new index,
                    // whereas the catalog branch below also treats 0 as a failure.
                    int result = matProps.AddAxMatWithProperties(axMaterials, designCode, name);
                    if (result < 0)
                    {
                        // The negative code is mapped to an EMaterialError member for the error
                        // message.
                        ghComponent.AddError(Converter.GetErrorEnumMember<AxisVM.EMaterialError>(result), "Custom Material", "Custom Material has not been created (Name: " + name + ").");

                        return result;
                    }
                    else
                    {
                        // The index goes into matlsInModel, and a clone with axisID and axisUID
                        // set goes into mat_sent. Later calls with the same material then find it
                        // instead of adding it again.
                        appData.matlsInModel.Add(new MaterialData(eNationalDesignCode, name, result));
                        this.axisID = result;
                        this.axisUID = axMaterials[result].UID;
                        appData.mat_sent.Add(this.Clone());
                        return result;
                    }
                }
                else // Not custom
                {
                    // Catalog materials are looked up first by design code and name in
                    // matlsInModel, then by full equality in mat_sent. The catalog entry is added
                    // only when both lookups miss.
                    if (appData.matlsInModel.Exists(x => MaterialData.Equals(x, new MaterialData(eNationalDesignCode, name))))
                    {
                        int resultIndex = appData.matlsInModel.Find(x => MaterialData.Equals(x, new MaterialData(eNationalDesignCode, name))).index;
                        return resultIndex;
                    }
                    else if (appData.mat_sent.Exists(x => x.Equals(this)))
                    {
                        int resultIndex = appData.mat_sent.Find(x => x.Equals(this)).axisID;
                        return resultIndex;
                    }
                    else
                    {
                        var resultCode = axMaterials.AddFromCatalog(eNationalDesignCode, name);
                        if (resultCode <= 0)
                        {
                            ghComponent.AddError(Converter.GetErrorEnumMember<AxisVM.EMaterialError>(resultCode), "", "Material '" + name + "' could not be added to the model.");

                            return resultCode;
                        }
                        else
                        {
                            appData.matlsInModel.Add(new MaterialData(eNationalDesignCode, name, resultCode));
                            this.axisID = resultCode;
                            this.axisUID = axMaterials[resultCode].UID;
                            appData.mat_sent.Add(this.Clone());

                            return resultCode;
                        }
                    }
                }
            }

            /// <summary>
            /// With param false and properties loaded, the GH_mat_Text inputs are followed by a
            /// MatDesignName input and one generic input per material parameter, in
            /// MatParameterList order. With param true, only the GH_mat_Text inputs are returned.
            /// </summary>
            public List<IGH_Param> GetIGHParamList(bool param = false) // DO NOT DELETE: [set: param = false - recreate material]
            {
                GH_Component ghComponent = new GH_mat_Text();
                List<IGH_Param> Inputs = ghComponent.Params.Input;

                if (param == false)
                {
                    if (this.matProps != null)
                    {
                        IGH_Param materialDesignName = new Param_GenericObject
                        {
                            Name = "MatDesignName",
                            NickName = "MDN",
                            Description = "Name of the material code, that appears in the Materials table." +
                              "For example “EN 206”." +
                              "matParam.Description"
                        };
                        Inputs.Add(materialDesignName);
                        for (int i = 0; i < this.matProps.MatParameterList.Count; i++)
                        {
                            AxMatParameter matParam = this.matProps.MatParameterList[i];
                            IGH_Param IGH_matParam = new Param_GenericObject
                            {
                                
                                Name = matParam.Name,
                                NickName = matParam.Nickname,
                                Description = matParam.Description
                            };

                            Inputs.Add(IGH_matParam);
                        }
                        
                    }
                }

                return Inputs;
            }

            public bool SetupAxItem(AxisAppData appData)
            {
                List<Material> materials = new List<Material>();

                AxisVM.IAxisVMModel axModel = appData?.GetAxModel();
                if (axModel == null) return false;

                var axMats = axModel.Materials;
                var Count = axMats.Count;
                // Materials are read by their 1-based index, and that index becomes axisID.
                for (int i = 1; i <= Count; i++)
                {
                    var axMat = axMats[i];

                    String name = axMat.Name;
                    AxisVM.ENationalDesignCode ndCode = axMat.NationalDesignCode;
                    String ndCodeStr = ndCode.ToString();


                    Material material = new Material(ndCodeStr, name);
                    material.axisID = i;

                    material.axisUID = axMat.UID;
                    material.FillParamsFromDatabase(axMat.MaterialType, axMat);


                    // A material counts as custom when its name is not in the catalog dictionary,
                    // or when the catalog entry does not list this design code. Otherwise it is
                    // compared with the catalog version below.
                    if (!AxCatalogTools.matNameDict.TryGetValue(name, out var list) || !list.Any(n => n.ToString() == ndCodeStr))
                    {
                        material.isCustom = true;
                    }
                    else
                    {
                        AxisVM.AxisVMMaterial mat = null;
                        var resultCode = AxCatalogTools.axApp.Catalog.GetMaterial(ndCode, name, ref mat);
                        if (resultCode > 0)
                        {
                            Material tempMat = new Material(ndCodeStr, name);

                            tempMat.FillParamsFromDatabase(mat.MaterialType, mat);
                            // Any property that differs from the catalog entry marks the material
                            // as custom. If GetMaterial fails, isCustom keeps its current value.
                            material.isCustom = !tempMat.Equals(material);
                        }
                    }

                    materials.Add(material);
                }

                // Unlike GenMat, this method adds nothing to matlsInModel.
                appData.mat_sent.AddRange(materials);

                return true;
            }
        }
    }
}
