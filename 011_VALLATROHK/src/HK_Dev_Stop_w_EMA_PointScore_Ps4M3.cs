/*
 * Scores how four exponential averages of the bar's OHLC mean are stacked, from +5 when the
 * fastest is above the slowest in order to -5 for the reverse. It then builds six
 * volatility-scaled levels that trail below recent highs while the score is positive and above
 * recent lows otherwise. Each close is graded against those levels, and the returned package
 * carries a single series flagging bars where a bearish grade at the fourth level begins. All work
 * happens in one Run call on the given data provider.
 */
using System;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge.Scripting;

 namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]

    public class HK_Dev_Stop_w_EMA_PointScore_Ps4M3 : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// Registers N1 to N4 under the same names as the fields that Run uses as the four EMA
        /// periods, fastest to slowest.
        /// </summary>
        public  HK_Dev_Stop_w_EMA_PointScore_Ps4M3()
        {
            AddParam("N1", "18", "5", "100", "", FormulaParamType.Double);
            AddParam("N2", "50", "20", "150", "", FormulaParamType.Double);
            AddParam("N3", "100", "60", "200", "", FormulaParamType.Double);
            AddParam("N4", "200", "120", "300", "", FormulaParamType.Double);
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Each bar's price is the mean of its four prices; for example (10+12+9+11)/4 = 10.5.
            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            FormulaData SMA1 = EMA(Price, N1); SMA1.Name = "SMA1"; 
            FormulaData SMA2 = EMA(Price, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, N4); SMA4.Name = "SMA4";

            // Every condition uses strict comparisons and fixes a full ordering of the four
            // averages, so at most one of all the P and M conditions holds on a bar; ties and
            // unlisted orderings give 0.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A"; 
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B"; 
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C"; 
            // Because the three orderings exclude each other, the sum is 4 or 0, never 8 or 12;
            // the same holds for P2 and P1.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A"; 
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B"; 
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C"; 
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D"; 
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A"; 
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B"; 
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The negative side repeats the scoring with signs flipped; M5 is the fully reversed
            // stack, slowest average on top.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A"; 
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B"; 
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C"; 
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A"; 
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B"; 
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C"; 
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D"; 
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A"; 
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B"; 
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // Since at most one condition is true, Total is that one score, somewhere from -5 to
            // 5.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorStick,ColorBlack");

            // The range here is the highest high of this bar and the previous one minus their
            // lowest low; AVTR and SD are its 20-bar mean and standard deviation.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";

            // With a positive score the level is the 20-bar highest of H - AVTR - k*SD, so it
            // trails below highs; with H=110, AVTR=2, SD=0.5, Val4's candidate is 110-2-1=107. A
            // score of 0 takes the LLV branch.
            FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
            FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            // Val1 adds SD back instead of subtracting it, making it the tightest level and Val6
            // the widest.
            FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

            // A grade is positive only with a positive score and a close beyond the level,
            // negative only with a negative score and a close below it, and 0 when Total is 0.
            IF(Total > 0 & C > Val1, 6, IF(Total < 0 & C < Val1, -6, 0)).Name = "PS1";
            IF(Total > 0 & C > Val2, 5, IF(Total < 0 & C < Val2, -5, 0)).Name = "PS2";
            IF(Total > 0 & C > Val3, 4, IF(Total < 0 & C < Val3, -4, 0)).Name = "PS3";
            FormulaData PS4 = IF(Total > 0 & C > Val4, 3, IF(Total < 0 & C < Val4, -3, 0)); PS4.Name = "PS4";
            IF(Total > 0 & C > Val5, 2, IF(Total < 0 & C < Val5, -2, 0)).Name = "PS5";
            IF(Total > 0 & C > Val6, 1, IF(Total < 0 & C < Val6, -1, 0)).Name = "PS6";
            // True only on the first bar of a run of -3 grades: for PS4 values 0, -3, -3 it is
            // true on the second bar only.
            FormulaData Event = PS4 == -3 & NOT(REF(PS4, 1) == -3);
            Event.Name = "Event";
            // Only Event is packaged as output.
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
