/*
 * Builds a chart overlay from price bars with four parts: bands scaled by average true range
 * around a doubly smoothed typical price; Ichimoku-style Tenkan, Kijun and Senkou lines with
 * shaded regions; fills between short averages; and bar colouring. Run sets the data provider and
 * then derives every series in one pass, each from series defined above it, so the order of
 * definitions matters. Twenty Kaufman efficiency ratios, over 3 to 60 bars, are reduced to 0/1
 * flags and a count. The DALDARA parameter then picks which of 23 colour rules paints bars through
 * the AA series. Only the series listed in the returned package are drawn; the others are inputs
 * to them.
 */
using System;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class: the constructor registers the parameters, and Run builds and returns all
    /// plotted series from the current data provider.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Read by Run as the length of the typical-price average behind MID. TENKANPERIOD,
        /// KIJUNPERIOD, CHIKOU_PLT and DALDARA are likewise read directly in the expressions below.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        public DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            // Parameter order is name, default, minimum, maximum. The default values give BBN 60,
            // Tenkan 9, Kijun 26, DALDARA 2. DALDARA 0, or any value above 23, matches no colour rule.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.FPT_INTEGER);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.FPT_INTEGER);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.FPT_INTEGER);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FPT_INTEGER);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FPT_INTEGER);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FPT_INTEGER);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.FPT_INTEGER);
        }

        /// <summary>
        /// The provider is stored before anything else because every series below starts from price
        /// fields such as H, L, C and CLOSE.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Initialize DataProvider
            this.DataProvider = DP;

// Bar t uses the BBN-bar average of (H+L+C)/3 that ends at bar t-1, because of the REF shift of 1.
// For example, H 12, L 8 and C 10 give a typical price of 10.
FormulaData MID = REF(
	MA(
		( H + L + C )/  3, 
		BBN
	)
, 
1);
	MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlue");

// Base smooths MID again over a fixed 60 bars, independent of BBN, so the band centre lags price
// by both averages plus the one-bar shift.
FormulaData Base = MA(MID, 60);
	Base.Name = "Base";

// A_1 is the 10-bar ATR times 1. TR averages it over 60 bars, giving the unit width for every
// band.
FormulaData A_1 = 1 * base.ATR(10);
	A_1.Name = "A";

FormulaData TR = MA( A_1, 60);
	TR.Name = "TR";

// Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2: UB1 103.236, UB2
// 105.236, UB3 108.5, UB4 113.7, and symmetrically LB1 96.764 down to LB4 86.3.
FormulaData UB4 = Base + 6.85 * TR;
	UB4.Name = "UB4";
UB4.SetAttrs("width2,colorGray");
SETTEXTVISIBLE(UB4 , false);
FormulaData UB3 = Base + 4.25*TR;
	UB3.Name = "UB3";
UB3.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(UB3 , false);
FormulaData UB2 = Base + 2.618*TR;
	UB2.Name = "UB2";
UB2.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(UB2 , false);
FormulaData UB1 = Base + 1.618 * TR;
	UB1.Name = "UB1";
UB1.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(UB1 , false);

// Cen plots the same values as Base and is the band centre line.
FormulaData Cen = Base.Clone() ;
	Cen.Name = "Cen";
Cen.SetAttrs("Width3,ColorBlue");
SETTEXTVISIBLE(Cen , false);
FormulaData LB1 = Base - 1.618 * TR;
	LB1.Name = "LB1";
LB1.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(LB1 , false);
FormulaData LB2 = Base - 2.618*TR;
	LB2.Name = "LB2";
LB2.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(LB2 , false);
FormulaData LB3 = Base - 4.25*TR;
	LB3.Name = "LB3";
LB3.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(LB3 , false);
FormulaData LB4 = Base - 6.85 * TR;
	LB4.Name = "LB4";
LB4.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(LB4 , false);

// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. For example, a
// high of 110 and a low of 100 give 105. Kijun does the same over KIJUNPERIOD.
FormulaData Tenkan = ( HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD) ) /  2;
	Tenkan.Name = "Tenkan";
Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun = ( HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD) ) /  2;
	Kijun.Name = "Kijun";
Kijun.SetAttrs("ColorMagenta");
// Chikou is NaN on every bar unless Chikou_Plt is nonzero. It then takes the close KIJUNPERIOD
// bars away, with the offset negated relative to the other REF calls.
FormulaData Chikou = IF( 
	( CHIKOU_PLT == 0 ), 
    Double.NaN, 
	REF(C, -KIJUNPERIOD) 
);
	Chikou.Name = "Chikou";
