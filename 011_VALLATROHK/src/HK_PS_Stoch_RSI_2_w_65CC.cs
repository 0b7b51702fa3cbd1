/*
 * Computes a trend-filtered stochastic RSI system and shows it as green and red fill regions. A
 * five-bar trend state against the 65-bar close average is combined with crossings of a smoothed
 * stochastic of an RSI series to form 0/1 Long and Short states. DataProvider is assigned first
 * because C and every series function read from it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Stoch_RSI_2_w_65CC : FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Stoch_RSI_2_w_65CC()
        {
            // N2 is the lookback for HHV and LLV in Run.
            AddParam("N", "10", "2", "100", "", FormulaParamType.INT);
            AddParam("N2", "10", "2", "100", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData TD;
            FormulaData a;
            FormulaData b;
            FormulaData Long;
            FormulaData Short;
            FormulaData RGN1;
            FormulaData RGN2;
            // A 0/1 comparison summed over 5 bars exceeds 4 only when all five bars agree. Five
            // closes above MA(C,65) give 1, while four of five give 0.
            TD = IF((SUM((C < MA(C, 65)), 5) > 4), -1, IF((SUM((C > MA(C, 65)), 5) > 4), 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            FormulaData D = FML(DP, "RSI(N)[RSI]");
            D.Name = "D";
            // The oscillator is the 3-bar sum of RSI minus its N2-bar low, over the 3-bar sum of
            // the N2-bar range, times 100. a fires when it falls below 20, and b when it rises
            // above 80.
            a = CROSS(20, SUM(D - LLV(D, N2), 3) / SUM(HHV(D, N2) - LLV(D, N2), 3) * 100);
            a.Name = "a";
            b = CROSS(SUM(D - LLV(D, N2), 3) / SUM(HHV(D, N2) - LLV(D, N2), 3) * 100, 80);
            b.Name = "b";
            // Relational operators bind tighter than &, so this means the last b is more recent
            // than the last a, and TD is above 0.
            Long = (BARSSINCE(a) > BARSSINCE(b)) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            Short = (BARSSINCE(a) < BARSSINCE(b)) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            RGN1 = FILLRGN((Long > 0), 0, Long);
            RGN1.SetAttrs("Brush#50008000");
            RGN2 = FILLRGN((Short > 0), 0, Short);
            RGN2.SetAttrs("Brush#50800000");

            // TD, D, a and b are intermediates and are left out of the package.
            return new FormulaPackage(new FormulaData[] {
        Long,
        Short,
        RGN1,
        RGN2
      }, "");
        }
        public override string LongName
        {
            get
            {
            return "System";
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
