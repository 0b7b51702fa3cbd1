/*
 * Builds a price-chart overlay from one data provider. It draws bands scaled by ATR around a
 * smoothed typical-price line, the Tenkan, Kijun, Chikou and Senkou lines with shaded regions
 * between them, two short lagged typical-price lines, and sixteen bar-colouring series. The
 * constructor registers seven parameters, and Run reads the public fields that share their names.
 * Run stores the provider first, then builds each series from earlier ones in one top-down pass.
 * Twenty RWI_H/RWI_L window pairs become 0/1 flags and a count, and DALDARA chooses which of
 * these, or which price zone, colours the bars.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registers seven parameters in the constructor and overrides Run, LongName and Description;
    /// all chart output comes from the single FormulaPackage that Run returns.
    /// </summary>
    [UserCategory("HK")]

    public class DALDARA_HK_OB20_RWI_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Each public field shares its name, apart from case, with a parameter registered in the
        /// constructor (TENKANPERIOD and "TenkanPeriod", for example). BBN is the averaging length
        /// of the inner typical-price average behind MID.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD set the high/low windows for Tenkan and Kijun. KIJUNPERIOD
        /// also sets the lag of both Senkou lines, the shift of Chikou and, doubled, the SenkouB
        /// window.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// CHIKOU_PLT acts as a switch: 0 fills Chikou with NaN, and any other value plots the
        /// shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// DALDARA selects which of AA1 to AA16 can carry bars. The default of 2 colours from A1,
        /// the (2,4) window pair.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_OB20_RWI_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            // The arguments are the name, the default, the lower bound and the upper bound, all as
            // strings; for example, BBN starts at 60 and may range from 10 to 100.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any use of H, L, C or the series functions below, so
            // this assignment has to stay first in Run.
            DataProvider = DP;
            // Typical price (H+L+C)/3 is averaged over BBN bars and then lagged one bar, so a
            // bar's own prices never enter its MID value. A bar with H 12, L 8 and C 10
            // contributes a typical price of 10.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID over a fixed 60 bars, not BBN, so changing BBN alters only the
            // inner average. Every band and CEN is built on Base.
            FormulaData Base = MA(MID, 60);
            Base.Name = "Base";
            // A is the 10-bar ATR, and TR averages it over 60 bars; the factor of 1 leaves the ATR
            // values as they are.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // The bands are Base plus or minus TR times 1.618, 2.618, 4.25 and 6.85, and they are
            // symmetric about Base. With Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5
            // and UB4 113.7, while LB1 is 96.764 and LB4 86.3.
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
            // CEN carries the Base values so they can be plotted under their own name and style,
            // as the middle line between the upper and lower bands.
            FormulaData CEN = Base.Clone();
            CEN.Name = "Cen";
            CEN.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(CEN, false);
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
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars: a
            // high of 110 and a low of 90 give 100. Kijun below does the same over KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // With the switch on, the negated KIJUNPERIOD turns the shift around from the positive
            // lags that SenkouA and SenkouB use.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -(KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK bound the Tenkan/Kijun zone for the cloud fills and for DALDARA 23. When
            // the two lines are equal, the zone collapses to a single price.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun and lags the result by KIJUNPERIOD bars. With
            // Tenkan 100 and Kijun 96, the value 98 shows up 26 bars later under the default
            // period.
            FormulaData SenkouA = REF(((Tenkan + Kijun)/2), (KIJUNPERIOD));
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes the high/low midpoint over twice KIJUNPERIOD and lags it by
            // KIJUNPERIOD. With the default 26, that is a 52-bar window lagged 26 bars.
            FormulaData SenkouB = REF(((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2), (KIJUNPERIOD));
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and upper edges of the Senkou cloud, whichever of the
            // two lines happens to be on top.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // TKS shades only where the whole Tenkan/Kijun zone sits above the cloud top. With
            // Tenkan 105, Kijun 103 and Senkou lines at 100 and 101, MnTK 103 exceeds MxSAB 101,
            // so TKS fills. RTKS shades the mirror case, where the whole zone is below the cloud
            // bottom.
            FormulaData TKS = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            TKS.SetAttrs("Brush#307FFF00");
            FormulaData RTKS = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            RTKS.SetAttrs("Brush#30F4A460");
            // SUP and CL use strict comparisons, so a bar where SenkouA equals SenkouB gets
            // neither fill. TKU and TKD treat equal Tenkan and Kijun the same way.
            FormulaData SUP = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            SUP.SetAttrs("Brush#300000FF");
            FormulaData CL = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            CL.SetAttrs("Brush#30FF0000");
            FormulaData TKU = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            TKU.SetAttrs("Brush#3500FFFF");
            FormulaData TKD = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            TKD.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // DD and DD1 are the 3-bar typical price lagged by one and two bars. Their max and min
            // give the pivot zone used by DALDARA 22.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF((DD), 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same lagged typical-price average as DD, but over 15 bars; it is only
            // plotted and does not feed any colouring rule.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PLG fills between DD and DD1 where DD is above, and PLR where it is below. Equal
            // values get no fill.
            FormulaData PLG = FILLRGN((DD > DD1), DD, DD1);
            PLG.SetAttrs("Brush#5000FF00");
            FormulaData PLR = FILLRGN((DD < DD1), DD, DD1);
            PLR.SetAttrs("Brush#80008000");

            // Each window pair is passed to both RWI_H and RWI_L. The first pair is (2,4), and
            // every later pair steps by 4 up to (76,80), giving twenty pairs in all. The index of
            // each pair is the suffix shared by RWIH, RWIL and the A flag built from it.
            FormulaData RWIH1 = RWI_H(2, 4);
            RWIH1.Name = "RWIH1";
            RWIH1.SetAttrs("colorblue");
            FormulaData RWIL1 = RWI_L(2, 4);
            RWIL1.Name = "RWIL1";
            RWIL1.SetAttrs("colorred");
            FormulaData RWIH2 = RWI_H(4, 8);
            RWIH2.Name = "RWIH2";
            RWIH2.SetAttrs("colorblue");
            FormulaData RWIL2 = RWI_L(4, 8);
            RWIL2.Name = "RWIL2";
            RWIL2.SetAttrs("colorred");
            FormulaData RWIH3 = RWI_H(8, 12);
            RWIH3.Name = "RWIH3";
            RWIH3.SetAttrs("colorblue");
            FormulaData RWIL3 = RWI_L(8, 12);
            RWIL3.Name = "RWIL3";
            RWIL3.SetAttrs("colorred");
            FormulaData RWIH4 = RWI_H(12, 16);
            RWIH4.Name = "RWIH4";
            RWIH4.SetAttrs("colorblue");
            FormulaData RWIL4 = RWI_L(12, 16);
            RWIL4.Name = "RWIL4";
            RWIL4.SetAttrs("colorred");
            FormulaData RWIH5 = RWI_H(16, 20);
            RWIH5.Name = "RWIH5";
            RWIH5.SetAttrs("colorblue");
            FormulaData RWIL5 = RWI_L(16, 20);
            RWIL5.Name = "RWIL5";
            RWIL5.SetAttrs("colorred");
            FormulaData RWIH6 = RWI_H(20, 24);
            RWIH6.Name = "RWIH6";
            RWIH6.SetAttrs("colorblue");
            FormulaData RWIL6 = RWI_L(20, 24);
            RWIL6.Name = "RWIL6";
            RWIL6.SetAttrs("colorred");
            FormulaData RWIH7 = RWI_H(24, 28);
            RWIH7.Name = "RWIH7";
            RWIH7.SetAttrs("colorblue");
            FormulaData RWIL7 = RWI_L(24, 28);
            RWIL7.Name = "RWIL7";
            RWIL7.SetAttrs("colorred");
            FormulaData RWIH8 = RWI_H(28, 32);
            RWIH8.Name = "RWIH8";
            RWIH8.SetAttrs("colorblue");
            FormulaData RWIL8 = RWI_L(28, 32);
            RWIL8.Name = "RWIL8";
            RWIL8.SetAttrs("colorred");
            FormulaData RWIH9 = RWI_H(32, 36);
            RWIH9.Name = "RWIH9";
            RWIH9.SetAttrs("colorblue");
            FormulaData RWIL9 = RWI_L(32, 36);
            RWIL9.Name = "RWIL9";
            RWIL9.SetAttrs("colorred");
            FormulaData RWIH10 = RWI_H(36, 40);
            RWIH10.Name = "RWIH10";
            RWIH10.SetAttrs("colorblue");
            FormulaData RWIL10 = RWI_L(36, 40);
            RWIL10.Name = "RWIL10";
            RWIL10.SetAttrs("colorred");
            FormulaData RWIH11 = RWI_H(40, 44);
            RWIH11.Name = "RWIH11";
            RWIH11.SetAttrs("colorblue");
            FormulaData RWIL11 = RWI_L(40, 44);
            RWIL11.Name = "RWIL11";
            RWIL11.SetAttrs("colorred");
            FormulaData RWIH12 = RWI_H(44, 48);
            RWIH12.Name = "RWIH12";
            RWIH12.SetAttrs("colorblue");
            FormulaData RWIL12 = RWI_L(44, 48);
            RWIL12.Name = "RWIL12";
            RWIL12.SetAttrs("colorred");
            FormulaData RWIH13 = RWI_H(48, 52);
            RWIH13.Name = "RWIH13";
            RWIH13.SetAttrs("colorblue");
            FormulaData RWIL13 = RWI_L(48, 52);
            RWIL13.Name = "RWIL13";
            RWIL13.SetAttrs("colorred");
            FormulaData RWIH14 = RWI_H(52, 56);
            RWIH14.Name = "RWIH14";
            RWIH14.SetAttrs("colorblue");
            FormulaData RWIL14 = RWI_L(52, 56);
            RWIL14.Name = "RWIL14";
            RWIL14.SetAttrs("colorred");
            FormulaData RWIH15 = RWI_H(56, 60);
            RWIH15.Name = "RWIH15";
            RWIH15.SetAttrs("colorblue");
            FormulaData RWIL15 = RWI_L(56, 60);
            RWIL15.Name = "RWIL15";
            RWIL15.SetAttrs("colorred");
            FormulaData RWIH16 = RWI_H(60, 64);
            RWIH16.Name = "RWIH16";
            RWIH16.SetAttrs("colorblue");
            FormulaData RWIL16 = RWI_L(60, 64);
            RWIL16.Name = "RWIL16";
            RWIL16.SetAttrs("colorred");
            FormulaData RWIH17 = RWI_H(64, 68);
            RWIH17.Name = "RWIH17";
            RWIH17.SetAttrs("colorblue");
            FormulaData RWIL17 = RWI_L(64, 68);
            RWIL17.Name = "RWIL17";
            RWIL17.SetAttrs("colorred");
            FormulaData RWIH18 = RWI_H(68, 72);
            RWIH18.Name = "RWIH18";
            RWIH18.SetAttrs("colorblue");
            FormulaData RWIL18 = RWI_L(68, 72);
            RWIL18.Name = "RWIL18";
            RWIL18.SetAttrs("colorred");
            FormulaData RWIH19 = RWI_H(72, 76);
            RWIH19.Name = "RWIH19";
            RWIH19.SetAttrs("colorblue");
            FormulaData RWIL19 = RWI_L(72, 76);
            RWIL19.Name = "RWIL19";
            RWIL19.SetAttrs("colorred");
            FormulaData RWIH20 = RWI_H(76, 80);
            RWIH20.Name = "RWIH20";
            RWIH20.SetAttrs("colorblue");
            FormulaData RWIL20 = RWI_L(76, 80);
            RWIL20.Name = "RWIL20";
            RWIL20.SetAttrs("colorred");



            // Each A flag is 1 when the RWIH value is at least the RWIL value and 0 otherwise, so
            // a tie counts as 1. DALDARA 2 to 21 read these flags one at a time, and Total adds
            // them up.
            FormulaData A1 = IF((RWIH1 >= RWIL1), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF((RWIH2 >= RWIL2), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((RWIH3 >= RWIL3), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((RWIH4 >= RWIL4), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((RWIH5 >= RWIL5), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((RWIH6 >= RWIL6), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((RWIH7 >= RWIL7), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((RWIH8 >= RWIL8), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((RWIH9 >= RWIL9), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((RWIH10 >= RWIL10), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((RWIH11 >= RWIL11), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((RWIH12 >= RWIL12), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((RWIH13 >= RWIL13), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((RWIH14 >= RWIL14), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((RWIH15 >= RWIL15), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((RWIH16 >= RWIL16), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((RWIH17 >= RWIL17), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((RWIH18 >= RWIL18), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((RWIH19 >= RWIL19), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF((RWIH20 >= RWIL20), 1, 0);
            A20.Name = "A20";
            // Total ranges from 0 to 20. If 15 of the 20 windows are bullish, Total is 15. A drop
            // from 15 to 14 sends DALDARA 1 to the bearish colours AA1 and AA2.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup includes an unchanged close and CloseDn needs a strictly lower close. When
            // both closes are numbers, exactly one of the two holds, which decides between the
            // white-brush and filled-brush series of each colour.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // DALDARA picks one colouring rule. 1 compares Total with the previous bar. 2 through 21
            // read A1 through A20, so the offset is one (DALDARA 5 reads A4). 22 and 23 are handled by
            // AA5 to AA16. Any other value, including the default range floor of 0, leaves AA1 to
            // AA16 all NaN, so no bars are recoloured.
            FormulaData AA1 = IF(DALDARA == 1 & Total < (REF(Total, 1)) & (Closeup), STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 repeats the AA1 tests with CloseDn, so a bearish reading on a lower close draws
            // a filled dark red bar.
            FormulaData AA2 = IF(DALDARA == 1 & Total < (REF(Total, 1)) & (CloseDn), STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // For DALDARA 1, a flat Total (equal to the previous bar) counts as the rising case. This
            // mirrors the strict < test in AA1 and AA2.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= (REF(Total, 1)) & (Closeup), STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 is the bullish, lower-close case and draws a filled blue bar.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= (REF(Total, 1)) & (CloseDn), STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by where the close sits against the short pivot pair. Closing exactly
            // on PLmx counts as above (>=), while closing exactly on PLmn is gold.
            FormulaData AA5 = IF(DALDARA == 22 & (CLOSE < PLmn) & (Closeup), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & (CLOSE < PLmn) & (CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & (CLOSE >= PLmx) & (Closeup), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & (CLOSE >= PLmx) & (CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF(DALDARA == 22 & (CLOSE >= PLmn) & (CLOSE < PLmx) & (Closeup), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three-zone scheme as DALDARA 22, but against the Tenkan and Kijun
            // bounds instead of the pivot lines.
            FormulaData AA11 = IF(DALDARA == 23 & (CLOSE < MnTK) & (Closeup), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & (CLOSE < MnTK) & (CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & (CLOSE >= MxTK) & (Closeup), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & (CLOSE >= MxTK) & (CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & (CLOSE >= MnTK) & (CLOSE < MxTK) & (Closeup), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & (CLOSE >= MnTK) & (CLOSE < MxTK) & (CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text visibility is turned off for all sixteen colouring series, as was done earlier
            // for the bands, the Ichimoku lines and the pivot lines.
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

            // The package holds 41 series: the nine bands, five Ichimoku lines, six fills, DD,
            // DD1, WD, the two pivot fills, and AA1 to AA16. MID, Base, A, TR, the RWI series, the
            // A flags and Total are used only to compute these.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, TKS, RTKS, SUP, CL, TKU, TKD, DD, DD1, WD, PLG, PLR, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, string.Empty);
        }

        /// <summary>
        /// LongName returns the fixed display text "Clouds".
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
        /// <summary>
        /// Description returns an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
