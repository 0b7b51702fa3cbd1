using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Draws five flat lines over the price pane: HH and LL, plus levels at 38.2%, 50% and 61.8% of
    /// the distance between them, all taken from the last N bars.
    /// </summary>
    [UserCategory(categoryName: "Others")]
    [PanePlacement( Overlay = true )]
    public class Fibonnaci : FormulaBase
    {
        /// <summary>
        /// Lookback length in bars. It sets both the HHV/LLV window and how many trailing bars the
        /// lines cover.
        /// </summary>
        public double N;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Fibonnaci()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("N", "100", "1", "100", "", FormulaParamType.INTEGER);                   
        }

        /// <summary>
        /// The Run Method is the standard entry point for all Formula method objects.  All Formula processing starts here.
        /// </summary>
        /// <param name="DP">This is the data provider. You should not need to call any methods here directly.</param>
        /// <returns>a Formula package object that contains the data to display</returns>
        public override FormulaPackage Run( IDataProvider DP )
        {
            //assign our data provider
            DataProvider = DP;
            
            //tell edge to put this data in the main chart pane
            PANE( "MAIN" );

            // A and B are never returned. Only their final values are used below, so they do not
            // draw.
            FormulaData A = HHV( H, N );
            A.Name = "A";
            FormulaData B = LLV( L, N );
            B.Name = "B";
            
            // BACKSET(ISLASTBAR, N) marks the final N bars. Multiplying by A.LASTDATA turns that
            // span into a flat line at the last HHV value.
            FormulaData HH = BACKSET( ISLASTBAR, N ) * A.LASTDATA;
            HH.Name = "HH";
            HH.SetAttrs( "Width2" );
            FormulaData LL = BACKSET( ISLASTBAR, N ) * B.LASTDATA;
            LL.Name = "LL";
            LL.SetAttrs( "Width2" );
            // For example, HH 120 and LL 100 give a Height of 20.
            FormulaData Height = HH - LL;
            Height.Name = "Height";
            
            // With LL 100 and Height 20: A1 = 107.64, A2 = 110, A3 = 112.36. Each level inherits
            // the BACKSET span from HH and LL.
            FormulaData A1 = LL + Height * 0.382;
            A1.Name = "A1";
            FormulaData A2 = LL + Height * 0.5;
            A2.Name = "A2";
            FormulaData A3 = LL + Height * 0.618;
            A3.Name = "A3";

            // Labels are hidden per series, so any line added to the package needs its own call.
            SETTEXTVISIBLE( HH, false );
            SETTEXTVISIBLE( LL, false );
            SETTEXTVISIBLE( A1, false );
            SETTEXTVISIBLE( A2, false );
            SETTEXTVISIBLE( A3, false );

            // Only these five series are drawn, in this order. A, B and Height are intermediates.
            return new FormulaPackage( new FormulaData[] { HH, LL, A1, A2, A3 } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Fibonnaci"; } }

        public override string Description
        {
            get { return "Finds the high and the low of the last N bars and calculates 3 fibonnaci levels between them. Displays horizontal lines for these levels along with a horizontal line for the high and low."; }
        }
    }
}
