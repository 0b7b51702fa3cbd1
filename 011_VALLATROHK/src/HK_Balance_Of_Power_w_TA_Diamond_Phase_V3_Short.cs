/*
 * Nine chart formulas built on FormulaBase, each turning the price and volume series of the
 * current data provider into indicator series. Each Run first stores the provider, then derives
 * every value bar by bar with the base helpers (moving averages, IF, REF, FILLRGN and others), and
 * returns only the series that should be drawn as a FormulaPackage. Constructors register user
 * parameters with AddParam (name, default, minimum, maximum), and Run reads the matching public
 * double fields without assigning them. The formulas keep no state between runs, and each class
 * works on its own.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Balance_Of_Power_w_TA_Diamond_Phase_V3_Short : FormulaBase
    {
        public HK_Balance_Of_Power_w_TA_Diamond_Phase_V3_Short()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be stored before any series is built, because CLOSE, MA and the
            // other helpers take their data from it.
            DataProvider = DP;
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            // The six phase flags compare the 50-bar and 200-bar averages and the close to both.
            // When all three values differ, exactly one flag is nonzero. Any tie, such as CLOSE
            // equal to ML1, leaves all six at 0.
            FormulaData RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1), 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1), -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1), 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1), -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1), 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1), -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Since at most one term is nonzero, TD is one phase code from -3 to 3. TD > 2
            // therefore means only the bullish case (3), and TD < -2 means only the bearish case
            // (-3).
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";

            // A bar with no range gets a tiny divisor so the six ratios below never divide by
            // zero. On such a bar H = L forces O and C to the same price, so every numerator and
            // BOP are 0.
            FormulaData THL = IF((H - L) == 0, 0.00001, (H - L));
            THL.Name = "THL";
            FormulaData BuRBoO = (H - O) / THL;
            BuRBoO.Name = "BuRBoO";
            FormulaData BeRBoO = (O - L) / THL;
            BeRBoO.Name = "BeRBoO";
            FormulaData BuRBoC = (C - L) / THL;
            BuRBoC.Name = "BuRBoC";
            FormulaData BeRBoC = (H - C) / THL;
            BeRBoC.Name = "BeRBoC";
            FormulaData BuRBoOC = IF((C > O), ((C - O) / THL), 0);
            BuRBoOC.Name = "BuRBoOC";
            FormulaData BeRBoOC = IF((C > O), 0, ((O - C) / THL));
            BeRBoOC.Name = "BeRBoOC";

            // BOP is the average of the three bullish ratios minus the average of the three
            // bearish ones. Example: O=10, H=12, L=9, C=11 gives THL=3, bullish (2+2+1)/3/3 = 5/9
            // and bearish (1+1+0)/3/3 = 2/9, so BOP = 1/3.
            FormulaData BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3;
            BOP.Name = "BOP";

            FormulaData Sig = MA(BOP, 14);
            Sig.Name = "Sig";

            // A is 1 only when smoothed balance is positive during the bullish phase, -1 only when
            // it is negative during the bearish phase, and 0 otherwise.
            FormulaData A = IF(((Sig > 0) & (TD > 2)), 1, IF(((Sig < 0) & (TD < -2)), -1, 0));
            A.Name = "A";
            A.SetAttrs("Colorstick");

            // A only takes -1, 0 or 1, so -0.5 crossing above A marks a bar where A has just
            // dropped to -1 from 0 or 1. Staying at -1 does not fire again.
            FormulaData Event = CROSS(-0.5, A);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");

        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    [UserCategory("HK")]
    public class HK_BB_BandWidth_Painted : FormulaBase
    {
        public double N;
        public double P;
        public HK_BB_BandWidth_Painted()
        {
            AddParam("N", "20", "5", "300", "", FormulaParamType.CONSTANT);
            AddParam("P", "2", ".1", "10", "", FormulaParamType.CONSTANT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MID = MA(CLOSE, N);
            MID.Name = "MID";
            // UPPER and LOWER are P population standard deviations of the close above and below
            // the N-bar average.
            FormulaData UPPER = MID + P * STDP(CLOSE, N);
            UPPER.Name = "UPPER";
            FormulaData LOWER = MID - P * STDP(CLOSE, N);
            LOWER.Name = "LOWER";
            // This reduces to 2·P·STDP/MID. Example: N=20, P=2, STDP=2.5 and MID=100 give
            // (110-90)/100 = 0.1.
            FormulaData BandWidth = (UPPER - LOWER) / MID;
            BandWidth.Name = "BandWidth";
            BandWidth.SetAttrs("Width2,ColorBlue");

            // The highest and lowest bandwidth over the last 125 bars, including the current one,
            // frame the current reading.
            FormulaData BWH = HHV(BandWidth, 125);
            BWH.Name = "BWH";
            BWH.SetAttrs("Width2,ColorRed");
            FormulaData BWL = LLV(BandWidth, 125);
            BWL.Name = "BWL";
            BWL.SetAttrs("Width2,ColorGreen");
            // The four flags split bandwidth into disjoint ranges, so each bar falls in exactly
            // one. A value of 0.1 lands in CD2 because the bounds are inclusive below and
            // exclusive above.
            FormulaData CD1 = IF((BandWidth < 0.1), 1, 0);
            CD1.Name = "CD1";
            FormulaData CD2 = IF((BandWidth >= 0.1) & (BandWidth < 0.15), 1, 0);
            CD2.Name = "CD2";
            FormulaData CD3 = IF((BandWidth >= 0.15) & (BandWidth < 0.25), 1, 0);
            CD3.Name = "CD3";
            FormulaData CD4 = IF((BandWidth >= 0.25), 1, 0);
            CD4.Name = "CD4";
            // Each fill paints the strip from 0 to 0.5 only on bars whose flag is set. Bars below
            // 0.1 get no strip.
            FormulaData R1 = FILLRGN(CD2 == 1, 0, 0.5);
            R1.SetAttrs("Brush#65FFD700");
            FormulaData R2 = FILLRGN(CD3 == 1, 0, 0.5);
            R2.SetAttrs("Brush#65A0522D");
            FormulaData R3 = FILLRGN(CD4 == 1, 0, 0.5);
            R3.SetAttrs("Brush#65778899");
            return new FormulaPackage(new FormulaData[] { BandWidth, BWH, BWL, R1, R2, R3 }, "");
        }
        public override string LongName { get { return "BandWidth"; } }
        public override string Description { get { return "Bandwidth is a relative measure of the width of the Bollinger Bands."; } }
    }
    [UserCategory("HK")]
    public class HK_BBand_Squeeze_Long : FormulaBase
    {
        public double N;
        public double X;
        public HK_BBand_Squeeze_Long()
        {
            AddParam("N", "20", "0", "100", "", FormulaParamType.CONSTANT);
            AddParam("X", "2", "0", "100", "", FormulaParamType.CONSTANT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // FML evaluates the named formula expression with this indicator's N and X and takes
            // the listed output, here the upper line and the first line of the width formula.
            FormulaData I = FML(DP, "BB(N,X)[UPPER]");
            I.Name = "I";
            FormulaData IW = FML(DP, "BBWidth(N,X)[0]");
            IW.Name = "IW";
            FormulaData Con1 = CROSSABOVE(C, I);
            Con1.Name = "Con1";
            // The lowest width is taken over 126 bars ending one bar back, so the current bar is
            // left out. The strict less-than then requires the current width to be a new low
            // against that window.
            FormulaData Con2 = IW < REF(LLV(IW, 126), 1);
            Con2.Name = "Con2";
            // Both conditions are 0/1 series, so a sum of exactly 2 means the close crossed above
            // the upper line on the same bar that width reached a new low.
            FormulaData Event = Con1 + Con2 == 2;
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    [UserCategory("HK")]
    public class HK_BBand_Squeeze_Short : FormulaBase
    {
        public double N;
        public double X;
        public HK_BBand_Squeeze_Short()
        {
            AddParam("N", "20", "0", "100", "", FormulaParamType.CONSTANT);
            AddParam("X", "2", "0", "100", "", FormulaParamType.CONSTANT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData I = FML(DP, "BB(N,X)[LOWER]");
            I.Name = "I";
            FormulaData IW = FML(DP, "BBWidth(N,X)[0]");
            IW.Name = "IW";
            // This mirrors the long variant, but the close must cross below the lower line
            // instead.
            FormulaData Con1 = CROSSBELOW(C, I);
            Con1.Name = "Con1";
            FormulaData Con2 = IW < REF(LLV(IW, 126), 1);
            Con2.Name = "Con2";
            FormulaData Event = Con1 + Con2 == 2;
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    [UserCategory("HK")]
    public class HK_Bill_Williams_Market_Facilitation_Index : FormulaBase
    {

        public HK_Bill_Williams_Market_Facilitation_Index()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Range per unit of volume, scaled by 100. Bars with zero or negative volume get 0 to
            // avoid dividing by zero.
            FormulaData Mfi = IF((VOL > 0), (H - L) / VOL * 100, 0);
            Mfi.Name = "Mfi";

            // Both conditions look at the previous bar against the one before it, so a bar's
            // colour depends only on the two completed bars behind it.
            FormulaData Con1 = REF(VOL, 1) > REF(VOL, 2);
            Con1.Name = "Con1";
            FormulaData Con2 = REF(Mfi, 1) > REF(Mfi, 2);
            Con2.Name = "Con2";

            // The four combinations of rising or not-rising volume and index are exhaustive and
            // exclusive, so each bar gets exactly one code from 1 to 4. A tie in either comparison
            // counts as not rising.
            FormulaData BW1 = IF(Con1 & Con2, 1, 0);
            BW1.Name = "BW1";
            FormulaData BW2 = IF(Con1 & NOT(Con2), 2, 0);
            BW2.Name = "BW2";
            FormulaData BW3 = IF(NOT(Con1) & NOT(Con2), 3, 0);
            BW3.Name = "BW3";
            FormulaData BW4 = IF(NOT(Con1) & Con2, 4, 0);
            BW4.Name = "BW4";
            // Each code fills from 0 up to its own height, so the four colours show as steps of 1
            // to 4. ExtendLR is applied to each fill.
            FormulaData R1 = FILLRGN(BW1 == 1, 0, 1);
            R1.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData R2 = FILLRGN(BW2 == 2, 0, 2);
            R2.SetAttrs("ExtendLR,Brush#FF1E90FF");
            FormulaData R3 = FILLRGN(BW3 == 3, 0, 3);
            R3.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData R4 = FILLRGN(BW4 == 4, 0, 4);
            R4.SetAttrs("ExtendLR,Brush#FFFF0000");

            return new FormulaPackage(new FormulaData[] { R1, R2, R3, R4 }, "");

        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
    [UserCategory("HK")]
    public class HK_Blue_Magic_SSL : FormulaBase
    {
        public double N1;
        public HK_Blue_Magic_SSL()
        {
            AddParam("N1", "20", "0", "100", "", FormulaParamType.CONSTANT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Two-pole Butterworth smoothing of the highs and lows over N1 bars gives the two
            // channel lines.
            FormulaData H1 = BUTTERWORTHFILTER_2POLE(HIGH, N1);
            H1.Name = "H1";
            FormulaData L1 = BUTTERWORTHFILTER_2POLE(LOW, N1);
            L1.Name = "L1";
            // Hlv is 1 above the smoothed high, -1 below the smoothed low, and 0 in between.
            FormulaData Hlv = IF(CLOSE > H1, 1, IF(CLOSE < L1, -1, 0));
            Hlv.Name = "HlvA";
            // Only Hlv = -1 swaps the lines, putting the smoothed high in SslDown. For both 0 and
            // 1, SslDown is the smoothed low and SslUp the smoothed high, so a close inside the
            // channel is treated like a close above it.
            FormulaData SslDown = IF(Hlv < 0, H1, L1);
            SslDown.Name = "sslDownA";
            SslDown.SetAttrs("width2,ColorMagenta");
            FormulaData SslUp = IF(Hlv < 0, L1, H1);
            SslUp.Name = "sslUpA";
            SslUp.SetAttrs("width2,ColorCyan");
            // The fill between the two lines is light cyan while SslUp is on top and light magenta
            // while it is underneath. On bars where the lines are equal, neither is filled.
            FormulaData BuyRegion = FILLRGN((SslUp > SslDown), SslDown, SslUp);
            BuyRegion.SetAttrs("Brush#3500FFFF");
            FormulaData SellRegion = FILLRGN((SslUp < SslDown), SslUp, SslDown);
            SellRegion.SetAttrs("Brush#35FF00FF");
            return new FormulaPackage(new FormulaData[] { SslDown, SslUp, BuyRegion, SellRegion }, "");
        }
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
    [UserCategory("HK")]
    public class HK_Bogie_PX : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_Bogie_PX()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.CONSTANT);
            AddParam("N2", "10", "4", "400", "", FormulaParamType.CONSTANT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // PX is a combination of the close sums over N1-1 and N2-1 bars. When all closes are
            // equal it returns that close. Example: N1=5, N2=10 and closes of 100 give (10·400 −
            // 5·900)/(5−10) = 100.
            FormulaData PX = (N2 * SUM(C, N1 - 1) - N1 * SUM(C, N2 - 1)) / (N1 - N2);
            PX.SetAttrs("Width2,ColorBlue");
            return new FormulaPackage(new FormulaData[] { PX }, "");
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
    [UserCategory("HK")]
    public class HK_Bogie_PX_Percent_Change : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_Bogie_PX_Percent_Change()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.CONSTANT);
            AddParam("N2", "10", "4", "400", "", FormulaParamType.CONSTANT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // This is the same PX divided by the current close, minus 1, as a percentage. With
            // flat closes PX equals CLOSE, so the result is 0.
            FormulaData PX = ((N2 * SUM(C, N1 - 1) - N1 * SUM(C, N2 - 1)) / (N1 - N2) / CLOSE - 1) * 100;
            PX.SetAttrs("Width2,ColorBlue");
            return new FormulaPackage(new FormulaData[] { PX }, "");
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
    [UserCategory("HK")]
    public class HK_Bollinger_Band_in_Tenths : FormulaBase
    {
        public double N;
        public double P;
        public HK_Bollinger_Band_in_Tenths()
        {
            AddParam("N", "20", "5", "300", "", FormulaParamType.CONSTANT);
            AddParam("P", "2", ".1", "10", "", FormulaParamType.CONSTANT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MID = MA(CLOSE, N);
            MID.Name = "MID";
            // HH and LL are the usual N-bar, P-deviation bands around the moving average.
            FormulaData HH = MID + P * STDP(CLOSE, N);
            HH.Name = "HH";
            HH.SetAttrs("width3,colorBlack");
            FormulaData LL = MID - P * STDP(CLOSE, N);
            LL.Name = "LL";
            LL.SetAttrs("width3,colorBlack");
            FormulaData Height = HH - LL;
            Height.Name = "Height";

            // A1 to A9 split the band into ten equal steps from LL. Example: LL=90 and HH=110 give
            // Height=20, A3=96 and A5=100, the midpoint and the moving average itself.
            FormulaData A1 = LL + Height * 0.1;
            A1.Name = "A1";
            A1.SetAttrs("Width2,ColorGold");
            FormulaData A2 = LL + Height * 0.2;
            A2.Name = "A2";
            A2.SetAttrs("Width2,ColorRed");
            FormulaData A3 = LL + Height * 0.3;
            A3.Name = "A3";
            A3.SetAttrs("Width2,ColorGreen");
            FormulaData A4 = LL + Height * 0.4;
            A4.Name = "A4";
            A4.SetAttrs("Width2,ColorBlue");
            FormulaData A5 = LL + Height * 0.5;
            A5.Name = "A5";
            A5.SetAttrs("Width3,ColorBlack");
            FormulaData A6 = LL + Height * 0.6;
            A6.Name = "A6";
            A6.SetAttrs("Width2,ColorBlue");
            FormulaData A7 = LL + Height * 0.7;
            A7.Name = "A7";
            A7.SetAttrs("Width2,ColorGreen");
            FormulaData A8 = LL + Height * 0.8;
            A8.Name = "A8";
            A8.SetAttrs("Width2,ColorRed");
            FormulaData A9 = LL + Height * 0.9;
            A9.Name = "A9";
            A9.SetAttrs("Width2,ColorGold");

            // A constant condition of 1 fills every bar. The ten strips run from HH down to LL in
            // tenths, with colours mirrored around the midpoint.
            FormulaData R1 = FILLRGN(1, HH, A9);
            R1.SetAttrs("ExtendLR,Brush#65D3D3D3");
            FormulaData R2 = FILLRGN(1, A9, A8);
            R2.SetAttrs("ExtendLR,Brush#40FFD700");
            FormulaData R3 = FILLRGN(1, A8, A7);
            R3.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R4 = FILLRGN(1, A7, A6);
            R4.SetAttrs("ExtendLR,Brush#4598FB98");
            FormulaData R5 = FILLRGN(1, A6, A5);
            R5.SetAttrs("ExtendLR,Brush#4000FFFF");
            FormulaData R6 = FILLRGN(1, A5, A4);
            R6.SetAttrs("ExtendLR,Brush#4000FFFF");
            FormulaData R7 = FILLRGN(1, A4, A3);
            R7.SetAttrs("ExtendLR,Brush#4598FB98");
            FormulaData R8 = FILLRGN(1, A3, A2);
            R8.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R9 = FILLRGN(1, A2, A1);
            R9.SetAttrs("ExtendLR,Brush#40FFD700");
            FormulaData R10 = FILLRGN(1, A1, LL);
            R10.SetAttrs("ExtendLR,Brush#65D3D3D3");

            // This hides the value text of the band and tenth lines on the chart.
            SETTEXTVISIBLE(HH, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(A1, false);
            SETTEXTVISIBLE(A2, false);
            SETTEXTVISIBLE(A3, false);
            SETTEXTVISIBLE(A4, false);
            SETTEXTVISIBLE(A5, false);
            SETTEXTVISIBLE(A6, false);
            SETTEXTVISIBLE(A7, false);
            SETTEXTVISIBLE(A8, false);
            SETTEXTVISIBLE(A9, false);

            // Of the lines, only HH, LL and the midpoint A5 are returned. The other tenths appear
            // only as the edges of the filled strips.
            return new FormulaPackage(new FormulaData[] { HH, LL, A5, R1, R2, R3, R4, R5, R6, R7, R8, R9, R10 }, "");

        }
        public override string LongName { get { return "Plot on Price"; } }
        public override string Description { get { return ""; } }
    }

}
