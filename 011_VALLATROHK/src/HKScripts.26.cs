/*
 * Two chart formulas score the trend of closing price across ten exponential moving averages and
 * emit an event series when that score crosses a trigger. Each Run call builds its series from the
 * provider it is given. For each period from 5 to 50 in steps of 5, it flags whether the EMA's
 * most recent move was up. It adds those ten flags into a 0–100 Total and smooths Total over 3
 * bars. The two classes do the same scoring and differ only in the trigger: a fixed level of 50,
 * or the smoothed line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Fires when the EMA trend score crosses above the fixed midpoint of 50, regardless of its
    /// smoothed average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_5_Thru_50_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_EMA_5_Thru_50_XA50()
        {

        }      
        /// <summary>
        /// Builds every intermediate series from scratch on each call, so nothing is cached between
        /// runs or shared with the other class.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built so the calculations below run against the
            // provider passed in.
            DataProvider = DP;
            
            // A5 is true on bars where the 5-period EMA is above its own value one bar earlier,
            // and B5 is true where it is below; on a bar where the EMA is unchanged, both are
            // false.
            FormulaData A5 = (EMA(C, 5) > (REF(EMA(C, 5), 1))) ; A5.Name = "A5";
            FormulaData B5 = (EMA(C, 5) < (REF(EMA(C, 5), 1))) ; B5.Name = "B5";
            // Long5 holds when the last rising bar is more recent than the last falling bar. On a
            // flat EMA bar both counts grow by one, so Long5 carries its previous state. For
            // example, a rise 2 bars ago and a fall 6 bars ago gives 2 < 6, so Long5 is true.
            FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5)) ; Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // Short5 is the mirror of Long5; the score below sums only the Long flags.
            FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5)); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            
            FormulaData A10 = (EMA(C, 10) > (REF(EMA(C, 10), 1))); A10.Name = "A10";
            FormulaData B10 = (EMA(C, 10) < (REF(EMA(C, 10), 1))); B10.Name = "B10";
            FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10)); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10)); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed"); 
            
            FormulaData A15 = (EMA(C, 15) > (REF(EMA(C, 15), 1))); A15.Name = "A15";
            FormulaData B15 = (EMA(C, 15) < (REF(EMA(C, 15), 1))); B15.Name = "B15";
            FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15)); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15)); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            
            FormulaData A20 = (EMA(C, 20) > (REF(EMA(C, 20), 1))); A20.Name = "A20";
            FormulaData B20 = (EMA(C, 20) < (REF(EMA(C, 20), 1))); B20.Name = "B20";
            FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20)); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20)); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed"); 
            
            FormulaData A25 = (EMA(C, 25) > (REF(EMA(C, 25), 1))); A25.Name = "A25";
            FormulaData B25 = (EMA(C, 25) < (REF(EMA(C, 25), 1))); B25.Name = "B25";
            FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25)); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25)); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed"); 
            
            FormulaData A30 = (EMA(C, 30) > (REF(EMA(C, 30), 1))); A30.Name = "A30";
            FormulaData B30 = (EMA(C, 30) < (REF(EMA(C, 30), 1))); B30.Name = "B30";
            FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30)); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30)); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed"); 
            
            FormulaData A35 = (EMA(C, 35) > (REF(EMA(C, 35), 1))); A35.Name = "A35";
            FormulaData B35 = (EMA(C, 35) < (REF(EMA(C, 35), 1))); B35.Name = "B35";
            FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35)); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35)); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed"); 
            
            FormulaData A40 = (EMA(C, 40) > (REF(EMA(C, 40), 1))); A40.Name = "A40";
            FormulaData B40 = (EMA(C, 40) < (REF(EMA(C, 40), 1))); B40.Name = "B40";
            FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40)); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40)); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed"); 
            
            FormulaData A45 = (EMA(C, 45) > (REF(EMA(C, 45), 1))); A45.Name = "A45";
            FormulaData B45 = (EMA(C, 45) < (REF(EMA(C, 45), 1))); B45.Name = "B45";
            FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45)); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45)); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
           
            FormulaData A50 = (EMA(C, 50) > (REF(EMA(C, 50), 1))); A50.Name = "A50";
            FormulaData B50 = (EMA(C, 50) < (REF(EMA(C, 50), 1))); B50.Name = "B50";
            FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50)); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50)); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
            
            // With each true Long flag counting as 1, Total is the number of the ten EMAs whose
            // last move was up, times 10. It therefore moves in steps of 10 between 0 and 100; for
            // example, 7 rising EMAs give 70.
            FormulaData Total = ((((((((((Long5 + Long10 + Long15 + Long20 + Long25) 
                                      + Long30 + Long35 + Long40 + Long45 + Long50))))))))) * 10;
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            
            // TotalA is the 3-bar simple average of Total. It is set up for display here, but the
            // event in this class does not use it.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The event marks bars where Total passes from below 50 to above it, for example 40 on
            // one bar and 60 on the next. Because Total moves in steps of 10, a single bar's jump
            // decides the crossing.
            FormulaData ExpandableEvent = CROSSABOVE(Total, 50);
            ExpandableEvent.Name = "Event"; ExpandableEvent.SetAttrs("ColorGreen");

            // Only the event series is packaged, so Total, TotalA and the per-period flags appear
            // only through their effect on it.
            return new FormulaPackage(new FormulaData[] { ExpandableEvent }, "");

        }
        /// <summary>
        /// Both classes report the same LongName, so only the class name tells them apart.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    
    /// <summary>
    /// Fires when the trend score crosses above its own 3-bar average rather than a fixed level, so
    /// it can trigger at any score.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_5_Thru_50_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_EMA_5_Thru_50_LANDANIX()
        {

        }      
        /// <summary>
        /// Repeats the ten-period scoring of the class above line for line; a change to one class's
        /// scoring leaves the other unchanged unless it is copied across.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // The rise and fall flags and the Long/Short comparison work exactly as in the class
            // above, with the same handling of flat EMA bars.
            FormulaData A5 = (EMA(C, 5) > (REF(EMA(C, 5), 1))) ; A5.Name = "A5";
            FormulaData B5 = (EMA(C, 5) < (REF(EMA(C, 5), 1))) ; B5.Name = "B5";
            FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5)) ; Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5)); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            
            FormulaData A10 = (EMA(C, 10) > (REF(EMA(C, 10), 1))); A10.Name = "A10";
            FormulaData B10 = (EMA(C, 10) < (REF(EMA(C, 10), 1))); B10.Name = "B10";
            FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10)); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10)); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed"); 
            
            FormulaData A15 = (EMA(C, 15) > (REF(EMA(C, 15), 1))); A15.Name = "A15";
            FormulaData B15 = (EMA(C, 15) < (REF(EMA(C, 15), 1))); B15.Name = "B15";
            FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15)); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15)); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            
            FormulaData A20 = (EMA(C, 20) > (REF(EMA(C, 20), 1))); A20.Name = "A20";
            FormulaData B20 = (EMA(C, 20) < (REF(EMA(C, 20), 1))); B20.Name = "B20";
            FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20)); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20)); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed"); 
            
            FormulaData A25 = (EMA(C, 25) > (REF(EMA(C, 25), 1))); A25.Name = "A25";
            FormulaData B25 = (EMA(C, 25) < (REF(EMA(C, 25), 1))); B25.Name = "B25";
            FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25)); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25)); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed"); 
            
            FormulaData A30 = (EMA(C, 30) > (REF(EMA(C, 30), 1))); A30.Name = "A30";
            FormulaData B30 = (EMA(C, 30) < (REF(EMA(C, 30), 1))); B30.Name = "B30";
            FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30)); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30)); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed"); 
            
            FormulaData A35 = (EMA(C, 35) > (REF(EMA(C, 35), 1))); A35.Name = "A35";
            FormulaData B35 = (EMA(C, 35) < (REF(EMA(C, 35), 1))); B35.Name = "B35";
            FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35)); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35)); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed"); 
            
            FormulaData A40 = (EMA(C, 40) > (REF(EMA(C, 40), 1))); A40.Name = "A40";
            FormulaData B40 = (EMA(C, 40) < (REF(EMA(C, 40), 1))); B40.Name = "B40";
            FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40)); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40)); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed"); 
            
            FormulaData A45 = (EMA(C, 45) > (REF(EMA(C, 45), 1))); A45.Name = "A45";
            FormulaData B45 = (EMA(C, 45) < (REF(EMA(C, 45), 1))); B45.Name = "B45";
            FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45)); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45)); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
          
            FormulaData A50 = (EMA(C, 50) > (REF(EMA(C, 50), 1))); A50.Name = "A50";
            FormulaData B50 = (EMA(C, 50) < (REF(EMA(C, 50), 1))); B50.Name = "B50";
            FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50)); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50)); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // Total is the same 0–100 count of rising EMAs, in steps of 10.
            FormulaData Total = ((((((((((Long5 + Long10 + Long15 + Long20 + Long25) 
                                      + Long30 + Long35 + Long40 + Long45 + Long50)))))))))*10;
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // Here TotalA is the trigger line, so changing its length from 3 changes how quickly
            // the event reacts.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
        
           // The event marks bars where Total moves from below its 3-bar average to above it. For
           // example, after Totals of 50, 40, 40, TotalA is about 43.3 and Total 40 is below it.
           // If the next Total is 70, TotalA becomes (40+40+70)/3 = 50, Total is now above it, and
           // the event fires.
           FormulaData ExpandableEvent = CROSSABOVE(Total,TotalA);
            ExpandableEvent.Name = "Event"; ExpandableEvent.SetAttrs("ColorGreen");

            // As in the other class, the package holds just the event series, with an empty second
            // argument.
            return new FormulaPackage(new FormulaData[] { ExpandableEvent }, "");

        }
        /// <summary>
        /// This LongName and the empty Description are identical to the other class's.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
