/*
 * Builds one chart overlay from a single price feed. It draws a band around a lagged typical-price
 * average, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions between them,
 * and a short pivot pair. It then computes a money-flow index over twenty windows of 5 to 100 bars
 * and turns each into a vote at 50. The votes, or the pivot and Tenkan/Kijun ranges, decide the
 * colour of each price bar, and the DALDARA parameter chooses which rule applies. All the work
 * happens in Run, which reads the parameter fields declared by the constructor and returns the
 * drawn series in one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Money_Flow_Index_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count for two things: the average of the typical price (high + low + close) / 3
        /// behind MID, and the population standard deviation of the close that sets the band width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of that standard deviation for the inner band, HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer band, HL2 and LL2. With the defaults of 1 and 2, the outer band
        /// lies twice as far from MID as the inner one.
        /// </summary>
        public double P2;

        /// <summary>
        /// Bar count for the midpoint of the highest high and lowest low that forms Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Bar count for Kijun. It also sets the shift of the Senkou and Chikou lines, and twice
        /// its value is the Senkou B window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Any value other than 0 turns the Chikou line on. At 0 the line holds NaN on every bar.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Chooses the bar-colouring rule in Run: 1 to 21 use the money-flow votes, 22 the DD/DD1
        /// pivot range and 23 the Tenkan/Kijun range. Any other value, such as 0, matches no
        /// branch, so no bars are painted. It is compared with == as a double, so a fractional
        /// value also matches nothing.
        /// </summary>
        public double DALDARA;

       
        /// <summary>
        /// Declares the seven inputs with their defaults. The names match the fields above except
        /// for letter case in some of them, and Run reads only the fields.
        /// </summary>
        public DALDARA_HK_OB20_Money_Flow_Index_5_Thru_100_IC_BB60_PL_Dots()
        {
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            this.AddParam("P1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
            this.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);

            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            // Chikou defaults to 0, so the Chikou line is off unless this is changed.
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
            // The default of 2 colours bars by A1, the 5-bar money-flow vote.
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT);
        }

        /// <summary>
        /// Each FormulaData expression stands for a whole series across the bars. The statements
        /// below are therefore ordered only by which series each one uses, not bar by bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before the first price series, H, L, C or V, is read below.
            this.DataProvider = DP;

            FormulaData UP, DN, UP2, DN2;

            // Average of the typical price over BBN bars, shifted back one bar with REF. MID on a
            // bar therefore uses the average that ended at the previous bar.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The band width is not shifted: it is P1 times the population deviation of the close
            // over the BBN bars ending at the current bar. Example: MID 100, deviation 2, P1 1 and
            // P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
            UP = MID + P1 * STDP(CLOSE, BBN);
            UP.Name = "HL";
            UP.SetAttrs("Width2,ColorBlack");
            DN = MID - P1 * STDP(CLOSE, BBN);
            DN.Name = "LL";
            DN.SetAttrs("Width2,ColorBlack");
            UP2 = MID + P2 * STDP(CLOSE, BBN);
            UP2.Name = "HL2";
            UP2.SetAttrs("Width2,ColorBlack");
            DN2 = MID - P2 * STDP(CLOSE, BBN);
            DN2.Name = "LL2";
            DN2.SetAttrs("Width2,ColorBlack");
            // Hides the value text for the five band lines; they are still in the returned
            // package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(UP, false);
            SETTEXTVISIBLE(DN, false);
            SETTEXTVISIBLE(UP2, false);
            SETTEXTVISIBLE(DN2, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. For example, a
            // high of 110 and a low of 90 in that window give 100.
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            // The same midpoint over the KIJUNPERIOD window, 26 by default.
            FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");

            // Shifts the close by a negative count, the opposite direction from the positive REF
            // lags used elsewhere here. When CHIKOU_PLT is 0, the IF yields NaN instead.
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");

            // Per-bar lower and upper of Tenkan and Kijun. These feed CloudP, CloudN and the
            // DALDARA 23 colouring.
            FormulaData MNTK = MIN(new FormulaData[] { TENKAN, KIJUN });
            MNTK.Name = "MnTK";
            FormulaData MXTK = MAX(new FormulaData[] { TENKAN, KIJUN });
            MXTK.Name = "MxTK";
            (TENKAN >= KIJUN).Name = "BLTK";
            (TENKAN < KIJUN).Name = "BRTK";

            // Midpoint of Tenkan and Kijun shifted by KIJUNPERIOD bars. With the default of 26,
            // each bar shows the value computed 26 bars earlier.
            FormulaData SENKOUA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            SENKOUA.Name = "SenkouA";
            SENKOUA.SetAttrs("colorBlue");

            // Midpoint of the highest high and lowest low over twice the Kijun period, 52 bars by
            // default. It is shifted by the same KIJUNPERIOD as Senkou A.
            FormulaData SENKOUB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SENKOUB.Name = "SenkouB";
            SENKOUB.SetAttrs("Colorred");

            // Per-bar lower and upper of the two spans, used as the edges of CloudP and CloudN.
            FormulaData MNSAB = MIN(new FormulaData[] { SENKOUA, SENKOUB });
            MNSAB.Name = "MnSAB";
            FormulaData MXSAB = MAX(new FormulaData[] { SENKOUA, SENKOUB });
            MXSAB.Name = "MxSAB";
            (SENKOUA >= SENKOUB).Name = "BLSAB";
            (SENKOUA < SENKOUB).Name = "BRSAB";

            // Filled only where the lower of Tenkan and Kijun is above the upper span, meaning
            // both lines sit above both spans. The fill runs between MNTK and MXSAB.
            FormulaData CloudP = FILLRGN((MNTK > MXSAB), MNTK, MXSAB);
            CloudP.SetAttrs("Brush#307FFF00");

            // The mirror case: the upper of Tenkan and Kijun is below the lower span. The fill
            // runs between MXTK and MNSAB.
            FormulaData CloudN = FILLRGN((MXTK < MNSAB), MXTK, MNSAB);
            CloudN.SetAttrs("Brush#30F4A460");

            // Shades between the spans when A is above B, and CloudRed takes the opposite case.
            // When the spans are equal, neither condition holds and nothing is filled.
            FormulaData CloudBlue = FILLRGN((SENKOUA > SENKOUB), SENKOUA, SENKOUB);
            CloudBlue.SetAttrs("Brush#300000FF");

            FormulaData CloudRed = FILLRGN((SENKOUB > SENKOUA), SENKOUA, SENKOUB);
            CloudRed.SetAttrs("Brush#30FF0000");

            // Shades between Tenkan and Kijun in one of two colours, depending on which line is
            // higher. Equal values fill neither.
            FormulaData CrossUp = FILLRGN((TENKAN > KIJUN), TENKAN, KIJUN);
            CrossUp.SetAttrs("Brush#3500FFFF");

            FormulaData CrossDn = FILLRGN((KIJUN > TENKAN), TENKAN, KIJUN);
            CrossDn.SetAttrs("Brush#30FF00FF");

            // Hides the value text for the five Ichimoku lines.
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SENKOUA, false);
            SETTEXTVISIBLE(SENKOUB, false);

            // Three-bar average of the typical price, lagged one bar. DD1 lags it one bar more, so
            // the pair holds the last two values of that average.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar average of the typical price, also lagged one bar. It is drawn but feeds
            // no colour rule.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // Upper and lower of DD and DD1 on each bar. These bound the range used by DALDARA 22.
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Green fill when DD rose from DD1 and a second fill when it fell. An unchanged value
            // fills neither.
            FormulaData CloudG = FILLRGN((DD > DD1), DD, DD1);
            CloudG.SetAttrs("Brush#5000FF00");
            FormulaData CloudR = FILLRGN((DD < DD1), DD, DD1);
            CloudR.SetAttrs("Brush#80008000");



            /////////////////////////////////////////////////////MFI20 START

            FormulaData TP = (HIGH + LOW + CLOSE) / 3;
            TP.Name = "TP";
            // The previous bar's typical price; each bar's flow is classed by comparing against
            // it.
            FormulaData LTP = REF(TP, 1);
            LTP.Name = "LTP";
            // Raw money flow is typical price times volume.
            FormulaData MF = TP * V;
            MF.Name = "MF";
            // A bar whose typical price rose counts its flow as positive. One that stayed the same
            // or fell counts it as negative, so an unchanged bar adds to NMF and never to PMF.
            FormulaData PMF = IF((TP > LTP), MF, 0);
            PMF.Name = "PMF";
            FormulaData NMF = IF((TP <= LTP), MF, 0);
            NMF.Name = "NMF";

            // Each ratio averages positive and negative flow over the same window, 5 here, and
            // the window grows by 5 for each later ratio. A zero negative average gives an
            // infinite ratio, and MFI then works out to 100.
            FormulaData MR1 = MA(PMF, 5) / MA(NMF, 5);
            MR1.Name = "MR1";
            // Maps the ratio into 0 to 100. A ratio of 3, for example average positive flow 30
            // against 10, gives 100 - 100 / 4 = 75. A ratio of 1 gives exactly 50, and a zero
            // positive average gives 0.
            FormulaData MFI1 = 100 - 100 / (1 + MR1);
            MFI1.Name = "MFI1";

            FormulaData MR2 = MA(PMF, 10) / MA(NMF, 10);
            MR2.Name = "MR2";
            FormulaData MFI2 = 100 - 100 / (1 + MR2);
            MFI2.Name = "MFI2";

            FormulaData MR3 = MA(PMF, 15) / MA(NMF, 15);
            MR3.Name = "MR3";
            FormulaData MFI3 = 100 - 100 / (1 + MR3);
            MFI3.Name = "MFI3";

            FormulaData MR4 = MA(PMF, 20) / MA(NMF, 20);
            MR4.Name = "MR4";
            FormulaData MFI4 = 100 - 100 / (1 + MR4);
            MFI4.Name = "MFI4";

            FormulaData MR5 = MA(PMF, 25) / MA(NMF, 25);
            MR5.Name = "MR5";
            FormulaData MFI5 = 100 - 100 / (1 + MR5);
            MFI5.Name = "MFI5";

            FormulaData MR6 = MA(PMF, 30) / MA(NMF, 30);
            MR6.Name = "MR6";
            FormulaData MFI6 = 100 - 100 / (1 + MR6);
            MFI6.Name = "MFI6";

            FormulaData MR7 = MA(PMF, 35) / MA(NMF, 35);
            MR7.Name = "MR7";
            FormulaData MFI7 = 100 - 100 / (1 + MR7);
            MFI7.Name = "MFI7";

            FormulaData MR8 = MA(PMF, 40) / MA(NMF, 40);
            MR8.Name = "MR8";
            FormulaData MFI8 = 100 - 100 / (1 + MR8);
            MFI8.Name = "MFI8";

            FormulaData MR9 = MA(PMF, 45) / MA(NMF, 45);
            MR9.Name = "MR9";
            FormulaData MFI9 = 100 - 100 / (1 + MR9);
            MFI9.Name = "MFI9";

            FormulaData MR10 = MA(PMF, 50) / MA(NMF, 50);
            MR10.Name = "MR10";
            FormulaData MFI10 = 100 - 100 / (1 + MR10);
            MFI10.Name = "MFI10";

            FormulaData MR11 = MA(PMF, 55) / MA(NMF, 55);
            MR11.Name = "MR11";
            FormulaData MFI11 = 100 - 100 / (1 + MR11);
            MFI11.Name = "MFI11";

            FormulaData MR12 = MA(PMF, 60) / MA(NMF, 60);
            MR12.Name = "MR12";
            FormulaData MFI12 = 100 - 100 / (1 + MR12);
            MFI12.Name = "MFI12";

            FormulaData MR13 = MA(PMF, 65) / MA(NMF, 65);
            MR13.Name = "MR13";
            FormulaData MFI13 = 100 - 100 / (1 + MR13);
            MFI13.Name = "MFI13";

            FormulaData MR14 = MA(PMF, 70) / MA(NMF, 70);
            MR14.Name = "MR14";
            FormulaData MFI14 = 100 - 100 / (1 + MR14);
            MFI14.Name = "MFI14";

            FormulaData MR15 = MA(PMF, 75) / MA(NMF, 75);
            MR15.Name = "MR15";
            FormulaData MFI15 = 100 - 100 / (1 + MR15);
            MFI15.Name = "MFI15";

            FormulaData MR16 = MA(PMF, 80) / MA(NMF, 80);
            MR16.Name = "MR16";
            FormulaData MFI16 = 100 - 100 / (1 + MR16);
            MFI16.Name = "MFI16";

            FormulaData MR17 = MA(PMF, 85) / MA(NMF, 85);
            MR17.Name = "MR17";
            FormulaData MFI17 = 100 - 100 / (1 + MR17);
            MFI17.Name = "MFI17";

            FormulaData MR18 = MA(PMF, 90) / MA(NMF, 90);
            MR18.Name = "MR18";
            FormulaData MFI18 = 100 - 100 / (1 + MR18);
            MFI18.Name = "MFI18";

            FormulaData MR19 = MA(PMF, 95) / MA(NMF, 95);
            MR19.Name = "MR19";
            FormulaData MFI19 = 100 - 100 / (1 + MR19);
            MFI19.Name = "MFI19";

            FormulaData MR20 = MA(PMF, 100) / MA(NMF, 100);
            MR20.Name = "MR20";
            FormulaData MFI20 = 100 - 100 / (1 + MR20);
            MFI20.Name = "MFI20";


            // Each vote is 1 when its MFI is at or above 50, otherwise 0. An MFI of exactly 50
            // votes 1.
            FormulaData A1 = IF((MFI1 >= 50), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF((MFI2 >= 50), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((MFI3 >= 50), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((MFI4 >= 50), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((MFI5 >= 50), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((MFI6 >= 50), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((MFI7 >= 50), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((MFI8 >= 50), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((MFI9 >= 50), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((MFI10 >= 50), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((MFI11 >= 50), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((MFI12 >= 50), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((MFI13 >= 50), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((MFI14 >= 50), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((MFI15 >= 50), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((MFI16 >= 50), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((MFI17 >= 50), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((MFI18 >= 50), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((MFI19 >= 50), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF((MFI20 >= 50), 1, 0);
            A20.Name = "A20";


            // Counts the votes and scales by 10, giving 0 to 200 in steps of 10. For example, 13
            // windows at or above 50 give 130.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            FormulaData BSL = IF((Total > REF(Total, 1)), 1, IF((Total < REF(Total, 1)), -1, 0));
            BSL.Name = "BSL";

            // A close at or above the prior close counts as up. CloseDn is its exact complement,
            // so a flat close is treated as up and no bar is both.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";

            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // DALDARA values 2 to 21 pick one vote An = DALDARA - 1, so DALDARA 2 uses A1 and DALDARA 21 uses A20.
            // DALDARA 1 instead compares Total with the prior bar. Only the matching branch can paint,
            // and any other bar is NaN, so nothing is drawn for it.
            FormulaData AA1 = IF(((DALDARA == 1) & Total < REF(Total, 1) & Closeup), STOCK, IF(((DALDARA == 2) & A1 == 0 & Closeup), STOCK, IF(((DALDARA == 3) & A2 == 0 & Closeup), STOCK, IF(((DALDARA == 4) & A3 == 0 & Closeup), STOCK, IF(((DALDARA == 5) & A4 == 0 & Closeup), STOCK, IF(((DALDARA == 6) & A5 == 0 & Closeup), STOCK, IF(((DALDARA == 7) & A6 == 0 & Closeup), STOCK, IF(((DALDARA == 8) & A7 == 0 & Closeup), STOCK, IF(((DALDARA == 9) & A8 == 0 & Closeup), STOCK, IF(((DALDARA == 10) & A9 == 0 & Closeup), STOCK, IF(((DALDARA == 11) & A10 == 0 & Closeup), STOCK, IF(((DALDARA == 12) & A11 == 0 & Closeup), STOCK, IF(((DALDARA == 13) & A12 == 0 & Closeup), STOCK, IF(((DALDARA == 14) & A13 == 0 & Closeup), STOCK, IF(((DALDARA == 15) & A14 == 0 & Closeup), STOCK, IF(((DALDARA == 16) & A15 == 0 & Closeup), STOCK, IF(((DALDARA == 17) & A16 == 0 & Closeup), STOCK, IF(((DALDARA == 18) & A17 == 0 & Closeup), STOCK, IF(((DALDARA == 19) & A18 == 0 & Closeup), STOCK, IF(((DALDARA == 20) & A19 == 0 & Closeup), STOCK, IF(((DALDARA == 21) & A20 == 0 & Closeup), STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // Dark red outline with a white fill marks an up close under a zero vote, or under a
            // falling Total for DALDARA 1. AA2 uses the same outline, filled, for a down close.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // The same chain as AA1 with CloseDn in place of Closeup. A bar can therefore be in
            // AA1 or AA2 but never both.
            FormulaData AA2 = IF(((DALDARA == 1) & Total < REF(Total, 1) & CloseDn), STOCK, IF(((DALDARA == 2) & A1 == 0 & CloseDn), STOCK, IF(((DALDARA == 3) & A2 == 0 & CloseDn), STOCK, IF(((DALDARA == 4) & A3 == 0 & CloseDn), STOCK, IF(((DALDARA == 5) & A4 == 0 & CloseDn), STOCK, IF(((DALDARA == 6) & A5 == 0 & CloseDn), STOCK, IF(((DALDARA == 7) & A6 == 0 & CloseDn), STOCK, IF(((DALDARA == 8) & A7 == 0 & CloseDn), STOCK, IF(((DALDARA == 9) & A8 == 0 & CloseDn), STOCK, IF(((DALDARA == 10) & A9 == 0 & CloseDn), STOCK, IF(((DALDARA == 11) & A10 == 0 & CloseDn), STOCK, IF(((DALDARA == 12) & A11 == 0 & CloseDn), STOCK, IF(((DALDARA == 13) & A12 == 0 & CloseDn), STOCK, IF(((DALDARA == 14) & A13 == 0 & CloseDn), STOCK, IF(((DALDARA == 15) & A14 == 0 & CloseDn), STOCK, IF(((DALDARA == 16) & A15 == 0 & CloseDn), STOCK, IF(((DALDARA == 17) & A16 == 0 & CloseDn), STOCK, IF(((DALDARA == 18) & A17 == 0 & CloseDn), STOCK, IF(((DALDARA == 19) & A18 == 0 & CloseDn), STOCK, IF(((DALDARA == 20) & A19 == 0 & CloseDn), STOCK, IF(((DALDARA == 21) & A20 == 0 & CloseDn), STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 and AA4 take the opposite vote, An == 1, or for DALDARA 1 a Total that did not
            // fall. For DALDARA 1 to 21, the four series split bars by vote and close direction,
            // and no bar lands in two of them.
            FormulaData AA3 = IF(((DALDARA == 1) & Total >= REF(Total, 1) & Closeup), STOCK, IF(((DALDARA == 2) & A1 == 1 & Closeup), STOCK, IF(((DALDARA == 3) & A2 == 1 & Closeup), STOCK, IF(((DALDARA == 4) & A3 == 1 & Closeup), STOCK, IF(((DALDARA == 5) & A4 == 1 & Closeup), STOCK, IF(((DALDARA == 6) & A5 == 1 & Closeup), STOCK, IF(((DALDARA == 7) & A6 == 1 & Closeup), STOCK, IF(((DALDARA == 8) & A7 == 1 & Closeup), STOCK, IF(((DALDARA == 9) & A8 == 1 & Closeup), STOCK, IF(((DALDARA == 10) & A9 == 1 & Closeup), STOCK, IF(((DALDARA == 11) & A10 == 1 & Closeup), STOCK, IF(((DALDARA == 12) & A11 == 1 & Closeup), STOCK, IF(((DALDARA == 13) & A12 == 1 & Closeup), STOCK, IF(((DALDARA == 14) & A13 == 1 & Closeup), STOCK, IF(((DALDARA == 15) & A14 == 1 & Closeup), STOCK, IF(((DALDARA == 16) & A15 == 1 & Closeup), STOCK, IF(((DALDARA == 17) & A16 == 1 & Closeup), STOCK, IF(((DALDARA == 18) & A17 == 1 & Closeup), STOCK, IF(((DALDARA == 19) & A18 == 1 & Closeup), STOCK, IF(((DALDARA == 20) & A19 == 1 & Closeup), STOCK, IF(((DALDARA == 21) & A20 == 1 & Closeup), STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn), STOCK, IF(((DALDARA == 2) & A1 == 1 & CloseDn), STOCK, IF(((DALDARA == 3) & A2 == 1 & CloseDn), STOCK, IF(((DALDARA == 4) & A3 == 1 & CloseDn), STOCK, IF(((DALDARA == 5) & A4 == 1 & CloseDn), STOCK, IF(((DALDARA == 6) & A5 == 1 & CloseDn), STOCK, IF(((DALDARA == 7) & A6 == 1 & CloseDn), STOCK, IF(((DALDARA == 8) & A7 == 1 & CloseDn), STOCK, IF(((DALDARA == 9) & A8 == 1 & CloseDn), STOCK, IF(((DALDARA == 10) & A9 == 1 & CloseDn), STOCK, IF(((DALDARA == 11) & A10 == 1 & CloseDn), STOCK, IF(((DALDARA == 12) & A11 == 1 & CloseDn), STOCK, IF(((DALDARA == 13) & A12 == 1 & CloseDn), STOCK, IF(((DALDARA == 14) & A13 == 1 & CloseDn), STOCK, IF(((DALDARA == 15) & A14 == 1 & CloseDn), STOCK, IF(((DALDARA == 16) & A15 == 1 & CloseDn), STOCK, IF(((DALDARA == 17) & A16 == 1 & CloseDn), STOCK, IF(((DALDARA == 18) & A17 == 1 & CloseDn), STOCK, IF(((DALDARA == 19) & A18 == 1 & CloseDn), STOCK, IF(((DALDARA == 20) & A19 == 1 & CloseDn), STOCK, IF(((DALDARA == 21) & A20 == 1 & CloseDn), STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours by the pivot range PLmn..PLmx. A close exactly on PLmn, below PLmx,
            // is gold. With DD equal to DD1, a close at that value lands in AA7 or AA8 only.
            FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same split against the Tenkan/Kijun range MNTK..MXTK. A close
            // exactly on MNTK, below MXTK, is gold.
            FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MNTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MNTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MXTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MXTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MNTK & CLOSE < MXTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MNTK & CLOSE < MXTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value text for all sixteen bar-colouring series.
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

            // Returns the band, Ichimoku, pivot and bar-colouring series. The money-flow lines,
            // the votes, Total and range helpers such as MNTK and PLmn are not in the list; they
            // reach the chart only through the series built from them.
            return new FormulaPackage
            (
             new FormulaData[] {
             MID, UP, DN, UP2, DN2, TENKAN, KIJUN, CHIKOU, SENKOUA, SENKOUB, CloudP, CloudN, CloudBlue, CloudRed, CrossUp, CrossDn, DD, DD1, WD, CloudG, CloudR,
             AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
             }, ""
            );
        }

        #region Properties
        /// <summary>
        /// The long name returned here mentions only the clouds, not the money-flow colouring.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
