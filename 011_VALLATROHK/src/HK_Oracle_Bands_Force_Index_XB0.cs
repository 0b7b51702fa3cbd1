/*
 * Uses the same RAW and N-period EMA as XA0, but calls CROSS with 0 first and the EMA second, the
 * reverse of XA0's argument order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_XB0 : FormulaBase
    {
		public double N;
        public HK_Oracle_Bands_Force_Index_XB0()
        {
            // Declares N as an INT parameter with the values 3, 3 and 100. Run passes the field N
            // to EMA as its period.
            AddParam("N", "3", "3", "100", "", FormulaParamType.INT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			var _RAW = V * (C - REF(C,1));
			_RAW.Name = "RAW";
			var _Event = CROSS(0,EMA(_RAW, N));
			_Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] {_Event}, "");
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
