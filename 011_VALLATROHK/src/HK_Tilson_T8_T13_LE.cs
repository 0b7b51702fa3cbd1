/*
 * Computes the same two six-stage EMA blends of the bar's four-price average as the plain T8_T13
 * formula, with 8-bar and 13-bar periods. It returns only the CROSS of the 8-bar line against the
 * 13-bar line instead of the lines themselves.
 */
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Tilson_T8_T13_LE : JalveVel.Edge.Scripting.FormulaBase
	{
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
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
			// These weights add to 1.0 (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032),
			// so a price held flat at P ends as P once the chains settle.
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
			// Plot attributes are set even though T13 and T8 are not in the returned package; only
			// their values feed the cross below.
			T13.SetAttrs("Width2,ColorBlue");
			JalveVel.Edge.Scripting.FormulaData T8=c1*e6+c2*e5+c3*e4+c4*e3;
			T8.Name="T8";
			T8.SetAttrs("Width2,ColorCyan");
			// Argument order is the one difference from the SE formula, which calls CROSS(T13,T8).
			// Swapping the arguments reverses which line must pass the other.
			JalveVel.Edge.Scripting.FormulaData Event=CROSS(T8,T13);
			Event.Name="Event";
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{Event}, "");
		}
		public override string LongName
		{
			get { return "Event"; }
		}
		public override string Description
		{
			get { return ""; }
		}
	}
}
