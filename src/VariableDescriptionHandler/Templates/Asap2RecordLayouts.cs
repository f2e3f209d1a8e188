namespace torneTec.Veos.Common.Components.VariableDescriptionHandler.Templates
{
    using torneTec.Veos.Common.Components.VariableDescriptionHandler;
    using torneTec.Veos.Common.Libraries.VeosCore.Components;
    using torneTec.Veos.Common.Libraries.VeosCore.ObjectModel;
    using torneTec.Veos.Common.Libraries.VeosTypes;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "Asap2RecordLayouts.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public partial class Asap2RecordLayouts : Asap2RecordLayoutsBase
    {
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public virtual string TransformText()
        {
            this.Write("\r\n    /begin RECORD_LAYOUT Scalar_BOOLEAN\r\n      FNC_VALUES 1 UBYTE COLUMN_DIR DIRECT" +
                    "\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Scalar_UBYTE\r\n      FN" +
                    "C_VALUES 1 UBYTE COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin REC" +
                    "ORD_LAYOUT Scalar_BYTE\r\n      FNC_VALUES 1 SBYTE COLUMN_DIR DIRECT\r\n    /end   RECO" +
                    "RD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Scalar_UWORD\r\n      FNC_VALUES 1 UWORD " +
                    "COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Scalar_" +
                    "SWORD\r\n      FNC_VALUES 1 SWORD COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    " +
                    "\r\n    /begin RECORD_LAYOUT Scalar_ULONG\r\n      FNC_VALUES 1 ULONG COLUMN_DIR DIRECT\r" +
                    "\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Scalar_LONG\r\n      FNC_VAL" +
                    "UES 1 SLONG COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LA" +
                    "YOUT Scalar_FLOAT32_IEEE\r\n      FNC_VALUES 1 FLOAT32_IEEE COLUMN_DIR DIRECT\r\n    /e" +
                    "nd   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Scalar_FLOAT64_IEEE\r\n      FNC_V" +
                    "ALUES 1 FLOAT64_IEEE COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RE" +
                    "CORD_LAYOUT Lookup1D_BYTE\r\n      FNC_VALUES 1 SBYTE COLUMN_DIR DIRECT\r\n    /end   RE" +
                    "CORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup1D_X_BYTE\r\n      AXIS_PTS_X 1 SBYT" +
                    "E INDEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Looku" +
                    "p1D_UBYTE\r\n      FNC_VALUES 1 UBYTE COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r" +
                    "\n    /begin RECORD_LAYOUT Lookup1D_X_UBYTE\r\n      AXIS_PTS_X 1 UBYTE INDEX_INCR DIREC" +
                    "T\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup1D_UWORD\r\n      FN" +
                    "C_VALUES 1 UWORD COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECOR" +
                    "D_LAYOUT Lookup1D_X_UWORD\r\n      AXIS_PTS_X 1 UWORD INDEX_INCR DIRECT\r\n    /end   RE" +
                    "CORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup1D_WORD\r\n      FNC_VALUES 1 SWORD " +
                    "COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup1D" +
                    "_X_WORD\r\n      AXIS_PTS_X 1 SWORD INDEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    " +
                    "\r\n    /begin RECORD_LAYOUT Lookup1D_ULONG\r\n      FNC_VALUES 1 ULONG COLUMN_DIR DIREC" +
                    "T\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup1D_X_ULONG\r\n      A" +
                    "XIS_PTS_X 1 ULONG INDEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD" +
                    "_LAYOUT Lookup1D_SLONG\r\n      FNC_VALUES 1 SLONG COLUMN_DIR DIRECT\r\n    /end   RECOR" +
                    "D_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup1D_X_LONG\r\n      AXIS_PTS_X 1 SLONG I" +
                    "NDEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup1D" +
                    "_FLOAT32_IEEE\r\n      FNC_VALUES 1 FLOAT32_IEEE COLUMN_DIR DIRECT\r\n    /end   RECORD" +
                    "_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup1D_X_FLOAT32_IEEE\r\n      AXIS_PTS_X 1 " +
                    "FLOAT32_IEEE INDEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LA" +
                    "YOUT Lookup1D_FLOAT64_IEEE\r\n      FNC_VALUES 1 FLOAT64_IEEE COLUMN_DIR DIRECT\r\n    /" +
                    "end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup1D_X_FLOAT64_IEEE\r\n      A" +
                    "XIS_PTS_X 1 FLOAT64_IEEE INDEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /beg" +
                    "in RECORD_LAYOUT Lookup2D_UBYTE\r\n      FNC_VALUES 1 UBYTE COLUMN_DIR DIRECT\r\n    /end" +
                    "   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup2D_X_UBYTE\r\n      AXIS_PTS_X " +
                    "1 UBYTE INDEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT" +
                    " Lookup2D_BYTE\r\n      FNC_VALUES 1 SBYTE COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT" +
                    "\r\n    \r\n    /begin RECORD_LAYOUT Lookup2D_X_BYTE\r\n      AXIS_PTS_X 1 SBYTE INDEX_INCR" +
                    " DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup2D_UWORD\r\n     " +
                    " FNC_VALUES 1 UWORD COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD" +
                    "_LAYOUT Lookup2D_X_UWORD\r\n      AXIS_PTS_X 1 UWORD INDEX_INCR DIRECT\r\n    /end   RECORD" +
                    "_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup2D_WORD\r\n      FNC_VALUES 1 SWORD COL" +
                    "UMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup2D_X_WO" +
                    "RD\r\n      AXIS_PTS_X 1 SWORD INDEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    " +
                    "/begin RECORD_LAYOUT Lookup2D_ULONG\r\n      FNC_VALUES 1 ULONG COLUMN_DIR DIRECT\r\n    /" +
                    "end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup2D_X_ULONG\r\n      AXIS_PTS_X" +
                    " 1 ULONG INDEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT" +
                    " Lookup2D_LONG\r\n      FNC_VALUES 1 SLONG COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT" +
                    "\r\n    \r\n    /begin RECORD_LAYOUT Lookup2D_X_LONG\r\n      AXIS_PTS_X 1 SLONG INDEX_INCR" +
                    " DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup2D_FLOAT32_IEE" +
                    "E\r\n      FNC_VALUES 1 FLOAT32_IEEE COLUMN_DIR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    " +
                    "\r\n    /begin RECORD_LAYOUT Lookup2D_X_FLOAT32_IEEE\r\n      AXIS_PTS_X 1 FLOAT32_IEEE IN" +
                    "DEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup2D_" +
                    "FLOAT64_IEEE\r\n      FNC_VALUES 1  FLOAT64_IEEE COLUMN_DIR DIRECT\r\n    /end   RECORD_" +
                    "LAYOUT\r\n    \r\n    /begin RECORD_LAYOUT Lookup2D_X_FLOAT64_IEEE\r\n      AXIS_PTS_X 1 FLO" +
                    "AT64_IEEE INDEX_INCR DIRECT\r\n    /end   RECORD_LAYOUT");
            return this.GenerationEnvironment.ToString();
        }
    }
    #line default
}
