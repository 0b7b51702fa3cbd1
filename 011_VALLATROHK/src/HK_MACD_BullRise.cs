/*
 * Marks the first bar on which a MACD-style line of the open/close midpoint is non-negative and
 * higher than on the previous bar. Here the four buckets hold data1 itself on qualifying bars and
 * 0 elsewhere, rather than a 0/1 flag. Because of that, the event is computed from a separately
 * rebuilt 0/1 condition.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_MACD_BullRise : FormulaBase
    {
        public double LENGTH1;
        public double LENGTH2;
        public double LENGTH3;
        
        public HK_MACD_BullRise() {
            AddParam("Length1","12");
            AddParam("Length2","26");
            AddParam("Length3","9");
        }
        
        public override FormulaPackage Run(IDataProvider DP) {
            
            DataProvider = DP;
            FormulaData Price = (O+C)/2;
            Price.Name = "Price";
            
            //加载输出数据
            FormulaData data1 = EMA(Price,LENGTH1) - MA(Price,LENGTH2);
            // data1 is a Length1 EMA minus a Length2 simple average of the midpoint.
            data1.Name = "data1";
            
            FormulaData data2 = EMA( (EMA(Price,LENGTH1) - EMA(Price,LENGTH2)),LENGTH3);
            data2.Name = "data2";
            data2.SetAttrs("colorBlue");
            
            //设置条件
            FormulaData Con1 = data1 >= 0;
            Con1.Name = "Con1";

            FormulaData Con2 = data1 <0;
            Con2.Name = "Con2";

            FormulaData Con3 = data1 > REF(data1,1);
            Con3.Name = "Con3";

            FormulaData Con4 = data1 < REF(data1,1);
            Con4.Name = "Con4";
            
            //采用绿色
            FormulaData BullRise = IF(Con1 & Con3, data1, 0);
            // Carrying data1 instead of 1 keeps each bucket at the line's height, so a rising bar
            // at 0.2 gives BullRise 0.2.
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");

            FormulaData BullFall = IF(Con1 & Con4, data1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");
             
            FormulaData BearFall = IF(Con2 & Con4, data1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");
             
            FormulaData BearRise = IF(Con2 & Con3, data1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");
            
            // The event fires on the first bar of a BullRise run.
            FormulaData Event = CROSSABOVE(IF(Con1 & Con3, 1, 0),0.5);
            // Event tests a fresh 0/1 flag rather than BullRise, because BullRise holds data1
            // values. At 0.2 it would stay below 0.5 and never cross. A move from 0.3 to 0.7
            // inside one run would cross without a new run starting.
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorLime");
            
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }
		
        public override string LongName { get { return "Event";}}
        public override string Description { get { return "";}}
    }
}
