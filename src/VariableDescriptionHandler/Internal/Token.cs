namespace torneTec.Veos.Common.Components.VariableDescriptionHandler.Internal
{
    using System;

    /// <summary>
    /// A token of a formula: its type, its text and the range of the input it covers.
    /// </summary>
    public class Token
    {
        /// <summary>
        /// Gets or sets the type of the token.
        /// </summary>
        public TokenType Type { get; set; }

        /// <summary>
        /// Gets or sets the text of the token.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the position of the token's first character in the input.
        /// </summary>
        public int StartPos { get; set; }

        /// <summary>
        /// Gets or sets the number of characters the token covers.
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// Widens this token's range so that it covers the other token's range too.
        /// </summary>
        public void UpdateRange(Token token)
        {
            int endPos = Math.Max(StartPos + Length, token.StartPos + token.Length);
            StartPos = Math.Min(StartPos, token.StartPos);
            Length = endPos - StartPos;
        }

        /// <summary>
        /// Names the token's type and its text, e.g. "BASETYPE 'UINT8'".
        /// </summary>
        public override string ToString()
        {
            return Type + " '" + Text + "'";
        }
    }
}
