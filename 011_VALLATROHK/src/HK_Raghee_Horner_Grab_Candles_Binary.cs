/*
 * Shows C's zone against 34-bar EMA bands of the highs and lows, as three 0/1 flags with matching
 * fills. T1 is 1 when C is above HB, T2 when it is below LB, and T3 when it is strictly between
 * them. While HB is at or above LB, at most one flag is 1 on a bar, and a C exactly on HB or LB
 * sets none. CB is computed and styled but not returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [global::JalveVel.Edge.UserCategory("HK")]
    public class HK_Raghee_Horner_Grab_Candles_Binary : FormulaBase
    {
        public HK_Raghee_Horner_Grab_Candles_Binary()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            //(1) set DataProsivder
            this.DataProvider = DP;
            //(2) compute
            FormulaData HB = FormulaBase.EMA(this.HIGH, 34); HB.Name = "HB";  HB.SetAttrs("width2,ColorGreen");
            FormulaData CB = FormulaBase.EMA(this.CLOSE, 34); CB.Name = "CB"; CB.SetAttrs("width2,ColorBlue");
            FormulaData LB = FormulaBase.EMA(this.LOW, 34); LB.Name = "LB"; LB.SetAttrs("width2,ColorRed");
            FormulaData T1 = FormulaBase.IF(this.C > HB, 1, 0); T1.Name = "Bullish"; T1.SetAttrs("width2,ColorGreen");
            FormulaData T2 = FormulaBase.IF(this.C < LB, 1, 0); T2.Name = "Bearish"; T2.SetAttrs("width2,ColorRed");
            FormulaData T3 = FormulaBase.IF(this.C < HB & this.C > LB, 1, 0); T3.Name = "Neutral"; T3.SetAttrs("width2,ColorBlue");

            // Each fill spans levels 0 to 1 on the bars where its flag is 1, so the three colours
            // form one strip that changes with the zone.
            var FILL1 = this.FILLRGN(T1 == 1, 1, 0); FILL1.SetAttrs("ExtendLR,Brush#95008000");
            var FILL2 = this.FILLRGN(T2 == 1, 1, 0); FILL2.SetAttrs("ExtendLR,Brush#95FF0000");
            var FILL3 = this.FILLRGN(T3 == 1, 1, 0); FILL3.SetAttrs("ExtendLR,Brush#9500FFFF");
            base.SETTEXTVISIBLE(HB, false);
            base.SETTEXTVISIBLE(CB, false);
            base.SETTEXTVISIBLE(LB, false);


            //(3) return
            return new FormulaPackage(new FormulaData[]{
                T1, T2, T3, FILL1, FILL2, FILL3
            }, "");
        }

        public override string LongName
        {
            get
            {
                return "Binary";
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
