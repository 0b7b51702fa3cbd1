/*
 * Scores each bar on a 0 to 100 pressure scale and flags the bars where that score crosses below
 * its own three-bar average. Each bar's open and close within its high-low range give a 0 to 1
 * value, which ten EMAs of 12 to 120 bars smooth. Each EMA at or above one half adds 10 points.
 * Only the crossing flag is returned from Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategoryAttribute("HK")]
  public class HK_Oracle_Bands_Morris_Daily_Pressure_12_Thru_120_XBS : FormulaBase
  {
    public HK_Oracle_Bands_Morris_Daily_Pressure_12_Thru_120_XBS() {}
    
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Set first so every price series and function call below reads this provider's data.
      DataProvider = DP;
      FormulaData width = 11; width.Name = "width";
      FormulaData lowest = 0; lowest.Name = "lowest";
      FormulaData highest = 110; highest.Name = "highest";
      // Ten units per band: 110 / 11, giving band levels from 100 down to 0.
      FormulaData bandwidth = (highest-lowest)/width; bandwidth.Name = "BandWidth";
      
      // Bands
      FormulaData lbb = highest-(bandwidth); lbb.Name = "band1"; lbb.SetAttrs("Width2,ColorBlack");
      FormulaData lbb1 = lbb-(bandwidth); lbb1.Name = "band2"; lbb1.SetAttrs("Width2,ColorBlack");
      FormulaData lbb2 = lbb1-(bandwidth); lbb2.Name = "band3"; lbb2.SetAttrs("Width2,ColorBlack");
      FormulaData lbb3 = lbb2-(bandwidth); lbb3.Name = "band4"; lbb3.SetAttrs("Width2,ColorBlack");
      FormulaData lbb4 = lbb3-(bandwidth); lbb4.Name = "band5"; lbb4.SetAttrs("Width2,ColorBlack");
      FormulaData lbb5 = lbb4-(bandwidth); lbb5.Name = "band6"; lbb5.SetAttrs("Width2,ColorBlack");
      FormulaData lbb6 = lbb5-(bandwidth); lbb6.Name = "band7"; lbb6.SetAttrs("Width2,ColorBlack");
      FormulaData lbb7 = lbb6-(bandwidth); lbb7.Name = "band8"; lbb7.SetAttrs("Width2,ColorBlack");
      FormulaData lbb8 = lbb7-(bandwidth); lbb8.Name = "band9"; lbb8.SetAttrs("Width2,ColorBlack");
      FormulaData lbb9 = lbb8-(bandwidth); lbb9.Name = "band10"; lbb9.SetAttrs("Width2,ColorBlack");
      FormulaData lbb10 = lbb9-(bandwidth); lbb10.Name = "band11"; lbb10.SetAttrs("Width2,ColorBlack");

      // Bar Pressure Formula
      FormulaData A5 = IF((EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),12)*100) >= 50,1,0); A5.Name = "A5";
      // Per-bar pressure is (H-O + C-L) / (2H - 2L); for example H=20, L=10, O=18, C=12 gives 4/20
      // = 0.2, selling pressure. Flat bars (H equal to L) score 0.5 to avoid dividing by zero.
      // Each A flag is 1 when its EMA (lengths 12 through 120 in steps of 12) times 100 reaches
      // 50.
      FormulaData A10 = IF((EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),24)*100) >= 50,1,0); A10.Name = "A10";
      FormulaData A15 = IF((EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),36)*100) >= 50,1,0); A15.Name = "A15";
      FormulaData A20 = IF((EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),48)*100) >= 50,1,0); A20.Name = "A20";
      FormulaData A25 = IF((EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),60)*100) >= 50,1,0); A25.Name = "A25";
      FormulaData A30 = IF((EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),72)*100) >= 50,1,0); A30.Name = "A30";
      FormulaData A35 = IF((EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),84)*100) >= 50,1,0); A35.Name = "A35";
      FormulaData A40 = IF((EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),96)*100) >= 50,1,0); A40.Name = "A40";
      FormulaData A45 = IF((EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),108)*100) >= 50,1,0); A45.Name = "A45";
      FormulaData A50 = IF((EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),120)*100) >= 50,1,0); A50.Name = "A50";
      // Count of set flags times 10, so Total takes one of the values 0, 10, ... 100.
      FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
      // TotalA is the level Event compares Total against. For Total 50, 70, 90, 60, TotalA on the
      // last bar is (70+90+60)/3 = 73.3.
      FormulaData TOTALA = MA(Total,3); TOTALA.Name = "TotalA"; TOTALA.SetAttrs("Width2,ColorRed");

      // Display Pressure Total crossing below its average
      FormulaData Event = CROSSBELOW(Total,TOTALA); Event.Name="Event"; Event.SetAttrs("width2,ColorRed");
      
      // Event marks bars where Total drops below TotalA. In the example, Total sat above at 90
      // against 70, then 60 falls under 73.3. It is the only series returned.
      return new FormulaPackage(new FormulaData[] {Event},"");
     }
    
    /// <summary>
    /// Display name, matching the single output series.
    /// </summary>
    public override string LongName { get { return "Event";}}
    public override string Description { get { return ""; } }
   }
}
