/*
 * Plots a middle line with two pairs of bands around it. The middle is the BBN-bar average of
 * typical price (high + low + close) / 3, taken one bar back. Each band adds or subtracts a
 * multiple of the population standard deviation of the close over BBN bars: Pz1 sets the inner
 * crossdot pair and Pz2 sets the outer solid pair.
 */
namespace VALLATRO.HK
{
    using System;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;


	[UserCategory("HK")]
	public class HK_Bollinger_Bands_Custom : FormulaBase
	{
		public HK_Bollinger_Bands_Custom()
		{
			AddParam("BBN", "20", "0", "100", "", FormulaParamType.Double);
			AddParam("Pz1", "1", ".8", "100", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "100", "", FormulaParamType.Double);
		}

		public double BBN;
		public double PZ1;
		public double PZ2;


		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData mid = REF(MA((this.H + this.L + this.C) / 3, BBN), 1);
			mid.Name = "MID";
			mid.SetAttrs("Width3,ColorBlue");

			// The deviation window ends on the current bar, while the middle line is one bar old.
			// For example, a middle of 50 and a deviation of 1.5 give HL 51.5 and LL 48.5 at Pz1 =
			// 1, and HL2 53 and LL2 47 at Pz2 = 2.
			FormulaData hl = mid + PZ1 * STDP(this.CLOSE, BBN);
			hl.Name = "HL";
			hl.SetAttrs("Width2,ColorBlack,crossdot");
        
			FormulaData ll = mid - PZ1 * STDP(this.CLOSE, BBN);
			ll.Name = "LL";
			ll.SetAttrs("Width2,ColorBlack,crossdot");

			FormulaData hl2 = mid + PZ2 * STDP(this.CLOSE, BBN);
			hl2.Name = "HL2";
			hl2.SetAttrs("Width2,ColorBlack");

			FormulaData ll2 = mid - PZ2 * STDP(this.CLOSE, BBN);
			ll2.Name = "LL2";
			ll2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(mid, false);
			SETTEXTVISIBLE(hl, false);
			SETTEXTVISIBLE(ll, false);
			SETTEXTVISIBLE(hl2, false);
			SETTEXTVISIBLE(ll2, false);

			return new FormulaPackage(new FormulaData[] 
			{
                mid,
                hl,
                ll,
                hl2,
                ll2,
            }, "");
		}

		public override string LongName
		{
			get
			{
				return string.Empty;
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
