/*
 * Builds a chart indicator that scores a volume-weighted price-change value against ten averaging
 * lengths and draws each result as a colored stripe. Run reads bars through the data provider and
 * computes the per-bar value A. It turns ten EMAs of A into 0/1 flags, sums them into a 0 to 100
 * Total with a 3-bar average, and maps each flag to a stripe between two of eleven fixed levels.
 * Each Run call builds every series afresh, and the returned package lists them in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the formula in the HK category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Weltara_3_Thru_30 : FormulaBase
	{
		/// <summary>
		/// No explicit loop over bars appears here; each expression combines whole series, so the
		/// order of the lines only has to respect which series feed which.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series expression is evaluated.
			this.DataProvider = DP;

			#region HK_Oracle_Bands_Weltara_3_Thru_30
			{
				// These three constants fix the band grid; changing width, lowest or highest moves
				// every stripe at once.
				FormulaData width = 11;	width.Name = "width";
				FormulaData lowest = 0;	lowest.Name = "lowest";
				FormulaData highest = 110; highest.Name = "highest";
				// BandWidth = (110 - 0) / 11 = 10, so band1 through band11 fall at 100, 90, 80 and
				// so on down to 0.
				FormulaData BandWidth = (highest - lowest)/width; BandWidth.Name = "BandWidth";
				// Each band sits one BandWidth below the one above it; band1 starts one step under
				// highest, so the range from 110 to 100 stays empty and band11 lands exactly on
				// lowest.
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
				// A is the close-to-close change divided by the two-bar high-low range, times the
				// mean volume of this bar and the previous one; a zero range yields 0 instead of
				// dividing by zero. Example: close 52 after 50, two-bar high 55 and low 51,
				// volumes 1000 and 3000 give 2/4*4000/2 = 1000.
				FormulaData A = IF((HHV(H,2)-LLV(L,2))==0, 0, (C-REF(C,1))/(HHV(H,2)-LLV(L,2))*(V+REF(V,1))/2); A.Name = "A";
				// Each flag is 1 when the EMA of A at its length is zero or above and 0 otherwise;
				// lengths run from 3 to 30 in steps of 3, so A5 uses the shortest and A50 the
				// longest, and the numbers in the names are not the lengths.
				FormulaData A5 = IF(EMA(A,3) >= 0,1,0); A5.Name = "A5";
				FormulaData A10 = IF(EMA(A,6) >= 0,1,0); A10.Name = "A10";
				FormulaData A15 = IF(EMA(A,9) >= 0,1,0); A15.Name = "A15";
				FormulaData A20 = IF(EMA(A,12) >= 0,1,0); A20.Name = "A20";
				FormulaData A25 = IF(EMA(A,15) >= 0,1,0); A25.Name = "A25";
				FormulaData A30 = IF(EMA(A,18) >= 0,1,0); A30.Name = "A30";
				FormulaData A35 = IF(EMA(A,21) >= 0,1,0); A35.Name = "A35";
				FormulaData A40 = IF(EMA(A,24) >= 0,1,0); A40.Name = "A40";
				FormulaData A45 = IF(EMA(A,27) >= 0,1,0); A45.Name = "A45";
				FormulaData A50 = IF(EMA(A,30) >= 0,1,0); A50.Name = "A50";
				// Ten 0/1 flags times 10 put Total on the same 0 to 100 scale as the bands; for
				// example, seven non-negative EMAs give 70.
				FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
				// TotalA smooths Total with a 3-bar moving average and is drawn alongside it.
				FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
				// Each flag owns one stripe between two adjacent bands, with the longest EMA at
				// the top: A50 uses band1 and band2 (100 and 90), A45 uses band2 and band3, and so
				// on down.
				FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
				// track2 takes the other edge, so the pair always spans the same stripe and the
				// flag only swaps which series comes first: A50 of 1 gives 100 then 90, A50 of 0
				// gives 90 then 100.
				FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
				// The two fills test opposite conditions on the same tracks, so on any bar exactly
				// one of them applies: the stripe takes this brush when the flag is 1.
				FormulaData FILLRGN_AR50_Color1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); FILLRGN_AR50_Color1.SetAttrs("Brush#70008000" );
				// Applies the second brush to the same stripe on bars where the flag is 0.
				FormulaData FILLRGN_AR50_Color2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); FILLRGN_AR50_Color2.SetAttrs("Brush#70800000" );
				// Same pattern one band lower for each shorter EMA; a new flag would need its own
				// pair of adjacent bands and matching entries in the returned array.
				FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
				FormulaData FILLRGN_AR45_Color1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); FILLRGN_AR45_Color1.SetAttrs("Brush#70008000");
				FormulaData FILLRGN_AR45_Color2 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); FILLRGN_AR45_Color2.SetAttrs("Brush#70800000");
				FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
				FormulaData FILLRGN_AR40_Color1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); FILLRGN_AR40_Color1.SetAttrs("Brush#70008000");
				FormulaData FILLRGN_AR40_Color2 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); FILLRGN_AR40_Color2.SetAttrs("Brush#70800000");
				FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
				FormulaData FILLRGN_AR35_Color1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); FILLRGN_AR35_Color1.SetAttrs("Brush#70008000");
				FormulaData FILLRGN_AR35_Color2 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); FILLRGN_AR35_Color2.SetAttrs("Brush#70800000");
				FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
				FormulaData FILLRGN_AR30_Color1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); FILLRGN_AR30_Color1.SetAttrs("Brush#70008000");
				FormulaData FILLRGN_AR30_Color2 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); FILLRGN_AR30_Color2.SetAttrs("Brush#70800000");
				FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
				FormulaData FILLRGN_AR25_Color1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); FILLRGN_AR25_Color1.SetAttrs("Brush#70008000");
				FormulaData FILLRGN_AR25_Color2 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); FILLRGN_AR25_Color2.SetAttrs("Brush#70800000");
				FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
				FormulaData FILLRGN_AR20_Color1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); FILLRGN_AR20_Color1.SetAttrs("Brush#70008000");
				FormulaData FILLRGN_AR20_Color2 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); FILLRGN_AR20_Color2.SetAttrs("Brush#70800000");
				FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
				FormulaData FILLRGN_AR15_Color1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); FILLRGN_AR15_Color1.SetAttrs("Brush#70008000");
				FormulaData FILLRGN_AR15_Color2 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); FILLRGN_AR15_Color2.SetAttrs("Brush#70800000");
				FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
				FormulaData FILLRGN_AR10_Color1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); FILLRGN_AR10_Color1.SetAttrs("Brush#70008000");
				FormulaData FILLRGN_AR10_Color2 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); FILLRGN_AR10_Color2.SetAttrs("Brush#70800000");
				// A5, from the 3-bar EMA, fills the lowest stripe, between 10 and 0.
				FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
				FormulaData FILLRGN_AR5_Color1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); FILLRGN_AR5_Color1.SetAttrs("Brush#70008000");
				FormulaData FILLRGN_AR5_Color2 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); FILLRGN_AR5_Color2.SetAttrs("Brush#70800000");
				// Every track series is passed to SETTEXTVISIBLE with false; the fills, Total and
				// TotalA are not.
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
				// The array holds Total and TotalA first, then four series per flag from A50 down
				// to A5; the band, flag and A series are left out of the package.
				return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, FILLRGN_AR50_Color1, FILLRGN_AR50_Color2, track1_AR45, track2_AR45, FILLRGN_AR45_Color1, FILLRGN_AR45_Color2, track1_AR40, track2_AR40, FILLRGN_AR40_Color1, FILLRGN_AR40_Color2, track1_AR35, track2_AR35, FILLRGN_AR35_Color1, FILLRGN_AR35_Color2, track1_AR30, track2_AR30, FILLRGN_AR30_Color1, FILLRGN_AR30_Color2, track1_AR25, track2_AR25, FILLRGN_AR25_Color1, FILLRGN_AR25_Color2, track1_AR20, track2_AR20, FILLRGN_AR20_Color1, FILLRGN_AR20_Color2, track1_AR15, track2_AR15, FILLRGN_AR15_Color1, FILLRGN_AR15_Color2, track1_AR10, track2_AR10, FILLRGN_AR10_Color1, FILLRGN_AR10_Color2, track1_AR5, track2_AR5, FILLRGN_AR5_Color1, FILLRGN_AR5_Color2}, "");
			}
			#endregion HK_Oracle_Bands_Weltara_3_Thru_30

		}
		/// <summary>
		/// Name returned for this formula.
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
