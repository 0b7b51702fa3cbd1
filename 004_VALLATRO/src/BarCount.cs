using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Takes no parameters. It plots BARSCOUNT of C in the sub pane.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = false )]
    public class BarCount : FormulaBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public BarCount()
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

            //tell edge to put this data in the sub chart pane
            PANE("SUB");

            // C is only the series BARSCOUNT counts over. The result is a count, not a price.
            FormulaData A = BARSCOUNT( C );
            
            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage(new FormulaData[] { A });
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>

        public override string LongName { get { return "Bar Count"; } }
        /// <summary>
        /// Description is empty, so the user sees only LongName.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
