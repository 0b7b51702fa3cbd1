/*
 * Turns any entry script and exit script into three state flags. Both scripts are evaluated by FML
 * and merged into one position series by SCALEINLT. Each flag then compares that series with its
 * own value one bar earlier.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("JalveVel")]
    public class EntryExit_State : FormulaBase
    {
        public string ENTRYSCRIPT = "";
        public string EXITSCRIPT = "";

        public EntryExit_State()
        {
            this.AddParam("ENTRYSCRIPT", "Scan.BLBB(20,2)", "", "", "", FormulaParamType.Script);
            this.AddParam("EXITSCRIPT", "Scan.AUBB(20,2)", "", "", "", FormulaParamType.Script);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData entrysig = FML(ENTRYSCRIPT);
            entrysig.Name = "entrysig";

            FormulaData exitsig = FML(EXITSCRIPT);
            exitsig.Name = "exitsig";

            FormulaData system = SCALEINLT(entrysig, exitsig, 1);
            system.Name = "system";

            // True only on the bar where the state moves from 0 to 1.
            FormulaData Buy1 = system == 1 & REF(system, 1) == 0;
            Buy1.Name = "Buy1";

            // True on bars where the state is positive and equal to the previous bar, so the Buy1
            // bar itself, following a 0, is never a Hold.
            FormulaData Hold = system > 0 & REF(system, 1) == system;
            Hold.Name = "Hold";

            // True only on the first flat bar after a positive state.
            FormulaData Exit = system == 0 & REF(system, 1) > 0;
            Exit.Name = "Exit";

            return new FormulaPackage(new FormulaData[] { Buy1, Hold, Exit }, "");


        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return "An indicator that shows the state of a trading system formed by an Entry script and an Exit script. The entry and exit scripts are parameters to this script. This script outputs Buy1, Hold, Exit states."; }
        }
    }

}
