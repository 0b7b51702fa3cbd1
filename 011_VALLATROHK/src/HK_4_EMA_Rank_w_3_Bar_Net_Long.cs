/*
 * Scores the stacking order of four EMAs of the bar's average price from +5 to -5, then checks
 * that score against a trailing level X built from highs and lows captured at 10-bar breakouts.
 * Run builds everything as whole series. The EMAs feed the score Total, while the swing values VL3
 * and VH3 choose X. Long requires Total above zero and the close above X. Only the Event series,
 * marking where Long switches on, is returned.
 */
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_EMA_Rank_w_3_Bar_Net_Long : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// Registers N1 to N4 as numeric parameters under the same names as the fields that Run
        /// uses as EMA periods.
        /// </summary>
        public HK_4_EMA_Rank_w_3_Bar_Net_Long()
        {
            AddParam("N1", "5", "2", "200", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
            AddParam("N2", "20", "4", "250", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
            AddParam("N3", "60", "8", "300", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
            AddParam("N4", "120", "10", "350", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, so that O, H, L, C and the functions below read
            // this provider's bars.
            DataProvider = DP;

            // Structure
            var Price = (O + H + L + C) / 4; Price.Name = "Price";
            // These are exponential averages despite the SMA names. The score below only compares
            // them with each other, so the order of N1 to N4 decides what each rank means.
            var SMA1 = EMA(Price, N1); SMA1.Name = "SMA1";
            var SMA2 = EMA(Price, N2); SMA2.Name = "SMA2";
            var SMA3 = EMA(Price, N3); SMA3.Name = "SMA3";
            var SMA4 = EMA(Price, N4); SMA4.Name = "SMA4";

            // 5
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");

            // 4
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";

            var P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            // 3
            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            // 2
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            // 1
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");


            // 5
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");

            // 4
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";

            var M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");


            // 3
            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

            // 2
            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");

            // 1
            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // Total is the single matched score, from -5 to 5. It is 0 on any tie between
            // averages, and for SMA2>SMA4>SMA1>SMA3 and its reverse, which no condition covers.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");


            // Event1 holds on bars where the candle function returns less than 1; it gates every
            // breakout capture below.
            var Event1 = CDL_THREE_OUTSIDE() < 1; Event1.Name = "Event1";
            // VL1 keeps the low of the latest bar whose high beat the previous 10 bars' highest
            // high while Event1 held; VH1 mirrors this for lows breaking the prior 10-bar lowest
            // low.
            var VL1 = VALUEWHEN(L, H > REF(HHV(H, 10), 1) & Event1 == 1); VL1.Name = "VL1";
            var VH1 = VALUEWHEN(H, L < REF(LLV(L, 10), 1) & Event1 == 1); VH1.Name = "VH1";
            // At those same breakout bars, VL2 walks back from one bar ago and takes the first low
            // below VL1, or the low 10 bars back if none is. Example: a breakout low of 50, with
            // earlier lows of 52 and then 49, gives VL2 = 49.
            var VL2 = VALUEWHEN(IF(REF(L, 1) < VL1, REF(L, 1), IF(REF(L, 2) < VL1, REF(L, 2), IF(REF(L, 3) < VL1, REF(L, 3), IF(REF(L, 4) < VL1, REF(L, 4), IF(REF(L, 5) < VL1, REF(L, 5), IF(REF(L, 6) < VL1, REF(L, 6), IF(REF(L, 7) < VL1, REF(L, 7), IF(REF(L, 8) < VL1, REF(L, 8), IF(REF(L, 9) < VL1, REF(L, 9), REF(L, 10)))))))))), H > REF(HHV(H, 10), 1) & Event1 == 1); VL2.Name = "VL2";
            var VH2 = VALUEWHEN(IF(REF(H, 1) > VH1, REF(H, 1), IF(REF(H, 2) > VH1, REF(H, 2), IF(REF(H, 3) > VH1, REF(H, 3), IF(REF(H, 4) > VH1, REF(H, 4), IF(REF(H, 5) > VH1, REF(H, 5), IF(REF(H, 6) > VH1, REF(H, 6), IF(REF(H, 7) > VH1, REF(H, 7), IF(REF(H, 8) > VH1, REF(H, 8), IF(REF(H, 9) > VH1, REF(H, 9), REF(H, 10)))))))))), L < REF(LLV(L, 10), 1) & Event1 == 1); VH2.Name = "VH2";
            // VL3 repeats the walk against VL2, from 2 to 11 bars back, to find a still lower
            // earlier low; VH3 does the same upward for highs.
            var VL3 = VALUEWHEN(IF(REF(L, 2) < VL2, REF(L, 2), IF(REF(L, 3) < VL2, REF(L, 3), IF(REF(L, 4) < VL2, REF(L, 4), IF(REF(L, 5) < VL2, REF(L, 5), IF(REF(L, 6) < VL2, REF(L, 6), IF(REF(L, 7) < VL2, REF(L, 7), IF(REF(L, 8) < VL2, REF(L, 8), IF(REF(L, 9) < VL2, REF(L, 9), IF(REF(L, 10) < VL2, REF(L, 10), REF(L, 11)))))))))), H > REF(HHV(H, 10), 1) & Event1 == 1); VL3.Name = "VL3";
            var VH3 = VALUEWHEN(IF(REF(H, 2) > VH2, REF(H, 2), IF(REF(H, 3) > VH2, REF(H, 3), IF(REF(H, 4) > VH2, REF(H, 4), IF(REF(H, 5) > VH2, REF(H, 5), IF(REF(H, 6) > VH2, REF(H, 6), IF(REF(H, 7) > VH2, REF(H, 7), IF(REF(H, 8) > VH2, REF(H, 8), IF(REF(H, 9) > VH2, REF(H, 9), IF(REF(H, 10) > VH2, REF(H, 10), REF(H, 11)))))))))), L < REF(LLV(L, 10), 1) & Event1 == 1); VH3.Name = "VH3";
            var Buy = C > VH3; Buy.Name = "Buy";
            var Sell = C < VL3; Sell.Name = "Sell";
            // X is 0 on the first bar. It is VL3 when a buy break is more recent, VH3 when a sell
            // break is more recent, and VL3 when both are equally recent.
            var X = IF(BARSCOUNT(C) == 1, 0, IF(BARSSINCE(Buy) < BARSSINCE(Sell), VL3, IF(BARSSINCE(Buy) > BARSSINCE(Sell), VH3, VL3))); X.Name = "X"; X.SetAttrs("CircleDot");
            // Long and Short need the EMA score and the close's position relative to X to point
            // the same way; Neutral covers every other bar.
            var Long = Total > 0 & C > X; Long.Name = "Long"; Long.SetAttrs("Width2,ColorBlack");
            var Short = Total < 0 & C < X; Short.Name = "Short"; Short.SetAttrs("Width2,ColorBlack");
            var Neutral = NOT(Long) & NOT(Short); Neutral.Name = "Neutral"; Neutral.SetAttrs("Width2,ColorBlack");


            // Long is 0 or 1, so crossing above 0.5 fires only on the bar where Long turns true
            // after being false.
            var Event = CROSSABOVE(Long, 0.5); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            return new JalveVel.Edge.Scripting.FormulaPackage(new[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
