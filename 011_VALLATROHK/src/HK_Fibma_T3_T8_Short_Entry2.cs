/*
 * Computes the same smoothed line A1 and the same pair of EMA-chain lines as the T3 entry formula,
 * but returns an Event series for A1 crossing below T8. T8 is built from six chained 8-period
 * EMAs, so it reacts more slowly than T3.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Fibma_T3_T8_Short_Entry2 : FormulaBase {
		public double TYPE1;
		
		public HK_Fibma_T3_T8_Short_Entry2() {
			AddParam("Type1","4","0","7","",FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider= DP;
			// The nested IFs test TYPE1 from 1 upward. For example, 6 yields (HIGH+LOW)/2, and 0
			// reaches the last branch, (OPEN+HIGH+LOW+CLOSE)/4.
			FormulaData Data=IF(TYPE1==1,OPEN,IF(TYPE1==2,HIGH,IF(TYPE1==3,LOW,IF(TYPE1==4,CLOSE,IF(TYPE1==5,(OPEN+CLOSE)/2,IF(TYPE1==6,(HIGH+LOW)/2,IF(TYPE1==7,(HIGH+LOW+CLOSE)/3,(OPEN+HIGH+LOW+CLOSE)/4)))))));
			Data.Name="Data";
			FormulaData A1=(Data*0.85394+REF(Data,1)*0.78612+REF(Data,2)*0.61904+REF(Data,3)*0.5+REF(Data,4)*0.38235+REF(Data,5)*0.23636+REF(Data,6)*0.14606+REF(Data,7)*0.09027)/3.61414;
			A1.Name="A1";
			A1.SetAttrs(" Width2,ColorBlue");
			FormulaData e1=EMA(A1,3);
			e1.Name="e1";
			FormulaData e2=EMA(e1,3);
			e2.Name="e2";
			FormulaData e3=EMA(e2,3);
			e3.Name="e3";
			FormulaData e4=EMA(e3,3);
			e4.Name="e4";
			FormulaData e5=EMA(e4,3);
			e5.Name="e5";
			FormulaData e6=EMA(e5,3);
			e6.Name="e6";
			// Each EMA here feeds the next, so e6a has been smoothed six times with period 8.
			FormulaData e1a=EMA(A1,8);
			e1a.Name="e1a";
			FormulaData e2a=EMA(e1a,8);
			e2a.Name="e2a";
			FormulaData e3a=EMA(e2a,8);
			e3a.Name="e3a";
			FormulaData e4a=EMA(e3a,8);
			e4a.Name="e4a";
			FormulaData e5a=EMA(e4a,8);
			e5a.Name="e5a";
			FormulaData e6a=EMA(e5a,8);
			e6a.Name="e6a";
			FormulaData c1=-0.236029032;
			c1.Name="c1";
			FormulaData c2=1.853859095999999999;
			c2.Name="c2";
			FormulaData c3=-4.853631096;
			c3.Name="c3";
			FormulaData c4=4.235801031999999995;
			c4.Name="c4";
			// Because c1+c2+c3+c4 = 1, a steady A1 of 50 gives T8 = 50.
			FormulaData T8=c1*e6a+c2*e5a+c3*e4a+c4*e3a;
			T8.Name="T8";
			T8.SetAttrs("Width2,ColorBlue");
			FormulaData T3=c1*e6+c2*e5+c3*e4+c4*e3;
			T3.Name="T3";
			T3.SetAttrs("width2,ColorBlue");
			// This cross against T8, not T3, is the only output.
			FormulaData Event=CROSSBELOW(A1,T8);
			Event.Name="Event";
			Event.SetAttrs("width2,ColorRed");
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		public override string LongName {
			get {
				return "Event";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
	}
}
