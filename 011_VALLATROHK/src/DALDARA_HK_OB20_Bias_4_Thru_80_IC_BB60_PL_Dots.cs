/*
 * Builds a chart overlay from bar prices. It draws band lines around a lagged typical-price
 * average, Tenkan/Kijun/Senkou cloud lines with shaded regions between them, a short pivot pair
 * with its own shading, and bar colouring chosen by DALDARA. Run does everything in one pass: it
 * derives each series from H, L, C and CLOSE, names and styles it, hides its value text, and
 * returns the drawn series in one package. The colouring rules read earlier results (the A flags
 * and Total, PLmx/PLmn, MnTK/MxTK), so those must be built before the AA series. Run reads its
 * settings from the public fields declared at the top of the class.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using System.Drawing;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class DALDARA_HK_OB20_Bias_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Look-back length shared by the band centre average and the close's standard deviation,
        /// so MID and all four band lines use one window.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Width of the inner band pair HL/LL, as a multiple of the close's STDP over BBN bars.
        /// </summary>
        public double P1; 
        /// <summary>
        /// Width of the outer band pair HL2/LL2, in the same units as P1.
        /// </summary>
        public double P2; 
        /// <summary>
        /// Bars in the Tenkan high/low window, passed straight to HHV and LLV.
        /// </summary>
        public double TENKANPERIOD; 
        /// <summary>
        /// Bars in the Kijun window; it is also the shift applied to SenkouA, SenkouB and Chikou,
        /// and half the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD; 
        /// <summary>
        /// At 0, Chikou is NaN on every bar and draws nothing; any other value plots the shifted
        /// close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared with == against whole numbers in every colouring rule, so a fractional value
        /// matches no rule and no bar is coloured.
        /// </summary>
        public double DALDARA;
        public override string LongName
        {
            get { return @"Clouds"; }
        }

        public override string Description
        {
            get { return @""; }
        }

        /// <summary>
        /// Registers the seven user settings; the three numeric strings read as a default and a
        /// range, so DALDARA starts at 2 within the 0 to 23 that the colouring rules cover.
        /// </summary>
        public DALDARA_HK_OB20_Bias_4_Thru_80_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Standard );
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Standard );
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Standard );
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Standard );
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Standard );
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Standard );
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Standard );
        }

        /// <summary>
        /// DALDARA picks the bar-colouring rule. 0 draws no coloured bars. 1 compares Total with the
        /// previous bar. 2 to 21 use A1 to A20 (DALDARA n reads A(n-1)). 22 uses the DD/DD1 pivot range
        /// and 23 uses the Tenkan/Kijun range.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, so that the price series read below come from this provider.
            DataProvider = DP;

            // Takes the BBN-bar average of the typical price (H+L+C)/3 from the previous bar, so
            // the current bar does not shift its own centre line.
            FormulaData MID = REF(MA((H + L + C)/3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Example: MID 100, STDP of close 2 and P1 1 give HL 102 and LL 98; with P2 2 the
            // outer pair sits at 104 and 96. The deviation is not lagged, unlike MID.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

SETTEXTVISIBLE(MID, false);
SETTEXTVISIBLE(HL, false);
SETTEXTVISIBLE(LL, false);
SETTEXTVISIBLE(HL2, false);
SETTEXTVISIBLE(LL2, false);

// Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 9-bar range from 100 to
// 110 gives 105.
FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
Tenkan.Name = "Tenkan";
Tenkan.SetAttrs("ColorCyan");

FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
Kijun.Name = "Kijun";
Kijun.SetAttrs("ColorMagenta");

// With a negative REF offset, each close is placed KIJUNPERIOD bars earlier than the bar it came
// from.
FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
Chikou.Name = "Chikou";
Chikou.SetAttrs("ColorBlack");

// Lower and upper of Tenkan and Kijun on each bar; they bound the DALDARA 23 zones and feed the
// SafeFilter and RiskFilter tests.
FormulaData MnTK = MIN(new FormulaData[]{Tenkan, Kijun});
MnTK.Name = "MnTK";
FormulaData MxTK = MAX(new FormulaData[]{Tenkan, Kijun});
MxTK.Name = "MxTK";

(Tenkan >= Kijun).Name = "BLTK";
(Tenkan < Kijun).Name = "BRTK";

// SenkouA averages Tenkan and Kijun. SenkouB is the midpoint of a 2*KIJUNPERIOD range (52 bars at
// the default 26). Both are read KIJUNPERIOD bars back.
FormulaData SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
SenkouA.Name = "SenkouA";
SenkouA.SetAttrs("colorBlue");

FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);
SenkouB.Name = "SenkouB";
SenkouB.SetAttrs("Colorred");

// Bottom and top of the cloud on each bar, compared below against the Tenkan/Kijun bounds.
FormulaData MnSAB = MIN(new FormulaData[]{SenkouA, SenkouB});
MnSAB.Name = "MnSAB";
FormulaData MxSAB = MAX(new FormulaData[]{SenkouA, SenkouB});
MxSAB.Name = "MxSAB";

(SenkouA >= SenkouB).Name = "BLSAB";
(SenkouA < SenkouB).Name = "BRSAB";

// Shades where the whole Tenkan/Kijun pair sits above the cloud (MnTK above MxSAB). RiskFilter is
// the mirror case, with MxTK below MnSAB. When the two ranges overlap, neither fills.
FormulaData SafeFilter = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
SafeFilter.SetAttrs("Brush#307FFF00");

FormulaData RiskFilter = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
RiskFilter.SetAttrs("Brush#30F4A460");

// Cloud shading picks its brush by which Senkou line is on top; where they are equal, neither
// region fills.
FormulaData BLGrd = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
BLGrd.SetAttrs("Brush#300000FF");

FormulaData BRGrd = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
BRGrd.SetAttrs("Brush#30FF0000");

// The same two-way shading for the space between Tenkan and Kijun; equal values fill neither.
FormulaData BLTKGrd = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
BLTKGrd.SetAttrs("Brush#3500FFFF");

FormulaData BRTKGrd = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
BRTKGrd.SetAttrs("Brush#30FF00FF");

SETTEXTVISIBLE(Tenkan, false);
SETTEXTVISIBLE(Kijun, false);
SETTEXTVISIBLE(Chikou, false);
SETTEXTVISIBLE(SenkouA, false);
SETTEXTVISIBLE(SenkouB, false);

// DD is the 3-bar typical-price average of the previous bar, and DD1 is the same value one bar
// earlier. Their max and min form the pivot range used by DALDARA 22.
FormulaData DD = REF(MA((H + L + C)/3, 3), 1);
DD.Name = "DD";
DD.SetAttrs("Width2,ColorDarkGreen");

FormulaData DD1 = REF(DD, 1);
DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");

// A 15-bar typical-price average of the previous bar, drawn as a line only.
FormulaData WD = REF(MA((H + L + C)/3, 15), 1);
WD.Name = "WD";
WD.SetAttrs("Width3,ColorRed");


// Example: DD 101 and DD1 99 give PLmx 101 and PLmn 99, the edges of the DALDARA 22 middle zone.
FormulaData PLmx = MAX(new FormulaData[]{DD, DD1});
PLmx.Name = "PLmx";

FormulaData PLmn = MIN(new FormulaData[]{DD, DD1});
PLmn.Name = "PLmn";

SETTEXTVISIBLE(DD, false);
SETTEXTVISIBLE(DD1, false);
SETTEXTVISIBLE(WD, false);

// Shades between DD and DD1 with one brush while DD is above DD1 and another while it is below;
// equal values shade neither.
FormulaData DBFilter = FILLRGN((DD > DD1), DD, DD1);
DBFilter.SetAttrs("Brush#5000FF00");
FormulaData DSFilter = FILLRGN((DD < DD1), DD, DD1);
DSFilter.SetAttrs("Brush#80008000");

// Percent distance of the close from its 4-bar average: a close of 105 against an average of 100
// gives 5. BIAS2 to BIAS20 repeat this with windows growing by 4 bars, up to 80.
FormulaData BIAS1 = (CLOSE - MA(CLOSE, 4)) / MA(CLOSE, 4) * 100;
BIAS1.Name = "BIAS1";
FormulaData BIAS2  = (CLOSE - MA(CLOSE, 8)) / MA(CLOSE, 8) * 100;
BIAS2.Name = "BIAS2";
FormulaData BIAS3 = (CLOSE - MA(CLOSE, 12)) / MA(CLOSE, 12) * 100;
BIAS3.Name = "BIAS3";
FormulaData BIAS4 = (CLOSE - MA(CLOSE, 16)) / MA(CLOSE, 16) * 100;
BIAS4.Name = "BIAS4";
FormulaData BIAS5 = (CLOSE - MA(CLOSE, 20)) / MA(CLOSE, 20) * 100;
BIAS5.Name = "BIAS5";
FormulaData BIAS6 = (CLOSE - MA(CLOSE, 24)) / MA(CLOSE, 24) * 100;
BIAS6.Name = "BIAS6";
FormulaData BIAS7 = (CLOSE - MA(CLOSE, 28)) / MA(CLOSE, 28) * 100;
BIAS7.Name = "BIAS7";
FormulaData BIAS8 = (CLOSE - MA(CLOSE, 32)) / MA(CLOSE, 32) * 100;
BIAS8.Name = "BIAS8";
FormulaData BIAS9 = (CLOSE - MA(CLOSE, 36)) / MA(CLOSE, 36) * 100;
BIAS9.Name = "BIAS9";
FormulaData BIAS10 = (CLOSE - MA(CLOSE, 40)) / MA(CLOSE, 40) * 100;
BIAS10.Name = "BIAS10";
FormulaData BIAS11 = (CLOSE - MA(CLOSE, 44)) / MA(CLOSE, 44) * 100;
BIAS11.Name = "BIAS11";
FormulaData BIAS12 = (CLOSE - MA(CLOSE, 48)) / MA(CLOSE, 48) * 100;
BIAS12.Name = "BIAS12";
FormulaData BIAS13 = (CLOSE - MA(CLOSE, 52)) / MA(CLOSE, 52) * 100;
BIAS13.Name = "BIAS13";
FormulaData BIAS14 = (CLOSE - MA(CLOSE, 56)) / MA(CLOSE, 56) * 100;
BIAS14.Name = "BIAS14";
FormulaData BIAS15 = (CLOSE - MA(CLOSE, 60)) / MA(CLOSE, 60) * 100;
BIAS15.Name = "BIAS15";
FormulaData BIAS16 = (CLOSE - MA(CLOSE, 64)) / MA(CLOSE, 64) * 100;
BIAS16.Name = "BIAS16";
FormulaData BIAS17 = (CLOSE - MA(CLOSE, 68)) / MA(CLOSE, 68) * 100;
BIAS17.Name = "BIAS17";
FormulaData BIAS18 = (CLOSE - MA(CLOSE, 72)) / MA(CLOSE, 72) * 100;
BIAS18.Name = "BIAS18";
FormulaData BIAS19 = (CLOSE - MA(CLOSE, 76)) / MA(CLOSE, 76) * 100;
BIAS19.Name = "BIAS19";
FormulaData BIAS20 = (CLOSE - MA(CLOSE, 80)) / MA(CLOSE, 80) * 100;
BIAS20.Name = "BIAS20";

// Each flag is 1 when its BIAS is zero or above, meaning the close is at or above that average,
// and 0 otherwise.
FormulaData A1 = IF(BIAS1 >= 0, 1, 0);
A1.Name = "A1";
FormulaData A2 = IF(BIAS2 >= 0, 1, 0);
A2.Name = "A2";
FormulaData A3 = IF(BIAS3 >= 0, 1, 0);
A3.Name = "A3";
FormulaData A4 = IF(BIAS4 >= 0, 1, 0);
A4.Name = "A4";
FormulaData A5 = IF(BIAS5 >= 0, 1, 0);
A5.Name = "A5";
FormulaData A6 = IF(BIAS6 >= 0, 1, 0);
A6.Name = "A6";
FormulaData A7 = IF(BIAS7 >= 0, 1, 0);
A7.Name = "A7";
FormulaData A8 = IF(BIAS8 >= 0, 1, 0);
A8.Name = "A8";
FormulaData A9 = IF(BIAS9 >= 0, 1, 0);
A9.Name = "A9";
FormulaData A10 = IF(BIAS10 >= 0, 1, 0);
A10.Name = "A10";
FormulaData A11 = IF(BIAS11 >= 0, 1, 0);
A11.Name = "A11";
FormulaData A12 = IF(BIAS12 >= 0, 1, 0);
A12.Name = "A12";
FormulaData A13 = IF(BIAS13 >= 0, 1, 0);
A13.Name = "A13";
FormulaData A14 = IF(BIAS14 >= 0, 1, 0);
A14.Name = "A14";
FormulaData A15 = IF(BIAS15 >= 0, 1, 0);
A15.Name = "A15";
FormulaData A16 = IF(BIAS16 >= 0, 1, 0);
A16.Name = "A16";
FormulaData A17 = IF(BIAS17 >= 0, 1, 0);
A17.Name = "A17";
FormulaData A18 = IF(BIAS18 >= 0, 1, 0);
A18.Name = "A18";
FormulaData A19 = IF(BIAS19 >= 0, 1, 0);
A19.Name = "A19";
FormulaData A20 = IF(BIAS20 >= 0, 1, 0);
A20.Name = "A20";

// Counts how many of the 20 averages the close is at or above, from 0 to 20. DALDARA 1 compares it
// with the previous bar, so 12 after 14 counts as a fall.
FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");

FormulaData TotalA = MA(Total, 5);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");

// Closeup uses >=, so an unchanged close counts as up, while CloseDn is strictly lower. In each
// colour pair below, an up close gets a white brush (hollow) and a down close a filled one.
FormulaData Closeup = CLOSE>=REF(CLOSE,1);
Closeup.Name = "Closeup";
FormulaData CloseDn = CLOSE<REF(CLOSE,1);
CloseDn.Name = "CloseDn";
// Exactly one of AA1..AA4 yields STOCK on a bar, and only while DALDARA is 1 to 21. Each nested IF
// tests its own DALDARA value, so the other branches fall through to NaN and draw nothing. The &
// operator combines conditions bar by bar, so a new rule needs its own DALDARA value here and in
// AA2..AA4 with matching A index and comparison.
FormulaData AA1 = IF(DALDARA == 1 & Total<REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
AA1.Name = "AA1";
// Dark red with a white brush: the weak condition together with an up close.
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

// Same conditions as AA1 but for a close below the prior close, drawn with a filled dark-red
// brush.
FormulaData AA2 = IF(DALDARA == 1 & Total<REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

// The opposite test to AA1, coloured blue: Total not below the prior bar for DALDARA 1, or the
// chosen A flag equal to 1 for DALDARA 2 to 21.
FormulaData AA3 = IF(DALDARA == 1 & Total>=REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

// Blue with a filled brush: AA3's condition on a close below the prior close.
FormulaData AA4 = IF(DALDARA == 1 & Total>=REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// DALDARA 22 colours red below PLmn, blue at or above PLmx, and gold in between. With PLmn 99 and
// PLmx 101, a close of 98 is red, 101 is blue and 100 is gold.
FormulaData AA5 = IF(DALDARA == 22 & CLOSE<PLmn & Closeup, STOCK, double.NaN);
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA6 = IF(DALDARA == 22 & CLOSE<PLmn & CloseDn, STOCK, double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

// Uses >= PLmx, so a close equal to the upper pivot edge counts as blue, not gold.
FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup, STOCK, double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn, STOCK, double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// A close exactly on PLmn, below PLmx, is gold. When DD equals DD1, PLmn equals PLmx and a close
// at that value falls to AA7/AA8.
FormulaData AA9 = IF(DALDARA == 22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup, STOCK, double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA10 = IF(DALDARA == 22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn, STOCK, double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// DALDARA 23 applies the same three zones to MnTK and MxTK: red below the lower of Tenkan and
// Kijun, blue at or above the upper.
FormulaData AA11 = IF(DALDARA == 23 & CLOSE<MnTK & Closeup, STOCK, double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA12 = IF(DALDARA == 23 & CLOSE<MnTK & CloseDn, STOCK, double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

// As with AA7, a close equal to MxTK counts as blue.
FormulaData AA13 = IF(DALDARA == 23 & CLOSE>=MxTK & Closeup, STOCK, double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA14 = IF(DALDARA == 23 & CLOSE>=MxTK & CloseDn, STOCK, double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// A close exactly on MnTK, below MxTK, is gold.
FormulaData AA15 = IF(DALDARA==23 & (CLOSE>=MnTK) & (CLOSE<MxTK) & Closeup, STOCK, double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA16 = IF(DALDARA==23 & (CLOSE>=MnTK) & (CLOSE<MxTK) & CloseDn, STOCK, double.NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

            // Only drawn series go into the package. Intermediates such as the BIAS and A series,
            // Total, TotalA and the min/max helpers are left out of it.
            return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, SafeFilter, RiskFilter, BLGrd, 
			BRGrd, BLTKGrd, BRTKGrd, DD, DD1, WD, DBFilter, DSFilter, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");

        }

    }
}
