/*
 * Builds the same ten-oscillator breadth score as its sibling, but with EMA period pairs 3/5 and
 * 5/10, then stepping by five up to 45/50. In each PPO name the suffix equals the slower period.
 * Each oscillator at or above zero adds 10 to Total, which ranges from 0 to 100. TotalA applies MA
 * over 3 to Total. The returned Event is CROSSABOVE of Total against TotalA, coloured green, which
 * is the opposite direction to the CROSSBELOW variant. Run relies on nothing but the DataProvider
 * it sets first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using EdgeLib = JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// This is the same HK category as the other formulas here, so all three are grouped together.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_5_Thru_50_LANDANIX : FormulaBase
    {
        /// <summary>
        /// The constructor is empty, and all state comes from the provider handed to Run.
        /// </summary>
        public HK_Oracle_Bands_PPO_v1_5_Thru_50_LANDANIX()
        {
        }

        /// <summary>
        /// Worked case: if PPO5 through PPO30 are non-negative and the four slowest are negative,
        /// six flags are set and Total is 60. Total changes only in multiples of 10, so the
        /// three-bar smoothing in TotalA is what gives Total a line it can move across.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must precede the series expressions, which are built immediately after it from
            // the provider's data.
            this.DataProvider = DP;
            
//@PPO5:=((EMA(CLOSE,3)-EMA(CLOSE,5))/EMA(CLOSE,5))*100;
FormulaData PPO5 = (EMA(CLOSE,3d) - EMA(CLOSE,5d))/EMA(CLOSE,5d) * 100d; PPO5.Name = "PPO5";
//@PPO10:=((EMA(CLOSE,5)-EMA(CLOSE,10))/EMA(CLOSE,10))*100;
FormulaData PPO10 = (EMA(CLOSE,5d) - EMA(CLOSE,10d))/EMA(CLOSE,10d) * 100d; PPO10.Name = "PPO10";
//@PPO15:=((EMA(CLOSE,10)-EMA(CLOSE,15))/EMA(CLOSE,15))*100;
FormulaData PPO15 = (EMA(CLOSE,10d) - EMA(CLOSE,15d))/EMA(CLOSE,15d) * 100d; PPO15.Name = "PPO15";
//@PPO20:=((EMA(CLOSE,15)-EMA(CLOSE,20))/EMA(CLOSE,20))*100;
FormulaData PPO20 = (EMA(CLOSE,15d) - EMA(CLOSE,20d))/EMA(CLOSE,20d) * 100d; PPO20.Name = "PPO20";
//@PPO25:=((EMA(CLOSE,20)-EMA(CLOSE,25))/EMA(CLOSE,25))*100;
FormulaData PPO25 = (EMA(CLOSE,20d) - EMA(CLOSE,25d))/EMA(CLOSE,25d) * 100d; PPO25.Name = "PPO25";
//@PPO30:=((EMA(CLOSE,25)-EMA(CLOSE,30))/EMA(CLOSE,30))*100;
FormulaData PPO30 = (EMA(CLOSE,25d) - EMA(CLOSE,30d))/EMA(CLOSE,30d) * 100d; PPO30.Name = "PPO30";
//@PPO35:=((EMA(CLOSE,30)-EMA(CLOSE,35))/EMA(CLOSE,35))*100;
FormulaData PPO35 = (EMA(CLOSE,30d) - EMA(CLOSE,35d))/EMA(CLOSE,35d) * 100d; PPO35.Name = "PPO35";
//@PPO40:=((EMA(CLOSE,35)-EMA(CLOSE,40))/EMA(CLOSE,40))*100;
FormulaData PPO40 = (EMA(CLOSE,35d) - EMA(CLOSE,40d))/EMA(CLOSE,40d) * 100d; PPO40.Name = "PPO40";
//@PPO45:=((EMA(CLOSE,40)-EMA(CLOSE,45))/EMA(CLOSE,45))*100;
FormulaData PPO45 = (EMA(CLOSE,40d) - EMA(CLOSE,45d))/EMA(CLOSE,45d) * 100d; PPO45.Name = "PPO45";
//@PPO50:=((EMA(CLOSE,45)-EMA(CLOSE,50))/EMA(CLOSE,50))*100;
FormulaData PPO50 = (EMA(CLOSE,45d) - EMA(CLOSE,50d))/EMA(CLOSE,50d) * 100d; PPO50.Name = "PPO50";
//@A5:=if(PPO5>=0,1,0);
FormulaData A5 = IF(PPO5 >= 0d,1d,0d); A5.Name = "A5";
//@A10:=if(PPO10>=0,1,0);
FormulaData A10 = IF(PPO10 >= 0d,1d,0d); A10.Name = "A10";
//@A15:=if(PPO15>=0,1,0);
FormulaData A15 = IF(PPO15 >= 0d,1d,0d); A15.Name = "A15";
//@A20:=if(PPO20>=0,1,0);
FormulaData A20 = IF(PPO20 >= 0d,1d,0d); A20.Name = "A20";
//@A25:=if(PPO25>=0,1,0);
FormulaData A25 = IF(PPO25 >= 0d,1d,0d); A25.Name = "A25";
//@A30:=if(PPO30>=0,1,0);
FormulaData A30 = IF(PPO30 >= 0d,1d,0d); A30.Name = "A30";
//@A35:=if(PPO35>=0,1,0);
FormulaData A35 = IF(PPO35 >= 0d,1d,0d); A35.Name = "A35";
//@A40:=if(PPO40>=0,1,0);
FormulaData A40 = IF(PPO40 >= 0d,1d,0d); A40.Name = "A40";
//@A45:=if(PPO45>=0,1,0);
FormulaData A45 = IF(PPO45 >= 0d,1d,0d); A45.Name = "A45";
//@A50:=if(PPO50>=0,1,0);
FormulaData A50 = IF(PPO50 >= 0d,1d,0d); A50.Name = "A50";
//@Total:(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10,LINETHICK2,COLORBLACK;
FormulaData Total = ((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10d); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
//@TotalA:MA(Total,3),LINETHICK2,COLORRED;
FormulaData TotalA = MA(Total,3d); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
//@Event:CROSSABOVE(Total,TotalA),COLORGREEN;
FormulaData Event = CROSSABOVE(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            // Only Event leaves Run. Total and TotalA exist here just as inputs to the crossing
            // test.
            return new FormulaPackage(new FormulaData[]{Event},"");
        }

        /// <summary>
        /// This matches the name of the returned series.
        /// </summary>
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
                // The description is left empty.
                return "";
            }
        }
    }
}
