using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Inside this class, WEIGHTEDMA resolves to the inherited engine method. It shares its
    /// LongName with WMA but calls a different function.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = true )]
    public class WEIGHTEDMA : FormulaBase
    {
        /// <summary>
        /// Period passed to WEIGHTEDMA. Its name matches the "N" entry given to AddParam.
        /// </summary>
        public double N;

        /// <summary>
        /// Constructor.
        /// </summary>
        public WEIGHTEDMA()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("N", "20", "1", "10000", "", FormulaParamType.INTEGER);    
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
            // The pane is set before the series is built, matching the order in the other overlay
            // indicators.
            PANE("MAIN");

            FormulaData A = WEIGHTEDMA( C, N );

            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage( new FormulaData[] { A } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Weighted Moving Average"; } }
        public override string Description
        {
            get { return ""; }
        }
    }
}
