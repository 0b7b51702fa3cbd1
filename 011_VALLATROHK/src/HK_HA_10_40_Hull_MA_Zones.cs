/*
 * Plots ±1% bands around 10- and 40-bar Hull moving averages of the Heikin-Ashi midpoint, (HO +
 * HC) / 2, and shades each band with a fill region. Only the four band edges and two fills are
 * returned, so the averages themselves are not drawn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_10_40_Hull_MA_Zones : FormulaBase
	{
		public HK_HA_10_40_Hull_MA_Zones()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			#region Formula (Do not change)
			FormulaData CL = STOCKHEIKINASHI;
			CL.Name = "HC";
			FormulaData O = CL["O"];
			O.Name = "HO";
			FormulaData H = CL["H"];
			H.Name = "HH";
			FormulaData L = CL["L"];
			L.Name = "HL";
 
			FormulaData Price =(O + CL) / 2; Price.Name="Price";

			FormulaData A = HULLMA(Price, 10);	
			A.Name = "A";			
			FormulaData B = HULLMA(Price, 40);	
			B.Name = "B";

			FormulaData AUB = A * 1.01; AUB.Name="AUB";
			AUB.SetAttrs("ColorGreen");
			// The lower edge mirrors the upper edge across A, giving 0.99 × A; for example, A =
			// 200 gives AUB 202 and ALB 198.
			FormulaData ALB = 2 * A - AUB;
			ALB.Name = "ALB";
			ALB.SetAttrs("ColorGreen");

			FormulaData BUB = B * 1.01; BUB.Name="BUB";
			BUB.SetAttrs("ColorRed");
			FormulaData BLB = 2 * B - BUB;
			BLB.Name = "BLB";
			BLB.SetAttrs("ColorRed");

			FormulaData Top= FILLRGN(1, AUB, ALB);
			Top.SetAttrs("Brush#200000C0");
			FormulaData Bot= FILLRGN(1, BUB, BLB);
			Bot.SetAttrs("Brush#200000C0");

			return new FormulaPackage(new FormulaData[] { AUB, ALB, BUB, BLB, Top, Bot });
			#endregion
		}


		public override string LongName
		{
			get
			{
				return "Zones";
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
