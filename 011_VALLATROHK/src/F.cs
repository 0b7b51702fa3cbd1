/*
 * Five chart formulas share one signal. Closing prices are smoothed twice in the form 2·EMA −
 * EMA-of-EMA, and the once-smoothed line is compared with the twice-smoothed line against
 * thresholds 5 % above and below. Whichever threshold event happened more recently sets the
 * direction, and that direction is kept only when a trend filter agrees. The first two classes
 * filter on five straight closes against a 65-bar average, and the last three on how the close,
 * the 50-bar average and the 200-bar average are ordered. Each Run sets the data provider, builds
 * the series in order and returns a package: the Long and Short variants add a crossing event for
 * their own side, while the TADP system class returns the raw states.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Uses the 65-bar close filter and marks the bar where the long state switches on, alongside
    /// both shaded regions.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")] 
public class HK_PS_DeTrended_EMA_w_65CC_Long : FormulaBase
{
public HK_PS_DeTrended_EMA_w_65CC_Long()
{
   // Registers N as an integer parameter with "55", "2" and "100" passed as its text values; every
   // EMA in Run uses N as its period.
   AddParam("N", "55", "2", "100", "", FormulaParamType.Integer );
}
 /// <summary>
 /// Read by each EMA call in Run; it carries the same name as the parameter registered in the
 /// constructor.
 /// </summary>
 public double N;


public override FormulaPackage Run(IDataProvider DP)
{
   // Set before any series is built, so C, CLOSE, MA and EMA below work on this provider's bars.
   DataProvider = DP;
   // Each comparison counts as 1 or 0, so a five-bar SUM above 4 needs all five closes on one side
   // of the 65-bar average. For example, five closes below it give 5 > 4 and TD = -1. Four below
   // and one above match neither branch and give 0.
   FormulaData TD  = IF((SUM(C<MA(C,65),5)>4),-1,IF(SUM(C>MA(C,65),5)>4,1,0)); TD.Name = "TD" ;TD.SetAttrs("colorstick");

   // Var3 is 2·EMA − EMA(EMA) of the close. With EMA 100 and EMA-of-EMA 98 it is 102, which leans
   // toward recent prices.
   FormulaData Var1  = EMA(CLOSE,N); Var1.Name = "Var1" ;   
   FormulaData Var2  = EMA(Var1,N); Var2.Name = "Var2" ;   
   FormulaData Var3  = (Var1-Var2+Var1); Var3.Name = "Var3" ;   
   // Var1 and Var2 are reused to apply the same two-EMA step to Var3, so Var4 is a second, slower
   // pass of that smoothing.
   Var1  = EMA(Var3,N); Var1.Name = "Var1" ;   
   Var2  = EMA(Var1,N); Var2.Name = "Var2" ;   
   FormulaData Var4  = (Var1-Var2+Var1); Var4.Name = "Var4" ;   
   // The ratio of the faster line to the slower one; Var3 = 106 and Var4 = 100 give 1.06. A zero
   // Var4 is not guarded against.
   FormulaData Var5  = (Var3)/(Var4); Var5.Name = "Var5" ;   
   // True only on bars where the fast line is above the slow one by more than 5 %, for example a
   // ratio of 1.06.
   FormulaData a  = Var3 > Var4 & Var5 > 1.05 ; a.Name = "a" ;   
   // The mirror case: a ratio under 0.95, for example 94 against 100, with the fast line below.
   FormulaData b  = Var3 < Var4 & Var5 < 0.95 ; b.Name = "b" ;   
   // BARSSINCE counts bars back to the latest true bar. If a was true 3 bars ago and b 10 bars
   // ago, 3 < 10 holds, and Long is set only while TD is +1.
   FormulaData Long  = BARSSINCE(a) < BARSSINCE(b) & TD>0 ; Long.Name = "Long" ;Long.SetAttrs("ColorGreen");
   // Uses the reverse ordering and requires TD to be -1. When a and b are the same number of bars
   // back, neither Long nor Short is set.
   FormulaData Short  = BARSSINCE(a) > BARSSINCE(b) & TD<0 ; Short.Name = "Short" ;Short.SetAttrs("ColorRed");
   // Shades from 0 up to the Long value on bars where Long is set; the Short fill below works the
   // same way.
   FormulaData FL_Long  = FILLRGN(Long>0 , 0 , Long); FL_Long.SetAttrs("Brush#50008000");
   FormulaData FL_Short  = FILLRGN(Short>0 , 0 , Short); FL_Short.SetAttrs("Brush#50800000");
   // CROSS against 0.5 fires on the bar where Long rises from 0 to 1, and not on the bars that
   // follow while it stays 1.
   FormulaData Event  = CROSS(Long , 0.5 ); Event.Name = "Event" ;
// Only the two fills and the event are returned, so Long, Short and TD are not plotted by this
// class.
return new FormulaPackage(new FormulaData[]{FL_Long, FL_Short,Event }, "");
}
     public override string LongName {get {return "Event"; }}
     public override string Description {get{return "";}}
     }

    /// <summary>
    /// Identical to the class above except that its event follows the Short state.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")] 
public class HK_PS_DeTrended_EMA_w_65CC_Short : FormulaBase
{
public HK_PS_DeTrended_EMA_w_65CC_Short()
{
   AddParam("N", "55", "2", "100", "", FormulaParamType.Integer );
}
 public double N;


public override FormulaPackage Run(IDataProvider DP)
{
   DataProvider = DP;
   FormulaData TD  = IF((SUM(C<MA(C,65),5)>4),-1,IF(SUM(C>MA(C,65),5)>4,1,0)); TD.Name = "TD" ;TD.SetAttrs("colorstick");

   FormulaData Var1  = EMA(CLOSE,N); Var1.Name = "Var1" ;   
   FormulaData Var2  = EMA(Var1,N); Var2.Name = "Var2" ;   
   FormulaData Var3  = (Var1-Var2+Var1); Var3.Name = "Var3" ;   
   Var1  = EMA(Var3,N); Var1.Name = "Var1" ;   
   Var2  = EMA(Var1,N); Var2.Name = "Var2" ;   
   FormulaData Var4  = (Var1-Var2+Var1); Var4.Name = "Var4" ;   
   FormulaData Var5  = (Var3)/(Var4); Var5.Name = "Var5" ;   
   FormulaData a  = Var3 > Var4 & Var5 > 1.05 ; a.Name = "a" ;   
   FormulaData b  = Var3 < Var4 & Var5 < 0.95 ; b.Name = "b" ;   
   FormulaData Long  = BARSSINCE(a) < BARSSINCE(b) & TD>0 ; Long.Name = "Long" ;Long.SetAttrs("ColorGreen");
   FormulaData Short  = BARSSINCE(a) > BARSSINCE(b) & TD<0 ; Short.Name = "Short" ;Short.SetAttrs("ColorRed");
   FormulaData FL_Long  = FILLRGN(Long>0 , 0 , Long); FL_Long.SetAttrs("Brush#50008000");
   FormulaData FL_Short  = FILLRGN(Short>0 , 0 , Short); FL_Short.SetAttrs("Brush#50800000");
   // Fires on the bar where Short rises from 0 to 1 while Long still only drives its fill.
   FormulaData Event  = CROSS(Short , 0.5 ); Event.Name = "Event" ;
return new FormulaPackage(new FormulaData[]{FL_Long, FL_Short,Event }, "");
}
     public override string LongName {get {return "Event"; }}
     public override string Description {get{return "";}}
     }

    /// <summary>
    /// Replaces the 65-bar filter with a regime score built from the 50-bar and 200-bar averages,
    /// and plots Long and Short directly with no event.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")] 
public class HK_PS_DeTrended_EMA_w_TADP : FormulaBase
{
public HK_PS_DeTrended_EMA_w_TADP()
{
   AddParam("N", "55", "2", "100", "", FormulaParamType.Integer );
}
 public double N;


public override FormulaPackage Run(IDataProvider DP)
{
   DataProvider = DP;
     FormulaData  ML1 = MA(CLOSE, 50); ML1.Name="ML1";     
     FormulaData  ML2 = MA(CLOSE, 200); ML2.Name="ML2";     
 // With strict comparisons the six conditions cover the six orderings of close, ML1 and ML2, so at
 // most one is nonzero. If any two of the values are equal, all six give 0.
 FormulaData   RecP = IF(ML1 <ML2 & CLOSE<ML2 & CLOSE>ML1,1,0); RecP.Name="RecP";RecP.SetAttrs("ColorLightGreen");     
 FormulaData   WarnP = IF(ML1 >ML2 & CLOSE>ML2 & CLOSE<ML1,-1,0); WarnP.Name="WarnP";WarnP.SetAttrs("ColorOrange");     
 FormulaData   AcumP = IF(ML1 <ML2 & CLOSE>ML2 & CLOSE>ML1,2,0); AcumP.Name="AcumP";AcumP.SetAttrs("ColorGreen");     
 FormulaData   DispP = IF(ML1 >ML2 & CLOSE<ML2 & CLOSE<ML1,-2,0); DispP.Name="DispP";DispP.SetAttrs("ColorRed");     
 FormulaData   BullP = IF(ML1 >ML2 & CLOSE>ML2 & CLOSE>ML1,3,0); BullP.Name="BullP";BullP.SetAttrs("ColorDarkGreen");     
 FormulaData   BearP = IF(ML1 <ML2 & CLOSE<ML2 & CLOSE<ML1,-3,0); BearP.Name="BearP";BearP.SetAttrs("ColorDarkRed");     
 // The sum is therefore the single active code from -3 to 3. For example, a close above ML2 above
 // ML1 matches only AcumP and gives 2.
 FormulaData  TD  =  RecP+WarnP+AcumP+DispP+BullP+BearP; TD.Name="TD"; 
   FormulaData Var1  = EMA(CLOSE,N); Var1.Name = "Var1" ;   
   FormulaData Var2  = EMA(Var1,N); Var2.Name = "Var2" ;   
   FormulaData Var3  = (Var1-Var2+Var1); Var3.Name = "Var3" ;   
   Var1  = EMA(Var3,N); Var1.Name = "Var1" ;   
   Var2  = EMA(Var1,N); Var2.Name = "Var2" ;   
   FormulaData Var4  = (Var1-Var2+Var1); Var4.Name = "Var4" ;   
   FormulaData Var5  = (Var3)/(Var4); Var5.Name = "Var5" ;   
   FormulaData a  = Var3 > Var4 & Var5 > 1.05 ; a.Name = "a" ;   
   FormulaData b  = Var3 < Var4 & Var5 < 0.95 ; b.Name = "b" ;   
   // TD > 0 holds in the RecP, AcumP and BullP regimes, and TD < 0 in WarnP, DispP and BearP.
   FormulaData Long  = BARSSINCE(a) < BARSSINCE(b) & TD>0 ; Long.Name = "Long" ;Long.SetAttrs("ColorGreen");
   FormulaData Short  = BARSSINCE(a) > BARSSINCE(b) & TD<0 ; Short.Name = "Short" ;Short.SetAttrs("ColorRed");
   FormulaData FL_Long  = FILLRGN(Long>0 , 0 , Long); FL_Long.SetAttrs("Brush#50008000");
   FormulaData FL_Short  = FILLRGN(Short>0 , 0 , Short); FL_Short.SetAttrs("Brush#50800000");
// Long and Short are returned as plotted series ahead of their fills, and no crossing event is
// built.
return new FormulaPackage(new FormulaData[]{Long,Short,FL_Long, FL_Short }, "");
}
     public override string LongName {get {return "System"; }}
     public override string Description {get{return "";}}
     }

    /// <summary>
    /// Same regime filter as the TADP system, returning the fills and an event for the long state
    /// switching on.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")] 
public class HK_PS_DeTrended_EMA_w_TADP_Long : FormulaBase
{
public HK_PS_DeTrended_EMA_w_TADP_Long()
{
   AddParam("N", "55", "2", "100", "", FormulaParamType.Integer );
}
 public double N;


public override FormulaPackage Run(IDataProvider DP)
{
   DataProvider = DP;
     FormulaData  ML1 = MA(CLOSE, 50); ML1.Name="ML1";     
     FormulaData  ML2 = MA(CLOSE, 200); ML2.Name="ML2";     
 FormulaData   RecP = IF(ML1 <ML2 & CLOSE<ML2 & CLOSE>ML1,1,0); RecP.Name="RecP";RecP.SetAttrs("ColorLightGreen");     
 FormulaData   WarnP = IF(ML1 >ML2 & CLOSE>ML2 & CLOSE<ML1,-1,0); WarnP.Name="WarnP";WarnP.SetAttrs("ColorOrange");     
 FormulaData   AcumP = IF(ML1 <ML2 & CLOSE>ML2 & CLOSE>ML1,2,0); AcumP.Name="AcumP";AcumP.SetAttrs("ColorGreen");     
 FormulaData   DispP = IF(ML1 >ML2 & CLOSE<ML2 & CLOSE<ML1,-2,0); DispP.Name="DispP";DispP.SetAttrs("ColorRed");     
 FormulaData   BullP = IF(ML1 >ML2 & CLOSE>ML2 & CLOSE>ML1,3,0); BullP.Name="BullP";BullP.SetAttrs("ColorDarkGreen");     
 FormulaData   BearP = IF(ML1 <ML2 & CLOSE<ML2 & CLOSE<ML1,-3,0); BearP.Name="BearP";BearP.SetAttrs("ColorDarkRed");     
 FormulaData  TD  =  RecP+WarnP+AcumP+DispP+BullP+BearP; TD.Name="TD"; 
   FormulaData Var1  = EMA(CLOSE,N); Var1.Name = "Var1" ;   
   FormulaData Var2  = EMA(Var1,N); Var2.Name = "Var2" ;   
   FormulaData Var3  = (Var1-Var2+Var1); Var3.Name = "Var3" ;   
   Var1  = EMA(Var3,N); Var1.Name = "Var1" ;   
   Var2  = EMA(Var1,N); Var2.Name = "Var2" ;   
   FormulaData Var4  = (Var1-Var2+Var1); Var4.Name = "Var4" ;   
   FormulaData Var5  = (Var3)/(Var4); Var5.Name = "Var5" ;   
   FormulaData a  = Var3 > Var4 & Var5 > 1.05 ; a.Name = "a" ;   
   FormulaData b  = Var3 < Var4 & Var5 < 0.95 ; b.Name = "b" ;   
   FormulaData Long  = BARSSINCE(a) < BARSSINCE(b) & TD>0 ; Long.Name = "Long" ;Long.SetAttrs("ColorGreen");
   FormulaData Short  = BARSSINCE(a) > BARSSINCE(b) & TD<0 ; Short.Name = "Short" ;Short.SetAttrs("ColorRed");
   FormulaData FL_Long  = FILLRGN(Long>0 , 0 , Long); FL_Long.SetAttrs("Brush#50008000");
   FormulaData FL_Short  = FILLRGN(Short>0 , 0 , Short); FL_Short.SetAttrs("Brush#50800000");
   // Fires once on each bar where Long changes from 0 to 1.
   FormulaData Event  = CROSS(Long , 0.5 ); Event.Name = "Event" ;
return new FormulaPackage(new FormulaData[]{FL_Long, FL_Short,Event }, "");
}
     public override string LongName {get {return "Event"; }}
     public override string Description {get{return "";}}
     }

    /// <summary>
    /// Same regime filter, with the event tied to the Short state.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")] 
public class HK_PS_DeTrended_EMA_w_TADP_Short : FormulaBase
{
public HK_PS_DeTrended_EMA_w_TADP_Short()
{
   AddParam("N", "55", "2", "100", "", FormulaParamType.Integer );
}
 public double N;


public override FormulaPackage Run(IDataProvider DP)
{
   DataProvider = DP;
     FormulaData  ML1 = MA(CLOSE, 50); ML1.Name="ML1";     
     FormulaData  ML2 = MA(CLOSE, 200); ML2.Name="ML2";     
 FormulaData   RecP = IF(ML1 <ML2 & CLOSE<ML2 & CLOSE>ML1,1,0); RecP.Name="RecP";RecP.SetAttrs("ColorLightGreen");     
 FormulaData   WarnP = IF(ML1 >ML2 & CLOSE>ML2 & CLOSE<ML1,-1,0); WarnP.Name="WarnP";WarnP.SetAttrs("ColorOrange");     
 FormulaData   AcumP = IF(ML1 <ML2 & CLOSE>ML2 & CLOSE>ML1,2,0); AcumP.Name="AcumP";AcumP.SetAttrs("ColorGreen");     
 FormulaData   DispP = IF(ML1 >ML2 & CLOSE<ML2 & CLOSE<ML1,-2,0); DispP.Name="DispP";DispP.SetAttrs("ColorRed");     
 FormulaData   BullP = IF(ML1 >ML2 & CLOSE>ML2 & CLOSE>ML1,3,0); BullP.Name="BullP";BullP.SetAttrs("ColorDarkGreen");     
 FormulaData   BearP = IF(ML1 <ML2 & CLOSE<ML2 & CLOSE<ML1,-3,0); BearP.Name="BearP";BearP.SetAttrs("ColorDarkRed");     
 FormulaData  TD  =  RecP+WarnP+AcumP+DispP+BullP+BearP; TD.Name="TD"; 
   FormulaData Var1  = EMA(CLOSE,N); Var1.Name = "Var1" ;   
   FormulaData Var2  = EMA(Var1,N); Var2.Name = "Var2" ;   
   FormulaData Var3  = (Var1-Var2+Var1); Var3.Name = "Var3" ;   
   Var1  = EMA(Var3,N); Var1.Name = "Var1" ;   
   Var2  = EMA(Var1,N); Var2.Name = "Var2" ;   
   FormulaData Var4  = (Var1-Var2+Var1); Var4.Name = "Var4" ;   
   FormulaData Var5  = (Var3)/(Var4); Var5.Name = "Var5" ;   
   FormulaData a  = Var3 > Var4 & Var5 > 1.05 ; a.Name = "a" ;   
   FormulaData b  = Var3 < Var4 & Var5 < 0.95 ; b.Name = "b" ;   
   FormulaData Long  = BARSSINCE(a) < BARSSINCE(b) & TD>0 ; Long.Name = "Long" ;Long.SetAttrs("ColorGreen");
   FormulaData Short  = BARSSINCE(a) > BARSSINCE(b) & TD<0 ; Short.Name = "Short" ;Short.SetAttrs("ColorRed");
   FormulaData FL_Long  = FILLRGN(Long>0 , 0 , Long); FL_Long.SetAttrs("Brush#50008000");
   FormulaData FL_Short  = FILLRGN(Short>0 , 0 , Short); FL_Short.SetAttrs("Brush#50800000");
   // Fires once on each bar where Short changes from 0 to 1.
   FormulaData Event  = CROSS(Short , 0.5 ); Event.Name = "Event" ;
return new FormulaPackage(new FormulaData[]{FL_Long, FL_Short,Event }, "");
}
     public override string LongName {get {return "Event"; }}
     public override string Description {get{return "";}}
     }
}
