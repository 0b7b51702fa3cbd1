/*
 * Builds a two-state long/short signal from price breakouts. Breakout bars that pass the
 * candle-pattern filter capture reference lows and highs, and two nested passes push those
 * references back to earlier, deeper extremes. Whichever break happened last, a close above VH3 or
 * below VL3, picks the level X. Closing at or above X sets BinL to 1, and closing below it sets
 * BinS to 1; both are returned with shaded fills. Each series reads the ones built before it, so
 * the statements must stay in this order.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_Bar_Net_Binary : FormulaBase
    {
        public HK_3_Bar_Net_Binary()
        {
  
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Event1 is true only on bars where CDL_THREE_OUTSIDE returns less than 1, and every
            // capture below requires it.
            var Event1 = CDL_THREE_OUTSIDE() < 1;
            Event1.Name = "Event1";

            // VL1 holds the low of the latest bar whose high tops the previous bar's 10-bar
            // highest high, and keeps it until the next such bar. VH1 mirrors this, taking the
            // high when the low breaks under the previous 10-bar lowest low.
            var VL1 = VALUEWHEN(L, H > REF(HHV(H, 10), 1) & Event1 == 1);
            VL1.Name = "VL1";

            var VH1 = VALUEWHEN(H, L < REF(LLV(L, 10), 1) & Event1 == 1);
            VH1.Name = "VH1";

            // Scans the lows from 1 to 9 bars back, nearest first, and takes the first one under
            // VL1, falling back to the low 10 bars back. For example, with VL1 at 10 and prior
            // lows of 12, 9 and 8, it takes 9. The result is captured on the same breakout bars as
            // VL1.
            var VL2 = VALUEWHEN(IF(REF(L, 1) < VL1, REF(L, 1),
                                  IF(REF(L, 2) < VL1, REF(L, 2),
                                    IF(REF(L, 3) < VL1, REF(L, 3),
                                      IF(REF(L, 4) < VL1, REF(L, 4), 
                                        IF(REF(L, 5) < VL1, REF(L, 5), 
                                          IF(REF(L, 6) < VL1, REF(L, 6), 
                                            IF(REF(L, 7) < VL1, REF(L, 7), 
                                              IF(REF(L, 8) < VL1, REF(L, 8), 
                                                IF(REF(L, 9) < VL1, REF(L, 9), 
                                                  REF(L, 10))))))))))
                                           , H > REF(HHV(H, 10), 1) & Event1 == 1);

            VL2.Name = "VL2";


            var VH2 = VALUEWHEN(IF(REF(H, 1) > VH1, REF(H, 1),
                                  IF(REF(H, 2) > VH1, REF(H, 2),
                                    IF(REF(H, 3) > VH1, REF(H, 3),
                                      IF(REF(H, 4) > VH1, REF(H, 4),
                                        IF(REF(H, 5) > VH1, REF(H, 5),
                                          IF(REF(H, 6) > VH1, REF(H, 6),
                                            IF(REF(H, 7) > VH1, REF(H, 7),
                                              IF(REF(H, 8) > VH1, REF(H, 8),
                                                IF(REF(H, 9) > VH1, REF(H, 9),
                                                  REF(H, 10)))))))))), L < REF(LLV(L, 10), 1) & Event1 == 1);

            VH2.Name = "VH2";

            // The same scan one step deeper: it starts 2 bars back, compares against VL2 and falls
            // back to the low 11 bars back. VH3 below mirrors it on highs against VH2.
            var VL3 = VALUEWHEN(IF(REF(L, 2) < VL2, REF(L, 2),
                                  IF(REF(L, 3) < VL2, REF(L, 3),
                                    IF(REF(L, 4) < VL2, REF(L, 4),
                                      IF(REF(L, 5) < VL2, REF(L, 5),
                                        IF(REF(L, 6) < VL2, REF(L, 6),
                                          IF(REF(L, 7) < VL2, REF(L, 7),
                                            IF(REF(L, 8) < VL2, REF(L, 8),
                                              IF(REF(L, 9) < VL2, REF(L, 9),
                                                  IF(REF(L, 10) < VL2, REF(L, 10), REF(L, 11)))))))))) , H > REF(HHV(H, 10), 1) & Event1 == 1);

            VL3.Name = "VL3";

            var VH3 = VALUEWHEN(IF(REF(H, 2) > VH2, REF(H, 2),
                                  IF(REF(H, 3) > VH2, REF(H, 3),
                                    IF(REF(H, 4) > VH2, REF(H, 4),
                                      IF(REF(H, 5) > VH2, REF(H, 5),
                                        IF(REF(H, 6) > VH2, REF(H, 6),
                                          IF(REF(H, 7) > VH2, REF(H, 7),
                                            IF(REF(H, 8) > VH2, REF(H, 8),
                                              IF(REF(H, 9) > VH2, REF(H, 9),
                                                  IF(REF(H, 10) > VH2, REF(H, 10), REF(H, 11)))))))))), L < REF(LLV(L, 10), 1) & Event1 == 1);

            VH3.Name = "VH3";


            var Buy = C > VH3;
            Buy.Name = "Buy";

            var Sell = C < VL3;
            Sell.Name = "Sell";

            // X is 0 on the first bar. After that, a Buy more recent than a Sell puts X at VL3, a
            // more recent Sell puts it at VH3, and equal counts fall to VL3. For example, a Buy 3
            // bars ago and a Sell 7 bars ago give VL3.
            var X = IF(BARSCOUNT(C) == 1, 0, IF(BARSSINCE(Buy) < BARSSINCE(Sell), VL3,
                 IF(BARSSINCE(Buy) > BARSSINCE(Sell), VH3, VL3)));
            X.Name = "X";
            X.SetAttrs("CrossDot,ColorBlack");

            // The tests are >= and <, so a close exactly on X counts as long.
            var BinL = IF(C >= X, 1, 0);
            BinL.Name = "BinL";
            BinL.SetAttrs("Width2,ColorBlack");


            var BinS = IF(C < X, 1, 0);
            BinS.Name = "BinS";
            BinS.SetAttrs("Width2,ColorBlack");

            var BinL_Fill = FILLRGN(BinL > 0, 0, BinL);
            BinL_Fill.SetAttrs("ExtendLR,Brush#50008000");

            var BinS_Fill = FILLRGN(BinS > 0, 0, BinS);
            BinS_Fill.SetAttrs("ExtendLR,Brush#50800000");

            

            // Only the two binary lines and their fills are output; X, Buy and Sell serve only as
            // inputs to them.
            return new FormulaPackage(new FormulaData[] { BinL, BinS, BinL_Fill, BinS_Fill }, "");

        }

        public override String LongName
        {
            get { return "Binary"; }
        }

        public override String Description
        {
            get { return ""; }
        }


    }
}
