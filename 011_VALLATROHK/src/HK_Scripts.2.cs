/*
 * Three chart formulas that mark long and short regions by pairing a trend filter with a
 * slope-momentum filter. The first two score the order of four moving averages of the bar's mean
 * price (O+H+L+C)/4 from -5 to +5. Each then requires the close's normalized regression slope to
 * have crossed above its own average more recently than below it (long), or the reverse (short).
 * Those two differ only in whether Event fires at the start of a long or a short region. The third
 * uses a 65-bar close-average test as its trend filter and returns the regions themselves.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Long-entry variant: Event fires on the first bar of each long region, while both long and
    /// short regions are still shaded.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Division_System_w_4MA_Rank_Long : FormulaBase
    {

        /// <summary>
        /// N is the regression length for the slope ratio, N1 the averaging length applied to that
        /// ratio, and N2 to N5 the lengths of SMA1 to SMA4.
        /// </summary>
        public double N;
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;



        public HK_PS_Division_System_w_4MA_Rank_Long()
        {
            AddParam("N", "63", "2", "100");
            AddParam("N1", "13", "2", "100");
            AddParam("N2", "5", "2", "200");
            AddParam("N3", "20", "4", "250");
            AddParam("N4", "60", "8", "300");
            AddParam("N5", "120", "16", "350");
        }

        /// <summary>
        /// Every output is a whole series computed in one pass; there is no per-bar state kept
        /// between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The average of open, high, low and close feeds all four moving averages, so the
            // ranking reacts to the whole bar and not just the close.
            var Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            var SMA1 = MA(Price, N2);
            SMA1.Name = "SMA1";
            var SMA2 = MA(Price, N3);
            SMA2.Name = "SMA2";
            var SMA3 = MA(Price, N4);
            SMA3.Name = "SMA3";
            var SMA4 = MA(Price, N5);
            SMA4.Name = "SMA4";

            var TC = C;

            // Each IF tests one strict ordering of SMA1..SMA4 and yields its score or 0. Because
            // the orderings are distinct and strict, at most one term is non-zero on a bar. For
            // example, SMA1>SMA2>SMA3>SMA4 (short averages above long ones) gives 5, and the full
            // reverse at M5 gives -5.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            // Scores of the same size come from several orderings, so they are summed into one
            // series. Since they are exclusive, P4 is either 4 or 0.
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
            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0)
            ; ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // Total equals the single matching score. SMA2>SMA4>SMA1>SMA3, SMA3>SMA1>SMA4>SMA2 and
            // any tie between averages match no condition, so they give 0 and block both Long and
            // Short.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            // The linear-regression slope over N bars is divided by the close, so the slope
            // becomes a fraction of price and compares across price levels. For example, a slope
            // of 0.5 at a close of 100 gives 0.005.
            var slopeRatio = SLOPELR(TC, N) / TC; slopeRatio.Name = "var1";
            var aboveAverage = (slopeRatio > MA(slopeRatio, N1)); aboveAverage.Name = "a";
            var belowAverage = (slopeRatio < MA(slopeRatio, N1)); belowAverage.Name = "b";
            // BARSSINCE counts bars since its condition was last true. Long needs the ratio's
            // latest move above its N1 average to be more recent than its latest move below it.
            // For example, above 2 bars ago and below 5 bars ago gives 2<5, so the momentum phase
            // is up. The trend score must also be positive.
            var Long = (BARSSINCE(aboveAverage) < BARSSINCE(belowAverage) & Total > 0); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = (BARSSINCE(aboveAverage) > BARSSINCE(belowAverage) & Total < 0); Short.Name = "Short"; Short.SetAttrs("ColorRed");



            // The shaded band spans 0 to the 0/1 Long series, only on bars where Long holds.
            var LongFill = FILLRGN(Long > 0, 0, Long); LongFill.SetAttrs("Brush#50008000");
            var ShortFill = FILLRGN(Short > 0, 0, Short); ShortFill.SetAttrs("Brush#50800000");

            // Long is 0 or 1, so crossing 0.5 happens exactly on the first bar of a long region.
            var Event = CROSS(Long, 0.5); Event.Name = "Event";

            // Only the two fills and Event are returned. The named intermediate series are not
            // returned as outputs.
            return new FormulaPackage(new FormulaData[] {
            LongFill, ShortFill, Event
        }, "");
        }
        public override string LongName
        {
            get
            {
                return "Event";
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


    /// <summary>
    /// Short-entry twin of the class above, with identical parameters, score, filters and fills.
    /// Only the series that drives Event differs, so any change to the scoring must be made in both
    /// classes.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Division_System_w_4MA_Rank_Short : FormulaBase
    {

        public double N;
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;



        public HK_PS_Division_System_w_4MA_Rank_Short()
        {
            AddParam("N", "63", "2", "100");
            AddParam("N1", "13", "2", "100");
            AddParam("N2", "5", "2", "200");
            AddParam("N3", "20", "4", "250");
            AddParam("N4", "60", "8", "300");
            AddParam("N5", "120", "16", "350");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Same mean-price input as the long variant, so both variants rank identical averages.
            var Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            var SMA1 = MA(Price, N2);
            SMA1.Name = "SMA1";
            var SMA2 = MA(Price, N3);
            SMA2.Name = "SMA2";
            var SMA3 = MA(Price, N4);
            SMA3.Name = "SMA3";
            var SMA4 = MA(Price, N5);
            SMA4.Name = "SMA4";

            var TC = C;

            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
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
            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0)
            ; ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // The same exclusive-ordering sum as the long variant applies: the value is the one
            // matching score, or 0 for unmatched orderings and ties.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            var slopeRatio = SLOPELR(TC, N) / TC; slopeRatio.Name = "var1";
            var aboveAverage = (slopeRatio > MA(slopeRatio, N1)); aboveAverage.Name = "a";
            var belowAverage = (slopeRatio < MA(slopeRatio, N1)); belowAverage.Name = "b";
            // Short mirrors Long: the slope ratio dropped below its average more recently than it
            // rose above it, and the trend score is negative.
            var Long = (BARSSINCE(aboveAverage) < BARSSINCE(belowAverage) & Total > 0); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = (BARSSINCE(aboveAverage) > BARSSINCE(belowAverage) & Total < 0); Short.Name = "Short"; Short.SetAttrs("ColorRed");



            var LongFill = FILLRGN(Long > 0, 0, Long); LongFill.SetAttrs("Brush#50008000");
            var ShortFill = FILLRGN(Short > 0, 0, Short); ShortFill.SetAttrs("Brush#50800000");

            // Short is 0 or 1, so Event marks the first bar of each short region instead of each
            // long one.
            var Event = CROSS(Short, 0.5); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] {
            LongFill, ShortFill, Event
        }, "");
        }
        public override string LongName
        {
            get
            {
                return "Event";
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

    /// <summary>
    /// Regime variant that swaps the moving-average ranking for a persistence test against a 65-bar
    /// average of the close. It returns the Long and Short lines with their fills, and no Event.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Division_System_w_65CC : FormulaBase
    {

        public double N;
        /// <summary>
        /// Here N2 is the averaging length for the slope ratio, the role N1 plays in the classes
        /// above.
        /// </summary>
        public double N2;



        public HK_PS_Division_System_w_65CC()
        {
            AddParam("N", "63", "2", "100");
            AddParam("N2", "13", "2", "100");

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // SUM over 5 bars of a true/false test counts hits, and "> 4" means all five of the
            // last five closes. All five below the 65-bar average gives -1, all five above gives
            // +1, and anything mixed gives 0. For example, 4 of 5 above gives 0. The below test is
            // checked first, though both cannot hold together.
            var TD = IF(SUM((C < MA(C, 65)), 5) > 4, -1,
            IF(SUM((C > MA(C, 65)), 5) > 4, 1
            , 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");

            // Same price-normalized N-bar regression slope as the ranking variants, taken directly
            // on the close.
            var slopeRatio = SLOPELR(C, N) / C; slopeRatio.Name = "var1";
            var aboveAverage = (slopeRatio > MA(slopeRatio, N2)); aboveAverage.Name = "a";
            var belowAverage = (slopeRatio < MA(slopeRatio, N2)); belowAverage.Name = "b";
            // Long and Short use TD in place of the ranking score: the momentum phase must agree
            // with five straight closes on the matching side of the 65-bar average.
            var Long = (BARSSINCE(aboveAverage) < BARSSINCE(belowAverage) & TD > 0); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = (BARSSINCE(aboveAverage) > BARSSINCE(belowAverage) & TD < 0); Short.Name = "Short"; Short.SetAttrs("ColorRed");

            var LongFill = FILLRGN(Long > 0, 0, Long); LongFill.SetAttrs("Brush#50008000");
            var ShortFill = FILLRGN(Short > 0, 0, Short); ShortFill.SetAttrs("Brush#50800000");

            // The raw 0/1 Long and Short series are returned alongside their fills, so the regions
            // can be read as values as well as seen as shading.
            return new FormulaPackage(new FormulaData[] {
            Long, Short, LongFill, ShortFill
        }, "");
        }
        /// <summary>
        /// This name differs from the "Event" used by the two ranking variants, which matches an
        /// output set with no Event series.
        /// </summary>
        public override string LongName
        {
            get
            {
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
