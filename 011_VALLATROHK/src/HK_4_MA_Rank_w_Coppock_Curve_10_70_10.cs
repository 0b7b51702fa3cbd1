/*
 * Ranks the ordering of four simple moving averages of the average bar price from -5 to 5. It
 * pairs that rank with a momentum line built from 10- and 70-bar rates of change of the bar
 * midpoint. Run averages O, H, L and C into a price series, takes MA with periods N1 to N4, and
 * sums the scored orderings into Total. It also derives OST and its 3-bar mean. A bar is Long when
 * Total is positive and OST is above its mean, Short in the opposite case, and shaded regions mark
 * both.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_Coppock_Curve_10_70_10 : FormulaBase
    {
        /// <summary>
        /// N1 to N4 are the averaging periods for SMA1 to SMA4. The 10, 70, 10 and 3 bar lengths of
        /// the momentum line are fixed in Run, not parameters.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_4_MA_Rank_w_Coppock_Curve_10_70_10()
            : base()
        {
            this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            this.AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series of this instance is read in the lines below.
            this.DataProvider = DP;
            FormulaData PRICE = (this.O + this.H + this.L + this.C) / 4.0; PRICE.Name = @"Price";
            FormulaData SMA1 = FormulaBase.MA(PRICE, N1); SMA1.Name = @"SMA1";
            FormulaData SMA2 = FormulaBase.MA(PRICE, N2); SMA2.Name = @"SMA2";
            FormulaData SMA3 = FormulaBase.MA(PRICE, N3); SMA3.Name = @"SMA3";
            FormulaData SMA4 = FormulaBase.MA(PRICE, N4); SMA4.Name = @"SMA4";
            // Every IF demands a full strict ordering of all four averages, so the cases exclude
            // each other and equal averages satisfy none.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5.0d, 0.0d); P5.Name = @"P5"; P5.SetAttrs(@"Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4.0d, 0.0d); Con4A.Name = @"Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4.0d, 0.0d); Con4B.Name = @"Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4.0d, 0.0d); Con4C.Name = @"Con4C";
            // Only one of the three cases can be true at once, so P4 is 4 or 0.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = @"P4"; P4.SetAttrs(@"Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3.0d, 0.0d); P3.Name = @"P3"; P3.SetAttrs(@"Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2.0d, 0.0d); Con2A.Name = @"Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2.0d, 0.0d); Con2B.Name = @"Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2.0d, 0.0d); Con2C.Name = @"Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2.0d, 0.0d); Con2D.Name = @"Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = @"P2"; P2.SetAttrs(@"Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1.0d, 0.0d); Con1A.Name = @"Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1.0d, 0.0d); Con1B.Name = @"Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = @"P1"; P1.SetAttrs(@"Width2,PointDot,ColorGreen");
            // The negative ladder mirrors the positive one case for case with the averages in
            // reverse order. A fully inverted stack, SMA4 on top down to SMA1, gives -5.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5.0d, 0.0d); M5.Name = @"M5"; M5.SetAttrs(@"Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4.0d, 0.0d); ConM4A.Name = @"ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4.0d, 0.0d); ConM4B.Name = @"ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4.0d, 0.0d); ConM4C.Name = @"ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = @"M4"; M4.SetAttrs(@"Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3.0d, 0.0d); M3.Name = @"M3"; M3.SetAttrs(@"Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2.0d, 0.0d); ConM2A.Name = @"ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2.0d, 0.0d); ConM2B.Name = @"ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2.0d, 0.0d); ConM2C.Name = @"ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2.0d, 0.0d); ConM2D.Name = @"ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = @"M2"; M2.SetAttrs(@"Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1.0d, 0.0d); ConM1A.Name = @"ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1.0d, 0.0d); ConM1B.Name = @"ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = @"M1"; M1.SetAttrs(@"Width2,PointDot,ColorRed");
            // Total lies in -5..5. It is 0 on ties and on the two unscored orderings 2>4>1>3 and
            // 3>1>4>2.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = @"Total"; Total.SetAttrs(@"ColorBlack");
            // A is the fractional change of the midpoint (H+L)/2 over 10 bars. A midpoint of 110
            // against 100 ten bars earlier gives A = 0.1.
            FormulaData A = (((this.H + this.L) / (FormulaData)2.0) - FormulaBase.REF((((this.H + this.L) / (FormulaData)2.0)), 10.0)) / FormulaBase.REF((((this.H + this.L) / (FormulaData)2.0)), 10.0); A.Name = @"A";
            // B is the same change over 70 bars, so A+B mixes short and long momentum.
            FormulaData B = (((this.H + this.L) / (FormulaData)2.0) - FormulaBase.REF((((this.H + this.L) / (FormulaData)2.0)), 70.0)) / FormulaBase.REF((((this.H + this.L) / (FormulaData)2.0)), 70.0); B.Name = @"B";
            // OST weights recent A+B values more heavily over 10 bars.
            FormulaData OST = FormulaBase.WMA(A + B, 10.0); OST.Name = @"OST"; OST.SetAttrs(@"ColorStick");
            // OSTAvg is a plain 3-bar mean of OST, so OST > OSTAvg means the momentum line is
            // above its recent level.
            FormulaData OSTAvg = FormulaBase.MA(OST, 3.0); OSTAvg.Name = @"OSTAvg"; OSTAvg.SetAttrs(@"Width2,ColorBlue");
            // Long needs a positive rank and OST above its mean on the same bar. With Total 0, or
            // with OST equal to OSTAvg, the bar is neither Long nor Short.
            FormulaData Long = Total > (FormulaData)0.0d & OST > OSTAvg; Long.Name = @"Long"; Long.SetAttrs(@"ColorGreen");
            FormulaData Short = Total < (FormulaData)0.0d & OST < OSTAvg; Short.Name = @"Short"; Short.SetAttrs(@"ColorRed");
            // The 0 to 1 band is shaded on bars where Long is true.
            FormulaData PlotUp = this.FILLRGN((Long > (FormulaData)(0.0d)), 0.0d, 1.0d); PlotUp.Name = @"PlotUp"; PlotUp.SetAttrs(@"ExtendLR,Brush#80006400");
            FormulaData PlotDn = this.FILLRGN((Short > (FormulaData)(0.0d)), 0.0d, 1.0d); PlotDn.Name = @"PlotDn"; PlotDn.SetAttrs(@"ExtendLR,Brush#908B008B");
            // The package carries Long, Short and the two shaded regions. The rank ladder and
            // momentum series are intermediate values.
            return new FormulaPackage(new FormulaData[] { Long, Short, PlotUp, PlotDn }, "");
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
