/*
 * Builds one chart overlay from bar prices: volatility bands around a lagged typical-price
 * average, an Ichimoku-style cloud with shaded regions, a pair of short lagged averages with a
 * shaded gap between them, and bar-colouring series. The constructor registers the numeric
 * parameters, and Run reads them with the high, low and close from the data provider to derive
 * every series bar by bar. Twenty bias flags, one per moving-average window from 3 to 60 in steps
 * of 3, are summed into a count. DALDARA then picks whether bars are coloured from that count,
 * from one flag, from the short averages or from the Tenkan/Kijun pair. Run returns only the
 * drawable series in a FormulaPackage, and the intermediate series feed them without being
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class whose public double fields hold the parameter values that Run reads when it
    /// builds its series.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Bias_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// All of these are doubles, so DALDARA and Chikou_Plt are matched with == against whole
        /// numbers below. A fractional DALDARA such as 2.5 equals none of the rule numbers.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Registers seven parameters, each with a default value followed by two bounds. DALDARA is
        /// bounded 0 to 23. Zero matches none of the rules 1 to 23, so all AA series stay NaN and
        /// no bar is coloured by them.
        /// </summary>
        public DALDARA_HK_OB20_Bias_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            // BBN sets the window of the typical-price average behind the band centre. At the
            // default 60, each centre value is the mean of (H+L+C)/3 over the 60 bars before the
            // current one.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            // KijunPeriod is used four ways below: as the Kijun window, as the forward offset of
            // Chikou, as the backward lag of both Senkou spans and, doubled, as the Senkou B
            // window.
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double); 
            // Chikou_Plt acts as a switch. At 0 the Chikou series is NaN on every bar, and any
            // other value draws it.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA chooses which bar-colouring rule the AA series follow.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, because the price series and functions used below read from this
            // provider.
            this.DataProvider = DP;

            // REF(..., 1) moves the average back one bar, so the current bar's own prices never
            // move the centre or the bands built on it.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Base is a copy of MID, so renaming it and deriving the bands from it leave MID's own
            // name and attributes as they are.
            FormulaData Base = MID.Clone();
            Base.Name = "Base";

            // The band unit is the 30-bar ATR, which TR then averages over 60 bars. A single
            // volatile bar therefore shifts TR only slightly.
            FormulaData A = ((FormulaData)1) * ATR(30);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // The bands sit symmetrically about Base at 1.618, 2.618, 4.25 and 6.85 times TR. With
            // Base 100 and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7. LB1 to LB4
            // mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen repeats Base as the drawn centre line, using the same width and colour that MID
            // was given.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Tenkan-sen (Conversion Line): (9-period High + 9-period low)/2
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Kijun-sen (Base Line): (26-period High + 26-period low)/2
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // Chikou Span (Lagging Span): Current closing price plotted 26 days in the past
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            // The negative offset makes each bar take the close from KIJUNPERIOD bars later. With
            // the default 26, the bar 26 places before the newest bar shows the newest close.
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK bound the Tenkan/Kijun pair. The DALDARA 23 bar colouring compares the
            // close against them.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Senkou Span A (Leading Span A): (Conversion Line + Base Line)/2
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            // A positive REF offset lags the span, so each bar shows the Tenkan/Kijun midpoint
            // from KIJUNPERIOD bars earlier. With defaults, the cloud under bar t comes from bar
            // t-26.
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Senkou Span B (Leading Span B): (52-period high + 52-period low)/2
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD))/2, KIJUNPERIOD);
            // Senkou B's high/low window is twice KijunPeriod, 52 at the default. It carries the
            // same KIJUNPERIOD lag as Senkou A.
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top edges of the cloud on each bar, whichever
            // span happens to be higher.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // RGN1 and RGN2 shade only when the whole Tenkan/Kijun pair clears the cloud. RGN1
            // fills when the lower line is above the cloud top, and RGN2 when the higher line is
            // below the cloud bottom. On bars where the pair overlaps the cloud, neither is
            // filled.
            FormulaData RGN1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            RGN1.SetAttrs("Brush#307FFF00");
            FormulaData RGN2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            RGN2.SetAttrs("Brush#30F4A460");
            // Each pair of fills from here on uses opposite strict tests. On a bar where the two
            // compared lines are equal, neither region of that pair is filled.
            FormulaData RGN3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            RGN3.SetAttrs("Brush#300000FF");
            FormulaData RGN4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            RGN4.SetAttrs("Brush#30FF0000");
            FormulaData RGN5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            RGN5.SetAttrs("Brush#3500FFFF");
            FormulaData RGN6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            RGN6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is the 3-bar mean of typical price ending on the previous bar, and DD1 is that
            // same value one bar further back. The pair therefore compares consecutive short
            // averages, and WD applies the same lag to a 15-bar mean.
            FormulaData odd = REF(MA((H + L + C) / 3, 3), 1);
            odd.Name = "DD";
            odd.SetAttrs("Width2,ColorDarkGreen");
            FormulaData odd1 = REF(odd, 1);
            odd1.Name = "DD1";
            odd1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData week = REF(MA((H + L + C) / 3, 15), 1);
            week.Name = "WD";
            week.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1, and rule 22 tests the close
            // against them. For example, DD 101 and DD1 99 give PLmx 101 and PLmn 99, whichever of
            // the two is newer.
            FormulaData PLmx = MAX(odd, odd1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(odd, odd1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(odd, false);
            SETTEXTVISIBLE(odd1, false);
            SETTEXTVISIBLE(week, false);
            // The gap between DD and DD1 takes one brush while DD is rising and another while it
            // is falling. Equal values fill neither region.
            FormulaData RGNY2G = FILLRGN((odd > odd1), odd, odd1);
            RGNY2G.SetAttrs("Brush#5000FF00");
            FormulaData RGNG2B = FILLRGN((odd < odd1), odd, odd1);
            RGNG2B.SetAttrs("Brush#80008000");

            // Each BIAS is the close's percentage distance from its n-bar average, with n running
            // 3, 6, and so on up to 60. A close of 105 against an average of 100 gives 5, and
            // against an average of 110 gives about -4.55.
            FormulaData BIAS1 = (CLOSE - MA(CLOSE, 3)) / MA(CLOSE, 3) * 100;
            BIAS1.Name = "BIAS1";
            FormulaData BIAS2 = (CLOSE - MA(CLOSE, 6)) / MA(CLOSE, 6) * 100;
            BIAS2.Name = "BIAS2";
            FormulaData BIAS3 = (CLOSE - MA(CLOSE, 9)) / MA(CLOSE, 9) * 100;
            BIAS3.Name = "BIAS3";
            FormulaData BIAS4 = (CLOSE - MA(CLOSE, 12)) / MA(CLOSE, 12) * 100;
            BIAS4.Name = "BIAS4";
            FormulaData BIAS5 = (CLOSE - MA(CLOSE, 15)) / MA(CLOSE, 15) * 100;
            BIAS5.Name = "BIAS5";
            FormulaData BIAS6 = (CLOSE - MA(CLOSE, 18)) / MA(CLOSE, 18) * 100;
            BIAS6.Name = "BIAS6";
            FormulaData BIAS7 = (CLOSE - MA(CLOSE, 21)) / MA(CLOSE, 21) * 100;
            BIAS7.Name = "BIAS7";
            FormulaData BIAS8 = (CLOSE - MA(CLOSE, 24)) / MA(CLOSE, 24) * 100;
            BIAS8.Name = "BIAS8";
            FormulaData BIAS9 = (CLOSE - MA(CLOSE, 27)) / MA(CLOSE, 27) * 100;
            BIAS9.Name = "BIAS9";
            FormulaData BIAS10 = (CLOSE - MA(CLOSE, 30)) / MA(CLOSE, 30) * 100;
            BIAS10.Name = "BIAS10";
            FormulaData BIAS11 = (CLOSE - MA(CLOSE, 33)) / MA(CLOSE, 33) * 100;
            BIAS11.Name = "BIAS11";
            FormulaData BIAS12 = (CLOSE - MA(CLOSE, 36)) / MA(CLOSE, 36) * 100;
            BIAS12.Name = "BIAS12";
            FormulaData BIAS13 = (CLOSE - MA(CLOSE, 39)) / MA(CLOSE, 39) * 100;
            BIAS13.Name = "BIAS13";
            FormulaData BIAS14 = (CLOSE - MA(CLOSE, 42)) / MA(CLOSE, 42) * 100;
            BIAS14.Name = "BIAS14";
            FormulaData BIAS15 = (CLOSE - MA(CLOSE, 45)) / MA(CLOSE, 45) * 100;
            BIAS15.Name = "BIAS15";
            FormulaData BIAS16 = (CLOSE - MA(CLOSE, 48)) / MA(CLOSE, 48) * 100;
            BIAS16.Name = "BIAS16";
            FormulaData BIAS17 = (CLOSE - MA(CLOSE, 51)) / MA(CLOSE, 51) * 100;
            BIAS17.Name = "BIAS17";
            FormulaData BIAS18 = (CLOSE - MA(CLOSE, 54)) / MA(CLOSE, 54) * 100;
            BIAS18.Name = "BIAS18";
            FormulaData BIAS19 = (CLOSE - MA(CLOSE, 57)) / MA(CLOSE, 57) * 100;
            BIAS19.Name = "BIAS19";
            FormulaData BIAS20 = (CLOSE - MA(CLOSE, 60)) / MA(CLOSE, 60) * 100;
            BIAS20.Name = "BIAS20";
            // Each flag is 1 when the close is at or above that window's average and 0 when it is
            // below. A BIAS of exactly 0 counts as 1.
            FormulaData A1 = IF((BIAS1 >= 0), ((FormulaData)1), ((FormulaData)0));
            A1.Name = "A1";
            FormulaData A2 = IF((BIAS2 >= 0), ((FormulaData)1), ((FormulaData)0));
            A2.Name = "A2";
            FormulaData A3 = IF((BIAS3 >= 0), ((FormulaData)1), ((FormulaData)0));
            A3.Name = "A3";
            FormulaData A4 = IF((BIAS4 >= 0), ((FormulaData)1), ((FormulaData)0));
            A4.Name = "A4";
            FormulaData A5 = IF((BIAS5 >= 0), ((FormulaData)1), ((FormulaData)0));
            A5.Name = "A5";
            FormulaData A6 = IF((BIAS6 >= 0), ((FormulaData)1), ((FormulaData)0));
            A6.Name = "A6";
            FormulaData A7 = IF((BIAS7 >= 0), ((FormulaData)1), ((FormulaData)0));
            A7.Name = "A7";
            FormulaData A8 = IF((BIAS8 >= 0), ((FormulaData)1), ((FormulaData)0));
            A8.Name = "A8";
            FormulaData A9 = IF((BIAS9 >= 0), ((FormulaData)1), ((FormulaData)0));
            A9.Name = "A9";
            FormulaData A10 = IF((BIAS10 >= 0), ((FormulaData)1), ((FormulaData)0));
            A10.Name = "A10";
            FormulaData A11 = IF((BIAS11 >= 0), ((FormulaData)1), ((FormulaData)0));
            A11.Name = "A11";
            FormulaData A12 = IF((BIAS12 >= 0), ((FormulaData)1), ((FormulaData)0));
            A12.Name = "A12";
            FormulaData A13 = IF((BIAS13 >= 0), ((FormulaData)1), ((FormulaData)0));
            A13.Name = "A13";
            FormulaData A14 = IF((BIAS14 >= 0), ((FormulaData)1), ((FormulaData)0));
            A14.Name = "A14";
            FormulaData A15 = IF((BIAS15 >= 0), ((FormulaData)1), ((FormulaData)0));
            A15.Name = "A15";
            FormulaData A16 = IF((BIAS16 >= 0), ((FormulaData)1), ((FormulaData)0));
            A16.Name = "A16";
            FormulaData A17 = IF((BIAS17 >= 0), ((FormulaData)1), ((FormulaData)0));
            A17.Name = "A17";
            FormulaData A18 = IF((BIAS18 >= 0), ((FormulaData)1), ((FormulaData)0));
            A18.Name = "A18";
            FormulaData A19 = IF((BIAS19 >= 0), ((FormulaData)1), ((FormulaData)0));
            A19.Name = "A19";
            FormulaData A20 = IF((BIAS20 >= 0), ((FormulaData)1), ((FormulaData)0));
            A20.Name = "A20";
            // Total counts how many of the twenty windows have the close at or above their
            // average, so it runs from 0 to 20. A close above every average from 3 to 30 bars but
            // below the ten longer ones gives 10.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn split bars by whether the close is at or above the previous
            // close or strictly below it. On any bar with a previous close exactly one of them
            // holds, and an unchanged close counts as up.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // DALDARA selects the colouring rule. 1 compares Total with the previous bar, and 2 to 21
            // use the single flag A(DALDARA-1), so DALDARA=2 reads the 3-bar bias. Any other value leaves
            // AA1 to AA4 NaN, so those bars are not drawn by these series.
            FormulaData AA1 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & (Closeup)), STOCK, IF(((DALDARA == 2) & (A1 == 0) & (Closeup)), STOCK, IF(((DALDARA == 3) & (A2 == 0) & (Closeup)), STOCK, IF(((DALDARA == 4) & (A3 == 0) & (Closeup)), STOCK, IF(((DALDARA == 5) & (A4 == 0) & (Closeup)), STOCK, IF(((DALDARA == 6) & (A5 == 0) & (Closeup)), STOCK, IF(((DALDARA == 7) & (A6 == 0) & (Closeup)), STOCK, IF(((DALDARA == 8) & (A7 == 0) & (Closeup)), STOCK, IF(((DALDARA == 9) & (A8 == 0) & (Closeup)), STOCK, IF(((DALDARA == 10) & (A9 == 0) & (Closeup)), STOCK, IF(((DALDARA == 11) & (A10 == 0) & (Closeup)), STOCK, IF(((DALDARA == 12) & (A11 == 0) & (Closeup)), STOCK, IF(((DALDARA == 13) & (A12 == 0) & (Closeup)), STOCK, IF(((DALDARA == 14) & (A13 == 0) & (Closeup)), STOCK, IF(((DALDARA == 15) & (A14 == 0) & (Closeup)), STOCK, IF(((DALDARA == 16) & (A15 == 0) & (Closeup)), STOCK, IF(((DALDARA == 17) & (A16 == 0) & (Closeup)), STOCK, IF(((DALDARA == 18) & (A17 == 0) & (Closeup)), STOCK, IF(((DALDARA == 19) & (A18 == 0) & (Closeup)), STOCK, IF(((DALDARA == 20) & (A19 == 0) & (Closeup)), STOCK, IF(((DALDARA == 21) & (A20 == 0) & (Closeup)), STOCK, double.NaN)))))))))))))))))))));
            // AA1 and AA2 take bars where Total fell or the chosen flag is 0, while AA3 and AA4
            // take bars where Total held or rose or the flag is 1. Each pair then splits into up
            // closes and down closes. Every IF tests a different DALDARA value, so at most one
            // branch can pass, and the nesting order does not change the result.
            AA1.Name = "AA1";
            // Every up-close series uses a white brush, and its down-close partner uses a solid
            // brush in the same outline colour. Bar direction therefore shows as hollow or filled,
            // and the rule's verdict shows as the colour.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // With DALDARA 11 the rule reads A10, the 30-bar window. A down close beneath that
            // average lands here and is drawn solid dark red.
            FormulaData AA2 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & (CloseDn)), STOCK, IF(((DALDARA == 2) & (A1 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 3) & (A2 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 4) & (A3 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 5) & (A4 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 6) & (A5 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 7) & (A6 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 8) & (A7 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 9) & (A8 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 10) & (A9 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 11) & (A10 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 12) & (A11 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 13) & (A12 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 14) & (A13 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 15) & (A14 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 16) & (A15 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 17) & (A16 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 18) & (A17 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 19) & (A18 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 20) & (A19 == 0) & (CloseDn)), STOCK, IF(((DALDARA == 21) & (A20 == 0) & (CloseDn)), STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Under rule 1, Total equal to the previous bar's Total goes to AA3 and AA4, not to
            // AA1 and AA2.
            FormulaData AA3 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & (Closeup)), STOCK, IF(((DALDARA == 2) & (A1 == 1) & (Closeup)), STOCK, IF(((DALDARA == 3) & (A2 == 1) & (Closeup)), STOCK, IF(((DALDARA == 4) & (A3 == 1) & (Closeup)), STOCK, IF(((DALDARA == 5) & (A4 == 1) & (Closeup)), STOCK, IF(((DALDARA == 6) & (A5 == 1) & (Closeup)), STOCK, IF(((DALDARA == 7) & (A6 == 1) & (Closeup)), STOCK, IF(((DALDARA == 8) & (A7 == 1) & (Closeup)), STOCK, IF(((DALDARA == 9) & (A8 == 1) & (Closeup)), STOCK, IF(((DALDARA == 10) & (A9 == 1) & (Closeup)), STOCK, IF(((DALDARA == 11) & (A10 == 1) & (Closeup)), STOCK, IF(((DALDARA == 12) & (A11 == 1) & (Closeup)), STOCK, IF(((DALDARA == 13) & (A12 == 1) & (Closeup)), STOCK, IF(((DALDARA == 14) & (A13 == 1) & (Closeup)), STOCK, IF(((DALDARA == 15) & (A14 == 1) & (Closeup)), STOCK, IF(((DALDARA == 16) & (A15 == 1) & (Closeup)), STOCK, IF(((DALDARA == 17) & (A16 == 1) & (Closeup)), STOCK, IF(((DALDARA == 18) & (A17 == 1) & (Closeup)), STOCK, IF(((DALDARA == 19) & (A18 == 1) & (Closeup)), STOCK, IF(((DALDARA == 20) & (A19 == 1) & (Closeup)), STOCK, IF(((DALDARA == 21) & (A20 == 1) & (Closeup)), STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & (CloseDn)), STOCK, IF(((DALDARA == 2) & (A1 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 3) & (A2 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 4) & (A3 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 5) & (A4 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 6) & (A5 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 7) & (A6 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 8) & (A7 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 9) & (A8 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 10) & (A9 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 11) & (A10 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 12) & (A11 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 13) & (A12 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 14) & (A13 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 15) & (A14 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 16) & (A15 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 17) & (A16 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 18) & (A17 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 19) & (A18 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 20) & (A19 == 1) & (CloseDn)), STOCK, IF(((DALDARA == 21) & (A20 == 1) & (CloseDn)), STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars by where the close sits against the two pivot values. Below PLmn
            // is red, at or above PLmx is blue, and strictly between them is gold.
            FormulaData AA5 = IF(((DALDARA == 22) & (CLOSE<PLmn) & (Closeup)), STOCK, double.NaN);
            // Boundary cases for rule 22: a close exactly at PLmn while PLmx is higher passes none
            // of AA5, AA7 or AA9, so that bar gets no colour from these series. When DD equals DD1
            // the gold band is empty, and a close at that shared value goes to AA7 or AA8.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(((DALDARA == 22) & (CLOSE<PLmn) & (CloseDn)), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(((DALDARA == 22) & (CLOSE>=PLmx) & (Closeup)), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(((DALDARA == 22) & (CLOSE >= PLmx) & (CloseDn)), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF(((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & (Closeup)), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & (CloseDn)), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 applies the same three-way split against the Tenkan/Kijun pair instead of the
            // pivot values.
            FormulaData AA11 = IF(((DALDARA == 23) & (CLOSE < MnTK) & (Closeup)), STOCK, double.NaN);
            // Rule 23 has the same boundaries. A close equal to the lower of Tenkan and Kijun
            // while the two differ lands in no series. When Tenkan equals Kijun, every close is
            // either below it (red) or at or above it (blue).
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(((DALDARA == 23) & (CLOSE < MnTK) & (CloseDn)), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & (Closeup)), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & (CloseDn)), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & (Closeup)), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & (CloseDn)), STOCK, double.NaN);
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

            // Only the series listed here are returned in the package. MID, Base, the BIAS values,
            // the flags, Total and the pivot bounds shape them without being returned themselves.
            return new FormulaPackage(new FormulaData[] {
                UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                RGN1, RGN2, RGN3, RGN4, RGN5, RGN6, odd, odd1, week, RGNY2G, RGNG2B,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Returns the fixed title Clouds, which differs from the class name.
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
