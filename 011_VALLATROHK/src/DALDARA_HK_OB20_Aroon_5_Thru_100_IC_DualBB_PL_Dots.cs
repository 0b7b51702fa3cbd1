/*
 * Draws an overlay on the price chart and recolours its candles. Run builds two volatility bands
 * around lagged typical-price averages, an Ichimoku-style set of lines with shaded clouds, and a
 * short pair of lagged averages with a fill between them, all from the provider it is given. It
 * then turns twenty Aroon readings, periods 5 to 100 in steps of 5, into 0/1 flags and a 0 to 100
 * score. The DALDARA value picks which single source decides candle colour. Sixteen candle series,
 * AA1 to AA16, each hold the bar where their test passes and NaN elsewhere, so only the series
 * tied to the chosen mode show. Every drawn series goes back to the caller in one package.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the HK category. The only state it holds is the parameter fields and
    /// the DataProvider that Run assigns. Each call to Run builds every series anew, in the order
    /// its statements run, and returns them together.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Aroon_5_Thru_100_IC_DualBB_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these fields as plain numbers. BBN1 and BBN2 are the bar counts of the short
        /// and long bands. PZ2 sets the width of the short band and of the outer long band, while
        /// PZ1 sets only the inner long band. TENKANPERIOD and KIJUNPERIOD are the Ichimoku
        /// look-backs, CHIKOU_PLT hides the lagging line when it is 0, and DALDARA picks the
        /// colouring mode. The fields start at 0, and the constructor lists each one as a parameter
        /// under a like name.
        /// </summary>
        public double BBN2 = 0, PZ1 = 0, PZ2 = 0, TENKANPERIOD = 0, KIJUNPERIOD = 0, CHIKOU_PLT = 0, DALDARA = 0, BBN1 = 0;

        /// <summary>
        /// Registers the eight numeric parameters, each with its name and three value strings. Run
        /// depends on these names lining up with the public fields, so renaming one side without
        /// the other leaves that field at its initial 0.
        /// </summary>
        public DALDARA_HK_OB20_Aroon_5_Thru_100_IC_DualBB_PL_Dots()
        {
            // Long band length. With 60, MID2 averages 60 bars of typical price and the long
            // band's width comes from the standard deviation of 60 closes.
            AddParam("BBN2", "60", "10", "100", "", FormulaParamType.Number);
            // Scales only the inner long band HL2/LL2. With 1, those lines sit one standard
            // deviation of BBN2 closes away from MID2.
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Number);
            // Scales both the short band HL1/LL1 and the outer long band HL22/LL22, so changing it
            // moves both at once. With 2, each sits two standard deviations from its own centre.
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Number);
            // Tenkan look-back: Tenkan is the midpoint of the highest high and the lowest low over
            // this many bars.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Number);
            // Kijun look-back. It also sets the shift of both Senkou spans and of Chikou, and when
            // doubled it sets the Senkou B window, so 26 gives 52 bars.
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Number);
            // Any value other than 0 shows Chikou. At 0, every Chikou value is NaN.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Number); //Plots Chikou Line
            // DALDARA selects the candle colouring. Mode 1 uses the change in Total, modes 2 to 21
            // each use one Aroon period, mode 22 uses the pivot lines, and mode 23 uses
            // Tenkan/Kijun. Mode 0 falls through every test, so no candles are painted.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Number); //And Paint Candles
            // Short band length, used by MID1 and by the standard deviation of closes that sets
            // HL1 and LL1.
            AddParam("BBN1", "20", "10", "100", "", FormulaParamType.Number);
        
        }
		
		
		/// <summary>
		/// Builds each series in the order written, because later series reuse earlier ones: the
		/// bands first, then the Ichimoku lines, then the DD pair, and last the Aroon flags and the
		/// candle tests that read them. Each series gets a name and a SetAttrs style string, and
		/// most have their value text hidden. The Aroon readings are fetched by name through FML,
		/// not computed here.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, so every H, L, C, CLOSE and STOCK reference below
            // comes after this assignment.
            DataProvider = DP;

            // Centre of the short band: the BBN1-bar average of typical price, (H + L + C) / 3,
            // taken one bar back. With BBN1 = 20, the value on bar t is the mean of the typical
            // prices on bars t-20 to t-1, so the current bar does not move its own centre.
            FormulaData MID1 = REF(MA((H + L + C) / 3, BBN1), 1);
            MID1.Name = "MID1";
            MID1.SetAttrs("Width3,ColorBrown");
            // The standard deviation here is of closes over BBN1 bars and is not shifted back, so
            // the centre comes from the prior bar while the width includes the current one.
            // Example: MID1 = 100, STDP = 1.5 and PZ2 = 2 give HL1 = 103, and LL1 below gives 97.
            FormulaData HL1 = MID1 + PZ2 * STDP(CLOSE, BBN1);
            HL1.Name = "HL1";
            HL1.SetAttrs("Width2,ColorDarkOrange");
            // Mirror of HL1 below MID1, with the same multiplier, so the short band is symmetric
            // about its centre.
            FormulaData LL1 = MID1 - PZ2 * STDP(CLOSE, BBN1);
            LL1.Name = "LL1";
            LL1.SetAttrs("Width2,ColorDarkOrange");
            // Centre of the long band, built the same way as MID1 but over BBN2 bars. The two
            // bands share one method and differ only in length and multiplier.
            FormulaData MID2 = REF(MA((H + L + C) / 3, BBN2), 1);
            MID2.Name = "MID2";
            MID2.SetAttrs("Width3,ColorBlue");
            // Inner long line at PZ1 deviations. With MID2 = 100, a standard deviation of 3 and
            // PZ1 = 1, HL2 is 103, while HL22 at PZ2 = 2 is 106.
            FormulaData HL2 = MID2 + PZ1 * STDP(CLOSE, BBN2);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            // Lower inner long line, the mirror of HL2. With the numbers above it is 97.
            FormulaData LL2 = MID2 - PZ1 * STDP(CLOSE, BBN2);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Outer long line. It shares PZ2 with the short band, so the two are drawn at equal
            // multiples and differ only through their centres and deviations.
            FormulaData HL22 = MID2 + PZ2 * STDP(CLOSE, BBN2);
            HL22.Name = "HL22";
            HL22.SetAttrs("Width2,ColorBlack");
            // Lower outer long line. LL1 is compared against it to decide the lower shading.
            FormulaData LL22 = MID2 - PZ2 * STDP(CLOSE, BBN2);
            LL22.Name = "LL22";
            LL22.SetAttrs("Width2,ColorBlack");
            // These lines are still plotted, but their value text is switched off. The same call
            // follows each later group of series.
            SETTEXTVISIBLE(MID1, false);
            SETTEXTVISIBLE(HL1, false);
            SETTEXTVISIBLE(LL1, false);
            SETTEXTVISIBLE(MID2, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            SETTEXTVISIBLE(HL22, false);
            SETTEXTVISIBLE(LL22, false);

            // Shades between HL1 and HL22 only on bars where the short upper line rises above the
            // outer long upper line; on other bars nothing is filled. Example: HL1 = 107 and HL22
            // = 106 shade the strip from 106 to 107.
            FormulaData LL1_HL2 = FILLRGN(HL1 > HL22, HL1, HL22);
            LL1_HL2.SetAttrs("Brush#45A9A9A9");
            // Lower counterpart: shades between LL1 and LL22 only where the short lower line drops
            // below the outer long lower line.
            FormulaData HL1_LL2 = FILLRGN(LL1 < LL22, LL1, LL22);
            HL1_LL2.SetAttrs("Brush#45A9A9A9");
            //*********************************************************************************
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan, built just above, is the midpoint of the TENKANPERIOD-bar range. A 9-bar
            // high of 110 and a low of 90 give 100.
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            // Kijun is the same midpoint over KIJUNPERIOD bars. The longer window makes it move
            // less than Tenkan, and both are drawn with their current-bar values, unlike the
            // lagged averages.
            FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");

            // The switch is one number compared with zero once, so the whole series is either NaN
            // or the close at a negative offset. By the offset convention used throughout, a
            // negative offset reads the close KIJUNPERIOD bars later and places it under the
            // current bar.
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");

            // Lower and upper of the Tenkan/Kijun pair. The cloud fills use them to test whether
            // the whole pair clears the cloud, and mode 23 uses them to bracket the close.
            FormulaData MnTK = MIN(TENKAN, KIJUN);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(TENKAN, KIJUN);
            MxTK.Name = "MxTK";
            // Tenkan at or above Kijun against Tenkan below it. A tie counts on the BLTK side, so
            // on each bar exactly one of the two holds wherever both lines are defined.
            FormulaData BLTK = TENKAN >= KIJUN;
            BLTK.Name = "BLTK";
            FormulaData BRTK = TENKAN < KIJUN;
            BRTK.Name = "BRTK";

            // Midpoint of Tenkan and Kijun, shifted by KIJUNPERIOD bars. With 26, the value shown
            // on bar t is the one computed on bar t-26.
            FormulaData SenkouA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the 2 * KIJUNPERIOD range, which is 52 bars when the period is 26, under
            // the same shift as SenkouA so the two spans line up bar for bar.
            FormulaData SenkouB =
                REF(
                    (HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2,
                    KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Bottom and top of the cloud, whichever span is lower or higher on each bar. The
            // fills below compare the Tenkan/Kijun pair against them.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            // SenkouA at or above SenkouB against below it. Equal spans count on the BLSAB side.
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // Shades from the cloud top up to the lower of Tenkan and Kijun, but only when both
            // lines sit above the whole cloud. If either line dips into the cloud, MnTK is at or
            // below MxSAB and nothing is shaded. Example: Tenkan 105, Kijun 103 and spans of 100
            // and 101 shade from 101 to 103.
            FormulaData SA_MxSAB = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            SA_MxSAB.SetAttrs("Brush#307FFF00");
            // Mirror of the fill above: it shades from the upper of Tenkan and Kijun down to the
            // cloud bottom, only when both lines lie below the whole cloud.
            FormulaData SB_MnSAB = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            SB_MnSAB.SetAttrs("Brush#30F4A460");

            // Colours the cloud by which span is on top; the two fills use strict tests. On a bar
            // where the spans are equal, neither test holds and that bar gets no cloud shading.
            FormulaData SAB = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            SAB.SetAttrs("Brush#300000FF");
            FormulaData SBA = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            SBA.SetAttrs("Brush#30FF0000");

            // Shades between Tenkan and Kijun, coloured by which one is higher. Equal values
            // satisfy neither strict test, so those bars stay unshaded.
            FormulaData TAB = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN);
            TAB.SetAttrs("Brush#3500FFFF");
            FormulaData TBA = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN);
            TBA.SetAttrs("Brush#30FF00FF");

            // Value text is hidden for the Ichimoku lines; the fills above carry no value text of
            // their own to hide.
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
					
            // Prior-bar 3-bar average of typical price. DD1 below is the same value one bar
            // further back, so the pair compares the averages that end at bars t-1 and t-2.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD shifted one more bar. Comparing DD with DD1 shows whether the short average rose
            // or fell between the two prior bars.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Prior-bar 15-bar average of typical price. It is drawn only; none of the tests below
            // read it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // Upper and lower of DD and DD1, the bracket mode 22 compares the close against. When
            // DD equals DD1 they coincide, which leaves no room for the gold case.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Shades between DD and DD1 in one colour when DD is higher and in another when it is
            // lower. Equal values get no shading.
            FormulaData DD_DD1 = FILLRGN(DD > DD1, DD, DD1);
            DD_DD1.SetAttrs("Brush#5000FF00");
            FormulaData DD1_DD = FILLRGN(DD < DD1, DD, DD1);
            DD1_DD.SetAttrs("Brush#80008000");

            //COnditiones Start
			
			
			
			
            FormulaData A1 = IF(FML("Aroon(5)[UP]") - FML("Aroon(5)[DOWN]") >= 0, 1, 0);
            // A1, built just above, is 1 when the 5-bar Aroon up reading is at least its down
            // reading and 0 otherwise. A tie, such as 50 against 50, gives 1. A2 to A20 repeat the
            // test at periods 10 to 100 in steps of 5.
            A1.Name = "A1";

            // Same test at period 10. Each flag is only ever 0 or 1, and the candle tests below
            // rely on this when they treat == 0 and == 1 as the only two cases.
            FormulaData A2 = IF(
                    FML("Aroon(10)[UP]") - FML("Aroon(10)[DOWN]") >= 0, 1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF(
                    FML("Aroon(15)[UP]") - FML("Aroon(15)[DOWN]") >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(
                    FML("Aroon(20)[UP]") - FML("Aroon(20)[DOWN]") >= 0, 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF(
                    FML("Aroon(25)[UP]") - FML("Aroon(25)[DOWN]") >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF(
                    FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0, 1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF(
                    FML("Aroon(35)[UP]") - FML("Aroon(35)[DOWN]") >= 0, 1, 0);
            A7.Name = "A7";

            FormulaData A8 = IF(
                    FML("Aroon(40)[UP]") - FML("Aroon(40)[DOWN]") >= 0, 1, 0);
            A8.Name = "A8";

            FormulaData A9 = IF(
                    FML("Aroon(45)[UP]") - FML("Aroon(45)[DOWN]") >= 0, 1, 0);
            A9.Name = "A9";

            FormulaData A10 = IF(
                    FML("Aroon(50)[UP]") - FML("Aroon(50)[DOWN]") >= 0, 1, 0);
            A10.Name = "A10";

            // Period 55. Like every flag, it feeds Total and exactly one DALDARA mode of the
            // candle chains.
            FormulaData A11 = IF(
                    FML("Aroon(55)[UP]") - FML("Aroon(55)[DOWN]") >= 0, 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF(
                    FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0, 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF(
                    FML("Aroon(65)[UP]") - FML("Aroon(65)[DOWN]") >= 0, 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF(
                    FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]") >= 0, 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF(
                    FML("Aroon(75)[UP]") - FML("Aroon(75)[DOWN]") >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF(
                    FML("Aroon(80)[UP]") - FML("Aroon(80)[DOWN]") >= 0, 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF(
                    FML("Aroon(85)[UP]") - FML("Aroon(85)[DOWN]") >= 0, 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF(
                    FML("Aroon(90)[UP]") - FML("Aroon(90)[DOWN]") >= 0, 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF(
                    FML("Aroon(95)[UP]") - FML("Aroon(95)[DOWN]") >= 0, 1, 0);
            A19.Name = "A19";

            // Longest period, 100 bars. It reacts most slowly of the twenty, and mode 21 reads it
            // alone.
            FormulaData A20 = IF(
                    FML("Aroon(100)[UP]") - FML("Aroon(100)[DOWN]") >= 0, 1, 0);
            A20.Name = "A20";
			
			
				
			


            // Counts the bullish flags and scales by 5, so Total runs from 0 (all twenty bearish)
            // to 100 (all bullish) in steps of 5. For example, thirteen bullish flags give 65.
            FormulaData Total= (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20)*5 ;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

			 // Five-bar simple average of Total. Readings of 60, 65, 70, 65 and 70 average to 66.
			 FormulaData TotalA =    MA(Total,5) ;
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
			
			// +1 when Total rose from the prior bar, -1 when it fell and 0 when unchanged. For
			// example, 65 after 60 gives 1.
			FormulaData BSL = IF(
                    Total > REF(Total, 1), 1, IF(
                        Total < REF(Total, 1), -1,
                        0));

            BSL.Name = "BSL";

            // True when the close is at or above the prior close, so an unchanged close counts as
            // up. CloseDn is its exact complement, and together they split the bars between the
            // white-brush and filled candle series below.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks the colouring mode. With 1, the bar is compared with Total one bar back.
            // With 2 to 21, a single Aroon reading is used, where DALDARA n reads A(n-1); for example,
            // DALDARA 7 reads A6, the 30-bar Aroon. AA1 takes bars whose reading is bearish and whose
            // close is at or above the prior close.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup,
                                 STOCK,
                                 IF(
                                     DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(
                                         DALDARA == 3 & A2 == 0 & Closeup,
                                         STOCK,
                                         IF(
                                             DALDARA == 4 & A3 == 0 & Closeup,
                                             STOCK, IF(
                                                 DALDARA == 5 & A4 == 0 & Closeup,
                                                 STOCK,
                                                 IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(
                                                     DALDARA == 7 & A6 == 0 & Closeup, STOCK,
                                                     IF(
                                                         DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(
                                                             DALDARA == 9 & A8 == 0 & Closeup, STOCK,
                                                             IF(
                                                                 DALDARA == 10 & A9 == 0 & Closeup,
                                                                 STOCK, IF(
                                                                     DALDARA == 11 & A10 == 0 &
                                                                     Closeup, STOCK, IF(
                                                                         DALDARA == 12 & A11 == 0 &
                                                                         Closeup, STOCK, IF(
                                                                             DALDARA == 13 & A12 == 0 &
                                                                             Closeup, STOCK, IF(
                                                                                 DALDARA == 14 &
                                                                                 A13 == 0 &
                                                                                 Closeup, STOCK,
                                                                                 IF(
                                                                                     DALDARA == 15 &
                                                                                     A14 == 0 &
                                                                                     Closeup, STOCK,
                                                                                     IF(
                                                                                         DALDARA == 16 &
                                                                                         A15 == 0 &
                                                                                         Closeup,
                                                                                         STOCK, IF(
                                                                                             DALDARA ==
                                                                                             17 &
                                                                                             A16 ==
                                                                                             0 &
                                                                                             Closeup,
                                                                                             STOCK,
                                                                                             IF(
                                                                                                 DALDARA ==
                                                                                                 18 &
                                                                                                 A17 ==
                                                                                                 0 &
                                                                                                 Closeup,
                                                                                                 STOCK,
                                                                                                 IF(
                                                                                                     DALDARA ==
                                                                                                     19 &
                                                                                                     A18 ==
                                                                                                     0 &
                                                                                                     Closeup,
                                                                                                     STOCK,
                                                                                                     IF(
                                                                                                         DALDARA ==
                                                                                                         20 &
                                                                                                         A19 ==
                                                                                                         0 &
                                                                                                         Closeup,
                                                                                                         STOCK,
                                                                                                         IF(
                                                                                                             DALDARA ==
                                                                                                             21 &
                                                                                                             A20 ==
                                                                                                             0 &
                                                                                                             Closeup,
                                                                                                             STOCK,
                                                                                                             double.
                                                                                                                 NaN)))))))))))))))))))));
            // Only one DALDARA test in the chain can match, because DALDARA is a single value, so
            // the order of the branches does not change the result. A DALDARA equal to none of 1
            // to 21, such as 0, 22 or 2.5, leaves AA1 NaN on every bar. Where a branch matches,
            // the series takes STOCK, which the MONOSTOCK style below draws as a candle.
            AA1.Name = "AA1";
            // A white brush with a dark red outline marks bars with a bearish reading that closed
            // up. AA2 fills the same colour for bars that closed down.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same chain as AA1 but with CloseDn, so in modes 1 to 21 AA1 and AA2 split the
            // bearish bars between them. Example: DALDARA 3, A2 = 0 and a close of 99 after 100
            // land here.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn,
                                 STOCK,
                                 IF(
                                     DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(
                                         DALDARA == 3 & A2 == 0 & CloseDn,
                                         STOCK,
                                         IF(
                                             DALDARA == 4 & A3 == 0 & CloseDn,
                                             STOCK, IF(
                                                 DALDARA == 5 & A4 == 0 & CloseDn,
                                                 STOCK,
                                                 IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(
                                                     DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
                                                     IF(
                                                         DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(
                                                             DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
                                                             IF(
                                                                 DALDARA == 10 & A9 == 0 & CloseDn,
                                                                 STOCK, IF(
                                                                     DALDARA == 11 & A10 == 0 &
                                                                     CloseDn, STOCK, IF(
                                                                         DALDARA == 12 & A11 == 0 &
                                                                         CloseDn, STOCK, IF(
                                                                             DALDARA == 13 & A12 == 0 &
                                                                             CloseDn, STOCK, IF(
                                                                                 DALDARA == 14 &
                                                                                 A13 == 0 &
                                                                                 CloseDn, STOCK,
                                                                                 IF(
                                                                                     DALDARA == 15 &
                                                                                     A14 == 0 &
                                                                                     CloseDn, STOCK,
                                                                                     IF(
                                                                                         DALDARA == 16 &
                                                                                         A15 == 0 &
                                                                                         CloseDn,
                                                                                         STOCK, IF(
                                                                                             DALDARA ==
                                                                                             17 &
                                                                                             A16 ==
                                                                                             0 &
                                                                                             CloseDn,
                                                                                             STOCK,
                                                                                             IF(
                                                                                                 DALDARA ==
                                                                                                 18 &
                                                                                                 A17 ==
                                                                                                 0 &
                                                                                                 CloseDn,
                                                                                                 STOCK,
                                                                                                 IF(
                                                                                                     DALDARA ==
                                                                                                     19 &
                                                                                                     A18 ==
                                                                                                     0 &
                                                                                                     CloseDn,
                                                                                                     STOCK,
                                                                                                     IF(
                                                                                                         DALDARA ==
                                                                                                         20 &
                                                                                                         A19 ==
                                                                                                         0 &
                                                                                                         CloseDn,
                                                                                                         STOCK,
                                                                                                         IF(
                                                                                                             DALDARA ==
                                                                                                             21 &
                                                                                                             A20 ==
                                                                                                             0 &
                                                                                                             CloseDn,
                                                                                                             STOCK,
                                                                                                             double.
                                                                                                                 NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            // A solid dark red candle for a bearish reading with a lower close, the filled partner
            // of AA1's outline.
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Bullish counterpart: Total at or above its prior value in mode 1, or the chosen flag
            // equal to 1 in modes 2 to 21, with an up close. A flat Total falls here, not in AA1
            // or AA2, so every mode-1 bar with defined comparisons lands in one of AA1 to AA4.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup,
                                 STOCK,
                                 IF(
                                     DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(
                                         DALDARA == 3 & A2 == 1 & Closeup,
                                         STOCK,
                                         IF(
                                             DALDARA == 4 & A3 == 1 & Closeup,
                                             STOCK, IF(
                                                 DALDARA == 5 & A4 == 1 & Closeup,
                                                 STOCK,
                                                 IF(DALDARA == 6 & A5 ==1  & Closeup, STOCK, IF(
                                                     DALDARA == 7 & A6 == 1 & Closeup, STOCK,
                                                     IF(
                                                         DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(
                                                             DALDARA == 9 & A8 == 1 & Closeup, STOCK,
                                                             IF(
                                                                 DALDARA == 10 & A9 ==1  & Closeup,
                                                                 STOCK, IF(
                                                                     DALDARA == 11 & A10 == 1 &
                                                                     Closeup, STOCK, IF(
                                                                         DALDARA == 12 & A11 == 1 &
                                                                         Closeup, STOCK, IF(
                                                                             DALDARA == 13 & A12 == 1 &
                                                                             Closeup, STOCK, IF(
                                                                                 DALDARA == 14 &
                                                                                 A13 == 1 &
                                                                                 Closeup, STOCK,
                                                                                 IF(
                                                                                     DALDARA == 15 &
                                                                                     A14 == 1 &
                                                                                     Closeup, STOCK,
                                                                                     IF(
                                                                                         DALDARA == 16 &
                                                                                         A15 == 1 &
                                                                                         Closeup,
                                                                                         STOCK, IF(
                                                                                             DALDARA ==
                                                                                             17 &
                                                                                             A16 ==
                                                                                             1 &
                                                                                             Closeup,
                                                                                             STOCK,
                                                                                             IF(
                                                                                                 DALDARA ==
                                                                                                 18 &
                                                                                                 A17 ==
                                                                                                 1 &
                                                                                                 Closeup,
                                                                                                 STOCK,
                                                                                                 IF(
                                                                                                     DALDARA ==
                                                                                                     19 &
                                                                                                     A18 ==
                                                                                                     1 &
                                                                                                     Closeup,
                                                                                                     STOCK,
                                                                                                     IF(
                                                                                                         DALDARA ==
                                                                                                         20 &
                                                                                                         A19 ==
                                                                                                         1 &
                                                                                                         Closeup,
                                                                                                         STOCK,
                                                                                                         IF(
                                                                                                             DALDARA ==
                                                                                                             21 &
                                                                                                             A20 ==
                                                                                                             1 &
                                                                                                             Closeup,
                                                                                                             STOCK,
                                                                                                             double.
                                                                                                                 NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            // A white brush with a blue outline marks bars with a bullish reading that closed up.
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Bullish reading with a down close. With AA1 to AA3, this covers the four cases of
            // flag 0 or 1 against close up or down. Example: DALDARA 21, A20 = 1 and a close below
            // the prior close give a solid blue candle.
            FormulaData AA4 = IF(
                    DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(
                        DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(
                            DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(
                                DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(
                                    DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
                                    IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, 
                                               IF(DALDARA==7 & A6==1 & CloseDn,STOCK,
                                               IF( DALDARA==8 & A7==1 & CloseDn,STOCK,
                                     IF(DALDARA==9 & A8==1 & CloseDn,STOCK,
                                IF(DALDARA==10 & A9==1 & CloseDn,STOCK,
                          IF(DALDARA==11 & A10==1 & CloseDn,STOCK,
                    IF(DALDARA==12 & A11==1 & CloseDn,STOCK, 
                  IF(DALDARA==13 & A12==1 & CloseDn,STOCK,
                    IF(DALDARA==14 & A13==1 & CloseDn,STOCK,
                               IF(DALDARA==15 & A14==1 & CloseDn,STOCK, 
                         IF(DALDARA==16 & A15==1 & CloseDn,STOCK,    
                    IF(DALDARA==17 & A16==1 & CloseDn,STOCK,
                  IF(DALDARA==18 & A17==1 & CloseDn,STOCK,
                IF(DALDARA==19 & A18==1 & CloseDn,STOCK,
            IF(DALDARA==20 & A19==1 & CloseDn,STOCK,            
         IF(DALDARA==21 & A20==1 & CloseDn,STOCK,
                double.NaN)))))))))))
                                        ))))))))));
            AA4.Name = "AA4";
            // A solid blue candle, the filled partner of AA3's outline.
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



            // Mode 22 colours by where the close sits against the pivot pair DD/DD1, and mode 23
            // does the same against Tenkan/Kijun. A close exactly on PLmn or MnTK, below the
            // upper line, is gold.
            FormulaData AA5=IF(DALDARA==22 & CLOSE <PLmn & Closeup,STOCK,double.NaN);
            // AA5, built just above, takes closes below both DD and DD1 that are still at or above
            // the prior close. Example: DD 101 and DD1 99 give PLmn 99, so a close of 98.5 after
            // 98 is drawn as a hollow red candle.
            AA5.Name="AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // Same zone below PLmn, but for a lower close, drawn as a solid red candle.
            FormulaData AA6=IF(DALDARA==22 & CLOSE <PLmn & CloseDn,STOCK,double.NaN);
            AA6.Name="AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Closes at or above the upper of DD and DD1 with an up close. With DD 101 and DD1 99,
            // a close of 101 lands here and not in the gold case.
            FormulaData AA7=IF(DALDARA==22 & CLOSE >=PLmx &Closeup,STOCK,double.NaN);
            AA7.Name="AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Same zone at or above PLmx, but for a lower close, drawn as a solid blue candle.
            FormulaData AA8=IF(DALDARA==22 & CLOSE >=PLmx & CloseDn,STOCK,double.NaN);
            AA8.Name="AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Closes from PLmn up to just below PLmx. With PLmn 99 and PLmx 101, a close of 100 is
            // gold. When DD equals DD1 the range is empty, so no bar turns gold.
            FormulaData AA9=IF(DALDARA==22 & CLOSE >=PLmn &CLOSE<PLmx  & Closeup,STOCK,double.NaN);
            AA9.Name="AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // Gold zone with a lower close. In mode 22, AA5 to AA10 split each bar among six
            // cases: three zones times up or down close.
            FormulaData AA10=IF(DALDARA==22 & CLOSE >=PLmn & CLOSE<PLmx &CloseDn,STOCK,double.NaN);
            AA10.Name="AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 brackets the close with Tenkan and Kijun on the current bar, not lagged like
            // DD. Example: Tenkan 104 and Kijun 100 make a close below 100 red, 100 up to just
            // under 104 gold, and 104 or more blue.
            FormulaData AA11=IF(DALDARA==23 & CLOSE <MnTK & Closeup,STOCK,double.NaN);
            AA11.Name="AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // Below the lower of Tenkan and Kijun with a lower close, drawn as a solid red candle.
            FormulaData AA12=IF(DALDARA==23 & CLOSE <MnTK & CloseDn,STOCK,double.NaN);
            AA12.Name="AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // At or above the upper of Tenkan and Kijun with an up close. A close exactly on MxTK
            // counts as blue, not gold.
            FormulaData AA13=IF(DALDARA==23 & CLOSE >=MxTK &Closeup,STOCK,double.NaN);
            AA13.Name="AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // At or above MxTK with a lower close, drawn as a solid blue candle.
            FormulaData AA14=IF(DALDARA==23 & CLOSE >=MxTK & CloseDn,STOCK,double.NaN);
            AA14.Name="AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Between the two lines with an up close. When Tenkan equals Kijun, MnTK equals MxTK,
            // so this range is empty and those bars go to red or blue instead.
            FormulaData AA15=IF(DALDARA==23 & CLOSE >=MnTK &CLOSE<MxTK  & Closeup,STOCK,double.NaN);
            AA15.Name="AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // Between the two lines with a lower close, drawn as a solid gold candle. This is the
            // last of the six mode-23 cases.
            FormulaData AA16=IF(DALDARA==23 & CLOSE >=MnTK & CLOSE<MxTK &CloseDn,STOCK,double.NaN);
            AA16.Name="AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			

            // Value text is hidden for all sixteen candle series. At most one series carries a
            // value on a given bar where the comparisons are defined, so the text would add
            // little.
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
			
    // Only the listed series reach the chart. The A flags, Total and the min/max helpers are not
    // listed; they reach the chart only through the fills and candle series built from them.
    return new FormulaPackage(new FormulaData[] {MID1, HL1, LL1, MID2, HL2, LL2, HL22, LL22, LL1_HL2, HL1_LL2, TENKAN, KIJUN,  CHIKOU, SenkouA, SenkouB, SA_MxSAB, SB_MnSAB, SAB, SBA, TAB, TBA,                                        DD, DD1, WD,
                                        DD_DD1, DD1_DD,                                       
                                     AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11,
                                        AA12, AA13, AA14, AA15, AA16
                                       }, "");
        }

        /// <summary>
        /// The display name is the fixed string Clouds, independent of the class name.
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
