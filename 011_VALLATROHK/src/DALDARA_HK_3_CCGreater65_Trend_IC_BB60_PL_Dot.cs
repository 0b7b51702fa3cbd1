/*
 * Builds a price-chart study from bar highs, lows and closes. It draws two pairs of
 * standard-deviation bands around a lagged typical-price average, Ichimoku lines with shaded
 * regions, two short lagged averages with a shaded ribbon, and eighteen candle series that DALDARA
 * narrows to one group of six. The constructor declares seven parameters whose names match the
 * public fields, and Run reads those fields for window lengths, band widths and the active candle
 * group. Run attaches the data provider first, builds each series from earlier ones, and returns
 * the drawable ones in a single package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_3_CCGreater65_Trend_IC_BB60_PL_Dot : FormulaBase 
	{
	    /// <summary>
	    /// Window length for both the band average and the band standard deviation.
	    /// </summary>
	    public double BBN;
	    /// <summary>
	    /// PZ1 and PZ2 are the inner and outer band widths in standard deviations, with defaults 1
	    /// and 2.
	    /// </summary>
	    public double PZ1;
	    public double PZ2;
	    /// <summary>
	    /// KIJUNPERIOD is the Kijun window, the forward shift of both spans and the Chikou offset,
	    /// and twice it is the Senkou B window.
	    /// </summary>
	    public double TENKANPERIOD;
	    public double KIJUNPERIOD;
	    /// <summary>
	    /// Zero makes Chikou NaN on every bar, so it is not drawn; any other value plots it.
	    /// </summary>
	    public double CHIKOU_PLT;
	    /// <summary>
	    /// Selects candle group 1, 2 or 3; 0 matches no AA condition, so every AA series stays NaN.
	    /// </summary>
	    public double DALDARA;
		
		public DALDARA_HK_3_CCGreater65_Trend_IC_BB60_PL_Dot()
		{
		   // After the name, the arguments read as default, lower and upper bound; for example,
		   // BBN defaults to 60 within 0 to 100.
		   AddParam("BBN", "60","0","100", "", FormulaParamType.SingleValue);
		   AddParam("Pz1", "1",".8","3","", FormulaParamType.SingleValue);
		   AddParam("Pz2", "2","1.8","4", "", FormulaParamType.SingleValue);
	       AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.SingleValue);
	       AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.SingleValue);
	       AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.SingleValue);
	       AddParam("DALDARA", "1","0","3", "", FormulaParamType.SingleValue);
		}
		
		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so H, L, C and STOCK below refer to this
			// provider's bars.
			DataProvider = DP;
		    //Bands
		    FormulaData MID=REF(MA((H+L+C)/3,BBN),1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
		    // MID is lagged one bar, but STDP of CLOSE covers the BBN bars up to the current one.
		    // With PZ1 = 1 and a deviation of 2, HL and LL sit 2 above and 2 below MID.
		    FormulaData HL=MID+PZ1*STDP(CLOSE,BBN); HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
		    FormulaData LL=MID-PZ1*STDP(CLOSE,BBN); LL.Name="LL";LL.SetAttrs("Width2,ColorBlack");
		    FormulaData HL2=MID+PZ2*STDP(CLOSE,BBN); HL2.Name="HL2";HL2.SetAttrs("Width2,ColorBlack");
		    FormulaData LL2=MID-PZ2*STDP(CLOSE,BBN); LL2.Name="LL2";LL2.SetAttrs("Width2,ColorBlack");
		    SETTEXTVISIBLE(MID,false);SETTEXTVISIBLE(HL,false);SETTEXTVISIBLE(LL,false);SETTEXTVISIBLE(HL2,false);SETTEXTVISIBLE(LL2,false);
		   
		    //Ichimoku
		    FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
		    // Each line is the midpoint of the highest high and lowest low in its window; a 9-bar
		    // high of 110 and low of 100 give 105.
		    FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
		    // The negative REF offset reads the close KIJUNPERIOD bars later, so the newest bars
		    // have no value to show.
		    FormulaData Chikou=IF(CHIKOU_PLT==0,Double.NaN,REF(C,-KIJUNPERIOD));Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");
		    FormulaData mnTK=MIN(Tenkan,Kijun);mnTK.Name="MnTK";
		    FormulaData mxTK=MAX(Tenkan,Kijun);mxTK.Name="MxTK";
		    FormulaData bl_Tk=Tenkan>=Kijun;bl_Tk.Name="BLTK";
	      	FormulaData br_Tk=Tenkan<Kijun;br_Tk.Name="BRTK";
		    // REF by KIJUNPERIOD means the value drawn on bar t was computed on bar t minus
		    // KIJUNPERIOD. Senkou B uses a 2*KIJUNPERIOD window, which is 52 bars at the default.
		    FormulaData SenA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);SenA.Name="SenkouA";SenA.SetAttrs("colorBlue");
		    FormulaData SenB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);SenB.Name="SenkouB";SenB.SetAttrs("Colorred");
	      	FormulaData mnSAB=MIN(SenA,SenB);mnSAB.Name="MnSAB";
		  	FormulaData mxSAB=MAX(SenA,SenB);mxSAB.Name="MxSAB";
		  	FormulaData bl_SAB=SenA>=SenB;bl_SAB.Name="BLSAB";
		  	FormulaData br_SAB=SenA<SenB;br_SAB.Name="BRSAB";
		  	// These fills use strict comparisons, so on bars where the two lines are equal neither
		  	// brush paints.
		  	FormulaData blFill=FILLRGN(SenA>SenB,SenA,SenB);blFill.SetAttrs("Brush#300000FF");
		  	FormulaData brFill=FILLRGN(SenB>SenA,SenA,SenB);brFill.SetAttrs("Brush#30FF0000");
		  	FormulaData bl_TkFill=FILLRGN(Tenkan>Kijun,Tenkan,Kijun);bl_TkFill.SetAttrs("Brush#3500FFFF");
		  	FormulaData br_TkFill=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);br_TkFill.SetAttrs("Brush#30FF00FF");
		  	SETTEXTVISIBLE(Tenkan,false);SETTEXTVISIBLE(Kijun,false);SETTEXTVISIBLE(Chikou,false);
		  	SETTEXTVISIBLE(SenA,false);SETTEXTVISIBLE(SenB,false);
		  	//SPCC
		  	FormulaData dd=REF(MA((H+L+C)/3,3),1);dd.Name="DD";dd.SetAttrs("Width2,ColorDarkGreen");
	      	// dd1 is dd one bar earlier, so PLmx and PLmn bracket the last two values of the
	      	// lagged 3-bar typical-price average.
	      	FormulaData dd1=REF(dd,1);dd1.Name="DD1";dd1.SetAttrs("Width2,ColorDarkGreen");
	       	FormulaData wd=REF(MA((H+L+C)/3,15),1);wd.Name="WD";wd.SetAttrs("Width3,ColorDarkRed");
	       	FormulaData PLmx=MAX(dd,dd1);PLmx.Name="PLmx";
	       	FormulaData PLmn=MIN(dd,dd1);PLmn.Name="PLmn";
		    SETTEXTVISIBLE(dd,false);SETTEXTVISIBLE(dd1,false);SETTEXTVISIBLE(wd,false);
		   	// dd above dd1 takes the first brush and dd below dd1 takes the second; equal values
		   	// take neither.
		   	FormulaData PLfmxFILL=FILLRGN(dd>dd1,dd,dd1);PLfmxFILL.SetAttrs("Brush#5000FF00");
		   	FormulaData PLfmnFILL=FILLRGN(dd<dd1,dd,dd1);PLfmnFILL.SetAttrs("Brush#80008000");
		   	//Stock Trends
		    FormulaData Price= (H+L)/2;Price.Name="Price";
		    // SUM of a comparison counts how many of the last three closes lie below, or above,
		    // the 65-bar average of the high-low midpoint. Only a count of 3 exceeds 2, so all
		    // three must agree. With two closes below and one above, neither branch fires and Sys
		    // is 0. A close exactly on the average counts on neither side.
		    FormulaData Sys=IF(SUM(C<MA(Price,65),3)>2,-1,IF(SUM(C>MA(Price,65),3)>2,1,0));Sys.Name="Sys";Sys.SetAttrs("Colorstick");
		    // An unchanged close counts as Closeup, so Closeup and CloseDn together cover every
		    // bar that has a previous close.
		    FormulaData Closeup=CLOSE>=REF(CLOSE,1);Closeup.Name="Closeup";
		    FormulaData CloseDn=CLOSE<REF(CLOSE,1);CloseDn.Name="CloseDn";
		    
		    // Each AA series is NaN except where its condition holds, so only bars meeting that
		    // condition are drawn. Closeup and CloseDn are complements, so within one DALDARA mode at
		    // most one series paints a given bar. DALDARA selects which group of six is active: 1 uses
		    // Sys, 2 uses the short smoothed lines, and 3 uses Tenkan/Kijun.
		    FormulaData AA1=IF(DALDARA==1 &Sys==-1&Closeup,STOCK,Double.NaN);AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		    FormulaData AA2=IF(DALDARA==1 &Sys==-1&CloseDn,STOCK,Double.NaN);AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		    FormulaData AA3=IF(DALDARA==1 &Sys==1&Closeup,STOCK,Double.NaN);AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		    FormulaData AA4=IF(DALDARA==1 &Sys==1&CloseDn,STOCK,Double.NaN);AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
		    
		    FormulaData AA5=IF(DALDARA==1 &Sys==0 &Closeup,STOCK,Double.NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		    FormulaData AA6=IF(DALDARA==1 &Sys==0 &CloseDn,STOCK,Double.NaN);AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		    // In mode 2 a close below PLmn is red and a close at or above PLmx is blue. A close
		    // between them (or on PLmn) is gold.
		    FormulaData AA7=IF(DALDARA==2 & CLOSE < PLmn &Closeup,STOCK,Double.NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		    FormulaData AA8=IF(DALDARA==2 & CLOSE < PLmn & CloseDn,STOCK,Double.NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		    FormulaData AA9= IF(DALDARA==2 & CLOSE >= PLmx &Closeup,STOCK,Double.NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		    FormulaData AA10= IF(DALDARA==2 & CLOSE >= PLmx & CloseDn,STOCK,Double.NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		    FormulaData AA11= IF(DALDARA==2 & CLOSE >= PLmn & CLOSE < PLmx &Closeup,STOCK,Double.NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		    FormulaData AA12= IF(DALDARA==2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,Double.NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		    
		    // Mode 3 applies a similar red/blue/gold split against the lower and upper of
		    // Tenkan and Kijun, with a close equal to the lower counted as gold.
		    FormulaData AA13= IF(DALDARA==3 & CLOSE < mnTK &Closeup,STOCK,Double.NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		    FormulaData AA14= IF(DALDARA==3 & CLOSE < mnTK & CloseDn,STOCK,Double.NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		    FormulaData AA15= IF(DALDARA==3 & CLOSE >= mxTK &Closeup,STOCK,Double.NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		    FormulaData AA16= IF(DALDARA==3 & CLOSE >= mxTK & CloseDn,STOCK,Double.NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		    FormulaData AA17= IF(DALDARA==3 & CLOSE >= mnTK & CLOSE < mxTK &Closeup,STOCK,Double.NaN);AA17.Name="AA17";AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		    FormulaData AA18= IF(DALDARA==3 & CLOSE >= mnTK & CLOSE < mxTK & CloseDn,STOCK,Double.NaN);AA18.Name="AA18";AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		    
		    SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);
		    SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);
		    SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);
		    SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);
		    SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);
		    SETTEXTVISIBLE(AA16,false);SETTEXTVISIBLE(AA17,false);SETTEXTVISIBLE(AA18,false);
		    
			// Sys, PLmn, PLmx, mnTK, mxTK, Closeup and CloseDn only feed the AA conditions and are
			// not in this package; the chart receives just the series listed here.
			return new FormulaPackage(new FormulaData[] {MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenA,SenB,blFill,brFill,bl_TkFill,br_TkFill,dd,dd1,wd,
			                                             PLfmxFILL,PLfmnFILL,
			                                             AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18}, "");
		}
		
		public override string LongName
		{
			// Fixed label that does not change with any parameter.
			get { return "Bands"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
}