Chikou.SetAttrs("ColorBlack");

// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. The region fills and the
// DALDARA 23 rules use them.
FormulaData MnTK = MIN(Tenkan,Kijun);
	MnTK.Name = "MnTK";

FormulaData MxTK = MAX(Tenkan,Kijun);
	MxTK.Name = "MxTK";

	(Tenkan >= Kijun).Name = "BLTK";
	(Tenkan < Kijun).Name = "BRTK";

// SenkouA is the Tenkan/Kijun average from KIJUNPERIOD bars earlier.
FormulaData SenkouA = REF( ( Tenkan + Kijun ) /  2, KIJUNPERIOD);
	SenkouA.Name = "SenkouA";
SenkouA.SetAttrs("colorBlue");
// SenkouB uses a window twice as long as Kijun (52 bars at the default of 26) and the same
// KIJUNPERIOD shift.
FormulaData SenkouB = REF( ( HHV(H,2 * KIJUNPERIOD) + LLV(L,2 * KIJUNPERIOD) ) /  2, KIJUNPERIOD);
	SenkouB.Name = "SenkouB";
SenkouB.SetAttrs("Colorred");


// MnSAB and MxSAB are the lower and upper Senkou lines, the bottom and top of the cloud on each
// bar.
FormulaData MnSAB = MIN(SenkouA,SenkouB);
	MnSAB.Name = "MnSAB";

FormulaData MxSAB = MAX(SenkouA,SenkouB);
	MxSAB.Name = "MxSAB";

	(SenkouA >= SenkouB).Name = "BLSAB";
	(SenkouA < SenkouB).Name = "BRSAB";

// Bearish1 shades between the lower of Tenkan/Kijun and the top of the cloud only when both lines
// sit wholly above the cloud. Bearish2 shades the mirror case, with both lines wholly below it.
FormulaData Bearish1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
Bearish1.SetAttrs("Brush#307FFF00");
FormulaData Bearish2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
Bearish2.SetAttrs("Brush#30F4A460");
// Bullish1 and Bullish2 shade between the Senkou lines depending on which is higher, and Bullish3
// and Bullish4 do the same for Tenkan and Kijun. On a bar where the two lines are equal, neither
// condition holds and nothing is shaded.
FormulaData Bullish1 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
Bullish1.SetAttrs("Brush#300000FF");
FormulaData Bullish2 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
Bullish2.SetAttrs("Brush#30FF0000");
FormulaData Bullish3 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
Bullish3.SetAttrs("Brush#3500FFFF");
FormulaData Bullish4 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
Bullish4.SetAttrs("Brush#30FF00FF");

SETTEXTVISIBLE(Tenkan,false);
SETTEXTVISIBLE(Kijun,false);
SETTEXTVISIBLE(Chikou,false);
SETTEXTVISIBLE(SenkouA,false);
SETTEXTVISIBLE(SenkouB,false);

//*******plot the PL dots

FormulaData DD = REF(
	MA(
		( H + L + C )/  3, 
		3
	)
, 
1);
    // DD is the 3-bar average of typical price, shifted back one bar the same way as MID.
    DD.Name = "DD";
DD.SetAttrs("Width2,ColorDarkGreen");

// DD1 is DD one bar earlier, so comparing DD with DD1 tells whether the short average rose or fell
// on the last step.
FormulaData DD1 = REF(DD, 1);
    DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");


// WD uses the same construction as DD with a 15-bar average and is drawn as its own line.
FormulaData WD = REF(
	MA(
		( H + L + C )/  3, 
		15
	)
, 
1);
    WD.Name = "WD";
WD.SetAttrs("Width3,ColorRed");

// PLmx and PLmn bound the band between DD and DD1, which the DALDARA 22 rules test the close
// against.
FormulaData PLmx = MAX(DD,DD1);
    PLmx.Name = "PLmx";
FormulaData PLmn = MIN(DD,DD1);
	PLmn.Name = "PLmn";

SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);

// Bull shades where DD rose over DD1, and Bear shades where it fell. Equal values shade neither.
FormulaData Bull = FILLRGN((DD > DD1), DD, DD1);
Bull.SetAttrs("Brush#5000FF00");
FormulaData Bear = FILLRGN((DD < DD1), DD, DD1);
Bear.SetAttrs("Brush#80008000");

