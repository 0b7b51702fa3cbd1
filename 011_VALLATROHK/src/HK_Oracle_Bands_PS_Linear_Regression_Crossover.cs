/*
 * Builds one chart formula that compares LRC(C, n) with MA(C, n) for ten periods, n = 5 to 50 in
 * steps of 5, and draws the results as a score line plus a stack of strips. Run is the only entry
 * point: it binds the data provider, derives a Long flag per period from two BARSSINCE counts,
 * sums the flags into Total, then lays out eleven fixed levels 10 units apart. Each period gets
 * its own 10-unit strip between two adjacent levels, shaded by one of two complementary fills. The
 * package holds Total, TotalA and the strips, and the two property overrides supply the display
 * name and an empty description.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute files this formula under the "HK" user category and does nothing else at run
    /// time.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_Linear_Regression_Crossover : FormulaBase
    {

        public HK_Oracle_Bands_PS_Linear_Regression_Crossover()
        {

        }
        /// <summary>
        /// Every series here is built as a whole-column expression on FormulaData, so the
        /// statements run once per call and the order only matters where a later series reads an
        /// earlier one. Each band level is derived from the one above it, so the levels cannot be
        /// reordered.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, so every expression below is
            // evaluated after this assignment and against the data passed in for this call.
            this.DataProvider = DP;


            // A5 and B5 use strict comparisons, so on a bar where LRC(C, 5) equals MA(C, 5)
            // neither holds; both can never hold on the same bar.
            FormulaData A5 = LRC(C, 5) > MA(C, 5)	                                            ;A5.Name = "A5"                              ;
            FormulaData B5 = LRC(C, 5) < MA(C, 5)	                                            ;B5.Name = "B5"                              ;
            // Long5 holds where BARSSINCE(A5) is strictly less than BARSSINCE(B5), and Short5
            // holds where it is strictly greater. When the two counts are equal, neither flag
            // holds, so Long5 being 0 does not by itself mean Short5 is 1.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5)	                                ;Long5.Name = "Long5"	   ;Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5)	                                ;Short5.Name = "Short5"	   ;Short5.SetAttrs("ColorRed");

		// The same four-series block repeats for periods 10 through 50, and only the period
		// argument and the names change. Names such as b10 and B25 differ in case from block to
		// block, but each is a separate local used only inside its own block, so renaming one
		// affects nothing else.
		FormulaData A10 = LRC(C, 10) > MA(C, 10)	                                        ;A10.Name = "A10"                            ;
		FormulaData b10 = LRC(C, 10) < MA(C, 10)	                                        ;b10.Name = "b10"                            ;
		FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(b10)	                            ;Long10.Name = "Long10"	   ;Long10.SetAttrs("ColorGreen");
		FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(b10)	                            ;Short10.Name = "Short10"  ;Short10.SetAttrs("ColorRed");

		FormulaData A15 = LRC(C, 15) > MA(C, 15)	                                        ;A15.Name = "A15"                            ;
		FormulaData b15 = LRC(C, 15) < MA(C, 15)	                                        ;b15.Name = "b15"                            ;
		FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(b15)	                            ;Long15.Name = "Long15"	   ;Long15.SetAttrs("ColorGreen");
		FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(b15)	                            ;Short15.Name = "Short15"  ;Short15.SetAttrs("ColorRed");

    	FormulaData A20 = LRC(C, 20) > MA(C, 20)	                                        ;A20.Name = "A20"                            ;
		FormulaData b20 = LRC(C, 20) < MA(C, 20)	                                        ;b20.Name = "b20"                            ;
		FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(b20)	                            ;Long20.Name = "Long20"	   ;Long20.SetAttrs("ColorGreen");
		FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(b20)	                            ;Short20.Name = "Short20"  ;Short20.SetAttrs("ColorRed");

    	FormulaData A25 = LRC(C, 25) > MA(C, 25)	                                        ;A25.Name = "A25"                            ;
		FormulaData B25 = LRC(C, 25) < MA(C, 25)	                                        ;B25.Name = "B25"                            ;
		FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25)	                            ;Long25.Name = "Long25"	   ;Long25.SetAttrs("ColorGreen");
		FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25)	                            ;Short25.Name = "Short25"  ;Short25.SetAttrs("ColorRed");

 		FormulaData A30 = LRC(C, 30) > MA(C, 30)	                                        ;A30.Name = "A30"                            ;
		FormulaData b30 = LRC(C, 30) < MA(C, 30)	                                        ;b30.Name = "b30"                            ;
		FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(b30)	                            ;Long30.Name = "Long30"	   ;Long30.SetAttrs("ColorGreen")  ;
		FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(b30)	                            ;Short30.Name = "Short30"  ;Short30.SetAttrs("ColorRed");

 		FormulaData A35 = LRC(C, 35) > MA(C, 35)	                                        ;A35.Name = "A35"                            ;
		FormulaData b35 = LRC(C, 35) < MA(C, 35)	                                        ;b35.Name = "b35"                            ;
		FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(b35)	                            ;Long35.Name = "Long35"	   ;Long35.SetAttrs("ColorGreen");
		FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(b35)	                            ;Short35.Name = "Short35"  ;Short35.SetAttrs("ColorRed");

		FormulaData A40 = LRC(C, 40) > MA(C, 40)	                                        ;A40.Name = "A40"                            ;
		FormulaData b40 = LRC(C, 40) < MA(C, 40)	                                        ;b40.Name = "b40"                            ;
		FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(b40)	                            ;Long40.Name = "Long40"	   ;Long40.SetAttrs("ColorGreen");
		FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(b40)	                            ;Short40.Name = "Short40"  ;Short40.SetAttrs("ColorRed");

		FormulaData A45 = LRC(C, 45) > MA(C, 45)	                                        ;A45.Name = "A45"                            ;
		FormulaData B45 = LRC(C, 45) < MA(C, 45)	                                        ;B45.Name = "B45"                            ;
		FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45)	                            ;Long45.Name = "Long45"	   ;Long45.SetAttrs("ColorGreen");
		FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45)	                            ;Short45.Name = "Short45"  ;Short45.SetAttrs("ColorRed");

		FormulaData A50 = LRC(C, 50) > MA(C, 50)	                                        ;A50.Name = "A50"                            ;
		FormulaData B50 = LRC(C, 50) < MA(C, 50)	                                        ;B50.Name = "B50"                            ;
		FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50)	                            ;Long50.Name = "Long50"	   ;Long50.SetAttrs("ColorGreen");
		FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50)	                            ;Short50.Name = "Short50"  ;Short50.SetAttrs("ColorRed");


    // Total adds the ten Long flags and scales the sum by 10. Treating each flag as 0 or 1, as the
    // == 1 and == 0 tests below do, Total runs from 0 to 100 in steps of 10. For example, if
    // Long5, Long10, Long15 and Long40 hold and the other six do not, Total is 4 × 10 = 40. That
    // matches the 0–100 span the strips cover, so both share one vertical scale.
    FormulaData	Total = ( (                                                                                                                                                                                               Long5 
			                + Long10
			                + Long15
			                + Long20
			                + Long25
			                + Long30
			                + Long35
			                + Long40
			                + Long45
			                + Long50)*10)	                                                ;Total.Name = "Total"    ;Total.SetAttrs("Width2,ColorBlack");
    // TotalA is MA applied to Total with a period of 3. It is the second series in the returned
    // package, drawn in red at width 2 beside the black Total line.
    FormulaData TotalA = MA(Total, 3)	                                                    ;TotalA.Name = "TotalA"  ;TotalA.SetAttrs("Width2,ColorRed");


    // width, lowest and highest are constant series that fix the strip layout. Changing width
    // changes both the spacing of the levels and how many of them are needed to reach lowest.
    FormulaData width = 11	                                                                            ;width.Name   = "width"      ;
    FormulaData lowest = 0                                                                              ;lowest.Name  = "lowest"     ;
    FormulaData highest = 110                                                                           ;highest.Name = "highest"    ;

    // With the values above, BandWidth is (110 − 0) / 11 = 10, which divides evenly, so every
    // level below lands on a whole number.
    FormulaData BandWidth = (highest-lowest)/width	                                                    ;BandWidth.Name = "BandWidth";
    // Each level sits one BandWidth below the previous one, so band k = 110 − 10k: band1 is 100,
    // band2 is 90, and so on down to band11 at 0. highest is set one step above 100 so that band1
    // lands on 100, the top of Total's range.
    FormulaData band1 = highest - BandWidth	                                                            ;band1.Name = "band1"   ;band1.SetAttrs("Width2,ColorBlack");
    FormulaData band2 = band1 - BandWidth	                                                            ;band2.Name = "band2"   ;band2.SetAttrs("Width2,ColorBlack");
    FormulaData band3 = band2 - BandWidth	                                                            ;band3.Name = "band3"   ;band3.SetAttrs("Width2,ColorBlack");
    FormulaData band4 = band3 - BandWidth	                                                            ;band4.Name = "band4"   ;band4.SetAttrs("Width2,ColorBlack");
    FormulaData band5 = band4 - BandWidth	                                                            ;band5.Name = "band5"   ;band5.SetAttrs("Width2,ColorBlack");
    FormulaData band6 = band5 - BandWidth	                                                            ;band6.Name = "band6"   ;band6.SetAttrs("Width2,ColorBlack");
    FormulaData band7 = band6 - BandWidth	                                                            ;band7.Name = "band7"   ;band7.SetAttrs("Width2,ColorBlack");
    FormulaData band8 = band7 - BandWidth	                                                            ;band8.Name = "band8"   ;band8.SetAttrs("Width2,ColorBlack");
    FormulaData band9 = band8 - BandWidth	                                                            ;band9.Name = "band9"   ;band9.SetAttrs("Width2,ColorBlack");
    FormulaData band10 = band9 - BandWidth	                                                            ;band10.Name = "band10" ;band10.SetAttrs("Width2,ColorBlack");
    // band11 is the last level and reaches lowest exactly. Adding more periods would need more
    // levels, or a different width, to make room for further strips.
    FormulaData band11 = band10 - BandWidth	                                                            ;band11.Name = "band11" ;band11.SetAttrs("Width2,ColorBlack");
    // Period 5 owns the top strip, 90 to 100. track1 is 100 and track2 is 90 where Long5 is 1, and
    // the two swap where it is not, so the pair always spans the same 10 units and only their
    // order changes. The first argument of the two IF calls is the same condition, so the pair
    // stays consistent bar by bar.
    FormulaData track1_Long5 = IF(Long5 == 1, band1, band2)	                                            ;track1_Long5.Name = "track1_Long5"  	 ;track1_Long5.SetAttrs(" width2,ColorBlack");
    FormulaData track2_Long5 = IF(Long5 == 1, band2, band1)	                                            ;track2_Long5.Name = "track2_Long5"	     ;track2_Long5.SetAttrs(" width2,ColorBlack");
    // The two FILLRGN calls share the same bounds but take complementary conditions, Long5 == 1
    // and Long5 == 0. So with a 0/1 flag each bar of the strip gets exactly one of the two
    // brushes. Any value of Long5 other than 0 or 1 would satisfy neither condition and leave the
    // strip unfilled on that bar.
    FormulaData fill_Long5_Upper = FILLRGN(Long5 == 1, track1_Long5, track2_Long5)	                    ;fill_Long5_Upper.SetAttrs("Brush#70008000");
    FormulaData fill_Long5_Lower = FILLRGN(Long5 == 0, track1_Long5, track2_Long5)	                    ;fill_Long5_Lower.SetAttrs("Brush#70800000");
    // Period 10 uses the next strip down, band2 to band3 (80 to 90). Each later block shifts one
    // level lower in the same way, so the period-to-strip mapping is fixed by which pair of band
    // variables a block names.
    FormulaData track1_Long10 = IF(Long10 == 1, band2, band3)	                                        ;track1_Long10.Name = "track1_Long10"	;track1_Long10.SetAttrs(" width2,ColorBlack");
    FormulaData track2_Long10 = IF(Long10 == 1, band3, band2)	                                        ;track2_Long10.Name = "track2_Long10"	;track2_Long10.SetAttrs(" width2,ColorBlack");
    FormulaData fill_Long10_Upper = FILLRGN(Long10 == 1, track1_Long10, track2_Long10)	                ;fill_Long10_Upper.SetAttrs("Brush#70008000");
    FormulaData fill_Long10_Lower = FILLRGN(Long10 == 0, track1_Long10, track2_Long10)	                ;fill_Long10_Lower.SetAttrs("Brush#70800000");
    // The strip for period 15 spans band3 to band4, 70 to 80, with the same swap-and-fill pattern
    // as the blocks above.
    FormulaData track1_Long15 = IF(Long15 == 1, band3, band4)	                                        ;track1_Long15.Name = "track1_Long15"	;track1_Long15.SetAttrs(" width2,ColorBlack");
    FormulaData track2_Long15 = IF(Long15 == 1, band4, band3)	                                        ;track2_Long15.Name = "track2_Long15"	;track2_Long15.SetAttrs(" width2,ColorBlack");
    FormulaData fill_Long15_Upper = FILLRGN(Long15 == 1, track1_Long15, track2_Long15)	                ;fill_Long15_Upper.SetAttrs("Brush#70008000");
    FormulaData fill_Long15_Lower = FILLRGN(Long15 == 0, track1_Long15, track2_Long15)	                ;fill_Long15_Lower.SetAttrs("Brush#70800000");
    FormulaData track1_Long20 = IF(Long20 == 1, band4, band5)	                                        ;track1_Long20.Name = "track1_Long20"	;track1_Long20.SetAttrs(" width2,ColorBlack");
    FormulaData track2_Long20 = IF(Long20 == 1, band5, band4)	                                        ;track2_Long20.Name = "track2_Long20"	;track2_Long20.SetAttrs(" width2,ColorBlack");
    FormulaData fill_Long20_Upper = FILLRGN(Long20 == 1, track1_Long20, track2_Long20)	                ;fill_Long20_Upper.SetAttrs("Brush#70008000");
    FormulaData fill_Long20_Lower = FILLRGN(Long20 == 0, track1_Long20, track2_Long20)	                ;fill_Long20_Lower.SetAttrs("Brush#70800000");
    // The strip for period 25 spans band5 to band6, 50 to 60, so a Total of 55 would plot inside
    // this strip's range.
    FormulaData track1_Long25 = IF(Long25 == 1, band5, band6)	                                        ;track1_Long25.Name = "track1_Long25"	;track1_Long25.SetAttrs(" width2,ColorBlack");
    FormulaData track2_Long25 = IF(Long25 == 1, band6, band5)	                                        ;track2_Long25.Name = "track2_Long25"	;track2_Long25.SetAttrs(" width2,ColorBlack");
    FormulaData fill_Long25_Upper = FILLRGN(Long25 == 1, track1_Long25, track2_Long25)	                ;fill_Long25_Upper.SetAttrs("Brush#70008000");
    FormulaData fill_Long25_Lower = FILLRGN(Long25 == 0, track1_Long25, track2_Long25)	                ;fill_Long25_Lower.SetAttrs("Brush#70800000");
    FormulaData track1_Long30 = IF(Long30 == 1, band6, band7)	                                        ;track1_Long30.Name = "track1_Long30"	;track1_Long30.SetAttrs(" width2,ColorBlack");
    FormulaData track2_Long30 = IF(Long30 == 1, band7, band6)	                                        ;track2_Long30.Name = "track2_Long30"	;track2_Long30.SetAttrs(" width2,ColorBlack");
    FormulaData fill_Long30_Upper = FILLRGN(Long30 == 1, track1_Long30, track2_Long30)	                ;fill_Long30_Upper.SetAttrs("Brush#70008000");
    FormulaData fill_Long30_Lower = FILLRGN(Long30 == 0, track1_Long30, track2_Long30)	                ;fill_Long30_Lower.SetAttrs("Brush#70800000");
    FormulaData track1_Long35 = IF(Long35 == 1, band7, band8)	                                        ;track1_Long35.Name = "track1_Long35"	;track1_Long35.SetAttrs(" width2,ColorBlack");
    FormulaData track2_Long35 = IF(Long35 == 1, band8, band7)	                                        ;track2_Long35.Name = "track2_Long35"	;track2_Long35.SetAttrs(" width2,ColorBlack");
    FormulaData fill_Long35_Upper = FILLRGN(Long35 == 1, track1_Long35, track2_Long35)	                ;fill_Long35_Upper.SetAttrs("Brush#70008000");
    FormulaData fill_Long35_Lower = FILLRGN(Long35 == 0, track1_Long35, track2_Long35)	                ;fill_Long35_Lower.SetAttrs("Brush#70800000");
    FormulaData track1_Long40 = IF(Long40 == 1, band8, band9)	                                        ;track1_Long40.Name = "track1_Long40"	;track1_Long40.SetAttrs(" width2,ColorBlack");
    FormulaData track2_Long40 = IF(Long40 == 1, band9, band8)	                                        ;track2_Long40.Name = "track2_Long40"	;track2_Long40.SetAttrs(" width2,ColorBlack");
    FormulaData fill_Long40_Upper = FILLRGN(Long40 == 1, track1_Long40, track2_Long40)	                ;fill_Long40_Upper.SetAttrs("Brush#70008000");
    FormulaData fill_Long40_Lower = FILLRGN(Long40 == 0, track1_Long40, track2_Long40)	                ;fill_Long40_Lower.SetAttrs("Brush#70800000");
    FormulaData track1_Long45 = IF(Long45 == 1, band9, band10)	                                        ;track1_Long45.Name = "track1_Long45"	;track1_Long45.SetAttrs(" width2,ColorBlack");
    FormulaData track2_Long45 = IF(Long45 == 1, band10, band9)	                                        ;track2_Long45.Name = "track2_Long45"	;track2_Long45.SetAttrs(" width2,ColorBlack");
    FormulaData fill_Long45_Upper = FILLRGN(Long45 == 1, track1_Long45, track2_Long45)	                ;fill_Long45_Upper.SetAttrs("Brush#70008000");
    FormulaData fill_Long45_Lower = FILLRGN(Long45 == 0, track1_Long45, track2_Long45)	                ;fill_Long45_Lower.SetAttrs("Brush#70800000");
    // Period 50 takes the bottom strip, band10 to band11 (10 to 0). This is the last pair of
    // levels available, so the ten strips exactly tile 0 to 100.
    FormulaData track1_Long50 = IF(Long50 == 1, band10, band11)	                                        ;track1_Long50.Name = "track1_Long50"	;track1_Long50.SetAttrs(" width2,ColorBlack");
    FormulaData track2_Long50 = IF(Long50 == 1, band11, band10)	                                        ;track2_Long50.Name = "track2_Long50"	;track2_Long50.SetAttrs(" width2,ColorBlack");
    FormulaData fill_Long50_Upper = FILLRGN(Long50 == 1, track1_Long50, track2_Long50)	                ;fill_Long50_Upper.SetAttrs("Brush#70008000");
    FormulaData fill_Long50_Lower = FILLRGN(Long50 == 0, track1_Long50, track2_Long50)	                ;fill_Long50_Lower.SetAttrs("Brush#70800000");


    // SETTEXTVISIBLE is called with false for each of the twenty track series, both tracks of
    // every period. Total and TotalA get no such call, so any track added to the package should
    // get a matching call here.
    SETTEXTVISIBLE(track1_Long5,false);
    SETTEXTVISIBLE(track2_Long5,false);
    SETTEXTVISIBLE(track1_Long10,false);
    SETTEXTVISIBLE(track2_Long10,false);
    SETTEXTVISIBLE(track1_Long15,false);
    SETTEXTVISIBLE(track2_Long15,false);
    SETTEXTVISIBLE(track1_Long20,false);
    SETTEXTVISIBLE(track2_Long20,false);
    SETTEXTVISIBLE(track1_Long25,false);
    SETTEXTVISIBLE(track2_Long25,false);
    SETTEXTVISIBLE(track1_Long30,false);
    SETTEXTVISIBLE(track2_Long30,false);
    SETTEXTVISIBLE(track1_Long35,false);
    SETTEXTVISIBLE(track2_Long35,false);
    SETTEXTVISIBLE(track1_Long40,false);
    SETTEXTVISIBLE(track2_Long40,false);
    SETTEXTVISIBLE(track1_Long45,false);
    SETTEXTVISIBLE(track2_Long45,false);
    SETTEXTVISIBLE(track1_Long50,false);
    SETTEXTVISIBLE(track2_Long50,false);


            // The package holds 42 series in a fixed order: Total and TotalA first, then for each
            // period from 5 to 50 its two tracks followed by its two fills. Series built above but
            // not listed here, such as the band levels and the A, B, Long and Short flags, are
            // used only as inputs. The second argument to FormulaPackage is an empty string.
            return new FormulaPackage(new FormulaData[]{
Total
,TotalA

,track1_Long5
,track2_Long5
,fill_Long5_Upper
,fill_Long5_Lower

,track1_Long10
,track2_Long10
,fill_Long10_Upper
,fill_Long10_Lower

,track1_Long15
,track2_Long15
,fill_Long15_Upper
,fill_Long15_Lower

,track1_Long20
,track2_Long20
,fill_Long20_Upper
,fill_Long20_Lower

,track1_Long25
,track2_Long25
,fill_Long25_Upper
,fill_Long25_Lower

,track1_Long30
,track2_Long30
,fill_Long30_Upper
,fill_Long30_Lower

,track1_Long35
,track2_Long35
,fill_Long35_Upper
,fill_Long35_Lower

,track1_Long40
,track2_Long40
,fill_Long40_Upper
,fill_Long40_Lower

,track1_Long45
,track2_Long45
,fill_Long45_Upper
,fill_Long45_Lower

,track1_Long50
,track2_Long50
,fill_Long50_Upper
,fill_Long50_Lower

            },"");


        }
        /// <summary>
        /// LongName returns the fixed display name "Bands".
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Description returns an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
