/*
 * Checks the loaded port, formula generation, offsets under alignment, parse failures, the parse
 * tree printout and the record layout text. Each test that resolves an offset first sets the
 * shared target table, because another test may have left a different structure alignment in it.
 */
using System.Collections.Generic;
using torneTec.Veos.Common.Components.VariableDescriptionHandler.Internal;
using torneTec.Veos.Common.Components.VariableDescriptionHandler.Templates;
using torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription;
using torneTec.Veos.Common.Libraries.VeosTypes;
using Xunit;

namespace torneTec.Veos.Common.Components.Tests
{
    public class VariableDescriptionHandlerTests
    {
        [Fact]
        public void LoadedComponentProvidesPortThatResolvesFormula()
        {
            var component = new VariableDescriptionHandlerComponent();
            component.Load();
            var handler = (IVariableDescriptionHandler)component.GetProvidedPort();
            handler.Initialize(TargetTable.Create(Alignment.Unknown));

            // INT16 elements are two bytes, so selecting element 3 lands 3 × 2 = 6 bytes past x.
            Assert.True(handler.GetSymbolNameAndOffset("x + INT16(4)[3]", out string name, out uint offset));
            Assert.Equal("x", name);
            Assert.Equal(6u, offset);
        }

        [Fact]
        public void GenerateFormulaWritesItemsAndSelectsLastCount()
        {
            var offsets = new List<IOffsetItem>
            {
                new OffsetItem { DataType = BaseType.Float32, Count = 1 },
                new OffsetItem { DataType = BaseType.Unsigned8, Count = 4 }
            };

            // Each item is written as " + TYPE(count)", and the last item also gets its count as
            // the selection, just past its last element; an empty list leaves only the symbol.
            Assert.Equal("x + FLOAT32(1) + UINT8(4)[4]", AlignmentCalculator.GenerateFormula("x", offsets));
            Assert.Equal("x", AlignmentCalculator.GenerateFormula("x", new List<IOffsetItem>()));
        }

        /// <summary>
        /// FLOAT32's 4 bytes plus four UINT8 give 8. A STRUCT of INT32 and INT8 takes 8 bytes per
        /// element, so element 2 starts at 16 and its INT8 at 20. After one UINT8 the struct starts
        /// at 4, and in the last case 4 + 2 × 8 = 20.
        /// </summary>
        [Theory]
        [InlineData("x + FLOAT32(1) + UINT8(4)[4]", 8u)]
        [InlineData("x + STRUCT{ INT32 + INT8[0] }(3)[2]", 20u)]
        [InlineData("x + UINT8(1) + STRUCT{ UINT8[0] + INT32 }(1)[0]", 4u)]
        [InlineData("x + UINT8(1) + STRUCT{ INT32 + INT8 }(3)[2]", 20u)]
        public void OffsetFollowsAlignmentsAndSelections(string formula, uint expected)
        {
            AlignmentCalculator.Initialize(TargetTable.Create(Alignment.Unknown));

            Assert.True(AlignmentCalculator.GetSymbolNameAndOffset(formula, out string name, out uint offset));
            Assert.Equal("x", name);
            Assert.Equal(expected, offset);
        }

        [Fact]
        public void FixedStructureAlignmentOverridesMemberAlignment()
        {
            AlignmentCalculator.Initialize(TargetTable.Create(Alignment.EightBytes));

            AlignmentCalculator.GetSymbolNameAndOffset("x + UINT8(1) + STRUCT{ UINT8[0] + INT32 }(1)[0]", out _, out uint offset);
            // With the structure alignment set to eight bytes, the struct after the single UINT8
            // starts at 8; the same formula gives 4 under Unknown.
            Assert.Equal(8u, offset);
        }

        [Theory]
        [InlineData("x + ")]
        [InlineData("x + FOO(1)[0]")]
        [InlineData("x + INT8(1)[0] }")]
        public void FormulaThatDoesNotParseGivesWholeFormulaAndZero(string formula)
        {
            AlignmentCalculator.Initialize(TargetTable.Create(Alignment.Unknown));

            // The formulas fail on a plus with no element after it, a name that isn't a base type,
            // and an unmatched closing brace; on failure the name is still the whole formula and
            // the offset is zero.
            Assert.False(AlignmentCalculator.GetSymbolNameAndOffset(formula, out string name, out uint offset));
            Assert.Equal(formula, name);
            Assert.Equal(0u, offset);
        }

        [Fact]
        public void PrintTreeShowsParsedFormula()
        {
            var tree = new Parser(new Scanner()).Parse("x + UINT8(4)[4]");

            Assert.Empty(tree.Errors);
            // Each level indents two more spaces, each token prints as its type and quoted text,
            // EOF has empty text, and the empty last item supplies the final newline.
            Assert.Equal(string.Join(System.Environment.NewLine,
                "ParseTree",
                "  Start",
                "    SYMBOL 'x'",
                "    Element",
                "      PLUS '+'",
                "      BASETYPE 'UINT8'",
                "      ARRAYSIZE '(4)'",
                "      SELECTION '[4]'",
                "    EOF ''",
                ""), tree.PrintTree());
        }

        [Fact]
        public void TransformTextGivesRecordLayouts()
        {
            var layouts = new Asap2RecordLayouts().TransformText();

            Assert.StartsWith("\r\n    /begin RECORD_LAYOUT Scalar_BOOLEAN\r\n", layouts);
            Assert.EndsWith("/begin RECORD_LAYOUT Lookup2D_X_FLOAT64_IEEE\r\n      AXIS_PTS_X 1 FLOAT64_IEEE INDEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT", layouts);
            // Splitting on the marker gives one more piece than there are markers, so 41 layouts
            // yield 42 pieces.
            Assert.Equal(41, layouts.Split("/begin RECORD_LAYOUT").Length - 1);
        }
    }
}
