/*
 * Builds a chart formula that turns CCI direction for ten periods, 5 through 50 in steps of 5,
 * into stacked horizontal strips on a 0 to 110 scale. Run reads typical price from the data
 * provider and marks each period 1 when its CCI is at or above zero, else 0. It sums the flags
 * into a 0 to 100 total with a 3-bar average. Each period owns one 10-unit strip, longest period
 * on top, drawn as two edge lines and filled with one of two brushes according to its flag. All
 * series go back to the caller in one package.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_CCI_5_Thru_50()
			: base()
		{
		}

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			// Set before any of the price series below are read.
			base.DataProvider = DP;

			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			
			// With these constants each strip is (110 - 0) / 11 = 10 units tall; changing width,
			// lowest or highest moves every band line at once.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// Each band steps down one BandWidth from the previous, so band k sits at 110 - 10k:
			// band1 = 100, band2 = 90, down to band11 = 0.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

			// Typical price of each bar, the input for all ten CCI values.
			FormulaData typ = (HIGH + LOW + CLOSE) / 3; typ.Name = "TYP";
			// The ratio is the Commodity Channel Index for the period, but only its sign is kept:
			// 1 when at or above zero, else 0. Example: typ 102, 5-bar MA 100, AVEDEV 2 gives 2 /
			// 0.03 ≈ 66.7, so A5 = 1.
			FormulaData A5 = IF((typ - MA(typ, 5)) / (0.015 * AVEDEV(typ, 5)) >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF((typ - MA(typ, 10)) / (0.015 *	AVEDEV(typ, 10)) >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF((typ - MA(typ, 15)) / (0.015 *	AVEDEV(typ, 15)) >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF((typ - MA(typ, 20)) / (0.015 *	AVEDEV(typ, 20)) >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF((typ - MA(typ, 25)) / (0.015 *	AVEDEV(typ, 25)) >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF((typ- MA(typ, 30)) / (0.015 * AVEDEV(typ, 30)) >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF((typ - MA(typ, 35)) / (0.015 *	AVEDEV(typ, 35)) >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF((typ - MA(typ, 40)) / (0.015 *	AVEDEV(typ, 40)) >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF((typ - MA(typ, 45)) / (0.015 *	AVEDEV(typ, 45)) >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF((typ - MA(typ, 50)) / (0.015 *	AVEDEV(typ, 50)) >= 0, 1, 0); A50.Name = "A50";

			// Ten 0-or-1 flags times 10 give a value from 0 to 100 in steps of 10, on the same
			// scale as the bands. Example: seven periods at or above zero give 70.
			FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; total.Name = "Total"; total.SetAttrs("width3,ColorBlack");
			// Three-bar simple average of the total. Example: totals 70, 80, 90 give 80.
			FormulaData totalA = MA(total, 3); totalA.Name = "TotalA"; totalA.SetAttrs("Width3,ColorRed");
			
			// Period 50 owns the top strip between band1 (100) and band2 (90). The two lines swap
			// edges with the flag, but on every bar they still span the same strip.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2 ); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1 ); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fills use opposite conditions on a 0-or-1 flag. On each bar only one of the
			// two brushes is active for the strip.
			FormulaData rn1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); rn1.SetAttrs("extendLR,Brush#70008000");
			FormulaData rn11 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); rn11.SetAttrs("extendLR,Brush#70800000");

			// Every shorter period repeats the same pattern one strip lower, so period 45 spans 80
			// to 90.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData rn2 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); rn2.SetAttrs("extendLR,Brush#70008000");
			FormulaData rn22 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);  rn22.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData rn3 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); rn3.SetAttrs("extendLR,Brush#70008000");
			FormulaData rn33 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); rn33.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData rn4 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); rn4.SetAttrs("extendLR,Brush#70008000");
			FormulaData rn44 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);  rn44.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData rn5 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); rn5.SetAttrs("extendLR,Brush#70008000");
			FormulaData rn55 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); rn55.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData rn6 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); rn6.SetAttrs("extendLR,Brush#70008000");
			FormulaData rn66 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); rn66.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData rn7 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); rn7.SetAttrs("extendLR,Brush#70008000");
			FormulaData rn77Gn = FILLRGN(A20 == 0, track1_AR20, track2_AR20); rn77Gn.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData rn8 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); rn8.SetAttrs("extendLR,Brush#70008000");
			FormulaData rn88 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); rn88.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData rn9 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); rn9.SetAttrs("extendLR,Brush#70008000");
			FormulaData rn99 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); rn99.SetAttrs("extendLR,Brush#70800000");

			// Period 5 owns the bottom strip between band10 (10) and band11 (0).
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData rn0 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); rn0.SetAttrs("extendLR,Brush#70008000");
			FormulaData rn00 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); rn00.SetAttrs("extendLR,Brush#70800000");
			
			// Turns off text for all twenty track lines. The total and its average are not passed
			// here.
			SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
			SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
			SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
			SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
			SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
			SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);

		 	// Output order is total and totalA first, then, for each period from 50 down to 5, its
		 	// two track lines followed by its two fills. The band lines and flags are not returned
		 	// themselves; they reach the chart only through these series.
		 	return new FormulaPackage(new[] { total, totalA, track1_AR50, track2_AR50, rn1, rn11, track1_AR45, track2_AR45
				, rn2, rn22, track1_AR40, track2_AR40, rn3, rn33, track1_AR35, track2_AR35, rn4, rn44, track1_AR30, track2_AR30
				, rn5, rn55, track1_AR25, track2_AR25, rn6, rn66, track1_AR20, track2_AR20, rn7, rn77Gn, track1_AR15, track2_AR15
				, rn8, rn88, track1_AR10, track2_AR10, rn9, rn99, track1_AR5, track2_AR5, rn0, rn00 }, "");
		}

		/// <summary>
		/// Name shown for this formula; Description below returns an empty string.
		/// </summary>
		public override String LongName
        {
            get { return "Bands"; }
        }

        public override String Description
        {
            get { return ""; }
        }
	}
}
