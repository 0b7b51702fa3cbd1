/*
 * Builds chart indicator series from price data, one FormulaBase class per indicator. Each
 * constructor registers its numeric inputs through AddParam. Each Run first assigns the supplied
 * provider to DataProvider, then builds FormulaData series from the price series, names and styles
 * them, and returns the chosen ones in a FormulaPackage. Several classes share one pattern: a main
 * line, a moving-average signal of it, a band at the 34-bar mean plus or minus 1.3185 standard
 * deviations, and FILLRGN shading around zero or between the line and its signal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Oscillator of the absolute percentage gap between a fast and a slow moving average of the
    /// bar value (O + C) / 2, with a signal line and a deviation band.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_RAVI_OC_v2 : FormulaBase
    {
        public double N1;
        public double N2;
        public double SIG;
        public HK_RAVI_OC_v2() : base()
        { AddParam("N1", "7", "0", "100", "", FormulaParamType.NUMBER);
          AddParam("N2", "65", "0", "200", "", FormulaParamType.NUMBER);
          AddParam("Sig", "3", "0", "100", "", FormulaParamType.NUMBER); }
       
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Gives the percent distance of the N1-bar average from the N2-bar average, made
            // non-negative by ABS. For example, fast 105 and slow 100 give 100 * 5 / 100 = 5, and
            // fast 95 with slow 100 also gives 5. A slow average of zero would divide by zero.
            FormulaData QVAL = ABS(100 * (MA((O + C) / 2, N1) - MA((O + C) / 2, N2)) / MA((O + C) / 2, N2));
            QVAL.Name = "Q";
            QVAL.SetAttrs("Width2,ColorBlack");
            
            // The signal line is the SIG-bar simple average of Q.
            FormulaData QA = MA(QVAL, SIG);
            QA.Name = "QA";
            QA.SetAttrs("width2,ColorBlue");

            // The band top is the 34-bar mean of Q plus 1.3185 standard deviations over the same
            // 34 bars. With mean 4 and deviation 2 it sits at 4 + 2.637 = 6.637, and LowerZone
            // sits at 1.363.
            FormulaData UZ = MA(QVAL, 34) + 1.3185 * STD(QVAL, 34);
            UZ.Name = "UpperZone";
            UZ.SetAttrs("Width2,ColorViolet");
            
            FormulaData LZ = MA(QVAL, 34) - 1.3185 * STD(QVAL, 34);
            LZ.Name = "LowerZone";
            LZ.SetAttrs("Width2,ColorViolet");
            
            // FILLRGN is given the condition Q >= 0 and the bounds zero and the lower of Q and its
            // signal. The red fill below mirrors it for Q under zero, using the higher of the two.
            FormulaData GreenUpFill = FILLRGN(QVAL >= 0, MIN(QVAL, QA), 0);
            GreenUpFill.SetAttrs("ExtendLR,Brush#33008000");
            
            FormulaData RedDnFill = FILLRGN(QVAL < 0, MAX(QVAL, QA), 0);
            RedDnFill.SetAttrs("ExtendLR,Brush#33800000");
            
            // These cross fills run between Q and its signal, one where Q is above and one where
            // it is below. Bars where the two are equal match neither condition.
            FormulaData Bcross = FILLRGN(QVAL > QA, QVAL, QA);
            Bcross.SetAttrs("Brush#66008000");
            FormulaData Rcross = FILLRGN(QVAL < QA, QVAL, QA);
            Rcross.SetAttrs("Brush#66800000");

            return new FormulaPackage(new FormulaData[] { QVAL, QA, UZ, LZ, GreenUpFill, RedDnFill, Bcross, Rcross }, "");
        }
        public override string LongName => "Osc";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Works like HK_RAVI_OC_v2, but it is fed by the midpoint of a widened high and low instead of
    /// (O + C) / 2. The fast and slow lengths are fixed at 7 and 65 here.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_RAVI_range : FormulaBase
    {
        public double LB;
        public double N;
        public HK_RAVI_range()
            : base()
        {
            AddParam("LB", "5", "2", "100", "", FormulaParamType.NUMBER);
            AddParam("N", "3", "2", "100", "", FormulaParamType.NUMBER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

         // Takes the higher of the current high and the high LB bars back. For example, a current
         // high of 10 and 12 five bars back give 12. Only those two bars are compared, not the
         // bars in between.
         FormulaData Shigh = MAX(REF(H, LB), H);
            Shigh.Name = "SH";

        // Takes the lower of the current low and the low LB bars back, compared the same way.
        FormulaData SLow = MIN(REF(L, LB), L);
            SLow.Name = "SL";

        // Takes the midpoint of SH and SL: SH 12 and SL 8 give RNG 10.
        FormulaData RANG = (Shigh + SLow) * 0.5;
            RANG.Name = "RNG";

        // Computes Q as in the other oscillator: the absolute percent gap of the 7-bar average of
        // RNG from its 65-bar average.
        FormulaData QVAL = ABS(100 * ( MA(RANG, 7) - MA(RANG, 65) ) / MA(RANG, 65));
            QVAL.Name = "Q";
            QVAL.SetAttrs("width2,ColorBlack");

        // The signal length comes from the N input rather than a fixed number.
        FormulaData QA = MA(QVAL, N);
            QA.Name = "QA";
            QA.SetAttrs("width2,ColorBlue");

        FormulaData UZ = MA(QVAL, 34) + 1.3185 * STD(QVAL, 34);
            UZ.Name = "UpperZone";
            UZ.SetAttrs("Width2,ColorViolet");

        FormulaData LZ = MA(QVAL, 34) - 1.3185 * STD(QVAL, 34);
            LZ.Name = "LowerZone";
            LZ.SetAttrs("Width2,ColorViolet");

        FormulaData GreenUpFill = FILLRGN(QVAL >= 0, MIN(QVAL, QA), 0);
          GreenUpFill.SetAttrs("ExtendLR,Brush#33008000");

        FormulaData RedDnFill = FILLRGN(QVAL < 0, MAX(QVAL, QA), 0);
            RedDnFill.SetAttrs("ExtendLR,Brush#33800000");

        FormulaData Bcross = FILLRGN(QVAL > QA, QVAL, QA);
            Bcross.SetAttrs("Brush#66008000");

        FormulaData Rcross = FILLRGN(QVAL < QA, QVAL, QA);
            Rcross.SetAttrs("Brush#66800000");

            return new FormulaPackage(new FormulaData[] { QVAL, QA, UZ, LZ, GreenUpFill, RedDnFill, Bcross, Rcross }, "");
        }
        public override string LongName => "Osc";
        public override string Description => "";

    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Draws two lines: the highest high and the lowest low over N bars, each shifted back RN bars.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Ref_HH_Ref_LL : FormulaBase
    {
        public double N;
        public double RN;
        public HK_Ref_HH_Ref_LL()
            : base()
        {
            AddParam("N", "3", "2", "20", "", FormulaParamType.NUMBER);
            AddParam("RN", "3", "1", "20", "", FormulaParamType.NUMBER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
        
            // HHV takes the highest HIGH over N bars, and REF moves that result back RN bars. With
            // N = 3 and RN = 3, a bar shows the highest of the three highs ending three bars
            // earlier, so the current bar and the two before it do not count.
            FormulaData REFHH = REF(HHV(HIGH, N), RN);
            REFHH.Name = "RHH";
            REFHH.SetAttrs("Width2,ColorGreen");
            
            // Mirrors RHH for LOW: the lowest low over N bars, shifted RN bars back.
            FormulaData REFLL = REF(LLV(LOW,N),RN);
            REFLL.Name = "RLL";
            REFLL.SetAttrs("Width2,ColorRed");

        return new FormulaPackage(new FormulaData[] { REFHH, REFLL }, "");
        }
        public override string LongName => "Lines";
        public override string Description => "";
    }
    }

namespace VALLATRO.HK
{
    /// <summary>
    /// Turns the shifted highest-high and lowest-low pair into one ratio and shades it against a
    /// fixed 0.05 level.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Ref_HH_Ref_LL_Osc : FormulaBase
    {
        public double N;
        public double RN;
        public HK_Ref_HH_Ref_LL_Osc()
            : base()
        {
            AddParam("N", "3", "2", "20", "", FormulaParamType.NUMBER);
            AddParam("RN", "3", "1", "20", "", FormulaParamType.NUMBER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData REFHH = REF(HHV(HIGH, N), RN);
            REFHH.Name = "RHH";
            REFHH.SetAttrs("Width2,ColorGreen");
            FormulaData REFLL = REF(LLV(LOW, N), RN);
            REFLL.Name = "RLL";
            REFLL.SetAttrs("Width2,ColorRed");
            // Gives the range width as a fraction of the low: RHH 110 and RLL 100 give (110 - 100)
            // / 100 = 0.10. A lowest low of zero would divide by zero.
            FormulaData revOsc = (REFHH - REFLL) / REFLL;
            revOsc.Name = "ROSC";
            revOsc.SetAttrs("Width2,ColorBlack");
            // Fills between the ratio and 0.05 where the ratio is above that level; the 0.10 from
            // the example falls here.
            FormulaData OscFillBlue = FILLRGN(revOsc > 0.05, revOsc, 0.05);
            OscFillBlue.SetAttrs("Brush#50FF0000");
            // Fills for ratios under 0.05; a ratio of exactly 0.05 gets neither fill.
            FormulaData OscFillRed = FILLRGN(revOsc < 0.05, revOsc, 0.05);
            OscFillRed.SetAttrs("Brush#500000FF");

          return new FormulaPackage(new FormulaData[] { revOsc, OscFillBlue, OscFillRed }, "");
        }
        public override string LongName => "OSC";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Draws lines from the opposite extremes: the highest low and the lowest high over N bars,
    /// each shifted back RN bars.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Ref_HL_Ref_LH : FormulaBase
    {
        public double N;
        public double RN;
        public HK_Ref_HL_Ref_LH()
            : base()
        {
            AddParam("N", "3", "2", "20", "", FormulaParamType.NUMBER);
            AddParam("RN", "3", "1", "20", "", FormulaParamType.NUMBER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Takes the highest LOW over N bars, RN bars back; the series is named RHL.
            FormulaData RefLHi = REF( HHV(LOW,N),RN);
            RefLHi.Name = "RHL";
            RefLHi.SetAttrs("Width2,ColorRed");

            // Takes the lowest HIGH over N bars, RN bars back.
            FormulaData RefHLow = REF(LLV(HIGH, N), RN);
            RefHLow.Name = "RLH";
            RefHLow.SetAttrs("Width2,ColorGreen");

          return new FormulaPackage(new FormulaData[] { RefLHi, RefHLow }, "");
        }
        public override string LongName => "Lines";
        public override string Description => "";
    }
}


namespace VALLATRO.HK
{
    /// <summary>
    /// Oscillator built from two bar-shape terms scaled by the close, each smoothed by an N1-bar
    /// EMA. It plots their difference, an EMA signal of it, a zero line and a 34-bar deviation
    /// band.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Repulse_Osc : FormulaBase
    {
        public double N1;
        public double SN;
        public HK_Repulse_Osc()
            : base()
        {
            AddParam("N1", "3", "0", "100", "", FormulaParamType.NUMBER);
            AddParam("SN", "3", "0", "100", "", FormulaParamType.NUMBER);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Computes the upward term. A bar with O 10, H 12, L 9 and C 11 gives 3*11 - 2*9 - 10
            // = 5, so 100 * 5 / 11 = 45.45 before smoothing. A close of zero would divide by zero.
            FormulaData A1 = EMA(100 * (3 * CLOSE - 2 * LOW - OPEN) / CLOSE, N1);
            A1.Name = "A1";
            
            // Computes the downward term. The same bar gives 10 + 2*12 - 3*11 = 1, so 100 * 1 / 11
            // = 9.09.
            FormulaData A2 = EMA(100 * (OPEN + 2 * HIGH - 3 * CLOSE) / CLOSE, N1);
            A2.Name = "A2";

            // Takes the difference of the smoothed terms; the example bar alone would give 45.45 -
            // 9.09 = 36.36. Only this line and what is built from it are returned.
            FormulaData Aa = A1 - A2;
            Aa.Name = "B";
            Aa.SetAttrs("Width2,ColorBlue");

            // The signal is the SN-bar EMA of B.
            FormulaData AB = EMA(Aa, SN);
            AB.Name = "Sig";
            AB.SetAttrs("Width2,ColorRed");
            
            // Makes a constant zero series by assigning the number 0 to a FormulaData.
            FormulaData zeroL = 0;
            zeroL.Name = "ZL";
            zeroL.SetAttrs("Width2,ColorBlack");
            
            // Shades B against zero, with one fill for positive B and one for negative B. A B of
            // exactly zero is in neither.
            FormulaData GFill = FILLRGN(Aa > 0, Aa, 0);
            GFill.SetAttrs("ExtendLR,Brush#5000FFFF");
            
            FormulaData BFill = FILLRGN(Aa < 0, Aa, 0);
            BFill.SetAttrs("ExtendLR,Brush#504169E1");
            
            // Puts a band around B using the same 34-bar mean and 1.3185-deviation width as the
            // other oscillators.
            FormulaData Upper = MA(Aa, 34) + 1.3185 * STD(Aa, 34);
            Upper.Name = "Upper";
            Upper.SetAttrs("Width2,colorViolet");
            
            FormulaData Lower = MA(Aa, 34) - 1.3185 * STD(Aa, 34);
            Lower.Name = "Lower";
            Lower.SetAttrs("Width2,ColorViolet");

           return new FormulaPackage(new FormulaData[] { Aa, AB, zeroL, GFill, BFill, Upper, Lower }, "");
        }
        public override string LongName => "Osc";
        public override string Description => "";

    }
}
namespace VALLATRO.HK
{
    /// <summary>
    /// Plots the rate of change over N bars with an M-bar signal, shaded by which side of zero both
    /// lines are on and by which of the two leads.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_ROC : FormulaBase
    {
        public double M;
        public double N;
        public HK_ROC()
            : base()
        {
            AddParam("M", "5", "0", "100", "", FormulaParamType.NUMBER);
            AddParam("N", "5", "0", "300", "", FormulaParamType.NUMBER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Computes the percent change from the close N bars back: a close of 105 against 100
            // gives (105 - 100) / 100 * 100 = 5. A zero close N bars back would divide by zero.
            FormulaData ROC = (CLOSE - REF(CLOSE, N)) / REF(CLOSE, N) * 100;
            ROC.Name = "ROC";
            ROC.SetAttrs("Width2,ColorBlue");
           
            FormulaData ROC5 = MA(ROC, M);
            ROC5.Name = "Sig";
            ROC5.SetAttrs("Width2,ColorRed");

            // MAXR and MINR bound the pair, so the zero fills appear only when both lines are on
            // the same side of zero.
            FormulaData MAXRATE = MAX(ROC,ROC5);
            MAXRATE.Name = "MAXR";

            FormulaData MINRATE = MIN(ROC, ROC5);
            MINRATE.Name = "MINR";
            
            // Shades from zero to the lower line when ROC and its signal are both positive. ROC 5
            // with signal 3 shades from 0 to 3, while ROC 5 with signal -1 shades nothing here.
            FormulaData GreenZero = FILLRGN(MINRATE > 0, MINRATE, 0);
            GreenZero.SetAttrs("Brush#150000FF");
            
            // Mirrors the case above when both lines are negative, shading from zero to the higher
            // of the two.
            FormulaData RedZero = FILLRGN(MAXRATE < 0, MAXRATE, 0);
            RedZero.SetAttrs("Brush#15FF0000");
            
            // These cross fills run between ROC and its signal, split by which one is larger.
            FormulaData BlueCross = FILLRGN(ROC > ROC5, ROC, ROC5);
            BlueCross.SetAttrs("Brush#450000FF");
            
            FormulaData RedCross = FILLRGN(ROC < ROC5, ROC, ROC5);
            RedCross.SetAttrs("Brush#45FF0000");

          return new FormulaPackage(new FormulaData[] { ROC, ROC5, GreenZero, RedZero, BlueCross, RedCross }, "");
        }
        public override string LongName => "Osc";
        public override string Description => "";
    }
}
namespace VALLATRO.HK
{
    /// <summary>
    /// Builds the same plot as HK_ROC, but the main line is the mean of three rates of change over
    /// N1, N2 and N3 bars.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_ROC_Avg : FormulaBase
    {
        public double M;
        public double N1;
        public double N2;
        public double N3;
        public HK_ROC_Avg()
            : base()
        {
            AddParam("M", "5", "0", "100", "", FormulaParamType.NUMBER);
            AddParam("N1", "5", "0", "300", "", FormulaParamType.NUMBER);
            AddParam("N2", "20", "0", "350", "", FormulaParamType.NUMBER);
            AddParam("N3", "65", "0", "400", "", FormulaParamType.NUMBER);   
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Computes three percent changes of the close against the closes N1, N2 and N3 bars
            // back, each as in HK_ROC; only their average is returned.
            FormulaData ROC1 = (CLOSE - REF(CLOSE, N1)) / REF(CLOSE, N1) * 100;
            ROC1.Name = "ROC1";

            FormulaData ROC2 = (CLOSE - REF(CLOSE, N2)) / REF(CLOSE, N2) * 100;
            ROC2.Name = "ROC2";

            FormulaData ROC3 = (CLOSE - REF(CLOSE, N3)) / REF(CLOSE, N3) * 100;
            ROC3.Name = "ROC3";

            // Takes an equal-weight average: 2, 4 and 9 give 15 / 3 = 5.
            FormulaData ROCAvg = (ROC1 + ROC2 + ROC3) / 3;
            ROCAvg.Name = "ROCA";
            ROCAvg.SetAttrs("Width2,ColorBlue");

            // The signal is the M-bar simple average of ROCA.
            FormulaData ROC5 = MA(ROCAvg, M);
            ROC5.Name = "Sig";
            ROC5.SetAttrs("Width2,ColorRed");

            FormulaData MAXRATE = MAX(ROCAvg, ROC5);
            MAXRATE.Name = "MAXR";

            FormulaData MINRATE = MIN(ROCAvg, ROC5);
            MINRATE.Name = "MINR";

            // The zero and cross shading follow the same rules as HK_ROC, applied to ROCA and its
            // signal.
            FormulaData GreenZero = FILLRGN(MINRATE > 0, MINRATE, 0);
            GreenZero.SetAttrs("Brush#150000FF");

            FormulaData RedZero = FILLRGN(MAXRATE < 0, MAXRATE, 0);
            RedZero.SetAttrs("Brush#15FF0000");

            FormulaData BlueCross = FILLRGN(ROCAvg > ROC5, ROCAvg, ROC5);
            BlueCross.SetAttrs("Brush#450000FF");

            FormulaData RedCross = FILLRGN(ROCAvg < ROC5, ROCAvg, ROC5);
            RedCross.SetAttrs("Brush#45FF0000");

          return new FormulaPackage(new FormulaData[] { ROCAvg, ROC5, GreenZero, RedZero, BlueCross, RedCross }, "");
        }
        public override string LongName => "Osc";
        public override string Description => "";
    }
}
namespace VALLATRO.HK
{
    /// <summary>
    /// Builds the same averaged rate of change and signal as HK_ROC_Avg, then turns them into a
    /// crossing event series.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_ROC_Avg_Long : FormulaBase
    {
        public double M;
        public double N1;
        public double N2;
        public double N3;
        public HK_ROC_Avg_Long()
            : base()
        {
            AddParam("M", "5", "0", "100", "", FormulaParamType.NUMBER);
            AddParam("N1", "5", "0", "300", "", FormulaParamType.NUMBER);
            AddParam("N2", "20", "0", "350", "", FormulaParamType.NUMBER);
            AddParam("N3", "65", "0", "400", "", FormulaParamType.NUMBER);   
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ROC1 = (CLOSE - REF(CLOSE, N1)) / REF(CLOSE, N1) * 100;
            ROC1.Name = "ROC1";

            FormulaData ROC2 = (CLOSE - REF(CLOSE, N2)) / REF(CLOSE, N2) * 100;
            ROC2.Name = "ROC2";

            FormulaData ROC3 = (CLOSE - REF(CLOSE, N3)) / REF(CLOSE, N3) * 100;
            ROC3.Name = "ROC3";

            FormulaData ROCAvg = (ROC1 + ROC2 + ROC3) / 3;
            ROCAvg.Name = "ROCA";
            ROCAvg.SetAttrs("Width2,ColorBlack");

            FormulaData ROC5 = MA(ROCAvg, M);
            ROC5.Name = "Sig";
            ROC5.SetAttrs("Width2,ColorRed");

            // Builds the event series with CROSSABOVE on ROCA against its M-bar signal; it is the
            // only series placed in the package.
            FormulaData crossPlot = CROSSABOVE(ROCAvg, ROC5);
            crossPlot.Name = "Event";
            crossPlot.SetAttrs("Width2,ColorGreen");


          return new FormulaPackage(new FormulaData[] { crossPlot }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Plots the averaged rate of change together with four copies of itself shifted back 5, 10, 15
    /// and 20 bars.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_ROC_Avg_Lookback : FormulaBase
    {
        public double M;
        public double N1;
        public double N2;
        public double N3;
        public HK_ROC_Avg_Lookback()
            : base()
        {
            AddParam("M", "5", "0", "100", "", FormulaParamType.NUMBER);
            AddParam("N1", "5", "0", "300", "", FormulaParamType.NUMBER);
            AddParam("N2", "20", "0", "350", "", FormulaParamType.NUMBER);
            AddParam("N3", "65", "0", "400", "", FormulaParamType.NUMBER);   
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ROC1 = (CLOSE - REF(CLOSE, N1)) / REF(CLOSE, N1) * 100;
            ROC1.Name = "ROC1";

            FormulaData ROC2 = (CLOSE - REF(CLOSE, N2)) / REF(CLOSE, N2) * 100;
            ROC2.Name = "ROC2";

            FormulaData ROC3 = (CLOSE - REF(CLOSE, N3)) / REF(CLOSE, N3) * 100;
            ROC3.Name = "ROC3";

            FormulaData ROCA = (ROC1 + ROC2 + ROC3) / 3;
            ROCA.Name = "ROCA";
            ROCA.SetAttrs("Width2,ColorBlack");

            FormulaData ROC5 = MA(ROCA, M);
            ROC5.Name = "Sig";
            ROC5.SetAttrs("Width2,ColorRed");

            // R5 shows on each bar the ROCA value from five bars earlier. R10, R15 and R20 do the
            // same at 10, 15 and 20 bars, and these shifts are fixed rather than taken from
            // inputs.
            FormulaData ROC5L = REF(ROCA,5);
            ROC5L.Name = "R5";
            ROC5L.SetAttrs("width2,ColorGreen");

            FormulaData ROC10L = REF(ROCA,10);
            ROC10L.Name = "R10";
            ROC10L.SetAttrs("Width2,ColorRed");

            FormulaData ROC15L = REF(ROCA, 15);
            ROC15L.Name = "R15";
            ROC15L.SetAttrs("Width2,ColorBlue");

            FormulaData ROC20L = REF(ROCA, 20);
            ROC20L.Name = "R20";
            ROC20L.SetAttrs("Width2,ColorCyan");

          return new FormulaPackage(new FormulaData[] { ROCA, ROC5L, ROC10L, ROC15L, ROC20L }, "");
        }
        public override string LongName => "Osc";
        public override string Description => "";
    }
}
