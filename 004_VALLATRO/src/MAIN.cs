using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Unlike the overlay indicators, this class sets neither a PanePlacement attribute nor a PANE
    /// call.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    public class MAIN : FormulaBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MAIN()
        {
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

            //this will return an indicator function object, which is a container object that will reference our result later because we want to remember it.
            FormulaData m = STOCK;
            // M is the internal name. SETNAME below replaces what is displayed.
            m.Name = "M";
            
            // The display name comes from STKLABEL, so it follows the loaded symbol rather than a
            // fixed string.
            SETNAME( m, STKLABEL );

            // Called with no series argument, unlike Fibonnaci, which hides text one series at a
            // time.
            SETTEXTVISIBLE( false );

            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage( new FormulaData[] { m } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Stock Chart"; } }

        public override string Description
        {
            get { return "Displays the Open, High, Low and Close values of the current symbol"; }
        }
    }
}
