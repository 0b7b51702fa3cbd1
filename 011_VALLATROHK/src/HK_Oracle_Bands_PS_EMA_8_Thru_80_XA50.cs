/*
 * Builds the same ten-period EMA trend score as the crossover variant, using periods 8 through 80
 * in steps of 8. Each period's Long flag is set when its EMA rose more recently than it fell, and
 * the flags are summed and scaled to a 0 to 100 Total. The returned alert compares Total with a
 * fixed level of 50 rather than with its own moving average. TotalA is still computed but is not
 * part of the result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Runtime;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

[UserCategory("HK")]
public class HK_Oracle_Bands_PS_EMA_8_Thru_80_XA50 : FormulaBase
{
   public override FormulaPackage Run(DataProvider.IDataProvider DP)
    {
        // Set first so that every series below reads its bars from DP.
        DataProvider = DP;

        // A5 is true on bars where the 8-bar EMA of C exceeds the previous bar's value, and B5 is
        // true where it is lower. An unchanged EMA leaves both false.
        FormulaData A5 
            = (EMA(C, 8) > REF(EMA(C, 8), 1));
        A5.Name = "A5";
        
        FormulaData B5 
            = (EMA(C, 8) < REF(EMA(C, 8), 1));
        B5.Name = "B5";

        // Long5 compares bar counts since the last rise and since the last fall. A rise 1 bar ago
        // against a fall 4 bars ago gives 1 < 4, so the series is long. Short5 is the reverse, and
        // a tie leaves both false.
        FormulaData Long5 
            = (BARSSINCE(A5) < BARSSINCE(B5));
        Long5.Name = "Long5";
        Long5.SetAttrs("ColorGreen");

        FormulaData Short5 
            = (BARSSINCE(A5) > BARSSINCE(B5));
        Short5.Name = "Short5";
        Short5.SetAttrs("ColorRed");
        
        // Each following block copies the 8-bar block with the EMA period raised by 8, up to 80.
        // The name suffixes count by 5, so A10 uses period 16 and A50 uses period 80.
        FormulaData A10 
            = (EMA(C, 16) > REF(EMA(C, 16), 1));
        A10.Name = "A10";
        
        FormulaData B10 
            = (EMA(C, 16) < REF(EMA(C, 16), 1));
        B10.Name = "B10";

        FormulaData Long10 
            = (BARSSINCE(A10) < BARSSINCE(B10));
        Long10.Name = "Long10";
        Long10.SetAttrs("ColorGreen");

        FormulaData Short10 
            = (BARSSINCE(A10) > BARSSINCE(B10));
        Short10.Name = "Short10";
        Short10.SetAttrs("ColorRed");
        
        FormulaData A15 
            = (EMA(C, 24) > REF(EMA(C, 24), 1));
        A15.Name = "A15";
        
        FormulaData B15 
            = (EMA(C, 24) < REF(EMA(C, 24), 1));
        B15.Name = "B15";

        FormulaData Long15 
            = (BARSSINCE(A15) < BARSSINCE(B15));
        Long15.Name = "Long15";
        Long15.SetAttrs("ColorGreen");

        FormulaData Short15 
            = (BARSSINCE(A15) > BARSSINCE(B15));
        Short15.Name = "Short15";
        Short15.SetAttrs("ColorRed");
        
        
         FormulaData A20 
            = (EMA(C, 32) > REF(EMA(C, 32), 1));
        A20.Name = "A20";
        
        FormulaData B20 
            = (EMA(C, 32) < REF(EMA(C, 32), 1));
        B20.Name = "B20";

        FormulaData Long20 
            = (BARSSINCE(A20) < BARSSINCE(B20));
        Long20.Name = "Long20";
        Long20.SetAttrs("ColorGreen");

        FormulaData Short20 
            = (BARSSINCE(A20) > BARSSINCE(B20));
        Short20.Name = "Short20";
        Short20.SetAttrs("ColorRed");
        
        FormulaData A25 
            = (EMA(C, 40) > REF(EMA(C, 40), 1));
        A25.Name = "A25";
        
        FormulaData B25 
            = (EMA(C, 40) < REF(EMA(C, 40), 1));
        B25.Name = "B25";

        FormulaData Long25 
            = (BARSSINCE(A25) < BARSSINCE(B25));
        Long25.Name = "Long25";
        Long25.SetAttrs("ColorGreen");

        FormulaData Short25 
            = (BARSSINCE(A25) > BARSSINCE(B25));
        Short25.Name = "Short25";
        Short25.SetAttrs("ColorRed");
        
        FormulaData A30 
            = (EMA(C, 48) > REF(EMA(C, 48), 1));
        A30.Name = "A30";
        
        FormulaData B30 
            = (EMA(C, 48) < REF(EMA(C, 48), 1));
        B30.Name = "B30";

        FormulaData Long30 
            = (BARSSINCE(A30) < BARSSINCE(B30));
        Long30.Name = "Long30";
        Long30.SetAttrs("ColorGreen");

        FormulaData Short30 
            = (BARSSINCE(A30) > BARSSINCE(B30));
        Short30.Name = "Short30";
        Short30.SetAttrs("ColorRed");
        
        FormulaData A35 
            = (EMA(C, 56) > REF(EMA(C, 56), 1));
        A35.Name = "A35";
        
        FormulaData B35 
            = (EMA(C, 56) < REF(EMA(C, 56), 1));
        B35.Name = "B35";

        FormulaData Long35 
            = (BARSSINCE(A35) < BARSSINCE(B35));
        Long35.Name = "Long35";
        Long35.SetAttrs("ColorGreen");

        FormulaData Short35 
            = (BARSSINCE(A35) > BARSSINCE(B35));
        Short35.Name = "Short35";
        Short35.SetAttrs("ColorRed");
        
        FormulaData A40 
            = (EMA(C, 64) > REF(EMA(C, 64), 1));
        A40.Name = "A40";
        
        FormulaData B40 
            = (EMA(C, 64) < REF(EMA(C, 64), 1));
        B40.Name = "B40";

        FormulaData Long40 
            = (BARSSINCE(A40) < BARSSINCE(B40));
        Long40.Name = "Long40";
        Long40.SetAttrs("ColorGreen");

        FormulaData Short40 
            = (BARSSINCE(A40) > BARSSINCE(B40));
        Short40.Name = "Short40";
        Short40.SetAttrs("ColorRed");
        
        FormulaData A45 
            = (EMA(C, 72) > REF(EMA(C, 72), 1));
        A45.Name = "A45";
        
        FormulaData B45 
            = (EMA(C, 72) < REF(EMA(C, 72), 1));
        B45.Name = "B45";

        FormulaData Long45 
            = (BARSSINCE(A45) < BARSSINCE(B45));
        Long45.Name = "Long45";
        Long45.SetAttrs("ColorGreen");

        FormulaData Short45 
            = (BARSSINCE(A45) > BARSSINCE(B45));
        Short45.Name = "Short45";
        Short45.SetAttrs("ColorRed");
        
           FormulaData A50 
            = (EMA(C, 80) > REF(EMA(C, 80), 1));
        A50.Name = "A50";
        
        FormulaData B50 
            = (EMA(C, 80) < REF(EMA(C, 80), 1));
        B50.Name = "B50";

        FormulaData Long50 
            = (BARSSINCE(A50) < BARSSINCE(B50));
        Long50.Name = "Long50";
        Long50.SetAttrs("ColorGreen");

        FormulaData Short50 
            = (BARSSINCE(A50) > BARSSINCE(B50));
        Short50.Name = "Short50";
        Short50.SetAttrs("ColorRed");

        // Only the ten Long series are added. Six Long series at 1 give 6 * 10 = 60, so Total
        // takes values 0, 10, ... 100.
        FormulaData Total 
            = ((Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10);
        Total.Name="Total";
        Total.SetAttrs("Width2,ColorBlack");

        // TotalA is a 3-bar average of Total that the returned alert does not use.
        FormulaData TotalA=MA(Total,3);
        TotalA.Name="TotalA";
        TotalA.SetAttrs("Width2,ColorRed");

        // Because Total moves in steps of 10, crossing above 50 means going from 50 or less to 60
        // or more. For example, 50 followed by 60 fires, while 60 followed by 70 does not, since
        // Total was already above 50.
        FormulaData Alert = CROSSABOVE(Total, 50);
        Alert.Name = "Event";
        Alert.SetAttrs("ColorGreen");
        
        // Only the alert series is returned, with an empty string as the package's second
        // argument.
        return new FormulaPackage(new FormulaData[] { Alert }, "");
    }

    /// <summary>
    /// The short name matches the Alert series' Name, "Event".
    /// </summary>
    public override string LongName => "Event";

    public override string Description => "";
}
