
/*
 * Compares a linear regression value of the close with a moving average of the close at ten
 * lengths, from 8 to 80 in steps of 8, and turns each comparison into a long state series. For
 * each length, two opposite flags mark bars where the regression value is above or below the
 * average. Counting bars since each flag decides which side held last. The ten long states are
 * summed into a 0 to 100 score with a 3-bar average. Each state also picks the brush for its own
 * horizontal strip on a fixed 0 to 110 grid, and Run returns the score, average, tracks and fills
 * to the host in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the formula in the HK user category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_8_Thru_80 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Linear_Regression_Crossover_8_Thru_80() : base()
		{
		}

		/// <summary>
		/// Builds every output as an expression over whole bar series rather than looping bar by
		/// bar. All results are locals, so each call rebuilds them from DP.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set the data provider.
			// This will allow JalveVel to control bar ticks, bar scale factors, and other inputs to the script.
			DataProvider = DP;

			// The A and B flags use strict comparisons, so on a bar where the regression value
			// equals the average neither flag is true. With BARSSINCE below, such a tie keeps the
			// state set by the last real cross.
			var A5 = LRC(C, 8)>MA(C, 8); A5.Name = "A5";
			var B5 = LRC(C, 8)<MA(C, 8); B5.Name = "B5";
			// Long5 is 1 when the above flag was seen more recently than the below flag. Example:
			// with the regression value above the average now, BARSSINCE(A5) is 0; if it was last
			// below 5 bars ago, BARSSINCE(B5) is 5, so 0<5 gives Long5 = 1. Equal counts leave
			// both Long5 and Short5 at 0.
			var Long5 = (BARSSINCE(A5)<BARSSINCE(B5)); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
			var Short5 = (BARSSINCE(A5)>BARSSINCE(B5)); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
			// The same four-line block repeats for each later length, adding 8 each time up to 80.
			// Only the length passed to LRC and MA and the series names change.
			var A10 = LRC(C, 16)>MA(C, 16); A10.Name = "A10";
			var b10 = LRC(C, 16)<MA(C, 16); b10.Name = "b10";
			var Long10 = (BARSSINCE(A10)<BARSSINCE(b10)); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
			var Short10 = (BARSSINCE(A10)>BARSSINCE(b10)); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
			var A15 = LRC(C, 24)>MA(C, 24); A15.Name = "A15";
			var b15 = LRC(C, 24)<MA(C, 24); b15.Name = "b15";
			var Long15 = (BARSSINCE(A15)<BARSSINCE(b15)); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
			var Short15 = (BARSSINCE(A15)>BARSSINCE(b15)); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
			var A20 = LRC(C, 32)>MA(C, 32); A20.Name = "A20";
			var b20 = LRC(C, 32)<MA(C, 32); b20.Name = "b20";
			var Long20 = (BARSSINCE(A20)<BARSSINCE(b20)); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
			var Short20 = (BARSSINCE(A20)>BARSSINCE(b20)); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
			var A25 = LRC(C, 40)>MA(C, 40); A25.Name = "A25";
			var B25 = LRC(C, 40)<MA(C, 40); B25.Name = "B25";
			var Long25 = (BARSSINCE(A25)<BARSSINCE(B25)); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
			var Short25 = (BARSSINCE(A25)>BARSSINCE(B25)); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
			var A30 = LRC(C, 48)>MA(C, 48); A30.Name = "A30";
			var b30 = LRC(C, 48)<MA(C, 48); b30.Name = "b30";
			var Long30 = (BARSSINCE(A30)<BARSSINCE(b30)); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
			var Short30 = (BARSSINCE(A30)>BARSSINCE(b30)); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
			var A35 = LRC(C, 56)>MA(C, 56); A35.Name = "A35";
			var b35 = LRC(C, 56)<MA(C, 56); b35.Name = "b35";
			var Long35 = (BARSSINCE(A35)<BARSSINCE(b35)); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
			var Short35 = (BARSSINCE(A35)>BARSSINCE(b35)); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
			var A40 = LRC(C, 64)>MA(C, 64); A40.Name = "A40";
			var b40 = LRC(C, 64)<MA(C, 64); b40.Name = "b40";
			var Long40 = (BARSSINCE(A40)<BARSSINCE(b40)); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
			var Short40 = (BARSSINCE(A40)>BARSSINCE(b40)); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
			var A45 = LRC(C, 72)>MA(C, 72); A45.Name = "A45";
			var B45 = LRC(C, 72)<MA(C, 72); B45.Name = "B45";
			var Long45 = (BARSSINCE(A45)<BARSSINCE(B45)); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
			var Short45 = (BARSSINCE(A45)>BARSSINCE(B45)); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
			var A50 = LRC(C, 80)>MA(C, 80); A50.Name = "A50";
			var B50 = LRC(C, 80)<MA(C, 80); B50.Name = "B50";
			var Long50 = (BARSSINCE(A50)<BARSSINCE(B50)); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
			var Short50 = (BARSSINCE(A50)>BARSSINCE(B50)); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
			// The code treats each Long series as 0 or 1, so the sum counts how many lengths are
			// long, and multiplying by 10 maps that count onto 0 to 100. Example: seven long
			// lengths give 70.
			var Total = ((Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of the score. Example: scores of 60, 70 and 80 on the last
			// three bars give 70.
			var TotalA = (MA(Total, 3)); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// These three constants fix the strip grid. Changing any of them moves every band line
			// and every strip together.
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// (110 - 0) / 11 = 10, so the band lines fall every 10 units on the grid.
			var BandWidth = ((highest-lowest)/width); BandWidth.Name = "BandWidth";
			// Each band is derived from the one above it, so band k equals highest minus k band
			// widths. This gives band1 = 100, band2 = 90, and so on down to band11 = 0.
			var band1 = highest-BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1-BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2-BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3-BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4-BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5-BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6-BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7-BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8-BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9-BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10-BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			// The row for length 8 lies between band1 and band2, from 100 to 90. The two tracks
			// always cover the same pair of bands. Long5 only swaps which track holds the upper
			// band, with track1 on top when Long5 is 1.
			var track1_Long5 = IF(Long5==1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
			var track2_Long5 = IF(Long5==1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
			// On a bar where Long5 is 1, the first fill condition holds and the strip takes the
			// first brush. Where Long5 is 0, the second condition holds and the second brush is
			// used.
			var trade6 = FILLRGN((Long5==1), track1_Long5,track2_Long5); trade6.SetAttrs("Brush#70008000");
			var trade6a = FILLRGN((Long5==0), track1_Long5,track2_Long5); trade6a.SetAttrs("Brush#70800000");
			// Each later row moves down one band: length 16 uses band2 and band3, and length 80
			// ends on band10 and band11, from 10 to 0. The trade variable numbers do not follow
			// this order. The Long series passed to FILLRGN is what ties each fill to its row.
			var track1_Long10 = IF(Long10==1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
			var track2_Long10 = IF(Long10==1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
			var trade4 = FILLRGN((Long10==1), track1_Long10,track2_Long10); trade4.SetAttrs("Brush#70008000");
			var trade4a = FILLRGN((Long10==0), track1_Long10,track2_Long10); trade4a.SetAttrs("Brush#70800000");
			var track1_Long15 = IF(Long15==1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
			var track2_Long15 = IF(Long15==1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
			var trade5 = FILLRGN((Long15==1), track1_Long15,track2_Long15); trade5.SetAttrs("Brush#70008000");
			var trade5a = FILLRGN((Long15==0), track1_Long15,track2_Long15); trade5a.SetAttrs("Brush#70800000");
			var track1_Long20 = IF(Long20==1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
			var track2_Long20 = IF(Long20==1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
			var trade7 = FILLRGN((Long20==1), track1_Long20,track2_Long20); trade7.SetAttrs("Brush#70008000");
			var trade7a = FILLRGN((Long20==0), track1_Long20,track2_Long20); trade7a.SetAttrs("Brush#70800000");
			var track1_Long25 = IF(Long25==1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
			var track2_Long25 = IF(Long25==1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
			var trade2 = FILLRGN((Long25==1), track1_Long25,track2_Long25); trade2.SetAttrs("Brush#70008000");
			var trade2a = FILLRGN((Long25==0), track1_Long25,track2_Long25); trade2a.SetAttrs("Brush#70800000");
			var track1_Long30 = IF(Long30==1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
			var track2_Long30 = IF(Long30==1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
			var trade1 = FILLRGN((Long30==1), track1_Long30,track2_Long30); trade1.SetAttrs("Brush#70008000");
			var trade1a = FILLRGN((Long30==0), track1_Long30,track2_Long30); trade1a.SetAttrs("Brush#70800000");
			var track1_Long35 = IF(Long35==1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
			var track2_Long35 = IF(Long35==1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
			var trade8 = FILLRGN((Long35==1), track1_Long35,track2_Long35); trade8.SetAttrs("Brush#70008000");
			var trade8a = FILLRGN((Long35==0), track1_Long35,track2_Long35); trade8a.SetAttrs("Brush#70800000");
			var track1_Long40 = IF(Long40==1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
			var track2_Long40 = IF(Long40==1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
			var trade9 = FILLRGN((Long40==1), track1_Long40,track2_Long40); trade9.SetAttrs("Brush#70008000");
			var trade9a = FILLRGN((Long40==0), track1_Long40,track2_Long40); trade9a.SetAttrs("Brush#70800000");
			var track1_Long45 = IF(Long45==1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
			var track2_Long45 = IF(Long45==1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
			var trade3 = FILLRGN((Long45==1), track1_Long45,track2_Long45); trade3.SetAttrs("Brush#70008000");
			var trade3a = FILLRGN((Long45==0), track1_Long45,track2_Long45); trade3a.SetAttrs("Brush#70800000");
			var track1_Long50 = IF(Long50==1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
			var track2_Long50 = IF(Long50==1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
			var trade10 = FILLRGN((Long50==1), track1_Long50,track2_Long50); trade10.SetAttrs("Brush#70008000");
			var trade10a = FILLRGN((Long50==0), track1_Long50,track2_Long50); trade10a.SetAttrs("Brush#70800000");
			// Text display is turned off for each of the twenty track series. The score, its
			// average and the fills keep the attributes set above.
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
			// The output order is the score, then its average, then for each row its two tracks
			// followed by its two fills. The rows run from length 8 to length 80, matching their
			// top-to-bottom placement on the grid.
			return new FormulaPackage(
				new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, trade6, trade6a, track1_Long10, track2_Long10, trade4, trade4a, track1_Long15, track2_Long15, trade5, trade5a, track1_Long20, track2_Long20, trade7, trade7a, track1_Long25, track2_Long25, trade2, trade2a, track1_Long30, track2_Long30, trade1, trade1a, track1_Long35, track2_Long35, trade8, trade8a, track1_Long40, track2_Long40, trade9, trade9a, track1_Long45, track2_Long45, trade3, trade3a, track1_Long50, track2_Long50, trade10, trade10a }, ""
				);
		}

		/// <summary>
		/// Display name the host shows for this formula. Description returns an empty string.
		/// </summary>
		public override string LongName { get { return "Bands"; } }

		public override string Description { get { return ""; } }
	}
}
