/*
 * Builds a chart indicator that scores trend direction across ten Hull moving averages of C, with
 * periods 6 through 60 in steps of 6. For each period, a bar counts as long when the average's
 * latest rise is more recent than its latest fall. The ten flags are summed and scaled to a 0–100
 * Total, which is also smoothed over three bars. Each flag is also drawn as its own horizontal
 * strip, with ten strips stacked between 100 and 0, painted with one brush while long and another
 * while not. Everything is built in one pass of Run and returned as a single package of series.
 */
namespace VALLATRO.HK
{
    using System.Drawing;

    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;


	/// <summary>
	/// Registered under the HK category. The class has no fields, so all state lives in the series
	/// created inside each call to Run.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Hull_MA_6_Thru_60: FormulaBase
	{
		public HK_Oracle_Bands_PS_Hull_MA_6_Thru_60()
		{
		}
		
		/// <summary>
		/// Rebuilds every series from the given provider on each call. It returns forty-two series:
		/// Total, TotalA, and for each of the ten periods two track lines and two fills. The band
		/// levels and the A/B/Long series are intermediate steps that feed the returned ones.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the base class before any series is built, so every
			// expression below works on this call's data.
			DataProvider = DP;
			// A5 is 1 on bars where the 6-period Hull average is above its value one bar earlier,
			// and B5 is 1 where it is below. A flat bar sets neither, and the two can never both
			// be 1 on the same bar.
			FormulaData A5 = (HULLMA(C, 6) > REF(HULLMA(C, 6), 1));
			A5.Name = "A5";
			FormulaData B5 = (HULLMA(C, 6) < REF(HULLMA(C, 6), 1));
			B5.Name = "B5";
			// Long5 compares how long ago each condition last held. If the average last rose 2
			// bars ago and last fell 5 bars ago, then 2 < 5 gives Long5 = 1, and it stays 1
			// through flat bars until a fall occurs. Because A5 and B5 exclude each other, the two
			// counts differ once both have occurred, so from then on exactly one of Long5 and
			// Short5 is 1.
			FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5));
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			// The same block repeats for periods 12 through 60. The number in each name is not the
			// period passed to HULLMA; for example, the A25/B25/Long25 group uses a period of 30.
			FormulaData A10 = (HULLMA(C, 12) > REF(HULLMA(C, 12), 1));
			A10.Name = "A10";
			FormulaData B10 = (HULLMA(C, 12) < REF(HULLMA(C, 12), 1));
			B10.Name = "B10";
			FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10));
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			FormulaData A15 = (HULLMA(C, 18) > REF(HULLMA(C, 18), 1));
			A15.Name = "A15";
			FormulaData B15 = (HULLMA(C, 18) < REF(HULLMA(C, 18), 1));
			B15.Name = "B15";
			FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15));
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			FormulaData A20 = (HULLMA(C, 24) > REF(HULLMA(C, 24), 1));
			A20.Name = "A20";
			FormulaData B20 = (HULLMA(C, 24) < REF(HULLMA(C, 24), 1));
			B20.Name = "B20";
			FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20));
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			FormulaData A25 = (HULLMA(C, 30) > REF(HULLMA(C, 30), 1));
			A25.Name = "A25";
			FormulaData B25 = (HULLMA(C, 30) < REF(HULLMA(C, 30), 1));
			B25.Name = "B25";
			FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25));
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			FormulaData A30 = (HULLMA(C, 36) > REF(HULLMA(C, 36), 1));
			A30.Name = "A30";
			FormulaData B30 = (HULLMA(C, 36) < REF(HULLMA(C, 36), 1));
			B30.Name = "B30";
			FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30));
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			FormulaData A35 = (HULLMA(C, 42) > REF(HULLMA(C, 42), 1));
			A35.Name = "A35";
			FormulaData B35 = (HULLMA(C, 42) < REF(HULLMA(C, 42), 1));
			B35.Name = "B35";
			FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35));
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			FormulaData A40 = (HULLMA(C, 48) > REF(HULLMA(C, 48), 1));
			A40.Name = "A40";
			FormulaData B40 = (HULLMA(C, 48) < REF(HULLMA(C, 48), 1));
			B40.Name = "B40";
			FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40));
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			FormulaData A45 = (HULLMA(C, 54) > REF(HULLMA(C, 54), 1));
			A45.Name = "A45";
			FormulaData B45 = (HULLMA(C, 54) < REF(HULLMA(C, 54), 1));
			B45.Name = "B45";
			FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45));
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			FormulaData A50 = (HULLMA(C, 60) > REF(HULLMA(C, 60), 1));
			A50.Name = "A50";
			FormulaData B50 = (HULLMA(C, 60) < REF(HULLMA(C, 60), 1));
			B50.Name = "B50";
			FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50));
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// Each Long flag is 0 or 1, so the sum runs from 0 to 10, and the factor of 10 maps it
			// to 0–100. With seven of the ten averages long, Total is 70.
			FormulaData Total = ((((((((((Long5 + Long10) + Long15) + Long20) + Long25) + Long30) + Long35) + Long40) + Long45) + Long50) * 10);
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar average of Total, so Totals of 60, 70 and 80 give 70. It follows Total
			// with a lag of a bar or two.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// width, lowest and highest are constants that set the strip grid: (110 - 0) / 11
			// gives a BandWidth of 10.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Each band steps down one BandWidth from the one above, giving band1 = 100, band2 =
			// 90 and so on down to band11 = 0. Eleven levels bound the ten strips, and changing
			// width, lowest or highest moves all of them together.
			FormulaData band1 = highest-(BandWidth);
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1-(BandWidth);
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2-(BandWidth);
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3-(BandWidth);
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4-(BandWidth);
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5-(BandWidth);
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6-(BandWidth);
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7-(BandWidth);
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8-(BandWidth);
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9-(BandWidth);
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10-(BandWidth);
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// The strip for the period-6 flag lies between band1 and band2, that is, 100 and 90.
			// track1 and track2 always take these same two values and only swap order with Long5,
			// so the strip itself never moves.
			FormulaData track1_Long5 = IF((Long5 == 1), band1, band2);
			track1_Long5.Name = "track1_Long5";
			track1_Long5.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long5 = IF((Long5 == 1), band2, band1);
			track2_Long5.Name = "track2_Long5";
			track2_Long5.SetAttrs(" width2,ColorBlack");
			// For 0/1 input the two fill conditions are complements, so on each bar exactly one
			// brush paints the strip: the first while Long5 is 1, the second while it is 0.
			FormulaData fill_Long5_s = FILLRGN((Long5 == 1), track1_Long5, track2_Long5);
			fill_Long5_s.SetAttrs("Brush#70008000");
			FormulaData fill_Long5_l = FILLRGN((Long5 == 0), track1_Long5, track2_Long5);
			fill_Long5_l.SetAttrs("Brush#70800000");
			// Each later period takes the next strip down, one BandWidth lower, and the period-60
			// group ends between band10 and band11 (10 and 0). The order of periods must stay in
			// step with the band chain, or two groups would share a strip.
			FormulaData track1_Long10 = IF((Long10 == 1), band2, band3);
			track1_Long10.Name = "track1_Long10";
			track1_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long10 = IF((Long10 == 1), band3, band2);
			track2_Long10.Name = "track2_Long10";
			track2_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData fill_Long10_s = FILLRGN((Long10 == 1), track1_Long10, track2_Long10);
			fill_Long10_s.SetAttrs("Brush#70008000");
			FormulaData fill_Long10_l = FILLRGN((Long10 == 0), track1_Long10, track2_Long10);
			fill_Long10_l.SetAttrs("Brush#70800000");
			FormulaData track1_Long15 = IF((Long15 == 1), band3, band4);
			track1_Long15.Name = "track1_Long15";
			track1_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long15 = IF((Long15 == 1), band4, band3);
			track2_Long15.Name = "track2_Long15";
			track2_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData fill_Long15_s = FILLRGN((Long15 == 1), track1_Long15, track2_Long15);
			fill_Long15_s.SetAttrs("Brush#70008000");
			FormulaData fill_Long15_l = FILLRGN((Long15 == 0), track1_Long15, track2_Long15);
			fill_Long15_l.SetAttrs("Brush#70800000");
			FormulaData track1_Long20 = IF((Long20 == 1), band4, band5);
			track1_Long20.Name = "track1_Long20";
			track1_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long20 = IF((Long20 == 1), band5, band4);
			track2_Long20.Name = "track2_Long20";
			track2_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData fill_Long20_s = FILLRGN((Long20 == 1), track1_Long20, track2_Long20);
			fill_Long20_s.SetAttrs("Brush#70008000");
			FormulaData fill_Long20_l = FILLRGN((Long20 == 0), track1_Long20, track2_Long20);
			fill_Long20_l.SetAttrs("Brush#70800000");
			FormulaData track1_Long25 = IF((Long25 == 1), band5, band6);
			track1_Long25.Name = "track1_Long25";
			track1_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long25 = IF((Long25 == 1), band6, band5);
			track2_Long25.Name = "track2_Long25";
			track2_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData fill_Long25_s = FILLRGN((Long25 == 1), track1_Long25, track2_Long25);
			fill_Long25_s.SetAttrs("Brush#70008000");
			FormulaData fill_Long25_l = FILLRGN((Long25 == 0), track1_Long25, track2_Long25);
			fill_Long25_l.SetAttrs("Brush#70800000");
			FormulaData track1_Long30 = IF((Long30 == 1), band6, band7);
			track1_Long30.Name = "track1_Long30";
			track1_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long30 = IF((Long30 == 1), band7, band6);
			track2_Long30.Name = "track2_Long30";
			track2_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData fill_Long30_s = FILLRGN((Long30 == 1), track1_Long30, track2_Long30);
			fill_Long30_s.SetAttrs("Brush#70008000");
			FormulaData fill_Long30_l = FILLRGN((Long30 == 0), track1_Long30, track2_Long30);
			fill_Long30_l.SetAttrs("Brush#70800000");
			FormulaData track1_Long35 = IF((Long35 == 1), band7, band8);
			track1_Long35.Name = "track1_Long35";
			track1_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long35 = IF((Long35 == 1), band8, band7);
			track2_Long35.Name = "track2_Long35";
			track2_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData fill_Long35_s = FILLRGN((Long35 == 1), track1_Long35, track2_Long35);
			fill_Long35_s.SetAttrs("Brush#70008000");
			FormulaData fill_Long35_l = FILLRGN((Long35 == 0), track1_Long35, track2_Long35);
			fill_Long35_l.SetAttrs("Brush#70800000");
			FormulaData track1_Long40 = IF((Long40 == 1), band8, band9);
			track1_Long40.Name = "track1_Long40";
			track1_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long40 = IF((Long40 == 1), band9, band8);
			track2_Long40.Name = "track2_Long40";
			track2_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData fill_Long40_s = FILLRGN((Long40 == 1), track1_Long40, track2_Long40);
			fill_Long40_s.SetAttrs("Brush#70008000");
			FormulaData fill_Long40_l = FILLRGN((Long40 == 0), track1_Long40, track2_Long40);
			fill_Long40_l.SetAttrs("Brush#70800000");
			FormulaData track1_Long45 = IF((Long45 == 1), band9, band10);
			track1_Long45.Name = "track1_Long45";
			track1_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long45 = IF((Long45 == 1), band10, band9);
			track2_Long45.Name = "track2_Long45";
			track2_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData fill_Long45_s = FILLRGN((Long45 == 1), track1_Long45, track2_Long45);
			fill_Long45_s.SetAttrs("Brush#70008000");
			FormulaData fill_Long45_l = FILLRGN((Long45 == 0), track1_Long45, track2_Long45);
			fill_Long45_l.SetAttrs("Brush#70800000");
			FormulaData track1_Long50 = IF((Long50 == 1), band10, band11);
			track1_Long50.Name = "track1_Long50";
			track1_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long50 = IF((Long50 == 1), band11, band10);
			track2_Long50.Name = "track2_Long50";
			track2_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData fill_Long50_s = FILLRGN((Long50 == 1), track1_Long50, track2_Long50);
			fill_Long50_s.SetAttrs("Brush#70008000");
			FormulaData fill_Long50_l = FILLRGN((Long50 == 0), track1_Long50, track2_Long50);
			fill_Long50_l.SetAttrs("Brush#70800000");
			// Text visibility is switched off for all twenty track series. The fill series, Total
			// and TotalA are not touched here.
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
			// The array sets the order of the returned series: Total and TotalA first, then for
			// each period its two tracks and two fills, going from period 6 down to period 60.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_Long5,track2_Long5,fill_Long5_s,fill_Long5_l,track1_Long10,track2_Long10,fill_Long10_s,fill_Long10_l,track1_Long15,track2_Long15,fill_Long15_s,fill_Long15_l,track1_Long20,track2_Long20,fill_Long20_s,fill_Long20_l,track1_Long25,track2_Long25,fill_Long25_s,fill_Long25_l,track1_Long30,track2_Long30,fill_Long30_s,fill_Long30_l,track1_Long35,track2_Long35,fill_Long35_s,fill_Long35_l,track1_Long40,track2_Long40,fill_Long40_s,fill_Long40_l,track1_Long45,track2_Long45,fill_Long45_s,fill_Long45_l,track1_Long50,track2_Long50,fill_Long50_s,fill_Long50_l}, "");
		}

		/// <summary>
		/// Display name of the indicator. Description below returns an empty string.
		/// </summary>
		public override string LongName
		{
			get {return "Bands";}
		}

		public override string Description
		{
			get {return "";}
		}
	}
}
