using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Smooths the average of O and C, not C alone. It differs from the 2-pole version only in the
    /// engine function called.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = true )]
    public class Butterworth_Filter_3Pole : FormulaBase
    {
        /// <summary>
        /// Period passed to the filter. Its AddParam entry allows 0.
        /// </summary>
        public double N;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Butterworth_Filter_3Pole()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("N", "15", "0", "10000", "", FormulaParamType.INTEGER);    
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

            // The input is built per bar, for example O 10 and C 12 give 11. Only the filtered
            // result is returned.
            FormulaData A = BUTTERWORTHFILTER_3POLE( (O + C) / 2, N);

            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage( new FormulaData[] { A } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Butterworth Filter 3 Pole"; } }
        public override string Description
        {
            get { return ""; }
        }
    }
}
