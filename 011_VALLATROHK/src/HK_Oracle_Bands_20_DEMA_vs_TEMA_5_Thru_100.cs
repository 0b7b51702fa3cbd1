/*
 * Draws a stack of 21 filled horizontal rows: one for each smoothing period from 5 to 100 in steps
 * of 5, plus a bottom row for the overall trend count. For each period, the bar midpoint (OPEN +
 * CLOSE) / 2 is smoothed by an EMA, then smoothed twice more with the same period. The period
 * scores 1 when the twice-smoothed line divided by the thrice-smoothed line exceeds 1, else 0.
 * Each score decides which of two complementary fills covers its row. The twenty scores are summed
 * into Total, and the bottom row follows whether Total rose or fell from the bar before. All work
 * happens in Run, which sets DataProvider before building any series and returns the tracks and
 * fills row by row from top to bottom.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class listed under the HK category; it declares no fields of its own, so each Run
	/// call rebuilds every series from the provider it is given.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_DEMA_vs_TEMA_5_Thru_100 : FormulaBase
	{
		public HK_Oracle_Bands_20_DEMA_vs_TEMA_5_Thru_100()
			: base()
		{
		}

		/// <summary>
		/// Builds the whole indicator for the bars in DP. The moving averages, scores and Total
		/// feed the rows, but only the row tracks and fills are placed in the returned array.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stores DP on the base class before any series is built; the price and indicator
			// helpers used below are base-class members, so this assignment has to come first.
			DataProvider = DP;

			// Stage one of the 5-bar set is an EMA of the bar midpoint; for example, OPEN 10 and
			// CLOSE 12 give a midpoint of 11. The sets b to t repeat these three stages with the
			// period raised by 5 each time.
			FormulaData MA1a = EMA((OPEN + CLOSE) / 2, 5F); MA1a.Name = "MA1a";
			// Stage two applies the same EMA to stage one, so the midpoint has now been smoothed
			// twice with one period.
			FormulaData MA2a = EMA(MA1a, 5F); MA2a.Name = "MA2a"; MA2a.SetAttrs("Width2,ColorBlue");
			// Stage three is a third pass over stage two; in a steady rise, stage two stays above
			// stage three, which is what the score below tests.
			FormulaData MA3a = EMA(MA2a, 5F); MA3a.Name = "MA3a"; MA3a.SetAttrs("Width2,ColorRed");
			// The letter suffix maps to period 5 times its position in a..t: b is 10, j (10th) is
			// 50, and t (20th) is 100.
			FormulaData MA1b = EMA((OPEN + CLOSE) / 2, 10F); MA1b.Name = "MA1b";
			FormulaData MA2b = EMA(MA1b, 10F); MA2b.Name = "MA2b"; MA2b.SetAttrs("Width2,ColorBlue");
			FormulaData MA3b = EMA(MA2b, 10F); MA3b.Name = "MA3b"; MA3b.SetAttrs("Width2,ColorRed");
			FormulaData MA1c = EMA((OPEN + CLOSE) / 2, 15F); MA1c.Name = "MA1c";
			FormulaData MA2c = EMA(MA1c, 15F); MA2c.Name = "MA2c"; MA2c.SetAttrs("Width2,ColorBlue");
			FormulaData MA3c = EMA(MA2c, 15F); MA3c.Name = "MA3c"; MA3c.SetAttrs("Width2,ColorRed");
			FormulaData MA1d = EMA((OPEN + CLOSE) / 2, 20F); MA1d.Name = "MA1d";
			FormulaData MA2d = EMA(MA1d, 20F); MA2d.Name = "MA2d"; MA2d.SetAttrs("Width2,ColorBlue");
			FormulaData MA3d = EMA(MA2d, 20F); MA3d.Name = "MA3d"; MA3d.SetAttrs("Width2,ColorRed");
			FormulaData MA1e = EMA((OPEN + CLOSE) / 2, 25F); MA1e.Name = "MA1e";
			FormulaData MA2e = EMA(MA1e, 25F); MA2e.Name = "MA2e"; MA2e.SetAttrs("Width2,ColorBlue");
			FormulaData MA3e = EMA(MA2e, 25F); MA3e.Name = "MA3e"; MA3e.SetAttrs("Width2,ColorRed");
			FormulaData MA1f = EMA((OPEN + CLOSE) / 2, 30F); MA1f.Name = "MA1f";
			FormulaData MA2f = EMA(MA1f, 30F); MA2f.Name = "MA2f"; MA2f.SetAttrs("Width2,ColorBlue");
			FormulaData MA3f = EMA(MA2f, 30F); MA3f.Name = "MA3f"; MA3f.SetAttrs("Width2,ColorRed");
			FormulaData MA1g = EMA((OPEN + CLOSE) / 2, 35F); MA1g.Name = "MA1g";
			FormulaData MA2g = EMA(MA1g, 35F); MA2g.Name = "MA2g"; MA2g.SetAttrs("Width2,ColorBlue");
			FormulaData MA3g = EMA(MA2g, 35F); MA3g.Name = "MA3g"; MA3g.SetAttrs("Width2,ColorRed");
			FormulaData MA1h = EMA((OPEN + CLOSE) / 2, 40F); MA1h.Name = "MA1h";
			FormulaData MA2h = EMA(MA1h, 40F); MA2h.Name = "MA2h"; MA2h.SetAttrs("Width2,ColorBlue");
			FormulaData MA3h = EMA(MA2h, 40F); MA3h.Name = "MA3h"; MA3h.SetAttrs("Width2,ColorRed");
			FormulaData MA1i = EMA((OPEN + CLOSE) / 2, 45F); MA1i.Name = "MA1i";
			FormulaData MA2i = EMA(MA1i, 45F); MA2i.Name = "MA2i"; MA2i.SetAttrs("Width2,ColorBlue");
			FormulaData MA3i = EMA(MA2i, 45F); MA3i.Name = "MA3i"; MA3i.SetAttrs("Width2,ColorRed");
			FormulaData MA1j = EMA((OPEN + CLOSE) / 2, 50F); MA1j.Name = "MA1j";
			FormulaData MA2j = EMA(MA1j, 50F); MA2j.Name = "MA2j"; MA2j.SetAttrs("Width2,ColorBlue");
			FormulaData MA3j = EMA(MA2j, 50F); MA3j.Name = "MA3j"; MA3j.SetAttrs("Width2,ColorRed");
			FormulaData MA1k = EMA((OPEN + CLOSE) / 2, 55F); MA1k.Name = "MA1k";
			FormulaData MA2k = EMA(MA1k, 55F); MA2k.Name = "MA2k"; MA2k.SetAttrs("Width2,ColorBlue");
			FormulaData MA3k = EMA(MA2k, 55F); MA3k.Name = "MA3k"; MA3k.SetAttrs("Width2,ColorRed");
			FormulaData MA1l = EMA((OPEN + CLOSE) / 2, 60F); MA1l.Name = "MA1l";
			FormulaData MA2l = EMA(MA1l, 60F); MA2l.Name = "MA2l"; MA2l.SetAttrs("Width2,ColorBlue");
			FormulaData MA3l = EMA(MA2l, 60F); MA3l.Name = "MA3l"; MA3l.SetAttrs("Width2,ColorRed");
			FormulaData MA1m = EMA((OPEN + CLOSE) / 2, 65F); MA1m.Name = "MA1m";
			FormulaData MA2m = EMA(MA1m, 65F); MA2m.Name = "MA2m"; MA2m.SetAttrs("Width2,ColorBlue");
			FormulaData MA3m = EMA(MA2m, 65F); MA3m.Name = "MA3m"; MA3m.SetAttrs("Width2,ColorRed");
			FormulaData MA1n = EMA((OPEN + CLOSE) / 2, 70F); MA1n.Name = "MA1n";
			FormulaData MA2n = EMA(MA1n, 70F); MA2n.Name = "MA2n"; MA2n.SetAttrs("Width2,ColorBlue");
			FormulaData MA3n = EMA(MA2n, 70F); MA3n.Name = "MA3n"; MA3n.SetAttrs("Width2,ColorRed");
			FormulaData MA1o = EMA((OPEN + CLOSE) / 2, 75F); MA1o.Name = "MA1o";
			FormulaData MA2o = EMA(MA1o, 75F); MA2o.Name = "MA2o"; MA2o.SetAttrs("Width2,ColorBlue");
			FormulaData MA3o = EMA(MA2o, 75F); MA3o.Name = "MA3o"; MA3o.SetAttrs("Width2,ColorRed");
			FormulaData MA1p = EMA((OPEN + CLOSE) / 2, 80F); MA1p.Name = "MA1p";
			FormulaData MA2p = EMA(MA1p, 80F); MA2p.Name = "MA2p"; MA2p.SetAttrs("Width2,ColorBlue");
			FormulaData MA3p = EMA(MA2p, 80F); MA3p.Name = "MA3p"; MA3p.SetAttrs("Width2,ColorRed");
			FormulaData MA1q = EMA((OPEN + CLOSE) / 2, 85F); MA1q.Name = "MA1q";
			FormulaData MA2q = EMA(MA1q, 85F); MA2q.Name = "MA2q"; MA2q.SetAttrs("Width2,ColorBlue");
			FormulaData MA3q = EMA(MA2q, 85F); MA3q.Name = "MA3q"; MA3q.SetAttrs("Width2,ColorRed");
			FormulaData MA1r = EMA((OPEN + CLOSE) / 2, 90F); MA1r.Name = "MA1r";
			FormulaData MA2r = EMA(MA1r, 90F); MA2r.Name = "MA2r"; MA2r.SetAttrs("Width2,ColorBlue");
			FormulaData MA3r = EMA(MA2r, 90F); MA3r.Name = "MA3r"; MA3r.SetAttrs("Width2,ColorRed");
			FormulaData MA1s = EMA((OPEN + CLOSE) / 2, 95F); MA1s.Name = "MA1s";
			FormulaData MA2s = EMA(MA1s, 95F); MA2s.Name = "MA2s"; MA2s.SetAttrs("Width2,ColorBlue");
			FormulaData MA3s = EMA(MA2s, 95F); MA3s.Name = "MA3s"; MA3s.SetAttrs("Width2,ColorRed");
			// Last set, period 100; its score A20 drives the top row of the chart.
			FormulaData MA1t = EMA((OPEN + CLOSE) / 2, 100F); MA1t.Name = "MA1t";
			FormulaData MA2t = EMA(MA1t, 100F); MA2t.Name = "MA2t"; MA2t.SetAttrs("Width2,ColorBlue");
			FormulaData MA3t = EMA(MA2t, 100F); MA3t.Name = "MA3t"; MA3t.SetAttrs("Width2,ColorRed");
			// Score for the 5-bar set: 1 when MA2a / MA3a is above 1, and 0 otherwise, including a
			// ratio of exactly 1. With MA3a positive, this equals MA2a > MA3a; for example, 10.2 /
			// 10.0 = 1.02 gives 1. A1 to A20 follow periods 5 to 100 in order.
			FormulaData A1 = IF((MA2a / MA3a) > 1F, 1F, 0F); A1.Name = "A1";
			FormulaData A2 = IF((MA2b / MA3b) > 1F, 1F, 0F); A2.Name = "A2";
			FormulaData A3 = IF((MA2c / MA3c) > 1F, 1F, 0F); A3.Name = "A3";
			FormulaData A4 = IF((MA2d / MA3d) > 1F, 1F, 0F); A4.Name = "A4";
			FormulaData A5 = IF((MA2e / MA3e) > 1F, 1F, 0F); A5.Name = "A5";
			FormulaData A6 = IF((MA2f / MA3f) > 1F, 1F, 0F); A6.Name = "A6";
			FormulaData A7 = IF((MA2g / MA3g) > 1F, 1F, 0F); A7.Name = "A7";
			FormulaData A8 = IF((MA2h / MA3h) > 1F, 1F, 0F); A8.Name = "A8";
			FormulaData A9 = IF((MA2i / MA3i) > 1F, 1F, 0F); A9.Name = "A9";
			FormulaData A10 = IF((MA2j / MA3j) > 1F, 1F, 0F); A10.Name = "A10";
			FormulaData A11 = IF((MA2k / MA3k) > 1F, 1F, 0F); A11.Name = "A11";
			FormulaData A12 = IF((MA2l / MA3l) > 1F, 1F, 0F); A12.Name = "A12";
			FormulaData A13 = IF((MA2m / MA3m) > 1F, 1F, 0F); A13.Name = "A13";
			FormulaData A14 = IF((MA2n / MA3n) > 1F, 1F, 0F); A14.Name = "A14";
			FormulaData A15 = IF((MA2o / MA3o) > 1F, 1F, 0F); A15.Name = "A15";
			FormulaData A16 = IF((MA2p / MA3p) > 1F, 1F, 0F); A16.Name = "A16";
			FormulaData A17 = IF((MA2q / MA3q) > 1F, 1F, 0F); A17.Name = "A17";
			FormulaData A18 = IF((MA2r / MA3r) > 1F, 1F, 0F); A18.Name = "A18";
			FormulaData A19 = IF((MA2s / MA3s) > 1F, 1F, 0F); A19.Name = "A19";
			FormulaData A20 = IF((MA2t / MA3t) > 1F, 1F, 0F); A20.Name = "A20";
			// Number of sets scoring 1, from 0 to 20; for example, if only the ten shortest
			// periods score 1, Total is 10. The bottom row compares this value with its own
			// previous bar.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5F); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
			// Number of equal steps the span from lowest to highest is cut into below.
			FormulaData width = 21F; width.Name = "width";
			FormulaData lowest = 0F; lowest.Name = "lowest";
			FormulaData highest = 42F; highest.Name = "highest";
			// (42 - 0) / 21 = 2, so each row is 2 units tall and bandN = 42 - 2N: band1 = 40,
			// band20 = 2, band21 = 0 and band22 = -2.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// Each band is built from the one above it, so changing highest, lowest or width
			// shifts every row together.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1";
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
			FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
			FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
			FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
			FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
			FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
			FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
			FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
			FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
			FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
			FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
			// band22 lies one step below lowest (at -2 here), which gives the Total row its space
			// under zero.
			FormulaData band22 = band21 - BandWidth; band22.Name = "band22";
			// The row for A20 (period 100) spans band1 and band2 (40 to 38) at the top. When A20
			// is 1, track1 is the upper level and track2 the lower; when A20 is 0, they swap.
			// Either way, the pair covers the same two levels.
			FormulaData track1_AR20 = IF(A20 == 1F, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1F, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			// AB and BL take complementary conditions on the same two tracks, each with its own
			// brush. Since A20 is only ever 0 or 1, exactly one of the two conditions is true on
			// any bar.
			FormulaData AB20 = FILLRGN(A20 == 1F, track1_AR20, track2_AR20); AB20.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BL20 = FILLRGN(A20 == 0F, track1_AR20, track2_AR20); BL20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Each next score moves one row down: A19 uses band2 to band3, A18 uses band3 to
			// band4, and so on to A1 at band20 to band21 (2 to 0).
			FormulaData track1_AR19 = IF(A19 == 1F, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1F, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData AB19 = FILLRGN(A19 == 1F, track1_AR19, track2_AR19); AB19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BL19 = FILLRGN(A19 == 0F, track1_AR19, track2_AR19); BL19.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18 == 1F, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1F, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData AB18 = FILLRGN(A18 == 1F, track1_AR18, track2_AR18); AB18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BL18 = FILLRGN(A18 == 0F, track1_AR18, track2_AR18); BL18.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17 == 1F, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1F, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData AB17 = FILLRGN(A17 == 1F, track1_AR17, track2_AR17); AB17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BL17 = FILLRGN(A17 == 0F, track1_AR17, track2_AR17); BL17.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16 == 1F, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1F, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData AB16 = FILLRGN(A16 == 1F, track1_AR16, track2_AR16); AB16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BL16 = FILLRGN(A16 == 0F, track1_AR16, track2_AR16); BL16.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15 == 1F, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1F, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AB15 = FILLRGN(A15 == 1F, track1_AR15, track2_AR15); AB15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BL15 = FILLRGN(A15 == 0F, track1_AR15, track2_AR15); BL15.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14 == 1F, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1F, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData AB14 = FILLRGN(A14 == 1F, track1_AR14, track2_AR14); AB14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BL14 = FILLRGN(A14 == 0F, track1_AR14, track2_AR14); BL14.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13 == 1F, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1F, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData AB13 = FILLRGN(A13 == 1F, track1_AR13, track2_AR13); AB13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BL13 = FILLRGN(A13 == 0F, track1_AR13, track2_AR13); BL13.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12 == 1F, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1F, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData AB12 = FILLRGN(A12 == 1F, track1_AR12, track2_AR12); AB12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BL12 = FILLRGN(A12 == 0F, track1_AR12, track2_AR12); BL12.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11 == 1F, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1F, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData AB11 = FILLRGN(A11 == 1F, track1_AR11, track2_AR11); AB11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData BL11 = FILLRGN(A11 == 0F, track1_AR11, track2_AR11); BL11.SetAttrs("ExtendLR,Brush#FFFF0000");
			// The A10 row spans band11 to band12 (20 to 18); the rows for A11 and above lie over
			// it.
			FormulaData track1_AR10 = IF(A10 == 1F, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1F, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			// From A10 down to A1, the fills use a different pair of brush values than the A20 to
			// A11 rows. This sets periods 5 to 50 apart from periods 55 to 100 on the chart.
			FormulaData AB10 = FILLRGN(A10 == 1F, track1_AR10, track2_AR10); AB10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BL10 = FILLRGN(A10 == 0F, track1_AR10, track2_AR10); BL10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9 == 1F, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1F, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData AB9 = FILLRGN(A9 == 1F, track1_AR9, track2_AR9); AB9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BL9 = FILLRGN(A9 == 0F, track1_AR9, track2_AR9); BL9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8 == 1F, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1F, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData AB8 = FILLRGN(A8 == 1F, track1_AR8, track2_AR8); AB8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BL8 = FILLRGN(A8 == 0F, track1_AR8, track2_AR8); BL8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7 == 1F, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1F, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData AB7 = FILLRGN(A7 == 1F, track1_AR7, track2_AR7); AB7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BL7 = FILLRGN(A7 == 0F, track1_AR7, track2_AR7); BL7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6 == 1F, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1F, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData AB6 = FILLRGN(A6 == 1F, track1_AR6, track2_AR6); AB6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BL6 = FILLRGN(A6 == 0F, track1_AR6, track2_AR6); BL6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5 == 1F, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1F, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AB5 = FILLRGN(A5 == 1F, track1_AR5, track2_AR5); AB5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BL5 = FILLRGN(A5 == 0F, track1_AR5, track2_AR5); BL5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4 == 1F, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1F, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData AB4 = FILLRGN(A4 == 1F, track1_AR4, track2_AR4); AB4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BL4 = FILLRGN(A4 == 0F, track1_AR4, track2_AR4); BL4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3 == 1F, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1F, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData AB3 = FILLRGN(A3 == 1F, track1_AR3, track2_AR3); AB3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BL3 = FILLRGN(A3 == 0F, track1_AR3, track2_AR3); BL3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2 == 1F, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1F, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData AB2 = FILLRGN(A2 == 1F, track1_AR2, track2_AR2); AB2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BL2 = FILLRGN(A2 == 0F, track1_AR2, track2_AR2); BL2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Lowest score row: A1, the 5-bar set, sits directly on top of zero.
			FormulaData track1_AR1 = IF(A1 == 1F, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1F, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData AB1 = FILLRGN(A1 == 1F, track1_AR1, track2_AR1); AB1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData BL1 = FILLRGN(A1 == 0F, track1_AR1, track2_AR1); BL1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom row (band21 to band22, 0 to -2) follows Total rather than a single score.
			// REF(Total, 1F) is the previous bar's Total. The >= keeps an unchanged Total in the
			// same order as a rise: 12 after 12 gives track1 = band21.
			FormulaData track1_AR0 = IF(Total >= REF(Total, 1F), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total >= REF(Total, 1F), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
			// BSL is +1 when Total rose from the bar before, -1 when it fell, and 0 when it is
			// equal. For example, 11 then 13 gives +1, and 13 then 13 gives 0; unlike the track
			// order above, an equal value is kept apart from a rise here.
			FormulaData BSL = IF(Total > REF(Total, 1F), 1F, IF(Total < REF(Total, 1F), -1F, 0F)); BSL.Name = "BSL";
			// The first argument, BSL == 1 & REF(BSL, 1) != 1, is true only on a bar where a rise
			// begins after a flat or falling bar. The second argument marks the bar where a fall
			// begins. Flat bars (BSL 0) match neither event. BARSSINCEWITHRESET's result over
			// these two events is this fill's condition.
			FormulaData MAB09C100 = FILLRGN(BARSSINCEWITHRESET(BSL == 1F & REF(BSL, 1F) != 1F, BSL == -1F & REF(BSL, 1F) != -1F), track1_AR0, track2_AR0); MAB09C100.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Mirror of the fill above, over the same two tracks but with its own brush: the
			// fall-start event is passed first and the rise-start event second.
			FormulaData MBL09C100 = FILLRGN(BARSSINCEWITHRESET(BSL == -1F & REF(BSL, 1F) != -1F, BSL == 1F & REF(BSL, 1F) != 1F), track1_AR0, track2_AR0); MBL09C100.SetAttrs("ExtendLR,Brush#FF800000");

			// Text display is switched off for all 42 track series, each track1/track2 pair from
			// row 0 to row 20. The fill series are not passed here.
			SETTEXTVISIBLE(track2_AR1, false);
			SETTEXTVISIBLE(track1_AR1, false);
			SETTEXTVISIBLE(track2_AR2, false);
			SETTEXTVISIBLE(track1_AR2, false);
			SETTEXTVISIBLE(track2_AR3, false);
			SETTEXTVISIBLE(track1_AR3, false);
			SETTEXTVISIBLE(track2_AR4, false);
			SETTEXTVISIBLE(track1_AR4, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR6, false);
			SETTEXTVISIBLE(track1_AR6, false);
			SETTEXTVISIBLE(track2_AR7, false);
			SETTEXTVISIBLE(track1_AR7, false);
			SETTEXTVISIBLE(track2_AR8, false);
			SETTEXTVISIBLE(track1_AR8, false);
			SETTEXTVISIBLE(track2_AR9, false);
			SETTEXTVISIBLE(track1_AR9, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR11, false);
			SETTEXTVISIBLE(track1_AR11, false);
			SETTEXTVISIBLE(track2_AR12, false);
			SETTEXTVISIBLE(track1_AR12, false);
			SETTEXTVISIBLE(track2_AR13, false);
			SETTEXTVISIBLE(track1_AR13, false);
			SETTEXTVISIBLE(track2_AR14, false);
			SETTEXTVISIBLE(track1_AR14, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR16, false);
			SETTEXTVISIBLE(track1_AR16, false);
			SETTEXTVISIBLE(track2_AR17, false);
			SETTEXTVISIBLE(track1_AR17, false);
			SETTEXTVISIBLE(track2_AR18, false);
			SETTEXTVISIBLE(track1_AR18, false);
			SETTEXTVISIBLE(track2_AR19, false);
			SETTEXTVISIBLE(track1_AR19, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR0, false);
			SETTEXTVISIBLE(track1_AR0, false);

			// The package holds 84 series: four per score row from A20 down to A1 (track1, track2,
			// AB, BL), then the Total row's two tracks and two fills. A new row needs its four
			// entries here as well as its two SETTEXTVISIBLE calls.
			return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, AB20, BL20, track1_AR19, track2_AR19, AB19, BL19, track1_AR18, track2_AR18, AB18, BL18, track1_AR17, track2_AR17, AB17, BL17, track1_AR16, track2_AR16, AB16, BL16, track1_AR15, track2_AR15, AB15, BL15, track1_AR14, track2_AR14, AB14, BL14, track1_AR13, track2_AR13, AB13, BL13, track1_AR12, track2_AR12, AB12, BL12, track1_AR11, track2_AR11, AB11, BL11, track1_AR10, track2_AR10, AB10, BL10, track1_AR9, track2_AR9, AB9, BL9, track1_AR8, track2_AR8, AB8, BL8, track1_AR7, track2_AR7, AB7, BL7, track1_AR6, track2_AR6, AB6, BL6, track1_AR5, track2_AR5, AB5, BL5, track1_AR4, track2_AR4, AB4, BL4, track1_AR3, track2_AR3, AB3, BL3, track1_AR2, track2_AR2, AB2, BL2, track1_AR1, track2_AR1, AB1, BL1, track1_AR0, track2_AR0, MAB09C100, MBL09C100 }, "");
		}

		/// <summary>
		/// Display name reported for the formula; the Description below returns an empty string.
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
