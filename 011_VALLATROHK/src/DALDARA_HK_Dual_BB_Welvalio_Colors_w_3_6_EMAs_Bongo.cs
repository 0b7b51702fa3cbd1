/*
 * Draws a price overlay with two sets of mean ± k·stddev bands: a 60-bar set and a 20-bar set,
 * with N1 and N2 as their defaults. Each set's outer band is split into shaded zones at 30%, 50%
 * and 70% of its width, and a filled ribbon runs between the 3- and 6-bar EMAs of the close. Run
 * first stores the data provider, then builds each series from the ones made before it, and
 * returns the plotted series as one package. Six separate tests each sort a bar into above, below
 * or between. DALDARA picks which test recolors the price bars, and whether the close rose or fell
 * from the previous bar picks the hollow or filled variant.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    /// <summary>
    /// Each bar is covered by at most one of the AA series: an AA series draws the bar only when
    /// DALDARA equals its row number, and is NaN on every other bar.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_Bongo : FormulaBase
    {
        //Parameters

        public double N1, N2, P, P2, TENKANPERIOD, KIJUNPERIOD, DALDARA;

        /// <summary>
        /// Registers the seven inputs under the names the platform shows; Run reads the matching
        /// public fields as band periods, band multipliers, Ichimoku-style periods and the row
        /// selector.
        /// </summary>
        public DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_Bongo()
        {
            AddParam("N1", "60", "0", "100", "", FormulaParamType.Double);
            AddParam("N2", "20", "0", "100", "", FormulaParamType.Double);
            // P and P2 are standard-deviation multipliers. With the defaults of 1 and 2, the P
            // band sits halfway between the mean and the P2 band.
            AddParam("P", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("Tenkanperiod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            // DALDARA is compared with == against 1 to 6 below, so a value of 0, or any value that
            // is not a whole number in that range, matches no row and leaves every AA series
            // empty.
            AddParam("DALDARA", "1", "0", "6", "", FormulaParamType.Double);
           
        }


        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Must come before any series call, because CLOSE, MA, STDP and the other helpers
            // below are inherited members that do not take DP as an argument.
            DataProvider = DP;
           

            FormulaData MID = MA(CLOSE, N1);

            MID.Name = "MID";

            // Inner band of the wide set. With MID = 100, STDP = 5 and P = 1, HH = 105 and LL =
            // 95. STDP is the population standard deviation over the same N1 bars as the mean.
            FormulaData HH = MID + P * STDP(CLOSE, N1);

            HH.Name = "HH";

            HH.SetAttrs("width3,colorBlack");

            FormulaData LL = MID - P * STDP(CLOSE, N1);

            LL.Name = "LL";

            LL.SetAttrs("width3,colorBlack");

            // Outer band of the wide set; it uses P2 but keeps the N1 window. Continuing the
            // example with P2 = 2, HH2 = 110 and LL2 = 90.
            FormulaData HH2 = MID + P2 * STDP(CLOSE, N1);

            HH2.Name = "HH2";

            HH2.SetAttrs("width3,colorBlack");

            FormulaData LL2 = MID - P2 * STDP(CLOSE, N1);

            LL2.Name = "LL2";

            LL2.SetAttrs("width3,colorBlack");

            // The second set repeats the construction over N2 bars. It defines only the P2 band,
            // so its zones are measured between HH2b and LL2b.
            FormulaData MIDb = MA(CLOSE, N2);

            MIDb.Name = "MIDb";

            FormulaData HH2b = MIDb + P2 * STDP(CLOSE, N2);

            HH2b.Name = "HH2b";

            HH2b.SetAttrs("width3,colorBlue");

            FormulaData LL2b = MIDb - P2 * STDP(CLOSE, N2);

            LL2b.Name = "LL2b";

            LL2b.SetAttrs("width3,colorBlue");


            // Zone levels are fractions of the outer band's height measured up from LL2. With LL2
            // = 90 and Height = 20, A3 = 96, A5 = 100 and A7 = 104.
            FormulaData Height = HH2 - LL2;

            Height.Name = "Height";

            FormulaData A3 = LL2 + Height * 0.3;

            A3.Name = "A3";

            A3.SetAttrs("Width2,ColorRed");

            // Because the bands are symmetric, LL2 + 0.5 × (HH2 − LL2) works out to MID, so A5
            // traces the N1 moving average.
            FormulaData A5 = LL2 + Height * 0.5;

            A5.Name = "A5";

            A5.SetAttrs("Width3,ColorBlack");

            FormulaData A7 = LL2 + Height * 0.7;

            A7.Name = "A7";

            A7.SetAttrs("Width2,ColorGreen");

            // Same zone split for the N2 set; Sys2 below tests the close against A3b and A7b.
            FormulaData Heightb = HH2b - LL2b;

            Heightb.Name = "Heightb";

            FormulaData A3b = LL2b + Heightb * 0.3;

            A3b.Name = "A3b";

            A3b.SetAttrs("Width2,ColorRed");

            FormulaData A5b = LL2b + Heightb * 0.5;

            A5b.Name = "A5b";

            A5b.SetAttrs("Width3,ColorBlue");

            FormulaData A7b = LL2b + Heightb * 0.7;

            A7b.Name = "A7b";

            A7b.SetAttrs("Width2,ColorGreen");


            // A constant condition of 1 shades every bar. The three fills cover HH2 to A7, A7 down
            // to A3, and A3 to LL2, which tiles the whole outer band without overlap.
            FormulaData LineA = FILLRGN(1, HH2, A7);

            LineA.SetAttrs("ExtendLR,Brush#157FFF00");



            FormulaData LineB = FILLRGN(1, A3, A7);

            LineB.SetAttrs("ExtendLR,Brush#15FFFF00");


            FormulaData LineC = FILLRGN(1, A3, LL2);
            LineC.SetAttrs("ExtendLR,Brush#15FF0000");

            //Line2

            FormulaData LineA2 = FILLRGN(1, HH2b, A7b);

            // The second set's fills use the same three zone boundaries, taken from the N2 bands.
            LineA2.SetAttrs("ExtendLR,Brush#357FFF00"); 



            FormulaData LineB2 = FILLRGN(1, A3b, A7b);
            LineB2.SetAttrs("ExtendLR,Brush#35FFFF00");


            FormulaData LineC2 = FILLRGN(1, A3b, LL2b);
             LineC2.SetAttrs("ExtendLR,Brush#35FF0000");



            // Hides text output for each band and zone line while the lines themselves stay in the
            // returned package.
            SETTEXTVISIBLE(HH, false);

            SETTEXTVISIBLE(LL, false);

            SETTEXTVISIBLE(HH2, false);

            SETTEXTVISIBLE(LL2, false);

            SETTEXTVISIBLE(A3, false);

            SETTEXTVISIBLE(A5, false);

            SETTEXTVISIBLE(A7, false);

            SETTEXTVISIBLE(HH2b, false);

            SETTEXTVISIBLE(LL2b, false);

            SETTEXTVISIBLE(A3b, false);

            SETTEXTVISIBLE(A5b, false);

            SETTEXTVISIBLE(A7b, false);


            // Short and slightly longer EMAs of the close. Their maximum and minimum become the
            // upper and lower edges that Sys1 tests against.
            FormulaData MA1 = EMA(CLOSE, 3);

            MA1.Name = "MA1";

            MA1.SetAttrs("Width2,ColorBlue");

            FormulaData MA2 = EMA(CLOSE, 6);

            MA2.Name = "MA2";

            MA2.SetAttrs("Width2,ColorRed");

            FormulaData MAmx = MAX(new FormulaData[] { MA1, MA2 });

            MAmx.Name = "MAmx";

            FormulaData MAmn = MIN(new FormulaData[] { MA1, MA2 });

            MAmn.Name = "MAmn";

            // The two fills split the ribbon by which EMA is on top. On a bar where MA1 equals
            // MA2, neither condition holds and that bar gets no ribbon fill.
            FormulaData FL_MA = FILLRGN(MA1 > MA2, MA1, MA2);

            FL_MA.SetAttrs("Brush#500000FF");

            FormulaData FL_MA2 = FILLRGN(MA2 > MA1, MA2, MA1);

            FL_MA2.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(MA1, false);

            SETTEXTVISIBLE(MA2, false);



            // Scores the close against the EMA ribbon. At or above the higher EMA gives 1, below
            // the lower gives −1, and anywhere in between gives 0. With EMAs of 101 and 99, a
            // close of 101 scores 1, 98.5 scores −1 and 100 scores 0.
            FormulaData Sys1 = IF(CLOSE >= MAmx, 1, IF(CLOSE < MAmn, -1, 0));

            Sys1.Name = "Sys1";

            // Same three-way score against the N2 set's 30% and 70% levels. The upper test is
            // inclusive and the lower strict, so a close exactly at A3b scores 0.
            FormulaData Sys2 = IF(CLOSE >= A7b, 1, IF(CLOSE < A3b, -1, 0));

            Sys2.Name = "Sys2";

            // With A3 = 96 and A7 = 104 from the example above, closes of 105, 100 and 95 score 1,
            // 0 and −1.
            FormulaData Sys3 = IF(CLOSE >= A7, 1, IF(CLOSE < A3, -1, 0));

            Sys3.Name = "Sys3";

            // Three-bar average of the typical price (H + L + C) / 3, shifted back one bar, so the
            // current bar's own prices never enter DD. DD1 shifts it back one more bar.
            FormulaData DD = REF(MA((H + L + C) / 3, 3),1 );

            DD.Name = "DD";

            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(DD, 1);

            DD1.Name = "DD1";

            DD1.SetAttrs("Width2,ColorDarkGreen");

            // Same typical-price average over 15 bars, also shifted back one bar.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);

            WD.Name = "WD";

            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn order the last two DD values, so PLmn ≤ PLmx on every bar, and Row E
            // can test against them as a lower and an upper level.
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });

            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });

            PLmn.Name = "PLmn";

            // Reads the BongoDn and BongoUp outputs of the formula named Bongo through FML. The
            // #DAY1 suffix in each expression string selects the cycle they are evaluated on.
            FormulaData DailyDn = FML(DP, @"Bongo[BongoDn]#DAY1");

            DailyDn.Name = "DailyDn";

            FormulaData DailyUp = FML(DP, @"Bongo[BongoUp]#DAY1");

            DailyUp.Name = "DailyUp";

            
            


            // Needs both the daily flag and the close's side of DD. With DailyUp = 1, a close at
            // or above DD scores 1; a close below DD scores −1 only if DailyDn = 1, and otherwise
            // scores 0. The up test is checked first, so it wins when both flags are 1.
            FormulaData BSys = IF((DailyUp == 1) & (CLOSE >= DD ), 1, IF((CLOSE < DD) & (DailyDn == 1), -1, 0));

            BSys.Name = "BSys";


            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. If the highest
            // high is 12 and the lowest low is 8, Tenkan = 10. Kijun does the same over
            // KIJUNPERIOD bars.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;

            Tenkan.Name = "Tenkan";

            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;

            Kijun.Name = "Kijun";

            Kijun.SetAttrs("ColorMagenta");

            // Orders Tenkan and Kijun so Row F can test the close against a lower and an upper
            // level, whichever line is on top.
            FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun });

            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun });

            MxTK.Name = "MxTK";

            FormulaData BLTK = (Tenkan >= Kijun);

            BLTK.Name = "BLTK";

            FormulaData BRTK = (Tenkan < Kijun);

            BRTK.Name = "BRTK";

            // Closeup and CloseDn are exact complements (>= versus <) of the same comparison.
            // Within any row, each state therefore splits into exactly one hollow variant and one
            // filled variant.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);

            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);

            CloseDn.Name = "CloseDn";

           

            //Row A - DALDARA 1 Series

            FormulaData AA1 = IF((DALDARA == 1) & (Sys1 == -1) & (Closeup), STOCK, double.NaN);

            // Row A redraws each bar through STOCK with its Sys1 color: dark red for −1, blue for
            // 1, gold for 0. A bar whose close rose gets a white brush with a colored outline, and
            // a bar whose close fell is filled with the outline color.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF((DALDARA == 1) & (Sys1 == -1) & (CloseDn), STOCK, double.NaN);

            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3 = IF((DALDARA == 1) & (Sys1 == 1) & (Closeup), STOCK, double.NaN);

            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF((DALDARA == 1) & (Sys1 == 1) & (CloseDn), STOCK, double.NaN);

            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA5 = IF((DALDARA == 1) & (Sys1 == 0) & (Closeup), STOCK, double.NaN);

            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA6 = IF((DALDARA == 1) & (Sys1 == 0) & (CloseDn), STOCK, double.NaN);

            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            //Row B - DALDARA 2 Series

            FormulaData AA7 = IF((DALDARA == 2) & (Sys2 == -1) & (Closeup), STOCK, double.NaN);

            // Row B uses the same six color and fill combinations as Row A, driven by Sys2, the N2
            // zone score.
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA8 = IF((DALDARA == 2) & (Sys2 == -1) & (CloseDn), STOCK, double.NaN);

            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA9 = IF((DALDARA == 2) & (Sys2 == 1) & (Closeup), STOCK, double.NaN);

            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA10 = IF((DALDARA == 2) & (Sys2 == 1) & (CloseDn), STOCK, double.NaN);

            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA11 = IF((DALDARA == 2) & (Sys2 == 0) & (Closeup), STOCK, double.NaN);

            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA12 = IF((DALDARA == 2) & (Sys2 == 0) & (CloseDn), STOCK, double.NaN);

            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            //Row C - DALDARA 3 Series

            FormulaData AA13 = IF((DALDARA == 3) & (Sys3 == -1) & (Closeup), STOCK, double.NaN);

            // Row C uses the same scheme as Row A, driven by Sys3, the N1 zone score.
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA14 = IF((DALDARA == 3) & (Sys3 == -1) & (CloseDn), STOCK, double.NaN);

            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA15 = IF((DALDARA == 3) & (Sys3 == 1) & (Closeup), STOCK, double.NaN);

            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA16 = IF((DALDARA == 3) & (Sys3 == 1) & (CloseDn), STOCK, double.NaN);

            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA17 = IF((DALDARA == 3) & (Sys3 == 0) & (Closeup), STOCK, double.NaN);

            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA18 = IF((DALDARA == 3) & (Sys3 == 0) & (CloseDn), STOCK, double.NaN);

            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            //Row D - DALDARA 4 Series

            FormulaData AA19 = IF((DALDARA == 4) & (BSys == -1) & (Closeup), STOCK, double.NaN);

            // Row D uses the same scheme as Row A, driven by BSys, which combines the daily Bongo
            // flags with the prior-bar DD average.
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA20 = IF((DALDARA == 4) & (BSys == -1) & (CloseDn), STOCK, double.NaN);

            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA21 = IF((DALDARA == 4) & (BSys == 1) & (Closeup), STOCK, double.NaN);

            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA22 = IF((DALDARA == 4) & (BSys == 1) & (CloseDn), STOCK, double.NaN);

            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA23 = IF((DALDARA == 4) & (BSys == 0) & (Closeup), STOCK, double.NaN);

            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA24 = IF((DALDARA == 4) & (BSys == 0) & (CloseDn), STOCK, double.NaN);

            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            //Row E - DALDARA 5 Series

            FormulaData AA25 = IF((DALDARA == 5) & (CLOSE < PLmn) & (Closeup), STOCK, double.NaN);

            // Row E uses >= PLmn and < PLmx for the Gold band. Bars are placed in this row only
            // by comparing the close with PLmn and PLmx.
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA26 = IF((DALDARA == 5) & (CLOSE < PLmn) & (CloseDn), STOCK, double.NaN);

            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Closes at or above PLmx are blue. When DD equals DD1, PLmn equals PLmx, the gold
            // band is empty, and every bar in this row is either red or blue.
            FormulaData AA27 = IF((DALDARA == 5) & (CLOSE >= PLmx) & (Closeup), STOCK, double.NaN);

            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA28 = IF((DALDARA == 5) & (CLOSE >= PLmx) & (CloseDn), STOCK, double.NaN);

            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA29 = IF((DALDARA == 5) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (Closeup), STOCK, double.NaN);

            AA29.Name = "AA29";
            AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA30 = IF((DALDARA == 5) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CloseDn), STOCK, double.NaN);

            AA30.Name = "AA30";
            AA30.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            //Row F - DALDARA 6 Series

            FormulaData AA31 = IF((DALDARA == 6) & (CLOSE < MnTK) & (Closeup), STOCK, double.NaN);

            // Row F applies the same below, at-or-above and between split as Row E, using MnTK and
            // MxTK instead of PLmn and PLmx.
            AA31.Name = "AA31";
            AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA32 = IF((DALDARA == 6) & (CLOSE < MnTK) & (CloseDn), STOCK, double.NaN);

            AA32.Name = "AA32";
            AA32.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA33 = IF((DALDARA == 6) & (CLOSE >= MxTK) & (Closeup), STOCK, double.NaN);

            AA33.Name = "AA33";
            AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA34 = IF((DALDARA == 6) & (CLOSE >= MxTK) & (CloseDn), STOCK, double.NaN);

            AA34.Name = "AA34";
            AA34.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The gold band needs both the lower and the upper test. If Tenkan equals Kijun, MnTK
            // equals MxTK and no bar can land here.
            FormulaData AA35 = IF((DALDARA == 6) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (Closeup), STOCK, double.NaN);

            AA35.Name = "AA35";
            AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA36 = IF((DALDARA == 6) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (CloseDn), STOCK, double.NaN);

            AA36.Name = "AA36";
            AA36.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            //Row A - DALDARA 1 Series - Invisible
            SETTEXTVISIBLE(AA1, false);
            // Hides text output for each of the 36 recolored bar series; the bars themselves are
            // still returned below.
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            //Row B - DALDARA 2 Series - Invisible
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            //Row C - DALDARA 3 Series - Invisible
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            //Row D - DALDARA 4 Series - Invisible
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            //Row E - DALDARA 5 Series - Invisible
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);
            SETTEXTVISIBLE(AA29, false);
            SETTEXTVISIBLE(AA30, false);
            //Row F - DALDARA 6 Series - Invisible
            SETTEXTVISIBLE(AA31, false);
            SETTEXTVISIBLE(AA32, false);
            SETTEXTVISIBLE(AA33, false);
            SETTEXTVISIBLE(AA34, false);
            SETTEXTVISIBLE(AA35, false);
            SETTEXTVISIBLE(AA36, false);


            // Returns the band and zone lines, the six zone fills, both EMAs with their ribbon
            // fills, and all 36 AA series. The intermediate series, such as MID, the Sys scores,
            // DD, the Bongo flags and the Tenkan and Kijun lines, feed these but are not in the
            // package.
            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] {      HH, LL, HH2, LL2, HH2b, LL2b,
                                                                                        A3, A5, A7, A3b, A5b, A7b,
                                                                                        LineA, LineB, LineC, LineA2, LineB2 ,LineC2, 
                                                                                        MA1,MA2,FL_MA,FL_MA2, 
                                                                                        AA1,AA2,AA3,AA4,AA5,AA6,
                                                                                        AA7,AA8,AA9,AA10,AA11,AA12,
                                                                                        AA13,AA14,AA15,AA16,AA17,AA18,
                                                                                        AA19,AA20,AA21,AA22,AA23,AA24,
                                                                                        AA25,AA26,AA27,AA28,AA29,AA30,
                                                                                        AA31,AA32,AA33,AA34,AA35,AA36 }, "");
        }

        /// <summary>
        /// Display name reported to the platform for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";

            }
        }

        /// <summary>
        /// Returns an empty description string.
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
