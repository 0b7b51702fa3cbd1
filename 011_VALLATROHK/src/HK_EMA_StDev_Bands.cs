/*
 * Draws a band two standard deviations of the close either side of an exponential average of the
 * close, and splits it into eight equal shaded slices. STDH and STDL bound the band, and every
 * eighth line is derived from their gap. FILLRGN with a constant true condition shades each slice
 * on every bar. The returned package holds the outer lines, the midline C5 and the eight fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_EMA_StDev_Bands : FormulaBase
	{
		/// <summary>
		/// Named to match the parameters registered below: MN is the EMA period and SN is the
		/// standard-deviation period.
		/// </summary>
		public double MN, SN;
		public HK_EMA_StDev_Bands() : base()
		{
			AddParam("MN", "20", "0", "200", "");
			AddParam("SN", "20", "0", "200", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			/////////////////////////////////CODE STARTS//////////////////////////////////////////////////

			FormulaData STDH = EMA(C, MN) + 2 * STD(C, SN);
			STDH.Name = "STDH";
			STDH.SetAttrs("Width2,ColorBlue");

			FormulaData STDL = EMA(C, MN) - 2 * STD(C, SN);
			STDL.Name = "STDL";
			STDL.SetAttrs("Width2,ColorBlue");

			// Each eighth line is STDL plus a fraction of the band width; with STDH 110 and STDL
			// 90, C87 is 107.5, C5 is 100 and C12 is 92.5.
			FormulaData C87 = (STDH - STDL) * 0.875 + STDL;
			C87.Name = "C87";
			C87.SetAttrs("ColorYellow");
			FormulaData C75 = (STDH - STDL) * 0.75 + STDL;
			C75.Name = "C75";
			C75.SetAttrs("ColorRed");
			FormulaData C62 = (STDH - STDL) * 0.625 + STDL;
			C62.Name = "C62";
			C62.SetAttrs("ColorGreen");
			FormulaData C5 = (STDH - STDL) * 0.5 + STDL;
			C5.Name = "C5";
			C5.SetAttrs("Crossdot,ColorBlue");
			FormulaData C37 = (STDH - STDL) * 0.375 + STDL;
			C37.Name = "C37";
			C37.SetAttrs("ColorGreen");
			FormulaData C25 = (STDH - STDL) * 0.25 + STDL;
			C25.Name = "C25";
			C25.SetAttrs("ColorRed");
			FormulaData C12 = (STDH - STDL) * 0.125 + STDL;
			C12.Name = "C12";
			C12.SetAttrs("ColorYellow");

			// The condition 1 holds on every bar, so each fill is always drawn. The brushes pair
			// up symmetrically about C5, so slices at equal distance above and below it share a
			// color.
			FormulaData C1512 = FILLRGN(1, STDH, C87);
			C1512.SetAttrs("ExtendLR,Brush#35FFFF00");
			FormulaData C1412 = FILLRGN(1, C87, C75);
			C1412.SetAttrs("ExtendLR,Brush#15FF0000");
			FormulaData C1312 = FILLRGN(1, C75, C62);
			C1312.SetAttrs("ExtendLR,Brush#6598FB98");
			FormulaData C1212 = FILLRGN(1, C62, C5);
			C1212.SetAttrs("ExtendLR,Brush#3000FFFF");
			FormulaData C12761 = FILLRGN(1, C5, C37);
			C12761.SetAttrs("ExtendLR,Brush#3000FFFF");
			FormulaData C1256 = FILLRGN(1, C37, C25);
			C1256.SetAttrs("ExtendLR,Brush#6598FB98");
			FormulaData C125 = FILLRGN(1, C25, C12);
			C125.SetAttrs("ExtendLR,Brush#15FF0000");
			FormulaData C1512761 = FILLRGN(1, C12, STDL);
			C1512761.SetAttrs("ExtendLR,Brush#35FFFF00");

			/////////////////////////////////CODE ENDS////////////////////////////////////////////////////

			/////////////////////////////////FORMULA OUTPUT///////////////////////////////////////////////
			return new FormulaPackage(new FormulaData[] { STDH, STDL, C5, C1512, C1412, C1312, C1212, C12761, C1256, C125, C1512761 }, "");
		}

		public override string LongName
		{
			get
			{
				return "Price Plot";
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
