/*
 * Builds chart indicators as separate FormulaBase subclasses. Each Run stores the given data
 * provider, calls PANE("SUB"), derives bar-by-bar series from price and volume arithmetic, and
 * returns the plotted series in a FormulaPackage. The classes share no state. Several repeat the
 * same previous-close, swing and true-range steps (SI and ASI; ATR, TR, TRPCT and ATRExt), so
 * editing one copy leaves the others unchanged. HVForRanking reaches HV only through formula text.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#pragma warning disable 0219

namespace VALLATRO
{
    /// <summary>
    /// Scores each bar against the bar before it, using the prior close (LC), prior open and prior
    /// low, and plots the single SI series.
    /// </summary>
    [UserCategory("Momentum Indicators")]
    [PanePlacement(Overlay = false)]
    public class SI : FormulaBase
    {
        public SI()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            FormulaData LC = REF(CLOSE, 1);
            LC.Name = "LC";
            FormulaData AA = ABS(HIGH - LC);
            AA.Name = "AA";
            FormulaData BB = ABS(LOW - LC);
            BB.Name = "BB";
            FormulaData CC = ABS(HIGH - REF(LOW, 1));
            CC.Name = "CC";
            FormulaData DD = ABS(LC - REF(OPEN, 1));
            DD.Name = "DD";
            // R takes the branch of whichever of AA or BB is strictly largest, and otherwise falls
            // to CC. Example: prior bar open 10, close 11, low 9; current high 13, low 10. That
            // gives AA=2, BB=1, CC=4, DD=1. AA loses to CC and BB loses to CC, so R = 4 + 1/4 =
            // 4.25. Ties between the largest values also fall to the CC branch.
            FormulaData R = IF(AA > BB & AA > CC, AA + BB / 2 + DD / 4, IF(BB > CC & BB > AA, BB + AA / 2 + DD / 4, CC + DD / 4));
            R.Name = "R";
            // With the same bars and current open 11, close 12: X = 1 + 0.5 + 1 = 2.5. The +LC and
            // -LC terms cancel, so X reduces to the close minus the prior open plus half the
            // current bar's body.
            FormulaData X = CLOSE - LC + (CLOSE - OPEN) / 2 + LC - REF(OPEN, 1);
            X.Name = "X";
            // The operators evaluate left to right as ((16*X)/R)*MAX(AA,BB). Example: 16*2.5 = 40,
            // 40/4.25 ≈ 9.41, times MAX(2,1) gives ≈ 18.82.
            FormulaData SI = 16 * X / R * MAX(AA, BB);
            SI.Name = "SI";
            return new FormulaPackage(new[] {SI});
        }

        public override string LongName => "Swing Index";

        public override string Description =>
            "Welles Wilder developed the Swing Index to provide a line \"which cuts through the maze of high, low and close prices and indicates the real strength and direction of the market\". This indicator is detailed in his book \"New concepts in Technical Trading Systems\"";
    }

    /// <summary>
    /// Repeats SI's steps line for line before summing them, so any change to the SI formula must
    /// be made here as well.
    /// </summary>
    [UserCategory("Momentum Indicators")]
    [PanePlacement(Overlay = false)]
    public class ASI : FormulaBase
    {
        public ASI()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            FormulaData LC = REF(CLOSE, 1);
            LC.Name = "LC";
            FormulaData AA = ABS(HIGH - LC);
            AA.Name = "AA";
            FormulaData BB = ABS(LOW - LC);
            BB.Name = "BB";
            FormulaData CC = ABS(HIGH - REF(LOW, 1));
            CC.Name = "CC";
            FormulaData DD = ABS(LC - REF(OPEN, 1));
            DD.Name = "DD";
            FormulaData R = IF(AA > BB & AA > CC, AA + BB / 2 + DD / 4, IF(BB > CC & BB > AA, BB + AA / 2 + DD / 4, CC + DD / 4));
            R.Name = "R";
            FormulaData X = CLOSE - LC + (CLOSE - OPEN) / 2 + LC - REF(OPEN, 1);
            X.Name = "X";
            FormulaData SI = 16 * X / R * MAX(AA, BB);
            SI.Name = "SI";
            // SUM gets a period of 0 rather than a bar count. The description presents the result
            // as a running total of SI across all bars, and only this total is returned.
            FormulaData ASI = SUM(SI, 0);
            ASI.Name = "ASI";
            return new FormulaPackage(new[] {ASI});
        }

        public override string LongName => "Accumulative Swing Index";

        public override string Description =>
            @"The Accumulative Swing Index (ASI) is a cumulative sum of the Welles Wilder’s Swing Index indicator. It plots a running total of the Swing Index for each bar. It is used to get a better long term picture than the Swing Index which uses only 2 bars to calculate data.";
    }

    [UserCategory("Momentum Indicators")]
    [PanePlacement(Overlay = false)]
    public class VROC : FormulaBase
    {
        public double N;

        public VROC()
        {
            AddParam("N", "12", "2", "300");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            // Percent change in volume against the bar N back. Example: with N=12, volume 1500 now
            // and 1000 twelve bars earlier, (1500-1000)/1000*100 = 50. The divisor is that earlier
            // volume, so a zero-volume bar N back gives a zero denominator.
            FormulaData VROC = (VOL - REF(VOL, N)) / REF(VOL, N) * 100;
            return new FormulaPackage(new[] {VROC});
        }

        public override string LongName => "Volume Rate of Change";

        public override string Description =>
            "Volume Rate of Change Volume (VROC) is an oscillator applied to volume rather than price and is calculated in the same manner as the Price Rate of Change (ROC) indicator.\n\nROCV highlights increases in volume, which normally occur at most significant market tops, bottoms and breakouts.\n\n";
    }

    [UserCategory("Momentum Indicators")]
    [PanePlacement(Overlay = false)]
    public class WR : FormulaBase
    {
        public double N;

        public WR()
        {
            AddParam("N", "14", "1", "1000");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            // Places the close within the N-bar high/low range, scaled to negative values.
            // Example: highest high 20, lowest low 10, close 18 gives -100*(20-18)/(20-10) = -20.
            // A flat range, where HHV equals LLV, makes the denominator zero.
            FormulaData WR = -100 * (HHV(HIGH, N) - CLOSE) / (HHV(HIGH, N) - LLV(LOW, N));
            return new FormulaPackage(new[] {WR});
        }

        public override string LongName => "Williams %R";

        public override string Description =>
            @"The Williams %R indicator was introduced by Larry Williams and is a momentum indicator that works is a similar manner to the Stochatic indicator. The scale ranges from 0 to -100 with values of 0 to -20 considered overbought and values of -80 to -100 considered oversold.";
    }

    [UserCategory("Momentum Indicators")]
    [PanePlacement(Overlay = false)]
    public class MFI : FormulaBase
    {
        public double N;

        public MFI()
        {
            AddParam("N", "14", "1", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            // TP is the typical price of each bar. LTP is the same value one bar back, and the two
            // are compared to sort flow into positive and negative.
            FormulaData TP = (HIGH + LOW + CLOSE) / 3;
            TP.Name = "TP";
            FormulaData LTP = REF(TP, 1);
            LTP.Name = "LTP";
            FormulaData MF = TP * V;
            MF.Name = "MF";
            // PMF uses a strict > while NMF uses <=. An unchanged typical price therefore counts
            // as negative flow, and every bar lands in exactly one of the two.
            FormulaData PMF = IF(TP > LTP, MF, 0);
            PMF.Name = "PMF";
            FormulaData NMF = IF(TP <= LTP, MF, 0);
            NMF.Name = "NMF";
            // Both averages use the same N, so their ratio equals the ratio of the N-bar sums.
            // Example: MR=3 gives MFI = 100 - 100/4 = 75. MR=0 gives 0, and MFI approaches 100 as
            // negative flow shrinks toward zero.
            FormulaData MR = MA(PMF, N) / MA(NMF, N);
            MR.Name = "MR";
            FormulaData MFI = 100 - 100 / (1 + MR);
            MFI.Name = "MFI";
            // MH and MHH are constant series at 20 and 80. They are drawn as gray lines without
            // value labels and mark the same levels the fills below use.
            FormulaData MH = 20;
            MH.SetAttrs("Color#808080,NoValueLabel");
            FormulaData MHH = 80;
            MHH.SetAttrs("Color#808080,NoValueLabel");
            // FILLRGN shades between MFI and the fixed level only on bars where the condition
            // holds: above 80 for OB, below 20 for OS.
            FormulaData OB = FILLRGN(MFI > 80, MFI, 80);
            OB.SetAttrs("Brush#20808000");
            FormulaData OS = FILLRGN(MFI < 20, MFI, 20);
            OS.SetAttrs("Brush#20800000");
            // Horizontal guides at 20, 50, 80 and 100. The axis is fixed to 0–100, matching MFI's
            // formula range.
            SETHLINE(new double[] {20, 50, 80, 100});
            SETYMINMAX(0, 100);
            // Output order is the MFI line, the two constant lines, then the two fill regions.
            return new FormulaPackage(new[] {MFI, MH, MHH, OB, OS});
        }

        public override string LongName => "Money Flow Index";

        public override string Description =>
            @"The Money Flow Indicator is similar to Wilder's RSI in both interpretation and calculation. However, MFI is considered more rigid because it is volume-weighted and therefore measures money flowing into and out of a stock. Positive money flow and negative money flow are calculated and can be compared to price in order to identify the strength or weakness of a trend. MFI is measured on a scale of 0 to 100.";
    }

    [UserCategory("Momentum Indicators")]
    [PanePlacement(Overlay = false)]
    public class EOM : FormulaBase
    {
        public double N;

        public EOM()
        {
            AddParam("N", "14", "1", "1000");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            FormulaData MP = (H + L) / 2;
            MP.Name = "MP";
            FormulaData MM = MP - REF(MP, 1);
            MM.Name = "MM";
            // BR is volume per unit of bar range, scaled down by one million. Example: V=4,000,000
            // and H-L=2 give BR=2, so a midpoint move MM of 0.5 yields EOM=0.25. A bar with H
            // equal to L puts a zero in BR's denominator.
            FormulaData BR = V / (H - L) / 1000000;
            BR.Name = "BR";
            FormulaData EOM = MM / BR;
            EOM.Name = "EOM";
            FormulaData M2 = MA(EOM, N);
            // The raw EOM series plots first, followed by its N-bar MA as a second line.
            return new FormulaPackage(new[] {EOM, M2});
        }

        public override string LongName => "Ease of Movement";

        public override string Description =>
            "The Ease of Movement indicator is used to illustrate the relationship between the rate of a stock's price change and its volume. This indicator attempts to identify the amount of volume required to move prices. A high positive value appears when prices move up on low volume and a high negative number appears when prices move down on low volume.";
    }

    [UserCategory("Volatility Indicators")]
    [PanePlacement(Overlay = false)]
    public class PSY : FormulaBase
    {
        public double N;

        public PSY()
        {
            AddParam("N", "12", "1", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            // Share of the last N bars that closed above the prior close, as a percent. Example:
            // N=12 with 9 such bars gives 9/12*100 = 75. An unchanged close does not count as a
            // rise.
            FormulaData PSY = COUNT(CLOSE > REF(CLOSE, 1), N) / N * 100;
            return new FormulaPackage(new[] {PSY});
        }

        public override string LongName => "Psychological line";

        public override string Description =>
            @"The Psychological line is an indicator that displays the ratio of the number of rising periods to the total number of periods. It reflects the buying power in relation to the selling power. If PSY is above 50, it indicates buyers are in control, below 50 indicates sellers are in control. If PSY stays close to the 50 line, it indicates a balance between buyers and sellers and a lack of direction in the market.";
    }

    [UserCategory("Volatility Indicators")]
    [PanePlacement(Overlay = false)]
    public class VR : FormulaBase
    {
        public double N;

        public VR()
        {
            AddParam("N", "26", "5", "300");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            FormulaData LC = REF(CLOSE, 1);
            LC.Name = "LC";
            // Volume on up-close bars over volume on down-or-unchanged bars across N bars, times
            // 100. Example: 600 up and 400 other gives 150. A window with no down-or-unchanged
            // volume makes the divisor zero.
            FormulaData VR = SUM(IF(CLOSE > LC, VOL, 0), N) / SUM(IF(CLOSE <= LC, VOL, 0), N) * 100;
            return new FormulaPackage(new[] {VR});
        }

        public override string LongName => "Volatility Ratio";

        public override string Description =>
            "This Volatility ratio is derived from the Volatility Ratio used by Jack Schwager in \"Technical Analysis\" to identify wide-ranging days.\n\nDesigned to highlight breakouts from a trading range, this VR compared to true range for the indicator period.";
    }

    [UserCategory("Volatility Indicators")]
    [PanePlacement(Overlay = false)]
    public class ATR : FormulaBase
    {
        public double N;

        public ATR()
        {
            AddParam("N", "14", "1", "10000");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            FormulaData LC = REF(CLOSE, 1);
            LC.Name = "LC";
            // TR is the largest of the bar's range and the distances from the prior close to this
            // bar's high and low, so gaps count. Example: prior close 10, high 12, low 11 gives
            // max(1, 2, 1) = 2.
            FormulaData TR = MAX(HIGH - LOW, ABS(LC - HIGH), ABS(LC - LOW));
            TR.Name = "TR";
            // The averaged true range is returned under the name "ATR". It is the only plotted
            // series.
            FormulaData _ATR = WMA(TR, N);
            _ATR.Name = "ATR";
            return new FormulaPackage(new[] {_ATR});
        }

        public override string LongName => "Average True Range";

        public override string Description =>
            "The Average True Range indicator was created by J. Welles Wilder. Its primary use is for determining the volatility of the security. ATR is the Wilder's moving average of the True Range which is the greater of: current bar's range and the largest range between current bar's extremes and last bar's close. The idea is to replace the standard high - low range of current bar with something that takes into account the previous bar's close.";
    }

    [UserCategory("Volatility Indicators")]
    [PanePlacement(Overlay = false)]
    public class TR : FormulaBase
    {
        public TR()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            FormulaData LC = REF(CLOSE, 1);
            LC.Name = "LC";
            // Same true-range formula as ATR, TRPCT and ATRExt, plotted without averaging.
            FormulaData TR = MAX(HIGH - LOW, ABS(LC - HIGH), ABS(LC - LOW));
            TR.Name = "TR";
            return new FormulaPackage(new[] {TR});
        }

        public override string LongName => "True Range";

        public override string Description =>
            "The True Range is the greater of: current bar's range and the largest range between current bar's extremes and last bar's close. The idea is to replace the standard high - low range of current bar with something that takes into account the previous bar's close.";
    }

    [UserCategory("Volatility Indicators")]
    [PanePlacement(Overlay = false)]
    public class TRPCT : FormulaBase
    {
        public double N;

        public TRPCT()
        {
            AddParam("N", "14", "1", "300");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            FormulaData LC = REF(CLOSE, 1);
            LC.Name = "LC";
            FormulaData TR = MAX(HIGH - LOW, ABS(LC - HIGH), ABS(LC - LOW));
            TR.Name = "TR";
            FormulaData ATR = WMA(TR, N);
            ATR.Name = "ATR";
            // A fractional deviation of this bar's true range from its WMA, not scaled by 100.
            // Example: TR=3 and ATR=2 give 0.5, and TR equal to its average gives 0.
            FormulaData TRPCT = TR / ATR - 1;
            TRPCT.Name = "TRPCT";
            return new FormulaPackage(new[] {TRPCT});
        }

        public override string LongName => "True Range Percent";

        public override string Description => "The True Range Percent of the Average True Range";
    }

    [UserCategory("Volatility Indicators")]
    [PanePlacement(Overlay = false)]
    public class ATRExt : FormulaBase
    {
        public double N;
        public double ATRN;
        public double USEEMA;

        public ATRExt()
        {
            AddParam("N", "50", "1", "1000", "Moving average length");
            AddParam("ATRN", "14", "1", "1000", "ATR length");
            AddParam("UseEMA", "0", "0", "1", "0 = simple moving average, 1 = exponential");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            // Both EMA and MA of the close are built. IF selects EMA on bars where USEEMA equals
            // exactly 1, and any other value uses the simple average.
            FormulaData MAVal = IF(USEEMA == 1, EMA(C, N), MA(C, N));
            MAVal.Name = "MAVal";
            FormulaData LC = REF(CLOSE, 1);
            LC.Name = "LC";
            FormulaData TR = MAX(HIGH - LOW, ABS(LC - HIGH), ABS(LC - LOW));
            TR.Name = "TR";
            FormulaData ATRVal = WMA(TR, ATRN);
            ATRVal.Name = "ATRVal";
            // Distance of the close from the chosen average in ATR units. Example: close 110,
            // average 100, ATRVal 4 gives 2.5. The horizontal line at 0 marks the close sitting on
            // the average.
            FormulaData ATRExt = (C - MAVal) / ATRVal;
            ATRExt.Name = "ATRExt";
            SETHLINE(new double[] {0});
            return new FormulaPackage(new[] {ATRExt});
        }

        public override string LongName => "ATR Extension from Moving Average";

        public override string Description =>
            "How far the close has stretched away from a moving average, measured in Average True Range units";
    }

    [UserCategory("Volatility Indicators")]
    [PanePlacement(Overlay = false)]
    public class CV : FormulaBase
    {
        public double N;

        public CV()
        {
            AddParam("N", "10", "2", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            // EC smooths each bar's high-low range with an EMA. The result is compared with its
            // own value N bars earlier.
            FormulaData EC = EMA(HIGH - LOW, N);
            EC.Name = "EC";
            // Percent change of the smoothed range over N bars. Example: EC=3 now and 2 N bars
            // back gives (3-2)/2*100 = 50.
            FormulaData CV = (EC - REF(EC, N)) / REF(EC, N) * 100;
            return new FormulaPackage(new[] {CV});
        }

        public override string LongName => "Chaikin's Volatility";

        public override string Description =>
            "Marc Chaikin measures volatility as the trading range between high and low for each period. This does not take trading gaps into account as Average True Range does.";
    }

    [UserCategory("Volatility Indicators")]
    [PanePlacement(Overlay = false)]
    [Timeframes(Expression = ">=D")]
    public class HV : FormulaBase
    {
        public double N;
        public double T;

        public HV()
        {
            AddParam("N", "20", "1", "10000");
            AddParam("T", "252", "0", "1000000000");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            // Run passes the same ">=D" expression that the class attribute carries.
            TIMEFRAMES(">=D");
            // Simple one-bar return as a fraction. Example: 100 to 102 gives 0.02.
            FormulaData PCTCHG = (C - REF(C, 1)) / REF(C, 1);
            PCTCHG.Name = "PCTCHG";
            // Population standard deviation of N returns, scaled by SQRT(T). Example: a deviation
            // of 0.01 with T=252 gives about 0.01*15.87 ≈ 0.159, a fraction rather than a percent.
            // T=0 makes every value 0.
            FormulaData HV = STDP(PCTCHG, N) * SQRT(T);
            HV.Name = "HV";
            return new FormulaPackage(new[] {HV});
        }

        public override string LongName => "Historical Volatility";

        public override string Description =>
            @"Historical Volatility is a calculation of the amount and speed of price changes, regardless of direction. It is the standard deviation of price changes. The inputs determine the amount of prior data to use to calculate standard deviation, and the number of bars to express the volatility over (annualization period).";
    }

    [UserCategory("Volatility Indicators")]
    [PanePlacement(Overlay = false)]
    [Timeframes(Expression = ">=D")]
    public class HVForRanking : FormulaBase
    {
        public double N;
        public double T;

        public HVForRanking()
        {
            AddParam("N", "20", "1", "10000");
            AddParam("T", "252", "0", "1000000000");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            TIMEFRAMES(">=D");
            // The formula text names HV and passes this class's N and T by name. Renaming HV or
            // its parameters must be matched in this string.
            FormulaData RankVal = FML("HV(N,T)");
            RankVal.Name = "RankVal";
            // Event is a constant series of 1 on every bar, returned alongside RankVal.
            FormulaData Event = SERIES(1);
            Event.Name = "Event";
            return new FormulaPackage(new[] {RankVal, Event});
        }

        public override string LongName => "Historical Volatility For Ranking";

        public override string Description =>
            "Historical Volatility Script that can be dropped into the Rank Selector to sort securities by volatility.";
    }
}
