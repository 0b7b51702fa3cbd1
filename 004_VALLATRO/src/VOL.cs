using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Overlay = false and PANE("SUB") agree, so volume is kept off the price scale. OverlayV is
    /// the variant that draws volume in the main pane.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = false )]
    public class VOL : FormulaBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public VOL()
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
			PANE( "SUB" );

            //this will return an indicator function object, which is a container object that will reference our result later because we want to remember it.
            FormulaData v = VOL;
            // Inside this class, VOL names the inherited member, not the class. The attribute is
            // set before return so it applies when drawn.
            v.SetAttrs( "VOLSTICK" );
            
            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage( new FormulaData[] { v } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Volume"; } }

        public override string Description
        {
            get { return "Displays Volume using colored bars"; }
        }
    }
}
