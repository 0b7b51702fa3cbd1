using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Inside this class, VIDYA in Run resolves to the inherited engine method. It takes C, a
    /// period and ALPHA.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = true )]
    public class VIDYA : FormulaBase
    {
        /// <summary>
        /// Period, passed second to VIDYA.
        /// </summary>
        public double N;
        /// <summary>
        /// Passed third to VIDYA. Its AddParam name is lowercase "alpha", while the field is ALPHA.
        /// </summary>
        public double ALPHA;

        /// <summary>
        /// Constructor.
        /// </summary>
        public VIDYA()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("N", "15", "1", "10000", "", FormulaParamType.INTEGER);
            // The default here is written as "0.2".
            AddParam("alpha", "0.2", "0", "10000", "", FormulaParamType.DOUBLE);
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
            PANE("MAIN");

            // The arguments go in the order C, N, ALPHA.
            FormulaData A = VIDYA( C, N, ALPHA );

            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage( new FormulaData[] { A } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Variable Index Dynamic Average"; } }
        public override string Description
        {
            get { return "Variable Index Dynamic Average developed by Tushar Chande"; }
        }
    }
}
