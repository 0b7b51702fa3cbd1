/*
 * Draws two bands around MA of the close and two smoothed, lagged lines of the typical price. The
 * short band (length BB1) is split into rising and falling edge segments and cut into tenths. Its
 * 30% and 70% lines divide it into three shaded zones. The long band (length BB2) is shaded
 * lightly, and darker shades mark where the short band sticks out of it. A1 and A2 are shaded by
 * which is higher, and their envelope is shaded against MID1 when both lie on one side of it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dual_Area_BB_w_SpeedLines_in_Tenths : FormulaBase
    {
        /// <summary>
        /// Bar count for the short band's MA and STDP. BB2 does the same for the long band, P is
        /// the STDP multiple on both sides, N1 and N2 are the filter lengths of A1 and A2, and
        /// DISPLACE is how many bars back those filtered lines are read.
        /// </summary>
        public double BB1;
        public double BB2;
        public double P;
        public double N1;
        public double N2;
        public double DISPLACE;

        public HK_Dual_Area_BB_w_SpeedLines_in_Tenths()
        {
            base.AddParam("BB1", "20", "0", "100", "", FormulaParamType.Double);
            base.AddParam("BB2", "60", "0", "100", "", FormulaParamType.Double);
            base.AddParam("P", "2", "0", "10", "", FormulaParamType.Double);
            base.AddParam("N1", "3", "0", "100", "", FormulaParamType.Double);
            base.AddParam("N2", "5", "0", "100", "", FormulaParamType.Double);
            base.AddParam("Displace", "2", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any price series is read, because every series below is built from the
            // provider's data.
            this.DataProvider = DP;
            FormulaData MID1 = MA(CLOSE, BB1);
            MID1.Name = "MID1";
            MID1.SetAttrs("width3,ColorGreen");
            // Example: MID1 = 100, STDP = 3 and P = 2 give UPPER1 = 106 and LOWER1 = 94.
            FormulaData UPPER1 = MID1 + (FormulaData)P * STDP(CLOSE, BB1);
            UPPER1.Name = "UPPER1";
            UPPER1.SetAttrs("Width3,ColorYellow");
            FormulaData LOWER1 = MID1 - (FormulaData)P * STDP(CLOSE, BB1);
            LOWER1.Name = "LOWER1";
            LOWER1.SetAttrs("Width3,ColorYellow");
            // Both this and the next split use strict comparisons. A bar where UPPER1 equals its
            // previous value falls into neither Upper1a nor Upper1b and leaves a gap; Lower1a and
            // Lower1b behave the same way.
            FormulaData Upper1a = IF(UPPER1 > REF(UPPER1, 1), UPPER1, double.NaN);
            Upper1a.Name = "Upper1a";
            Upper1a.SetAttrs("ColorOrange,Partline,Width3");
            FormulaData Upper1b = IF(UPPER1 < REF(UPPER1, 1), UPPER1, double.NaN);
            Upper1b.Name = "Upper1b";
            Upper1b.SetAttrs("ColorBrown,Partline,Width3");
            FormulaData Lower1a = IF(LOWER1 > REF(LOWER1, 1), LOWER1, double.NaN);
            Lower1a.Name = "Lower1a";
            Lower1a.SetAttrs("ColorOrange,Partline,Width3");
            FormulaData Lower1b = IF(LOWER1 < REF(LOWER1, 1), LOWER1, double.NaN);
            Lower1b.Name = "Lower1b";
            Lower1b.SetAttrs("ColorBrown,Partline,Width3");
            // With the example band, Height = 12, so B3 = 94 + 3.6 = 97.6 and B7 = 94 + 8.4 =
            // 102.4. B5 always lands on MID1 because the band is symmetric about it.
            FormulaData Height = UPPER1 - LOWER1;
            Height.Name = "Height";
            FormulaData B1 = LOWER1 + Height * (FormulaData)0.1;
            B1.Name = "B1";
            B1.SetAttrs("Width1,ColorBrown");
            FormulaData B2 = LOWER1 + Height * (FormulaData)0.2;
            B2.Name = "B2";
            B2.SetAttrs("Width1,ColorRed");
            FormulaData B3 = LOWER1 + Height * (FormulaData)0.3;
            B3.Name = "B3";
            B3.SetAttrs("Width2,ColorGreen");
            FormulaData B4 = LOWER1 + Height * (FormulaData)0.4;
            B4.Name = "B4";
            B4.SetAttrs("Width1,ColorBlue");
            FormulaData B5 = LOWER1 + Height * (FormulaData)0.5;
            B5.Name = "B5";
            B5.SetAttrs("Width3,ColorGreen");
            FormulaData B6 = LOWER1 + Height * (FormulaData)0.6;
            B6.Name = "B6";
            B6.SetAttrs("Width1,ColorBlue");
            FormulaData B7 = LOWER1 + Height * (FormulaData)0.7;
            B7.Name = "B7";
            B7.SetAttrs("Width2,ColorGreen");
            FormulaData B8 = LOWER1 + Height * (FormulaData)0.8;
            B8.Name = "B8";
            B8.SetAttrs("Width1,ColorRed");
            FormulaData B9 = LOWER1 + Height * (FormulaData)0.9;
            B9.Name = "B9";
            B9.SetAttrs("Width1,ColorBrown");
            // A constant condition of 1.0 fills every bar. Band1 covers the top 30% of the band
            // (UPPER1 to B7), Band2 the middle 40% (B7 to B3) and Band3 the bottom 30%.
            FormulaData Band1 = FILLRGN(1.0, UPPER1, B7);
            Band1.SetAttrs("ExtendLR,Brush#4090EE90");
            FormulaData Band2 = FILLRGN(1.0, B7, B3);
            Band2.SetAttrs("ExtendLR,Brush#40FFFF00");
            FormulaData Band3 = FILLRGN(1.0, B3, LOWER1);
            Band3.SetAttrs("ExtendLR,Brush#40F08080");
            SETTEXTVISIBLE(UPPER1, false);
            SETTEXTVISIBLE(LOWER1, false);
            SETTEXTVISIBLE(B1, false);
            SETTEXTVISIBLE(B2, false);
            SETTEXTVISIBLE(B3, false);
            SETTEXTVISIBLE(B4, false);
            SETTEXTVISIBLE(B5, false);
            SETTEXTVISIBLE(B6, false);
            SETTEXTVISIBLE(B7, false);
            SETTEXTVISIBLE(B8, false);
            SETTEXTVISIBLE(B9, false);
            FormulaData MID2 = MA(CLOSE, BB2);
            MID2.Name = "MID2";
            MID2.SetAttrs("Width3,ColorRed");
            FormulaData UPPER2 = MID2 + (FormulaData)P * STDP(CLOSE, BB2);
            UPPER2.Name = "UPPER2";
            UPPER2.SetAttrs("Width2,ColorBlue");
            FormulaData LOWER2 = MID2 - (FormulaData)P * STDP(CLOSE, BB2);
            LOWER2.Name = "LOWER2";
            LOWER2.SetAttrs("Width2,ColorBlue");
            FormulaData Band = FILLRGN(1.0, LOWER2, UPPER2);
            Band.SetAttrs("Brush#10D3D3D3");
            // Filled only on bars where the short band's upper edge is above the long band's; Dn
            // mirrors this below LOWER2.
            FormulaData Up = FILLRGN(UPPER1 > UPPER2, UPPER1, UPPER2);
            Up.SetAttrs("Brush#65A9A9A9");
            FormulaData Dn = FILLRGN(LOWER1 < LOWER2, LOWER1, LOWER2);
            Dn.SetAttrs("Brush#65A9A9A9");
            // The typical price is filtered over N1 bars and then read DISPLACE bars back, so A1
            // trails the filter output by that many bars. A2 does the same with N2.
            FormulaData A1 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / (FormulaData)3, N1), DISPLACE);
            A1.Name = "A1";
            A1.SetAttrs("width3,ColorBlue");
            FormulaData A2 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / (FormulaData)3, N2), DISPLACE);
            A2.Name = "A2";
            A2.SetAttrs("width3,ColorRed");
            // Bars where A1 equals A2 get neither BandA1 nor BandA2.
            FormulaData BandA1 = FILLRGN(A1 > A2, A1, A2);
            BandA1.SetAttrs("Brush#FF0000FF");
            FormulaData BandA2 = FILLRGN(A2 > A1, A1, A2);
            BandA2.SetAttrs("Brush#FFFF0000");
            FormulaData SLMx = MAX(new[] { A1, A2 });
            SLMx.Name = "SLMx";
            FormulaData SLMn = MIN(new[] { A1, A2 });
            SLMn.Name = "SLMn";
            // SLMn > MID1 holds only when both filtered lines are above MID1, and SLMx < MID1 only
            // when both are below. A bar where MID1 lies between them gets neither fill.
            FormulaData BandSLMn = FILLRGN(SLMn > MID1, SLMn, MID1);
            BandSLMn.SetAttrs("Brush#2000FF00");
            FormulaData BandSLMx = FILLRGN(SLMx < MID1, MID1, SLMx);
            BandSLMx.SetAttrs("Brush#20FF0000");
            // UPPER1, LOWER1, Height, SLMx and SLMn are not returned; they show only through the
            // series built from them.
            return new FormulaPackage(new[] { MID1, Upper1a, Upper1b, Lower1a, Lower1b, B1, B2, B3, B4, B5, B6, B7, B8, B9, Band1, Band2, Band3, MID2, UPPER2, LOWER2, Band, Up, Dn, A1, A2, BandA1, BandA2, BandSLMn, BandSLMx }, "");
        }

        public override string LongName => "Bands";
        public override string Description => "";
    }

}
