/*
 * Scores the short-term direction of a linear-regression slope of the close over ten lookback
 * lengths and draws the result as a score line plus a stack of colored strips. For each length the
 * slope is divided by the close and compared with its own 3-bar average, and whichever side was
 * crossed more recently sets a 1/0 long flag. The ten long flags are summed into a 0–100 score,
 * which is smoothed over 3 bars. Eleven fixed levels 10 apart split the pane into ten strips, one
 * per length from shortest at the top to longest at the bottom. Each strip is filled with one of
 * two brushes depending on that length's flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.ComponentModel;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v4_4_Thru_40 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Division_v4_4_Thru_40()
			: base()
		{
		}
		/// <summary>
		/// Builds every series for the bars the host passes in and returns the plotted ones, with
		/// no parameters and no state kept between calls.
		/// </summary>
		public override FormulaPackage Run(DataProvider.IDataProvider DP)
		{
			// Assigned before any series is built, because C and the series functions used below
			// are base-class members working on this provider.
			base.DataProvider = DP;
			// Slope of the close over the last 4 bars, divided by the close. This gives a value
			// that does not depend on the price level, so the ten lengths below behave alike
			// across instruments.
			FormulaData Var5 = SLOPELR(C, 4) / C; Var5.Name = "Var5";
			// A marks bars where the scaled slope is above its 3-bar average and B marks bars
			// where it is below. A bar equal to its average sets neither, so the previous state
			// carries on.
			FormulaData A5 = Var5 > MA(Var5, 3); A5.Name = "A5";
			FormulaData B5 = Var5 < MA(Var5, 3); B5.Name = "B5";
			// Long is 1 when A happened more recently than B. For example, if A was last true 2
			// bars ago and B 5 bars ago, 2 < 5 gives 1. Short is the reverse comparison; the two
			// differ only where the bar counts are equal.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
			
			// Same four steps as above with a regression length of 8. Each later block adds 4 more
			// bars, ending at 40, and every block uses the same 3-bar average.
			FormulaData Var10 = SLOPELR(C, 8) / C; Var10.Name = "Var10";
			FormulaData A10 = Var10 > MA(Var10, 3); A10.Name = "A10";
			FormulaData B10 = Var10 < MA(Var10, 3); B10.Name = "B10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
			
			FormulaData Var15 = SLOPELR(C, 12) / C; Var15.Name = "Var15";
			FormulaData A15 = Var15 > MA(Var15, 3); A15.Name = "A15";
			FormulaData B15 = Var15 < MA(Var15, 3); B15.Name = "B15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
			
			FormulaData Var20 = SLOPELR(C, 16) / C; Var20.Name = "Var20";
			FormulaData A20 = Var20 > MA(Var20, 3); A20.Name = "A20";
			FormulaData B20 = Var20 < MA(Var20, 3); B20.Name = "B20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
			
			FormulaData Var25 = SLOPELR(C, 20) / C; Var25.Name = "Var25";
			FormulaData A25 = Var25 > MA(Var25, 3); A25.Name = "A25";
			FormulaData B25 = Var25 < MA(Var25, 3); B25.Name = "B25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
			
			FormulaData Var30 = SLOPELR(C, 24) / C; Var30.Name = "Var30";
			FormulaData A30 = Var30 > MA(Var30, 3); A30.Name = "A30";
			FormulaData B30 = Var30 < MA(Var30, 3); B30.Name = "B30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
			
			FormulaData Var35 = SLOPELR(C, 28) / C; Var35.Name = "Var35";
			FormulaData A35 = Var35 > MA(Var35, 3); A35.Name = "A35";
			FormulaData B35 = Var35 < MA(Var35, 3); B35.Name = "B35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
			
			FormulaData Var40 = SLOPELR(C, 32) / C; Var40.Name = "Var40";
			FormulaData A40 = Var40 > MA(Var40, 3); A40.Name = "A40";
			FormulaData B40 = Var40 < MA(Var40, 3); B40.Name = "B40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
			
			FormulaData Var45 = SLOPELR(C, 36) / C; Var45.Name = "Var45";
			FormulaData A45 = Var45 > MA(Var45, 3); A45.Name = "A45";
			FormulaData B45 = Var45 < MA(Var45, 3); B45.Name = "B45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
			
			FormulaData Var50 = SLOPELR(C, 40) / C; Var50.Name = "Var50";
			FormulaData A50 = Var50 > MA(Var50, 3); A50.Name = "A50";
			FormulaData B50 = Var50 < MA(Var50, 3); B50.Name = "B50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
			
			
			// Each long flag adds 10, so the score runs from 0 to 100. For example, seven lengths
			// long and three not gives 70.
			FormulaData Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// Smooths the score with a 3-bar moving average and draws it in red next to the black
			// raw score.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			
			// The range 0 to 110 split into 11 parts gives a band width of 10. That makes band1 =
			// 100, band2 = 90, down to band11 = 0.
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
			// Each level is the previous one minus the band width, so changing width, lowest or
			// highest moves all eleven lines together. With the current values the top line,
			// band1, sits at 100, which is the score's maximum.
			FormulaData band1 = highest-BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1-BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2-BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3-BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4-BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5-BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6-BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7-BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8-BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9-BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10-BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			
			// Strip for the 4-bar length lies between band1 and band2. When the flag is 1, track1
			// is the upper level and track2 the lower; otherwise the two swap. Either way the pair
			// spans the same 90–100 strip.
			FormulaData track1_Long5 = IF(Long5 == 1,band1,band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long5 = IF(Long5 == 1,band2,band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
			
			// Only one of these two fills has a true condition on any bar, so each bar of the
			// strip gets exactly one brush. The first brush is used when the flag is 1 and the
			// second when it is 0.
			FormulaData track3_Long5 = FILLRGN(Long5 == 1,track1_Long5,track2_Long5); track3_Long5.SetAttrs("Brush#70008000");
			FormulaData track4_Long5 = FILLRGN(Long5 == 0,track1_Long5,track2_Long5); track4_Long5.SetAttrs("Brush#70800000");
			// Each following length takes the next strip down: band2–band3 here, ending with
			// band10–band11 for length 40. To keep strips from overlapping, a block must stay on
			// its own pair of neighboring levels.
			FormulaData track1_Long10 = IF(Long10 == 1,band2,band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long10 = IF(Long10 == 1,band3,band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
			
			FormulaData track3_Long10 = FILLRGN(Long10 == 1,track1_Long10,track2_Long10); track3_Long10.SetAttrs("Brush#70008000");
			FormulaData track4_Long10 = FILLRGN(Long10 == 0,track1_Long10,track2_Long10); track4_Long10.SetAttrs("Brush#70800000");
			FormulaData track1_Long15 = IF(Long15 == 1,band3,band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long15 = IF(Long15 == 1,band4,band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
			
			FormulaData track3_Long15 = FILLRGN(Long15 == 1,track1_Long15,track2_Long15); track3_Long15.SetAttrs("Brush#70008000");
			FormulaData track4_Long15 = FILLRGN(Long15 == 0,track1_Long15,track2_Long15); track4_Long15.SetAttrs("Brush#70800000");
			FormulaData track1_Long20 = IF(Long20 == 1,band4,band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long20 = IF(Long20 == 1,band5,band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
			
			FormulaData track3_Long20 = FILLRGN(Long20 == 1,track1_Long20,track2_Long20); track3_Long20.SetAttrs("Brush#70008000");
			FormulaData track4_Long20 = FILLRGN(Long20 == 0,track1_Long20,track2_Long20); track4_Long20.SetAttrs("Brush#70800000");
			FormulaData track1_Long25 = IF(Long25 == 1,band5,band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long25 = IF(Long25 == 1,band6,band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
			
			FormulaData track3_Long25 = FILLRGN(Long25 == 1,track1_Long25,track2_Long25); track3_Long25.SetAttrs("Brush#70008000");
			FormulaData track4_Long25 = FILLRGN(Long25 == 0,track1_Long25,track2_Long25); track4_Long25.SetAttrs("Brush#70800000");
			FormulaData track1_Long30 = IF(Long30 == 1,band6,band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long30 = IF(Long30 == 1,band7,band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
			
			FormulaData track3_Long30 = FILLRGN(Long30 == 1,track1_Long30,track2_Long30); track3_Long30.SetAttrs("Brush#70008000");
			FormulaData track4_Long30 = FILLRGN(Long30 == 0,track1_Long30,track2_Long30); track4_Long30.SetAttrs("Brush#70800000");
			FormulaData track1_Long35 = IF(Long35 == 1,band7,band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long35 = IF(Long35 == 1,band8,band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
			
			FormulaData track3_Long35 = FILLRGN(Long35 == 1,track1_Long35,track2_Long35); track3_Long35.SetAttrs("Brush#70008000");
			FormulaData track4_Long35 = FILLRGN(Long35 == 0,track1_Long35,track2_Long35); track4_Long35.SetAttrs("Brush#70800000");
			FormulaData track1_Long40 = IF(Long40 == 1,band8,band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long40 = IF(Long40 == 1,band9,band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
			
			FormulaData track3_Long40 = FILLRGN(Long40 == 1,track1_Long40,track2_Long40); track3_Long40.SetAttrs("Brush#70008000");
			FormulaData track4_Long40 = FILLRGN(Long40 == 0,track1_Long40,track2_Long40); track4_Long40.SetAttrs("Brush#70800000");
			FormulaData track1_Long45 = IF(Long45 == 1,band9,band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long45 = IF(Long45 == 1,band10,band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
			
			FormulaData track3_Long45 = FILLRGN(Long45 == 1,track1_Long45,track2_Long45); track3_Long45.SetAttrs("Brush#70008000");
			FormulaData track4_Long45 = FILLRGN(Long45 == 0,track1_Long45,track2_Long45); track4_Long45.SetAttrs("Brush#70800000");
			// The last strip lies between band10 (10) and band11 (0), the bottom of the 0–110
			// range.
			FormulaData track1_Long50 = IF(Long50 == 1,band10,band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long50 = IF(Long50 == 1,band11,band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
			
			FormulaData track3_Long50 = FILLRGN(Long50 == 1,track1_Long50,track2_Long50); track3_Long50.SetAttrs("Brush#70008000");
			FormulaData track4_Long50 = FILLRGN(Long50 == 0,track1_Long50,track2_Long50); track4_Long50.SetAttrs("Brush#70800000");
			
			// Turns off the text display for all twenty boundary series. The strips then show only
			// fills and lines, while the two score series keep their text.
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
			
			// Returned in this order: the score and its average, then four series per length from
			// shortest to longest. The boundary pair comes before the two fills in each group. The
			// Short and Var series and the band levels are computed but left out of the package.
			FormulaData [] fRes = new FormulaData[]{Total,TotalA,
				track1_Long5,track2_Long5,track3_Long5,track4_Long5,
				track1_Long10,track2_Long10,track3_Long10,track4_Long10,
				track1_Long15,track2_Long15,track3_Long15,track4_Long15,
				track1_Long20,track2_Long20,track3_Long20,track4_Long20,
				track1_Long25,track2_Long25,track3_Long25,track4_Long25,
				track1_Long30,track2_Long30,track3_Long30,track4_Long30,
				track1_Long35,track2_Long35,track3_Long35,track4_Long35,
				track1_Long40,track2_Long40,track3_Long40,track4_Long40,
				track1_Long45,track2_Long45,track3_Long45,track4_Long45,
				track1_Long50,track2_Long50,track3_Long50,track4_Long50};
			// The package carries the plotted series and an empty string as its second argument.
			return new FormulaPackage(fRes, "");
		}
		/// <summary>
		/// Display name reported to the host for this formula.
		/// </summary>
		public override string LongName
		{
							get
				{
					return "Bands";
				}
			}
		/// <summary>
		/// Description is left empty.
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
