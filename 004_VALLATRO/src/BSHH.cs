using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// The output is a bar count, not a price, so it is drawn in the sub pane. Overlay = false and
    /// PANE("SUB") agree.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = false )]
    public class BSHH : FormulaBase
    {
        /// <summary>
        /// Window length passed to HHVBARS. Its AddParam entry allows up to 10000.
        /// </summary>
        public double N;
        /// <summary>
        /// Formula text that FML evaluates. It defaults to H.
        /// </summary>
        public string INDI = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        public BSHH()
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

            //tell edge to put this data in the sub chart pane
            PANE("SUB");

            // FML resolves INDI before HHVBARS runs. The result is the only series returned.
            FormulaData A = HHVBARS( FML( INDI ), N );

            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage( new FormulaData[] { A } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Bars Since Highest High Value"; } }

        public override string Description
        {
            get { return ""; }
        }
    }
}
