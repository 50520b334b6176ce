/*
 * Abstract base for meshing settings: subclasses fill model ids, generate or delete a mesh in an
 * AxisVM model, report a mesh parameter and clone themselves. It keeps the members to mesh, their
 * model ids and errors met along the way in readonly lists, so the getters always hand out the
 * same live lists.
 */
using System.Collections.Generic;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public abstract partial class AxMeshSettings
        {
            protected readonly List<int> _idList = new List<int>();
            protected readonly List<AxisMember> _axMemberList = new List<AxisMember>();
            protected readonly List<AXISVMError> _errorList = new List<AXISVMError>();

            protected ItemType _type;
            public bool startMeshing = true;

            protected abstract int FillIDList(IAxisVMModel axModel);

            public abstract void GenerateMesh(IAxisVMModel axModel);

            public abstract void DeleteMesh(IAxisVMModel axModel);

            public abstract double GetMeshParam();

            public abstract AxMeshSettings Clone();

            public AxMeshSettings()
            {
            }

            /// <summary>
            /// Default is null, so code reading it must cope with having no settings object.
            /// </summary>
            public static AxMeshSettings Default { get; } = null;

            //Getters
            public ItemType Type => _type;

            public List<int> IdList => _idList;

            public List<AxisMember> AxMemberList => _axMemberList;

            public List<AXISVMError> ErrorList => _errorList;

            /// <summary>
            /// Takes the members to mesh (and the model indices already found for them) in place of
            /// the ones held.
            /// </summary>
            public void RegisterItems(List<AxisMember> axMembers, List<int> idList = null)
            {
                // Clearing first makes each call replace the held items; with a null idList the id
                // list is left empty.
                _axMemberList.Clear();
                _axMemberList.AddRange(axMembers);
                _idList.Clear();
                if (idList != null) _idList.AddRange(idList);
            }

            protected void AddError(System.Enum error, string parameter, string mainMessage, string extMessage = "")
            {
                _errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
            }

            public override int GetHashCode()
            {
                // Every instance hashes to 0, which stays consistent with any Equals a subclass
                // defines.
                return 0;
            }
        }
    }
}
