/*
 * Uses the same WMA pipeline as the Wilders T3_T5 formula, but the second chain has 8-bar stages.
 * The returned pair is therefore a 3-bar blend and an 8-bar blend of the bar's four-price average.
 * The 8-bar line is named T5, while LongName reads T3_T8.
 */
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Tilson_Wilders_T3_T8 : JalveVel.Edge.Scripting.FormulaBase
	{
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			JalveVel.Edge.Scripting.FormulaData A1=(O+H+L+C)/4.0;
			A1.Name="A1";
			JalveVel.Edge.Scripting.FormulaData e1=WMA(A1,3.0);
			e1.Name="e1";
			JalveVel.Edge.Scripting.FormulaData e2=WMA(e1,3.0);
			e2.Name="e2";
			JalveVel.Edge.Scripting.FormulaData e3=WMA(e2,3.0);
			e3.Name="e3";
			JalveVel.Edge.Scripting.FormulaData e4=WMA(e3,3.0);
			e4.Name="e4";
			JalveVel.Edge.Scripting.FormulaData e5=WMA(e4,3.0);
			e5.Name="e5";
			JalveVel.Edge.Scripting.FormulaData e6=WMA(e5,3.0);
			e6.Name="e6";
			// The second chain starts from A1 again with 8-bar WMA stages and does not reuse any
			// 3-bar stage.
			JalveVel.Edge.Scripting.FormulaData e1a=WMA(A1,8.0);
			e1a.Name="e1a";
			JalveVel.Edge.Scripting.FormulaData e2a=WMA(e1a,8.0);
			e2a.Name="e2a";
			JalveVel.Edge.Scripting.FormulaData e3a=WMA(e2a,8.0);
			e3a.Name="e3a";
			JalveVel.Edge.Scripting.FormulaData e4a=WMA(e3a,8.0);
			e4a.Name="e4a";
			JalveVel.Edge.Scripting.FormulaData e5a=WMA(e4a,8.0);
			e5a.Name="e5a";
			JalveVel.Edge.Scripting.FormulaData e6a=WMA(e5a,8.0);
			e6a.Name="e6a";
			// The weights sum to 1.0 (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032), so
			// a flat input is returned unchanged.
			JalveVel.Edge.Scripting.FormulaData c1=(JalveVel.Edge.Scripting.FormulaData)(-0.236029032);
			c1.Name="c1";
			JalveVel.Edge.Scripting.FormulaData c2=(JalveVel.Edge.Scripting.FormulaData)(1.853859096);
			c2.Name="c2";
			JalveVel.Edge.Scripting.FormulaData c3=(JalveVel.Edge.Scripting.FormulaData)(-4.853631096);
			c3.Name="c3";
			JalveVel.Edge.Scripting.FormulaData c4=(JalveVel.Edge.Scripting.FormulaData)(4.235801032);
			c4.Name="c4";
			// Named T5, but holds the 8-bar blend; it is drawn red and listed first in the
			// package.
			JalveVel.Edge.Scripting.FormulaData T5=c1*e6a+c2*e5a+c3*e4a+c4*e3a;
			T5.Name="T5";
			T5.SetAttrs("Width2,ColorRed");
			JalveVel.Edge.Scripting.FormulaData T3=c1*e6+c2*e5+c3*e4+c4*e3;
			T3.Name="T3";
			T3.SetAttrs("Width2,ColorGreen");
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{T5,T3}, "");
		}
		public override string LongName
		{
			get { return "T3_T8"; }
		}
		public override string Description
		{
			get { return ""; }
		}
	}
}
