/*
 * Builds a price-chart overlay from eight smoothed copies of one price series. The four short
 * filters and the four long filters are each scored by how they are ordered, and the combined
 * score picks between two families of seven volatility bands. Run is the single entry point. It
 * stores the data provider first, then derives every series in one pass, with TYPE1 choosing the
 * price input. Neighbouring bands are shaded, and four bar series split bars by the sign of the
 * short score and by whether the close fell. The rank series only steer the output and are not
 * returned.
 */
using System;
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
[UserCategory("HK")]
	
public class Color_HK_4_MA_Buttered_Rank_w_MTF_7_Dev_Stop_Centered : FormulaBase
{
    /// <summary>
    /// Read only in Run to pick the price input. Values 1 to 7 pick a specific price, and any other
    /// value, including 8 or a fraction, falls through to the four-price average.
    /// </summary>
    public double TYPE1;
    public Color_HK_4_MA_Buttered_Rank_w_MTF_7_Dev_Stop_Centered()
    {
	
		// Registers a Double parameter named Type1 with the strings "5", "1" and "8". Run reads
		// the choice only through the TYPE1 field.
		AddParam("Type1", "5", "1", "8", "", FormulaParamType.Double);
	}


    public override FormulaPackage Run(IDataProvider DP)
    {
		// Stored before any series below is built.
		DataProvider = DP;


	// Each IF tests one exact value and otherwise defers to the next, so the last branch catches
	// everything unmatched. For example, TYPE1 = 5 gives (OPEN + CLOSE) / 2, and TYPE1 = 0 gives
	// (OPEN + HIGH + LOW + CLOSE) / 4.
	FormulaData Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE)/2, IF(TYPE1 == 6, (HIGH + LOW)/2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE)/3, (OPEN + HIGH + LOW + CLOSE)/4)))))));
	Price.Name = "Price";
	

	// The short group D1 to D4 uses periods 3, 6, 9 and 12, and the long group W1 to W4 uses 15,
	// 30, 45 and 60, all on the same Price.
	FormulaData Price_D1 = BUTTERWORTHFILTER_2POLE(Price, 3);
	Price_D1.Name = "D1";
	FormulaData Price_D2 = BUTTERWORTHFILTER_2POLE(Price, 6);
	Price_D2.Name = "D2";
	FormulaData Price_D3 = BUTTERWORTHFILTER_2POLE(Price, 9);
	Price_D3.Name = "D3";
	FormulaData Price_D4 = BUTTERWORTHFILTER_2POLE(Price, 12);
	Price_D4.Name = "D4";
	FormulaData Price_W1 = BUTTERWORTHFILTER_2POLE(Price, 15);
	Price_W1.Name = "W1";
	FormulaData Price_W2 = BUTTERWORTHFILTER_2POLE(Price, 30);
	Price_W2.Name = "W2";
	FormulaData Price_W3 = BUTTERWORTHFILTER_2POLE(Price, 45);
	Price_W3.Name = "W3";
	FormulaData Price_W4 = BUTTERWORTHFILTER_2POLE(Price, 60);
	Price_W4.Name = "W4";
	
	// Each test below demands one strict total order of D1 to D4, so at most one matches on a bar,
	// and ties match none. D1 > D2 > D3 > D4 scores 5 and its exact reverse scores -5, with mixed
	// orders scoring between. Orders not tested, such as D2 > D4 > D1 > D3, add 0.
	FormulaData DP5 = IF(((((Price_D1 > Price_D2) & (Price_D2 > Price_D3)) & (Price_D3 > Price_D4))), 5, 0);
	DP5.Name = "DP5";
	FormulaData DP4C1 = IF(((((Price_D1 > Price_D2) & (Price_D2 > Price_D4)) & (Price_D4 > Price_D3))), 4, 0);
	DP4C1.Name = "DP4C1";
	FormulaData DP4C2 = IF(((((Price_D1 > Price_D3) & (Price_D3 > Price_D2)) & (Price_D2 > Price_D4))), 4, 0);
	DP4C2.Name = "DP4C2";
	FormulaData DP4C3 = IF(((((Price_D2 > Price_D1) & (Price_D1 > Price_D3)) & (Price_D3 > Price_D4))), 4, 0);
	DP4C3.Name = "DP4C3";
	// Plain addition is enough because at most one of the three cases is nonzero on any bar.
	FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
	DP4.Name = "DP4";
	FormulaData DP3 = IF(((((Price_D2 > Price_D1) & (Price_D1 > Price_D4)) & (Price_D4 > Price_D3))), 3, 0);
	DP3.Name = "DP3";
	FormulaData DP2C1 = IF(((((Price_D1 > Price_D3) & (Price_D3 > Price_D4)) & (Price_D4 > Price_D2))), 2, 0);
	DP2C1.Name = "DP2C1";
	FormulaData DP2C2 = IF(((((Price_D1 > Price_D4) & (Price_D4 > Price_D2)) & (Price_D2 > Price_D3))), 2, 0);
	DP2C2.Name = "DP2C2";
	FormulaData DP2C3 = IF(((((Price_D2 > Price_D3) & (Price_D3 > Price_D1)) & (Price_D1 > Price_D4))), 2, 0);
	DP2C3.Name = "DP2C3";
	FormulaData DP2C4 = IF(((((Price_D3 > Price_D1) & (Price_D1 > Price_D2)) & (Price_D2 > Price_D4))), 2, 0);
	DP2C4.Name = "DP2C4";
	FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
	DP2.Name = "DP2";
	FormulaData DP1C1 = IF(((((Price_D1 > Price_D4) & (Price_D4 > Price_D3)) & (Price_D3 > Price_D2))), 1, 0);
	DP1C1.Name = "DP1C1";
	FormulaData DP1C2 = IF(((((Price_D3 > Price_D2) & (Price_D2 > Price_D1)) & (Price_D1 > Price_D4))), 1, 0);
	DP1C2.Name = "DP1C2";
	FormulaData DP1 = DP1C1 + DP1C2;
	DP1.Name = "DP1";
	FormulaData DM5 = IF(((((Price_D4 > Price_D3) & (Price_D3 > Price_D2)) & (Price_D2 > Price_D1))), -5, 0);
	DM5.Name = "DM5";
	FormulaData DM4C1 = IF(((((Price_D3 > Price_D4) & (Price_D4 > Price_D2)) & (Price_D2 > Price_D1))), -4, 0);
	DM4C1.Name = "DM4C1";
	FormulaData DM4C2 = IF(((((Price_D4 > Price_D2) & (Price_D2 > Price_D3)) & (Price_D3 > Price_D1))), -4, 0);
	DM4C2.Name = "DM4C2";
	FormulaData DM4C3 = IF(((((Price_D4 > Price_D3) & (Price_D3 > Price_D1)) & (Price_D1 > Price_D2))), -4, 0);
	DM4C3.Name = "DM4C3";
	FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
	DM4.Name = "DM4";
	FormulaData DM3 = IF(((((Price_D3 > Price_D4) & (Price_D4 > Price_D1)) & (Price_D1 > Price_D2))), -3, 0);
	DM3.Name = "DM3";
	FormulaData DM2C1 = IF(((((Price_D2 > Price_D4) & (Price_D4 > Price_D3)) & (Price_D3 > Price_D1))), -2, 0);
	DM2C1.Name = "DM2C1";
	FormulaData DM2C2 = IF(((((Price_D3 > Price_D2) & (Price_D2 > Price_D4)) & (Price_D4 > Price_D1))), -2, 0);
	DM2C2.Name = "DM2C2";
	FormulaData DM2C3 = IF(((((Price_D4 > Price_D1) & (Price_D1 > Price_D3)) & (Price_D3 > Price_D2))), -2, 0);
	DM2C3.Name = "DM2C3";
	FormulaData DM2C4 = IF(((((Price_D4 > Price_D2) & (Price_D2 > Price_D1)) & (Price_D1 > Price_D3))), -2, 0);
	DM2C4.Name = "DM2C4";
	FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
	DM2.Name = "DM2";
	FormulaData DM1C1 = IF(((((Price_D2 > Price_D3) & (Price_D3 > Price_D4)) & (Price_D4 > Price_D1))), -1, 0);
	DM1C1.Name = "DM1C1";
	FormulaData DM1C2 = IF(((((Price_D4 > Price_D1) & (Price_D1 > Price_D2)) & (Price_D2 > Price_D3))), -1, 0);
	DM1C2.Name = "DM1C2";
	FormulaData DM1 = DM1C1 + DM1C2;
	DM1.Name = "DM1";
	// Only one term can be nonzero, so DRank is a single score in the range -5 to 5.
	FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
	DRank.Name = "DRank";
	
	// The same order table is applied to W1 to W4 with every score multiplied by ten, so WRank
	// lies in -50 to 50 and outweighs DRank in the total.
	FormulaData WP5 = IF(((((Price_W1 > Price_W2) & (Price_W2 > Price_W3)) & (Price_W3 > Price_W4))), 50, 0);
	WP5.Name = "WP5";
	FormulaData WP4C1 = IF(((((Price_W1 > Price_W2) & (Price_W2 > Price_W4)) & (Price_W4 > Price_W3))), 40, 0);
	WP4C1.Name = "WP4C1";
	FormulaData WP4C2 = IF(((((Price_W1 > Price_W3) & (Price_W3 > Price_W2)) & (Price_W2 > Price_W4))), 40, 0);
	WP4C2.Name = "WP4C2";
	FormulaData WP4C3 = IF(((((Price_W2 > Price_W1) & (Price_W1 > Price_W3)) & (Price_W3 > Price_W4))), 40, 0);
	WP4C3.Name = "WP4C3";
	FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
	WP4.Name = "WP4";
	FormulaData WP3 = IF(((((Price_W2 > Price_W1) & (Price_W1 > Price_W4)) & (Price_W4 > Price_W3))), 30, 0);
	WP3.Name = "WP3";
	FormulaData WP2C1 = IF(((((Price_W1 > Price_W3) & (Price_W3 > Price_W4)) & (Price_W4 > Price_W2))), 20, 0);
	WP2C1.Name = "WP2C1";
	FormulaData WP2C2 = IF(((((Price_W1 > Price_W4) & (Price_W4 > Price_W2)) & (Price_W2 > Price_W3))), 20, 0);
	WP2C2.Name = "WP2C2";
	FormulaData WP2C3 = IF(((((Price_W2 > Price_W3) & (Price_W3 > Price_W1)) & (Price_W1 > Price_W4))), 20, 0);
	WP2C3.Name = "WP2C3";
	FormulaData WP2C4 = IF(((((Price_W3 > Price_W1) & (Price_W1 > Price_W2)) & (Price_W2 > Price_W4))), 20, 0);
	WP2C4.Name = "WP2C4";
	FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
	WP2.Name = "WP2";
	FormulaData WP1C1 = IF(((((Price_W1 > Price_W4) & (Price_W4 > Price_W3)) & (Price_W3 > Price_W2))), 10, 0);
	WP1C1.Name = "WP1C1";
	FormulaData WP1C2 = IF(((((Price_W3 > Price_W2) & (Price_W2 > Price_W1)) & (Price_W1 > Price_W4))), 10, 0);
	WP1C2.Name = "WP1C2";
	FormulaData WP1 = WP1C1 + WP1C2;
	WP1.Name = "WP1";
	FormulaData WM5 = IF(((((Price_W4 > Price_W3) & (Price_W3 > Price_W2)) & (Price_W2 > Price_W1))), -50, 0);
	WM5.Name = "WM5";
	FormulaData WM4C1 = IF(((((Price_W3 > Price_W4) & (Price_W4 > Price_W2)) & (Price_W2 > Price_W1))), -40, 0);
	WM4C1.Name = "WM4C1";
	FormulaData WM4C2 = IF(((((Price_W4 > Price_W2) & (Price_W2 > Price_W3)) & (Price_W3 > Price_W1))), -40, 0);
	WM4C2.Name = "WM4C2";
	FormulaData WM4C3 = IF(((((Price_W4 > Price_W3) & (Price_W3 > Price_W1)) & (Price_W1 > Price_W2))), -40, 0);
	WM4C3.Name = "WM4C3";
	FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
	WM4.Name = "WM4";
	FormulaData WM3 = IF(((((Price_W3 > Price_W4) & (Price_W4 > Price_W1)) & (Price_W1 > Price_W2))), -30, 0);
	WM3.Name = "WM3";
	FormulaData WM2C1 = IF(((((Price_W2 > Price_W4) & (Price_W4 > Price_W3)) & (Price_W3 > Price_W1))), -20, 0);
	WM2C1.Name = "WM2C1";
	FormulaData WM2C2 = IF(((((Price_W3 > Price_W2) & (Price_W2 > Price_W4)) & (Price_W4 > Price_W1))), -20, 0);
	WM2C2.Name = "WM2C2";
	FormulaData WM2C3 = IF(((((Price_W4 > Price_W1) & (Price_W1 > Price_W3)) & (Price_W3 > Price_W2))), -20, 0);
	WM2C3.Name = "WM2C3";
	FormulaData WM2C4 = IF(((((Price_W4 > Price_W2) & (Price_W2 > Price_W1)) & (Price_W1 > Price_W3))), -20, 0);
	WM2C4.Name = "WM2C4";
	FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
	WM2.Name = "WM2";
	FormulaData WM1C1 = IF(((((Price_W2 > Price_W3) & (Price_W3 > Price_W4)) & (Price_W4 > Price_W1))), -10, 0);
	WM1C1.Name = "WM1C1";
	FormulaData WM1C2 = IF(((((Price_W4 > Price_W1) & (Price_W1 > Price_W2)) & (Price_W2 > Price_W3))), -10, 0);
	WM1C2.Name = "WM1C2";
	FormulaData WM1 = WM1C1 + WM1C2;
	WM1.Name = "WM1";
	FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
	WRank.Name = "WRank";
	// Example: D1 > D2 > D3 > D4 scores 5 and W2 > W1 > W4 > W3 scores 30, giving TRank 35. Any
	// positive TRank selects the upper branch of the bands, while zero or less selects the lower
	// branch.
	FormulaData TRank = DRank + WRank;
	TRank.Name = "TRank";
	TRank.SetAttrs("width2,ColorBlack");
	
	// The inner term is the range spanned by the current and previous bar, the highest high of two
	// bars minus the lowest low of two bars. AVTR is its 20-bar average and SD its 20-bar standard
	// deviation.
	FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
	AVTR.Name = "AVTR";
	FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
	SD.Name = "SD";
	// Val7 to Val1 share one pattern with offset k of -3, -2, -1, 0, 1, 2, 3 standard deviations,
	// so Val4 is the centre line. When TRank > 0, each band is the 20-bar highest of H - AVTR +
	// k*SD. Otherwise it is the 20-bar lowest of L + AVTR - k*SD. Example: with H = 100, AVTR = 4
	// and SD = 1 as that window's maximum, the bands run from 93 for Val7 to 99 for Val1.
	FormulaData Val7 = IF((TRank > 0), HHV(H - AVTR - 3*SD, 20), LLV(L + AVTR + 3*SD, 20));
	Val7.Name = "Val7";
	Val7.SetAttrs("colorBLack");
	FormulaData Val6 = IF((TRank > 0), HHV(H - AVTR - 2*SD, 20), LLV(L + AVTR + 2*SD, 20));
	Val6.Name = "Val6";
	Val6.SetAttrs("colorBlue");
	FormulaData Val5 = IF((TRank > 0), HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
	Val5.Name = "Val5";
	Val5.SetAttrs("colorCyan");
	FormulaData Val4 = IF((TRank > 0), HHV(H - AVTR, 20), LLV(L + AVTR, 20));
	Val4.Name = "Val4";
	Val4.SetAttrs("colorRed");
	FormulaData Val3 = IF((TRank > 0), HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
	Val3.Name = "Val3";
	Val3.SetAttrs("colorGreen");
	FormulaData Val2 = IF((TRank > 0), HHV(H - AVTR + 2*SD, 20), LLV(L + AVTR - 2*SD, 20));
	Val2.Name = "Val2";
	Val2.SetAttrs("colorLime");
	FormulaData Val1 = IF((TRank > 0), HHV(H - AVTR + 3*SD, 20), LLV(L + AVTR - 3*SD, 20));
	Val1.Name = "Val1";
	Val1.SetAttrs("colorGold");
	// Each fill shades between two consecutive bands, from Val1/Val2 through Val6/Val7, so six
	// fills cover the whole span between Val1 and Val7.
	FormulaData Fill7_6 = FILLRGN(1, Val1, Val2);
	Fill7_6.SetAttrs("Brush#45FFD700");
	FormulaData Fill6_5 = FILLRGN(1, Val2, Val3);
	Fill6_5.SetAttrs("Brush#55ADFF2F");
	FormulaData Fill5_4 = FILLRGN(1, Val3, Val4);
	Fill5_4.SetAttrs("Brush#35008000");
	FormulaData Fill4_3 = FILLRGN(1, Val4, Val5);
	Fill4_3.SetAttrs("Brush#30FF0000");
	FormulaData Fill3_2 = FILLRGN(1, Val5, Val6);
	Fill3_2.SetAttrs("Brush#2000FFFF");
	FormulaData Fill2_1 = FILLRGN(1, Val6, Val7);
	Fill2_1.SetAttrs("Brush#30D3D3D3");
	
	// TRank equals DRank + WRank, so WRank > TRank holds exactly when DRank < 0, which makes A1
	// and A2 the negative short-rank bars and A3 and A4 the positive ones. When DRank is 0, all
	// four are NaN and no bar is drawn. The close compared with the previous close splits each
	// pair.
	FormulaData A1 = IF(((WRank > TRank) & (CLOSE < REF(CLOSE,1))), STOCK,double.NaN);
	A1.Name = "A1";
	A1.SetAttrs("MONOSTOCK,BRUSHRed,COLORRed");
	FormulaData A2 = IF(((WRank > TRank) & (CLOSE >= REF(CLOSE,1))), STOCK,double.NaN);
	A2.Name = "A2";
	A2.SetAttrs("MONOSTOCK,BRUSHWhite,COLORRed");
	FormulaData A3 = IF(((WRank < TRank) & (CLOSE >= REF(CLOSE,1))), STOCK,double.NaN);
	A3.Name = "A3";
	A3.SetAttrs("MONOSTOCK,BRUSHWhite,COLORBlue");
	FormulaData A4 = IF(((WRank < TRank) & (CLOSE < REF(CLOSE,1))), STOCK,double.NaN);
	A4.Name = "A4";
	A4.SetAttrs("MONOSTOCK,BRUSHBlue,COLORBlue");
	
	// Text display is turned off for the four bar series and the seven bands.
	SETTEXTVISIBLE(A1, false);
	SETTEXTVISIBLE(A2, false);
	SETTEXTVISIBLE(A3, false);
	SETTEXTVISIBLE(A4, false);
	SETTEXTVISIBLE(Val7, false);
	SETTEXTVISIBLE(Val6, false);
	SETTEXTVISIBLE(Val5, false);
	SETTEXTVISIBLE(Val4, false);
	SETTEXTVISIBLE(Val3, false);
	SETTEXTVISIBLE(Val2, false);
	SETTEXTVISIBLE(Val1, false);
	

    // Bands come first, then fills, then the four bar series. The D, W and T ranks are not
    // included, as they only shape these outputs.
    return new FormulaPackage(new FormulaData[]{Val7, Val6, Val5, Val4, Val3, Val2, Val1, Fill7_6, Fill6_5, Fill5_4, Fill4_3, Fill3_2, Fill2_1, A1, A2, A3, A4}, "");
    }

     /// <summary>
     /// The name the host shows for this formula.
     /// </summary>
     public override string LongName { get {return "Dev Stop";} }
     public override string Description { get {return "";} }
}
}
