/*
 * Computes an oscillator from the high-low midpoint of each bar and returns it with its average, a
 * band, shaded regions and four state series for plotting. Run builds everything in one pass. PRC
 * feeds two rate-of-change series A and B, and their sum is smoothed into OST. Every later series
 * derives from OST and OSTAvg.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Coppock_Curve : FormulaBase
	{
		/// <summary>
		/// These fields are the window sizes read in Run, and their names are the upper-cased names
		/// of the parameters the constructor adds.
		/// </summary>
		public double ALENGTH;
		public double LB1;
		public double LB2;
		public double LENGTH;
		
		public HK_Coppock_Curve()
		{
			AddParam("ALength", "5", "2", "100", "", FormulaParamType.Integer);
			AddParam("LB1", "5", "2", "100", "", FormulaParamType.Integer);
			AddParam("LB2", "34", "3", "100", "", FormulaParamType.Integer);
			AddParam("Length", "13", "4", "100", "", FormulaParamType.Integer);
		}

		public override string LongName
		{
			get
			{
				return "OSC";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData PRC = (H + L) / 2;
			PRC.Name = "Price";
			// This is the fractional change over LB1 bars. With PRC at 110 now and 100 five bars
			// earlier, A = (110 - 100) / 100 = 0.10. B does the same over LB2 bars.
			FormulaData A = (PRC - REF(PRC, LB1)) / REF(PRC, LB1);
			A.Name = "A";
			FormulaData B = (PRC - REF(PRC, LB2)) / REF(PRC, LB2);
			B.Name = "B";
			FormulaData OST = WMA(A + B, LENGTH);
			OST.Name = "OST";
			OST.SetAttrs("ColorRed");
			FormulaData OSTAvg = MA(OST, ALENGTH);
			OSTAvg.Name = "OSTAvg";
			OSTAvg.SetAttrs("Width2,ColorBlue");
			// UZ and LZ sit 1.3185 standard deviations of OST above and below its 34-bar mean, and
			// that window is fixed here rather than taken from a parameter.
			FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");
			FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");
			FormulaData ChartLongRgn = FILLRGN((OST > OSTAvg), OST, OSTAvg);
			ChartLongRgn.SetAttrs("Brush#FF0000FF");
			FormulaData ChartShortRgn = FILLRGN((OST < OSTAvg), OST, OSTAvg);
			ChartShortRgn.SetAttrs("Brush#FFFF0000");
			FormulaData MaxX = MAX(new FormulaData[] {
			OST,
			OSTAvg});
			MaxX.Name = "MaxX";
			FormulaData MinX = MIN(new FormulaData[] {
			OST,
			OSTAvg});
			MinX.Name = "MinX";
			FormulaData Con1 = OST >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = OST < 0;
			Con2.Name = "Con2";
			FormulaData Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";
			// The sign of OST and its direction against the prior bar put each bar in at most one
			// state. A bar where OST equals its previous value matches none, so all four read 0
			// there.
			FormulaData BullRise = IF(Con1 & Con3, MinX, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, MinX, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4, MaxX, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, MaxX, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			FormulaData RgnToZero1 = FILLRGN(1, BullRise, 0);
			RgnToZero1.SetAttrs("Brush#5000FF00");
			FormulaData RgnToZero2 = FILLRGN(1, BullFall, 0);
			RgnToZero2.SetAttrs("Brush#50006400");
			FormulaData RgnToZero3 = FILLRGN(1, BearRise, 0);
			RgnToZero3.SetAttrs("Brush#508B0000");
			FormulaData RgnToZero4 = FILLRGN(1, BearFall, 0);
			RgnToZero4.SetAttrs("Brush#50FF0000");
			return new FormulaPackage(new FormulaData[] {
			OST,
			OSTAvg,
			UZ,
			LZ,
			ChartLongRgn,
			ChartShortRgn,
			BullRise,
			BullFall,
			BearFall,
			BearRise,
			RgnToZero1,
			RgnToZero2,
			RgnToZero3,
			RgnToZero4}, "");
		}
	}
}
