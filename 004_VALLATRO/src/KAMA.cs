using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Inside this class, KAMA in Run resolves to the inherited engine method. It takes C and three
    /// integer settings.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = true )]
    public class KAMA : FormulaBase
    {
        /// <summary>
        /// Main period, passed first to KAMA.
        /// </summary>
        public double N;
        /// <summary>
        /// FASTPERIOD and SLOWPERIOD are passed second and third. Swapping the arguments changes
        /// the result without any error.
        /// </summary>
        public double FASTPERIOD;
        public double SLOWPERIOD;

        /// <summary>
        /// Constructor.
        /// </summary>
        public KAMA()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("N", "10", "0", "10000", "", FormulaParamType.INTEGER);    
            // Each AddParam name must stay identical to its field for the values to line up.
            AddParam("FASTPERIOD", "2", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("SLOWPERIOD", "30", "0", "100", "", FormulaParamType.INTEGER);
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
            PANE("MAIN");

             // The arguments go in the order N, FASTPERIOD, SLOWPERIOD, and the input series is C.
             FormulaData A = KAMA( C, N, FASTPERIOD, SLOWPERIOD );

            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage( new FormulaData[] { A } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Kaufman Adaptive Moving Average"; } }
        /// <summary>
        /// Description is shown to the user in place of a formula summary.
        /// </summary>
        public override string Description
        {
            get { return "Developed by Perry Kaufman"; }
        }
    }
}
