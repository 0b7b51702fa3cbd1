/*
 * Builds a chart indicator from signed volume. Each bar's volume counts as positive when the close
 * rose from the previous bar and negative otherwise. That signed volume is smoothed at ten EMA
 * periods from 3 to 30, and each result is turned into a 0/1 flag for whether it is at or above
 * zero. The flags are summed into a 0–100 score with a 3-bar average. They also drive ten stacked
 * horizontal strips, where each strip's fill and track order show one flag's state. Everything is
 * computed inside Run from the provider assigned at its start, and returned as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_bands_VZO_3_Thru_30 : FormulaBase
	{
		public HK_Oracle_bands_VZO_3_Thru_30()
			: base()
		{

		}


		/// <summary>
		/// Builds every series in order, because each one depends on series defined above it. It
		/// returns only the score, its average, and the 40 track and fill series; the intermediate
		/// values are not plotted.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned first so that C, V, HIGH, LOW, CLOSE and the functions below read from this
			// provider's bars.
			base.DataProvider = DP;

			// When the close is unchanged from the previous bar, the condition is false, so the
			// bar's volume counts as negative.
			var R= IF((C > REF(C, 1)), V, ( - V));
			R.Name="R";
			// The ratio of smoothed signed volume to smoothed total volume, times 100, stays
			// within −100 to 100. The periods go up in steps of 3, from 3 here to 30 in VZO50, so
			// the numeric suffix is not the period.
			var VZO5= 100 * (EMA(R, 3) / EMA(V, 3));
			VZO5.Name="VZO5";
			var VZO10= 100 * (EMA(R, 6) / EMA(V, 6));
			VZO10.Name="VZO10";
			var VZO15= 100 * (EMA(R, 9) / EMA(V, 9));
			VZO15.Name="VZO15";
			var VZO20= 100 * (EMA(R, 12) / EMA(V, 12));
			VZO20.Name="VZO20";
			var VZO25= 100 * (EMA(R, 15) / EMA(V, 15));
			VZO25.Name="VZO25";
			var VZO30= 100 * (EMA(R, 18) / EMA(V, 18));
			VZO30.Name="VZO30";
			var VZO35= 100 * (EMA(R, 21) / EMA(V, 21));
			VZO35.Name="VZO35";
			var VZO40= 100 * (EMA(R, 24) / EMA(V, 24));
			VZO40.Name="VZO40";
			var VZO45= 100 * (EMA(R, 27) / EMA(V, 27));
			VZO45.Name="VZO45";
			var VZO50= 100 * (EMA(R, 30) / EMA(V, 30));
			VZO50.Name="VZO50";
			// These constants set the strip layout: 11 band levels evenly spaced from 110 down to
			// 0.
			FormulaData width= 11d;
			width.Name="width";
			FormulaData lowest= 0d;
			lowest.Name="lowest";
			FormulaData highest= 110d;
			highest.Name="highest";
			// (110 − 0) / 11 = 10, so each band sits 10 below the previous one.
			var BandWidth= (highest - lowest) / width;
			BandWidth.Name="BandWidth";
			// Subtracting step by step gives band1 = 100, band2 = 90, down to band11 = 0. Adjacent
			// pairs therefore bound ten strips, each 10 units tall, matching the 0–100 range of
			// Total.
			var band1= highest - BandWidth;
			band1.Name="band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2= band1 - BandWidth;
			band2.Name="band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3= band2 - BandWidth;
			band3.Name="band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4= band3 - BandWidth;
			band4.Name="band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5= band4 - BandWidth;
			band5.Name="band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6= band5 - BandWidth;
			band6.Name="band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7= band6 - BandWidth;
			band7.Name="band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8= band7 - BandWidth;
			band8.Name="band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9= band8 - BandWidth;
			band9.Name="band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10= band9 - BandWidth;
			band10.Name="band10";
			band10.SetAttrs("Width2,ColorBlack");
			var band11= band10 - BandWidth;
			band11.Name="band11";
			band11.SetAttrs("Width2,ColorBlack");
			var TYP= (HIGH + LOW + CLOSE) / 3;
			TYP.Name="TYP";
			// Zero counts as positive, so a flag is 1 whenever its oscillator is not negative.
			var A5= IF((VZO5 >= 0), 1, 0);
			A5.Name="A5";
			var A10= IF((VZO10 >= 0), 1, 0);
			A10.Name="A10";
			var A15= IF((VZO15 >= 0), 1, 0);
			A15.Name="A15";
			var A20= IF((VZO20 >= 0), 1, 0);
			A20.Name="A20";
			var A25= IF((VZO25 >= 0), 1, 0);
			A25.Name="A25";
			var A30= IF((VZO30 >= 0), 1, 0);
			A30.Name="A30";
			var A35= IF((VZO35 >= 0), 1, 0);
			A35.Name="A35";
			var A40= IF((VZO40 >= 0), 1, 0);
			A40.Name="A40";
			var A45= IF((VZO45 >= 0), 1, 0);
			A45.Name="A45";
			var A50= IF((VZO50 >= 0), 1, 0);
			A50.Name="A50";
			// Each of the ten flags adds 10, so Total is 0 when all are negative and 100 when all
			// are at or above zero. For example, 7 non-negative flags give 70. This places it on
			// the same scale as the band levels.
			var Total= (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			// A 3-bar simple moving average of Total, drawn separately so crossings with Total can
			// be seen.
			var TotalA= MA(Total, 3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The top strip, between band1 (100) and band2 (90), shows the longest period, 30.
			// Each following block moves down one strip and uses a shorter period. When the flag
			// is 1, track1 takes the upper band and track2 the lower; when it is 0 they swap. The
			// pair always spans the same strip, but their order flips with the flag.
			var track1_AR50= IF((A50 == 1), band1, band2);
			track1_AR50.Name="track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50= IF((A50 == 1), band2, band1);
			track2_AR50.Name="track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fills for a strip use opposite conditions on the same flag, so on any bar
			// exactly one brush paints the area between the tracks.
			var ARFILL50G= FILLRGN((A50 == 1), track1_AR50, track2_AR50);
			ARFILL50G.SetAttrs("Brush#70008000");
			var ARFILL50R= FILLRGN((A50 == 0), track1_AR50, track2_AR50);
			ARFILL50R.SetAttrs("Brush#70800000");
			var track1_AR45= IF((A45 == 1), band2, band3);
			track1_AR45.Name="track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45= IF((A45 == 1), band3, band2);
			track2_AR45.Name="track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			var ARFILL45G= FILLRGN((A45 == 1), track1_AR45, track2_AR45);
			ARFILL45G.SetAttrs("Brush#70008000");
			var ARFILL45R= FILLRGN((A45 == 0), track1_AR45, track2_AR45);
			ARFILL45R.SetAttrs("Brush#70800000");
			var track1_AR40= IF((A40 == 1), band3, band4);
			track1_AR40.Name="track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40= IF((A40 == 1), band4, band3);
			track2_AR40.Name="track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			var ARFILL40G= FILLRGN((A40 == 1), track1_AR40, track2_AR40);
			ARFILL40G.SetAttrs("Brush#70008000");
			var ARFILL40R= FILLRGN((A40 == 0), track1_AR40, track2_AR40);
			ARFILL40R.SetAttrs("Brush#70800000");
			var track1_AR35= IF((A35 == 1), band4, band5);
			track1_AR35.Name="track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35= IF((A35 == 1), band5, band4);
			track2_AR35.Name="track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			var ARFILL35G= FILLRGN((A35 == 1), track1_AR35, track2_AR35);
			ARFILL35G.SetAttrs("Brush#70008000");
			var ARFILL35R= FILLRGN((A35 == 0), track1_AR35, track2_AR35);
			ARFILL35R.SetAttrs("Brush#70800000");
			var track1_AR30= IF((A30 == 1), band5, band6);
			track1_AR30.Name="track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30= IF((A30 == 1), band6, band5);
			track2_AR30.Name="track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			var ARFILL30G= FILLRGN((A30 == 1), track1_AR30, track2_AR30);
			ARFILL30G.SetAttrs("Brush#70008000");
			var ARFILL30R= FILLRGN((A30 == 0), track1_AR30, track2_AR30);
			ARFILL30R.SetAttrs("Brush#70800000");
			var track1_AR25= IF((A25 == 1), band6, band7);
			track1_AR25.Name="track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25= IF((A25 == 1), band7, band6);
			track2_AR25.Name="track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			var ARFILL25G= FILLRGN((A25 == 1), track1_AR25, track2_AR25);
			ARFILL25G.SetAttrs("Brush#70008000");
			var ARFILL25R= FILLRGN((A25 == 0), track1_AR25, track2_AR25);
			ARFILL25R.SetAttrs("Brush#70800000");
			var track1_AR20= IF((A20 == 1), band7, band8);
			track1_AR20.Name="track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20= IF((A20 == 1), band8, band7);
			track2_AR20.Name="track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			var ARFILL20G= FILLRGN((A20 == 1), track1_AR20, track2_AR20);
			ARFILL20G.SetAttrs("Brush#70008000");
			var ARFILL20R= FILLRGN((A20 == 0), track1_AR20, track2_AR20);
			ARFILL20R.SetAttrs("Brush#70800000");
			var track1_AR15= IF((A15 == 1), band8, band9);
			track1_AR15.Name="track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15= IF((A15 == 1), band9, band8);
			track2_AR15.Name="track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var ARFILL15G= FILLRGN((A15 == 1), track1_AR15, track2_AR15);
			ARFILL15G.SetAttrs("Brush#70008000");
			var ARFILL15R= FILLRGN((A15 == 0), track1_AR15, track2_AR15);
			ARFILL15R.SetAttrs("Brush#70800000");
			var track1_AR10= IF((A10 == 1), band9, band10);
			track1_AR10.Name="track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10= IF((A10 == 1), band10, band9);
			track2_AR10.Name="track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			var ARFILL10G= FILLRGN((A10 == 1), track1_AR10, track2_AR10);
			ARFILL10G.SetAttrs("Brush#70008000");
			var ARFILL10R= FILLRGN((A10 == 0), track1_AR10, track2_AR10);
			ARFILL10R.SetAttrs("Brush#70800000");
			// The bottom strip, between band10 (10) and band11 (0), uses the shortest period, 3.
			var track1_AR5= IF((A5 == 1), band10, band11);
			track1_AR5.Name="track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5= IF((A5 == 1), band11, band10);
			track2_AR5.Name="track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var ARFILL5G= FILLRGN((A5 == 1), track1_AR5, track2_AR5);
			ARFILL5G.SetAttrs("Brush#70008000");
			var ARFILL5R= FILLRGN((A5 == 0), track1_AR5, track2_AR5);
			ARFILL5R.SetAttrs("Brush#70800000");
			// Called for all 20 track series so that none of the track lines show their values as
			// text.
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
			// Output order is Total and TotalA first, then for each strip from top to bottom its
			// two tracks followed by its positive and negative fills.
			return new FormulaPackage(new FormulaData[] { Total,TotalA,track1_AR50,track2_AR50,ARFILL50G,ARFILL50R,track1_AR45,track2_AR45,ARFILL45G,ARFILL45R,track1_AR40,track2_AR40,ARFILL40G,ARFILL40R,track1_AR35,track2_AR35,ARFILL35G,ARFILL35R,track1_AR30,track2_AR30,ARFILL30G,ARFILL30R,track1_AR25,track2_AR25,ARFILL25G,ARFILL25R,track1_AR20,track2_AR20,ARFILL20G,ARFILL20R,track1_AR15,track2_AR15,ARFILL15G,ARFILL15R,track1_AR10,track2_AR10,ARFILL10G,ARFILL10R,track1_AR5,track2_AR5,ARFILL5G,ARFILL5R }, "");
			}

		/// <summary>
		/// The display name reported for this formula.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
