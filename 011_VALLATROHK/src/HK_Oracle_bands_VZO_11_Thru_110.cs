/*
 * Draws a ten-row strip of volume direction plus a 0 to 100 line that counts how many rows are
 * positive. Run signs each bar's volume by whether the close rose. It then divides an exponential
 * average of that signed volume by one of raw volume, over ten periods from 11 to 110 in steps of
 * 11, and turns each ratio into a flag that is 1 at zero or above. Each flag picks one of two
 * fills for a ten-unit strip on a fixed 0 to 110 scale, with the longest period at the top. The
 * flags also add up into Total and its three-bar average, and all of it goes back as one package
 * in a fixed order.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula listed under the "HK" category; all of its series are built inside Run.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_bands_VZO_11_Thru_110 : FormulaBase
	{
		public HK_Oracle_bands_VZO_11_Thru_110()
		{
		}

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

		#region Formula code
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any series expression, so the expressions below work on this provider's
			// bars.
			DataProvider = DP;
			// Only a strict rise keeps V positive, so a bar whose close equals the previous close
			// counts as negative volume.
			FormulaData R = IF(C > REF(C, 1), V, -V);
			R.Name = "R";
			// Smoothed signed volume over smoothed volume, times 100, lies between -100 and 100
			// when volume is not negative. The name suffixes are not the periods: vzo5 uses 11 and
			// vzo50 uses 110.
			FormulaData vzo5 = 100 * (EMA(R, 11) / EMA(V, 11));
			vzo5.Name = "VZO5";
			FormulaData vzo10 = 100 * (EMA(R, 22) / EMA(V, 22));
			vzo10.Name = "VZO10";
			FormulaData vzo15 = 100 * (EMA(R, 33) / EMA(V, 33));
			vzo15.Name = "VZO15";
			FormulaData vzo20 = 100 * (EMA(R, 44) / EMA(V, 44));
			vzo20.Name = "VZO20";
			FormulaData vzo25 = 100 * (EMA(R, 55) / EMA(V, 55));
			vzo25.Name = "VZO25";
			FormulaData vzo30 = 100 * (EMA(R, 66) / EMA(V, 66));
			vzo30.Name = "VZO30";
			FormulaData vzo35 = 100 * (EMA(R, 77) / EMA(V, 77));
			vzo35.Name = "VZO35";
			FormulaData vzo40 = 100 * (EMA(R, 88) / EMA(V, 88));
			vzo40.Name = "VZO40";
			FormulaData vzo45 = 100 * (EMA(R, 99) / EMA(V, 99));
			vzo45.Name = "VZO45";
			FormulaData vzo50 = 100 * (EMA(R, 110) / EMA(V, 110));
			vzo50.Name = "VZO50";
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// (110 - 0) / 11 = 10, so the eleven band lines sit at 100, 90, and so on down to 0,
			// leaving ten strips of height 10. Changing highest, lowest or width moves every band.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Each band is one BandWidth below the one before it: band1 = 100, band2 = 90, down to
			// band11 = 0.
			FormulaData band1 = (highest - BandWidth);
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1 - BandWidth);
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - BandWidth);
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - BandWidth);
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - BandWidth);
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - BandWidth);
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - BandWidth);
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - BandWidth);
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8 - BandWidth);
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9 - BandWidth);
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = (band10 - BandWidth);
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			FormulaData TYP = (HIGH + LOW + CLOSE) / 3.0;
			TYP.Name = "TYP";
			// A ratio of exactly 0 counts as positive and gives 1.0. Each flag is 0.0 or 1.0 on
			// every bar, which the == 1.0 and == 0.0 tests below depend on.
			FormulaData A5 = IF(vzo5 >= 0, 1.0, 0.0);
			A5.Name = "A5";
			FormulaData A10 = IF(vzo10 >= 0, 1.0, 0.0);
			A10.Name = "A10";
			FormulaData A15 = IF(vzo15 >= 0, 1.0, 0.0);
			A15.Name = "A15";
			FormulaData A20 = IF(vzo20 >= 0, 1.0, 0.0);
			A20.Name = "A20";
			FormulaData A25 = IF(vzo25 >= 0, 1.0, 0.0);
			A25.Name = "A25";
			FormulaData A30 = IF(vzo30 >= 0, 1.0, 0.0);
			A30.Name = "A30";
			FormulaData A35 = IF(vzo35 >= 0, 1.0, 0.0);
			A35.Name = "A35";
			FormulaData A40 = IF(vzo40 >= 0, 1.0, 0.0);
			A40.Name = "A40";
			FormulaData A45 = IF(vzo45 >= 0, 1.0, 0.0);
			A45.Name = "A45";
			FormulaData A50 = IF(vzo50 >= 0, 1.0, 0.0);
			A50.Name = "A50";
			// Ten flags summed and times 10 give a value from 0 to 100 in steps of 10. For
			// example, seven periods at or above zero give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Average of Total over three bars. For example, Totals of 70, 80 and 90 give 80 on
			// the third bar.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The top strip, between band1 (100) and band2 (90), belongs to the 110-period flag
			// A50. The two tracks swap places with the flag, so track1 is the upper band when A50
			// is 1 and the lower band when it is 0.
			FormulaData track1_AR50 = IF(A50 == 1.0, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1.0, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// Because A50 is always 0 or 1, the conditions of this fill and the next one are
			// complementary. AR50 carries one brush when the flag is 1, and br_45 carries the
			// other brush over the same strip when it is 0.
			FormulaData AR50 = FILLRGN(A50 == 1.0, track1_AR50, track2_AR50);
			AR50.SetAttrs("Brush#70008000");
			// br_45 shades A50's strip, not A45's. Each br_ fill takes the number of the row below
			// its own.
			FormulaData br_45 = FILLRGN(A50 == 0.0, track1_AR50, track2_AR50);
			br_45.SetAttrs("Brush#70800000");
			// Same pattern one strip lower, with both bands shifted down by one. It repeats
			// through A5.
			FormulaData track1_AR45 = IF(A45 == 1.0, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1.0, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45 = FILLRGN(A45 == 1.0, track1_AR45, track2_AR45);
			AR45.SetAttrs("Brush#70008000");
			FormulaData br_40 = FILLRGN(A45 == 0.0, track1_AR45, track2_AR45);
			br_40.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF(A40 == 1.0, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1.0, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40 = FILLRGN(A40 == 1.0, track1_AR40, track2_AR40);
			AR40.SetAttrs("Brush#70008000");
			FormulaData br_35 = FILLRGN(A40 == 0.0, track1_AR40, track2_AR40);
			br_35.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF(A35 == 1.0, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1.0, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35 = FILLRGN(A35 == 1.0, track1_AR35, track2_AR35);
			AR35.SetAttrs("Brush#70008000");
			FormulaData br_30 = FILLRGN(A35 == 0.0, track1_AR35, track2_AR35);
			br_30.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF(A30 == 1.0, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1.0, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30 = FILLRGN(A30 == 1.0, track1_AR30, track2_AR30);
			AR30.SetAttrs("Brush#70008000");
			FormulaData br_25 = FILLRGN(A30 == 0.0, track1_AR30, track2_AR30);
			br_25.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF(A25 == 1.0, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1.0, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25 = FILLRGN(A25 == 1.0, track1_AR25, track2_AR25);
			AR25.SetAttrs("Brush#70008000");
			FormulaData br_20 = FILLRGN(A25 == 0.0, track1_AR25, track2_AR25);
			br_20.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF(A20 == 1.0, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1.0, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20 = FILLRGN(A20 == 1.0, track1_AR20, track2_AR20);
			AR20.SetAttrs("Brush#70008000");
			FormulaData br_15 = FILLRGN(A20 == 0.0, track1_AR20, track2_AR20);
			br_15.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF(A15 == 1.0, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1.0, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15 = FILLRGN(A15 == 1.0, track1_AR15, track2_AR15);
			AR15.SetAttrs("Brush#70008000");
			FormulaData br_10 = FILLRGN(A15 == 0.0, track1_AR15, track2_AR15);
			br_10.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF(A10 == 1.0, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1.0, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10 = FILLRGN(A10 == 1.0, track1_AR10, track2_AR10);
			AR10.SetAttrs("Brush#70008000");
			FormulaData br_5 = FILLRGN(A10 == 0.0, track1_AR10, track2_AR10);
			br_5.SetAttrs("Brush#70800000");
			// The bottom strip, from band10 (10) to band11 (0), is driven by the 11-period flag
			// A5.
			FormulaData track1_AR5 = IF(A5 == 1.0, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1.0, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5 = FILLRGN(A5 == 1.0, track1_AR5, track2_AR5);
			AR5.SetAttrs("Brush#70008000");
			FormulaData br_0 = FILLRGN(A5 == 0.0, track1_AR5, track2_AR5);
			br_0.SetAttrs("Brush#70800000");
			// Turns off text display for each of the twenty track series. The fills and the Total
			// lines are not touched by these calls.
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
			// Returns 42 series in a fixed order: Total and TotalA, then each strip from the top
			// (A50) to the bottom (A5) with its two tracks, its flag-is-1 fill and its flag-is-0
			// fill. The band lines and the ratio series are not returned themselves; the bands
			// reach the package only through the tracks and fills.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50, br_45, track1_AR45, track2_AR45, AR45, br_40, track1_AR40, track2_AR40, AR40, br_35, track1_AR35, track2_AR35, AR35, br_30, track1_AR30, track2_AR30, AR30, br_25, track1_AR25, track2_AR25, AR25, br_20, track1_AR20, track2_AR20, AR20, br_15, track1_AR15, track2_AR15, AR15, br_10, track1_AR10, track2_AR10, AR10, br_5, track1_AR5, track2_AR5, AR5, br_0 }, "");
		}
		#endregion
	}
}
