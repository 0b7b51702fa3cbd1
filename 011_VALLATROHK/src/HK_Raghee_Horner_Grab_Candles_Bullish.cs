/*
 * Marks the bar where C first rises above a 34-bar EMA of the highs. HB, CB and LB are EMAs of the
 * highs, closes and lows. T1, T2 and T3 are 1 when C is above HB, below LB, or strictly between
 * them, and 0 otherwise. Only the event built from T1 is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [global::JalveVel.Edge.UserCategory("HK")]
    public class HK_Raghee_Horner_Grab_Candles_Bullish : FormulaBase
    {
        public HK_Raghee_Horner_Grab_Candles_Bullish()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            //(1) set DataProsivder
            this.DataProvider = DP;
            //(2) compute
            FormulaData HB = FormulaBase.EMA(this.HIGH, 34); HB.Name = "HB"; HB.SetAttrs("width2,ColorGreen");
            FormulaData LB = FormulaBase.EMA(this.LOW, 34); LB.Name = "LB"; LB.SetAttrs("width2,ColorRed");
            FormulaData CB = FormulaBase.EMA(this.CLOSE, 34); CB.Name = "CB"; CB.SetAttrs("width2,ColorBlue");
            FormulaData T1 = FormulaBase.IF(this.C > HB, 1, 0); T1.Name = "Bullish"; T1.SetAttrs("width2,ColorGreen");
            FormulaData T2 = FormulaBase.IF(this.C < LB, 1, 0); T2.Name = "Bearish"; T2.SetAttrs("width2,ColorRed");
            FormulaData T3 = FormulaBase.IF(this.C < HB & this.C > LB, 1, 0); T3.Name = "Neutral"; T3.SetAttrs("width2,ColorBlue");
            // T1 is only ever 0 or 1, so crossing above 0.5 is its step from 0 to 1, the first bar
            // of a run with C over HB. A C exactly equal to HB counts as 0.
            FormulaData Event2 = CROSSABOVE(T1, 0.5); Event2.Name = "Event";

            //(3) return
            return new FormulaPackage(new FormulaData[]{
                Event2
            }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
