/*
 * Builds a price-chart overlay from one data provider: ATR bands around a smoothed typical price,
 * Ichimoku-style lines with shaded clouds, short pivot lines, and bar colouring driven by
 * money-flow or price-position tests. The constructor registers the tunable parameters, and Run
 * reads them as fields. Run first derives intermediate series such as typical-price averages, ATR,
 * per-bar accumulation and twenty volume-weighted money-flow signs. It then combines them into
 * plotted lines, fill regions and sixteen AA series. The DALDARA parameter decides which AA series
 * can be non-NaN. Everything plotted is returned together in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Chaikin_Money_Flow_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Parameter fields read by Run. BBN is the window of the typical-price average behind the
        /// bands. TENKANPERIOD and KIJUNPERIOD set the midpoint windows and the cloud and Chikou
        /// shifts. A nonzero CHIKOU_PLT turns Chikou on, and DALDARA picks the colouring scheme.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;
        public DALDARA_HK_OB20_Chaikin_Money_Flow_5_Thru_100_IC_ATR_Bands_PL_Dots()
            : base()
        {
            // Each parameter is registered with three numeric strings. For DALDARA these are 2, 0
            // and 23, which span the scheme numbers that Run handles (1 to 23, with 0 giving no
            // recolouring).
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any formula below is built, so every series in this run is computed
            // against the provider passed in.
            DataProvider = DP;


            // MID is the BBN-bar average of (H+L+C)/3, read one bar back, so the current bar never
            // feeds its own band centre. With H 12, L 8 and C 10 the typical price is 10.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars and is the centre every band is offset
            // from.
            FormulaData Base = MA(MID, 60);
            Base.Name = "Base";
            // TR is a 60-bar average of the 10-bar ATR, so band width reacts slowly to volatility
            // changes.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // The bands are symmetric around Base at 1.618, 2.618, 4.25 and 6.85 times TR. With
            // Base 100 and TR 2: UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 96.764
            // down to LB4 86.3.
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
            // Cen plots the same values as Base under its own name and style.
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
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // For example, HHV 110 and LLV 100 give 105. Kijun is built the same way over
            // KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT 0 the whole series is NaN and draws nothing. Otherwise it is the
            // close shifted by minus KIJUNPERIOD, the opposite direction to the Senkou shifts.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun per bar. They are used by
            // the fills and by DALDARA 23, not plotted.
            FormulaData MnTK = MIN(new[]{Tenkan,Kijun});
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new[]{Tenkan,Kijun});
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // SenkouA is the Tenkan/Kijun average shifted by KIJUNPERIOD bars. With the default
            // 26, each bar shows the value from 26 bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB uses a window of twice KIJUNPERIOD (52 by default) and then the same
            // KIJUNPERIOD shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(new[]{SenkouA,SenkouB});
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new[]{SenkouA,SenkouB});
            MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            // FR1 shades only where even the lower of Tenkan and Kijun sits above the higher
            // Senkou line. FR2 is the mirror case, where both lines are below the cloud. When the
            // lines overlap the cloud, neither fill applies.
            FormulaData FR1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            FR1.SetAttrs("Brush#307FFF00");
            FormulaData FR2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            FR2.SetAttrs("Brush#30F4A460");
            // FR3 and FR4 colour the cloud by which Senkou line is on top, and FR5 and FR6 do the
            // same for Tenkan versus Kijun. Equal values satisfy neither strict test, so that bar
            // is unshaded.
            FormulaData FR3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            FR3.SetAttrs("Brush#300000FF");
            FormulaData FR4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            FR4.SetAttrs("Brush#30FF0000");
            FormulaData FR5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            FR5.SetAttrs("Brush#3500FFFF");
            FormulaData FR6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            FR6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // DD is a 3-bar typical-price average read one bar back, and DD1 is that same line one
            // further bar back. Their gap is the band that PLmx and PLmn bound.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the 15-bar counterpart of DD. It is plotted only and feeds no test below.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the band between the two pivot lines that DALDARA 22 tests the close
            // against.
            FormulaData PLmx = MAX(new[]{DD,DD1});
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new[]{DD,DD1});
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // DDR1 shades while DD is above DD1 and DDR2 while it is below. On bars where they are
            // equal, nothing is filled.
            FormulaData DDR1 = FILLRGN((DD > DD1), DD, DD1);
            DDR1.SetAttrs("Brush#5000FF00");
            FormulaData DDR2 = FILLRGN((DD < DD1), DD, DD1);
            DDR2.SetAttrs("Brush#80008000");
            FormulaData D = HIGH - LOW;
            D.Name = "D";
            // Per-bar accumulation: the close's position in the range times volume. For H 10, L 8,
            // C 9.5 and VOL 1000, this is (1.5 - 0.5) / 2 * 1000 = 500. A bar with no range (H
            // equals L) gets 0 instead of dividing by zero.
            FormulaData ADD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL);
            ADD.Name = "AD";
            // Volume averages over twenty windows from 5 to 100 in steps of 5. MVn pairs with an
            // accumulation average of the same length in An.
            FormulaData MV1 = MA(VOL, 5);
            MV1.Name = "MV1";
            FormulaData MV2 = MA(VOL, 10);
            MV2.Name = "MV2";
            FormulaData MV3 = MA(VOL, 15);
            MV3.Name = "MV3";
            FormulaData MV4 = MA(VOL, 20);
            MV4.Name = "MV4";
            FormulaData MV5 = MA(VOL, 25);
            MV5.Name = "MV5";
            FormulaData MV6 = MA(VOL, 30);
            MV6.Name = "MV6";
            FormulaData MV7 = MA(VOL, 35);
            MV7.Name = "MV7";
            FormulaData MV8 = MA(VOL, 40);
            MV8.Name = "MV8";
            FormulaData MV9 = MA(VOL, 45);
            MV9.Name = "MV9";
            FormulaData MV10 = MA(VOL, 50);
            MV10.Name = "MV10";
            FormulaData MV11 = MA(VOL, 55);
            MV11.Name = "MV11";
            FormulaData MV12 = MA(VOL, 60);
            MV12.Name = "MV12";
            FormulaData MV13 = MA(VOL, 65);
            MV13.Name = "MV13";
            FormulaData MV14 = MA(VOL, 70);
            MV14.Name = "MV14";
            FormulaData MV15 = MA(VOL, 75);
            MV15.Name = "MV15";
            FormulaData MV16 = MA(VOL, 80);
            MV16.Name = "MV16";
            FormulaData MV17 = MA(VOL, 85);
            MV17.Name = "MV17";
            FormulaData MV18 = MA(VOL, 90);
            MV18.Name = "MV18";
            FormulaData MV19 = MA(VOL, 95);
            MV19.Name = "MV19";
            FormulaData MV20 = MA(VOL, 100);
            MV20.Name = "MV20";
            // MA(ADD,5)/MA(VOL,5) equals the 5-bar sum of ADD over the 5-bar sum of VOL, and only
            // its sign is kept. A1 is 1 when that ratio is zero or positive and 0 when negative. A
            // zero volume average counts as 1.
            FormulaData A1 = IF(IF(MV1 == 0, 0, MA(ADD, 5) / MV1) >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(IF(MV2 == 0, 0, MA(ADD, 10) / MV2) >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(IF(MV3 == 0, 0, MA(ADD, 15) / MV3) >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(IF(MV4 == 0, 0, MA(ADD, 20) / MV4) >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(IF(MV5 == 0, 0, MA(ADD, 25) / MV5) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(IF(MV6 == 0, 0, MA(ADD, 30) / MV6) >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(IF(MV7 == 0, 0, MA(ADD, 35) / MV7) >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(IF(MV8 == 0, 0, MA(ADD, 40) / MV8) >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(IF(MV9 == 0, 0, MA(ADD, 45) / MV9) >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(IF(MV10 == 0, 0, MA(ADD, 50) / MV10) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(IF(MV11 == 0, 0, MA(ADD, 55) / MV11) >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(IF(MV12 == 0, 0, MA(ADD, 60) / MV12) >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(IF(MV13 == 0, 0, MA(ADD, 65) / MV13) >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(IF(MV14 == 0, 0, MA(ADD, 70) / MV14) >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(IF(MV15 == 0, 0, MA(ADD, 75) / MV15) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(IF(MV16 == 0, 0, MA(ADD, 80) / MV16) >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(IF(MV17 == 0, 0, MA(ADD, 85) / MV17) >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(IF(MV18 == 0, 0, MA(ADD, 90) / MV18) >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(IF(MV19 == 0, 0, MA(ADD, 95) / MV19) >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(IF(MV20 == 0, 0, MA(ADD, 100) / MV20) >= 0, 1, 0);
            A20.Name = "A20";
            // Total counts how many of the twenty windows read non-negative, from 0 to 20. For
            // example, if only the 5, 10 and 15 bar windows are negative, Total is 17.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are complementary, and an unchanged close counts as up. So under
            // schemes 1 to 21 each bar meets the condition of one AA1 to AA4 series.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // DALDARA selects one colouring scheme: 1 uses Total falling versus the prior bar, 2 to 21
            // map to A1 to A20 (DALDARA n reads A(n-1)), 22 uses the pivot lines, 23 uses Tenkan and
            // Kijun. Any other value, including 0, leaves every AA series NaN so no bars are
            // recoloured. AA1 marks an up close with the chosen money-flow reading negative.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same as AA1 but for down closes. The DALDARA 1 and A==0 tests match AA1, and only the
            // brush differs.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 is the non-negative counterpart of AA1. Under scheme 1 it fires when Total holds
            // or rises (Total >= prior), and under schemes 2 to 21 when the chosen An is 1. It
            // still requires an up close.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 covers non-negative readings on down closes. Together with AA1 to AA3 it splits
            // every bar by reading sign and close direction.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With DALDARA 22 a close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Scheme 22 splits closes into three zones: below PLmn, PLmx or above, and the gap
            // between. With DD 101 and DD1 99, a close of 98 is red, 100 is gold and 101 is blue.
            // When DD equals DD1, the gold zone is empty.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 follows the DALDARA 22 layout with MnTK and MxTK in place of the pivot bounds. It
            // has the same rule when the close equals MnTK.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // For example, with Tenkan 105 and Kijun 103 a close of 106 falls in the blue zone,
            // 104 in gold and 102 in red. Which line is on top does not matter, because MnTK and
            // MxTK order them per bar.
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
            // Only the series in this array are returned, in this order. Intermediates such as
            // Base, TR, the MV and A series and Total feed the others but are not themselves in
            // the package.
            FormulaPackage fpackage = new FormulaPackage(new[] {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,FR1,FR2,FR3,FR4,FR5,FR6,DD,DD1,WD,DDR1,DDR2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");

            return fpackage;
        }

        /// <summary>
        /// Display name that the platform shows for this formula.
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
