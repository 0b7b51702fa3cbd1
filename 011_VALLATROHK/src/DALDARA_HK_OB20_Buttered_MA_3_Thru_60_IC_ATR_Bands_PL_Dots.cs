/*
 * Draws a chart overlay of ATR bands, Ichimoku-style lines and clouds, a short moving-average
 * ribbon, and coloured bar "dots" whose rule is picked by the DALDARA parameter. The constructor
 * registers the parameters that the fields carry. Run builds every series from the data provider,
 * attaching a name and draw attributes to each. Intermediate series such as the Butterworth
 * up/down flags feed later ones. Only the series listed in the returned FormulaPackage are handed
 * back; the rest exist just to compute them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;
using System.Drawing;

namespace VALLATRO.HK 
{
	/// <summary>
	/// Formula listed under the "HK" category; Run rebuilds every series from scratch on each call
	/// and keeps no state between calls.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Buttered_MA_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Lookback for the Tenkan line, the midpoint of the highest high and lowest low over this
		/// many bars.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Lookback for the Kijun line. It is also the forward shift of Senkou A and B, the
		/// backward shift of Chikou, and, doubled, the lookback of Senkou B.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou is hidden (NaN) only when this equals 0; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Picks the dot rule. 1 uses the Total of rising filters, 2 to 21 use filter flag
		/// DALDARA-1, 22 uses the DD/DD1 band, and 23 uses the Tenkan/Kijun pair. Any other value,
		/// including the default range floor 0, draws no dots.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers one parameter per field, with a default and two bounds. The names match the
		/// fields, apart from letter case in the last four.
		/// </summary>
		public DALDARA_HK_OB20_Buttered_MA_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.General);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.General);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.General);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.General);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.General);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.General);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.General);
		}

		/// <summary>
		/// Everything is built in one pass of series arithmetic, so each statement works on whole
		/// series bar by bar, not on a single value.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Must come first: H, L, C, OPEN, CLOSE, STOCK and the indicator functions below all
			// read from this provider.
			DataProvider = DP;

// Clouds ............................
FormulaData By_Mdth= REF(MA((H+L+C)/3,BBN),1);
	By_Mdth.Name = "MID";
	By_Mdth.SetAttrs("Width3,ColorBlue");

// Base is a 60-bar average of MID, where MID is the BBN-bar average of typical price (H+L+C)/3
// taken one bar back. Base is the centre of all eight bands.
FormulaData By_MdthMA=MA(By_Mdth,60);
		By_MdthMA.Name="Base";

// Band width unit: a 10-bar ATR, then smoothed over 60 bars as TR.
FormulaData SsdBs=1*ATR(10);
	SsdBs.Name="A";

FormulaData SsdBsMA=MA(SsdBs,60);
	SsdBsMA.Name="TR";

// Each band is Base plus or minus a multiple of TR. For example, with Base 100 and TR 2, UB1 is
// 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror these at 96.764, 94.764,
// 91.5 and 86.3.
FormulaData By_uTs4=By_MdthMA+(6.85*SsdBsMA);
		By_uTs4.Name="UB4";By_uTs4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(By_uTs4, false);
FormulaData By_uTs3=By_MdthMA+(4.25*SsdBsMA);
		By_uTs3.Name="UB3";By_uTs3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(By_uTs3, false);
FormulaData By_uTs2=By_MdthMA+(2.618*SsdBsMA);
		By_uTs2.Name="UB2";By_uTs2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(By_uTs2, false);
FormulaData By_uTs1=By_MdthMA+(1.618*SsdBsMA);
		By_uTs1.Name="UB1";By_uTs1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(By_uTs1, false);
// A separate copy, so the "Cen" name and thicker blue style do not land on the Base series the
// bands were built from.
FormulaData By_MdBnd=By_MdthMA.Clone();
	By_MdBnd.Name="Cen";By_MdBnd.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(By_MdBnd, false);
FormulaData By_Ls1=By_MdthMA-(1.618*SsdBsMA);
		By_Ls1.Name="LB1";By_Ls1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(By_Ls1, false); 
FormulaData By_Ls2=By_MdthMA-(2.618*SsdBsMA);
		By_Ls2.Name="LB2";By_Ls2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(By_Ls2, false);
FormulaData By_Ls3=By_MdthMA-(4.25*SsdBsMA);
		By_Ls3.Name="LB3";By_Ls3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(By_Ls3, false);
FormulaData By_Ls4=By_MdthMA-(6.85*SsdBsMA);
		By_Ls4.Name="LB4";By_Ls4.SetAttrs("width2,ColorGray");  SETTEXTVISIBLE(By_Ls4, false);


// Tenkan and Kijun share one formula and differ only in lookback; with defaults, 9 and 26 bars.
FormulaData By_ij=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
	By_ij.Name="Tenkan"; By_ij.SetAttrs("ColorCyan");
		FormulaData By_kj=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
	By_kj.Name="Kijun"; By_kj.SetAttrs("ColorMagenta");
// The bool test is cast to a series so IF can pick per bar. A negative REF shift reads forward, so
// at bar i Chikou shows the close of bar i+KIJUNPERIOD, and the last KIJUNPERIOD bars have no
// value.
FormulaData By_Cj=IF((FormulaData)(CHIKOU_PLT==0),double.NaN,REF(C,-KIJUNPERIOD));
	By_Cj.Name="Chikou"; By_Cj.SetAttrs("ColorBlack");

// The lower and upper of Tenkan/Kijun bound the pair as one strip. Below, they are compared with
// the Senkou strip, and in mode 23 with the close.
FormulaData mn_ijkj=MIN(By_ij,By_kj);                      
	mn_ijkj.Name="MnTK";
FormulaData mx_ijkj=MAX(By_ij,By_kj);                
	mx_ijkj.Name="MxTK";
	((By_ij>=By_kj)).Name="BLTK";
	((By_ij<By_kj)).Name="BRTK";

// Senkou A is the Tenkan/Kijun average from KIJUNPERIOD bars earlier, so the cloud at each bar
// reflects older prices.
FormulaData By_SAj=REF((By_ij+By_kj)/2,KIJUNPERIOD);
	By_SAj.Name="SenkouA"; By_SAj.SetAttrs("colorBlue");
	// Senkou B uses a lookback of twice KIJUNPERIOD (52 by default), then takes the same
	// KIJUNPERIOD shift as Senkou A.
	FormulaData By_SBj=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
	By_SBj.Name="SenkouB"; By_SBj.SetAttrs("Colorred");

FormulaData mn_sAB=MIN(By_SAj,By_SBj);
	mn_sAB.Name="MnSAB";
FormulaData mx_sAB=MAX(By_SAj,By_SBj);
	mx_sAB.Name="MxSAB";
	((By_SAj>=By_SBj)).Name="BLSAB";
	((By_SAj<By_SBj)).Name="BRSAB";

// The first two fills colour the gap only when the whole Tenkan/Kijun strip sits above the Senkou
// strip, or wholly below it. Overlapping strips get neither fill.
FormulaData fl_Cj=FILLRGN((mn_ijkj>mx_sAB),mn_ijkj,mx_sAB); fl_Cj.SetAttrs("Brush#307FFF00");
FormulaData fl_Cr=FILLRGN((mx_ijkj<mn_sAB),mx_ijkj,mn_sAB); fl_Cr.SetAttrs("Brush#30F4A460");
// These fills are chosen by which Senkou line is higher, and the next pair by which of Tenkan and
// Kijun is higher. Bars where the two lines are equal get no fill.
FormulaData fl_aj=FILLRGN((By_SAj>By_SBj),By_SAj,By_SBj);   fl_aj.SetAttrs("Brush#300000FF");
FormulaData fl_Aj=FILLRGN((By_SBj>By_SAj),By_SAj,By_SBj);   fl_Aj.SetAttrs("Brush#30FF0000");
FormulaData fl_jk=FILLRGN((By_ij>By_kj),By_ij,By_kj);	fl_jk.SetAttrs("Brush#3500FFFF");
FormulaData fl_jj=FILLRGN((By_kj>By_ij),By_ij,By_kj);		fl_jj.SetAttrs("Brush#30FF00FF");

// Hides the value text of these lines; their lines and fills stay in the package.
SETTEXTVISIBLE(By_ij, false);	
SETTEXTVISIBLE(By_kj, false);	
SETTEXTVISIBLE(By_Cj, false);	
SETTEXTVISIBLE(By_SAj, false);	
SETTEXTVISIBLE(By_SBj, false);	

// DD DD WD ..YL.....................

FormulaData By_Ddj=REF(MA((H+L+C)/3,3),1);           
	// DD is the 3-bar typical-price average taken one bar back, and WD is the 15-bar version.
	By_Ddj.Name="DD"; By_Ddj.SetAttrs("Width2,ColorDarkGreen"); 
// DD1 is DD one more bar back, so the DD/DD1 pair shows whether the short average rose or fell on
// the last step.
FormulaData By_Ddjj=REF(By_Ddj,1); 
	By_Ddjj.Name="DD1"; By_Ddjj.SetAttrs("Width2,ColorDarkGreen");
FormulaData By_Wdj=REF(MA((H+L+C)/3,15),1);    
	By_Wdj.Name="WD"; By_Wdj.SetAttrs("Width3,ColorRed"); 

// PLmx and PLmn bound the strip between DD and DD1. Mode 22 compares the close with them.
FormulaData mx_PLsj=MAX(By_Ddj,By_Ddjj);
	mx_PLsj.Name="PLmx";
		FormulaData mn_PLsn=MIN(By_Ddj,By_Ddjj);
	mn_PLsn.Name="PLmn";

	SETTEXTVISIBLE(By_Ddj, false);
	SETTEXTVISIBLE(By_Ddjj, false);
	SETTEXTVISIBLE(By_Wdj, false);

// The lighter fill marks a rising DD and the darker one a falling DD. Where DD equals DD1, neither
// fills.
FormulaData fl_Dy=FILLRGN((By_Ddj>By_Ddjj),By_Ddj,By_Ddjj); fl_Dy.SetAttrs("Brush#5000FF00");
FormulaData fl_Dg=FILLRGN((By_Ddj<By_Ddjj),By_Ddj,By_Ddjj); fl_Dg.SetAttrs("Brush#80008000");

// Buttered .....................

FormulaData By_Bu1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);
	// Twenty two-pole Butterworth filters of the open/close midpoint, with periods 3, 6, ... 60 in
	// steps of 3. Filter n has period 3n.
	By_Bu1.Name="B1";
FormulaData By_Bu2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6);
	By_Bu2.Name="B2";
FormulaData By_Bu3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9);
	By_Bu3.Name="B3";
FormulaData By_Bu4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
	By_Bu4.Name="B4";
FormulaData By_Bu5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
	By_Bu5.Name="B5";
FormulaData By_Bu6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18);
	By_Bu6.Name="B6";
FormulaData By_Bu7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21);
	By_Bu7.Name="B7";
FormulaData By_Bu8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);
	By_Bu8.Name="B8";
FormulaData By_Bu9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27);
	By_Bu9.Name="B9";
FormulaData By_Bu10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);
	By_Bu10.Name="B10";
FormulaData By_Bu11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33);
	By_Bu11.Name="B11";
FormulaData By_Bu12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);
	By_Bu12.Name="B12";
FormulaData By_Bu13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39);
	By_Bu13.Name="B13";
FormulaData By_Bu14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42);
	By_Bu14.Name="B14";
FormulaData By_Bu15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
	By_Bu15.Name="B15";
FormulaData By_Bu16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);
	By_Bu16.Name="B16";
FormulaData By_Bu17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51);
	By_Bu17.Name="B17";
FormulaData By_Bu18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54);
	By_Bu18.Name="B18";
FormulaData By_Bu19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57);
	By_Bu19.Name="B19";
FormulaData By_Bu20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
	By_Bu20.Name="B20";

 // Each flag is 1 when its filter is at or above its own previous value, otherwise 0. A flat
 // filter counts as rising.
 FormulaData By_Bup1=IF((By_Bu1>=REF(By_Bu1,1)),1,0);
	By_Bup1.Name="A1";
 FormulaData By_Bup2=IF((By_Bu2>=REF(By_Bu2,1)),1,0);
	By_Bup2.Name="A2";
 FormulaData By_Bup3=IF((By_Bu3>=REF(By_Bu3,1)),1,0);
	By_Bup3.Name="A3";
 FormulaData By_Bup4=IF((By_Bu4>=REF(By_Bu4,1)),1,0);
	By_Bup4.Name="A4";
 FormulaData By_Bup5=IF((By_Bu5>=REF(By_Bu5,1)),1,0);
	By_Bup5.Name="A5";
 FormulaData By_Bup6=IF((By_Bu6>=REF(By_Bu6,1)),1,0);
	By_Bup6.Name="A6";
 FormulaData By_Bup7=IF((By_Bu7>=REF(By_Bu7,1)),1,0);
	By_Bup7.Name="A7";
 FormulaData By_Bup8=IF((By_Bu8>=REF(By_Bu8,1)),1,0);
	By_Bup8.Name="A8";
 FormulaData By_Bup9=IF((By_Bu9>=REF(By_Bu9,1)),1,0);
	By_Bup9.Name="A9";
 FormulaData By_Bup10=IF((By_Bu10>=REF(By_Bu10,1)),1,0);
	By_Bup10.Name="A10";
 FormulaData By_Bup11=IF((By_Bu11>=REF(By_Bu11,1)),1,0);
	By_Bup11.Name="A11";
 FormulaData By_Bup12=IF((By_Bu12>=REF(By_Bu12,1)),1,0);
	By_Bup12.Name="A12";
FormulaData By_Bup13=IF((By_Bu13>=REF(By_Bu13,1)),1,0);
	By_Bup13.Name="A13";
 FormulaData By_Bup14=IF((By_Bu14>=REF(By_Bu14,1)),1,0);
	By_Bup14.Name="A14";
 FormulaData By_Bup15=IF((By_Bu15>=REF(By_Bu15,1)),1,0);
	By_Bup15.Name="A15";
 FormulaData By_Bup16=IF((By_Bu16>=REF(By_Bu16,1)),1,0);
	By_Bup16.Name="A16";
 FormulaData By_Bup17=IF((By_Bu17>=REF(By_Bu17,1)),1,0);
	By_Bup17.Name="A17";
 FormulaData By_Bup18=IF((By_Bu18>=REF(By_Bu18,1)),1,0);
	By_Bup18.Name="A18";
 FormulaData By_Bup19=IF((By_Bu19>=REF(By_Bu19,1)),1,0);
	By_Bup19.Name="A19";
 FormulaData By_Bup20=IF((By_Bu20>=REF(By_Bu20,1)),1,0);
	By_Bup20.Name="A20";

// Total counts how many of the twenty filters are rising, so it runs from 0 to 20. For example, if
// only the 3- to 12-period filters turned down, four flags are 0 and Total is 16.
FormulaData By_BBTotal=By_Bup1+By_Bup2+By_Bup3+By_Bup4+By_Bup5+By_Bup6+By_Bup7+By_Bup8+By_Bup9+By_Bup10
+By_Bup11+By_Bup12+By_Bup13+By_Bup14+By_Bup15+By_Bup16+By_Bup17+By_Bup18+By_Bup19+By_Bup20;
	By_BBTotal.Name="Total";By_BBTotal.SetAttrs("Width3,ColorBlack");
// A 5-bar average of Total. Neither Total nor TotalA is in the returned package.
FormulaData By_BBTotalMA=MA(By_BBTotal,5);
	By_BBTotalMA.Name="TotalA";By_BBTotalMA.SetAttrs("Width3,ColorRed");

		 // Closeup and CloseDn are complements on each bar with a previous close. Below, they
		 // decide a hollow (white brush) dot versus a filled one.
		 FormulaData Ticku= CLOSE>=REF(CLOSE,1);
  Ticku.Name="Closeup";
		 FormulaData Tickd= CLOSE<REF(CLOSE,1);
  Tickd.Name="CloseDn";

// dot 
FormulaData APuA=IF((FormulaData)(DALDARA==1) & By_BBTotal<REF(By_BBTotal,1) & Ticku,STOCK,IF((FormulaData)(DALDARA==2) & By_Bup1==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==3) & By_Bup2==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==4) & By_Bup3==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==5) & By_Bup4==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==6) & By_Bup5==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==7) & By_Bup6==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==8) & By_Bup7==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==9) & By_Bup8==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==10) & By_Bup9==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==11) & By_Bup10==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==12) & By_Bup11==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==13) & By_Bup12==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==14) & By_Bup13==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==15) & By_Bup14==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==16) & By_Bup15==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==17) & By_Bup16==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==18) & By_Bup17==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==19) & By_Bup18==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==20) & By_Bup19==0 & Ticku,STOCK,IF((FormulaData)(DALDARA==21) & By_Bup20==0 & Ticku,STOCK,double.NaN)))))))))))))))))))));
	// AA1 above is a chain of IFs in which only the branch matching DALDARA can fire. Mode 1 fires
	// when Total fell from the previous bar, and modes 2 to 21 fire when filter flag DALDARA-1 is
	// 0. For example, DALDARA 5 tests flag 4, the 12-period filter. A matching bar yields STOCK
	// and all others NaN.
	APuA.Name="AA1";APuA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// Same chain as AA1 but on a down close, so the dot gets a filled dark red brush instead of white.
FormulaData APuW=IF((FormulaData)(DALDARA==1) & By_BBTotal<REF(By_BBTotal,1) & Tickd,STOCK,IF((FormulaData)(DALDARA==2) & By_Bup1==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==3) & By_Bup2==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==4) & By_Bup3==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==5) & By_Bup4==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==6) & By_Bup5==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==7) & By_Bup6==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==8) & By_Bup7==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==9) & By_Bup8==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==10) & By_Bup9==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==11) & By_Bup10==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==12) & By_Bup11==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==13) & By_Bup12==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==14) & By_Bup13==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==15) & By_Bup14==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==16) & By_Bup15==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==17) & By_Bup16==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==18) & By_Bup17==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==19) & By_Bup18==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==20) & By_Bup19==0 & Tickd,STOCK,IF((FormulaData)(DALDARA==21) & By_Bup20==0 & Tickd,STOCK,double.NaN)))))))))))))))))))));
 	APuW.Name="AA2";APuW.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// AA3 and AA4 use the opposite tests (Total not falling, or flag equal to 1), drawn blue. On any
// bar, at most one of AA1 to AA4 has a value.
FormulaData APdA=IF((FormulaData)(DALDARA==1) & By_BBTotal>=REF(By_BBTotal,1) & Ticku,STOCK,IF((FormulaData)(DALDARA==2) & By_Bup1==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==3) & By_Bup2==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==4) & By_Bup3==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==5) & By_Bup4==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==6) & By_Bup5==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==7) & By_Bup6==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==8) & By_Bup7==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==9) & By_Bup8==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==10) & By_Bup9==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==11) & By_Bup10==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==12) & By_Bup11==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==13) & By_Bup12==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==14) & By_Bup13==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==15) & By_Bup14==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==16) & By_Bup15==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==17) & By_Bup16==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==18) & By_Bup17==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==19) & By_Bup18==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==20) & By_Bup19==1 & Ticku,STOCK,IF((FormulaData)(DALDARA==21) & By_Bup20==1 & Ticku,STOCK,double.NaN)))))))))))))))))))));
	APdA.Name="AA3";APdA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData APdW=IF((FormulaData)(DALDARA==1) & By_BBTotal>=REF(By_BBTotal,1) & Tickd,STOCK,IF((FormulaData)(DALDARA==2) & By_Bup1==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==3) & By_Bup2==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==4) & By_Bup3==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==5) & By_Bup4==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==6) & By_Bup5==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==7) & By_Bup6==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==8) & By_Bup7==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==9) & By_Bup8==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==10) & By_Bup9==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==11) & By_Bup10==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==12) & By_Bup11==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==13) & By_Bup12==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==14) & By_Bup13==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==15) & By_Bup14==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==16) & By_Bup15==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==17) & By_Bup16==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==18) & By_Bup17==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==19) & By_Bup18==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==20) & By_Bup19==1 & Tickd,STOCK,IF((FormulaData)(DALDARA==21) & By_Bup20==1 & Tickd,STOCK,double.NaN)))))))))))))))))))));
	APdW.Name="AA4";APdW.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// dots
FormulaData APEA=IF((FormulaData)(DALDARA==22) & CLOSE<mn_PLsn & Ticku,STOCK,double.NaN);APEA.Name="AA5";APEA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// Mode 22 (AA5 above onward) splits each close into three zones against PLmn/PLmx: red below PLmn,
// blue at or above PLmx, and gold in between. Each zone has a hollow dot for an up close and a
// filled one for a down close.
FormulaData APEW=IF((FormulaData)(DALDARA==22) & CLOSE<mn_PLsn & Tickd,STOCK,double.NaN);APEW.Name="AA6";APEW.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData APAA=IF((FormulaData)(DALDARA==22) & CLOSE>=mx_PLsj & Ticku,STOCK,double.NaN);APAA.Name="AA7";APAA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData APAW=IF((FormulaData)(DALDARA==22) & CLOSE>=mx_PLsj & Tickd,STOCK,double.NaN);APAW.Name="AA8";APAW.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// The >= and < here take in a close exactly equal to PLmn when the band has width. When PLmn
// equals PLmx, a close on that value is drawn blue by AA7/AA8.
FormulaData APYA=IF((FormulaData)(DALDARA==22) & CLOSE>=mn_PLsn & CLOSE<mx_PLsj & Ticku,STOCK,double.NaN);APYA.Name="AA9";APYA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData APYW=IF((FormulaData)(DALDARA==22) & CLOSE>=mn_PLsn & CLOSE<mx_PLsj & Tickd,STOCK,double.NaN);APYW.Name="AA10";APYW.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Mode 23 repeats the three zones of mode 22, but measured against the lower and upper of Tenkan
// and Kijun.
FormulaData APEjA=IF((FormulaData)(DALDARA==23) & CLOSE<mn_ijkj & Ticku,STOCK,double.NaN);APEjA.Name="AA11";APEjA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData APEjW=IF((FormulaData)(DALDARA==23) & CLOSE<mn_ijkj & Tickd,STOCK,double.NaN);APEjW.Name="AA12";APEjW.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData APAjA=IF((FormulaData)(DALDARA==23) & CLOSE>=mx_ijkj & Ticku,STOCK,double.NaN);APAjA.Name="AA13";APAjA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData APAjW=IF((FormulaData)(DALDARA==23) & CLOSE>=mx_ijkj & Tickd,STOCK,double.NaN);APAjW.Name="AA14";APAjW.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData APYjA=IF((FormulaData)(DALDARA==23) & CLOSE>=mn_ijkj & CLOSE<mx_ijkj & Ticku,STOCK,double.NaN);APYjA.Name="AA15";APYjA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData APYjW=IF((FormulaData)(DALDARA==23) & CLOSE>=mn_ijkj & CLOSE<mx_ijkj & Tickd,STOCK,double.NaN);APYjW.Name="AA16";APYjW.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


// Only the value text of the dot series is hidden; the dots themselves are drawn.
SETTEXTVISIBLE(APuA, false);
SETTEXTVISIBLE(APuW, false);
SETTEXTVISIBLE(APdA, false);
SETTEXTVISIBLE(APdW, false);

SETTEXTVISIBLE(APEA, false);
SETTEXTVISIBLE(APEW, false);
SETTEXTVISIBLE(APAA, false);
SETTEXTVISIBLE(APAW, false);
SETTEXTVISIBLE(APYA, false);
SETTEXTVISIBLE(APYW, false);
SETTEXTVISIBLE(APEjA, false);
SETTEXTVISIBLE(APEjW, false);
SETTEXTVISIBLE(APAjA, false);
SETTEXTVISIBLE(APAjW, false);
SETTEXTVISIBLE(APYjA, false);
SETTEXTVISIBLE(APYjW, false);


			// The array order sets the order of the series in the package: bands, Ichimoku lines,
			// cloud fills, the DD/WD lines and fills, then the four dot groups.
			return new FormulaPackage(new FormulaData[]{
	By_uTs4,By_uTs3,By_uTs2,By_uTs1,
	By_MdBnd,
	By_Ls1,By_Ls2,By_Ls3,By_Ls4,
	By_ij,By_kj,By_Cj,
	By_SAj,By_SBj,
	fl_Cj,fl_Cr,fl_aj,fl_Aj,fl_jk,fl_jj,
	By_Ddj,By_Ddjj,By_Wdj,
	fl_Dy,fl_Dg,
	APuA,APuW,APdA,APdW,
	APEA,APEW,APAA,APAW,APYA,APYW,
	APEjA,APEjW,APAjA,APAjW,APYjA,APYjW
    },"");
		}

		/// <summary>
		/// Display name shown for this formula, with an empty description.
		/// </summary>
		public override string LongName { get { return "Clouds"; } }
		public override string Description { get { return ""; } }
	}     	
}
