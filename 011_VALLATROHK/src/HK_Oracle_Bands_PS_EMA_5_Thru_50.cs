/*
 * Builds a chart study that marks, on each bar, whether each of ten exponential moving averages of
 * the close is in a rising or a falling state. The periods are 5, 10, …, 50, and a period counts
 * as rising when its latest one-bar rise is more recent than its latest one-bar fall. Each period
 * yields a 0/1 series. These are summed and scaled by 10 into a 0–100 total, with a 3-bar average
 * drawn over it. The chart is also cut by eleven fixed levels 10 apart, and each period owns the
 * strip between two neighbouring levels, shortest period at the top. That strip is filled with one
 * brush while the period's series is 1 and another while it is 0. Run builds everything in one
 * pass from the provider it receives and returns the total, its average and the strip lines and
 * fills in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_EMA_5_Thru_50 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_PS_EMA_5_Thru_50()
		{
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider is stored on the base before any series is built, since every series
			// below starts from base.C and the EMA, REF and BARSSINCE calls on it.
			base.DataProvider = DP;
			// True on bars where the 5-period EMA of the close is strictly above its value one bar
			// earlier. An unchanged EMA gives false here and in down5, so a flat bar counts as
			// neither a rise nor a fall.
			JalveVel.Edge.Scripting.FormulaData up5 = EMA(base.C, 5) > REF(EMA(base.C, 5), 1); up5.Name = "A5";
			JalveVel.Edge.Scripting.FormulaData down5 = EMA(base.C, 5) < REF(EMA(base.C, 5), 1); down5.Name = "B5";
			// 1 when the latest rising bar is nearer than the latest falling bar. Example: a rise
			// 2 bars ago and a fall 5 bars ago give 2 < 5, so long5 stays 1 until the next falling
			// bar resets BARSSINCE(down5) to 0. up5 and down5 can't both hold on one bar, and any
			// tie in the counts leaves long5 at 0.
			JalveVel.Edge.Scripting.FormulaData long5 = BARSSINCE(up5) < BARSSINCE(down5); long5.Name = "Long5"; long5.SetAttrs("ColorGreen");
			// 1 when the latest fall is nearer than the latest rise. The strip fills further down
			// test long5 against 0 rather than reading this series, so a tie is drawn with the
			// short brush.
			JalveVel.Edge.Scripting.FormulaData short5 = BARSSINCE(up5) > BARSSINCE(down5); short5.Name = "Short5"; short5.SetAttrs("ColorRed");
			// The same four-line pattern repeats for periods 10 through 50. Only the EMA length
			// and the names change, and each period is computed independently of the others.
			JalveVel.Edge.Scripting.FormulaData up10 = EMA(base.C, 10) > REF(EMA(base.C, 10), 1); up10.Name = "A10";
			JalveVel.Edge.Scripting.FormulaData down10 = EMA(base.C, 10) < REF(EMA(base.C, 10), 1); down10.Name = "B10";
			JalveVel.Edge.Scripting.FormulaData long10 = BARSSINCE(up10) < BARSSINCE(down10); long10.Name = "Long10"; long10.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData short10 = BARSSINCE(up10) > BARSSINCE(down10); short10.Name = "Short10"; short10.SetAttrs("ColorRed");
			JalveVel.Edge.Scripting.FormulaData up15 = EMA(base.C, 15) > REF(EMA(base.C, 15), 1); up15.Name = "A15";
			JalveVel.Edge.Scripting.FormulaData down15 = EMA(base.C, 15) < REF(EMA(base.C, 15), 1); down15.Name = "B15";
			JalveVel.Edge.Scripting.FormulaData long15 = BARSSINCE(up15) < BARSSINCE(down15); long15.Name = "Long15"; long15.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData short15 = BARSSINCE(up15) > BARSSINCE(down15); short15.Name = "Short15"; short15.SetAttrs("ColorRed");
			JalveVel.Edge.Scripting.FormulaData up20 = EMA(base.C, 20) > REF(EMA(base.C, 20), 1); up20.Name = "A20";
			JalveVel.Edge.Scripting.FormulaData down20 = EMA(base.C, 20) < REF(EMA(base.C, 20), 1); down20.Name = "B20";
			JalveVel.Edge.Scripting.FormulaData long20 = BARSSINCE(up20) < BARSSINCE(down20); long20.Name = "Long20"; long20.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData short20 = BARSSINCE(up20) > BARSSINCE(down20); short20.Name = "Short20"; short20.SetAttrs("ColorRed");
			JalveVel.Edge.Scripting.FormulaData up25 = EMA(base.C, 25) > REF(EMA(base.C, 25), 1); up25.Name = "A25";
			JalveVel.Edge.Scripting.FormulaData down25 = EMA(base.C, 25) < REF(EMA(base.C, 25), 1); down25.Name = "B25";
			JalveVel.Edge.Scripting.FormulaData long25 = BARSSINCE(up25) < BARSSINCE(down25); long25.Name = "Long25"; long25.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData short25 = BARSSINCE(up25) > BARSSINCE(down25); short25.Name = "Short25"; short25.SetAttrs("ColorRed");
			JalveVel.Edge.Scripting.FormulaData up30 = EMA(base.C, 30) > REF(EMA(base.C, 30), 1); up30.Name = "A30";
			JalveVel.Edge.Scripting.FormulaData down30 = EMA(base.C, 30) < REF(EMA(base.C, 30), 1); down30.Name = "B30";
			JalveVel.Edge.Scripting.FormulaData long30 = BARSSINCE(up30) < BARSSINCE(down30); long30.Name = "Long30"; long30.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData short30 = BARSSINCE(up30) > BARSSINCE(down30); short30.Name = "Short30"; short30.SetAttrs("ColorRed");
			JalveVel.Edge.Scripting.FormulaData up35 = EMA(base.C, 35) > REF(EMA(base.C, 35), 1); up35.Name = "A35";
			JalveVel.Edge.Scripting.FormulaData down35 = EMA(base.C, 35) < REF(EMA(base.C, 35), 1); down35.Name = "B35";
			JalveVel.Edge.Scripting.FormulaData long35 = BARSSINCE(up35) < BARSSINCE(down35); long35.Name = "Long35"; long35.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData short35 = BARSSINCE(up35) > BARSSINCE(down35); short35.Name = "Short35"; short35.SetAttrs("ColorRed");
			JalveVel.Edge.Scripting.FormulaData up40 = EMA(base.C, 40) > REF(EMA(base.C, 40), 1); up40.Name = "A40";
			JalveVel.Edge.Scripting.FormulaData down40 = EMA(base.C, 40) < REF(EMA(base.C, 40), 1); down40.Name = "B40";
			JalveVel.Edge.Scripting.FormulaData long40 = BARSSINCE(up40) < BARSSINCE(down40); long40.Name = "Long40"; long40.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData short40 = BARSSINCE(up40) > BARSSINCE(down40); short40.Name = "Short40"; short40.SetAttrs("ColorRed");
			JalveVel.Edge.Scripting.FormulaData up45 = EMA(base.C, 45) > REF(EMA(base.C, 45), 1); up45.Name = "A45";
			JalveVel.Edge.Scripting.FormulaData down45 = EMA(base.C, 45) < REF(EMA(base.C, 45), 1); down45.Name = "B45";
			JalveVel.Edge.Scripting.FormulaData long45 = BARSSINCE(up45) < BARSSINCE(down45); long45.Name = "Long45"; long45.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData short45 = BARSSINCE(up45) > BARSSINCE(down45); short45.Name = "Short45"; short45.SetAttrs("ColorRed");
			JalveVel.Edge.Scripting.FormulaData up50 = EMA(base.C, 50) > REF(EMA(base.C, 50), 1); up50.Name = "A50";
			JalveVel.Edge.Scripting.FormulaData down50 = EMA(base.C, 50) < REF(EMA(base.C, 50), 1); down50.Name = "B50";
			JalveVel.Edge.Scripting.FormulaData long50 = BARSSINCE(up50) < BARSSINCE(down50); long50.Name = "Long50"; long50.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData short50 = BARSSINCE(up50) > BARSSINCE(down50); short50.Name = "Short50"; short50.SetAttrs("ColorRed");
			// Counts how many of the ten periods are long and scales by 10, so total runs from 0
			// to 100 in steps of 10. Example: seven long periods give 7 * 10 = 70, which equals
			// band4 below, since band k sits at 110 - 10k.
			JalveVel.Edge.Scripting.FormulaData total = (long5 + long10 + long15 + long20 + long25 + long30 + long35 + long40 + long45 + long50) * 10;
			total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
			// Simple 3-bar moving average of total that smooths single-bar jumps. Totals of 60, 70
			// and 80 on three consecutive bars give 70 on the last one.
			JalveVel.Edge.Scripting.FormulaData totalA = MA(total, 3);
			totalA.Name = "TotalA"; totalA.SetAttrs("Width2,ColorRed");
			// width, lowest and highest are constant series that define the fixed grid. Changing
			// any of the three moves every band and every strip.
			JalveVel.Edge.Scripting.FormulaData width = 11;
			width.Name = "width";
			JalveVel.Edge.Scripting.FormulaData lowest = 0;
			lowest.Name = "lowest";
			JalveVel.Edge.Scripting.FormulaData highest = 110;
			highest.Name = "highest";
			// (110 - 0) / 11 = 10, the vertical gap between neighbouring bands.
			JalveVel.Edge.Scripting.FormulaData bandWidth = (highest - lowest) / width;
			bandWidth.Name = "BandWidth";
			// Each band sits one bandWidth below the one before it, starting from highest: band1 =
			// 100, band2 = 90, down to band11 = 0. The order of these assignments matters because
			// each reads the previous band.
			JalveVel.Edge.Scripting.FormulaData band1 = highest - bandWidth;
			band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band2 = band1 - bandWidth;
			band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band3 = band2 - bandWidth;
			band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band4 = band3 - bandWidth;
			band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band5 = band4 - bandWidth;
			band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band6 = band5 - bandWidth;
			band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band7 = band6 - bandWidth;
			band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band8 = band7 - bandWidth;
			band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band9 = band8 - bandWidth;
			band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band10 = band9 - bandWidth;
			band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band11 = band10 - bandWidth;
			band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			// While long5 is 1, track1 is the upper edge (band1, 100) and track2 the lower edge
			// (band2, 90); otherwise the two swap. Either way both lines lie on the strip's two
			// edges, so the region between them is always the 90–100 strip for period 5.
			JalveVel.Edge.Scripting.FormulaData track1Long5 = IF(long5 == 1, band1, band2);
			track1Long5.Name = "track1_Long5"; track1Long5.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Long5 = IF(long5 == 1, band2, band1);
			track2Long5.Name = "track2_Long5"; track2Long5.SetAttrs(" width2,ColorBlack");
			// FILLRGN shades between the two tracks on bars where long5 == 1, using the first
			// brush. fillShort5 shades the same strip with the other brush where long5 == 0. For a
			// 0/1 series the two conditions are complementary, so one of the two fills covers the
			// strip on each bar.
			JalveVel.Edge.Scripting.FormulaData fillLong5 = base.FILLRGN(long5 == 1, track1Long5, track2Long5);
			fillLong5.SetAttrs("Brush#70008000");
			JalveVel.Edge.Scripting.FormulaData fillShort5 = base.FILLRGN(long5 == 0, track1Long5, track2Long5);
			fillShort5.SetAttrs("Brush#70800000");
			// Period 10 uses the next strip down, band2 to band3 (80–90). Each later period shifts
			// one band lower.
			JalveVel.Edge.Scripting.FormulaData track1Long10 = IF(long10 == 1, band2, band3);
			track1Long10.Name = "track1_Long10"; track1Long10.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Long10 = IF(long10 == 1, band3, band2);
			track2Long10.Name = "track2_Long10"; track2Long10.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillLong10 = base.FILLRGN(long10 == 1, track1Long10, track2Long10);
			fillLong10.SetAttrs("Brush#70008000");
			JalveVel.Edge.Scripting.FormulaData fillShort10 = base.FILLRGN(long10 == 0, track1Long10, track2Long10);
			fillShort10.SetAttrs("Brush#70800000");
			JalveVel.Edge.Scripting.FormulaData track1Long15 = IF(long15 == 1, band3, band4);
			track1Long15.Name = "track1_Long15"; track1Long15.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Long15 = IF(long15 == 1, band4, band3);
			track2Long15.Name = "track2_Long15"; track2Long15.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillLong15 = base.FILLRGN(long15 == 1, track1Long15, track2Long15);
			fillLong15.SetAttrs("Brush#70008000");
			JalveVel.Edge.Scripting.FormulaData fillShort15 = base.FILLRGN(long15 == 0, track1Long15, track2Long15);
			fillShort15.SetAttrs("Brush#70800000");
			JalveVel.Edge.Scripting.FormulaData track1Long20 = IF(long20 == 1, band4, band5);
			track1Long20.Name = "track1_Long20"; track1Long20.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Long20 = IF(long20 == 1, band5, band4);
			track2Long20.Name = "track2_Long20"; track2Long20.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillLong20 = base.FILLRGN(long20 == 1, track1Long20, track2Long20);
			fillLong20.SetAttrs("Brush#70008000");
			JalveVel.Edge.Scripting.FormulaData fillShort20 = base.FILLRGN(long20 == 0, track1Long20, track2Long20);
			fillShort20.SetAttrs("Brush#70800000");
			JalveVel.Edge.Scripting.FormulaData track1Long25 = IF(long25 == 1, band5, band6);
			track1Long25.Name = "track1_Long25"; track1Long25.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Long25 = IF(long25 == 1, band6, band5);
			track2Long25.Name = "track2_Long25"; track2Long25.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillLong25 = base.FILLRGN(long25 == 1, track1Long25, track2Long25);
			fillLong25.SetAttrs("Brush#70008000");
			JalveVel.Edge.Scripting.FormulaData fillShort25 = base.FILLRGN(long25 == 0, track1Long25, track2Long25);
			fillShort25.SetAttrs("Brush#70800000");
			JalveVel.Edge.Scripting.FormulaData track1Long30 = IF(long30 == 1, band6, band7);
			track1Long30.Name = "track1_Long30"; track1Long30.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Long30 = IF(long30 == 1, band7, band6);
			track2Long30.Name = "track2_Long30"; track2Long30.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillLong30 = base.FILLRGN(long30 == 1, track1Long30, track2Long30);
			fillLong30.SetAttrs("Brush#70008000");
			JalveVel.Edge.Scripting.FormulaData fillShort30 = base.FILLRGN(long30 == 0, track1Long30, track2Long30);
			fillShort30.SetAttrs("Brush#70800000");
			JalveVel.Edge.Scripting.FormulaData track1Long35 = IF(long35 == 1, band7, band8);
			track1Long35.Name = "track1_Long35"; track1Long35.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Long35 = IF(long35 == 1, band8, band7);
			track2Long35.Name = "track2_Long35"; track2Long35.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillLong35 = base.FILLRGN(long35 == 1, track1Long35, track2Long35);
			fillLong35.SetAttrs("Brush#70008000");
			JalveVel.Edge.Scripting.FormulaData fillShort35 = base.FILLRGN(long35 == 0, track1Long35, track2Long35);
			fillShort35.SetAttrs("Brush#70800000");
			JalveVel.Edge.Scripting.FormulaData track1Long40 = IF(long40 == 1, band8, band9);
			track1Long40.Name = "track1_Long40"; track1Long40.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Long40 = IF(long40 == 1, band9, band8);
			track2Long40.Name = "track2_Long40"; track2Long40.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillLong40 = base.FILLRGN(long40 == 1, track1Long40, track2Long40);
			fillLong40.SetAttrs("Brush#70008000");
			JalveVel.Edge.Scripting.FormulaData fillShort40 = base.FILLRGN(long40 == 0, track1Long40, track2Long40);
			fillShort40.SetAttrs("Brush#70800000");
			JalveVel.Edge.Scripting.FormulaData track1Long45 = IF(long45 == 1, band9, band10);
			track1Long45.Name = "track1_Long45"; track1Long45.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Long45 = IF(long45 == 1, band10, band9);
			track2Long45.Name = "track2_Long45"; track2Long45.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillLong45 = base.FILLRGN(long45 == 1, track1Long45, track2Long45);
			fillLong45.SetAttrs("Brush#70008000");
			JalveVel.Edge.Scripting.FormulaData fillShort45 = base.FILLRGN(long45 == 0, track1Long45, track2Long45);
			fillShort45.SetAttrs("Brush#70800000");
			// The last strip, between band10 (10) and band11 (0), belongs to the 50-period EMA.
			JalveVel.Edge.Scripting.FormulaData track1Long50 = IF(long50 == 1, band10, band11);
			track1Long50.Name = "track1_Long50"; track1Long50.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Long50 = IF(long50 == 1, band11, band10);
			track2Long50.Name = "track2_Long50"; track2Long50.SetAttrs(" width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillLong50 = base.FILLRGN(long50 == 1, track1Long50, track2Long50);
			fillLong50.SetAttrs("Brush#70008000");
			JalveVel.Edge.Scripting.FormulaData fillShort50 = base.FILLRGN(long50 == 0, track1Long50, track2Long50);
			fillShort50.SetAttrs("Brush#70800000");
			// Turns off the text display for all twenty track lines, which serve only as edges for
			// the fills. total and totalA are left unchanged.
			base.SETTEXTVISIBLE(track1Long5, false);
			base.SETTEXTVISIBLE(track2Long5, false);
			base.SETTEXTVISIBLE(track1Long10, false);
			base.SETTEXTVISIBLE(track2Long10, false);
			base.SETTEXTVISIBLE(track1Long15, false);
			base.SETTEXTVISIBLE(track2Long15, false);
			base.SETTEXTVISIBLE(track1Long20, false);
			base.SETTEXTVISIBLE(track2Long20, false);
			base.SETTEXTVISIBLE(track1Long25, false);
			base.SETTEXTVISIBLE(track2Long25, false);
			base.SETTEXTVISIBLE(track1Long30, false);
			base.SETTEXTVISIBLE(track2Long30, false);
			base.SETTEXTVISIBLE(track1Long35, false);
			base.SETTEXTVISIBLE(track2Long35, false);
			base.SETTEXTVISIBLE(track1Long40, false);
			base.SETTEXTVISIBLE(track2Long40, false);
			base.SETTEXTVISIBLE(track1Long45, false);
			base.SETTEXTVISIBLE(track2Long45, false);
			base.SETTEXTVISIBLE(track1Long50, false);
			base.SETTEXTVISIBLE(track2Long50, false);
			// The package order is total, totalA, then for each period from 5 to 50 its two tracks
			// followed by its long and short fills. The second argument is an empty string.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { total, totalA, track1Long5, track2Long5, fillLong5, fillShort5, track1Long10, track2Long10, fillLong10, fillShort10, track1Long15, track2Long15, fillLong15, fillShort15, track1Long20, track2Long20, fillLong20, fillShort20, track1Long25, track2Long25, fillLong25, fillShort25, track1Long30, track2Long30, fillLong30, fillShort30, track1Long35, track2Long35, fillLong35, fillShort35, track1Long40, track2Long40, fillLong40, fillShort40, track1Long45, track2Long45, fillLong45, fillShort45, track1Long50, track2Long50, fillLong50, fillShort50 }, "");
		}
		/// <summary>
		/// Name reported to the platform for this study.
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
