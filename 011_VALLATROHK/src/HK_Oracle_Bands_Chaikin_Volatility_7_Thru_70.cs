/*
 * Draws a stacked panel of ten coloured strips, one for each lookback period from 7 to 70 bars in
 * steps of 7. Each strip shows whether the Chaikin Volatility for its period is zero or above, or
 * below zero. Run turns each period's high-low range into a percent change and then into a 0/1
 * flag. It sets eleven evenly spaced levels from 100 down to 0 and fills the strip between each
 * pair of adjacent levels according to one flag. The flags are also summed into a 0-100 total with
 * a 3-bar average, and everything plotted is returned in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_7_Thru_70 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Volatility_7_Thru_70() : base() { }

		/// <summary>
		/// Run does all the work in one pass. Apart from the fixed layout constants, every series
		/// is derived from the HIGH and LOW series, so each output has one value per bar.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
		   // Assigned before HIGH or LOW is first referenced, so that the series built below come
		   // from the provider passed in to this call.
		   DataProvider = DP;	
			// Chaikin Volatility
			FormulaData EC5 = EMA(HIGH - LOW, 7);
			EC5.Name = "EC5";
			// Each CV is the percent change of the smoothed range against itself one period back,
			// and the EMA length always equals the REF lookback. Example: if the 7-bar EMA of high
			// minus low is 2.2 now and was 2.0 seven bars ago, CV5 = (2.2 - 2.0) / 2.0 * 100 = 10.
			FormulaData CV5 = (EC5 - REF(EC5, 7)) / REF(EC5, 7) * 100;
			CV5.Name = "CV5";
			// The suffixes 5 through 50 pair with periods 7 through 70 in order: 10 with 14, 15
			// with 21, and so on up to 50 with 70.
			FormulaData EC10 = EMA(HIGH - LOW, 14);
			EC10.Name = "EC10";
			FormulaData CV10 = (EC10 - REF(EC10, 14)) / REF(EC10, 14) * 100;
			CV10.Name = "CV10";
			FormulaData EC15 = EMA(HIGH - LOW, 21);
			EC15.Name = "EC15";
			FormulaData CV15 = (EC15 - REF(EC15, 21)) / REF(EC15, 21) * 100;
			CV15.Name = "CV15";
			FormulaData EC20 = EMA(HIGH - LOW, 28);
			EC20.Name = "EC20";
			FormulaData CV20 = (EC20 - REF(EC20, 28)) / REF(EC20, 28) * 100;
			CV20.Name = "CV20";
			FormulaData EC25 = EMA(HIGH - LOW, 35);
			EC25.Name = "EC25";
			FormulaData CV25 = (EC25 - REF(EC25, 35)) / REF(EC25, 35) * 100;
			CV25.Name = "CV25";
			FormulaData EC30 = EMA(HIGH - LOW, 42);
			EC30.Name = "EC30";
			FormulaData CV30 = (EC30 - REF(EC30, 42)) / REF(EC30, 42) * 100;
			CV30.Name = "CV30";
			FormulaData EC35 = EMA(HIGH - LOW, 49);
			EC35.Name = "EC35";
			FormulaData CV35 = (EC35 - REF(EC35, 49)) / REF(EC35, 49) * 100;
			CV35.Name = "CV35";
			FormulaData EC40 = EMA(HIGH - LOW, 56);
			EC40.Name = "EC40";
			FormulaData CV40 = (EC40 - REF(EC40, 56)) / REF(EC40, 56) * 100;
			CV40.Name = "CV40";
			FormulaData EC45 = EMA(HIGH - LOW, 63);
			EC45.Name = "EC45";
			FormulaData CV45 = (EC45 - REF(EC45, 63)) / REF(EC45, 63) * 100;
			CV45.Name = "CV45";
			FormulaData EC50 = EMA(HIGH - LOW, 70);
			EC50.Name = "EC50";
			FormulaData CV50 = (EC50 - REF(EC50, 70)) / REF(EC50, 70) * 100;
			CV50.Name = "CV50";

			// BAND TO INDICATE IF ONSET OF BULL OR BEAR MARKET UPTURN IS SLOW OR FAST
			FormulaData A5 = IF(CV5 >= 0, 1, 0);
			A5.Name = "A5";
			// Like A5 above, each flag is 1 when its CV is zero or positive and 0 when negative. A
			// range that is unchanged over the period therefore counts as 1, and every flag is
			// strictly 0 or 1.
			FormulaData A10 = IF(CV10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(CV15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(CV20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(CV25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(CV30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(CV35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(CV40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(CV45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(CV50 >= 0, 1, 0);
			A50.Name = "A50";

			// These constants give BandWidth = (110 - 0) / 11 = 10. Changing width, lowest or
			// highest moves every level below and also shifts how the 0-100 TOTAL lines up with
			// them.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;   // BASE
			lowest.Name = "lowest";
			FormulaData highest = 110;  // CEILING - SPACE FOR UP TO 11 COLOR-CODED BARS
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// Each level is the previous one minus BandWidth, so the chain must run in this order:
			// band1 = 100, band2 = 90, and so on down to band11 = 0. Eleven levels bound the ten
			// strips.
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

			// TOTAL counts how many of the ten flags are 1 and scales the count by 10, so it runs
			// from 0 to 100 in steps of 10, on the same scale as the band levels. Example: if only
			// the 7, 14 and 21 bar flags are 1, TOTAL = 3 * 10 = 30.
			FormulaData TOTAL = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			TOTAL.Name = "Total";
			TOTAL.SetAttrs("width3,ColorBlack");
			// A 3-bar moving average of TOTAL. For example, totals of 30, 40 and 50 on consecutive
			// bars give 40 on the third bar.
			FormulaData TotalA = MA(TOTAL, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// The 70-bar flag owns the top strip, between band1 (100) and band2 (90). When A50 is
			// 1, track1 is the upper edge and track2 the lower; when it is 0 they swap. The strip
			// covers the same span either way, and only the order of its two edges follows the
			// flag.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// Because A50 is always 0 or 1, exactly one of these two fills has a true condition on
			// any bar. The up fill and the down fill carry different brushes, so the strip's
			// colour reflects the flag.
			FormulaData fillUp_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			fillUp_AR50.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			fillDown_AR50.SetAttrs("extendLR,Brush#70800000");

			// Same pattern one strip lower for the 63-bar flag, between band2 (90) and band3 (80).
			// Each later block steps down by one more strip.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			fillUp_AR45.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			fillDown_AR45.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			fillUp_AR40.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			fillDown_AR40.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			fillUp_AR35.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			fillDown_AR35.SetAttrs("extendLR,Brush#70800000");

			// The 42-bar flag sits in the middle strip, between band5 (60) and band6 (50).
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			fillUp_AR30.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			fillDown_AR30.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			fillUp_AR25.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			fillDown_AR25.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			fillUp_AR20.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			fillDown_AR20.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			fillUp_AR15.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			fillDown_AR15.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			fillUp_AR10.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			fillDown_AR10.SetAttrs("extendLR,Brush#70800000");

			// The 7-bar flag takes the bottom strip, between band10 (10) and band11 (0), so the
			// shortest period is drawn lowest and the longest highest.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			fillUp_AR5.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			fillDown_AR5.SetAttrs("extendLR,Brush#70800000");

			// SETTEXTVISIBLE is called for each of the twenty track series and for none of the
			// others. TOTAL, TotalA and the fills are not passed to it.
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

			// The package holds TOTAL and TotalA first, then four series per period (two tracks
			// and two fills) from the 70-bar period down to the 7-bar period. The EC, CV, flag and
			// band series are not listed; they reach the chart only through the tracks, fills and
			// totals built from them.
			var _p = new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]
                { TOTAL, TotalA, track1_AR50, track2_AR50, fillUp_AR50, fillDown_AR50, track1_AR45, track2_AR45, fillUp_AR45, fillDown_AR45, track1_AR40, track2_AR40, fillUp_AR40, fillDown_AR40, track1_AR35, track2_AR35, fillUp_AR35, fillDown_AR35, track1_AR30, track2_AR30, fillUp_AR30, fillDown_AR30, track1_AR25, track2_AR25, fillUp_AR25, fillDown_AR25, track1_AR20, track2_AR20, fillUp_AR20, fillDown_AR20, track1_AR15, track2_AR15, fillUp_AR15, fillDown_AR15, track1_AR10, track2_AR10, fillUp_AR10, fillDown_AR10, track1_AR5, track2_AR5, fillUp_AR5, fillDown_AR5 },
                "");

           return _p;
		}

		/// <summary>
		/// The name the package is known by is the fixed string "Bands"; nothing in it depends on
		/// the data or the periods.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return @""; }
		}
	}
}
