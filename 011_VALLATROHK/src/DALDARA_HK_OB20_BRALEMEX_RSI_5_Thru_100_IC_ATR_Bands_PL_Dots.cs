/*
 * Draws a price overlay from the bar data. It puts bands at multiples of an averaged 10-bar ATR
 * around a twice-smoothed typical-price average. It adds Tenkan, Kijun, Chikou and shifted Senkou
 * lines with shaded fills, plus a short typical-price ribbon. It also builds sixteen series that
 * recolour the price bars according to the DALDARA mode. Run is the only entry point; it first
 * assigns the data provider and then derives every series from H, L and C using the fields set up
 * in the constructor. For modes 1 to 21, momentum over twenty lookbacks from 5 to 100 bars is
 * reduced to 0/1 votes, and each vote is paired with the close direction to pick one of four
 * colour series. Modes 22 and 23 instead place the close against the DD band or the Tenkan/Kijun
 * pair.
 */
using System;
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BRALEMEX_RSI_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// BBN is the window of the typical-price average behind MID, and through Base it moves the
        /// centre of every ATR band.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Tenkan and Kijun windows in bars; KIJUNPERIOD also sets the Chikou lead and the Senkou
        /// shift, and when doubled it sets the Senkou B range.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Run draws Chikou for any value other than 0; at 0 every Chikou value is NaN.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Run compares DALDARA for exact equality with 1 to 23, so a fractional value matches no
        /// mode and all sixteen colour series stay NaN.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_BRALEMEX_RSI_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            this.AddParam("BBN", "60", "10", "100", "");
            this.AddParam("P1", "1", ".8", "3", "");
            this.AddParam("P2", "2", "1.8", "4", "");
            this.AddParam("TenkanPeriod", "9", "0", "100", "");
            // KijunPeriod drives four things in Run: the Kijun window, the forward reach of
            // Chikou, the backward shift of both Senkou spans, and (doubled) the Senkou B window,
            // which is 52 bars for 26.
            this.AddParam("KijunPeriod", "26", "0", "100", "");
            this.AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA selects the colouring mode. Modes 1 to 21 use momentum, 22 uses the DD band and
            // 23 uses Tenkan/Kijun. A value of 0 leaves the bars uncoloured.
            this.AddParam("DALDARA", "2", "0", "23", "");
        }

        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Each FormulaData is a whole series computed bar by bar. REF(x, n) reads x from n bars
        /// earlier, so REF(x, 1) is the previous bar, as Closeup relies on, and a negative n reads
        /// later bars.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This assignment must come first, so that H, L, C, CLOSE and STOCK below all read
            // from this provider.
            this.DataProvider = DP;
            // MID is the BBN-bar average of typical price (H+L+C)/3 taken as of the previous bar,
            // so the current bar never feeds it; with BBN at 60 it covers the bars 1 to 60 back.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            {
                MID.Name = "MID";
                MID.SetAttrs("Width3,ColorBlue");
            }
            // Base smooths MID again over a fixed 60 bars, so the band centre lags by the BBN
            // window, plus 60, plus the one-bar shift.
            FormulaData Base = MA(MID, 60);
            {
                Base.Name = "Base";
            }
            // A is the 10-bar ATR and tr is its 60-bar average; tr is the unit width shared by
            // every band below.
            FormulaData A = 1 * ATR(10);
            {
                A.Name = "A";
            }
            FormulaData tr = MA(A, 60);
            {
                tr.Name = "TR";
            }
            // The bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times tr. With Base
            // 100 and tr 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4
            // mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = Base + 6.85 * tr;
            {
                UB4.Name = "UB4";
                UB4.SetAttrs("width2,colorGray");
                SETTEXTVISIBLE(UB4, false);
            }
            FormulaData UB3 = Base + 4.25 * tr;
            {
                UB3.Name = "UB3";
                UB3.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(UB3, false);
            }
            FormulaData UB2 = Base + 2.618 * tr;
            {
                UB2.Name = "UB2";
                UB2.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(UB2, false);
            }
            FormulaData UB1 = Base + 1.618 * tr;
            {
                UB1.Name = "UB1";
                UB1.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(UB1, false);
            }
            FormulaData cen = Base.Clone();
            {
                cen.Name = "Cen";
                cen.SetAttrs("Width3,ColorBlue");
                SETTEXTVISIBLE(cen, false);
            }
            FormulaData LB1 = Base - 1.618 * tr;
            {
                LB1.Name = "LB1";
                LB1.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(LB1, false);
            }
            FormulaData LB2 = Base - 2.618 * tr;
            {
                LB2.Name = "LB2";
                LB2.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(LB2, false);
            }
            FormulaData LB3 = Base - 4.25 * tr;
            {
                LB3.Name = "LB3";
                LB3.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(LB3, false);
            }
            FormulaData LB4 = Base - 6.85 * tr;
            {
                LB4.Name = "LB4";
                LB4.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(LB4, false);
            }
            // Tenkan and Kijun are each the midpoint of the highest high and the lowest low over
            // their window; for example, a window whose highs reach 110 and whose lows reach 90
            // gives 100.
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            {
                TENKAN.Name = "Tenkan";
                TENKAN.SetAttrs("ColorCyan");
            }
            FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            {
                KIJUN.Name = "Kijun";
                KIJUN.SetAttrs("ColorMagenta");
            }
            // Chikou at each bar is the close KIJUNPERIOD bars later, which plots each close that
            // many bars back; the last KIJUNPERIOD bars have no later close to read.
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));
            {
                CHIKOU.Name = "Chikou";
                CHIKOU.SetAttrs("ColorBlack");
            }
            // MnTK and MxTK bound the Tenkan/Kijun pair and serve as the edges for the fills and
            // for mode 23; when the two lines are equal, both bounds are the same value.
            FormulaData MnTK = MIN(TENKAN, KIJUN);
            {
                MnTK.Name = "MnTK";
            }
            FormulaData MxTK = MAX(TENKAN, KIJUN);
            {
                MxTK.Name = "MxTK";
            }
            FormulaData BLTK = TENKAN >= KIJUN;
            {
                BLTK.Name = "BLTK";
            }
            FormulaData BRTK = TENKAN < KIJUN;
            {
                BRTK.Name = "BRTK";
            }
            // Senkou A at each bar is the Tenkan/Kijun average from KIJUNPERIOD bars earlier, so
            // with the default period the cloud under the current bar is what was computed 26 bars
            // ago.
            FormulaData SENKOUa = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            {
                SENKOUa.Name = "SenkouA";
                SENKOUa.SetAttrs("colorBlue");
            }
            // Senkou B takes the high-low midpoint over twice KIJUNPERIOD (52 bars for 26) and
            // applies the same backward shift as Senkou A.
            FormulaData SENKOUb = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            {
                SENKOUb.Name = "SenkouB";
                SENKOUb.SetAttrs("Colorred");
            }
            // MnSAB and MxSAB are the lower and upper cloud edges, and only the AA1 and AA3 fills
            // use them.
            FormulaData MnSAB = MIN(SENKOUa, SENKOUb);
            {
                MnSAB.Name = "MnSAB";
            }
            FormulaData MxSAB = MAX(SENKOUa, SENKOUb);
            {
                MxSAB.Name = "MxSAB";
            }
            FormulaData BLSAB = SENKOUa >= SENKOUb;
            {
                BLSAB.Name = "BLSAB";
            }
            FormulaData BRSAB = SENKOUa < SENKOUb;
            {
                BRSAB.Name = "BRSAB";
            }
            // AA1 shades between the lower of Tenkan/Kijun and the cloud top on bars where both
            // lines sit wholly above the cloud, and AA3 shades the mirror case below the cloud
            // bottom. Bars where the pair overlaps the cloud get neither fill.
            FormulaData AA1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            {
                AA1.SetAttrs("Brush#307FFF00");
            }
            FormulaData AA3 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            {
                AA3.SetAttrs("Brush#30F4A460");
            }
            // AA5 and AA7 fill the cloud itself, chosen by which span is higher; where Senkou A
            // equals Senkou B both conditions are false and the cloud is left unfilled. AA9 and
            // AA11 do the same for the gap between Tenkan and Kijun.
            FormulaData AA5 = FILLRGN(SENKOUa > SENKOUb, SENKOUa, SENKOUb);
            {
                AA5.SetAttrs("Brush#300000FF");
            }
            FormulaData AA7 = FILLRGN(SENKOUb > SENKOUa, SENKOUa, SENKOUb);
            {
                AA7.SetAttrs("Brush#30FF0000");
            }
            FormulaData AA9 = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN);
            {
                AA9.SetAttrs("Brush#3500FFFF");
            }
            FormulaData AA11 = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN);
            {
                AA11.SetAttrs("Brush#30FF00FF");
            }
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SENKOUa, false);
            SETTEXTVISIBLE(SENKOUb, false);
            // DD is the 3-bar typical-price average as of the previous bar, DD1 is DD one bar
            // older, and WD uses a 15-bar window with the same shift; none of them reads the
            // current bar.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            {
                DD.Name = "DD";
                DD.SetAttrs("Width2,ColorDarkGreen");
            }
            FormulaData DD1 = REF(DD, 1);
            {
                DD1.Name = "DD1";
                DD1.SetAttrs("Width2,ColorDarkGreen");
            }
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            {
                WD.Name = "WD";
                WD.SetAttrs("Width3,ColorRed");
            }
            // PLmx and PLmn order DD and DD1 so the mode 22 tests do not depend on which one is
            // higher; for example, DD 101 and DD1 99 give PLmx 101 and PLmn 99.
            FormulaData PLmx = MAX(DD, DD1);
            {
                PLmx.Name = "PLmx";
            }
            FormulaData PLmn = MIN(DD, DD1);
            {
                PLmn.Name = "PLmn";
            }
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The ribbon gets one fill on bars where DD rose from DD1 and the other where it fell;
            // a bar where DD is unchanged gets neither.
            FormulaData AA13 = FILLRGN(DD > DD1, DD, DD1);
            {
                AA13.SetAttrs("Brush#5000FF00");
            }
            FormulaData AA15 = FILLRGN(DD < DD1, DD, DD1);
            {
                AA15.SetAttrs("Brush#80008000");
            }
            // Each Dk/Ek pair, for n = 5, 10 and so on up to 100, compares the net change over n
            // bars with the path length. The MA of n one-bar absolute changes, each multiplied by
            // n, equals their sum, so Ek is the total movement over the same n steps that make up
            // Dk. Dk/Ek therefore lies between -1 and 1, and Bk between 0 and 100.
            FormulaData D1 = C - REF(C, 5);
            {
                D1.Name = "D1";
            }
            FormulaData E1 = MA(ABS(C - REF(C, 1)) * 5, 5);
            {
                E1.Name = "E1";
            }
            // Example with n = 5 and closes 10, 11, 10, 12, 13, 14: D1 is 4, the steps 1, 1, 2, 1
            // and 1 give E1 = 6, and B1 is (4/6 + 1) * 50, about 83.3. If all six closes are
            // equal, D1 and E1 are both 0 and the ratio has no defined value.
            FormulaData B1 = (D1 / E1 + 1) * 50;
            {
                B1.Name = "B1";
            }
            FormulaData D2 = C - REF(C, 10);
            {
                D2.Name = "D2";
            }
            FormulaData E2 = MA(ABS(C - REF(C, 1)) * 10, 10);
            {
                E2.Name = "E2";
            }
            FormulaData B2 = (D2 / E2 + 1) * 50;
            {
                B2.Name = "B2";
            }
            FormulaData D3 = C - REF(C, 15);
            {
                D3.Name = "D3";
            }
            FormulaData E3 = MA(ABS(C - REF(C, 1)) * 15, 15);
            {
                E3.Name = "E3";
            }
            FormulaData B3 = (D3 / E3 + 1) * 50;
            {
                B3.Name = "B3";
            }
            FormulaData D4 = C - REF(C, 20);
            {
                D4.Name = "D4";
            }
            FormulaData E4 = MA(ABS(C - REF(C, 1)) * 20, 20);
            {
                E4.Name = "E4";
            }
            FormulaData B4 = (D4 / E4 + 1) * 50;
            {
                B4.Name = "B4";
            }
            FormulaData D5 = C - REF(C, 25);
            {
                D5.Name = "D5";
            }
            FormulaData E5 = MA(ABS(C - REF(C, 1)) * 25, 25);
            {
                E5.Name = "E5";
            }
            FormulaData B5 = (D5 / E5 + 1) * 50;
            {
                B5.Name = "B5";
            }
            FormulaData D6 = C - REF(C, 30);
            {
                D6.Name = "D6";
            }
            FormulaData E6 = MA(ABS(C - REF(C, 1)) * 30, 30);
            {
                E6.Name = "E6";
            }
            FormulaData B6 = (D6 / E6 + 1) * 50;
            {
                B6.Name = "B6";
            }
            FormulaData D7 = C - REF(C, 35);
            {
                D7.Name = "D7";
            }
            FormulaData E7 = MA(ABS(C - REF(C, 1)) * 35, 35);
            {
                E7.Name = "E7";
            }
            FormulaData B7 = (D7 / E7 + 1) * 50;
            {
                B7.Name = "B7";
            }
            FormulaData D8 = C - REF(C, 40);
            {
                D8.Name = "D8";
            }
            FormulaData E8 = MA(ABS(C - REF(C, 1)) * 40, 40);
            {
                E8.Name = "E8";
            }
            FormulaData B8 = (D8 / E8 + 1) * 50;
            {
                B8.Name = "B8";
            }
            FormulaData D9 = C - REF(C, 45);
            {
                D9.Name = "D9";
            }
            FormulaData E9 = MA(ABS(C - REF(C, 1)) * 45, 45);
            {
                E9.Name = "E9";
            }
            FormulaData B9 = (D9 / E9 + 1) * 50;
            {
                B9.Name = "B9";
            }
            FormulaData D10 = C - REF(C, 50);
            {
                D10.Name = "D10";
            }
            FormulaData E10 = MA(ABS(C - REF(C, 1)) * 50, 50);
            {
                E10.Name = "E10";
            }
            FormulaData B10 = (D10 / E10 + 1) * 50;
            {
                B10.Name = "B10";
            }
            FormulaData D11 = C - REF(C, 55);
            {
                D11.Name = "D11";
            }
            FormulaData E11 = MA(ABS(C - REF(C, 1)) * 55, 55);
            {
                E11.Name = "E11";
            }
            FormulaData B11 = (D11 / E11 + 1) * 50;
            {
                B11.Name = "B11";
            }
            FormulaData D12 = C - REF(C, 60);
            {
                D12.Name = "D12";
            }
            FormulaData E12 = MA(ABS(C - REF(C, 1)) * 60, 60);
            {
                E12.Name = "E12";
            }
            FormulaData B12 = (D12 / E12 + 1) * 50;
            {
                B12.Name = "B12";
            }
            FormulaData D13 = C - REF(C, 65);
            {
                D13.Name = "D13";
            }
            FormulaData E13 = MA(ABS(C - REF(C, 1)) * 65, 65);
            {
                E13.Name = "E13";
            }
            FormulaData B13 = (D13 / E13 + 1) * 50;
            {
                B13.Name = "B13";
            }
            FormulaData D14 = C - REF(C, 70);
            {
                D14.Name = "D14";
            }
            FormulaData E14 = MA(ABS(C - REF(C, 1)) * 70, 70);
            {
                E14.Name = "E14";
            }
            FormulaData B14 = (D14 / E14 + 1) * 50;
            {
                B14.Name = "B14";
            }
            FormulaData D15 = C - REF(C, 75);
            {
                D15.Name = "D15";
            }
            FormulaData E15 = MA(ABS(C - REF(C, 1)) * 75, 75);
            {
                E15.Name = "E15";
            }
            FormulaData B15 = (D15 / E15 + 1) * 50;
            {
                B15.Name = "B15";
            }
            FormulaData D16 = C - REF(C, 80);
            {
                D16.Name = "D16";
            }
            FormulaData E16 = MA(ABS(C - REF(C, 1)) * 80, 80);
            {
                E16.Name = "E16";
            }
            FormulaData B16 = (D16 / E16 + 1) * 50;
            {
                B16.Name = "B16";
            }
            FormulaData D17 = C - REF(C, 85);
            {
                D17.Name = "D17";
            }
            FormulaData E17 = MA(ABS(C - REF(C, 1)) * 85, 85);
            {
                E17.Name = "E17";
            }
            FormulaData B17 = (D17 / E17 + 1) * 50;
            {
                B17.Name = "B17";
            }
            FormulaData D18 = C - REF(C, 90);
            {
                D18.Name = "D18";
            }
            FormulaData E18 = MA(ABS(C - REF(C, 1)) * 90, 90);
            {
                E18.Name = "E18";
            }
            FormulaData B18 = (D18 / E18 + 1) * 50;
            {
                B18.Name = "B18";
            }
            FormulaData D19 = C - REF(C, 95);
            {
                D19.Name = "D19";
            }
            FormulaData E19 = MA(ABS(C - REF(C, 1)) * 95, 95);
            {
                E19.Name = "E19";
            }
            FormulaData B19 = (D19 / E19 + 1) * 50;
            {
                B19.Name = "B19";
            }
            FormulaData D20 = C - REF(C, 100);
            {
                D20.Name = "D20";
            }
            FormulaData E20 = MA(ABS(C - REF(C, 1)) * 100, 100);
            {
                E20.Name = "E20";
            }
            FormulaData B20 = (D20 / E20 + 1) * 50;
            {
                B20.Name = "B20";
            }
            // For a positive Ek, Bk >= 50 holds exactly when Dk >= 0, so Ak is 1 when the close is
            // at or above the close n bars back and 0 when it is below.
            FormulaData A1 = IF(B1 >= 50, 1, 0);
            {
                A1.Name = "A1";
            }
            FormulaData A2 = IF(B2 >= 50, 1, 0);
            {
                A2.Name = "A2";
            }
            FormulaData A3 = IF(B3 >= 50, 1, 0);
            {
                A3.Name = "A3";
            }
            FormulaData A4 = IF(B4 >= 50, 1, 0);
            {
                A4.Name = "A4";
            }
            FormulaData A5 = IF(B5 >= 50, 1, 0);
            {
                A5.Name = "A5";
            }
            FormulaData A6 = IF(B6 >= 50, 1, 0);
            {
                A6.Name = "A6";
            }
            FormulaData A7 = IF(B7 >= 50, 1, 0);
            {
                A7.Name = "A7";
            }
            FormulaData A8 = IF(B8 >= 50, 1, 0);
            {
                A8.Name = "A8";
            }
            FormulaData A9 = IF(B9 >= 50, 1, 0);
            {
                A9.Name = "A9";
            }
            FormulaData A10 = IF(B10 >= 50, 1, 0);
            {
                A10.Name = "A10";
            }
            FormulaData A11 = IF(B11 >= 50, 1, 0);
            {
                A11.Name = "A11";
            }
            FormulaData A12 = IF(B12 >= 50, 1, 0);
            {
                A12.Name = "A12";
            }
            FormulaData A13 = IF(B13 >= 50, 1, 0);
            {
                A13.Name = "A13";
            }
            FormulaData A14 = IF(B14 >= 50, 1, 0);
            {
                A14.Name = "A14";
            }
            FormulaData A15 = IF(B15 >= 50, 1, 0);
            {
                A15.Name = "A15";
            }
            FormulaData A16 = IF(B16 >= 50, 1, 0);
            {
                A16.Name = "A16";
            }
            FormulaData A17 = IF(B17 >= 50, 1, 0);
            {
                A17.Name = "A17";
            }
            FormulaData A18 = IF(B18 >= 50, 1, 0);
            {
                A18.Name = "A18";
            }
            FormulaData A19 = IF(B19 >= 50, 1, 0);
            {
                A19.Name = "A19";
            }
            FormulaData A20 = IF(B20 >= 50, 1, 0);
            {
                A20.Name = "A20";
            }
            // Total counts how many of the twenty lookbacks vote up, from 0 to 20. Mode 1 only
            // compares it with its previous value, so a drop from 14 to 13 colours the bar as
            // falling momentum even though most votes are still up.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            {
                Total.Name = "Total";
                Total.SetAttrs("Width3,ColorBlack");
            }
            FormulaData TotalA = MA(Total, 5);
            {
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed");
            }
            // Closeup and CloseDn are complementary for bars that have a previous close, so each
            // momentum test picks one of a hollow (white-brush) and solid pair. An unchanged close
            // counts as up.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            {
                Closeup.Name = "Closeup";
            }
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            {
                CloseDn.Name = "CloseDn";
            }
            // Modes 1 to 21 colour a bar from the momentum votes. Mode 1 compares Total with the
            // previous bar; mode N from 2 to 21 reads A(N-1). So mode 2 follows the 5-bar lookback
            // and mode 21 the 100-bar one. Any other DALDARA value makes this whole chain NaN, so the
            // series draws nothing.
            FormulaData AA17 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, (FormulaData)Double.NaN)))))))))))))))))))));
            {
                // The displayed names AA1 to AA16 on the sixteen colour series do not match their
                // variable names (AA17 to AA47), and the fill variables AA1 to AA15 get no Name at
                // all, so a name seen on a chart has to be traced through these assignments.
                AA17.Name = "AA1";
                AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            }
            // This is the same chain with CloseDn: falling momentum on a down close, drawn as a
            // solid dark red bar.
            FormulaData AA19 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, (FormulaData)Double.NaN)))))))))))))))))))));
            {
                AA19.Name = "AA2";
                AA19.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            }
            // AA21 and AA23 are the rising-momentum pair: Total at or above its previous value for
            // mode 1, or a vote of 1 for modes 2 to 21. Their tests are disjoint from those of
            // AA17 and AA19, so for any one mode at most one of the four series carries a given
            // bar.
            FormulaData AA21 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, (FormulaData)Double.NaN)))))))))))))))))))));
            {
                AA21.Name = "AA3";
                AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            }
            FormulaData AA23 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, (FormulaData)Double.NaN)))))))))))))))))))));
            {
                AA23.Name = "AA4";
                AA23.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            }
            // Mode 22 places the close against the band between DD and its one-bar-older copy.
            // Below the lower line is red, at or above the upper line is blue, and inside (or on
            // PLmn) is gold. A white brush marks an up close and a solid brush marks a down close.
            FormulaData AA25 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, (FormulaData)Double.NaN);
            {
                AA25.Name = "AA5";
                AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            }
            FormulaData AA27 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, (FormulaData)Double.NaN);
            {
                AA27.Name = "AA6";
                AA27.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            }
            // The three regions do not overlap: a close equal to PLmx goes to blue. When DD equals
            // DD1, the gold test CLOSE >= PLmn & CLOSE < PLmx can never hold, so only red or blue
            // appears on that bar.
            FormulaData AA29 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, (FormulaData)Double.NaN);
            {
                AA29.Name = "AA7";
                AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            }
            FormulaData AA31 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, (FormulaData)Double.NaN);
            {
                AA31.Name = "AA8";
                AA31.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            }
            FormulaData AA33 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, (FormulaData)Double.NaN);
            {
                AA33.Name = "AA9";
                AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            }
            FormulaData AA35 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, (FormulaData)Double.NaN);
            {
                AA35.Name = "AA10";
                AA35.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            }
