/*
 * Builds two smoothed price lines from each bar's average of open, high, low and close, and
 * returns both for plotting. Each line runs that average through six chained EMA stages, one chain
 * at 8 bars and one at 13 bars. It then mixes the last four stages of each chain with one shared
 * set of weights.
 */
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Tilson_T8_T13 : JalveVel.Edge.Scripting.FormulaBase
	{
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// Mean of the four price fields per bar. For example, O=10, H=12, L=8, C=10 gives 10.
			// Both chains start from this same series.
			JalveVel.Edge.Scripting.FormulaData A1=(O+H+L+C)/4.0;
			A1.Name="A1";
			JalveVel.Edge.Scripting.FormulaData e1=EMA(A1,8.0);
			e1.Name="e1";
			JalveVel.Edge.Scripting.FormulaData e2=EMA(e1,8.0);
			e2.Name="e2";
			JalveVel.Edge.Scripting.FormulaData e3=EMA(e2,8.0);
			e3.Name="e3";
			JalveVel.Edge.Scripting.FormulaData e4=EMA(e3,8.0);
			e4.Name="e4";
			JalveVel.Edge.Scripting.FormulaData e5=EMA(e4,8.0);
			e5.Name="e5";
			JalveVel.Edge.Scripting.FormulaData e6=EMA(e5,8.0);
			e6.Name="e6";
			JalveVel.Edge.Scripting.FormulaData e1a=EMA(A1,13.0);
			e1a.Name="e1a";
			JalveVel.Edge.Scripting.FormulaData e2a=EMA(e1a,13.0);
			e2a.Name="e2a";
			JalveVel.Edge.Scripting.FormulaData e3a=EMA(e2a,13.0);
			e3a.Name="e3a";
			JalveVel.Edge.Scripting.FormulaData e4a=EMA(e3a,13.0);
			e4a.Name="e4a";
			JalveVel.Edge.Scripting.FormulaData e5a=EMA(e4a,13.0);
			e5a.Name="e5a";
			JalveVel.Edge.Scripting.FormulaData e6a=EMA(e5a,13.0);
			e6a.Name="e6a";
			// The four weights sum to exactly 1.0, so once every stage has settled on a flat price
			// P, the result is P again. Only e3 to e6 of each chain are weighted; e1 and e2 only
			// feed them.
			JalveVel.Edge.Scripting.FormulaData c1=(JalveVel.Edge.Scripting.FormulaData)(-0.236029032);
			c1.Name="c1";
			JalveVel.Edge.Scripting.FormulaData c2=(JalveVel.Edge.Scripting.FormulaData)(1.853859096);
			c2.Name="c2";
			JalveVel.Edge.Scripting.FormulaData c3=(JalveVel.Edge.Scripting.FormulaData)(-4.853631096);
			c3.Name="c3";
			JalveVel.Edge.Scripting.FormulaData c4=(JalveVel.Edge.Scripting.FormulaData)(4.235801032);
			c4.Name="c4";
			JalveVel.Edge.Scripting.FormulaData T13=c1*e6a+c2*e5a+c3*e4a+c4*e3a;
			T13.Name="T13";
			T13.SetAttrs("Width2,ColorBlue");
			JalveVel.Edge.Scripting.FormulaData T8=c1*e6+c2*e5+c3*e4+c4*e3;
			T8.Name="T8";
			T8.SetAttrs("Width2,ColorCyan");
			// The series are returned in the order T13, then T8.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{T13,T8}, "");
		}
		public override string LongName
		{
			get { return "T8_T13"; }
		}
		public override string Description
		{
			get { return ""; }
		}
	}
}
