/*
 * Computes the same rank score, power test and shaded Long and Short regions as the Long variant,
 * but its Event marks the bar where the short condition switches on. Data flows in one pass from
 * the mean price through four averages and the ordering tests into Total, which gates the a/b
 * recency comparison.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_PS_Bull_Power_Bear_Power_1_w_4MA_Rank_Short : FormulaBase
{ 
    public double N;
    /// <summary>
    /// Period of SMA1, the average that P5 rewards for sitting on top; N2 to N4 feed SMA2 to SMA4.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double N4;
    public HK_PS_Bull_Power_Bear_Power_1_w_4MA_Rank_Short()
    {
        AddParam("N", "14", "3", "100", "", FormulaParamType.Integer);  
        AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);   
        AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);  
        AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);  
        AddParam("N4", "120", "16", "350", "", FormulaParamType.Integer); 
    }
    public override FormulaPackage Run(IDataProvider DP)
    {
         // Set first, since every price series and indicator call below reads from the provider.
         DataProvider = DP;
         FormulaData Price = (O + H + L + C) / 4;
         Price.Name = "Price";
         // Simple moving averages of the mean price; with periods 5, 20, 60 and 120 as listed
         // above, SMA1 reacts fastest and SMA4 slowest.
         FormulaData SMA1 = MA(Price, N1);
         SMA1.Name = "SMA1";
         FormulaData SMA2 = MA(Price, N2);
         SMA2.Name = "SMA2";
         FormulaData SMA3 = MA(Price, N3);
         SMA3.Name = "SMA3";
         FormulaData SMA4 = MA(Price, N4);
         SMA4.Name = "SMA4";
         FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
         P5.Name = "P5";
         P5.SetAttrs("Width2,PointDot,ColorGreen");
         FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
         Con4A.Name = "Con4A";
         FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
         Con4B.Name = "Con4B";
         FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
         Con4C.Name = "Con4C";
         FormulaData P4 =  Con4A + Con4B + Con4C;
         P4.Name = "P4";
         P4.SetAttrs("Width2,PointDot,ColorGreen");
         FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
         P3.Name = "P3";
         P3.SetAttrs("Width2,PointDot,ColorGreen");
         FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
         Con2A.Name = "Con2A";
         FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
         Con2B.Name = "Con2B";
         FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
         Con2C.Name = "Con2C";
         FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
         Con2D.Name = "Con2D";
         FormulaData P2 =  Con2A + Con2B + Con2C + Con2D;
         P2.Name = "P2";
         P2.SetAttrs("Width2,PointDot,ColorGreen");
         FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
         Con1A.Name = "Con1A";
         FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
         Con1B.Name = "Con1B";
         FormulaData P1 =  Con1A + Con1B;
         P1.Name = "P1";
         P1.SetAttrs("Width2,PointDot,ColorGreen");
         // Negative scores mirror the positive ones: the full slow-over-fast order scores -5, the
         // exact reverse of P5.
         FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
         M5.Name = "M5";
         M5.SetAttrs("Width2,PointDot,ColorRed");
         FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
         ConM4A.Name = "ConM4A";
         FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
         ConM4B.Name = "ConM4B";
         FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
         ConM4C.Name = "ConM4C";
         // Sums three exclusive orderings, so it is -4 or 0.
         FormulaData M4 = ConM4A + ConM4B + ConM4C;
         M4.Name = "M4";
         M4.SetAttrs("Width2,PointDot,ColorRed");
         FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
         M3.Name = "M3";
         M3.SetAttrs("Width2,PointDot,ColorRed");
         FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
         ConM2A.Name = "ConM2A";
         FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
         ConM2B.Name = "ConM2B";
         FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
         ConM2C.Name = "ConM2C";
         FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
         ConM2D.Name = "ConM2D";
         FormulaData M2 =  ConM2A + ConM2B + ConM2C + ConM2D;
         M2.Name = "M2";
         M2.SetAttrs("Width2,PointDot,ColorRed");
         FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
         ConM1A.Name = "ConM1A";
         FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
         ConM1B.Name = "ConM1B";
         FormulaData M1 = ConM1A + ConM1B;
         M1.Name = "M1";
         M1.SetAttrs("Width2,PointDot,ColorRed");
         // Adds all ten score series; as at most one is non-zero, Total equals that score, e.g.
         // SMA4 20, SMA3 18, SMA1 15, SMA2 12 matches only ConM4C and gives -4.
         FormulaData Total =  P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
         Total.Name = "Total";
         Total.SetAttrs("ColorBlack");
         FormulaData a = H - EMA(C,13) > 0 - (L - EMA(C,13));
         a.Name = "a";
         // b holds when H-EMA plus L-EMA is negative, i.e. the bar's midpoint is under EMA(C,13);
         // e.g. H 10, L 7, EMA 9.5 gives 0.5 + (-2.5) = -2.
         FormulaData b = L - EMA(C,13) < 0 - (H - EMA(C,13));
         b.Name = "b";
         FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0;
         Long.Name = "Long";
         Long.SetAttrs("ColorGreen");
         // Short needs the latest b bar to be newer than the latest a bar, plus a negative rank
         // score.
         FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0;
         Short.Name = "Short";
         Short.SetAttrs("ColorRed");
         // Shades between zero and Long wherever Long is positive; FILL2 does the same for Short
         // with a different brush.
         FormulaData FILL = FILLRGN(Long > 0, 0 , Long);
         FILL.SetAttrs("Brush#50008000");
         FormulaData FILL2 = FILLRGN(Short > 0, 0 , Short);
         FILL2.SetAttrs("Brush#50800000");
         // Taking Short as 0 or 1, crossing 0.5 upward marks the first bar of each Short run;
         // later bars of the same run do not fire.
         FormulaData Event = CROSS(Short, 0.5);
         Event.Name = "Event";
// The score, power and condition series stay internal; only the two fills and Event are handed
// back.
return new FormulaPackage(new FormulaData [] {FILL,FILL2,Event});
  }
  
     public override string LongName    {  get { return "Event"; }     }        
     public override string Description {  get { return ""; }  }
  }
}
