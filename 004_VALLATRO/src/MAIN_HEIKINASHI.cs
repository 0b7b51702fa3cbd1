using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Same shape as MAIN but built from STOCKHEIKINASHI instead of STOCK. It also has no
    /// PanePlacement attribute.
    /// </summary>
    [UserCategory( categoryName: "Native" )]
    public class MAIN_HEIKINASHI : FormulaBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MAIN_HEIKINASHI()
        {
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

            // STOCKHEIKINASHI replaces STOCK. The rest matches MAIN except that no SETTEXTVISIBLE
            // call follows.
            FormulaData m = STOCKHEIKINASHI;
            m.Name = "M";

            // The display name comes from STKLABEL, as in MAIN. LongName is also the same "Stock
            // Chart" string.
            SETNAME( m, STKLABEL );

            return new FormulaPackage( new FormulaData[] { m } );
        }

        /// <summary>
        /// called by Edge to get the long name of the formula.
        /// </summary>
        public override string LongName { get { return "Stock Chart"; } }
        public override string Description
        {
            get { return ""; }
        }
    }
}
