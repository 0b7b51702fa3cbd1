/*
 * Marks where the N-period averages of closes (M8C) and of opens (M8O) cross each other, and
 * shades each bar by which of the two crosses happened most recently.
 */
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_8_OC_Event_2_Painted
	/// </summary>
	
	[JalveVel.Edge.UserCategory("HK")]
	
	public class HK_8_OC_Event_2_Painted : FormulaBase
	{
		public double N;
		
		public HK_8_OC_Event_2_Painted()
		{
			// The third value is 250 here, where the other HK formulas pass 100.
			AddParam("N", "8", "0", "250","",FormulaParamType.ePeriod);
		}

		//must override
		public override FormulaPackage Run(IDataProvider DP)
		{			
			//must be always set at the beginning of each run
			DataProvider = DP;			

			FormulaData M8O = MA(OPEN, N);
			M8O.Name = "M8O"; M8O.SetAttrs("ColorRed");
			
			FormulaData M8C = MA(CLOSE, N);
			M8C.Name = "M8C"; M8C.SetAttrs("ColorGreen");
			
			FormulaData Long = CROSSABOVE(M8C, M8O);
			Long.Name = "Long"; Long.SetAttrs("Width2,ColorGreen");
			
			FormulaData Short = CROSSABOVE(M8O, M8C);
			Short.Name = "Short"; Short.SetAttrs("Width2,ColorRED");
			
			// BARSSINCE(Long) < BARSSINCE(Short) holds when the M8C-above-M8O cross is the newer
			// one; the strict comparison leaves a bar with equal counts in neither band.
			FormulaData Long_Ep = FILLRGN(BARSSINCE(Long) < BARSSINCE(Short), 1, 0);
			Long_Ep.SetAttrs("ExtendLR,Brush#70008000");
			
			FormulaData Short_Ep = FILLRGN(BARSSINCE(Short) < BARSSINCE(Long), 1, 0);
			Short_Ep.SetAttrs("ExtendLR,Brush#70800000");
			
			return new FormulaPackage(new FormulaData[]{Long, Short, Long_Ep, Short_Ep});
		}
		
		public override string LongName
		{
			get { return "PaintBars"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
}
