/*
 * Builds one chart overlay from bar data: a standard-deviation band around a lagged typical-price
 * average, Ichimoku lines with shaded clouds, a short pivot band, and candles recoloured in one of
 * three modes. All the work happens in Run, which stores the data provider and then derives each
 * series from earlier ones. MID feeds the four bands, Tenkan and Kijun feed the Senkou lines and
 * the mode 3 band, and DD feeds DD1 and the mode 2 band. The constructor registers seven numeric
 * parameters matching the public fields. DALDARA decides which of the twenty candle series can
 * hold values.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Run builds every series; the class keeps only the parameter fields and the two display
    /// properties.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Cam_Indicator_Ichimoku_Clouds_w_BB60_PL_Dots : FormulaBase
    {
        #region Instance Variables
        /// <summary>
        /// Run reads these seven fields as plain numbers. The constructor registers a parameter
        /// under each name, some spelled with different letter case.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double BBN;
        public double P1;
        public double P2;
        public double DALDARA;
        #endregion
        #region Constructor
        public DALDARA_HK_Cam_Indicator_Ichimoku_Clouds_w_BB60_PL_Dots()
        {
            // Each call passes a name and three numeric strings. In every call the first lies
            // between the next two: 9 sits within 0 to 100, and P1's 1 within .8 to 2.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Both);
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.Both);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Both);
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.Both);
            AddParam("P1", "1", ".8", "2", "", FormulaParamType.Both);
            AddParam("P2", "2", "1.8", "3", "", FormulaParamType.Both);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Both);
        }
        #endregion
        #region Entry Point
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Typical price (H+L+C)/3 is averaged over BBN bars and shifted back one bar, so a
            // bar's MID comes from the bars before it.
            var MID = (REF(MA((H + L + C) / 3, BBN), 1));
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // P1 and P2 scale the population standard deviation of CLOSE over the same BBN window.
            // With MID 100, deviation 2, P1 1 and P2 2, the lines sit at 102, 98, 104 and 96.
            var HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // periods. If the last 9 highs peak at 110 and the lows bottom at 100, Tenkan is 105.
            var TenKan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; TenKan.Name = "Tenkan"; TenKan.SetAttrs("ColorCyan");
            var KijunSen = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; KijunSen.Name = "Kijun"; KijunSen.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT 0 (the default) every value is NaN and nothing is drawn. Otherwise
            // REF gets a negative offset, the opposite direction to the positive offsets used
            // elsewhere in Run.
            var ChikouSpan = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            ChikouSpan.Name = "Chikou";
            ChikouSpan.SetAttrs("ColorBlack");

            var MnTK = MIN(TenKan, KijunSen); MnTK.Name = "MnTK";
            var MxTK = MAX(TenKan, KijunSen); MxTK.Name = "MxTK";
            var BLTK = (TenKan >= KijunSen); BLTK.Name = "BLTK";
            var BRTK = (TenKan < KijunSen); BRTK.Name = "BRTK";
            // Senkou A is the Tenkan/Kijun average, offset by KIJUNPERIOD bars through REF.
            var SenkouA = REF((TenKan + KijunSen) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Senkou B takes the midpoint over twice the Kijun period (52 bars at the default 26),
            // then applies the same KIJUNPERIOD offset as Senkou A.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
            // These two fills only appear when the whole Tenkan/Kijun pair clears the whole Senkou
            // pair. CloudKS shades when the pair is above, CloudSK when it is below, and
            // overlapping pairs get neither.
            var CloudKS = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); CloudKS.SetAttrs("Brush#307FFF00");
            var CloudSK = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); CloudSK.SetAttrs("Brush#30F4A460");
            // The strict comparisons mean bars where Senkou A equals Senkou B get neither the blue
            // nor the red fill.
            var CloudBU = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); CloudBU.SetAttrs("Brush#300000FF");
            var CloudRD = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); CloudRD.SetAttrs("Brush#30FF0000");
            // Same scheme for Tenkan against Kijun: each fill is drawn only while its line leads
            // strictly, and equal values get no shading.
            var CloudTK1 = FILLRGN((TenKan > KijunSen), TenKan, KijunSen); CloudTK1.SetAttrs("Brush#3500FFFF");
            var CloudTK2 = FILLRGN((KijunSen > TenKan), TenKan, KijunSen); CloudTK2.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(TenKan, false);
            SETTEXTVISIBLE(KijunSen, false);
            SETTEXTVISIBLE(ChikouSpan, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average lagged one bar, DD1 is DD one more bar back, and
            // WD is the 15-bar version. PLmx and PLmn are the upper and lower edges of the DD/DD1
            // pair.
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Green fill while DD rises above DD1, the second fill while it falls below; no fill
            // where they are equal.
            var PL1Green = FILLRGN((DD > DD1), DD, DD1);
            PL1Green.SetAttrs("Brush#5000FF00");
            var PL2Red = FILLRGN((DD < DD1), DD, DD1);
            PL2Red.SetAttrs("Brush#80008000");

            // AC is a 10-bar ADX and B is the MACD line, fetched by formula name with its three
            // settings embedded in the string.
            var AC = ADX(HIGH, LOW, CLOSE, 10); AC.Name = "AC";
            var B = FML(DP, "MACD(12,26,9)[MACD]"); B.Name = "B";
            // Each state compares ADX and MACD with the previous bar. For example, AC going from
            // 25 to 27 while B drops from 0.5 to 0.3 sets only CAM_DN. Unchanged ADX with rising
            // MACD sets both CAM_UP and CAM_CT, and unchanged MACD sets none.
            var CAM_UP = IF(AC >= REF(AC, 1) & B > REF(B, 1), 1, NaN); CAM_UP.Name = "CAM_UP"; CAM_UP.SetAttrs("Width2,ColorGreen");
            var CAM_PB = IF(AC <= REF(AC, 1) & B < REF(B, 1), 1, NaN); CAM_PB.Name = "CAM_PB"; CAM_PB.SetAttrs("Width2,ColorYellow");
            var CAM_DN = IF(AC >= REF(AC, 1) & B < REF(B, 1), 1, NaN); CAM_DN.Name = "CAM_DN"; CAM_DN.SetAttrs("Width2,ColorRed");
            var CAM_CT = IF(AC <= REF(AC, 1) & B > REF(B, 1), 1, NaN); CAM_CT.Name = "CAM_CT";  CAM_CT.SetAttrs("Width2,ColorBlue");
            // An unchanged close counts as up, so it gets the hollow white body.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Bar colouring depends on DALDARA. Mode 1 is ADX and MACD phase, mode 2 is position
            // against the short pivot band, and mode 3 is position against the Tenkan/Kijun band.
            // DALDARA 0 draws no coloured bars, because every series below needs DALDARA equal to 1, 2 or
            // 3. Within each pair, Closeup and CloseDn split the bar into a hollow white body on
            // an up close and a filled body on a down close.
            var AA1 = IF((DALDARA == 1) & CAM_DN == 1 & Closeup, STOCK, NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Because the CAM states can overlap when ADX is flat, two mode 1 series can hold the
            // same bar, and both are drawn.
            var AA2 = IF((DALDARA == 1) & CAM_DN == 1 & CloseDn, STOCK, NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA3 = IF((DALDARA == 1) & CAM_UP == 1 & Closeup, STOCK, NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            var AA4 = IF((DALDARA == 1) & CAM_UP == 1 & CloseDn, STOCK, NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            var AA5 = IF((DALDARA == 1) & CAM_PB == 1 & Closeup, STOCK, NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA6 = IF((DALDARA == 1) & CAM_PB == 1 & CloseDn, STOCK, NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            var AA7 = IF((DALDARA == 1) & CAM_CT == 1 & Closeup, STOCK, NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF((DALDARA == 1) & CAM_CT == 1 & CloseDn, STOCK, NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // In mode 2, a close exactly on PLmn, below PLmx, is gold. When DD equals DD1 the band
            // is zero-width, and any close at or above it takes the blue zone.
            var AA9 = IF((DALDARA == 2) & CLOSE < PLmn & Closeup, STOCK, NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA10 = IF((DALDARA == 2) & CLOSE < PLmn & CloseDn, STOCK, NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Example with DD 101 and DD1 99, so the band runs from 99 to 101: a close of 98 is
            // red, 100 is gold and 101 is blue.
            var AA11 = IF((DALDARA == 2) & CLOSE >= PLmx & Closeup, STOCK, NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA12 = IF((DALDARA == 2) & CLOSE >= PLmx & CloseDn, STOCK, NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA13 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA14 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // A close exactly on PLmn or MnTK, below the upper line, is gold.
            var AA15 = IF((DALDARA == 3) & CLOSE < MnTK & Closeup, STOCK, NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA16 = IF((DALDARA == 3) & CLOSE < MnTK & CloseDn, STOCK, NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With Tenkan 105 and Kijun 103, a close of 102 is red, 104 gold and 105 blue. When
            // Tenkan equals Kijun the gold range is empty.
            var AA17 = IF((DALDARA == 3) & CLOSE >= MxTK & Closeup, STOCK, NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA18 = IF((DALDARA == 3) & CLOSE >= MxTK & CloseDn, STOCK, NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA19 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA20 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

            // The package holds the 41 drawable series in this order. Helper series such as MnTK,
            // the CAM states and the close tests are left out, since they only serve the
            // conditions above.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, TenKan, KijunSen, ChikouSpan, SenkouA, SenkouB, CloudKS, CloudSK, CloudBU, CloudRD, CloudTK1, CloudTK2, DD, DD1, WD, PL1Green, PL2Red, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");
        }
        #endregion
        #region Properties
        /// <summary>
        /// The display name is shorter than the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
        /// <summary>
        /// Returns fixed background text; nothing in Run depends on it.
        /// </summary>
        public override string Description
        {
            get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; }
        }
        #endregion
    }



}
