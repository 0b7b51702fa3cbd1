/*
 * Computes only the long half of HK_8_OC_Signal: a setup where the close crosses below the lower
 * of two N-period averages while M8C is above M8O, passed to SEQUENCE before the crossover of M8O
 * above M8C.
 */
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_8_OC_Signal_Long_Entry
	/// </summary>
	
	[JalveVel.Edge.UserCategory("HK")]
	
	public class HK_8_OC_Signal_Long_Entry : FormulaBase
	{
		public double N;
		
		public HK_8_OC_Signal_Long_Entry()
		{
			AddParam("N", "8", "0", "100","",FormulaParamType.ePeriod);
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
			
			
			// C# evaluates M8C>M8O before &, so the comparison is a separate series joined to the
			// crossing.
			FormulaData Event3_4_1 = CROSSBELOW(CLOSE,MIN(M8O,M8C)) & M8C>M8O;
			Event3_4_1.Name = "Event1";
			FormulaData Event1_2_2 = CROSSABOVE(M8O,M8C);
			Event1_2_2.Name = "Event2";
			
			
			FormulaData Long1 = SEQUENCE(Event3_4_1,Event1_2_2);
			Long1.Name = "Signal"; Long1.SetAttrs("Width2,ColorGreen");
			
			// Shades from 0 to 1 on bars where the signal equals 1.
			FormulaData Long2 = FILLRGN(Long1==1,1,0);
			Long2.SetAttrs("Brush#70008000");
						
			return new FormulaPackage(new FormulaData[]{Long1,Long2});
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
