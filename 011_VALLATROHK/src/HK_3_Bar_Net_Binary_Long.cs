/*
 * Repeats the breakout chain of the Binary formula to get the BinL state, then returns one series
 * that fires when that state turns long. Reference lows and highs are captured on breakout bars
 * filtered by the candle-pattern test and refined twice to earlier extremes. The more recent of a
 * close above VH3 or below VL3 then picks the level X. The chain depends on its order, because
 * each series reads the ones before it.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_Bar_Net_Binary_Long : FormulaBase
    {
        public HK_3_Bar_Net_Binary_Long()
        {
  
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            var Event1 = CDL_THREE_OUTSIDE() < 1;
            Event1.Name = "Event1";

            // Lows are sampled on upside breaks, where the high tops the prior 10-bar highest
            // high, and highs on downside breaks, where the low falls under the prior 10-bar
            // lowest low. Both samples are gated by Event1.
            var VL1 = VALUEWHEN(L, H > REF(HHV(H, 10), 1) & Event1 == 1);
            VL1.Name = "VL1";

            var VH1 = VALUEWHEN(H, L < REF(LLV(L, 10), 1) & Event1 == 1);
            VH1.Name = "VH1";

            // The nested IF returns the nearest of the last nine lows that is under VL1, or else
            // the low 10 bars back. VL3 repeats this against VL2, starting 2 bars back with an
            // 11-bar fallback.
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


            // Buy and Sell are read only through BARSSINCE, which compares how long ago each one
            // last held.
            var Buy = C > VH3;
            Buy.Name = "Buy";

            var Sell = C < VL3;
            Sell.Name = "Sell";

            // The first bar gives 0. Otherwise the side that broke most recently sets X, and equal
            // bar counts default to VL3.
            var X = IF(BARSCOUNT(C) == 1, 0, IF(BARSSINCE(Buy) < BARSSINCE(Sell), VL3,
                 IF(BARSSINCE(Buy) > BARSSINCE(Sell), VH3, VL3)));
            X.Name = "X";
            X.SetAttrs("CrossDot,ColorBlack");

            var BinL = IF(C >= X, 1, 0);
            BinL.Name = "BinL";
            BinL.SetAttrs("Width2,ColorBlack");


            var BinS = IF(C < X, 1, 0);
            BinS.Name = "BinS";
            BinS.SetAttrs("Width2,ColorBlack");

            // BinL is only ever 0 or 1, so a cross above 0.5 marks the bar where it turns from 0
            // to 1, when the close moves from below X to at or above it.
            var Event = CROSSABOVE(BinL, 0.5);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Only Event is output, and other formulas read it by name, as the weekly variant does
            // through FML.
            return new FormulaPackage(new FormulaData[] { Event }, "");

        }

        public override String LongName
        {
            get { return "Event"; }
        }

        public override String Description
        {
            get { return ""; }
        }


    }
}
