/*
 * Turns a formula string (a symbol name followed by typed elements and nested structures, each
 * with an optional array size and selection) into the byte offset of the selected item within that
 * symbol, and can also build such formulas from offset items. The Parser, fed by a Scanner,
 * produces a ParseTree of ParseNode objects. AlignmentCalculator turns that tree into an Element
 * tree, sets alignments bottom-up, then sets sizes and offsets in layout order, and finally
 * follows the selections down to a single offset. Initialize must run first, because it stores the
 * target type table and the parser in static fields that all later calls share. A parse error
 * makes the lookup return false and give back the formula as the symbol name.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Components.VariableDescriptionHandler.Internal
{
    /// <summary>
    /// Holds no instance state. The type table maps formula type names to BaseType values and has
    /// two names each for the signed 8, 16 and 32 bit types, so a lookup from BaseType back to a
    /// name takes whichever key enumeration reaches first.
    /// </summary>
    public static class AlignmentCalculator
    {
        //    START
        //      |
        //    SYMBOL
        //      |
        //    ELEMENT_LIST_AND_SINGLE_ELEMENT
        //    /   |-----------------|
        //  PLUS  ELEMENT             |
        //---------------------------
        //
        //    ELEMENT
        //      |
        // SINGLEELEMENT | STRUCT
        //               |
        //             {   ELEMENT    }
        //

        private static readonly Dictionary<string, BaseType> TypeDict = new Dictionary<string, BaseType>()
                {
                    {"BOOL", BaseType.Boolean},
                    {"FLOAT32", BaseType.Float32},
                    {"FLOAT64", BaseType.Float64},
                    {"SINT8", BaseType.Integer8},
                    {"SINT16", BaseType.Integer16},
                    {"SINT32", BaseType.Integer32},
                    {"INT8", BaseType.Integer8},
                    {"INT16", BaseType.Integer16},
                    {"INT32", BaseType.Integer32},
                    {"UINT8", BaseType.Unsigned8},
                    {"UINT16", BaseType.Unsigned16},
                    {"UINT32", BaseType.Unsigned32},
                    {"STRUCT", BaseType.Structure}
                };

        /// <summary>
        /// Target layout rules per base type, giving the alignment and bit width used for every
        /// size and offset; it is set only by Initialize, and it must hold an entry for Structure
        /// and for every base type the formula uses, otherwise the layout steps throw
        /// KeyNotFoundException.
        /// </summary>
        private static IDictionary<BaseType, ITargetBaseType> targetBaseTypes;
        /// <summary>
        /// Shared parser created by Initialize; it is null until then, so GetSymbolNameAndOffset
        /// fails if called before Initialize has run.
        /// </summary>
        private static Parser formulaParser;

        /// <summary>
        /// Builds a formula by appending ' + NAME(count)' for each offset item and then '[count]'
        /// of the last item, e.g. symbol 'Var' with items (Unsigned8, 3) and (Float32, 2) gives
        /// 'Var + UINT8(3) + FLOAT32(2)[2]'. An empty list returns the symbol name unchanged,
        /// because lastElem stays null.
        /// </summary>
        public static string GenerateFormula(string symbolName, IList<IOffsetItem> offsets)
        {
            var formula = symbolName;

            IOffsetItem lastElem = null;

            foreach (var offset in offsets)
            {
                lastElem = offset;
                // First throws InvalidOperationException when no table entry has this data type.
                var type = TypeDict.First(pair => pair.Value == offset.DataType).Key;
                formula += string.Format(" + {0}({1})", type,offset.Count);
            }

            if (lastElem != null)
            {
              formula+=  string.Format("[{0}]",lastElem.Count);
            }

            return formula;
        }

        /// <summary>
        /// Replaces the shared target table and parser for every later call, so it must run before
        /// GetSymbolNameAndOffset.
        /// </summary>
        public static void Initialize(IDictionary<BaseType, ITargetBaseType> targetBaseTypes)
        {
            AlignmentCalculator.targetBaseTypes = targetBaseTypes;
            formulaParser = new Parser(new Scanner());
        }

        /// <summary>
        /// Returns false, with the whole formula as symbolName and offset 0, when parsing reports
        /// any error; otherwise returns true with the symbol text and the byte offset of the
        /// selected item, which is 0 when the formula has only a symbol.
        /// </summary>
        public static bool GetSymbolNameAndOffset(string formula, out string symbolName, out uint offset)
        {
            var parseTree = formulaParser.Parse(formula);
            if (parseTree.Errors.Count > 0)
            {
                symbolName = formula;
                offset = 0;
                return false;
            }
            // With no errors, the tree root's first node is the Start node. Its first child is the
            // SYMBOL node, and its second is either the first Element node or, for a bare symbol,
            // the EOF node.
            var startNode = parseTree.Nodes[0];
            var symbolNode = startNode.Nodes[0];
            var elementNode = startNode.Nodes[1];
            symbolName = symbolNode.Token.Text;
            if (elementNode.Token.Type == TokenType.EOF)
            {
                offset = 0;
                return true;
            }

            // A synthetic root structure with selection 0 holds the top-level elements, so they
            // are laid out one after another from offset 0, and the walk in
            // GetOffSetOfSelectedElement starts here with a step of 0.
            var root = new Element(null) {BaseType = BaseType.Structure, SelectedItem = 0};
            // The SYMBOL and EOF nodes are passed too, but GetElementTree ignores any node that is
            // not an Element.
            foreach (ParseNode node in startNode.Nodes)
            {
                GetElementTree(node, root);
            }
            // Order matters: offsets need every alignment, including those a structure takes from
            // its children, so all alignments are computed before layout starts.
            CalculateAlignments(root);
            CalculateSizesAndOffsets(root,0);

            offset = GetOffSetOfSelectedElement(root);
            return true;
        }

    
        /// <summary>
        /// Adds one Element under currentElement for an Element parse node, copying its type, array
        /// size and selection; structures recurse into their nested Element nodes, so the Element
        /// tree mirrors the nesting of the formula.
        /// </summary>
        private static void GetElementTree(ParseNode currentNode, Element currentElement)
        {
            var token = currentNode.Token;

            if (token != null && token.Type == TokenType.Element)
            {
                // The kind of element is taken from the first child node after the optional PLUS.
                // Elements where that node is neither BASETYPE nor STRUCT add nothing to the tree.
                var child = currentNode.Nodes.First(node => node.Token.Type != TokenType.PLUS);
                if (child.Token.Type == TokenType.BASETYPE)
                {
                    var element = new Element(currentElement);
                    // Indexes the table by the token text, so a type name absent from it throws
                    // KeyNotFoundException.
                    element.BaseType = TypeDict[child.Token.Text];

                    foreach (ParseNode cnode in currentNode.Nodes)
                    {
                        if (cnode.Token.Type == TokenType.SELECTION)
                        {
                            element.SelectedItem = GetUIntFromToken(cnode.Token);
                        }

                        if (cnode.Token.Type == TokenType.ARRAYSIZE)
                        {
                            element.ArraySize = GetUIntFromToken(cnode.Token);
                        }
                    }
                }
                else if (child.Token.Type == TokenType.STRUCT)
                {
                    // Nested Element nodes become children of this element in formula order, which
                    // is also their layout order.
                    var element = new Element(currentElement);
                    element.BaseType = BaseType.Structure;

                    foreach (ParseNode cnode in currentNode.Nodes)
                    {
                        if (cnode.Token.Type == TokenType.SELECTION)
                        {
                            element.SelectedItem = GetUIntFromToken(cnode.Token);
                        }

                        if (cnode.Token.Type == TokenType.ARRAYSIZE)
                        {
                            element.ArraySize = GetUIntFromToken(cnode.Token);
                        }
                        else if (cnode.Token.Type == TokenType.Element)
                        {
                            GetElementTree(cnode, element);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Post-order walk that sets and returns each element's alignment. Base types take the
        /// target's value; a structure takes the target's structure alignment unless that is
        /// Unknown, in which case it takes its largest child alignment. For example, if the target
        /// gives 1 for UINT8 and 4 for UINT32, a structure holding both gets 4 under Unknown.
        /// </summary>
        private static uint CalculateAlignments(Element currentElement)
        {
            if (currentElement.BaseType == BaseType.Structure)
            {
                uint maxAlignment = 0;
                foreach (Element child in currentElement.Children)
                {
                    uint childAlignment = CalculateAlignments(child);
                    if (childAlignment > maxAlignment)
                    {
                        maxAlignment = childAlignment;
                    }
                }

            
                if (targetBaseTypes[BaseType.Structure].Alignment == Alignment.Unknown)
                {
                    currentElement.Alignment = maxAlignment;    
                }
                else
                {
                    currentElement.Alignment = (uint)targetBaseTypes[BaseType.Structure].Alignment;
                }

                return currentElement.Alignment;
            }
            else
            {
                // The enum value is used directly as the alignment, in the same byte unit as
                // offsets.
                currentElement.Alignment = (uint)targetBaseTypes[currentElement.BaseType].Alignment;
                return currentElement.Alignment;
            }            
        }

        /// <summary>
        /// Places currentElement at the first multiple of its alignment at or after offset, sizes
        /// it, and returns the offset just past all of its array items; the caller uses that as the
        /// start for the next sibling. Offsets are absolute from the root, not relative to the
        /// parent. An alignment of 0 throws DivideByZeroException at the modulo.
        /// </summary>
        private static uint CalculateSizesAndOffsets(Element currentElement, uint offset)
        {
            currentElement.Offset = offset;
            // Both branches round up to the next multiple: offset 5 with alignment 4 gives 5 + (4
            // - 1) = 8, and offset 1 with alignment 4 gives 4 directly.
            if (offset % currentElement.Alignment != 0)
            {
                if (offset < currentElement.Alignment)
                {
                    currentElement.Offset = currentElement.Alignment;
                }

                else
                {
                    currentElement.Offset += (currentElement.Alignment - offset % currentElement.Alignment);
                }

            }

            if (currentElement.BaseType == BaseType.Structure)
            {
                // Children are laid out from the structure's own aligned offset, and the
                // structure's size is what they use from there.
                offset = currentElement.Offset;
                var startoffset = offset;
                foreach (Element child in currentElement.Children)
                {
                    offset = CalculateSizesAndOffsets(child, offset);
                }

                // The size of one item runs from the structure's aligned start to the end of its
                // last child. For example, UINT8 then UINT32, with alignments 1 and 4, laid out
                // from offset 0 end at 1 and then at 8, giving a size of 8.
                currentElement.SizeOfItem = offset-startoffset;

                // Padding the size to the alignment keeps every array item aligned: UINT32 then
                // UINT8 end at 5, which rounds up to 8, so item 1 starts at 8 rather than 5.
                if (currentElement.SizeOfItem % currentElement.Alignment != 0)
                {
                    if (currentElement.SizeOfItem < currentElement.Alignment)
                    {
                        currentElement.SizeOfItem = currentElement.Alignment;
                    }

                    else
                    {
                        currentElement.SizeOfItem += (currentElement.Alignment - currentElement.SizeOfItem % currentElement.Alignment);
                    }

                }

            }
            else
            {
                // Integer division of the target bit width gives bytes, e.g. 32 bits gives 4.
                currentElement.SizeOfItem = targetBaseTypes[currentElement.BaseType].NumberOfBits / 8;
            }
            // Only the first item is aligned here; later array items follow at steps of
            // SizeOfItem, and ArraySize defaults to 1 for elements without an array size.
            return currentElement.Offset + (currentElement.SizeOfItem * currentElement.ArraySize);
        }

        /// <summary>
        /// Returns the absolute byte offset of the selected item by following selections down the
        /// tree, adding at each structure the step to its chosen array item; an element without a
        /// selection yields 0.
        /// </summary>
        private static uint GetOffSetOfSelectedElement(Element currentElement)
        {
            if (currentElement.SelectedItem != null)
            {
                //find out  the index into this array of elements
                if (currentElement.BaseType == BaseType.Structure)
                {
                    // Child offsets were computed for item 0 of this structure, so this step
                    // shifts them to the chosen item; e.g. selection 2 of a structure with item
                    // size 8 adds 16.
                    var offset = currentElement.SelectedItem.Value * currentElement.SizeOfItem;
                    // Only the first child that carries a selection is followed. If no child has
                    // one, the chosen item of the structure itself is the selected element.
                    foreach (Element child in currentElement.Children)
                    {
                        if(child.SelectedItem.HasValue)
                        {
                            return GetOffSetOfSelectedElement(child) + offset;
                        }
                    }
                    return currentElement.Offset + offset;
                }
                // A base element's result is its first item's offset plus the chosen item's step,
                // e.g. offset 4, size 4 and selection 2 give 12.
                return currentElement.Offset + currentElement.SelectedItem.Value*currentElement.SizeOfItem;
            }

            return 0;
        }

   
        /// <summary>
        /// Drops the first and last character of the token text and parses the rest, so a text such
        /// as '(12)' gives 12; non-digit content throws FormatException, and a value beyond the
        /// uint range throws OverflowException.
        /// </summary>
        private static uint GetUIntFromToken(Token token)
        {
            return uint.Parse(token.Text.Substring(1, token.Text.Length - 2));
        }
    }
    /// <summary>
    /// One node of the layout tree. Its type, array count and selection come from the formula;
    /// alignment, item size and absolute offset are filled in by the calculation passes, in that
    /// order.
    /// </summary>
    internal class Element
    {

        public Element(Element parent)
        {
            ArraySize = 1;
           SelectedItem = null;
            Parent = parent;
            // Adds itself to the parent's Children list, which the parent's constructor has
            // already created; this element's own list is set on the next line.
            if (parent != null) parent.Children.Add(this);
            Children = new List<Element>();
        }

        public BaseType BaseType { get; set; }

        public uint ArraySize { get; set; }

        /// <summary>
        /// Null means the formula gave no selection for this element; GetOffSetOfSelectedElement
        /// only descends into children where it has a value.
        /// </summary>
        public uint? SelectedItem { get; set; }

        public Element Parent { get; private set; }

        public uint Alignment { get; set; }

        public uint SizeOfItem { get; set; }

        public uint Offset { get; set; }

        public IList<Element> Children { get; private set; }
    }


    /// <summary>
    /// Parser with one method per grammar rule. Each rule adds a node under its parent and widens
    /// the parent token's range over what it consumed; on an unexpected token it records a
    /// ParseError in the tree and returns early.
    /// </summary>
    public class Parser
    {
        private Scanner scanner;
        private ParseTree tree;

        public Parser(Scanner scanner)
        {
            this.scanner = scanner;
        }

        /// <summary>
        /// Starts from a new ParseTree on each call, so the tree returned by an earlier call is not
        /// changed by later parses.
        /// </summary>
        public ParseTree Parse(string input)
        {
            tree = new ParseTree();
            return Parse(input, tree);
        }
        public ParseTree Parse(string input, ParseTree tree)
        {
            scanner.Init(input);
            this.tree = tree;
            ParseStart(tree);

            // Tokens the scanner set aside during this parse are handed on with the tree.
            tree.Skipped = scanner.Skipped;

            return tree;
        }

        //    START
        //      |
        //    SYMBOL
        //      |
        //    ELEMENT_LIST_AND_SINGLE_ELEMENT
        //    /   |-----------------|
        //  PLUS  ELEMENT             |
        //---------------------------
        private void ParseStart(ParseNode parent)
        {
            // Parses the SYMBOL, then any number of elements while the lookahead is PLUS, STRUCT
            // or BASETYPE, then requires EOF; a missing SYMBOL stops the parse before any element
            // is read.
            Token token;
            ParseNode node;
            ParseNode start = parent.CreateNode(scanner.GetToken(TokenType.Start), "Start");
            parent.Nodes.Add(start);

            #region SYMBOL

            token = scanner.Scan(TokenType.SYMBOL);
            node = start.CreateNode(token, token.ToString());
            start.Token.UpdateRange(token);
            start.Nodes.Add(node);

            if (token.Type != TokenType.SYMBOL)
            {
                tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n","") +
                "' found. Expected " + TokenType.SYMBOL, 0x1001, 0, token.StartPos,
                token.StartPos, token.Length));
                return;
            }

            #endregion

            #region ELEMENT_LIST_AND_SINGLE_ELEMENT
            // Zero elements are allowed here, which is how a formula with only a symbol reaches
            // EOF.
            token = scanner.LookAhead(TokenType.PLUS, 
                TokenType.STRUCT, 
                TokenType.BASETYPE);      
            while (token.Type == TokenType.PLUS 
                || token.Type == TokenType.STRUCT 
                || token.Type == TokenType.BASETYPE)
            {
                ParseElement(start); 
                token = scanner.LookAhead(TokenType.PLUS, TokenType.STRUCT, TokenType.BASETYPE);
            }


            //EOF
            token = scanner.Scan(TokenType.EOF);
            node = start.CreateNode(token, token.ToString());
            start.Token.UpdateRange(token);
            start.Nodes.Add(node);

            // A leftover token that cannot start an element ends the loop and is reported here as
            // not being EOF.
            if (token.Type != TokenType.EOF)
            {
                tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n", "") +
                "' found. Expected " + TokenType.EOF, 0x1001, 0, token.StartPos,
                token.StartPos, token.Length));
                return;
            }
            #endregion
            parent.Token.UpdateRange(start.Token);
        }

        //    ELEMENT
        //      |
        // SINGLEELEMENT | STRUCT
        //               |
        //             {   ELEMENT    }
        //
        private void ParseElement(ParseNode parent)
        {
            // Parses an optional PLUS, then either a BASETYPE or a STRUCT with braces around one
            // or more nested elements, then an optional ARRAYSIZE followed by an optional
            // SELECTION; the two suffixes are only accepted in that order.
            Token token;
            ParseNode node;
            ParseNode element = parent.CreateNode(scanner.GetToken(TokenType.Element), "Element");
            parent.Nodes.Add(element);

            #region PLUS
            token = scanner.LookAhead(TokenType.PLUS);
            if (token.Type == TokenType.PLUS)
            {
                token = scanner.Scan(TokenType.PLUS);
                node = element.CreateNode(token, token.ToString());
                element.Token.UpdateRange(token);
                element.Nodes.Add(node);

                if (token.Type != TokenType.PLUS)
                {
                    tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n", "") +
                    "' found. Expected " + TokenType.PLUS, 0x1001, 0, token.StartPos,
                    token.StartPos, token.Length));
                    return;
                }
            }
            #endregion

            #region SINGLEELEMENT OR STRUCT
            token = scanner.LookAhead(TokenType.STRUCT, TokenType.BASETYPE);
            switch (token.Type)
	        {
                case TokenType.STRUCT:
                    #region STRUCT
                    token = scanner.Scan(TokenType.STRUCT);
                    node = element.CreateNode(token, token.ToString());
                    element.Token.UpdateRange(token);
                    element.Nodes.Add(node);

                    if (token.Type != TokenType.STRUCT)
                    {
                        tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n", "") +
                        "' found. Expected " + TokenType.STRUCT, 0x1001, 0, token.StartPos,
                        token.StartPos, token.Length));
                        return;
                    }

                    token = scanner.Scan(TokenType.OPENING);
                    node = element.CreateNode(token, token.ToString());
                    element.Token.UpdateRange(token);
                    element.Nodes.Add(node);

                    if (token.Type != TokenType.OPENING)
                    {
                        tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n", "") +
                        "' found. Expected " + TokenType.OPENING, 0x1001, 0, token.StartPos,
                        token.StartPos, token.Length));
                        return;
                    }
                    #region ELEMENT_LIST
                    // The do-while calls ParseElement at least once, so empty braces are reported
                    // through the default branch of that nested call.
                    do
                    {
                        ParseElement(element);
                        token = scanner.LookAhead(TokenType.PLUS, TokenType.STRUCT, TokenType.BASETYPE);

                    } while(token.Type == TokenType.PLUS
                        || token.Type == TokenType.STRUCT
                        || token.Type == TokenType.BASETYPE);

                    #endregion

                    token = scanner.Scan(TokenType.CLOSING);
                    node = element.CreateNode(token, token.ToString());
                    element.Token.UpdateRange(token);
                    element.Nodes.Add(node);

                    if (token.Type != TokenType.CLOSING)
                    {
                        tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n", "") +
                        "' found. Expected " + TokenType.CLOSING, 0x1001, 0, token.StartPos,
                        token.StartPos, token.Length));
                        return;
                    }
                    #endregion
                    break;
                case TokenType.BASETYPE:
                    token = scanner.Scan(TokenType.BASETYPE);
                    node = element.CreateNode(token, token.ToString());
                    element.Token.UpdateRange(token);
                    element.Nodes.Add(node);

                    if (token.Type != TokenType.BASETYPE)
                    {
                        tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n", "") +
                        "' found. Expected " + TokenType.BASETYPE, 0x1001, 0, token.StartPos,
                        token.StartPos, token.Length));
                        return;
                    }
                    break;
                default:
                    // This error uses code 2 and does not return, so the optional array size and
                    // selection are still looked for afterwards.
                    tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n", "") +
                        "' found.", 2, 0, token.StartPos,
                        token.StartPos, token.Length));
                    break;
	        }
            #endregion

            #region ARRAYSIZE
            token = scanner.LookAhead(TokenType.ARRAYSIZE);
            if (token.Type == TokenType.ARRAYSIZE)
            {
                token = scanner.Scan(TokenType.ARRAYSIZE);
                node = element.CreateNode(token, token.ToString());
                element.Token.UpdateRange(token);
                element.Nodes.Add(node);

                if (token.Type != TokenType.ARRAYSIZE)
                {
                    tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n", "") +
                    "' found. Expected " + TokenType.ARRAYSIZE, 0x1001, 0, token.StartPos,
                    token.StartPos, token.Length));
                    return;
                }
            }
            #endregion

            #region SELECTION
            token = scanner.LookAhead(TokenType.SELECTION);
            if (token.Type == TokenType.SELECTION)
            {
                token = scanner.Scan(TokenType.SELECTION);
                node = element.CreateNode(token, token.ToString());
                element.Token.UpdateRange(token);
                element.Nodes.Add(node);

                if (token.Type != TokenType.SELECTION)
                {
                    tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n", "") +
                    "' found. Expected " + TokenType.SELECTION, 0x1001, 0, token.StartPos,
                    token.StartPos, token.Length));
                    return;
                }
            }
            #endregion
            parent.Token.UpdateRange(element.Token);

        }
    }
    /// <summary>
    /// Serializable list type that ParseTree uses for its collected errors.
    /// </summary>
    [System.Serializable]
    public class ParseErrors : List<ParseError>
    {
    }
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(ParseTree))]
    public partial class ParseNode
    {
        protected string text;
        protected List<ParseNode> nodes;
        /// <summary>
        /// Kept out of XML serialization, so only the downward Nodes links are written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ParseNode Parent;
        public Token Token;

        public List<ParseNode> Nodes
        {
            get { return nodes; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Virtual so that a derived node type can make every node it creates its own type; this
        /// base version returns a plain ParseNode with this node as its parent.
        /// </summary>
        public virtual ParseNode CreateNode(Token token, string text)
        {
            return new ParseNode(token, text) { Parent = this };
        }

        protected ParseNode(Token token, string text)
        {
            Token = token; this.text = text;
            nodes = new List<ParseNode>();
        }

        protected object GetValue(ParseTree tree, TokenType type, int index)
        {
            return GetValue(tree, type, ref index);
        }

        /// <summary>
        /// Finds the child of the given token type at the zero-based position index, counting only
        /// children of that type, and evaluates it. Each match lowers index, so when none is found
        /// the caller's index is reduced by the number of matches; a negative index returns null.
        /// </summary>
        protected object GetValue(ParseTree tree, TokenType type, ref int index)
        {
            object result = null;

            if (index < 0)
            {
                return result;
            }
            foreach (ParseNode node in nodes)
            {
                if (node.Token.Type == type)
                {
                    index--;

                    if (index < 0)
                    {
                        result = node.Eval(tree);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Dispatches on the token type: Start and Element nodes go to their virtual evaluators,
        /// and any other node evaluates to its token text.
        /// </summary>
        internal object Eval(ParseTree tree, params object[] paramlist)
        {
            object result = null;

            switch (Token.Type)
            {
                case TokenType.Start:
                    result = EvalStart(tree, paramlist);
                    break;

                case TokenType.Element:
                    result = EvalElement(tree, paramlist);
                    break;
                default:
                    result = Token.Text;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns a fixed message unless a derived node overrides it.
        /// </summary>
        protected virtual object EvalStart(ParseTree tree, params object[] paramlist)
        {
            return "Could not interpret input; no semantics implemented.";
        }

        protected virtual object EvalElement(ParseTree tree, params object[] paramlist)
        {
            // Placeholder result unless a derived node supplies the element semantics.
            return "Could not interpret input; no semantics implemented.";
        }
    }
    /// <summary>
    /// Top of every parse. Its own token is marked Start with the text 'Root', and the Start node
    /// built by ParseStart becomes its first child.
    /// </summary>
    [System.Serializable]
    public class ParseTree : ParseNode
    {
        public ParseErrors Errors;

        public List<Token> Skipped;

        public ParseTree()
            : base(new Token(), "ParseTree")
        {
            Token.Type = TokenType.Start;
            Token.Text = "Root";
            Errors = new ParseErrors();
        }

        /// <summary>
        /// Produces one line per node, with each level indented two more spaces than its parent.
        /// </summary>
        public string PrintTree()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            int indent = 0;

            PrintNode(sb, this, indent);

            return sb.ToString();
        }

        private void PrintNode(System.Text.StringBuilder sb, ParseNode node, int indent)
        {
            string indentStr = "".PadLeft(indent, ' ');
            sb.Append(indentStr);
            sb.AppendLine(node.Text);
            foreach (var child in node.Nodes)
            {
                PrintNode(sb, child, indent + 2);
            }
        }

        /// <summary>
        /// Evaluates the Start node, which is the first child, so it needs a tree that Parse has
        /// already filled.
        /// </summary>
        public object Eval(params object[] paramlist)
        {
            return Nodes[0].Eval(this, paramlist);
        }
    }
}
