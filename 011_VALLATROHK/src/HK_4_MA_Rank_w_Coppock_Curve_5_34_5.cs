/*
 * Ranks how four moving averages of the bar's average price are ordered, from +5 when SMA1 through
 * SMA4 run from highest to lowest down to -5 when fully reversed. It then pairs that rank with an
 * oscillator built from 5- and 34-bar rates of change of the bar midpoint. Run builds every series
 * in one pass: the averages, the per-ordering scores summed into Total, then the oscillator and
 * its 3-bar average. Long and Short mark bars where the rank's sign agrees with the oscillator's
 * position against its average, and they are returned with their shaded regions.
 */
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_4_MA_Rank_w_Coppock_Curve_5_34_5 : FormulaBase
    {
        /// <summary>
        /// Periods for SMA1 to SMA4, named like the parameters registered in the constructor; they
        /// start at 0.
        /// </summary>
        public double N1 = 0;
        public double N2 = 0;
        public double N3 = 0;
        public double N4 = 0;

        public HK_4_MA_Rank_w_Coppock_Curve_5_34_5()
        {
            // One parameter per average, in the same order as SMA1 to SMA4, with defaults 5, 20,
            // 60 and 120.
            this.AddParam("N1", "5", "2", "200", "");
            this.AddParam("N2", "20", "4", "250", "");
            this.AddParam("N3", "60", "8", "300", "");
            this.AddParam("N4", "120", "10", "350", "");
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // Mean of open, high, low and close; e.g. O=10, H=12, L=9, C=11 gives 10.5.
            FormulaData Price = (O + H + L + C) / 4.0;
            Price.Name = "Price";

            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";

            // Every condition from here to M1 is one distinct strict ordering of the four
            // averages, so at most one holds on a bar and each score series is either its value or
            // 0.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            // E.g. SMA2=11, SMA1=10, SMA3=9, SMA4=8 makes only Con4C true, so P4 is 4 and every
            // other score is 0.
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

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

            // Total lies between -5 and 5; it is 0 when two averages are equal, since every
            // comparison is strict, or when no listed ordering matches.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // Coppock Curve OST indicator

            FormulaData A = ((H + L) / 2 - REF((H + L) / 2, 5)) / REF((H + L) / 2, 5);
            A.Name = "A";

            // Fractional change of the bar midpoint over 34 bars; A does the same over 5 bars,
            // e.g. midpoint 105 now against 100 five bars back gives 0.05.
            FormulaData B = ((H + L) / 2 - REF((H + L) / 2, 34)) / REF((H + L) / 2, 34);
            B.Name = "B";

            // The sum of the short and long rates of change is smoothed with a 5-bar weighted
            // average.
            FormulaData OST = WMA(A + B, 5);
            OST.Name = "OST";
            OST.SetAttrs("ColorStick");

            // 3-bar simple average of OST, used as the line OST is compared against.
            FormulaData OSTAvg = MA(OST, 3);
            OSTAvg.Name = "OSTAvg";
            OSTAvg.SetAttrs("Width2,ColorBlue");

            // Needs both a positive rank and OST above its average; a Total of 0 or OST equal to
            // OSTAvg sets neither Long nor Short.
            FormulaData Long = (Total > 0) & (OST > OSTAvg);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = (Total < 0) & (OST < OSTAvg);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Takes the Long condition with the values 0 and 1; the attributes set its extension
            // and brush.
            FormulaData PlotUp = FILLRGN(Long > 0, 0, 1);
            PlotUp.Name = "PlotUp";
            PlotUp.SetAttrs("ExtendLR,Brush#80006400");

            FormulaData PlotDn = FILLRGN(Short > 0, 0, 1);
            PlotDn.Name = "PlotDn";
            PlotDn.SetAttrs("ExtendLR,Brush#908B008B");

            // Only the two signals and their regions go into the package; Total, the averages and
            // OST stay internal.
            return new FormulaPackage(new FormulaData[] { Long, Short, PlotUp, PlotDn }, "");
        }

        /// <summary>
        /// Name shown for this formula; Description is left empty.
        /// </summary>
        public override string LongName { get { return "Rank"; } }
        public override string Description { get { return ""; } }
    }
}
