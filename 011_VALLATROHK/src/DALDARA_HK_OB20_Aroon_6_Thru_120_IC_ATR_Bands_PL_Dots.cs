/*
 * Draws a chart overlay of three layers: ATR bands around a slow average of typical price, an
 * Ichimoku-style cloud, and a short price line. It also colours the price bars using one of
 * several modes picked by DALDARA. All work happens in one Run pass, which builds every series
 * from the current provider and returns the drawn ones as a single package. The bar-colour modes
 * read the cloud, price-line and Aroon series built earlier in Run, so those must be created
 * first. Each bar-colour series holds STOCK where its test passes and NaN elsewhere. The chart
 * therefore shows a bar only in the series whose test matched it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Aroon_6_Thru_120_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of the typical-price average behind MID, which is the base of the whole band set.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for the Kijun midpoint, and also the shift applied to both Senkou lines. SenkouB
        /// uses twice this window, which is 52 bars at the default of 26.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero hides the Chikou line by making it NaN on every bar. Any other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-colour mode selector, read by every AA series in Run. Its value is fixed for a run,
        /// so only one mode's tests can ever pass.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Aroon_6_Thru_120_IC_ATR_Bands_PL_Dots()
        {
            // The arguments after the name appear to be default, minimum and maximum. DALDARA runs 0
            // to 23 to cover every colouring mode.
            this.AddParam("BBN", "60", "10", "100", "");
            this.AddParam("P1", "1", ".8", "3", "");
            this.AddParam("P2", "2", "1.8", "4", "");
            this.AddParam("TenkanPeriod", "9", "0", "100", "");
            this.AddParam("KijunPeriod", "26", "0", "100", "");
            this.AddParam("Chikou_Plt", "0", "0", "1", "");
            this.AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Builds every series in order, from the bands to the cloud, the price line, the Aroon
        /// votes and then the bar colours. It returns one package, so a series added here is drawn
        /// only if it is also placed in the final array.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so H, L, C and the indicator calls below all
            // work over the data passed in.
            DataProvider = DP;

            //Big Banded Cloud//
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over 60 bars, so the band centre lags price by both averages
            // plus the one-bar REF shift in MID.
            FormulaData Base = MA(MID, 60); Base.Name = "Base";
            // Multiplying by 1 leaves the 10-bar ATR values as they are. TR then averages them
            // over 60 bars, giving the unit of band width.
            FormulaData A = 1 * ATR(10); A.Name = "A";
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // Each band sits a fixed multiple of TR from Base. With Base 100 and TR 2, UB1 is
            // 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror these below
            // 100.
            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cen draws the Base values under its own name and style, so Base itself needs no plot
            // attributes.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            //Mini Cloud//
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // The negative offset passed to REF is the opposite sign of the positive shift used
            // for the Senkou lines.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK bound the Tenkan/Kijun band whichever line is on top. The big-cloud
            // fills and bar-colour mode 23 use them.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
            // Each bar shows the Tenkan/Kijun midpoint as it stood KIJUNPERIOD bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB give the bottom and top of the Senkou band, so the big-cloud tests
            // below need not know which Senkou line leads.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
            // Filled only where the lower edge of the Tenkan/Kijun band clears the top of the
            // Senkou band. Bars where the two bands overlap get neither this fill nor
            // bigCloudDown.
            FormulaData bigCloudUp = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); bigCloudUp.SetAttrs("Brush#307FFF00");
            FormulaData bigCloudDown = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); bigCloudDown.SetAttrs("Brush#30F4A460");
            FormulaData KSCloudUp = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); KSCloudUp.SetAttrs("Brush#300000FF");
            // Uses the same line pair as KSCloudUp with the opposite test. The two fills never
            // cover the same bar, and neither covers a bar where the Senkou lines are equal.
            FormulaData KSCloudDn = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); KSCloudDn.SetAttrs("Brush#30FF0000");
            FormulaData TKCloudUp = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); TKCloudUp.SetAttrs("Brush#3500FFFF");
            FormulaData TKCloudDn = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); TKCloudDn.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false); SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);

            //Price Line//
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn span the last two price-line values. With DD 101 and DD1 99, the band
            // runs from 99 to 101. Mode 22 colours bars against it.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);
            // The fill colour shows whether the price line rose or fell over the last bar. Bars
            // where DD equals DD1 get neither fill.
            FormulaData PLDUp = FILLRGN(DD > DD1, DD, DD1); PLDUp.SetAttrs("Brush#5000FF00");
            FormulaData PLDDn = FILLRGN(DD < DD1, DD, DD1); PLDDn.SetAttrs("Brush#80008000");

            //Aroon and BSL//
            FormulaData A1 = IF(FML("Aroon(6)[UP]") - FML("Aroon(6)[DOWN]") >= 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >= 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(FML("Aroon(18)[UP]") - FML("Aroon(18)[DOWN]") >= 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >= 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(FML("Aroon(54)[UP]") - FML("Aroon(54)[DOWN]") >= 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(FML("Aroon(66)[UP]") - FML("Aroon(66)[DOWN]") >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(FML("Aroon(72)[UP]") - FML("Aroon(72)[DOWN]") >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(FML("Aroon(78)[UP]") - FML("Aroon(78)[DOWN]") >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(FML("Aroon(84)[UP]") - FML("Aroon(84)[DOWN]") >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(FML("Aroon(90)[UP]") - FML("Aroon(90)[DOWN]") >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(FML("Aroon(96)[UP]") - FML("Aroon(96)[DOWN]") >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(FML("Aroon(102)[UP]") - FML("Aroon(102)[DOWN]") >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(FML("Aroon(108)[UP]") - FML("Aroon(108)[DOWN]") >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(FML("Aroon(114)[UP]") - FML("Aroon(114)[DOWN]") >= 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(FML("Aroon(120)[UP]") - FML("Aroon(120)[DOWN]") >= 0, 1, 0); A20.Name = "A20";
            // Twenty 0/1 votes times 5 scale Total to 0 to 100. For example, 13 up votes give 65.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Five-bar simple average of Total.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Compares Total with the prior bar: +1 if higher, -1 if lower, 0 if unchanged. With
            // Total at 65 after 60, BSL is 1.
            FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)); BSL.Name = "BSL";

            //Price Acropetal Clouds//
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // Bar-colour modes: DALDARA 1 colours by the change in Total against the prior bar, DALDARA 2
            // to 21 use the single vote A1 to A20 (DALDARA n reads A(n-1)), 22 uses the price-line
            // band and 23 the Tenkan/Kijun band. DALDARA 0 matches nothing, so no bar is coloured.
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
                              IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,
                              double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // The up-close series use a white brush and the down-close series fill with the
            // outline colour, so each mode shows close direction as hollow against solid bodies.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same mode tests as AA1, but for bars that closed down. AA1 and AA2 together cover
            // every bar the mode marks as bearish.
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
                              IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,
                              double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 use Total >= prior and A == 1, the exact complements of AA1 and AA2. So
            // for DALDARA 1 to 21 every bar with a prior close falls into exactly one of the four
            // series.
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
                              IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,
                              double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-close partner of AA3, with the blue brush giving the solid body.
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
                              IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
                              double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // For DALDARA 22 a close exactly on PLmn, below PLmx, is gold. The same rule applies to
            // MnTK under DALDARA 23.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same three zones against the Tenkan/Kijun band. With Tenkan 105 and
            // Kijun 102, a close of 103 falls in the gold zone and a close of 106 in the blue
            // zone.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value labels of all sixteen colour series. At any bar up to two of them
            // hold a value and the rest are NaN.
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);

            // Only series in this array are output. MID, Base, TR, the votes, Total and the other
            // intermediate series only feed the listed ones, so to show one on the chart it must
            // be added here.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen,
                LB1, LB2, LB3, LB4,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                bigCloudUp, bigCloudDown, KSCloudUp, KSCloudDn, TKCloudUp, TKCloudDn,
                DD, DD1, WD, PLDUp, PLDDn,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Display name of the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
