/*
 * Plots each bar's range as a fraction of high plus low, with its N-bar smoothed line. It shades
 * the gap where one line is above the other, and draws zones around the 34-bar mean of the ratio.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]	
	public class HK_High_Low_ratio : JalveVel.Edge.Scripting.FormulaBase
	{
    	public double N;

		public HK_High_Low_ratio()
		{
			AddParam("N", "10", "2", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// For H = 110 and L = 90, the ratio is 20 / 200 = 0.1. It is 0 on a bar whose high
			// equals its low.
			FormulaData A = (HIGH - LOW) / (HIGH + LOW); A.Name = "A"; A.SetAttrs("Color.Blue");
			FormulaData A1 = SMA(A,N); A1.Name = "A1"; A1.SetAttrs("Color.Red"); 
			
			FormulaData A_A1_Region1 = FILLRGN(A>A1,A,A1); A_A1_Region1.SetAttrs("Brush#50FF0000");
			FormulaData A_A1_Region2 = FILLRGN(A<A1,A1,A); A_A1_Region2.SetAttrs("Brush#504169E1");
			
			// For example, a mean of 0.02 and a deviation of 0.01 give an upper zone of 0.033185
			// and a lower zone of 0.006815.
			FormulaData _2stdUp = MA(A,34) + 1.3185 * STD(A,34); _2stdUp.Name = "UpperZone"; _2stdUp.SetAttrs("width2,colorViolet");						
			FormulaData _2stdDn = MA(A, 34) - 1.3185 * STD(A, 34); _2stdDn.Name = "LowerZone"; _2stdDn.SetAttrs("width2,colorViolet");									
			
			return new FormulaPackage(new FormulaData[] { A, A1, A_A1_Region1, A_A1_Region2, _2stdUp, _2stdDn }, "");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }	
	}
}
