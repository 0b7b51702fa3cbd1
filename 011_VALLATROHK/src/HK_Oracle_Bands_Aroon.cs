/*
 * Builds a chart indicator that turns seven Aroon periods (3, 5, 8, 13, 21, 34, 55) into up/down
 * votes and draws them as a stack of horizontal strips. Each period votes 1 on a bar when Aroon Up
 * minus Aroon Down is zero or more, else 0. The votes sum into a scaled Total with a 3-bar moving
 * average. A fixed 0 to 114.24 range is cut into eight equal levels. Each period owns the strip
 * between two adjacent levels, shortest period at the top, and is filled with one brush or the
 * other according to its vote.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Aroon : FormulaBase
	{
		public HK_Oracle_Bands_Aroon() { }

		/// <summary>
		/// Everything is computed as whole-series expressions, so there is no per-bar loop here;
		/// the returned package is the complete set of plotted outputs.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;

			FormulaData width = 8;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 114.24d;
			highest.Name = "highest";

			// With these constants each band is (114.24 - 0) / 8 = 14.28 tall.
			FormulaData bandwidth = (highest - lowest) / width;
			bandwidth.Name = "BandWidth";
			// Each level steps down one bandwidth from highest: band1 = 99.96, band2 = 85.68,
			// band3 = 71.40, and so on down to band7 = 14.28 and band8 = 0, which equals lowest.
			FormulaData band1 = highest - bandwidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - bandwidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - bandwidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - bandwidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - bandwidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - bandwidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - bandwidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - bandwidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");

			// Ties count as an up vote because the test is >= 0, so a bar where Up equals Down
			// yields 1.
			FormulaData a3part = FormulaBase.IF((FML("Aroon(3)[UP]") - FML("Aroon(3)[DOWN]")) >= 0, 1, 0);
			a3part.Name = "A3";
			FormulaData a5part = FormulaBase.IF((FML("Aroon(5)[UP]") - FML("Aroon(5)[DOWN]")) >= 0, 1, 0);
			a5part.Name = "A5";
			FormulaData a8part = FormulaBase.IF((FML("Aroon(8)[UP]") - FML("Aroon(8)[DOWN]")) >= 0, 1, 0);
			a8part.Name = "A8";
			FormulaData a13part = FormulaBase.IF((FML("Aroon(13)[UP]") - FML("Aroon(13)[DOWN]")) >= 0, 1, 0);
			a13part.Name = "A13";
			FormulaData a21part = FormulaBase.IF((FML("Aroon(21)[UP]") - FML("Aroon(21)[DOWN]")) >= 0, 1, 0);
			a21part.Name = "A21";
			FormulaData a34part = FormulaBase.IF((FML("Aroon(34)[UP]") - FML("Aroon(34)[DOWN]")) >= 0, 1, 0);
			a34part.Name = "A34";
			FormulaData a55part = FormulaBase.IF((FML("Aroon(55)[UP]") - FML("Aroon(55)[DOWN]")) >= 0, 1, 0);
			a55part.Name = "A55";

			// The multiplier matches bandwidth, so Total always sits on a level line: k up votes
			// give k * 14.28. For example, 4 votes give 57.12 (band4), 7 give 99.96 (band1) and 0
			// give 0 (band8).
			FormulaData total = (a3part + a5part + a8part + a13part + a21part + a34part + a55part) * 14.28d;
			total.Name = "Total";
			total.SetAttrs("Width3,colorBlack");

			// Three-bar moving average of Total, drawn as the smoother second line.
			FormulaData totalA = FormulaBase.MA(total, 3);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width3,ColorRed");

			// The 3-period strip lies between band1 and band2; the two tracks trade these levels
			// on the vote, so the order of the strip's edges passed to the fills depends on
			// whether the bar voted up.
			FormulaData track1_AR2 = FormulaBase.IF(a3part == 1, band1, band2);
			track1_AR2.Name = "track1_AR3";
			track1_AR2.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR2 = FormulaBase.IF(a3part == 1, band2, band1);
			track2_AR2.Name = "track2_AR3";
			track2_AR2.SetAttrs("Width2,ColorBlack");

			// One fill is drawn where the vote is 1 and the other where it is 0, so every bar in
			// the strip gets exactly one of the two brushes.
			FormulaData fillN = base.FILLRGN(a3part == 1, track1_AR2, track2_AR2);
			fillN.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fill3dn = base.FILLRGN(a3part == 0, track1_AR2, track2_AR2);
			fill3dn.SetAttrs("ExpandLR,Brush#70800000");

			// Same pattern as the 3-period strip, one band lower. Each longer period moves down a
			// level, ending with the 55-period strip between band7 (14.28) and band8 (0).
			FormulaData track1_AR5 = FormulaBase.IF(a5part == 1, band2, band3);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR5 = FormulaBase.IF(a5part == 1, band3, band2);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("Width2,ColorBlack");
			FormulaData fill5up = base.FILLRGN(a5part == 1, track1_AR5, track2_AR5);
			fill5up.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fill5dn = base.FILLRGN(a5part == 0, track1_AR5, track2_AR5);
			fill5dn.SetAttrs("ExpandLR,Brush#70800000");

			FormulaData track1_AR8 = FormulaBase.IF(a8part == 1, band3, band4);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = FormulaBase.IF(a8part == 1, band4, band3);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("Width2,ColorBlack");
			FormulaData fill8up = base.FILLRGN(a8part == 1, track1_AR8, track2_AR8);
			fill8up.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fill8dn = base.FILLRGN(a8part == 0, track1_AR8, track2_AR8);
			fill8dn.SetAttrs("ExpandLR,Brush#70800000");

			FormulaData track1_AR13 = FormulaBase.IF(a13part == 1, band4, band5);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR13 = FormulaBase.IF(a13part == 1, band5, band4);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("Width2,ColorBlack");
			FormulaData fillUp13 = base.FILLRGN(a13part == 1, track1_AR13, track2_AR13);
			fillUp13.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fillDn13 = base.FILLRGN(a13part == 0, track1_AR13, track2_AR13);
			fillDn13.SetAttrs("ExpandLR,Brush#70800000");

			FormulaData track1_AR21 = FormulaBase.IF(a21part == 1, band5, band6);
			track1_AR21.Name = "track1_AR21";
			track1_AR21.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR21 = FormulaBase.IF(a21part == 1, band6, band5);
			track2_AR21.Name = "track2_AR21";
			track2_AR21.SetAttrs("Width2,ColorBlack");
			FormulaData fillTrans21 = base.FILLRGN(a21part == 1, track1_AR21, track2_AR21);
			fillTrans21.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fillFlt21 = base.FILLRGN(a21part == 0, track1_AR21, track2_AR21);
			fillFlt21.SetAttrs("ExpandLR,Brush#70800000");

			FormulaData track1_AR34 = FormulaBase.IF(a34part == 1, band6, band7);
			track1_AR34.Name = "track1_AR34";
			track1_AR34.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR34 = FormulaBase.IF(a34part == 1, band7, band6);
			track2_AR34.Name = "track2_AR34";
			track2_AR34.SetAttrs("width2,ColorBlack");
			FormulaData fillUp34 = base.FILLRGN(a34part == 1, track1_AR34, track2_AR34);
			fillUp34.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fillDn34 = base.FILLRGN(a34part == 0, track1_AR34, track2_AR34);
			fillDn34.SetAttrs("ExpandLR,Brush#70800000");

			FormulaData track1_AR55 = FormulaBase.IF(a55part == 1, band7, band8);
			track1_AR55.Name = "track1_AR55";
			track1_AR55.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR55 = FormulaBase.IF(a55part == 1, band8, band7);
			track2_AR55.Name = "track2_AR55";
			track2_AR55.SetAttrs("width2,ColorBlack");
			FormulaData fillUp = base.FILLRGN(a55part == 1, track1_AR55, track2_AR55);
			fillUp.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fillDn = base.FILLRGN(a55part == 0, track1_AR55, track2_AR55);
			fillDn.SetAttrs("ExpandLR,Brush#70800000");

			// Hides the value text of all fourteen track lines; Total and TotalA are not passed
			// here.
			base.SETTEXTVISIBLE(track1_AR2, false);
			base.SETTEXTVISIBLE(track2_AR2, false);
			base.SETTEXTVISIBLE(track1_AR5, false);
			base.SETTEXTVISIBLE(track2_AR5, false);
			base.SETTEXTVISIBLE(track1_AR8, false);
			base.SETTEXTVISIBLE(track2_AR8, false);
			base.SETTEXTVISIBLE(track1_AR13, false);
			base.SETTEXTVISIBLE(track2_AR13, false);
			base.SETTEXTVISIBLE(track1_AR21, false);
			base.SETTEXTVISIBLE(track2_AR21, false);
			base.SETTEXTVISIBLE(track1_AR34, false);
			base.SETTEXTVISIBLE(track2_AR34, false);
			base.SETTEXTVISIBLE(track1_AR55, false);
			base.SETTEXTVISIBLE(track2_AR55, false);

			// Output order is Total and TotalA, then for each period from 3 to 55 its two tracks
			// followed by its up fill and down fill. The band levels and bandwidth are not
			// returned, so they act only as inputs to the tracks.
			return new FormulaPackage(new FormulaData[] {
				total,
				totalA,
				track1_AR2,
				track2_AR2,
				fillN, // A3up
				fill3dn,
				track1_AR5,
				track2_AR5,
				fill5up, // A5up
				fill5dn,
				track1_AR8,
				track2_AR8,
				fill8up,
				fill8dn,
				track1_AR13,
				track2_AR13,
				fillUp13,
				fillDn13,
				track1_AR21,
				track2_AR21,
				fillTrans21,
				fillFlt21,
				track1_AR34,
				track2_AR34,
				fillUp34,
				fillDn34,
				track1_AR55,
				track2_AR55,
				fillUp,
				fillDn
			}, "");
		}

		/// <summary>
		/// Display name for the indicator; Description is left empty.
		/// </summary>
		public override string LongName { get { return "Bands"; } }

		public override string Description { get { return ""; } }
	}
}
