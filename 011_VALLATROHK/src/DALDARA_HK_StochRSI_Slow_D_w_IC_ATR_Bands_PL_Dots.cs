/*
 * Builds one chart overlay from price data: ATR bands around a twice-smoothed typical-price
 * average, Ichimoku-style lines with shaded regions between them, two short lagged averages with a
 * fill between them, and bar-colouring series driven by a smoothed stochastic of RSI. The
 * constructor registers twelve parameters whose names match the public fields that Run reads. Run
 * builds every series in turn, with later series reusing earlier ones. The DALDARA field chooses
 * which of the four bar-colouring rule sets produces values. Run returns the drawable series in a
 * single package.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_StochRSI_Slow_D_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// These fields supply the periods, multipliers and mode used in Run; each has the same
        /// name as a parameter added in the constructor, apart from letter case.
        /// </summary>
        public double BBN;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double P1;
        public double P2;
        public double RSN;
        public double PER1;
        public double PER2;
        public double PER3;
        public double SIG;
        public double DALDARA;

        public DALDARA_HK_StochRSI_Slow_D_w_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.GENERAL);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.GENERAL);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.GENERAL);
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.GENERAL);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.GENERAL);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.GENERAL);
            AddParam("RSN", "14", "0", "100", "", FormulaParamType.GENERAL);
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.GENERAL);
            AddParam("Per2", "3", "0", "100", "", FormulaParamType.GENERAL);
            AddParam("Per3", "3", "0", "100", "", FormulaParamType.GENERAL);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.GENERAL);
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.GENERAL);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;  // this line is required

            // Mid is the BBN-bar average of the typical price (H+L+C)/3, shifted back one bar by
            // REF so that bar t only uses data up to t-1. Base then smooths Mid over a fixed 60
            // bars, not BBN, so the band centre lags further still.
            FormulaData Mid = REF(MA((H + L + C) / 3, BBN), 1); Mid.Name = "MID"; Mid.SetAttrs("Width3,ColorBlue");
            FormulaData Base = MA(Mid, 60); Base.Name = "Base";

            // The band width unit is a 10-bar ATR averaged over 60 bars, which keeps the band
            // spacing slow to change.
            FormulaData A = 1 * ATR(10); A.Name = "A";
            FormulaData TR = MA(A, 60); TR.Name = "TR";

            // Each band is Base plus or minus a fixed multiple of TR. For example, with Base 100
            // and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the LB bands
            // mirror these below 100.
            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);

            FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);

            FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // Cen is a clone of Base, so it can take its own name and style while Base keeps being
            // used for the bands.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);

            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Tenkan and Kijun are each the midpoint of the highest high and the lowest low over
            // their period. For example, a 9-bar high of 110 and low of 90 gives a Tenkan of 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT left at 0, the Chikou series is NaN on every bar. Any other value
            // plots the close taken at offset -KIJUNPERIOD.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the cloud
            // fills below and the DALDARA 4 bar rules.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK"; FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK"; FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK"; FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
            // REF by KIJUNPERIOD makes bar t show the value computed KIJUNPERIOD bars earlier.
            // SenkouB uses a window of twice KIJUNPERIOD, which is 52 bars at the default of 26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB"; FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB"; FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB"; FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";

            // CLOUD_DOWN is shaded only where the whole Tenkan/Kijun pair sits above both Senkou
            // lines, and CLOUD_UP only where the pair sits wholly below them. Where the two ranges
            // overlap, neither region is shaded.
            FormulaData CLOUD_DOWN = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); CLOUD_DOWN.SetAttrs("Brush#307FFF00");
            FormulaData CLOUD_UP = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); CLOUD_UP.SetAttrs("Brush#30F4A460");
            // The shading colour follows whichever Senkou line is higher. Where the two lines are
            // equal, neither fill applies.
            FormulaData SenAB_UP = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); SenAB_UP.SetAttrs("Brush#300000FF");
            FormulaData SenAB_DN = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); SenAB_DN.SetAttrs("Brush#30FF0000");
            // Tenkan/Kijun shading works the same way: one colour when Tenkan is above, the other
            // when Kijun is above, and none when they are equal.
            FormulaData TS_SKY = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); TS_SKY.SetAttrs("Brush#3500FFFF");
            FormulaData TS_WATER = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); TS_WATER.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
			
			            // The variable names and the plotted names differ here: MID is plotted as
			            // "DD", DD as "DD1" and Mid1 as "WD". Since DD is just MID one bar later,
			            // comparing the two shows whether the 3-bar average rose or fell.
			            FormulaData MID = REF(MA((H + L + C) / 3, 3), 1); MID.Name = "DD"; MID.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD = REF(MID, 1); DD.Name = "DD1"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData Mid1 = REF(MA((H + L + C) / 3, 15), 1); Mid1.Name = "WD"; Mid1.SetAttrs("Width3,ColorRed");

            // The names are crossed: PLmn holds the larger of MID and DD but is labelled "PLmx",
            // and PLmx holds the smaller but is labelled "PLmn". The DALDARA 3 bar rules below depend
            // on these variables, not on the labels.
            FormulaData PLmn = MAX(MID, DD); PLmn.Name = "PLmx";
            FormulaData PLmx = MIN(MID, DD); PLmx.Name = "PLmn";

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(Mid1, false);

            // MID > DD means the lagged 3-bar average went up from the previous bar, so the first
            // fill marks a rising average and the second a falling one. A flat bar gets neither
            // fill.
            FormulaData PL_Dots_UP = FILLRGN(MID > DD, MID, DD); PL_Dots_UP.SetAttrs("Brush#5000FF00");
            FormulaData PL_Dots_DN = FILLRGN(MID < DD, MID, DD); PL_Dots_DN.SetAttrs("Brush#80008000");



            // a1 is the RSN-period RSI of the bar midpoint (O+C)/2, not of the close.
            FormulaData a1 = RSI((O + C) / 2, RSN); a1.Name = "A";
            (100 * ((a1 - LLV(a1, PER1)) / (HHV(a1, PER1) - LLV(a1, PER1)))).Name = "K";
            (MA(100 * ((a1 - LLV(a1, PER1)) / (HHV(a1, PER1) - LLV(a1, PER1))), PER2)).Name = "D";
            // s1 scales a1 within its PER1-bar high/low range to 0–100 and then smooths it twice,
            // first over PER2 and then over PER3. For example, an a1 of 60 in a range from 40 to
            // 80 gives a raw value of 50 before smoothing.
            FormulaData s1 = MA(MA(100 * ((a1 - LLV(a1, PER1)) / (HHV(a1, PER1) - LLV(a1, PER1))), PER2), PER3); s1.Name = "SD"; s1.SetAttrs("Width2,ColorBlack");
            // sig1 is the SIG-bar average of s1. Only the DALDARA 1 rules compare s1 against it.
            FormulaData sig1 = MA(s1, SIG); sig1.Name = "Signal"; sig1.SetAttrs("Width2,ColorBlue");

            // An unchanged close counts as up, so it draws a hollow bar. closeup and closeDn split
            // every bar between them.
            FormulaData closeup = CLOSE >= REF(CLOSE, 1); closeup.Name = "Closeup";
            FormulaData closeDn = CLOSE < REF(CLOSE, 1); closeDn.Name = "CloseDn";

            // Each DALDARA value from 1 to 4 selects one rule set, and each set paints bars red, blue
            // or gold, hollow on an up close and filled on a down close. Any other DALDARA value,
            // including 0, leaves every AA series NaN, so no bars are coloured.
            FormulaData AA1 = IF((DALDARA == 1) & s1 < sig1 & closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA2 = IF((DALDARA == 1) & s1 < sig1 & closeDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // When s1 equals sig1, neither the red nor the blue rule holds, so that bar stays
            // uncoloured under DALDARA 1.
            FormulaData AA3 = IF((DALDARA == 1) & s1 > sig1 & closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((DALDARA == 1) & s1 > sig1 & closeDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Under DALDARA 2 the split is at a fixed 50. An s1 of exactly 50 falls into the blue
            // rules.
            FormulaData AA5 = IF((DALDARA == 2) & s1 < 50 & closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF((DALDARA == 2) & s1 < 50 & closeDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF((DALDARA == 2) & s1 >= 50 & closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 2) & s1 >= 50 & closeDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Red here needs the close below the lower of the two dot lines. For example, with MID
            // 101 and DD 99, PLmn is 101 and PLmx is 99, so a close of 98 is red, 100 is gold and
            // 101 is blue.
            FormulaData AA9 = IF((DALDARA == 3) & CLOSE < PLmx & closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA10 = IF((DALDARA == 3) & CLOSE < PLmx & closeDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA11 = IF((DALDARA == 3) & CLOSE >= PLmn & closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF((DALDARA == 3) & CLOSE >= PLmn & closeDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // This gold case covers a close between the lower and upper dot lines, or on the lower
            // one. A close at or above the upper line takes the blue rules.
            FormulaData AA13 = IF((DALDARA == 3) & CLOSE >= PLmx & CLOSE < PLmn & closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF((DALDARA == 3) & CLOSE >= PLmx & CLOSE < PLmn & closeDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 4 uses the same three-way split against the Tenkan/Kijun range. When Tenkan
            // equals Kijun, MnTK equals MxTK, the gold range is empty, and every bar is either red
            // or blue.
            FormulaData AA15 = IF((DALDARA == 4) & CLOSE < MnTK & closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA16 = IF((DALDARA == 4) & CLOSE < MnTK & closeDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA17 = IF((DALDARA == 4) & CLOSE >= MxTK & closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA18 = IF((DALDARA == 4) & CLOSE >= MxTK & closeDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold marks a close inside the Tenkan/Kijun span (or on MnTK). A close exactly on MnTK,
            // below MxTK, is gold, while a close equal to MxTK takes the blue rules.
            FormulaData AA19 = IF((DALDARA == 4) & CLOSE >= MnTK & CLOSE < MxTK & closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA20 = IF((DALDARA == 4) & CLOSE >= MnTK & CLOSE < MxTK & closeDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The text for all twenty bar-colouring series is hidden, as it is for the lines
            // above.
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
			
            // The package holds 45 series in this order: nine bands, five Ichimoku lines, six
            // Ichimoku fills, the three average lines, the two dot fills, and then AA1 to AA20.
            // Reordering the array changes the order of the series in the package.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CLOUD_DOWN, CLOUD_UP, SenAB_UP, SenAB_DN, TS_SKY, TS_WATER, MID, DD, Mid1, PL_Dots_UP, PL_Dots_DN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20}, "");
        }


        /// <summary>
        /// LongName is fixed as "Bands" and Description is returned empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
