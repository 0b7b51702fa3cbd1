/*
 * Builds a bar-by-bar trigger series from the close price, with two formula classes that run the
 * same ten-block pipeline. Each block takes a linear-regression slope of the close over 6, 12, …
 * 60 bars and divides it by the close. It compares that value with its own 15-bar average and
 * keeps a long flag that reflects which side of the average was seen more recently. The ten flags
 * are summed and scaled into a 0–100 score. The classes differ only in the crossing that produces
 * the single returned Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Fires Event when the 0–100 score crosses above the fixed level 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v3_6_Thru_60_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v3_6_Thru_60_XA50()
            : base() { }


      /// <summary>
      /// Recomputes every series from scratch on each call; no state is kept between calls.
      /// </summary>
      public override  FormulaPackage Run(IDataProvider DP) 
      { 
		// Stored before any series is built, so C and the functions below work on this call's
		// bars.
		DataProvider = DP; 
		// Dividing by C turns the raw slope into a fraction of price, so blocks stay comparable
		// across price levels. For example, a slope of 0.5 at a close of 100 gives 0.005.
		var Var5 = (SLOPELR(C,6))/(C); Var5.Name="Var5"; 
		// A5 and B5 use strict comparisons, so on a bar where Var5 equals its 15-bar average both
		// are false.
		var A5 = Var5>MA(Var5,15); A5.Name="A5"; 
		var B5 = Var5<MA(Var5,15); B5.Name="B5"; 
		// Long5 holds when A5 is the more recent of the two conditions. If A5 last held 2 bars ago
		// and B5 held 7 bars ago, then 2 < 7 and Long5 is true. When the two counts are equal,
		// neither Long5 nor Short5 is set.
		var Long5 = BARSSINCE(A5)<BARSSINCE(B5); Long5.Name="Long5"; Long5.SetAttrs("ColorGreen"); 
		var Short5 = BARSSINCE(A5)>BARSSINCE(B5); Short5.Name="Short5"; Short5.SetAttrs("ColorRed"); 
		// The block repeats with a longer regression window; each block's window is 1.2 times its
		// suffix (10 gives 12, 50 gives 60). The 15-bar average stays fixed throughout.
		var Var10 = (SLOPELR(C,12))/(C); Var10.Name="Var10"; 
		var A10 = Var10>MA(Var10,15); A10.Name="A10"; 
		var B10 = Var10<MA(Var10,15); B10.Name="B10"; 
		var Long10 = BARSSINCE(A10)<BARSSINCE(B10); Long10.Name="Long10"; Long10.SetAttrs("ColorGreen"); 
		var Short10 = BARSSINCE(A10)>BARSSINCE(B10); Short10.Name="Short10"; Short10.SetAttrs("ColorRed"); 
		var Var15 = (SLOPELR(C,18))/(C); Var15.Name="Var15"; 
		var A15 = Var15>MA(Var15,15); A15.Name="A15"; 
		var B15 = Var15<MA(Var15,15); B15.Name="B15"; 
		var Long15 = BARSSINCE(A15)<BARSSINCE(B15); Long15.Name="Long15"; Long15.SetAttrs("ColorGreen"); 
		var Short15 = BARSSINCE(A15)>BARSSINCE(B15); Short15.Name="Short15"; Short15.SetAttrs("ColorRed"); 
		var Var20 = (SLOPELR(C,24))/(C); Var20.Name="Var20"; 
		var A20 = Var20>MA(Var20,15); A20.Name="A20"; 
		var B20 = Var20<MA(Var20,15); B20.Name="B20"; 
		var Long20 = BARSSINCE(A20)<BARSSINCE(B20); Long20.Name="Long20"; Long20.SetAttrs("ColorGreen"); 
		var Short20 = BARSSINCE(A20)>BARSSINCE(B20); Short20.Name="Short20"; Short20.SetAttrs("ColorRed"); 
		var Var25 = (SLOPELR(C,30))/(C); Var25.Name="Var25"; 
		var A25 = Var25>MA(Var25,15); A25.Name="A25"; 
		var B25 = Var25<MA(Var25,15); B25.Name="B25"; 
		var Long25 = BARSSINCE(A25)<BARSSINCE(B25); Long25.Name="Long25"; Long25.SetAttrs("ColorGreen"); 
		var Short25 = BARSSINCE(A25)>BARSSINCE(B25); Short25.Name="Short25"; Short25.SetAttrs("ColorRed"); 
		var Var30 = (SLOPELR(C,36))/(C); Var30.Name="Var30"; 
		var A30 = Var30>MA(Var30,15); A30.Name="A30"; 
		var B30 = Var30<MA(Var30,15); B30.Name="B30"; 
		var Long30 = BARSSINCE(A30)<BARSSINCE(B30); Long30.Name="Long30"; Long30.SetAttrs("ColorGreen"); 
		var Short30 = BARSSINCE(A30)>BARSSINCE(B30); Short30.Name="Short30"; Short30.SetAttrs("ColorRed"); 
		var Var35 = (SLOPELR(C,42))/(C); Var35.Name="Var35"; 
		var A35 = Var35>MA(Var35,15); A35.Name="A35"; 
		var B35 = Var35<MA(Var35,15); B35.Name="B35"; 
		var Long35 = BARSSINCE(A35)<BARSSINCE(B35); Long35.Name="Long35"; Long35.SetAttrs("ColorGreen"); 
		var Short35 = BARSSINCE(A35)>BARSSINCE(B35); Short35.Name="Short35"; Short35.SetAttrs("ColorRed"); 
		var Var40 = (SLOPELR(C,48))/(C); Var40.Name="Var40"; 
		var A40 = Var40>MA(Var40,15); A40.Name="A40"; 
		var B40 = Var40<MA(Var40,15); B40.Name="B40"; 
		var Long40 = BARSSINCE(A40)<BARSSINCE(B40); Long40.Name="Long40"; Long40.SetAttrs("ColorGreen"); 
		var Short40 = BARSSINCE(A40)>BARSSINCE(B40); Short40.Name="Short40"; Short40.SetAttrs("ColorRed"); 
		var Var45 = (SLOPELR(C,54))/(C); Var45.Name="Var45"; 
		var A45 = Var45>MA(Var45,15); A45.Name="A45"; 
		var B45 = Var45<MA(Var45,15); B45.Name="B45"; 
		var Long45 = BARSSINCE(A45)<BARSSINCE(B45); Long45.Name="Long45"; Long45.SetAttrs("ColorGreen"); 
		var Short45 = BARSSINCE(A45)>BARSSINCE(B45); Short45.Name="Short45"; Short45.SetAttrs("ColorRed"); 
		var Var50 = (SLOPELR(C,60))/(C); Var50.Name="Var50"; 
		var A50 = Var50>MA(Var50,15); A50.Name="A50"; 
		var B50 = Var50<MA(Var50,15); B50.Name="B50"; 
		var Long50 = BARSSINCE(A50)<BARSSINCE(B50); Long50.Name="Long50"; Long50.SetAttrs("ColorGreen"); 
		var Short50 = BARSSINCE(A50)>BARSSINCE(B50); Short50.Name="Short50"; Short50.SetAttrs("ColorRed"); 
		// Ten long flags scaled by 10 put Total between 0 and 100 in steps of 10. For example,
		// seven long blocks give 70. Short flags do not enter the sum.
		var Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*(10); Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack"); 
		// TotalA is a 3-bar average of Total. For example, totals of 40, 50 and 60 give 50.
		var TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed"); 
		// Event marks the bar where Total moves from at or below 50 to above it. For example, a
		// move from 40 to 60 fires Event.
		var Event = CROSSABOVE(Total,50); Event.Name="Event"; Event.SetAttrs("ColorGreen"); 

       // Only Event goes into the package; the other named and coloured series are intermediate.
       return new FormulaPackage(new FormulaData[]{Event},""); 
      } 
      /// <summary>
      /// LongName reports the name of the returned series rather than the class name.
      /// </summary>
      public override string LongName { get { return "Event"; } }
      public override string Description { get { return ""; } }


    }



    /// <summary>
    /// Same pipeline as the class above, but Event fires when Total crosses above its own 3-bar
    /// average instead of a fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v3_6_Thru_60_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v3_6_Thru_60_LANDANIX()
            : base() { }


      /// <summary>
      /// Recomputes every series from scratch on each call, like the first class.
      /// </summary>
      public override  FormulaPackage Run(IDataProvider DP) 
      { 
		DataProvider = DP; 
		// These ten blocks repeat the first class's blocks with the same windows and averages, so
		// Total matches bar for bar.
		var Var5 = (SLOPELR(C,6))/(C); Var5.Name="Var5"; 
		var A5 = Var5>MA(Var5,15); A5.Name="A5"; 
		var B5 = Var5<MA(Var5,15); B5.Name="B5"; 
		var Long5 = BARSSINCE(A5)<BARSSINCE(B5); Long5.Name="Long5"; Long5.SetAttrs("ColorGreen"); 
		var Short5 = BARSSINCE(A5)>BARSSINCE(B5); Short5.Name="Short5"; Short5.SetAttrs("ColorRed"); 
		var Var10 = (SLOPELR(C,12))/(C); Var10.Name="Var10"; 
		var A10 = Var10>MA(Var10,15); A10.Name="A10"; 
		var B10 = Var10<MA(Var10,15); B10.Name="B10"; 
		var Long10 = BARSSINCE(A10)<BARSSINCE(B10); Long10.Name="Long10"; Long10.SetAttrs("ColorGreen"); 
		var Short10 = BARSSINCE(A10)>BARSSINCE(B10); Short10.Name="Short10"; Short10.SetAttrs("ColorRed"); 
		var Var15 = (SLOPELR(C,18))/(C); Var15.Name="Var15"; 
		var A15 = Var15>MA(Var15,15); A15.Name="A15"; 
		var B15 = Var15<MA(Var15,15); B15.Name="B15"; 
		var Long15 = BARSSINCE(A15)<BARSSINCE(B15); Long15.Name="Long15"; Long15.SetAttrs("ColorGreen"); 
		var Short15 = BARSSINCE(A15)>BARSSINCE(B15); Short15.Name="Short15"; Short15.SetAttrs("ColorRed"); 
		var Var20 = (SLOPELR(C,24))/(C); Var20.Name="Var20"; 
		var A20 = Var20>MA(Var20,15); A20.Name="A20"; 
		var B20 = Var20<MA(Var20,15); B20.Name="B20"; 
		var Long20 = BARSSINCE(A20)<BARSSINCE(B20); Long20.Name="Long20"; Long20.SetAttrs("ColorGreen"); 
		var Short20 = BARSSINCE(A20)>BARSSINCE(B20); Short20.Name="Short20"; Short20.SetAttrs("ColorRed"); 
		var Var25 = (SLOPELR(C,30))/(C); Var25.Name="Var25"; 
		var A25 = Var25>MA(Var25,15); A25.Name="A25"; 
		var B25 = Var25<MA(Var25,15); B25.Name="B25"; 
		var Long25 = BARSSINCE(A25)<BARSSINCE(B25); Long25.Name="Long25"; Long25.SetAttrs("ColorGreen"); 
		var Short25 = BARSSINCE(A25)>BARSSINCE(B25); Short25.Name="Short25"; Short25.SetAttrs("ColorRed"); 
		var Var30 = (SLOPELR(C,36))/(C); Var30.Name="Var30"; 
		var A30 = Var30>MA(Var30,15); A30.Name="A30"; 
		var B30 = Var30<MA(Var30,15); B30.Name="B30"; 
		var Long30 = BARSSINCE(A30)<BARSSINCE(B30); Long30.Name="Long30"; Long30.SetAttrs("ColorGreen"); 
		var Short30 = BARSSINCE(A30)>BARSSINCE(B30); Short30.Name="Short30"; Short30.SetAttrs("ColorRed"); 
		var Var35 = (SLOPELR(C,42))/(C); Var35.Name="Var35"; 
		var A35 = Var35>MA(Var35,15); A35.Name="A35"; 
		var B35 = Var35<MA(Var35,15); B35.Name="B35"; 
		var Long35 = BARSSINCE(A35)<BARSSINCE(B35); Long35.Name="Long35"; Long35.SetAttrs("ColorGreen"); 
		var Short35 = BARSSINCE(A35)>BARSSINCE(B35); Short35.Name="Short35"; Short35.SetAttrs("ColorRed"); 
		var Var40 = (SLOPELR(C,48))/(C); Var40.Name="Var40"; 
		var A40 = Var40>MA(Var40,15); A40.Name="A40"; 
		var B40 = Var40<MA(Var40,15); B40.Name="B40"; 
		var Long40 = BARSSINCE(A40)<BARSSINCE(B40); Long40.Name="Long40"; Long40.SetAttrs("ColorGreen"); 
		var Short40 = BARSSINCE(A40)>BARSSINCE(B40); Short40.Name="Short40"; Short40.SetAttrs("ColorRed"); 
		var Var45 = (SLOPELR(C,54))/(C); Var45.Name="Var45"; 
		var A45 = Var45>MA(Var45,15); A45.Name="A45"; 
		var B45 = Var45<MA(Var45,15); B45.Name="B45"; 
		var Long45 = BARSSINCE(A45)<BARSSINCE(B45); Long45.Name="Long45"; Long45.SetAttrs("ColorGreen"); 
		var Short45 = BARSSINCE(A45)>BARSSINCE(B45); Short45.Name="Short45"; Short45.SetAttrs("ColorRed"); 
		var Var50 = (SLOPELR(C,60))/(C); Var50.Name="Var50"; 
		var A50 = Var50>MA(Var50,15); A50.Name="A50"; 
		var B50 = Var50<MA(Var50,15); B50.Name="B50"; 
		var Long50 = BARSSINCE(A50)<BARSSINCE(B50); Long50.Name="Long50"; Long50.SetAttrs("ColorGreen"); 
		var Short50 = BARSSINCE(A50)>BARSSINCE(B50); Short50.Name="Short50"; Short50.SetAttrs("ColorRed"); 
		// Total is again a score from 0 to 100 in steps of 10.
		var Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*(10); Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack"); 
		// Unlike the first class, TotalA here is the trigger line for Event.
		var TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed"); 
		// Event fires when Total rises through its 3-bar average. For example, totals of 40, 40
		// and 30 give TotalA about 36.7, with Total below it. A next total of 60 gives TotalA
		// (40+30+60)/3 ≈ 43.3, with Total now above it, so Event fires.
		var Event = CROSSABOVE(Total,TotalA); Event.Name="Event"; Event.SetAttrs("ColorGreen"); 

       // As in the first class, only Event is returned.
       return new FormulaPackage(new FormulaData[]{Event},""); 
      } 
      public override string LongName { get { return "Event"; } }
      public override string Description { get { return ""; } }


    }

}
