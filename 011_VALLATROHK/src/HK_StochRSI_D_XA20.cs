/*
 * Rescales an RSI of each bar's open/close midpoint to 0–100 within its PER1-bar range, averages
 * it into D, and returns a single Event series flagging bars where D crosses above the constant
 * 20.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	[UserCategory("HK")]
    public class HK_StochRSI_D_XA20 : JalveVel.Edge.Scripting.FormulaBase { 
 
        /// <summary>
        /// Run uses PER1 as the high/low window, PER2 to smooth D, RSN as the RSI length and SIG to
        /// smooth Signal.
        /// </summary>
        public double PER1; 
        public double PER2; 
        public double RSN; 
        public double SIG; 

	 
    	public HK_StochRSI_D_XA20() { 
            AddParam("Per1",   "14",  "0",  "100", 
                     "", FormulaParamType.NA); 

            AddParam("Per2",    "3",  "0",  "100", 
                     "", FormulaParamType.NA); 

            AddParam("RSN",   "14",  "0",  "100", 
                     "", FormulaParamType.NA); 

            AddParam("Sig",     "3",  "0",  "100", 
					 "", FormulaParamType.NA); 

		}	

          

	    /// <summary>
	    /// DataProvider is set before anything else because O, C and every helper call draw on it.
	    /// </summary>
	    public override FormulaPackage Run(IDataProvider DP) { 

	    	// Set DataProvider here as this method has access to it. 
	        this.DataProvider = DP;
 //------------------------------------------------------------ 
      FormulaData A =RSI((O + C) / 2.0,RSN);
  A.Name="A";
  FormulaData K =(A - LLV(A, PER1)) / (HHV(A, PER1) - LLV(A, PER1)) * 100;
  K.Name="K";
  // D averages the same ratio as K over PER2 bars, so with PER2=3 and ratios 40, 50 and 60, D is
  // 50.
  FormulaData D =MA((A - LLV(A, PER1)) / (HHV(A, PER1) - LLV(A, PER1)) * 100, PER2);
  D.Name="D";
  D.SetAttrs("Width2,ColorBlack");
  FormulaData Signal =MA(D,SIG);
  Signal.Name="Signal";
  Signal.SetAttrs("Width2,ColorBlue");
  FormulaData EightyLine =80;
  EightyLine.Name="EightyLine";
  EightyLine.SetAttrs("ColorRed");
  FormulaData FiftyLine =50;
  FiftyLine.Name="FiftyLine";
  FiftyLine.SetAttrs("ColorBlack");
  FormulaData twentyLine =20;
  twentyLine.Name="twentyLine";
  twentyLine.SetAttrs("ColorGreen");
  FormulaData UpperZone =MA(D,34) + 1.3185 * STD(D,34);
  UpperZone.Name="UpperZone";
  UpperZone.SetAttrs("Width2,ColorViolet");
  FormulaData LowerZone =MA(D,34) - 1.3185 * STD(D,34);
  LowerZone.Name="LowerZone";
  LowerZone.SetAttrs("Width2,ColorViolet");
  // Only D and the fixed level 20 feed Event; Signal, the zones and the level lines do not affect
  // it.
  FormulaData Event =CROSSABOVE(D,20);
  Event.Name="Event";
  Event.SetAttrs("Width2, ColorGreen");
 
//------------------------------------------------------------ 

	        // Add variables in order to plot 1st is the mainchart 
	        return new FormulaPackage(new FormulaData[] { 
			Event }, "");


	    }

          

	    public override string LongName { 
	        get { 
				
				return "Event"; 
             } 
	    } 

	     
	    public override string Description { 
	        get { 
				
				return ""; 
             } 
	    } 

	}

}
