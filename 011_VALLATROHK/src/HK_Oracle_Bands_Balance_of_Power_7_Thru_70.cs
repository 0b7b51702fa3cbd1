/*
 * Computes a balance-of-power value for each bar from open, high, low and close, smooths it with
 * ten EMAs of lengths 7 to 70 in steps of 7, and turns the sign of each EMA into a 0/1 flag. The
 * flags are summed and scaled to a 0–100 Total, which is plotted with its 3-bar moving average and
 * a constant 50 line. The same flags choose how ten stacked horizontal strips between the fixed
 * levels 0 and 100 are drawn and filled, with the longest EMA on top. Run builds all these series
 * in one pass and returns the plotted ones in a single package.
 */
using System.Drawing;
using System.Linq;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Balance_of_Power_7_Thru_70 : FormulaBase
	{
		// How it works:
		//First, the balance of power is calculated.

		//Then, ten bands are plotted, one for each smoothing length of the balance of power.

		//The area between the two tracks of each band is painted green or red.
		#region ***--- strategy rules section ---***

		public HK_Oracle_Bands_Balance_of_Power_7_Thru_70()
			: base()
		{
		}


		/// <summary>
		/// Builds every series from DP on each call and keeps no state between calls apart from the
		/// DataProvider assignment.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// This is assigned before the first use of H, L, O and C below.
			this.DataProvider = DP;
			#region *** ... code here


			//balance of power calculations  ORS pg 349
			var THL = IF(H - L == 0, 0.00001, H - L);
			// A bar with high equal to low would make every ratio below divide by zero, so THL
			// uses 0.00001 in that case; on such a bar the numerators are zero as well, so BOP
			// comes out as 0.
			THL.Name = "THL";
			var BuRBoO = (H - O) / (THL);
			BuRBoO.Name = "BuRBoO";
			var BeRBoO = (O - L) / (THL);
			BeRBoO.Name = "BeRBoO";
			var BuRBoC = (C - L) / THL;
			BuRBoC.Name = "BuRBoC";
			var BeRBoC = (H - C) / THL;
			BeRBoC.Name = "BeRBoC";
			var BuRBoOC = IF(C > O, (C - O) / THL, 0);
			BuRBoOC.Name = "BuRBoOC";
			var BeRBoOC = IF(C > O, 0, (O - C) / THL);
			BeRBoOC.Name = "BeRBoOC";
			// BuRBoO and BeRBoO sum to 1, as do BuRBoC and BeRBoC, and only one of BuRBoOC and
			// BeRBoOC is nonzero, so BOP stays within -1 to 1. For example, with O=10, H=12, L=8
			// and C=11, THL is 4, the bullish terms are 0.5, 0.75 and 0.25, the bearish terms are
			// 0.5, 0.25 and 0, and BOP is 0.5 - 0.25 = 0.25.
			var BOP = ((BuRBoO + BuRBoC + BuRBoOC) / 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3);
			BOP.Name = "BOP";
			// band calculations - line one through eleven 
			// ...................ORS pg 236

			// if direction is negative then color red
			// if direction is postitive color green

			var A5 = IF(EMA(BOP, 7) >= 0, 1, 0);
			// A5 through A50 hold the EMA lengths 7, 14, … 70 in that order, so the number in a
			// name is not the length. Each is 1 when its EMA is zero or above and 0 otherwise, so
			// a flat BOP counts as positive.
			A5.Name = "A5";
			var A10 = IF(EMA(BOP, 14) >= 0, 1, 0);
			A10.Name = "A10";
			var A15 = IF(EMA(BOP, 21) >= 0, 1, 0);
			A15.Name = "A15";
			var A20 = IF(EMA(BOP, 28) >= 0, 1, 0);
			A20.Name = "A20";
			var A25 = IF(EMA(BOP, 35) >= 0, 1, 0);
			A25.Name = "A25";
			var A30 = IF(EMA(BOP, 42) >= 0, 1, 0);
			A30.Name = "A30";
			var A35 = IF(EMA(BOP, 49) >= 0, 1, 0);
			A35.Name = "A35";
			var A40 = IF(EMA(BOP, 56) >= 0, 1, 0);
			A40.Name = "A40";
			var A45 = IF(EMA(BOP, 63) >= 0, 1, 0);
			A45.Name = "A45";
			var A50 = IF(EMA(BOP, 70) >= 0, 1, 0);
			A50.Name = "A50";
			// Total counts the flags that are 1 and multiplies by 10, so it lies between 0 and
			// 100. For example, six nonnegative EMAs give 60.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			// A 3-bar moving average of Total, drawn in red against the black Total.
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// the 50 line is key, once you cross that 50-point line to the upside, it is strong positive and vica versa for strong negative

			FormulaData AR50 = 50;
			// A constant series at 50, the midpoint of Total's 0–100 range.
			AR50.SetAttrs(" Color#FF000000,Width2,Label50");

			// band configurations ...................ORS pg 350

			//The central band defined here as the 50 point line  ORS pg 350

			//The line represents the cross from positive to negative price movement



			//The total lines 5 through 50

			//Each band is filled green when its smoothed balance of power is not negative, 
			//and red when it is negative.

			// balance of power to define bands ORS pg 350
			FormulaData width = 11;
			// Dividing the 0–110 span into 11 parts gives level steps of 10, which match the step
			// of Total.
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// BandWidth works out to (110 - 0) / 11 = 10.
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// Each level is one BandWidth below the previous one, so band1 through band11 are 100,
			// 90, … 0. The band series are not put in the returned package, so they reach the
			// chart only through the tracks below.
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");


			// Now tracks and filled area logic ORS pg 351 - 352
			var track1_AR50 = IF(A50 == 1, band1, band2);
			// Both tracks always take the two levels of this strip, 100 and 90. When A50 is 1,
			// track1 is the upper level and track2 the lower, and when A50 is 0 they swap, so the
			// strip's outline is the same either way while the pair's order carries the flag.
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// Of these two fills, only the one whose condition matches A50 applies on a given bar,
			// so the strip between the tracks is painted with the first brush when the flag is 1
			// and with the second brush when it is 0.
			var Fillrgn_bonds_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			Fillrgn_bonds_AR50.SetAttrs("Brush#70008000");
			var Fillrgn_bondsB_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			Fillrgn_bondsB_AR50.SetAttrs("Brush#70800000");

			// The same pattern repeats one strip lower for each shorter EMA: A45 uses 90–80, then
			// A40 uses 80–70, and so on down.
			var track1_AR45 = IF(A45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			var Fillrgn_bonds_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			Fillrgn_bonds_AR45.SetAttrs("Brush#70008000");
			var Fillrgn_bondsB_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			Fillrgn_bondsB_AR45.SetAttrs("Brush#70800000");

			var track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			var Fillrgn_bonds_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			Fillrgn_bonds_AR40.SetAttrs("Brush#70008000");
			var Fillrgn_bondsB_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			Fillrgn_bondsB_AR40.SetAttrs("Brush#70800000");

			var track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			var Fillrgn_bonds_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			Fillrgn_bonds_AR35.SetAttrs("Brush#70008000");
			var Fillrgn_bondsB_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			Fillrgn_bondsB_AR35.SetAttrs("Brush#70800000");

			var track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			var Fillrgn_bonds_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			Fillrgn_bonds_AR30.SetAttrs("Brush#70008000");
			var Fillrgn_bondsB_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			Fillrgn_bondsB_AR30.SetAttrs("Brush#70800000");

			var track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			var Fillrgn_bonds_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			Fillrgn_bonds_AR25.SetAttrs("Brush#70008000");
			var Fillrgn_bondsB_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			Fillrgn_bondsB_AR25.SetAttrs("Brush#70800000");

			var track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			var Fillrgn_bonds_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			Fillrgn_bonds_AR20.SetAttrs("Brush#70008000");
			var Fillrgn_bondsB_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			Fillrgn_bondsB_AR20.SetAttrs("Brush#70800000");

			var track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var Fillrgn_bonds_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			Fillrgn_bonds_AR15.SetAttrs("Brush#70008000");
			var Fillrgn_bondsB_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			Fillrgn_bondsB_AR15.SetAttrs("Brush#70800000");

			var track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			var Fillrgn_bonds_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			Fillrgn_bonds_AR10.SetAttrs("Brush#70008000");
			var Fillrgn_bondsB_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			Fillrgn_bondsB_AR10.SetAttrs("Brush#70800000");

			// The shortest EMA (length 7, flag A5) takes the bottom strip, between 10 and 0.
			var track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var Fillrgn_bonds_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			Fillrgn_bonds_AR5.SetAttrs("Brush#70008000");
			var Fillrgn_bondsB_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			Fillrgn_bondsB_AR5.SetAttrs("Brush#70800000");




			// Turns off the text display for all twenty track series, since they only outline the
			// strips.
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

			// The package holds Total, TotalA and the 50 line, then four entries per strip from
			// top to bottom: both tracks and both fills. BOP, the flags and the band levels are
			// left out of it. The empty string is passed as the package's second argument.
			var res = new FormulaPackage(new FormulaData[] {
		  Total,
		  TotalA,
			AR50,
		  track1_AR50,    track2_AR50,     Fillrgn_bonds_AR50,   Fillrgn_bondsB_AR50,
		  track1_AR45,    track2_AR45,     Fillrgn_bonds_AR45,   Fillrgn_bondsB_AR45,
            track1_AR40,    track2_AR40,     Fillrgn_bonds_AR40,   Fillrgn_bondsB_AR40,
            track1_AR35,    track2_AR35,     Fillrgn_bonds_AR35,   Fillrgn_bondsB_AR35,
            track1_AR30,    track2_AR30,     Fillrgn_bonds_AR30,   Fillrgn_bondsB_AR30,
            track1_AR25,    track2_AR25,     Fillrgn_bonds_AR25,   Fillrgn_bondsB_AR25,
            track1_AR20,    track2_AR20,     Fillrgn_bonds_AR20,   Fillrgn_bondsB_AR20,
            track1_AR15,    track2_AR15,     Fillrgn_bonds_AR15,   Fillrgn_bondsB_AR15,
            track1_AR10,    track2_AR10,     Fillrgn_bonds_AR10,   Fillrgn_bondsB_AR10,
            track1_AR5  ,    track2_AR5  ,      Fillrgn_bonds_AR5  ,   Fillrgn_bondsB_AR5  }, "");


			return res;

			#endregion
		}


		/// <summary>
		/// The display name given to the framework for this formula.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}
		public override string Description
		{
			// Returns an empty description.
			get { return ""; }
		}
		#endregion


	}

}
