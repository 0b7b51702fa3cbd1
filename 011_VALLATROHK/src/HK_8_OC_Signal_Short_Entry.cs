/*
 * Computes only the short half of HK_8_OC_Signal: a setup where the close crosses above the higher
 * of two N-period averages while M8O is above M8C, passed to SEQUENCE before M8C crosses above
 * M8O.
 */
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	
	public class HK_8_OC_Signal_Short_Entry : FormulaBase
	{
		public double N;
		
		public HK_8_OC_Signal_Short_Entry()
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
			
			FormulaData Event1_2 = CROSSABOVE(CLOSE,MAX(M8O,M8C)) & M8O>M8C;
			Event1_2.Name = "Event1"; 
			FormulaData Event3_4 = CROSSABOVE(M8C,M8O);
			Event3_4.Name = "Event2";
			
			// Event1 is given to SEQUENCE before Event2, the same order HK_8_OC_Signal uses for
			// its short signal.
			FormulaData Short1 = SEQUENCE(Event1_2,Event3_4);
			Short1.Name = "Signal"; Short1.SetAttrs("Width2,ColorRed");
			
			// Shades from 0 to 1 on bars where the signal equals 1.
			FormulaData Short2 = FILLRGN(Short1==1,1,0);
			Short2.SetAttrs("Brush#70800000");
						
			return new FormulaPackage(new FormulaData[]{Short1,Short2});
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
