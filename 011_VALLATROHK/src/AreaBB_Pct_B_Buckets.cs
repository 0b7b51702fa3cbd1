/*
 * Draws bands at the N-bar close average plus and minus P population standard deviations, then
 * splits the gap into tenths, plotting the 20%, 50% and 80% lines and shading three zones. Each
 * tenth line is HL minus a multiple of the band width, so B1 lies nearest the upper band and B9
 * nearest the lower.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class AreaBB_Pct_B_Buckets : FormulaBase
	{
		public double N;
		public double P;
		public AreaBB_Pct_B_Buckets()
		{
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
			HL.SetAttrs("ColorBlue");
			var LL = (MID - (P * STDP(CLOSE, N)));
			LL.Name = "LL";
			LL.SetAttrs("ColorBlue");

			var dist = HL - LL;
			dist.Name = "dist";

			var B0 = HL - dist;
			B0.Name = "B0";

			// With HL 110 and LL 90 the width is 20, so B1 is 108, B2 106, B5 100 (equal to MID)
			// and B8 94, B9 92.
			var B1 = HL - (dist * 0.1);
			B1.Name = "B1";

			var B2 = HL - (dist * 0.2);
			B2.Name = "B2";
			B2.SetAttrs("CrossDot,ColorBlue");
			var B3 = HL - (dist * 0.3);
			B3.Name = "B3";
			var B4 = HL - (dist * 0.4);
			B4.Name = "B4";
			var B5 = HL - (dist * 0.5);
			B5.Name = "B5";
			B5.SetAttrs("CrossDot,ColorBlack");
			var B6 = HL - (dist * 0.6);
			B6.Name = "B6";
			var B7 = HL - (dist * 0.7);
			B7.Name = "B7";
			var B8 = HL - (dist * 0.8);
			B8.Name = "B8";
			B8.SetAttrs("CrossDot,ColorBlue");
			var B9 = HL - (dist * 0.9);
			B9.Name = "B9";
			var B10 = LL + dist;
			B10.Name = "B10";

			// Zones are B9–B7 (10–30% of the width above LL), B6–B4 (40–60%) and B3–B1 (70–90%);
			// the outer two share one brush, and the tenths between zones and next to each band
			// stay unshaded.
			var rgn1 = FILLRGN(1, B9, B7);
			rgn1.SetAttrs("ExtendLR,Brush#35FFA500");
			var rgn2 = FILLRGN(1, B6, B4);
			rgn2.SetAttrs("ExtendLR,Brush#60B0C4DE");
			var rgn3 = FILLRGN(1, B3, B1);
			rgn3.SetAttrs("ExtendLR,Brush#35FFA500");

			// Besides the fills, only HL, LL and the B2, B5 and B8 lines are drawn.
			return new FormulaPackage(new FormulaData[] { HL, LL, B2, B5, B8, rgn1, rgn2, rgn3 });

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
