/*
 * Computes a breadth score from ten percentage price oscillators on CLOSE and returns one signal
 * series from it. Each oscillator is the gap between a faster and a slower EMA, divided by the
 * slower one and scaled by 100; the period pairs are 2/4 and 4/8, then step by four up to 36/40.
 * Each oscillator becomes a flag of 1 when it is zero or above and 0 otherwise, and the ten flags
 * are summed and multiplied by 10, so Total runs from 0 to 100 in steps of 10. TotalA applies MA
 * over 3 to Total, and Event is CROSSBELOW of Total against TotalA. All intermediate series are
 * locals of Run; the only instance state it touches is the DataProvider assigned at its start.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using EdgeLib = JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Puts the formula in the HK user category, the same category its two sibling formulas use.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_4_Thru_40_XBS : FormulaBase
    {
        /// <summary>
        /// Needs no setup, because every input arrives through the provider passed to Run.
        /// </summary>
        public HK_Oracle_Bands_PPO_v1_4_Thru_40_XBS()
        {
        }

        /// <summary>
        /// Worked case: if seven of the ten oscillators are at or above zero on a bar, Total is 7 ×
        /// 10 = 70. An oscillator of exactly 0, where both EMAs are equal, still sets its flag to
        /// 1. The suffix in each PPO name does not give its periods: PPO50 uses 36 and 40, and PPO5
        /// uses 2 and 4.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is assigned before any series is built because the expressions below are
            // evaluated right after it. The provider is the only input Run receives.
            this.DataProvider = DP;
            
//@PPO5:=((EMA(CLOSE,2)-EMA(CLOSE,4))/EMA(CLOSE,4))*100;
FormulaData PPO5 = (EMA(CLOSE,2d) - EMA(CLOSE,4d))/EMA(CLOSE,4d) * 100d; PPO5.Name = "PPO5";
//@PPO10:=((EMA(CLOSE,4)-EMA(CLOSE,8))/EMA(CLOSE,8))*100;
FormulaData PPO10 = (EMA(CLOSE,4d) - EMA(CLOSE,8d))/EMA(CLOSE,8d) * 100d; PPO10.Name = "PPO10";
//@PPO15:=((EMA(CLOSE,8)-EMA(CLOSE,12))/EMA(CLOSE,12))*100;
FormulaData PPO15 = (EMA(CLOSE,8d) - EMA(CLOSE,12d))/EMA(CLOSE,12d) * 100d; PPO15.Name = "PPO15";
//@PPO20:=((EMA(CLOSE,12)-EMA(CLOSE,16))/EMA(CLOSE,16))*100;
FormulaData PPO20 = (EMA(CLOSE,12d) - EMA(CLOSE,16d))/EMA(CLOSE,16d) * 100d; PPO20.Name = "PPO20";
//@PPO25:=((EMA(CLOSE,16)-EMA(CLOSE,20))/EMA(CLOSE,20))*100;
FormulaData PPO25 = (EMA(CLOSE,16d) - EMA(CLOSE,20d))/EMA(CLOSE,20d) * 100d; PPO25.Name = "PPO25";
//@PPO30:=((EMA(CLOSE,20)-EMA(CLOSE,24))/EMA(CLOSE,24))*100;
FormulaData PPO30 = (EMA(CLOSE,20d) - EMA(CLOSE,24d))/EMA(CLOSE,24d) * 100d; PPO30.Name = "PPO30";
//@PPO35:=((EMA(CLOSE,24)-EMA(CLOSE,28))/EMA(CLOSE,28))*100;
FormulaData PPO35 = (EMA(CLOSE,24d) - EMA(CLOSE,28d))/EMA(CLOSE,28d) * 100d; PPO35.Name = "PPO35";
//@PPO40:=((EMA(CLOSE,28)-EMA(CLOSE,32))/EMA(CLOSE,32))*100;
FormulaData PPO40 = (EMA(CLOSE,28d) - EMA(CLOSE,32d))/EMA(CLOSE,32d) * 100d; PPO40.Name = "PPO40";
//@PPO45:=((EMA(CLOSE,32)-EMA(CLOSE,36))/EMA(CLOSE,36))*100;
FormulaData PPO45 = (EMA(CLOSE,32d) - EMA(CLOSE,36d))/EMA(CLOSE,36d) * 100d; PPO45.Name = "PPO45";
//@PPO50:=((EMA(CLOSE,36)-EMA(CLOSE,40))/EMA(CLOSE,40))*100;
FormulaData PPO50 = (EMA(CLOSE,36d) - EMA(CLOSE,40d))/EMA(CLOSE,40d) * 100d; PPO50.Name = "PPO50";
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
//@Event:CROSSBELOW(Total,TotalA),COLORRED;
FormulaData Event = CROSSBELOW(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            // Event is the only series packaged. Total and TotalA get width and colour attributes,
            // but they are not in the array, so they only feed Event. The second constructor
            // argument is an empty string.
            return new FormulaPackage(new FormulaData[]{Event},"");
        }

        /// <summary>
        /// This returns the same text as the name given to the single returned series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        /// <summary>
        /// No description is supplied; the category attribute groups the formula under LANDERA.
        /// </summary>
        public override string Description
        {
            get
            {
                // This returns an empty string, so no description text is supplied.
                return "";
            }
        }
    }
}
