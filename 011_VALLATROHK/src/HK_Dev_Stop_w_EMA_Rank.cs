/*
 * Scores the trend of each bar from the order of four EMAs of an averaged price, then builds
 * volatility stop bands on one side of price. The bands sit below price while the score is
 * positive and above it while the score is negative. Run chains everything per bar: the EMA order
 * gives Total, the sign of Total picks which side the six Val lines are computed on, and
 * neighbouring Val lines become ten shaded regions. The returned package holds only those regions.
 * The EMA periods are the N1 to N4 fields registered as parameters in the constructor.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_EMA_Rank : FormulaBase
    {
        /// <summary>
        /// These are the periods for SMA1 to SMA4 in Run, and nothing in this class assigns them.
        /// The scoring is mirror-symmetric, so exchanging N1 with N4 and N2 with N3 negates Total.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_Dev_Stop_w_EMA_Rank()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Each bar's price is the mean of O, H, L and C; for example, 10, 12, 8 and 11 give 41
            // / 4 = 10.25.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            // Only the order of these four values on a bar matters below, never the gaps between
            // them.
            FormulaData SMA1 = EMA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, N4);
            SMA4.Name = "SMA4";

            // Each IF tests one strict ordering of the four averages. Two different orderings
            // cannot both hold, so at most one score term is nonzero per bar, and any tie makes
            // every test false.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

            // Each of the three orders in P4 is the P5 stack with one adjacent pair swapped. They
            // are exclusive, so P4 is 4 or 0, never 8; P2 and P1 work the same way.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";

            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";

            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";

            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";

            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";

            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";

            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Each negative case is a positive order read backwards; for example, M5 reverses P5.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";

            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";

            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";

            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";            
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";

            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";

            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";

            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";

            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";

            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";

            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // Total is the single nonzero term, if any, and lies between -5 and 5. Of the 24
            // strict orders, 22 are scored. SMA2 > SMA4 > SMA1 > SMA3, its reverse, and any tie
            // all give 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 +
                M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorStick,ColorBlack");

            // AVTR is the 20-bar mean of the two-bar range and SD is its 20-bar standard
            // deviation. The two-bar range is the higher of two highs minus the lower of two lows;
            // for example, highs 12 and 13 with lows 9 and 10 give 4.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            // When Total is positive, the line is the 20-bar highest of H minus the offset, which
            // keeps it below price. Otherwise it is the 20-bar lowest of L plus the offset, so a
            // Total of 0 also takes the upper side.
            FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
            Val6.Name = "Val6";
            Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
            Val5.Name = "Val5";
            Val5.SetAttrs("crossdot");
            FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
            Val4.Name = "Val4";
            Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
            Val3.Name = "Val3";
            Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
            Val2.Name = "Val2";
            Val2.SetAttrs("crossdot");
            // Offsets step by one SD from AVTR - SD (Val1) out to AVTR + 4 SD (Val6). With H 105,
            // AVTR 4 and SD 1, the long-side terms are 102 down to 97 before the HHV is taken.
            FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
            Val1.Name = "Val1";
            Val1.SetAttrs("crossdot");

            // Regions 1 to 5 require Total > 0 and Regions 6 to 10 require Total < 0. The two sets
            // never apply on the same bar, and neither applies when Total is 0.
            FormulaData Region1 = FILLRGN(Total > 0, Val1, Val2);
            Region1.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData Region2 = FILLRGN(Total > 0, Val2, Val3);
            Region2.SetAttrs("ExtendLR,Brush#50C0C0C0");
            FormulaData Region3 = FILLRGN(Total > 0, Val3, Val4);
            Region3.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData Region4 = FILLRGN(Total > 0, Val4, Val5);
            Region4.SetAttrs("ExtendLR,Brush#60ADFF2F");
            FormulaData Region5 = FILLRGN(Total > 0, Val5, Val6);
            Region5.SetAttrs("ExtendLR,Brush#35FF0000");

            // These reuse the same Val lines, which have already switched to the LLV branch here;
            // only the brush strings differ from the long side.
            FormulaData Region6 = FILLRGN(Total < 0, Val1, Val2);
            Region6.SetAttrs("ExtendLR,Brush#4500FFFF");
            FormulaData Region7 = FILLRGN(Total < 0, Val2, Val3);
            Region7.SetAttrs("ExtendLR,Brush#70C0C0C0");
            FormulaData Region8 = FILLRGN(Total < 0, Val3, Val4);
            Region8.SetAttrs("ExtendLR,Brush#50FFFF00");
            FormulaData Region9 = FILLRGN(Total < 0, Val4, Val5);
            Region9.SetAttrs("ExtendLR,Brush#80ADFF2F");
            FormulaData Region10 = FILLRGN(Total < 0, Val5, Val6);
            Region10.SetAttrs("ExtendLR,Brush#55FF0000");

            return new FormulaPackage(new FormulaData[] { 
                Region1,Region2,Region3,Region4,Region5,Region6,Region7,Region8,Region9,Region10
            }, "");
        }

        /// <summary>
        /// This returns the same text as HK_Dev_Stop_w_EMA_Rank_1_2.LongName.
        /// </summary>
        public override string LongName
        {
            get { return "DevStop"; }
        }

        public override string Description
        {
            get { return ""; }
        }        
    }
}
