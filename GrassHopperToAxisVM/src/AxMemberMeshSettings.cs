/*
 * Holds member meshing settings, a mesh type plus one numeric parameter, and applies them to
 * AxisVM members. DeleteMesh and GenerateMesh both call FillIDList first, which clears earlier
 * errors and resolves the member UIDs to model indices. GenerateMesh selects those members with
 * one array call and then meshes the current selection. A failure at either step is logged through
 * AddError, and meshing is still attempted after a failed selection.
 */
using AxisVM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxMemberMeshSettings : Structs.AxMeshSettings
    {
        /// <summary>
        /// Its t field selects the AxisVM member mesh type and also the unit that ToString prints
        /// for meshParam.
        /// </summary>
        public Structs.ENUM_MemberMeshType meshType;
        /// <summary>
        /// Its meaning follows meshType: a length in metres, an element count, or an angle in
        /// degrees.
        /// </summary>
        public double meshParam;

        public AxMemberMeshSettings() : base()
        {
            _type = ItemType.member;
        }
        public override Structs.AxMeshSettings Clone()
        {
            // Each member is cloned through its own Clone into a new list.
            List<AxisMember> axMemberClone_list = this._axMemberList.ConvertAll(t => t.Clone());          // Deep clone

            // The int values are copied into a new list, so later changes to either index list
            // stay separate.
            List<int> idList_clone = this._idList.ConvertAll(t => t);              // Deep Clone

            AxMemberMeshSettings clone = new AxMemberMeshSettings()
            {
                meshParam = this.meshParam,
                meshType = (this.meshType == null ? null : this.meshType.Clone())     // Shallow clone
            };

            // The members and indices are registered after construction, and startMeshing is
            // copied separately.
            clone.RegisterItems(axMemberClone_list, idList_clone);
            clone.startMeshing = this.startMeshing;

            return clone;
        }

        protected override int FillIDList(IAxisVMModel axModel)
        {
            ErrorList.Clear();
            IdList.Clear();

            if (AxMemberList.Count == 0) return 0;

            IAxisVMMembers axMembers = axModel.Members;
            // Each member is cast to AxisLine and its member UIDs are resolved one by one; zero or
            // negative indices are dropped, while duplicates are kept.
            foreach (Structs.AxisLine axLine in AxMemberList)
            {
                if (axLine == null)
                {
                    continue;
                }
                foreach (int lineUID in axLine.axisUID_member)
                {
                    int idx = axMembers.get_IndexOfUID(lineUID);
                    if (idx <= 0)
                    {
                        continue;
                    }
                    IdList.Add(idx);
                }
            } //Lines are added into an ID list in their loaded order - e.g.: 1,8,6,2,4,5...

            return IdList.Count;
        }

        public override void DeleteMesh(IAxisVMModel axModel)
        {
            if (FillIDList(axModel) == 0) return;

            IAxisVMMembers axMembers = axModel.Members;
            // Members without a mesh are skipped; a zero or negative return from DeleteMesh is
            // logged with the member index.
            foreach (int idx in IdList)
            {
                AxisVMMember axMember = axMembers[idx];
                if (axMember.MeshExists != ELongBoolean.lbTrue) continue;

                int ret = axMember.DeleteMesh();
                if (ret <= 0) AddError(Converter.GetErrorEnumMember<EMembersError>(ret), "Member Mesh", "Mesh deletion failed on member #" + idx, "");
            }
        }

        public override void GenerateMesh(IAxisVMModel axModel)
        {
            if (FillIDList(axModel) == 0) return;

            RMemberMeshParameters pars = new RMemberMeshParameters()
            {
                MeshType = meshType.t,
                MeshParam = meshParam
            };

            IAxisVMMembers axMembers = axModel.Members;
            List<int> chosenMemberList = new List<int>();
            // Indices above Count are left out of the selection array.
            foreach (int idx in IdList)
            {
                if (idx > axMembers.Count) continue;
                chosenMemberList.Add(idx);
            }
            // Selecting relevant axMembers - this could have been in FillIDList() too
            int ret = axMembers.SelectArray(chosenMemberList.ToArray(), ELongBoolean.lbTrue, ELongBoolean.lbTrue);
            // A failed selection is logged, but meshing still goes ahead on whatever is currently
            // selected.
            if (ret <= 0) AddError(Converter.GetErrorEnumMember<EGeneralError>(ret), "Member Mesh", "Error during selecting members for meshing.", "");
            axModel.Refresh();

            // Meshes the current selection with pars; a zero or negative return is logged as an
            // EMembersError.
            ret = axMembers.GenerateMeshWithParamsOnSelectedItems(ref pars);
            if (ret <= 0) AddError(Converter.GetErrorEnumMember<EMembersError>(ret), "Member Mesh", "Mesh generation failed on member(s).", "");
        }

        public override bool Equals(object obj)
        {
            // If the passed object is null or not an AxMemberMeshSettings object
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxMemberMeshSettings temp = (AxMemberMeshSettings)obj;
                // base.Equals, plus meshParam and a null-safe comparison of meshType.
                bool result = base.Equals(obj);

                result = result && meshParam == temp.meshParam;
                result = result && ((this.meshType == null && temp.meshType == null) || (this.meshType != null && temp.meshType != null && this.meshType.Equals(temp.meshType)));
                return result;
            }
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();

            str.Append(base.ToString());

            str.Append("Mesh type: ").Append(meshType).Append(" \n");
            str.Append("Mesh parameter: ").Append(meshParam);
            // The unit suffix depends on the mesh type: mmtNumberOfElement with 4 gives "Mesh
            // parameter: 4 \n". A type not listed here gets neither a suffix nor a newline.
            switch (meshType.t)
            {
                case EMemberMeshType.mmtNotSubdividedOrApproximal:
                case EMemberMeshType.mmtAxisIntersectionOrApproximal:
                    str.Append(" m \n");
                    break;
                case EMemberMeshType.mmtNumberOfElement:
                    str.Append(" \n");
                    break;
                case EMemberMeshType.mmtCurveResolution:
                    str.Append("° \n");
                    break;
            }

            return str.ToString();
        }

        public override double GetMeshParam()
        {
            // meshParam is the value this class reports as its mesh parameter.
            return meshParam;
        }
    }
}
