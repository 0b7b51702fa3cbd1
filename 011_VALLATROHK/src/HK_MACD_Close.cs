/*
 * Builds an oscillator display from closing prices. data1 is sorted into four buckets by sign and
 * one-bar direction, each holding data1 on its own bars and 0 elsewhere, and each is shaded as a
 * region against zero. Upper and Lower bound the EMA difference with a 34-bar band. The returned
 * package carries data2, the four buckets, the two band lines and the four fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_MACD_Close : FormulaBase
    {
        public double LENGTH1;
        public double LENGTH2;
        public double LENGTH3;
        
        public HK_MACD_Close() {
            AddParam("Length1","12");
            AddParam("Length2","26");
            AddParam("Length3","9");
        }
        
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            FormulaData Price = CLOSE;
            Price.Name = "Price";
            
            //加载输出数据
            FormulaData data1 = EMA(Price,LENGTH1) - MA(Price,LENGTH2);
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
            

            
            // On each bar at most one bucket is non-zero, since Con1/Con2 and Con3/Con4 are
            // exclusive pairs. A bar equal to its predecessor leaves all four at 0.
            FormulaData BullRise = IF(Con1 & Con3, data1, 0);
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
            
            // Both bands centre on a 34-bar EMA of the Length1-minus-Length2 EMA difference and
            // offset it by 1.3185 times its 34-bar standard deviation. The 34 is fixed, and
            // Length3 does not change it. Example: centre 0.5 and deviation 0.2 give Upper 0.7637
            // and Lower 0.2363.
            FormulaData Upper = EMA(EMA(Price,LENGTH1) - EMA(Price,LENGTH2),34) + 1.3185 * STD(EMA(Price,LENGTH1) - EMA(Price,LENGTH2),34);
            Upper.Name = "Upper";
            Upper.SetAttrs("Width2,colorViolet");
            
            FormulaData Lower = EMA(EMA(Price,LENGTH1) - EMA(Price,LENGTH2),34) - 1.3185 * STD(EMA(Price,LENGTH1) - EMA(Price,LENGTH2),34);
            Lower.Name = "Lower";
            Lower.SetAttrs("Width2,ColorViolet");

            
            
            // Each FILLRGN pairs one bucket with the 0 level under a constant condition of 1, and
            // the Brush attribute sets that region's colour.
            FormulaData Brush1 = FILLRGN(1, BullRise, 0);
            Brush1.SetAttrs("Brush#5000FF00");
            FormulaData Brush2 = FILLRGN(1, BullFall, 0);
            Brush2.SetAttrs("Brush#50006400");
            
            FormulaData Brush3 = FILLRGN(1, BearRise, 0);
            Brush3.SetAttrs("Brush#508B0000");
             
            FormulaData Brush4 = FILLRGN(1, BearFall, 0);
            Brush4.SetAttrs("Brush#50FF0000");
            // data1 itself is not in the array, but the four buckets together equal it on every
            // bar where it changed from the bar before.
            return new FormulaPackage(new FormulaData[] {data2,BullRise,BullFall,BearFall,BearRise, Upper, Lower, Brush1,Brush2,Brush3,Brush4}, "");
        }
		
        /// <summary>
        /// Reports "Osc", matching the oscillator series this class returns rather than a single
        /// Event.
        /// </summary>
        public override string LongName { get { return "Osc";}}
        public override string Description { get { return "";}}
    }
}
