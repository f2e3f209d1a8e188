namespace torneTec.Veos.Common.Components
{
    using System.Collections.Generic;
    using torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription;
    using torneTec.Veos.Common.Libraries.VeosTypes;

    /// <summary>
    /// The port of the VariableDescriptionHandler component.
    /// </summary>
    public interface IVariableDescriptionHandler
    {
        /// <summary>
        /// Sets the target's base types. Must run before GetSymbolNameAndOffset.
        /// </summary>
        void Initialize(IDictionary<BaseType, ITargetBaseType> targetBaseTypes);

        /// <summary>
        /// Turns a symbol name and its offset items into a formula.
        /// </summary>
        string GenerateFormula(string symbolName, IList<IOffsetItem> offsets);

        /// <summary>
        /// Parses a formula into its symbol name and the byte offset of the selected item.
        /// Returns false where the formula doesn't parse.
        /// </summary>
        bool GetSymbolNameAndOffset(string formula, out string symbolName, out uint offset);

        /// <summary>
        /// Gets the ASAP2 RECORD_LAYOUT block.
        /// </summary>
        string GetAsap2RecordLayouts();
    }
}
