/*
 * Draws a chart overlay from the bar data passed to Run, combining four parts. The first is
 * ATR-scaled bands around a doubly smoothed typical price. The second is an Ichimoku-style set of
 * Tenkan, Kijun, lagged spans and a shifted close, with shaded regions. The third is a pivot zone
 * built from short moving averages of typical price. The fourth is bar colouring. The constructor
 * registers the tunable parameters, and Run reads the parameter fields, builds every series in one
 * pass and returns the drawable ones in a single package. Depending on DALDARA, the bar colours
 * come from twenty DeMarker-style ratios over windows of 5 to 100 bars, from the pivot zone, or
 * from the Tenkan/Kijun pair.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The constructor registers parameters and the host then calls Run with a data provider; the
    /// double parameter fields are the only state this class declares.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DeMarker_1_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {

		/// <summary>
		/// BBN is the moving-average length of the typical price behind MID, and so behind the band
		/// centre; its default is 60.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// TENKANPERIOD and KIJUNPERIOD are bar counts for the high/low midpoints; KIJUNPERIOD also
		/// sets the span lag and the Chikou shift, and twice its value is the SenkouB window.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// CHIKOU_PLT works as a switch: 0 hides Chikou, and any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// DALDARA selects the bar-colouring mode that Run tests in AA1 to AA16.
		/// </summary>
		public double DALDARA;
		
	    public DALDARA_HK_OB20_DeMarker_1_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
			// Each parameter is registered with its default first, followed by a lower and an
			// upper value; DALDARA's 0..23 covers the modes Run tests, and 0 matches no mode, so
			// every coloured-bar series stays empty.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}
			
			
		
        public override FormulaPackage Run(IDataProvider DP)
        {
		// The provider must be assigned before any H, L, C or indicator call, since those series
		// are read from it.
		DataProvider = DP;
		// MID is the typical price averaged over BBN bars and shifted one bar back, so each bar
		// uses only earlier, completed bars.
		var	MID = REF( MA((H + L + C) / 3,BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
		// Base smooths MID again over 60 bars, and TR averages a 10-bar ATR over 60 bars; each
		// band is Base plus or minus a multiple of TR. Example: Base 100 and TR 2 give UB1
		// 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, mirrored below Base.
		var	Base = MA(MID,60); Base.Name = "Base";
			var	A = (1)*ATR(10); A.Name = "A";
				var	TR = MA(A,60); TR.Name = "TR";
				
		var	UB4 = Base+ (6.85)* TR; UB4.Name = "UB4";UB4.SetAttrs("width2,colorGray");
		SETTEXTVISIBLE(UB4,false);

		var	UB3 = Base+ (4.25)* TR; UB3.Name = "UB3";UB3.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(UB3,false);

		var	UB2 = Base+ (2.618)* TR; UB2.Name = "UB2";UB2.SetAttrs("width2,ColorGray");
		SETTEXTVISIBLE(UB2,false);
		
		var	UB1 = Base+ (1.618)* TR; UB1.Name = "UB1";UB1.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(UB1,false);

		// Cen is a copy of Base, so it can carry its own name and style as the drawn centre line.
		var	Cen = Base.Clone(); Cen.Name = "Cen";Cen.SetAttrs("Width3,ColorBlue");
		SETTEXTVISIBLE(Cen,false);
		
		var	LB1 = Base-(1.618)* TR; LB1.Name = "LB1";LB1.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(LB1,false);

		var	LB2 = Base-(2.618)* TR; LB2.Name = "LB2";LB2.SetAttrs("width2,ColorGray");
		SETTEXTVISIBLE(LB2,false);

		var	LB3 = Base-(4.25)* TR; LB3.Name = "LB3";LB3.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(LB3,false);

		var	LB4 = Base-(6.85)* TR; LB4.Name = "LB4";LB4.SetAttrs("width2,ColorGray");
		SETTEXTVISIBLE(LB4,false);
		
// Tenkan and Kijun are the midpoints of the highest high and lowest low over their periods; with a
// 110 top and a 90 bottom over 9 bars, Tenkan is 100.
var	Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
var	Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
// REF with a negative offset reads a later bar, so with KIJUNPERIOD 26 each bar shows the close
// from 26 bars ahead.
var	Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
		
// MnTK and MxTK bound the Tenkan/Kijun pair; they feed the RG1/RG2 fills and the mode-23
// colouring.
var	MnTK = MIN(new FormulaData[]{Tenkan,Kijun}); MnTK.Name = "MnTK";
var	MxTK = MAX(new FormulaData[]{Tenkan,Kijun}); MxTK.Name = "MxTK";
var	BLTK = Tenkan>=Kijun; BLTK.Name = "BLTK";
var	BRTK = Tenkan<Kijun; BRTK.Name = "BRTK";
		
// Both spans use REF with a positive KIJUNPERIOD, so each bar shows the value computed KIJUNPERIOD
// bars earlier; SenkouB's high/low window is twice as long, 52 bars by default.
var	SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
var	SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
		
// MnSAB and MxSAB are the lower and upper edges of the cloud between the two spans.
var	MnSAB = MIN(new FormulaData[]{SenkouA,SenkouB}); MnSAB.Name = "MnSAB";
var	MxSAB = MAX(new FormulaData[]{SenkouA,SenkouB}); MxSAB.Name = "MxSAB";
		
var	BLSAB = SenkouA>=SenkouB; BLSAB.Name = "BLSAB";
var	BRSAB = SenkouA<SenkouB; BRSAB.Name = "BRSAB";

// RG1 fills only while Tenkan and Kijun both sit above the whole cloud, and RG2 only while both
// sit below it; bars where the pair overlaps the cloud get neither.
var 	RG1 = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
			RG1.SetAttrs("Brush#307FFF00");
var	RG2 = FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
			RG2.SetAttrs("Brush#30F4A460");
// RG3/RG4 and RG5/RG6 shade by which line of each pair leads; where the two lines are equal,
// neither fill of that pair applies.
var	RG3 = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			RG3.SetAttrs("Brush#300000FF");
var	RG4 = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
			RG4.SetAttrs("Brush#30FF0000");
var	RG5 = FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
			RG5.SetAttrs("Brush#3500FFFF");
var	RG6 = FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
			RG6.SetAttrs("Brush#30FF00FF");
		SETTEXTVISIBLE(Tenkan,false);		
		SETTEXTVISIBLE(Kijun,false);
		SETTEXTVISIBLE(Chikou,false);
		SETTEXTVISIBLE(SenkouA,false);
		SETTEXTVISIBLE(SenkouB,false);
		
		
		
		//PivotLevels
		var	DD = REF( MA((H + L + C) / 3,3),1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
		var	DD1 = REF(DD,1); DD1.Name = "DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
		
			var	WD = REF( MA((H + L + C) / 3,15),1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
		
			var	PLmx = MAX(new FormulaData[]{DD,DD1}); PLmx.Name = "PLmx";
			var	PLmn = MIN(new FormulaData[]{DD,DD1}); PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
		// RGDD1 shades when DD rose from DD1 and RGDD2 when it fell; equal values leave no fill.
		var RGDD1 = FILLRGN(DD>DD1,DD,DD1); RGDD1.SetAttrs("Brush#5000FF00");
		var RGDD2 = FILLRGN(DD<DD1,DD,DD1); RGDD2.SetAttrs("Brush#80008000");

	// A00 holds the rise of the high over the previous bar and B holds the drop of the low, each
	// zero when the move went the other way, so neither goes negative. Example: a high of 105
	// after 103 gives A00 2, and a low of 98 after 99 gives B 1.
	var	A00 = IF(H>REF(H,1),H-REF(H,1),0); A00.Name = "A";
	var	B = IF(L>REF(L,1),0,REF(L,1)-L); B.Name = "B";
				
	// Each Dn divides the average rise by the average rise plus the average drop over 5n bars,
	// scaled to 0..100; it equals 50 when the two averages match. Example: averages of 0.6 and 0.4
	// give 60.
	var	D1 = (100*(MA(A00,5)/(MA(A00,5)+MA(B,5)))); D1.Name = "D1"; D1.SetAttrs("ColorGreen");
	var	D2 = (100*(MA(A00,10)/(MA(A00,10)+MA(B,10)))); D2.Name = "D2"; D2.SetAttrs("ColorGreen");
	var	D3 = (100*(MA(A00,15)/(MA(A00,15)+MA(B,15)))); D3.Name = "D3"; D3.SetAttrs("ColorGreen");
	var	D4 = (100*(MA(A00,20)/(MA(A00,20)+MA(B,20)))); D4.Name = "D4"; D4.SetAttrs("ColorGreen");
	var	D5 = (100*(MA(A00,25)/(MA(A00,25)+MA(B,25)))); D5.Name = "D5"; D5.SetAttrs("ColorGreen");
	var	D6 = (100*(MA(A00,30)/(MA(A00,30)+MA(B,30)))); D6.Name = "D6"; D6.SetAttrs("ColorGreen");
	var	D7 = (100*(MA(A00,35)/(MA(A00,35)+MA(B,35)))); D7.Name = "D7"; D7.SetAttrs("ColorGreen");
	var	D8 = (100*(MA(A00,40)/(MA(A00,40)+MA(B,40)))); D8.Name = "D8"; D8.SetAttrs("ColorGreen");
	var	D9 = (100*(MA(A00,45)/(MA(A00,45)+MA(B,45)))); D9.Name = "D9"; D9.SetAttrs("ColorGreen");
	var	D10 = (100*(MA(A00,50)/(MA(A00,50)+MA(B,50)))); D10.Name = "D10"; D10.SetAttrs("ColorGreen");
	var	D11 = (100*(MA(A00,55)/(MA(A00,55)+MA(B,55)))); D11.Name = "D11"; D11.SetAttrs("ColorGreen");
	var	D12 = (100*(MA(A00,60)/(MA(A00,60)+MA(B,60)))); D12.Name = "D12"; D12.SetAttrs("ColorGreen");
	var	D13 = (100*(MA(A00,65)/(MA(A00,65)+MA(B,65)))); D13.Name = "D13"; D13.SetAttrs("ColorGreen");
	var	D14 = (100*(MA(A00,70)/(MA(A00,70)+MA(B,70)))); D14.Name = "D14"; D14.SetAttrs("ColorGreen");
	var	D15 = (100*(MA(A00,75)/(MA(A00,75)+MA(B,75)))); D15.Name = "D15"; D15.SetAttrs("ColorGreen");
	var	D16 = (100*(MA(A00,80)/(MA(A00,80)+MA(B,80)))); D16.Name = "D16"; D16.SetAttrs("ColorGreen");
	var	D17 = (100*(MA(A00,85)/(MA(A00,85)+MA(B,85)))); D17.Name = "D17"; D17.SetAttrs("ColorGreen");
	var	D18 = (100*(MA(A00,90)/(MA(A00,90)+MA(B,90)))); D18.Name = "D18"; D18.SetAttrs("ColorGreen");
	var	D19 = (100*(MA(A00,95)/(MA(A00,95)+MA(B,95)))); D19.Name = "D19"; D19.SetAttrs("ColorGreen");
	var	D20 = (100*(MA(A00,100)/(MA(A00,100)+MA(B,100)))); D20.Name = "D20"; D20.SetAttrs("ColorGreen");
				
				
				// Each An flags a window with 1 when its ratio is at least 50, so an exact 50
				// counts as up.
				var	A1 = IF(D1>=50,1,0); A1.Name = "A1";
				var	A2 = IF(D2>=50,1,0); A2.Name = "A2";
				var	A3 = IF(D3>=50,1,0); A3.Name = "A3";
				var	A4 = IF(D4>=50,1,0); A4.Name = "A4";
				var	A5 = IF(D5>=50,1,0); A5.Name = "A5";
				var	A6 = IF(D6>=50,1,0); A6.Name = "A6";
				var	A7 = IF(D7>=50,1,0); A7.Name = "A7";
				var	A8 = IF(D8>=50,1,0); A8.Name = "A8";
				var	A9 = IF(D9>=50,1,0); A9.Name = "A9";
				var	A10 = IF(D10>=50,1,0); A10.Name = "A10";
				var	A11 = IF(D11>=50,1,0); A11.Name = "A11";
				var	A12 = IF(D12>=50,1,0); A12.Name = "A12";
				var	A13 = IF(D13>=50,1,0); A13.Name = "A13";
				var	A14 = IF(D14>=50,1,0); A14.Name = "A14";
				var	A15 = IF(D15>=50,1,0); A15.Name = "A15";
				var	A16 = IF(D16>=50,1,0); A16.Name = "A16";
				var	A17 = IF(D17>=50,1,0); A17.Name = "A17";
				var	A18 = IF(D18>=50,1,0); A18.Name = "A18";
				var	A19 = IF(D19>=50,1,0); A19.Name = "A19";
				var	A20 = IF(D20>=50,1,0); A20.Name = "A20";
				
				// Total counts how many of the twenty windows are flagged, from 0 to 20; TotalA
				// smooths that count over 5 bars.
				var	Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name = "Total";Total.SetAttrs("Width3,ColorBlack");
				var	TotalA = MA(Total,5); TotalA.Name = "TotalA";TotalA.SetAttrs("Width3,ColorRed");
				
				// Closeup and CloseDn are complements, so every colour splits into a white-brushed
				// bar for a close at or above the prior close and a filled bar for a lower close.
				var Closeup = CLOSE>=REF(CLOSE,1); Closeup.Name = "Closeup";
				var CloseDn = CLOSE<REF(CLOSE,1); CloseDn.Name = "CloseDn";
				
		// DALDARA picks which single series controls the bar colours. 1 compares Total with the
		// previous bar, and 2..21 test the flag A(DALDARA-1), so DALDARA=2 uses A1 (5 bars) and DALDARA=21
		// uses A20 (100 bars). Any other value makes AA1–AA4 NaN, so they draw nothing.
		var AA1 = IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN))))))))))))))))))))); AA1.Name = "AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		// In every mode, AA1 and AA2 mark a weak reading: Total fell from the previous bar, or the
		// chosen flag is 0. The & joins the tests bar by bar, so a bar lands in at most one series
		// of the ladder. Example in mode 1: Total going from 12 to 10 with a higher close puts the
		// bar in AA1.
		var AA2 = IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN))))))))))))))))))))); AA2.Name = "AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
				
		// AA3 and AA4 repeat the ladder with the opposite test, Total at or above its previous
		// value or the flag equal to 1, and draw in blue.
		var AA3 = IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN))))))))))))))))))))); AA3.Name = "AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		var AA4 = IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN))))))))))))))))))))); AA4.Name = "AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		// Mode 22 colours bars red below the pivot zone, blue at or above PLmx, and gold inside
		// the zone (or on PLmn).
		var AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,double.NaN); AA5.Name = "AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		// Within the mode-22 bars, the Closeup series of each pair gets a white brush and the
		// CloseDn series a solid one. Example: a close of 100, up from the prior close, with PLmn
		// 99 and PLmx 101, falls in AA9.
		var AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN); AA6.Name = "AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		var AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN); AA7.Name = "AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN); AA8.Name = "AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		var AA9 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN); AA9.Name = "AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		var AA10 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN); AA10.Name = "AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		
		// Mode 23 applies the same three-way split against the Tenkan/Kijun pair: red below MnTK,
		// blue at or above MxTK, gold otherwise. When Tenkan equals Kijun, the gold range is
		// empty.
		var AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,double.NaN); AA11.Name = "AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		var AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,double.NaN); AA12.Name = "AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		var AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,double.NaN); AA13.Name = "AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN); AA14.Name = "AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		var AA15 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN); AA15.Name = "AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		var AA16 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN); AA16.Name = "AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
				
			SETTEXTVISIBLE(AA1,false); SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);

			// The package carries the bands, Ichimoku lines and fills, pivot lines and fills, and
			// coloured-bar series in this order. Intermediates such as Base, TR, MnTK, the Dn
			// ratios and Total are computed but not included.
			return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,RG1,RG2,RG3,RG4,RG5,RG6,DD,DD1,WD,RGDD1,RGDD2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
        }
		
        /// <summary>
        /// LongName returns "Clouds" as the formula's long name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return @""; }
        }

    }
}
