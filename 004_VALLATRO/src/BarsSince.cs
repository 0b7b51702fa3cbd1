using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Counts bars since the user-chosen condition formula was last true. The result is a count, so
    /// it goes in the sub pane.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    [PanePlacement( Overlay = false )]
    public class BarsSince : FormulaBase
    {
        /// <summary>
        /// Formula text that FML evaluates. BARSSINCE treats its result as a condition.
        /// </summary>
        public string INDI = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        public BarsSince()
        {
            //The AddParam method adds an input parameter for the end user to control the behavior of the formula. 
            //The first value is the name of the parameter, and the next four are the components required to set it up in the formula framing screen.
            AddParam("Indi", "Scan.AUBB(20,2)", "0", "0", "", FormulaParamType.FUNCTION);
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

			//here we create an internally usable reference to the object the user selected and assign it to a local variable	

            FormulaData A = BARSSINCE( FML( INDI ) );
            
            //This will return the method results that will be returned to edge to be drawn on the chart.
            return new FormulaPackage(new FormulaData[] { A });
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>

        public override string LongName { get { return "Bars Since true"; } }
        /// <summary>
        /// The Indi default is a script reference. Changing it changes what users see before they
        /// pick their own.
        /// </summary>
        public override string Description
        {
            get { return "Returns the number of bars since the input script had a true value"; }
        }
    }
}
