/*
 * Computes ten percentage price oscillators from pairs of closing-price EMAs, turns each into a
 * 0/1 flag against its own signal EMA, and marks the bars where the scaled sum of those flags
 * crosses above the fixed level 50. Run must assign DataProvider first, because every indicator
 * call after it reads bars from that provider. The score and its 3-bar average get plot
 * attributes, but only the crossing series goes into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   //JalveVel.Edge.Scripting.FormulaBase - base class for this indicator/expression. Don’t forget to override all properties and the Run method
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PPO_v3_5_Thru_50_XA50 : JalveVel.Edge.Scripting.FormulaBase 
    {        
        public HK_Oracle_Bands_PPO_v3_5_Thru_50_XA50() {}

        /// <summary>
        /// Each series depends only on those built before it, so the order of the statements is the
        /// order of evaluation; Event is the single output.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {

            // assign data provider
            this.DataProvider = DP;

            // Percentage gap between the 5- and 10-bar close EMAs; EMA5 = 99 and EMA10 = 100 give
            // (99 − 100) / 100 × 100 = −1.0.
            FormulaData PPO5      = (EMA(CLOSE,5)-EMA(CLOSE,10))/EMA(CLOSE,10)*100; PPO5.Name = "PPO5";
            // Signal EMA for PPO5; each following pair shifts both close EMA periods up by 5,
            // ending at 50 and 55, while its signal period grows from 5 to 45.
            FormulaData M5        = EMA(PPO5,3); M5.Name = "M5";
       
            FormulaData PPO10     = (EMA(CLOSE,10)-EMA(CLOSE,15))/EMA(CLOSE,15)*100; PPO10.Name = "PPO10";
            FormulaData M10       = EMA(PPO10,5); M10.Name = "M10";

            FormulaData PPO15     = (EMA(CLOSE,15)-EMA(CLOSE,20))/EMA(CLOSE,20)*100; PPO15.Name = "PPO15";
            FormulaData M15       = EMA(PPO15,10); M15.Name = "M15";

            FormulaData PPO20     = (EMA(CLOSE,20)-EMA(CLOSE,25))/EMA(CLOSE,25)*100; PPO20.Name = "PPO20";
            FormulaData M20       = EMA(PPO20,15); M20.Name = "M20";

            FormulaData PPO25     = (EMA(CLOSE,25)-EMA(CLOSE,30))/EMA(CLOSE,30)*100; PPO25.Name = "PPO25";
            FormulaData M25       = EMA(PPO25,20); M25.Name = "M25";

            FormulaData PPO30     = (EMA(CLOSE,30)-EMA(CLOSE,35))/EMA(CLOSE,35)*100; PPO30.Name = "PPO30";
            FormulaData M30       = EMA(PPO30,25); M30.Name = "M30";

            FormulaData PPO35     = (EMA(CLOSE,35)-EMA(CLOSE,40))/EMA(CLOSE,40)*100; PPO35.Name = "PPO35";
            FormulaData M35       = EMA(PPO35,30); M35.Name = "M35";

            FormulaData PPO40     = (EMA(CLOSE,40)-EMA(CLOSE,45))/EMA(CLOSE,45)*100; PPO40.Name = "PPO40";
            FormulaData M40       = EMA(PPO40,35); M40.Name = "M40";

            FormulaData PPO45     = (EMA(CLOSE,45)-EMA(CLOSE,50))/EMA(CLOSE,50)*100; PPO45.Name = "PPO45";
            FormulaData M45       = EMA(PPO45,40); M45.Name = "M45";

            FormulaData PPO50     = (EMA(CLOSE,50)-EMA(CLOSE,55))/EMA(CLOSE,55)*100; PPO50.Name = "PPO50";
            FormulaData M50       = EMA(PPO50,45); M50.Name = "M50";    
        
            // A flag is 1 when its oscillator is greater than or equal to its signal line and 0
            // otherwise, so equal values count as agreeing.
            FormulaData A5        = IF(PPO5 >= M5,1,0); A5.Name = "A5";
            FormulaData A10       = IF(PPO10 >= M10,1,0); A10.Name = "A10";
            FormulaData A15       = IF(PPO15 >= M15,1,0); A15.Name = "A15";
            FormulaData A20       = IF(PPO20 >= M20,1,0); A20.Name = "A20";
            FormulaData A25       = IF(PPO25 >= M25,1,0); A25.Name = "A25";
            FormulaData A30       = IF(PPO30 >= M30,1,0); A30.Name = "A30";
            FormulaData A35       = IF(PPO35 >= M35,1,0); A35.Name = "A35";
            FormulaData A40       = IF(PPO40 >= M40,1,0); A40.Name = "A40";
            FormulaData A45       = IF(PPO45 >= M45,1,0); A45.Name = "A45";
            FormulaData A50       = IF(PPO50 >= M50,1,0); A50.Name = "A50";

            // Total can only take multiples of 10 from 0 to 100; four flags set give 4 × 10 = 40.
            FormulaData Total     = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of Total with its own plot attributes; 40, 50 and 60
            // average to 50.
            FormulaData TotalA     = MA(Total,3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Compares Total with the constant 50 rather than with TotalA; because Total moves in
            // steps of 10, a rise from 40 to 60 carries it past 50 within a single bar.
            FormulaData Event     = CROSSABOVE(Total,50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

           

            // return single FormulaData object, which has a PlotList and a list of (output name, FormulaData objects)
         return new FormulaPackage(new FormulaData[] { Event}, "");
        }

        // long name for formula: string
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        // description of formula: string
        public override string Description
        {
            get { return ""; }
        }

    }
}
