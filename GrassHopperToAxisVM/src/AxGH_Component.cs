// The shared base of the plug-in's AXISVM components.
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Base of the AXISVM components. It holds the AXISVM application data a component works on,
    /// the necessity of each input (which CustomInputParamFontAttributes shows as bold, normal or
    /// dimmed labels), and the error sink that the Structs helpers report to.
    /// </summary>
    public abstract class AxGH_Component : GH_Component
    {
        /// <summary>
        /// The AXISVM application and model data the component works on. Components that read an
        /// AxApp input store it here, and the Structs helpers (GenCrs, GenMat, GenXLAMPanel) read
        /// it back through the component they are given. Null until a component sets it.
        /// </summary>
        public Structs.AxisAppData appData;

        /// <summary>
        /// One entry per input, by input index. Filled by InitialFillNecessityList, then changed by
        /// the component (an optional input can be marked mandatory) and by SetToIrrelevantIf.
        /// </summary>
        public List<InputNecessity> inputNecessityList = new List<InputNecessity>();

        protected AxGH_Component(string name, string nickname, string description, string category, string subCategory)
            : base(name, nickname, description, category, subCategory)
        {
        }

        /// <summary>
        /// Rebuilds the necessity list from the inputs registered now: a required input is
        /// mandatory, an optional one necessary. Run after every input is registered, and again
        /// whenever the inputs change.
        /// </summary>
        public void InitialFillNecessityList()
        {
            inputNecessityList.Clear();
            foreach (IGH_Param param in Params.Input)
                inputNecessityList.Add(DefaultNecessity(param));
        }

        /// <summary>
        /// Marks the input with this name irrelevant when the condition holds. When it does not
        /// hold, an input that was irrelevant gets its default necessity back, and any other entry
        /// (for example one the component made mandatory) is left as it is. An unknown name changes
        /// nothing; see IndexOfInput for how names are matched.
        /// </summary>
        public void SetToIrrelevantIf(string inputName, bool condition)
        {
            int index = IndexOfInput(inputName);
            if (index < 0) return;
            // An input registered after the last fill gets its default entry first.
            while (inputNecessityList.Count < Params.Input.Count)
                inputNecessityList.Add(DefaultNecessity(Params.Input[inputNecessityList.Count]));

            InputNecessity current = inputNecessityList[index];
            InputNecessity wanted = condition
                ? InputNecessity.irrelevant
                : (current == InputNecessity.irrelevant ? DefaultNecessity(Params.Input[index]) : current);
            if (wanted == current) return;

            inputNecessityList[index] = wanted;
            // The labels are styled at layout, so the change shows at the next redraw.
            Attributes?.ExpireLayout();
        }

        /// <summary>
        /// Reports an error met while building or sending items. Components with an Errors output
        /// override this to collect the errors for it; here the error becomes a runtime message
        /// of the component.
        /// </summary>
        public virtual void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
        {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, new Structs.AXISVMError(error, parameter, mainMessage, extMessage).ToString());
        }

        /// <summary>
        /// ProgressChanged handler of the background workers that components run AXISVM work on
        /// (analysis, design members, optimization): the percentage the worker reports is shown
        /// as the component's message, and the component is redrawn.
        /// </summary>
        public void BW_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Message = string.Format("{0} %", e.ProgressPercentage);
            OnDisplayExpired(true);
        }

        private static InputNecessity DefaultNecessity(IGH_Param param)
        {
            return param.Optional ? InputNecessity.necessary : InputNecessity.mandatory;
        }

        /// <summary>
        /// Finds an input by its Name, else by its NickName, else by the first word of its Name:
        /// callers name "CreepMode (SIA)" as "CreepMode" and "Displacement|Rotation" as
        /// "Displacement". Case is ignored. Returns -1 when nothing matches.
        /// </summary>
        private int IndexOfInput(string inputName)
        {
            if (string.IsNullOrEmpty(inputName)) return -1;
            List<IGH_Param> inputs = Params.Input;
            for (int i = 0; i < inputs.Count; i++)
                if (string.Equals(inputs[i].Name, inputName, StringComparison.OrdinalIgnoreCase))
                    return i;
            for (int i = 0; i < inputs.Count; i++)
                if (string.Equals(inputs[i].NickName, inputName, StringComparison.OrdinalIgnoreCase))
                    return i;
            for (int i = 0; i < inputs.Count; i++)
            {
                string name = inputs[i].Name ?? "";
                int end = name.IndexOfAny(new[] { ' ', '|' });
                if (end > 0 && string.Equals(name.Substring(0, end), inputName, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
