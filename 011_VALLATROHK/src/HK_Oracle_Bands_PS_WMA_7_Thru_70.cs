/*
 * Builds a chart indicator from ten weighted moving averages of C, with periods 7, 14 and so on up
 * to 70, marking each one as rising or falling by whichever direction it changed in most recently.
 * Run first sets the data provider, then derives a 0/1 Long series for each period. It sums these
 * into a 0 to 100 Total with a 3-bar average and lays out a fixed grid of eleven levels from 100
 * down to 0. Each period gets its own row between two adjacent levels, filled with one brush while
 * its Long is 1 and another while it is 0. Everything is returned as one FormulaPackage: Total and
 * TotalA first, then four series per row from the shortest period to the longest.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Groups the formula under the HK user category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_WMA_7_Thru_70 : FormulaBase
	{
		public HK_Oracle_Bands_PS_WMA_7_Thru_70() : base()
		{

		}

		/// <summary>
		/// Display name for the formula; Description below is left empty.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}
		public override string Description
		{
			get { return ""; }
		}

		/// <summary>
		/// Computes every series in one pass over the provider's data and hands them back together;
		/// no state is kept between calls apart from DataProvider.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Must come before the first series call, because C and functions such as WMA and REF
			// read their data through this provider.
			DataProvider = DP;

			// A5 is true on a bar where WMA(C,7) is above its own value one bar earlier, and B5
			// where it is below; a bar with an unchanged average sets neither.
			var A5 = WMA(C,7) > REF(WMA(C,7),1); A5.Name="A5";
			var B5 = WMA(C,7) < REF(WMA(C,7),1); B5.Name="B5";
			// Long5 is 1 when the last rise is more recent than the last fall. For example, if the
			// average rose 2 bars ago and fell 5 bars ago, BARSSINCE(A5)=2 < 5, so Long5=1 and
			// Short5=0. On a flat bar both counts grow by one, so Long5 keeps its previous value.
			var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name="Long5"; Long5.SetAttrs("ColorGreen");
			var Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name="Short5"; Short5.SetAttrs("ColorRed");
			// The same four-line pattern repeats for each period. The period is the name suffix
			// times 7/5, so suffix 10 uses 14, 25 uses 35 and 50 uses 70.
			var A10 = WMA(C,14) > REF(WMA(C,14),1); A10.Name="A10";
			var B10 = WMA(C,14) < REF(WMA(C,14),1); B10.Name="B10";
			var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name="Long10"; Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name="Short10"; Short10.SetAttrs("ColorRed");
			var A15 = WMA(C,21) > REF(WMA(C,21),1); A15.Name="A15";
			var B15 = WMA(C,21) < REF(WMA(C,21),1); B15.Name="B15";
			var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name="Long15"; Long15.SetAttrs("ColorGreen");
			var Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name="Short15"; Short15.SetAttrs("ColorRed");
			var A20 = WMA(C,28) > REF(WMA(C,28),1); A20.Name="A20";
			var B20 = WMA(C,28) < REF(WMA(C,28),1); B20.Name="B20";
			var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name="Long20"; Long20.SetAttrs("ColorGreen");
			var Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name="Short20"; Short20.SetAttrs("ColorRed");
			var A25 = WMA(C,35) > REF(WMA(C,35),1); A25.Name="A25";
			var B25 = WMA(C,35) < REF(WMA(C,35),1); B25.Name="B25";
			var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name="Long25"; Long25.SetAttrs("ColorGreen");
			var Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name="Short25"; Short25.SetAttrs("ColorRed");
			var A30 = WMA(C,42) > REF(WMA(C,42),1); A30.Name="A30";
			var B30 = WMA(C,42) < REF(WMA(C,42),1); B30.Name="B30";
			var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name="Long30"; Long30.SetAttrs("ColorGreen");
			var Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name="Short30"; Short30.SetAttrs("ColorRed");
			var A35 = WMA(C,49) > REF(WMA(C,49),1); A35.Name="A35";
			var B35 = WMA(C,49) < REF(WMA(C,49),1); B35.Name="B35";
			var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name="Long35"; Long35.SetAttrs("ColorGreen");
			var Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name="Short35"; Short35.SetAttrs("ColorRed");
			var A40 = WMA(C,56) > REF(WMA(C,56),1); A40.Name="A40";
			var B40 = WMA(C,56) < REF(WMA(C,56),1); B40.Name="B40";
			var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name="Long40"; Long40.SetAttrs("ColorGreen");
			var Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name="Short40"; Short40.SetAttrs("ColorRed");
			var A45 = WMA(C,63) > REF(WMA(C,63),1); A45.Name="A45";
			var B45 = WMA(C,63) < REF(WMA(C,63),1); B45.Name="B45";
			var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name="Long45"; Long45.SetAttrs("ColorGreen");
			var Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name="Short45"; Short45.SetAttrs("ColorRed");
			var A50 = WMA(C,70) > REF(WMA(C,70),1); A50.Name="A50";
			var B50 = WMA(C,70) < REF(WMA(C,70),1); B50.Name="B50";
			var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name="Long50"; Long50.SetAttrs("ColorGreen");
			var Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name="Short50"; Short50.SetAttrs("ColorRed");
			// Each Long term is 0 or 1, so the sum runs from 0 to 10, and multiplying by 10 puts
			// Total on a 0 to 100 scale in steps of 10. For example, seven rising averages give
			// 70.
			var Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA is a 3-bar simple average of Total; bars at 70, 80 and 90 give 80.
			var TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// width, lowest and highest are constant series that fix the grid. BandWidth = (110 -
			// 0) / 11 = 10.
			var width = (FormulaData)11d; width.Name="width";
			var lowest = (FormulaData)0d; lowest.Name="lowest";
			var highest = (FormulaData)110d; highest.Name="highest";
			var BandWidth = (highest - lowest)/width; BandWidth.Name="BandWidth";
			// Each level is 10 below the one before it: band1=100, band2=90, down to band11=0.
			// This matches Total's scale, so a Total of 70 lies exactly on band4.
			var band1 = highest - BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
			// Row k sits between band k and band k+1, so this row spans 100 to 90. track1 takes
			// the upper edge while Long5 is 1 and the lower edge while it is 0, and track2 takes
			// the other edge, so the pair always spans the same row.
			var track1_Long5 = IF(Long5 == 1,band1,band2); track1_Long5.Name="track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
			var track2_Long5 = IF(Long5 == 1,band2,band1); track2_Long5.Name="track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
			// The first fill covers only bars where Long5 is 1 and the second only bars where it
			// is 0. With Long5 at 0 or 1, each bar gets exactly one of the two brushes across the
			// row.
			var Long5_UpBand = FILLRGN(Long5 == 1,track1_Long5,track2_Long5); Long5_UpBand.SetAttrs("Brush#70008000");
			var Long5_DownBand = FILLRGN(Long5 == 0,track1_Long5,track2_Long5); Long5_DownBand.SetAttrs("Brush#70800000");
			// Long10 uses the next row down, 90 to 80, with the same swap and fills. Each later
			// period steps one more row lower.
			var track1_Long10 = IF(Long10 == 1,band2,band3); track1_Long10.Name="track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
			var track2_Long10 = IF(Long10 == 1,band3,band2); track2_Long10.Name="track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
			var Long10_UpBand = FILLRGN(Long10 == 1,track1_Long10,track2_Long10); Long10_UpBand.SetAttrs("Brush#70008000");
			var Long10_DownBand = FILLRGN(Long10 == 0,track1_Long10,track2_Long10); Long10_DownBand.SetAttrs("Brush#70800000");
			var track1_Long15 = IF(Long15 == 1,band3,band4); track1_Long15.Name="track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
			var track2_Long15 = IF(Long15 == 1,band4,band3); track2_Long15.Name="track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
			var Long15_UpBand = FILLRGN(Long15 == 1,track1_Long15,track2_Long15); Long15_UpBand.SetAttrs("Brush#70008000");
			var Long15_DownBand = FILLRGN(Long15 == 0,track1_Long15,track2_Long15); Long15_DownBand.SetAttrs("Brush#70800000");
			var track1_Long20 = IF(Long20 == 1,band4,band5); track1_Long20.Name="track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
			var track2_Long20 = IF(Long20 == 1,band5,band4); track2_Long20.Name="track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
			var Long20_UpBand = FILLRGN(Long20 == 1,track1_Long20,track2_Long20); Long20_UpBand.SetAttrs("Brush#70008000");
			var Long20_DownBand = FILLRGN(Long20 == 0,track1_Long20,track2_Long20); Long20_DownBand.SetAttrs("Brush#70800000");
			var track1_Long25 = IF(Long25 == 1,band5,band6); track1_Long25.Name="track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
			var track2_Long25 = IF(Long25 == 1,band6,band5); track2_Long25.Name="track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
			var Long25_UpBand = FILLRGN(Long25 == 1,track1_Long25,track2_Long25); Long25_UpBand.SetAttrs("Brush#70008000");
			var Long25_DownBand = FILLRGN(Long25 == 0,track1_Long25,track2_Long25); Long25_DownBand.SetAttrs("Brush#70800000");
			var track1_Long30 = IF(Long30 == 1,band6,band7); track1_Long30.Name="track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
			var track2_Long30 = IF(Long30 == 1,band7,band6); track2_Long30.Name="track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
			var Long30_UpBand = FILLRGN(Long30 == 1,track1_Long30,track2_Long30); Long30_UpBand.SetAttrs("Brush#70008000");
			var Long30_DownBand = FILLRGN(Long30 == 0,track1_Long30,track2_Long30); Long30_DownBand.SetAttrs("Brush#70800000");
			var track1_Long35 = IF(Long35 == 1,band7,band8); track1_Long35.Name="track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
			var track2_Long35 = IF(Long35 == 1,band8,band7); track2_Long35.Name="track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
			var Long35_UpBand = FILLRGN(Long35 == 1,track1_Long35,track2_Long35); Long35_UpBand.SetAttrs("Brush#70008000");
			var Long35_DownBand = FILLRGN(Long35 == 0,track1_Long35,track2_Long35); Long35_DownBand.SetAttrs("Brush#70800000");
			var track1_Long40 = IF(Long40 == 1,band8,band9); track1_Long40.Name="track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
			var track2_Long40 = IF(Long40 == 1,band9,band8); track2_Long40.Name="track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
			var Long40_UpBand = FILLRGN(Long40 == 1,track1_Long40,track2_Long40); Long40_UpBand.SetAttrs("Brush#70008000");
			var Long40_DownBand = FILLRGN(Long40 == 0,track1_Long40,track2_Long40); Long40_DownBand.SetAttrs("Brush#70800000");
			var track1_Long45 = IF(Long45 == 1,band9,band10); track1_Long45.Name="track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
			var track2_Long45 = IF(Long45 == 1,band10,band9); track2_Long45.Name="track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
			var Long45_UpBand = FILLRGN(Long45 == 1,track1_Long45,track2_Long45); Long45_UpBand.SetAttrs("Brush#70008000");
			var Long45_DownBand = FILLRGN(Long45 == 0,track1_Long45,track2_Long45); Long45_DownBand.SetAttrs("Brush#70800000");
			// The longest period, 70, takes the bottom row between band10 (10) and band11 (0).
			var track1_Long50 = IF(Long50 == 1,band10,band11); track1_Long50.Name="track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
			var track2_Long50 = IF(Long50 == 1,band11,band10); track2_Long50.Name="track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
			var Long50_UpBand = FILLRGN(Long50 == 1,track1_Long50,track2_Long50); Long50_UpBand.SetAttrs("Brush#70008000");
			var Long50_DownBand = FILLRGN(Long50 == 0,track1_Long50,track2_Long50); Long50_DownBand.SetAttrs("Brush#70800000");
			// Turns off the text display for all twenty track series (two per period), which are
			// only the edges of the filled rows.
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


			// Output order is Total, TotalA, then for each row track1, track2, UpBand and
			// DownBand: 2 + 10 × 4 = 42 series. The band levels reach the chart only through the
			// tracks built from them.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_Long5,track2_Long5,Long5_UpBand,Long5_DownBand,track1_Long10,track2_Long10,Long10_UpBand,Long10_DownBand,track1_Long15,track2_Long15,Long15_UpBand,Long15_DownBand,track1_Long20,track2_Long20,Long20_UpBand,Long20_DownBand,track1_Long25,track2_Long25,Long25_UpBand,Long25_DownBand,track1_Long30,track2_Long30,Long30_UpBand,Long30_DownBand,track1_Long35,track2_Long35,Long35_UpBand,Long35_DownBand,track1_Long40,track2_Long40,Long40_UpBand,Long40_DownBand,track1_Long45,track2_Long45,Long45_UpBand,Long45_DownBand,track1_Long50,track2_Long50,Long50_UpBand,Long50_DownBand}, "");
		}
	}
}
