/*
 * Loads the component, fetches its port and sets a fixed target table before any other call, then
 * lets the first argument pick one command and maps the outcome to an exit code: 0 on success, 1
 * when some offset formula fails to parse, and 2 for a missing or unknown command or a malformed
 * item.
 */
namespace torneTec.Veos.Common.Components.Example
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription;
    using torneTec.Veos.Common.Libraries.VeosTypes;

    /// <summary>
    /// Does the host's part: loads the component through the stand-in host, gives its port a target
    /// and runs the handler's jobs on the command line's arguments.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Printed to standard error, with exit code 2, for a missing or unknown command and for a
        /// malformed TYPE:COUNT item.
        /// </summary>
        private const string Usage = "usage: offset FORMULA... | formula SYMBOL TYPE:COUNT... | layouts";

        public static int Main(string[] args)
        {
            var component = new VariableDescriptionHandlerComponent();
            component.Load();
            // GetProvidedPort returns the first part that is an instance of the port type named by
            // the component's MultiPortProvider attribute, and the cast throws if that part
            // doesn't implement IVariableDescriptionHandler.
            var handler = (IVariableDescriptionHandler)component.GetProvidedPort();
            handler.Initialize(CreateTarget());

            string command = args.Length > 0 ? args[0] : string.Empty;
            if (command == "offset")
            {
                // A failure doesn't stop the loop, so every formula is tried, and one failing
                // formula turns the exit code to 1: 'offset "x + INT16(4)[3]" "x +"' prints "x 6"
                // and "cannot parse: x +" and exits 1.
                int exitCode = 0;
                foreach (string formula in args.Skip(1))
                {
                    string symbolName;
                    uint offset;
                    if (handler.GetSymbolNameAndOffset(formula, out symbolName, out offset))
                    {
                        Console.WriteLine(symbolName + " " + offset);
                    }
                    else
                    {
                        Console.WriteLine("cannot parse: " + formula);
                        exitCode = 1;
                    }
                }

                return exitCode;
            }

            if (command == "formula" && args.Length > 1)
            {
                var offsets = new List<IOffsetItem>();
                foreach (string item in args.Skip(2))
                {
                    string[] parts = item.Split(':');
                    BaseType dataType;
                    uint count;
                    // An item such as Unsigned8:4 needs exactly one colon, a BaseType member name
                    // and an unsigned count, and the first bad item ends the command before
                    // anything is printed.
                    if (parts.Length != 2 || !Enum.TryParse(parts[0], out dataType) || !uint.TryParse(parts[1], out count))
                    {
                        Console.Error.WriteLine(Usage);
                        return 2;
                    }

                    offsets.Add(new OffsetItem { DataType = dataType, Count = count });
                }

                // For 'formula x Float32:1 Unsigned8:4' this prints "x + FLOAT32(1) +
                // UINT8(4)[4]", and with no items it prints only the symbol.
                Console.WriteLine(handler.GenerateFormula(args[1], offsets));
                return 0;
            }

            if (command == "layouts")
            {
                Console.WriteLine(handler.GetAsap2RecordLayouts());
                return 0;
            }

            Console.Error.WriteLine(Usage);
            return 2;
        }

        /// <summary>
        /// A target whose alignments equal the sizes, with the structure alignment Unknown.
        /// </summary>
        private static IDictionary<BaseType, ITargetBaseType> CreateTarget()
        {
            // NumberOfBits is eight times each alignment's byte count, and Structure has zero
            // bits, so this table matches TargetTable.Create(Alignment.Unknown) and the tests'
            // expected offsets hold here too.
            return new Dictionary<BaseType, ITargetBaseType>
            {
                { BaseType.Boolean, new TargetBaseType { NumberOfBits = 8, Alignment = Alignment.OneByte } },
                { BaseType.Integer8, new TargetBaseType { NumberOfBits = 8, Alignment = Alignment.OneByte } },
                { BaseType.Unsigned8, new TargetBaseType { NumberOfBits = 8, Alignment = Alignment.OneByte } },
                { BaseType.Integer16, new TargetBaseType { NumberOfBits = 16, Alignment = Alignment.TwoBytes } },
                { BaseType.Unsigned16, new TargetBaseType { NumberOfBits = 16, Alignment = Alignment.TwoBytes } },
                { BaseType.Integer32, new TargetBaseType { NumberOfBits = 32, Alignment = Alignment.FourBytes } },
                { BaseType.Unsigned32, new TargetBaseType { NumberOfBits = 32, Alignment = Alignment.FourBytes } },
                { BaseType.Float32, new TargetBaseType { NumberOfBits = 32, Alignment = Alignment.FourBytes } },
                { BaseType.Float64, new TargetBaseType { NumberOfBits = 64, Alignment = Alignment.EightBytes } },
                { BaseType.Structure, new TargetBaseType { Alignment = Alignment.Unknown } }
            };
        }
    }
}
