/*
 * Builds a chart overlay from price data: bands spaced by a smoothed ATR around a lagged
 * typical-price average, an Ichimoku set with shaded fills, a pair of short lagged typical-price
 * means with fills, and price bars recoloured by a rule chosen through the DALDARA parameter. The
 * constructor registers the parameters, and Run reads the public fields that carry their values.
 * Run then does all the work in one pass of series arithmetic, where each FormulaData is built
 * from series declared above it. Twenty bias flags compare the close with averages of 4 to 80 bars
 * and feed the colouring rules, alongside the pivot pair and the Tenkan–Kijun envelope. Each
 * colouring series is NaN on every bar unless its DALDARA value is selected, and Run returns the
 * plotted series in one FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Derives from FormulaBase, whose members supply the price series (H, L, C, CLOSE, STOCK) and
	/// the functions (MA, REF, IF, HHV, LLV, FILLRGN and others) that Run uses unqualified.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Bias_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
	{
	    #region USER PARAM DECLARATIONS

		/// <summary>
		/// Run reads BBN as the MID period, TENKANPERIOD and KIJUNPERIOD as the Ichimoku windows,
		/// CHIKOU_PLT as the Chikou switch and DALDARA as the colouring selector.
		/// </summary>
		public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

		public DALDARA_HK_OB20_Bias_4_Thru_80_IC_ATR_Bands_PL_Dots()
		{
			#region USER DEFAULTS

			// Each AddParam gives the name, then the default, minimum and maximum as text. BBN
			// defaults to 60 within 10 to 100, so by default MID averages 60 bars of typical
			// price.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			// The Ichimoku periods default to 9 and 26. SenkouB uses twice the Kijun period, which
			// is 52 bars with the defaults, and both Senkou lines are lagged by the Kijun period.
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			// Chikou_Plt acts as a switch. At 0 the Chikou line is NaN on every bar, and any
			// non-zero value in its range plots it.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// Selects the bar-colouring rule. DALDARA 0 disables colouring.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);

			#endregion USER DEFAULTS

			
			
			
		}



		public override string LongName
		{
			get
			{
				return "Clouds";
			} // LongName
		}

		public override string Description
		{
			get
			{
				return "";
			} // Description
		}


		#endregion USER PARAM DECLARATIONS

		#region USER VARIABLES*********************************
		
		#endregion USER VARIABLES

		#region USER INITS

		#endregion USER INITS



        
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
		    #region INITIALIZATIONS

			// Assigned first, so the provider is in place before any of the price series below are
			// read.
			DataProvider = DP;

			#endregion INITIALIZATIONS



			#region USER VARIABLE ASSIGNMENTS*****************************
						
			#endregion USER VARIABLE ASSIGNMENTS
			
			#region USER STATEMENTS (Calculations, SETTEXTVISIBLE(), Etc)*******

			// MID is the BBN-bar mean of typical price (H+L+C)/3, lagged one bar so the current
			// bar's own prices don't move it. Base and Cen are clones of it: Base drives the band
			// arithmetic and Cen is the plotted centre line.
			FormulaData MID = REF(MA(((H + L + C) / 3),BBN),1); MID.Name="MID";MID.SetAttrs("Width3,ColorBlue");
			FormulaData Base = MID.Clone();  Base.Name="Base";
			FormulaData A = (1) * ATR(30); A.Name="A";
			// TR smooths the 30-bar ATR over 60 bars and sets the band spacing. With Base 100 and
			// TR 2, the bands sit at 103.236, 105.236, 108.5 and 113.7 above, and at 96.764,
			// 94.764, 91.5 and 86.3 below.
			FormulaData TR = MA(A,60); TR.Name="TR";
			FormulaData UB4 = Base + (6.85 * TR) ; UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4,false);
			FormulaData UB3 = Base + (4.25 * TR) ; UB3.Name="UB3"; UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3,false);
			FormulaData UB2 = Base + (2.618* TR) ; UB2.Name="UB2"; UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2,false);
			FormulaData UB1 = Base + (1.618 * TR) ; UB1.Name="UB1"; UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1,false);
			FormulaData Cen= Base.Clone(); Cen.Name="Cen";Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen,false);
			FormulaData LB1 = Base - (1.618 * TR) ; LB1.Name="LB1";LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1,false);
			FormulaData LB2 = Base - (2.618* TR) ; LB2.Name="LB2";LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2,false);
			FormulaData LB3 = Base - (4.25 * TR) ; LB3.Name="LB3";LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false);
			FormulaData LB4 = Base - (6.85 * TR) ; LB4.Name="LB4";LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4,false);

			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// periods. For example, a 9-bar high of 110 and low of 100 give a Tenkan of 105.
			FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2; Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2; Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
			// REF gets the negated Kijun period here, the opposite sign to the lags used
			// everywhere else in Run.
			FormulaData Chikou = IF( (CHIKOU_PLT==0),double.NaN,REF(C,-KIJUNPERIOD)) ; Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan–Kijun pair. The FBL and FBR fills and the DALDARA 23
			// zones test against these bounds rather than against either line.
			FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name="MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name="MxTK";
			FormulaData BLTK = (Tenkan >= Kijun);BLTK.Name="BLTK";
			FormulaData BRTK = (Tenkan < Kijun);BRTK.Name="BRTK";
			// Both Senkou lines are REF-lagged by the Kijun period, so the cloud on a bar comes
			// from values computed that many bars earlier.
			FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name="MxSAB";
			FormulaData BLSAB = (SenkouA>=SenkouB); BLSAB.Name="BLSAB";
			FormulaData BRSAB = (SenkouA<SenkouB); BRSAB.Name="BRSAB";
			// FBL shades where the lower of Tenkan and Kijun is above the top of the cloud, and
			// FBR where the higher of them is below its bottom. When the pair overlaps the cloud,
			// neither fill is drawn.
			FormulaData FBL = FILLRGN(MnTK > MxSAB,MnTK,MxSAB); FBL.SetAttrs("Brush#307FFF00");
			FormulaData FBR = FILLRGN(MxTK < MnSAB,MxTK,MnSAB); FBR.SetAttrs("Brush#30F4A460");
			// The cloud fills and the Tenkan–Kijun fills each come as a pair split by which line
			// is higher. On a bar where the two lines are equal, both conditions are false and
			// that bar stays unshaded.
			FormulaData FKS = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); FKS.SetAttrs("Brush#300000FF");
			FormulaData FKS1 = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);FKS1.SetAttrs("Brush#30FF0000");
			FormulaData FTK = FILLRGN(Tenkan > Kijun,Tenkan,Kijun); FTK.SetAttrs("Brush#3500FFFF");
			FormulaData FTK1 = FILLRGN(Kijun > Tenkan,Tenkan,Kijun); FTK1.SetAttrs("Brush#30FF00FF");
			
			SETTEXTVISIBLE(Tenkan,false);SETTEXTVISIBLE(Kijun,false);SETTEXTVISIBLE(Chikou,false);SETTEXTVISIBLE(SenkouA,false);SETTEXTVISIBLE(SenkouB,false);

			// A 3-bar typical-price mean lagged one bar. DD1 lags it one more bar, and PLmx and
			// PLmn bound the pair for the DALDARA 22 zones.
			FormulaData DD = REF(MA(((H + L + C) / 3),3),1); DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD,1); DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is the 15-bar typical-price mean lagged one bar, drawn wider than DD and DD1.
			FormulaData WD = REF(MA(((H + L + C) / 3),15),1); WD.Name="WD";WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx = MAX(DD,DD1);PLmx.Name="PLmx";
			FormulaData PLmn = MIN(DD,DD1);PLmn.Name="PLmn";

			SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
			// CC and DDCC fill between DD and its one-bar lag according to whether the mean rose
			// or fell. A bar where DD equals DD1 gets no fill.
			FormulaData CC = FILLRGN(DD> DD1,DD,DD1); CC.SetAttrs("Brush#5000FF00");
			FormulaData DDCC = FILLRGN(DD< DD1,DD,DD1); DDCC.SetAttrs("Brush#80008000");

			// Bias Cal
			
			
			FormulaData BIAS1 = ((CLOSE-MA(CLOSE,4))/MA(CLOSE,4))*100;
			// Each BIASn is the percentage gap between the close and its 4n-bar mean, with windows
			// from 4 bars up to 80 in steps of 4. A close of 102 against a mean of 100 gives 2.
			BIAS1.Name = "BIAS1";
			FormulaData BIAS2 = ((CLOSE-MA(CLOSE,8))/MA(CLOSE,8))*100;
			BIAS2.Name = "BIAS2";
			FormulaData BIAS3 = ((CLOSE-MA(CLOSE,12)) /MA(CLOSE,12))*100;
			BIAS3.Name = "BIAS3";
			FormulaData BIAS4 = ((CLOSE-MA(CLOSE,16))/MA(CLOSE,16))*100;
			BIAS4.Name = "BIAS4";
			FormulaData BIAS5 = ((CLOSE-MA(CLOSE,20))/MA(CLOSE,20))*100;
			BIAS5.Name = "BIAS5";
			FormulaData BIAS6 =((CLOSE-MA(CLOSE,24))/MA(CLOSE,24))*100;
			BIAS6.Name = "BIAS6";
			FormulaData BIAS7 = ((CLOSE-MA(CLOSE,28))/MA(CLOSE,28))*100;
			BIAS7.Name = "BIAS7";
			FormulaData BIAS8 = ((CLOSE-MA(CLOSE,32))/MA(CLOSE,32))*100;
			BIAS8.Name = "BIAS8";
			FormulaData BIAS9 = ((CLOSE-MA(CLOSE,36))/MA(CLOSE,36))*100;
			BIAS9.Name = "BIAS9";
			FormulaData BIAS10 = ((CLOSE-MA(CLOSE,40))/MA(CLOSE,40))*100;
			BIAS10.Name = "BIAS10";
			FormulaData BIAS11 = ((CLOSE-MA(CLOSE,44))/MA(CLOSE,44))*100;
			BIAS11.Name = "BIAS11";
			FormulaData BIAS12 = ((CLOSE-MA(CLOSE,48))/MA(CLOSE,48))*100;
			BIAS12.Name = "BIAS12";
			FormulaData BIAS13 = ((CLOSE-MA(CLOSE,52))/MA(CLOSE,52))*100;
			BIAS13.Name = "BIAS13";
			FormulaData BIAS14 =((CLOSE-MA(CLOSE,56))/MA(CLOSE,56))*100;
			BIAS14.Name = "BIAS14";
			FormulaData BIAS15 = ((CLOSE-MA(CLOSE,60))/MA(CLOSE,60))*100;
			BIAS15.Name = "BIAS15";
			FormulaData BIAS16 = ((CLOSE-MA(CLOSE,64))/MA(CLOSE,64))*100;
			BIAS16.Name = "BIAS16";
			FormulaData BIAS17 = ((CLOSE-MA(CLOSE,68))/MA(CLOSE,68))*100;
			BIAS17.Name = "BIAS17";
			FormulaData BIAS18 =((CLOSE-MA(CLOSE,72))/MA(CLOSE,72))*100;
			BIAS18.Name = "BIAS18";
			FormulaData BIAS19 = ((CLOSE-MA(CLOSE,76))/MA(CLOSE,76))*100;
			BIAS19.Name = "BIAS19";
			FormulaData BIAS20 = ((CLOSE-MA(CLOSE,80))/MA(CLOSE,80))*100;
			BIAS20.Name = "BIAS20";
			// Each An is 1 when the close sits at or above its matching mean, so a bias of exactly
			// 0 counts as 1, and 0 otherwise. AA1 to AA4 read these flags one at a time.
			FormulaData A1= IF(BIAS1>=0,1,0);
			A1.Name = "A1";
			FormulaData A2 = IF(BIAS2>=0,1,0);
			A2.Name = "A2";
			FormulaData A3  = IF(BIAS3>=0,1,0);
			A3.Name = "A3";
			FormulaData A4 = IF(BIAS4>=0,1,0);
			A4.Name = "A4";
			FormulaData A5 = IF(BIAS5>=0,1,0);
			A5.Name = "A5";
			FormulaData A6 = IF(BIAS6>=0,1,0);
			A6.Name = "A6";
			FormulaData A7 = IF(BIAS7>=0,1,0);
			A7.Name = "A7";
			FormulaData A8 = IF(BIAS8>=0,1,0);
			A8.Name = "A8";
			FormulaData A9 = IF(BIAS9>=0,1,0);
			A9.Name = "A9";
			FormulaData A10 = IF(BIAS10>=0,1,0);
			A10.Name = "A10";
			FormulaData A11 = IF(BIAS11>=0,1,0);
			A11.Name = "A11";
			FormulaData A12  = IF(BIAS12>=0,1,0);
			A12.Name = "A12";
			FormulaData A13 = IF(BIAS13>=0,1,0);
			A13.Name = "A13";
			FormulaData A14 = IF(BIAS14>=0,1,0);
			A14.Name = "A14";
			FormulaData A15 = IF(BIAS15>=0,1,0);
			A15.Name = "A15";
			FormulaData A16 = IF(BIAS16>=0,1,0);
			A16.Name = "A16";
			FormulaData A17 = IF(BIAS17>=0,1,0);
			A17.Name = "A17";
			FormulaData A18  = IF(BIAS18>=0,1,0);
			A18.Name = "A18";
			FormulaData A19 = IF(BIAS19>=0,1,0);
			A19.Name = "A19";
			FormulaData A20 = IF(BIAS20>=0,1,0);
			A20.Name = "A20";
			
			// Total counts the set flags and ranges from 0 to 20. With 13 closes at or above their
			// means, Total is 13, and DALDARA 1 compares that with the previous bar's Total.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";TotalA.SetAttrs("Width3,ColorRed");
			
			// Signal Draw
		
        FormulaData Closeup = (CLOSE>=REF(CLOSE,1)); Closeup.Name = "Closeup";
        // CloseDn is the strict complement of Closeup, so a close equal to the prior close counts
        // as up. Each colouring rule comes as one Closeup and one CloseDn series.
        FormulaData CloseDn = (CLOSE<REF(CLOSE,1)); CloseDn.Name = "CloseDn";
        
        // AA1 to AA4 share one selector: DALDARA 1 uses the bar-to-bar change in Total, and DALDARA 2 to
        // 21 use the single flag A(DALDARA-1), so DALDARA 5 tests A4 (close against its 16-bar average).
        // Only the branch whose DALDARA matches can fire, and any other DALDARA value, including 0 and 22
        // or 23, leaves every bar NaN here.
        FormulaData AA1 = IF(DALDARA==1 & (Total<REF(Total,1)) & Closeup, 
	        STOCK, 
	        IF(DALDARA==2 & A1==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==3 & A2==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==4 & A3==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==5 & A4==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==6 & A5==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==7 & A6==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==8 & A7==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==9 & A8==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==10 & A9==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==11 & A10==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==12 & A11==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==13 & A12==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==14 & A13==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==15 & A14==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==16 & A15==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==17 & A16==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==18 & A17==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==19 & A18==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==20 & A19==0 & Closeup, 
	        STOCK, 
	        IF(DALDARA==21 & A20==0 & Closeup, 
	        STOCK, double.NaN))))))))))))))))))))); 
	        
        // AA1 and AA2 cover the bearish case, a zero flag or a falling Total, and share the
        // DarkRed outline. The brush, White for up-closes and DarkRed for down-closes, shows the
        // bar's direction.
        AA1.Name = "AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        
        
        // AA2 mirrors AA1 branch for branch with only Closeup swapped for CloseDn, so a bar that
        // meets the selected rule lands in exactly one of the pair.
        FormulaData AA2 = IF(DALDARA==1 & (Total<REF(Total,1)) & CloseDn, 
	        STOCK, 
	        IF(DALDARA==2 & A1==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==3 & A2==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==4 & A3==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==5 & A4==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==6 & A5==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==7 & A6==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==8 & A7==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==9 & A8==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==10 & A9==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==11 & A10==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==12 & A11==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==13 & A12==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==14 & A13==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==15 & A14==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==16 & A15==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==17 & A16==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==18 & A17==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==19 & A18==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==20 & A19==0 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==21 & A20==0 & CloseDn, 
	        STOCK, double.NaN))))))))))))))))))))); 
	        
        AA2.Name = "AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        
        
        // AA3 takes the opposite test to AA1: a set flag, or for DALDARA 1 a Total that held or
        // rose, on an up-close. With DALDARA 2, a bar with A1 at 0 goes to AA1 or AA2, and one
        // with A1 at 1 goes to AA3 or AA4.
        FormulaData AA3 = IF(DALDARA==1 & (Total>=REF(Total,1)) & Closeup, 
	        STOCK, 
	        IF(DALDARA==2 & A1==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==3 & A2==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==4 & A3==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==5 & A4==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==6 & A5==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==7 & A6==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==8 & A7==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==9 & A8==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==10 & A9==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==11 & A10==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==12 & A11==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==13 & A12==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==14 & A13==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==15 & A14==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==16 & A15==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==17 & A16==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==18 & A17==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==19 & A18==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==20 & A19==1 & Closeup, 
	        STOCK, 
	        IF(DALDARA==21 & A20==1 & Closeup, 
	        STOCK, double.NaN))))))))))))))))))))); 
	        
        // The Blue outline with a White brush marks bullish up-closing bars, against the
        // Blue-filled AA4 for bullish down-closes.
        AA3.Name = "AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        
        
        // Bullish bars that closed down. The two nests for a direction must list the same flags in
        // the same order, or one DALDARA value would colour a bar under two rules.
        FormulaData AA4 = IF(DALDARA==1 & (Total>=REF(Total,1)) & CloseDn, 
	        STOCK, 
	        IF(DALDARA==2 & A1==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==3 & A2==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==4 & A3==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==5 & A4==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==6 & A5==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==7 & A6==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==8 & A7==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==9 & A8==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==10 & A9==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==11 & A10==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==12 & A11==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==13 & A12==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==14 & A13==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==15 & A14==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==16 & A15==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==17 & A16==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==18 & A17==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==19 & A18==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==20 & A19==1 & CloseDn, 
	        STOCK, 
	        IF(DALDARA==21 & A20==1 & CloseDn, 
	        STOCK, double.NaN))))))))))))))))))))); 
	        
        AA4.Name = "AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        
        
        // DALDARA 22 colours bars against the 3-bar pivot pair rather than the bias flags. AddParam
        // allows DALDARA up to 23, so this branch and the DALDARA 23 branch can be selected from the
        // parameter range.
        FormulaData AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup,
	    STOCK,
        double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        
        // A close equal to PLmn passes none of the three DALDARA 22 zone tests and stays
        // uncoloured.
        FormulaData AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn,
	    STOCK,
        double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        
        // With DD at 10 and DD1 at 12, PLmn is 10 and PLmx is 12. A close of 9 falls in the red
        // pair, 11 in the gold pair, 12 in the blue pair, and 10 gets no colour.
        FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup,
	    STOCK,
        double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        
        FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,
	    STOCK,
        double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        
        // The middle zone is strict on both sides. When DD equals DD1 it is empty, and a close at
        // that level goes to AA7 or AA8.
        FormulaData AA9 = IF(DALDARA==22 & CLOSE>PLmn & CLOSE<PLmx & Closeup,
	    STOCK,
        double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        
        FormulaData AA10 = IF(DALDARA==22 & CLOSE>PLmn & CLOSE<PLmx & CloseDn,
	    STOCK,
        double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	    
	    // DALDARA 23 repeats the three-zone scheme against the Tenkan and Kijun envelope. A close
	    // equal to MnTK is likewise left uncoloured.
	    FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup,
	    STOCK,
        double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        
        FormulaData AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn,
	    STOCK,
        double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        
        // The blue zone includes its boundary. A close equal to MxTK, or equal to both lines when
        // Tenkan equals Kijun, is coloured blue.
        FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup,
	    STOCK,
        double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        
        FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,
	    STOCK,
        double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        
        // The gold zone lies strictly between the two lines. With Tenkan 105 and Kijun 108, a
        // close of 106 is gold and a close of 108 is blue.
        FormulaData AA15 = IF(DALDARA==23 & CLOSE>MnTK & CLOSE<MxTK & Closeup,
	    STOCK,
        double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        
        FormulaData AA16 = IF(DALDARA==23 & CLOSE>MnTK & CLOSE<MxTK & CloseDn,
	    STOCK,
        double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        
            // Text is hidden for all sixteen colouring series, and each of them stays in the
            // returned package.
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

            #endregion USER STATEMENTS (Calculations, SETTEXTVISIBLE(), Etc)*******

			// The package lists the bands, the Ichimoku lines and fills, the DD pair with WD and
			// their fills, then AA1 to AA16. MID, Base, the BIAS and A series, and Total feed
			// these but are not returned themselves.
			return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,FBL,FBR,FKS,FKS1,FTK,FTK1,DD,DD1,WD,CC,DDCC,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
			
		} // Run

		
	} // DALDARA_HK_OB20_Bias_4_Thru_80_IC_ATR_Bands_PL_Dots
} // namespace VALLATRO.HK
