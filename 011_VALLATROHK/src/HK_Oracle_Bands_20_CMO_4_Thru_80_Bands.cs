/*
 * Scores the close against twenty momentum readings and draws the results as a stack of coloured
 * horizontal stripes. For each lookback from 4 to 80 bars in steps of 4, the bar-to-bar rises and
 * falls of C are summed into a Chande-style oscillator B, and A marks whether that oscillator is
 * non-negative. The twenty A flags are added into Total. The stripes sit on fixed levels from 40
 * down to -2: one row per lookback, longest at the top, plus a bottom row that shows whether Total
 * grew since the previous bar. Run returns only the track lines and fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Bands
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_CMO_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Parameterless constructor. The class keeps no fields of its own, and all the work
        /// happens in Run.
        /// </summary>
        public HK_Oracle_Bands_20_CMO_4_Thru_80_Bands() { }
        /// <summary>
        /// Builds every series in a fixed order, because each expression uses series built above
        /// it: price deltas, windowed sums, oscillators, flags, band levels, then the tracks and
        /// fills. It returns the drawable series as one package. Each call recomputes everything
        /// from the supplied provider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before any series expression is built,
            // because C, REF, SUM and the other inherited helpers below are evaluated after this
            // assignment.
            DataProvider = DP;
            // Upward move per bar: the amount the close rose over the prior close, otherwise 0.
            // For example, closes of 10 then 12 give inc 2 and dec 0. A bar with an unchanged
            // close contributes 0 to both inc and dec.
            FormulaData inc = (IF(C > REF(C, 1), C - REF(C, 1), 0));
            inc.Name = ("inc");
            // Downward move per bar, the mirror of inc. Closes of 12 then 9 give dec 3 and inc 0.
            // At least one of inc and dec is 0 on every bar.
            FormulaData dec = (IF(REF(C, 1) > C, REF(C, 1) - C, 0));
            dec.Name = ("dec");
            // The first and shortest window, 4 bars. Each later window adds 4 bars, up to 80 for
            // the twentieth.
            FormulaData sumInc1 = (SUM(inc, 4));
            sumInc1.Name = ("sumInc1");
            FormulaData sumDec1 = (SUM(dec, 4));
            sumDec1.Name = ("sumDec1");
            // The oscillator is (up − down) / (up + down) × 100, so it ranges from -100 to 100.
            // For example, ups of 1, 0, 2, 0 and downs of 0, 1, 0, 0 give (3 − 1) / 4 × 100 = 50.
            // When both sums are 0 (a flat close across the window), the IF returns 0 instead of
            // dividing by zero.
            FormulaData B1 = (IF(sumInc1 + sumDec1 == 0, 0, ((sumInc1 - sumDec1) / (sumInc1 + sumDec1)) * 100));
            B1.Name = ("B1");
            // Second window, 8 bars. The same inc and dec series feed every window, so only the
            // SUM length changes from block to block.
            FormulaData sumInc2 = (SUM(inc, 8));
            sumInc2.Name = ("sumInc2");
            FormulaData sumDec2 = (SUM(dec, 8));
            sumDec2.Name = ("sumDec2");
            // Same formula and zero guard as B1, on the 8-bar sums. Every Bn below repeats this
            // shape with its own pair of sums.
            FormulaData B2 = (IF(sumInc2 + sumDec2 == 0, 0, ((sumInc2 - sumDec2) / (sumInc2 + sumDec2)) * 100));
            B2.Name = ("B2");
            FormulaData sumInc3 = (SUM(inc, 12));
            sumInc3.Name = ("sumInc3");
            FormulaData sumDec3 = (SUM(dec, 12));
            sumDec3.Name = ("sumDec3");
            FormulaData B3 = (IF(sumInc3 + sumDec3 == 0, 0, ((sumInc3 - sumDec3) / (sumInc3 + sumDec3)) * 100));
            B3.Name = ("B3");
            FormulaData sumInc4 = (SUM(inc, 16));
            sumInc4.Name = ("sumInc4");
            FormulaData sumDec4 = (SUM(dec, 16));
            sumDec4.Name = ("sumDec4");
            FormulaData B4 = (IF(sumInc4 + sumDec4 == 0, 0, ((sumInc4 - sumDec4) / (sumInc4 + sumDec4)) * 100));
            B4.Name = ("B4");
            FormulaData sumInc5 = (SUM(inc, 20));
            sumInc5.Name = ("sumInc5");
            FormulaData sumDec5 = (SUM(dec, 20));
            sumDec5.Name = ("sumDec5");
            FormulaData B5 = (IF(sumInc5 + sumDec5 == 0, 0, ((sumInc5 - sumDec5) / (sumInc5 + sumDec5)) * 100));
            B5.Name = ("B5");
            FormulaData sumInc6 = (SUM(inc, 24));
            sumInc6.Name = ("sumInc6");
            FormulaData sumDec6 = (SUM(dec, 24));
            sumDec6.Name = ("sumDec6");
            FormulaData B6 = (IF(sumInc6 + sumDec6 == 0, 0, ((sumInc6 - sumDec6) / (sumInc6 + sumDec6)) * 100));
            B6.Name = ("B6");
            FormulaData sumInc7 = (SUM(inc, 28));
            sumInc7.Name = ("sumInc7");
            FormulaData sumDec7 = (SUM(dec, 28));
            sumDec7.Name = ("sumDec7");
            FormulaData B7 = (IF(sumInc7 + sumDec7 == 0, 0, ((sumInc7 - sumDec7) / (sumInc7 + sumDec7)) * 100));
            B7.Name = ("B7");
            FormulaData sumInc8 = (SUM(inc, 32));
            sumInc8.Name = ("sumInc8");
            FormulaData sumDec8 = (SUM(dec, 32));
            sumDec8.Name = ("sumDec8");
            FormulaData B8 = (IF(sumInc8 + sumDec8 == 0, 0, ((sumInc8 - sumDec8) / (sumInc8 + sumDec8)) * 100));
            B8.Name = ("B8");
            FormulaData sumInc9 = (SUM(inc, 36));
            sumInc9.Name = ("sumInc9");
            FormulaData sumDec9 = (SUM(dec, 36));
            sumDec9.Name = ("sumDec9");
            FormulaData B9 = (IF(sumInc9 + sumDec9 == 0, 0, ((sumInc9 - sumDec9) / (sumInc9 + sumDec9)) * 100));
            B9.Name = ("B9");
            // The 40-bar window is the tenth. Rows for windows 4 to 40 are later filled with a
            // different brush pair from rows for windows 44 to 80.
            FormulaData sumInc10 = (SUM(inc, 40));
            sumInc10.Name = ("sumInc10");
            FormulaData sumDec10 = (SUM(dec, 40));
            sumDec10.Name = ("sumDec10");
            FormulaData B10 = (IF(sumInc10 + sumDec10 == 0, 0, ((sumInc10 - sumDec10) / (sumInc10 + sumDec10)) * 100));
            B10.Name = ("B10");
            FormulaData sumInc11 = (SUM(inc, 44));
            sumInc11.Name = ("sumInc11");
            FormulaData sumDec11 = (SUM(dec, 44));
            sumDec11.Name = ("sumDec11");
            FormulaData B11 = (IF(sumInc11 + sumDec11 == 0, 0, ((sumInc11 - sumDec11) / (sumInc11 + sumDec11)) * 100));
            B11.Name = ("B11");
            FormulaData sumInc12 = (SUM(inc, 48));
            sumInc12.Name = ("sumInc12");
            FormulaData sumDec12 = (SUM(dec, 48));
            sumDec12.Name = ("sumDec12");
            FormulaData B12 = (IF(sumInc12 + sumDec12 == 0, 0, ((sumInc12 - sumDec12) / (sumInc12 + sumDec12)) * 100));
            B12.Name = ("B12");
            FormulaData sumInc13 = (SUM(inc, 52));
            sumInc13.Name = ("sumInc13");
            FormulaData sumDec13 = (SUM(dec, 52));
            sumDec13.Name = ("sumDec13");
            FormulaData B13 = (IF(sumInc13 + sumDec13 == 0, 0, ((sumInc13 - sumDec13) / (sumInc13 + sumDec13)) * 100));
            B13.Name = ("B13");
            FormulaData sumInc14 = (SUM(inc, 56));
            sumInc14.Name = ("sumInc14");
            FormulaData sumDec14 = (SUM(dec, 56));
            sumDec14.Name = ("sumDec14");
            FormulaData B14 = (IF(sumInc14 + sumDec14 == 0, 0, ((sumInc14 - sumDec14) / (sumInc14 + sumDec14)) * 100));
            B14.Name = ("B14");
            FormulaData sumInc15 = (SUM(inc, 60));
            sumInc15.Name = ("sumInc15");
            FormulaData sumDec15 = (SUM(dec, 60));
            sumDec15.Name = ("sumDec15");
            FormulaData B15 = (IF(sumInc15 + sumDec15 == 0, 0, ((sumInc15 - sumDec15) / (sumInc15 + sumDec15)) * 100));
            B15.Name = ("B15");
            FormulaData sumInc16 = (SUM(inc, 64));
            sumInc16.Name = ("sumInc16");
            FormulaData sumDec16 = (SUM(dec, 64));
            sumDec16.Name = ("sumDec16");
            FormulaData B16 = (IF(sumInc16 + sumDec16 == 0, 0, ((sumInc16 - sumDec16) / (sumInc16 + sumDec16)) * 100));
            B16.Name = ("B16");
            FormulaData sumInc17 = (SUM(inc, 68));
            sumInc17.Name = ("sumInc17");
            FormulaData sumDec17 = (SUM(dec, 68));
            sumDec17.Name = ("sumDec17");
            FormulaData B17 = (IF(sumInc17 + sumDec17 == 0, 0, ((sumInc17 - sumDec17) / (sumInc17 + sumDec17)) * 100));
            B17.Name = ("B17");
            FormulaData sumInc18 = (SUM(inc, 72));
            sumInc18.Name = ("sumInc18");
            FormulaData sumDec18 = (SUM(dec, 72));
            sumDec18.Name = ("sumDec18");
            FormulaData B18 = (IF(sumInc18 + sumDec18 == 0, 0, ((sumInc18 - sumDec18) / (sumInc18 + sumDec18)) * 100));
            B18.Name = ("B18");
            FormulaData sumInc19 = (SUM(inc, 76));
            sumInc19.Name = ("sumInc19");
            FormulaData sumDec19 = (SUM(dec, 76));
            sumDec19.Name = ("sumDec19");
            FormulaData B19 = (IF(sumInc19 + sumDec19 == 0, 0, ((sumInc19 - sumDec19) / (sumInc19 + sumDec19)) * 100));
            B19.Name = ("B19");
            // Twentieth and longest window, 80 bars. It feeds A20, which is drawn as the top row.
            FormulaData sumInc20 = (SUM(inc, 80));
            sumInc20.Name = ("sumInc20");
            FormulaData sumDec20 = (SUM(dec, 80));
            sumDec20.Name = ("sumDec20");
            FormulaData B20 = (IF(sumInc20 + sumDec20 == 0, 0, ((sumInc20 - sumDec20) / (sumInc20 + sumDec20)) * 100));
            B20.Name = ("B20");
            // Turns each oscillator into a 0/1 flag. A value of exactly 0, including the
            // flat-window case guarded above, counts as 1. With B1 = 50, A1 = 1; with B1 = -12.5,
            // A1 = 0.
            FormulaData A1 = (IF(B1 >= 0, 1, 0));
            A1.Name = ("A1");
            FormulaData A2 = (IF(B2 >= 0, 1, 0));
            A2.Name = ("A2");
            FormulaData A3 = (IF(B3 >= 0, 1, 0));
            A3.Name = ("A3");
            FormulaData A4 = (IF(B4 >= 0, 1, 0));
            A4.Name = ("A4");
            FormulaData A5 = (IF(B5 >= 0, 1, 0));
            A5.Name = ("A5");
            FormulaData A6 = (IF(B6 >= 0, 1, 0));
            A6.Name = ("A6");
            FormulaData A7 = (IF(B7 >= 0, 1, 0));
            A7.Name = ("A7");
            FormulaData A8 = (IF(B8 >= 0, 1, 0));
            A8.Name = ("A8");
            FormulaData A9 = (IF(B9 >= 0, 1, 0));
            A9.Name = ("A9");
            FormulaData A10 = (IF(B10 >= 0, 1, 0));
            A10.Name = ("A10");
            FormulaData A11 = (IF(B11 >= 0, 1, 0));
            A11.Name = ("A11");
            FormulaData A12 = (IF(B12 >= 0, 1, 0));
            A12.Name = ("A12");
            FormulaData A13 = (IF(B13 >= 0, 1, 0));
            A13.Name = ("A13");
            FormulaData A14 = (IF(B14 >= 0, 1, 0));
            A14.Name = ("A14");
            FormulaData A15 = (IF(B15 >= 0, 1, 0));
            A15.Name = ("A15");
            FormulaData A16 = (IF(B16 >= 0, 1, 0));
            A16.Name = ("A16");
            FormulaData A17 = (IF(B17 >= 0, 1, 0));
            A17.Name = ("A17");
            FormulaData A18 = (IF(B18 >= 0, 1, 0));
            A18.Name = ("A18");
            FormulaData A19 = (IF(B19 >= 0, 1, 0));
            A19.Name = ("A19");
            FormulaData A20 = (IF(B20 >= 0, 1, 0));
            A20.Name = ("A20");
            // Counts how many of the twenty windows have a non-negative oscillator, so Total runs
            // from 0 to 20. If 13 windows read 0 or above, Total is 13.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
            Total.Name = ("Total");
            // The style attribute string sets line width and colour for the Total series.
            Total.SetAttrs(@"Width3,ColorBlack");
            // A 5-bar moving average of Total, given its own red styling. The bottom row below
            // compares Total with its previous value, not with this average.
            FormulaData TotalA = (MA(Total, 5));
            TotalA.Name = ("TotalA");
            TotalA.SetAttrs(@"Width3,ColorRed");
            // Layout constants for the stripe stack: 21 steps spanning the range from lowest 0 to
            // highest 42.
            FormulaData width = (21);
            width.Name = ("width");
            FormulaData lowest = (0);
            lowest.Name = ("lowest");
            FormulaData highest = (42);
            highest.Name = ("highest");
            // (42 − 0) / 21 gives a step of 2 between adjacent band levels.
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = ("BandWidth");
            // Each band is one step below the previous one, so bandN = 42 − 2 × N. band1 = 40,
            // band2 = 38, and so on down to band20 = 2.
            FormulaData band1 = (highest - BandWidth);
            band1.Name = ("band1");
            FormulaData band2 = (band1 - BandWidth);
            band2.Name = ("band2");
            FormulaData band3 = (band2 - BandWidth);
            band3.Name = ("band3");
            FormulaData band4 = (band3 - BandWidth);
            band4.Name = ("band4");
            FormulaData band5 = (band4 - BandWidth);
            band5.Name = ("band5");
            FormulaData band6 = (band5 - BandWidth);
            band6.Name = ("band6");
            FormulaData band7 = (band6 - BandWidth);
            band7.Name = ("band7");
            FormulaData band8 = (band7 - BandWidth);
            band8.Name = ("band8");
            FormulaData band9 = (band8 - BandWidth);
            band9.Name = ("band9");
            FormulaData band10 = (band9 - BandWidth);
            band10.Name = ("band10");
            FormulaData band11 = (band10 - BandWidth);
            band11.Name = ("band11");
            FormulaData band12 = (band11 - BandWidth);
            band12.Name = ("band12");
            FormulaData band13 = (band12 - BandWidth);
            band13.Name = ("band13");
            FormulaData band14 = (band13 - BandWidth);
            band14.Name = ("band14");
            FormulaData band15 = (band14 - BandWidth);
            band15.Name = ("band15");
            FormulaData band16 = (band15 - BandWidth);
            band16.Name = ("band16");
            FormulaData band17 = (band16 - BandWidth);
            band17.Name = ("band17");
            FormulaData band18 = (band17 - BandWidth);
            band18.Name = ("band18");
            FormulaData band19 = (band18 - BandWidth);
            band19.Name = ("band19");
            FormulaData band20 = (band19 - BandWidth);
            band20.Name = ("band20");
            // band21 is 0, which equals lowest.
            FormulaData band21 = (band20 - BandWidth);
            band21.Name = ("band21");
            // band22 is -2, one step below lowest. It gives the extra bottom row for the Total
            // trend room under zero.
            FormulaData band22 = (band21 - BandWidth);
            band22.Name = ("band22");
            // Top row, between band1 (40) and band2 (38), shows the 80-bar flag. With A20 = 1,
            // track1 takes the upper level; with A20 = 0, it takes the lower one.
            FormulaData track1_AR20 = (IF(A20 == 1, band1, band2));
            track1_AR20.Name = ("track1_AR20");
            track1_AR20.SetAttrs(@"width2,ColorBlack");
            // The exact opposite pick of track1. The two tracks always occupy the same two levels,
            // and only which track is upper changes with the flag. Both are drawn as black lines
            // of width 2.
            FormulaData track2_AR20 = (IF(A20 == 1, band2, band1));
            track2_AR20.Name = ("track2_AR20");
            track2_AR20.SetAttrs(@"width2,ColorBlack");
            // Fills the space between the two tracks on bars where the 80-bar oscillator is
            // non-negative, using the first brush.
            FormulaData area_AR20 = (FILLRGN(A20 == 1, track1_AR20, track2_AR20));
            area_AR20.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            // The complementary fill for bars where A20 is 0, using the second brush. Because A20
            // is only ever 0 or 1, exactly one of the two fills covers each bar of this row.
            FormulaData area2_AR20 = (FILLRGN(A20 == 0, track1_AR20, track2_AR20));
            area2_AR20.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            // Next row down, 38 to 36, for the 76-bar flag. Each following row drops one band step
            // and uses the next shorter window, with the same four-series pattern.
            FormulaData track1_AR19 = (IF(A19 == 1, band2, band3));
            track1_AR19.Name = ("track1_AR19");
            track1_AR19.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR19 = (IF(A19 == 1, band3, band2));
            track2_AR19.Name = ("track2_AR19");
            track2_AR19.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR19 = (FILLRGN(A19 == 1, track1_AR19, track2_AR19));
            area_AR19.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData area2_AR19 = (FILLRGN(A19 == 0, track1_AR19, track2_AR19));
            area2_AR19.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = (IF(A18 == 1, band3, band4));
            track1_AR18.Name = ("track1_AR18");
            track1_AR18.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR18 = (IF(A18 == 1, band4, band3));
            track2_AR18.Name = ("track2_AR18");
            track2_AR18.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR18 = (FILLRGN(A18 == 1, track1_AR18, track2_AR18));
            area_AR18.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData area2_AR18 = (FILLRGN(A18 == 0, track1_AR18, track2_AR18));
            area2_AR18.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = (IF(A17 == 1, band4, band5));
            track1_AR17.Name = ("track1_AR17");
            track1_AR17.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR17 = (IF(A17 == 1, band5, band4));
            track2_AR17.Name = ("track2_AR17");
            track2_AR17.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR17 = (FILLRGN(A17 == 1, track1_AR17, track2_AR17));
            area_AR17.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData area2_AR17 = (FILLRGN(A17 == 0, track1_AR17, track2_AR17));
            area2_AR17.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = (IF(A16 == 1, band5, band6));
            track1_AR16.Name = ("track1_AR16");
            track1_AR16.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR16 = (IF(A16 == 1, band6, band5));
            track2_AR16.Name = ("track2_AR16");
            track2_AR16.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR16 = (FILLRGN(A16 == 1, track1_AR16, track2_AR16));
            area_AR16.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData area2_AR16 = (FILLRGN(A16 == 0, track1_AR16, track2_AR16));
            area2_AR16.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = (IF(A15 == 1, band6, band7));
            track1_AR15.Name = ("track1_AR15");
            track1_AR15.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR15 = (IF(A15 == 1, band7, band6));
            track2_AR15.Name = ("track2_AR15");
            track2_AR15.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR15 = (FILLRGN(A15 == 1, track1_AR15, track2_AR15));
            area_AR15.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData area2_AR15 = (FILLRGN(A15 == 0, track1_AR15, track2_AR15));
            area2_AR15.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = (IF(A14 == 1, band7, band8));
            track1_AR14.Name = ("track1_AR14");
            track1_AR14.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR14 = (IF(A14 == 1, band8, band7));
            track2_AR14.Name = ("track2_AR14");
            track2_AR14.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR14 = (FILLRGN(A14 == 1, track1_AR14, track2_AR14));
            area_AR14.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData area2_AR14 = (FILLRGN(A14 == 0, track1_AR14, track2_AR14));
            area2_AR14.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = (IF(A13 == 1, band8, band9));
            track1_AR13.Name = ("track1_AR13");
            track1_AR13.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR13 = (IF(A13 == 1, band9, band8));
            track2_AR13.Name = ("track2_AR13");
            track2_AR13.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR13 = (FILLRGN(A13 == 1, track1_AR13, track2_AR13));
            area_AR13.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData area2_AR13 = (FILLRGN(A13 == 0, track1_AR13, track2_AR13));
            area2_AR13.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = (IF(A12 == 1, band9, band10));
            track1_AR12.Name = ("track1_AR12");
            track1_AR12.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR12 = (IF(A12 == 1, band10, band9));
            track2_AR12.Name = ("track2_AR12");
            track2_AR12.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR12 = (FILLRGN(A12 == 1, track1_AR12, track2_AR12));
            area_AR12.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData area2_AR12 = (FILLRGN(A12 == 0, track1_AR12, track2_AR12));
            area2_AR12.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = (IF(A11 == 1, band10, band11));
            track1_AR11.Name = ("track1_AR11");
            track1_AR11.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR11 = (IF(A11 == 1, band11, band10));
            track2_AR11.Name = ("track2_AR11");
            track2_AR11.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR11 = (FILLRGN(A11 == 1, track1_AR11, track2_AR11));
            area_AR11.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData area2_AR11 = (FILLRGN(A11 == 0, track1_AR11, track2_AR11));
            area2_AR11.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            // Row for the 40-bar flag, between band11 (20) and band12 (18). From here down to the
            // 4-bar row, the fills use a second brush pair, so the longer and shorter halves of
            // the stack are visually separated.
            FormulaData track1_AR10 = (IF(A10 == 1, band11, band12));
            track1_AR10.Name = ("track1_AR10");
            track1_AR10.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR10 = (IF(A10 == 1, band12, band11));
            track2_AR10.Name = ("track2_AR10");
            track2_AR10.SetAttrs(@"width2,ColorBlack");
            // Brush for non-negative readings in the lower ten rows. It differs from the brush
            // used in the upper ten rows.
            FormulaData area_AR10 = (FILLRGN(A10 == 1, track1_AR10, track2_AR10));
            area_AR10.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            // Brush for negative readings in the lower ten rows.
            FormulaData area2_AR10 = (FILLRGN(A10 == 0, track1_AR10, track2_AR10));
            area2_AR10.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = (IF(A9 == 1, band12, band13));
            track1_AR9.Name = ("track1_AR9");
            track1_AR9.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR9 = (IF(A9 == 1, band13, band12));
            track2_AR9.Name = ("track2_AR9");
            track2_AR9.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR9 = (FILLRGN(A9 == 1, track1_AR9, track2_AR9));
            area_AR9.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData area2_AR9 = (FILLRGN(A9 == 0, track1_AR9, track2_AR9));
            area2_AR9.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = (IF(A8 == 1, band13, band14));
            track1_AR8.Name = ("track1_AR8");
            track1_AR8.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR8 = (IF(A8 == 1, band14, band13));
            track2_AR8.Name = ("track2_AR8");
            track2_AR8.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR8 = (FILLRGN(A8 == 1, track1_AR8, track2_AR8));
            area_AR8.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData area2_AR8 = (FILLRGN(A8 == 0, track1_AR8, track2_AR8));
            area2_AR8.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = (IF(A7 == 1, band14, band15));
            track1_AR7.Name = ("track1_AR7");
            track1_AR7.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR7 = (IF(A7 == 1, band15, band14));
            track2_AR7.Name = ("track2_AR7");
            track2_AR7.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR7 = (FILLRGN(A7 == 1, track1_AR7, track2_AR7));
            area_AR7.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData area2_AR7 = (FILLRGN(A7 == 0, track1_AR7, track2_AR7));
            area2_AR7.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = (IF(A6 == 1, band15, band16));
            track1_AR6.Name = ("track1_AR6");
            track1_AR6.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR6 = (IF(A6 == 1, band16, band15));
            track2_AR6.Name = ("track2_AR6");
            track2_AR6.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR6 = (FILLRGN(A6 == 1, track1_AR6, track2_AR6));
            area_AR6.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData area2_AR6 = (FILLRGN(A6 == 0, track1_AR6, track2_AR6));
            area2_AR6.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = (IF(A5 == 1, band16, band17));
            track1_AR5.Name = ("track1_AR5");
            track1_AR5.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR5 = (IF(A5 == 1, band17, band16));
            track2_AR5.Name = ("track2_AR5");
            track2_AR5.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR5 = (FILLRGN(A5 == 1, track1_AR5, track2_AR5));
            area_AR5.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData area2_AR5 = (FILLRGN(A5 == 0, track1_AR5, track2_AR5));
            area2_AR5.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = (IF(A4 == 1, band17, band18));
            track1_AR4.Name = ("track1_AR4");
            track1_AR4.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR4 = (IF(A4 == 1, band18, band17));
            track2_AR4.Name = ("track2_AR4");
            track2_AR4.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR4 = (FILLRGN(A4 == 1, track1_AR4, track2_AR4));
            area_AR4.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData area2_AR4 = (FILLRGN(A4 == 0, track1_AR4, track2_AR4));
            area2_AR4.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = (IF(A3 == 1, band18, band19));
            track1_AR3.Name = ("track1_AR3");
            track1_AR3.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR3 = (IF(A3 == 1, band19, band18));
            track2_AR3.Name = ("track2_AR3");
            track2_AR3.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR3 = (FILLRGN(A3 == 1, track1_AR3, track2_AR3));
            area_AR3.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData area2_AR3 = (FILLRGN(A3 == 0, track1_AR3, track2_AR3));
            area2_AR3.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = (IF(A2 == 1, band19, band20));
            track1_AR2.Name = ("track1_AR2");
            track1_AR2.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR2 = (IF(A2 == 1, band20, band19));
            track2_AR2.Name = ("track2_AR2");
            track2_AR2.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR2 = (FILLRGN(A2 == 1, track1_AR2, track2_AR2));
            area_AR2.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData area2_AR2 = (FILLRGN(A2 == 0, track1_AR2, track2_AR2));
            area2_AR2.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            // Lowest flag row, between band20 (2) and band21 (0), for the 4-bar window.
            FormulaData track1_AR1 = (IF(A1 == 1, band20, band21));
            track1_AR1.Name = ("track1_AR1");
            track1_AR1.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR1 = (IF(A1 == 1, band21, band20));
            track2_AR1.Name = ("track2_AR1");
            track2_AR1.SetAttrs(@"width2,ColorBlack");
            FormulaData area_AR1 = (FILLRGN(A1 == 1, track1_AR1, track2_AR1));
            area_AR1.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData area2_AR1 = (FILLRGN(A1 == 0, track1_AR1, track2_AR1));
            area2_AR1.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            // Bottom row, between band21 (0) and band22 (-2). It does not use a single flag; it
            // tests whether Total is at least its value on the previous bar. Going from 12 to 12
            // or from 12 to 14 counts as rising, while going from 12 to 11 does not.
            FormulaData track1_AR0 = (IF(Total >= REF(Total, 1), band21, band22));
            track1_AR0.Name = ("track1_AR0");
            track1_AR0.SetAttrs(@"width2,ColorBlack");
            FormulaData track2_AR0 = (IF(Total >= REF(Total, 1), band22, band21));
            track2_AR0.Name = ("track2_AR0");
            track2_AR0.SetAttrs(@"width2,ColorBlack");
            // Fill for bars where Total held or rose, including ties.
            FormulaData area_AR0 = (FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0));
            area_AR0.SetAttrs(@"ExtendLR,Brush#FF00FF00");
            // Fill for bars where Total fell. Its condition is the strict complement of the one
            // above, so each bar gets only one of the two brushes.
            FormulaData area20_AR0 = (FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0));
            area20_AR0.SetAttrs(@"ExtendLR,Brush#FF800000");
            // Turns off the text display for every track line, all 42 of them (two per row across
            // 21 rows). Only the lines and fills themselves stay visible.
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);
            // Returns 84 series, four per row across 21 rows, ordered from the top row (80-bar)
            // down to the Total-trend row. Within each row the order is track1, track2, up fill,
            // down fill. The inc, dec, sums, oscillators, flags and band levels are not part of
            // the package, nor are Total and its average.
            return new FormulaPackage(new FormulaData[] { track1_AR20,track2_AR20,area_AR20,area2_AR20,track1_AR19,track2_AR19,area_AR19,area2_AR19,track1_AR18,track2_AR18,area_AR18,area2_AR18,track1_AR17,track2_AR17,area_AR17,area2_AR17,track1_AR16,track2_AR16,area_AR16,area2_AR16,track1_AR15,track2_AR15,area_AR15,area2_AR15,track1_AR14,track2_AR14,area_AR14,area2_AR14,track1_AR13,track2_AR13,area_AR13,area2_AR13,track1_AR12,track2_AR12,area_AR12,area2_AR12,track1_AR11,track2_AR11,area_AR11,area2_AR11,track1_AR10,track2_AR10,area_AR10,area2_AR10,track1_AR9,track2_AR9,area_AR9,area2_AR9,track1_AR8,track2_AR8,area_AR8,area2_AR8,track1_AR7,track2_AR7,area_AR7,area2_AR7,track1_AR6,track2_AR6,area_AR6,area2_AR6,track1_AR5,track2_AR5,area_AR5,area2_AR5,track1_AR4,track2_AR4,area_AR4,area2_AR4,track1_AR3,track2_AR3,area_AR3,area2_AR3,track1_AR2,track2_AR2,area_AR2,area2_AR2,track1_AR1,track2_AR1,area_AR1,area2_AR1,track1_AR0,track2_AR0,area_AR0,area20_AR0 }, "");
        }
        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName => "Bands";
        /// <summary>
        /// The formula reports an empty description.
        /// </summary>
        public override string Description => "";
    }
}
