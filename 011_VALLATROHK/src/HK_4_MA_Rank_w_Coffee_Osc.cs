/*
 * Scores how four simple moving averages of the bar's average price are ordered, and combines that
 * score with a smoothed close-location oscillator to mark long and short bars. Run averages O, H,
 * L and C into one price series and applies MA with periods N1 to N4. It turns the ordering of
 * SMA1 to SMA4 into a rank from -5 to 5. Separately, it places the close inside a high/low band
 * and smooths the result with WMA over N6. Long and Short need the rank and the smoothed
 * oscillator to agree in sign, and shaded regions mark those bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_Coffee_Osc : FormulaBase
    {
        /// <summary>
        /// N1 to N4 are the four averaging periods, N5 is how many bars back the reference close is
        /// taken, and N6 is the WMA length. Each is registered in the constructor under the same
        /// name.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public HK_4_MA_Rank_w_Coffee_Osc()
            : base()
        {
            // The first value after each name rises from 5 to 20, 60 and 120 across N1 to N4, so
            // with these values SMA1 follows price most closely and SMA4 least.
            this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            this.AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
            this.AddParam("N5", "2", "1", "100", "", FormulaParamType.Integer);
            this.AddParam("N6", "4", "2", "200", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // A bar with O 10, H 12, L 8 and C 10 gives Price (10+12+8+10)/4 = 10.
            FormulaData PRICE = (this.O + this.H + this.L + this.C) / 4.0; PRICE.Name = @"Price";
            FormulaData SMA1 = FormulaBase.MA(PRICE, N1); SMA1.Name = @"SMA1";
            FormulaData SMA2 = FormulaBase.MA(PRICE, N2); SMA2.Name = @"SMA2";
            FormulaData SMA3 = FormulaBase.MA(PRICE, N3); SMA3.Name = @"SMA3";
            FormulaData SMA4 = FormulaBase.MA(PRICE, N4); SMA4.Name = @"SMA4";
            // Each IF tests one complete strict ordering of the four averages, so at most one case
            // in the whole ladder is true on a bar. Any tie between two averages makes every case
            // false.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5.0d, 0.0d); P5.Name = @"P5"; P5.SetAttrs(@"Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4.0d, 0.0d); Con4A.Name = @"Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4.0d, 0.0d); Con4B.Name = @"Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4.0d, 0.0d); Con4C.Name = @"Con4C";
            // Con4A, Con4B and Con4C cannot hold together, so their sum is 4 or 0, never 8 or 12.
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
            // Each negative case is the exact reverse of a positive one; for example ConM4A's
            // 3>4>2>1 reverses Con4A's 1>2>4>3. Reversing the order of the averages therefore
            // flips the sign of Total.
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
            // Total takes one of -5 to 5. 22 of the 24 orderings are scored, so the orderings
            // 2>4>1>3 and 3>1>4>2, and any tie, leave Total at 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = @"Total"; Total.SetAttrs(@"ColorBlack");
            // The band runs from the close N5 bars back to the current high or low, whichever
            // extends it. With a reference close of 12 and a high of 11, MaxHigh is 12.
            FormulaData MaxHigh = FormulaBase.MAX(FormulaBase.REF(this.CLOSE, N5), this.HIGH); MaxHigh.Name = @"MaxHigh";
            FormulaData MinLow = FormulaBase.MIN(FormulaBase.REF(this.CLOSE, N5), this.LOW); MinLow.Name = @"MinLow";
            FormulaData Range = MaxHigh - MinLow; Range.Name = @"Range";
            // When the high, the low and the reference close are all equal, Range is 0, and 0.0001
            // is used instead to keep the division finite.
            FormulaData Divisor = IF(Range == 0.0d, 0.0001, Range); Divisor.Name = @"Divisor";
            // Coffee is (2*C - MaxHigh - MinLow)/Range. It is positive when the close sits in the
            // upper half of the band. With C 10, MinLow 9 and MaxHigh 12, it gives (1 - 2)/3 =
            // -0.33.
            FormulaData Coffee = (this.CLOSE - MinLow - (MaxHigh - this.CLOSE)) / Divisor; Coffee.Name = @"Coffee";
            FormulaData CAvg = FormulaBase.WMA(Coffee, N6); CAvg.Name = @"CAvg";
            // Both conditions must hold on the same bar. A Total of 0 or a CAvg of exactly 0
            // leaves the bar neither Long nor Short.
            FormulaData Long = Total > (FormulaData)0.0d & CAvg > (FormulaData)0.0d; Long.Name = @"Long";
            FormulaData Short = Total < (FormulaData)0.0d & CAvg < (FormulaData)0.0d; Short.Name = @"Short";
            // The region between 0 and 1 is shaded on bars where Long is true.
            FormulaData PlotUp = this.FILLRGN((Long > (FormulaData)(0.0d)), 0.0d, 1.0d); PlotUp.Name = @"PlotUp"; PlotUp.SetAttrs(@"ExtendLR,Brush#80006400");
            FormulaData PlotDn = this.FILLRGN((Short > (FormulaData)(0.0d)), 1.0d, 0.0d); PlotDn.Name = @"PlotDn"; PlotDn.SetAttrs(@"ExtendLR,Brush#908B008B");
            // Only Long, Short and the two shaded regions go into the package. Total, the averages
            // and Coffee are intermediate series.
            return new FormulaPackage(new FormulaData[] { Long, Short, PlotUp, PlotDn }, "");
        }

        /// <summary>
        /// Both rank indicators shown here report the same LongName, "Rank".
        /// </summary>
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
