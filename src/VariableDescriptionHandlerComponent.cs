namespace torneTec.Veos.Common.Components
{
    using torneTec.Veos.Common.Components.VariableDescriptionHandler.Internal;
    using torneTec.Veos.Common.Libraries.VeosCore.ComponentFoundation;
    using torneTec.Veos.Common.Libraries.VeosCore.TraceAndTestSupport;

    /// <summary>
    /// Represents the VariableDescriptionHandler component.
    /// </summary>
    [MultiPortProvider(typeof(IVariableDescriptionHandler))]
    public class VariableDescriptionHandlerComponent : ComponentBase
    {
        /// <summary>
        /// Gets the Tracing module info.
        /// </summary>
        internal const string ModuleName = "VariableDescriptionHandler";

        /// <summary>
        /// Gets the module number.
        /// </summary>
        internal const int MainModuleNumber = 99;

        /// <summary>
        /// Gets the submodule number.
        /// </summary>
        internal const int SubModuleNumber = 812;

        /// <summary>
        /// Gets the variable description handler.
        /// </summary>
        internal static VariableDescriptionHandlerPart VariableDescriptionHandler { get; private set; }

        /// <summary>
        /// Connects the required ports by adding parent ports.
        /// </summary>
        protected override void ConnectRequiredInternal()
        {
        }

        /// <summary>
        /// Creates the parts of the component.
        /// </summary>
        protected override void CreateParts()
        {
            // The part is stored in a static property, so the most recently created component
            // instance determines which part other code in this assembly reaches through
            // VariableDescriptionHandler. This assignment happens only when the base class calls
            // CreateParts, so the property stays null before that point.
            VariableDescriptionHandler = this.CreateIncludedComponentPart<VariableDescriptionHandlerPart>();
        }
    }
}
