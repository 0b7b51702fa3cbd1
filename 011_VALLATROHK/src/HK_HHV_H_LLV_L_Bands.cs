/*
 * Draws a channel from the highest high and the lowest low of the previous N bars, with a middle
 * line halfway between them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]	
	public class HK_HHV_H_LLV_L_Bands : JalveVel.Edge.Scripting.FormulaBase
	{
		// parmas are added to the constructor
    	public double N;

	
		public HK_HHV_H_LLV_L_Bands()
		{
			AddParam("n", "7", "2", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			

			// The one-bar shift leaves the current bar out. With n = 7, HB on bar t is the top of
			// the highs from t-7 to t-1, so a new high can close above it.
			FormulaData HB = REF(HHV(H, N),1); HB.SetAttrs("Width2,ColorRed"); HB.Name = "HB";
			FormulaData LB = REF(LLV(L, N),1); LB.SetAttrs("Width2,ColorGreen"); LB.Name = "LB"; 
			// For example, HB = 120 and LB = 100 give MB = 110.
			FormulaData MB = (HB + LB) / 2; MB.SetAttrs("Width2,ColorBlue"); MB.Name = "MB";
			
			return new FormulaPackage(new FormulaData[] { HB, LB, MB }, "");
		}

		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }	
	}
}
