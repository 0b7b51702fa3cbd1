/*
 * Builds a chart overlay from price bars: bands around a smoothed typical price, an Ichimoku-style
 * cloud with shaded regions, two short smoothed typical-price lines with a shaded band between
 * them, and colour-coded price bars. Run sets the data provider, derives each series from high,
 * low, open and close, names and styles it, and returns the plotted series in one package grouped
 * by kind. The public fields hold the user parameters registered in the constructor. DALDARA picks
 * the active bar colour rule: 1 to 21 read twenty candle-body counters, 22 reads the DD band and
 * 23 reads the Tenkan/Kijun range.
 */
using System.Drawing;
using JalveVel.Edge;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Groups the formula under the HK category; the chart shows it by the LongName below.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Qstick_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length in bars for both the Mid average and the standard deviation behind all
        /// four bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner band pair HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Deviation multiplier for the outer band pair HL2 and LL2.
        /// </summary>
        public double P2;
        /// <summary>
        /// Lookback in bars for the Tenkan midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun. It also sets the backward shift of both Senkou spans and the Chikou
        /// offset, and half the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared with 0 only: 0 makes Chikou NaN on every bar, and any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar colour rule. Values 1 to 23 each match one set of rules, and any other
        /// value, such as 0, makes every colour series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers one parameter per public field. Each call passes three numeric strings, and
        /// the first one is the value the field's description above relies on by default.
        /// </summary>
        public DALDARA_HK_OB20_Qstick_3_Thru_60_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            AddParam("DALDARA", "2", "0", "23");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, so the price series H, L, C, O and CLOSE used below are read from
            // this provider.
            DataProvider = DP;


            // Averages the typical price (H+L+C)/3 over BBN bars, then shifts it back one bar, so
            // with BBN 60 the value at a bar covers the 60 bars ending at the bar before it.
            FormulaData Mid = REF(MA((H + L + C) / 3, BBN), 1);
            Mid.Name = "MID";
            Mid.SetAttrs("Width3,ColorBlue");


            // The deviation term is the population standard deviation of the close over BBN bars,
            // taken on the current bar and not shifted like Mid. Example: Mid 100, deviation 2, P1
            // 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
            FormulaData HL = Mid + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = Mid - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = Mid + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = Mid - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Hides the value captions of the five band lines; the lines themselves are still
            // returned and drawn.
            SETTEXTVISIBLE(Mid, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);



            // Midpoint of the highest high and lowest low over the window; a high of 110 and a low
            // of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // A negative REF offset reads the close KIJUNPERIOD bars later, so each close is drawn
            // that many bars to the left. The latest KIJUNPERIOD bars have no later close to read.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, FormulaData.NaN, REF(C, - KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Lower and upper of the Tenkan/Kijun pair on each bar. The cloud fills and the
            // DALDARA 23 colour rules use these bounds.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";

            // The average of Tenkan and Kijun is taken from KIJUNPERIOD bars back and placed under
            // the current bar.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the high and low over twice the Kijun window (52 bars at the default
            // 26), also taken from KIJUNPERIOD bars back.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Cloud bottom and top per bar, used to test whether the whole Tenkan/Kijun pair lies
            // outside the cloud.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";



            // Shades the gap between the lower of Tenkan/Kijun and the cloud top, only on bars
            // where both lines lie strictly above the cloud.
            FormulaData ChikouFinal = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            ChikouFinal.SetAttrs("Brush#307FFF00");

            // Shades the mirror case: the gap between the higher of Tenkan/Kijun and the cloud
            // bottom, when both lines lie strictly below the cloud.
            FormulaData TenkanFinal = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            TenkanFinal.SetAttrs("Brush#30F4A460");

            // Shades the cloud in one brush where SenkouA is above SenkouB. The next fill covers
            // the reverse, and bars with equal spans get neither.
            FormulaData SenkouFinal = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            SenkouFinal.SetAttrs("Brush#300000FF");

            FormulaData SenkouFinalA = FILLRGN(SenkouA < SenkouB, SenkouA, SenkouB);
            SenkouFinalA.SetAttrs("Brush#30FF0000");

            // Shades between Tenkan and Kijun in one brush when Tenkan is higher and in another
            // when Kijun is higher; equal values get no fill.
            FormulaData TenkanFinalA = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            TenkanFinalA.SetAttrs("Brush#3500FFFF");

            FormulaData TenkanFinalAA = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            TenkanFinalAA.SetAttrs("Brush#30FF00FF");
            //Hide Captions

            SETTEXTVISIBLE(Tenkan, false);
            // The captions of the Ichimoku-style lines are hidden the same way as the bands.
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Three-bar average of the typical price shifted back one bar, so it covers the three
            // bars before the current one.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD one bar further back. Comparing DD with DD1 shows whether the short average rose
            // or fell from one bar to the next.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");


            // Fifteen-bar typical-price average, shifted one bar like DD.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");


            // PLmx and PLmn are the bounds that the DALDARA 22 colour rules test.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);


            // Shades between DD and DD1 in one brush where DD rose and in another where it fell;
            // bars where they are equal get no fill.
            FormulaData PL = FILLRGN(DD > DD1, DD, DD1);
            PL.SetAttrs("Brush#5000FF00");

            FormulaData PL2 = FILLRGN(DD < DD1, DD, DD1);
            PL2.SetAttrs("Brush#80008000");  





            // Each counter is 1 when the average close-minus-open body over its window is zero or
            // positive, else 0. The windows grow by 3 bars per counter, from 3 bars for A1 to 60
            // bars for A20.
            FormulaData A1 = IF((MA((C - O), 3) >= 0), 1, 0);  //arrowbar Counter 1
            A1.Name = "A1";
            FormulaData A2 = IF((MA((C - O), 6) >= 0), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((MA((C - O), 9) >= 0), 1, 0);  //arrowbar Counter 3
            A3.Name = "A3";
            FormulaData A4 = IF((MA((C - O), 12) >= 0), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((MA((C - O), 15) >= 0), 1, 0);  //arrowbar Counter 5
            A5.Name = "A5";
            FormulaData A6 = IF((MA((C - O), 18) >= 0), 1, 0);
            A6.Name = "A6";                                         
            FormulaData A7 = IF((MA((C - O), 21) >= 0), 1, 0);  //arrowbar Counter 7
            A7.Name = "A7";
            FormulaData A8 = IF((MA((C - O), 24) >= 0), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((MA((C - O), 27) >= 0), 1, 0);  //arrowbar Counter 9
            A9.Name = "A9";
            FormulaData A10 = IF((MA((C - O), 30) >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((MA((C - O), 33) >= 0), 1, 0);  //arrowbar Counter 11
            A11.Name = "A11";
            FormulaData A12 = IF((MA((C - O), 36) >= 0), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((MA((C - O), 39) >= 0), 1, 0);  //arrowbar Counter 13
            A13.Name = "A13";
            FormulaData A14 = IF((MA((C - O), 42) >= 0), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((MA((C - O), 45) >= 0), 1, 0);  //arrowbar Counter 15
            A15.Name = "A15";
            FormulaData A16 = IF((MA((C - O), 48) >= 0), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((MA((C - O), 51) >= 0), 1, 0);  //arrowbar Counter 17
            A17.Name = "A17";
            FormulaData A18 = IF((MA((C - O), 54) >= 0), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((MA((C - O), 57) >= 0), 1, 0);  //arrowbar Counter 19
            A19.Name = "A19";
            FormulaData A20 = IF((MA((C - O), 60) >= 0), 1, 0);
            A20.Name = "A20";


            //arrowbar Counter  1-20 
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            // Total ranges from 0 to 20. Example: bodies net non-negative over the last 3 to 24
            // bars but negative over longer windows give A1 to A8 as 1 and a Total of 8.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar average of Total, styled as a red line.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");




            // A close equal to the prior close counts as up, so Closeup holds on flat closes.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Bar colour rule for an up close (close at or above the prior close): DALDARA 1 uses a
            // falling Total, DALDARA 2 to 21 use counter A(DALDARA-1) being 0. Any DALDARA outside 1 to 21
            // leaves NaN, so no bar is drawn.
            FormulaData AA1 = IF((DALDARA == 1 & Total < REF(Total, 1) & (Closeup)), STOCK, IF((DALDARA == 2 & A1 == 0 & Closeup), STOCK, IF((DALDARA == 3 & A2 == 0 & Closeup), STOCK, IF((DALDARA == 4 & A3 == 0 & Closeup), STOCK, IF((DALDARA == 5 & A4 == 0 & Closeup), STOCK, IF((DALDARA == 6 & A5 == 0 & Closeup), STOCK, IF((DALDARA == 7 & A6 == 0 & Closeup), STOCK, IF((DALDARA == 8 & A7 == 0 & Closeup), STOCK, IF((DALDARA == 9 & A8 == 0 & Closeup), STOCK, IF((DALDARA == 10 & A9 == 0 & Closeup), STOCK, IF((DALDARA == 11 & A10 == 0 & Closeup), STOCK, IF((DALDARA == 12 & A11 == 0 & Closeup), STOCK, IF((DALDARA == 13 & A12 == 0 & Closeup), STOCK, IF((DALDARA == 14 & A13 == 0 & Closeup), STOCK, IF((DALDARA == 15 & A14 == 0 & Closeup), STOCK, IF((DALDARA == 16 & A15 == 0 & Closeup), STOCK, IF((DALDARA == 17 & A16 == 0 & Closeup), STOCK, IF((DALDARA == 18 & A17 == 0 & Closeup), STOCK, IF((DALDARA == 19 & A18 == 0 & Closeup), STOCK, IF((DALDARA == 20 & A19 == 0 & Closeup), STOCK, IF((DALDARA == 21 & A20 == 0 & Closeup), STOCK, FormulaData.NaN)))))))))))))))))))));
            // Traced at the default DALDARA 2: a bar whose 3-bar average body is negative (A1 is
            // 0) and whose close is not below the prior close is drawn with a white brush and a
            // dark red outline.
            AA1.Name = "AA1";     
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
 
            // Same DALDARA table as AA1 but for closes below the prior close; Closeup and CloseDn are
            // exact complements, so each bar lands in at most one of AA1 and AA2.
            FormulaData AA2 = IF((DALDARA == 1 & Total < REF(Total, 1) & (CloseDn)), STOCK, IF((DALDARA == 2 & A1 == 0 & CloseDn), STOCK, IF((DALDARA == 3 & A2 == 0 & CloseDn), STOCK, IF((DALDARA == 4 & A3 == 0 & CloseDn), STOCK, IF((DALDARA == 5 & A4 == 0 & CloseDn), STOCK, IF((DALDARA == 6 & A5 == 0 & CloseDn), STOCK, IF((DALDARA == 7 & A6 == 0 & CloseDn), STOCK, IF((DALDARA == 8 & A7 == 0 & CloseDn), STOCK, IF((DALDARA == 9 & A8 == 0 & CloseDn), STOCK, IF((DALDARA == 10 & A9 == 0 & CloseDn), STOCK, IF((DALDARA == 11 & A10 == 0 & CloseDn), STOCK, IF((DALDARA == 12 & A11 == 0 & CloseDn), STOCK, IF((DALDARA == 13 & A12 == 0 & CloseDn), STOCK, IF((DALDARA == 14 & A13 == 0 & CloseDn), STOCK, IF((DALDARA == 15 & A14 == 0 & CloseDn), STOCK, IF((DALDARA == 16 & A15 == 0 & CloseDn), STOCK, IF((DALDARA == 17 & A16 == 0 & CloseDn), STOCK, IF((DALDARA == 18 & A17 == 0 & CloseDn), STOCK, IF((DALDARA == 19 & A18 == 0 & CloseDn), STOCK, IF((DALDARA == 20 & A19 == 0 & CloseDn), STOCK, IF((DALDARA == 21 & A20 == 0 & CloseDn), STOCK, FormulaData.NaN)))))))))))))))))))));
            // Same counter test as AA1 on a down close, drawn filled dark red, so DALDARA 1 to 21
            // colour falling-body bars red, hollow when the close is up.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 

            // Mirror of AA1 with the opposite test (Total not falling, or the counter equal to 1),
            // so for DALDARA 1 to 21 every up-close bar falls into exactly one of AA1 and AA3.
            FormulaData AA3 = IF((DALDARA == 1 & Total >= REF(Total, 1) & Closeup), STOCK, IF((DALDARA == 2 & A1 == 1 & Closeup), STOCK, IF((DALDARA == 3 & A2 == 1 & Closeup), STOCK, IF((DALDARA == 4 & A3 == 1 & Closeup), STOCK, IF((DALDARA == 5 & A4 == 1 & Closeup), STOCK, IF((DALDARA == 6 & A5 == 1 & Closeup), STOCK, IF((DALDARA == 7 & A6 == 1 & Closeup), STOCK, IF((DALDARA == 8 & A7 == 1 & Closeup), STOCK, IF((DALDARA == 9 & A8 == 1 & Closeup), STOCK, IF((DALDARA == 10 & A9 == 1 & Closeup), STOCK, IF((DALDARA == 11 & A10 == 1 & Closeup), STOCK, IF((DALDARA == 12 & A11 == 1 & Closeup), STOCK, IF((DALDARA == 13 & A12 == 1 & Closeup), STOCK, IF((DALDARA == 14 & A13 == 1 & Closeup), STOCK, IF((DALDARA == 15 & A14 == 1 & Closeup), STOCK, IF((DALDARA == 16 & A15 == 1 & Closeup), STOCK, IF((DALDARA == 17 & A16 == 1 & Closeup), STOCK, IF((DALDARA == 18 & A17 == 1 & Closeup), STOCK, IF((DALDARA == 19 & A18 == 1 & Closeup), STOCK, IF((DALDARA == 20 & A19 == 1 & Closeup), STOCK, IF((DALDARA == 21 & A20 == 1 & Closeup), STOCK, FormulaData.NaN)))))))))))))))))))));
            // Example: with DALDARA 21 and bodies net non-negative over the last 60 bars (A20 is
            // 1), an up close is drawn here with a white brush and a blue outline.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 

            FormulaData AA4 = IF((DALDARA == 1 & Total >= REF(Total, 1) & CloseDn), STOCK, IF((DALDARA == 2 & A1 == 1 & CloseDn), STOCK, IF((DALDARA == 3 & A2 == 1 & CloseDn), STOCK, IF((DALDARA == 4 & A3 == 1 & CloseDn), STOCK, IF((DALDARA == 5 & A4 == 1 & CloseDn), STOCK, IF((DALDARA == 6 & A5 == 1 & CloseDn), STOCK, IF((DALDARA == 7 & A6 == 1 & CloseDn), STOCK, IF((DALDARA == 8 & A7 == 1 & CloseDn), STOCK, IF((DALDARA == 9 & A8 == 1 & CloseDn), STOCK, IF((DALDARA == 10 & A9 == 1 & CloseDn), STOCK, IF((DALDARA == 11 & A10 == 1 & CloseDn), STOCK, IF((DALDARA == 12 & A11 == 1 & CloseDn), STOCK, IF((DALDARA == 13 & A12 == 1 & CloseDn), STOCK, IF((DALDARA == 14 & A13 == 1 & CloseDn), STOCK, IF((DALDARA == 15 & A14 == 1 & CloseDn), STOCK, IF((DALDARA == 16 & A15 == 1 & CloseDn), STOCK, IF((DALDARA == 17 & A16 == 1 & CloseDn), STOCK, IF((DALDARA == 18 & A17 == 1 & CloseDn), STOCK, IF((DALDARA == 19 & A18 == 1 & CloseDn), STOCK, IF((DALDARA == 20 & A19 == 1 & CloseDn), STOCK, IF((DALDARA == 21 & A20 == 1 & CloseDn), STOCK, FormulaData.NaN)))))))))))))))))))));
            // Counter at 1 on a down close, drawn filled blue. Together, AA1 to AA4 give every bar
            // exactly one colour for DALDARA 1 to 21.
            AA4.Name = "AA4"; 
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // DALDARA 22 compares the close with the band between DD and DD1. A close exactly on PLmn,
            // below PLmx, is gold.
            FormulaData AA5 = IF((DALDARA == 22 & CLOSE < PLmn & Closeup), STOCK, FormulaData.NaN);
            // Example: with DD 101 and DD1 99, PLmn is 99, so a close of 98.5 lands here on an up
            // close or in AA6 on a down close.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF((DALDARA == 22 & CLOSE < PLmn & CloseDn), STOCK, FormulaData.NaN);
            // Close below the band on a down close, drawn filled red.
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // With the same DD 101 and DD1 99, a close of 101 equals PLmx and is coloured blue
            // here or in AA8, because the upper test is at or above.
            FormulaData AA7 = IF((DALDARA == 22 & CLOSE >= PLmx & Closeup), STOCK, FormulaData.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF((DALDARA == 22 & CLOSE >= PLmx & CloseDn), STOCK, FormulaData.NaN);    
            AA8.Name = "AA8";  
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");  

            // Gold marks a close inside the DD/DD1 band (or on
            // PLmn).
            FormulaData AA9 = IF((DALDARA == 22 & (CLOSE >= PLmn & CLOSE < PLmx) & Closeup), STOCK, FormulaData.NaN);
            // Example: with the band from 99 to 101, a close of 100 is drawn gold, hollow on an up
            // close and filled in AA10 on a down close.
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF((DALDARA == 22 & (CLOSE >= PLmn & CLOSE < PLmx) & CloseDn), STOCK, FormulaData.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");






            // DALDARA 23 applies the same three-way split against the Tenkan/Kijun range (MnTK to
            // MxTK) instead of the DD band, with the same boundary rule: equal to MnTK is gold
            // and equal to MxTK is blue.
            FormulaData AA11 = IF((DALDARA == 23 & CLOSE < MnTK & Closeup), STOCK, FormulaData.NaN);
            // Red for a close below the lower of Tenkan/Kijun, hollow on up closes and filled
            // (AA12) on down closes. AA13 to AA16 give blue at or above the upper line and gold
            // between them, the same way.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF((DALDARA == 23 & CLOSE < MnTK & CloseDn), STOCK, FormulaData.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF((DALDARA == 23 & CLOSE >= MxTK & Closeup), STOCK, FormulaData.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF((DALDARA == 23 & CLOSE >= MxTK & CloseDn), STOCK, FormulaData.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF((DALDARA == 23 & (CLOSE >= MnTK & CLOSE < MxTK) & Closeup), STOCK, FormulaData.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF((DALDARA == 23 & (CLOSE >= MnTK & CLOSE < MxTK) & CloseDn), STOCK, FormulaData.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the captions of all sixteen colour series so they do not add values to the
            // chart caption.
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


            // The colour series are returned after the price and cloud series. All colour rules
            // are gated on DALDARA, so only the rules for the chosen DALDARA value draw anything.
            return new FormulaPackage(new FormulaData[] {
    // Cloud Data
        Mid, HL, LL, HL2, LL2,
         Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                            
    // Cloud Fillregions                     
        ChikouFinal, TenkanFinal, SenkouFinal, SenkouFinalA, TenkanFinalA, 
        TenkanFinalAA,             
  
    // Fast Plot MA                     
        DD, DD1, WD, PL,PL2,                 
 
    // Arrowbars                      
        AA1, AA2, AA3, AA4,AA5, AA6, AA7, AA8,AA9, AA10, AA11, AA12,AA13, AA14, AA15, AA16 }, "");
        }
 

      

        /// <summary>
        /// The chart shows this formula as "Clouds", and its description is empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }

}
