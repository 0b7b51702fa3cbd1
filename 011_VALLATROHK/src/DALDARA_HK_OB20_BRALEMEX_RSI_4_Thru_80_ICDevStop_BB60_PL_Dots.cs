/*
 * Builds one chart study in a single Run pass: deviation bands around a lagged typical-price
 * average, seven volatility stop lines that flip between a long side and a short side, a short
 * lagged typical-price ribbon, and bar-colour series. The side the stop lines take comes from a
 * score for the order of the close, Tenkan, Kijun and two shifted lines built from them. The bar
 * colours come from twenty net-change flags over windows of 4 to 80 bars, from the ribbon, or from
 * Tenkan and Kijun, as the DALDARA parameter selects. The constructor registers the parameters
 * behind the public fields, and Run reads those fields while building every series from the
 * provider it is given. The local Total holds the order score first and the flag count later, so
 * statement order decides which meaning each consumer sees.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// This indicator plots deviation bands, volatility stop zones chosen by trend-line order, and
	/// price bars coloured by the rule DALDARA selects.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BRALEMEX_RSI_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Bar count for both the lagged typical-price average MID and the population deviation of
		/// the close that sets the band widths.
		/// </summary>
		public double BBN  ;
		/// <summary>
		/// Deviation multiplier for the inner bands HL and LL; PZ2 below does the same for the
		/// outer bands HL2 and LL2.
		/// </summary>
		public double PZ1 ;
		public double PZ2 ;
		/// <summary>
		/// Window of the Tenkan high-low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window of the Kijun midpoint. It is also the backward shift of SenkouA and SenkouB, half
		/// the SenkouB window, and the forward read of Chikou.
		/// </summary>
		public double KIJUNPERIOD ;
		/// <summary>
		/// Zero makes Chikou NaN on every bar; any other value turns Chikou into the close
		/// KIJUNPERIOD bars ahead.
		/// </summary>
		public double CHIKOU_PLT ;
		/// <summary>
		/// Compared by exact equality against 1 to 23 in the bar-colour series, so any other value,
		/// including a fraction, leaves all of them NaN.
		/// </summary>
		public double DALDARA ;
		
		
		//===========================================================================
    	// Constructor
    	//			Define any default parameters
   		//===========================================================================
		public DALDARA_HK_OB20_BRALEMEX_RSI_4_Thru_80_ICDevStop_BB60_PL_Dots()
		{
			// Each call passes a name, a default and two further limits, all as strings, for
			// example BBN defaults to 60 with 10 and 100 as the limits.
			AddParam("BBN","60","10","100");
			AddParam("Pz1","1",".8","3");
			AddParam("Pz2","2","1.8","4");
			AddParam("TenkanPeriod","9","0","100");  
			AddParam("KijunPeriod","26","0","100");   
			AddParam("Chikou_Plt","0","0","1");
			// DALDARA 0 colours no bars. 1 to 21 use the momentum flags, 22 uses the DD band, and 23
			// uses Tenkan and Kijun.
			AddParam("DALDARA","2","0","23","");
		}
		
		//===========================================================================
		// This function will be called when your formula is run on a chart
		//
		//	The purpose of this function is to specify how your pricing data will be used
		//		An array of output values must be returned - you determine
		//			what these values mean - see Help->System API for details 
		//===========================================================================
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before any price series is used, because every series built below reads H,
			// L, C and CLOSE after this point.
			DataProvider= DP;
			
			// Averages the typical price (H+L+C)/3 over BBN bars and then takes the previous bar's
			// value, so the current bar never feeds its own midline.
			var MID= REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The deviation is of the close on the current bar, while MID is one bar old. With MID
			// 100, a deviation of 2 and PZ1 1, HL is 102 and LL is 98.
			var HL= MID+PZ1*STDP(CLOSE,BBN);
			HL.Name="HL";
			HL.SetAttrs("Width2,ColorBlack");           
			var LL= MID-PZ1*STDP(CLOSE,BBN);
			LL.Name="LL";
			LL.SetAttrs("Width2,ColorBlack");
			// The outer pair uses PZ2, so with the same numbers and PZ2 2, HL2 is 104 and LL2 is
			// 96.
			var HL2= MID+PZ2*STDP(CLOSE,BBN);
			HL2.Name="HL2";
			
			HL2.SetAttrs("Width2,ColorBlack");
			var LL2= MID-PZ2*STDP(CLOSE,BBN);
			LL2.Name="LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			
			// Midpoint of the highest high and lowest low over the window, for example a 9-bar
			// high of 110 and low of 100 give 105.
			var Tenkan= (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			var Kijun= (HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/2;
			
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			// REF with a negative offset reads later bars, so each bar shows the close KIJUNPERIOD
			// bars after it.
			var Chikou= IF(CHIKOU_PLT==0,double.NaN,REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			
			// REF with a positive offset looks back, so SenkouA on a bar is the Tenkan-Kijun
			// average from KIJUNPERIOD bars earlier.
			var SenkouA= REF((Tenkan + Kijun) /2,KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
 
			// Uses a 2*KIJUNPERIOD high-low window and then shifts it back KIJUNPERIOD bars. With
			// the default 26, a value first appears once 52 plus 26 bars of history exist.
			var SenkouB= REF((HHV(H, 2*KIJUNPERIOD)+LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);
			 
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			
			// MnTK and MxTK bound the space between Tenkan and Kijun that DALDARA 23 tests the
			// close against.
			var MnTK= MIN(Tenkan,Kijun);
			MnTK.Name="MnTK";
			
			var MxTK= MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";
			
			var BLTK= Tenkan>=Kijun;
			BLTK.Name="BLTK";
			
			var BrTK= Tenkan<Kijun;
			BrTK.Name="BRTK";
			
			// SMA1 to SMA5 give the five ranked lines short names: close, Tenkan, Kijun, SenkouA
			// and SenkouB, in that order.
			var SMA1 = CLOSE;
			SMA1.Name="SMA1";
			
			var SMA2 = Tenkan.Clone();
			SMA2.Name="SMA2";
			
			var SMA3 = Kijun.Clone();
			SMA3.Name="SMA3";
			
			var SMA4 = SenkouA.Clone();
			SMA4.Name="SMA4";
			
			var SMA5 = SenkouB.Clone();
			SMA5.Name="SMA5";
			
			

// Each term is 1 only when its five lines stand in one strict order, and it then carries the
// family weight. Here the close is above Tenkan, above Kijun, above SenkouA, above SenkouB, which
// scores +10. Because every comparison is strict, two equal lines fail any term that compares
// them.
var P10= IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 &   SMA4>SMA5,10,0);	P10.Name="P10";	
var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);	Con9A.Name="Con9A";
var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 >  SMA4 &   SMA4 > SMA5, 9, 0);	Con9B.Name="Con9B";
var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);	Con9C.Name="Con9C";	
var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);	Con9D.Name="Con9D";
// Two different strict orders of the same five lines cannot hold on one bar. So as long as a
// family's terms name different orders, its sum is either 0 or its weight.
var P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";


var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);	Con8A.Name="Con8A";	
var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);	Con8B.Name="Con8B";	
var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);	Con8C.Name="Con8C";	

// The families step down in weight from here, and the M families below repeat the pattern with
// negative weights for orders where the cloud lines sit above the close.
var P8 = Con8A + Con8B + Con8C;  P8.Name = "P8";


var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);	Con7A.Name="Con7A";	
var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);	Con7B.Name="Con7B";	
var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);	Con7C.Name="Con7C";	
var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);	Con7D.Name="Con7D";	
var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);	Con7E.Name="Con7E";	
var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);	Con7F.Name="Con7F";	
var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";


var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);	Con6A.Name="Con6A";	
var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);	Con6B.Name="Con6B";	
var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);	Con6C.Name="Con6C";	
var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);	Con6D.Name="Con6D";	
var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);  Con6E.Name="Con6E";		
var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);	Con6F.Name="Con6F";	
var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);	Con6G.Name="Con6G";	
var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6G +Con6F; P6.Name = "P6";

var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);	Con5A.Name="Con5A";	
var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);	Con5B.Name="Con5B";	
var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);	Con5C.Name="Con5C";	
var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);	Con5D.Name="Con5D";	
var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);	Con5E.Name="Con5E";	
var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);		 Con5F.Name="Con5F";
var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";

var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);	Con4A.Name="Con4A";	
var Con4B =  IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);	Con4B.Name="Con4B";
var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);	Con4C.Name="Con4C";	
var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);	Con4D.Name="Con4D";	
var P4 = Con4A + Con4B + Con4C + Con4D;  P4.Name = "P4";


var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);	Con3A.Name="Con3A";	
var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);	Con3B.Name="Con3B";	
var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);	Con3C.Name="Con3C";	
var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);	Con3D.Name="Con3D";	
var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);	Con3E.Name="Con3E";	
var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);	Con3F.Name="Con3F";	
var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);	Con3G.Name="Con3G";	
var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);	Con3H.Name="Con3H";	
var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);	Con3I.Name="Con3I";	
var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);	Con3J.Name="Con3J";	
var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F +Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";

var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);	Con2A.Name="Con2A";	
var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);	Con2B.Name="Con2B";	
var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);	Con2C.Name="Con2C";	
var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);	Con2D.Name="Con2D";	
var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);	Con2E.Name="Con2E";	
var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);   Con2F.Name="Con2F";		
var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;P2.Name = "P2";


var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);	Con1A.Name="Con1A";	
var Con1B= IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);	Con1B.Name="Con1B";	
var Con1C= IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);	Con1C.Name="Con1C";	
var Con1D= IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);	Con1D.Name="Con1D";	
var Con1E= IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);	Con1E.Name="Con1E";	
var Con1F= IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);	Con1F.Name="Con1F";	
var Con1G= IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);	Con1G.Name="Con1G";	
var Con1H= IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);	 Con1H.Name="Con1H";
var Con1I= IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);	Con1I.Name="Con1I";	
var Con1J= IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);	Con1J.Name="Con1J";	
var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F +Con1G + Con1H + Con1I + Con1J;  P1.Name = "P1";

var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);	ConM1A.Name="ConM1A";	
var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);	ConM1B.Name="ConM1B";	
var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);	ConM1C.Name="ConM1C";	
var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);	ConM1D.Name="ConM1D";	
var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);	ConM1E.Name="ConM1E";	
var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);	ConM1F.Name="ConM1F";	
var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);	ConM1G.Name="ConM1G";	
var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);	ConM1H.Name="ConM1H";	
var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);	ConM1I.Name="ConM1I";	
var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);    ConM1J.Name="ConM1J";		
var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;M1.Name = "M1";

var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2 , 0);	ConM2A.Name="ConM2A";	
var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2 , 0);	ConM2B.Name="ConM2B";	
var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2 , 0);	ConM2C.Name="ConM2C";	
var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2 , 0);	ConM2D.Name="ConM2D";	
var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2 , 0);	ConM2E.Name="ConM2E";	
var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);	 ConM2F.Name="ConM2F";

var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;M2.Name = "M2";



var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);	ConM3A.Name="ConM3A";	
var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);	ConM3B.Name="ConM3B";	
var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);	ConM3C.Name="ConM3C";	
var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);	  ConM3D.Name="ConM3D";
var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);	ConM3E.Name="ConM3E";	
var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);	ConM3F.Name="ConM3F";	
var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);	ConM3G.Name="ConM3G";	
var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);	ConM3H.Name="ConM3H";	
var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);	ConM3I.Name="ConM3I";	
var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);  ConM3J.Name="ConM3J";		
var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;M3.Name = "M3";

var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);	ConM4A.Name="ConM4A";	
var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);	ConM4B.Name="ConM4B";	
var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);	ConM4C.Name="ConM4C";	
var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);	 ConM4D.Name="ConM4D";
var M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";

var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);	ConM5A.Name="ConM5A";	
var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-5, 0);	ConM5B.Name="ConM5B";	
var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);	  ConM5C.Name="ConM5C";
var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);	 ConM5D.Name="ConM5D";
var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);	  ConM5E.Name="ConM5E";
var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);    ConM5F.Name="ConM5F";		
var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;M5.Name = "M5";

var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);	ConM6A.Name="ConM6A";	
var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);	ConM6B.Name="ConM6B";	
var ConM6C= IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);	ConM6C.Name="ConM6C";	
var ConM6D= IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);	ConM6D.Name="ConM6D";	
var ConM6E= IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);	ConM6E.Name="ConM6E";	
var ConM6F= IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);	 ConM6F.Name="ConM6F";
var ConM6G= IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);	 ConM6G.Name="ConM6G";
var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;M6.Name = "M6";

var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);	ConM7A.Name="ConM7A";	
var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);	ConM7B.Name="ConM7B";	
var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);	ConM7C.Name="ConM7C";	
var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);	ConM7D.Name="ConM7D";	
var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);	ConM7E.Name="ConM7E";	
var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);		 ConM7F.Name="ConM7F";
var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;M7.Name = "M7";

var ConM8A =  IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);	ConM8A.Name="ConM8A";	
var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);	ConM8B.Name="ConM8B";	
var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);	 ConM8C.Name="ConM8C";
var M8 = ConM8A + ConM8B + ConM8C;M8.Name = "M8";

var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);	ConM9A.Name="ConM9A";	
var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);	ConM9B.Name="ConM9B";	
var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);	ConM9C.Name="ConM9C";	
var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);	 ConM9D.Name="ConM9D";
var M9 = ConM9A + ConM9B + ConM9C + ConM9D;; M9.Name = "M9";

// The full reverse of P10: SenkouB over SenkouA over Kijun over Tenkan over the close scores -10.
var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);M10.Name ="M10";

// Order score of the five lines, from +10 for the fully rising order to -10 for the fully reversed
// one. It is 0 when no listed order holds, for example when two compared lines are equal. Only
// Val1 to Val7 read this meaning of Total before it is overwritten further down.
var  Total = P10 + P9 + 	P8 +  P7 +  P6 +  P5 +  P4 +  P3 +  P2 +  P1 +  M10 + 	M9 + 	M8 + 	M7 + 	M6 + 	M5 + 	M4 + 	M3 + 	M2 + 	M1;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");

var RT = REF(Total,1);
RT.Name="RT";
RT.SetAttrs("width2,ColorBlue");

// Averages over 20 bars the two-bar range, which is the highest high minus the lowest low of the
// current and previous bar. SD is the spread of that same range over 20 bars.
var AVTR=MA(HHV(H,2) - LLV(L,2),20);
AVTR.Name="AVTR";

var SD=STD(HHV(H,2) - LLV(L,2),20);
SD.Name="SD";



// Long stops subtract AVTR plus k*SD from each high and keep the 20-bar highest; short stops add
// the same offset to each low and keep the 20-bar lowest. For example, with H 100, AVTR 4 and SD
// 1, the bar's long candidate is 93 for BLV7, 96 for BLV4 and 99 for BLV1.
var BLV7= HHV(H-AVTR-3*SD,20);
BLV7.Name="BLV7";
var BrV7= LLV(L+AVTR+3*SD,20);
BrV7.Name="BrV7";

var BLV6= HHV(H-AVTR-2*SD,20);
BLV6.Name="BLV6";
var BrV6= LLV(L+AVTR+2*SD,20);
BrV6.Name="BrV6";

var BLV5= HHV(H-AVTR-SD,20);
BLV5.Name="BLV5";
var BrV5= LLV(L+AVTR+SD,20);
BrV5.Name="BrV5";

// BLV4 and BrV4 use AVTR alone. The lines numbered below 4 move toward the price by one more SD
// each, and those above 4 move away from it.
var BLV4= HHV(H-AVTR,20);
BLV4.Name="BLV4";
var BrV4= LLV(L+AVTR,20);
BrV4.Name="BrV4";

var BLV3= HHV(H-AVTR+SD,20);
BLV3.Name="BLV3";
var BrV3= LLV(L+AVTR-SD,20);
BrV3.Name="BrV3";

var BLV2= HHV(H-AVTR+2*SD,20);
BLV2.Name="BLV2";
var BrV2= LLV(L+AVTR-2*SD,20);
BrV2.Name="BrV2";

var BLV1= HHV(H-AVTR+3*SD,20);
BLV1.Name="BLV1";
var BrV1= LLV(L+AVTR-3*SD,20);
BrV1.Name="BrV1";

// A score of 0 or more selects the long-side line and a negative score the short side. Each Val
// line therefore jumps between the two sides on the bar where Total changes sign, and a score of 0
// counts as long.
var Val7= IF(Total >= 0,BLV7,BrV7);
Val7.Name="Val7";
Val7.SetAttrs("ColorBlack");
var Val6= IF(Total >= 0,BLV6,BrV6);
Val6.Name="Val6";
Val6.SetAttrs("ColorBlue");
var Val5 = IF(Total >= 0,BLV5,BrV5);
Val5.Name="Val5";
Val5.SetAttrs("ColorCyan");
var Val4 = IF(Total >= 0,BLV4,BrV4);
Val4.Name="Val4";
Val4.SetAttrs("ColorRed");
var Val3 = IF(Total >= 0,BLV3,BrV3);
Val3.Name="Val3";
Val3.SetAttrs("ColorGreen");
var Val2= IF(Total >= 0,BLV2,BrV2);
Val2.Name="Val2";
Val2.SetAttrs("ColorLime");
var Val1 = IF(Total >= 0,BLV1,BrV1);
Val1.Name="Val1";
Val1.SetAttrs("ColorGold");

// The constant 1 serves as the fill condition, unlike the DD test used for the ribbon, so each of
// the six bands between neighbouring Val lines fills on every bar with its own semi-transparent
// brush.
var   RGN7=FILLRGN(1,Val1,Val2);
RGN7.SetAttrs("Brush#45FFD700");

var   RGN6=FILLRGN(1,Val2,Val3);
RGN6.SetAttrs("Brush#55ADFF2F");

var   RGN5=FILLRGN(1,Val3,Val4);
RGN5.SetAttrs("Brush#35008000");

var   RGN4=FILLRGN(1,Val4,Val5);
RGN4.SetAttrs("Brush#30FF0000");

var   RGN3=FILLRGN(1,Val5,Val6);
RGN3.SetAttrs("Brush#2000FFFF");

var   RGN2=FILLRGN(1,Val6,Val7);
RGN2.SetAttrs("Brush#30D3D3D3");

SETTEXTVISIBLE(Val7,false);
SETTEXTVISIBLE(Val6,false);
SETTEXTVISIBLE(Val5,false);
SETTEXTVISIBLE(Val4,false);
SETTEXTVISIBLE(Val3,false);
SETTEXTVISIBLE(Val2,false);
SETTEXTVISIBLE(Val1,false);


// Three-bar average of the typical price, lagged one bar; DD1 lags it one bar further, so the pair
// shows the direction that average moved.
var DD= REF(MA((H + L + C) / 3,3),1);
DD.Name="DD";
DD.SetAttrs("Width2,ColorDarkGreen");

var DD1= REF(DD,1);
DD1.Name="DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");

// Fifteen-bar counterpart of DD with the same one-bar lag.
var WD= REF(MA((H + L + C) / 3,15),1);
WD.Name="WD";
WD.SetAttrs("Width3,ColorRed");

// PLmx and PLmn bound the area between the smoothed typical price and its value one bar earlier.
// That area is the zone DALDARA 22 compares the close against.
var PLmx=MAX(DD,DD1);
PLmx.Name="PLmx";

var PLmn=MIN(DD,DD1);
PLmn.Name="PLmn";

SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);

// One fill is drawn where DD is above DD1 and the other where it is below, so a bar with DD equal
// to DD1 gets neither fill.
var RGN21=FILLRGN(DD > DD1,DD,DD1);
RGN21.SetAttrs("Brush#5000FF00");

var RGN22=FILLRGN(DD < DD1,DD,DD1);
RGN22.SetAttrs("Brush#80008000");

// Net change of the close over 4 bars; each later Dk does the same with a window of 4k bars.
var D1=C-REF(C,4);
D1.Name="D1";

// Multiplying each one-bar absolute change by n and then averaging over n gives the plain sum of
// the last n absolute changes.
var E1=MA(ABS(C-REF(C,1))*4,4);
E1.Name="E1";

// The net change can never exceed the sum of absolute changes, so D1/E1 stays within -1 to 1 and
// B1 within 0 to 100. For example, changes of +2, +1, -1 and +2 give D1 4, E1 6 and B1 about 83.3.
var B1= ((D1 / E1) + 1)*50;
B1.Name="B1";

// The next nineteen blocks repeat the same three steps, with the window growing by 4 each time up
// to 80 bars.
var D2=C-REF(C,8);
D2.Name="D2";

var E2=MA(ABS(C-REF(C,1))*8,8);
E2.Name="E2";

var B2= ((D2 / E2) + 1)*50;
B2.Name="B2";

var D3=C-REF(C,12);
D3.Name="D3";

var E3=MA(ABS(C-REF(C,1))*12,12);
E3.Name="E3";

var B3= ((D3 / E3) + 1)*50;
B3.Name="B3";


var D4=C-REF(C,16);
D4.Name="D4";

var E4=MA(ABS(C-REF(C,1))*16,16);
E4.Name="E4";

var B4= ((D4 / E4) + 1)*50;
B4.Name="B4";


var D5=C-REF(C,20);
D5.Name="D5";

var E5=MA(ABS(C-REF(C,1))*20,20);
E5.Name="E5";

var B5= ((D5 / E5) + 1)*50;
B5.Name="B5";

var D6=C-REF(C,24);
D6.Name="D6";

var E6=MA(ABS(C-REF(C,1))*24,24);
E6.Name="E6";

var B6= ((D6 / E6) + 1)*50;
B6.Name="B6";

var D7=C-REF(C,28);
D7.Name="D7";

var E7=MA(ABS(C-REF(C,1))*28,28);
E7.Name="E7";

var B7= ((D7 / E7) + 1)*50;
B7.Name="B7";

var D8=C-REF(C,32);
D8.Name="D8";

var E8=MA(ABS(C-REF(C,1))*32,32);
E8.Name="E8";

var B8= ((D8 / E8) + 1)*50;
B8.Name="B8";

var D9=C-REF(C,36);
D9.Name="D9";

var E9=MA(ABS(C-REF(C,1))*36,36);
E9.Name="E9";

var B9= ((D9 / E9) + 1)*50;
B9.Name="B9";

var D10=C-REF(C,40);
D10.Name="D10";

var E10=MA(ABS(C-REF(C,1))*40,40);
E10.Name="E10";

var B10= ((D10 / E10) + 1)*50;
B10.Name="B10";

var D11=C-REF(C,44);
D11.Name="D11";

var E11=MA(ABS(C-REF(C,1))*44,44);
E11.Name="E11";

var B11= ((D11 / E11) + 1)*50;
B11.Name="B11";

var D12=C-REF(C,48);
D12.Name="D12";

var E12=MA(ABS(C-REF(C,1))*48,48);
E12.Name="E12";

var B12= ((D12 / E12) + 1)*50;
B12.Name="B12";

var D13=C-REF(C,52);
D13.Name="D13";

var E13=MA(ABS(C-REF(C,1))*52,52);
E13.Name="E13";

var B13= ((D13 / E13) + 1)*50;
B13.Name="B13";

var D14=C-REF(C,56);
D14.Name="D14";

var E14=MA(ABS(C-REF(C,1))*56,56);
E14.Name="E14";

var B14= ((D14 / E14) + 1)*50;
B14.Name="B14";

var D15=C-REF(C,60);
D15.Name="D15";

var E15=MA(ABS(C-REF(C,1))*60,60);
E15.Name="E15";

var B15= ((D15 / E15) + 1)*50;
B15.Name="B15";

var D16=C-REF(C,64);
D16.Name="D16";

var E16=MA(ABS(C-REF(C,1))*64,64);
E16.Name="E16";

var B16= ((D16 / E16) + 1)*50;
B16.Name="B16";

var D17=C-REF(C,68);
D17.Name="D17";

var E17=MA(ABS(C-REF(C,1))*68,68);
E17.Name="E17";

var B17= ((D17 / E17) + 1)*50;
B17.Name="B17";

var D18=C-REF(C,72);
D18.Name="D18";

var E18=MA(ABS(C-REF(C,1))*72,72);
E18.Name="E18";

var B18= ((D18 / E18) + 1)*50;
B18.Name="B18";

var D19=C-REF(C,76);
D19.Name="D19";

var E19=MA(ABS(C-REF(C,1))*76,76);
E19.Name="E19";

var B19= ((D19 / E19) + 1)*50;
B19.Name="B19";

var D20=C-REF(C,80);
D20.Name="D20";

var E20=MA(ABS(C-REF(C,1))*80,80);
E20.Name="E20";

var B20= ((D20 / E20) + 1)*50;
B20.Name="B20";

// B is at least 50 exactly when the net change over its window is zero or positive, so Ak is 1 for
// a non-falling window and 0 otherwise.
var A1= IF(B1 >= 50,1,0);A1.Name="A1";
var A2= IF(B2 >= 50,1,0);A2.Name="A2";
var A3= IF(B3 >= 50,1,0);A3.Name="A3";
var A4= IF(B4 >= 50,1,0);A4.Name="A4";
var A5= IF(B5 >= 50,1,0);A5.Name="A5";
var A6= IF(B6 >= 50,1,0);A6.Name="A6";
var A7= IF(B7 >= 50,1,0);A7.Name="A7";
var A8= IF(B8 >= 50,1,0);A8.Name="A8";
var A9= IF(B9 >= 50,1,0);A9.Name="A9";
var A10= IF(B10 >= 50,1,0);A10.Name="A10";
var A11= IF(B11 >= 50,1,0);A11.Name="A11";
var A12= IF(B12 >= 50,1,0);A12.Name="A12";
var A13= IF(B13 >= 50,1,0);A13.Name="A13";
var A14= IF(B14 >= 50,1,0);A14.Name="A14";
var A15= IF(B15 >= 50,1,0);A15.Name="A15";
var A16= IF(B16 >= 50,1,0);A16.Name="A16";
var A17= IF(B17 >= 50,1,0);A17.Name="A17";
var A18= IF(B18 >= 50,1,0);A18.Name="A18";
var A19= IF(B19 >= 50,1,0);A19.Name="A19";
var A20= IF(B20 >= 50,1,0);A20.Name="A20";


// From here on Total counts how many of the twenty windows are non-falling, from 0 to 20. DALDARA
// 1 compares this count with the previous bar's count; the earlier order score is no longer
// reachable under this name.
Total =A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
Total.Name="Total";
Total.SetAttrs("Width3,ColorBlack");

var TotalA = MA(Total,5);
TotalA.Name="TotalA";
TotalA.SetAttrs("Width3,ColorRed");

// An unchanged close counts as up, so Closeup and CloseDn together cover every bar that has a
// previous close.
var  Closeup = CLOSE >= REF(CLOSE,1);
Closeup.Name="Closeup";

var  CloseDn = CLOSE < REF(CLOSE,1);
CloseDn.Name="CloseDn";

// DALDARA picks the rule. With 1, a bar counts as weak when the flag count fell from the prior bar.
// With 2 to 21, the bar uses flag A(DALDARA-1). Bars that fail the test return NaN and are not drawn
// in this series.
var D1A=IF(DALDARA==1 & Total<REF(Total,1) & Closeup, STOCK,
		IF(DALDARA==2 & A1==0 & Closeup, STOCK,
		IF(DALDARA==3 & A2==0 & Closeup, STOCK,
		IF(DALDARA==4 & A3==0 & Closeup, STOCK,
		IF(DALDARA==5 & A4==0 & Closeup, STOCK,
		IF(DALDARA==6 & A5==0 & Closeup, STOCK,
		IF(DALDARA==7 & A6==0 & Closeup, STOCK,
		IF(DALDARA==8 & A7==0 & Closeup, STOCK,
		IF(DALDARA==9 & A8==0 & Closeup, STOCK,
		IF(DALDARA==10 & A9==0 & Closeup, STOCK,
		IF(DALDARA==11 & A10==0 & Closeup, STOCK,
		IF(DALDARA==12 & A11==0 & Closeup, STOCK,
		IF(DALDARA==13 & A12==0 & Closeup, STOCK,
		IF(DALDARA==14 & A13==0 & Closeup, STOCK,
		IF(DALDARA==15 & A14==0 & Closeup, STOCK,
		IF(DALDARA==16 & A15==0 & Closeup, STOCK,
		IF(DALDARA==17 & A16==0 & Closeup, STOCK,
		IF(DALDARA==18 & A17==0 & Closeup, STOCK,
		IF(DALDARA==19 & A18==0 & Closeup, STOCK,
		IF(DALDARA==20 & A19==0 & Closeup, STOCK,
		IF(DALDARA==21 & A20==0 & Closeup, STOCK,
		double.NaN)))))))))))))))))))));
		
// The attribute string draws this series with a white brush and a dark red colour. D1B below fills
// with dark red, so up and down bars of the same test stay distinct.
D1A.Name="AA1";
D1A.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

// This mirrors D1A but uses down closes. For a given DALDARA from 1 to 21, exactly one of D1A, D1B,
// D1C and D1D draws each bar once the lookbacks are filled. The up and down tests split every bar
// between them, and so do the weak and strong tests.
var D1B=IF(DALDARA==1 & Total < REF(Total,1) & CloseDn, STOCK,
		IF(DALDARA==2 & A1==0 & CloseDn, STOCK,
		IF(DALDARA==3 & A2==0 & CloseDn, STOCK,
		IF(DALDARA==4 & A3==0 & CloseDn, STOCK,
		IF(DALDARA==5 & A4==0 & CloseDn, STOCK,
		IF(DALDARA==6 & A5==0 & CloseDn, STOCK,
		IF(DALDARA==7 & A6==0 & CloseDn, STOCK,
		IF(DALDARA==8 & A7==0 & CloseDn, STOCK,
		IF(DALDARA==9 & A8==0 & CloseDn, STOCK,
		IF(DALDARA==10 & A9==0 & CloseDn, STOCK,
		IF(DALDARA==11 & A10==0 & CloseDn, STOCK,
		IF(DALDARA==12 & A11==0 & CloseDn, STOCK,
		IF(DALDARA==13 & A12==0 & CloseDn, STOCK,
		IF(DALDARA==14 & A13==0 & CloseDn, STOCK,
		IF(DALDARA==15 & A14==0 & CloseDn, STOCK,
		IF(DALDARA==16 & A15==0 & CloseDn, STOCK,
		IF(DALDARA==17 & A16==0 & CloseDn, STOCK,
		IF(DALDARA==18 & A17==0 & CloseDn, STOCK,
		IF(DALDARA==19 & A18==0 & CloseDn, STOCK,
		IF(DALDARA==20 & A19==0 & CloseDn, STOCK,
		IF(DALDARA==21 & A20==0 & CloseDn, STOCK,
		double.NaN)))))))))))))))))))));
		
D1B.Name="AA2";
D1B.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

// D1C and D1D take the complementary test: the count held or rose for DALDARA 1, or the chosen
// flag is 1 for 2 to 21. Under the default DALDARA 2, a bar is blue when the close did not fall
// over 4 bars.
var D1C=IF(DALDARA==1 & Total >= REF(Total,1) & Closeup, STOCK,
		IF(DALDARA==2 & A1==1 & Closeup, STOCK,
		IF(DALDARA==3 & A2==1 & Closeup, STOCK,
		IF(DALDARA==4 & A3==1 & Closeup, STOCK,
		IF(DALDARA==5 & A4==1 & Closeup, STOCK,
		IF(DALDARA==6 & A5==1 & Closeup, STOCK,
		IF(DALDARA==7 & A6==1 & Closeup, STOCK,
		IF(DALDARA==8 & A7==1 & Closeup, STOCK,
		IF(DALDARA==9 & A8==1 & Closeup, STOCK,
		IF(DALDARA==10 & A9==1 & Closeup, STOCK,
		IF(DALDARA==11 & A10==1 & Closeup, STOCK,
		IF(DALDARA==12 & A11==1 & Closeup, STOCK,
		IF(DALDARA==13 & A12==1 & Closeup, STOCK,
		IF(DALDARA==14 & A13==1 & Closeup, STOCK,
		IF(DALDARA==15 & A14==1 & Closeup, STOCK,
		IF(DALDARA==16 & A15==1 & Closeup, STOCK,
		IF(DALDARA==17 & A16==1 & Closeup, STOCK,
		IF(DALDARA==18 & A17==1 & Closeup, STOCK,
		IF(DALDARA==19 & A18==1 & Closeup, STOCK,
		IF(DALDARA==20 & A19==1 & Closeup, STOCK,
		IF(DALDARA==21 & A20==1 & Closeup, STOCK,
		 double.NaN)))))))))))))))))))));
		 
D1C.Name="AA3";
D1C.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

var D1D=IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn, STOCK,
		IF(DALDARA==2 & A1==1 & CloseDn, STOCK,
		IF(DALDARA==3 & A2==1 & CloseDn, STOCK,
		IF(DALDARA==4 & A3==1 & CloseDn, STOCK,
		IF(DALDARA==5 & A4==1 & CloseDn, STOCK,
		IF(DALDARA==6 & A5==1 & CloseDn, STOCK,
		IF(DALDARA==7 & A6==1 & CloseDn, STOCK,
		IF(DALDARA==8 & A7==1 & CloseDn, STOCK,
		IF(DALDARA==9 & A8==1 & CloseDn, STOCK,
		IF(DALDARA==10 & A9==1 & CloseDn, STOCK,
		IF(DALDARA==11 & A10==1 & CloseDn, STOCK,
		IF(DALDARA==12 & A11==1 & CloseDn, STOCK,
		IF(DALDARA==13 & A12==1 & CloseDn, STOCK,
		IF(DALDARA==14 & A13==1 & CloseDn, STOCK,
		IF(DALDARA==15 & A14==1 & CloseDn, STOCK,
		IF(DALDARA==16 & A15==1 & CloseDn, STOCK,
		IF(DALDARA==17 & A16==1 & CloseDn, STOCK,
		IF(DALDARA==18 & A17==1 & CloseDn, STOCK,
		IF(DALDARA==19 & A18==1 & CloseDn, STOCK,
		IF(DALDARA==20 & A19==1 & CloseDn, STOCK,
		IF(DALDARA==21 & A20==1 & CloseDn, STOCK,
		 double.NaN)))))))))))))))))))));
		 
D1D.Name="AA4";
D1D.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// With DALDARA 22, a close exactly on PLmn, below PLmx, is gold.
var RGN1B=IF(DALDARA==22 & CLOSE< PLmn &  Closeup, STOCK,double.NaN);
RGN1B.Name="AA5";
RGN1B.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
var RGN1BB=IF(DALDARA==22 & CLOSE< PLmn &  CloseDn, STOCK,double.NaN);
RGN1BB.Name="AA6";
RGN1BB.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// The blue pair uses a test of at or above PLmx, so a close equal to both bounds lands here rather
// than in the gold pair.
var RGN1BC=IF(DALDARA==22 & CLOSE>= PLmx &  Closeup, STOCK,double.NaN);
RGN1BC.Name="AA7";
RGN1BC.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var RGN1BD=IF(DALDARA==22 & CLOSE>= PLmx &  CloseDn, STOCK,double.NaN);
RGN1BD.Name="AA8";
RGN1BD.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
var RGN1BE=IF(DALDARA==22 & CLOSE>= PLmn & CLOSE< PLmx &  Closeup, STOCK,double.NaN);
RGN1BE.Name="AA9";
RGN1BE.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var RGN1BF=IF(DALDARA==22 & CLOSE>= PLmn & CLOSE< PLmx &  CloseDn, STOCK,double.NaN);
RGN1BF.Name="AA10";
RGN1BF.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// With DALDARA 23, the same rule applies when the close exactly equals MnTK while Tenkan and
// Kijun differ.
var RGN1C=IF(DALDARA==23 & CLOSE< MnTK &  Closeup, STOCK,double.NaN);
RGN1C.Name="AA11";
RGN1C.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
var RGN1CC=IF(DALDARA==23 & CLOSE < MnTK &  CloseDn, STOCK,double.NaN);
RGN1CC.Name="AA12";
RGN1CC.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
var RGN1CD=IF(DALDARA==23 & CLOSE>= MxTK &  Closeup, STOCK,double.NaN);
RGN1CD.Name="AA13";
RGN1CD.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var RGN1CE=IF(DALDARA==23 & CLOSE >= MxTK &  CloseDn, STOCK,double.NaN);
RGN1CE.Name="AA14";
RGN1CE.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
var RGN1CF=IF(DALDARA==23 & CLOSE >= MnTK & CLOSE< MxTK &  Closeup, STOCK,double.NaN);
RGN1CF.Name="AA15";
RGN1CF.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var RGN1CG=IF(DALDARA==23 & CLOSE >= MnTK & CLOSE< MxTK &  CloseDn, STOCK,double.NaN);
RGN1CG.Name="AA16";
RGN1CG.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Hides the text for every bar-colour series; only their drawn bars remain.
SETTEXTVISIBLE(D1A,false);
SETTEXTVISIBLE(D1B,false);
SETTEXTVISIBLE(D1C,false);
SETTEXTVISIBLE(D1D,false);
SETTEXTVISIBLE(RGN1B,false);
SETTEXTVISIBLE(RGN1BB,false);
SETTEXTVISIBLE(RGN1BC,false);
SETTEXTVISIBLE(RGN1BD,false);
SETTEXTVISIBLE(RGN1BE,false);
SETTEXTVISIBLE(RGN1BF,false);
SETTEXTVISIBLE(RGN1C,false);
SETTEXTVISIBLE(RGN1CC,false);
SETTEXTVISIBLE(RGN1CD,false);
SETTEXTVISIBLE(RGN1CE,false);
SETTEXTVISIBLE(RGN1CF,false);
SETTEXTVISIBLE(RGN1CG,false);		
		 
	

		
		// Only the series listed here are handed to the chart. Tenkan, Kijun, the Senkou lines,
		// both meanings of Total and the momentum values stay internal, although the stop lines
		// and bar colours depend on them.
		return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,RGN7,RGN6,RGN5,RGN4,RGN3,RGN2,DD,DD1,WD,RGN21,RGN22,
	D1A,D1B,D1C,D1D,RGN1B,RGN1BB,RGN1BC,RGN1BD,RGN1BE,RGN1BF,RGN1C,RGN1CC,RGN1CD,RGN1CE,RGN1CF,RGN1CG}, "");
	}
	
	
	
	
	
	
	//=========================================================================
	// Display Attributes for Edge
	//
	public override string LongName
	{		
		// Display name shown for the study.
		get {return "Clouds";}
	}

	public override string Description
	{		
		// Returns an empty description.
		get {return "";}
	}
	
}
	
}
