/*
 * Builds one trend line that follows a level under recent lows while CCI is positive and a level
 * over recent highs while CCI is negative. When CCI is exactly zero it uses the close.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;




namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Magic_Trend : FormulaBase
	{
        public double N;
		public double N2;

		public HK_Magic_Trend() {
            this.AddParam("N", "50", "2", "500", "", FormulaParamType.Normal);
			this.AddParam("N2", "5", "2", "100", "", FormulaParamType.Normal);
		}


		public override FormulaPackage Run(IDataProvider DP)
		{

			this.DataProvider = DP;
			FormulaData A1 = FML(DP, "CCI(N)[CCI]");A1.Name = "A1";
		    // mh is the highest low of the last four bars less ATR(N2). ml is the lowest high plus
		    // ATR(N2).
		    FormulaData mh = MAX(L, HHV(L,4))-ATR(N2);mh.Name = "mh";
		    FormulaData ml = MIN(H, LLV(H,4))+ATR(N2);ml.Name = "ml";
		    // Each branch keeps the better of the current and prior level. For example, mh values
		    // of 98 then 97 give 98. The comparison is with the prior mh or ml, not with the prior
		    // MT.
		    FormulaData MT = IF(A1>0,MAX(mh,REF(mh,1)),IF(A1<0,MIN(ml,REF(ml,1)),C));
		    MT.Name = "MT";MT.SetAttrs("Width2,ColorBlack");
			return new FormulaPackage(new FormulaData[]{MT,},"");
		}

		public override string LongName
		{
			get { return ""; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
