/*
 * Scores the short-term trend of the close series by counting rising and falling closes over ten
 * windows that grow in steps of 13 bars, from 13 to 130. Each window yields a flag that is on
 * while its latest up-close majority is more recent than its latest down-close majority, and the
 * flags add into a 0 to 100 score. The score is smoothed with a 3-bar average, and the one output
 * series marks bars where the score crosses below that average.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_13_Thru_130_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_13_Thru_130_XBS()
        {
        }

        public override FormulaPackage Run( IDataProvider DP )
        {
            // Assigned first so that C and the series helpers below read bars from this provider.
            DataProvider = DP;

// IF(C > REF(C,1), 1, 0) is 1 on each bar that closes above the prior close, and SUM over 13 bars
// counts them. For example, 4 up, 8 down and 1 unchanged closes make B5 true and A5 false.
// Unchanged closes count on neither side, and equal counts leave both false.
FormulaData B5 = SUM(IF(C > REF(C,1), 1, 0), 13) < SUM(IF(C < REF(C,1), 1, 0), 13); B5.Name = "B5";
FormulaData A5 = SUM(IF(C > REF(C,1), 1, 0), 13) > SUM(IF(C < REF(C,1), 1, 0), 13); A5.Name = "A5";
// Long5 is set when A5 held more recently than B5, so it stays on through tie bars until a down
// majority appears. Short5 is the reverse. A5 and B5 can never hold on the same bar.
FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

// This repeats the same block with windows of 26, 39 and so on up to 130, each 13 bars longer than
// the one before.
FormulaData B10 = SUM(IF(C > REF(C,1), 1, 0), 26) < SUM(IF(C < REF(C,1), 1, 0), 26); B10.Name = "B10";
FormulaData A10 = SUM(IF(C > REF(C,1), 1, 0), 26) > SUM(IF(C < REF(C,1), 1, 0), 26); A10.Name = "A10";
FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

FormulaData B15 = SUM(IF(C > REF(C,1), 1, 0), 39) < SUM(IF(C < REF(C,1), 1, 0), 39); B15.Name = "B15";
FormulaData A15 = SUM(IF(C > REF(C,1), 1, 0), 39) > SUM(IF(C < REF(C,1), 1, 0), 39); A15.Name = "A15";
FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

FormulaData B20 = SUM(IF(C > REF(C,1), 1, 0), 52) < SUM(IF(C < REF(C,1), 1, 0), 52); B20.Name = "B20";
FormulaData A20 = SUM(IF(C > REF(C,1), 1, 0), 52) > SUM(IF(C < REF(C,1), 1, 0), 52); A20.Name = "A20";
FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

FormulaData B25 = SUM(IF(C > REF(C,1), 1, 0), 65) < SUM(IF(C < REF(C,1), 1, 0), 65); B25.Name = "B25";
FormulaData A25 = SUM(IF(C > REF(C,1), 1, 0), 65) > SUM(IF(C < REF(C,1), 1, 0), 65); A25.Name = "A25";
FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

FormulaData B30 = SUM(IF(C > REF(C,1), 1, 0), 78) < SUM(IF(C < REF(C,1), 1, 0), 78); B30.Name = "B30";
FormulaData A30 = SUM(IF(C > REF(C,1), 1, 0), 78) > SUM(IF(C < REF(C,1), 1, 0), 78); A30.Name = "A30";
FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

FormulaData B35 = SUM(IF(C > REF(C,1), 1, 0), 91) < SUM(IF(C < REF(C,1), 1, 0), 91); B35.Name = "B35";
FormulaData A35 = SUM(IF(C > REF(C,1), 1, 0), 91) > SUM(IF(C < REF(C,1), 1, 0), 91); A35.Name = "A35";
FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

FormulaData B40 = SUM(IF(C > REF(C,1), 1, 0), 104) < SUM(IF(C < REF(C,1), 1, 0), 104); B40.Name = "B40";
FormulaData A40 = SUM(IF(C > REF(C,1), 1, 0), 104) > SUM(IF(C < REF(C,1), 1, 0), 104); A40.Name = "A40";
FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

FormulaData B45 = SUM(IF(C > REF(C,1), 1, 0), 117) < SUM(IF(C < REF(C,1), 1, 0), 117); B45.Name = "B45";
FormulaData A45 = SUM(IF(C > REF(C,1), 1, 0), 117) > SUM(IF(C < REF(C,1), 1, 0), 117); A45.Name = "A45";
FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

FormulaData B50 = SUM(IF(C > REF(C,1), 1, 0), 130) < SUM(IF(C < REF(C,1), 1, 0), 130); B50.Name = "B50";
FormulaData A50 = SUM(IF(C > REF(C,1), 1, 0), 130) > SUM(IF(C < REF(C,1), 1, 0), 130); A50.Name = "A50";
FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

// Only the Long flags are summed. Each true flag adds 10, so seven long windows give a Total of
// 70, and the full range is 0 to 100.
FormulaData Total =(Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// TotalA is the 3-bar moving average of Total, which the crossing test below uses as its reference
// line.
FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed"); 

// This marks bars where Total drops under its average. For example, Total falls to 60 while its
// 3-bar average over 80, 80 and 60 is about 73.
FormulaData event_ = CROSSBELOW(Total, TotalA); event_.Name = "Event"; event_.SetAttrs("width2,colorRed"); 


// The returned package holds only event_. The other named series are intermediate steps.
return new FormulaPackage(new FormulaData[] {event_}, "");

}

/// <summary>
/// LongName matches the "Event" name given to the returned series.
/// </summary>
public override string LongName { get {  return "Event"; } }
public override string Description { get { return ""; } }

}
}
