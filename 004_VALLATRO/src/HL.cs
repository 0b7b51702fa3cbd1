using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Plots the single constant N across the main pane. No price data is read.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = true )]
    public class HL : FormulaBase
    {
        /// <summary>
        /// Level of the line. The engine function calls never receive it, so the cast in Run is the
        /// only place it becomes a series.
        /// </summary>
        public double N;

        /// <summary>
        /// Constructor.
        /// </summary>
        public HL()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("N", "0", "1", "20000", "", FormulaParamType.INTEGER);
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
            PANE("MAIN");

            // setup our double scripting variable so that it receives a 
            // reference to the data object
            // normally, any indicator function called in the scripting would do this
            // but for a simple constant it doesn't, so we do it manually here
            FormulaData n = (FormulaData) N;

            // The package holds only the constant series. Its value does not vary by bar.
            return new FormulaPackage( new FormulaData[] { n } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Horizontal Line"; } }

        public override string Description
        {
            get { return "Displays a horizontal line in the chart area."; }
        }
    }
}
