/*
 * Builds a stepped level line from 10-bar breakouts that also meet the three-outside check. On an
 * upside breakout it records a low, then walks back to lower prior lows twice. A downside breakout
 * does the same with highs. Closes beyond these levels set Buy or Sell, and the plotted X follows
 * whichever signal is newer.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategoryAttribute("HK")]
    public class HK_3_Bar_Net : FormulaBase
    {

        public HK_3_Bar_Net()
        {


        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //---------------------------------------------------------------
            FormulaData Event1 = CDL_THREE_OUTSIDE() < 1; Event1.Name = "Event1";
            // VL1 holds the low of the latest bar whose high beat the highest high of the 10 bars
            // before it while Event1 was set. VH1 is the mirror case, using lows and the highest
            // high.
            FormulaData VL1 = VALUEWHEN(L,H > REF(HHV(H, 10), 1) & Event1 == 1); VL1.Name = "VL1";
            FormulaData VH1 = VALUEWHEN(H,L < REF(LLV(L, 10), 1) & Event1 == 1);VH1.Name = "VH1";

            // On that same breakout bar, the nested IF takes the nearest low 1 to 9 bars back that
            // is below VL1, falling back to the low 10 bars back. For example, with VL1 50 and
            // prior lows 52 then 49, VL2 is 49.
            FormulaData VL2 = VALUEWHEN(IF(REF(L, 1) < VL1, REF(L, 1), IF(REF(L, 2) < VL1, REF(L, 2), IF(REF(L, 3) < VL1, REF(L, 3), IF(REF(L, 4) < VL1, REF(L, 4), IF(REF(L, 5) < VL1, REF(L, 5), IF(REF(L, 6) < VL1, REF(L, 6), IF(REF(L, 7) < VL1, REF(L, 7), IF(REF(L, 8) < VL1, REF(L, 8), IF(REF(L, 9) < VL1, REF(L, 9), REF(L, 10)))))))))), H > REF(HHV(H, 10), 1) & Event1 == 1);VL2.Name = "VL2";
            FormulaData VH2 = VALUEWHEN(IF(REF(H, 1) > VH1, REF(H, 1), IF(REF(H, 2) > VH1, REF(H, 2), IF(REF(H, 3) > VH1, REF(H, 3), IF(REF(H, 4) > VH1, REF(H, 4), IF(REF(H, 5) > VH1, REF(H, 5), IF(REF(H, 6) > VH1, REF(H, 6), IF(REF(H, 7) > VH1, REF(H, 7), IF(REF(H, 8) > VH1, REF(H, 8), IF(REF(H, 9) > VH1, REF(H, 9), REF(H, 10)))))))))), L < REF(LLV(L, 10), 1) & Event1 == 1);VH2.Name = "VH2";

            // This repeats the backward walk from VL2, scanning 2 to 10 bars back with a fallback
            // of 11, which pushes the level one swing lower.
            FormulaData VL3 = VALUEWHEN(IF(REF(L, 2) < VL2, REF(L, 2), IF(REF(L, 3) < VL2, REF(L, 3), IF(REF(L, 4) < VL2, REF(L, 4), IF(REF(L, 5) < VL2, REF(L, 5), IF(REF(L, 6) < VL2, REF(L, 6), IF(REF(L, 7) < VL2, REF(L, 7), IF(REF(L, 8) < VL2, REF(L, 8), IF(REF(L, 9) < VL2, REF(L, 9), IF(REF(L, 10) < VL2, REF(L, 10), REF(L, 11)))))))))), H > REF(HHV(H, 10), 1) & Event1 == 1);VL3.Name = "VL3";
            FormulaData VH3 = VALUEWHEN(IF(REF(H, 2) > VH2, REF(H, 2), IF(REF(H, 3) > VH2, REF(H, 3), IF(REF(H, 4) > VH2, REF(H, 4), IF(REF(H, 5) > VH2, REF(H, 5), IF(REF(H, 6) > VH2, REF(H, 6), IF(REF(H, 7) > VH2, REF(H, 7), IF(REF(H, 8) > VH2, REF(H, 8), IF(REF(H, 9) > VH2, REF(H, 9), IF(REF(H, 10) > VH2, REF(H, 10), REF(H, 11)))))))))), L < REF(LLV(L, 10), 1) & Event1 == 1);VH3.Name = "VH3";

            FormulaData Buy = C > VH3;Buy.Name = "Buy";
            FormulaData Sell=C < VL3;Sell.Name= "Sell";
            // On the first bar X is 0. If Buy is more recent than Sell, X shows VL3. For example,
            // Buy 2 bars ago and Sell 7 bars ago gives VL3. A newer Sell shows VH3, and a tie
            // shows VL3.
            FormulaData X=IF(BARSCOUNT(C) == 1, 0, IF(BARSSINCE(Buy) < BARSSINCE(Sell), VL3, IF(BARSSINCE(Buy) > BARSSINCE(Sell), VH3, VL3)));X.Name="X";X.SetAttrs("CrossDot,ColorBlack");
            //---------------------------------------------------------------



            return new FormulaPackage(new FormulaData[] { X }, "");

        }

        public override string LongName
        {
            get { return "Lines"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
