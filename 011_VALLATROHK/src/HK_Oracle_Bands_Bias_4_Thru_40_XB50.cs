/*
 * Counts how many of ten moving averages of the close, with periods 4 to 40 in steps of 4, have
 * the close at or above them, and scales that count to a score of 0 to 100. It then marks bars
 * where CROSSBELOW reports the score falling through the fixed level 50, drawn in red. The ten
 * biases feed ten 0/1 flags, the flags are summed into Total, and only the Event series is
 * returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Event 
    /// Period 4 8 12 16 20 24 28 32 36 40
    /// AAND 5 10 15 20 25 30 35 40 45 50
    /// CROSSBELOW(TOTAL,50)
    /// Event
	/// XB50
	/// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_4_Thru_40_XB50 : FormulaBase
    {
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned ahead of every CLOSE-based expression in this method.
            base.DataProvider=DP;

            // Percent bias over 4 bars: a close of 102 with an average of 100 gives 2.
            FormulaData bias5=(CLOSE-MA(CLOSE,4))/ MA(CLOSE,4)*100; bias5.Name="BIAS5"; 
            FormulaData bias10=(CLOSE-MA(CLOSE,8))/ MA(CLOSE,8)*100; bias10.Name="BIAS10"; 
            FormulaData bias15=(CLOSE-MA(CLOSE,12))/ MA(CLOSE,12)*100; bias15.Name="BIAS15"; 
            FormulaData bias20=(CLOSE-MA(CLOSE,16))/ MA(CLOSE,16)*100; bias20.Name="BIAS20"; 
            FormulaData bias25=(CLOSE-MA(CLOSE,20))/ MA(CLOSE,20)*100; bias25.Name="BIAS25"; 
            FormulaData bias30=(CLOSE-MA(CLOSE,24))/ MA(CLOSE,24)*100; bias30.Name="BIAS30"; 
            FormulaData bias35=(CLOSE-MA(CLOSE,28))/ MA(CLOSE,28)*100; bias35.Name="BIAS35"; 
            FormulaData bias40=(CLOSE-MA(CLOSE,32))/ MA(CLOSE,32)*100; bias40.Name="BIAS40"; 
            FormulaData bias45=(CLOSE-MA(CLOSE,36))/ MA(CLOSE,36)*100; bias45.Name="BIAS45"; 
            FormulaData bias50=(CLOSE-MA(CLOSE,40))/ MA(CLOSE,40)*100; bias50.Name="BIAS50"; 
            // A zero bias counts as 1, so a close equal to its average adds to the score.
            FormulaData a5= IF(bias5>=0, 1, 0); a5.Name="A5";
            FormulaData a10=IF(bias10>=0, 1, 0); a10.Name="A10";
            FormulaData a15=IF(bias15>=0, 1, 0); a15.Name="A15";
            FormulaData a20=IF(bias20>=0, 1, 0); a20.Name="A20";
            FormulaData a25=IF(bias25>=0, 1, 0); a25.Name="A25";
            FormulaData a30=IF(bias30>=0, 1, 0); a30.Name="A30";
            FormulaData a35=IF(bias35>=0, 1, 0); a35.Name="A35";
            FormulaData a40=IF(bias40>=0, 1, 0); a40.Name="A40";
            FormulaData a45=IF(bias45>=0, 1, 0); a45.Name="A45";
            FormulaData a50=IF(bias50>=0, 1, 0); a50.Name="A50";
            // For example four flags set give (4)*10 = 40, below the level tested later.
            FormulaData total=(a5+a10+a15+a20+a25+a30+a35+a40+a45+a50)*10; 
            total.Name="Total";
            total.SetAttrs("width2,ColorBlack");
            FormulaData totalA=MA(total,3);
            totalA.Name="TotalA"; 
            totalA.SetAttrs("Width2,ColorRed");
            // A score going from 60 on one bar to 40 on the next passes down through 50.
            FormulaData r=CROSSBELOW(total,50);
            r.Name="Event";
            r.SetAttrs("ColorRed");
            // The returned package carries just the event series.
            return new FormulaPackage(
                new FormulaData[]{ //array container
                    r,
                    }, 
                    ""/*No LongName or Description*/
            );
        }
        public override string LongName    {   get {    return "Event";  }   }
        public override string Description {   get {    return "";    }   }
    }



}
