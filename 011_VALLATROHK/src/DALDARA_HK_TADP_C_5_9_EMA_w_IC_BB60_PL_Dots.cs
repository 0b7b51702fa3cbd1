/*
 * Builds a price-chart overlay from one bar series: deviation bands around a shifted typical-price
 * average, Ichimoku-style lines with shaded fills, a band from a short average and its prior
 * value, and price bars recoloured by one of four schemes. The constructor declares seven inputs,
 * and Run reads the matching fields. Run computes every series in one pass, each built from series
 * made earlier. The bar-colouring series come last because they test Total, PLmn/PLmx and
 * MnTK/MxTK. Run returns a single package of drawable series, and LongName and Description return
 * fixed text.
 */
namespace VALLATRO.HK {
    using JalveVel.Edge.Scripting;
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_TADP_C_5_9_EMA_w_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these inputs: BBN is the band length, PZ1 and PZ2 are band widths in standard
        /// deviations, the two periods set the Ichimoku lengths, CHIKOU_PLT switches Chikou on when
        /// not 0, and DALDARA picks the bar-colouring scheme.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        public DALDARA_HK_TADP_C_5_9_EMA_w_IC_BB60_PL_Dots() : base()
        {
            // The arguments after the name are default, minimum and maximum, so BBN starts at 60
            // within 10 to 100. Pz1 and Pz2 accept fractions such as .8.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.iSimple);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.iSimple);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.iSimple);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.iSimple);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.iSimple);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.iSimple);
            // DALDARA spans 0 to 4. A value of 0, or any value that is not a whole 1 to 4, matches
            // no scheme's equality test, so every AA series stays NaN and no bars are recoloured.
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.iSimple);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Every price series used below (H, L, C, CLOSE, STOCK) comes from the bars, so the
            // provider is set before any of them is read.
            DataProvider = DP;

            // The centre line is a BBN-bar simple average of the typical price (H+L+C)/3, shifted
            // back one bar so the current bar does not feed its own band.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The width uses the population deviation of CLOSE over BBN bars, not of the typical
            // price. With MID 100, deviation 2 and PZ1 1, HL is 102 and LL is 98. With PZ2 2, HL2
            // is 104 and LL2 is 96.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);


            // https://www.investopedia.com/terms/i/ichimokuchart.asp
            //http://indicatorlabs.net/ichimoku_kinko_hyo_indicator_for_metatrader_4.htm
            //  https://www.forexstrategiesresources.com/scalping-forex-strategies/ichimoku-strategy/

            /*
            Tenkan Sen = (H+L)/2 over last 9 bars
            Kijuin Sen = (H+L)/2 over last 26 bars
            Chikou Span = Close lagged 26 days
            Senkou Span A= (Tenkan Sen + Kijun Sen)/2 Lagged 26 days
            Senkou span B= (H+L)/2 over 52 days lagged 26 days
            */
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Tenkan and Kijun are the midpoint of the highest high and lowest low over their
            // periods. For example, a high of 110 and a low of 100 give 105.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is 0 the whole series is NaN, so nothing is drawn. Otherwise the
            // close is shifted by the negated Kijun period, the opposite direction to the other
            // REF calls here.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and higher of Tenkan and Kijun on each bar. TKup and
            // TKdow use them, and scheme 4 uses them too.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // Both spans are shifted by KIJUNPERIOD bars, so changing that input moves the cloud
            // as well as Kijun itself.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // The span-B lookback is twice KIJUNPERIOD rather than a separate input, so a Kijun of
            // 30 gives a 60-bar high/low midpoint.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // TKup shades only where both Tenkan and Kijun sit above the higher span, filling from
            // MnTK down to MxSAB. TKdow is the mirror case below the lower span.
            FormulaData TKup = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            TKup.SetAttrs("Brush#307FFF00");
            FormulaData TKdow = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            TKdow.SetAttrs("Brush#30F4A460");
            // Each bar gets one of the two span fills, chosen by which span is higher. Where the
            // spans are equal neither condition holds and nothing is shaded.
            FormulaData RSAB = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            RSAB.SetAttrs("Brush#300000FF");
            FormulaData GSAB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            GSAB.SetAttrs("Brush#30FF0000");
            // Cloud and CCloud shade between Tenkan and Kijun by which is higher, and equal values
            // leave a gap.
            FormulaData Cloud = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            Cloud.SetAttrs("Brush#3500FFFF");
            FormulaData CCloud = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            CCloud.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average shifted back one bar, and DD1 is DD one bar
            // further back. Their gap forms the band tested by scheme 3.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // With DD 101 and DD1 99, PLmx is 101 and PLmn is 99 whichever of the two is larger.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // DPLup is shaded while DD is rising and DPLdow while it is falling. A flat DD leaves
            // no fill.
            FormulaData DPLup = FILLRGN(DD > DD1, DD, DD1);
            DPLup.SetAttrs("Brush#5000FF00");
            FormulaData DPLdow = FILLRGN(DD < DD1, DD, DD1);
            DPLdow.SetAttrs("Brush#80008000");

