/*
 * Computes the weighted KST blend, an upper and a lower zone placed 1.3185 STD units either side
 * of MA(KST, 34), and a period-2 Signal, and returns all four series.
 */
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{ 
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Pring_KST_10_15_20_30_Value: JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Pring_KST_10_15_20_30_Value ()
        {
		}
		
		public override JalveVel.Edge.Scripting.FormulaPackage Run (IDataProvider DP)
		{
			this.DataProvider = DP;
			// The weights 1 + 2 + 3 + 4 = 10, so this is a weighted mean. For example, terms of 2,
			// 4, 6 and 8 give 6.
			var KST = (EMA(ROR(C, 10), 10) * 1 + EMA(ROR(C, 15), 10) * 2 + EMA(ROR(C, 20), 15) * 3 + EMA(ROR(C, 30), 20) * 4) / 10;
			KST.Name = "KST";
			KST.SetAttrs("Width2,ColorGreen");

			// UZ and LZ mirror each other about MA(KST, 34). With MA at 5 and STD at 2, they come
			// to 7.637 and 2.363.
			var UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");

			var LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");


			var Signal = MA(KST, 2); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");

			
			// LongName reports "KST", the name of the first series in this array.
			return new JalveVel.Edge.Scripting.FormulaPackage(new[] {KST, UZ, LZ, Signal}, "");
		}

        public override string LongName
        {
			get
            {
				return "KST";
            }
        }
        public override string Description
        {
			get
            {
				return "";
            }
        }
    }
}
