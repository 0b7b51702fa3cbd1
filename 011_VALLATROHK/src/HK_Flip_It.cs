/*
 * Averages the highs and the lows over PERIOD bars and takes their midpoint. It returns +1 or -1
 * depending on whether the close is above that midpoint, plus two shaded regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Flip_It : FormulaBase {
		public double PERIOD;
		
		public HK_Flip_It() {
			AddParam("Period","10","0","100","",FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider= DP;
			FormulaData T=SUM(HIGH,PERIOD)/PERIOD;
			T.Name="T";
			FormulaData B=SUM(LOW,PERIOD)/PERIOD;
			B.Name="B";
			FormulaData A=(T+B)/2;
			A.Name="A";
			// A close equal to the midpoint A gives -1.
			FormulaData Rib=IF((A<CLOSE),1,-1);
			Rib.Name="Rib";
			FormulaData Bch=FILLRGN((A<CLOSE),1,0);
			Bch.SetAttrs("Brush#200000FF");
			// At equality neither region is filled.
			FormulaData Rch=FILLRGN((A>CLOSE),-1,0);
			Rch.SetAttrs("Brush#20FF0000");
			return new FormulaPackage(new FormulaData[]{Rib,Bch,Rch}, "");
		}

		public override string LongName {
			get {
				return "Ribbon";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
	}
}
