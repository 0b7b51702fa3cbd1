using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Draws volume in the main pane, in contrast to VOL, which uses the sub pane. Both read the
    /// same inherited VOL member.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = true )]
    public class OverlayV : FormulaBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OverlayV()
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
            
			//tell edge to put this data in the main chart pane
			PANE( "MAIN" );

            //this will return an indicator function object, which is a container object that will reference our result later because we want to remember it.
            FormulaData A = VOL;
            // A is the internal name. SETNAME below sets what is displayed.
            A.Name = "A";
            // All three attributes go in one comma-separated string. VOL passes only VOLSTICK.
            A.SetAttrs( "VOLSTICK,HIGH0.2,Alpha100" );
            // The displayed name is V, independent of the internal name A.
            SETNAME( A,"V" );

            // Called with no series argument, as in MAIN.
            SETTEXTVISIBLE( false );
            
            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage( new FormulaData[] { A } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Overlay Volume"; } }

        public override string Description
        {
            get { return "Displays volume as colored bars with specific properties appropriate to overlaying in the main chart area, such as setting the bars to be semi-transparent."; }
        }
    }
}
