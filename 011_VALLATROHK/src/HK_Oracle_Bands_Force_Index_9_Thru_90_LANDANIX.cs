/*
 * Turns RAW, which is V times C minus REF(C,1), into ten 0/1 flags, one for each EMA period from 9
 * to 90 in steps of 9. It sums the flags into Total and smooths Total with a 3-bar MA into TotalA.
 * Only Event is returned, marking where Total crosses above TotalA.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_9_Thru_90_LANDANIX : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			var _RAW = V * (C - REF(C,1));
			_RAW.Name = "RAW";
			var _A5 = IF(EMA(_RAW, 9)>=0,1,0);
			_A5.Name = "A5";
			var _A10 = IF(EMA(_RAW, 18)>=0,1,0);
			_A10.Name = "A10";
			var _A15 = IF(EMA(_RAW, 27)>=0,1,0);
			_A15.Name = "A15";
			var _A20 = IF(EMA(_RAW, 36)>=0,1,0);
			_A20.Name = "A20";
			var _A25 = IF(EMA(_RAW, 45)>=0,1,0);
			_A25.Name = "A25";
			var _A30 = IF(EMA(_RAW, 54)>=0,1,0);
			_A30.Name = "A30";
			var _A35 = IF(EMA(_RAW, 63)>=0,1,0);
			_A35.Name = "A35";
			var _A40 = IF(EMA(_RAW, 72)>=0,1,0);
			_A40.Name = "A40";
			var _A45 = IF(EMA(_RAW, 81)>=0,1,0);
			_A45.Name = "A45";
			var _A50 = IF(EMA(_RAW, 90)>=0,1,0);
			_A50.Name = "A50";
			// Each flag is 1 when its EMA is zero or above, so Total runs from 0 to 100 in steps
			// of 10; seven non-negative EMAs and three negative ones give 70.
			var _Total = ((((((((((_A5+_A10 )+_A15 )+_A20 )+_A25 )+_A30 )+_A35 )+_A40 )+_A45 )+_A50 )*10);
			_Total.Name = "Total";
			_Total.SetAttrs("Width2,ColorBlack");
			var _TotalA = MA(_Total, 3);
			_TotalA.Name = "TotalA";
			_TotalA.SetAttrs("Width2,ColorRed");
			// For example, Total values of 60, 60, 60 and then 80 make TotalA go from 60 to about
			// 66.7, so Total moves from equal to above it.
			var _Event = CROSSABOVE(_Total,_TotalA);
			_Event.Name = "Event";
			_Event.SetAttrs("width2,colorGreen");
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
