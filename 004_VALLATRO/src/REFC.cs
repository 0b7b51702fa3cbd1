using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// A fixed-input REF that always uses C and shifts by N. Unlike REF, no formula is chosen.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    public class REFC : FormulaBase
    {
        /// <summary>
        /// Bars to shift. The AddParam entry allows up to 1000000.
        /// </summary>
        public double N;

        /// <summary>
        /// Constructor.
        /// </summary>
        public REFC()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("N", "1", "0", "1000000", "", FormulaParamType.INTEGER);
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

            FormulaData A;
            // No PANE call and no PanePlacement attribute here. The output is the unmodified
            // result of REF.
            A = REF( C, N );

            return new FormulaPackage( new FormulaData[] { A } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Reference Close Value"; } }

        public override string Description
        {
            get { return "Retrieves and displays the Close value of N bars ago"; }
        }
    }
}
