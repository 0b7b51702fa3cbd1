/*
 * Builds a chart overlay from the bar series: bands at fixed multiples of a smoothed ATR around a
 * doubly smoothed typical price, an Ichimoku set with shaded regions, a short typical-price
 * ribbon, and bar recolouring driven by a balance-of-power vote. The constructor registers the
 * seven parameters, and Run reads their values from the fields while deriving each series from
 * price, later series consuming earlier ones. The DALDARA field decides which of the sixteen
 * colouring series can draw, so only one colouring scheme is live per run. Run returns everything
 * plotted in one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator formula whose public fields carry the parameter values Run reads; Run rebuilds
	/// every series from DataProvider on each call and keeps nothing else between calls.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Balance_of_Power_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Bar count of the typical-price average whose prior-bar value is averaged again over 60
		/// bars to give the band centre.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Lookback for Tenkan, the midpoint of the highest high and lowest low over this many
		/// bars.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Used four ways: Kijun's lookback, the shift applied to both Senkou spans, half of
		/// SenkouB's window, and how far ahead Chikou reads the close. With 26, SenkouB spans 52
		/// bars and both spans shown at a bar come from 26 bars earlier.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero leaves Chikou as NaN on every bar; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Colouring selector: 1 to 21 use the balance-of-power vote, 22 the DD ribbon, 23 Tenkan
		/// and Kijun; any other value leaves every AA series empty.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_Balance_of_Power_5_Thru_100_IC_ATR_Bands_PL_Dots()
		{
			// Each call passes a parameter name followed by three numeric strings; the DALDARA
			// entry uses 2, 0 and 23, and Run reacts only to values 1 through 23.
			AddParam("BBN", "60", "10", "100", "");
			AddParam("P1", "1", ".8", "3", "");
			AddParam("P2", "2", "1.8", "4", "");
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "100", "");
			AddParam("Chikou_Plt", "0", "0", "1", "");
			// A DALDARA of 2 selects A1, the sign of the 5-bar EMA of BOP.
			AddParam("DALDARA", "2", "0", "23", "");

        }
        /// <summary>
        /// REF with a positive count reads earlier bars, and the one negative count, in Chikou,
        /// reads later bars; the one-bar shifts on MID, DD and WD keep the current bar out of those
        /// averages.
        /// </summary>
        public override FormulaPackage Run (JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {       
            // Stored before any series is built, since everything below is derived from the bars
            // of this provider.
            DataProvider = DP;


// Typical price (H+L+C)/3 averaged over BBN bars and taken from the previous bar; with BBN 60 the
// value at bar t covers bars t-60 to t-1.
FormulaData MID = REF(MA((H+L+C)/3,BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");

// A second 60-bar average makes Base lag further; all nine band lines are centred on it.
FormulaData Base = MA(MID,60); Base.Name = "Base";

// A 10-bar ATR smoothed over 60 bars gives TR, the unit width for the bands.
FormulaData A = (1*ATR(10)); A.Name = "A";
FormulaData TR = MA(A,60); TR.Name = "TR";

// Bands sit at fixed multiples of TR around Base: with Base 100 and TR 2, UB1 is 103.236, UB2
// 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror them at 96.764, 94.764, 91.5 and 86.3.
FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4,false);
FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3,false);
FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2,false);
FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1,false);
// Cen plots Base itself under its own name and style, giving the band set a visible centre line.
FormulaData Cen = Base.Clone();      Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen,false);
FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1,false);
FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2,false);
FormulaData LB3 = Base - 4.25 * TR;  LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3,false);
FormulaData LB4 = Base - 6.85 * TR;  LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4,false);

// Midpoint of the Tenkan-period high and low: a highest high of 110 and a lowest low of 100 give
// 105.
FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
// The negative shift reads the close KIJUNPERIOD bars later than the bar it is drawn on.
FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

// Lower and upper of the two lines, used by IC4 and IC5 and by the DALDARA 23 colouring.
FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name = "MnTK";
FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name = "MxTK";
FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";  
FormulaData BRTK = Tenkan < Kijun;  BRTK.Name = "BRTK";  

// Both spans are shifted back by KIJUNPERIOD, so the cloud at a bar is built from values
// KIJUNPERIOD bars earlier.
FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
// SenkouB takes its high-low midpoint over twice KIJUNPERIOD bars before the same shift.
FormulaData SenkouB = REF((HHV(H,(2*KIJUNPERIOD))+LLV(L,(2*KIJUNPERIOD)))/2,KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

// Cloud bottom and top, used to find where both Tenkan and Kijun clear the whole cloud.
FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name = "MnSAB";
FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name = "MxSAB";
FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";  
FormulaData BRSAB = SenkouA < SenkouB;  BRSAB.Name = "BRSAB";  

// IC4 shades from the cloud top up to the lower of Tenkan and Kijun only while that lower line is
// above the cloud; IC5 does the mirror case below the cloud.
FormulaData IC4 = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);  IC4.SetAttrs("Brush#307FFF00");
FormulaData IC5 = FILLRGN(MxTK < MnSAB,MxTK,MnSAB);  IC5.SetAttrs("Brush#30F4A460");
// IC6 and IC7 colour the cloud by which span is on top; both tests are strict, so equal spans get
// neither fill.
FormulaData IC6 = FILLRGN(SenkouA > SenkouB,SenkouA,SenkouB); IC6.SetAttrs("Brush#300000FF");
FormulaData IC7 = FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB); IC7.SetAttrs("Brush#30FF0000");
// Same split for the gap between Tenkan and Kijun, again with no fill where they are equal.
FormulaData IC8 = FILLRGN(Tenkan > Kijun,Tenkan,Kijun);       IC8.SetAttrs("Brush#3500FFFF");
FormulaData IC9 = FILLRGN(Kijun > Tenkan,Tenkan,Kijun);       IC9.SetAttrs("Brush#30FF00FF");

SETTEXTVISIBLE(Tenkan,false); SETTEXTVISIBLE(Kijun,false); SETTEXTVISIBLE(Chikou,false); SETTEXTVISIBLE(SenkouA,false); SETTEXTVISIBLE(SenkouB,false);

// Three-bar typical-price average from the previous bar; DD1 shifts it once more, so DD1 covers
// bars t-4 to t-2 against DD's t-3 to t-1.
FormulaData DD = REF(MA((H+L+C)/3,3),1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
FormulaData DD1 = REF(DD,1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
// Fifteen-bar version, also taken from the previous bar.
FormulaData WD = REF(MA((H+L+C)/3,15),1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

// Upper and lower of the pair, used only by the DALDARA 22 colouring.
FormulaData PLmx = MAX(DD,DD1); PLmx.Name = "PLmx";
FormulaData PLmn = MIN(DD,DD1); PLmn.Name = "PLmn";

SETTEXTVISIBLE(DD,false); SETTEXTVISIBLE(DD1,false); SETTEXTVISIBLE(WD,false);

// Shades the DD–DD1 gap by whether DD is above or below DD1; equal values get neither fill.
FormulaData PLW1 = FILLRGN(DD>DD1,DD,DD1);  PLW1.SetAttrs("Brush#5000FF00");
FormulaData PLW2 = FILLRGN(DD<DD1,DD,DD1);  PLW2.SetAttrs("Brush#80008000");

// Range with a zero replaced by 0.00001, so the ratios below never divide by zero on a bar whose
// high equals its low.
FormulaData THL = IF(H-L==0,0.00001,H-L); THL.Name = "THL"; 

// Six shares of the range, each divided by THL: the bullish ones measure H-O, C-L and a rising
// body, the bearish ones O-L, H-C and a falling or flat body.
FormulaData BuRBoO = (H-O)/THL; BuRBoO.Name = "BuRBoO";
FormulaData BeRBoO = (O-L)/THL; BeRBoO.Name = "BeRBoO";
FormulaData BuRBoC = (C-L)/THL; BuRBoC.Name = "BuRBoC";
FormulaData BeRBoC = (H-C)/THL; BeRBoC.Name = "BeRBoC";
// When C equals O the body term goes to the bearish side, where it is zero anyway.
FormulaData BuRBoOC = IF(C>O,(C-O)/THL,0); BuRBoOC.Name = "BuRBoOC";
FormulaData BeRBoOC = IF(C>O,0,(O-C)/THL); BeRBoOC.Name = "BeRBoOC";

// The range terms cancel, so BOP equals (C-O)/THL. Example O 10, H 12, L 9, C 11.5: bullish
// (2+2.5+1.5)/3/3 = 0.667, bearish (1+0.5+0)/3/3 = 0.167, so BOP is 0.5, which is 1.5/3.
FormulaData BOP = ((BuRBoO+BuRBoC+BuRBoOC)/3) - ((BeRBoO+BeRBoC+BeRBoOC)/3); BOP.Name = "BOP";

// A1 to A20 are 1 when the EMA of BOP over 5, 10 and so on up to 100 bars is at or above zero,
// else 0; an EMA of exactly zero counts as 1.
FormulaData A1 = IF((EMA(BOP,5) >=0),1,0); A1.Name = "A1";
FormulaData A2 = IF((EMA(BOP,10)>=0),1,0); A2.Name = "A2";
FormulaData A3 = IF((EMA(BOP,15)>=0),1,0); A3.Name = "A3";
FormulaData A4 = IF((EMA(BOP,20)>=0),1,0); A4.Name = "A4";
FormulaData A5 = IF((EMA(BOP,25)>=0),1,0); A5.Name = "A5";
FormulaData A6 = IF((EMA(BOP,30)>=0),1,0); A6.Name = "A6";
FormulaData A7 = IF((EMA(BOP,35)>=0),1,0); A7.Name = "A7";
FormulaData A8 = IF((EMA(BOP,40)>=0),1,0); A8.Name = "A8";
FormulaData A9 = IF((EMA(BOP,45)>=0),1,0); A9.Name = "A9";
FormulaData A10= IF((EMA(BOP,50)>=0),1,0); A10.Name = "A10";
FormulaData A11= IF((EMA(BOP,55)>=0),1,0); A11.Name = "A11";
FormulaData A12= IF((EMA(BOP,60)>=0),1,0); A12.Name = "A12";
FormulaData A13= IF((EMA(BOP,65)>=0),1,0); A13.Name = "A13";
FormulaData A14= IF((EMA(BOP,70)>=0),1,0); A14.Name = "A14";
FormulaData A15= IF((EMA(BOP,75)>=0),1,0); A15.Name = "A15";
FormulaData A16= IF((EMA(BOP,80)>=0),1,0); A16.Name = "A16";
FormulaData A17= IF((EMA(BOP,85)>=0),1,0); A17.Name = "A17";
FormulaData A18= IF((EMA(BOP,90)>=0),1,0); A18.Name = "A18";
FormulaData A19= IF((EMA(BOP,95)>=0),1,0); A19.Name = "A19";
FormulaData A20= IF((EMA(BOP,100)>=0),1,0); A20.Name = "A20";

// Total counts the non-negative EMAs, so it runs from 0 to 20; DALDARA 1 compares it with its
// previous bar.
FormulaData Total= A1+A2+A3+A4+A5+ A6+A7+A8+A9+A10+A11+ A12+A13+A14+A15+A16+ A17+A18+A19+A20; Total.Name = "Total";  Total.SetAttrs("Width3,ColorBlack");
FormulaData TotalA= MA(Total,5); TotalA.Name = "TotalA";  TotalA.SetAttrs("Width2,ColorRed");

FormulaData BSL = IF(Total>REF(Total,1),1,IF(Total<REF(Total,1),-1,0)) ; BSL.Name = "BSL";

// Split on the previous close, with an unchanged close counted as up; in each colouring pair this
// picks the white-brushed member for up closes and the colour-brushed member for down closes.
FormulaData Closeup = (CLOSE >= REF(CLOSE,1)); Closeup.Name = "Closeup";
FormulaData CloseDn = (CLOSE < REF(CLOSE,1)); CloseDn.Name = "CloseDn";



// Bar colouring with DALDARA 1 to 21: DALDARA 1 tests whether Total fell from the previous bar, and DALDARA n
// for 2 to 21 tests A(n-1), so DALDARA 2 uses the 5-bar EMA and DALDARA 21 uses the 100-bar EMA. AA1 and
// AA2 take the bearish side (Total falling or A equal to 0), and AA3 and AA4 take the complement.
// A bar is drawn by at most one of the four, and no series is drawn when DALDARA is 0 or above 21.
FormulaData AA1 = IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// Example with DALDARA 7, which tests A6 (the 30-bar EMA): if that EMA is -0.02, A6 is 0, so a bar
// closing at 50.3 after 50.1 goes to AA1 and one closing at 49.9 goes to AA2.
FormulaData AA2 = IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

// AA3 and AA4 need A equal to 1 or, for DALDARA 1, Total at or above its previous value, so an
// unchanged Total counts as bullish.
FormulaData AA3 = IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA4 = IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// DALDARA 22 compares the close with the two short ribbon lines. A close exactly on PLmn, below PLmx,
// is gold. When DD equals DD1, AA7 and AA8 take a close at that value, because the test is
// CLOSE>=PLmx.
FormulaData AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// A close below both DD and DD1 is red, red-brushed when the close fell.
FormulaData AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

// A close at or above both lines is blue, white-brushed on an up close and blue-brushed on a down
// close.
FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// Example: DD 101 and DD1 100 give PLmx 101 and PLmn 100; a close of 100.5 is gold, 99 is red and
// 101 is blue.
FormulaData AA9 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10= IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");




// DALDARA 23 applies the same three-way split to Tenkan and Kijun instead of DD and DD1. A close
// exactly on MnTK, below MxTK, is gold.
FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// A close below both Tenkan and Kijun is red, red-brushed when the close fell.
FormulaData AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

// A close at or above both lines is blue.
FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");




// Between the lines: with Tenkan 50 and Kijun 52, a close of 51 is gold, 49.9 is red and 52 is
// blue.
FormulaData AA15 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16= IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


// Hides the value text of every colouring series, as is done for the lines above.
SETTEXTVISIBLE(AA1,false); SETTEXTVISIBLE(AA2,false); SETTEXTVISIBLE(AA3,false); SETTEXTVISIBLE(AA4,false); SETTEXTVISIBLE(AA5,false); SETTEXTVISIBLE(AA6,false); SETTEXTVISIBLE(AA7,false); SETTEXTVISIBLE(AA8,false); SETTEXTVISIBLE(AA9,false); SETTEXTVISIBLE(AA10,false); SETTEXTVISIBLE(AA11,false); SETTEXTVISIBLE(AA12,false); SETTEXTVISIBLE(AA13,false); SETTEXTVISIBLE(AA14,false); SETTEXTVISIBLE(AA15,false); SETTEXTVISIBLE(AA16,false);
// The package carries the bands, the Ichimoku lines and fills, the DD ribbon and the sixteen
// colouring series; Base, TR, BOP, Total and the other intermediates only feed these.
return new FormulaPackage(new FormulaData[]{
UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
Tenkan,Kijun,Chikou,
SenkouA,SenkouB,
IC4,IC5,IC6,IC7,IC8,IC9,
DD,DD1,WD,
PLW1,PLW2,

AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");

        }
	    /// <summary>
	    /// Returns the fixed display name Clouds.
	    /// </summary>
	    public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
	}
}