//Raw Bar PLT r
FormulaData Netchg1 = CLOSE - REF(CLOSE, 3);
	Netchg1.Name = "Netchg1";
// The three one-bar changes summed here span exactly the same stretch as the 3-bar net change, so
// the absolute value of the net never exceeds this sum.
FormulaData SumChg1 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 3);
	SumChg1.Name = "SumChg1";
// The ratio therefore lies between -1 and 1. For example, closes 10, 11, 10 and 12 give a net of 2
// and a sum of 1+1+2 = 4, so KER1 is 0.5. A close that moves straight in one direction gives 1 or
// -1.
FormulaData KER1 = ROUND(Netchg1 / SumChg1, 2);
	KER1.Name = "KER1";


// Each later block repeats the same three steps with the lookback growing by 3, up to 60 bars in
// KER20.
FormulaData Netchg2 = CLOSE - REF(CLOSE, 6);
	Netchg2.Name = "Netchg2";
FormulaData SumChg2 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 6);
	SumChg2.Name = "SumChg2";
FormulaData KER2 = ROUND(Netchg2 / SumChg2, 2);
	KER2.Name = "KER2";


FormulaData Netchg3 = CLOSE - REF(CLOSE, 9);
	Netchg3.Name = "Netchg3";
FormulaData SumChg3 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 9);
	SumChg3.Name = "SumChg3";
FormulaData KER3 = ROUND(Netchg3 / SumChg3, 2);
	KER3.Name = "KER3";


FormulaData Netchg4 = CLOSE - REF(CLOSE, 12);
	Netchg4.Name = "Netchg4";
FormulaData SumChg4 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 12);
	SumChg4.Name = "SumChg4";
FormulaData KER4 = ROUND(Netchg4 / SumChg4, 2);
	KER4.Name = "KER4";

FormulaData Netchg5 = CLOSE - REF(CLOSE, 15);
	Netchg5.Name = "Netchg5";
FormulaData SumChg5 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 15);
	SumChg5.Name = "SumChg5";
FormulaData KER5 = ROUND(Netchg5 / SumChg5, 2);
	KER5.Name = "KER5";

FormulaData Netchg6 = CLOSE - REF(CLOSE, 18);
	Netchg6.Name = "Netchg6";
FormulaData SumChg6 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 18);
	SumChg6.Name = "SumChg6";
FormulaData KER6 = ROUND(Netchg6 / SumChg6, 2);
	KER6.Name = "KER6";

FormulaData Netchg7 = CLOSE - REF(CLOSE, 21);
	Netchg7.Name = "Netchg7";
FormulaData SumChg7 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 21);
	SumChg7.Name = "SumChg7";
FormulaData KER7 = ROUND(Netchg7 / SumChg7, 2);
	KER7.Name = "KER7";

FormulaData Netchg8 = CLOSE - REF(CLOSE, 24);
	Netchg8.Name = "Netchg8";
FormulaData SumChg8 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 24);
	SumChg8.Name = "SumChg8";
FormulaData KER8 = ROUND(Netchg8 / SumChg8, 2);
	KER8.Name = "KER8";

FormulaData Netchg9 = CLOSE - REF(CLOSE, 27);
	Netchg9.Name = "Netchg9";
FormulaData SumChg9 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 27);
	SumChg9.Name = "SumChg9";
FormulaData KER9 = ROUND(Netchg9 / SumChg9, 2);
	KER9.Name = "KER9";

FormulaData Netchg10 = CLOSE - REF(CLOSE, 30);
	Netchg10.Name = "Netchg10";
FormulaData SumChg10 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 30);
	SumChg10.Name = "SumChg10";
FormulaData KER10 = ROUND(Netchg10 / SumChg10, 2);
	KER10.Name = "KER10";

FormulaData Netchg11 = CLOSE - REF(CLOSE, 33);
	Netchg11.Name = "Netchg11";
FormulaData SumChg11 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 33);
	SumChg11.Name = "SumChg11";
FormulaData KER11 = ROUND(Netchg11 / SumChg11, 2);
	KER11.Name = "KER11";

FormulaData Netchg12 = CLOSE - REF(CLOSE, 36);
	Netchg12.Name = "Netchg12";
FormulaData SumChg12 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 36);
	SumChg12.Name = "SumChg12";
FormulaData KER12 = ROUND(Netchg12 / SumChg12, 2);
	KER12.Name = "KER12";

