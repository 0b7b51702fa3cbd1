/*
 * Draws bands at the N-bar close average plus and minus P population standard deviations, then
 * shades three zones inside them at fixed fractions of the band width. Only the two bands, the
 * midline and the three fills are returned; the other fraction lines serve only as fill edges.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class AreaBB_Fib : FormulaBase
	{
		/// <summary>
		/// N and P are read in Run without being assigned in the shown code; they share names with
		/// the parameters registered in the constructor.
		/// </summary>
		public double N;
		public double P;
		public AreaBB_Fib()
		{
			// Period defaults to 20 within 5 to 300; the deviation multiplier defaults to 2 within
			// 0.1 to 10.
			AddParam("N", "20", "5", "300", "", FormulaParamType.GENERAL);
			AddParam("P", "2", "0.1", "10", "", FormulaParamType.GENERAL);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;


			var MID = MA(CLOSE, N);
			MID.Name = "MID";
			var HL = (MID + (P * STDP(CLOSE, N)));
			HL.Name = "HL";
			HL.SetAttrs("Color#8080c0");
			var LL = (MID - (P * STDP(CLOSE, N)));
			LL.Name = "LL";
			LL.SetAttrs("Color#8080c0");

			var dist = HL - LL;
			dist.Name = "dist";

			// Levels step down from HL by fractions of dist = HL − LL; with MID 100, deviation 5
			// and P 2, HL 110 and LL 90 give hf 105.28, cfh 102.36, Middle 100, cfl 97.64 and lf
			// 94.72.
			var Xfibdnsup = HL - (dist * 0.236);
			Xfibdnsup.Name = "hf";

			var XfibUPhigh2 = HL - (dist * 0.382);
			XfibUPhigh2.Name = "cfh";
			var XfibUPlow1 = HL - (dist * 0.5);
			XfibUPlow1.Name = "Middle";
			XfibUPlow1.SetAttrs("Crossdot,ColorBlack");
			var XfibUPlow2 = HL - (dist * 0.618);
			XfibUPlow2.Name = "cfl";

			var Xfibdnsup1 = HL - (dist * 0.764);
			Xfibdnsup1.Name = "lf";

			// With the constant condition 1, the fills are the top zone HL–hf, a denser centre
			// zone cfh–cfl, and the bottom zone lf–LL.
			var a = FILLRGN(1, HL, Xfibdnsup);
			a.SetAttrs("ExtendLR,Brush#30FFA500");
			var b = FILLRGN(1, XfibUPhigh2, XfibUPlow2);
			b.SetAttrs("ExtendLR,Brush#60B0C4DE");
			var c = FILLRGN(1, LL, Xfibdnsup1);
			c.SetAttrs("ExtendLR,Brush#30FFA500");

			return new FormulaPackage(new FormulaData[] { HL, LL, XfibUPlow1, a, b, c });

		}
        public override string LongName
        {
            get
            {
                return "Area Bollinger Bands";
            }
        }
        public override string Description
        {
            get
            {
                return "Bollinger Bands were introduced by John Bollinger and are primarily used for presenting the volatility of the stock in an easy to view form. The indicator consists of three lines: an N period simple moving average (SMA) and a line above and below the SMA at a distance of P Standard Deviations from the SMA. This script displays the three lines and fills the region between them with a semi-transparent color.";
            }
        }
    }
}
