/*
 * Holds one parse error's message and numeric code, and where it lies in the formula as line,
 * column, character position and length. Its setters are private, so the constructor fixes all six
 * values.
 */
namespace torneTec.Veos.Common.Components.VariableDescriptionHandler.Internal
{
    /// <summary>
    /// An error that the parser found in a formula.
    /// </summary>
    public class ParseError
    {
        public ParseError(string message, int code, int line, int column, int position, int length)
        {
            Message = message;
            Code = code;
            Line = line;
            Column = column;
            Position = position;
            Length = length;
        }

        public string Message { get; private set; }

        public int Code { get; private set; }

        public int Line { get; private set; }

        public int Column { get; private set; }

        public int Position { get; private set; }

        public int Length { get; private set; }
    }
}
