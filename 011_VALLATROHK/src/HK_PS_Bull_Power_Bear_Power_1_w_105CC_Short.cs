/*
 * Same TD trend filter and a/b conditions as the Long script, but Event is taken from Short. It
 * fires where the Short state, which needs fewer bars since b than since a and a negative TD,
 * crosses 0.5.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_1_w_105CC_Short : FormulaBase
	{
		// Inputs
		public double N;
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
		public HK_PS_Bull_Power_Bear_Power_1_w_105CC_Short()
		{
			AddParam("N","14","3","100","",FormulaParamType.Integer);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));TD.Name="TD";TD.SetAttrs("colorstick");
			FormulaData a = H - EMA(C, 13) > 0 - (L - EMA(C, 13));a.Name="a";
			// The test reduces to H + L < 2 × EMA(C,13). With an EMA of 100, H 101 and L 97, -3 <
			// -1, so b is true.
			FormulaData b = L - EMA(C, 13) < 0 - (H - EMA(C, 13));b.Name="b";
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & (TD > 0);Long.Name="Long";Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & (TD < 0);Short.Name="Short";Short.SetAttrs("ColorRed");
			FormulaData e = FILLRGN(Long > 0, 0, Long);e.SetAttrs("Brush#50008000");
			FormulaData e1 = FILLRGN(Short > 0, 0, Short);e1.SetAttrs("Brush#50800000");
			// Crossing is checked on Short instead of Long; everything else matches the Long
			// script.
			FormulaData Event = CROSS(Short,0.5);Event.Name="Event";
			
			return new FormulaPackage(new FormulaData[] { 
				e, e1, Event }, @"");
		}
	}
}
