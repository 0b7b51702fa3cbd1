using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// This class has no PanePlacement attribute and no PANE call, unlike HL, which draws the same
    /// kind of constant line in the main pane.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    public class DotLine : FormulaBase
    {
        /// <summary>
        /// Level of the dashed line. Its AddParam entry lists 0 where HL lists 1.
        /// </summary>
        public double N;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DotLine()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("N", "0", "0", "20000", "", FormulaParamType.INTEGER);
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
            
            // setup our double scripting variable so that it receives a 
            // reference to the data object
            // normally, any indicator function called in the scripting would do this
            // but for a simple constant it doesn't, so we do it manually here
            FormulaData n = (FormulaData) N;
            //custimize the line by making it dotted and red
            n.SetAttrs( "StyleDash,ColorRed" );

            // Attributes go in as one comma-separated string. Style and colour are fixed here and
            // are not user parameters.
            return new FormulaPackage( new FormulaData[] { n } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Dotted Horizontal Line"; } }

        public override string Description
        {
            get { return "Displays a dotted horizontal line"; }
        }
    }
}
