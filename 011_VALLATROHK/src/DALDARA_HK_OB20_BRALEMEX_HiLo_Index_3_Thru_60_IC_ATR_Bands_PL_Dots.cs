/*
 * Draws a price-chart study with four pairs of ATR-scaled bands, an Ichimoku-style cloud, short
 * typical-price averages and a choice of bar colourings. The constructor registers seven inputs,
 * and Run uses the matching public fields to build one series after another from the provider's
 * high, low and close. The bands come from a twice-averaged typical price, the fills compare
 * Tenkan, Kijun and the two Senkou spans, and twenty lookback flags are summed into a score. The
 * DALDARA input then picks which of these results decides each bar's colour. Run returns
 * everything to be drawn in a single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
//reference DALDARA_HK_OB20_BRALEMEX_HiLo_Index_3_Thru_60_IC_ATR_Bands_PL_Dots.dll

namespace VALLATRO.HK
{
	///<summary>
	///Clouds
	///</summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BRALEMEX_HiLo_Index_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Length of the typical-price average behind MID, and so behind every band.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Lookback for the Tenkan midpoint of highest high and lowest low.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Used four ways in Run: as the Kijun lookback, as the Chikou shift, as the shift of both
		/// Senkou spans, and doubled as Senkou B's range, so changing it moves the whole cloud.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou is plotted only when this is not 0. At 0 every Chikou value is NaN.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Chooses the bar colouring. Values 1 to 21 drive AA1 to AA4, 22 drives AA5 to AA10, 23
		/// drives AA11 to AA16, and any other value colours no bar.
		/// </summary>
		public double DALDARA;

        //this constructor adds seven parameters to the dialog box that runs the formula. 
		//AddParam(parameterName, default value, min, max, description, [type -- parameter or variable or time of either])
        public DALDARA_HK_OB20_BRALEMEX_HiLo_Index_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			// Default 60, allowed 10 to 100; this feeds BBN, the MID average length.
			AddParam("BBN", "60", "10", "100","");
			AddParam("P1", "1", ".8", "3","");
			AddParam("P2", "2", "1.8", "4","");
			// With the default 9 and a bar range of 100 to 110, Tenkan is 105.
			AddParam("TenkanPeriod", "9", "0", "100",""); 
			AddParam("KijunPeriod", "26", "0", "100","");
			// Only 0 and 1 are allowed: 0 hides Chikou and 1 shows it.
			AddParam("Chikou_Plt", "0", "0", "1","");
			// The default 2 colours bars from A1, the 3-bar lookback flag. Allowed values are 0 to
			// 23, and 0 leaves all AA series empty.
			AddParam("DALDARA", "2", "0", "23","");
		}


        public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before anything else, as every series below draws its bars from this provider.
			DataProvider = DP;
			// Typical price (H+L+C)/3 averaged over BBN bars and lagged one bar. It is not
			// returned, but Base averages it again over 60 bars.
			FormulaData MID = REF(MA((H + L + C)/3,BBN),1);
			MID.Name= "MID"; MID.SetAttrs("Width3,ColorBlue");
			FormulaData Base = MA(MID,60);
			Base.Name= "Base";
			// TR is the 60-bar average of this 10-bar ATR and sets the width of every band.
			FormulaData A = 1 * ATR(10);
			A.Name= "A";
			FormulaData TR = MA(A,60);
			TR.Name= "TR";
			// Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. With Base 100
			// and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands
			// mirror these down to LB4 at 86.3.
			FormulaData UB4 = Base + (6.85 * TR);
			UB4.Name= "UB4"; UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
			FormulaData UB3 = Base + (4.25 * TR);
			UB3.Name= "UB3"; UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			FormulaData UB2 = Base + (2.618 * TR);
			UB2.Name= "UB2"; UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			FormulaData UB1 = Base + (1.618 * TR);
			UB1.Name= "UB1"; UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			// Cen is the plotted centre line, drawn on Base, with its own name and style.
			FormulaData Cen = Base.Clone();
			Cen.Name= "Cen"; Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
			FormulaData LB1 = Base - (1.618 * TR);
			LB1.Name= "LB1"; LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			FormulaData LB2 = Base - (2.618 * TR);
			LB2.Name= "LB2"; LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			FormulaData LB3 = Base - (4.25 * TR);
			LB3.Name= "LB3"; LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);
			FormulaData LB4 = Base - (6.85 * TR);
			LB4.Name= "LB4"; LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);
			//Ichimoku Clouds Indicator
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			// The negative offset takes the close KIJUNPERIOD bars ahead, so each bar shows a
			// later close.
			FormulaData Chikou = IF((CHIKOU_PLT==0), double.NaN, REF(C,-KIJUNPERIOD));
			Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
 
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun. The fills below and
			// DALDARA 23 use them.
			FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name="MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name="MxTK";
			FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name="BLTK";
			FormulaData BRTK = (Tenkan < Kijun); BRTK.Name="BRTK";
			// Both spans are lagged KIJUNPERIOD bars. With the default 26, Senkou B takes the
			// 52-bar high-low midpoint from 26 bars back.
			FormulaData SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
			SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2), KIJUNPERIOD);
			SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred"); 
			//Senkou span B also called cloud base 
			FormulaData MnSAB = MIN(SenkouA,SenkouB);MnSAB.Name="MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);MxSAB.Name="MxSAB";
			FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name="BLSAB";
			FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name="BRSAB";
			// Filled only where the lower of Tenkan and Kijun is above the cloud top, so the whole
			// pair clears the cloud.
			FormulaData Red_Cloud = @FILLRGN((MnTK > MxSAB),MnTK,MxSAB);
			Red_Cloud.SetAttrs("Brush#307FFF00");
			// Filled only where the higher of Tenkan and Kijun is below the cloud bottom.
			FormulaData Green_Cloud = @FILLRGN((MxTK < MnSAB),MxTK,MnSAB);
			Green_Cloud.SetAttrs("Brush#30F4A460");
			// CloudBlue and CloudRed use strict comparisons, so where the two spans are equal
			// neither one fills.
			FormulaData CloudBlue = @FILLRGN((SenkouA > SenkouB),SenkouA,SenkouB);
			CloudBlue.SetAttrs("Brush#300000FF");
			FormulaData CloudRed = @FILLRGN((SenkouB > SenkouA),SenkouA,SenkouB);
			CloudRed.SetAttrs("Brush#30FF0000");
			// Where Tenkan equals Kijun, neither CloudCyan nor CloudMagenta fills.
			FormulaData CloudCyan = @FILLRGN((Tenkan > Kijun),Tenkan,Kijun);
			CloudCyan.SetAttrs("Brush#3500FFFF");
			FormulaData CloudMagenta = @FILLRGN((Kijun > Tenkan),Tenkan,Kijun);
			CloudMagenta.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			//Indicator shows the current relationship between the 3-period average of the sum of High+ Low +Close and and the 15-period average of the sum of High+Low+Close
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			// DD1 is DD one bar further back. PLmx and PLmn hold the larger and smaller of the
			// pair for DALDARA 22.
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false); SETTEXTVISIBLE(DD1,false); SETTEXTVISIBLE(WD,false);
			// Color1 fills where DD rose from the bar before and Color2 where it fell; on an equal
			// pair neither fills.
			FormulaData Color1 = @FILLRGN((DD > DD1),DD,DD1);
			Color1.SetAttrs("Brush#5000FF00");
			FormulaData Color2 = @FILLRGN((DD < DD1),DD,DD1);
			Color2.SetAttrs("Brush#80008000");
			// Each B compares the close with the high-low midpoint over n bars, taken n bars back,
			// for n = 3, 6, …, 60. LOG is 0 at a ratio of 1 and grows with it, so B is 50 exactly
			// when the close equals that midpoint. Example: high 12 and low 8 give a midpoint of
			// 10, and a close of 10.5 puts B above 50.
			FormulaData B1 = (LOG(C / REF((HHV(H, 3) + LLV(L, 3)) / 2, 3)) + 1) * 50;
			B1.Name = "B1";
			FormulaData B2 = (LOG(C / REF((HHV(H, 6) + LLV(L, 6)) / 2, 6)) + 1) * 50;
			B2.Name = "B2";
			FormulaData B3 = (LOG(C / REF((HHV(H, 9) + LLV(L, 9)) / 2, 9)) + 1) * 50;
			B3.Name = "B3";
			FormulaData B4 = (LOG(C / REF((HHV(H, 12) + LLV(L, 12)) / 2, 12)) + 1) * 50;
			B4.Name = "B4";
			FormulaData B5 = (LOG(C / REF((HHV(H, 15) + LLV(L, 15)) / 2, 15)) + 1) * 50;
			B5.Name = "B5";
			FormulaData B6 = (LOG(C / REF((HHV(H, 18) + LLV(L, 18)) / 2, 18)) + 1) * 50;
			B6.Name = "B6";
			FormulaData B7 = (LOG(C / REF((HHV(H, 21) + LLV(L, 21)) / 2, 21)) + 1) * 50;
			B7.Name = "B7";
			FormulaData B8 = (LOG(C / REF((HHV(H, 24) + LLV(L, 24)) / 2, 24)) + 1) * 50;
			B8.Name = "B8";
			FormulaData B9 = (LOG(C / REF((HHV(H, 27) + LLV(L, 27)) / 2, 27)) + 1) * 50;
			B9.Name = "B9";
			FormulaData B10 = (LOG(C / REF((HHV(H, 30) + LLV(L, 30)) / 2, 30)) + 1) * 50;
			B10.Name = "B10";
			FormulaData B11 = (LOG(C / REF((HHV(H, 33) + LLV(L, 33)) / 2, 33)) + 1) * 50;
			B11.Name = "B11";
			FormulaData B12 = (LOG(C / REF((HHV(H, 36) + LLV(L, 36)) / 2, 36)) + 1) * 50;
			B12.Name = "B12";
			FormulaData B13 = (LOG(C / REF((HHV(H, 39) + LLV(L, 39)) / 2, 39)) + 1) * 50;
			B13.Name = "B13";
			FormulaData B14 = (LOG(C / REF((HHV(H, 42) + LLV(L, 42)) / 2, 42)) + 1) * 50;
			B14.Name = "B14";
			FormulaData B15 = (LOG(C / REF((HHV(H, 45) + LLV(L, 45)) / 2, 45)) + 1) * 50;
			B15.Name = "B15";
			FormulaData B16 = (LOG(C / REF((HHV(H, 48) + LLV(L, 48)) / 2, 48)) + 1) * 50;
			B16.Name = "B16";
			FormulaData B17 = (LOG(C / REF((HHV(H, 51) + LLV(L, 51)) / 2, 51)) + 1) * 50;
			B17.Name = "B17";
			FormulaData B18 = (LOG(C / REF((HHV(H, 54) + LLV(L, 54)) / 2, 54)) + 1) * 50;
			B18.Name = "B18";
			FormulaData B19 = (LOG(C / REF((HHV(H, 57) + LLV(L, 57)) / 2, 57)) + 1) * 50;
			B19.Name = "B19";
			FormulaData B20 = (LOG(C / REF((HHV(H, 60) + LLV(L, 60)) / 2, 60)) + 1) * 50;
			B20.Name = "B20";
			// Each A is 1 when its B is at least 50, meaning the close is at or above that lagged
			// midpoint, and 0 otherwise.
			FormulaData A1= IF((B1>=50),1,0); A1.Name = "A1";
			FormulaData A2= IF((B2>=50),1,0); A2.Name = "A2";
			FormulaData A3= IF((B3>=50),1,0); A3.Name = "A3";
			FormulaData A4= IF((B4>=50),1,0); A4.Name = "A4";
			FormulaData A5= IF((B5>=50),1,0); A5.Name = "A5";
			FormulaData A6= IF((B6>=50),1,0); A6.Name = "A6";
			FormulaData A7= IF((B7>=50),1,0); A7.Name = "A7";
			FormulaData A8= IF((B8>=50),1,0); A8.Name = "A8";
			FormulaData A9= IF((B9>=50),1,0); A9.Name = "A9";
			FormulaData A10= IF((B10>=50),1,0); A10.Name = "A10";
			FormulaData A11= IF((B11>=50),1,0); A11.Name = "A11";
			FormulaData A12= IF((B12>=50),1,0); A12.Name = "A12";
			FormulaData A13= IF((B13>=50),1,0); A13.Name = "A13";
			FormulaData A14= IF((B14>=50),1,0); A14.Name = "A14";
			FormulaData A15= IF((B15>=50),1,0); A15.Name = "A15";
			FormulaData A16= IF((B16>=50),1,0); A16.Name = "A16";
			FormulaData A17= IF((B17>=50),1,0); A17.Name = "A17";
			FormulaData A18= IF((B18>=50),1,0); A18.Name = "A18";
			FormulaData A19= IF((B19>=50),1,0); A19.Name = "A19";
			FormulaData A20= IF((B20>=50),1,0); A20.Name = "A20";
			// Total counts how many of the twenty lookbacks have the close at or above their
			// midpoint, from 0 to 20. It is not returned, and only DALDARA 1 reads it.
			FormulaData Total= A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			//STOCKS
			FormulaData Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name="Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name="CloseDn";
			// DALDARA picks the rule that colours the bars: 1 compares Total with the previous bar,
			// and 2 to 21 use the single flag A1 to A20, so DALDARA n reads A(n-1). AA1 to AA4 split
			// each bar by trend (down or up) and by close direction (up or flat versus down), so
			// for these DALDARA values a bar falls in at most one of the four series. Every other DALDARA
			// value gives NaN here, which leaves these series empty.
			FormulaData AA1 = IF((DALDARA==1) & Total < REF(Total,1) &Closeup,STOCK,
							 IF((DALDARA==2)&A1==0&Closeup,STOCK,
							 IF((DALDARA==3)&A2==0&Closeup,STOCK,
							 IF((DALDARA==4)&A3==0&Closeup,STOCK,
							 IF((DALDARA==5)&A4==0&Closeup,STOCK,
							 IF((DALDARA==6)&A5==0&Closeup,STOCK,
							 IF((DALDARA==7)&A6==0&Closeup,STOCK,
							 IF((DALDARA==8)&A7==0&Closeup,STOCK,
							 IF((DALDARA==9)&A8==0&Closeup,STOCK,
							 IF((DALDARA==10)&A9==0&Closeup,STOCK,
							 IF((DALDARA==11)&A10==0&Closeup,STOCK,
							 IF((DALDARA==12)&A11==0&Closeup,STOCK,
							 IF((DALDARA==13)&A12==0&Closeup,STOCK,
							 IF((DALDARA==14)&A13==0&Closeup,STOCK,
							 IF((DALDARA==15)&A14==0&Closeup,STOCK,
							 IF((DALDARA==16)&A15==0&Closeup,STOCK,
							 IF((DALDARA==17)&A16==0&Closeup,STOCK,
							 IF((DALDARA==18)&A17==0&Closeup,STOCK,
							 IF((DALDARA==19)&A18==0&Closeup,STOCK,
							 IF((DALDARA==20)&A19==0&Closeup,STOCK,
							 IF((DALDARA==21)&A20==0&Closeup,STOCK,double.NaN))))))))))))))))))))); AA1.Name= "AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Example for DALDARA 1: Total falls from 14 to 12 and the close drops, so the bar
			// goes to AA2 and is drawn filled dark red.
			FormulaData AA2 = IF((DALDARA==1)&Total < REF(Total,1)&CloseDn,STOCK,
							 IF((DALDARA==2)&A1==0&CloseDn,STOCK,
							 IF((DALDARA==3)&A2==0&CloseDn,STOCK,
							 IF((DALDARA==4)&A3==0&CloseDn,STOCK,
							 IF((DALDARA==5)&A4==0&CloseDn,STOCK,
							 IF((DALDARA==6)&A5==0&CloseDn,STOCK,
							 IF((DALDARA==7)&A6==0&CloseDn,STOCK,
							 IF((DALDARA==8)&A7==0&CloseDn,STOCK,
							 IF((DALDARA==9)&A8==0&CloseDn,STOCK,
							 IF((DALDARA==10)&A9==0&CloseDn,STOCK,
							 IF((DALDARA==11)&A10==0&CloseDn,STOCK,
							 IF((DALDARA==12)&A11==0&CloseDn,STOCK,
							 IF((DALDARA==13)&A12==0&CloseDn,STOCK,
							 IF((DALDARA==14)&A13==0&CloseDn,STOCK,
							 IF((DALDARA==15)&A14==0&CloseDn,STOCK,
							 IF((DALDARA==16)&A15==0&CloseDn,STOCK,
							 IF((DALDARA==17)&A16==0&CloseDn,STOCK,
							 IF((DALDARA==18)&A17==0&CloseDn,STOCK,
							 IF((DALDARA==19)&A18==0&CloseDn,STOCK,
							 IF((DALDARA==20)&A19==0&CloseDn,STOCK,
							 IF((DALDARA==21)&A20==0&CloseDn,STOCK,double.NaN))))))))))))))))))))); AA2.Name= "AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
							
			// For DALDARA 1 an unchanged Total counts as rising, because of the >= here. Example:
			// DALDARA 5 reads A4, the 12-bar lookback, and a bar with A4 = 1 and a higher close
			// lands here.
			FormulaData AA3 = IF((DALDARA==1)&Total >= REF(Total,1)&Closeup,STOCK,
							 IF((DALDARA==2)&A1==1&Closeup,STOCK,
							 IF((DALDARA==3)&A2==1&Closeup,STOCK,
							 IF((DALDARA==4)&A3==1&Closeup,STOCK,
							 IF((DALDARA==5)&A4==1&Closeup,STOCK,
							 IF((DALDARA==6)&A5==1&Closeup,STOCK,
							 IF((DALDARA==7)&A6==1&Closeup,STOCK,
							 IF((DALDARA==8)&A7==1&Closeup,STOCK,
							 IF((DALDARA==9)&A8==1&Closeup,STOCK,
							 IF((DALDARA==10)&A9==1&Closeup,STOCK,
							 IF((DALDARA==11)&A10==1&Closeup,STOCK,
							 IF((DALDARA==12)&A11==1&Closeup,STOCK,
							 IF((DALDARA==13)&A12==1&Closeup,STOCK,
							 IF((DALDARA==14)&A13==1&Closeup,STOCK,
							 IF((DALDARA==15)&A14==1&Closeup,STOCK,
							 IF((DALDARA==16)&A15==1&Closeup,STOCK,
							 IF((DALDARA==17)&A16==1&Closeup,STOCK,
							 IF((DALDARA==18)&A17==1&Closeup,STOCK,
							 IF((DALDARA==19)&A18==1&Closeup,STOCK,
							 IF((DALDARA==20)&A19==1&Closeup,STOCK,
							 IF((DALDARA==21)&A20==1&Closeup,STOCK,double.NaN))))))))))))))))))))); AA3.Name= "AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// A bar filled blue has a rising score but a lower close; its up-close counterpart in
			// AA3 is white with a blue outline.
			FormulaData AA4 = IF((DALDARA==1)&Total >= REF(Total,1)&CloseDn,STOCK,
							 IF((DALDARA==2)&A1==1&CloseDn,STOCK,
							 IF((DALDARA==3)&A2==1&CloseDn,STOCK,
							 IF((DALDARA==4)&A3==1&CloseDn,STOCK,
							 IF((DALDARA==5)&A4==1&CloseDn,STOCK,
							 IF((DALDARA==6)&A5==1&CloseDn,STOCK,
							 IF((DALDARA==7)&A6==1&CloseDn,STOCK,
							 IF((DALDARA==8)&A7==1&CloseDn,STOCK,
							 IF((DALDARA==9)&A8==1&CloseDn,STOCK,
							 IF((DALDARA==10)&A9==1&CloseDn,STOCK,
							 IF((DALDARA==11)&A10==1&CloseDn,STOCK,
							 IF((DALDARA==12)&A11==1&CloseDn,STOCK,
							 IF((DALDARA==13)&A12==1&CloseDn,STOCK,
							 IF((DALDARA==14)&A13==1&CloseDn,STOCK,
							 IF((DALDARA==15)&A14==1&CloseDn,STOCK,
							 IF((DALDARA==16)&A15==1&CloseDn,STOCK,
							 IF((DALDARA==17)&A16==1&CloseDn,STOCK,
							 IF((DALDARA==18)&A17==1&CloseDn,STOCK,
							 IF((DALDARA==19)&A18==1&CloseDn,STOCK,
							 IF((DALDARA==20)&A19==1&CloseDn,STOCK,
							 IF((DALDARA==21)&A20==1&CloseDn,STOCK,double.NaN))))))))))))))))))))); AA4.Name= "AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			// DALDARA 22 colours bars by close against the band between DD and the bar before it. A
			// close exactly on PLmn, below PLmx, is gold, while a close equal to PLmx falls into
			// AA7 or AA8.
			FormulaData AA5=IF((DALDARA==22)&CLOSE < PLmn & Closeup,STOCK,double.NaN); AA5.Name= "AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Example: DD 101 and DD1 99 give PLmn 99 and PLmx 101. A close of 98 is red, 100 is
			// gold and 101 is blue.
			FormulaData AA6=IF((DALDARA==22)&CLOSE < PLmn & CloseDn,STOCK,double.NaN); AA6.Name= "AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7=IF((DALDARA==22)&CLOSE >= PLmx & Closeup,STOCK,double.NaN); AA7.Name= "AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8=IF((DALDARA==22)&CLOSE >= PLmx & CloseDn,STOCK,double.NaN); AA8.Name= "AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When DD equals DD1, PLmn equals PLmx, so no close can fall in the gold range and
			// every bar is red or blue.
			FormulaData AA9=IF((DALDARA==22)&CLOSE>=PLmn& CLOSE<PLmx & Closeup,STOCK,double.NaN); AA9.Name= "AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10=IF((DALDARA==22)&CLOSE>=PLmn& CLOSE<PLmx & CloseDn,STOCK,double.NaN); AA10.Name= "AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");		
			// A close exactly on MnTK, below MxTK, is gold.
			FormulaData AA11=IF((DALDARA==23)&CLOSE < MnTK & Closeup,STOCK,double.NaN); AA11.Name= "AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Same split as DALDARA 22, but the band is Tenkan and Kijun rather than DD and DD1.
			FormulaData AA12=IF((DALDARA==23)&CLOSE < MnTK & CloseDn,STOCK,double.NaN); AA12.Name= "AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13=IF((DALDARA==23)&CLOSE >= MxTK & Closeup,STOCK,double.NaN); AA13.Name= "AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14=IF((DALDARA==23)&CLOSE >= MxTK & CloseDn,STOCK,double.NaN); AA14.Name= "AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When Tenkan equals Kijun, the gold range is empty.
			FormulaData AA15=IF((DALDARA==23)&CLOSE>=MnTK& CLOSE<MxTK & Closeup,STOCK,double.NaN); AA15.Name= "AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16=IF((DALDARA==23)&CLOSE>=MnTK& CLOSE<MxTK & CloseDn,STOCK,double.NaN); AA16.Name= "AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");						
			
			// Hides the value text of every bar-colouring series, as was done for the lines above.
			SETTEXTVISIBLE(AA1,false);
			SETTEXTVISIBLE(AA2,false);
			SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);
			SETTEXTVISIBLE(AA5,false);
			SETTEXTVISIBLE(AA6,false);
			SETTEXTVISIBLE(AA7,false);
			SETTEXTVISIBLE(AA8,false);
			SETTEXTVISIBLE(AA9,false);
			SETTEXTVISIBLE(AA10,false);
			SETTEXTVISIBLE(AA11,false);
			SETTEXTVISIBLE(AA12,false);
			SETTEXTVISIBLE(AA13,false);
			SETTEXTVISIBLE(AA14,false);
			SETTEXTVISIBLE(AA15,false);
			SETTEXTVISIBLE(AA16,false);						
			// Only these series are returned. MID, Base, TR, PLmx, PLmn, the B and A series and
			// Total feed them and are not returned themselves.
			return new FormulaPackage(new FormulaData[] {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,Red_Cloud,Green_Cloud,CloudBlue,CloudRed,CloudCyan,CloudMagenta,DD,DD1,WD,Color1,Color2,
								AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
		}// END RUN FUNCTION

		/// <summary>
		/// Gives "Clouds" as the formula's long name, the same text as the class summary.
		/// </summary>
		public override string LongName
		{
			get { return @"Clouds";  }			
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
