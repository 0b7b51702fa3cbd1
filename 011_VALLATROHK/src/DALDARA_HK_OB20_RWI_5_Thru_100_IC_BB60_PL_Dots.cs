/*
 * Builds a chart overlay from bar prices: shifted typical-price bands, a set of Tenkan, Kijun,
 * Senkou and Chikou lines with shaded fills, and short pivot averages with their own fill. Run
 * computes every series in one pass over the data provider it receives and returns the drawable
 * ones in a single FormulaPackage. Twenty RWI_H/RWI_L pairs are reduced to 0/1 flags and a count.
 * These, together with the direction of each close, decide which of sixteen MONOSTOCK series draws
 * a bar. The DALDARA parameter picks the rule: modes 1 to 21 use the count or one flag, 22 the
 * pivot band and 23 the Tenkan/Kijun band, and any other value leaves every coloured-bar series
 * empty.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// This indicator places bands, an Ichimoku cloud and short pivot averages on price. It colours
    /// the bars by the mode chosen with DALDARA.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_RWI_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length, in bars, for the middle line's moving average and for the population
        /// standard deviation that sets the band widths; registered with a default of 60.
        /// </summary>
        public double BBN;

        /// <summary>
        /// Multiplier of the standard deviation for the inner bands HL and LL.
        /// </summary>
        public double P1;

        /// <summary>
        /// Multiplier for the outer bands HL2 and LL2; with the defaults of 1 and 2, the outer
        /// bands sit twice as far from MID as the inner ones.
        /// </summary>
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan midpoint of highest high and lowest low; default 9.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Lookback for the Kijun midpoint, and also the shift applied to both Senkou spans and to
        /// the Chikou line; Senkou B uses a window of twice this value.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Switch for the Chikou line: 0, the default, plots nothing, and any other value plots the
        /// close shifted by KIJUNPERIOD.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Mode number that chooses which rule colours the bars; only the whole values 1 to 23
        /// match a branch in Run, so 0 or a fractional value such as 2.5 draws no coloured bars at
        /// all.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven inputs; each AddParam passes the name and then, as text, the default
        /// followed by two further bounds, all typed as Double.
        /// </summary>
        public DALDARA_HK_OB20_RWI_5_Thru_100_IC_BB60_PL_Dots()
        {
            AddParam( "BBN", "60", "10", "100", "", FormulaParamType.Double );
            AddParam( "P1", "1", ".8", "3", "", FormulaParamType.Double );
            AddParam( "P2", "2", "1.8", "4", "", FormulaParamType.Double );
            AddParam( "TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double );
            AddParam( "KijunPeriod", "26", "0", "100", "", FormulaParamType.Double );
            AddParam( "Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double );
            // DALDARA's default of 2 starts in the mode driven by the shortest RWI pair, (2,5).
            AddParam( "DALDARA", "2", "0", "23", "", FormulaParamType.Double );
        }

        /// <summary>
        /// Builds every series from the provider's bars and returns only the drawable ones; the
        /// many named intermediates exist to feed later expressions.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This assignment comes first because the price series H, L, C and CLOSE used in every
            // expression below are taken from this provider.
            DataProvider = DP;

            // Middle line: the BBN-bar average of typical price (H+L+C)/3, shifted back one bar,
            // so each bar shows the average that ended on the previous bar.
            var MID_1 = REF(MA((H + L + C) / 3, BBN), 1);
            MID_1.Name = "MID";
            MID_1.SetAttrs("Width3,ColorBlue");

            // Band offsets use the population standard deviation of the close over BBN bars,
            // without the one-bar shift that MID has. Example: MID 100, deviation 2, P1 1 and P2 2
            // give HL 102, LL 98, HL2 104 and LL2 96.
            var HL_1 = MID_1 + P1 * STDP(CLOSE, BBN);
            HL_1.Name = "HL";
            HL_1.SetAttrs("Width2,ColorBlack");


            var LL_1 = MID_1 - P1 * STDP(CLOSE, BBN);
            LL_1.Name = "LL";
            LL_1.SetAttrs("Width2,ColorBlack");

            var HL2_1 = MID_1 + P2 * STDP(CLOSE, BBN);
            HL2_1.Name = "HL2";
            HL2_1.SetAttrs("Width2,ColorBlack");

            var LL2_1 = MID_1 - P2 * STDP(CLOSE, BBN);
            LL2_1.Name = "LL2";
            LL2_1.SetAttrs("Width2,ColorBlack");

            // Hides the name and value text of these five lines; the lines themselves are still
            // returned and drawn.
            SETTEXTVISIBLE(MID_1, false);
            SETTEXTVISIBLE(HL_1, false);
            SETTEXTVISIBLE(LL_1, false);
            SETTEXTVISIBLE(HL2_1, false);
            SETTEXTVISIBLE(LL2_1, false);

            // Ichimoku Cloud
            var Tenkan_1 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan_1.Name = "Tenkan";
            Tenkan_1.SetAttrs("ColorCyan");

            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // own lookback. For example, highs topping at 110 and lows bottoming at 100 give a
            // reading of 105.
            var Kijun_1 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun_1.Name = "Kijun";
            Kijun_1.SetAttrs("ColorMagenta");

            // A negative REF shift reads the close from KIJUNPERIOD bars after the plotted bar.
            // With CHIKOU_PLT at 0, the IF yields NaN on every bar, so no line is drawn.
            var Chikou_1 = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou_1.Name = "Chikou";
            Chikou_1.SetAttrs("ColorBlack");

            // Lower and upper of Tenkan and Kijun; the first two fills and mode 23 use them as the
            // edges of the Tenkan/Kijun band.
            var MnTK_1 = MIN(Tenkan_1, Kijun_1);
            MnTK_1.Name = "MnTK";
            var MxTK_1 = MAX(Tenkan_1, Kijun_1);
            MxTK_1.Name = "MxTK";
            var BLTK_1 = Tenkan_1 >= Kijun_1;
            BLTK_1.Name = "BLTK";
            var BRTK_1 = Tenkan_1 < Kijun_1;
            BRTK_1.Name = "BRTK";

            // Senkou A is the Tenkan/Kijun average taken KIJUNPERIOD bars back, so with the
            // default of 26 each bar shows the value computed 26 bars earlier.
            var SenkouA_1 = REF((Tenkan_1 + Kijun_1) / 2, KIJUNPERIOD);
            SenkouA_1.Name = "SenkouA";
            SenkouA_1.SetAttrs("colorBlue");

            // Senkou B is the high/low midpoint over twice KIJUNPERIOD (52 bars by default), given
            // the same KIJUNPERIOD shift as Senkou A.
            var SenkouB_1 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB_1.Name = "SenkouB";
            SenkouB_1.SetAttrs("Colorred");

            var MnSAB_1 = MIN(SenkouA_1, SenkouB_1);
            MnSAB_1.Name = "MnSAB";
            var MxSAB_1 = MAX(SenkouA_1, SenkouB_1);
            MxSAB_1.Name = "MxSAB";
            var BLSAB_1 = SenkouA_1 >= SenkouB_1;
            BLSAB_1.Name = "BLSAB";
            var BRSAB_1 = SenkouA_1 < SenkouB_1;
            BRSAB_1.Name = "BRSAB";

            // These two fills shade where the whole Tenkan/Kijun band lies above the cloud top, or
            // wholly below the cloud bottom; bars where the band overlaps the cloud get neither
            // fill.
            var Brush1_1 = FILLRGN(MnTK_1 > MxSAB_1, MnTK_1, MxSAB_1);
            Brush1_1.SetAttrs("Brush#307FFF00");
            var Brush2_1 = FILLRGN(MxTK_1 < MnSAB_1, MxTK_1, MnSAB_1);
            Brush2_1.SetAttrs("Brush#30F4A460");
            // The cloud is shaded with one of two brushes, depending on which span is higher. On
            // bars where the spans are equal, neither condition holds and nothing is filled.
            var Brush3_1 = FILLRGN(SenkouA_1 > SenkouB_1, SenkouA_1, SenkouB_1);
            Brush3_1.SetAttrs("Brush#300000FF");
            var Brush4_1 = FILLRGN(SenkouB_1 > SenkouA_1, SenkouA_1, SenkouB_1);
            Brush4_1.SetAttrs("Brush#30FF0000");
            // Same rule for the space between Tenkan and Kijun: one brush when Tenkan leads,
            // another when Kijun leads, and no fill when they are equal.
            var Brush5_1 = FILLRGN(Tenkan_1 > Kijun_1, Tenkan_1, Kijun_1);
            Brush5_1.SetAttrs("Brush#3500FFFF");
            var Brush6_1 = FILLRGN(Kijun_1 > Tenkan_1, Tenkan_1, Kijun_1);
            Brush6_1.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan_1, false);
            SETTEXTVISIBLE(Kijun_1, false);
            SETTEXTVISIBLE(Chikou_1, false);
            SETTEXTVISIBLE(SenkouA_1, false);
            SETTEXTVISIBLE(SenkouB_1, false);


            // DD is the 3-bar typical-price average shifted back one bar. DD1 is the same value
            // one more bar back, so the pair compares two consecutive readings of the short
            // average.
            var DD_1 = REF(MA((H + L + C) / 3, 3), 1);
            DD_1.Name = "DD";
            DD_1.SetAttrs("Width2,ColorDarkGreen");

            var DD1_1 = REF(DD_1, 1);
            DD1_1.Name = "DD1";
            DD1_1.SetAttrs("Width2,ColorDarkGreen");
            
            // WD uses the same construction over 15 bars; it is only drawn, and no fill or mode
            // reads it.
            var WD_1 = REF(MA((H + L + C) / 3, 15), 1);
            WD_1.Name = "WD";
            WD_1.SetAttrs("Width3,ColorRed");


            // PLmx and PLmn are the higher and lower of DD and DD1, forming the band that mode 22
            // tests the close against. They are not in the returned package.
            var PLmx_1 = MAX(DD_1, DD1_1);
            PLmx_1.Name = "PLmx";
            var PLmn_1 = MIN(DD_1, DD1_1);
            PLmn_1.Name = "PLmn";


            SETTEXTVISIBLE(DD_1, false);
            SETTEXTVISIBLE(DD1_1, false);
            SETTEXTVISIBLE(WD_1, false);



            // Shades between DD and DD1 with one brush when DD rose and another when it fell;
            // equal values get no fill.
            var Brush7_1 = FILLRGN(DD_1 > DD1_1, DD_1, DD1_1);
            Brush7_1.SetAttrs("Brush#5000FF00");
            var Brush8_1 = FILLRGN(DD_1 < DD1_1, DD_1, DD1_1);
            Brush8_1.SetAttrs("Brush#80008000");




            //RWI
            var RWIH1_1 = RWI_H( 2, 5 );
            // Twenty RWI_H/RWI_L pairs follow. The first argument runs 2, 5, 10 and on up to 95,
            // and the second runs 5 to 100 in steps of 5. Pair n feeds flag An, which drives mode
            // n+1. Colours are set on these series, but none of them is in the returned package.
            RWIH1_1.Name = "RWIH1";
            RWIH1_1.SetAttrs( "colorblue" );

            var RWIL1_1 = RWI_L( 2, 5 );
            RWIL1_1.Name = "RWIL1";
            RWIL1_1.SetAttrs( "colorred" );

            var RWIH2_1 = RWI_H( 5, 10 );
            RWIH2_1.Name = "RWIH2";
            RWIH2_1.SetAttrs( "colorblue" );

            var RWIL2_1 = RWI_L( 5, 10 );
            RWIL2_1.Name = "RWIL2";
            RWIL2_1.SetAttrs( "colorred" );

            var RWIH3_1 = RWI_H( 10, 15 );
            RWIH3_1.Name = "RWIH3";
            RWIH3_1.SetAttrs( "colorblue" );

            var RWIL3_1 = RWI_L( 10, 15 );
            RWIL3_1.Name = "RWIL3";
            RWIL3_1.SetAttrs( "colorred" );

            var RWIH4_1 = RWI_H( 15, 20 );
            RWIH4_1.Name = "RWIH4";
            RWIH4_1.SetAttrs( "colorblue" );

            var RWIL4_1 = RWI_L( 15, 20 );
            RWIL4_1.Name = "RWIL4";
            RWIL4_1.SetAttrs( "colorred" );

            var RWIH5_1 = RWI_H( 20, 25 );
            RWIH5_1.Name = "RWIH5";
            RWIH5_1.SetAttrs( "colorblue" );

            var RWIL5_1 = RWI_L( 20, 25 );
            RWIL5_1.Name = "RWIL5";
            RWIL5_1.SetAttrs( "colorred" );

            var RWIH6_1 = RWI_H( 25, 30 );
            RWIH6_1.Name = "RWIH6";
            RWIH6_1.SetAttrs( "colorblue" );

            var RWIL6_1 = RWI_L( 25, 30 );
            RWIL6_1.Name = "RWIL6";
            RWIL6_1.SetAttrs( "colorred" );

            var RWIH7_1 = RWI_H( 30, 35 );
            RWIH7_1.Name = "RWIH7";
            RWIH7_1.SetAttrs( "colorblue" );

            var RWIL7_1 = RWI_L( 30, 35 );
            RWIL7_1.Name = "RWIL7";
            RWIL7_1.SetAttrs( "colorred" );

            var RWIH8_1 = RWI_H( 35, 40 );
            RWIH8_1.Name = "RWIH8";
            RWIH8_1.SetAttrs( "colorblue" );

            var RWIL8_1 = RWI_L( 35, 40 );
            RWIL8_1.Name = "RWIL8";
            RWIL8_1.SetAttrs( "colorred" );


            var RWIH9_1 = RWI_H( 40, 45 );
            RWIH9_1.Name = "RWIH9";
            RWIH9_1.SetAttrs( "colorblue" );

            var RWIL9_1 = RWI_L( 40, 45 );
            RWIL9_1.Name = "RWIL9";
            RWIL9_1.SetAttrs( "colorred" );

            var RWIH10_1 = RWI_H( 45, 50 );
            RWIH10_1.Name = "RWIH10";
            RWIH10_1.SetAttrs( "colorblue" );

            var RWIL10_1 = RWI_L( 45, 50 );
            RWIL10_1.Name = "RWIL10";
            RWIL10_1.SetAttrs( "colorred" );

            var RWIH11_1 = RWI_H( 50, 55 );
            RWIH11_1.Name = "RWIH11";
            RWIH11_1.SetAttrs( "colorblue" );

            var RWIL11_1 = RWI_L( 50, 55 );
            RWIL11_1.Name = "RWIL11";
            RWIL11_1.SetAttrs( "colorred" );

            var RWIH12_1 = RWI_H( 55, 60 );
            RWIH12_1.Name = "RWIH12";
            RWIH12_1.SetAttrs( "colorblue" );

            var RWIL12_1 = RWI_L( 55, 60 );
            RWIL12_1.Name = "RWIL12";
            RWIL12_1.SetAttrs( "colorred" );

            var RWIH13_1 = RWI_H( 60, 65 );
            RWIH13_1.Name = "RWIH13";
            RWIH13_1.SetAttrs( "colorblue" );

            var RWIL13_1 = RWI_L( 60, 65 );
            RWIL13_1.Name = "RWIL13";
            RWIL13_1.SetAttrs( "colorred" );

            var RWIH14_1 = RWI_H( 65, 70 );
            RWIH14_1.Name = "RWIH14";
            RWIH14_1.SetAttrs( "colorblue" );

            var RWIL14_1 = RWI_L( 65, 70 );
            RWIL14_1.Name = "RWIL14";
            RWIL14_1.SetAttrs( "colorred" );

            var RWIH15_1 = RWI_H( 70, 75 );
            RWIH15_1.Name = "RWIH15";
            RWIH15_1.SetAttrs( "colorblue" );

            var RWIL15_1 = RWI_L( 70, 75 );
            RWIL15_1.Name = "RWIL15";
            RWIL15_1.SetAttrs( "colorred" );



            var RWIH16_1 = RWI_H( 75, 80 );
            RWIH16_1.Name = "RWIH16";
            RWIH16_1.SetAttrs( "colorblue" );

            var RWIL16_1 = RWI_L( 75, 80 );
            RWIL16_1.Name = "RWIL16";
            RWIL16_1.SetAttrs( "colorred" );

            var RWIH17_1 = RWI_H( 80, 85 );
            RWIH17_1.Name = "RWIH17";
            RWIH17_1.SetAttrs( "colorblue" );

            var RWIL17_1 = RWI_L( 80, 85 );
            RWIL17_1.Name = "RWIL17";
            RWIL17_1.SetAttrs( "colorred" );

            var RWIH18_1 = RWI_H( 85, 90 );
            RWIH18_1.Name = "RWIH18";
            RWIH18_1.SetAttrs( "colorblue" );

            var RWIL18_1 = RWI_L( 85, 90 );
            RWIL18_1.Name = "RWIL18";
            RWIL18_1.SetAttrs( "colorred" );

            var RWIH19_1 = RWI_H( 90, 95 );
            RWIH19_1.Name = "RWIH19";
            RWIH19_1.SetAttrs( "colorblue" );

            var RWIL19_1 = RWI_L( 90, 95 );
            RWIL19_1.Name = "RWIL19";
            RWIL19_1.SetAttrs( "colorred" );

            var RWIH20_1 = RWI_H( 95, 100 );
            RWIH20_1.Name = "RWIH20";
            RWIH20_1.SetAttrs( "colorblue" );

            var RWIL20_1 = RWI_L( 95, 100 );
            RWIL20_1.Name = "RWIL20";
            RWIL20_1.SetAttrs( "colorred" );



            // Orderflow Condition

            var A1_1 = IF( RWIH1_1 >= RWIL1_1, 1, 0 );
            // Each flag is 1 when its pair's RWI_H value is at least the RWI_L value (ties
            // included) and 0 otherwise, so a flag only ever holds 0 or 1.
            A1_1.Name = "A1";
            var A2_1 = IF( RWIH2_1 >= RWIL2_1, 1, 0 );
            A2_1.Name = "A2";
            var A3_1 = IF( RWIH3_1 >= RWIL3_1, 1, 0 );
            A3_1.Name = "A3";
            var A4_1 = IF( RWIH4_1 >= RWIL4_1, 1, 0 );
            A4_1.Name = "A4";
            var A5_1 = IF( RWIH5_1 >= RWIL5_1, 1, 0 );
            A5_1.Name = "A5";
            var A6_1 = IF( RWIH6_1 >= RWIL6_1, 1, 0 );
            A6_1.Name = "A6";
            var A7_1 = IF( RWIH7_1 >= RWIL7_1, 1, 0 );
            A7_1.Name = "A7";
            var A8_1 = IF( RWIH8_1 >= RWIL8_1, 1, 0 );
            A8_1.Name = "A8";
            var A9_1 = IF( RWIH9_1 >= RWIL9_1, 1, 0 );
            A9_1.Name = "A9";
            var A10_1 = IF( RWIH10_1 >= RWIL10_1, 1, 0 );
            A10_1.Name = "A10";
            var A11_1 = IF( RWIH11_1 >= RWIL11_1, 1, 0 );
            A11_1.Name = "A11";
            var A12_1 = IF( RWIH12_1 >= RWIL12_1, 1, 0 );
            A12_1.Name = "A12";
            var A13_1 = IF( RWIH13_1 >= RWIL13_1, 1, 0 );
            A13_1.Name = "A13";
            var A14_1 = IF( RWIH14_1 >= RWIL14_1, 1, 0 );
            A14_1.Name = "A14";
            var A15_1 = IF( RWIH15_1 >= RWIL15_1, 1, 0 );
            A15_1.Name = "A15";
            var A16_1 = IF( RWIH16_1 >= RWIL16_1, 1, 0 );
            A16_1.Name = "A16";
            var A17_1 = IF( RWIH17_1 >= RWIL17_1, 1, 0 );
            A17_1.Name = "A17";
            var A18_1 = IF( RWIH18_1 >= RWIL18_1, 1, 0 );
            A18_1.Name = "A18";
            var A19_1 = IF( RWIH19_1 >= RWIL19_1, 1, 0 );
            A19_1.Name = "A19";
            var A20_1 = IF( RWIH20_1 >= RWIL20_1, 1, 0 );
            A20_1.Name = "A20";


            // Counts how many of the twenty flags are 1, so TOTAL runs from 0 to 20; mode 1
            // compares it with its own value on the previous bar.
            var TOTAL_1 = A1_1 + A2_1 + A3_1 + A4_1 + A5_1 + A6_1 + A7_1 + A8_1 + A9_1 + A10_1 + A11_1 + A12_1 + A13_1 + A14_1 + A15_1 + A16_1 + A17_1 + A18_1 + A19_1 + A20_1;

            TOTAL_1.Name = "Total";
            TOTAL_1.SetAttrs( "Width3,ColorBlack" );


            var TOTALAvg_1 = MA( TOTAL_1, 5 );
            TOTALAvg_1.Name = "TotalA";
            TOTALAvg_1.SetAttrs( "Width3,ColorRed" );







            //Absorption
            //Stock -Absorption Bear
            //Monostock - absorption bull

            var Closeup_1 = CLOSE >= REF( CLOSE, 1 );
            // Closeup and CloseDn split bars by comparing the close with the previous close. An
            // unchanged close counts as up, and the two tests (>= against <) can never both be
            // true on one bar.
            Closeup_1.Name = "Closeup";
            var CloseDn_1 = CLOSE < REF( CLOSE, 1 );
            CloseDn_1.Name = "CloseDn";



            // Stock - Red Closeup
            var AA1_1 = IF(
            DALDARA == 1 & TOTAL_1 < REF(TOTAL_1, 1) & Closeup_1, STOCK,
            IF(
            DALDARA == 2 & A1_1 == 0 & Closeup_1, STOCK,
            IF(
            DALDARA == 3 & A2_1 == 0 & Closeup_1, STOCK,
            IF(
            DALDARA == 4 & A3_1 == 0 & Closeup_1, STOCK,
            IF(
            DALDARA == 5 & A4_1 == 0 & Closeup_1, STOCK,
            IF(
            DALDARA == 6 & A5_1 == 0 & Closeup_1, STOCK,
            IF(
            DALDARA == 7 & A6_1 == 0 & Closeup_1, STOCK,
            IF(
            DALDARA == 8 & A7_1 == 0 & Closeup_1, STOCK,
            IF(
            DALDARA == 9 & A8_1 == 0 & Closeup_1, STOCK,
            IF(
            DALDARA == 10 & A9_1 == 0 & Closeup_1, STOCK,
             IF (
             DALDARA == 11 & A10_1 == 0 & Closeup_1, STOCK,
              IF(
              DALDARA == 12 & A11_1 == 0 & Closeup_1, STOCK,
              IF(
              DALDARA == 13 & A12_1 == 0 & Closeup_1, STOCK,
              IF(
              DALDARA == 14 & A13_1 == 0 & Closeup_1, STOCK,
              IF(
              DALDARA == 15 & A14_1 == 0 & Closeup_1, STOCK,
              IF(
              DALDARA == 16 & A15_1 == 0 & Closeup_1, STOCK,
              IF(
              DALDARA == 17 & A16_1 == 0 & Closeup_1, STOCK,
              IF(
              DALDARA == 18 & A17_1 == 0 & Closeup_1, STOCK,
              IF(
              DALDARA == 19 & A18_1 == 0 & Closeup_1, STOCK,
              IF(
              DALDARA == 20 & A19_1 == 0 & Closeup_1, STOCK,
              IF(
              DALDARA == 21 & A20_1 == 0 & Closeup_1, STOCK,
              double.NaN
              )))))))))))))))))))));
            // AA1 returns STOCK, which draws the bar, only when the mode's red test and an up
            // close both hold; otherwise it returns NaN, which draws nothing. Mode 1 tests for
            // TOTAL falling from the previous bar, and mode k from 2 to 21 tests for flag A(k-1)
            // being 0. By C# precedence, the comparisons bind before &. Example: DALDARA 7 checks
            // A6, the (25,30) pair; if RWIH6 is below RWIL6 and the close moves from 100 to 101,
            // the bar is drawn here with a white brush.
            AA1_1.Name = "AA1";
            AA1_1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");




            // MONOSTOCK - Red Dn
            var AA2_1 = IF(
            DALDARA == 1 & TOTAL_1 < REF(TOTAL_1, 1) & CloseDn_1, STOCK,
            IF(
            DALDARA == 2 & A1_1 == 0 & CloseDn_1, STOCK,
            IF(
            DALDARA == 3 & A2_1 == 0 & CloseDn_1, STOCK,
            IF(
            DALDARA == 4 & A3_1 == 0 & CloseDn_1, STOCK,
            IF(
            DALDARA == 5 & A4_1 == 0 & CloseDn_1, STOCK,
            IF(
            DALDARA == 6 & A5_1 == 0 & CloseDn_1, STOCK,
            IF(
            DALDARA == 7 & A6_1 == 0 & CloseDn_1, STOCK,
            IF(
            DALDARA == 8 & A7_1 == 0 & CloseDn_1, STOCK,
            IF(
            DALDARA == 9 & A8_1 == 0 & CloseDn_1, STOCK,
            IF(
            DALDARA == 10 & A9_1 == 0 & CloseDn_1, STOCK,
             IF (
             DALDARA == 11 & A10_1 == 0 & CloseDn_1, STOCK,
              IF(
              DALDARA == 12 & A11_1 == 0 & CloseDn_1, STOCK,
              IF(
              DALDARA == 13 & A12_1 == 0 & CloseDn_1, STOCK,
              IF(
              DALDARA == 14 & A13_1 == 0 & CloseDn_1, STOCK,
              IF(
              DALDARA == 15 & A14_1 == 0 & CloseDn_1, STOCK,
              IF(
              DALDARA == 16 & A15_1 == 0 & CloseDn_1, STOCK,
              IF(
              DALDARA == 17 & A16_1 == 0 & CloseDn_1, STOCK,
              IF(
              DALDARA == 18 & A17_1 == 0 & CloseDn_1, STOCK,
              IF(
              DALDARA == 19 & A18_1 == 0 & CloseDn_1, STOCK,
              IF(
              DALDARA == 20 & A19_1 == 0 & CloseDn_1, STOCK,
              IF(
              DALDARA == 21 & A20_1 == 0 & CloseDn_1, STOCK,
              double.NaN
              )))))))))))))))))))));
            // Same branches as AA1 but for down closes, so for a given mode and flag state a bar
            // goes to AA1 or AA2 by its close direction alone; the dark red brush fills it.
            AA2_1.Name = "AA2";
            AA2_1.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");



            //Blue Up
            var AA3_1= IF(
            DALDARA == 1 & TOTAL_1 >= REF(TOTAL_1, 1) & Closeup_1, STOCK,
            IF(
            DALDARA == 2 & A1_1 == 1 & Closeup_1, STOCK,
            IF(
            DALDARA == 3 & A2_1 == 1 & Closeup_1, STOCK,
            IF(
            DALDARA == 4 & A3_1 == 1 & Closeup_1, STOCK,
            IF(
            DALDARA == 5 & A4_1 == 1 & Closeup_1, STOCK,
            IF(
            DALDARA == 6 & A5_1 == 1 & Closeup_1, STOCK,
            IF(
            DALDARA == 7 & A6_1 == 1 & Closeup_1, STOCK,
            IF(
            DALDARA == 8 & A7_1 == 1 & Closeup_1, STOCK,
            IF(
            DALDARA == 9 & A8_1 == 1 & Closeup_1, STOCK,
            IF(
            DALDARA == 10 & A9_1 == 1 & Closeup_1, STOCK,
             IF (
             DALDARA == 11 & A10_1 == 1 & Closeup_1, STOCK,
              IF(
              DALDARA == 12 & A11_1 == 1 & Closeup_1, STOCK,
              IF(
              DALDARA == 13 & A12_1 == 1 & Closeup_1, STOCK,
              IF(
              DALDARA == 14 & A13_1 == 1 & Closeup_1, STOCK,
              IF(
              DALDARA == 15 & A14_1 == 1 & Closeup_1, STOCK,
              IF(
              DALDARA == 16 & A15_1 == 1 & Closeup_1, STOCK,
              IF(
              DALDARA == 17 & A16_1 == 1 & Closeup_1, STOCK,
              IF(
              DALDARA == 18 & A17_1 == 1 & Closeup_1, STOCK,
              IF(
              DALDARA == 19 & A18_1 == 1 & Closeup_1, STOCK,
              IF(
              DALDARA == 20 & A19_1 == 1 & Closeup_1, STOCK,
              IF(
              DALDARA == 21 & A20_1 == 1 & Closeup_1, STOCK,
              double.NaN
              )))))))))))))))))))));
            // Mirror of AA1 with the opposite test: TOTAL unchanged or rising in mode 1, and the
            // flag equal to 1 in modes 2 to 21. Because each flag is 0 or 1, in modes 2 to 21 a
            // bar is sent either to the red pair or to this blue pair, never both.
            AA3_1.Name = "AA3";
            AA3_1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");



            // Blue Dn
            var AA4_1= IF(
            DALDARA == 1 & TOTAL_1 >= REF(TOTAL_1, 1) & CloseDn_1, STOCK,
            IF(
            DALDARA == 2 & A1_1 == 1 & CloseDn_1, STOCK,
            IF(
            DALDARA == 3 & A2_1 == 1 & CloseDn_1, STOCK,
            IF(
            DALDARA == 4 & A3_1 == 1 & CloseDn_1, STOCK,
            IF(
            DALDARA == 5 & A4_1 == 1 & CloseDn_1, STOCK,
            IF(
            DALDARA == 6 & A5_1 == 1 & CloseDn_1, STOCK,
            IF(
            DALDARA == 7 & A6_1 == 1 & CloseDn_1, STOCK,
            IF(
            DALDARA == 8 & A7_1 == 1 & CloseDn_1, STOCK,
            IF(
            DALDARA == 9 & A8_1 == 1 & CloseDn_1, STOCK,
            IF(
            DALDARA == 10 & A9_1 == 1 & CloseDn_1, STOCK,
             IF (
             DALDARA == 11 & A10_1 == 1 & CloseDn_1, STOCK,
              IF(
              DALDARA == 12 & A11_1 == 1 & CloseDn_1, STOCK,
              IF(
              DALDARA == 13 & A12_1 == 1 & CloseDn_1, STOCK,
              IF(
              DALDARA == 14 & A13_1 == 1 & CloseDn_1, STOCK,
              IF(
              DALDARA == 15 & A14_1 == 1 & CloseDn_1, STOCK,
              IF(
              DALDARA == 16 & A15_1 == 1 & CloseDn_1, STOCK,
              IF(
              DALDARA == 17 & A16_1 == 1 & CloseDn_1, STOCK,
              IF(
              DALDARA == 18 & A17_1 == 1 & CloseDn_1, STOCK,
              IF(
              DALDARA == 19 & A18_1 == 1 & CloseDn_1, STOCK,
              IF(
              DALDARA == 20 & A19_1 == 1 & CloseDn_1, STOCK,
              IF(
              DALDARA == 21 & A20_1 == 1 & CloseDn_1, STOCK,
              double.NaN
              )))))))))))))))))))));
            // Down-close partner of AA3, filled blue. Example: in mode 2, with RWIH1 at or above
            // RWIL1 and a close of 99 after 100, the bar draws here.
            AA4_1.Name = "AA4";
            AA4_1.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");




            // Mode 22 places the close against the band between the last two short pivot averages.
            // Below PLmn is red, at or above PLmx is blue, and between (or on PLmn) is gold.
            // Example: PLmn 99 and PLmx 101 give red at 98, gold at 100 and blue at 101.
            var AA5_1 = IF(
            DALDARA == 22 & CLOSE < PLmn_1 & Closeup_1, STOCK, double.NaN);
            // In mode 22, a close that is up but still below PLmn draws red with a white brush,
            // matching the up/down styling of the earlier pairs.
            AA5_1.Name = "AA5";
            AA5_1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // MONOSTOCK - Red Dn
            var AA6_1 = IF(
            DALDARA == 22 & CLOSE < PLmn_1 & CloseDn_1, STOCK, double.NaN);
            AA6_1.Name = "AA6";
            AA6_1.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


            var AA7_1 = IF(
            DALDARA == 22 & CLOSE >= PLmx_1 & Closeup_1, STOCK, double.NaN);
            // The blue tests need the close at or above PLmx. Together with the red and gold
            // tests, this cuts the close into below, between and at-or-above, so a bar with
            // defined values lands in exactly one of the six series.
            AA7_1.Name = "AA7";
            AA7_1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA8_1 = IF(
            DALDARA == 22 & CLOSE >= PLmx_1 & CloseDn_1, STOCK, double.NaN);
            AA8_1.Name = "AA8";
            AA8_1.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // When DD equals DD1, PLmn equals PLmx and this half-open range is empty. On such a
            // bar the gold pair cannot fire, and every bar is red or blue.
            var AA9_1 = IF(
            DALDARA == 22 & CLOSE >= PLmn_1 & CLOSE < PLmx_1 & Closeup_1, STOCK, double.NaN);
            AA9_1.Name = "AA9";
            AA9_1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA10_1 = IF(
            DALDARA == 22 & CLOSE >= PLmn_1 & CLOSE < PLmx_1 & CloseDn_1, STOCK, double.NaN);
            AA10_1.Name = "AA10";
            AA10_1.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Mode 23 repeats the mode 22 layout with MnTK and MxTK, the lower and upper of Tenkan
            // and Kijun, in place of PLmn and PLmx. Example: Tenkan 105 and Kijun 100 give red for
            // a close of 99, gold for 102 and blue for 105.
            var AA11_1 = IF(
            DALDARA == 23 & CLOSE < MnTK_1 & Closeup_1, STOCK, double.NaN);
            AA11_1.Name = "AA11";
            AA11_1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // MONOSTOCK - Red Dn
            var AA12_1 = IF(
            DALDARA == 23 & CLOSE < MnTK_1 & CloseDn_1, STOCK, double.NaN);
            AA12_1.Name = "AA12";
            AA12_1.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


            var AA13_1 = IF(
            DALDARA == 23 & CLOSE >= MxTK_1 & Closeup_1, STOCK, double.NaN);
            AA13_1.Name = "AA13";
            AA13_1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA14_1 = IF(
            DALDARA == 23 & CLOSE >= MxTK_1 & CloseDn_1, STOCK, double.NaN);
            AA14_1.Name = "AA14";
            AA14_1.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // A close exactly on the lower of Tenkan and Kijun is gold. When Tenkan equals Kijun
            // the gold range is empty, and only red or blue can appear.
            var AA15_1 = IF(
            DALDARA == 23 & CLOSE >= MnTK_1 & CLOSE < MxTK_1 & Closeup_1, STOCK, double.NaN);
            AA15_1.Name = "AA15";
            AA15_1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA16_1 = IF(
            DALDARA == 23 & CLOSE >= MnTK_1 & CLOSE < MxTK_1 & CloseDn_1, STOCK, double.NaN);
            AA16_1.Name = "AA16";
            AA16_1.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");






            // Hides the value text of all sixteen bar series; the bars themselves still draw.
            SETTEXTVISIBLE(AA1_1, false);
            SETTEXTVISIBLE(AA2_1, false);
            SETTEXTVISIBLE(AA3_1, false);
            SETTEXTVISIBLE(AA4_1, false);
            SETTEXTVISIBLE(AA5_1, false);
            SETTEXTVISIBLE(AA6_1, false);
            SETTEXTVISIBLE(AA7_1, false);
            SETTEXTVISIBLE(AA8_1, false);
            SETTEXTVISIBLE(AA9_1, false);
            SETTEXTVISIBLE(AA10_1, false);
            SETTEXTVISIBLE(AA11_1, false);
            SETTEXTVISIBLE(AA12_1, false);



            SETTEXTVISIBLE(AA13_1, false);
            SETTEXTVISIBLE(AA14_1, false);
            SETTEXTVISIBLE(AA15_1, false);
            SETTEXTVISIBLE(AA16_1, false);


            // Returns the bands, Ichimoku lines and fills, the pivot averages and their fill, and
            // the sixteen AA bar series. The RWI pairs, flags and totals are left out and show
            // only through which AA series draws each bar.
            return new FormulaPackage(new FormulaData[] { MID_1, HL_1, LL_1, HL2_1, LL2_1, Tenkan_1, Kijun_1, Chikou_1, SenkouA_1, SenkouB_1, Brush1_1, Brush2_1, Brush3_1, Brush4_1, Brush5_1, Brush6_1,
                DD_1, DD1_1, WD_1, Brush7_1, Brush8_1,

                AA1_1, AA2_1, AA3_1, AA4_1, AA5_1, AA6_1, AA7_1, AA8_1, AA9_1, AA10_1, AA11_1, AA12_1, AA13_1, AA14_1, AA15_1, AA16_1 }, "");
        }

        /// <summary>
        /// Display name reported for this indicator.
        /// </summary>
        public override string LongName => "Clouds";

        public override string Description => "";
    }


}
