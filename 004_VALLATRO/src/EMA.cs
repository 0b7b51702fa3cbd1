using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Inside this class, EMA in Run resolves to the inherited engine method, not to the class
    /// itself. Renaming the class does not change that call.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = true )]
    public class EMA : FormulaBase
    {
        /// <summary>
        /// Period passed to EMA. Its name matches the "N" entry given to AddParam.
        /// </summary>
        public double N;

        /// <summary>
        /// Constructor.
        /// </summary>
        public EMA()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("N", "12", "1", "1000", "", FormulaParamType.INTEGER);    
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
            FormulaData e = EMA( C, N );
            
            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage( new FormulaData[] { e } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Exponential Moving Average"; } }

        /// <summary>
        /// The series fed to EMA is C. Changing that input should be reflected here.
        /// </summary>
        public override string Description
        {
            get { return "Exponential Moving Average of Close prices"; }
        }
    }
}
