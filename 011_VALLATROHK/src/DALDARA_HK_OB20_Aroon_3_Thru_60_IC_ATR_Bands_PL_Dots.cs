/*
 * Builds a chart overlay from one bar series: ATR-scaled bands around a doubly smoothed typical
 * price, Tenkan, Kijun, Chikou and Senkou lines with shaded regions, a short pivot channel, and
 * coloured bar overlays. The constructor registers the tunable inputs, and Run takes its settings
 * from the public fields and derives every series from price data before returning them in one
 * package. The bar colours come from one of three sources, picked by DALDARA: a score built from
 * twenty Aroon readings, the pivot channel, or the span between Tenkan and Kijun. A bar series
 * shows a bar only where it holds a value and is NaN elsewhere.
 */
#region

using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaPackage = JalveVel.Edge.Scripting.FormulaPackage;

#endregion

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_OB20_Aroon 3_Thru_60 IC & ATR_Bands PL-Dots
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Aroon_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Averaging length for the typical price behind MID and so behind the band centre.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan midpoint of highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun; it also sets the Senkou window (twice this), the Senkou forward
        /// shift and the Chikou shift.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// When zero, Chikou is all NaN; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Chooses which bar colouring rule applies in Run; see the range in the constructor.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Aroon_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            // Each call passes the name, the default, the minimum and the maximum, so BBN defaults
            // to 60 within 10 to 100.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // The permitted range for DALDARA is 0 to 23. Values 1 to 21 select the Aroon rules, 22
            // selects the pivot channel and 23 selects Tenkan/Kijun, while 0 turns bar colouring
            // off.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The data provider is assigned first, and every price series and function call below
            // is built after it.
            DataProvider = DP;

            // REF by 1 takes the previous bar's average, so the current bar never feeds its own
            // centre.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The 60-bar average of MID gives a slower centre line for the bands.
            FormulaData BASE = MA(MID, 60);
            BASE.Name = "Base";

            FormulaData A = 1 * ATR(10);
            A.Name = "A";

            // The 60-bar average of ATR(10) smooths the band width. All eight bands are BASE plus
            // or minus a multiple of TR, so they widen and narrow together.
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";

            // For example, with BASE 100 and TR 2, UB4 is 100 + 6.85 × 2 = 113.7, UB3 is 108.5,
            // UB2 is 105.236 and UB1 is 103.236.
            FormulaData UB4 = BASE + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);


            FormulaData UB3 = BASE + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = BASE + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);

            FormulaData UB1 = BASE + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // CEN plots the same values as BASE, under its own name and style, as the middle band.
            FormulaData CEN = BASE.Clone();
            CEN.Name = "Cen";
            CEN.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(CEN, false);

            // The lower bands mirror the upper ones, so with BASE 100 and TR 2, LB1 is 96.764 and
            // LB4 is 86.3.
            FormulaData LB1 = BASE - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = BASE - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = BASE - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            FormulaData LB4 = BASE - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Each line is the midpoint of the range, so a highest high of 110 and a lowest low of
            // 100 over the window give 105.
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");

            FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");

            // A negative REF offset reads forward, so each bar shows the close from KIJUNPERIOD
            // bars later; with 26, bar t shows the close of bar t+26.
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");

            // The lower and upper of Tenkan and Kijun form the span that the cloud fills and the
            // DALDARA 23 colouring both test against.
            FormulaData _MnTK = MIN(TENKAN, KIJUN); _MnTK.Name = "MnTK";
            FormulaData _MxTK = MAX(TENKAN, KIJUN); _MxTK.Name = "MxTK";
            FormulaData _BLTK = TENKAN >= KIJUN; _BLTK.Name = "BLTK";
            FormulaData _BRTK = TENKAN < KIJUN; _BRTK.Name = "BRTK";

            // A positive REF offset reads back, so the midpoint of Tenkan and Kijun computed 26
            // bars earlier is plotted on the current bar.
            FormulaData SenkouA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // The range window is twice KIJUNPERIOD, so a setting of 26 gives a 52-bar high and
            // low, shifted forward by 26 bars like SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData _MnSAB = MIN(SenkouA, SenkouB); _MnSAB.Name = "MnSAB";
            FormulaData _MxSAB = MAX(SenkouA, SenkouB); _MxSAB.Name = "MxSAB";
            FormulaData _BLSAB = SenkouA >= SenkouB; _BLSAB.Name = "BLSAB";
            FormulaData _BRSAB = SenkouA < SenkouB; _BRSAB.Name = "BRSAB";

            // Filled only where the lower of Tenkan and Kijun sits above the higher Senkou line,
            // meaning the whole Tenkan/Kijun pair is above the Senkou pair.
            FormulaData BLCLOUD = FILLRGN((_MnTK > _MxSAB), _MnTK, _MxSAB);
            BLCLOUD.SetAttrs("Brush#307FFF00");

            // The opposite case is filled where the higher of Tenkan and Kijun sits below the
            // lower Senkou line.
            FormulaData BRCLOUD = FILLRGN((_MxTK < _MnSAB), _MxTK, _MnSAB);
            BRCLOUD.SetAttrs("Brush#30F4A460");

            // The two fills between the Senkou lines share the same edges, and the colour shows
            // which line leads; where the lines are equal, neither fills.
            FormulaData BLLIN = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            BLLIN.SetAttrs("Brush#300000FF");

            FormulaData BRLIN = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            BRLIN.SetAttrs("Brush#30FF0000");

            // Fills between Tenkan and Kijun, coloured by which of the two is higher.
            FormulaData BLTKAN = FILLRGN((TENKAN > KIJUN), TENKAN, KIJUN);
            BLTKAN.SetAttrs("Brush#3500FFFF");

            FormulaData BRTKAN = FILLRGN((KIJUN > TENKAN), TENKAN, KIJUN);
            BRTKAN.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // A 3-bar typical-price average taken from the previous bar; PLm1 is the same series
            // one more bar back, so the pair covers the two latest finished steps.
            FormulaData PLm = REF(MA((H + L + C) / 3, 3), 1);
            PLm.Name = "DD";
            PLm.SetAttrs("Width2,ColorDarkGreen");

            FormulaData PLm1 = REF(PLm, 1);
            PLm1.Name = "DD1";
            PLm1.SetAttrs("Width2,ColorDarkGreen");

            // A 15-bar typical-price average, also shifted back one bar, plotted as a further
            // reference line.
            FormulaData ATRBands = REF(MA((H + L + C) / 3, 15), 1);
            ATRBands.Name = "WD";
            ATRBands.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the top and bottom of the pivot channel used by DALDARA 22; for
            // PLm 101 and PLm1 99 they are 101 and 99.
            FormulaData PLmx = MAX(PLm, PLm1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(PLm, PLm1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(PLm, false);
            SETTEXTVISIBLE(PLm1, false);
            SETTEXTVISIBLE(ATRBands, false);

            // The fill colour shows whether the short average rose or fell against the bar before.
            FormulaData PL1 = FILLRGN((PLm > PLm1), PLm, PLm1);
            PL1.SetAttrs("Brush#5000FF00");

            FormulaData PL2 = FILLRGN((PLm < PLm1), PLm, PLm1);
            PL2.SetAttrs("Brush#80008000");

            // FML reads the UP and DOWN lines of the Aroon formula of the given period. A tie
            // counts as 1, so each flag is 1 unless DOWN is above UP.
            FormulaData A1 = IF((FML("Aroon(3)[UP]") - FML("Aroon(3)[DOWN]") >= 0), 1, 0);
            A1.Name = "A1";

            // The periods go up in steps of 3 from 3 to 60, so flag An uses Aroon(3n).
            FormulaData A2 = IF((FML("Aroon(6)[UP]") - FML("Aroon(6)[DOWN]") >= 0), 1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF((FML("Aroon(9)[UP]") - FML("Aroon(9)[DOWN]") >= 0), 1, 0);
            A3.Name = "A3";

            FormulaData A4 = IF((FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >= 0), 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF((FML("Aroon(15)[UP]") - FML("Aroon(15)[DOWN]") >= 0), 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF((FML("Aroon(18)[UP]") - FML("Aroon(18)[DOWN]") >= 0), 1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF((FML("Aroon(21)[UP]") - FML("Aroon(21)[DOWN]") >= 0), 1, 0);
            A7.Name = "A7";

            FormulaData A8 = IF((FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0), 1, 0);
            A8.Name = "A8";

            FormulaData A9 = IF((FML("Aroon(27)[UP]") - FML("Aroon(27)[DOWN]") >= 0), 1, 0);
            A9.Name = "A9";

            FormulaData A10 = IF((FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0), 1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF((FML("Aroon(33)[UP]") - FML("Aroon(33)[DOWN]") >= 0), 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF((FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >= 0), 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF((FML("Aroon(39)[UP]") - FML("Aroon(39)[DOWN]") >= 0), 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF((FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= 0), 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF((FML("Aroon(45)[UP]") - FML("Aroon(45)[DOWN]") >= 0), 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF((FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= 0), 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF((FML("Aroon(51)[UP]") - FML("Aroon(51)[DOWN]") >= 0), 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF((FML("Aroon(54)[UP]") - FML("Aroon(54)[DOWN]") >= 0), 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF((FML("Aroon(57)[UP]") - FML("Aroon(57)[DOWN]") >= 0), 1, 0);
            A19.Name = "A19";

            FormulaData A20 = IF((FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0), 1, 0);
            A20.Name = "A20";

            // Twenty 0/1 flags times 5 give a score from 0 to 100; if 13 flags are 1, Total is 65.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            FormulaData BSL = IF((Total > REF(Total, 1)), 1, IF((Total < REF(Total, 1)), -1, 0));
            BSL.Name = "BSL";

            // An unchanged close counts as up, so Closeup and CloseDn never hold together.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";

            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // Only one of AA1 to AA4 can hold a value on a bar, because each pairs one trend state
            // with one close direction. DALDARA 1 compares Total with its previous bar, and DALDARA 2 to
            // 21 test the flags A1 to A20 in order. Any other DALDARA value leaves all four as NaN, so
            // no bar is coloured by them.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
            IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
            IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
            IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
            IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
            IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
            IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
            IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
            IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
            IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
            IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
            IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
            IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
            IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
            IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
            IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
            IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
            IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
            IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
            IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
            IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // The bearish state with an up close gets a white body and a dark red outline.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // For DALDARA n from 2 to 21, the flag tested is A(n-1), that is Aroon(3(n-1)); the
            // default 2 uses Aroon(3), and 21 uses Aroon(60).
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
            IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
            IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
            IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
            IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
            IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
            IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
            IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
            IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
            IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
            IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
            IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
            IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
            IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
            IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
            IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
            IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
            IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
            IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
            IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
            IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            // The bearish state with a down close gets a filled dark red body, so the fill shows
            // close direction and the outline shows state.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // The bullish side uses >= for Total, so under DALDARA 1 a score that stays the same
            // counts as bullish.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
            IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
            IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
            IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
            IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
            IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
            IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
            IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
            IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
            IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
            IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
            IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
            IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
            IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
            IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
            IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
            IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
            IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
            IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
            IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
            IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // The bullish state with an up close gets a white body and a blue outline.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
            IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
            IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
            IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
            IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
            IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
            IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
            IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
            IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
            IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
            IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
            IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
            IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
            IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
            IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
            IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
            IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
            IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
            IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
            IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
            IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            // The bullish state with a down close gets a filled blue body.
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours bars against the pivot channel. Below PLmn is red, at or above PLmx
            // is blue, and between the two (or on PLmn) is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // With PLmn 99 and PLmx 101, a close of 98 is red, 100 is gold and 101 is blue. When
            // PLm equals PLm1, the gold test can never pass, so bars are only red or blue.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The gold zone needs both bounds, at or above PLmn and below PLmx, so it stays apart
            // from the red and blue cases.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same red, blue and gold scheme, but the channel is the space between
            // Tenkan and Kijun.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < _MnTK & Closeup, STOCK, double.NaN);
            // When Tenkan equals Kijun, _MnTK and _MxTK match, so no bar falls in the gold zone.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < _MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= _MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= _MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // As in the DALDARA 22 group, the close direction only picks between the white and the
            // filled body.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= _MnTK & CLOSE < _MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= _MnTK & CLOSE < _MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is switched off for every dot series, as for the lines above.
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

            // Only series listed here are output; MID, BASE, TR, PLmx, PLmn, Total and the close
            // flags only feed other series.
            return new FormulaPackage(
            new FormulaData[] { 
            UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, TENKAN, KIJUN, CHIKOU, SenkouA, SenkouB, BLCLOUD, BRCLOUD, BLLIN, BRLIN, BLTKAN, BRTKAN, PLm, PLm1, ATRBands, //ATR-BANDS
            PL1, PL2, //PL-Channel
            AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 //DOTS
                }, "");
        }

        /// <summary>
        /// The display name returned here differs from the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
