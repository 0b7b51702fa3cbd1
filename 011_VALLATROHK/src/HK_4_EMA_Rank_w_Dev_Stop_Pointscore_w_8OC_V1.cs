/*
 * Scores how four moving averages of the bar's average price are ordered, from +5 when SMA1 > SMA2
 * > SMA3 > SMA4 down to -5 for the reverse order. It then builds six volatility stops from the
 * 20-bar mean and spread of the two-bar range. A bar earns a point score of 6 down to 1 (or -6 to
 * -1) for each stop the close clears in the trend's direction, but only when the rank is beyond ±1
 * and the close is also past both short open and close averages. Run returns those six scores with
 * twelve fill bands stacked by score level.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC_V1 : FormulaBase
    {
        /// <summary>
        /// N1 to N4 are the lengths of SMA1 to SMA4, and N5 is the length of both M8O and M8C.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        public HK_4_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC_V1()
        {
            // Each parameter is registered as an integer under the same name as its field above,
            // with N1 given 18, 5 and 100.
            AddParam("N1", "18", "5", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "20", "200", "", FormulaParamType.Int);
            AddParam("N3", "100", "60", "300", "", FormulaParamType.Int);
            AddParam("N4", "200", "120", "400", "", FormulaParamType.Int);
            AddParam("N5", "8", "2", "100", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The data provider is assigned first so that the base-class price series O, H, L, C,
            // OPEN and CLOSE used below refer to the data passed in.
            base.DataProvider = DP;

            // The price is the average of open, high, low and close, so all four SMAs smooth the
            // same series.
            var Price = (O + H + L + C) / 4; Price.Name = "Price";
            var SMA1 = MA(Price, N1); SMA1.Name = "SMA1";
            var SMA2 = MA(Price, N2); SMA2.Name = "SMA2";
            var SMA3 = MA(Price, N3); SMA3.Name = "SMA3";
            var SMA4 = MA(Price, N4); SMA4.Name = "SMA4";
            // Every condition uses strict greater-than, so on a bar where any two SMAs are equal,
            // no ordering matches and that bar scores 0.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            // The three orderings exclude one another, so at most one Con4 term is nonzero and P4
            // is either 4 or 0.
            var P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            // Only one ordering can hold per bar, so Total is a single value from -5 to 5. For
            // example, SMA1 > SMA2 > SMA4 > SMA3 sets only Con4A, giving Total 4. The orderings 2
            // > 4 > 1 > 3 and 3 > 1 > 4 > 2 have no term and also give 0.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";Total.SetAttrs("ColorStick,ColorBlack");
            // AVTR and SD are the 20-bar mean and standard deviation of the range spanned by the
            // current and previous bar.
            var AVTR = MA(HHV(H, 2)-LLV(L, 2), 20); AVTR.Name = "AVTR";
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // When Total is above 0, each stop is the 20-bar high of the high minus an offset.
            // Otherwise, including Total 0, it is the 20-bar low of the low plus the offset. Val6
            // uses the widest offset, AVTR + 4 SD.
            var Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
            var Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
            var Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            var Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            var Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            // Val1 subtracts AVTR but adds back one SD, so it sits closest to price. Because SD is
            // not negative, on the long side Val1 ≥ Val2 ≥ … ≥ Val6.
            var Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");
            var M8O = MA(OPEN, N5); M8O.Name = "M8O"; M8O.SetAttrs("ColorRed");
            var M8C = MA(CLOSE, N5); M8C.Name = "M8C"; M8C.SetAttrs("ColorGreen");
            // For example, with Total 3, C 105, M8O 101, M8C 102, Val1 106 and Val3 103, PS1 is 0
            // and PS3 is 4. A Total of exactly 1 or -1 still sets the stop side but gives no
            // score.
            var PS1 = IF(Total > 1 & C > Val1 & C > MAX(M8O, M8C), 6, IF(Total < -1 & C < Val1 & C < MIN(M8O, M8C), -6, 0)); PS1.Name = "PS1";
            var PS2 = IF(Total > 1 & C > Val2 & C > MAX(M8O, M8C), 5, IF(Total < -1 & C < Val2 & C < MIN(M8O, M8C), -5, 0)); PS2.Name = "PS2";
            var PS3 = IF(Total > 1 & C > Val3 & C > MAX(M8O, M8C), 4, IF(Total < -1 & C < Val3 & C < MIN(M8O, M8C), -4, 0)); PS3.Name = "PS3";
            var PS4 = IF(Total > 1 & C > Val4 & C > MAX(M8O, M8C), 3, IF(Total < -1 & C < Val4 & C < MIN(M8O, M8C), -3, 0)); PS4.Name = "PS4";
            var PS5 = IF(Total > 1 & C > Val5 & C > MAX(M8O, M8C), 2, IF(Total < -1 & C < Val5 & C < MIN(M8O, M8C), -2, 0)); PS5.Name = "PS5";
            var PS6 = IF(Total > 1 & C > Val6 & C > MAX(M8O, M8C), 1, IF(Total < -1 & C < Val6 & C < MIN(M8O, M8C), -1, 0)); PS6.Name = "PS6";
            // Each positive score level fills its own unit band, from 5 to 6 for PS1 down to 0 to
            // 1 for PS6, so the number of filled bands shows how many stops the close has cleared.
            var PStars = FILLRGN(PS1 > 0, 6, 5); PStars.SetAttrs("ExtendLR,Brush#2500FFFF");
            var PStars2 = FILLRGN(PS2 > 0, 5, 4); PStars2.SetAttrs("ExtendLR,Brush#40C0C0C0");
            var PStars3 = FILLRGN(PS3 > 0, 4, 3); PStars3.SetAttrs("ExtendLR,Brush#30FFFF00");
            var PStars4 = FILLRGN(PS4 > 0, 3, 2); PStars4.SetAttrs("ExtendLR,Brush#60ADFF2F");
            var PStars5 = FILLRGN(PS5 > 0, 2, 1); PStars5.SetAttrs("ExtendLR,Brush#25FF0000");
            var PStars6 = FILLRGN(PS6 > 0, 1, 0); PStars6.SetAttrs("ExtendLR,Brush#50FF0000");
            // The negative bands mirror the positive ones below zero.
            var MStars = FILLRGN(PS1 < 0, -6, -5); MStars.SetAttrs("ExtendLR,Brush#4500FFFF");
            var MStars2 = FILLRGN(PS2 < 0, -5, -4); MStars2.SetAttrs("ExtendLR,Brush#60C0C0C0");
            var MStars3 = FILLRGN(PS3 < 0, -4, -3); MStars3.SetAttrs("ExtendLR,Brush#50FFFF00");
            var MStars4 = FILLRGN(PS4 < 0, -3, -2); MStars4.SetAttrs("ExtendLR,Brush#99ADFF2F");
            var MStars5 = FILLRGN(PS5 < 0, -2, -1); MStars5.SetAttrs("ExtendLR,Brush#45FF0000");
            var MStars6 = FILLRGN(PS6 < 0, -1, 0); MStars6.SetAttrs("ExtendLR,Brush#70FF0000");

            // Only the six scores and twelve bands are returned. The SMAs, Total, stops and M8
            // averages serve only as inputs to them.
            return new FormulaPackage(new FormulaData[] { 
                PS1, PS2, PS3, PS4, PS5, PS6,
                PStars, PStars2, PStars3, PStars4, PStars5, PStars6,
                MStars, MStars2, MStars3, MStars4, MStars5, MStars6,
            }, "");
        }

        public override string LongName
        {
            get
            {
                // The long name is the fixed text "System", and Description below returns an empty
                // string.
                return "System";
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
