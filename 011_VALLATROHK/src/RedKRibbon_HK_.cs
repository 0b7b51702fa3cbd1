/*
 * Defines five chart formulas in the "HK" category, each a FormulaBase subclass. A constructor
 * registers the tunable inputs with AddParam. Run first stores the data provider, then builds
 * series from bar prices with EMA, MA or two-pole Butterworth filters, names and styles them with
 * SetAttrs, and turns off their label text. It returns only the series listed in its
 * FormulaPackage array, so helper series such as edges and intermediate periods are computed but
 * left out. Run reads the public double fields that share names with the registered parameters.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_RedK_Ribbon : FormulaBase
    {
        /// <summary>
        /// Period of the inner EMA that builds MA1, and also the period of the EMA that ZLMA
        /// subtracts from twice MA1.
        /// </summary>
        public double LENGTH;
        /// <summary>
        /// Multiplier on LENGTH that gives MA2's period, so the two ribbon lines differ only by
        /// this factor and by their source price.
        /// </summary>
        public double RIBF;
        public double S_LEN;
        public double L_LEN;
        /// <summary>
        /// Period of the second EMA pass that both MA1 and MA2 go through after their first EMA.
        /// </summary>
        public double SMOOTH;

        public HK_RedK_Ribbon()
        {
            this.AddParam("Length", "7", "0", "100", "", FormulaParamType.Double);
            this.AddParam("RibF", "1.6", "1.01", "3.00", "", FormulaParamType.Double);
            this.AddParam("S_Len", "30", "5", "200", "", FormulaParamType.Double);
            this.AddParam("L_Len", "50", "6", "200", "", FormulaParamType.Double);
            this.AddParam("Smooth", "3", "2", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Midpoint of each bar's high and low; only MA2 uses it, while MA1 and both single
            // EMAs use the close.
            var HL2 = (HIGH + LOW) / 2;
            HL2.Name = "HL2";

            var SEMA = EMA(CLOSE, S_LEN);
            SEMA.Name = "SEMA";
            SEMA.SetAttrs("Width2,ColorGreen");

            var LEMA = EMA(CLOSE, L_LEN);
            LEMA.Name = "LEMA";
            LEMA.SetAttrs("Width2,ColorRed");

            // Double smoothing: an EMA of the close, then an EMA of that result over SMOOTH bars.
            var MA1 = EMA(EMA(CLOSE, LENGTH), SMOOTH);
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorBlue");

            // With the defaults 7 and 1.6 this is 11.2, kept to two decimals before it becomes
            // MA2's first EMA period.
            var Length2 = ROUND(LENGTH * RIBF, 2);
            Length2.Name = "Length2";

            var MA2 = EMA(EMA(HL2, (double)Length2), SMOOTH);
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorRed");

            // Twice MA1 minus its own EMA moves the line ahead of MA1 by the gap between them. For
            // example, MA1 at 100 with its EMA at 98 gives 2 × 100 − 98 = 102.
            var ZLMA = 2 * MA1 - EMA(MA1, LENGTH);
            ZLMA.Name = "ZLMA";
            ZLMA.SetAttrs("Width2,ColorGray");

            // ZLMAUp and ZLMADn split ZLMA into rising and falling pieces. Each holds NaN where
            // the other holds the value, so at each bar only one is drawn. A bar equal to the
            // previous one counts as rising.
            var ZLMAUp = IF(ZLMA >= REF(ZLMA, 1), ZLMA, Double.NaN);
            ZLMAUp.Name = "ZLMAUp";
            ZLMAUp.SetAttrs("Partline,Width2,ColorCyan");

            var ZLMADn = IF(ZLMA < REF(ZLMA, 1), ZLMA, Double.NaN);
            ZLMADn.Name = "ZLMADn";
            ZLMADn.SetAttrs("Partline,Width2,ColorMagenta");

            // UP fills between MA1 and MA2 on bars where MA1 is above, and DN where it is below.
            // Bars where the two are equal get neither fill.
            var UP = FILLRGN(MA1 > MA2, MA1, MA2);
            UP.SetAttrs("Brush#200000FF)");

            var DN = FILLRGN(MA1 < MA2, MA1, MA2);
            DN.SetAttrs("Brush#20FF0000)");

            // Label text is turned off only for the seven line series. The two fills are not
            // passed here.
            SETTEXTVISIBLE(SEMA, false);
            SETTEXTVISIBLE(LEMA, false);
            SETTEXTVISIBLE(MA1, false);
            SETTEXTVISIBLE(MA2, false);
            SETTEXTVISIBLE(ZLMA, false);
            SETTEXTVISIBLE(ZLMAUp, false);
            SETTEXTVISIBLE(ZLMADn, false);

            // HL2 and Length2 are inputs only and are left out of the returned array.
            return new FormulaPackage(new FormulaData[] { SEMA, LEMA, MA1, MA2, ZLMA, ZLMAUp, ZLMADn, UP, DN }, "");
        }

        public override string LongName
        {
            get
            {
                return "Price";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Scores every bar from −4 to +4 as the sum of four ±1 votes built from an 8-bar and a 20-bar
    /// simple average of the close, then shades the score above and below zero.
    /// </summary>
    [UserCategory("HK")]
    public class HK_2_SMA_Bull_Bear_Slope : FormulaBase
    {

        public HK_2_SMA_Bull_Bear_Slope()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            
            // Periods are fixed at 8 and 20; the constructor registers no parameters, so they
            // cannot be tuned.
            var MA1 = MA(CLOSE,8);
            MA1.Name = "MA1";

            var MA2 = MA(CLOSE, 20);
            MA2.Name = "MA2";

            // Each vote is +1 when its test holds, including ties, and −1 otherwise: slope of MA1,
            // slope of MA2, MA1 against MA2, and close against MA1.
            var Cd1 = IF(MA1 >= REF(MA1, 1), 1, -1);
            Cd1.Name = "Cd1";

            var Cd2 = IF(MA2 >= REF(MA2, 1), 1, -1);
            Cd2.Name = "Cd2";

            var CD3 = IF(MA1 >= MA2 , 1, -1);
            CD3.Name = "CD3";

            var CD4 = IF(CLOSE >= MA1, 1, -1);
            CD4.Name = "CD4";

            // A sum of four ±1 values can only be −4, −2, 0, 2 or 4. For example, MA1 rising, MA2
            // falling, MA1 above MA2 and close below MA1 give 1 − 1 + 1 − 1 = 0.
            var Bin = Cd1 + Cd2 + CD3 + CD4;
            Bin.Name = "Bin";


            // Shading runs between Bin and the zero line. A score of exactly 0 meets neither
            // condition, so it gets no fill.
            var Up = FILLRGN(Bin > 0, Bin, 0);
            Up.SetAttrs("Brush#2000FFFF");

            var Dn = FILLRGN(Bin < 0, 0, Bin);
            Dn.SetAttrs("Brush#20FF00FF");

            
            return new FormulaPackage(new FormulaData[] { Bin , Up, Dn}, "");
        }

        public override string LongName
        {
            get
            {
                return "OSC";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Draws eight two-pole Butterworth filters of the open–close midpoint and shades the gaps
    /// between them. Two ribbons are formed, from filters 2 and 3 and from filters 6 and 7. Each
    /// ribbon is compared with a faster and a slower filter on either side.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_Buttered_MAs : FormulaBase
    {

        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        


        public HK_4_Buttered_MAs()
        {
            this.AddParam("N1", "8", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N2", "15", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N3", "17", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N4", "24", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N5", "40", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N6", "79", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N7", "81", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N8", "120", "0", "200", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Average of open and close, used as the single input for all eight filters.
            var Price = (O + C) / 2;
            Price.Name = "Price";

            // The fill locals N1 and N2 declared later in this method share names with the period
            // fields. The fields are therefore reached through this, because a bare N1 or N2 here
            // would refer to the not-yet-declared local and fail to compile.
            var BMA1 = BUTTERWORTHFILTER_2POLE(Price, this.N1);
            BMA1.Name = "BMA1";
            BMA1.SetAttrs("Width2,ColorBlack");

            var BMA2 = BUTTERWORTHFILTER_2POLE(Price, this.N2);
            BMA2.Name = "BMA2";
            BMA2.SetAttrs("Width2,ColorBlack");

            var BMA3 = BUTTERWORTHFILTER_2POLE(Price, N3);
            BMA3.Name = "BMA3";
            BMA3.SetAttrs("Width2,ColorBlack");

            var BMA4 = BUTTERWORTHFILTER_2POLE(Price, N4);
            BMA4.Name = "BMA4";
            BMA4.SetAttrs("Width2,ColorBlack");

            var BMA5 = BUTTERWORTHFILTER_2POLE(Price, N5);
            BMA5.Name = "BMA5";
            BMA5.SetAttrs("Width2,ColorBlack");

            var BMA6 = BUTTERWORTHFILTER_2POLE(Price, N6);
            BMA6.Name = "BMA6";
            BMA6.SetAttrs("Width2,ColorBlack");

            var BMA7 = BUTTERWORTHFILTER_2POLE(Price, N7);
            BMA7.Name = "BMA7";
            BMA7.SetAttrs("Width2,ColorBlack");

            var BMA8 = BUTTERWORTHFILTER_2POLE(Price, N8);
            BMA8.Name = "BMA8";
            BMA8.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(BMA1, false);
            SETTEXTVISIBLE(BMA2, false);
            SETTEXTVISIBLE(BMA3, false);
            SETTEXTVISIBLE(BMA4, false);
            SETTEXTVISIBLE(BMA5, false);
            SETTEXTVISIBLE(BMA6, false);
            SETTEXTVISIBLE(BMA7, false);
            SETTEXTVISIBLE(BMA8, false);

            // Upper and lower edges of each ribbon, so later tests can ask whether another filter
            // lies wholly above or below a ribbon regardless of which of its two lines is on top.
            var MX1 = MAX(BMA2, BMA3);
            MX1.Name = "MX1";

            var MN1 = MIN(BMA2, BMA3);
            MN1.Name = "MN1";

            var MX2 = MAX(BMA6, BMA7);
            MX2.Name = "MX2";

            var MN2 = MIN(BMA6, BMA7);
            MN2.Name = "MN2";


            // Solid fill inside each ribbon, black while the shorter-period line is above and red
            // while it is below. Equal lines get neither fill.
            var X1 = FILLRGN(BMA2 > BMA3, BMA2, BMA3);
            X1.SetAttrs("Brush#FF000000");
            var N1 = FILLRGN(BMA3 > BMA2, BMA2, BMA3);
            N1.SetAttrs("Brush#FFFF0000");
            var X2 = FILLRGN(BMA6 > BMA7, BMA6, BMA7);
            X2.SetAttrs("Brush#FF000000");
            var N2 = FILLRGN(BMA7 > BMA6, BMA6, BMA7);
            N2.SetAttrs("Brush#FFFF0000");

            // Shades from BMA1 to the ribbon's top when BMA1 is above the whole ribbon, and to its
            // bottom when below. While BMA1 lies inside the ribbon, neither fill appears.
            var Fast_410 = FILLRGN(BMA1 > MX1, BMA1, MX1);
            Fast_410.SetAttrs("Brush#4500FFFF");

            var Fast_401 = FILLRGN(BMA1 < MN1, BMA1, MN1);
            Fast_401.SetAttrs("Brush#45FF00FF");


            // Same test on the slower side: the ribbon is shaded against BMA4 only when the ribbon
            // lies entirely above BMA4 or entirely below it.
            var Fast_104 = FILLRGN(MN1 > BMA4, MN1, BMA4);
            Fast_104.SetAttrs("Brush#4500FFFF");

            var Fast_014 = FILLRGN(MX1 < BMA4, MX1, BMA4);
            Fast_014.SetAttrs("Brush#45FF00FF");


            // The slow group repeats the fast logic with BMA5 as the quicker line, the BMA6/BMA7
            // ribbon, and BMA8 as the slower line, in blue and red instead of cyan and magenta.
            var Slow_510 = FILLRGN(BMA5 > MX2, BMA5, MX2);
            Slow_510.SetAttrs("Brush#450000FF");

            var Slow_501 = FILLRGN(BMA5 < MN2, BMA5, MN2);
            Slow_501.SetAttrs("Brush#45FF0000");


            var Slow_108 = FILLRGN(MN2 > BMA8, MN2, BMA8);
            Slow_108.SetAttrs("Brush#450000FF");

            var Slow_018 = FILLRGN(MX2 < BMA8, MX2, BMA8);
            Slow_018.SetAttrs("Brush#45FF0000");

            
            // Ribbon edges MX1, MN1, MX2 and MN2 serve only the tests above and are not returned.
            return new FormulaPackage(new FormulaData[] { BMA1,BMA2,BMA3,BMA4,BMA5,BMA6,BMA7,BMA8 , X1,N1,X2,N2,Fast_410,Fast_401,Fast_104,Fast_014,Slow_510,Slow_501,Slow_108,Slow_018}, "");
        }

        public override string LongName
        {
            get
            {
                return "Plot on Price";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Same filters and fills as the four-ribbon version above, plus six bar series that recolour
    /// each price bar by where its close sits against the band between BMA1 and BMA4 and by whether
    /// it closed up or down.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_4_Buttered_MAs : FormulaBase
    {

        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        /// <summary>
        /// Compared with 1 inside Run for every bar series, so any other value leaves all six as
        /// NaN.
        /// </summary>
        public double DALDARA;



        public DALDARA_HK_4_Buttered_MAs()
        {
            this.AddParam("N1", "8", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N2", "15", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N3", "17", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N4", "24", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N5", "40", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N6", "79", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N7", "81", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N8", "120", "0", "200", "", FormulaParamType.Double);
            // DALDARA works as an on/off switch in the range 0 to 1; the bar series below are drawn
            // only when it equals exactly 1.
            this.AddParam("DALDARA", "1", "0", "1", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            var Price = (O + C) / 2;
            Price.Name = "Price";

            var BMA1 = BUTTERWORTHFILTER_2POLE(Price, this.N1);
            BMA1.Name = "BMA1";
            BMA1.SetAttrs("Width2,ColorBlack");

            var BMA2 = BUTTERWORTHFILTER_2POLE(Price, this.N2);
            BMA2.Name = "BMA2";
            BMA2.SetAttrs("Width2,ColorBlack");

            var BMA3 = BUTTERWORTHFILTER_2POLE(Price, N3);
            BMA3.Name = "BMA3";
            BMA3.SetAttrs("Width2,ColorBlack");

            var BMA4 = BUTTERWORTHFILTER_2POLE(Price, N4);
            BMA4.Name = "BMA4";
            BMA4.SetAttrs("Width2,ColorBlack");

            var BMA5 = BUTTERWORTHFILTER_2POLE(Price, N5);
            BMA5.Name = "BMA5";
            BMA5.SetAttrs("Width2,ColorBlack");

            var BMA6 = BUTTERWORTHFILTER_2POLE(Price, N6);
            BMA6.Name = "BMA6";
            BMA6.SetAttrs("Width2,ColorBlack");

            var BMA7 = BUTTERWORTHFILTER_2POLE(Price, N7);
            BMA7.Name = "BMA7";
            BMA7.SetAttrs("Width2,ColorBlack");

            var BMA8 = BUTTERWORTHFILTER_2POLE(Price, N8);
            BMA8.Name = "BMA8";
            BMA8.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(BMA1, false);
            SETTEXTVISIBLE(BMA2, false);
            SETTEXTVISIBLE(BMA3, false);
            SETTEXTVISIBLE(BMA4, false);
            SETTEXTVISIBLE(BMA5, false);
            SETTEXTVISIBLE(BMA6, false);
            SETTEXTVISIBLE(BMA7, false);
            SETTEXTVISIBLE(BMA8, false);

            // Band edges from the fastest filter and BMA4, used only to classify closes for the
            // bar series.
            var MX = MAX(BMA1, BMA4);
            MX.Name = "MX";

            var MN = MIN(BMA1, BMA4);
            MN.Name = "MN";

            var MX1 = MAX(BMA2, BMA3);
            MX1.Name = "MX1";

            var MN1 = MIN(BMA2, BMA3);
            MN1.Name = "MN1";

            var MX2 = MAX(BMA6, BMA7);
            MX2.Name = "MX2";

            var MN2 = MIN(BMA6, BMA7);
            MN2.Name = "MN2";


            var X1 = FILLRGN(BMA2 > BMA3, BMA2, BMA3);
            X1.SetAttrs("Brush#FF000000");
            var N1 = FILLRGN(BMA3 > BMA2, BMA2, BMA3);
            N1.SetAttrs("Brush#FFFF0000");
            var X2 = FILLRGN(BMA6 > BMA7, BMA6, BMA7);
            X2.SetAttrs("Brush#FF000000");
            var N2 = FILLRGN(BMA7 > BMA6, BMA6, BMA7);
            N2.SetAttrs("Brush#FFFF0000");

            var Fast_410 = FILLRGN(BMA1 > MX1, BMA1, MX1);
            Fast_410.SetAttrs("Brush#4500FFFF");

            var Fast_401 = FILLRGN(BMA1 < MN1, BMA1, MN1);
            Fast_401.SetAttrs("Brush#45FF00FF");


            var Fast_104 = FILLRGN(MN1 > BMA4, MN1, BMA4);
            Fast_104.SetAttrs("Brush#4500FFFF");

            var Fast_014 = FILLRGN(MX1 < BMA4, MX1, BMA4);
            Fast_014.SetAttrs("Brush#45FF00FF");


            var Slow_510 = FILLRGN(BMA5 > MX2, BMA5, MX2);
            Slow_510.SetAttrs("Brush#450000FF");

            var Slow_501 = FILLRGN(BMA5 < MN2, BMA5, MN2);
            Slow_501.SetAttrs("Brush#45FF0000");


            var Slow_108 = FILLRGN(MN2 > BMA8, MN2, BMA8);
            Slow_108.SetAttrs("Brush#450000FF");

            var Slow_018 = FILLRGN(MX2 < BMA8, MX2, BMA8);
            Slow_018.SetAttrs("Brush#45FF0000");

            // The two tests are complements, so every bar is exactly one of them. A close equal to
            // the previous close counts as up.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Only one of the six bar series is non-NaN on a given bar, so each bar is drawn once
            // in one style. A close exactly on MN, below MX, is gold.
            var AA1 = IF((DALDARA == 1) & CLOSE < MN & Closeup, STOCK, Double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            var AA2 = IF((DALDARA == 1) & CLOSE < MN & CloseDn, STOCK, Double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // For example, with MN at 100 and MX at 105, a close of 106 above the prior close
            // lands in AA3 (blue outline, white body). A close of 103 lands in AA5 or AA6 (gold).
            // A close of 99 that fell lands in AA2 (dark red, filled).
            var AA3 = IF((DALDARA == 1) & CLOSE >= MX & Closeup, STOCK, Double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA4 = IF((DALDARA == 1) & CLOSE >= MX & CloseDn, STOCK, Double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");

            var AA5 = IF((DALDARA == 1) & CLOSE < MX & CLOSE >= MN & Closeup, STOCK, Double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");

            var AA6 = IF((DALDARA == 1) & CLOSE < MX & CLOSE >= MN & CloseDn, STOCK, Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);

            return new FormulaPackage(new FormulaData[] { BMA1,BMA2,BMA3,BMA4,BMA5,BMA6,BMA7,BMA8 , X1,N1,X2,N2,Fast_410,Fast_401,Fast_104,Fast_014,Slow_510,Slow_501,Slow_108,Slow_018, AA1, AA2, AA3, AA4, AA5, AA6}, "");
        }

        public override string LongName
        {
            get
            {
                return "Plot on Price";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Oscillator built as the difference between a fast and a slow two-pole Butterworth filter of
    /// the open–close midpoint, with an EMA signal line and shading for the line order and for the
    /// zero crossing.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Buttered_MACD : FormulaBase
    {

        public double N1;
        public double N2;
        public double N3;

        public HK_Buttered_MACD()
        {
            this.AddParam("N1", "8", "5", "200", "", FormulaParamType.Double);
            this.AddParam("N2", "24", "10", "200", "", FormulaParamType.Double);          
            this.AddParam("N3", "4", "3", "100", "", FormulaParamType.Double);          
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            var Price = (O + C) / 2;
            Price.Name = "Price";

            var BMA1 = BUTTERWORTHFILTER_2POLE(Price, this.N1);
            BMA1.Name = "BMA1";
            BMA1.SetAttrs("Width2,ColorBlack");

            var BMA2 = BUTTERWORTHFILTER_2POLE(Price, N2);
            BMA2.Name = "BMA2";
            BMA2.SetAttrs("Width2,ColorBlack");

            // Positive while the N1-period filter is above the N2-period filter.
            var MCD = BMA1 - BMA2;
            MCD.Name = "MCD";
            MCD.SetAttrs("width2,ColorBlue");

            // Signal line: an EMA of MCD over N3 bars.
            var Sig = EMA(MCD, N3);
            Sig.Name = "Sig";
            Sig.SetAttrs("Width2,ColorRed");

            SETTEXTVISIBLE(MCD, false);
            SETTEXTVISIBLE(Sig, false);

            var MX = MAX(MCD, Sig);
            MX.Name = "MX";

            var MN = MIN(MCD, Sig);
            MN.Name = "MN";

            // Shades between MCD and Sig, cyan where MCD is above and magenta where it is below.
            // The local N1 here hides the N1 field, which is why the field is read through this
            // above.
            var X1 = FILLRGN(MCD > Sig, MCD, Sig);
            X1.SetAttrs("Brush#5000FFFF");
            var N1 = FILLRGN(MCD < Sig, Sig, MCD);
            N1.SetAttrs("Brush#50FF00FF");

            // Fills from the lower of the two lines down to zero only when both are above zero.
            // For example, MCD 0.5 and Sig 0.2 give MN 0.2, filled from 0.2 to 0. MCD 0.5 with Sig
            // −0.1 gets no fill.
            var MX1 = FILLRGN(MN > 0, MN, 0);
            MX1.SetAttrs("Brush#800000FF");

            // Mirror case: fills from the higher line up to zero only when both lines are below
            // zero.
            var MN1 = FILLRGN(MX < 0, 0, MX);
            MN1.SetAttrs("Brush#80FF0000");

            // MX and MN are helpers for the zero fills and are not returned.
            return new FormulaPackage(new FormulaData[] { MCD, Sig, X1, N1, MX1, MN1 }, "");
        }

        public override string LongName
        {
            get
            {
                return "osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
