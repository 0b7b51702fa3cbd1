/*
 * Builds a price-chart overlay in a single Run call. It draws bands at fixed multiples of a
 * smoothed ATR around a twice-averaged typical price, Ichimoku-style lines with shaded regions,
 * and two short typical-price averages with a fill between them. It also draws price bars whose
 * colours the DALDARA parameter selects. Twenty price-zone oscillators are reduced to 0/1 votes
 * that drive the colouring for DALDARA 1 to 21. Modes 22 and 23 instead compare the close with the
 * short averages or with Tenkan and Kijun. Each series is built only from series defined above it,
 * so the order inside Run follows those dependencies.
 */
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
[JalveVel.Edge.UserCategoryAttribute("HK")]
public class DALDARA_HK_OB20_PZO_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
{
	/// <summary>
	/// Window of the typical-price average under the bands: 60 by default, 10 to 100 as registered
	/// in the constructor.
	/// </summary>
	public double BBN;
	public double P1;
	public double P2;
	/// <summary>
	/// Lookback for the Tenkan high/low midpoint; KIJUNPERIOD also sets the Senkou shift, the
	/// Senkou B window (twice this value) and the Chikou offset.
	/// </summary>
	public double TENKANPERIOD;
	public double KIJUNPERIOD;
	/// <summary>
	/// Switch for Chikou: 0 makes every Chikou value NaN so nothing is drawn, and any other value
	/// plots it.
	/// </summary>
	public double CHIKOU_PLT;
	/// <summary>
	/// Selects the bar colouring: 1 uses the change in vote count, 2 to 21 use one oscillator, 22
	/// uses DD/DD1 and 23 uses Tenkan/Kijun. Any other value, including a fraction, leaves every AA
	/// series NaN.
	/// </summary>
	public double DALDARA;
    public DALDARA_HK_OB20_PZO_5_Thru_100_IC_ATR_Bands_PL_Dots() {
        // Each call passes the name, default, minimum and maximum as strings, followed by the
        // value type.
        AddParam("BBN", "60", "10", "100", "", FormulaParamType.DOUBLE);
        AddParam("P1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
        AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);
        AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
        AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);
        AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);
        AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DOUBLE);
    }
	
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Set first, so the price series used below come from the provider passed to this call.
		this.DataProvider = DP;   
		// Average of the typical price (H+L+C)/3 over BBN bars, read one bar back. With BBN 60,
		// MID at bar 100 averages bars 40 to 99, so the current bar never enters it.
		var MID = REF(MA(((H+L+C)/3), BBN), 1);
		MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
		// Smooths MID again over a fixed 60 bars, whatever BBN is set to.
		var B = MA(MID, 60);
		B.Name = "Base";
		var A = 1*ATR(10);
		A.Name = "A";
		// Band unit: a 60-bar average of the 10-bar ATR, so the band width changes slowly.
		var TR = MA(A, 60);
		TR.Name = "TR";
		// Bands sit at 1.618, 2.618, 4.25 and 6.85 units on each side of B. With B 100 and TR 2,
		// UB1 is 103.236, UB2 105.236, UB3 108.5, UB4 113.7, and the lower bands mirror these
		// below 100.
		var STR4 = B+6.85*TR;
		STR4.Name = "UB4"; STR4.SetAttrs("width2,colorGray");
		SETTEXTVISIBLE(STR4, false);
		var STR3 = B+4.25*TR;
		STR3.Name = "UB3"; STR3.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(STR3, false);
		var STR2 = B+2.618*TR;
		STR2.Name = "UB2"; STR2.SetAttrs("width2,ColorGray");
		SETTEXTVISIBLE(STR2, false);
		var STR1 = B+1.618*TR;
		STR1.Name = "UB1"; STR1.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(STR1, false);
		// A separate series for the centre line, so it carries its own name and style while B
		// keeps the name Base.
		var CEN = B.Clone();
		CEN.Name = "Cen"; CEN.SetAttrs("Width3,ColorBlue");
		SETTEXTVISIBLE(CEN, false);
		var SBB1 = B-1.618*TR;
		SBB1.Name = "LB1"; SBB1.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(SBB1, false);
		var SBB2 = B-2.618*TR;
		SBB2.Name = "LB2"; SBB2.SetAttrs("width2,ColorGray");
		SETTEXTVISIBLE(SBB2, false);
		var SBB3 = B-4.25*TR;
		SBB3.Name = "LB3"; SBB3.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(SBB3, false);
		var SBB4 = B-6.85*TR;
		SBB4.Name = "LB4"; SBB4.SetAttrs("width2,ColorGray");
		SETTEXTVISIBLE(SBB4, false);
		// Midpoint of the highest high and lowest low over TENKANPERIOD bars; Kijun below does the
		// same over KIJUNPERIOD.
		var Tenkan = (HHV(H, TENKANPERIOD)+LLV(L, TENKANPERIOD))/2;
		Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
		var Kijun = (HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/2;
		Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
		// The negative offset shifts the opposite way from REF(...,1), reading the close
		// KIJUNPERIOD bars later.
		var Chikou = IF(CHIKOU_PLT==0, double.NaN, REF(C, -KIJUNPERIOD));
		Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
		var MnTK = MIN(Tenkan, Kijun);
		MnTK.Name = "MnTK";
		var MxTK = MAX(Tenkan, Kijun);
		MxTK.Name = "MxTK";
		var BLtk = (Tenkan>=Kijun);
		BLtk.Name = "BLTK";
		var BRtk = (Tenkan<Kijun);
		BRtk.Name = "BRTK";
		// The positive offset shows each midpoint KIJUNPERIOD bars after it was computed. With 26,
		// SenkouA at bar 100 is (Tenkan+Kijun)/2 from bar 74.
		var SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
		SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
		// Same shift as SenkouA, but the high/low window is twice KIJUNPERIOD, which is 52 bars
		// with the default.
		var SenkouB = REF((HHV(H, 2*KIJUNPERIOD)+LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);
		SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
		var MnSAB = MIN(SenkouA, SenkouB);
		MnSAB.Name = "MnSAB";
		var MxSAB = MAX(SenkouA, SenkouB);
		MxSAB.Name = "MxSAB";
		var BLsab = (SenkouA>=SenkouB);
		BLsab.Name = "BLSAB";
		var BRsab = (SenkouA<SenkouB);
		BRsab.Name = "BRSAB";
		// Shades the gap from the lower of Tenkan/Kijun down to the top of the cloud, only while
		// both lines sit above the whole cloud.
		var RGN28 = FILLRGN((MnTK>MxSAB), MnTK, MxSAB);
		RGN28.SetAttrs("Brush#307FFF00");
		// Mirror case: shades from the upper of Tenkan/Kijun up to the cloud bottom while both
		// lines sit below it.
		var RGN29 = FILLRGN((MxTK<MnSAB), MxTK, MnSAB);
		RGN29.SetAttrs("Brush#30F4A460");
		// The cloud is coloured by whichever Senkou line is higher; on bars where they are equal,
		// neither fill applies.
		var RGN30 = FILLRGN((SenkouA>SenkouB), SenkouA, SenkouB);
		RGN30.SetAttrs("Brush#300000FF");
		var RGN31 = FILLRGN((SenkouB>SenkouA), SenkouA, SenkouB);
		RGN31.SetAttrs("Brush#30FF0000");
		// Fill between Tenkan and Kijun, coloured by which is higher, with no fill where they are
		// equal.
		var RGN32 = FILLRGN((Tenkan>Kijun), Tenkan, Kijun);
		RGN32.SetAttrs("Brush#3500FFFF");
		var RGN33 = FILLRGN((Kijun>Tenkan), Tenkan, Kijun);
		RGN33.SetAttrs("Brush#30FF00FF");
		SETTEXTVISIBLE(Tenkan, false);
		SETTEXTVISIBLE(Kijun, false);
		SETTEXTVISIBLE(Chikou, false);
		SETTEXTVISIBLE(SenkouA, false);
		SETTEXTVISIBLE(SenkouB, false);
		// Three-bar typical-price average read one bar back; DD1 lags it by one more bar, so the
		// pair spans bars t-1 and t-2.
		var DD = REF(MA(((H+L+C)/3), 3), 1);
		DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
		var DD1 = REF(DD, 1);
		DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
		// Fifteen-bar average of the typical price, shifted back one bar in the same way as DD.
		var WD = REF(MA(((H+L+C)/3), 15), 1);
		WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
		// PLmx and PLmn bound the zone between DD and DD1, which DALDARA 22 tests the close
		// against.
		var PLmx = MAX(DD, DD1);
		PLmx.Name = "PLmx";
		var PLmn = MIN(DD, DD1);
		PLmn.Name = "PLmn";
		SETTEXTVISIBLE(DD, false);
		SETTEXTVISIBLE(DD1, false);
		SETTEXTVISIBLE(WD, false);
		// Colours the DD/DD1 gap by whether DD rose or fell against its previous value.
		var RGN43 = FILLRGN((DD>DD1), DD, DD1);
		RGN43.SetAttrs("Brush#5000FF00");
		var RGN44 = FILLRGN((DD<DD1), DD, DD1);
		RGN44.SetAttrs("Brush#80008000");
		// Signed close: +C on a higher close, -C otherwise. An unchanged close counts as negative
		// here even though Closeup treats it as up.
		var R = IF((C>REF(C, 1)), C, -C);
		R.Name = "R";
		// Ratio of the averaged signed close to the averaged close, scaled to percent. With
		// positive prices |R| equals C, so each PZO lies between -100 and 100. Example: a run of
		// only rising closes gives R = C and PZO1 = 100.
		var PZO1 = 100*(EMA(R, 5)/EMA(C, 5));
		PZO1.Name = "PZO1";
		var PZO2 = 100*(EMA(R, 10)/EMA(C, 10));
		PZO2.Name = "PZO2";
		var PZO3 = 100*(EMA(R, 15)/EMA(C, 15));
		PZO3.Name = "PZO3";
		var PZO4 = 100*(EMA(R, 20)/EMA(C, 20));
		PZO4.Name = "PZO4";
		var PZO5 = 100*(EMA(R, 25)/EMA(C, 25));
		PZO5.Name = "PZO5";
		var PZO6 = 100*(EMA(R, 30)/EMA(C, 30));
		PZO6.Name = "PZO6";
		var PZO7 = 100*(EMA(R, 35)/EMA(C, 35));
		PZO7.Name = "PZO7";
		var PZO8 = 100*(EMA(R, 40)/EMA(C, 40));
		PZO8.Name = "PZO8";
		var PZO9 = 100*(EMA(R, 45)/EMA(C, 45));
		PZO9.Name = "PZO9";
		var PZO10 = 100*(EMA(R, 50)/EMA(C, 50));
		PZO10.Name = "PZO10";
		var PZO11 = 100*(EMA(R, 55)/EMA(C, 55));
		PZO11.Name = "PZO11";
		var PZO12 = 100*(EMA(R, 60)/EMA(C, 60));
		PZO12.Name = "PZO12";
		var PZO13 = 100*(EMA(R, 65)/EMA(C, 65));
		PZO13.Name = "PZO13";
		var PZO14 = 100*(EMA(R, 70)/EMA(C, 70));
		PZO14.Name = "PZO14";
		var PZO15 = 100*(EMA(R, 75)/EMA(C, 75));
		PZO15.Name = "PZO15";
		var PZO16 = 100*(EMA(R, 80)/EMA(C, 80));
		PZO16.Name = "PZO16";
		var PZO17 = 100*(EMA(R, 85)/EMA(C, 85));
		PZO17.Name = "PZO17";
		var PZO18 = 100*(EMA(R, 90)/EMA(C, 90));
		PZO18.Name = "PZO18";
		var PZO19 = 100*(EMA(R, 95)/EMA(C, 95));
		PZO19.Name = "PZO19";
		var PZO20 = 100*(EMA(R, 100)/EMA(C, 100));
		PZO20.Name = "PZO20";
		// Vote of 1 when its oscillator is zero or above. The twenty votes cover EMA periods 5 to
		// 100 in steps of 5.
		var a1 = IF((PZO1>=0), 1, 0);
		a1.Name = "A1";
		var a2 = IF((PZO2>=0), 1, 0);
		a2.Name = "A2";
		var a3 = IF((PZO3>=0), 1, 0);
		a3.Name = "A3";
		var a4 = IF((PZO4>=0), 1, 0);
		a4.Name = "A4";
		var a5 = IF((PZO5>=0), 1, 0);
		a5.Name = "A5";
		var a6 = IF((PZO6>=0), 1, 0);
		a6.Name = "A6";
		var a7 = IF((PZO7>=0), 1, 0);
		a7.Name = "A7";
		var a8 = IF((PZO8>=0), 1, 0);
		a8.Name = "A8";
		var a9 = IF((PZO9>=0), 1, 0);
		a9.Name = "A9";
		var a10 = IF((PZO10>=0), 1, 0);
		a10.Name = "A10";
		var a11 = IF((PZO11>=0), 1, 0);
		a11.Name = "A11";
		var a12 = IF((PZO12>=0), 1, 0);
		a12.Name = "A12";
		var a13 = IF((PZO13>=0), 1, 0);
		a13.Name = "A13";
		var a14 = IF((PZO14>=0), 1, 0);
		a14.Name = "A14";
		var a15 = IF((PZO15>=0), 1, 0);
		a15.Name = "A15";
		var a16 = IF((PZO16>=0), 1, 0);
		a16.Name = "A16";
		var a17 = IF((PZO17>=0), 1, 0);
		a17.Name = "A17";
		var a18 = IF((PZO18>=0), 1, 0);
		a18.Name = "A18";
		var a19 = IF((PZO19>=0), 1, 0);
		a19.Name = "A19";
		var a20 = IF((PZO20>=0), 1, 0);
		a20.Name = "A20";
		// Count of non-negative oscillators, from 0 to 20. Example: if only the ten longest
		// periods are non-negative, Total is 10.
		var Total = a1+a2+a3+a4+a5+a6+a7+a8+a9+a10+a11+a12+a13+a14+a15+a16+a17+a18+a19+a20;
		Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
		var TotalA = MA(Total, 5);
		TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
		// Unchanged closes count as up. CloseDn is its strict complement, so every bar with a
		// prior close is exactly one of the two.
		var Closeup = (CLOSE>=REF(CLOSE, 1));
		Closeup.Name = "Closeup";
		var CloseDn = (CLOSE<REF(CLOSE, 1));
		CloseDn.Name = "CloseDn";
		// DALDARA 1 compares the summed vote count with the prior bar; DALDARA 2 to 21 each test a single
		// oscillator, offset by one (DALDARA 2 reads a1, DALDARA 21 reads a20). Values 0, 22 and 23 fall
		// through to NaN here, so no bar from AA1 to AA4 is drawn for them.
		var AA1 = IF(DALDARA==1 & Total<REF(Total, 1) & Closeup, STOCK, IF(DALDARA==2 & a1==0 & Closeup, STOCK, IF(DALDARA==3 & a2==0 & Closeup, STOCK, IF(DALDARA==4 & a3==0 & Closeup, STOCK, IF(DALDARA==5 & a4==0 & Closeup, STOCK, IF(DALDARA==6 & a5==0 & Closeup, STOCK, IF(DALDARA==7 & a6==0 & Closeup, STOCK, IF(DALDARA==8 & a7==0 & Closeup, STOCK, IF(DALDARA==9 & a8==0 & Closeup, STOCK, IF(DALDARA==10 & a9==0 & Closeup, STOCK, IF(DALDARA==11 & a10==0 & Closeup, STOCK, IF(DALDARA==12 & a11==0 & Closeup, STOCK, IF(DALDARA==13 & a12==0 & Closeup, STOCK, IF(DALDARA==14 & a13==0 & Closeup, STOCK, IF(DALDARA==15 & a14==0 & Closeup, STOCK, IF(DALDARA==16 & a15==0 & Closeup, STOCK, IF(DALDARA==17 & a16==0 & Closeup, STOCK, IF(DALDARA==18 & a17==0 & Closeup, STOCK, IF(DALDARA==19 & a18==0 & Closeup, STOCK, IF(DALDARA==20 & a19==0 & Closeup, STOCK, IF(DALDARA==21 & a20==0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
		// In every AA pair the up-close series uses a white brush and the down-close series fills
		// with its colour, so the same outline colour shows both directions.
		AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		var AA2 = IF(DALDARA==1 & Total<REF(Total, 1) & CloseDn, STOCK, IF(DALDARA==2 & a1==0 & CloseDn, STOCK, IF(DALDARA==3 & a2==0 & CloseDn, STOCK, IF(DALDARA==4 & a3==0 & CloseDn, STOCK, IF(DALDARA==5 & a4==0 & CloseDn, STOCK, IF(DALDARA==6 & a5==0 & CloseDn, STOCK, IF(DALDARA==7 & a6==0 & CloseDn, STOCK, IF(DALDARA==8 & a7==0 & CloseDn, STOCK, IF(DALDARA==9 & a8==0 & CloseDn, STOCK, IF(DALDARA==10 & a9==0 & CloseDn, STOCK, IF(DALDARA==11 & a10==0 & CloseDn, STOCK, IF(DALDARA==12 & a11==0 & CloseDn, STOCK, IF(DALDARA==13 & a12==0 & CloseDn, STOCK, IF(DALDARA==14 & a13==0 & CloseDn, STOCK, IF(DALDARA==15 & a14==0 & CloseDn, STOCK, IF(DALDARA==16 & a15==0 & CloseDn, STOCK, IF(DALDARA==17 & a16==0 & CloseDn, STOCK, IF(DALDARA==18 & a17==0 & CloseDn, STOCK, IF(DALDARA==19 & a18==0 & CloseDn, STOCK, IF(DALDARA==20 & a19==0 & CloseDn, STOCK, IF(DALDARA==21 & a20==0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
		AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// AA3 and AA4 use the exact complements of the AA1 and AA2 tests (>= against <, ==1
		// against ==0), so for DALDARA 1 to 21 each bar lands in exactly one of the four series once
		// Total, the oscillators and the prior close exist.
		var AA3 = IF(DALDARA==1 & Total>=REF(Total, 1) & Closeup, STOCK, IF(DALDARA==2 & a1==1 & Closeup, STOCK, IF(DALDARA==3 & a2==1 & Closeup, STOCK, IF(DALDARA==4 & a3==1 & Closeup, STOCK, IF(DALDARA==5 & a4==1 & Closeup, STOCK, IF(DALDARA==6 & a5==1 & Closeup, STOCK, IF(DALDARA==7 & a6==1 & Closeup, STOCK, IF(DALDARA==8 & a7==1 & Closeup, STOCK, IF(DALDARA==9 & a8==1 & Closeup, STOCK, IF(DALDARA==10 & a9==1 & Closeup, STOCK, IF(DALDARA==11 & a10==1 & Closeup, STOCK, IF(DALDARA==12 & a11==1 & Closeup, STOCK, IF(DALDARA==13 & a12==1 & Closeup, STOCK, IF(DALDARA==14 & a13==1 & Closeup, STOCK, IF(DALDARA==15 & a14==1 & Closeup, STOCK, IF(DALDARA==16 & a15==1 & Closeup, STOCK, IF(DALDARA==17 & a16==1 & Closeup, STOCK, IF(DALDARA==18 & a17==1 & Closeup, STOCK, IF(DALDARA==19 & a18==1 & Closeup, STOCK, IF(DALDARA==20 & a19==1 & Closeup, STOCK, IF(DALDARA==21 & a20==1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
		AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var AA4 = IF(DALDARA==1 & Total>=REF(Total, 1) & CloseDn, STOCK, IF(DALDARA==2 & a1==1 & CloseDn, STOCK, IF(DALDARA==3 & a2==1 & CloseDn, STOCK, IF(DALDARA==4 & a3==1 & CloseDn, STOCK, IF(DALDARA==5 & a4==1 & CloseDn, STOCK, IF(DALDARA==6 & a5==1 & CloseDn, STOCK, IF(DALDARA==7 & a6==1 & CloseDn, STOCK, IF(DALDARA==8 & a7==1 & CloseDn, STOCK, IF(DALDARA==9 & a8==1 & CloseDn, STOCK, IF(DALDARA==10 & a9==1 & CloseDn, STOCK, IF(DALDARA==11 & a10==1 & CloseDn, STOCK, IF(DALDARA==12 & a11==1 & CloseDn, STOCK, IF(DALDARA==13 & a12==1 & CloseDn, STOCK, IF(DALDARA==14 & a13==1 & CloseDn, STOCK, IF(DALDARA==15 & a14==1 & CloseDn, STOCK, IF(DALDARA==16 & a15==1 & CloseDn, STOCK, IF(DALDARA==17 & a16==1 & CloseDn, STOCK, IF(DALDARA==18 & a17==1 & CloseDn, STOCK, IF(DALDARA==19 & a18==1 & CloseDn, STOCK, IF(DALDARA==20 & a19==1 & CloseDn, STOCK, IF(DALDARA==21 & a20==1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
		AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// Mode 22: a close below PLmn is red and a close at or above PLmx is blue. Example: with
		// DD 101 and DD1 99, a close of 98 is red, 101 is blue and 100 is gold.
		var AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup, STOCK, double.NaN);
		AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		var AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn, STOCK, double.NaN);
		AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		var AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup, STOCK, double.NaN);
		AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn, STOCK, double.NaN);
		AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// A close exactly on PLmn, below PLmx, is gold. When DD equals DD1, PLmn equals PLmx and
		// only the below and at-or-above cases can match.
		var AA9 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup, STOCK, double.NaN);
		AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		var AA10 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn, STOCK, double.NaN);
		AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// Mode 23 applies the same three-way split to the close against MnTK and MxTK.
		var AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup, STOCK, double.NaN);
		AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		var AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn, STOCK, double.NaN);
		AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		var AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup, STOCK, double.NaN);
		AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn, STOCK, double.NaN);
		AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// A close exactly on MnTK, below MxTK, is gold.
		var AA15 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup, STOCK, double.NaN);
		AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		var AA16 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn, STOCK, double.NaN);
		AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// Hides the value text for every bar-colour series.
		SETTEXTVISIBLE(AA1, false);
		SETTEXTVISIBLE(AA2, false);
		SETTEXTVISIBLE(AA3, false);
		SETTEXTVISIBLE(AA4, false);
		SETTEXTVISIBLE(AA5, false);
		SETTEXTVISIBLE(AA6, false);
		SETTEXTVISIBLE(AA7, false);
		SETTEXTVISIBLE(AA8, false);
		SETTEXTVISIBLE(AA9, false);
		SETTEXTVISIBLE(AA10, false);
		SETTEXTVISIBLE(AA11, false);
		SETTEXTVISIBLE(AA12, false);
		SETTEXTVISIBLE(AA13, false);
		SETTEXTVISIBLE(AA14, false);
		SETTEXTVISIBLE(AA15, false);
		SETTEXTVISIBLE(AA16, false);

	    // The host receives only the series in this list. MID, TR, the PZO oscillators, the votes
	    // and Total feed them but are not in it.
	    return new FormulaPackage(new FormulaData[]{
		STR4,STR3,STR2,STR1,CEN,SBB1,SBB2,SBB3,SBB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,RGN28,RGN29,RGN30,RGN31,RGN32,RGN33,DD,DD1,WD,RGN43,RGN44,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
		}, "");
	}

    /// <summary>
    /// Display name used for the formula.
    /// </summary>
    public override string LongName
    {
		get
		{
			return "Clouds";
		}
	}
    /// <summary>
    /// Returns an empty description.
    /// </summary>
    public override string Description
    {
		get
		{
			return "";
		}
	}
}
}
