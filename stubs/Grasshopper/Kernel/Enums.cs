// Stand-in for Grasshopper: the kernel's enumerations as the plug-in uses them.
using System;

namespace Grasshopper.Kernel
{
    /// <summary>How a parameter hands its data to SolveInstance: one item, one list, or the whole tree.</summary>
    public enum GH_ParamAccess
    {
        item = 0,
        list = 1,
        tree = 2,
    }

    /// <summary>Where an object shows on its tab: a panel section, or hidden; obscure only with Shift held.</summary>
    [Flags]
    public enum GH_Exposure
    {
        hidden = -1,
        primary = 2,
        secondary = 4,
        tertiary = 8,
        quarternary = 16,
        quinary = 32,
        senary = 64,
        septenary = 128,
        obscure = 65536,
        invisible = 131072,
    }

    public enum GH_RuntimeMessageLevel
    {
        Blank = 0,
        Remark = 1,
        Message = 2,
        Warning = 10,
        Error = 20,
    }

    public enum GH_GetterResult
    {
        success = 0,
        cancel = 1,
    }

    /// <summary>Which way a cast goes through the goo types: only to, only from, or both.</summary>
    public enum GH_Conversion
    {
        Primary = 0,
        Secondary = 1,
        Both = 2,
    }

    /// <summary>What a parameter does to the shape of its data tree after collecting it.</summary>
    public enum GH_DataMapping
    {
        None = 0,
        Flatten = 1,
        Graft = 2,
    }

    public enum GH_ObjectEventType
    {
        Attributes,
        PersistentData,
        Input,
        DataMapping,
    }

    public enum GH_ParameterSide
    {
        Input = 0,
        Output = 1,
    }

    public enum GH_ParamKind
    {
        unknown = 0,
        floating = 1,
        input = 2,
        output = 3,
    }

    public enum GH_LoadingInstruction
    {
        Proceed = 0,
        Abort = 1,
    }

    public enum GH_SolutionPhase
    {
        Blank = 0,
        Collected = 2,
        Computing = 3,
        Computed = 4,
        Failed = 5,
    }
}
