/*
 * Builds moving-average crossover series for a charting formula host, in seven variants that share
 * one pattern. Each Run takes a price series, either the close or the midpoint of open and close,
 * and smooths it with a short SMA of N1 bars and a long SMA of N2 bars. It then scales the long
 * average by PCTUP and PCTDN to form an upper and a lower band. The variants differ only in what
 * they return in the FormulaPackage: a three-state signal, an up-cross or down-cross event on its
 * own, or the averages with a filled band for plotting. Each Run assigns DataProvider before it
 * reads any price series.
 */
using System.Drawing;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
        /// <summary>
        /// Three-state signal on the close: 1 on a bar where the short average crosses above the
        /// upper band, -1 where it crosses below the lower band, and 0 otherwise.
        /// </summary>
        [UserCategory("HK")] 
        public class HK_2_MA_Cross_Percent:FormulaBase
	{ 	public double N1;
	public double N2;
	public double PCTDN;
	public double PCTUP;
   	public HK_2_MA_Cross_Percent() 
      	{ 
            AddParam("N1","5" ,"0","100","",FormulaParamType.INT); 
            AddParam("N2","20" ,"0","300","",FormulaParamType.INT); 
            // Pctdn is registered with values from .7 to 1.0 and Pctup with values from 1.0 to
            // 1.3, so the lower band stays at or below the long average and the upper band at or
            // above it.
            AddParam("Pctdn",".99" ,".7","1.0","",FormulaParamType.FLT); 
            AddParam("Pctup","1.01" ,"1.0","1.3","",FormulaParamType.FLT); 
        }

   	#region#### Run ####
   	public override FormulaPackage Run(IDataProvider DP)
    {
      		        // The provider is stored before CLOSE and SMA are used, because those series
      		        // are taken from the data this run was given.
      		        DataProvider = DP; 
        FormulaData P = CLOSE;
P.Name="Price";
FormulaData SM = SMA(P,N1);
SM.Name="SM";
// LM is the unscaled long average; the two band levels are formed inline in the System expression
// as LM*PCTUP and LM*PCTDN.
FormulaData LM = SMA(P,N2);
LM.Name="LM";
// The outer IF tests the up-cross first, so a bar counts as -1 only when it is not an up-cross.
// With the default multipliers and a long average of 100, the bands sit at 101 and 99. A bar on
// which SM moves from below 101 to above it yields 1, a bar on which SM moves from above 99 to
// below it yields -1, and bars that merely stay beyond a band yield 0.
FormulaData System = IF(CROSSABOVE(SM, LM*PCTUP),1, IF(CROSSBELOW(SM, LM*PCTDN),-1,0));
System.Name="System";

 // Only the signal is returned, so Price, SM and LM serve as intermediates and are not part of the
 // output.
 return new FormulaPackage( new FormulaData[]{System}, "" );
}
	#endregion### Run ###
	#region#### Full Name ####
    /// <summary>
    /// 公式长名
    /// HelpText(EN): Formula's full name
    /// HepText(CN): 公式的长名 
    /// </summary>
        public override string LongName { 
        get { 
// This display name is shared with the OC2 variant, which returns the same kind of three-state
// signal.
string x = "Binary";
 return x; 
 } //eoFormulaName
 	}    
	#endregion### Full Name ### 
	#region#### Description ####
    /// <summary>
    /// 公式描述。
    /// HelpText(EN): Formula's decription. 
    /// HepText(CN): 公式的描述。
    /// </summary>
 	public override string Description { 
     get { 
        string x = "";
 return x; 
 }//eoDescription
 	}    
    	#endregion### Description public string Description 

};
        /// <summary>
        /// Up-cross event on the close: a series that marks the bars where SM crosses above the
        /// upper band LMUP, returned on its own.
        /// </summary>
        [UserCategory("HK")] 
        public class HK_2_MA_Cross_Percent_Long:FormulaBase
	{ 	public double N1;
	public double N2;
	public double PCTDN;
	public double PCTUP;
   	public HK_2_MA_Cross_Percent_Long() 
      	{ 
            AddParam("N1","5" ,"0","100","",FormulaParamType.INT); 
            AddParam("N2","20" ,"0","300","",FormulaParamType.INT); 
            AddParam("Pctdn",".99" ,".7","1.0","",FormulaParamType.FLT); 
            AddParam("Pctup","1.01" ,"1.0","1.3","",FormulaParamType.FLT); 
        }

   	#region#### Run ####
   	public override FormulaPackage Run(IDataProvider DP)
    {
      		        DataProvider = DP; 
        FormulaData P = CLOSE;
P.Name="Price";
FormulaData SM = SMA(P,N1);
SM.Name="SM";
SM.SetAttrs("Width2,ColorGreen");
FormulaData LMUP = SMA(P,N2)*PCTUP;
LMUP.Name="LMUP";
LMUP.SetAttrs("Width2,ColorRed");
FormulaData LMDN = SMA(P,N2)*PCTDN;
LMDN.Name="LMDN";
LMDN.SetAttrs("Width2,ColorRed");
// Only the up-cross is tested here, so moves below the lower band leave this series unmarked.
FormulaData Event = CROSSABOVE(SM, LMUP);
Event.Name="Event";
Event.SetAttrs("Width2,ColorGreen");

 return new FormulaPackage( new FormulaData[]{Event}, "" );
}
	#endregion### Run ###
	#region#### Full Name ####
    /// <summary>
    /// 公式长名
    /// HelpText(EN): Formula's full name
    /// HepText(CN): 公式的长名 
    /// </summary>
        public override string LongName { 
        get { 
string x = "Event";
 return x; 
 } //eoFormulaName
 	}    
	#endregion### Full Name ### 
	#region#### Description ####
    /// <summary>
    /// 公式描述。
    /// HelpText(EN): Formula's decription. 
    /// HepText(CN): 公式的描述。
    /// </summary>
 	public override string Description { 
     get { 
        string x = "";
 return x; 
 }//eoDescription
 	}    
    	#endregion### Description public string Description 

};
        /// <summary>
        /// Plotting variant on the close: draws the short average and the two bands, and fills the
        /// space between the bands.
        /// </summary>
        [UserCategory("HK")] 
        public class HK_2_MA_Cross_Percent_MA_Plot:FormulaBase
	{ 	public double N1;
	public double N2;
	public double PCTDN;
	public double PCTUP;
   	public HK_2_MA_Cross_Percent_MA_Plot() 
      	{ 
            AddParam("N1","5" ,"0","100","",FormulaParamType.INT); 
            AddParam("N2","20" ,"0","300","",FormulaParamType.INT); 
            AddParam("Pctdn",".99" ,".7","1.0","",FormulaParamType.FLT); 
            AddParam("Pctup","1.01" ,"1.0","1.3","",FormulaParamType.FLT); 
        }

   	#region#### Run ####
   	public override FormulaPackage Run(IDataProvider DP)
    {
      		        DataProvider = DP; 
        FormulaData P = CLOSE;
P.Name="Price";
FormulaData SM = SMA(P,N1);
SM.Name="SM";
SM.SetAttrs("Width3,ColorBlack");
FormulaData LMUP = SMA(P,N2)*PCTUP;
LMUP.Name="LMUP";
LMUP.SetAttrs("Width2,ColorGreen");
FormulaData LMDN = SMA(P,N2)*PCTDN;
LMDN.Name="LMDN";
LMDN.SetAttrs("Width2,ColorRed");
// The condition argument is the constant 1, so the region between LMUP and LMDN is filled on every
// bar rather than on selected ones.
FormulaData FILL = FILLRGN(1,LMUP,LMDN);
FILL.SetAttrs("ExtendLR,Brush#50F0E68C");

 // The returned array holds the three lines and the fill; Price is computed but is not part of the
 // output.
 return new FormulaPackage( new FormulaData[]{SM,LMUP,LMDN,FILL}, "" );
}
	#endregion### Run ###
	#region#### Full Name ####
    /// <summary>
    /// 公式长名
    /// HelpText(EN): Formula's full name
    /// HepText(CN): 公式的长名 
    /// </summary>
        public override string LongName { 
        get { 
string x = "MA Plot";
 return x; 
 } //eoFormulaName
 	}    
	#endregion### Full Name ### 
	#region#### Description ####
    /// <summary>
    /// 公式描述。
    /// HelpText(EN): Formula's decription. 
    /// HepText(CN): 公式的描述。
    /// </summary>
 	public override string Description { 
     get { 
        string x = "";
 return x; 
 }//eoDescription
 	}    
    	#endregion### Description public string Description 

};
        /// <summary>
        /// Same three-state signal as HK_2_MA_Cross_Percent, but both averages are taken over the
        /// midpoint of open and close instead of the close.
        /// </summary>
        [UserCategory("HK")] 
        public class HK_2_MA_Cross_Percent_OC2:FormulaBase
	{ 	public double N1;
	public double N2;
	public double PCTDN;
	public double PCTUP;
   	public HK_2_MA_Cross_Percent_OC2() 
      	{ 
            AddParam("N1","5" ,"0","100","",FormulaParamType.INT); 
            AddParam("N2","20" ,"0","300","",FormulaParamType.INT); 
            AddParam("Pctdn",".99" ,".7","1.0","",FormulaParamType.FLT); 
            AddParam("Pctup","1.01" ,"1.0","1.3","",FormulaParamType.FLT); 
        }

   	#region#### Run ####
   	public override FormulaPackage Run(IDataProvider DP)
    {
      		        DataProvider = DP; 
        // Midpoint price: for example, an open of 10 and a close of 12 give 11, so both averages
        // follow the centre of the bar body rather than its closing value.
        FormulaData P = (OPEN+CLOSE)/2;
P.Name="Price";
FormulaData SM = SMA(P,N1);
SM.Name="SM";
FormulaData LM = SMA(P,N2);
LM.Name="LM";
// Same rule as the close-based version: an up-cross of LM*PCTUP gives 1 and takes precedence, a
// down-cross of LM*PCTDN gives -1, and any other bar gives 0.
FormulaData System = IF(CROSSABOVE(SM, LM*PCTUP),1, IF(CROSSBELOW(SM, LM*PCTDN),-1,0));
System.Name="System";

 return new FormulaPackage( new FormulaData[]{System}, "" );
}
	#endregion### Run ###
	#region#### Full Name ####
    /// <summary>
    /// 公式长名
    /// HelpText(EN): Formula's full name
    /// HepText(CN): 公式的长名 
    /// </summary>
        public override string LongName { 
        get { 
string x = "Binary";
 return x; 
 } //eoFormulaName
 	}    
	#endregion### Full Name ### 
	#region#### Description ####
    /// <summary>
    /// 公式描述。
    /// HelpText(EN): Formula's decription. 
    /// HepText(CN): 公式的描述。
    /// </summary>
 	public override string Description { 
     get { 
        string x = "";
 return x; 
 }//eoDescription
 	}    
    	#endregion### Description public string Description 

};
        /// <summary>
        /// Up-cross event on the open/close midpoint, the counterpart of
        /// HK_2_MA_Cross_Percent_Long.
        /// </summary>
        [UserCategory("HK")] 
        public class HK_2_MA_Cross_Percent_OC2_Long:FormulaBase
	{ 	public double N1;
	public double N2;
	public double PCTDN;
	public double PCTUP;
   	public HK_2_MA_Cross_Percent_OC2_Long() 
      	{ 
            AddParam("N1","5" ,"0","100","",FormulaParamType.INT); 
            AddParam("N2","20" ,"0","300","",FormulaParamType.INT); 
            AddParam("Pctdn",".99" ,".7","1.0","",FormulaParamType.FLT); 
            AddParam("Pctup","1.01" ,"1.0","1.3","",FormulaParamType.FLT); 
        }

   	#region#### Run ####
   	public override FormulaPackage Run(IDataProvider DP)
    {
      		        DataProvider = DP; 
        FormulaData P = (OPEN+CLOSE)/2;
P.Name="Price";
FormulaData SM = SMA(P,N1);
SM.Name="SM";
SM.SetAttrs("Width2,ColorGreen");
FormulaData LMUP = SMA(P,N2)*PCTUP;
LMUP.Name="LMUP";
LMUP.SetAttrs("Width2,ColorRed");
FormulaData LMDN = SMA(P,N2)*PCTDN;
LMDN.Name="LMDN";
LMDN.SetAttrs("Width2,ColorRed");
// Event marks the bars where SM crosses above LMUP, and it is the only series returned.
FormulaData Event = CROSSABOVE(SM, LMUP);
Event.Name="Event";
Event.SetAttrs("Width2,ColorGreen");

 return new FormulaPackage( new FormulaData[]{Event}, "" );
}
	#endregion### Run ###
	#region#### Full Name ####
    /// <summary>
    /// 公式长名
    /// HelpText(EN): Formula's full name
    /// HepText(CN): 公式的长名 
    /// </summary>
        public override string LongName { 
        get { 
string x = "Event";
 return x; 
 } //eoFormulaName
 	}    
	#endregion### Full Name ### 
	#region#### Description ####
    /// <summary>
    /// 公式描述。
    /// HelpText(EN): Formula's decription. 
    /// HepText(CN): 公式的描述。
    /// </summary>
 	public override string Description { 
     get { 
        string x = "";
 return x; 
 }//eoDescription
 	}    
    	#endregion### Description public string Description 

};
        /// <summary>
        /// Down-cross event, 1 where SM crosses below LMDN, built on the open/close midpoint.
        /// </summary>
        [UserCategory("HK")] 
        public class HK_2_MA_Cross_Percent_OC2_Short:FormulaBase
	{ 	public double N1;
	public double N2;
	public double PCTDN;
	public double PCTUP;
   	public HK_2_MA_Cross_Percent_OC2_Short() 
      	{ 
            AddParam("N1","5" ,"0","100","",FormulaParamType.INT); 
            AddParam("N2","20" ,"0","300","",FormulaParamType.INT); 
            AddParam("Pctdn",".99" ,".7","1.0","",FormulaParamType.FLT); 
            AddParam("Pctup","1.01" ,"1.0","1.3","",FormulaParamType.FLT); 
        }

   	#region#### Run ####
   	public override FormulaPackage Run(IDataProvider DP)
    {
      		        DataProvider = DP; 
        FormulaData P = (OPEN+CLOSE)/2;
P.Name="Price";
FormulaData SM = SMA(P,N1);
SM.Name="SM";
SM.SetAttrs("Width2,ColorGreen");
FormulaData LMUP = SMA(P,N2)*PCTUP;
LMUP.Name="LMUP";
LMUP.SetAttrs("Width2,ColorRed");
FormulaData LMDN = SMA(P,N2)*PCTDN;
LMDN.Name="LMDN";
LMDN.SetAttrs("Width2,ColorRed");
// This mirrors the Long variants but tests against the lower band; for example, a long average of
// 20 with PCTDN .99 puts the trigger level at 19.8.
FormulaData Event = CROSSBELOW(SM, LMDN);
Event.Name="Event";
Event.SetAttrs("Width2,ColorRed");

 return new FormulaPackage( new FormulaData[]{Event}, "" );
}
	#endregion### Run ###
	#region#### Full Name ####
    /// <summary>
    /// 公式长名
    /// HelpText(EN): Formula's full name
    /// HepText(CN): 公式的长名 
    /// </summary>
        public override string LongName { 
        get { 
string x = "Event";
 return x; 
 } //eoFormulaName
 	}    
	#endregion### Full Name ### 
	#region#### Description ####
    /// <summary>
    /// 公式描述。
    /// HelpText(EN): Formula's decription. 
    /// HepText(CN): 公式的描述。
    /// </summary>
 	public override string Description { 
     get { 
        string x = "";
 return x; 
 }//eoDescription
 	}    
    	#endregion### Description public string Description 

};
        /// <summary>
        /// Down-cross event built on the close price.
        /// </summary>
        [UserCategory("HK")] 
        public class HK_2_MA_Cross_Percent_Short:FormulaBase
	{ 	public double N1;
	public double N2;
	public double PCTDN;
	public double PCTUP;
   	public HK_2_MA_Cross_Percent_Short() 
      	{ 
            AddParam("N1","5" ,"0","100","",FormulaParamType.INT); 
            AddParam("N2","20" ,"0","300","",FormulaParamType.INT); 
            AddParam("Pctdn",".99" ,".7","1.0","",FormulaParamType.FLT); 
            AddParam("Pctup","1.01" ,"1.0","1.3","",FormulaParamType.FLT); 
        }

   	#region#### Run ####
   	public override FormulaPackage Run(IDataProvider DP)
    {
      		        DataProvider = DP; 
        FormulaData P = CLOSE;
P.Name="Price";
FormulaData SM = SMA(P,N1);
SM.Name="SM";
SM.SetAttrs("Width2,ColorGreen");
FormulaData LMUP = SMA(P,N2)*PCTUP;
LMUP.Name="LMUP";
LMUP.SetAttrs("Width2,ColorRed");
FormulaData LMDN = SMA(P,N2)*PCTDN;
LMDN.Name="LMDN";
LMDN.SetAttrs("Width2,ColorRed");
// Same down-cross test as the midpoint variant, applied here to closing prices.
FormulaData Event = CROSSBELOW(SM, LMDN);
Event.Name="Event";
Event.SetAttrs("Width2,ColorRed");

 return new FormulaPackage( new FormulaData[]{Event}, "" );
}
	#endregion### Run ###
	#region#### Full Name ####
    /// <summary>
    /// 公式长名
    /// HelpText(EN): Formula's full name
    /// HepText(CN): 公式的长名 
    /// </summary>
        public override string LongName { 
        get { 
string x = "Event";
 return x; 
 } //eoFormulaName
 	}    
	#endregion### Full Name ### 
	#region#### Description ####
    /// <summary>
    /// 公式描述。
    /// HelpText(EN): Formula's decription. 
    /// HepText(CN): 公式的描述。
    /// </summary>
 	public override string Description { 
     get { 
        string x = "";
 return x; 
 }//eoDescription
 	}    
    	#endregion### Description public string Description 

};
}
