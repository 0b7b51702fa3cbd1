/*
 * Builds a chart indicator from the close series. For each EMA length from 5 to 50 in steps of 5,
 * it flags whether the close sits at or above that average after smoothing. The ten flags are
 * summed into a 0 to 100 score with a 3-bar average, and each flag is drawn as a filled strip in
 * its own horizontal band. Steps run in dependency order: fixed band levels, the flags, the score,
 * then per-flag tracks and fills, and finally the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Abstand_5_thru_50 : FormulaBase
	{
		public HK_Oracle_Bands_Pct_Abstand_5_thru_50()
		{
		}

		/// <summary>
		/// Computes every series from the provider's bars and returns them as one package. Nothing
		/// is kept between calls.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider has to be assigned before C, EMA or MA are read, since those series
			// come from it.
			base.DataProvider = DP;

			// With highest 110, lowest 0 and width 11, BandWidth comes out as (110 - 0) / 11 = 10.
			// This spacing is the same on every bar.
			FormulaData Width = 11;
			Width.Name = "width";
			FormulaData Lowest = 0;
			Lowest.Name = "lowest";
			FormulaData v_Highest = 110;
			v_Highest.Name = "highest";
			FormulaData BandWidth = (v_Highest-Lowest)/Width;
			BandWidth.Name = "BandWidth";
			// Each band is one BandWidth below the previous one, so band1 is 100, band2 is 90, and
			// so on down to band11 at 0. These eleven levels bound the ten strips.
			FormulaData band1 = v_Highest-BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1-BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2-BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3-BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4-BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5-BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6-BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7-BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8-BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9-BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10-BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Takes the percentage gap between the close and its 5-bar EMA and smooths it with a
			// 3-bar EMA. The result becomes 1 when that value is zero or positive, else 0. For
			// example, a close of 102 against an EMA of 100 gives a 2 percent gap. If the smoothed
			// gap stays positive, A5 is 1.
			FormulaData A5 = IF(EMA((C-EMA(C,5))*100/C,3) >= 0,1,0);
			A5.Name = "A5";
			// The remaining flags repeat the A5 calculation, with only the inner EMA length
			// changed from 10 up to 50.
			FormulaData A10 = IF(EMA((C-EMA(C,10))*100/C,3) >= 0,1,0);
			A10.Name = "A10";
			FormulaData A15 = IF(EMA((C-EMA(C,15))*100/C,3) >= 0,1,0);
			A15.Name = "A15";
			FormulaData A20 = IF(EMA((C-EMA(C,20))*100/C,3) >= 0,1,0);
			A20.Name = "A20";
			FormulaData A25 = IF(EMA((C-EMA(C,25))*100/C,3) >= 0,1,0);
			A25.Name = "A25";
			FormulaData A30 = IF(EMA((C-EMA(C,30))*100/C,3) >= 0,1,0);
			A30.Name = "A30";
			FormulaData A35 = IF(EMA((C-EMA(C,35))*100/C,3) >= 0,1,0);
			A35.Name = "A35";
			FormulaData A40 = IF(EMA((C-EMA(C,40))*100/C,3) >= 0,1,0);
			A40.Name = "A40";
			FormulaData A45 = IF(EMA((C-EMA(C,45))*100/C,3) >= 0,1,0);
			A45.Name = "A45";
			FormulaData A50 = IF(EMA((C-EMA(C,50))*100/C,3) >= 0,1,0);
			A50.Name = "A50";
			// Each set flag adds 10, so Total ranges from 0 to 100. With seven of the ten flags at
			// 1, Total is 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// A 3-bar simple average of Total, which moves more slowly than the raw score.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The longest length, 50, takes the top strip between band1 (100) and band2 (90). When
			// A50 is 1, track1 is the upper line and track2 the lower; when it is 0 they swap.
			// Either way the two lines cover the same strip.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// Fills between the two tracks with the first brush on bars where A50 is 1.
			FormulaData _AR50_ = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			_AR50_.SetAttrs("Brush#70008000");
			// The second fill uses a different brush on bars where A50 is 0. Together the two
			// fills cover every bar, so the strip's color shows the flag state.
			FormulaData _2_AR50_ = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			_2_AR50_.SetAttrs("Brush#70800000");
			// Each shorter length moves one strip lower. A45 uses band2 to band3 (90 to 80), and
			// the pattern continues down the bands.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData _AR45_ = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			_AR45_.SetAttrs("Brush#70008000");
			FormulaData _2_AR45_ = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			_2_AR45_.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData _AR40_ = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			_AR40_.SetAttrs("Brush#70008000");
			FormulaData _2_AR40_ = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			_2_AR40_.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData _AR35_ = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			_AR35_.SetAttrs("Brush#70008000");
			FormulaData _2_AR35_ = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			_2_AR35_.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData _AR30_ = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			_AR30_.SetAttrs("Brush#70008000");
			FormulaData _2_AR30_ = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			_2_AR30_.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData _AR25_ = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			_AR25_.SetAttrs("Brush#70008000");
			FormulaData _2_AR25_ = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			_2_AR25_.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData _AR20_ = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			_AR20_.SetAttrs("Brush#70008000");
			FormulaData _2_AR20_ = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			_2_AR20_.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData _AR15_ = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			_AR15_.SetAttrs("Brush#70008000");
			FormulaData _2_AR15_ = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			_2_AR15_.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData _AR10_ = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			_AR10_.SetAttrs("Brush#70008000");
			FormulaData _2_AR10_ = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			_2_AR10_.SetAttrs("Brush#70800000");
			// The shortest length, 5, takes the bottom strip between band10 (10) and band11 (0).
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData _AR5_ = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			_AR5_.SetAttrs("Brush#70008000");
			FormulaData _2_AR5_ = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			_2_AR5_.SetAttrs("Brush#70800000");
			// Hides the value labels of all twenty track lines, so only Total and TotalA keep
			// their labels.
			SETTEXTVISIBLE(track1_AR5,false);
			SETTEXTVISIBLE(track2_AR5,false);
			SETTEXTVISIBLE(track1_AR10,false);
			SETTEXTVISIBLE(track2_AR10,false);
			SETTEXTVISIBLE(track1_AR15,false);
			SETTEXTVISIBLE(track2_AR15,false);
			SETTEXTVISIBLE(track1_AR20,false);
			SETTEXTVISIBLE(track2_AR20,false);
			SETTEXTVISIBLE(track1_AR25,false);
			SETTEXTVISIBLE(track2_AR25,false);
			SETTEXTVISIBLE(track1_AR30,false);
			SETTEXTVISIBLE(track2_AR30,false);
			SETTEXTVISIBLE(track1_AR35,false);
			SETTEXTVISIBLE(track2_AR35,false);
			SETTEXTVISIBLE(track1_AR40,false);
			SETTEXTVISIBLE(track2_AR40,false);
			SETTEXTVISIBLE(track1_AR45,false);
			SETTEXTVISIBLE(track2_AR45,false);
			SETTEXTVISIBLE(track1_AR50,false);
			SETTEXTVISIBLE(track2_AR50,false);

			// The array order sets the output order: Total and TotalA first, then four entries per
			// length from 50 down to 5 (two tracks, then the two fills). The bands and the A flags
			// are not returned, so they are not plotted on their own.
			return new FormulaPackage(new FormulaData[] {Total,TotalA,track1_AR50,track2_AR50,_AR50_,_2_AR50_,track1_AR45,track2_AR45,_AR45_,_2_AR45_,track1_AR40,track2_AR40,_AR40_,_2_AR40_,track1_AR35,track2_AR35,_AR35_,_2_AR35_,track1_AR30,track2_AR30,_AR30_,_2_AR30_,track1_AR25,track2_AR25,_AR25_,_2_AR25_,track1_AR20,track2_AR20,_AR20_,_2_AR20_,track1_AR15,track2_AR15,_AR15_,_2_AR15_,track1_AR10,track2_AR10,_AR10_,_2_AR10_,track1_AR5,track2_AR5,_AR5_,_2_AR5_}, "");
		}

		/// <summary>
		/// Display name shown for the indicator.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// The description is left empty.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
