/*
 * Plots how far the close sits from its N1-period EMA, the same distance shifted back RN bars, and
 * an SN-period EMA of the distance, around a zero line. Shading follows the shifted series. Run
 * builds each series from CLOSE in order and returns all of them except the raw EMA, which only
 * feeds the distance.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Madrid_trend_Squeeze : FormulaBase
	{
	    public double N1;
		public double RN;
		public double SN;
		public HK_Madrid_trend_Squeeze() {
            this.AddParam("N1", "34", "0", "100", "", FormulaParamType.Normal);
            this.AddParam("RN", "13", "0", "100", "", FormulaParamType.Normal);
			this.AddParam("SN", "5", "0", "100", "", FormulaParamType.Normal);
		}


		public override FormulaPackage Run(IDataProvider DP)
		{

			this.DataProvider = DP;
            FormulaData all_ema1 = EMA(CLOSE,N1);
		    all_ema1.Name = "EMA1";
            all_ema1.SetAttrs("Width2,ColorBlack");
            
            // A positive value means the close is above its EMA. With N1 = 34, a close of 105
            // against an EMA of 100 gives 5.
            FormulaData all_ema = CLOSE-all_ema1;
		    all_ema.Name = "CloseEma";
            all_ema.SetAttrs("Width2,ColorGreen");

            // With RN = 13, REMA1 on any bar shows the close-minus-EMA value from 13 bars earlier,
            // so it trails CloseEma by that fixed offset.
            FormulaData r_ema1 = REF(all_ema,RN);
		    r_ema1.Name = "REMA1";
            r_ema1.SetAttrs("Width2,ColorBlue");

            FormulaData sqz_ema = EMA(all_ema,SN);
		    sqz_ema.Name = "sqzEMA";
            sqz_ema.SetAttrs("Width2,ColorRed");

            FormulaData r_zero = 0;
            r_zero.Name = "ZL";
            r_zero.SetAttrs("Width2,ColorBlack");

            // Shades from REMA1 down to zero while REMA1 is positive.
            FormulaData ss_up = FILLRGN((r_ema1 > 0), r_ema1, 0);
            ss_up.SetAttrs("ExtendLR,Brush#5000FFFF");
            // The bounds here are given as (0, r_ema1), the reverse of ss_up, so the higher value
            // comes first in both fills.
            FormulaData ss_dn = FILLRGN((r_ema1 < 0), 0, r_ema1);
            ss_dn.SetAttrs("ExtendLR,Brush#504169E1");
            return new FormulaPackage(new FormulaData[] { all_ema, r_ema1, sqz_ema, r_zero, ss_up, ss_dn, }, "");
		}

		public override string LongName
		{
			get { return "Osc"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
