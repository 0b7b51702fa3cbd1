/*
 * Every script here builds the same oscillator, Os, as IV30 from ER_EXTRA_DATA divided by 100
 * minus HV30 from the formula HV(30,252), and then either plots it or reduces it to a single
 * "Event" series. The full oscillator script returns Os, an N-bar EMA of Os, fills above and below
 * zero, and two bands set 1.3185 standard deviations of Os from its 30-bar mean. The event scripts
 * each return one crossing of Os: over zero, over or under its EMA, or over or under one of the
 * bands. The last script skips the oscillator and shades the gap between IV30 and HV30. No state
 * is shared between classes; each Run builds its series again from the provider it receives.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK { 
/// <summary>
/// 
///  IV30 HV30 OSC with Painted CROSS BELOW or CROSSABOVE CONDITIONALS 
///    with xna, xnb, xbs, xbub, xbls
/// </summary>
[UserCategory("HK")]
public class HK_IV30vsHV30_Osc_Painted : FormulaBase
{
    /// <summary>
    /// Length of the EMA of Os; the constructor registers it as an input with the values 10, 2 and
    /// 100.
    /// </summary>
    public double N;

    /// <summary>
    /// N must be registered here, before Run, because Run reads it as the EMA length.
    /// </summary>
    public HK_IV30vsHV30_Osc_Painted()
    {
        //Default Input Values
        AddParam("N", "10", "2", "100", "");

    }
        
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;    

        // Create Objects
        //Methodology Volatility Index

        
        FormulaData IV30  =  (ER_EXTRA_DATA("IV30")) / 100          ;     IV30.Name= "IV30";    IV30.SetAttrs("width2,colorBlue");          
        // IV30 is divided by 100 before the subtraction, so a stored 25 becomes 0.25; with HV30 at
        // 0.20, Os on that bar is 0.05, and a positive Os means IV30 is above HV30.
        FormulaData HV30  =  (FML("HV(30,252)"));                     HV30.Name = "HV30";   HV30.SetAttrs("width2,colorRed");     
        
        
        // Oscillator
        FormulaData Os    =  IV30 - HV30 ;                            Os.Name = "Os";       Os.SetAttrs("width2,colorBlack");  
        // OSA smooths Os over N bars and is the line that the LANDANIX and XBS scripts test
        // crossings against.
        FormulaData OSA   =   EMA(Os , N );                           OSA.Name="OSA";       OSA.SetAttrs("width2,ColorBlue");
  
        //CONDITIONALS WHICH PAINT ON THE CHART WHEN ABOVE OR BELOW THE ZERO LINE
        FormulaData FR_UP = FILLRGN(Os > 0, Os, 0)             ;      FR_UP.SetAttrs("Brush#50" + "0000FF");
        // FR_UP fills between Os and 0 on bars where Os is above zero, and FR_DN does the same
        // where it is below; a bar where Os is exactly 0 is in neither fill.
        FormulaData FR_DN = FILLRGN(Os < 0, Os, 0)             ;      FR_DN.SetAttrs("Brush#50" + "FF0000");

        //TO SET THE BAND
        FormulaData UpZ  = MA(Os , 30) +  1.3185 * STD(Os , 30)   ;     UpZ.Name = "UZ";       UpZ.SetAttrs("Width2,ColorViolet");
        // Both bands are centred on the 30-bar mean of Os and sit 1.3185 of its 30-bar standard
        // deviations away; with a mean of 0.02 and a deviation of 0.01, UpZ is 0.033185 and LoZ is
        // 0.006815.
        FormulaData LoZ  = MA(Os , 30) -  1.3185 * STD(Os , 30)   ;     LoZ.Name = "LZ";       LoZ.SetAttrs("Width2,ColorViolet");
        


        // The raw IV30 and HV30 series are built and styled but are not in this list, so only the
        // oscillator, its EMA, the fills and the bands are returned.
        return new FormulaPackage(new FormulaData[]{Os , OSA , FR_UP , FR_DN , UpZ , LoZ}, "");
    }

    public override string LongName
     {
      get{return "IV30 and HV30 plotted together"   ; }
     }

     public override string Description
     {
       get{return "";}
     }
}



/// <summary>
///  Cross above the Line   
///    
/// </summary>
[UserCategory("HK")]
public class HK_IV30vsHV30_Osc_Painted_Long : FormulaBase
{

    public HK_IV30vsHV30_Osc_Painted_Long()
    {
        //Default Input Values
    }
        
    /// <summary>
    /// The oscillator is built just as in the full script, but only its crossing of zero is
    /// returned.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;    

        // Create Objects
        //Methodology Volatility Index

        
        FormulaData IV30  =  (ER_EXTRA_DATA("IV30")) / 100          ;     IV30.Name= "IV30";    IV30.SetAttrs("width2,colorBlue");          
        FormulaData HV30  =  (FML("HV(30,252)"));                     HV30.Name = "HV30";   HV30.SetAttrs("width2,colorRed");     
        
        
        // Oscillator
        FormulaData Os    =  IV30 - HV30 ;                            Os.Name = "Os";       Os.SetAttrs("width2,colorBlack");  
        // Marks the bar on which Os moves from not above zero to above it; for example, Os of
        // -0.01 on the prior bar and 0.02 on this one gives an event.
        FormulaData Event  = CROSSABOVE(Os , 0);                     Event.Name="Event";   Event.SetAttrs("width2,colorBlue");

        return new FormulaPackage(new FormulaData[]{Event}, "");
    }

    public override string LongName
     {
      get{return "Event"   ; }
     }

     public override string Description
     {
       get{return "";}
     }
}

/// <summary>
///  Cross Below the Line   
///    
/// </summary>
[UserCategory("HK")]
public class HK_IV30vsHV30_Osc_Painted_Short : FormulaBase
{

    public HK_IV30vsHV30_Osc_Painted_Short()
    {
        //Default Input Values
    }
        
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;    

        // Create Objects
        //Methodology Volatility Index

        
        FormulaData IV30  =  (ER_EXTRA_DATA("IV30")) / 100          ;     IV30.Name= "IV30";    IV30.SetAttrs("width2,colorBlue");          
        FormulaData HV30  =  (FML("HV(30,252)"));                     HV30.Name = "HV30";   HV30.SetAttrs("width2,colorRed");     
        
        
        // Oscillator
        FormulaData Os    =  IV30 - HV30 ;                            Os.Name = "Os";       Os.SetAttrs("width2,colorBlack");  
        // The mirror of the long script: marks the bar on which Os moves from not below zero to
        // below it.
        FormulaData Event  = CROSSBELOW(Os , 0);                     Event.Name="Event";   Event.SetAttrs("width2,colorRed");

        return new FormulaPackage(new FormulaData[]{Event}, "");
    }

    public override string LongName
     {
      get{return "Event"   ; }
     }

     public override string Description 
     {
       get{return "";}
     }
}



/// <summary>
///  Oscillator Cross Above the Lower Zone     
/// </summary>
[UserCategory("HK")]
public class HK_IV30vsHV30_Osc_Painted_XALZ : FormulaBase
{

    public HK_IV30vsHV30_Osc_Painted_XALZ()
    {
        //Default Input Values
    }
        
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;    

        // Create Objects
        //Methodology Volatility Index
        //Oscillator
  
        FormulaData IV30  =  (ER_EXTRA_DATA("IV30")) / 100          ;     IV30.Name= "IV30";    IV30.SetAttrs("width2,colorBlue");          
        FormulaData HV30  =  (FML("HV(30,252)"));                     HV30.Name = "HV30";   HV30.SetAttrs("width2,colorRed");     
        
        
        // Oscillator
        FormulaData Os    =  IV30 - HV30 ;                            Os.Name = "Os";       Os.SetAttrs("width2,colorBlack");  

        //BANDS
        FormulaData UpZ  = MA(Os , 30) +  1.3185 * STD(Os , 30)   ;     UpZ.Name = "UZ";       UpZ.SetAttrs("Width2,ColorViolet");
        // The bands use the same 30-bar mean and 1.3185 multiplier as the full script, so the
        // events line up with the bands plotted there.
        FormulaData LoZ  = MA(Os , 30) -  1.3185 * STD(Os , 30)   ;     LoZ.Name = "LZ";       LoZ.SetAttrs("Width2,ColorViolet");


        //CONDITIONALS;
        FormulaData Event  = CROSSABOVE(Os , LoZ);     Event.Name="Event";   Event.SetAttrs("width2,ColorLime");

        return  new FormulaPackage(new FormulaData[]{Event}, "");
    }

    public override string LongName
     {
      get{return "Event "   ; }
     }

     public override string Description
     {
       get{return "";}
     }
}


/// <summary>
///  Oscillator Cross Above Keisel Mav Average    
/// </summary>
[UserCategory("HK")]
public class HK_IV30vsHV30_Osc_Painted_LANDANIX : FormulaBase
{
    public double N;

    public HK_IV30vsHV30_Osc_Painted_LANDANIX()
    {
        //Default Input Values
        AddParam("N", "10", "2", "100", "");

    }
        
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;    

        // Create Objects
        //Methodology Volatility Index

        
        FormulaData IV30  =  (ER_EXTRA_DATA("IV30")) / 100          ;     IV30.Name= "IV30";    IV30.SetAttrs("width2,colorBlue");          
        FormulaData HV30  =  (FML("HV(30,252)"));                     HV30.Name = "HV30";   HV30.SetAttrs("width2,colorRed");     
        
        
        // Oscillator
        FormulaData Os    =  IV30 - HV30 ;                            Os.Name = "Os";       Os.SetAttrs("width2,colorBlack");  
        // N here is this class's own parameter, registered in its constructor with the same values
        // as the full script, so OSA matches the plotted EMA only when both use the same N.
        FormulaData OSA   =  EMA(Os , N );                            OSA.Name="OSA";       OSA.SetAttrs("width2,ColorBlue");
        
        //CONDITIONALS;
        FormulaData Event  = CROSSABOVE(Os , OSA);     Event.Name="Event";   Event.SetAttrs("width2,ColorGreen");

        return new FormulaPackage(new FormulaData[]{Event}, "");
    }

    public override string LongName
     {
      get{return "Event"   ; }
     }

     public override string Description
     {
       get{return "";}
     }
}

/// <summary>
///  Oscillator Cross Above the Upper Zone    
/// </summary>
[UserCategory("HK")]
public class HK_IV30vsHV30_Osc_Painted_XAUZ : FormulaBase
{

    public HK_IV30vsHV30_Osc_Painted_XAUZ()
    {
        //Default Input Values
    }
        
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;    

        // Create Objects
        //Methodology Volatility Index
        //Oscillator
  
        FormulaData IV30  =  (ER_EXTRA_DATA("IV30")) / 100          ;     IV30.Name= "IV30";    IV30.SetAttrs("width2,colorBlue");          
        FormulaData HV30  =  (FML("HV(30,252)"));                     HV30.Name = "HV30";   HV30.SetAttrs("width2,colorRed");     
        
        
        // Oscillator
        FormulaData Os    =  IV30 - HV30 ;                            Os.Name = "Os";       Os.SetAttrs("width2,colorBlack");  

        //BANDS
        FormulaData UpZ  = MA(Os , 30) +  1.3185 * STD(Os , 30)   ;     UpZ.Name = "UZ";       UpZ.SetAttrs("Width2,ColorViolet");
        // The event is taken against UpZ, so it fires when Os rises through the upper band, for
        // example from 0.030 to 0.035 against a band at 0.033185.
        FormulaData LoZ  = MA(Os , 30) -  1.3185 * STD(Os , 30)   ;     LoZ.Name = "LZ";       LoZ.SetAttrs("Width2,ColorViolet");


        //CONDITIONALS;
        FormulaData Event  = CROSSABOVE(Os , UpZ);     Event.Name="Event";   Event.SetAttrs("width2,ColorGreen");

        return  new FormulaPackage(new FormulaData[]{Event}, "");
    }

    public override string LongName
     {
      get{return "Event "   ; }
     }

     public override string Description
     {
       get{return "";}
     }
}


/// <summary>
///  Oscillator Cross Below the Lower Zone    
/// </summary>
[UserCategory("HK")]
public class HK_IV30vsHV30_Osc_Painted_XBLZ : FormulaBase
{

    public HK_IV30vsHV30_Osc_Painted_XBLZ()
    {
        //Default Input Values
    }
        
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;    

        // Create Objects
        //Methodology Volatility Index
        //Oscillator
  
        FormulaData IV30  =  (ER_EXTRA_DATA("IV30")) / 100          ;     IV30.Name= "IV30";    IV30.SetAttrs("width2,colorBlue");          
        FormulaData HV30  =  (FML("HV(30,252)"));                     HV30.Name = "HV30";   HV30.SetAttrs("width2,colorRed");     
        
        
        // Oscillator
        FormulaData Os    =  IV30 - HV30 ;                            Os.Name = "Os";       Os.SetAttrs("width2,colorBlack");  

        //BANDS
        FormulaData UpZ  = MA(Os , 30) +  1.3185 * STD(Os , 30)   ;     UpZ.Name = "UZ";       UpZ.SetAttrs("Width2,ColorViolet");
        // The event is taken against LoZ and fires when Os falls through the lower band from
        // above.
        FormulaData LoZ  = MA(Os , 30) -  1.3185 * STD(Os , 30)   ;     LoZ.Name = "LZ";       LoZ.SetAttrs("Width2,ColorViolet");


        //CONDITIONALS;
        FormulaData Event  = CROSSBELOW(Os , LoZ);     Event.Name="Event";   Event.SetAttrs("width2,ColorDarkRed");

        return new FormulaPackage(new FormulaData[]{Event}, "");
    }

    public override string LongName
     {
      get{return "Event "   ; }
     }

     public override string Description
     {
       get{return "";}
     }
}


/// <summary>
///  Oscillator Cross Below the Keisel Average    
/// </summary>
[UserCategory("HK")]
public class HK_IV30vsHV30_Osc_Painted_XBS : FormulaBase
{
    public double N;

    public HK_IV30vsHV30_Osc_Painted_XBS()
    {
        //Default Input Values
        AddParam("N", "10", "2", "100", "");

    }
        
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;    

        // Create Objects
        //Methodology Volatility Index

        
        FormulaData IV30  =  (ER_EXTRA_DATA("IV30")) / 100          ;     IV30.Name= "IV30";    IV30.SetAttrs("width2,colorBlue");          
        FormulaData HV30  =  (FML("HV(30,252)"));                     HV30.Name = "HV30";   HV30.SetAttrs("width2,colorRed");     
        
        
        // Oscillator
        FormulaData Os    =  IV30 - HV30 ;                            Os.Name = "Os";       Os.SetAttrs("width2,colorBlack");  
        // Its crossing test is the reverse of the LANDANIX script, so the two fire on opposite
        // sides of the same EMA.
        FormulaData OSA   =   EMA(Os , N );                           OSA.Name="OSA";       OSA.SetAttrs("width2,ColorBlue");
        
        //CONDITIONALS;
        FormulaData Event  = CROSSBELOW(Os , OSA);     Event.Name="Event";   Event.SetAttrs("width2,ColorRed");


        return  new FormulaPackage(new FormulaData[]{Event}, "");
    }

    public override string LongName
     {
      get{return "Event"   ; }
     }

     public override string Description
     {
       get{return "";}
     }
}

/// <summary>
///  Oscillator Cross Below the Upper Zone    
/// </summary>
[UserCategory("HK")]
public class HK_IV30vsHV30_Osc_Painted_XBUZ : FormulaBase
{

    public HK_IV30vsHV30_Osc_Painted_XBUZ()
    {
        //Default Input Values
    }
        
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;    

        // Create Objects
        //Methodology Volatility Index
        //Oscillator
  
        FormulaData IV30  =  (ER_EXTRA_DATA("IV30")) / 100          ;     IV30.Name= "IV30";    IV30.SetAttrs("width2,colorBlue");          
        FormulaData HV30  =  (FML("HV(30,252)"));                     HV30.Name = "HV30";   HV30.SetAttrs("width2,colorRed");     
        
        
        // Oscillator
        FormulaData Os    =  IV30 - HV30 ;                            Os.Name = "Os";       Os.SetAttrs("width2,colorBlack");  

        //BANDS
        FormulaData UpZ  = MA(Os , 30) +  1.3185 * STD(Os , 30)   ;     UpZ.Name = "UZ";       UpZ.SetAttrs("Width2,ColorViolet");
        // The event is taken against UpZ, so it fires when Os drops back through the upper band
        // from above.
        FormulaData LoZ  = MA(Os , 30) -  1.3185 * STD(Os , 30)   ;     LoZ.Name = "LZ";       LoZ.SetAttrs("Width2,ColorViolet");


        //CONDITIONALS;
        FormulaData Event  = CROSSBELOW(Os , UpZ);     Event.Name="Event";   Event.SetAttrs("width2,ColorBrown");

        return  new FormulaPackage(new FormulaData[]{Event}, "") ;
    }

    public override string LongName
     {
      get{return "Event "   ; }
     }

     public override string Description
     {
       get{return "";}
     }
}




/// <summary>
///  IV30 HV30  with Painted Overlap Area only with no oscillator    
/// </summary>
[UserCategory("HK")]
public class HK_IV30vsHV30_Painted : FormulaBase
{

    public HK_IV30vsHV30_Painted()
    {
        //Default Input Values
        
    }
        
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;    

        // Create Objects
        //Methodology Volatility Index

        
        FormulaData IV30  =  (ER_EXTRA_DATA("IV30")) / 100   ;          IV30.Name= "IV30";    IV30.SetAttrs("width2,colorBlue");          
        // Uses the same IV30 and HV30 as the oscillators but plots the two lines themselves rather
        // than their difference.
        FormulaData HV30  =  (FML("HV(30,252)"));                       HV30.Name = "HV30";   HV30.SetAttrs("width2,colorRed");     
        
        
        // Overlap Area
        FormulaData FRHK = FILLRGN( IV30 > HV30 , IV30 ,  HV30);   FRHK.SetAttrs("Brush#30" + "0000FF");
        // FRHK shades the space between the two lines where IV30 is higher and FRHV where it is
        // lower; on bars where they are equal neither fill draws.
        FormulaData FRHV = FILLRGN( IV30 < HV30 , IV30 ,  HV30);   FRHV.SetAttrs("Brush#30" + "FF0000"); 



        // Both lines are returned along with the two fills, unlike the oscillator script, which
        // returns only the difference.
        return new FormulaPackage(new FormulaData[]{IV30 ,HV30 ,FRHK ,FRHV }, "");
    }

    public override string LongName
     {
      get{return "IV30 and HV30 plotted together"   ; }
     }

     public override string Description
     {
       get{return "";}
     }
}



}
