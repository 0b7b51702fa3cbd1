using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Shifts a user-chosen formula back by N bars and keeps only the last M values of the shifted
    /// series.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    public class REF : FormulaBase
    {
        /// <summary>
        /// N is the shift and M is how many trailing values are kept. Both allow 0.
        /// </summary>
        public double N, M;
        /// <summary>
        /// Holds the formula text that FML evaluates. It pairs with the "Indi" parameter, whose
        /// default is C.
        /// </summary>
        public string INDI = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        public REF()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("Indi", "C", "", "", "", FormulaParamType.FUNCTION);
            AddParam("N", "1", "0", "10000", "", FormulaParamType.INTEGER);
            AddParam("M", "20", "0", "10000", "", FormulaParamType.INTEGER);    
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
            
            //here we create an internally usable reference to the object the user selected and assign it to a local variable	
            FormulaData A;
            // FML turns the INDI text into a series before REF shifts it. An invalid formula name
            // fails here, not in BACKSET.
            A = REF( FML( INDI ), N );
            A.Name = "A";

            // Only B is returned. A is an intermediate and its name is not displayed.
            FormulaData B;

            // This is the three-argument form of BACKSET, unlike the two-argument form in
            // Fibonnaci. M controls the trailing span, and A supplies the values.
            B = BACKSET( ISLASTVALUE( A ), A, M );

            //Return the final result to Edge for drawing
            return new FormulaPackage( new FormulaData[] { B } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Reference prior values"; } }

        public override string Description
        {
            get { return "References prior values for a specified indicator and displays them on the chart. Does this for the last M values and offsets them by N positions."; }
        }
    }
}
