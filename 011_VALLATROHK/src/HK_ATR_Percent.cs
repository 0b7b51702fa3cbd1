/*
 * Expresses the average true range over ATRLENGTH bars as a percentage of the closing price, and
 * plots it alongside its exponential average over EMALENGTH bars.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ATR_Percent : FormulaBase {
        public double ATRLENGTH;
        public double EMALENGTH;

        public HK_ATR_Percent()
        {
            AddParam("ATRLength", "21", "5", "200", "", FormulaParamType.DEFAULT);
            AddParam("EMALength", "5", "0", "200", "", FormulaParamType.DEFAULT);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider before any series is built from it.
            DataProvider = DP;

            FormulaData ATRValue = ATR(ATRLENGTH);
            ATRValue.Name = "ATRValue";

            // Computed per bar as ATR divided by close, times 100. For example, an ATR of 2.5 on a
            // close of 50 gives 5.
            FormulaData ATR_Percent = (ATRValue / CLOSE) * 100;
            ATR_Percent.Name = "ATRPercent";
            ATR_Percent.SetAttrs("Width2,ColorBlue");

            // The percentage is rebuilt here rather than reusing ATR_Percent. The returned package
            // holds only this average and the percentage itself.
            FormulaData ATRAvg = EMA((ATRValue / CLOSE) * 100, EMALENGTH);
            ATRAvg.Name = "ATRPercentAvg";
            ATRAvg.SetAttrs("Width2,ColorRed");

            return new FormulaPackage(new FormulaData[] {ATR_Percent, ATRAvg}, "");
        }

        public override string LongName {
            get {return "Osc";}
        }

        public override string Description {
            get {return "";}
        }
    }
}
