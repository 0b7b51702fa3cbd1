/*
 * Scores each bar from -5 to 5 by the strict order of four EMAs of the bar's mean price, then
 * flags bars whose score is positive and whose close crosses below a 20-bar trailing level built
 * under the highs. Run computes the EMAs, one IF series per order, their sum Total and a
 * range-based volatility. Total then picks which side each Val band is built on, and only Event is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_EMA_Rank_XBV6_Bull_Trend : FormulaBase
    {
        /// <summary>
        /// Periods for EMA in Run, with SMA1 taken from N1 through SMA4 from N4; P5 means SMA1 to
        /// SMA4 fall in field order.
        /// </summary>
        public double N1, N2, N3, N4;

        /// <summary>
        /// Registers the four periods under the field names, with 5, 20, 60 and 120 as first
        /// values.
        /// </summary>
        public HK_Dev_Stop_w_EMA_Rank_XBV6_Bull_Trend()
        {
            // parameters
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Default);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Default);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Default);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Main Body

            var Price = (O + H + L + C) / 4; Price.Name = "Price";

            var SMA1 = EMA(Price, N1); SMA1.Name = "SMA1";
            var SMA2 = EMA(Price, N2); SMA2.Name = "SMA2";
            var SMA3 = EMA(Price, N3); SMA3.Name = "SMA3";
            var SMA4 = EMA(Price, N4); SMA4.Name = "SMA4";

            // A strict > order gives one rank; equal EMAs fail every test and give 0.
            var Rank5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); Rank5.Name = "P5"; Rank5.SetAttrs("Width2,PointDot,ColorGreen");
            var Rank4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Rank4A.Name = "Con4A";
            var Rank4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Rank4B.Name = "Con4B";
            var Rank4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Rank4C.Name = "Con4C";
            // Con4A to Con4C exclude each other, so P4 is 4 or 0, never 8 or 12; P2 and P1 work
            // the same way.
            var Rank4 = Rank4A + Rank4B + Rank4C; Rank4.Name = "P4"; Rank4.SetAttrs("Width2,PointDot,ColorGreen");
            var Rank3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); Rank3.Name = "P3"; Rank3.SetAttrs("Width2,PointDot,ColorGreen");
            var Rank2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Rank2A.Name = "Con2A";
            var Rank2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Rank2B.Name = "Con2B";
            var Rank2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Rank2C.Name = "Con2C";
            var Rank2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Rank2D.Name = "Con2D";
            var Rank2 = Rank2A + Rank2B + Rank2C + Rank2D; Rank2.Name = "P2"; Rank2.SetAttrs("Width2,PointDot,ColorGreen");
            var Rank1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Rank1A.Name = "Con1A";
            var Rank1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Rank1B.Name = "Con1B";
            var Rank1 = Rank1A + Rank1B; Rank1.Name = "P1"; Rank1.SetAttrs("Width2,PointDot,ColorGreen");
            // M ranks are reversed P orders with negated scores, so SMA1>SMA2>SMA4>SMA3 is 4 and
            // SMA3>SMA4>SMA2>SMA1 is -4.
            var Rank_5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); Rank_5.Name = "M5"; Rank_5.SetAttrs("Width2,PointDot,ColorRed");
            var Rank_4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); Rank_4A.Name = "ConM4A";
            var Rank_4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); Rank_4B.Name = "ConM4B";
            var Rank_4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); Rank_4C.Name = "ConM4C";
            var Rank_4 = Rank_4A + Rank_4B + Rank_4C; Rank_4.Name = "M4"; Rank_4.SetAttrs("Width2,PointDot,ColorRed");
            var Rank_3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); Rank_3.Name = "M3"; Rank_3.SetAttrs("Width2,PointDot,ColorRed");
            var Rank_2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); Rank_2A.Name = "ConM2A";
            var Rank_2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); Rank_2B.Name = "ConM2B";
            var Rank_2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); Rank_2C.Name = "ConM2C";
            var Rank_2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); Rank_2D.Name = "ConM2D";
            var Rank_2 = Rank_2A + Rank_2B + Rank_2C + Rank_2D; Rank_2.Name = "M2"; Rank_2.SetAttrs("Width2,PointDot,ColorRed");
            var Rank_1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); Rank_1A.Name = "ConM1A";
            var Rank_1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); Rank_1B.Name = "ConM1B";
            var Rank_1 = Rank_1A + Rank_1B; Rank_1.Name = "M1"; Rank_1.SetAttrs("Width2,PointDot,ColorRed");

            // Total is the rank of one of the 22 scored orders, or 0; at most one term is nonzero
            // on any bar.
            var Total = Rank5 + Rank4 + Rank3 + Rank2 + Rank1 + Rank_5 + Rank_4 + Rank_3 + Rank_2 + Rank_1; Total.Name = "Total"; Total.SetAttrs("ColorStick,ColorBlack");

            // AVTR averages, over 20 bars, the span from the lowest low to the highest high of
            // this bar and the one before.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            // SD measures the spread of that same span and widens each band by whole multiples.
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";

            // For Total > 0, H 100, AVTR 3 and SD 0.5 give 100-3-2=95, and Val6 is the highest
            // such value over 20 bars. A Total of 0 or below switches to the LLV form above the
            // lows.
            var Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
            var Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
            var Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            var Val3 = IF(Total > 0, HHV(H - AVTR - 1 * SD, 20), LLV(L + AVTR + 1 * SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            var Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            // Val1 adds one SD back instead of subtracting it, so it trails closest to the highs.
            var Val1 = IF(Total > 0, HHV(H - AVTR + 1 * SD, 20), LLV(L + AVTR - 1 * SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

            // Only bars with Total > 0 count, and on those Val6 is the HHV branch, so Event marks
            // C crossing down through the trailing level under a positive ranking.
            var Event = Total > 0 & CROSSBELOW(C, Val6); Event.Name = "Event"; Event.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName matches the Event series name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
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
