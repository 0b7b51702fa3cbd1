/*
 * Builds a chart overlay from bar prices in one pass of Run. It draws two channels around lagged
 * typical-price averages of 60 and 15 bars, plus a short channel from a 3-bar average. It also
 * recolours bars using twenty Vortex-style oscillators with periods 3 to 60. Every series is a
 * FormulaData expression built from earlier ones, so a step can only use series defined above it.
 * P and P2 set the inner and outer band widths, and DALDARA picks which oscillator or channel
 * rule, if any, colours the bars. Only the series gathered into the returned FormulaPackage form
 * the output; the rest are intermediate values.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    // START CONFIGURATION OF FORMULA
    // Define the category of this formula
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Vortex_Osc_3_Thru_60_PL_Dots_BB60 : FormulaBase {
        // Declares the variables to use as parameters. Default values set in the constructor
        public double P;
        /// <summary>
        /// P2 is the outer-band multiplier for HH2/LL2 and WHL2/WLL2, as P is for the inner bands
        /// HH/LL and WHL/WLL. With P at 1 and P2 at 2, the outer bands sit twice as far from the
        /// centre as the inner ones. If P were set above P2, the inner bands would lie outside the
        /// outer ones.
        /// </summary>
        public double P2;
        /// <summary>
        /// Run compares DALDARA for exact equality with the whole numbers 1 through 22. A
        /// fractional value such as 2.5 therefore matches no branch and leaves every bar
        /// uncoloured.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the three public fields as constant parameters, each with a name and three
        /// numeric strings.
        /// </summary>
        public DALDARA_HK_OB20_Vortex_Osc_3_Thru_60_PL_Dots_BB60() {
            AddParam("P", "1", ".8", "1.8", "", FormulaParamType.Constant);
            AddParam("P2", "2", "1.8", "3", "", FormulaParamType.Constant);
            // The strings 0 and 22 given for DALDARA match the ends of the values Run tests: 0
            // selects no rule and 22 the last one.
            AddParam("DALDARA", "2", "0", "22", "", FormulaParamType.Constant);
        }
        // END CONFIGURATION OF FORMULA

        public override FormulaPackage Run(IDataProvider DP) {
            // Set the data provider so inherited properties and methods can use it
            this.DataProvider = DP;

            //BB 60
            FormulaData MD = REF(MA((H + L + C) / 3, 60), 1);
            // MD is the 60-bar average of the typical price (H + L + C) / 3, moved one bar back by
            // REF. Each bar's centre therefore comes from bars before it: if the previous bar's
            // 60-bar average is 100, MD on this bar is 100.
            MD.Name = "MD";
            MD.SetAttrs("width3,ColorGray");
            // MD_up keeps MD where it is flat or rising against the prior bar and holds NaN
            // elsewhere, and MD_Dn does the reverse. Where both MD values exist, exactly one of
            // the pair carries the value, and the NaN gaps let each be drawn as a partial line in
            // its own colour.
            FormulaData MD_up = IF((MD >= REF(MD, 1)), MD, double.NaN);
            MD_up.Name = "MD_up";
            MD_up.SetAttrs("Width3,ColorCyan,Partline");
            FormulaData MD_Dn = IF((MD < REF(MD, 1)), MD, double.NaN);
            MD_Dn.Name = "MD_Dn";
            MD_Dn.SetAttrs("Width3,ColorBlue,Partline");


            // HH and LL sit P population standard deviations of the close (60 bars) above and
            // below MD. The deviation runs through the current bar while MD is lagged one bar.
            // With MD 100, STDP 2 and P 1, HH is 102 and LL is 98.
            FormulaData HH = MD + P * STDP(CLOSE, 60);
            HH.Name = "HH";
            HH.SetAttrs("width2,colorBlack");

            FormulaData LL = MD - P * STDP(CLOSE, 60);
            LL.Name = "LL";
            LL.SetAttrs("width2,colorBlack");

            // HH2 and LL2 use P2 in place of P. With P2 at 2 in the same example they are 104 and
            // 96.
            FormulaData HH2 = MD + P2 * STDP(CLOSE, 60);
            HH2.Name = "HH2";
            HH2.SetAttrs("width2,colorBlack");

            FormulaData LL2 = MD - P2 * STDP(CLOSE, 60);
            LL2.Name = "LL2";
            LL2.SetAttrs("width2,colorBlack");


            // Text display is switched off for each 60-bar line by name, so any new band line
            // needs its own SETTEXTVISIBLE call to match.
            SETTEXTVISIBLE(MD, false);
            SETTEXTVISIBLE(MD_up, false);
            SETTEXTVISIBLE(MD_Dn, false);
            SETTEXTVISIBLE(HH, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HH2, false);
            SETTEXTVISIBLE(LL2, false);

            // Height is the full outer width, 2 * P2 * STDP. AZ3, AZ5 and AZ7 lie 30%, 50% and 70%
            // of the way up from LL2. AZ5 always equals MD, because LL2 plus half the width
            // returns to the centre. With LL2 96 and Height 8, AZ3 is 98.4, AZ5 is 100 and AZ7 is
            // 101.6.
            FormulaData Height = HH2 - LL2;
            Height.Name = "Height";
            FormulaData AZ3 = LL2 + Height * 0.3;
            AZ3.Name = "AZ3";
            AZ3.SetAttrs("Width2,ColorGreen");
            FormulaData AZ5 = LL2 + Height * 0.5;
            AZ5.Name = "AZ5";
            AZ5.SetAttrs("Width=,ColorBlue");
            FormulaData AZ7 = LL2 + Height * 0.7;
            AZ7.Name = "AZ7";
            AZ7.SetAttrs("Width2,ColorGreen");

            // The three fills split the outer band into zones: the top 30% (AZ7 to HH2), the
            // middle 40% (AZ3 to AZ7) and the bottom 30% (LL2 to AZ3). A condition of 1 is true on
            // every bar, so each zone is filled along the whole series rather than only where some
            // test holds.
            FormulaData A11 = FILLRGN(1, HH2, AZ7);
            A11.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData A12 = FILLRGN(1, AZ3, AZ7);
            A12.SetAttrs("ExtendLR,Brush#20FFFF00");
            FormulaData A13 = FILLRGN(1, AZ3, LL2);
            A13.SetAttrs("ExtendLR,Brush#20FF0000");

            //BB 15
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            // WD repeats the 60-bar construction over 15 bars with the same P and P2. Changing
            // either parameter therefore widens or narrows both channels together. As with MD,
            // WD_up takes flat or rising bars and WD_Dn falling ones.
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorGray");
            FormulaData WD_up = IF((WD >= REF(WD, 1)), WD, double.NaN);
            WD_up.Name = "WD_up";
            WD_up.SetAttrs("Width3,ColorRed,Partline");
            FormulaData WD_Dn = IF((WD < REF(WD, 1)), WD, double.NaN);
            WD_Dn.Name = "WD_Dn";
            WD_Dn.SetAttrs("Width3,ColorDarkRed,Partline");


            SETTEXTVISIBLE(WD, false);
            SETTEXTVISIBLE(WD_up, false);
            SETTEXTVISIBLE(WD_Dn, false);

            // WHL and WLL are the inner 15-bar bands, drawn crossdot to set them apart from the
            // solid outer WHL2/WLL2. Their deviation also runs through the current bar while WD is
            // lagged.
            FormulaData WHL = WD + P * STDP(CLOSE, 15);
            WHL.Name = "WHL";
            WHL.SetAttrs("Width2,ColorBlack,crossdot");

            FormulaData WLL = WD - P * STDP(CLOSE, 15);
            WLL.Name = "WLL";
            WLL.SetAttrs("Width2,ColorBlack,crossdot");

            FormulaData WHL2 = WD + P2 * STDP(CLOSE, 15);
            WHL2.Name = "WHL2";
            WHL2.SetAttrs("Width2,ColorBlack");

            FormulaData WLL2 = WD - P2 * STDP(CLOSE, 15);
            WLL2.Name = "WLL2";
            WLL2.SetAttrs("Width2,ColorBlack");


            // Only the four 15-bar bands are hidden here; WD and its two parts were handled just
            // after they were built.
            SETTEXTVISIBLE(WHL, false);
            SETTEXTVISIBLE(WLL, false);
            SETTEXTVISIBLE(WHL2, false);
            SETTEXTVISIBLE(WLL2, false);

            // DD is the 3-bar typical-price average lagged one bar, and DD1 is DD one bar further
            // back. The pair forms the short-term channel used by DALDARA 22 and by the A3 and A4
            // fills.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorLime");

            // DD is already lagged one bar, so DD1 is the 3-bar typical-price average as of two
            // bars back.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);


            // PLmx and PLmn are the upper and lower edges of the DD/DD1 channel on each bar, and
            // rule 22 tests the close against them. For DD 50.2 and DD1 49.8, PLmx is 50.2 and
            // PLmn is 49.8.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            // Mx3 and Mn3 take WD as a third line and give the highest and lowest of the three
            // lagged averages on each bar.
            FormulaData Mx3 = MAX(DD, MAX(DD1, WD));
            Mx3.Name = "Mx3";


            FormulaData Mn3 = MIN(DD, MIN(DD1, WD));
            Mn3.Name = "Mn3";


            // Con1, Con2 and Con3 each vote +1 when the close is at or above DD, WD and MD
            // respectively, and -1 otherwise. TC is therefore always odd: -3, -1, 1 or 3. A close
            // above DD and WD but below MD gives 1 + 1 - 1 = 1.
            FormulaData Con1 = IF((CLOSE >= DD), 1, -1);
            Con1.Name = "Con1";
            FormulaData Con2 = IF((CLOSE >= WD), 1, -1);
            Con2.Name = "Con2";
            FormulaData Con3 = IF((CLOSE >= MD), 1, -1);
            Con3.Name = "Con3";
            FormulaData TC = Con1 + Con2 + Con3;
            TC.Name = "TC";

            // Sig3 is 3 when TC reaches 3 from a negative previous value (-1 or -3), -3 in the
            // mirror case, and 0 otherwise. In C#, == and < bind tighter than &, so each
            // comparison is evaluated before & combines them.
            FormulaData Sig3 = IF(TC == 3 & REF(TC, 1) < 0, 3, IF(TC == -3 & REF(TC, 1) > 0, -3, 0));
            Sig3.Name = "Sig3";


            // Sig2 is 2 when TC turns to 1 from -1 or -3, and -2 when it turns to -1 from 1 or 3.
            // A jump straight to 3 or -3 is left to Sig3.
            FormulaData Sig2 = IF(TC == 1 & REF(TC, 1) < 0, 2, IF(TC == -1 & REF(TC, 1) > 0, -2, 0));
            Sig2.Name = "Sig2";


            // Sig1 marks a strengthening inside one side: 1 for TC going from 1 to 3, and -1 for
            // -1 to -3. A move from -1 to 3 is not Sig1, because the previous value must be
            // exactly 1.
            FormulaData Sig1 = IF(TC == 3 & REF(TC, 1) == 1, 1,
                    IF(TC == -3 & REF(TC, 1) == -1, -1, 0));
            Sig1.Name = "Sig1";


            // A3 fills between DD and DD1 where DD is at or above DD1, and A4 where it is below.
            // The two conditions are complementary, so each bar gets one of the two shades. These
            // two variable names are why the oscillator flags further down are called A3x and A4x.
            FormulaData A3 = FILLRGN((DD >= DD1), DD, DD1);
            A3.SetAttrs("Brush#FF7FFF00");
            FormulaData A4 = FILLRGN((DD < DD1), DD, DD1);
            A4.SetAttrs("Brush#FF228822");

            // OSC 
            FormulaData trSum1 = SUM(ATR(1), 3);
            // Each block divides the summed upward reach |H - previous L| and the summed downward
            // reach |L - previous H| by the summed ATR(1) over the same window, and OST is their
            // difference. For 3 bars with an upward sum of 6, a downward sum of 4 and an ATR sum
            // of 5, VtxP1 is 1.2, VtxM1 is 0.8 and OST1 is 0.4.
            trSum1.Name = "trSum1";
            // When the window's ATR sum is 0, both parts are set to 0 instead of dividing. OST1 is
            // then 0, and its flag below counts as bullish.
            FormulaData VtxP1 = IF(trSum1 == 0, 0, SUM(ABS(H - REF(L, 1)), 3) / trSum1); // Vortex indicator (VI+ 3-day) 
            VtxP1.Name = "VtxP1";
            VtxP1.SetAttrs("ColorGreen");
            FormulaData VtxM1 = IF(trSum1 == 0, 0, SUM(ABS(L - REF(H, 1)), 3) / trSum1);                 // Vortex indicator (VI- 3-day) 
            VtxM1.Name = "VtxM1";
            VtxM1.SetAttrs("ColorRed");
            FormulaData OST1 = VtxP1 - VtxM1;
            OST1.Name = "OST1";
            OST1.SetAttrs("Colorstick");


            // The later blocks repeat the same pattern with windows growing by 3 bars, so block n
            // uses a window of 3 * n. Adding a period means adding a full block of trSum, VtxP,
            // VtxM and OST, a flag, a term in Total and a branch in every colouring chain.
            FormulaData trSum2 = SUM(ATR(1), 6);
            trSum2.Name = "trSum2";
            FormulaData VtxP2 = IF(trSum2 == 0, 0, SUM(ABS(H - REF(L, 1)), 6) / trSum2); // Vortex indicator (VI+ 6-day) 
            VtxP2.Name = "VtxP2";
            VtxP2.SetAttrs("ColorGreen");
            FormulaData VtxM2 = IF(trSum2 == 0, 0, SUM(ABS(L - REF(H, 1)), 6) / trSum2);                 // Vortex indicator (VI- 6-day) 
            VtxM2.Name = "VtxM2";
            VtxM2.SetAttrs("ColorRed");
            FormulaData OST2 = VtxP2 - VtxM2;
            OST2.Name = "OST2";
            OST2.SetAttrs("Colorstick");

            FormulaData trSum3 = SUM(ATR(1), 9);
            trSum3.Name = "trSum3";
            FormulaData VtxP3 = IF(trSum3 == 0, 0, SUM(ABS(H - REF(L, 1)), 9) / trSum3); // Vortex indicator (VI+ 9-day) 
            VtxP3.Name = "VtxP3";
            VtxP3.SetAttrs("ColorGreen");
            FormulaData VtxM3 = IF(trSum3 == 0, 0, SUM(ABS(L - REF(H, 1)), 9) / trSum3);                 // Vortex indicator (VI- 9-day) 
            VtxM3.Name = "VtxM3";
            VtxM3.SetAttrs("ColorRed");
            FormulaData OST3 = VtxP3 - VtxM3;
            OST3.Name = "OST3";
            OST3.SetAttrs("Colorstick");


            FormulaData trSum4 = SUM(ATR(1), 12);
            trSum4.Name = "trSum4";
            FormulaData VtxP4 = IF(trSum4 == 0, 0, SUM(ABS(H - REF(L, 1)), 12) / trSum4); // Vortex indicator (VI+ 12-day) 
            VtxP4.Name = "VtxP4";
            VtxP4.SetAttrs("ColorGreen");
            FormulaData VtxM4 = IF(trSum4 == 0, 0, SUM(ABS(L - REF(H, 1)), 12) / trSum4);                // Vortex indicator (VI- 12-day) 
            VtxM4.Name = "VtxM4";
            VtxM4.SetAttrs("ColorRed");
            FormulaData OST4 = VtxP4 - VtxM4;
            OST4.Name = "OST4";
            OST4.SetAttrs("Colorstick");


            FormulaData trSum5 = SUM(ATR(1), 15);
            trSum5.Name = "trSum5";
            FormulaData VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(H - REF(L, 1)), 15) / trSum5); // Vortex indicator (VI+ 15-day) 
            VtxP5.Name = "VtxP5";
            VtxP5.SetAttrs("ColorGreen");
            FormulaData VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(L - REF(H, 1)), 15) / trSum5);                // Vortex indicator (VI- 15-day) 
            VtxM5.Name = "VtxM5";
            VtxM5.SetAttrs("ColorRed");
            FormulaData OST5 = VtxP5 - VtxM5;
            OST5.Name = "OST5";
            OST5.SetAttrs("Colorstick");

            FormulaData trSum6 = SUM(ATR(1), 18);
            trSum6.Name = "trSum6";
            FormulaData VtxP6 = IF(trSum6 == 0, 0, SUM(ABS(H - REF(L, 1)), 18) / trSum6); // Vortex indicator (VI+ 18-day) 
            VtxP6.Name = "VtxP6";
            VtxP6.SetAttrs("ColorGreen");
            FormulaData VtxM6 = IF(trSum6 == 0, 0, SUM(ABS(L - REF(H, 1)), 18) / trSum6);                // Vortex indicator (VI- 18-day) 
            VtxM6.Name = "VtxM6";
            VtxM6.SetAttrs("ColorRed");
            FormulaData OST6 = VtxP6 - VtxM6;
            OST6.Name = "OST6";
            OST6.SetAttrs("Colorstick");


            FormulaData trSum7 = SUM(ATR(1), 21);
            trSum7.Name = "trSum7";
            FormulaData VtxP7 = IF(trSum7 == 0, 0, SUM(ABS(H - REF(L, 1)), 21) / trSum7); // Vortex indicator (VI+ 21-day) 
            VtxP7.Name = "VtxP7";
            VtxP7.SetAttrs("ColorGreen");
            FormulaData VtxM7 = IF(trSum7 == 0, 0, SUM(ABS(L - REF(H, 1)), 21) / trSum7);                // Vortex indicator (VI- 21-day) 
            VtxM7.Name = "VtxM7";
            VtxM7.SetAttrs("ColorRed");
            FormulaData OST7 = VtxP7 - VtxM7;
            OST7.Name = "OST7";
            OST7.SetAttrs("Colorstick");


            FormulaData trSum8 = SUM(ATR(1), 24);
            trSum8.Name = "trSum8";
            FormulaData VtxP8 = IF(trSum8 == 0, 0, SUM(ABS(H - REF(L, 1)), 24) / trSum8); // Vortex indicator (VI+ 24-day) 
            VtxP8.Name = "VtxP8";
            VtxP8.SetAttrs("ColorGreen");
            FormulaData VtxM8 = IF(trSum8 == 0, 0, SUM(ABS(L - REF(H, 1)), 24) / trSum8);                // Vortex indicator (VI- 24-day) 
            VtxM8.Name = "VtxM8";
            VtxM8.SetAttrs("ColorRed");
            FormulaData OST8 = VtxP8 - VtxM8;
            OST8.Name = "OST8";
            OST8.SetAttrs("Colorstick");


            FormulaData trSum9 = SUM(ATR(1), 27);
            trSum9.Name = "trSum9";
            FormulaData VtxP9 = IF(trSum9 == 0, 0, SUM(ABS(H - REF(L, 1)), 27) / trSum9); // Vortex indicator (VI+ 27-day) 
            VtxP9.Name = "VtxP9";
            VtxP9.SetAttrs("ColorGreen");
            FormulaData VtxM9 = IF(trSum9 == 0, 0, SUM(ABS(L - REF(H, 1)), 27) / trSum9);                // Vortex indicator (VI- 27-day) 
            VtxM9.Name = "VtxM9";
            VtxM9.SetAttrs("ColorRed");
            FormulaData OST9 = VtxP9 - VtxM9;
            OST9.Name = "OST9";
            OST9.SetAttrs("Colorstick");


            // Block 10 uses a 30-bar window and feeds flag A10, which DALDARA 11 selects.
            FormulaData trSum10 = SUM(ATR(1), 30);
            trSum10.Name = "trSum10";
            FormulaData VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(H - REF(L, 1)), 30) / trSum10); // Vortex indicator (VI+ 30-day) 
            VtxP10.Name = "VtxP10";
            VtxP10.SetAttrs("ColorGreen");
            FormulaData VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(L - REF(H, 1)), 30) / trSum10);             // Vortex indicator (VI- 30-day) 
            VtxM10.Name = "VtxM10";
            VtxM10.SetAttrs("ColorRed");
            FormulaData OST10 = VtxP10 - VtxM10;
            OST10.Name = "OST10";
            OST10.SetAttrs("Colorstick");

            FormulaData trSum11 = SUM(ATR(1), 33);
            trSum11.Name = "trSum11";
            FormulaData VtxP11 = IF(trSum11 == 0, 0, SUM(ABS(H - REF(L, 1)), 33) / trSum11); // Vortex indicator (VI+ 33-day) 
            VtxP11.Name = "VtxP11";
            VtxP11.SetAttrs("ColorGreen");
            FormulaData VtxM11 = IF(trSum11 == 0, 0, SUM(ABS(L - REF(H, 1)), 33) / trSum11); // Vortex indicator (VI- 33-day) 
            VtxM11.Name = "VtxM11";
            VtxM11.SetAttrs("ColorRed");
            FormulaData OST11 = VtxP11 - VtxM11;
            OST11.Name = "OST11";
            OST11.SetAttrs("Colorstick");


            FormulaData trSum12 = SUM(ATR(1), 36);
            trSum12.Name = "trSum12";
            FormulaData VtxP12 = IF(trSum12 == 0, 0, SUM(ABS(H - REF(L, 1)), 36) / trSum12); // Vortex indicator (VI+ 36-day) 
            VtxP12.Name = "VtxP12";
            VtxP12.SetAttrs("ColorGreen");
            FormulaData VtxM12 = IF(trSum12 == 0, 0, SUM(ABS(L - REF(H, 1)), 36) / trSum12); // Vortex indicator (VI- 36-day) 
            VtxM12.Name = "VtxM12";
            VtxM12.SetAttrs("ColorRed");
            FormulaData OST12 = VtxP12 - VtxM12;
            OST12.Name = "OST12";
            OST12.SetAttrs("Colorstick");

            FormulaData trSum13 = SUM(ATR(1), 39);
            trSum13.Name = "trSum13";
            FormulaData VtxP13 = IF(trSum13 == 0, 0, SUM(ABS(H - REF(L, 1)), 39) / trSum13); // Vortex indicator (VI+ 39-day) 
            VtxP13.Name = "VtxP13";
            VtxP13.SetAttrs("ColorGreen");
            FormulaData VtxM13 = IF(trSum13 == 0, 0, SUM(ABS(L - REF(H, 1)), 39) / trSum13); // Vortex indicator (VI- 39-day) 
            VtxM13.Name = "VtxM13";
            VtxM13.SetAttrs("ColorRed");
            FormulaData OST13 = VtxP13 - VtxM13;
            OST13.Name = "OST13";
            OST13.SetAttrs("Colorstick");


            FormulaData trSum14 = SUM(ATR(1), 42);
            trSum14.Name = "trSum14";
            FormulaData VtxP14 = IF(trSum14 == 0, 0, SUM(ABS(H - REF(L, 1)), 42) / trSum14); // Vortex indicator (VI+ 42-day) 
            VtxP14.Name = "VtxP14";
            VtxP14.SetAttrs("ColorGreen");
            FormulaData VtxM14 = IF(trSum14 == 0, 0, SUM(ABS(L - REF(H, 1)), 42) / trSum14); // Vortex indicator (VI- 42-day) 
            VtxM14.Name = "VtxM14";
            VtxM14.SetAttrs("ColorRed");
            FormulaData OST14 = VtxP14 - VtxM14;
            OST14.Name = "OST14";
            OST14.SetAttrs("Colorstick");


            FormulaData trSum15 = SUM(ATR(1), 45);
            trSum15.Name = "trSum15";
            FormulaData VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(H - REF(L, 1)), 45) / trSum15); // Vortex indicator (VI+ 45-day) 
            VtxP15.Name = "VtxP15";
            VtxP15.SetAttrs("ColorGreen");
            FormulaData VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(L - REF(H, 1)), 45) / trSum15); // Vortex indicator (VI- 45-day) 
            VtxM15.Name = "VtxM15";
            VtxM15.SetAttrs("ColorRed");
            FormulaData OST15 = VtxP15 - VtxM15;
            OST15.Name = "OST15";
            OST15.SetAttrs("Colorstick");


            FormulaData trSum16 = SUM(ATR(1), 48);
            trSum16.Name = "trSum16";
            FormulaData VtxP16 = IF(trSum16 == 0, 0, SUM(ABS(H - REF(L, 1)), 48) / trSum16); // Vortex indicator (VI+ 48-day) 
            VtxP16.Name = "VtxP16";
            VtxP16.SetAttrs("ColorGreen");
            FormulaData VtxM16 = IF(trSum16 == 0, 0, SUM(ABS(L - REF(H, 1)), 48) / trSum16); // Vortex indicator (VI- 48-day) 
            VtxM16.Name = "VtxM16";
            VtxM16.SetAttrs("ColorRed");
            FormulaData OST16 = VtxP16 - VtxM16;
            OST16.Name = "OST16";
            OST16.SetAttrs("Colorstick");

            FormulaData trSum17 = SUM(ATR(1), 51);
            trSum17.Name = "trSum17";
            FormulaData VtxP17 = IF(trSum17 == 0, 0, SUM(ABS(H - REF(L, 1)), 51) / trSum17); // Vortex indicator (VI+ 51-day) 
            VtxP17.Name = "VtxP17";
            VtxP17.SetAttrs("ColorGreen");
            FormulaData VtxM17 = IF(trSum17 == 0, 0, SUM(ABS(L - REF(H, 1)), 51) / trSum17); // Vortex indicator (VI- 51-day) 
            VtxM17.Name = "VtxM17";
            VtxM17.SetAttrs("ColorRed");
            FormulaData OST17 = VtxP17 - VtxM17;
            OST17.Name = "OST17";
            OST17.SetAttrs("Colorstick");


            FormulaData trSum18 = SUM(ATR(1), 54);
            trSum18.Name = "trSum18";
            FormulaData VtxP18 = IF(trSum18 == 0, 0, SUM(ABS(H - REF(L, 1)), 54) / trSum18); // Vortex indicator (VI+ 54-day) 
            VtxP18.Name = "VtxP18";
            VtxP18.SetAttrs("ColorGreen");
            FormulaData VtxM18 = IF(trSum18 == 0, 0, SUM(ABS(L - REF(H, 1)), 54) / trSum18); // Vortex indicator (VI- 54-day) 
            VtxM18.Name = "VtxM18";
            VtxM18.SetAttrs("ColorRed");
            FormulaData OST18 = VtxP18 - VtxM18;
            OST18.Name = "OST18";
            OST18.SetAttrs("Colorstick");

            FormulaData trSum19 = SUM(ATR(1), 57);
            trSum19.Name = "trSum19";
            FormulaData VtxP19 = IF(trSum19 == 0, 0, SUM(ABS(H - REF(L, 1)), 57) / trSum19); // Vortex indicator (VI+ 57-day) 
            VtxP19.Name = "VtxP19";
            VtxP19.SetAttrs("ColorGreen");
            FormulaData VtxM19 = IF(trSum19 == 0, 0, SUM(ABS(L - REF(H, 1)), 57) / trSum19); // Vortex indicator (VI- 57-day) 
            VtxM19.Name = "VtxM19";
            VtxM19.SetAttrs("ColorRed");
            FormulaData OST19 = VtxP19 - VtxM19;
            OST19.Name = "OST19";
            OST19.SetAttrs("Colorstick");


            // The last block uses a 60-bar window, the same length as the MD channel, and feeds
            // A20 for DALDARA 21.
            FormulaData trSum20 = SUM(ATR(1), 60);
            trSum20.Name = "trSum20";
            FormulaData VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(H - REF(L, 1)), 60) / trSum20); // Vortex indicator (VI+ 60-day) 
            VtxP20.Name = "VtxP20";
            VtxP20.SetAttrs("ColorGreen");
            FormulaData VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(L - REF(H, 1)), 60) / trSum20); // Vortex indicator (VI- 60-day) 
            VtxM20.Name = "VtxM20";
            VtxM20.SetAttrs("ColorRed");
            FormulaData OST20 = VtxP20 - VtxM20;
            OST20.Name = "OST20";
            OST20.SetAttrs("Colorstick");

            // A flag is 1 when its oscillator is zero or positive, so a tie counts as bullish.
            // Total is the number of the twenty periods that are bullish, from 0 to 20. With DALDARA 1
            // it is compared with the previous bar's count: a drop paints red, and an unchanged or
            // higher count paints blue.
            FormulaData A1 = IF(OST1 >= 0, 1, 0);
            // A3x, A4x and A11x to A13x carry an x only because A3, A4 and A11 to A13 already name
            // the fill variables. Their Name strings still read A3, A4, A11 and so on.
            A1.Name = "A1";
            FormulaData A2 = IF(OST2 >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3x = IF(OST3 >= 0, 1, 0);
            A3x.Name = "A3";
            FormulaData A4x = IF(OST4 >= 0, 1, 0);
            A4x.Name = "A4";
            FormulaData A5 = IF(OST5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(OST6 >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(OST7 >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(OST8 >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(OST9 >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(OST10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11x = IF(OST11 >= 0, 1, 0);
            A11x.Name = "A11";
            FormulaData A12x = IF(OST12 >= 0, 1, 0);
            A12x.Name = "A12";
            FormulaData A13x = IF(OST13 >= 0, 1, 0);
            A13x.Name = "A13";
            FormulaData A14 = IF(OST14 >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(OST15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(OST16 >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(OST17 >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(OST18 >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(OST19 >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(OST20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData Total = A1 + A2 + A3x + A4x + A5 +
                 A6 + A7 + A8 + A9 + A10 + A11x + A12x + A13x +
                 A14 + A15 + A16 + A17 + A18 + A19 + A20;
            // If OST1 to OST8 are at or above zero and the other twelve are negative, Total is 8.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA is the 5-bar average of Total and so also stays between 0 and 20.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup is true when the close is at or above the previous close, and CloseDn when
            // it is strictly below. The two never overlap, and a flat close counts as up. Every
            // colour rule pairs with one of them to choose a hollow or a solid bar.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // DALDARA picks the colouring rule. 1 uses the combined count Total, 2 through 21 use A1
            // through A20 (periods 3 through 60), and 22 uses position against the 3-bar channel.
            // Any other value, such as 0, matches no branch, so AA1 through AA10 are all NaN and
            // no bar is recoloured.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
                IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
                    IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
                        IF(DALDARA == 4 & A3x == 0 & Closeup, STOCK,
                            IF(DALDARA == 5 & A4x == 0 & Closeup, STOCK,
                                IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
                                    IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
                                        IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
                                            IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
                                                IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
                                                    IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
                                                        IF(DALDARA == 12 & A11x == 0 & Closeup, STOCK,
                                                            IF(DALDARA == 13 & A12x == 0 & Closeup, STOCK,
                                                                IF(DALDARA == 14 & A13x == 0 & Closeup, STOCK,
                                                                    IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
                                                                        IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
                                                                            IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
                                                                                IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
                                                                                    IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
                                                                                        IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
                                                                                            IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));

            // For DALDARA n from 2 to 21, each chain tests flag A(n-1), whose oscillator period is
            // 3 * (n - 1). DALDARA 5 therefore reads A4x, the 12-bar oscillator. AA1 takes the
            // bearish state (flag 0, or under rule 1 a Total below the previous bar's) on an up
            // close. A matching branch yields STOCK; any other bar gets NaN and is left out of
            // this series.
            AA1.Name = "AA1";
            // A white brush with a dark red colour gives the hollow red bar used for a bearish
            // state on an up close.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


            // AA2 runs the same bearish tests as AA1 but on a down close, and is drawn as a solid
            // dark red bar. All four chains must keep identical DALDARA numbers and flag pairings,
            // or a rule would colour some bars and miss others.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
                IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
                    IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
                        IF(DALDARA == 4 & A3x == 0 & CloseDn, STOCK,
                            IF(DALDARA == 5 & A4x == 0 & CloseDn, STOCK,
                                IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
                                    IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
                                        IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                                            IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
                                                IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
                                                    IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
                                                        IF(DALDARA == 12 & A11x == 0 & CloseDn, STOCK,
                                                            IF(DALDARA == 13 & A12x == 0 & CloseDn, STOCK,
                                                                IF(DALDARA == 14 & A13x == 0 & CloseDn, STOCK,
                                                                    IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
                                                                        IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
                                                                            IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
                                                                                IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
                                                                                    IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
                                                                                        IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
                                                                                            IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));

            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");




            // AA3 takes the bullish state, flag 1 or under rule 1 a Total not lower than the bar
            // before, on an up close. With DALDARA 1, Total 14 after 12, and a close of 101 after
            // 100, the bar is drawn hollow blue.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
                IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
                    IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
                        IF(DALDARA == 4 & A3x == 1 & Closeup, STOCK,
                            IF(DALDARA == 5 & A4x == 1 & Closeup, STOCK,
                                IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
                                    IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
                                        IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
                                            IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
                                                IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
                                                    IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
                                                        IF(DALDARA == 12 & A11x == 1 & Closeup, STOCK,
                                                            IF(DALDARA == 13 & A12x == 1 & Closeup, STOCK,
                                                                IF(DALDARA == 14 & A13x == 1 & Closeup, STOCK,
                                                                    IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
                                                                        IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
                                                                            IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
                                                                                IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
                                                                                    IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
                                                                                        IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
                                                                                            IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));

            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // AA4 is the bullish state on a down close, drawn solid blue. For DALDARA 1 to 21, a
            // bar whose inputs exist satisfies exactly one of AA1 to AA4, since the flag is 0 or 1
            // and Closeup and CloseDn split every bar.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
                IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
                    IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
                        IF(DALDARA == 4 & A3x == 1 & CloseDn, STOCK,
                            IF(DALDARA == 5 & A4x == 1 & CloseDn, STOCK,
                                IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
                                    IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
                                        IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
                                            IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
                                                IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
                                                    IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
                                                        IF(DALDARA == 12 & A11x == 1 & CloseDn, STOCK,
                                                            IF(DALDARA == 13 & A12x == 1 & CloseDn, STOCK,
                                                                IF(DALDARA == 14 & A13x == 1 & CloseDn, STOCK,
                                                                    IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
                                                                        IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
                                                                            IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
                                                                                IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
                                                                                    IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
                                                                                        IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
                                                                                            IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));

            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With DALDARA 22, a close below PLmn paints red, a close at or above PLmx paints blue,
            // and a close between (or on PLmn) paints gold. When DD equals DD1, PLmn equals PLmx,
            // so every close falls into red or blue. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Rule 22 reuses the red and blue styles of AA1 to AA4 and adds gold. AA5/AA6 are the
            // below-channel pair and AA7/AA8 the above pair, each split by Closeup and CloseDn.
            // With PLmn 49.8 and PLmx 50.2, a close of 49.7 is red, 50.0 is gold and 50.2 is blue.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // AA9 and AA10 cover the band from PLmn up to just below PLmx, drawn hollow gold on an
            // up close and solid gold on a down close. Their tests exclude the red and blue cases,
            // so under rule 22 each bar lands in exactly one of AA5 to AA10.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The ten colouring series are hidden from the text display in the same way as the
            // band lines.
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
            // The package lists the 31 series handed back: the 60-bar lines, the three zone fills,
            // the 15-bar lines, DD and DD1 with their fills, and the ten colouring series. A new
            // series has to be added to this array to become part of the output.
            return new FormulaPackage(new FormulaData[]
                {MD,MD_up,MD_Dn,  HH,LL,HH2,LL2,
                    A11,A12,A13,WD,WD_up,WD_Dn,WHL,WLL,WHL2,WLL2,DD,DD1, A3, A4,
                    AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10
                }, "");

        }

        /// <summary>
        /// LongName returns the fixed text Bands whatever the parameter values are.
        /// </summary>
        public override string LongName {
            get {
                return "Bands";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }

    }
    // END 
}
