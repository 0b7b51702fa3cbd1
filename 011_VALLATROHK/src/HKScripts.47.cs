using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Weekly_Green_Candle_Low : FormulaBase{
	#region User Input Params
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_Weekly_Green_Candle_Low(){
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 // The weekly green-candle low scan is passed through unchanged as this formula's
  			 // event line.
  			 FormulaData F0 = FML("Scan.GL_GreenCandleLow#Week1");
			F0.Name = "Event";
			return new FormulaPackage(new FormulaData[] {F0},"");
			#endregion 
		}
		public override string LongName {get{return "Event";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class HK_Weekly_Red_Candle_High : FormulaBase{
	#region User Input Params
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_Weekly_Red_Candle_High(){
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 FormulaData F0 = FML("Scan.GL_RedCandleHigh#Week1");
			F0.Name = "Event";
			return new FormulaPackage(new FormulaData[] {F0},"");
			#endregion 
		}
		public override string LongName {get{return "Event";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class HK_Weighted_MA_Pct_Bands : FormulaBase{
	#region User Input Params
	public double N1;
	public double N2;
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_Weighted_MA_Pct_Bands(){
		 AddParam("N1","10","0","200","",FormulaParamType.Integer);
		 AddParam("N2","1","0","100","",FormulaParamType.Integer);
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 FormulaData F0 = WEIGHTEDMA(CLOSE,N1);
			F0.Name = "M1";
			 // N2 is a whole percent turned into a fraction; for example, N2 = 1 gives bands at M1
			 // × 1.01 and M1 × 0.99.
			 FormulaData F1 = N2/100;
			F1.Name = "PCT";
			 FormulaData F2 = F0+(F0*F1);
			F2.Name = "UB";
			F2.SetAttrs("Width2,ColorGreen");
			 FormulaData F3 = F0-(F0*F1);
			F3.Name = "LB";
			F3.SetAttrs("Width2,ColorRed");
			 FormulaData F4 = FILLRGN(1,F2,F3);
			F4.SetAttrs("ExtendLR,Brush#80FFA500");
			// Only the bands and their fill are returned, so the average itself is not drawn.
			return new FormulaPackage(new FormulaData[] {F2,F3,F4},"");
			#endregion 
		}
		public override string LongName {get{return "MA's";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class HK_Whipple_Volume_Plot : FormulaBase{
	#region User Input Params
	public double N1;
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_Whipple_Volume_Plot(){
		 AddParam("N1","10","0","100","",FormulaParamType.Integer);
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 // Volume gets the sign of the close-to-close move, and an unchanged close counts as
  			 // zero. For example, a close that drops on 5000 shares gives -5000.
  			 FormulaData F0 = IF(C<REF(C,1),-V,IF(C>REF(C,1),V,0));
			F0.Name = "A";
			F0.SetAttrs("ColorStick");
			 FormulaData F1 = EMA(F0,N1);
			F1.Name = "A1";
			F1.SetAttrs("Width2,ColorBlack");
			return new FormulaPackage(new FormulaData[] {F0,F1},"");
			#endregion 
		}
		public override string LongName {get{return "";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class HK_Wilders_MA_Pct_Bands : FormulaBase{
	#region User Input Params
	public double N1;
	public double N2;
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_Wilders_MA_Pct_Bands(){
		 AddParam("N1","10","0","200","",FormulaParamType.Integer);
		 AddParam("N2","1","0","100","",FormulaParamType.Integer);
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 FormulaData F0 = WMA(CLOSE,N1);
			F0.Name = "M1";
			 // This works the same way as the weighted version, except that the centre line comes
			 // from WMA.
			 FormulaData F1 = N2/100;
			F1.Name = "PCT";
			 FormulaData F2 = F0+(F0*F1);
			F2.Name = "UB";
			F2.SetAttrs("Width2,ColorGreen");
			 FormulaData F3 = F0-(F0*F1);
			F3.Name = "LB";
			F3.SetAttrs("Width2,ColorRed");
			 FormulaData F4 = FILLRGN(1,F2,F3);
			F4.SetAttrs("ExtendLR,Brush#80FFA500");
			return new FormulaPackage(new FormulaData[] {F2,F3,F4},"");
			#endregion 
		}
		public override string LongName {get{return "MA's";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class HK_Williams_Blast_Off_Osc : FormulaBase{
	#region User Input Params
	public double N;
	public double TLN;
	public double TLN2;
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_Williams_Blast_Off_Osc(){
		 AddParam("N","2","0","100","",FormulaParamType.Integer);
		 AddParam("TLN","20","0","100","",FormulaParamType.Integer);
		 AddParam("TLN2","80","0","100","",FormulaParamType.Integer);
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 // TL1 and TL2 are flat reference lines drawn at the TLN and TLN2 values.
  			 FormulaData F0 = TLN;
			F0.Name = "TL1";
			F0.SetAttrs("Width2,ColorBlack");
			 FormulaData F1 = TLN2;
			F1.Name = "TL2";
			F1.SetAttrs("Width2,ColorBlack");
			 FormulaData F2 = ABS(CLOSE-OPEN);
			F2.Name = "Val1";
			 FormulaData F3 = HIGH-LOW;
			F3.Name = "RNG";
			 // This is the body size as a percent of the bar's range, 0 to 100, smoothed over N
			 // bars. For example, a body of 2 on a range of 8 gives 25.
			 FormulaData F4 = SMA((F2/F3)*100,N);
			F4.Name = "Sample";
			F4.SetAttrs("Width2,ColorBlue");
			return new FormulaPackage(new FormulaData[] {F0,F1,F4},"");
			#endregion 
		}
		public override string LongName {get{return "OSC";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class HK_Williams_PctR : FormulaBase{
	#region User Input Params
	public double N;
	public double SIG;
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_Williams_PctR(){
		 AddParam("N","10","0","100","",FormulaParamType.Integer);
		 AddParam("Sig","3","0","100","",FormulaParamType.Integer);
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 // The result runs from 0 when the close is at the N-bar high down to -100 when it is
  			 // at the N-bar low. For example, with high 110, low 100 and close 108,
  			 // (110-108)/(110-100)*(-100) = -20.
  			 FormulaData F0 = ((HHV(H,N)-C)/(HHV(H,N)-(LLV(L,N))))*(-100) ;
			F0.Name = "B";
			F0.SetAttrs("width2,ColorBlack");
			 // The signal line averages B over SIG bars. B itself is left out of the returned
			 // package, so only the signal and the derived lines are drawn.
			 FormulaData F1 = MA(F0,SIG);
			F1.Name = "Signal";
			F1.SetAttrs("Width2,ColorBlue");
			// ROW 2
 			 FormulaData F2 = -20;
			F2.Name = "twentyLine";
			F2.SetAttrs("ColorRed");
			 FormulaData F3 = -50;
			F3.Name = "FiftyLine";
			F3.SetAttrs("ColorBlack");
			 FormulaData F4 = -80;
			F4.Name = "EightyLine";
			F4.SetAttrs("ColorGreen");
			// ROW 3
 			 FormulaData F5 = MA(F0,34)+(1.3185*STD(F0,34));
			F5.Name = "UpperZone";
			F5.SetAttrs("Width2,ColorViolet");
			 FormulaData F6 = MA(F0,34)-(1.3185*STD(F0,34));
			F6.Name = "LowerZone";
			F6.SetAttrs("Width2,ColorViolet");
			// PLOTTING THE AREAS OF OVERBOUGHT AND OVERSOLD
 			 FormulaData F7 = FILLRGN(F0>=-50,MIN(F0,F1),-50);
			F7.SetAttrs("ExtendLR,Brush#33008000");
			 FormulaData F8 = FILLRGN(F0<-50,MAX(F0,F1),-50);
			F8.SetAttrs("ExtendLR,Brush#33800000");
 			 // These fills shade between B and its signal line, with the brush chosen by which of
 			 // the two is higher.
 			 FormulaData F9 = FILLRGN(F0>F1,F0,F1);
			F9.SetAttrs("Brush#66008000");
			 FormulaData F10 = FILLRGN(F0<F1,F0,F1);
			F10.SetAttrs("Brush#66800000");
			return new FormulaPackage(new FormulaData[] {F1,F2,F3,F4,F5,F6,F7,F8,F9,F10},"");
			#endregion 
		}
		public override string LongName {get{return "Osc";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class HK_Williams_ProGo : FormulaBase{
	#region User Input Params
	public double N;
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_Williams_ProGo(){
		 AddParam("N","14","2","1000","",FormulaParamType.Integer);
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 // Public is the gap from the previous close to this bar's open, and Pro is the move
  			 // from open to close within the bar. Together they add up to the full close-to-close
  			 // change.
  			 FormulaData F0 = OPEN-REF(CLOSE,1);
			F0.Name = "Public";
			 FormulaData F1 = CLOSE-OPEN;
			F1.Name = "Pro";
			 FormulaData F2 = MA(F0,N);
			F2.Name = "PublicGo";
			F2.SetAttrs("Width2,ColorRed");
			 FormulaData F3 = MA(F1,N);
			F3.Name = "ProGO";
			F3.SetAttrs("Width2,ColorBlue");
			 FormulaData F4 = 0;
			F4.Name = "Z";
			F4.SetAttrs("width2,ColorBlack");
			return new FormulaPackage(new FormulaData[] {F2,F3,F4},"");
			#endregion 
		}
		public override string LongName {get{return "Osc";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class HK_Williams_Will_Spread : FormulaBase{
	#region User Input Params
	public double LL;
	public double N1;
	public double N2;
	public double UL;
	public double WSAN;
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_Williams_Will_Spread(){
		 AddParam("LL","-.2","-1","-.001","",FormulaParamType.Integer);
		 AddParam("N1","5","2","1000","",FormulaParamType.Integer);
		 AddParam("N2","20","4","1000","",FormulaParamType.Integer);
		 AddParam("UL",".2",".001","1","",FormulaParamType.Integer);
		 AddParam("WSAN","3","2","100","",FormulaParamType.Integer);
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 FormulaData F0 = HIGH-LOW;
			F0.Name = "Range";
			 FormulaData F1 = EMA(F0,N1);
			F1.Name = "A";
			 FormulaData F2 = EMA(F0,N2);
			F2.Name = "B";
			 // The spread is the slow range EMA minus the fast one, so it turns negative when
			 // recent ranges grow faster than the longer average.
			 FormulaData F3 = F2-F1;
			F3.Name = "WS";
			F3.SetAttrs("Width2,ColorBlue");
			 FormulaData F4 = EMA(F3,WSAN);
			F4.Name = "WSA";
			F4.SetAttrs("Width2,ColorRed");
			 // MX and MN are used only to choose the zero-line fills: shading above zero when both
			 // lines are positive, and below zero when both are negative.
			 FormulaData F5 = MAX(F3,F4);
			F5.Name = "MX";
			 FormulaData F6 = MIN(F3,F4);
			F6.Name = "MN";
			 FormulaData F7 = FILLRGN(F6>0,F6,0);
			F7.SetAttrs("Brush#3000BFFF");
			 FormulaData F8 = FILLRGN(F5<0,F5,0);
			F8.SetAttrs("Brush#30FFB6C1");
			 FormulaData F9 = FILLRGN(F3>F4,F3,F4);
			F9.SetAttrs("Brush#650000FF");
			 FormulaData F10 = FILLRGN(F4>F3,F4,F3);
			F10.SetAttrs("Brush#65FF0000");
			// LEVELS
 			 FormulaData F11 = UL;
			F11.Name = "UPLine";
			F11.SetAttrs("ColorBlack");
			 FormulaData F12 = LL;
			F12.Name = "DnLine";
			F12.SetAttrs("ColorBlack");
			return new FormulaPackage(new FormulaData[] {F3,F4,F7,F8,F9,F10,F11,F12},"");
			#endregion 
		}
		public override string LongName {get{return "Osc";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class HK_WR : FormulaBase{
	#region User Input Params
	public double N;
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_WR(){
		 AddParam("N","14","1","1000","",FormulaParamType.Integer);
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 // This is the same %R scale as HK_Williams_PctR: 0 at the N-bar high and -100 at the
  			 // N-bar low.
  			 FormulaData F0 = (-100)*(HHV(HIGH,N)-CLOSE)/(HHV(HIGH,N)-LLV(LOW,N));
			F0.Name = "D";
			F0.SetAttrs("width2,ColorBlue");
			 FormulaData F1 = -20;
			F1.Name = "UL";
			F1.SetAttrs("width2,ColorRed");
			 FormulaData F2 = -80;
			F2.Name = "LL";
			F2.SetAttrs("width2,ColorGreen");
			 // The shading fills only the part beyond the -20 or -80 level on bars where %R has
			 // crossed that level.
			 FormulaData F3 = FILLRGN(F0>-20,-20,F0);
			F3.SetAttrs("Brush#50808000");
			 FormulaData F4 = FILLRGN(F0<-80,-80,F0);
			F4.SetAttrs("Brush#50008000");
			return new FormulaPackage(new FormulaData[] {F0,F1,F2,F3,F4},"");
			#endregion 
		}
		public override string LongName {get{return "Williams %R";}}

		public override string Description {get{return "The Williams %R indicator was introduced by Larry Williams and is a momentum indicator that works is a similar manner to the Stochatic indicator. The scale ranges from 0 to -100 with values of 0 to -20 considered overbought and values of -80 to -100 considered oversold.";}}
	}

	[UserCategory("HK")]
	public class HK_ZIG_Pct : FormulaBase{
	#region User Input Params
	public double N;
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_ZIG_Pct(){
		 AddParam("N","10","2","100","",FormulaParamType.Integer);
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 // ZIGP is given both the low and the high series along with the threshold N.
  			 FormulaData F0 = ZIGP(L,H,N);
			F0.SetAttrs("Width2,ColorBlack");
			return new FormulaPackage(new FormulaData[] {F0},"");
			#endregion 
		}
		public override string LongName {get{return "Zig";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class HK_ZigZag : FormulaBase{
	#region User Input Params
	public double ZPCT1;
	public double ZPCT2;
	public double ZPCT3;
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public HK_ZigZag(){
		 AddParam("ZPct1","3","2","20","",FormulaParamType.Integer);
		 AddParam("ZPct2","5","3","20","",FormulaParamType.Integer);
		 AddParam("ZPct3","8","5","20","",FormulaParamType.Integer);
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 // Each zig-zag uses its own percent reversal threshold. The defaults of 3, 5 and 8
  			 // run from the finest line to the coarsest.
  			 FormulaData F0 = ZIG(C,ZPCT1);
			F0.Name = "Z1";
			F0.SetAttrs("Width2,ColorGreen");
			 FormulaData F1 = ZIG(C,ZPCT2);
			F1.Name = "Z2";
			F1.SetAttrs("Width2,ColorRed");
			 FormulaData F2 = ZIG(C,ZPCT3);
			F2.Name = "Z3";
			F2.SetAttrs("Width2,ColorBlue");
			return new FormulaPackage(new FormulaData[] {F0,F1,F2},"");
			#endregion 
		}
		public override string LongName {get{return "ZigZag";}}

		public override string Description {get{return "Z1:Zig(C,ZPct1),Width2,ColorGreen;";}}
	}

	[UserCategory("HK")]
	public class WelvalioPctB : FormulaBase{
	#region User Input Params
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public WelvalioPctB(){
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 // B and BW are named here because WelvalioPctBDn and WelvalioPctBUp read them by these names;
  			 // renaming either line breaks those lookups.
  			 FormulaData F0 = FML("PercentB(20,2)[B]");
			F0.Name = "B";
			 FormulaData F1 = FML("BandWidth(20,2)[BandWidth]");
			F1.Name = "BW";
			 FormulaData F2 = FILLRGN(F0<F1,F0,F1);
			F2.SetAttrs("Brush#20800000");
			return new FormulaPackage(new FormulaData[] {F0,F1,F2},"");
			#endregion 
		}
		public override string LongName {get{return "Welvalio's % B";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class WelvalioPctBDn : FormulaBase{
	#region User Input Params
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public WelvalioPctBDn(){
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 // B and BW are read from WelvalioPctB, so any change to its periods or line names also
  			 // changes both event formulas.
  			 FormulaData F0 = FML("HK.WelvalioPctB()[B]");
			F0.Name = "B";
			 FormulaData F1 = FML("HK.WelvalioPctB()[BW]");
			F1.Name = "BW";
			 FormulaData F2 = FML("ForceIndex(13)[FI]");
			F2.Name = "FI";
			 // The one-bar change in %B must be a drop of at least 0.12; for example, 0.90 falling
			 // to 0.75 is a change of -0.15 and qualifies.
			 FormulaData F3 = (F0-REF(F0,1))<=-0.12;
			F3.Name = "Cond1";
			 FormulaData F4 = F0<=1.2;
			F4.Name = "Cond2";
			 FormulaData F5 = F2<=0;
			F5.Name = "Cond3";
			 FormulaData F6 = C<O;
			F6.Name = "Cond4";
			 FormulaData F7 = C<SMA(C,9);
			F7.Name = "Cond5";
			 // True only when %B has not crossed above BW within the last 40 bars, so a recent
			 // band crossing blocks the six-condition path.
			 FormulaData F8 = COUNT(CROSS(F0,F1),40)==0;
			F8.Name = "Cond6";
			 FormulaData F9 = F0<0;
			F9.Name = "Cond7";
			 FormulaData F10 = (F0-REF(F0,1))<=-0.50;
			F10.Name = "Cond8";
			 // The event fires when all six conditions hold together, or on either strong signal
			 // alone: %B below zero, or a one-bar drop of at least 0.50.
			 FormulaData F11 = (F3 & F4 & F5 & F6 & F7 & F8) | F9 | F10;
			F11.Name = "Event";
			return new FormulaPackage(new FormulaData[] {F11},"");
			#endregion 
		}
		public override string LongName {get{return "WelvalioPctBDn";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class WelvalioPctBUp : FormulaBase{
	#region User Input Params
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public WelvalioPctBUp(){
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 FormulaData F0 = FML("HK.WelvalioPctB()[B]");
			F0.Name = "B";
			 FormulaData F1 = FML("HK.WelvalioPctB()[BW]");
			F1.Name = "BW";
			 FormulaData F2 = C>SMA(C,9);
			F2.Name = "Cond1";
			 // At least one cross of %B above BW must fall within the last 5 bars, the current bar
			 // included.
			 FormulaData F3 = COUNT(CROSS(F0,F1),5)>0;
			F3.Name = "Cond2";
			 // Both bounds are strict, so %B of exactly 0.01 or 0.60 does not qualify.
			 FormulaData F4 = F0>0.01 & F0<0.60;
			F4.Name = "Cond3";
			 // %B must rise by more than 0.08 from the previous bar; for example, 0.30 to 0.40
			 // qualifies and 0.30 to 0.38 does not.
			 FormulaData F5 = (F0-REF(F0,1))>0.08;
			F5.Name = "Cond4";
			 // This is the only FML call in the file that is passed DP explicitly.
			 FormulaData F6 = FML(DP,"HV(10,262)")<=0.67;
			F6.Name = "Cond5";
			 // Every condition must hold on the same bar; unlike the down event there is no single
			 // condition that fires on its own.
			 FormulaData F7 = F2 & F3 & F4 & F5 & F6;
			F7.Name = "Event";
			return new FormulaPackage(new FormulaData[] {F7},"");
			#endregion 
		}
		public override string LongName {get{return "WelvalioPctBUp";}}

		public override string Description {get{return "";}}
	}

	[UserCategory("HK")]
	public class IV30vsHV : FormulaBase{
	#region User Input Params
	public double HVPERIOD;
	#endregion 
  		//Constructs this formula and sets the default params and descriptions
		public IV30vsHV(){
		 AddParam("HVPERIOD","22","1","10000","",FormulaParamType.Integer);
		}
	//Executed whenever the user passes new parmas or when there is new data
		public override FormulaPackage Run(IDataProvider DP){
		DataProvider = DP;
		#region Formula 
  			 // The extra-data value is divided by 100 so it plots on the same scale as HV; for
  			 // example, 25 becomes 0.25.
  			 FormulaData F0 = ER_EXTRA_DATA("IV30")/100;
			F0.Name = "IV30";
			F0.SetAttrs("width2,colorBlue");
			 FormulaData F1 = FML("HV(HVPERIOD,252)");
			F1.Name = "HV";
			F1.SetAttrs("width2,colorRed");
			 // The two fills cover opposite cases, so on any bar at most one is shaded, and
			 // neither is shaded when IV30 equals HV.
			 FormulaData F2 = FILLRGN(F0<F1,F0,F1);
			F2.SetAttrs("Brush#500000FF");
			 FormulaData F3 = FILLRGN(F0>F1,F0,F1);
			F3.SetAttrs("Brush#50FF0000");
			return new FormulaPackage(new FormulaData[] {F0,F1,F2,F3},"");
			#endregion 
		}
		public override string LongName {get{return "IV30 vs HV";}}

		public override string Description {get{return "";}}
	}
}
