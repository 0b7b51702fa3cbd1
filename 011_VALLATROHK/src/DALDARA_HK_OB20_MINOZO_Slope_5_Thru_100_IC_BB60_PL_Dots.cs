/*
 * Builds a set of chart series from the bar data: a band around a shifted average of typical
 * price, Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded regions, the short
 * average lines DD, DD1 and WD, and sixteen colour series that redraw bars. The constructor
 * registers seven parameters. Run reads them through the matching upper-case fields, computes
 * every series in one pass and returns them in a single FormulaPackage. Helper series such as the
 * Tenkan/Kijun bounds, the DD/DD1 bounds and the count of rising exponential averages are not
 * returned; they only feed the fills and the colour rules. DALDARA selects one colour group, so
 * for any setting only AA1 to AA4, AA5 to AA10 or AA11 to AA16 can carry values.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart indicator that draws a typical-price band, an Ichimoku cloud, short penetration lines
    /// and bar colouring. The colouring rule is chosen by DALDARA.
    /// </summary>
    [UserCategory("HK")]

    public class DALDARA_HK_OB20_MINOZO_Slope_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Registers the seven inputs in the same order as the fields that Run reads. In every call
        /// the first number after the name lies between the next two.
        /// </summary>
        public DALDARA_HK_OB20_MINOZO_Slope_5_Thru_100_IC_BB60_PL_Dots()
        {
            // BBN is the window length for both the typical-price average and the STDP width of
            // the band.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Formula);
            // P1 and P2 scale the same STDP value into an inner and an outer band. Their ranges
            // overlap (0.8 to 3 and 1.8 to 4), so P2 can be set below P1, which swaps which pair
            // of lines lies outside.
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Formula);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Formula);            
            // Both periods may be 0 by their range. KijunPeriod also sets the SenkouB window
            // (twice its value) and the shift applied to SenkouA, SenkouB and Chikou.
            AddParam("TenkanPeriod", "9", "0","100", "", FormulaParamType.Formula);
            AddParam("KijunPeriod", "26", "0","100", "", FormulaParamType.Formula);
            // Chikou_Plt works as a switch in Run: 0 makes Chikou NaN on every bar, and any other
            // value draws the shifted close.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Formula);
            // DALDARA picks which colour series may draw. 1 compares Total with the previous bar, 2 to
            // 21 each test one slope flag, 22 uses the penetration lines and 23 uses Tenkan/Kijun.
            // Any other value, 0 included, leaves every AA series NaN, so no bars are coloured.
            AddParam("DALDARA", "2", "0","23", "", FormulaParamType.Formula);            
        }

        /// <summary>
        /// There is one field per parameter, named in upper case. Run reads all seven: BBN, P1 and
        /// P2 for the band, the two periods for the cloud, CHIKOU_PLT for Chikou and DALDARA for
        /// the colour rules.
        /// </summary>
        public double BBN,P1,P2,TENKANPERIOD,KIJUNPERIOD,CHIKOU_PLT,DALDARA;


        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must come first, because every price series used below (CLOSE, H, L, C, STOCK)
            // is read only after this assignment.
            DataProvider = DP;

            // 漲跌條件 Closeup: CLOSE>=REF(CLOSE,1), CloseDn:  CLOSE<REF(CLOSE,1)
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            // For any bar where both closes are numbers, exactly one of Closeup and CloseDn is
            // true. An unchanged close counts as up, so 100 after 100 is Closeup. Each pair of
            // colour series below differs only in which of these two it uses.
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            //1) Band Chart
            FormulaData AAAv = REF(MA((H + L + C) / (FormulaData)3, BBN), 1);
            // The centre is the BBN-bar mean of (H+L+C)/3 ending on the previous bar, so a bar's
            // own prices do not move its centre. With BBN 3 and typical prices 10, 11 and 12 on
            // the three bars before, AAAv is 11.
            AAAv.Name = "AAA";

            FormulaData MID = AAAv;
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The width uses STDP of CLOSE over BBN bars ending on the current bar, with no shift
            // like the centre's. With centre 11, STDP 0.5 and P1 1, HL is 11.5 and LL is 10.5.
            FormulaData HL = AAAv + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = AAAv - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // With the default P2 of 2 and the same numbers, HL2 is 12 and LL2 is 10, one
            // band-width outside HL and LL on each side.
            FormulaData HL2 = AAAv + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = AAAv - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Only the text labels are turned off here. The band lines are still returned in the
            // package.
            SETTEXTVISIBLE(AAAv, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);



            //2) Cloud
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / (FormulaData)2;
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. A 110 high and a 90 low give 100. Kijun below uses the same rule over
            // KIJUNPERIOD bars.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / (FormulaData)2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // A negative offset is passed to REF here, the opposite direction from the REF(...,1)
            // reads elsewhere. With the default Chikou_Plt of 0 the whole series is NaN.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
            // Fill1 and Fill2 and the three price zones used when DALDARA is 23.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // SenkouA is the Tenkan/Kijun midpoint taken KIJUNPERIOD bars back. Tenkan 100 and
            // Kijun 104 give 102, which appears on the bar KIJUNPERIOD later.
            FormulaData SenkouA = REF((Tenkan + Kijun) / (FormulaData)2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB uses a window twice as long as Kijun, which is 52 bars with the default 26,
            // and the same KIJUNPERIOD shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / (FormulaData)2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the lower and upper cloud edges on each bar. They are compared
            // with MnTK and MxTK in Fill1 and Fill2.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // Fill1 ~ Fill6
            FormulaData Fill1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            // Fill1 shades only where both Tenkan and Kijun lie above the whole cloud (MnTK >
            // MxSAB). Fill2 shades only where both lie below it. A bar where the two ranges
            // overlap gets neither.
            Fill1.SetAttrs("Brush#307FFF00");

            FormulaData Fill2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            Fill2.SetAttrs("Brush#30F4A460");

            // Fill3 and Fill4 pass the same two edges and differ only in the condition. Because
            // both tests are strict, a bar with SenkouA equal to SenkouB gets no cloud fill. Fill5
            // and Fill6 treat Tenkan and Kijun the same way.
            FormulaData Fill3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            Fill3.SetAttrs("Brush#300000FF");

            FormulaData Fill4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            Fill4.SetAttrs("Brush#30FF0000");

            FormulaData Fill5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            Fill5.SetAttrs("Brush#3500FFFF");

            FormulaData Fill6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            Fill6.SetAttrs("Brush#30FF00FF");

            // Labels are hidden for the cloud lines. Chikou is hidden here even when Chikou_Plt
            // draws it.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //3) Penetration
            FormulaData DD = REF(MA((H + L + C) / (FormulaData)3, 3), 1);
            // DD is the 3-bar mean of typical price ending on the previous bar. DD1 is that value
            // one bar earlier, and WD is the 15-bar mean with the same one-bar shift.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData WD = REF(MA((H + L + C) / (FormulaData)3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx2 and PLmn2 are the upper and lower of DD and DD1, so DD 101 and DD1 99 give 101
            // and 99. They are not returned; they only set the zones used when DALDARA is 22.
            FormulaData PLmx2 = MAX(DD, DD1);
            FormulaData PLmn2 = MIN(DD, DD1);
            PLmx2.Name = "PLmx";
            PLmn2.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Fill7 marks bars where DD rose from DD1, and Fill8 marks bars where it fell. An
            // unchanged DD gets neither fill.
            FormulaData Fill7 = FILLRGN(DD > DD1, DD, DD1);
            Fill7.SetAttrs("Brush#5000FF00");

            FormulaData Fill8 = FILLRGN(DD < DD1, DD, DD1);
            Fill8.SetAttrs("Brush#80008000");

            //4) Slope Indicator
            FormulaData EMA1 = EMA(C, 5);
            // The twenty EMAs of the close have periods 5, 10 and so on up to 100, so EMAn has
            // period 5n. Each SLOPEn is ROR of its EMA over 2, and only its sign is used below.
            EMA1.Name = "EMA1";

            FormulaData SLOPE1 = ROR(EMA1, 2);
            SLOPE1.Name = "SLOPE1";

            FormulaData EMA2 = EMA(C, 10);
            EMA2.Name = "EMA2";

            FormulaData SLOPE2 = ROR(EMA2, 2);
            SLOPE2.Name = "SLOPE2";

            FormulaData EMA3 = EMA(C, 15);
            EMA3.Name = "EMA3";

            FormulaData SLOPE3 = ROR(EMA3, 2);
            SLOPE3.Name = "SLOPE3";

            FormulaData EMA4 = EMA(C, 20);
            EMA4.Name = "EMA4";

            FormulaData SLOPE4 = ROR(EMA4, 2);
            SLOPE4.Name = "SLOPE4";

            FormulaData EMA5 = EMA(C, 25);
            EMA5.Name = "EMA5";

            FormulaData SLOPE5 = ROR(EMA5, 2);
            SLOPE5.Name = "SLOPE5";

            FormulaData EMA6 = EMA(C, 30);
            EMA6.Name = "EMA6";

            FormulaData SLOPE6 = ROR(EMA6, 2);
            SLOPE6.Name = "SLOPE6";

            FormulaData EMA7 = EMA(C, 35);
            EMA7.Name = "EMA7";

            FormulaData SLOPE7 = ROR(EMA7, 2);
            SLOPE7.Name = "SLOPE7";

            FormulaData EMA8 = EMA(C, 40);
            EMA8.Name = "EMA8";

            FormulaData SLOPE8 = ROR(EMA8, 2);
            SLOPE8.Name = "SLOPE8";

            FormulaData EMA9 = EMA(C, 45);
            EMA9.Name = "EMA9";

            FormulaData SLOPE9 = ROR(EMA9, 2);
            SLOPE9.Name = "SLOPE9";

            FormulaData EMA10 = EMA(C, 50);
            EMA10.Name = "EMA10";

            FormulaData SLOPE10 = ROR(EMA10, 2);
            SLOPE10.Name = "SLOPE10";

            FormulaData EMA11 = EMA(C, 55);
            EMA11.Name = "EMA11";

            FormulaData SLOPE11 = ROR(EMA11, 2);
            SLOPE11.Name = "SLOPE11";

            FormulaData EMA12 = EMA(C, 60);
            EMA12.Name = "EMA12";

            FormulaData SLOPE12 = ROR(EMA12, 2);
            SLOPE12.Name = "SLOPE12";

            FormulaData EMA13 = EMA(C, 65);
            EMA13.Name = "EMA13";

            FormulaData SLOPE13 = ROR(EMA13, 2);
            SLOPE13.Name = "SLOPE13";

            FormulaData EMA14 = EMA(C, 70);
            EMA14.Name = "EMA14";

            FormulaData SLOPE14 = ROR(EMA14, 2);
            SLOPE14.Name = "SLOPE14";

            FormulaData EMA15 = EMA(C, 75);
            EMA15.Name = "EMA15";

            FormulaData SLOPE15 = ROR(EMA15, 2);
            SLOPE15.Name = "SLOPE15";

            FormulaData EMA16 = EMA(C, 80);
            EMA16.Name = "EMA16";

            FormulaData SLOPE16 = ROR(EMA16, 2);
            SLOPE16.Name = "SLOPE16";

            FormulaData EMA17 = EMA(C, 85);
            EMA17.Name = "EMA17";

            FormulaData SLOPE17 = ROR(EMA17, 2);
            SLOPE17.Name = "SLOPE17";

            FormulaData EMA18 = EMA(C, 90);
            EMA18.Name = "EMA18";

            FormulaData SLOPE18 = ROR(EMA18, 2);
            SLOPE18.Name = "SLOPE18";

            FormulaData EMA19 = EMA(C, 95);
            EMA19.Name = "EMA19";

            FormulaData SLOPE19 = ROR(EMA19, 2);
            SLOPE19.Name = "SLOPE19";

            FormulaData EMA20 = EMA(C, 100);
            EMA20.Name = "EMA20";

            FormulaData SLOPE20 = ROR(EMA20, 2);
            SLOPE20.Name = "SLOPE20";

            // A1 to A20 turn each slope into a flag: 1 when SLOPEn is zero or more, otherwise 0. A
            // flat slope therefore counts as rising.
            FormulaData A1 = IF(SLOPE1 >= 0, 1, 0);
            A1.Name = "A1";

            FormulaData A2 = IF(SLOPE2 >= 0, 1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF(SLOPE3 >= 0, 1, 0);
            A3.Name = "A3";

            FormulaData A4 = IF(SLOPE4 >= 0, 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF(SLOPE5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF(SLOPE6 >= 0, 1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF(SLOPE7 >= 0, 1, 0);
            A7.Name = "A7";

            FormulaData A8 = IF(SLOPE8 >= 0, 1, 0);
            A8.Name = "A8";

            FormulaData A9 = IF(SLOPE9 >= 0, 1, 0);
            A9.Name = "A9";

            FormulaData A10 = IF(SLOPE10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF(SLOPE11 >= 0, 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF(SLOPE12 >= 0, 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF(SLOPE13 >= 0, 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF(SLOPE14 >= 0, 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF(SLOPE15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF(SLOPE16 >= 0, 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF(SLOPE17 >= 0, 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF(SLOPE18 >= 0, 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF(SLOPE19 >= 0, 1, 0);
            A19.Name = "A19";

            FormulaData A20 = IF(SLOPE20 >= 0, 1, 0);
            A20.Name = "A20";

            // Total counts the rising flags and so lies between 0 and 20. With thirteen of the
            // twenty slopes at or above zero, Total is 13. DALDARA 1 compares it with its previous
            // bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");



            //DALDARA 1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20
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
            // AA1 is the falling case on an up close. The nested IFs test DALDARA against one
            // value each, so at most one branch can match. DALDARA k from 2 to 21 tests flag
            // A(k-1), so the default of 2 uses A1, the 5-bar EMA. A match gives STOCK; otherwise
            // the value is NaN.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


            // AA1 to AA4 form a two-by-two split: flag 0 or 1 (for DALDARA 1, Total fell or did
            // not fall) against an up or down close. For DALDARA 1 with Total 12 after 14 and a
            // lower close, the bar goes to AA2. Total 14 after 14 counts as not falling and goes
            // to AA3 or AA4.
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
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            // AA3 is the rising case (A flag 1, or Total not below its previous value) on an up
            // close, drawn with a white body and a blue outline.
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
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            // AA4 is the rising case on a down close, filled blue. It and AA3 never both match,
            // because Closeup and CloseDn exclude each other.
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
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // With DALDARA 22 the close is compared with the lower and upper of DD and DD1. A close
            // exactly on PLmn2, below PLmx2, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn2 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // AA5 to AA10 split the close into three zones: below PLmn2, at or above PLmx2, and
            // between them. With PLmn2 99 and PLmx2 101, closes of 98, 100 and 101 fall into the
            // red, gold and blue zones. When DD equals DD1 the two bounds match, so the gold zone
            // is empty.
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn2 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx2 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx2 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn2 & CLOSE < PLmx2 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn2 & CLOSE < PLmx2 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // DALDARA 23 applies the same three-way split against MnTK and MxTK. A close exactly on
            // MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            // The Tenkan/Kijun zones follow the same rule. With Tenkan 100 and Kijun 104, a close
            // of 103 is gold and 104 is blue. When Tenkan equals Kijun, no close can be gold.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // 文字標籤全部關閉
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


            // These 37 series are all that is returned. MnTK, MxSAB, PLmx2, the slope flags and
            // Total feed the fills and colour rules but are not drawn themselves.
            return new FormulaPackage (new FormulaData[]
            {
                MID,HL,LL,HL2,LL2,
                Tenkan,Kijun,Chikou,SenkouA,SenkouB,
                Fill1,Fill2,Fill3,Fill4,Fill5,Fill6,
                DD,DD1,WD,Fill7,Fill8,
                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
            },"");
        }

        /// <summary>
        /// The display name is a fixed string. It does not include the class name or any parameter
        /// value.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
