/*
 * Builds a chart indicator that scores trend direction across ten look-back periods and draws the
 * result as a line plus ten stacked colored strips. For each period, the linear-regression slope
 * of the close is divided by the close. A flag then marks whether that ratio is above or below its
 * own 5-bar average, and the most recent of the two decides a long state of 1 or 0. The ten long
 * states are summed and scaled into a 0–100 total, which is returned with a 3-bar average of
 * itself. Each long state also picks the fill for its own 10-unit strip on a fixed 0–110 band
 * grid.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute sets where the formula is listed. All work happens in Run, which
    /// rebuilds every series from the supplied provider on each call and keeps no state between
    /// calls.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v1_4_Thru_40 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v1_4_Thru_40()
        {

        }

        /// <summary>
        /// Derives everything from the close series C and returns the two total lines followed by,
        /// for each period, two track lines and two fills. Series are combined bar by bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first because C, SLOPELR, MA, BARSSINCE and the other series functions
            // below read from the current provider.
            DataProvider = DP;

            // Dividing the 4-bar regression slope by the close gives the slope as a fraction of
            // price. For example, a slope of 0.5 on a close of 50 gives 0.01, so instruments at
            // different price levels give comparable values.
            FormulaData var_5 = SLOPELR(C, 4) / C;
		var_5. Name = "Var5" ; 
		// A5 and B5 cannot both be true on one bar. On a bar where the ratio equals its 5-bar
		// average, both are false.
		FormulaData A5 = var_5 >  MA(var_5, 5) ; 
		A5. Name = "A5" ; 
		FormulaData B5 = var_5 <  MA(var_5, 5) ; 
		B5. Name = "B5" ; 
		// BARSSINCE counts bars back to the last bar where its input was true, so Long5 is 1 when
		// A5 fired more recently than B5. For example, A5 2 bars ago and B5 5 bars ago gives 2 <
		// 5, so Long5 = 1. Bars where both flags are false keep the earlier state, because both
		// counts simply grow.
		FormulaData Long5 = BARSSINCE(A5) <  BARSSINCE(B5) ; 
		Long5. Name = "Long5" ;
		Long5.SetAttrs("ColorGreen");
		// Short5 is the strict opposite comparison. It is not part of the returned package.
		FormulaData Short5 = BARSSINCE(A5) >  BARSSINCE(B5) ;
		Short5. Name = "Short5" ;
		Short5.SetAttrs("ColorRed");
		// The same block repeats with regression periods 8, 12, 16, 20, 24, 28, 32, 36 and 40. The
		// number in each name is not the period. Only the SLOPELR length changes; the 5-bar
		// average used for the A and B flags stays the same.
		FormulaData var_10 = SLOPELR(C, 8) / C;
		var_10. Name = "Var10" ; 
		FormulaData A10 = var_10 >  MA(var_10, 5) ; 
		A10. Name = "A10" ; 
		FormulaData B10 = var_10 <  MA(var_10, 5) ; 
		B10. Name = "B10" ; 
		FormulaData Long10 = BARSSINCE(A10) <  BARSSINCE(B10) ; 
		Long10. Name = "Long10" ;
		Long10.SetAttrs("ColorGreen");
		FormulaData Short10 = BARSSINCE(A10) >  BARSSINCE(B10) ;
		Short10. Name = "Short10" ;
		Short10.SetAttrs("ColorRed");
		FormulaData var_15 = SLOPELR(C, 12) / C;
		var_15. Name = "Var15" ; 
		FormulaData A15 = var_15 >  MA(var_15, 5) ; 
		A15. Name = "A15" ; 
		FormulaData B15 = var_15 <  MA(var_15, 5) ; 
		B15. Name = "B15" ; 
		FormulaData Long15 = BARSSINCE(A15) <  BARSSINCE(B15) ; 
		Long15. Name = "Long15" ;
		Long15.SetAttrs("ColorGreen");
		FormulaData Short15 = BARSSINCE(A15) >  BARSSINCE(B15) ;
		Short15. Name = "Short15" ;
		Short15.SetAttrs("ColorRed");
		FormulaData var_20 = SLOPELR(C, 16) / C;
		var_20. Name = "Var20" ; 
		FormulaData A20 = var_20 >  MA(var_20, 5) ; 
		A20. Name = "A20" ; 
		FormulaData B20 = var_20 <  MA(var_20, 5) ; 
		B20. Name = "B20" ; 
		FormulaData Long20 = BARSSINCE(A20) <  BARSSINCE(B20) ; 
		Long20. Name = "Long20" ;
		Long20.SetAttrs("ColorGreen");
		FormulaData Short20 = BARSSINCE(A20) >  BARSSINCE(B20) ;
		Short20. Name = "Short20" ;
		Short20.SetAttrs("ColorRed");
		FormulaData var_25 = SLOPELR(C, 20) / C;
		var_25. Name = "Var25" ; 
		FormulaData A25 = var_25 >  MA(var_25, 5) ; 
		A25. Name = "A25" ; 
		FormulaData B25 = var_25 <  MA(var_25, 5) ; 
		B25. Name = "B25" ; 
		FormulaData Long25 = BARSSINCE(A25) <  BARSSINCE(B25) ; 
		Long25. Name = "Long25" ;
		Long25.SetAttrs("ColorGreen");
		FormulaData Short25 = BARSSINCE(A25) >  BARSSINCE(B25) ;
		Short25. Name = "Short25" ;
		Short25.SetAttrs("ColorRed");
		FormulaData var_30 = SLOPELR(C, 24) / C;
		var_30. Name = "Var30" ; 
		FormulaData A30 = var_30 >  MA(var_30, 5) ; 
		A30. Name = "A30" ; 
		FormulaData B30 = var_30 <  MA(var_30, 5) ; 
		B30. Name = "B30" ; 
		FormulaData Long30 = BARSSINCE(A30) <  BARSSINCE(B30) ; 
		Long30. Name = "Long30" ;
		Long30.SetAttrs("ColorGreen");
		FormulaData Short30 = BARSSINCE(A30) >  BARSSINCE(B30) ;
		Short30. Name = "Short30" ;
		Short30.SetAttrs("ColorRed");
		FormulaData var_35 = SLOPELR(C, 28) / C;
		var_35. Name = "Var35" ; 
		FormulaData A35 = var_35 >  MA(var_35, 5) ; 
		A35. Name = "A35" ; 
		FormulaData B35 = var_35 <  MA(var_35, 5) ; 
		B35. Name = "B35" ; 
		FormulaData Long35 = BARSSINCE(A35) <  BARSSINCE(B35) ; 
		Long35. Name = "Long35" ;
		Long35.SetAttrs("ColorGreen");
		FormulaData Short35 = BARSSINCE(A35) >  BARSSINCE(B35) ;
		Short35. Name = "Short35" ;
		Short35.SetAttrs("ColorRed");
		FormulaData var_40 = SLOPELR(C, 32) / C;
		var_40. Name = "Var40" ; 
		FormulaData A40 = var_40 >  MA(var_40, 5) ; 
		A40. Name = "A40" ; 
		FormulaData B40 = var_40 <  MA(var_40, 5) ; 
		B40. Name = "B40" ; 
		FormulaData Long40 = BARSSINCE(A40) <  BARSSINCE(B40) ; 
		Long40. Name = "Long40" ;
		Long40.SetAttrs("ColorGreen");
		FormulaData Short40 = BARSSINCE(A40) >  BARSSINCE(B40) ;
		Short40. Name = "Short40" ;
		Short40.SetAttrs("ColorRed");
		FormulaData var_45 = SLOPELR(C, 36) / C;
		var_45. Name = "Var45" ; 
		FormulaData A45 = var_45 >  MA(var_45, 5) ; 
		A45. Name = "A45" ; 
		FormulaData B45 = var_45 <  MA(var_45, 5) ; 
		B45. Name = "B45" ; 
		FormulaData Long45 = BARSSINCE(A45) <  BARSSINCE(B45) ; 
		Long45. Name = "Long45" ;
		Long45.SetAttrs("ColorGreen");
		FormulaData Short45 = BARSSINCE(A45) >  BARSSINCE(B45) ;
		Short45. Name = "Short45" ;
		Short45.SetAttrs("ColorRed");
		FormulaData var_50 = SLOPELR(C, 40) / C;
		var_50. Name = "Var50" ; 
		FormulaData A50 = var_50 >  MA(var_50, 5) ; 
		A50. Name = "A50" ; 
		FormulaData B50 = var_50 <  MA(var_50, 5) ; 
		B50. Name = "B50" ; 
		FormulaData Long50 = BARSSINCE(A50) <  BARSSINCE(B50) ; 
		Long50. Name = "Long50" ;
		Long50.SetAttrs("ColorGreen");
		FormulaData Short50 = BARSSINCE(A50) >  BARSSINCE(B50) ;
		Short50. Name = "Short50" ;
		Short50.SetAttrs("ColorRed");
		// Each Long series is 0 or 1, so the sum of ten is 0–10 and the ×10 scale maps it to
		// 0–100. For example, seven long periods give 70.
		FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) *10	; 
		Total. Name = "Total" ;
		Total.SetAttrs("Width2,ColorBlack");
		// A 3-bar simple average of Total, drawn on the same scale as a second line.
		FormulaData TotalA = MA(Total, 3); 
		TotalA. Name = "TotalA" ;
		TotalA.SetAttrs("Width2,ColorRed");
		// The grid constants below set the band spacing. There are 11 bands over 0–110, so each
		// band step is (110 − 0) / 11 = 10.
		FormulaData width = 11; 
		width. Name = "width" ;  
		FormulaData lowest = 0; 
		lowest. Name = "lowest" ;  
		FormulaData highest = 110; 
		highest. Name = "highest" ; 
		FormulaData BandWidth = (highest-lowest)/ width;
		BandWidth. Name = "BandWidth" ; 
		// Each band sits one BandWidth below the previous one: band1 = 100, band2 = 90, down to
		// band11 = 0. The ten gaps between neighbouring bands are the ten strips used below.
		FormulaData band1 = highest - BandWidth;
		band1. Name = "band1" ; 
		band1.SetAttrs("Width2,ColorBlack");
		FormulaData band2 = band1 - BandWidth;
		band2. Name = "band2" ; 
		band2.SetAttrs("Width2,ColorBlack");
		FormulaData band3 = band2 - BandWidth;
		band3. Name = "band3" ; 
		band3.SetAttrs("Width2,ColorBlack");
		FormulaData band4 = band3 - BandWidth;
		band4. Name = "band4" ; 
		band4.SetAttrs("Width2,ColorBlack");
		FormulaData band5 = band4 - BandWidth;
		band5. Name = "band5" ; 
		band5.SetAttrs("Width2,ColorBlack");
		FormulaData band6 = band5 - BandWidth;
		band6. Name = "band6" ; 
		band6.SetAttrs("Width2,ColorBlack");
		FormulaData band7 = band6 - BandWidth;
		band7. Name = "band7" ; 
		band7.SetAttrs("Width2,ColorBlack");
		FormulaData band8 = band7 - BandWidth;
		band8. Name = "band8" ; 
		band8.SetAttrs("Width2,ColorBlack");
		FormulaData band9 = band8 - BandWidth;
		band9. Name = "band9" ; 
		band9.SetAttrs("Width2,ColorBlack");
		FormulaData band10 = band9 - BandWidth;
		band10. Name = "band10" ; 
		band10.SetAttrs("Width2,ColorBlack");
		FormulaData band11 = band10 - BandWidth;
		band11. Name = "band11" ; 
		band11.SetAttrs("Width2,ColorBlack");
		// The Long5 strip spans band1 and band2, which is 100 down to 90. The two tracks always
		// cover those same two levels and only swap with the state. With Long5 = 1, track1 = 100
		// and track2 = 90; with Long5 = 0, track1 = 90 and track2 = 100.
		FormulaData track1_Long5 = IF(Long5 == 1,band1,band2);
		track1_Long5. Name = "track1_Long5"; 
		track1_Long5.SetAttrs(" width2,ColorBlack");
		FormulaData track2_Long5 = IF(Long5 == 1,band2,band1);
		track2_Long5. Name = "track2_Long5"; 
		track2_Long5.SetAttrs(" width2,ColorBlack");
		// The two fills use opposite conditions, Long5 == 1 and Long5 == 0, so each bar of the
		// strip between the tracks gets exactly one of the two brushes.
		FormulaData Fillrgn_1 = FILLRGN( Long5 == 1,track1_Long5,track2_Long5);
		Fillrgn_1.SetAttrs("Brush#70008000"); 
		FormulaData Fillrgn_2 = FILLRGN( Long5 == 0,track1_Long5,track2_Long5);
		Fillrgn_2.SetAttrs("Brush#70800000"); 
		// The remaining strips step down one band per period in the same way. Long10 uses 90–80,
		// and so on through Long50 on band10 to band11, which is 10–0. The shortest regression
		// period is therefore drawn on top and the longest at the bottom.
		FormulaData track1_Long10 = IF(Long10 == 1,band2,band3);
		track1_Long10. Name = "track1_Long10"; 
		track1_Long10.SetAttrs(" width2,ColorBlack");
		FormulaData track2_Long10 = IF(Long10 == 1,band3,band2);
		track2_Long10. Name = "track2_Long10"; 
		track2_Long10.SetAttrs(" width2,ColorBlack");
		FormulaData Fillrgn_3 = FILLRGN( Long10 == 1,track1_Long10,track2_Long10);
		Fillrgn_3.SetAttrs("Brush#70008000"); 
		FormulaData Fillrgn_4 = FILLRGN( Long10 == 0,track1_Long10,track2_Long10);
		Fillrgn_4.SetAttrs("Brush#70800000"); 
		FormulaData track1_Long15 = IF(Long15 == 1,band3,band4);
		track1_Long15. Name = "track1_Long15"; 
		track1_Long15.SetAttrs(" width2,ColorBlack");
		FormulaData track2_Long15 = IF(Long15 == 1,band4,band3);
		track2_Long15. Name = "track2_Long15"; 
		track2_Long15.SetAttrs(" width2,ColorBlack");
		FormulaData Fillrgn_5 = FILLRGN( Long15 == 1,track1_Long15,track2_Long15);
		Fillrgn_5.SetAttrs("Brush#70008000"); 
		FormulaData Fillrgn_6 = FILLRGN( Long15 == 0,track1_Long15,track2_Long15);
		Fillrgn_6.SetAttrs("Brush#70800000"); 
		FormulaData track1_Long20 = IF(Long20 == 1,band4,band5);
		track1_Long20. Name = "track1_Long20"; 
		track1_Long20.SetAttrs(" width2,ColorBlack");
		FormulaData track2_Long20 = IF(Long20 == 1,band5,band4);
		track2_Long20. Name = "track2_Long20"; 
		track2_Long20.SetAttrs(" width2,ColorBlack");
		FormulaData Fillrgn_7 = FILLRGN( Long20 == 1,track1_Long20,track2_Long20);
		Fillrgn_7.SetAttrs("Brush#70008000"); 
		FormulaData Fillrgn_8 = FILLRGN( Long20 == 0,track1_Long20,track2_Long20);
		Fillrgn_8.SetAttrs("Brush#70800000"); 
		FormulaData track1_Long25 = IF(Long25 == 1,band5,band6);
		track1_Long25. Name = "track1_Long25"; 
		track1_Long25.SetAttrs(" width2,ColorBlack");
		FormulaData track2_Long25 = IF(Long25 == 1,band6,band5);
		track2_Long25. Name = "track2_Long25"; 
		track2_Long25.SetAttrs(" width2,ColorBlack");
		FormulaData Fillrgn_9 = FILLRGN( Long25 == 1,track1_Long25,track2_Long25);
		Fillrgn_9.SetAttrs("Brush#70008000"); 
		FormulaData Fillrgn_10 = FILLRGN( Long25 == 0,track1_Long25,track2_Long25);
		Fillrgn_10.SetAttrs("Brush#70800000"); 
		FormulaData track1_Long30 = IF(Long30 == 1,band6,band7);
		track1_Long30. Name = "track1_Long30"; 
		track1_Long30.SetAttrs(" width2,ColorBlack");
		FormulaData track2_Long30 = IF(Long30 == 1,band7,band6);
		track2_Long30. Name = "track2_Long30"; 
		track2_Long30.SetAttrs(" width2,ColorBlack");
		FormulaData Fillrgn_11 = FILLRGN( Long30 == 1,track1_Long30,track2_Long30);
		Fillrgn_11.SetAttrs("Brush#70008000"); 
		FormulaData Fillrgn_12 = FILLRGN( Long30 == 0,track1_Long30,track2_Long30);
		Fillrgn_12.SetAttrs("Brush#70800000"); 
		FormulaData track1_Long35 = IF(Long35 == 1,band7,band8);
		track1_Long35. Name = "track1_Long35"; 
		track1_Long35.SetAttrs(" width2,ColorBlack");
		FormulaData track2_Long35 = IF(Long35 == 1,band8,band7);
		track2_Long35. Name = "track2_Long35"; 
		track2_Long35.SetAttrs(" width2,ColorBlack");
		FormulaData Fillrgn_13 = FILLRGN( Long35 == 1,track1_Long35,track2_Long35);
		Fillrgn_13.SetAttrs("Brush#70008000"); 
		FormulaData Fillrgn_14 = FILLRGN( Long35 == 0,track1_Long35,track2_Long35);
		Fillrgn_14.SetAttrs("Brush#70800000"); 
		FormulaData track1_Long40 = IF(Long40 == 1,band8,band9);
		track1_Long40. Name = "track1_Long40"; 
		track1_Long40.SetAttrs(" width2,ColorBlack");
		FormulaData track2_Long40 = IF(Long40 == 1,band9,band8);
		track2_Long40. Name = "track2_Long40"; 
		track2_Long40.SetAttrs(" width2,ColorBlack");
		FormulaData Fillrgn_15 = FILLRGN( Long40 == 1,track1_Long40,track2_Long40);
		Fillrgn_15.SetAttrs("Brush#70008000"); 
		FormulaData Fillrgn_16 = FILLRGN( Long40 == 0,track1_Long40,track2_Long40);
		Fillrgn_16.SetAttrs("Brush#70800000"); 
		FormulaData track1_Long45 = IF(Long45 == 1,band9,band10);
		track1_Long45. Name = "track1_Long45"; 
		track1_Long45.SetAttrs(" width2,ColorBlack");
		FormulaData track2_Long45 = IF(Long45 == 1,band10,band9);
		track2_Long45. Name = "track2_Long45"; 
		track2_Long45.SetAttrs(" width2,ColorBlack");
		FormulaData Fillrgn_17 = FILLRGN( Long45 == 1,track1_Long45,track2_Long45);
		Fillrgn_17.SetAttrs("Brush#70008000"); 
		FormulaData Fillrgn_18 = FILLRGN( Long45 == 0,track1_Long45,track2_Long45);
		Fillrgn_18.SetAttrs("Brush#70800000"); 
		FormulaData track1_Long50 = IF(Long50 == 1,band10,band11);
		track1_Long50. Name = "track1_Long50"; 
		track1_Long50.SetAttrs(" width2,ColorBlack");
		FormulaData track2_Long50 = IF(Long50 == 1,band11,band10);
		track2_Long50. Name = "track2_Long50"; 
		track2_Long50.SetAttrs(" width2,ColorBlack");
		FormulaData Fillrgn_19 = FILLRGN( Long50 == 1,track1_Long50,track2_Long50);
		Fillrgn_19.SetAttrs("Brush#70008000"); 
		FormulaData Fillrgn_20 = FILLRGN( Long50 == 0,track1_Long50,track2_Long50);
		Fillrgn_20.SetAttrs("Brush#70800000"); 

 	// Value text is switched off for all twenty track lines. Only their outlines and the fills
 	// between them show.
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

  // The package holds Total and TotalA first, then four entries per period in strip order: track1,
  // track2, the fill for state 1 and the fill for state 0. The Long, Short, ratio and band series
  // are used only as inputs and are not returned.
  return new FormulaPackage(new FormulaData[] 
	{Total,TotalA,track1_Long5,track2_Long5,Fillrgn_1,Fillrgn_2,
	track1_Long10,track2_Long10,Fillrgn_3,Fillrgn_4,
	track1_Long15,track2_Long15,Fillrgn_5,Fillrgn_6,
	track1_Long20,track2_Long20,Fillrgn_7,Fillrgn_8,
	track1_Long25,track2_Long25,Fillrgn_9,Fillrgn_10,
	track1_Long30,track2_Long30,Fillrgn_11,Fillrgn_12,
	track1_Long35,track2_Long35,Fillrgn_13,Fillrgn_14,
	track1_Long40,track2_Long40,Fillrgn_15,Fillrgn_16,
	track1_Long45,track2_Long45,Fillrgn_17,Fillrgn_18,
	track1_Long50,track2_Long50,Fillrgn_19,Fillrgn_20
  }, "");  }

 

        /// <summary>
        /// The display name returned for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands";  }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
