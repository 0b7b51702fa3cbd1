/*
 * Flags long and short regimes by pairing a five-bar test of closes against their 65-bar average
 * with whichever of two candle patterns happened most recently. It returns the raw Long and Short
 * flags together with their fill regions.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_2_w_65CC : FormulaBase {
        public HK_PS_Pattern_Trading_System_2_w_65CC() {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP) {
            this.DataProvider = DP;
            // Counts closes below their 65-bar average over the last 5 bars, and -1 needs the
            // count above 4, so all five. Four of five below, or a mix, falls through to the above
            // test and otherwise gives 0.
            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            FormulaData a = L > REF(L, 1) & C > REF(H, 1) & O > REF(C, 1) & C > (H + L) / 2 & C > O;
            a.Name = "a";
            FormulaData b = H < REF(H, 1) & C < REF(L, 1) & O < REF(C, 1) & C < (H + L) / 2 & C < O;
            b.Name = "b";

            // Long and Short need TD of opposite sign, so they cannot hold on the same bar.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData GG = FILLRGN(Long > 0, 0, Long);
            GG.SetAttrs("Brush#50008000");
            FormulaData RR = FILLRGN(Short > 0, 0, Short);
            RR.SetAttrs("Brush#50800000");


            // The flags themselves are returned along with the fills.
            return new FormulaPackage(new FormulaData[] { Long,Short,GG,RR });
        }

        public override string LongName {
            get {
                return "System";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
}
