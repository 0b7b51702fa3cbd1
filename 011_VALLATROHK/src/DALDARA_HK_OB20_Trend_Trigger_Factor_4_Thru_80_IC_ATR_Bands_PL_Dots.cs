/*
 * Builds a chart overlay from bar data with several layers. The first is ATR bands around a doubly
 * smoothed typical-price average, and the second is an Ichimoku-style cloud with shaded regions.
 * The third is a pair of short lagged typical-price averages, and the fourth is bar colouring. Run
 * is the only entry point: it reads the public parameter fields, derives each series from high,
 * low and close, and returns the drawable series in one package. Twenty trend trigger factor
 * values over lookbacks 4 to 80 are reduced to pass/fail flags and a count. The DALDARA field then
 * picks which signal, or which of two price bands, drives the sixteen AA colouring series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#nullable disable


namespace VALLATRO.HK
{
    /// <summary>
    /// Files the formula under the "HK" user category.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Trend_Trigger_Factor_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        

/// <summary>
/// Period of the typical-price average that MID is built from; the band centre depends on it.
/// </summary>
public double BBN;
public double P1;
public double P2;
/// <summary>
/// Window for the highest high and lowest low whose midpoint is Tenkan.
/// </summary>
public double TENKANPERIOD;
/// <summary>
/// Window for Kijun. It is also the forward shift for SenkouA and SenkouB and the offset for
/// Chikou, and is doubled for SenkouB's own range.
/// </summary>
public double KIJUNPERIOD;
/// <summary>
/// Run compares this with 0: at 0 Chikou is NaN on every bar, and any other value plots it.
/// </summary>
public double CHIKOU_PLT;
/// <summary>
/// Selector for the bar colouring. Run tests it only for equality with the integers 1 to 23, so any
/// other value leaves all AA series empty.
/// </summary>
public double DALDARA;



/// <summary>
/// Registers the seven inputs with their default, minimum and maximum, in that order.
/// </summary>
public DALDARA_HK_OB20_Trend_Trigger_Factor_4_Thru_80_IC_ATR_Bands_PL_Dots()
{
	  // The bounds are min and max as strings. P1 and P2 do not appear in Run. DALDARA runs from 0 to
	  // 23, and 0 leaves every bar series empty.
	  this.AddParam("BBN","60","10","100","",FormulaParamType.Integer);
	  this.AddParam("P1","1",".8","3","",FormulaParamType.Integer);
	  this.AddParam("P2","2","1.8","4","",FormulaParamType.Integer);
	  this.AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Integer);
	  this.AddParam("KijunPeriod","26","0","100","",FormulaParamType.Integer);
	  // The default of 0 keeps Chikou hidden until the value is set to 1.
	  this.AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Integer);
	  this.AddParam("DALDARA","2","0","23","",FormulaParamType.Integer);
}

/// <summary>
/// Builds every series in one pass and returns those meant to be drawn; nothing is kept between
/// calls except the provider.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
	// Stores the provider before any series is built from bar data.
	this.DataProvider=DP;

	// The typical price (H+L+C)/3 is averaged over BBN bars, then shifted one bar back, so each
	// bar sees the previous bar's average rather than its own.
	var MID=(REF(MA((H+L+C)/3, BBN), 1));
	MID.Name="MID";
	MID.SetAttrs("Width3,ColorBlue");
	// The second smoothing uses a fixed 60 bars, not BBN, so Base lags MID by a further 60-bar
	// average.
	var Base=(MA(MID, 60));
	Base.Name="Base";
	var A=((1) * ATR(10));
	A.Name="A";
	// The band width unit is the 10-bar ATR averaged again over 60 bars. The factor 1 on the line
	// above leaves ATR unchanged.
	var TR=(MA(A, 60));
	TR.Name="TR";
	// Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2, UB4 is 113.7, UB3
	// 108.5, UB2 105.236 and UB1 103.236, and LB1 to LB4 mirror them below 100.
	var UB4=((Base + (6.85 * TR)));
	UB4.Name="UB4";
	UB4.SetAttrs("width2,colorGray");
	SETTEXTVISIBLE(UB4, false);
	var UB3=((Base + (4.25 * TR)));
	UB3.Name="UB3";
	UB3.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(UB3, false);
	var UB2=((Base + (2.618 * TR)));
	UB2.Name="UB2";
	UB2.SetAttrs("width2,ColorGray");
	SETTEXTVISIBLE(UB2, false);
	var UB1=((Base + (1.618 * TR)));
	UB1.Name="UB1";
	UB1.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(UB1, false);
	// Cen plots the same values as Base under its own name and attributes, leaving the Base object
	// as named.
	var Cen=(Base.Clone());
	Cen.Name="Cen";
	Cen.SetAttrs("Width3,ColorBlue");
	SETTEXTVISIBLE(Cen, false);
	var LB1=((Base - (1.618 * TR)));
	LB1.Name="LB1";
	LB1.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(LB1, false);
	var LB2=((Base - (2.618 * TR)));
	LB2.Name="LB2";
	LB2.SetAttrs("width2,ColorGray");
	SETTEXTVISIBLE(LB2, false);
	var LB3=((Base - (4.25 * TR)));
	LB3.Name="LB3";
	LB3.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(LB3, false);
	var LB4=((Base - (6.85 * TR)));
	LB4.Name="LB4";
	LB4.SetAttrs("width2,ColorGray");
	SETTEXTVISIBLE(LB4, false);
	// Midpoint of the TENKANPERIOD range. For a 9-bar window with highest high 120 and lowest low
	// 100, Tenkan is 110.
	var Tenkan=((((HHV(H, TENKANPERIOD)) + (LLV(L, TENKANPERIOD))) / 2));
	Tenkan.Name="Tenkan";
	Tenkan.SetAttrs("ColorCyan");
	var Kijun=((((HHV(H, KIJUNPERIOD)) + (LLV(L, KIJUNPERIOD))) / 2));
	Kijun.Name="Kijun";
	Kijun.SetAttrs("ColorMagenta");
	// At the default Chikou_Plt of 0 this is NaN throughout. Otherwise REF is given -KIJUNPERIOD,
	// the opposite direction to the positive shifts used for SenkouA and SenkouB.
	var Chikou=((IF((CHIKOU_PLT == 0), double.NaN, (REF(C, -KIJUNPERIOD)))));
	Chikou.Name="Chikou";
	Chikou.SetAttrs("ColorBlack");
	// MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair on each bar. They feed
	// the t27 and t28 fills and the DALDARA 23 colouring.
	var MnTK=(MIN(Tenkan, Kijun));
	MnTK.Name="MnTK";
	var MxTK=(MAX(Tenkan, Kijun));
	MxTK.Name="MxTK";
	var BLTK=(Tenkan >= Kijun);
	BLTK.Name="BLTK";
	var BRTK=(Tenkan < Kijun);
	BRTK.Name="BRTK";
	// The average of Tenkan and Kijun is shifted KIJUNPERIOD bars, 26 by default, so each bar
	// shows the value from that many bars earlier.
	var SenkouA=((REF(((Tenkan + Kijun) / 2), KIJUNPERIOD)));
	SenkouA.Name="SenkouA";
	SenkouA.SetAttrs("colorBlue");
	// Midpoint of a window twice KIJUNPERIOD long, 52 bars at the default, shifted by the same
	// KIJUNPERIOD as SenkouA.
	var SenkouB=((REF(((HHV(H, (2 * KIJUNPERIOD))) + (LLV(L, (2 * KIJUNPERIOD)))) / 2, KIJUNPERIOD)));
	SenkouB.Name="SenkouB";
	SenkouB.SetAttrs("Colorred");
	// MnSAB and MxSAB are the lower and upper edges of the cloud formed by the two spans.
	var MnSAB=(MIN(SenkouA, SenkouB));
	MnSAB.Name="MnSAB";
	var MxSAB=(MAX(SenkouA, SenkouB));
	MxSAB.Name="MxSAB";
	var BLSAB=(SenkouA >= SenkouB);
	BLSAB.Name="BLSAB";
	var BRSAB=(SenkouA < SenkouB);
	BRSAB.Name="BRSAB";
	// Shades the gap between the Tenkan/Kijun pair and the cloud only where the lower of Tenkan
	// and Kijun is above the top of the cloud.
	var t27=(FILLRGN((MnTK > MxSAB), MnTK, MxSAB));
	t27.SetAttrs("Brush#307FFF00");
	// The mirror case: shading only where the higher of Tenkan and Kijun is below the bottom of
	// the cloud.
	var t28=(FILLRGN((MxTK < MnSAB), MxTK, MnSAB));
	t28.SetAttrs("Brush#30F4A460");
	// The cloud is shaded in one of two brushes depending on which span is higher. Where the spans
	// are equal, neither fill condition holds.
	var t29=(FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB));
	t29.SetAttrs("Brush#300000FF");
	var t30=(FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB));
	t30.SetAttrs("Brush#30FF0000");
	// Same two-brush shading between Tenkan and Kijun, keyed on which of them is on top.
	var t31=(FILLRGN((Tenkan > Kijun), Tenkan, Kijun));
	t31.SetAttrs("Brush#3500FFFF");
	var t32=(FILLRGN((Kijun > Tenkan), Tenkan, Kijun));
	t32.SetAttrs("Brush#30FF00FF");
	SETTEXTVISIBLE(Tenkan, false);
	SETTEXTVISIBLE(Kijun, false);
	SETTEXTVISIBLE(Chikou, false);
	SETTEXTVISIBLE(SenkouA, false);
	SETTEXTVISIBLE(SenkouB, false);
	// Three-bar typical-price average taken from the previous bar.
	var DD=((REF(MA(((H + L + C) / 3), 3), 1)));
	DD.Name="DD";
	DD.SetAttrs("Width2,ColorDarkGreen");
	// DD one bar further back, so DD and DD1 are consecutive values of the same lagged average.
	var DD1=((REF(DD, 1)));
	DD1.Name="DD1";
	DD1.SetAttrs("Width2,ColorDarkGreen");
	// Fifteen-bar counterpart of DD with the same one-bar lag.
	var WD=((REF(MA(((H + L + C) / 3), 15), 1)));
	WD.Name="WD";
	WD.SetAttrs("Width3,ColorRed");
	// PLmx and PLmn are the band limits used by DALDARA 22.
	var PLmx=(MAX(DD, DD1));
	PLmx.Name="PLmx";
	var PLmn=(MIN(DD, DD1));
	PLmn.Name="PLmn";
	SETTEXTVISIBLE(DD, false);
	SETTEXTVISIBLE(DD1, false);
	SETTEXTVISIBLE(WD, false);
	// Shades between DD and DD1 in one brush while DD is rising and another while it is falling.
	// Equal values get no fill.
	var t38=(FILLRGN((DD > DD1), DD, DD1));
	t38.SetAttrs("Brush#5000FF00");
	var t39=(FILLRGN((DD < DD1), DD, DD1));
	t39.SetAttrs("Brush#80008000");
	// Bp1 is the current 4-bar highest high minus the lowest low of the 4 bars before that window.
	// Sp1 is the earlier window's highest high minus the current 4-bar lowest low.
	var Bp1=((HHV(H, 4)) - (REF(LLV(L, 4), 4)));
	Bp1.Name="Bp1";
	var Sp1=((REF(HHV(H, 4), 4)) - (LLV(L, 4)));
	Sp1.Name="Sp1";
	// Difference over the mean of Bp and Sp, times 100. With Bp 10 and Sp 4, Ttf1 is 6 / 7 × 100,
	// about 85.7. It is non-negative exactly when Bp is at least Sp.
	var Ttf1=(((Bp1 - Sp1)) / ((0.5 * ((Bp1 + Sp1)))) * 100);
	Ttf1.Name="Ttf1";
	// The same two-window comparison repeats with the lookback growing by 4 each time, from 8 here
	// up to 80 in Ttf20.
	var Bp2=((HHV(H, 8)) - (REF(LLV(L, 8), 8)));
	Bp2.Name="Bp2";
	var Sp2=((REF(HHV(H, 8), 8)) - (LLV(L, 8)));
	Sp2.Name="Sp2";
	var Ttf2=(((Bp2 - Sp2)) / ((0.5 * ((Bp2 + Sp2)))) * 100);
	Ttf2.Name="Ttf2";
	var Bp3=((HHV(H, 12)) - (REF(LLV(L, 12), 12)));
	Bp3.Name="Bp3";
	var Sp3=((REF(HHV(H, 12), 12)) - (LLV(L, 12)));
	Sp3.Name="Sp3";
	var Ttf3=(((Bp3 - Sp3)) / ((0.5 * ((Bp3 + Sp3)))) * 100);
	Ttf3.Name="Ttf3";
	var Bp4=((HHV(H, 16)) - (REF(LLV(L, 16), 16)));
	Bp4.Name="Bp4";
	var Sp4=((REF(HHV(H, 16), 16)) - (LLV(L, 16)));
	Sp4.Name="Sp4";
	var Ttf4=(((Bp4 - Sp4)) / ((0.5 * ((Bp4 + Sp4)))) * 100);
	Ttf4.Name="Ttf4";
	// From lookback 20 to 36 the values are held in variables t52 to t65, but their Name strings
	// still follow the bp/sp numbering.
	var t52=((HHV(H, 20)) - (REF(LLV(L, 20), 20)));
	t52.Name="bp5";
	var t53=((REF(HHV(H, 20), 20)) - (LLV(L, 20)));
	t53.Name="sp5";
	var ttf5=(((t52 - t53)) / ((0.5 * ((t52 + t53)))) * 100);
	ttf5.Name="ttf5";
	var t55=((HHV(H, 24)) - (REF(LLV(L, 24), 24)));
	t55.Name="bp6";
	var t56=((REF(HHV(H, 24), 24)) - (LLV(L, 24)));
	t56.Name="sp6";
	var ttf6=(((t55 - t56)) / ((0.5 * ((t55 + t56)))) * 100);
	ttf6.Name="ttf6";
	var t58=((HHV(H, 28)) - (REF(LLV(L, 28), 28)));
	t58.Name="bp7";
	var t59=((REF(HHV(H, 28), 28)) - (LLV(L, 28)));
	t59.Name="sp7";
	var ttf7=(((t58 - t59)) / ((0.5 * ((t58 + t59)))) * 100);
	ttf7.Name="ttf7";
	var t61=((HHV(H, 32)) - (REF(LLV(L, 32), 32)));
	t61.Name="bp8";
	var t62=((REF(HHV(H, 32), 32)) - (LLV(L, 32)));
	t62.Name="sp8";
	var ttf8=(((t61 - t62)) / ((0.5 * ((t61 + t62)))) * 100);
	ttf8.Name="ttf8";
	var t64=((HHV(H, 36)) - (REF(LLV(L, 36), 36)));
	t64.Name="bp9";
	var t65=((REF(HHV(H, 36), 36)) - (LLV(L, 36)));
	t65.Name="sp9";
	var ttf9=(((t64 - t65)) / ((0.5 * ((t64 + t65)))) * 100);
	ttf9.Name="ttf9";
	var bp10=((HHV(H, 40)) - (REF(LLV(L, 40), 40)));
	bp10.Name="bp10";
	var sp10=((REF(HHV(H, 40), 40)) - (LLV(L, 40)));
	sp10.Name="sp10";
	var ttf10=(((bp10 - sp10)) / ((0.5 * ((bp10 + sp10)))) * 100);
	ttf10.Name="ttf10";
	var Bp11=((HHV(H, 44)) - (REF(LLV(L, 44), 44)));
	Bp11.Name="Bp11";
	var Sp11=((REF(HHV(H, 44), 44)) - (LLV(L, 44)));
	Sp11.Name="Sp11";
	var Ttf11=(((Bp11 - Sp11)) / ((0.5 * ((Bp11 + Sp11)))) * 100);
	Ttf11.Name="Ttf11";
	var Bp12=((HHV(H, 48)) - (REF(LLV(L, 48), 48)));
	Bp12.Name="Bp12";
	var Sp12=((REF(HHV(H, 48), 48)) - (LLV(L, 48)));
	Sp12.Name="Sp12";
	var Ttf12=(((Bp12 - Sp12)) / ((0.5 * ((Bp12 + Sp12)))) * 100);
	Ttf12.Name="Ttf12";
	var Bp13=((HHV(H, 52)) - (REF(LLV(L, 52), 52)));
	Bp13.Name="Bp13";
	var Sp13=((REF(HHV(H, 52), 52)) - (LLV(L, 52)));
	Sp13.Name="Sp13";
	var Ttf13=(((Bp13 - Sp13)) / ((0.5 * ((Bp13 + Sp13)))) * 100);
	Ttf13.Name="Ttf13";
	var Bp14=((HHV(H, 56)) - (REF(LLV(L, 56), 56)));
	Bp14.Name="Bp14";
	var Sp14=((REF(HHV(H, 56), 56)) - (LLV(L, 56)));
	Sp14.Name="Sp14";
	var Ttf14=(((Bp14 - Sp14)) / ((0.5 * ((Bp14 + Sp14)))) * 100);
	Ttf14.Name="Ttf14";
	var Bp15=((HHV(H, 60)) - (REF(LLV(L, 60), 60)));
	Bp15.Name="Bp15";
	var Sp15=((REF(HHV(H, 60), 60)) - (LLV(L, 60)));
	Sp15.Name="Sp15";
	var Ttf15=(((Bp15 - Sp15)) / ((0.5 * ((Bp15 + Sp15)))) * 100);
	Ttf15.Name="Ttf15";
	var Bp16=((HHV(H, 64)) - (REF(LLV(L, 64), 64)));
	Bp16.Name="Bp16";
	var Sp16=((REF(HHV(H, 64), 64)) - (LLV(L, 64)));
	Sp16.Name="Sp16";
	var Ttf16=(((Bp16 - Sp16)) / ((0.5 * ((Bp16 + Sp16)))) * 100);
	Ttf16.Name="Ttf16";
	var Bp17=((HHV(H, 68)) - (REF(LLV(L, 68), 68)));
	Bp17.Name="Bp17";
	var Sp17=((REF(HHV(H, 68), 68)) - (LLV(L, 68)));
	Sp17.Name="Sp17";
	var Ttf17=(((Bp17 - Sp17)) / ((0.5 * ((Bp17 + Sp17)))) * 100);
	Ttf17.Name="Ttf17";
	var Bp18=((HHV(H, 72)) - (REF(LLV(L, 72), 72)));
	Bp18.Name="Bp18";
	var Sp18=((REF(HHV(H, 72), 72)) - (LLV(L, 72)));
	Sp18.Name="Sp18";
	var Ttf18=(((Bp18 - Sp18)) / ((0.5 * ((Bp18 + Sp18)))) * 100);
	Ttf18.Name="Ttf18";
	var Bp19=((HHV(H, 76)) - (REF(LLV(L, 76), 76)));
	Bp19.Name="Bp19";
	var Sp19=((REF(HHV(H, 76), 76)) - (LLV(L, 76)));
	Sp19.Name="Sp19";
	var Ttf19=(((Bp19 - Sp19)) / ((0.5 * ((Bp19 + Sp19)))) * 100);
	Ttf19.Name="Ttf19";
	var Bp20=((HHV(H, 80)) - (REF(LLV(L, 80), 80)));
	Bp20.Name="Bp20";
	var Sp20=((REF(HHV(H, 80), 80)) - (LLV(L, 80)));
	Sp20.Name="Sp20";
	var Ttf20=(((Bp20 - Sp20)) / ((0.5 * ((Bp20 + Sp20)))) * 100);
	Ttf20.Name="Ttf20";
	// Each flag is 1 when its Ttf is zero or above and 0 when negative.
	var A1=((IF((Ttf1 >= 0), 1, 0)));
	A1.Name="A1";
	var A2=((IF((Ttf2 >= 0), 1, 0)));
	A2.Name="A2";
	var A3=((IF((Ttf3 >= 0), 1, 0)));
	A3.Name="A3";
	var A4=((IF((Ttf4 >= 0), 1, 0)));
	A4.Name="A4";
	var A5=((IF((ttf5 >= 0), 1, 0)));
	A5.Name="A5";
	var A6=((IF((ttf6 >= 0), 1, 0)));
	A6.Name="A6";
	var A7=((IF((ttf7 >= 0), 1, 0)));
	A7.Name="A7";
	var A8=((IF((ttf8 >= 0), 1, 0)));
	A8.Name="A8";
	var A9=((IF((ttf9 >= 0), 1, 0)));
	A9.Name="A9";
	var A10=((IF((ttf10 >= 0), 1, 0)));
	A10.Name="A10";
	var A11=((IF((Ttf11 >= 0), 1, 0)));
	A11.Name="A11";
	var A12=((IF((Ttf12 >= 0), 1, 0)));
	A12.Name="A12";
	var A13=((IF((Ttf13 >= 0), 1, 0)));
	A13.Name="A13";
	var A14=((IF((Ttf14 >= 0), 1, 0)));
	A14.Name="A14";
	var A15=((IF((Ttf15 >= 0), 1, 0)));
	A15.Name="A15";
	var A16=((IF((Ttf16 >= 0), 1, 0)));
	A16.Name="A16";
	var A17=((IF((Ttf17 >= 0), 1, 0)));
	A17.Name="A17";
	var A18=((IF((Ttf18 >= 0), 1, 0)));
	A18.Name="A18";
	var A19=((IF((Ttf19 >= 0), 1, 0)));
	A19.Name="A19";
	var A20=((IF((Ttf20 >= 0), 1, 0)));
	A20.Name="A20";
	// Counts how many of the twenty lookbacks have a non-negative factor, so Total runs from 0 to
	// 20. If 13 of the 20 Ttf values are non-negative, Total is 13.
	var Total=((A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20));
	Total.Name="Total";
	Total.SetAttrs("Width3,ColorBlack");
	// Five-bar simple average of the count.
	var TotalA=(MA(Total, 5));
	TotalA.Name="TotalA";
	TotalA.SetAttrs("Width3,ColorRed");
	// An unchanged close counts as up, so Closeup and CloseDn never both hold on one bar. Every AA
	// series splits on this pair into an open-bodied up bar and a filled down bar.
	var Closeup=((CLOSE >= REF(CLOSE, 1)));
	Closeup.Name="Closeup";
	var CloseDn=((CLOSE < REF(CLOSE, 1)));
	CloseDn.Name="CloseDn";
	// Bars for an up close (close at or above the prior close) when the selected signal is
	// bearish. DALDARA 1 means Total fell from the prior bar, and DALDARA 2 to 21 mean the matching flag
	// A1 to A20 is 0. Only one branch can match for a given DALDARA, so the nesting order does not
	// matter. For DALDARA 0, 22 or 23 the series is NaN throughout and draws nothing.
	var AA1=((IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK, (IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, (IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, (IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, (IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, (IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK, (IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK, (IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, (IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK, (IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, (IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, (IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, (IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, (IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK, (IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK, (IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, (IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, (IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK, (IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, (IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, (IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))))));
	AA1.Name="AA1";
	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	// Down-close counterpart of AA1 with the same selector and conditions; it differs from AA1
	// only in the filled brush.
	var AA2=((IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK, (IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, (IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, (IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, (IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, (IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK, (IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK, (IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, (IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK, (IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, (IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, (IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, (IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, (IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK, (IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK, (IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, (IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, (IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK, (IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, (IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, (IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))))));
	AA2.Name="AA2";
	AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	// This is the bullish counterpart of AA1: DALDARA 1 means Total held or rose, and DALDARA 2 to 21 mean
	// the chosen flag is 1. AA1 through AA4 together cover every bar for DALDARA 1 to 21, one series
	// per bar.
	var AA3=((IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK, (IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, (IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, (IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, (IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, (IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK, (IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK, (IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, (IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK, (IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, (IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, (IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, (IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, (IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK, (IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK, (IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, (IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, (IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK, (IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, (IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, (IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))))));
	AA3.Name="AA3";
	AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	// Down-close counterpart of AA3, drawn with a filled blue brush.
	var AA4=((IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK, (IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, (IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, (IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, (IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, (IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK, (IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK, (IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, (IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK, (IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, (IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, (IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, (IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, (IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK, (IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK, (IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, (IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, (IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK, (IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, (IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, (IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))))));
	AA4.Name="AA4";
	AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	// DALDARA 22 colours bars against the band between DD and DD1. Below PLmn is red, at or above PLmx
	// is blue, and between them (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
	var AA5=((IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN)));
	AA5.Name="AA5";
	AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	// Same red band condition as AA5, for bars that closed below the prior close.
	var AA6=((IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN)));
	AA6.Name="AA6";
	AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	var AA7=((IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN)));
	AA7.Name="AA7";
	AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var AA8=((IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN)));
	AA8.Name="AA8";
	AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	// With DD 101 and DD1 99, PLmn is 99 and PLmx is 101. A close of 100 on an up bar lands here
	// in gold, a close of 101 goes to AA7 or AA8 in blue, and 98.5 goes to AA5 or AA6 in red.
	var AA9=((IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN)));
	AA9.Name="AA9";
	AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var AA10=((IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN)));
	AA10.Name="AA10";
	AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	// DALDARA 23 applies the same three-way colouring against MnTK and MxTK, the band between Tenkan
	// and Kijun, with the same rule when the close equals MnTK.
	var AA11=((IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN)));
	AA11.Name="AA11";
	AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	var AA12=((IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN)));
	AA12.Name="AA12";
	AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	// A close equal to MxTK counts as above the band, so it gets blue rather than gold.
	var AA13=((IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN)));
	AA13.Name="AA13";
	AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var AA14=((IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN)));
	AA14.Name="AA14";
	AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	// With Tenkan 110 and Kijun 106, MnTK is 106 and MxTK is 110. A close of 108 falls here or in
	// AA16 as gold, and 105 falls in AA11 or AA12 as red.
	var AA15=((IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN)));
	AA15.Name="AA15";
	AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var AA16=((IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN)));
	AA16.Name="AA16";
	AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	// The colouring series show only as bars, with their values hidden from the text display.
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


	// Only the series listed here are returned and drawn, in this order; intermediates such as
	// Base, TR, Total and the Ttf values are not in the package.
	return new FormulaPackage(new FormulaData[] {			UB4,
UB3,
UB2,
UB1,
Cen,
LB1,
LB2,
LB3,
LB4,
Tenkan,
Kijun,
Chikou,
SenkouA,
SenkouB,
t27,
t28,
t29,
t30,
t31,
t32,
DD,
DD1,
WD,
t38,
t39,
AA1,
AA2,
AA3,
AA4,
AA5,
AA6,
AA7,
AA8,
AA9,
AA10,
AA11,
AA12,
AA13,
AA14,
AA15,
AA16 }, "");
}

		/// <summary>
		/// Display name shown for the formula.
		/// </summary>
		public override  string LongName
		{ 
			get
			{return "Clouds";}
		}

		/// <summary>
		/// No description text is provided.
		/// </summary>
		public override  string Description
		{ 
			get
			{return "";}
		}
	}
}