// Mode 23 repeats the mode 22 layout with MnTK and MxTK as the edges: red below the lower line,
// blue at or above the higher one, gold in between. For example, with Tenkan 102 and Kijun 98, a
// close of 100 is gold, 102 is blue and 97 is red.
FormulaData AA37 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, (FormulaData)Double.NaN);
{
    AA37.Name = "AA11";
    AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
}
FormulaData AA39 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, (FormulaData)Double.NaN);
{
    AA39.Name = "AA12";
    AA39.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
}

FormulaData AA41 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, (FormulaData)Double.NaN);
{
    AA41.Name = "AA13";
    AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
}
FormulaData AA43 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, (FormulaData)Double.NaN);
{
    AA43.Name = "AA14";
    AA43.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
}
FormulaData AA45 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, (FormulaData)Double.NaN);
{
    AA45.Name = "AA15";
    AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
}
FormulaData AA47 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, (FormulaData)Double.NaN);
{
    AA47.Name = "AA16";
    AA47.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
}
            
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA29, false);
            SETTEXTVISIBLE(AA31, false);
            SETTEXTVISIBLE(AA33, false);
            SETTEXTVISIBLE(AA35, false);
            SETTEXTVISIBLE(AA37, false);
            SETTEXTVISIBLE(AA39, false);
            SETTEXTVISIBLE(AA41, false);
            SETTEXTVISIBLE(AA43, false);
            SETTEXTVISIBLE(AA45, false);
            SETTEXTVISIBLE(AA47, false);
            // The package holds the bands, the Tenkan/Kijun/Chikou/Senkou lines and their fills,
            // the DD ribbon and its fills, and then all sixteen colour series. MID, Base, A, tr,
            // the momentum intermediates, Total and the edge helpers are computed only as inputs
            // and are not returned.
            return new FormulaPackage(new FormulaData[] {
				UB4,
				UB3,
				UB2,
				UB1,
				cen,
				LB1,
				LB2,
				LB3,
				LB4,
				TENKAN,
				KIJUN,
				CHIKOU,
				SENKOUa,
				SENKOUb,
				AA1,
				AA3,
				AA5,
				AA7,
				AA9,
				AA11,
				DD,
				DD1,
				WD,
				AA13,
				AA15,
				AA17,
				AA19,
				AA21,
				AA23,
				AA25,
				AA27,
				AA29,
				AA31,
				AA33,
				AA35,
				AA37,
				AA39,
				AA41,
				AA43,
				AA45,
				AA47
			},"");
        }
    }
}