            // The 5- and 9-bar exponential averages of the close drive the six state series below.
            FormulaData ML1 = EMA(CLOSE, 5);
            ML1.Name = "ML1";
            FormulaData ML2 = EMA(CLOSE, 9);
            ML2.Name = "ML2";


            // The six conditions split each bar by whether ML1 is above or below ML2 and where the
            // close lies against both. Because all the tests are strict, at most one state holds
            // on any bar. For example, ML1 10, ML2 11 and a close of 10.5 set only RecP to 1.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Since at most one state is non-zero, Total is that state's code from -3 to 3. It is
            // 0 when the close or ML1 equals ML2 or ML1, because no strict test passes.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // An unchanged close counts as up, and the two flags are complementary, so every bar
            // with a previous close falls in exactly one.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // DALDARA selects the colouring scheme. Every AA series is NaN unless its own DALDARA value
            // and conditions hold, so only that scheme's bars are drawn. A white brush gives a
            // hollow body for an up close; a filled body marks a down close.
            FormulaData AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Scheme 1 splits only on the sign of Total, and a Total of 0 from a tie is treated as
            // positive and drawn blue.
            FormulaData AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Scheme 2 gives each of the six states its own colour pair. On a bar where Total is 0
            // none of these series is set, so the bar is not recoloured under this scheme.
            FormulaData AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            FormulaData AA7 = IF(DALDARA == 2 & WarnP == -1 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            FormulaData AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Scheme 3 compares the close with the DD/DD1 band: below PLmn, at or above PLmx, or
            // between the two, with a close at PLmn counted as between.
            FormulaData AA17 = IF(DALDARA == 3 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // For example, with PLmn 99 and PLmx 101, a close of 98 falls in the red pair, 101 in
            // the blue pair and 100 in the gold pair.
            FormulaData AA18 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA21 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Scheme 4 applies a similar three-way test to the Tenkan/Kijun pair, using MnTK and
            // MxTK, with a close at MnTK counted as between the two.
            FormulaData AA23 = IF(DALDARA == 4 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA24 = IF(DALDARA == 4 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA25 = IF(DALDARA == 4 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF(DALDARA == 4 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA27 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hiding the value text keeps the 28 bar series from crowding the chart with labels.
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

            // Only the series listed here are returned. Helpers such as ML1, Total, PLmx and MnTK
            // serve only the conditions above and are not part of the package.
            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                TKup, TKdow, RSAB, GSAB, Cloud, CCloud,
                DD, DD1, WD, DPLup, DPLdow,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10,
                AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20,
                AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28 }, "");
        }

        /// <summary>
        /// Returns the fixed display name "Bands".
        /// </summary>
        public override string LongName
        {
            get {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns fixed text: a price-selection expression keyed on Type1, followed by a list of
        /// period combinations. Nothing in Run reads this text.
        /// </summary>
        public override string Description
        {
            get {
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}