FormulaData Netchg13 = CLOSE - REF(CLOSE, 39);
	Netchg13.Name = "Netchg13";
FormulaData SumChg13 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 39);
	SumChg13.Name = "SumChg13";
FormulaData KER13 = ROUND(Netchg13 / SumChg13, 2);
	KER13.Name = "KER13";

FormulaData Netchg14 = CLOSE - REF(CLOSE, 42);
	Netchg14.Name = "Netchg14";
FormulaData SumChg14 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 42);
	SumChg14.Name = "SumChg14";
FormulaData KER14 = ROUND(Netchg14 / SumChg14, 2);
	KER14.Name = "KER14";

FormulaData Netchg15 = CLOSE - REF(CLOSE, 45);
	Netchg15.Name = "Netchg15";
FormulaData SumChg15 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 45);
	SumChg15.Name = "SumChg15";
FormulaData KER15 = ROUND(Netchg15 / SumChg15, 2);
	KER15.Name = "KER15";

FormulaData Netchg16 = CLOSE - REF(CLOSE, 48);
	Netchg16.Name = "Netchg16";
FormulaData SumChg16 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 48);
	SumChg16.Name = "SumChg16";
FormulaData KER16 = ROUND(Netchg16 / SumChg16, 2);
	KER16.Name = "KER16";

FormulaData Netchg17 = CLOSE - REF(CLOSE, 51);
	Netchg17.Name = "Netchg17";
FormulaData SumChg17 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 51);
	SumChg17.Name = "SumChg17";
FormulaData KER17 = ROUND(Netchg17 / SumChg17, 2);
	KER17.Name = "KER17";

FormulaData Netchg18 = CLOSE - REF(CLOSE, 54);
	Netchg18.Name = "Netchg18";
FormulaData SumChg18 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 54);
	SumChg18.Name = "SumChg18";
FormulaData KER18 = ROUND(Netchg18 / SumChg18, 2);
	KER18.Name = "KER18";

FormulaData Netchg19 = CLOSE - REF(CLOSE, 57);
	Netchg19.Name = "Netchg19";
FormulaData SumChg19 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 57);
	SumChg19.Name = "SumChg19";
FormulaData KER19 = ROUND(Netchg19 / SumChg19, 2);
	KER19.Name = "KER19";

FormulaData Netchg20 = CLOSE - REF(CLOSE, 60);
	Netchg20.Name = "Netchg20";
FormulaData SumChg20 = SUM(ABS(CLOSE-REF(CLOSE, 1)), 60);
	SumChg20.Name = "SumChg20";
FormulaData KER20 = ROUND(Netchg20 / SumChg20, 2);
	KER20.Name = "KER20";

// Each flag is 1 when its rounded ratio is zero or positive and 0 otherwise. Because the test runs
// after rounding to two places, a tiny negative ratio such as -0.004 rounds to zero and counts as
// 1.
FormulaData A1 = IF(KER1 >= 0, 1, 0);
	A1.Name = "A1";
FormulaData A2 = IF(KER2 >= 0, 1, 0);
	A2.Name = "A2";
FormulaData A3 = IF(KER3 >= 0, 1, 0);
	A3.Name = "A3";
FormulaData A4 = IF(KER4 >= 0, 1, 0);
	A4.Name = "A4";
FormulaData A5 = IF(KER5 >= 0, 1, 0);
	A5.Name = "A5";
FormulaData A6 = IF(KER6 >= 0, 1, 0);
	A6.Name = "A6";
FormulaData A7 = IF(KER7 >= 0, 1, 0);
	A7.Name = "A7";
FormulaData A8 = IF(KER8 >= 0, 1, 0);
	A8.Name = "A8";
FormulaData A9 = IF(KER9 >= 0, 1, 0);
	A9.Name = "A9";
FormulaData A10 = IF(KER10 >= 0, 1, 0);
	A10.Name = "A10";
FormulaData A11 = IF(KER11 >= 0, 1, 0);
	A11.Name = "A11";
FormulaData A12 = IF(KER12 >= 0, 1, 0);
	A12.Name = "A12";
FormulaData A13 = IF(KER13 >= 0, 1, 0);
	A13.Name = "A13";
FormulaData A14 = IF(KER14 >= 0, 1, 0);
	A14.Name = "A14";
FormulaData A15 = IF(KER15 >= 0, 1, 0);
	A15.Name = "A15";
