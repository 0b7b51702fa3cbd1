/*
 * Scores the ordering of four EMAs of the bar's average price, from -5 to +5, into Total. It then
 * sets six stop levels from a 20-bar range average and standard deviation, trailing below price
 * when Total is positive and above it otherwise. Each level that price clears in Total's direction
 * gives a point score from 1 to 6. Each score draws a colored band, stacked from zero up to +6 or
 * down to -6. Only the point scores and the bands are returned in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_EMA_Rank_PointScore : FormulaBase
    {
        /// <summary>
        /// EMA periods read by Run: N1 for EMA1 through N4 for EMA4.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// Registers N1 to N4 as integer parameters under the same names as the fields.
        /// </summary>
        public HK_Dev_Stop_w_EMA_Rank_PointScore()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any price series is built, so O, H, L and C and the functions below
            // read this provider's bars.
            DataProvider = DP;

            //price args
            FormulaData price = (O + H + L + C) / 4; price.Name = "Price";

            // SMA Params
            FormulaData EMA1 = EMA(price, N1); EMA1.Name = "SMA1";
            FormulaData EMA2 = EMA(price, N2); EMA2.Name = "SMA2";
            FormulaData EMA3 = EMA(price, N3); EMA3.Name = "SMA3";
            FormulaData EMA4 = EMA(price, N4); EMA4.Name = "SMA4";

            // AVPR Ranking
            FormulaData P5 = IF((EMA1 > EMA2) & (EMA2 > EMA3) & (EMA3 > EMA4), +5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            // Each IF tests one strict ordering of the four EMAs, and each minus case is the exact
            // reverse of a plus case. Since the orderings differ, at most one holds per bar.
            // Example: EMA1=10, EMA2=9, EMA3=8, EMA4=7 gives P5=5 and every other term 0. Ties
            // between EMAs, and the orderings EMA2>EMA4>EMA1>EMA3 and EMA3>EMA1>EMA4>EMA2, score
            // zero.
            FormulaData Con4A = IF((EMA1 > EMA2) & (EMA2 > EMA4) & (EMA4 > EMA3), +4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF((EMA1 > EMA3) & (EMA3 > EMA2) & (EMA2 > EMA4), +4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF((EMA2 > EMA1) & (EMA1 > EMA3) & (EMA3 > EMA4), +4, 0); Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF((EMA2 > EMA1) & (EMA1 > EMA4) & (EMA4 > EMA3), +3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF((EMA1 > EMA3) & (EMA3 > EMA4) & (EMA4 > EMA2), +2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF((EMA1 > EMA4) & (EMA4 > EMA2) & (EMA2 > EMA3), +2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF((EMA2 > EMA3) & (EMA3 > EMA1) & (EMA1 > EMA4), +2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF((EMA3 > EMA1) & (EMA1 > EMA2) & (EMA2 > EMA4), +2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF((EMA1 > EMA4) & (EMA4 > EMA3) & (EMA3 > EMA2), +1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF((EMA3 > EMA2) & (EMA2 > EMA1) & (EMA1 > EMA4), +1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData M5 = IF((EMA4 > EMA3) & (EMA3 > EMA2) & (EMA2 > EMA1), -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF((EMA3 > EMA4) & (EMA4 > EMA2) & (EMA2 > EMA1), -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((EMA4 > EMA2) & (EMA2 > EMA3) & (EMA3 > EMA1), -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((EMA4 > EMA3) & (EMA3 > EMA1) & (EMA1 > EMA2), -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF((EMA3 > EMA4) & (EMA4 > EMA1) & (EMA1 > EMA2), -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF((EMA2 > EMA4) & (EMA4 > EMA3) & (EMA3 > EMA1), -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((EMA3 > EMA2) & (EMA2 > EMA4) & (EMA4 > EMA1), -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((EMA4 > EMA1) & (EMA1 > EMA3) & (EMA3 > EMA2), -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((EMA4 > EMA2) & (EMA2 > EMA1) & (EMA1 > EMA3), -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF((EMA2 > EMA3) & (EMA3 > EMA4) & (EMA4 > EMA1), -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((EMA4 > EMA1) & (EMA1 > EMA2) & (EMA2 > EMA3), -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            // Only one term can be nonzero, so Total always lies in -5..+5, and its sign alone
            // picks the stop direction below.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorStick,ColorBlack");

            //AVTand SD
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            // Both use the span from the lowest low to the highest high over the current and
            // previous bar, averaged and spread over 20 bars.
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";

            // Values
            FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - (4 * SD), 20), LLV(L + AVTR + (4 * SD), 20)); Val6.Name = "Val6";Val6.SetAttrs("crossdot");
            // With Total > 0, the level is the 20-bar highest of H minus AVTR and k·SD; otherwise
            // it is the 20-bar lowest of L plus them. Total of zero takes the upper branch.
            // Example: H=100, AVTR=2, SD=0.5 gives candidates 98.5 for Val1, 98 for Val2, then
            // 97.5, 97, 96.5 and 96 for Val6.
            FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - (3 * SD), 20), LLV(L + AVTR + (3 * SD), 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
            FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - (2 * SD), 20), LLV(L + AVTR + (2 * SD), 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - (1 * SD), 20), LLV(L + AVTR + (1 * SD), 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            // Val1 adds SD instead of subtracting it, making it the closest level. Because SD is
            // never negative, Val1 ≥ Val2 ≥ … ≥ Val6 on the long side, and the order reverses on
            // the short side.
            FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

            // Stops for Value and Ranking
            FormulaData PS1 = IF(Total > 0 & L > Val1, +6, IF(Total < 0 & H < Val1, -6, 0)); PS1.Name = "PS1";
            // The & binds after the comparisons, so each test is (Total sign) and (price beyond
            // level). Given the level order, PS1 being nonzero implies every PS is nonzero with
            // the same sign, and Total of zero leaves all six at zero.
            FormulaData PS2 = IF(Total > 0 & L > Val2, +5, IF(Total < 0 & H < Val2, -5, 0)); PS2.Name = "PS2";
            FormulaData PS3 = IF(Total > 0 & L > Val3, +4, IF(Total < 0 & H < Val3, -4, 0)); PS3.Name = "PS3";
            FormulaData PS4 = IF(Total > 0 & L > Val4, +3, IF(Total < 0 & H < Val4, -3, 0)); PS4.Name = "PS4";
            FormulaData PS5 = IF(Total > 0 & L > Val5, +2, IF(Total < 0 & H < Val5, -2, 0)); PS5.Name = "PS5";
            FormulaData PS6 = IF(Total > 0 & L > Val6, +1, IF(Total < 0 & H < Val6, -1, 0)); PS6.Name = "PS6";

            // FILLRGNS Values
            FormulaData BP6 = FILLRGN(PS1 > 0, +6, +5); BP6.SetAttrs("ExtendLR,Brush#2500FFFF");
            FormulaData BP5 = FILLRGN(PS2 > 0, +5, +4); BP5.SetAttrs("ExtendLR,Brush#40C0C0C0");
            FormulaData BP4 = FILLRGN(PS3 > 0, +4, +3); BP4.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData BP3 = FILLRGN(PS4 > 0, +3, +2); BP3.SetAttrs("ExtendLR,Brush#60ADFF2F");
            FormulaData BP2 = FILLRGN(PS5 > 0, +2, +1); BP2.SetAttrs("ExtendLR,Brush#25FF0000");
            FormulaData BP1 = FILLRGN(PS6 > 0, +1, 0); BP1.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData SP6 = FILLRGN(PS1 < 0, -6, -5); SP6.SetAttrs("ExtendLR,Brush#4500FFFF");
            FormulaData SP5 = FILLRGN(PS2 < 0, -5, -4); SP5.SetAttrs("ExtendLR,Brush#60C0C0C0");
            FormulaData SP4 = FILLRGN(PS3 < 0, -4, -3); SP4.SetAttrs("ExtendLR,Brush#50FFFF00");
            FormulaData SP3 = FILLRGN(PS4 < 0, -3, -2); SP3.SetAttrs("ExtendLR,Brush#99ADFF2F");
            FormulaData SP2 = FILLRGN(PS5 < 0, -2, -1); SP2.SetAttrs("ExtendLR,Brush#45FF0000");
            FormulaData SP1 = FILLRGN(PS6 < 0, -1, 0); SP1.SetAttrs("ExtendLR,Brush#70FF0000");

            // The EMAs, Total and Val series are computed but only feed the scores, so they are
            // not drawn.
            return new FormulaPackage(new FormulaData[] {PS1, PS2, PS3, PS4, PS5, PS6, BP6, BP5, BP4, BP3, BP2, BP1, SP6, SP5, SP4, SP3, SP2, SP1},"");
        }

        public override string LongName
        {
            get
            {
                // Short display name of the formula.
                return "DevStop";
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
