/*
 * Scores how four exponential averages of the bar's mean price are stacked, builds
 * volatility-based levels on the side that score favours, and turns closes beyond those levels
 * into graded scores. Run does everything in one pass of whole-series expressions. The averages
 * feed a per-bar score from -5 to 5, and that score decides whether the levels trail below recent
 * highs or above recent lows. The one output marks the first bar of a run where the close is above
 * the Val5 level while the stack is up.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_EMA_PointScore_Ps5P2 : FormulaBase
    {
        /// <summary>
        /// Periods passed to EMA for SMA1 to SMA4 respectively.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_Dev_Stop_w_EMA_PointScore_Ps5P2()
        {
            AddParam("N1", "18", "5", "100");
            AddParam("N2", "50", "20", "150");
            AddParam("N3", "100", "60", "200");
            AddParam("N4", "200", "120", "300");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so the O, H, L and C series read below come from this provider.
            DataProvider = DP;
            FormulaData Price = (O + H + L + C) / 4.0; Price.Name = "Price";
            // SMA1 to SMA4 are exponential, not simple, averages of Price.
            FormulaData SMA1 = EMA(Price, N1);SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(Price, N2);SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, N3);SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, N4);SMA4.Name = "SMA4";
            // Each condition is a strict ordering of the four averages, so on any bar at most one
            // P or M term is non-zero and Total equals that term. Of the 24 orderings, 22 are
            // scored. SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match none and, like any tie,
            // give 0. Example: SMA2>SMA1>SMA3>SMA4 matches only Con4C, so Total is 4.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5";P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;P2.Name = "P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Mirrors the positive set: each negative case is the exact reverse of a positive
            // ordering with the same magnitude, e.g. M4's SMA3>SMA4>SMA2>SMA1 reverses Con4A.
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
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2";M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";Total.SetAttrs("ColorStick,ColorBlack");
            // The range spans the current and previous bar and is averaged over 20 bars; SD below
            // is the 20-bar standard deviation of the same range.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // When Total is above 0, the level is the 20-bar high of H less AVTR and a multiple of
            // SD; otherwise, Total 0 included, it is the 20-bar low of L plus the same offset.
            // Val6 with 4 SD is the widest and Val1, adding back one SD, the tightest. Example for
            // Val3 with H 110, AVTR 4, SD 1: the bar contributes 110-4-1 = 105 before the 20-bar
            // high is taken.
            FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
            FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2";Val2.SetAttrs("crossdot");
            FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

            // A close beyond a tighter level scores a larger magnitude, from 6 for Val1 down to 1
            // for Val6, signed by Total. When Total is 0 both tests fail and the score is 0.
            FormulaData PS1 = IF(Total > 0 & C > Val1, 6, IF(Total < 0 & C < Val1, -6, 0)); PS1.Name = "PS1";
            FormulaData PS2 = IF(Total > 0 & C > Val2, 5, IF(Total < 0 & C < Val2, -5, 0));PS2.Name = "PS2";
            FormulaData PS3 = IF(Total > 0 & C > Val3, 4, IF(Total < 0 & C < Val3, -4, 0));PS3.Name = "PS3";
            FormulaData PS4 = IF(Total > 0 & C > Val4, 3, IF(Total < 0 & C < Val4, -3, 0));PS4.Name = "PS4";
            FormulaData PS5 = IF(Total > 0 & C > Val5, 2, IF(Total < 0 & C < Val5, -2, 0)); PS5.Name = "PS5";
            FormulaData PS6 = IF(Total > 0 & C > Val6, 1, IF(Total < 0 & C < Val6, -1, 0));PS6.Name = "PS6";

            // True only on the bar where PS5 becomes 2 after not being 2 on the previous bar, so a
            // run of consecutive 2s yields a single event.
            FormulaData Event = PS5 == 2 & NOT(REF(PS5, 1) == 2);Event.Name = "Event";

            // Only Event goes into the package, so it is the formula's one output series.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Matches the name of the one returned series.
        /// </summary>
        public override string LongName {
            get { return "Event"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
