using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Interface for ValueListsOfEnumMembersMenu_v1.0.0 class
    /// </summary>
    public interface IValueListOfEnumMembers
    {
        /// <summary>
        /// Menu item's name of the value list
        /// </summary>
        string MenuItemText { get; set; }
        /// <summary>
        /// Menu item's tooltip of the value list
        /// </summary>
        string MenuToolTipText { get; set; }
        /// <summary>
        /// Returns with list of items from Enum
        /// </summary>
        string[] EnumMembers { get; }
        /// <summary>
        /// Nickname of created value list
        /// </summary>
        string ValueListNickname { get; set; }
        /// <summary>
        /// Input ID of component with type of Enum in which member enum value is converted to string item 
        /// </summary>
        int ComponentInputIDRelatedToEnum { get; set; }
        /// <summary>
        /// Method to create the value list of special enum class
        /// </summary>
        void CreateValueListOfEnumMembers(object sender, EventArgs e);
    }

    /// <summary>
    /// Inputs of the GetKeyParametersFromMembers_v3.1 components
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// member is 0, so an unset ItemType means member.
        /// </summary>
        member,
        domain,
    }

    public enum InputNecessity
    {
        /// <summary>
        /// mandatory is 0, so an unset InputNecessity reads as mandatory.
        /// </summary>
        mandatory,
        necessary,
        irrelevant,
    }

    /// <summary>
    /// IGH_Goo is Grasshopper's common data wrapper, so one list can carry items of different
    /// types.
    /// </summary>
    public interface IAXISVMImport
    {
        List<IGH_Goo> GetIGHGooList(int index);
    }
}
