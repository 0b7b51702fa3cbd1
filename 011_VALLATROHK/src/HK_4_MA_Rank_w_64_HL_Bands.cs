/*
 * Scores each bar by the order of four moving averages of the bar's mean price, then turns that
 * score into long and short signals gated by price bands. Run sets the data provider and builds
 * the four averages. It matches their order against 22 strict rankings scored from +5 to -5 and
 * sums the matches into Total. It keeps Long only where Total is positive and the close is above a
 * shifted high band, and Short only where Total is negative and the close is below a shifted low
 * band.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_64_HL_Bands : FormulaBase
    {
        /// <summary>
        /// These are the periods that Run passes to MA for SMA1 to SMA4. The constructor registers
        /// them with the first listed values 5, 20, 60 and 120.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// Registers one Int32 parameter for each period, each under the name of the field that Run
        /// reads.
        /// </summary>
        public HK_4_MA_Rank_w_64_HL_Bands()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int32);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Int32);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Int32);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Int32);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before O, H, L and C are read below, so the series come from this provider.
            DataProvider = DP;
            // Mean of the four bar prices: for O=10, H=12, L=9 and C=11 it is 42 / 4 = 10.5.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            // With the first listed periods 5, 20, 60 and 120, SMA1 is the fastest average and
            // SMA4 the slowest.
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            // Each condition below is one strict ordering of the four averages, read from highest
            // to lowest. The orderings all differ and every comparison is strict, so at most one
            // is true on a bar, and a tie between any two averages makes all of them false.
            FormulaData P5 = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            // Orderings one swap away from the full stack score 4. For example, SMA1=105,
            // SMA2=103, SMA3=100 and SMA4=101 match Con4A alone, so P4 = 4 + 0 + 0 = 4.
            FormulaData Con4A = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative scores mirror the positive ones: each reversed ordering gets the
            // negated score, so the full reverse stack gets -5.
            FormulaData M5 = IF((SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF((SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Because at most one ranking holds, Total equals that ranking's score, between -5 and
            // 5. The orderings SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2 are not in
            // the table, so they score 0, as do ties, and both signals stay off.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // On bar t this is the mean of the highs from 4 to 9 bars earlier, so the latest four
            // bars do not move the band.
            FormulaData HBand = MA(REF(HIGH, 4), 6);
            HBand.Name = "HBand";
            HBand.SetAttrs("colorgreen");
            // Uses the same 4-bar shift and 6-bar length, applied to LOW.
            FormulaData LBand = MA(REF(LOW, 4), 6);
            LBand.Name = "LBand";
            LBand.SetAttrs("colorred");
            // Needs both a positive rank and a close above the high band; either one alone gives
            // false.
            FormulaData Long = Total > 0 & C > HBand;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Total cannot be both positive and negative, so Long and Short never hold on the same
            // bar.
            FormulaData Short = Total < 0 & C < LBand;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Shades the bars where Long holds; the Short fill below swaps the 0 and 1 bounds.
            FormulaData PlotUp5 = FILLRGN((Long > 0), 0, 1);
            PlotUp5.Name = "PlotUp5";
            PlotUp5.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn5 = FILLRGN((Short > 0), 1, 0);
            PlotDn5.Name = "PlotDn5";
            PlotDn5.SetAttrs("ExtendLR,Brush#908B008B");

            // Only the two signals and their fills go back to the caller.
            return new FormulaPackage(new FormulaData[] { Long, Short, PlotUp5, PlotDn5 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Rank";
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
