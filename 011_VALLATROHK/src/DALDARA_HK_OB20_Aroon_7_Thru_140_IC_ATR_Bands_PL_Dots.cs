/*
 * Builds a chart overlay from the provider's bars: volatility bands around a doubly smoothed
 * typical price, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions, short
 * price lines, and recoloured candles. Run reads the parameter values held in the public fields,
 * builds every series in dependency order and returns the drawable ones in a single package. The
 * candle colour is chosen by the DALDARA mode: modes 1 to 21 use twenty Aroon votes, 22 compares
 * the close with the price-line band, and 23 compares it with the Tenkan/Kijun band. In every
 * mode, the close against the prior close then picks a white-brush or a coloured-brush body.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;

    /// <summary>
    /// Each public field corresponds to one parameter registered in the constructor, and Run reads
    /// these as doubles, so periods and the mode are compared and passed as doubles.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Aroon_7_Thru_140_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window of the typical-price average that feeds the band centre; registered with 60, 10
        /// and 100.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// High/low window for Tenkan, registered with a default of 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways: as the Kijun window, as the shift of both Senkou lines, as the Chikou
        /// shift, and doubled as the SenkouB window, so the default 26 gives a 52-bar range.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// 0 makes Chikou all NaN; any other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared only against whole numbers from 1 to 23, so a fractional value such as 2.5
        /// matches no branch and all sixteen candle series stay NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven parameters whose values the fields carry.
        /// </summary>
        public DALDARA_HK_OB20_Aroon_7_Thru_140_IC_ATR_Bands_PL_Dots()
        {
            this.AddParam("BBN", "60", "10", "100");
            this.AddParam("P1", "1", ".8", "3");
            this.AddParam("P2", "2", "1.8", "4");
            this.AddParam("TenkanPeriod", "9", "0", "100");
            this.AddParam("KijunPeriod", "26", "0", "100");
            this.AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA picks the candle colouring mode: 1 to 21 use Aroon votes, 22 uses price lines,
            // 23 uses Tenkan/Kijun. DALDARA 0 matches no branch, so no candles are coloured.
            this.AddParam("DALDARA", "2", "0", "23");
        }

        /// <summary>
        /// Assigns the data provider before any series is built; the rest of the method only
        /// composes series and returns the drawable ones.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // Typical price averaged over BBN bars, then lagged one bar, so a bar's value rests
            // only on earlier bars.
            var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Smooths MID again over 60 bars, so with BBN at 60 the centre reflects roughly 120
            // bars plus the one-bar lag.
            var Base = MA(MID, 60); Base.Name = "Base";
            // A 60-bar average of the 10-bar ATR gives a slow-moving band unit; the factor 1
            // leaves ATR unchanged.
            var A = (1 * ATR(10)); A.Name = "A";
            var TR = MA(A, 60); TR.Name = "TR";

            // Bands sit at fixed multiples of TR around Base: with Base 100 and TR 2, UB1 to UB4
            // are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at 96.764, 94.764,
            // 91.5 and 86.3.
            var UB4 = (Base + (6.85 * TR)); UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            var UB3 = (Base + (4.25 * TR)); UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            var UB2 = (Base + (2.618 * TR)); UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            var UB1 = (Base + (1.618 * TR)); UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cloned, so the centre line carries its own name and style without restyling Base.
            var Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            var LB1 = (Base - (1.618 * TR)); LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            var LB2 = (Base - (2.618 * TR)); LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            var LB3 = (Base - (4.25 * TR)); LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            var LB4 = (Base - (6.85 * TR)); LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            // Midpoint of the highest high and lowest low over the window; a range of 100 to 110
            // gives 105. Kijun uses the same rule over KIJUNPERIOD.
            var Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2); Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            var Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2); Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // REF with a negative offset, the opposite sign to the other REF calls here, shifts
            // the close by KIJUNPERIOD bars.
            var Chikou = IF((CHIKOU_PLT == 0), NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

            // Ichimoku Kinkyou Hyo
            var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            // MnTK and MxTK bound the Tenkan/Kijun pair whatever their order; the fills and mode
            // 23 use these bounds.
            var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            var BLTK = ((Tenkan >= Kijun)); BLTK.Name = "BLTK";
            var BRTK = ((Tenkan < Kijun)); BRTK.Name = "BRTK";

            // Midpoint of Tenkan and Kijun, moved KIJUNPERIOD bars by REF.
            var SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Range midpoint over twice KIJUNPERIOD, moved by the same shift as SenkouA.
            var SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2), KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            var BLSAB = ((SenkouA >= SenkouB)); BLSAB.Name = "BLSAB";
            var BRSAB = ((SenkouA < SenkouB)); BRSAB.Name = "BRSAB";

            // FL1 shades only when the whole Tenkan/Kijun pair lies above the cloud: Tenkan 105,
            // Kijun 103, SenkouA 100 and SenkouB 98 give MnTK 103 > MxSAB 100, so 100 to 103 is
            // filled. FL2 is the mirror case below the cloud.
            var FL1 = FILLRGN(((MnTK > MxSAB)), MnTK, MxSAB); FL1.SetAttrs("Brush#307FFF00");
            var FL2 = FILLRGN(((MxTK < MnSAB)), MxTK, MnSAB); FL2.SetAttrs("Brush#30F4A460");
            // Strict comparisons colour the cloud by whichever span is on top, so equal spans get
            // no fill; FL5 and FL6 do the same for Tenkan against Kijun.
            var FL3 = FILLRGN(((SenkouA > SenkouB)), SenkouA, SenkouB); FL3.SetAttrs("Brush#300000FF");
            var FL4 = FILLRGN(((SenkouB > SenkouA)), SenkouA, SenkouB); FL4.SetAttrs("Brush#30FF0000");
            var FL5 = FILLRGN(((Tenkan > Kijun)), Tenkan, Kijun); FL5.SetAttrs("Brush#3500FFFF");
            var FL6 = FILLRGN(((Kijun > Tenkan)), Tenkan, Kijun); FL6.SetAttrs("Brush#30FF00FF");

            // Hides the value labels of the Ichimoku lines while still drawing them.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Price Lines
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD one bar earlier, so comparing DD with DD1 tells whether the lagged 3-bar average
            // rose.
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // Lagged 15-bar typical-price average, only drawn.
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

            // PLmn and PLmx bound the band for mode 22; when DD equals DD1 the band has zero
            // width.
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Green shading when DD rose and darker green when it fell; equal values get neither.
            var FL7 = FILLRGN(((DD > DD1)), DD, DD1); FL7.SetAttrs("Brush#5000FF00");
            var FL8 = FILLRGN(((DD < DD1)), DD, DD1); FL8.SetAttrs("Brush#80008000");

            // Aroon
            var A1 = IF(((FML("Aroon(7)[UP]") - FML("Aroon(7)[DOWN]")) >= 0), 1, 0); A1.Name = "A1";
            // Each vote is 1 when the named formula's UP line is at least its DOWN line, so a tie
            // votes 1; the twenty periods run from 7 to 140 in steps of 7.
            var A2 = IF(((FML("Aroon(14)[UP]") - FML("Aroon(14)[DOWN]")) >= 0), 1, 0); A2.Name = "A2";
            var A3 = IF(((FML("Aroon(21)[UP]") - FML("Aroon(21)[DOWN]")) >= 0), 1, 0); A3.Name = "A3";
            var A4 = IF(((FML("Aroon(28)[UP]") - FML("Aroon(28)[DOWN]")) >= 0), 1, 0); A4.Name = "A4";
            var A5 = IF(((FML("Aroon(35)[UP]") - FML("Aroon(35)[DOWN]")) >= 0), 1, 0); A5.Name = "A5";
            var A6 = IF(((FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]")) >= 0), 1, 0); A6.Name = "A6";
            var A7 = IF(((FML("Aroon(49)[UP]") - FML("Aroon(49)[DOWN]")) >= 0), 1, 0); A7.Name = "A7";
            var A8 = IF(((FML("Aroon(56)[UP]") - FML("Aroon(56)[DOWN]")) >= 0), 1, 0); A8.Name = "A8";
            var A9 = IF(((FML("Aroon(63)[UP]") - FML("Aroon(63)[DOWN]")) >= 0), 1, 0); A9.Name = "A9";
            var A10 = IF(((FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]")) >= 0), 1, 0); A10.Name = "A10";
            var A11 = IF(((FML("Aroon(77)[UP]") - FML("Aroon(77)[DOWN]")) >= 0), 1, 0); A11.Name = "A11";
            var A12 = IF(((FML("Aroon(84)[UP]") - FML("Aroon(84)[DOWN]")) >= 0), 1, 0); A12.Name = "A12";
            var A13 = IF(((FML("Aroon(91)[UP]") - FML("Aroon(91)[DOWN]")) >= 0), 1, 0); A13.Name = "A13";
            var A14 = IF(((FML("Aroon(98)[UP]") - FML("Aroon(98)[DOWN]")) >= 0), 1, 0); A14.Name = "A14";
            var A15 = IF(((FML("Aroon(105)[UP]") - FML("Aroon(105)[DOWN]")) >= 0), 1, 0); A15.Name = "A15";
            var A16 = IF(((FML("Aroon(112)[UP]") - FML("Aroon(112)[DOWN]")) >= 0), 1, 0); A16.Name = "A16";
            var A17 = IF(((FML("Aroon(119)[UP]") - FML("Aroon(119)[DOWN]")) >= 0), 1, 0); A17.Name = "A17";
            var A18 = IF(((FML("Aroon(126)[UP]") - FML("Aroon(126)[DOWN]")) >= 0), 1, 0); A18.Name = "A18";
            var A19 = IF(((FML("Aroon(133)[UP]") - FML("Aroon(133)[DOWN]")) >= 0), 1, 0); A19.Name = "A19";
            var A20 = IF(((FML("Aroon(140)[UP]") - FML("Aroon(140)[DOWN]")) >= 0), 1, 0); A20.Name = "A20";

            // Scales the vote count by 5 into 0 to 100: 13 votes give 65, and each flipped vote
            // moves Total by 5.
            var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Five-bar average of Total.
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // 1 when Total rose, -1 when it fell, 0 when unchanged.
            var BSL = IF((Total > REF(Total, 1)), 1, IF((Total < REF(Total, 1)), -1, 0)); BSL.Name = "BSL";

            // Closeup counts an equal close as up and CloseDn is strictly lower, so on a bar with
            // a prior close exactly one is true; every candle mode splits on this pair.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Mode 1 compares Total with the prior bar; modes 2 to 21 read a single vote, where
            // DALDARA n uses A(n-1), so DALDARA 2 reads Aroon(7) and DALDARA 21 reads Aroon(140). AA1 and AA2
            // paint bearish votes (vote 0 or Total falling).
            var AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK, NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same conditions as AA1 for lower closes, with a dark-red brush instead of white.
            var AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK, NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Bullish side: mode 1 uses >=, so an unchanged Total counts as bullish; Total at 65
            // on both bars paints AA3 or AA4. With a prior close and prior Total, exactly one of
            // AA1 to AA4 yields STOCK in modes 1 to 21.
            var AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK, NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Lower closes on the bullish side get a blue brush instead of white.
            var AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK, NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 splits close against the band between DD and DD1. A close exactly on
            // PLmn, below PLmx, is gold.
            var AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Closes below PLmn are red. AA5 and AA6 differ only in whether the close was up or
            // down.
            var AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Closes at or above PLmx are blue: with DD 101 and DD1 99, a close of 98 is red, 100
            // gold and 101 blue. If DD and DD1 are both 100, a close of 100 is blue and gold
            // cannot occur.
            var AA7 = IF((DALDARA == 22) & ((CLOSE >= PLmx)) & Closeup, STOCK, NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF((DALDARA == 22) & ((CLOSE >= PLmx)) & CloseDn, STOCK, NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold covers the half-open range from PLmn up to PLmx.
            var AA9 = IF((DALDARA == 22) & ((CLOSE >= PLmn) & (CLOSE < PLmx)) & Closeup, STOCK, NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF((DALDARA == 22) & ((CLOSE >= PLmn) & (CLOSE < PLmx)) & CloseDn, STOCK, NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same split against MnTK and MxTK; a close exactly on MnTK,
            // below MxTK, is gold.
            var AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Same split as mode 22 but against the Tenkan/Kijun bounds: Tenkan 105 and Kijun 103
            // make a close of 102 red, 104 gold and 105 blue.
            var AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold cannot occur when Tenkan equals Kijun, because MnTK then equals MxTK.
            var AA15 = IF((DALDARA == 23) & ((CLOSE >= MnTK) & (CLOSE < MxTK)) & Closeup, STOCK, NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF((DALDARA == 23) & ((CLOSE >= MnTK) & (CLOSE < MxTK)) & CloseDn, STOCK, NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value labels of all sixteen candle series.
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

            // Only the listed series are returned; MID, Base, A, TR, the band helpers, the votes
            // and Total are not returned and serve only to compute the listed ones.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FL1, FL2, FL3, FL4, FL5, FL6, DD, DD1, WD,
				FL7, FL8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
              }, "");
        }

        /// <summary>
        /// Display name; the description is empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