FormulaData A16 = IF(KER16 >= 0, 1, 0);
	A16.Name = "A16";
FormulaData A17 = IF(KER17 >= 0, 1, 0);
	A17.Name = "A17";
FormulaData A18 = IF(KER18 >= 0, 1, 0);
	A18.Name = "A18";
FormulaData A19 = IF(KER19 >= 0, 1, 0);
	A19.Name = "A19";
FormulaData A20 = IF(KER20 >= 0, 1, 0);
	A20.Name = "A20";

// Total counts how many of the twenty lookbacks, from 3 to 60 bars, show no net decline, so it
// ranges from 0 to 20. For example, 14 non-negative ratios give a Total of 14.
FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
	Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");
FormulaData TotalA = MA(Total,5);
	TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");

// An unchanged close counts as Closeup, so every bar with a prior close falls in exactly one of
// Closeup and CloseDn.
FormulaData Closeup = CLOSE >=  REF(CLOSE, 1);
	Closeup.Name = "Closeup";
FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
	CloseDn.Name = "CloseDn";

// Colour rule for a hollow dark-red bar: a white fill on an up close (Closeup) where the selected
// rule is bearish. DALDARA 1 means Total fell from the prior bar, and DALDARA 2 to 21 means flag A(DALDARA-1)
// is 0. Any other DALDARA value falls through to NaN, so nothing is painted. For example, DALDARA 5 tests
// A4, the 12-bar ratio.
FormulaData AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, Double.NaN ))))))))))))))))))))); 
	// Each operand chain parses as (DALDARA == n) & (test) & Closeup, because < and == bind
	// tighter than &. Only the branch whose n equals DALDARA can be true, so the order of the
	// nested IFs does not change the result. DALDARA 21 tests A20, the 60-bar ratio.
	AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

// Same rule as AA1 but on a down close, with a solid dark-red fill. Closeup and CloseDn are
// complementary, so for a given DALDARA at most one of AA1 and AA2 paints a bar.
FormulaData AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, Double.NaN ))))))))))))))))))))); 
	AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

// Bullish counterpart of AA1: Total held or rose, or the selected flag is 1. Because each flag is
// 0 or 1, AA1 to AA4 together cover every bar with a valid comparison when DALDARA is 1 to 21.
FormulaData AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, Double.NaN ))))))))))))))))))))); 
	// For DALDARA 1, a Total equal to the prior bar's counts as bullish here. For example, a Total
	// of 14 on both bars paints AA3 or AA4, never AA1 or AA2.
	AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, Double.NaN ))))))))))))))))))))); 
	// AA4 is the down-close counterpart of AA3 and is drawn with a solid blue fill.
	AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// DALDARA 22 colours bars against the two short averages DD and DD1. A close between PLmn and PLmx (or
// on PLmn) is gold (AA9 and AA10). A close exactly on PLmn, below PLmx, is gold.
FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
	// With PLmn 50 and PLmx 52: a close of 49 is red (AA5 or AA6), 52 or above is blue (AA7 or
	// AA8), and 50 to just under 52 is gold (AA9 or AA10).
	AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
	AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
	AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
	AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// When DD equals DD1, PLmn equals PLmx, so the gold range is empty and every close is either red
// or blue.
FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
	AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

// Without parentheses, DALDARA == 22 still groups before the & operators, so this test is the same
// as AA9's apart from CloseDn.
FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
	AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// DALDARA 23 applies the same banding as DALDARA 22, but against the Tenkan/Kijun pair. A close exactly on
// MnTK, below MxTK, is gold.
FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
	AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
	AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
	AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
	AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// When Tenkan equals Kijun, MnTK equals MxTK and no bar is gold under DALDARA 23.
FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
	AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

// The missing parentheses around DALDARA == 23 group the same way as in AA10.
FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
	AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Value text is turned off for all sixteen colouring series, just as it is for the bands and lines
// above.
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


            //Return Formulas
            return new FormulaPackage(new FormulaData[] { 
UB4,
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
Bearish1,
Bearish2,
Bullish1,
Bullish2,
Bullish3,
Bullish4,
DD,
DD1,
WD,
Bull,
Bear,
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
AA16
			 }, "");
		}

		/// <summary>
		/// Fixed long name returned for this indicator.
		/// </summary>
		public override string LongName
		{
			get{ return "Clouds"; }
		}

		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get{ return ""; }
		}  
    }
}
