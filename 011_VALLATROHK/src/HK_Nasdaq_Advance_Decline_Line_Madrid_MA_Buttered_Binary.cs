using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// The whole indicator is a fixed set of twenty strips plus one breadth strip. Adding or
    /// removing a strip means changing the B, A, C, band and track series, the fills, the hide
    /// calls and the returned list together.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Nasdaq_Advance_Decline_Line_Madrid_MA_Buttered_Binary : FormulaBase
    {
        /// <summary>
        /// BL, INC and LB hold the base period, the period step and the look-back shift used in
        /// Run. SYM1 and SYM2 hold the two breadth symbols.
        /// </summary>
        public double BL;
        public double INC;
        public double LB;
        public string SYM1 = "";
        public string SYM2 = "";
        public HK_Nasdaq_Advance_Decline_Line_Madrid_MA_Buttered_Binary()
        {
            // The defaults are the Nasdaq advancing and declining issue symbols. Their closes are
            // differenced and summed in Run, so SYM1 must be the advancing side for the line to
            // rise on breadth.
            AddParam("Sym1", "$ADVQ", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym2", "$DECQ", "", "", "", FormulaParamType.Symbol);
            AddParam("BL", "3", "2", "100", "", FormulaParamType.Double);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.Double);
			AddParam("LB", "0", "0", "100", "", FormulaParamType.Double);
		}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Both symbols are read at their close. A bar missing from either series feeds
            // straight into the cumulative sum below.
            FormulaData AA = FML(SYM1, "C");
			AA.Name = "AA";
            FormulaData AD = FML(SYM2, "C");
			AD.Name = "AD";
            // SUM over the whole series gives a running total of advancers minus decliners, the
            // advance/decline line. Closes of 1800 and 1200 add 600 to the prior value.
            FormulaData ADL = SUM(AA - AD);
			ADL.Name = "ADL";
			ADL.SetAttrs("Width2,ColorBlack");
            // Strip 1 uses the shortest smoothing period and strip k uses BL + (k-1)*INC. With BL
            // = 3 and INC = 3, B1 runs over 3 bars and B20 over 3 + 19*3 = 60 bars. Every strip is
            // then shifted back LB bars, and LB = 0 leaves it unshifted. Keep all twenty on the
            // same LB, because C1..C20 compare B1 with B20 bar by bar.
            FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL), LB);
			B1.Name = "B1";
            FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 1d * INC), LB);
			B2.Name = "B2";
            FormulaData B3 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 2d * INC), LB);
			B3.Name = "B3";
            FormulaData B4 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 3d * INC), LB);
			B4.Name = "B4";
            FormulaData B5 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 4d * INC), LB);
			B5.Name = "B5";
            FormulaData B6 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 5d * INC), LB);
			B6.Name = "B6";
            FormulaData B7 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 6d * INC), LB);
			B7.Name = "B7";
            FormulaData B8 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 7d * INC), LB);
			B8.Name = "B8";
            FormulaData B9 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 8d * INC), LB);
			B9.Name = "B9";
            FormulaData B10 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 9d * INC), LB);
			B10.Name = "B10";
            FormulaData B11 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 10d * INC), LB);
			B11.Name = "B11";
            FormulaData B12 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 11d * INC), LB);
			B12.Name = "B12";
            FormulaData B13 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 12d * INC), LB);
			B13.Name = "B13";
            FormulaData B14 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 13d * INC), LB);
			B14.Name = "B14";
            FormulaData B15 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 14d * INC), LB);
			B15.Name = "B15";
            FormulaData B16 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 15d * INC), LB);
			B16.Name = "B16";
            FormulaData B17 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 16d * INC), LB);
			B17.Name = "B17";
            FormulaData B18 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 17d * INC), LB);
			B18.Name = "B18";
            FormulaData B19 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 18d * INC), LB);
			B19.Name = "B19";
            FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 19d * INC), LB);
			B20.Name = "B20";
            // A1 is 1 when the smoothed value is at or above the prior bar, otherwise 0. Total
            // counts these, so equality counts as rising.
            FormulaData A1 = IF((B1 >= REF(B1, 1d)), 1d, 0d);
			A1.Name = "A1";
            // Four states: 2 means rising with B1 at or above B20, 1 means rising with B1 below
            // B20, -1 means falling with B1 at or above B20, and -2 means falling with B1 below
            // B20. A flat bar (equal to the prior bar) counts as rising, matching A1. The trailing
            // 0 comes out only when none of the four tests holds, and no fill below matches 0, so
            // that bar is left unfilled.
            FormulaData C1 = IF(B1 >= REF(B1, 1d) & B1 >= B20, 2d, IF(B1 >= REF(B1, 1d) & B1 < B20, 1d, IF(B1 < REF(B1, 1d) & B1 >= B20, (-1d), IF(B1 < REF(B1, 1d) & B1 < B20, (-2d), 0d))));
			C1.Name = "C1";
            FormulaData A2 = IF((B2 >= REF(B2, 1d)), 1d, 0d);
			A2.Name = "A2";
            // The second half of every C test is always B1 against B20, never this strip against
            // B20. The fast/slow split therefore colours all twenty strips alike on a given bar,
            // and only the rising/falling half differs per strip.
            FormulaData C2 = IF(B2 >= REF(B2, 1d) & B1 >= B20, 2d, IF(B2 >= REF(B2, 1d) & B1 < B20, 1d, IF(B2 < REF(B2, 1d) & B1 >= B20, (-1d), IF(B2 < REF(B2, 1d) & B1 < B20, (-2d), 0d))));
			C2.Name = "C2";
            FormulaData A3 = IF((B3 >= REF(B3, 1d)), 1d, 0d);
			A3.Name = "A3";
            FormulaData C3 = IF(B3 >= REF(B3, 1d) & B1 >= B20, 2d, IF(B3 >= REF(B3, 1d) & B1 < B20, 1d, IF(B3 < REF(B3, 1d) & B1 >= B20, (-1d), IF(B3 < REF(B3, 1d) & B1 < B20, (-2d), 0d))));
			C3.Name = "C3";
            FormulaData A4 = IF((B4 >= REF(B4, 1d)), 1d, 0d);
			A4.Name = "A4";
            FormulaData C4 = IF(B4 >= REF(B4, 1d) & B1 >= B20, 2d, IF(B4 >= REF(B4, 1d) & B1 < B20, 1d, IF(B4 < REF(B4, 1d) & B1 >= B20, (-1d), IF(B4 < REF(B4, 1d) & B1 < B20, (-2d), 0d))));
			C4.Name = "C4";
            FormulaData A5 = IF((B5 >= REF(B5, 1d)), 1d, 0d);
			A5.Name = "A5";
            FormulaData C5 = IF(B5 >= REF(B5, 1d) & B1 >= B20, 2d, IF(B5 >= REF(B5, 1d) & B1 < B20, 1d, IF(B5 < REF(B5, 1d) & B1 >= B20, (-1d), IF(B5 < REF(B5, 1d) & B1 < B20, (-2d), 0d))));
			C5.Name = "C5";
            FormulaData A6 = IF((B6 >= REF(B6, 1d)), 1d, 0d);
			A6.Name = "A6";
            FormulaData C6 = IF(B6 >= REF(B6, 1d) & B1 >= B20, 2d, IF(B6 >= REF(B6, 1d) & B1 < B20, 1d, IF(B6 < REF(B6, 1d) & B1 >= B20, (-1d), IF(B6 < REF(B6, 1d) & B1 < B20, (-2d), 0d))));
			C6.Name = "C6";
            FormulaData A7 = IF((B7 >= REF(B7, 1d)), 1d, 0d);
			A7.Name = "A7";
            FormulaData C7 = IF(B7 >= REF(B7, 1d) & B1 >= B20, 2d, IF(B7 >= REF(B7, 1d) & B1 < B20, 1d, IF(B7 < REF(B7, 1d) & B1 >= B20, (-1d), IF(B7 < REF(B7, 1d) & B1 < B20, (-2d), 0d))));
			C7.Name = "C7";
            FormulaData A8 = IF((B8 >= REF(B8, 1d)), 1d, 0d);
			A8.Name = "A8";
            FormulaData C8 = IF(B8 >= REF(B8, 1d) & B1 >= B20, 2d, IF(B8 >= REF(B8, 1d) & B1 < B20, 1d, IF(B8 < REF(B8, 1d) & B1 >= B20, (-1d), IF(B8 < REF(B8, 1d) & B1 < B20, (-2d), 0d))));
			C8.Name = "C8";
            FormulaData A9 = IF((B9 >= REF(B9, 1d)), 1d, 0d);
			A9.Name = "A9";
            FormulaData C9 = IF(B9 >= REF(B9, 1d) & B1 >= B20, 2d, IF(B9 >= REF(B9, 1d) & B1 < B20, 1d, IF(B9 < REF(B9, 1d) & B1 >= B20, (-1d), IF(B9 < REF(B9, 1d) & B1 < B20, (-2d), 0d))));
			C9.Name = "C9";
            FormulaData A10 = IF((B10 >= REF(B10, 1d)), 1d, 0d);
			A10.Name = "A10";
            FormulaData C10 = IF(B10 >= REF(B10, 1d) & B1 >= B20, 2d, IF(B10 >= REF(B10, 1d) & B1 < B20, 1d, IF(B10 < REF(B10, 1d) & B1 >= B20, (-1d), IF(B10 < REF(B10, 1d) & B1 < B20, (-2d), 0d))));
			C10.Name = "C10";
            FormulaData A11 = IF((B11 >= REF(B11, 1d)), 1d, 0d);
			A11.Name = "A11";
            FormulaData C11 = IF(B11 >= REF(B11, 1d) & B1 >= B20, 2d, IF(B11 >= REF(B11, 1d) & B1 < B20, 1d, IF(B11 < REF(B11, 1d) & B1 >= B20, (-1d), IF(B11 < REF(B11, 1d) & B1 < B20, (-2d), 0d))));
			C11.Name = "C11";
            FormulaData A12 = IF((B12 >= REF(B12, 1d)), 1d, 0d);
			A12.Name = "A12";
            FormulaData C12 = IF(B12 >= REF(B12, 1d) & B1 >= B20, 2d, IF(B12 >= REF(B12, 1d) & B1 < B20, 1d, IF(B12 < REF(B12, 1d) & B1 >= B20, (-1d), IF(B12 < REF(B12, 1d) & B1 < B20, (-2d), 0d))));
			C12.Name = "C12";
            FormulaData A13 = IF((B13 >= REF(B13, 1d)), 1d, 0d);
			A13.Name = "A13";
            FormulaData C13 = IF(B13 >= REF(B13, 1d) & B1 >= B20, 2d, IF(B13 >= REF(B13, 1d) & B1 < B20, 1d, IF(B13 < REF(B13, 1d) & B1 >= B20, (-1d), IF(B13 < REF(B13, 1d) & B1 < B20, (-2d), 0d))));
			C13.Name = "C13";
            FormulaData A14 = IF((B14 >= REF(B14, 1d)), 1d, 0d);
			A14.Name = "A14";
            FormulaData C14 = IF(B14 >= REF(B14, 1d) & B1 >= B20, 2d, IF(B14 >= REF(B14, 1d) & B1 < B20, 1d, IF(B14 < REF(B14, 1d) & B1 >= B20, (-1d), IF(B14 < REF(B14, 1d) & B1 < B20, (-2d), 0d))));
			C14.Name = "C14";
            FormulaData A15 = IF((B15 >= REF(B15, 1d)), 1d, 0d);
			A15.Name = "A15";
            FormulaData C15 = IF(B15 >= REF(B15, 1d) & B1 >= B20, 2d, IF(B15 >= REF(B15, 1d) & B1 < B20, 1d, IF(B15 < REF(B15, 1d) & B1 >= B20, (-1d), IF(B15 < REF(B15, 1d) & B1 < B20, (-2d), 0d))));
			C15.Name = "C15";
            FormulaData A16 = IF((B16 >= REF(B16, 1d)), 1d, 0d);
			A16.Name = "A16";
            FormulaData C16 = IF(B16 >= REF(B16, 1d) & B1 >= B20, 2d, IF(B16 >= REF(B16, 1d) & B1 < B20, 1d, IF(B16 < REF(B16, 1d) & B1 >= B20, (-1d), IF(B16 < REF(B16, 1d) & B1 < B20, (-2d), 0d))));
			C16.Name = "C16";
            FormulaData A17 = IF((B17 >= REF(B17, 1d)), 1d, 0d);
			A17.Name = "A17";
            FormulaData C17 = IF(B17 >= REF(B17, 1d) & B1 >= B20, 2d, IF(B17 >= REF(B17, 1d) & B1 < B20, 1d, IF(B17 < REF(B17, 1d) & B1 >= B20, (-1d), IF(B17 < REF(B17, 1d) & B1 < B20, (-2d), 0d))));
			C17.Name = "C17";
            FormulaData A18 = IF((B18 >= REF(B18, 1d)), 1d, 0d);
			A18.Name = "A18";
            FormulaData C18 = IF(B18 >= REF(B18, 1d) & B1 >= B20, 2d, IF(B18 >= REF(B18, 1d) & B1 < B20, 1d, IF(B18 < REF(B18, 1d) & B1 >= B20, (-1d), IF(B18 < REF(B18, 1d) & B1 < B20, (-2d), 0d))));
			C18.Name = "C18";
            FormulaData A19 = IF((B19 >= REF(B19, 1d)), 1d, 0d);
			A19.Name = "A19";
            FormulaData C19 = IF(B19 >= REF(B19, 1d) & B1 >= B20, 2d, IF(B19 >= REF(B19, 1d) & B1 < B20, 1d, IF(B19 < REF(B19, 1d) & B1 >= B20, (-1d), IF(B19 < REF(B19, 1d) & B1 < B20, (-2d), 0d))));
			C19.Name = "C19";
            FormulaData A20 = IF((B20 >= REF(B20, 1d)), 1d, 0d);
			A20.Name = "A20";
            FormulaData C20 = IF(B20 >= REF(B20, 1d) & B1 >= B20, 2d, IF(B20 >= REF(B20, 1d) & B1 < B20, 1d, IF(B20 < REF(B20, 1d) & B1 >= B20, (-1d), IF(B20 < REF(B20, 1d) & B1 < B20, (-2d), 0d))));
			C20.Name = "C20";
            // Each A is 0 or 1, so Total is the count of rising strips, from 0 to 20. With all
            // twenty rising it is 20. With only B1 and B2 rising it is 2.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
            // TotalA is a five-bar simple average of the rising-strip count. With counts 10, 12,
            // 14, 16 and 18 it is 14.
            FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// PARAMS
            FormulaData width = 21d;
			width.Name = "width";
            FormulaData lowest = 0d;
			lowest.Name = "lowest";
            FormulaData highest = 42d;
			highest.Name = "highest";
			// END PARAMS
            FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth;
			band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth;
			band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth;
			band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth;
			band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth;
			band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth;
			band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth;
			band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth;
			band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth;
			band20.Name = "band20";
            FormulaData band21 = band20 - BandWidth;
			band21.Name = "band21";
            FormulaData band22 = band21 - BandWidth;
			band22.Name = "band22";
            // Strip 20, the slowest, is drawn in the top slot between band1 and band2. The strip
            // number falls as the slot goes down, so strip 1 sits between band20 and band21, and
            // the Total strip between band21 and band22. With the defaults these are 40..38, 2..0
            // and 0..-2.
            FormulaData track1_AR20 = IF(A20 == 1d, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1d, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
            // The four fills cover the four C20 states, and only one condition can be true on a
            // bar. In each brush string the first two hex digits after '#' are the alpha byte, so
            // 75 and 50 draw lighter than FF. The -2 fill reuses the -1 colour at lower alpha,
            // while the +1 fill uses a different colour from +2.
            FormulaData AR20_2 = FILLRGN((C20 == 2d), track1_AR20, track2_AR20);
			AR20_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR20_3 = FILLRGN((C20 == -1d), track1_AR20, track2_AR20);
			AR20_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR20_4 = FILLRGN((C20 == 1d), track1_AR20, track2_AR20);
			AR20_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR20_5 = FILLRGN((C20 == -2d), track1_AR20, track2_AR20);
			AR20_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR19 = IF(A19 == 1d, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1d, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData AR19_2 = FILLRGN((C19 == 2d), track1_AR19, track2_AR19);
			AR19_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR19_3 = FILLRGN((C19 == -1d), track1_AR19, track2_AR19);
			AR19_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR19_4 = FILLRGN((C19 == 1d), track1_AR19, track2_AR19);
			AR19_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR19_5 = FILLRGN((C19 == -2d), track1_AR19, track2_AR19);
			AR19_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR18 = IF(A18 == 1d, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1d, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData AR18_2 = FILLRGN((C18 == 2d), track1_AR18, track2_AR18);
			AR18_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR18_3 = FILLRGN((C18 == -1d), track1_AR18, track2_AR18);
			AR18_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR18_4 = FILLRGN((C18 == 1d), track1_AR18, track2_AR18);
			AR18_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR18_5 = FILLRGN((C18 == -2d), track1_AR18, track2_AR18);
			AR18_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR17 = IF(A17 == 1d, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1d, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData AR17_2 = FILLRGN((C17 == 2d), track1_AR17, track2_AR17);
			AR17_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR17_3 = FILLRGN((C17 == -1d), track1_AR17, track2_AR17);
			AR17_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR17_4 = FILLRGN((C17 == 1d), track1_AR17, track2_AR17);
			AR17_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR17_5 = FILLRGN((C17 == -2d), track1_AR17, track2_AR17);
			AR17_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR16 = IF(A16 == 1d, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1d, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData AR16_2 = FILLRGN((C16 == 2d), track1_AR16, track2_AR16);
			AR16_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR16_3 = FILLRGN((C16 == -1d), track1_AR16, track2_AR16);
			AR16_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR16_4 = FILLRGN((C16 == 1d), track1_AR16, track2_AR16);
			AR16_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR16_5 = FILLRGN((C16 == -2d), track1_AR16, track2_AR16);
			AR16_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR15 = IF(A15 == 1d, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1d, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15_2 = FILLRGN((C15 == 2d), track1_AR15, track2_AR15);
			AR15_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR15_3 = FILLRGN((C15 == -1d), track1_AR15, track2_AR15);
			AR15_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR15_4 = FILLRGN((C15 == 1d), track1_AR15, track2_AR15);
			AR15_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR15_5 = FILLRGN((C15 == -2d), track1_AR15, track2_AR15);
			AR15_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR14 = IF(A14 == 1d, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1d, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData AR14_2 = FILLRGN((C14 == 2d), track1_AR14, track2_AR14);
			AR14_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR14_3 = FILLRGN((C14 == -1d), track1_AR14, track2_AR14);
			AR14_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR14_4 = FILLRGN((C14 == 1d), track1_AR14, track2_AR14);
			AR14_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR14_5 = FILLRGN((C14 == -2d), track1_AR14, track2_AR14);
			AR14_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR13 = IF(A13 == 1d, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1d, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData AR13_2 = FILLRGN((C13 == 2d), track1_AR13, track2_AR13);
			AR13_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR13_3 = FILLRGN((C13 == -1d), track1_AR13, track2_AR13);
			AR13_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR13_4 = FILLRGN((C13 == 1d), track1_AR13, track2_AR13);
			AR13_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR13_5 = FILLRGN((C13 == -2d), track1_AR13, track2_AR13);
			AR13_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR12 = IF(A12 == 1d, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1d, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData AR12_2 = FILLRGN((C12 == 2d), track1_AR12, track2_AR12);
			AR12_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR12_3 = FILLRGN((C12 == -1d), track1_AR12, track2_AR12);
			AR12_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR12_4 = FILLRGN((C12 == 1d), track1_AR12, track2_AR12);
			AR12_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR12_5 = FILLRGN((C12 == -2d), track1_AR12, track2_AR12);
			AR12_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR11 = IF(A11 == 1d, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1d, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData AR11_2 = FILLRGN((C11 == 2d), track1_AR11, track2_AR11);
			AR11_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR11_3 = FILLRGN((C11 == -1d), track1_AR11, track2_AR11);
			AR11_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR11_4 = FILLRGN((C11 == 1d), track1_AR11, track2_AR11);
			AR11_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR11_5 = FILLRGN((C11 == -2d), track1_AR11, track2_AR11);
			AR11_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR10 = IF(A10 == 1d, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1d, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10_2 = FILLRGN((C10 == 2d), track1_AR10, track2_AR10);
			AR10_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR10_3 = FILLRGN((C10 == -1d), track1_AR10, track2_AR10);
			AR10_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR10_4 = FILLRGN((C10 == 1d), track1_AR10, track2_AR10);
			AR10_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR10_5 = FILLRGN((C10 == -2d), track1_AR10, track2_AR10);
			AR10_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR9 = IF(A9 == 1d, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1d, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData AR9_2 = FILLRGN((C9 == 2d), track1_AR9, track2_AR9);
			AR9_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR9_3 = FILLRGN((C9 == -1d), track1_AR9, track2_AR9);
			AR9_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR9_4 = FILLRGN((C9 == 1d), track1_AR9, track2_AR9);
			AR9_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR9_5 = FILLRGN((C9 == -2d), track1_AR9, track2_AR9);
			AR9_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR8 = IF(A8 == 1d, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1d, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData AR8_2 = FILLRGN((C8 == 2d), track1_AR8, track2_AR8);
			AR8_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR8_3 = FILLRGN((C8 == -1d), track1_AR8, track2_AR8);
			AR8_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR8_4 = FILLRGN((C8 == 1d), track1_AR8, track2_AR8);
			AR8_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR8_5 = FILLRGN((C8 == -2d), track1_AR8, track2_AR8);
			AR8_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR7 = IF(A7 == 1d, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1d, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData AR7_2 = FILLRGN((C7 == 2d), track1_AR7, track2_AR7);
			AR7_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR7_3 = FILLRGN((C7 == -1d), track1_AR7, track2_AR7);
			AR7_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR7_4 = FILLRGN((C7 == 1d), track1_AR7, track2_AR7);
			AR7_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR7_5 = FILLRGN((C7 == -2d), track1_AR7, track2_AR7);
			AR7_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR6 = IF(A6 == 1d, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1d, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData AR6_2 = FILLRGN((C6 == 2d), track1_AR6, track2_AR6);
			AR6_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR6_3 = FILLRGN((C6 == -1d), track1_AR6, track2_AR6);
			AR6_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR6_4 = FILLRGN((C6 == 1d), track1_AR6, track2_AR6);
			AR6_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR6_5 = FILLRGN((C6 == -2d), track1_AR6, track2_AR6);
			AR6_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR5 = IF(A5 == 1d, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1d, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5_2 = FILLRGN((C5 == 2d), track1_AR5, track2_AR5);
			AR5_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR5_3 = FILLRGN((C5 == -1d), track1_AR5, track2_AR5);
			AR5_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR5_4 = FILLRGN((C5 == 1d), track1_AR5, track2_AR5);
			AR5_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR5_5 = FILLRGN((C5 == -2d), track1_AR5, track2_AR5);
			AR5_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR4 = IF(A4 == 1d, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1d, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData AR4_2 = FILLRGN((C4 == 2d), track1_AR4, track2_AR4);
			AR4_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR4_3 = FILLRGN((C4 == -1d), track1_AR4, track2_AR4);
			AR4_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR4_4 = FILLRGN((C4 == 1d), track1_AR4, track2_AR4);
			AR4_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR4_5 = FILLRGN((C4 == -2d), track1_AR4, track2_AR4);
			AR4_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR3 = IF(A3 == 1d, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1d, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData AR3_2 = FILLRGN((C3 == 2d), track1_AR3, track2_AR3);
			AR3_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR3_3 = FILLRGN((C3 == -1d), track1_AR3, track2_AR3);
			AR3_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR3_4 = FILLRGN((C3 == 1d), track1_AR3, track2_AR3);
			AR3_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR3_5 = FILLRGN((C3 == -2d), track1_AR3, track2_AR3);
			AR3_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR2 = IF(A2 == 1d, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1d, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData AR2_2 = FILLRGN((C2 == 2d), track1_AR2, track2_AR2);
			AR2_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR2_3 = FILLRGN((C2 == -1d), track1_AR2, track2_AR2);
			AR2_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR2_4 = FILLRGN((C2 == 1d), track1_AR2, track2_AR2);
			AR2_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR2_5 = FILLRGN((C2 == -2d), track1_AR2, track2_AR2);
			AR2_5.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData track1_AR1 = IF(A1 == 1d, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1d, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData AR1_2 = FILLRGN((C1 == 2d), track1_AR1, track2_AR1);
			AR1_2.SetAttrs("ExtendLR,Brush#757FFF00");
            FormulaData AR1_3 = FILLRGN((C1 == -1d), track1_AR1, track2_AR1);
			AR1_3.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR1_4 = FILLRGN((C1 == 1d), track1_AR1, track2_AR1);
			AR1_4.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR1_5 = FILLRGN((C1 == -2d), track1_AR1, track2_AR1);
			AR1_5.SetAttrs("ExtendLR,Brush#50FF0000");
            // The bottom strip follows Total rather than any one smoothing. It sits one band below
            // strip 1, between band21 and band22, which with the defaults is 0 to -2, just under
            // lowest. A flat Total (equal to the prior bar) orients the tracks as rising, the same
            // rule the A series use.
            FormulaData track1_AR0 = IF((Total >= REF(Total, 1d)), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF((Total >= REF(Total, 1d)), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
            // BSL is 1 when Total rose, -1 when it fell and 0 when it stayed equal. Unlike the
            // track choice above, a flat bar is neither up nor down here.
            FormulaData BSL = IF((Total > REF(Total, 1d)), 1d, IF((Total < REF(Total, 1d)), (-1d), 0d));
			BSL.Name = "BSL";
            // The first argument is true only on the bar where BSL turns to 1 from anything else,
            // and the second only where it turns to -1. A run of flat bars (BSL 0) is therefore
            // neither a start nor a reset. A repeat of the same direction is not a new start
            // either, because REF(BSL, 1) already equals that direction.
            FormulaData AR0_2 = FILLRGN(BARSSINCEWITHRESET((BSL == 1d) & (REF(BSL, 1d) != 1d), (BSL == (-1d)) & (REF(BSL, 1d) != (-1d))), track1_AR0, track2_AR0);
			AR0_2.SetAttrs("ExtendLR,Brush#FF00FF00");
            // This is the mirror of the fill above: the down-turn is the start and the up-turn is
            // the reset. Keep the two conditions exact opposites so the two colours trade places
            // on each turn.
            FormulaData AR0_3 = FILLRGN(BARSSINCEWITHRESET((BSL == (-1d)) & (REF(BSL, 1d) != (-1d)), (BSL == 1d) & (REF(BSL, 1d) != 1d)), track1_AR0, track2_AR0);
			AR0_3.SetAttrs("ExtendLR,Brush#FF800000");
            // The track lines are returned only to bound the fills, so their value labels are
            // hidden. Any new track series needs the same call, or its label will show on the
            // chart.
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
            // Series go in top-to-bottom slot order: for each strip, its two tracks and then its
            // four fills, and the Total strip last. The fills refer to the tracks, so each pair is
            // listed ahead of its fills. Series not listed here are built but not returned for
            // drawing.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, AR20_2, AR20_3, AR20_4, AR20_5, track1_AR19, track2_AR19, AR19_2, AR19_3, AR19_4, AR19_5, track1_AR18, track2_AR18, AR18_2, AR18_3, AR18_4, AR18_5, track1_AR17, track2_AR17, AR17_2, AR17_3, AR17_4, AR17_5, track1_AR16, track2_AR16, AR16_2, AR16_3, AR16_4, AR16_5, track1_AR15, track2_AR15, AR15_2, AR15_3, AR15_4, AR15_5, track1_AR14, track2_AR14, AR14_2, AR14_3, AR14_4, AR14_5, track1_AR13, track2_AR13, AR13_2, AR13_3, AR13_4, AR13_5, track1_AR12, track2_AR12, AR12_2, AR12_3, AR12_4, AR12_5, track1_AR11, track2_AR11, AR11_2, AR11_3, AR11_4, AR11_5, track1_AR10, track2_AR10, AR10_2, AR10_3, AR10_4, AR10_5, track1_AR9, track2_AR9, AR9_2, AR9_3, AR9_4, AR9_5, track1_AR8, track2_AR8, AR8_2, AR8_3, AR8_4, AR8_5, track1_AR7, track2_AR7, AR7_2, AR7_3, AR7_4, AR7_5, track1_AR6, track2_AR6, AR6_2, AR6_3, AR6_4, AR6_5, track1_AR5, track2_AR5, AR5_2, AR5_3, AR5_4, AR5_5, track1_AR4, track2_AR4, AR4_2, AR4_3, AR4_4, AR4_5, track1_AR3, track2_AR3, AR3_2, AR3_3, AR3_4, AR3_5, track1_AR2, track2_AR2, AR2_2, AR2_3, AR2_4, AR2_5, track1_AR1, track2_AR1, AR1_2, AR1_3, AR1_4, AR1_5, track1_AR0, track2_AR0, AR0_2, AR0_3 }, "");
        }

        public override string LongName
        {
            // This is the short name shown for the indicator. It is generic, so it does not
            // identify the symbols or the periods in use.
            get { return "Osc"; }
        }
        public override string Description {
            get { return "";}
        }
    }
}
