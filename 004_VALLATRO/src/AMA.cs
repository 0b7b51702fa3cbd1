using System.Linq;


using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    //Adaptive Moving Average based on Stocks and Commodities magazine article from April 2018 by Vitali Apirine

    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = true )]
    public class AMA : FormulaBase
    {
        /// <summary>
        /// Main period, passed first to AMA.
        /// </summary>
        public double N;
        /// <summary>
        /// FASTPERIOD and SLOWPERIOD are passed second and third, in that order.
        /// </summary>
        public double FASTPERIOD;
        public double SLOWPERIOD;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AMA()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("N", "10", "0", "10000", "", FormulaParamType.INTEGER);    
            // The parameter defaults and ranges are identical to KAMA's.
            AddParam("FASTPERIOD", "2", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("SLOWPERIOD", "30", "0", "100", "", FormulaParamType.INTEGER);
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
            // The pane is set before the series is built.
            PANE("MAIN");

            // Unlike KAMA, no input series is passed here. AMA receives only the three settings.
            FormulaData A = AMA( N, FASTPERIOD, SLOWPERIOD );

            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage( new FormulaData[] { A } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Adaptive Moving Average"; } }
        /// <summary>
        /// Description is shown to the user. The settings and their defaults match KAMA, but the
        /// calls differ.
        /// </summary>
        public override string Description
        {
            get { return "Adaptive Moving Average based on Stocks and Commodities magazine article from April 2018 by Vitali Apirine"; }
        }
    }
}
