/*
 * Implements the port by forwarding calls. The target, formula and offset calls go to the static
 * AlignmentCalculator, so every instance of this part shares one target table, while the record
 * layouts come from a new template on each call.
 */
namespace torneTec.Veos.Common.Components.VariableDescriptionHandler.Internal
{
    using System.Collections.Generic;
    using torneTec.Veos.Common.Components.VariableDescriptionHandler.Templates;
    using torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription;
    using torneTec.Veos.Common.Libraries.VeosTypes;

    /// <summary>
    /// The part of the component that provides the IVariableDescriptionHandler port.
    /// </summary>
    public class VariableDescriptionHandlerPart : IVariableDescriptionHandler
    {
        /// <inheritdoc/>
        public void Initialize(IDictionary<BaseType, ITargetBaseType> targetBaseTypes)
        {
            // This replaces the shared table for all callers, and each later offset lookup uses
            // whatever table was set last.
            AlignmentCalculator.Initialize(targetBaseTypes);
        }

        /// <inheritdoc/>
        public string GenerateFormula(string symbolName, IList<IOffsetItem> offsets)
        {
            return AlignmentCalculator.GenerateFormula(symbolName, offsets);
        }

        /// <inheritdoc/>
        public bool GetSymbolNameAndOffset(string formula, out string symbolName, out uint offset)
        {
            return AlignmentCalculator.GetSymbolNameAndOffset(formula, out symbolName, out offset);
        }

        /// <inheritdoc/>
        public string GetAsap2RecordLayouts()
        {
            return new Asap2RecordLayouts().TransformText();
        }
    }
}
