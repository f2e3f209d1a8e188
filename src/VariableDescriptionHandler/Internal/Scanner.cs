namespace torneTec.Veos.Common.Components.VariableDescriptionHandler.Internal
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Splits a formula into tokens for the parser. Whitespace is passed over before every token.
    /// </summary>
    public class Scanner
    {
        private static readonly Dictionary<TokenType, Regex> Patterns = new Dictionary<TokenType, Regex>()
                {
                    {TokenType.SYMBOL, new Regex(@"\G[A-Za-z_][A-Za-z0-9_]*")},
                    {TokenType.ARRAYSIZE, new Regex(@"\G\([0-9]+\)")},
                    {TokenType.SELECTION, new Regex(@"\G\[[0-9]+\]")},
                    {TokenType.STRUCT, new Regex(@"\GSTRUCT\b")},
                    {TokenType.OPENING, new Regex(@"\G\{")},
                    {TokenType.CLOSING, new Regex(@"\G\}")},
                    {TokenType.BASETYPE, new Regex(@"\G(BOOL|FLOAT32|FLOAT64|SINT8|SINT16|SINT32|INT8|INT16|INT32|UINT8|UINT16|UINT32)\b")},
                    {TokenType.PLUS, new Regex(@"\G\+")},
                    {TokenType.WHITESPACE, new Regex(@"\G\s+")}
                };

        // The text reported for a token that matches none of the types asked for.
        private static readonly Regex Unmatched = new Regex(@"\G\S*");

        private string input;
        private int position;

        /// <summary>
        /// Gets the whitespace tokens passed over so far.
        /// </summary>
        public List<Token> Skipped { get; private set; }

        /// <summary>
        /// Starts on a new input.
        /// </summary>
        public void Init(string input)
        {
            this.input = input;
            position = 0;
            Skipped = new List<Token>();
        }

        /// <summary>
        /// Makes an empty token of the given type at the current position.
        /// </summary>
        public Token GetToken(TokenType type)
        {
            return new Token { Type = type, Text = string.Empty, StartPos = position };
        }

        /// <summary>
        /// Returns the next token among the types asked for, without consuming it. Where none of
        /// them matches, the token is EOF at the end of the input and _UNDETERMINED_ elsewhere.
        /// </summary>
        public Token LookAhead(params TokenType[] expectedTokens)
        {
            int start = position + Patterns[TokenType.WHITESPACE].Match(input, position).Length;
            foreach (TokenType type in expectedTokens)
            {
                Regex pattern;
                if (Patterns.TryGetValue(type, out pattern))
                {
                    Match match = pattern.Match(input, start);
                    if (match.Success)
                    {
                        return new Token { Type = type, Text = match.Value, StartPos = start, Length = match.Length };
                    }
                }
            }

            string found = Unmatched.Match(input, start).Value;
            TokenType foundType = start == input.Length ? TokenType.EOF : TokenType._UNDETERMINED_;
            return new Token { Type = foundType, Text = found, StartPos = start, Length = found.Length };
        }

        /// <summary>
        /// Returns the next token among the types asked for, as LookAhead does, and consumes it.
        /// </summary>
        public Token Scan(params TokenType[] expectedTokens)
        {
            Match whitespace = Patterns[TokenType.WHITESPACE].Match(input, position);
            if (whitespace.Success)
            {
                Skipped.Add(new Token { Type = TokenType.WHITESPACE, Text = whitespace.Value, StartPos = position, Length = whitespace.Length });
            }

            Token token = LookAhead(expectedTokens);
            position = token.StartPos + token.Length;
            return token;
        }
    }
}
