/*
 * Ranks four weighted moving averages of the bar's average price and turns their order into a
 * score from -5 to 5. It then builds six stepped stop bands from the two-bar range, placed below
 * price when the score is positive and above it otherwise. The score also chooses which of two
 * fill sets is shaded. The four lengths are public fields read in Run and registered as parameters
 * in the constructor.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Dev_Stop_w_Weighted_MA_Rank : FormulaBase
    {
        public override string LongName
        {
            get
            {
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


        /// <summary>
        /// The lengths of the four weighted averages, read by Run in order from SMA1 to SMA4.
        /// </summary>
        public double N1, N2, N3, N4;
        /// <summary>
        /// Registers one parameter per length field, under the same name as the field, each with
        /// three string values.
        /// </summary>
        public HK_Dev_Stop_w_Weighted_MA_Rank()
        {
            this.AddParam("N1", "5", "2", "200");
            this.AddParam("N2", "20", "4", "250");
            this.AddParam("N3", "60", "8", "300");
            this.AddParam("N4", "120", "16", "350");
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // Price is (O+H+L+C)/4 on each bar, and all four averages are taken over this one
            // series.
            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            FormulaData SMA1 = WEIGHTEDMA(Price, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = WEIGHTEDMA(Price, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = WEIGHTEDMA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = WEIGHTEDMA(Price, N4); SMA4.Name = "SMA4";





            // Each condition is one strict ordering of the four averages, from highest to lowest,
            // so at most one matches on a bar. There are 22 such orderings, 11 positive and 11
            // negative; reversing an ordering negates its score, for example 1-2-3-4 gives 5 and
            // 4-3-2-1 gives -5. The orderings 2-4-1-3 and 3-1-4-2 score 0, as does any tie.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");



            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            // Summing the three exclusive conditions yields 4 when one of them holds and 0
            // otherwise.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");


            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            // Four orderings score 2, among them 3-1-2-4, so SMA3=11, SMA1=10, SMA2=9 and SMA4=8
            // gives P2=2.
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");


            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");





            // Mirror of the positive side: each negative condition is the reverse of a positive
            // one.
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







            // Because the conditions are exclusive, Total equals the single matched score. In the
            // example above Total is 2, so the bands below choose their lower, long-side branch.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorStick,ColorBlack");




            // AVTR is the 20-bar average and SD the 20-bar standard deviation of the highest high
            // minus lowest low over this and the previous bar.
            FormulaData AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD((HHV(H, 2) - LLV(L, 2)), 20);
            SD.Name = "SD";


            // For a positive Total each band is the 20-bar highest of H minus AVTR minus k·SD.
            // Otherwise, with 0 included, it is the 20-bar lowest of L plus AVTR plus k·SD.
            // Because SD is never negative, Val1 through Val6 step away from price in order.
            FormulaData Val6 = IF((Total > 0), HHV((H - AVTR) - (4 * SD), 20), LLV((L + AVTR) + (4 * SD), 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF((Total > 0), HHV((H - AVTR) - (3 * SD), 20), LLV((L + AVTR) + (3 * SD), 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
            FormulaData Val4 = IF((Total > 0), HHV((H - AVTR) - (2 * SD), 20), LLV((L + AVTR) + (2 * SD), 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF((Total > 0), HHV((H - AVTR) - (SD), 20), LLV((L + AVTR) + (SD), 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF((Total > 0), HHV((H - AVTR), 20), LLV((L + AVTR), 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            FormulaData Val1 = IF((Total > 0), HHV((H - AVTR) + (SD), 20), LLV((L + AVTR) - (SD), 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

            // Shades between adjacent bands only where Total is above 0. A Total of 0 is shaded by
            // neither set.
            FormulaData FillR = FILLRGN((Total > 0), Val1, Val2); FillR.SetAttrs("ExtendLR,Brush#2500FFFF");
            FormulaData FillO = FILLRGN((Total > 0), Val2, Val3); FillO.SetAttrs("ExtendLR,Brush#25C0C0C0");
            FormulaData FillY = FILLRGN((Total > 0), Val3, Val4); FillY.SetAttrs("ExtendLR,Brush#25FFFF00");
            FormulaData FillG = FILLRGN((Total > 0), Val4, Val5); FillG.SetAttrs("ExtendLR,Brush#25ADFF2F");
            FormulaData FillL = FILLRGN((Total > 0), Val5, Val6); FillL.SetAttrs("ExtendLR,Brush#25FF0000");

            // The same band pairs for Total below 0, drawn with their own brush strings.
            FormulaData FillR2 = FILLRGN((Total < 0), Val1, Val2); FillR2.SetAttrs("ExtendLR,Brush#4500FFFF");
            FormulaData FillO2 = FILLRGN((Total < 0), Val2, Val3); FillO2.SetAttrs("ExtendLR,Brush#45C0C0C0");
            FormulaData FillY2 = FILLRGN((Total < 0), Val3, Val4); FillY2.SetAttrs("ExtendLR,Brush#45FFFF00");
            FormulaData FillG2 = FILLRGN((Total < 0), Val4, Val5); FillG2.SetAttrs("ExtendLR,Brush#45ADFF2F");
            FormulaData FillL2 = FILLRGN((Total < 0), Val5, Val6); FillL2.SetAttrs("ExtendLR,Brush#45FF0000");



            FormulaPackage Results;
            // Only the bands and fills are returned; the averages, ranking series, Total, AVTR and
            // SD are intermediates.
            Results = new FormulaPackage(new FormulaData[] { Val6, Val5, Val4, Val3, Val2, Val1, FillR, FillO, FillY, FillG, FillL, FillR2, FillO2, FillY2, FillG2, FillL2   }, "");
            return Results;

        }
    }
}
