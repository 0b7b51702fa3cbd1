/*
 * Builds price-chart series from one data provider: typical-price bands, an Ichimoku set with
 * shaded fills, a short typical-price power line, two stochastic-RSI pairs and up to six schemes
 * of recoloured candles. The constructor registers thirteen numeric parameters, and Run reads the
 * public fields that carry the same names, computes every series and returns them together in one
 * package. Intermediate series such as the Tenkan/Kijun and Senkou minima and maxima are not
 * returned; they feed the fills and the candle conditions. The DALDARA field decides which candle
 * group, if any, is drawn.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_StochRSI_Slow_D_Painted_D_W_w_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these fields. Each one shares its name, ignoring letter case, with a parameter
        /// added in the constructor.
        /// </summary>
        public double BBN;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double P1;
        public double P2;
        public double RSN;
        public double N1;
        public double N2;
        public double LB;
        public double WLB;
        public double WRSN;
        /// <summary>
        /// Selects the candle group. Values 1 and 2 test D, 3 and 4 test WD, 5 tests the power line
        /// and 6 tests Tenkan/Kijun.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_StochRSI_Slow_D_Painted_D_W_w_IC_BB60_PL_Dots()
            : base()
        {
            // Add Formula Parameters here
            this.AddParam("BBN", "60", "10", "100", "");
            this.AddParam("TenkanPeriod", "9", "0", "100", "");
            this.AddParam("KijunPeriod", "26", "0", "100", "");
            this.AddParam("Chikou_Plt", "0", "0", "100", "");
            // P1 and P2 scale the deviation for the inner and outer bands, so by default the bands
            // sit one and two deviations from MID.
            this.AddParam("P1", "1", ".8", "3", "");
            this.AddParam("P2", "2", "1.8", "4", "");
            this.AddParam("RSN", "10", "0", "100", "");
            this.AddParam("N1", "3", "0", "100", "");
            this.AddParam("N2", "3", "0", "100", "");
            this.AddParam("LB", "10", "0", "100", "");
            this.AddParam("WLB", "50", "0", "500", "");
            this.AddParam("WRSN", "50", "0", "500", "");
            this.AddParam("DALDARA", "1", "0", "6", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Init DataProvider and set as default.
            this.DataProvider = DP;

            ///////////////////////////////////////////////////////
            /// Bands
            ///////////////////////////////////////////////////////
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is not shifted, unlike MID. Example: MID 100 and deviation 2 give
            // HL 102 and LL 98 at P1 1, and HL2 104 and LL2 96 at P2 2.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            ///////////////////////////////////////////////////////
            /// Ichimok Cloud
            ///////////////////////////////////////////////////////
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // At the default CHIKOU_PLT of 0 every bar is NaN. Otherwise the close is shifted by
            // the negated Kijun period, the opposite direction to the other REF calls.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            ///////////////////////////////////////////////////////
            /// Channels
            ///////////////////////////////////////////////////////
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // The Tenkan/Kijun average, moved by KIJUNPERIOD bars with REF.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Uses twice the Kijun period for its high/low range, which is 52 bars at the default
            // of 26, then applies the same KIJUNPERIOD shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the bottom and top of the cloud, whichever span is higher.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // Fills only where both Tenkan and Kijun are above the whole cloud. Example: Tenkan
            // 105, Kijun 103, SenkouA 100 and SenkouB 98 give MnTK 103 > MxSAB 100, so the band
            // from 100 to 103 is filled.
            FormulaData GreenCloud = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            GreenCloud.SetAttrs("Brush#307FFF00");
            // Mirror of GreenCloud: fills where both lines are below the cloud's bottom, between
            // the higher line and that bottom.
            FormulaData BeigeCloud = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            BeigeCloud.SetAttrs("Brush#30F4A460");
            // DeepSky and Pink split the cloud by which span is higher. Where SenkouA equals
            // SenkouB, neither condition holds and nothing is filled.
            FormulaData DeepSky = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            DeepSky.SetAttrs("Brush#300000FF");
            FormulaData Pink = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            Pink.SetAttrs("Brush#30FF0000");
            // The same split for the Tenkan/Kijun gap. Equal values leave it unfilled.
            FormulaData LightSkyBlue = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            LightSkyBlue.SetAttrs("Brush#3500FFFF");
            FormulaData Old = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            Old.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            ///////////////////////////////////////////////////////
            /// Power Line
            ///////////////////////////////////////////////////////
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD one more bar back. Comparing DD with DD1 shows whether the short mean rose or
            // fell from one bar to the next.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // A 15-bar version of the same shifted typical-price mean. It is only drawn and is not
            // used by any condition.
            FormulaData PLWD = REF(MA((H + L + C) / 3, 15), 1);
            PLWD.Name = "WD";
            PLWD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the power-line band that candle group 5 compares the close
            // against.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(PLWD, false);

            // GreenPL fills where DD rose and RedPL where it fell. A bar with DD equal to DD1 gets
            // neither fill.
            FormulaData GreenPL = FILLRGN((DD > DD1), DD, DD1);
            GreenPL.SetAttrs("Brush#5000FF00");
            FormulaData RedPL = FILLRGN((DD < DD1), DD, DD1);
            RedPL.SetAttrs("Brush#80008000");

            ///////////////////////////////////////////////////////
            /// Stochastic Slow  DD
            ///////////////////////////////////////////////////////
            FormulaData A = RSI((O + C) / 2, RSN);
            A.Name = "A";
            // Places A within its LB-bar range on a 0 to 100 scale. Example: A 60 with a range of
            // 40 to 80 gives (60-40)/(80-40)*100 = 50.
            FormulaData K = (A - LLV(A, LB)) / (HHV(A, LB) - LLV(A, LB)) * 100;
            K.Name = "K";
            // D smooths K over N1 bars, and DS smooths D again over N2 bars. Groups 1 and 3
            // compare a line against its own second smoothing.
            FormulaData D = MA(K, N1);
            D.Name = "D";
            D.SetAttrs("Width2,ColorGreen");
            FormulaData DS = MA(D, N2);
            DS.Name = "DS";
            DS.SetAttrs("Width2,ColorBlack");

            // Same stochastic built with WRSN and WLB (both 50 by default). It reuses N1 and N2
            // for smoothing.
            FormulaData WA = RSI((O + C) / 2, WRSN);
            WA.Name = "WA";
            FormulaData WK = (WA - LLV(WA, WLB)) / (HHV(WA, WLB) - LLV(WA, WLB)) * 100;
            WK.Name = "WK";
            // This weekly stochastic line is held apart from the 15-bar typical-price line built
            // above, and the package lists each of them once.
            FormulaData WD = MA(WK, N1);
            WD.Name = "WD";
            WD.SetAttrs("Width2,ColorBlue");
            FormulaData WDS = MA(WD, N2);
            WDS.Name = "WDS";
            WDS.SetAttrs("Width2,ColorRed");

            ///////////////////////////////////////////////////////
            /// Painted Candles
            ///////////////////////////////////////////////////////
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Each DALDARA value from 1 to 6 turns on one group of candle series and all others stay
            // NaN, so DALDARA 0 paints no candles. Within a group, red marks the weak side and blue
            // the strong side; a hollow white body marks an up close and a filled body a down
            // close.
            FormulaData AA1 = IF(DALDARA == 1 & D < DS & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA2 = IF(DALDARA == 1 & D < DS & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA3 = IF(DALDARA == 1 & D >= DS & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & D >= DS & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Group 2 uses a fixed level of 50, the middle of the stochastic's 0 to 100 scale,
            // instead of the DS line.
            FormulaData AA5 = IF(DALDARA == 2 & D < 50 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 2 & D < 50 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 2 & D >= 50 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 2 & D >= 50 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Groups 3 and 4 repeat the tests of groups 1 and 2 on WD and WDS.
            FormulaData AA9 = IF(DALDARA == 3 & WD < WDS & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA10 = IF(DALDARA == 3 & WD < WDS & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA11 = IF(DALDARA == 3 & WD >= WDS & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(DALDARA == 3 & WD >= WDS & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA13 = IF(DALDARA == 4 & WD < 50 & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA14 = IF(DALDARA == 4 & WD < 50 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA15 = IF(DALDARA == 4 & WD >= 50 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 4 & WD >= 50 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Group 5 has three zones: below PLmn, at or above PLmx, and strictly between them in
            // gold. A close equal to PLmn while PLmn is below PLmx matches none of the three. For
            // example, with PLmn 10 and PLmx 12, a close of 10 is not painted.
            FormulaData AA17 = IF(DALDARA == 5 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA18 = IF(DALDARA == 5 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA19 = IF(DALDARA == 5 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF(DALDARA == 5 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA21 = IF(DALDARA == 5 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF(DALDARA == 5 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Group 6 uses the same three-zone layout against MnTK and MxTK. A close equal to MnTK
            // while MnTK is below MxTK is likewise left unpainted.
            FormulaData AA23 = IF(DALDARA == 6 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA24 = IF(DALDARA == 6 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA25 = IF(DALDARA == 6 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF(DALDARA == 6 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA27 = IF(DALDARA == 6 & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28 = IF(DALDARA == 6 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Repeats for every candle series the call already applied to the band, Ichimoku and
            // power-line series.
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
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);

            ////////////////////////////////////////////////////////////

            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2, //Bands
                Tenkan, Kijun, Chikou, SenkouA, SenkouB, //Ichimok Cloud
                GreenCloud, BeigeCloud, DeepSky, Pink, LightSkyBlue, Old, //Channels
                DD, DD1, PLWD, GreenPL, RedPL, //Power Line
                D, DS, WD, WDS, //Stochastic Slow  DD
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28 //Painted Candles
                }, "");
        }

        /// <summary>
        /// The display name "Bands" covers only the first section, although the package holds all
        /// sections.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        public override string Description
        {
            get
            {
                // Returns an empty description.
                return "";
            }
        }
    }
}
