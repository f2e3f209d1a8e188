namespace torneTec.Veos.Common.Components.VariableDescriptionHandler.Internal
{
    /// <summary>
    /// Declares the different types of tokens.
    /// </summary>
    public enum TokenType
    {
        /// <summary>
        /// The _NONE_ token.
        /// </summary>
        _NONE_,

        /// <summary>
        /// The _UNDETERMINED_ token.
        /// </summary>
        _UNDETERMINED_,

        /// <summary>
        /// The start token.
        /// </summary>
        Start,

        /// <summary>
        /// The element token.
        /// </summary>
        Element,

        /// <summary>
        /// The variable symbol token.
        /// </summary>
        SYMBOL,

        /// <summary>
        /// The array size indexer token.
        /// </summary>
        ARRAYSIZE,

        /// <summary>
        /// The structure selection token.
        /// </summary>
        SELECTION,

        /// <summary>
        /// The structure token.
        /// </summary>
        STRUCT,

        /// <summary>
        /// The structure opening character token.
        /// </summary>
        OPENING,

        /// <summary>
        /// The structure closing character token.
        /// </summary>
        CLOSING,

        /// <summary>
        /// The structure element token.
        /// </summary>
        BASETYPE,
            
        /// <summary>
        /// The plus operator token.
        /// </summary>
        PLUS,

        /// <summary>
        /// The whitespace token.
        /// </summary>
        WHITESPACE,

        /// <summary>
        /// The end of file token.
        /// </summary>
        EOF
    }
}
