/*
 * Scores each bar by how four moving averages of the bar's average price are ordered, and pairs
 * that score with a stop level built from recent breakout lows and breakdown highs. Run builds
 * every series in one pass over the provider it is given. It computes the ranking sum Total, then
 * the VL and VH levels captured at 10-bar breakouts that Event1 allows, then the stop X, which
 * depends on whether Buy or Sell happened more recently. Only Event is returned; it marks the bar
 * where Long switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_3_Bar_Net_Long : FormulaBase
    {
        /// <summary>
        /// Used as the lengths of the four moving averages in Run; the constructor registers a
        /// parameter under each of these names, with 5, 20, 60 and 120 as the first listed value.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_MA_Rank_w_3_Bar_Net_Long()
        {
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "20", "4", "250");
            AddParam("N3", "60", "8", "300");
            AddParam("N4", "120", "10", "350");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else so that O, H, L and C below are read from the provider
            // passed in.
            DataProvider = DP;
            
            // Per-bar mean of open, high, low and close, e.g. O=10, H=12, L=9, C=11 gives 10.5.
            FormulaData P = ((O + H + L + C)/4);
            P.Name = "Price";

            FormulaData Sma1 = MA(P, N1);
            Sma1.Name = "SMA1";
            FormulaData Sma2 = MA(P, N2);
            Sma2.Name = "SMA2";
            FormulaData Sma3 = MA(P, N3);
            Sma3.Name = "SMA3";
            FormulaData Sma4 = MA(P, N4);
            Sma4.Name = "SMA4";

            // Each IF tests one strict ordering of the four averages, and two different strict
            // orderings cannot hold on the same bar. So at most one test below is true per bar,
            // and each group sum is either 0 or its score.
            FormulaData P5 = IF(Sma1 > Sma2 & Sma2 > Sma3 & Sma3 > Sma4, 5.0, 0.0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(Sma1 > Sma2 & Sma2 > Sma4 & Sma4 > Sma3, 4.0, 0.0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(Sma1 > Sma3 & Sma3 > Sma2 & Sma2 > Sma4, 4.0, 0.0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(Sma2 > Sma1 & Sma1 > Sma3 & Sma3 > Sma4, 4.0, 0.0);
            Con4C.Name = "Con4C";
            // Three exclusive orderings share the score 4, so their sum is 4 or 0, never 8 or 12.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(Sma2 > Sma1 & Sma1 > Sma4 & Sma4 > Sma3, 3.0, 0.0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(Sma1 > Sma3 & Sma3 > Sma4 & Sma4 > Sma2, 2.0, 0.0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(Sma1 > Sma4 & Sma4 > Sma2 & Sma2 > Sma3, 2.0, 0.0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(Sma2 > Sma3 & Sma3 > Sma1 & Sma1 > Sma4, 2.0, 0.0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(Sma3 > Sma1 & Sma1 > Sma2 & Sma2 > Sma4, 2.0, 0.0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(Sma1 > Sma4 & Sma4 > Sma3 & Sma3 > Sma2, 1.0, 0.0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(Sma3 > Sma2 & Sma2 > Sma1 & Sma1 > Sma4, 1.0, 0.0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData M5 = IF(Sma4 > Sma3 & Sma3 > Sma2 & Sma2 > Sma1, -5.0, 0.0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(Sma3 > Sma4 & Sma4 > Sma2 & Sma2 > Sma1, -4.0, 0.0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(Sma4 > Sma2 & Sma2 > Sma3 & Sma3 > Sma1, -4.0, 0.0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(Sma4 > Sma3 & Sma3 > Sma1 & Sma1 > Sma2, -4.0, 0.0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(Sma3 > Sma4 & Sma4 > Sma1 & Sma1 > Sma2, -3.0, 0.0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(Sma2 > Sma4 & Sma4 > Sma3 & Sma3 > Sma1, -2.0, 0.0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(Sma3 > Sma2 & Sma2 > Sma4 & Sma4 > Sma1, -2.0, 0.0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(Sma4 > Sma1 & Sma1 > Sma3 & Sma3 > Sma2, -2.0, 0.0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(Sma4 > Sma2 & Sma2 > Sma1 & Sma1 > Sma3, -2.0, 0.0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(Sma2 > Sma3 & Sma3 > Sma4 & Sma4 > Sma1, -1.0, 0.0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(Sma4 > Sma1 & Sma1 > Sma2 & Sma2 > Sma3, -1.0, 0.0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Ranges from -5 to +5. The orderings Sma2>Sma4>Sma1>Sma3 and Sma3>Sma1>Sma4>Sma2, and
            // any tie between averages, score 0. Example: Sma1=12, Sma2=11, Sma3=13, Sma4=10
            // matches only Con2D, so Total is 2.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // 1 where the CDL_THREE_OUTSIDE series is below 1; every VL and VH capture below
            // requires it.
            FormulaData Event1 = CDL_THREE_OUTSIDE() < 1;
            Event1.Name = "Event1";

            // The condition is a high above the highest high of the 10 bars ending one bar back.
            // VL1 takes the low at such a bar, and VH1 mirrors this with a low under the prior
            // 10-bar lowest low.
            FormulaData VL1 = VALUEWHEN(L, H > REF(HHV(H, 10), 1) & Event1 == 1);
            VL1.Name = "VL1";
            FormulaData VH1 = VALUEWHEN(H, L < REF(LLV(L, 10), 1) & Event1 == 1);
            VH1.Name = "VH1";

            // Uses the same capture condition as VL1, so on that bar VL1 is the bar's own low. The
            // scan takes the nearest low 1 to 9 bars back that is below it, or else the low 10
            // bars back. Example: VL1=100 and lows 1, 2, 3 bars back of 103, 101, 97 give 97.
            FormulaData VL2 = VALUEWHEN(IF(REF(L, 1) < VL1, REF(L, 1),
                                       IF(REF(L, 2) < VL1, REF(L, 2),
                                       IF(REF(L, 3) < VL1, REF(L, 3),
                                       IF(REF(L, 4) < VL1, REF(L, 4),
                                       IF(REF(L, 5) < VL1, REF(L, 5),
                                       IF(REF(L, 6) < VL1, REF(L, 6),
                                       IF(REF(L, 7) < VL1, REF(L, 7),
                                       IF(REF(L, 8) < VL1, REF(L, 8),
                                       IF(REF(L, 9) < VL1, REF(L, 9), REF(L, 10)))))))))), H > REF(HHV(H, 10), 1) & Event1 == 1);
            VL2.Name = "VL2";
            FormulaData VH2 = VALUEWHEN(IF(REF(H, 1) > VH1, REF(H, 1),
                                                      IF(REF(H, 2) > VH1, REF(H, 2),
                                                      IF(REF(H, 3) > VH1, REF(H, 3),
                                                      IF(REF(H, 4) > VH1, REF(H, 4),
                                                      IF(REF(H, 5) > VH1, REF(H, 5),
                                                      IF(REF(H, 6) > VH1, REF(H, 6),
                                                      IF(REF(H, 7) > VH1, REF(H, 7),
                                                      IF(REF(H, 8) > VH1, REF(H, 8),
                                                      IF(REF(H, 9) > VH1, REF(H, 9), REF(H, 10)))))))))), L < REF(LLV(L, 10), 1) & Event1 == 1);
            VH2.Name = "VH2";

            // Repeats the scan against VL2, starting two bars back and falling back to the low 11
            // bars back.
            FormulaData VL3 = VALUEWHEN(IF(REF(L, 2) < VL2, REF(L, 2), 
                                         IF(REF(L, 3) < VL2, REF(L, 3), 
                                         IF(REF(L, 4) < VL2, REF(L, 4), 
                                         IF(REF(L, 5) < VL2, REF(L, 5), 
                                         IF(REF(L, 6) < VL2, REF(L, 6), 
                                         IF(REF(L, 7) < VL2, REF(L, 7), 
                                         IF(REF(L, 8) < VL2, REF(L, 8), 
                                         IF(REF(L, 9) < VL2, REF(L, 9), 
                                         IF(REF(L, 10) < VL2, REF(L, 10), REF(L, 11)))))))))), H > REF(HHV(H, 10), 1) & Event1 == 1);
            VL3.Name = "VL3";
            // Mirror of VL3 on highs: the nearest high 2 to 10 bars back above VH2, else the high
            // 11 bars back, taken at a breakdown bar.
            FormulaData VH3 = VALUEWHEN(IF(REF(H, 2) > VH2, REF(H, 2), 
                                         IF(REF(H, 3) > VH2, REF(H, 3), 
                                         IF(REF(H, 4) > VH2, REF(H, 4), 
                                         IF(REF(H, 5) > VH2, REF(H, 5), 
                                         IF(REF(H, 6) > VH2, REF(H, 6), 
                                         IF(REF(H, 7) > VH2, REF(H, 7), 
                                         IF(REF(H, 8) > VH2, REF(H, 8), 
                                         IF(REF(H, 9) > VH2, REF(H, 9), 
                                         IF(REF(H, 10) > VH2, REF(H, 10), REF(H, 11)))))))))), L < REF(LLV(L, 10), 1) & Event1 == 1);
            VH3.Name = "VH3";

            // Buy is a close above the breakdown level VH3, and Sell is a close below the breakout
            // level VL3.
            FormulaData Buy = C > VH3;
            Buy.Name = "Buy";
            FormulaData Sell = C < VL3;
            Sell.Name = "Sell";

            // On the first bar X is 0. After that, if Buy is more recent (fewer bars since), X is
            // VL3; if Sell is more recent, X is VH3; a tie also gives VL3. Example:
            // BARSSINCE(Buy)=2 and BARSSINCE(Sell)=7 give VL3.
            FormulaData X = IF(BARSCOUNT(C) == 1, 0, IF(BARSSINCE(Buy) < BARSSINCE(Sell), VL3, IF(BARSSINCE(Buy) > BARSSINCE(Sell), VH3, VL3)));
            X.Name = "X";
            X.SetAttrs("CircleDot");

            // Needs a positive rank score and a close above X. Short needs the opposite on both,
            // so Long and Short cannot both be true, and Neutral covers every other bar.
            FormulaData Long = Total > 0 & C > X;
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");
            FormulaData Short = Total < 0 & C < X;
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");
            FormulaData Neutral = NOT(Long) & NOT(Short);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("Width2,ColorBlack");

            // Long is 0 or 1, so crossing 0.5 fires only on the bar where Long turns from 0 to 1.
            // This is the one series placed in the returned package.
            FormulaData Event = CROSSABOVE(Long, 0.5);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event });
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }


}
