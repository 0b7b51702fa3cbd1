/*
 * Draws a chart overlay with a typical-price band, Tenkan and Kijun lines with a shifted cloud, a
 * short pivot band, and candles recoloured by one of twenty-three modes. Run reads price and
 * volume from the given provider and builds every series as a whole-column FormulaData expression.
 * It then hands the drawn series back in one FormulaPackage. Most of the parameters registered in
 * the constructor feed Run: the periods set the windows, P1 and P2 scale the band widths, and
 * DALDARA picks the candle colouring rule. The colouring rules split each bar's volume into buying
 * and selling parts, smooth them with a ladder of EMAs and compare them, or compare the close with
 * the pivot band or with the Tenkan/Kijun pair.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Apart from the parameter fields, the class keeps no data; Run builds all its series as
    /// locals on each call, so nothing carries over from one call to the next.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Buy_Sell_Volume_Pressure_IC_BB60_PL_Dots : FormulaBase
    {
        /// <param name="TENKANPERIOD">0, 100, 9</param>
        public double TENKANPERIOD;
        /// <param name="KIJUNPERIOD">0, 200, 26</param>
        public double KIJUNPERIOD;
        /// <param name="CHIKOU_PLT">0, 1, 0</param>
        public double CHIKOU_PLT;
        /// <param name="BBN">20, 100, 60</param>
        public double BBN;
        /// <param name="P1">.8, 2, 1</param>
        public double P1;
        /// <param name="P2">1.8, 3, 2</param>
        public double P2;
        /// <param name="DALDARA">1, 23, 2</param>
        public double DALDARA;
        /// <param name="BL">2, 100, 3</param>
        public double BL;
        /// <param name="Inc">2, 100, 3</param>
        public double INC;
        /// <param name="LB">0, 100, 0</param>
        public double LB;

        public DALDARA_HK_Buy_Sell_Volume_Pressure_IC_BB60_PL_Dots()
        {
            // Each AddParam call gives the name, default, minimum and maximum in that order,
            // matching the min, max, default triple in the field's doc comment; TenkanPeriod
            // registers default 9 within 0 to 100.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.General);
            // KijunPeriod drives Kijun, the SenkouB window at twice its value, the cloud shift and
            // the Chikou offset, so raising it from 26 to 30 widens SenkouB's range to 60 bars.
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.General);
            // Run only tests Chikou_Plt against 0, so 0 hides the lagging close and any other
            // value in range shows it.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.General);
            // BBN is the window for both the typical-price mean and the close deviation behind the
            // bands.
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.General);
            // P1 and P2 multiply the deviation for the inner and outer band pairs; their ranges
            // overlap between 1.8 and 2, so the inner pair can be set as wide as the outer pair.
            AddParam("P1", "1", ".8", "2", "", FormulaParamType.General);
            AddParam("P2", "2", "1.8", "3", "", FormulaParamType.General);
            // DALDARA selects the candle colouring mode: 1 uses the overall buy/sell average, 2 to
            // 21 each use one EMA pair, 22 uses the short pivot band and 23 uses the Tenkan/Kijun
            // pair.
            AddParam("DALDARA", "2", "1", "23", "", FormulaParamType.General);
            AddParam("BL", "3", "2", "100", "", FormulaParamType.General);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.General);
            AddParam("LB", "0", "0", "100", "", FormulaParamType.General);
        }

        /// <summary>
        /// Later series are expressions over earlier ones, so each series must be defined above any
        /// line that uses it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series is read, so HIGH, LOW, OPEN, CLOSE and VOLUME below
            // refer to this call's data.
            DataProvider = DP;

            // MID is a BBN-bar mean of the typical price taken up to the previous bar, so the
            // current bar does not move it.
            FormulaData MID = REF(MA((HIGH + LOW + CLOSE) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The half-widths use the population deviation of CLOSE over BBN bars, which is not
            // lagged like MID. Example: MID 100, deviation 2, P1 1 and P2 2 give HL 102, LL 98,
            // HL2 104 and LL2 96.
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
            // Tenkan and Kijun are each the midpoint of the highest high and the lowest low over
            // their windows. Example: with a 9-bar high of 12 and low of 8, Tenkan is 10.
            FormulaData Tenkan = (HHV(HIGH, TENKANPERIOD) + LLV(LOW, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(HIGH, KIJUNPERIOD) + LLV(LOW, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT is a single number, so the test gives one answer for all bars: either the
            // whole series is NaN, or it is CLOSE with a negative REF offset, which takes the
            // close from KIJUNPERIOD bars later.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(CLOSE, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK order the two lines per bar, so later tests do not depend on which
            // line is on top; they feed the BLR and BRR fills and mode 23.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // SenkouA is the mean of Tenkan and Kijun taken from KIJUNPERIOD bars earlier, so at
            // the default each bar shows a value formed 26 bars before. Example: a Tenkan of 10
            // and a Kijun of 12 at that earlier bar give SenkouA 11 now.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes its high-low midpoint over twice the Kijun period, 52 bars at the
            // default, and then applies the same KIJUNPERIOD shift.
            FormulaData SenkouB = REF((HHV(HIGH, 2 * KIJUNPERIOD) + LLV(LOW, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB give the cloud's lower and upper edges, whichever span is on top.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // BLR shades where the whole Tenkan/Kijun pair sits above both cloud spans, and BRR
            // where the pair sits wholly below them; where the pair overlaps the cloud, neither
            // fills.
            FormulaData BLR = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            BLR.SetAttrs("Brush#307FFF00");
            FormulaData BRR = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            BRR.SetAttrs("Brush#30F4A460");
            // The cloud and the Tenkan/Kijun area each get two fills chosen by which line is
            // higher; on a bar where the two lines are equal, neither condition holds and the bar
            // is left unshaded.
            FormulaData BLC = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            BLC.SetAttrs("Brush#300000FF");
            FormulaData BRC = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            BRC.SetAttrs("Brush#30FF0000");
            FormulaData BLRT = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            BLRT.SetAttrs("Brush#3500FFFF");
            FormulaData BRRT = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            BRRT.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average, lagged one bar, and DD1 is DD one more bar
            // back. The pair bounds the short pivot band PLmn to PLmx, which DALDARA 22 uses.
            FormulaData DD = REF(MA((HIGH + LOW + CLOSE) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same lagged typical-price mean as DD, but over 15 bars; it is drawn but no
            // colouring rule reads it.
            FormulaData WD = REF(MA((HIGH + LOW + CLOSE) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PLR shades the gap between DD and DD1 where DD is higher than on the bar before, and
            // PLC where it is lower; a flat DD gets no fill.
            FormulaData PLR = FILLRGN(DD > DD1, DD, DD1);
            PLR.SetAttrs("Brush#5000FF00");
            FormulaData PLC = FILLRGN(DD < DD1, DD, DD1);
            PLC.SetAttrs("Brush#80008000");

            // Buy share is the average of (high - open) and (close - low) over the bar's range,
            // times volume. Example: O=10, H=12, L=9, C=11, V=300 gives (2 + 2) / 2 / 3 * 300 =
            // 200. A bar with HIGH == LOW has no range, so its volume is split evenly.
            FormulaData Buy_Vol = IF(HIGH - LOW == 0, VOLUME / 2, (HIGH - OPEN + (CLOSE - LOW)) / 2 / (HIGH - LOW) * VOLUME);
            Buy_Vol.Name = "buyvol";
            // Sell_Vol mirrors Buy_Vol with the distances to the low and high, so for bars with
            // LOW at most OPEN and CLOSE at most HIGH it is zero or negative. With O=10, H=12,
            // L=9, C=11, V=300 it is (-1 + -1) / 2 / 3 * 300 = -100; a flat bar gives -V/2.
            FormulaData Sell_Vol = IF(HIGH - LOW == 0, VOLUME / -2, (LOW - OPEN + (CLOSE - HIGH)) / 2 / (HIGH - LOW) * VOLUME);
            Sell_Vol.Name = "sellvol";
            // ABS is applied only to the sell side, turning its negative sizes into positive ones
            // that can be compared with the buy EMA of the same period. Each period gets one buy
            // and one sell EMA, and the shorter pairs react faster to a change in pressure.
            FormulaData BVAa = EMA(Buy_Vol, 3);
            BVAa.Name = "BVAa";
            FormulaData SVAa = EMA(ABS(Sell_Vol), 3);
            SVAa.Name = "SVAa";
            FormulaData BVAb = EMA(Buy_Vol, 6);
            BVAb.Name = "BVAb";
            FormulaData SVAb = EMA(ABS(Sell_Vol), 6);
            SVAb.Name = "SVAb";
            FormulaData BVAc = EMA(Buy_Vol, 9);
            BVAc.Name = "BVAc";
            FormulaData SVAc = EMA(ABS(Sell_Vol), 9);
            SVAc.Name = "SVAc";
            FormulaData BVAd = EMA(Buy_Vol, 12);
            BVAd.Name = "BVAd";
            FormulaData SVAd = EMA(ABS(Sell_Vol), 12);
            SVAd.Name = "SVAd";
            FormulaData BVAe = EMA(Buy_Vol, 15);
            BVAe.Name = "BVAe";
            FormulaData SVAe = EMA(ABS(Sell_Vol), 15);
            SVAe.Name = "SVAe";

            FormulaData BVAf = EMA(Buy_Vol, 18);
            BVAf.Name = "BVAf";
            FormulaData SVAf = EMA(ABS(Sell_Vol), 18);
            SVAf.Name = "SVAf";
            FormulaData BVAg = EMA(Buy_Vol, 21);
            BVAg.Name = "BVAg";
            FormulaData SVAg = EMA(ABS(Sell_Vol), 21);
            SVAg.Name = "SVAg";
            FormulaData BVAh = EMA(Buy_Vol, 24);
            BVAh.Name = "BVAh";
            FormulaData SVAh = EMA(ABS(Sell_Vol), 24);
            SVAh.Name = "SVAh";
            FormulaData BVAi = EMA(Buy_Vol, 27);
            BVAi.Name = "BVAi";
            FormulaData SVAi = EMA(ABS(Sell_Vol), 27);
            SVAi.Name = "SVAi";
            FormulaData BVAj = EMA(Buy_Vol, 30);
            BVAj.Name = "BVAj";
            FormulaData SVAj = EMA(ABS(Sell_Vol), 30);
            SVAj.Name = "SVAj";

            FormulaData BVAk = EMA(Buy_Vol, 33);
            BVAk.Name = "BVAk";
            FormulaData SVAk = EMA(ABS(Sell_Vol), 33);
            SVAk.Name = "SVAk";
            FormulaData BVAl = EMA(Buy_Vol, 36);
            BVAl.Name = "BVAl";
            FormulaData SVAl = EMA(ABS(Sell_Vol), 36);
            SVAl.Name = "SVAl";
            FormulaData BVAm = EMA(Buy_Vol, 39);
            BVAm.Name = "BVAm";
            FormulaData SVAm = EMA(ABS(Sell_Vol), 39);
            SVAm.Name = "SVAm";
            FormulaData BVAn = EMA(Buy_Vol, 42);
            BVAn.Name = "BVAn";
            FormulaData SVAn = EMA(ABS(Sell_Vol), 42);
            SVAn.Name = "SVAn";
            FormulaData BVAo = EMA(Buy_Vol, 45);
            BVAo.Name = "BVAo";
            FormulaData SVAo = EMA(ABS(Sell_Vol), 45);
            SVAo.Name = "SVAo";
            FormulaData BVAp = EMA(Buy_Vol, 48);
            BVAp.Name = "BVAp";
            FormulaData SVAp = EMA(ABS(Sell_Vol), 48);
            SVAp.Name = "SVAp";

            FormulaData BVAq = EMA(Buy_Vol, 51);
            BVAq.Name = "BVAq";
            FormulaData SVAq = EMA(ABS(Sell_Vol), 51);
            SVAq.Name = "SVAq";
            FormulaData BVAr = EMA(Buy_Vol, 54);
            BVAr.Name = "BVAr";
            FormulaData SVAr = EMA(ABS(Sell_Vol), 54);
            SVAr.Name = "SVAr";
            FormulaData BVAs = EMA(Buy_Vol, 57);
            BVAs.Name = "BVAs";
            FormulaData SVAs = EMA(ABS(Sell_Vol), 57);
            SVAs.Name = "SVAs";
            FormulaData BVAt = EMA(Buy_Vol, 60);
            BVAt.Name = "BVAt";
            FormulaData SVAt = EMA(ABS(Sell_Vol), 60);
            SVAt.Name = "SVAt";
            // BT and ST are the plain mean of the twenty EMAs (periods 3 to 60 in steps of 3).
            // They are used only by BSTotal, which drives the DALDARA == 1 colouring.
            FormulaData BT = (BVAa + BVAb + BVAc + BVAd + BVAe + BVAf + BVAg + BVAh + BVAi + BVAj + BVAk + BVAl + BVAm + BVAn + BVAo + BVAp + BVAq + BVAr + BVAs + BVAt) / 20;
            BT.Name = "BT";
            // ST averages the twenty sell EMAs of ABS(Sell_Vol), so BT and ST are both positive
            // volume sizes on the same scale.
            FormulaData ST = (SVAa + SVAb + SVAc + SVAd + SVAe + SVAf + SVAg + SVAh + SVAi + SVAj + SVAk + SVAl + SVAm + SVAn + SVAo + SVAp + SVAq + SVAr + SVAs + SVAt) / 20;
            ST.Name = "ST";

            // Each BSP flag is 1 when the buy EMA is at least the sell EMA, so a tie counts as
            // buying. Flag a pairs with DALDARA 2, b with DALDARA 3, and so on up to t with DALDARA 21.
            FormulaData BSPa = IF(BVAa < SVAa, 0, 1);
            BSPa.Name = "BSPa";
            FormulaData BSPb = IF(BVAb < SVAb, 0, 1);
            BSPb.Name = "BSPb";
            FormulaData BSPc = IF(BVAc < SVAc, 0, 1);
            BSPc.Name = "BSPc";
            FormulaData BSPd = IF(BVAd < SVAd, 0, 1);
            BSPd.Name = "BSPd";
            FormulaData BSPe = IF(BVAe < SVAe, 0, 1);
            BSPe.Name = "BSPe";
            FormulaData BSPf = IF(BVAf < SVAf, 0, 1);
            BSPf.Name = "BSPf";
            FormulaData BSPg = IF(BVAg < SVAg, 0, 1);
            BSPg.Name = "BSPg";
            FormulaData BSPh = IF(BVAh < SVAh, 0, 1);
            BSPh.Name = "BSPh";
            FormulaData BSPi = IF(BVAi < SVAi, 0, 1);
            BSPi.Name = "BSPi";
            FormulaData BSPj = IF(BVAj < SVAj, 0, 1);
            BSPj.Name = "BSPj";
            FormulaData BSPk = IF(BVAk < SVAk, 0, 1);
            BSPk.Name = "BSPk";
            FormulaData BSPl = IF(BVAl < SVAl, 0, 1);
            BSPl.Name = "BSPl";
            FormulaData BSPm = IF(BVAm < SVAm, 0, 1);
            BSPm.Name = "BSPm";
            FormulaData BSPn = IF(BVAn < SVAn, 0, 1);
            BSPn.Name = "BSPn";
            FormulaData BSPo = IF(BVAo < SVAo, 0, 1);
            BSPo.Name = "BSPo";
            FormulaData BSPp = IF(BVAp < SVAp, 0, 1);
            BSPp.Name = "BSPp";
            FormulaData BSPq = IF(BVAq < SVAq, 0, 1);
            BSPq.Name = "BSPq";
            FormulaData BSPr = IF(BVAr < SVAr, 0, 1);
            BSPr.Name = "BSPr";
            FormulaData BSPs = IF(BVAs < SVAs, 0, 1);
            BSPs.Name = "BSPs";
            FormulaData BSPt = IF(BVAt < SVAt, 0, 1);
            BSPt.Name = "BSPt";
            // BSTotal is 1 when the averaged buy side is at least the averaged sell side. Example:
            // BT 200 and ST 150 give 1, and BT 140 and ST 150 give 0.
            FormulaData BSTotal = IF(BT < ST, 0, 1);
            BSTotal.Name = "BSTotal";
            // Closeup and CloseDn are exact complements, so an unchanged close counts as up; every
            // pair of AA series below splits on them to choose between a white body and a solid
            // one.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Each AA series is either the whole bar (STOCK) or NaN. The DALDARA equality test,
            // together with the complementary BSTotal, Closeup and CloseDn conditions, lets at
            // most one of AA1 to AA20 draw a given bar. DALDARA is a double compared with ==, so only
            // whole values select a mode.
            FormulaData AA1 = IF(DALDARA == 1 & BSTotal == 0 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 is the down-close partner of AA1: both mark a selling bar in dark red, AA1 with
            // a white brush and AA2 with a filled one.
            FormulaData AA2 = IF(DALDARA == 1 & BSTotal == 0 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 mark a buying bar in green, again split by Closeup and CloseDn.
            FormulaData AA3 = IF(DALDARA == 1 & BSTotal == 1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA4 = IF(DALDARA == 1 & BSTotal == 1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            // Only the branch whose DALDARA value matches can return STOCK, so nesting order does not
            // matter. An DALDARA above 21 here falls through to NaN. AA5 and AA6 share a selling flag
            // and differ only by Closeup or CloseDn, as do AA7 and AA8 for buying.
            FormulaData AA5 = IF(DALDARA == 2 & BSPa == 0 & Closeup, STOCK, IF(DALDARA == 3 & BSPb == 0 & Closeup, STOCK, IF(DALDARA == 4 & BSPc == 0 & Closeup, STOCK, IF(DALDARA == 5 & BSPd == 0 & Closeup, STOCK, IF(DALDARA == 6 & BSPe == 0 & Closeup, STOCK, IF(DALDARA == 7 & BSPf == 0 & Closeup, STOCK, IF(DALDARA == 8 & BSPg == 0 & Closeup, STOCK, IF(DALDARA == 9 & BSPh == 0 & Closeup, STOCK, IF(DALDARA == 10 & BSPi == 0 & Closeup, STOCK, IF(DALDARA == 11 & BSPj == 0 & Closeup, STOCK, IF(DALDARA == 12 & BSPk == 0 & Closeup, STOCK, IF(DALDARA == 13 & BSPl == 0 & Closeup, STOCK, IF(DALDARA == 14 & BSPm == 0 & Closeup, STOCK, IF(DALDARA == 15 & BSPn == 0 & Closeup, STOCK, IF(DALDARA == 16 & BSPo == 0 & Closeup, STOCK, IF(DALDARA == 17 & BSPp == 0 & Closeup, STOCK, IF(DALDARA == 18 & BSPq == 0 & Closeup, STOCK, IF(DALDARA == 19 & BSPr == 0 & Closeup, STOCK, IF(DALDARA == 20 & BSPs == 0 & Closeup, STOCK, IF(DALDARA == 21 & BSPt == 0 & Closeup, STOCK, double.NaN))))))))))))))))))));
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // AA6 repeats the AA5 chain with CloseDn, so a selling bar that closed lower gets a
            // solid red body instead of a white one. Example: DALDARA 4 with BSPc 0 on a falling
            // close matches the third branch.
            FormulaData AA6 = IF(DALDARA == 2 & BSPa == 0 & CloseDn, STOCK, IF(DALDARA == 3 & BSPb == 0 & CloseDn, STOCK, IF(DALDARA == 4 & BSPc == 0 & CloseDn, STOCK, IF(DALDARA == 5 & BSPd == 0 & CloseDn, STOCK, IF(DALDARA == 6 & BSPe == 0 & CloseDn, STOCK, IF(DALDARA == 7 & BSPf == 0 & CloseDn, STOCK, IF(DALDARA == 8 & BSPg == 0 & CloseDn, STOCK, IF(DALDARA == 9 & BSPh == 0 & CloseDn, STOCK, IF(DALDARA == 10 & BSPi == 0 & CloseDn, STOCK, IF(DALDARA == 11 & BSPj == 0 & CloseDn, STOCK, IF(DALDARA == 12 & BSPk == 0 & CloseDn, STOCK, IF(DALDARA == 13 & BSPl == 0 & CloseDn, STOCK, IF(DALDARA == 14 & BSPm == 0 & CloseDn, STOCK, IF(DALDARA == 15 & BSPn == 0 & CloseDn, STOCK, IF(DALDARA == 16 & BSPo == 0 & CloseDn, STOCK, IF(DALDARA == 17 & BSPp == 0 & CloseDn, STOCK, IF(DALDARA == 18 & BSPq == 0 & CloseDn, STOCK, IF(DALDARA == 19 & BSPr == 0 & CloseDn, STOCK, IF(DALDARA == 20 & BSPs == 0 & CloseDn, STOCK, IF(DALDARA == 21 & BSPt == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // AA7 and AA8 use the same mapping from mode to flag but need the flag at 1. Example:
            // with DALDARA 10 and BVAi at least SVAi, an up-close bar is drawn in AA7 with a white
            // body and a blue outline.
            FormulaData AA7 = IF(DALDARA == 2 & BSPa == 1 & Closeup, STOCK, IF(DALDARA == 3 & BSPb == 1 & Closeup, STOCK, IF(DALDARA == 4 & BSPc == 1 & Closeup, STOCK, IF(DALDARA == 5 & BSPd == 1 & Closeup, STOCK, IF(DALDARA == 6 & BSPe == 1 & Closeup, STOCK, IF(DALDARA == 7 & BSPf == 1 & Closeup, STOCK, IF(DALDARA == 8 & BSPg == 1 & Closeup, STOCK, IF(DALDARA == 9 & BSPh == 1 & Closeup, STOCK, IF(DALDARA == 10 & BSPi == 1 & Closeup, STOCK, IF(DALDARA == 11 & BSPj == 1 & Closeup, STOCK, IF(DALDARA == 12 & BSPk == 1 & Closeup, STOCK, IF(DALDARA == 13 & BSPl == 1 & Closeup, STOCK, IF(DALDARA == 14 & BSPm == 1 & Closeup, STOCK, IF(DALDARA == 15 & BSPn == 1 & Closeup, STOCK, IF(DALDARA == 16 & BSPo == 1 & Closeup, STOCK, IF(DALDARA == 17 & BSPp == 1 & Closeup, STOCK, IF(DALDARA == 18 & BSPq == 1 & Closeup, STOCK, IF(DALDARA == 19 & BSPr == 1 & Closeup, STOCK, IF(DALDARA == 20 & BSPs == 1 & Closeup, STOCK, IF(DALDARA == 21 & BSPt == 1 & Closeup, STOCK, double.NaN))))))))))))))))))));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 2 & BSPa == 1 & CloseDn, STOCK, IF(DALDARA == 3 & BSPb == 1 & CloseDn, STOCK, IF(DALDARA == 4 & BSPc == 1 & CloseDn, STOCK, IF(DALDARA == 5 & BSPd == 1 & CloseDn, STOCK, IF(DALDARA == 6 & BSPe == 1 & CloseDn, STOCK, IF(DALDARA == 7 & BSPf == 1 & CloseDn, STOCK, IF(DALDARA == 8 & BSPg == 1 & CloseDn, STOCK, IF(DALDARA == 9 & BSPh == 1 & CloseDn, STOCK, IF(DALDARA == 10 & BSPi == 1 & CloseDn, STOCK, IF(DALDARA == 11 & BSPj == 1 & CloseDn, STOCK, IF(DALDARA == 12 & BSPk == 1 & CloseDn, STOCK, IF(DALDARA == 13 & BSPl == 1 & CloseDn, STOCK, IF(DALDARA == 14 & BSPm == 1 & CloseDn, STOCK, IF(DALDARA == 15 & BSPn == 1 & CloseDn, STOCK, IF(DALDARA == 16 & BSPo == 1 & CloseDn, STOCK, IF(DALDARA == 17 & BSPp == 1 & CloseDn, STOCK, IF(DALDARA == 18 & BSPq == 1 & CloseDn, STOCK, IF(DALDARA == 19 & BSPr == 1 & CloseDn, STOCK, IF(DALDARA == 20 & BSPs == 1 & CloseDn, STOCK, IF(DALDARA == 21 & BSPt == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by where the close sits against the band between PLmn and PLmx. A
            // close exactly on PLmn, below PLmx, is gold.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close at or above PLmx is blue, hollow when the close rose or held and solid when
            // it fell.
            FormulaData AA11 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Because PLmn is at most PLmx, the below, at-or-above and between tests place each
            // close in exactly one group. Example: DD 10 and DD1 11 give PLmn 10 and PLmx 11, so a
            // close of 9.5 is red, 11 is blue and 10.5 is gold. When DD equals DD1, the gold range
            // is empty and every bar is red or blue.
            FormulaData AA13 = IF(DALDARA == 22 & (CLOSE >= PLmn & CLOSE < PLmx) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF(DALDARA == 22 & (CLOSE >= PLmn & CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 applies the DALDARA 22 rule to the Tenkan/Kijun pair. A close exactly on MnTK,
            // below MxTK, is gold.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close at or above MxTK, the higher of Tenkan and Kijun, is blue.
            FormulaData AA17 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA18 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Example: Tenkan 20 and Kijun 22 give MnTK 20 and MxTK 22, so a close of 19 is red,
            // 22 is blue and 21 is gold. When Tenkan equals Kijun there is no gold range.
            FormulaData AA19 = IF(DALDARA == 23 & (CLOSE >= MnTK & CLOSE < MxTK) & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA20 = IF(DALDARA == 23 & (CLOSE >= MnTK & CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The twenty candle series get the same SETTEXTVISIBLE false setting as the lines
            // above before they are returned.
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

            // Only the series in this array are returned; the buy/sell EMAs, the flags, MnTK/MxTK
            // and PLmn/PLmx are not in it and serve only as inputs to the fills and candle rules.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, BLR,
                BRR, BLC, BRC, BLRT, BRRT, DD, DD1, WD, PLR, PLC, AA1, AA2, AA3, AA4, AA5, AA6,
                AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");
        }

        public override string LongName
        {
            // Returns a fixed display name that differs from the class name.
            get { return "Clouds"; }
        }

        public override string Description
        {
            // The description covers only the Tenkan/Kijun cloud part; it says nothing of the
            // volume split, the pivot band or the DALDARA modes.
            get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; }
        }
    }
}
