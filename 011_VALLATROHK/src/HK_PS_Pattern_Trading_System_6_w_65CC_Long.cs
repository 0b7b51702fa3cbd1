/*
 * Marks long-side events: TD scores each bar -1, 1 or 0 against MA(C, 65), Long needs a positive
 * TD and an a-condition more recent than b, and Run returns two fill regions plus B_SEL, the CROSS
 * of Long over 0.5.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK 
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_6_w_65CC_Long : FormulaBase
    {
        public HK_PS_Pattern_Trading_System_6_w_65CC_Long()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
			this.DataProvider = DP;
			// The -1 test runs first, so 1 comes only when that test fails.
			var TD = IF((SUM((C < MA(C , 65)) , 5) > 4) , -1 , IF((SUM((C > MA(C , 65)) , 5) > 4) , 1 , 0));TD.Name="TD";TD.SetAttrs("colorstick");
			var a = H > REF(H , 1) & L > REF(L , 1);a.Name="a";
			var b = H < REF(H , 1) & L < REF(L , 1);b.Name="b";
			var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;Long.Name="Long";Long.SetAttrs("ColorGreen");
			var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;Short.Name="Short";Short.SetAttrs("ColorRed");
			var Q_A = FILLRGN((Long > 0) , 0 , Long);Q_A.SetAttrs("Brush#50008000");
			var Q_B = FILLRGN((Short > 0) , 0 , Short);Q_B.SetAttrs("Brush#50800000");
			// Long is a comparison result, so 0.5 lies between its false and true values.
			var B_SEL = CROSS(Long , 0.5);B_SEL.Name="Event";
			return new FormulaPackage( new FormulaData[]{Q_A,Q_B,B_SEL} , "" );

		}
		
		public override string LongName
		{
			get
			{
				return "Event";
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
