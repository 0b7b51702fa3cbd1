/*
 * Scores how many of ten lookback periods favour one side of a comparison and marks the bars where
 * that score crosses above the fixed level 50. For each period from 3 to 30 in steps of 3,
 * LRC(C,n) is compared with MA(C,n), and BARSSINCE on the two outcomes decides which side happened
 * more recently. The ten resulting Long flags are summed and scaled into Total. Event, the
 * CROSSABOVE of Total over 50, is the only series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// The UserCategory attribute groups this formula under "HK".
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_3_Thru_30_XA50 : FormulaBase
  {
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Assigned before any series is built, so that C and the functions below draw on the data
      // passed into this call.
      DataProvider = DP;
      // A1 and B1 use strict > and <, so they are never both true on one bar, and when LRC equals
      // MA neither is.
      FormulaData A1 = LRC(C,3) > MA(C,3); A1.Name = "A5";
      FormulaData B1 = LRC(C,3) < MA(C,3);  B1.Name = "B5";
      // Long5 holds when A1 was last true more recently than B1: A1 true 1 bar ago and B1 true 4
      // bars ago gives 1 < 4. Short5 is the mirror test.
      FormulaData Long5 = BARSSINCE(A1) < BARSSINCE(B1); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
      FormulaData Short5 = BARSSINCE(A1) > BARSSINCE(B1); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

      // The block repeats for periods 6 to 30. The number in each series name is not its period:
      // period 6 is named A10 and Long10.
      FormulaData A2 = LRC(C,6) > MA(C,6); A2.Name = "A10"; 
      FormulaData B2 = LRC(C,6) < MA(C,6);  B2.Name = "b10";
      FormulaData Long10 = BARSSINCE(A2) < BARSSINCE(B2); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen"); 
      FormulaData Short10 = BARSSINCE(A2) > BARSSINCE(B2); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed"); 
      
      FormulaData A3 = LRC(C,9) > MA(C,9); A3.Name = "A15"; 
      FormulaData B3 = LRC(C,9) < MA(C,9);  B3.Name = "b15";
      FormulaData Long15 = BARSSINCE(A3) < BARSSINCE(B3); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen"); 
      FormulaData Short15 = BARSSINCE(A3) > BARSSINCE(B3); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed"); 
      
      FormulaData A4 = LRC(C,12) > MA(C,12); A4.Name = "A20";
      FormulaData B4 = LRC(C,12) < MA(C,12);  B4.Name = "b20";
      FormulaData Long20 = BARSSINCE(A4) < BARSSINCE(B4); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen"); 
      FormulaData Short20 = BARSSINCE(A4) > BARSSINCE(B4); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed"); 
      
      FormulaData A5 = LRC(C,15) > MA(C,15); A5.Name = "A25";
      FormulaData B5 = LRC(C,15) < MA(C,15);  B5.Name = "B25";
      FormulaData Long25 = BARSSINCE(A5) < BARSSINCE(B5); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen"); 
      FormulaData Short25 = BARSSINCE(A5) > BARSSINCE(B5); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed"); 
      
      FormulaData A6 = LRC(C,18) > MA(C,18); A6.Name = "A30";
      FormulaData B6 = LRC(C,18) < MA(C,18);  B6.Name = "b30";
      FormulaData Long30 = BARSSINCE(A6) < BARSSINCE(B6); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen"); 
      FormulaData Short30 = BARSSINCE(A6) > BARSSINCE(B6); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed"); 
      
      FormulaData A7 = LRC(C,21) > MA(C,21); A7.Name = "A35";
      FormulaData B7 = LRC(C,21) < MA(C,21);  B7.Name = "b35";
      FormulaData Long35 = BARSSINCE(A7) < BARSSINCE(B7); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen"); 
      FormulaData Short35 = BARSSINCE(A7) > BARSSINCE(B7); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed"); 
      
      FormulaData A8 = LRC(C,24) > MA(C,24); A8.Name = "A40";
      FormulaData B8 = LRC(C,24) < MA(C,24);  B8.Name = "b40";
      FormulaData Long40 = BARSSINCE(A8) < BARSSINCE(B8); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen"); 
      FormulaData Short40 = BARSSINCE(A8) > BARSSINCE(B8); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed"); 
      
      FormulaData A9 = LRC(C,27) > MA(C,27); A9.Name = "A45";
      FormulaData B9 = LRC(C,27) < MA(C,27);  B9.Name = "B45";
      FormulaData Long45 = BARSSINCE(A9) < BARSSINCE(B9); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen"); 
      FormulaData Short45 = BARSSINCE(A9) > BARSSINCE(B9); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed"); 
      
      FormulaData A10 = LRC(C,30) > MA(C,30); A10.Name = "A50";
      FormulaData B10 = LRC(C,30) < MA(C,30);  B10.Name = "B50";
      FormulaData Long50 = BARSSINCE(A10) < BARSSINCE(B10); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen"); 
      FormulaData Short50 = BARSSINCE(A10) > BARSSINCE(B10); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed"); 
      
      // Summing the ten Long flags counts the periods on the A side. If each flag is 0 or 1,
      // multiplying by 10 gives a 0 to 100 score, so 4 of 10 periods gives 40.
      FormulaData Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack"); 
      FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
      
      // The trigger is the fixed level 50. With Total moving in steps of 10, a rise from 40 to 60
      // crosses it and leaves at least six of the ten periods on the A side.
      FormulaData Event = CROSSABOVE(Total,50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
      
      // Only Event is returned, so it is the single series this formula outputs.
      return new FormulaPackage(new FormulaData[] { Event }, "");
    }
    
    /// <summary>
    /// LongName matches the name given to the returned series.
    /// </summary>
    public override string LongName { get { return "Event"; } }
    public override string Description { get { return ""; } }
  }
}
