/*
 * Scores trend agreement across three SMAs of the close (3, 10 and 40 bars), each compared with a
 * 5-bar SMA of itself. The three above-or-below flags form eight combinations. One IF series maps
 * each combination to a distinct value from -4 to 4, with no zero. Their sum BFT is returned with
 * stacked translucent fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_VPA_Best_Fit_Trend : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_VPA_Best_Fit_Trend()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData maShort = FormulaBase.SMA(base.CLOSE, 3.0);
			maShort.Name = "MAa";
			FormulaData maMedium = FormulaBase.SMA(base.CLOSE, 10.0);
			maMedium.Name = "MAb";
			FormulaData maLong = FormulaBase.SMA(base.CLOSE, 40.0);
			maLong.Name = "MAc";
			FormulaData smoothShort = FormulaBase.SMA(maShort, 5.0);
			smoothShort.Name = "SMDS";
			FormulaData smoothMedium = FormulaBase.SMA(maMedium, 5.0);
			smoothMedium.Name = "SMDM";
			FormulaData smoothLong = FormulaBase.SMA(maLong, 5.0);
			smoothLong.Name = "SMDL";
			// A ratio above 1 means that average sits above its own 5-bar smoothing; for example,
			// 101 over 100 gives 1.01 and sets the flag to 1.
			FormulaData fitShort = maShort / smoothShort;
			fitShort.Name = "BFTS";
			FormulaData fitMedium = maMedium / smoothMedium;
			fitMedium.Name = "BFTM";
			FormulaData fitLong = maLong / smoothLong;
			fitLong.Name = "BFTL";
			FormulaData cond1 = FormulaBase.IF(fitShort > 1.0, 1.0, 0.0);
			cond1.Name = "Con1";
			FormulaData cond2 = FormulaBase.IF(fitMedium > 1.0, 1.0, 0.0);
			cond2.Name = "Con2";
			FormulaData cond3 = FormulaBase.IF(fitLong > 1.0, 1.0, 0.0);
			cond3.Name = "Con3";
			// Each pair of patterns is a flag-wise complement with opposite sign. For example,
			// (1,1,1) is 4 and (0,0,0) is -4, while (1,0,1) gives 2 and (0,1,1) gives 3.
			FormulaData plus4 = FormulaBase.IF(cond1 == 1.0 & cond2 == 1.0 & cond3 == 1.0, 4.0, 0.0);
			plus4.Name = "P4";
			FormulaData minus4 = FormulaBase.IF(cond1 == 0.0 & cond2 == 0.0 & cond3 == 0.0, -4.0, 0.0);
			minus4.Name = "M4";
			FormulaData plus3 = FormulaBase.IF(cond1 == 0.0 & cond2 == 1.0 & cond3 == 1.0, 3.0, 0.0);
			plus3.Name = "P3";
			FormulaData minus3 = FormulaBase.IF(cond1 == 1.0 & cond2 == 0.0 & cond3 == 0.0, -3.0, 0.0);
			minus3.Name = "M3";
			FormulaData plus2 = FormulaBase.IF(cond1 == 1.0 & cond2 == 0.0 & cond3 == 1.0, 2.0, 0.0);
			plus2.Name = "P2";
			FormulaData minus2 = FormulaBase.IF(cond1 == 0.0 & cond2 == 1.0 & cond3 == 0.0, -2.0, 0.0);
			minus2.Name = "M2";
			FormulaData plus1 = FormulaBase.IF(cond1 == 1.0 & cond2 == 1.0 & cond3 == 0.0, 1.0, 0.0);
			plus1.Name = "P1";
			FormulaData minus1 = FormulaBase.IF(cond1 == 0.0 & cond2 == 0.0 & cond3 == 1.0, -1.0, 0.0);
			minus1.Name = "M1";
			FormulaData bft = plus4 + plus3 + plus2 + plus1 + minus4 + minus3 + minus2 + minus1;
			bft.Name = "BFT";
			bft.SetAttrs("width2,ColorBlack");
			// A new double[1] holds a single 0.0, so the one level passed is zero.
			base.SETHLINE(new double[1]);
			base.SETTEXTVISIBLE(bft, false);
			// Fills at thresholds 0 to 3 overlap, so a bar gets as many layers as abs(BFT). BFT 3
			// passes >0, >1 and >2 but not >3, giving three layers, and ±4 gives four.
			FormulaData fillAbove0 = base.FILLRGN(bft > 0.0, bft, 0.0);
			fillAbove0.SetAttrs("Brush#2500FFFF");
			FormulaData fillBelow0 = base.FILLRGN(bft < 0.0, bft, 0.0);
			fillBelow0.SetAttrs("Brush#25FF00FF");
			FormulaData fillAbove1 = base.FILLRGN(bft > 1.0, bft, 1.0);
			fillAbove1.SetAttrs("Brush#2500FFFF");
			FormulaData fillBelow1 = base.FILLRGN(bft < -1.0, bft, -1.0);
			fillBelow1.SetAttrs("Brush#25FF00FF");
			FormulaData fillAbove2 = base.FILLRGN(bft > 2.0, bft, 2.0);
			fillAbove2.SetAttrs("Brush#2500FFFF");
			FormulaData fillBelow2 = base.FILLRGN(bft < -2.0, bft, -2.0);
			fillBelow2.SetAttrs("Brush#25FF00FF");
			FormulaData fillAbove3 = base.FILLRGN(bft > 3.0, bft, 3.0);
			fillAbove3.SetAttrs("Brush#2500FFFF");
			FormulaData fillBelow3 = base.FILLRGN(bft < -3.0, bft, -3.0);
			fillBelow3.SetAttrs("Brush#25FF00FF");
			return new FormulaPackage(new FormulaData[]
			{
			bft,
			fillAbove0,
			fillBelow0,
			fillAbove1,
			fillBelow1,
			fillAbove2,
			fillBelow2,
			fillAbove3,
			fillBelow3
			}, "");
		}
		public override string LongName
		{
			get
			{
				return "Osc";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
