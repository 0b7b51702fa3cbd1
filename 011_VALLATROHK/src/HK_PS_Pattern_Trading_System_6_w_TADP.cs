/*
 * Classifies each bar by where CLOSE sits against ML1 and ML2, which are MA(CLOSE, 50) and
 * MA(CLOSE, 200), and sums six IF terms into TD. Long and Short are gated on TD's sign plus the
 * BARSSINCE order of a and b. Run returns the Long and Short series themselves with their two fill
 * regions, and no event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK 
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_6_w_TADP : FormulaBase
    {
        public HK_PS_Pattern_Trading_System_6_w_TADP()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
			this.DataProvider = DP;
			var ML1 =  MA(CLOSE,50);ML1.Name = "ML1";
			var ML2 =  MA(CLOSE,200);ML2.Name = "ML2";
			var RecP =  IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1,1,0);RecP.Name="RecP";RecP.SetAttrs("ColorLightGreen");
			var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1,-1, 0);WarnP.Name="WarnP";WarnP.SetAttrs("ColorOrange");
			var AcumP =IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1,2,0);AcumP.Name="AcumP";AcumP.SetAttrs("ColorGreen");
			var DispP =IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1,-2,0);DispP.Name="DispP";DispP.SetAttrs("ColorRed");
			var BullP =IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1,3,0);BullP.Name="BullP";BullP.SetAttrs("ColorDarkGreen");
			var BearP =IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1,-3,0);BearP.Name="BearP";BearP.SetAttrs("ColorDarkRed");
			// The six terms cover the six strict orderings of CLOSE, ML1 and ML2, so at most one
			// is nonzero. With ML1 < ML2 and CLOSE above both, only AcumP fires and TD is 2; any
			// equality leaves TD at 0.
			var TD = RecP + WarnP + AcumP + DispP + BullP + BearP;TD.Name="TD";
			var a = H > REF(H , 1) & L > REF(L , 1);a.Name="a";
			var b = H < REF(H , 1) & L < REF(L , 1);b.Name="b";
			var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;Long.Name="Long";Long.SetAttrs("ColorGreen");
			var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;Short.Name="Short";Short.SetAttrs("ColorRed");
			var Q_A = FILLRGN((Long > 0) , 0 , Long);Q_A.SetAttrs("Brush#50008000");
			var Q_B = FILLRGN((Short > 0) , 0 , Short);Q_B.SetAttrs("Brush#50800000");
			return new FormulaPackage( new FormulaData[]{Long,Short,Q_A,Q_B} , "" );

		}
		
		public override string LongName
		{
			get
			{
				return "System";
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
