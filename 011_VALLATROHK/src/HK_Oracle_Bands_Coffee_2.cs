/*
 * Builds a chart study that scores where each close sits within a range stretched to include the
 * close two bars back, smooths that score with ten weighted averages of lengths 5 to 50, and turns
 * each average's sign into a 0-or-1 vote. The votes are summed into a 0 to 100 line with a 3-bar
 * average. Each vote also colours its own horizontal strip of a fixed ladder of levels, with the
 * longest average on top. Run computes every series in one pass from the provider it is given and
 * returns the two lines plus twenty fills as one package. LongName and Description supply the
 * study's labels.
 */
using System;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    #region Edge.UserCategory("HK") script

    /// <summary>
    /// Places the study under the "HK" user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Coffee_2 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Coffee_2() : base() { }

        /// <summary>
        /// Each series is derived from ones declared above it, so the declarations must keep their
        /// order. Only the series listed in the returned package are handed back; the bands and
        /// tracks appear there only as inputs to the fills.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the provider on the base class before any of the price and indicator calls
            // below run.
            this.DataProvider = DP;

            // Widens the bar's range to cover the close two bars earlier. With high 12, low 9 and
            // that close at 8, MaxHigh is 12 and MinLow is 8.
            JalveVel.Edge.Scripting.FormulaData MaxHigh = MAX(REF(CLOSE, 2), HIGH);	MaxHigh.Name = "MaxHigh";
            JalveVel.Edge.Scripting.FormulaData MinLow = MIN(REF(CLOSE, 2), LOW);	MinLow.Name = "MinLow";
            JalveVel.Edge.Scripting.FormulaData Range = MaxHigh - MinLow;	Range.Name = "Range";
            // Range is zero only when the high, the low and the close two bars back are all equal.
            // The Coffee numerator is then zero too, so the tiny divisor makes Coffee 0 instead of
            // dividing by zero.
            JalveVel.Edge.Scripting.FormulaData Divisor = IF(Range == 0, 0.0001, Range);	Divisor.Name = "Divisor";
            // Equals (2*CLOSE - MaxHigh - MinLow) / Range. The close lies between the bar's low
            // and high, so it lies inside [MinLow, MaxHigh], and Coffee runs from -1 at MinLow to
            // +1 at MaxHigh. Example: MaxHigh 12, MinLow 8 and close 11 give (3 - 1) / 4 = 0.5.
            JalveVel.Edge.Scripting.FormulaData Coffee = (CLOSE - MinLow - (MaxHigh - CLOSE)) / Divisor;	Coffee.Name = "Coffee";
            // Each A series is 1 while the weighted average of Coffee over that many bars is above
            // zero, and 0 otherwise, including when the average is exactly zero. The ten lengths
            // step by 5 from 5 to 50.
            JalveVel.Edge.Scripting.FormulaData A5 = IF((WMA(Coffee, 5) > 0), 1, 0);	A5.Name = "A5";
            JalveVel.Edge.Scripting.FormulaData A10 = IF((WMA(Coffee, 10) > 0), 1, 0);	A10.Name = "A10";
            JalveVel.Edge.Scripting.FormulaData A15 = IF((WMA(Coffee, 15) > 0), 1, 0);	A15.Name = "A15";
            JalveVel.Edge.Scripting.FormulaData A20 = IF((WMA(Coffee, 20) > 0), 1, 0);	A20.Name = "A20";
            JalveVel.Edge.Scripting.FormulaData A25 = IF((WMA(Coffee, 25) > 0), 1, 0);	A25.Name = "A25";
            JalveVel.Edge.Scripting.FormulaData A30 = IF((WMA(Coffee, 30) > 0), 1, 0);	A30.Name = "A30";
            JalveVel.Edge.Scripting.FormulaData A35 = IF((WMA(Coffee, 35) > 0), 1, 0);	A35.Name = "A35";
            JalveVel.Edge.Scripting.FormulaData A40 = IF((WMA(Coffee, 40) > 0), 1, 0);	A40.Name = "A40";
            JalveVel.Edge.Scripting.FormulaData A45 = IF((WMA(Coffee, 45) > 0), 1, 0);	A45.Name = "A45";
            JalveVel.Edge.Scripting.FormulaData A50 = IF((WMA(Coffee, 50) > 0), 1, 0);	A50.Name = "A50";
            // Counts the positive averages and scales the count to 0 to 100 in steps of 10. For
            // example, A5 through A30 at 1 and the rest at 0 gives 6 * 10 = 60.
            JalveVel.Edge.Scripting.FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;	Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Smooths Total with a plain 3-bar average, so this line can take values between the
            // steps of 10, such as 50, 60 and 60 averaging to about 56.7.
            JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 3);	TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            JalveVel.Edge.Scripting.FormulaData width = 11;	width.Name = "width";
            JalveVel.Edge.Scripting.FormulaData lowest = 0;	lowest.Name = "lowest";
            JalveVel.Edge.Scripting.FormulaData highest = 110;	highest.Name = "highest";
            // (110 - 0) / 11 gives 10, so band1 through band11 step down as 100, 90, and so on to
            // 10 and 0. The eleven levels bound ten strips, one per A series. Changing width,
            // lowest or highest moves every band.
            JalveVel.Edge.Scripting.FormulaData BandWidth = (highest - lowest) / width;	BandWidth.Name = "BandWidth";
            JalveVel.Edge.Scripting.FormulaData band1 = highest - BandWidth;	band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band2 = band1 - BandWidth;	band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band3 = band2 - BandWidth;	band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band4 = band3 - BandWidth;	band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band5 = band4 - BandWidth;	band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band6 = band5 - BandWidth;	band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band7 = band6 - BandWidth;	band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band8 = band7 - BandWidth;	band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band9 = band8 - BandWidth;	band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band10 = band9 - BandWidth;	band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band11 = band10 - BandWidth;	band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Each vote owns one strip: A50 takes the top one between band1 and band2, down to A5
            // between band10 and band11. The two tracks always hold the same two levels, and the
            // vote only swaps which one is first.
            JalveVel.Edge.Scripting.FormulaData track1_AR50 = IF(A50 == 1, band1, band2);	track1_AR50.Name = "track1_AR50";
            JalveVel.Edge.Scripting.FormulaData track2_AR50 = IF(A50 == 1, band2, band1);	track2_AR50.Name = "track2_AR50";
            // The up fill covers the strip on bars where the vote is 1, and the down fill covers
            // it where the vote is 0. A vote is always either 1 or 0, so on each bar a strip's
            // condition selects exactly one of its two brushes.
            JalveVel.Edge.Scripting.FormulaData up50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); up50.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData down50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); down50.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR45 = IF(A45 == 1, band2, band3);	track1_AR45.Name = "track1_AR45";
            JalveVel.Edge.Scripting.FormulaData track2_AR45 = IF(A45 == 1, band3, band2);	track2_AR45.Name = "track2_AR45";
            JalveVel.Edge.Scripting.FormulaData up45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); up45.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData down45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); down45.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR40 = IF(A40 == 1, band3, band4);	track1_AR40.Name = "track1_AR40";
            JalveVel.Edge.Scripting.FormulaData track2_AR40 = IF(A40 == 1, band4, band3);	track2_AR40.Name = "track2_AR40";
            JalveVel.Edge.Scripting.FormulaData up40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); up40.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData down40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); down40.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR35 = IF(A35 == 1, band4, band5);	track1_AR35.Name = "track1_AR35";
            JalveVel.Edge.Scripting.FormulaData track2_AR35 = IF(A35 == 1, band5, band4);	track2_AR35.Name = "track2_AR35";
            JalveVel.Edge.Scripting.FormulaData up35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); up35.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData down35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); down35.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR30 = IF(A30 == 1, band5, band6);	track1_AR30.Name = "track1_AR30";
            JalveVel.Edge.Scripting.FormulaData track2_AR30 = IF(A30 == 1, band6, band5);	track2_AR30.Name = "track2_AR30";
            JalveVel.Edge.Scripting.FormulaData up30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); up30.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData down30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); down30.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR25 = IF(A25 == 1, band6, band7);	track1_AR25.Name = "track1_AR25";
            JalveVel.Edge.Scripting.FormulaData track2_AR25 = IF(A25 == 1, band7, band6);	track2_AR25.Name = "track2_AR25";
            JalveVel.Edge.Scripting.FormulaData up25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); up25.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData down25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); down25.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR20 = IF(A20 == 1, band7, band8);	track1_AR20.Name = "track1_AR20";
            JalveVel.Edge.Scripting.FormulaData track2_AR20 = IF(A20 == 1, band8, band7);	track2_AR20.Name = "track2_AR20";
            JalveVel.Edge.Scripting.FormulaData up20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); up20.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData down20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); down20.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR15 = IF(A15 == 1, band8, band9);	track1_AR15.Name = "track1_AR15";
            JalveVel.Edge.Scripting.FormulaData track2_AR15 = IF(A15 == 1, band9, band8);	track2_AR15.Name = "track2_AR15";
            JalveVel.Edge.Scripting.FormulaData up15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); up15.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData down15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); down15.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR10 = IF(A10 == 1, band9, band10);	track1_AR10.Name = "track1_AR10";
            JalveVel.Edge.Scripting.FormulaData track2_AR10 = IF(A10 == 1, band10, band9);	track2_AR10.Name = "track2_AR10";
            JalveVel.Edge.Scripting.FormulaData up10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); up10.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData down10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); down10.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR5 = IF(A5 == 1, band10, band11);	track1_AR5.Name = "track1_AR5";
            JalveVel.Edge.Scripting.FormulaData track2_AR5 = IF(A5 == 1, band11, band10);	track2_AR5.Name = "track2_AR5";
            JalveVel.Edge.Scripting.FormulaData up5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); up5.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData down5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); down5.SetAttrs("Brush#70800000");
            // Turns off text display for the twenty track series, which serve only as boundaries
            // for the fills.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);

            // This order sets the package's series order: the two lines first, then the up and
            // down pairs from the A50 strip down to the A5 strip. The second argument is an empty
            // string.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {
			Total, TotalA, up50, down50, up45, down45, up40, down40, up35, 
			down35, up30, down30, up25, down25, up20, down20, up15, down15, up10, 
			down10, up5, down5}, "");
        }

        /// <summary>
        /// Long name reported for the study; Description below returns an empty string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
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
    #endregion
}
