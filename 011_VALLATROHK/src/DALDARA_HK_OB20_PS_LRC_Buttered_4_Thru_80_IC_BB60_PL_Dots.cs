/*
 * Draws a price-chart overlay with five parts: a typical-price average with two pairs of
 * standard-deviation envelopes, Ichimoku lines with shaded clouds, short typical-price averages
 * with a fill between them, and price bars coloured by one rule chosen with DALDARA. Run builds
 * every series from the data provider in one pass and returns 37 of them. The rule inputs come
 * from twenty checks, one per period from 4 to 80 in steps of 4. Each check tests an LRC of the
 * close against a two-pole Butterworth filter of the open/close midpoint. Rule 1 follows the count
 * of bullish checks, rules 2 to 21 each follow one check, rule 22 tests the close against the DD
 * band, and rule 23 tests it against Tenkan and Kijun.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    /// <summary>
    /// The indicator is grouped under the "HK" category; its inputs are the public double fields
    /// below, registered in the constructor.
    /// </summary>
    [UserCategory("HK")]

    public class DALDARA_HK_OB20_PS_LRC_Buttered_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Window length for both the MID average and the STDP of the close that scales the
        /// envelopes.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner envelopes: with MID 100 and STDP 2, P1 of 1 gives HL 102 and LL
        /// 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer envelopes: the same MID 100 and STDP 2 with P2 of 2 give HL2
        /// 104 and LL2 96.
        /// </summary>
        public double P2;

        /// <summary>
        /// Window for the Tenkan high/low midpoint; it has no other use.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Besides the Kijun window, this value sets the shift of both Senkou lines, the Senkou B
        /// window (twice this value) and the Chikou offset.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// It is compared only with == 0, so any nonzero value, for example 0.5, turns the Chikou
        /// line on.
        /// </summary>
        public double CHIKOU_PLT; //ENTER AS 1 (YES) OR 0 (NO)
        /// <summary>
        /// Selects the bar-colouring rule by exact comparison with whole numbers, so a fractional
        /// value such as 2.5 matches no rule and leaves every bar uncoloured, the same as 0.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// AddParam order and default strings set the inputs: BBN 60, P1 1, P2 2, Tenkan 9, Kijun
        /// 26, Chikou off, DALDARA 2. DALDARA ranges from 0 to 23, and 0 leaves every bar uncoloured.
        /// </summary>
        public DALDARA_HK_OB20_PS_LRC_Buttered_4_Thru_80_IC_BB60_PL_Dots() { AddParam("BBN", "60", "10", "100", "", FormulaParamType.GENERAL); AddParam("P1", "1", ".8", "3", "", FormulaParamType.GENERAL); AddParam("P2", "2", "1.8", "4", "", FormulaParamType.GENERAL); AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.GENERAL); AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.GENERAL); AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.GENERAL); AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.GENERAL);}
        /// <summary>
        /// Builds all series as whole-chart expressions in the order they depend on one another,
        /// then returns only the plotted ones. The twenty filters, the checks, Total and the
        /// close-direction flags are not in the package; they reach the chart only through the AA
        /// series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series expression is built, so the prices used
            // below come from the provider passed in.
            DataProvider = DP;

            // The BBN-bar average of typical price (high+low+close)/3 is shifted back one bar, so
            // MID on each bar uses only earlier bars. The STDP terms on the next lines are not
            // shifted.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Each envelope is MID plus or minus its multiplier times the STDP of the close over
            // BBN bars. HL and LL use P1, and HL2 and LL2 use P2.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

            // Turning off the value text keeps the many plotted lines from crowding the chart with
            // labels; the same call is repeated for each later group.
            SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //////////////// ICHIMOKU Lines /////////

            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // own window. With the defaults, Tenkan spans 9 bars and Kijun 26.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT at 0 the line is NaN everywhere and draws nothing. Otherwise it is
            // the close with a negative offset of KIJUNPERIOD, the opposite direction of the
            // positive look-back shifts used elsewhere in Run.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

            // The lower and upper of Tenkan and Kijun feed FG1, FG2 and the DALDARA 23 rule.
            FormulaData MNTK = MIN(Tenkan, Kijun); MNTK.Name = "MnTK";
            FormulaData MXTK = MAX(Tenkan, Kijun); MXTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";

            // Senkou A is the Tenkan/Kijun average shifted back KIJUNPERIOD bars. With the default
            // of 26, the value on a bar comes from 26 bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Senkou B takes the high/low midpoint over twice KIJUNPERIOD and shifts it by
            // KIJUNPERIOD. With the default, that is a 52-bar window read 26 bars back.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            // The lower and upper Senkou lines bound the cloud, and FG1 and FG2 compare them with
            // MNTK and MXTK.
            FormulaData MNSAB = MIN(SenkouA, SenkouB); MNSAB.Name = "MnSAB";
            FormulaData MXSAB = MAX(SenkouA, SenkouB); MXSAB.Name = "MxSAB";

            FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";

            // FG1 shades from the lower of Tenkan/Kijun down to the cloud top only where both
            // lines are above the whole cloud. FG2 mirrors this where both lines are below the
            // cloud bottom. Where the lines overlap the cloud, neither FG1 nor FG2 fills.
            FormulaData FG1 = FILLRGN((MNTK > MXSAB), MNTK, MXSAB); FG1.SetAttrs("Brush#307FFF00");
            FormulaData FG2 = FILLRGN((MXTK < MNSAB), MXTK, MNSAB); FG2.SetAttrs("Brush#30F4A460");
            // The cloud takes one brush when Senkou A is higher and another when Senkou B is
            // higher. On bars where the two are equal, neither fill applies.
            FormulaData FG3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); FG3.SetAttrs("Brush#300000FF");
            FormulaData FG4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); FG4.SetAttrs("Brush#30FF0000");
            // The Tenkan/Kijun band is shaded in the same way, one brush per ordering, with no
            // fill on ties.
            FormulaData FG5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); FG5.SetAttrs("Brush#3500FFFF");
            FormulaData FG6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); FG6.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false);

            SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);

            // DD is the 3-bar typical-price average shifted one bar, and DD1 is DD one more bar
            // back. PLmx and PLmn give the band between them that the DALDARA 22 rule tests the close
            // against.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the 15-bar typical-price average shifted back one bar, plotted as a line only;
            // no rule or fill uses it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);

            // FG7 and FG8 shade between DD and DD1 with different brushes when DD is above or
            // below DD1; there is no fill on bars where they are equal.
            FormulaData FG7 = FILLRGN((DD > DD1), DD, DD1); FG7.SetAttrs("Brush#5000FF00");

            FormulaData FG8 = FILLRGN((DD < DD1), DD, DD1); FG8.SetAttrs("Brush#80008000");

            // Twenty filters of the open/close midpoint, where Bn uses period 4×n: B1 uses 4, B10
            // uses 40 and B20 uses 80. Each check below pairs a filter with the same period.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4); B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8); B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16); B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24); B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28); B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32); B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36); B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44); B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48); B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52); B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56); B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64); B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68); B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72); B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76); B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80); B20.Name = "B20";

            // Dn is true when the LRC of the close over the paired period is strictly above Bn,
            // and En when it is strictly below. On a bar where they are equal, both are false, so
            // that bar changes neither count.
            FormulaData D1 = (LRC(C, 4) > B1); D1.Name = "D1";
            FormulaData E1 = (LRC(C, 4) < B1); E1.Name = "E1";
            FormulaData D2 = (LRC(C, 8) > B2); D2.Name = "D2";
            FormulaData E2 = (LRC(C, 8) < B2); E2.Name = "E2";
            FormulaData D3 = (LRC(C, 12) > B3); D3.Name = "D3";
            FormulaData E3 = (LRC(C, 12) < B3); E3.Name = "E3";
            FormulaData D4 = (LRC(C, 16) > B4); D4.Name = "D4";
            FormulaData E4 = (LRC(C, 16) < B4); E4.Name = "E4";
            FormulaData D5 = (LRC(C, 20) > B5); D5.Name = "D5";
            FormulaData E5 = (LRC(C, 20) < B5); E5.Name = "E5";
            FormulaData D6 = (LRC(C, 24) > B6); D6.Name = "D6";
            FormulaData E6 = (LRC(C, 24) < B6); E6.Name = "E6";
            FormulaData D7 = (LRC(C, 28) > B7); D7.Name = "D7";
            FormulaData E7 = (LRC(C, 28) < B7); E7.Name = "E7";
            FormulaData D8 = (LRC(C, 32) > B8); D8.Name = "D8";
            FormulaData E8 = (LRC(C, 32) < B8); E8.Name = "E8";
            FormulaData D9 = (LRC(C, 36) > B9); D9.Name = "D9";
            FormulaData E9 = (LRC(C, 36) < B9); E9.Name = "E9";
            FormulaData D10 = (LRC(C, 40) > B10); D10.Name = "D10";
            FormulaData E10 = (LRC(C, 40) < B10); E10.Name = "E10";
            FormulaData D11 = (LRC(C, 44) > B11); D11.Name = "D11";
            FormulaData E11 = (LRC(C, 44) < B11); E11.Name = "E11";
            FormulaData D12 = (LRC(C, 48) > B12); D12.Name = "D12";
            FormulaData E12 = (LRC(C, 48) < B12); E12.Name = "E12";
            FormulaData D13 = (LRC(C, 52) > B13); D13.Name = "D13";
            FormulaData E13 = (LRC(C, 52) < B13); E13.Name = "E13";
            FormulaData D14 = (LRC(C, 56) > B14); D14.Name = "D14";
            FormulaData E14 = (LRC(C, 56) < B14); E14.Name = "E14";
            FormulaData D15 = (LRC(C, 60) > B15); D15.Name = "D15";
            FormulaData E15 = (LRC(C, 60) < B15); E15.Name = "E15";
            FormulaData D16 = (LRC(C, 64) > B16); D16.Name = "D16";
            FormulaData E16 = (LRC(C, 64) < B16); E16.Name = "E16";
            FormulaData D17 = (LRC(C, 68) > B17); D17.Name = "D17";
            FormulaData E17 = (LRC(C, 68) < B17); E17.Name = "E17";
            FormulaData D18 = (LRC(C, 72) > B18); D18.Name = "D18";
            FormulaData E18 = (LRC(C, 72) < B18); E18.Name = "E18";
            FormulaData D19 = (LRC(C, 76) > B19); D19.Name = "D19";
            FormulaData E19 = (LRC(C, 76) < B19); E19.Name = "E19";
            FormulaData D20 = (LRC(C, 80) > B20); D20.Name = "D20";
            FormulaData E20 = (LRC(C, 80) < B20); E20.Name = "E20";

            // An is 1 when fewer bars have passed since Dn than since En. For example, D1 true 3
            // bars ago and E1 true 7 bars ago gives 3 < 7, so A1 is 1. The last strict crossing
            // state therefore holds through later tied bars, and an equal count gives 0.
            FormulaData A1 = IF((BARSSINCE(D1) < BARSSINCE(E1)), 1, 0); A1.Name = "A1";
            FormulaData A2 = IF((BARSSINCE(D2) < BARSSINCE(E2)), 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((BARSSINCE(D3) < BARSSINCE(E3)), 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((BARSSINCE(D4) < BARSSINCE(E4)), 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((BARSSINCE(D5) < BARSSINCE(E5)), 1, 0); A5.Name = "A5";
            FormulaData A6 = IF((BARSSINCE(D6) < BARSSINCE(E6)), 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((BARSSINCE(D7) < BARSSINCE(E7)), 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((BARSSINCE(D8) < BARSSINCE(E8)), 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((BARSSINCE(D9) < BARSSINCE(E9)), 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((BARSSINCE(D10) < BARSSINCE(E10)), 1, 0); A10.Name = "A10";
            FormulaData A11 = IF((BARSSINCE(D11) < BARSSINCE(E11)), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((BARSSINCE(D12) < BARSSINCE(E12)), 1, 0); A12.Name = "A12";
            FormulaData A13 = IF((BARSSINCE(D13) < BARSSINCE(E13)), 1, 0); A13.Name = "A13";
            FormulaData A14 = IF((BARSSINCE(D14) < BARSSINCE(E14)), 1, 0); A14.Name = "A14";
            FormulaData A15 = IF((BARSSINCE(D15) < BARSSINCE(E15)), 1, 0); A15.Name = "A15";
            FormulaData A16 = IF((BARSSINCE(D16) < BARSSINCE(E16)), 1, 0); A16.Name = "A16";
            FormulaData A17 = IF((BARSSINCE(D17) < BARSSINCE(E17)), 1, 0); A17.Name = "A17";
            FormulaData A18 = IF((BARSSINCE(D18) < BARSSINCE(E18)), 1, 0); A18.Name = "A18";
            FormulaData A19 = IF((BARSSINCE(D19) < BARSSINCE(E19)), 1, 0); A19.Name = "A19";
            FormulaData A20 = IF((BARSSINCE(D20) < BARSSINCE(E20)), 1, 0); A20.Name = "A20";

            // Total is the number of bullish checks, so it ranges from 0 to 20; for example 13
            // bullish periods and 7 bearish give 13. It is not in the returned package and only
            // feeds the DALDARA 1 rule.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");



            // A close equal to the previous close counts as up, so Closeup and CloseDn never hold
            // together. This split decides between the hollow and filled variant of each colour.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";




            //////////////////////////////////////////////////////////////////////////////DOTS
            FormulaData AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same conditions as AA1 but for down closes. AA1 is drawn hollow with a white brush,
            // and AA2 is filled, both dark red.
            FormulaData AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // The bullish counterparts of AA1 and AA2 use Total >= its prior value, or An == 1, so
            // for a given DALDARA every up or down bar matches exactly one of AA1 to AA4.
            FormulaData AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-close counterpart of AA3, filled blue where AA3 is hollow.
            FormulaData AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold. When DD equals DD1, AA7 and AA8 take the
            // bar.
            FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // The DALDARA 23 rule works the same way against the lower and upper of Tenkan and Kijun;
            // a close exactly on MNTK, below MXTK, is gold.
            FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MNTK & Closeup, STOCK, NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MNTK & CloseDn, STOCK, NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MXTK & Closeup, STOCK, NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MXTK & CloseDn, STOCK, NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MNTK & CLOSE < MXTK & Closeup, STOCK, NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MNTK & CLOSE < MXTK & CloseDn, STOCK, NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The sixteen coloured-bar series also have their value text hidden, since at most one
            // value per bar is not NaN.
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);
            // The package order lists the bands first, then Ichimoku lines and fills, then DD,
            // DD1, WD and their fills, then AA1 to AA16. It holds 37 series, and the last argument
            // is an empty string.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FG1, FG2, FG3, FG4, FG5, FG6, DD, DD1, WD, FG7, FG8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");

        }

        /// <summary>
        /// The display name returned here is "Clouds"; it does not match the class name.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }


        /// <summary>
        /// No description text is given; the getter returns an empty string.
        /// </summary>
        public override string Description { get { return ""; } }



    }
}
