using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Highest value of a user-chosen formula over N bars. INDI defaults to H.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    public class HHV : FormulaBase
    {
        /// <summary>
        /// Window length for HHV. Its name matches the "N" entry given to AddParam.
        /// </summary>
        public double N;
        /// <summary>
        /// Formula text that FML evaluates. It pairs with the "Indi" parameter.
        /// </summary>
        public string INDI = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        public HHV()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("Indi", "H", "0", "0", "", FormulaParamType.FUNCTION);
            AddParam("N", "10", "1", "10000", "", FormulaParamType.INTEGER);    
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

            FormulaData A = HHV( FML( INDI ), N );
            
            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage( new FormulaData[] { A } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Highest High Value"; } }

        /// <summary>
        /// Inside this class, HHV in Run resolves to the inherited engine method, not to the class.
        /// The window is N bars of the formula named by INDI.
        /// </summary>
        public override string Description
        {
            get { return "Highest High value of an indicator over N bars"; }
        }
    }
}
