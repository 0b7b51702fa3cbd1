// Dual Bollinger Band V.2

namespace VALLATRO.HK
{
    using System;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

	/// <summary>
	/// Draws two Bollinger-style band sets, each around the one-bar-old average of typical price.
	/// The short set covers BBN1 bars and has one pair at Pz2 deviations; the long set covers BBN2
	/// bars and has pairs at Pz1 and Pz2. Grey fills mark where the short set's outer band extends
	/// beyond the long set's outer band.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Dual_BB_PL_Dot : FormulaBase
	{
		public HK_Dual_BB_PL_Dot()
		{
			// Current 20 /2
			// F.Chart 5 / 1
			AddParam("BBN1", "20", "5", "100", "", FormulaParamType.Double);
			// Current 60/1
			// F. Chart 10 / 3
			AddParam("BBN2", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
		}

		public double BBN1;
		public double BBN2;
		public double PZ1;
		public double PZ2;

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData mid1 = REF(  MA((this.H + this.L + this.C) / 3,BBN1) , 1);
			mid1.Name = "MID1";
			mid1.SetAttrs("Width3,ColorBrown");

			// The short set uses Pz2, not Pz1, so both outer pairs (HL1/LL1 and HL22/LL22) share
			// the same multiplier and differ only in their period.
			FormulaData hl1 = mid1 + PZ2 * STDP(this.CLOSE, BBN1);
			hl1.Name = "HL1";
			hl1.SetAttrs("Width2,ColorDarkOrange");

			FormulaData ll1 = mid1 - PZ2 * STDP(this.CLOSE, BBN1);
			ll1.Name = "LL1";
			ll1.SetAttrs("Width2,ColorDarkOrange");

			FormulaData mid2 = REF( MA((this.H + this.L + this.C) / 3,BBN2) ,1);
			mid2.Name = "MID2";
			mid2.SetAttrs("Width3,ColorBlue");

			FormulaData hl2 = mid2 + PZ1 * STDP(this.CLOSE, BBN2);
			hl2.Name = "HL2";
			hl2.SetAttrs("Width2,ColorBlack");

			FormulaData ll2 = mid2 - PZ1 * STDP(this.CLOSE, BBN2);
			ll2.Name = "LL2";
			ll2.SetAttrs("Width2,ColorBlack");

			FormulaData hl22 = mid2 + PZ2 * STDP(this.CLOSE, BBN2);
			hl22.Name = "HL22";
			hl22.SetAttrs("Width2,ColorBlack");

			FormulaData ll22 = mid2 - PZ2 * STDP(this.CLOSE, BBN2);
			ll22.Name = "LL22";
			ll22.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(mid1, false);
			SETTEXTVISIBLE(hl1, false);
			SETTEXTVISIBLE(ll1, false);
			SETTEXTVISIBLE(mid2, false);
			SETTEXTVISIBLE(hl2, false);
			SETTEXTVISIBLE(ll2, false);
			SETTEXTVISIBLE(hl22, false);
			SETTEXTVISIBLE(ll22, false);

			// The fill appears only on bars where HL1 exceeds HL22. For example, mid1 100 with
			// deviation 2 gives HL1 104, and mid2 99 with deviation 2 gives HL22 103, so the strip
			// from 103 to 104 is shaded. The lower fill mirrors this below LL22.
			FormulaData bandFill1 = FILLRGN (hl1 > hl22, hl1, hl22);
			bandFill1.SetAttrs("Brush#85A9A9A9");
			FormulaData bandFill2 = FILLRGN (ll1 < ll22, ll1, ll22);
			bandFill2.SetAttrs("Brush#85A9A9A9");

			return new FormulaPackage(new FormulaData[] 
			{
                mid1,
                hl1,
                ll1,
                mid2,
                hl2,
                ll2,
                hl22,
                ll22,
                bandFill1,
                bandFill2,
			}, "");
		}

		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		public override string Description
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
