/*
 * Builds one chart study from the price data given to Run: ATR bands around a doubly smoothed
 * typical-price mean, Tenkan/Kijun/Senkou lines with coloured fills, short-average PL dots, and a
 * 20-step momentum count. The constructor registers the parameters. Run reads the matching public
 * fields and never assigns them itself. All series are built in one pass inside Run. Many of them
 * (MID, BASE, TR, MNTK, PLmn, Total and others) exist only as inputs to later series. Only the
 * array passed to FormulaPackage at the end is returned. The DALDARA field decides which of the AA
 * bar series can hold STOCK values; the rest stay NaN.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart study drawing ATR bands around a lagged typical-price average, a cloud built from
    /// Tenkan/Kijun/Senkou lines, short and long PL dots, and price bars coloured by the rule
    /// picked with DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Momentum_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window of the typical-price mean behind MID, and so behind the centre of every band.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// HHV/LLV window for the Tenkan line.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// HHV/LLV window for Kijun. It is also the shift used by both Senkou lines and by Chikou.
        /// SenkouB doubles it for its own window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared only with 0. At 0 the Chikou series is all NaN; any other value plots the
        /// shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Every rule tests DALDARA with exact equality against a whole number from 1 to 23, so a
        /// fractional value such as 2.5 matches no rule and leaves all AA series NaN.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Each AddParam passes a display name and then three numeric strings. For BBN these are
        /// 60, 10 and 100.
        /// </summary>
        public DALDARA_HK_OB20_Momentum_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.NUMBER);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.NUMBER);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.NUMBER);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.NUMBER);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.NUMBER);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.NUMBER);
            // DALDARA picks the bar-colouring rule. 1 compares Total with the previous bar, 2 to 21
            // use A1 to A20, 22 uses the PL dots, and 23 uses the Tenkan/Kijun pair. Any other
            // value, including the default range's 0, leaves every AA series NaN, so no bars are
            // recoloured.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.NUMBER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since every expression below reads price series
            // such as H, L, C, CLOSE and STOCK.
            DataProvider = DP;
            //MID
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the BBN-bar mean of (H+L+C)/3, taken from one bar earlier. With BBN 60, the
            // value on bar t averages bars t-60 to t-1, so the current bar never feeds its own
            // centre.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            //Main 1st
            FormulaData BASE = MA(MID, 60);
            BASE.Name = "Base";
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            // TR is the 60-bar mean of the 10-bar ATR held in A. Every band offset is a multiple
            // of TR, so the band width follows volatility, not price level.
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // Bands sit at BASE plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. With BASE 100
            // and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror
            // them at 96.764, 94.764, 91.5 and 86.3.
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
            // CEN is the returned copy of BASE, drawn as the band centre. BASE itself is not in
            // the returned array.
            FormulaData CEN = BASE.Clone();
            CEN.Name = "Cen";
            CEN.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(CEN, false);

            // Lower bands use the same multipliers as UB1 to UB4 with the sign flipped, so each
            // pair is symmetric about BASE.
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
            //Main 2nd
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
            // high of 110 and a low of 100 give 105. Kijun below is the same over KIJUNPERIOD.
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");
            // The condition is on a scalar, so the choice is the same for every bar. The negative
            // shift reads the close KIJUNPERIOD bars later than each bar, the opposite direction
            // to the positive shifts used elsewhere.
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");
            // MNTK and MXTK are the lower and upper of Tenkan and Kijun. They are reused for the
            // cloud fills and by the DALDARA 23 rule.
            FormulaData MNTK = MIN(TENKAN, KIJUN);
            MNTK.Name = "MnTK";
            FormulaData MXTK = MAX(TENKAN, KIJUN);
            MXTK.Name = "MxTK";
            (TENKAN >= KIJUN).Name = "BLTK";
            (TENKAN < KIJUN).Name = "BRTK";

            // The Tenkan/Kijun midpoint, taken from KIJUNPERIOD bars earlier. With the default 26,
            // bar t shows the value computed at bar t-26.
            FormulaData SenkouA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Same midpoint formula over twice the Kijun window (52 bars at the default 26), with
            // the same KIJUNPERIOD shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Lower and upper of the two Senkou lines. Only the Tenkan/Kijun-versus-cloud fills
            // just below read them.
            FormulaData MNSAB = MIN(SenkouA, SenkouB);
            MNSAB.Name = "MnSAB";
            FormulaData MXSAB = MAX(SenkouA, SenkouB);
            MXSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";

            // Fills only where the lower of Tenkan and Kijun is above the top of the Senkou pair,
            // that is where both lines clear the whole cloud. FillBD is the mirror case, where
            // both lie under the cloud's bottom.
            FormulaData FillAC = FILLRGN(MNTK > MXSAB, MNTK, MXSAB);//LightGreen
            FillAC.SetAttrs("Brush#307FFF00");
            FormulaData FillBD = FILLRGN(MXTK < MNSAB, MXTK, MNSAB);//SandyBrown
            FillBD.SetAttrs("Brush#30F4A460");

            // FillEG and FillFH share the same two edges and differ only in which line is on top.
            // Where SenkouA equals SenkouB, neither condition holds and nothing is filled.
            FormulaData FillEG = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);//Blue
            FillEG.SetAttrs("Brush#300000FF");
            FormulaData FillFH = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);//Red
            FillFH.SetAttrs("Brush#30FF0000");

            // Same pattern for Tenkan against Kijun: cyan where Tenkan is higher, magenta where
            // Kijun is higher, and no fill where they are equal.
            FormulaData FillKJ = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN);//Cyan
            FillKJ.SetAttrs("Brush#3500FFFF");
            FormulaData FillLK = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN);//Magenta
            FillLK.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            //PL Dots
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is a 3-bar typical-price mean from one bar earlier. DD1 shifts DD one bar
            // further, so DD1 on bar t equals DD on bar t-1.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            // WD is the 15-bar version of the same lagged mean. It is only returned, and no rule
            // reads it.
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of the two dots. Only the DALDARA 22 rule
            // reads them.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            //Main Dots
            FormulaData Fillup = FILLRGN(DD > DD1, DD, DD1);//PALEGREEN;
            // Green fill where the dot rose from the previous bar (DD above DD1), dark fill where
            // it fell. When DD equals DD1, neither region is filled.
            Fillup.SetAttrs("Brush#5000FF00");
            FormulaData Filldn = FILLRGN(DD < DD1, DD, DD1);//DARKGREEN;
            Filldn.SetAttrs("Brush#80008000");

            //Main 3rd
            FormulaData MTM1 = CLOSE - REF(CLOSE, 4);
            // MTM1 to MTM20 are the close minus the close n bars back, with n stepping by 4 from 4
            // to 80. MTMk therefore looks back 4k bars.
            MTM1.Name = "MTM1";
            FormulaData MTM2 = CLOSE - REF(CLOSE, 8);
            MTM2.Name = "MTM2";
            FormulaData MTM3 = CLOSE - REF(CLOSE, 12);
            MTM3.Name = "MTM3";
            FormulaData MTM4 = CLOSE - REF(CLOSE, 16);
            MTM4.Name = "MTM4";
            FormulaData MTM5 = CLOSE - REF(CLOSE, 20);
            MTM5.Name = "MTM5";
            FormulaData MTM6 = CLOSE - REF(CLOSE, 24);
            MTM6.Name = "MTM6";
            FormulaData MTM7 = CLOSE - REF(CLOSE, 28);
            MTM7.Name = "MTM7";
            FormulaData MTM8 = CLOSE - REF(CLOSE, 32);
            MTM8.Name = "MTM8";
            FormulaData MTM9 = CLOSE - REF(CLOSE, 36);
            MTM9.Name = "MTM9";
            FormulaData MTM10 = CLOSE - REF(CLOSE, 40);
            MTM10.Name = "MTM10";
            FormulaData MTM11 = CLOSE - REF(CLOSE, 44);
            MTM11.Name = "MTM11";
            FormulaData MTM12 = CLOSE - REF(CLOSE, 48);
            MTM12.Name = "MTM12";
            FormulaData MTM13 = CLOSE - REF(CLOSE, 52);
            MTM13.Name = "MTM13";
            FormulaData MTM14 = CLOSE - REF(CLOSE, 56);
            MTM14.Name = "MTM14";
            FormulaData MTM15 = CLOSE - REF(CLOSE, 60);
            MTM15.Name = "MTM15";
            FormulaData MTM16 = CLOSE - REF(CLOSE, 64);
            MTM16.Name = "MTM16";
            FormulaData MTM17 = CLOSE - REF(CLOSE, 68);
            MTM17.Name = "MTM17";
            FormulaData MTM18 = CLOSE - REF(CLOSE, 72);
            MTM18.Name = "MTM18";
            FormulaData MTM19 = CLOSE - REF(CLOSE, 76);
            MTM19.Name = "MTM19";
            FormulaData MTM20 = CLOSE - REF(CLOSE, 80);
            MTM20.Name = "MTM20";

            FormulaData A1 = IF(MTM1 >= 0, 1, 0);
            // Each A flag is 1 when its momentum is zero or positive and 0 otherwise. A close
            // equal to the older close counts as 1.
            A1.Name = "A1";
            FormulaData A2 = IF(MTM2 >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(MTM3 >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(MTM4 >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(MTM5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(MTM6 >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(MTM7 >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(MTM8 >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(MTM9 >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(MTM10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(MTM11 >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(MTM12 >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(MTM13 >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(MTM14 >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(MTM15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(MTM16 >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(MTM17 >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(MTM18 >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(MTM19 >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(MTM20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            // Total counts the non-negative momenta, from 0 to 20. A close above its values 4 to
            // 40 bars back but below its values 44 to 80 bars back gives Total 10. Only the
            // DALDARA 1 rule reads Total.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
            // Five-bar mean of Total. Like Total, it is not among the returned series.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            //Signals
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            // Closeup and CloseDn are the two sides of the same comparison, so no bar can satisfy
            // both. An unchanged close counts as up.
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            //Breakout 1
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, NaN)))))))))))))))))))));
            // The nested IFs test one branch per DALDARA value. DALDARA 1 fires when Total fell
            // from the previous bar. DALDARA n from 2 to 21 fires when flag A(n-1) is 0; for
            // example, DALDARA 5 reads A4, that is CLOSE minus the close 16 bars back. Either case
            // also needs an up close. A matching bar gets STOCK, and any other bar gets NaN.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, NaN)))))))))))))))))))));
            // Same tests as AA1 but on a down close. AA1 and AA2 differ only in body brush (white
            // versus dark red) and share the dark red outline.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, NaN)))))))))))))))))))));
            // AA3 and AA4 take the opposite side of each test: Total not falling, or the chosen
            // flag equal to 1. Together with AA1 and AA2, this means each bar meets at most one of
            // the four conditions for any DALDARA from 1 to 21.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 splits bars by where the close sits against the PL dots. Below PLmn gives
            // red, at or above PLmx gives blue, and between (or on PLmn) gives gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN);
            // The three zones are disjoint, so a bar meets at most one of AA5 to AA10. With PLmn
            // 99 and PLmx 101, a close of 98 is red, 99 or 100 is gold and 101 is blue. When DD
            // equals DD1, the gold zone is empty.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three zones against MNTK and MXTK instead of the PL dots, with
            // the same equality edge at MNTK.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MNTK & Closeup, STOCK, NaN);
            // When Tenkan equals Kijun, MNTK and MXTK coincide and the gold zone (AA15, AA16)
            // cannot be met. Every bar then lands in red or blue.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MNTK & CloseDn, STOCK, NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MXTK & Closeup, STOCK, NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MXTK & CloseDn, STOCK, NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MNTK & CLOSE < MXTK & Closeup, STOCK, NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MNTK & CLOSE < MXTK & CloseDn, STOCK, NaN);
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
            // The array lists bands, Ichimoku lines, fills, dots and the sixteen AA bar series.
            // Series left out of it, such as MID, BASE, TR, MNTK, MXTK, PLmx, PLmn, Total and
            // TotalA, only serve as inputs.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, TENKAN, KIJUN, CHIKOU, SenkouA, SenkouB, FillAC, FillBD, FillEG, FillFH, FillKJ, FillLK, DD, DD1, WD, Fillup, Filldn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }

}
