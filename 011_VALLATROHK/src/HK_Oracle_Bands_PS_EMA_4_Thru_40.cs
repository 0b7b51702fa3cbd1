/*
 * Builds a ten-strip trend ribbon and a 0 to 100 score from ten exponential moving averages, with
 * periods 4 to 40 in steps of 4. For each period, the EMA is compared with its own previous bar to
 * mark rising and falling bars. BARSSINCE then decides which of the two happened more recently,
 * which gives one long flag per period. The ten flags are summed and scaled into Total and
 * smoothed into TotalA. Each flag also drives the fill of its own horizontal strip between fixed
 * levels. Everything is built inside Run and handed back as one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;
namespace  FML .HK
{
   /// <summary>
   /// Filed under the HK category. The class has no fields and only overrides Run, LongName and
   /// Description, so every call to Run rebuilds all series from the provider it is given.
   /// </summary>
   [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_4_Thru_40 : FormulaBase
	{
		/// <summary>
		/// Returns 42 series: Total, TotalA, and then four series (two tracks and two fills) for
		/// each of the ten EMA periods.
		/// </summary>
		override public FormulaPackage Run(IDataProvider DP)
        {
			// The provider is stored before any series below is built.
			DataProvider = DP;

            // A5 marks bars where the period-4 EMA is above its value one bar earlier, and B5
            // marks bars where it is below; a flat EMA sets neither. The suffix 5 is a label, not
            // the period: the later groups are labelled 10 to 50 but use periods 8 to 40.
            FormulaData A5 = EMA(C, 4) > REF(EMA(C, 4), 1) ;
            A5.Name = "A5";

            FormulaData B5 = EMA(C, 4) < REF(EMA(C, 4), 1) ;
            B5.Name = "B5";

            // Long5 holds when fewer bars have passed since the last rise than since the last
            // fall. Example: the EMA rose 2 bars ago and last fell 6 bars ago; 2 < 6, so Long5 is
            // 1. Both comparisons are strict, so when the two counts are equal, Long5 and Short5
            // are both 0.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");

            // The mirror of Long5: the last fall is more recent than the last rise.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // The same four steps, repeated with period 8. When a period is changed, the EMA calls
            // in both the A and the B line of a group must be edited together, or the two flags
            // compare different averages.
            FormulaData A10 = EMA(C, 8) > REF(EMA(C, 8), 1) ;
            A10.Name = "A10";

            FormulaData B10 = EMA(C, 8) < REF(EMA(C, 8), 1) ;
            B10.Name = "B10";

            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            // Period 12. The groups from here on go up in steps of 4 to period 40.
            FormulaData A15 = EMA(C, 12) > REF(EMA(C, 12), 1) ;
            A15.Name = "A15";

            FormulaData B15 = EMA(C, 12) < REF(EMA(C, 12), 1) ;
            B15.Name = "B15";

            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData A20 = EMA(C, 16) > REF(EMA(C, 16), 1) ;
            A20.Name = "A20";

            FormulaData B20 = EMA(C, 16) < REF(EMA(C, 16), 1) ;
            B20.Name = "B20";

            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData A25 = EMA(C, 20) > REF(EMA(C, 20), 1) ;
            A25.Name = "A25";

            FormulaData B25 = EMA(C, 20) < REF(EMA(C, 20), 1) ;
            B25.Name = "B25";

            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData A30 = EMA(C, 24) > REF(EMA(C, 24), 1) ;
            A30.Name = "A30";

            FormulaData B30 = EMA(C, 24) < REF(EMA(C, 24), 1) ;
            B30.Name = "B30";

            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData A35 = EMA(C, 28) > REF(EMA(C, 28), 1) ;
            A35.Name = "A35";

            FormulaData B35 = EMA(C, 28) < REF(EMA(C, 28), 1) ;
            B35.Name = "B35";

            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            FormulaData A40 = EMA(C, 32) > REF(EMA(C, 32), 1) ;
            A40.Name = "A40";

            FormulaData B40 = EMA(C, 32) < REF(EMA(C, 32), 1) ;
            B40.Name = "B40";

            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData A45 = EMA(C, 36) > REF(EMA(C, 36), 1) ;
            A45.Name = "A45";

            FormulaData B45 = EMA(C, 36) < REF(EMA(C, 36), 1) ;
            B45.Name = "B45";

            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            // The last group, period 40, feeds the bottom strip of the ribbon.
            FormulaData A50 = EMA(C, 40) > REF(EMA(C, 40), 1) ;
            A50.Name = "A50";

            FormulaData B50 = EMA(C, 40) < REF(EMA(C, 40), 1) ;
            B50.Name = "B50";

            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // The code treats each Long flag as 1 or 0, so the sum counts how many of the ten
            // periods are long. Multiplying by 10 maps that count to 0 to 100; for example, seven
            // long periods give Total = 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Averages Total over the current bar and the two before it: 70, 80 and 90 give 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // width is the number of band levels, not a line width. With highest 110 and lowest 0,
            // it sets the spacing computed below.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // BandWidth = (110 - 0) / 11 = 10. Changing width, lowest or highest moves every strip
            // at once.
            FormulaData BandWidth = (highest - lowest)/width;
            BandWidth.Name = "BandWidth";

            // band1 to band11 step down from highest by BandWidth: 100, 90, 80 and so on to 10 and
            // 0. Each adjacent pair bounds one strip, which gives ten strips, one per EMA period.
            // Neighbouring strips share their edge band.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // The period-4 strip lies between band1 (100) and band2 (90). track1 and track2 swap
            // their bands with Long5, so the same span is covered in either state, but the edge
            // order is reversed.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");

            // Long5 == 1 and Long5 == 0 cannot both hold, so on any bar at most one of the two
            // fills covers the strip, each with its own brush. That is what colours the strip by
            // state.
            FormulaData fillupLong5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            fillupLong5.SetAttrs("Brush#70008000");

            // Fills the same span as the line above when Long5 is 0, using the other brush.
            FormulaData filldownLong5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            filldownLong5.SetAttrs("Brush#70800000");

            // Period 8 uses band2 and band3. Each following group moves down one band.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");

            FormulaData fillupLong10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            fillupLong10.SetAttrs("Brush#70008000");

            FormulaData filldownLong10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            filldownLong10.SetAttrs("Brush#70800000");

            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");

            FormulaData fillupLong15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            fillupLong15.SetAttrs("Brush#70008000");

            FormulaData filldownLong15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            filldownLong15.SetAttrs("Brush#70800000");

            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");

            FormulaData fillupLong20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            fillupLong20.SetAttrs("Brush#70008000");

            FormulaData filldownLong20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            filldownLong20.SetAttrs("Brush#70800000");

            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");

            FormulaData fillupLong25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            fillupLong25.SetAttrs("Brush#70008000");

            FormulaData filldownLong25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            filldownLong25.SetAttrs("Brush#70800000");

            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");

            FormulaData fillupLong30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            fillupLong30.SetAttrs("Brush#70008000");

            FormulaData filldownLong30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            filldownLong30.SetAttrs("Brush#70800000");

            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");

            FormulaData fillupLong35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            fillupLong35.SetAttrs("Brush#70008000");

            FormulaData filldownLong35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            filldownLong35.SetAttrs("Brush#70800000");

            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");

            FormulaData fillupLong40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            fillupLong40.SetAttrs("Brush#70008000");

            FormulaData filldownLong40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            filldownLong40.SetAttrs("Brush#70800000");

            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");

            FormulaData fillupLong45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            fillupLong45.SetAttrs("Brush#70008000");

            FormulaData filldownLong45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            filldownLong45.SetAttrs("Brush#70800000");

            // The period-40 strip is the lowest one, between band10 (10) and band11 (0).
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");

            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");

            FormulaData fillupLong50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            fillupLong50.SetAttrs("Brush#70008000");

            FormulaData filldownLong50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            filldownLong50.SetAttrs("Brush#70800000");

            // Hides the text of all twenty track series. Total, TotalA and the fills are not
            // touched by these calls.
            SETTEXTVISIBLE(track1_Long5, false);
            SETTEXTVISIBLE(track2_Long5, false);
            SETTEXTVISIBLE(track1_Long10, false);
            SETTEXTVISIBLE(track2_Long10, false);
            SETTEXTVISIBLE(track1_Long15, false);
            SETTEXTVISIBLE(track2_Long15, false);
            SETTEXTVISIBLE(track1_Long20, false);
            SETTEXTVISIBLE(track2_Long20, false);
            SETTEXTVISIBLE(track1_Long25, false);
            SETTEXTVISIBLE(track2_Long25, false);
            SETTEXTVISIBLE(track1_Long30, false);
            SETTEXTVISIBLE(track2_Long30, false);
            SETTEXTVISIBLE(track1_Long35, false);
            SETTEXTVISIBLE(track2_Long35, false);
            SETTEXTVISIBLE(track1_Long40, false);
            SETTEXTVISIBLE(track2_Long40, false);
            SETTEXTVISIBLE(track1_Long45, false);
            SETTEXTVISIBLE(track2_Long45, false);
            SETTEXTVISIBLE(track1_Long50, false);
            SETTEXTVISIBLE(track2_Long50, false);
            // Output order: Total and TotalA first, then, for each period from 4 to 40, its two
            // tracks followed by its up and down fills. Reordering this array changes the order in
            // which the series are handed back.
            return new FormulaPackage(new FormulaData[]
			{Total,TotalA,track1_Long5,track2_Long5,fillupLong5,filldownLong5,track1_Long10,track2_Long10,fillupLong10,filldownLong10,track1_Long15,track2_Long15,fillupLong15,filldownLong15,track1_Long20,track2_Long20,fillupLong20,filldownLong20,track1_Long25,track2_Long25,fillupLong25,filldownLong25,track1_Long30,track2_Long30,fillupLong30,filldownLong30,track1_Long35,track2_Long35,fillupLong35,filldownLong35,track1_Long40,track2_Long40,fillupLong40,filldownLong40,track1_Long45,track2_Long45,fillupLong45,filldownLong45,track1_Long50,track2_Long50,fillupLong50,filldownLong50},
                ""
            );		}

		/// <summary>
		/// The display name reported for this formula.
		/// </summary>
		public override string LongName
        {
			get{ return "Bands" ; }
		}

		/// <summary>
		/// The description is returned as an empty string.
		/// </summary>
		public override string Description
        {
            get{ return "";}
		}
	}
}
