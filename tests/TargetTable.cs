using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosTypes;
using Xunit;

// AlignmentCalculator keeps one target table for all callers, so tests that set it must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace torneTec.Veos.Common.Components.Tests
{
    internal static class TargetTable
    {
        /// <summary>
        /// A target whose alignments equal the sizes, with the given structure alignment.
        /// </summary>
        public static IDictionary<BaseType, ITargetBaseType> Create(Alignment structureAlignment)
        {
            var table = new Dictionary<BaseType, ITargetBaseType>();
            table[BaseType.Boolean] = Type(Alignment.OneByte);
            table[BaseType.Integer8] = table[BaseType.Unsigned8] = Type(Alignment.OneByte);
            table[BaseType.Integer16] = table[BaseType.Unsigned16] = Type(Alignment.TwoBytes);
            table[BaseType.Integer32] = table[BaseType.Unsigned32] = Type(Alignment.FourBytes);
            table[BaseType.Float32] = Type(Alignment.FourBytes);
            table[BaseType.Float64] = Type(Alignment.EightBytes);
            table[BaseType.Structure] = new TargetBaseType { Alignment = structureAlignment };
            return table;
        }

        private static TargetBaseType Type(Alignment alignment)
        {
            return new TargetBaseType { Alignment = alignment, NumberOfBits = 8 * (uint)alignment };
        }
    }
}
