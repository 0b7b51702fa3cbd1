/*
 * Multiplies volume by the change in close, smooths the result with a fast EMA and a slow EMA, and
 * plots their ratio. The area between the ratio and zero is shaded in one brush when positive and
 * another when negative.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Force_2_Divided_Force_13 : FormulaBase {
		public double N1;
		public double N2;
		
		public HK_Force_2_Divided_Force_13() {
			AddParam("N1","2","2","100","",FormulaParamType.Integer);
			AddParam("N2","13","4","100","",FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider= DP;
			// RAW is signed: a falling close makes it negative, whatever the volume.
			FormulaData RAW=V*(C-REF(C,1));
			RAW.Name="RAW";
			FormulaData FI1=EMA(RAW,N1);
			FI1.Name="FI1";
			FI1.SetAttrs("ColorGreen");
			FormulaData FI2=EMA(RAW,N2);
			FI2.Name="FI2";
			FI2.SetAttrs("ColorRed");
			// With FI1 = 200 and FI2 = 100, D = 2. If the two EMAs differ in sign, D is negative.
			FormulaData D=FI1/FI2;
			D.Name="D";
			D.SetAttrs("Width2,ColorBlack");
			// P shades from D down to 0 only on bars where D is positive.
			FormulaData P=FILLRGN(D>0,D,0);
			P.SetAttrs("Brush#66008000");
			FormulaData M=FILLRGN(D<0,D,0);
			M.SetAttrs("Brush#66800000");
			return new FormulaPackage(new FormulaData[]{D,P,M}, "");
		}

		public override string LongName {
			get {
				return "Osc";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
	}
}
