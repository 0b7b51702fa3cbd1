/*
 * Detects two-step patterns between the N-period averages of opens (M8O) and closes (M8C). Each
 * signal passes SEQUENCE a setup event first and a crossover of the averages second, and gets a
 * shaded band on bars where it equals 1. The short and long halves are also computed on their own
 * in HK_8_OC_Signal_Short_Entry and HK_8_OC_Signal_Long_Entry.
 */
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_8_OC_Signal
	/// </summary>
	
	[JalveVel.Edge.UserCategory("HK")]
	
	public class HK_8_OC_Signal : FormulaBase
	{
		public double N;
		
		public HK_8_OC_Signal()
		{
			AddParam("N", "8", "0", "100","",FormulaParamType.ePeriod);
		}

		//must override
		public override FormulaPackage Run(IDataProvider DP)
		{			
			//must be always set at the beginning of each run
			DataProvider = DP;			

			FormulaData M8O = MA(OPEN, N);
			M8O.Name = "M8O";
			
			FormulaData M8C = MA(CLOSE, N);
			M8C.Name = "M8C";
			
			// C# binds > tighter than &, so this joins the crossing with (M8O > M8C): the close
			// crosses above the higher average while the open average is on top.
			FormulaData Event1_2 = CROSSABOVE(CLOSE,MAX(M8O,M8C)) & M8O>M8C;
			Event1_2.Name = "Event1"; 
			FormulaData Event3_4 = CROSSABOVE(M8C,M8O);
			Event3_4.Name = "Event2";
			
			FormulaData Short1 = SEQUENCE(Event1_2,Event3_4);
			Short1.Name = "ShortSignal"; Short1.SetAttrs("Width2,ColorRed");
			
			FormulaData Short2 = FILLRGN(Short1==1,1,0);
			Short2.SetAttrs("Brush#70800000");
			
			// Mirror of the short setup: the close crosses below the lower average while M8C is
			// above M8O, and M8O crossing above M8C is the second event.
			FormulaData Event3_4_1 = CROSSBELOW(CLOSE,MIN(M8O,M8C)) & M8C>M8O;
			Event3_4_1.Name = "Event3";
			FormulaData Event1_2_2 = CROSSABOVE(M8O,M8C);
			Event1_2_2.Name = "Event4";
			
			
			FormulaData Long1 = SEQUENCE(Event3_4_1,Event1_2_2);
			Long1.Name = "LongSignal"; Long1.SetAttrs("Width2,ColorGreen");
			
			FormulaData Long2 = FILLRGN(Long1==1,1,0);
			Long2.SetAttrs("Brush#70008000");

			return new FormulaPackage(new FormulaData[]{Short1,Short2,Long1,Long2});
		}
		
		public override string LongName
		{
			get { return "Signal"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
}
