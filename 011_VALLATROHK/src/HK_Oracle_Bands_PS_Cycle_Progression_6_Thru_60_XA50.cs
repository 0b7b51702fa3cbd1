/*
 * Scores the trend of the closing price on a 0 to 100 scale by checking ten lookback windows of 6,
 * 12, 18 and so on up to 60 bars, and returns a single signal series. For each window, the code
 * counts up-closes and down-closes, marks which side currently dominates, and then checks which of
 * the two states happened more recently. Each window where the up-close state is the more recent
 * one adds 10 to the score. The returned signal is true where that score crosses above 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
 [UserCategory("HK")]
 public class HK_Oracle_Bands_PS_Cycle_Progression_6_Thru_60_XA50:FormulaBase
 {
  public HK_Oracle_Bands_PS_Cycle_Progression_6_Thru_60_XA50() { }
  public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
  {
   // Stored before any series is built, because the close series C and the functions below are
   // members of the base class.
   DataProvider = DP;
   // IF(C > REF(C,1)) is 1 on an up-close, and SUM adds those flags over 6 bars. For example, 2
   // up-closes and 4 down-closes over those 6 bars make B5 true. Closes equal to the previous
   // close fall into neither count, and equal counts leave both B5 and A5 false.
   var B5 = SUM(IF(C > REF( C, 1),1,0),6)<SUM(IF(C < REF( C, 1),1,0),6);B5.Name = "B5";
   var A5 = SUM(IF(C > REF( C, 1),1,0),6)>SUM(IF(C < REF( C, 1),1,0),6);A5.Name = "A5";
   // BARSSINCE counts bars back to the last bar where the condition held. Long5 is true when the
   // up-dominant bar (A5) is more recent than the down-dominant bar (B5). A5 and B5 can't both
   // hold on the same bar, so Long5 and Short5 can't both be true once each state has occurred.
   var Long5 = BARSSINCE(A5)<BARSSINCE(B5);Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
   var Short5 = BARSSINCE(A5)>BARSSINCE(B5);Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
   // The same four steps repeat with windows of 12, 18, 24, 30, 36, 42, 48, 54 and 60 bars. Each
   // suffix is half the window size.
   var B10 = SUM(IF(C > REF( C, 1),1,0),12)<SUM(IF(C < REF( C, 1),1,0),12);B10.Name = "B10";
   var A10 = SUM(IF(C > REF( C, 1),1,0),12)>SUM(IF(C < REF( C, 1),1,0),12);A10.Name = "A10";
   var Long10 = BARSSINCE(A10)<BARSSINCE(B10);Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
   var Short10 = BARSSINCE(A10)>BARSSINCE(B10);Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
   var B15 = SUM(IF(C > REF( C, 1),1,0),18)<SUM(IF(C < REF( C, 1),1,0),18);B15.Name = "B15";
   var A15 = SUM(IF(C > REF( C, 1),1,0),18)>SUM(IF(C < REF( C, 1),1,0),18);A15.Name = "A15";
   var Long15 = BARSSINCE(A15)<BARSSINCE(B15);Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
   var Short15 = BARSSINCE(A15)>BARSSINCE(B15);Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
   var B20 = SUM(IF(C > REF( C, 1),1,0),24)<SUM(IF(C < REF( C, 1),1,0),24);B20.Name = "B20";
   var A20 = SUM(IF(C > REF( C, 1),1,0),24)>SUM(IF(C < REF( C, 1),1,0),24);A20.Name = "A20";
   var Long20 = BARSSINCE(A20)<BARSSINCE(B20);Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
   var Short20 = BARSSINCE(A20)>BARSSINCE(B20);Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
   var B25 = SUM(IF(C > REF( C, 1),1,0),30)<SUM(IF(C < REF( C, 1),1,0),30);B25.Name = "B25";
   var A25 = SUM(IF(C > REF( C, 1),1,0),30)>SUM(IF(C < REF( C, 1),1,0),30);A25.Name = "A25";
   var Long25 = BARSSINCE(A25)<BARSSINCE(B25);Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
   var Short25 = BARSSINCE(A25)>BARSSINCE(B25);Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
   var B30 = SUM(IF(C > REF( C, 1),1,0),36)<SUM(IF(C < REF( C, 1),1,0),36);B30.Name = "B30";
   var A30 = SUM(IF(C > REF( C, 1),1,0),36)>SUM(IF(C < REF( C, 1),1,0),36);A30.Name = "A30";
   var Long30 = BARSSINCE(A30)<BARSSINCE(B30);Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
   var Short30 = BARSSINCE(A30)>BARSSINCE(B30);Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
   var B35 = SUM(IF(C > REF( C, 1),1,0),42)<SUM(IF(C < REF( C, 1),1,0),42);B35.Name = "B35";
   var A35 = SUM(IF(C > REF( C, 1),1,0),42)>SUM(IF(C < REF( C, 1),1,0),42);A35.Name = "A35";
   var Long35 = BARSSINCE(A35)<BARSSINCE(B35);Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
   var Short35 = BARSSINCE(A35)>BARSSINCE(B35);Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
   var B40 = SUM(IF(C > REF( C, 1),1,0),48)<SUM(IF(C < REF( C, 1),1,0),48);B40.Name = "B40";
   var A40 = SUM(IF(C > REF( C, 1),1,0),48)>SUM(IF(C < REF( C, 1),1,0),48);A40.Name = "A40";
   var Long40 = BARSSINCE(A40)<BARSSINCE(B40);Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
   var Short40 = BARSSINCE(A40)>BARSSINCE(B40);Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
   var B45 = SUM(IF(C > REF( C, 1),1,0),54)<SUM(IF(C < REF( C, 1),1,0),54);B45.Name = "B45";
   var A45 = SUM(IF(C > REF( C, 1),1,0),54)>SUM(IF(C < REF( C, 1),1,0),54);A45.Name = "A45";
   var Long45 = BARSSINCE(A45)<BARSSINCE(B45);Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
   var Short45 = BARSSINCE(A45)>BARSSINCE(B45);Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
   var B50 = SUM(IF(C > REF( C, 1),1,0),60)<SUM(IF(C < REF( C, 1),1,0),60);B50.Name = "B50";
   var A50 = SUM(IF(C > REF( C, 1),1,0),60)>SUM(IF(C < REF( C, 1),1,0),60);A50.Name = "A50";
   var Long50 = BARSSINCE(A50)<BARSSINCE(B50);Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
   var Short50 = BARSSINCE(A50)>BARSSINCE(B50);Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
   // Each Long flag counts as 0 or 1, so with 6 of the 10 windows long, Total is 6 × 10 = 60.
   // Total always stays between 0 and 100.
   var Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
   // TotalA is a 3-bar moving average of Total. It is given a name and attributes but isn't part
   // of the returned package.
   var TotalA = MA( Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
   // This only fires on the bar where Total moves above 50. A score that stays above 50 doesn't
   // fire again.
   var Event = CROSSABOVE(Total,50);Event.Name = "Event";Event.SetAttrs("ColorGreen");
   // Event is the only series in the package. Total, TotalA and the per-window flags are computed
   // only to derive it.
   return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{Event},"");
  }

  public override string LongName { get { return "Event"; } }
  public override string Description { get { return ""; } }
 }
}
