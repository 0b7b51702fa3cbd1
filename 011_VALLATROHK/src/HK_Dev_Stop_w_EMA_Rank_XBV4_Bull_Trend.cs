/*
 * Flags bars where the close crosses below a volatility stop while four EMAs of the bar's average
 * price sit in a bullish order. Run ranks the strict ordering of the four EMAs into a score from
 * -5 to +5, builds six stop levels from a 20-bar mean and standard deviation of the two-bar range,
 * and picks the stop side from the sign of that score. The event series is the only series placed
 * in the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Dev_Stop_w_EMA_Rank_XBV4_Bull_Trend : FormulaBase
    {
        /// <summary>
        /// N1 to N4 are the EMA periods read in Run; they are registered as integer parameters
        /// whose first values are 5, 20, 60 and 120.
        /// </summary>
        public double N1; public double N2; public double N3; public double N4; public HK_Dev_Stop_w_EMA_Rank_XBV4_Bull_Trend() { AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer); AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer); AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer); AddParam("N4", "120", "16", "350", "", FormulaParamType.Integer); }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series is read, so O, H, L and C below come from this provider.
            DataProvider = DP;

            // The average of open, high, low and close feeds all four EMAs, e.g. 10, 12, 9, 11
            // gives 10.5.
            var Price = (O + H + L + C) / 4; Price.Name = "Price";

            // With the first values, SMA1 is the fastest average and SMA4 the slowest, so SMA1 >
            // SMA2 > SMA3 > SMA4 is the fully rising stack.
            var SMA1 = EMA(Price, N1); SMA1.Name = "SMA1";
            var SMA2 = EMA(Price, N2); SMA2.Name = "SMA2";
            var SMA3 = EMA(Price, N3); SMA3.Name = "SMA3";
            var SMA4 = EMA(Price, N4); SMA4.Name = "SMA4";

            // Each condition is a strict ordering of all four EMAs, so at most one term in Total
            // is nonzero on a bar; any tie between EMAs makes every term 0.
            var BLight5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); BLight5.Name = "P5"; BLight5.SetAttrs("Width2,PointDot,ColorGreen");
            var BLight4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); BLight4A.Name = "Con4A";
            var BLight4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); BLight4B.Name = "Con4B";
            var BLight4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); BLight4C.Name = "Con4C";
            // The sub-conditions are different orderings and cannot hold together, so this sum is
            // 4 or 0.
            var BLight4 = BLight4A + BLight4B + BLight4C; BLight4.Name = "P4"; BLight4.SetAttrs("Width2,PointDot,ColorGreen");
            var BLight3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); BLight3.Name = "P3"; BLight3.SetAttrs("Width2,PointDot,ColorGreen");
            var BLight2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); BLight2A.Name = "Con2A";
            var BLight2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); BLight2B.Name = "Con2B";
            var BLight2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); BLight2C.Name = "Con2C";
            var BLight2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); BLight2D.Name = "Con2D";
            var BLight2 = BLight2A + BLight2B + BLight2C + BLight2D; BLight2.Name = "P2"; BLight2.SetAttrs("Width2,PointDot,ColorGreen");
            var BLight1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); BLight1A.Name = "Con1A";
            var BLight1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); BLight1B.Name = "Con1B";
            var BLight1 = BLight1A + BLight1B; BLight1.Name = "P1"; BLight1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative terms use mirrored orderings, e.g. SMA4 > SMA3 > SMA2 > SMA1 scores -5.
            var DLight5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); DLight5.Name = "M5"; DLight5.SetAttrs("Width2,PointDot,ColorRed");
            var DLight4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); DLight4A.Name = "ConM4A";
            var DLight4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); DLight4B.Name = "ConM4B";
            var DLight4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); DLight4C.Name = "ConM4C";
            var DLight4 = DLight4A + DLight4B + DLight4C; DLight4.Name = "M4"; DLight4.SetAttrs("Width2,PointDot,ColorRed");
            var DLight3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); DLight3.Name = "M3"; DLight3.SetAttrs("Width2,PointDot,ColorRed");
            var DLight2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); DLight2A.Name = "ConM2A";
            var DLight2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); DLight2B.Name = "ConM2B";
            var DLight2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); DLight2C.Name = "ConM2C";
            var DLight2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); DLight2D.Name = "ConM2D";
            var DLight2 = DLight2A + DLight2B + DLight2C + DLight2D; DLight2.Name = "M2"; DLight2.SetAttrs("Width2,PointDot,ColorRed");
            var DLight1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); DLight1A.Name = "ConM1A";
            var DLight1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); DLight1B.Name = "ConM1B";
            var DLight1 = DLight1A + DLight1B; DLight1.Name = "M1"; DLight1.SetAttrs("Width2,PointDot,ColorRed");

            // Total is -5 to +5; orderings that match none of the listed conditions give 0.
            var Total = BLight5 + BLight4 + BLight3 + BLight2 + BLight1 + DLight5 + DLight4 + DLight3 + DLight2 + DLight1;
            Total.Name = "Total"; Total.SetAttrs("ColorStick,ColorBlack");

            // Both series use the high-low span of the current and previous bar, e.g. highs 50 and
            // 52 with lows 47 and 49 give 5, averaged and dispersed over 20 bars.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";

            // A positive Total takes the highest of H minus the offset over 20 bars, a stop below
            // price; zero or negative takes the lowest of L plus the offset, a stop above price.
            var Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
            var Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
            // Example for Total > 0: H = 50, AVTR = 2, SD = 0.5 gives 50 - 2 - 1 = 47, then the
            // highest such value over 20 bars.
            var Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            var Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            var Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            // Here SD is added on the long side and subtracted on the short side, placing Val1
            // closest to price of the six.
            var Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

            // Because Total > 0 here, Val4 is the lower stop, so the event fires on the bar where
            // the close drops through that lower level during a bullish ordering.
            var Crosbelow = Total > 0 & CROSSBELOW(C, Val4); Crosbelow.Name = "Event"; Crosbelow.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Crosbelow }, "");
        }

    }
}
