/*
 * Builds one indicator series, Event, from the close and volume data handed to Run. It turns
 * signed volume into an OBV series and compares OBV with ten moving averages of itself. Each
 * comparison gives a 0/1 flag, and the ten flags are scaled into a score from 0 to 100. Event
 * marks bars where that score crosses below its own 3-bar average. Only Event goes into the
 * returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
   

    public class HK_Oracle_Bands_OBV_8_Thru_80_XBS : FormulaBase
    {


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; // NOTE: ALWAYS SET THIS IN EACH RUN() FUNCTION! ***

            // Each bar contributes +VOL when its close is above the previous close, -VOL when it
            // is below, and 0 when the two are equal; SUM is given a period argument of 0.
            FormulaData _OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            _OBV.Name = "OBV";
            _OBV.SetAttrs("Width2");

           
            // The ten averages use periods 8, 16, 24 … 80, in steps of 8. Their labels M5 to M50
            // step by 5 instead, so a label does not give its period.
            FormulaData m5 = MA(_OBV, 8);
            m5.Name = "M5";
         


            FormulaData m10 = MA(_OBV, 16);
            m10.Name = "M10";
           

            FormulaData m15 = MA(_OBV, 24);
            m15.Name = "M15";
            
            FormulaData m20 = MA(_OBV, 32);
            m20.Name = "M20";
            
            FormulaData m25 = MA(_OBV, 40);
            m25.Name = "M25";

           

            FormulaData m30 = MA(_OBV, 48);
            m30.Name = "M30";
            

            FormulaData m35 = MA(_OBV, 56);
            m35.Name = "M35";


            FormulaData m40 = MA(_OBV, 64);
            m40.Name = "M40";


            FormulaData m45 = MA(_OBV, 72);
            m45.Name = "M45";
        
            FormulaData m50 = MA(_OBV, 80);
            m50.Name = "M50";
            // Each A flag is 1 when OBV is at or above the matching average, so a tie counts as 1;
            // otherwise it is 0.
            FormulaData A5 = IF(_OBV >= m5, 1, 0);
            A5.Name = "A5";
          
           FormulaData A10 = IF(_OBV >= m10, 1, 0);
            A10.Name = "A10";
          

            FormulaData A15 = IF(_OBV >= m15, 1, 0);
            A15.Name = "A15";
           
            FormulaData A20 = IF(_OBV >= m20, 1, 0);
            A20.Name = "A20";
          

            FormulaData A25 = IF(_OBV >= m25, 1, 0);
            A25.Name = "A25";
           

            FormulaData A30 = IF(_OBV >= m30, 1, 0);
            A30.Name = "A30";
           
            FormulaData A35 = IF(_OBV >= m35, 1, 0);
            A35.Name = "A35";
           

            FormulaData A40 = IF(_OBV >= m40, 1, 0);
            A40.Name = "A40";
           
            FormulaData A45 = IF(_OBV >= m45, 1, 0);
            A45.Name = "A45";
         

            FormulaData A50 = IF(_OBV >= m50, 1, 0);
            A50.Name = "A50";

            // Ten flags, each 0 or 1, times 10 give a score from 0 to 100 in steps of 10. For
            // example, if OBV is at or above seven of the averages, Total is 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A 3-bar average of the score, so it need not be a multiple of 10; Totals of 70, 80
            // and 90 give 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

           

            // The score is tested against its own short average rather than a fixed level.
            FormulaData Event = CROSSBELOW(Total,TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            

            // Only Event is packaged; the series built above only feed it, and the second argument
            // is an empty string.
            return new FormulaPackage
            (
                new FormulaData[] {
                
                Event
                    
                },
                ""
            );
        }
        


        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }


}
