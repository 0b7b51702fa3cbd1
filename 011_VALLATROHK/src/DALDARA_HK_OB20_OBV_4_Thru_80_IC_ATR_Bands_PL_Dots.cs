/*
 * Draws a price-chart overlay that Run builds in one pass from the data provider it is given. A
 * twice-smoothed typical price is the centre of eight bands spaced by an averaged ATR. Tenkan,
 * Kijun and two shifted spans form an Ichimoku cloud with six shaded regions, and short
 * typical-price averages give pivot lines with their own fills. A running OBV total is compared
 * with twenty averages of itself, and the DALDARA parameter decides whether that result, the pivot
 * band or the Tenkan-Kijun band sorts the price bars into sixteen coloured series. Each series is
 * built from ones made earlier in Run, and only the returned package reaches the chart.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    /// <summary>
    /// Chart indicator with four layers: ATR bands around a smoothed typical price, an Ichimoku
    /// cloud with shaded zones, short pivot lines, and price bars recoloured by the DALDARA mode. Only
    /// the series listed in the returned package are drawn. The OBV averages, the A flags and Total
    /// feed the bar colouring but are not drawn themselves.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_OBV_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Averaging period for the typical price behind MID, and so for the centre of every ATR
        /// band.
        /// </summary>
        public double BBN;

        public double P1;

        public double P2;

        /// <summary>
        /// Lookback for the highest high and lowest low that give Tenkan.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Used four ways in Run: as the Kijun lookback, as the shift of both Senkou spans, doubled
        /// as the SenkouB lookback, and as the Chikou offset. The default of 26 gives a 52-bar
        /// SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Zero makes every Chikou value NaN, so the line is not drawn. Any other value plots the
        /// shifted close.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Selects which AA series can hold bars. Values 1 to 23 each match one branch, and any
        /// other value leaves every AA series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Each parameter is registered with a name, a default and two range limits as strings. The
        /// default DALDARA of 2 colours bars against the 4-bar OBV average.
        /// </summary>
        public DALDARA_HK_OB20_OBV_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
            // The lower limit of 0 for both Ichimoku periods is only a range that is offered. Run
            // does not guard against a zero period.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            // With a default of 0, Chikou is hidden until this parameter is set to 1.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT);
        }

        /// <summary>
        /// Builds every series from the provider and returns the drawable ones. Nothing here is
        /// kept between calls. Each FormulaData is recomputed on every run.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any price series (H, L, C, CLOSE, VOL, STOCK) is used
            // below.
            DataProvider = DP;
            // Takes the BBN-bar mean of (H+L+C)/3 and shifts it back one bar, so the current bar
            // never affects its own band. For example, H=12, L=10 and C=11 give a typical price of
            // 11.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // A second 60-bar average over MID, so the band centre reacts slowly. Cen below is a
            // copy of this series.
            FormulaData PricBase = MA(MID, 60);
            PricBase.Name = "Base";
            // The 10-bar ATR, averaged over 60 bars into Trnz. Trnz is the unit that every band
            // offset is multiplied by.
            FormulaData torr = 1 * ATR(10);
            torr.Name = "A";
            FormulaData Trnz = MA(torr, 60);
            Trnz.Name = "TR";
            // Bands sit symmetrically around PricBase at 1.618, 2.618, 4.25 and 6.85 times Trnz.
            // With PricBase 100 and Trnz 2, UB1 is 103.236, LB1 is 96.764, UB4 is 113.7 and LB4 is
            // 86.3.
            FormulaData UB4 = (PricBase + 6.85 * Trnz);
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            // Each band hides its value text but is still drawn with the width and colour set just
            // above.
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = (PricBase + 4.25 * Trnz);
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = (PricBase + 2.618 * Trnz);
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = (PricBase + 1.618 * Trnz);
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // The centre line is a clone, so the name and style set here belong to a separate
            // series object and not to PricBase.
            FormulaData Cen = PricBase.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = (PricBase - 1.618 * Trnz);
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = (PricBase - 2.618 * Trnz);
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = (PricBase - 4.25 * Trnz);
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = (PricBase - 6.85 * Trnz);
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Tenkan is the midpoint of the period's highest high and lowest low. A 110 high and a
            // 100 low give 105. Kijun is the same calculation over KIJUNPERIOD.
            FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The close is referenced with a negative offset of KIJUNPERIOD. The IF makes the
            // whole series NaN when CHIKOU_PLT is 0.
            FormulaData Chikou = IF((CHIKOU_PLT == 0), Double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They set the
            // edges of the yellow and brown fills and the band tested in mode 23.
            FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";

            // On each bar, SenkouA holds the Tenkan-Kijun midpoint from KIJUNPERIOD bars earlier.
            // SenkouB holds the 2*KIJUNPERIOD high-low midpoint, shifted by the same amount.
            FormulaData SenkouA = (REF(((Tenkan + Kijun) / 2), KIJUNPERIOD));
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = (REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2), KIJUNPERIOD));
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top of the cloud and are used only by the two
            // fills that compare the Tenkan-Kijun pair with the cloud.
            FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB });
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB });
            MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";

            // Yellow shades the gap where even the lower of Tenkan and Kijun is above the cloud
            // top. Brown shades the gap where even the higher one is below the cloud bottom.
            FormulaData FillgYEL = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            FillgYEL.SetAttrs("Brush#307FFF00");
            FormulaData FillgBRN = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            FillgBRN.SetAttrs("Brush#30F4A460");
            // The blue and red fills cover the same area between the spans. Their conditions never
            // both hold, so at most one colour shows on a bar, and equal spans get no fill.
            FormulaData FillgBLU = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            FillgBLU.SetAttrs("Brush#300000FF");
            FormulaData FillgRED = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            FillgRED.SetAttrs("Brush#30FF0000");
            // Cyan and pink shade between Tenkan and Kijun according to which one is higher. Equal
            // values get no fill.
            FormulaData FilcCYN = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            FilcCYN.SetAttrs("Brush#3500FFFF");
            FormulaData FilcPNK = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            FilcPNK.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            // DD is the 3-bar typical-price mean shifted back one bar, and DD1 is DD one bar
            // earlier. WD does the same over 15 bars.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bracket the current and previous DD. For DD=101 and DD1=100 they are
            // 101 and 100, and the green fill applies. When DD equals DD1, neither fill applies.
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            FormulaData FillgGRN = FILLRGN((DD > DD1), DD, DD1);
            FillgGRN.SetAttrs("Brush#5000FF00");
            FormulaData FillgGRR = FILLRGN((DD < DD1), DD, DD1);
            FillgGRR.SetAttrs("Brush#80008000");


            // Signed volume (+VOL on a higher close, -VOL on a lower one, 0 when unchanged) is
            // summed with period 0 into the running OBV total. For example, closes of 10, 11, 11
            // and 10.5 with volumes 100, 200, 300 and 400 add +200, 0 and -400 after the first
            // bar.
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            OBV.Name = "OBV";
            OBV.SetAttrs("Width2");
            // Twenty OBV averages whose periods step by 4, from 4 up to 80. Mode n (2 to 21) reads
            // the flag built on period 4*(n-1).
            FormulaData M1 = MA(OBV, 4);
            M1.Name = "M1";
            FormulaData M2 = MA(OBV, 8);
            M2.Name = "M2";
            FormulaData M3 = MA(OBV, 12);
            M3.Name = "M3";
            FormulaData M4 = MA(OBV, 16);
            M4.Name = "M4";
            FormulaData M5 = MA(OBV, 20);
            M5.Name = "M5";
            FormulaData M6 = MA(OBV, 24);
            M6.Name = "M6";
            FormulaData M7 = MA(OBV, 28);
            M7.Name = "M7";
            FormulaData M8 = MA(OBV, 32);
            M8.Name = "M8";
            FormulaData M9 = MA(OBV, 36);
            M9.Name = "M9";
            FormulaData M10 = MA(OBV, 40);
            M10.Name = "M10";
            FormulaData M11 = MA(OBV, 44);
            M11.Name = "M11";
            FormulaData M12 = MA(OBV, 48);
            M12.Name = "M12";
            FormulaData M13 = MA(OBV, 52);
            M13.Name = "M13";
            FormulaData M14 = MA(OBV, 56);
            M14.Name = "M14";
            FormulaData M15 = MA(OBV, 60);
            M15.Name = "M15";
            FormulaData M16 = MA(OBV, 64);
            M16.Name = "M16";
            FormulaData M17 = MA(OBV, 68);
            M17.Name = "M17";
            FormulaData M18 = MA(OBV, 72);
            M18.Name = "M18";
            FormulaData M19 = MA(OBV, 76);
            M19.Name = "M19";
            FormulaData M20 = MA(OBV, 80);
            M20.Name = "M20";
            // A flag is 1 when OBV is at or above its average, so equality counts as strong.
            FormulaData A1 = IF(OBV >= M1, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(OBV >= M2, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(OBV >= M3, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(OBV >= M4, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(OBV >= M5, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(OBV >= M6, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(OBV >= M7, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(OBV >= M8, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(OBV >= M9, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(OBV >= M10, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(OBV >= M11, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(OBV >= M12, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(OBV >= M13, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(OBV >= M14, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(OBV >= M15, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(OBV >= M16, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(OBV >= M17, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(OBV >= M18, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(OBV >= M19, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(OBV >= M20, 1, 0);
            A20.Name = "A20";
            // Counts how many of the twenty averages OBV is at or above, from 0 to 20. Mode 1
            // marks a bar as weak when this count falls from the previous bar, for example from 15
            // to 14.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // An unchanged close counts as up. This keeps Closeup and CloseDn from overlapping, so
            // each colour pair never claims the same bar twice.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // DALDARA picks the colouring rule. DALDARA 1 compares Total with its previous bar. DALDARA 2 to
            // 21 test A1 to A20, so mode n uses the OBV average of period 4*(n-1); mode 2 uses the
            // 4-bar average. DALDARA 22 and 23 are handled by AA5 to AA16, and any other value,
            // including 0, leaves every AA series NaN so no bar is recoloured. AA1 to AA4 split
            // bars by weak (AA1, AA2) or strong (AA3, AA4) OBV, and by up or down close. An up
            // close gets a white body and a down close a filled one.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
                              IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
                              IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
                              IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
                              IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
                              IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
                              IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, 
                              IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,Double.NaN)
                              )))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // In each nested IF chain, only the branch whose DALDARA test matches can be true,
            // because DALDARA is fixed for the run. Every other bar falls through to NaN and draws
            // nothing in this series.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
                              IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, 
                              IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,Double.NaN)
                              )))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // The strong-OBV branches use Total >= previous Total or flag == 1, the exact
            // complements of the weak tests in AA1 and AA2. In modes 1 to 21, each bar therefore
            // lands in one of the four series.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
                              IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
                              IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
                              IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
                              IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
                              IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
                              IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, 
                              IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,Double.NaN)
                              )))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
                              IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, 
                              IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,Double.NaN)
                              )))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // Mode 22 tests the close against the band between the two pivot lines. Below PLmn is
            // red, at or above PLmx is blue, and between (or on PLmn) is gold. A close exactly on
            // PLmn, below PLmx, is gold. Mode 23 does the same against MnTK and MxTK.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, Double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold test includes PLmn and excludes PLmx, so with PLmn 100 and PLmx 101 an up
            // close of 100.5 goes to AA9 and an up close of 101 goes to AA7.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 follows the same three-way split as mode 22 and uses the same colours and
            // bodies.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, Double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Value text is hidden on all sixteen colour series, so only the recoloured bars show.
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



            // MID, OBV and the OBV averages never appear here. PLmn, PLmx, MnTK and MxTK take
            // effect only through the fills or colour modes that read them.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                FillgYEL, FillgBRN, FillgBLU, FillgRED, FilcCYN, FilcPNK, DD,DD1,WD,FillgGRN,FillgGRR,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,
                AA15,AA16
            }, "");

        }

        /// <summary>
        /// The display name returned is "Clouds", not the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// An empty description is returned.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

    }

}
