/*
 * Plots price bands and moving averages on a chart and colors each bar by where the close sits
 * against them. Each formula class follows the same sequence. It registers its parameters in the
 * constructor. Run first attaches the data provider, then builds the line and fill series. It then
 * builds bar series that each keep a bar only where one condition holds. Lines, fills and bars are
 * returned together in one FormulaPackage. The DALDARA parameter chooses which colored series can
 * match, and 0 leaves every bar uncolored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK 
{
    /// <summary>
    /// Draws a high band and a low band, each an N-bar average of highs or lows taken LB bars back.
    /// Bars are colored by where the close sits against the bands when DALDARA is 1.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_AG_64HL_Bands_Adjustable : FormulaBase
    {
        /// <summary>
        /// Holds the LB, N and DALDARA values registered in the constructor. The defaults of 4 and
        /// 6 match the 4-bar offset and 6-period bands named in Description.
        /// </summary>
        public double LB;
        public double N;
        public double DALDARA;

        public DALDARA_AG_64HL_Bands_Adjustable()
        {
            AddParam("LB", "4", "0", "100", "", FormulaParamType.Double);
            AddParam("N", "6", "0", "100", "", FormulaParamType.Double);
            AddParam("DALDARA", "1", "0", "1", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Uses IF to keep the STOCK bar wherever the condition is true and NaN everywhere else, so
        /// each returned series shows a bar only on matching positions. Name and attrs set the
        /// series label and its drawing style.
        /// </summary>
        private FormulaData ColorBar(FormulaData condition, string name, string attrs)
        {
            FormulaData bar = IF(condition, STOCK, double.NaN);
            bar.Name = name;
            bar.SetAttrs(attrs);
            return bar;
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, so that HIGH, LOW, CLOSE and STOCK below are read from the provider
            // passed to this run.
            DataProvider = DP;

            // Shifts the highs and lows LB bars back before averaging, which moves the bands LB
            // bars to the right of the data they summarize.
            FormulaData shiftedHigh = REF(HIGH, LB);
            shiftedHigh.Name = "RH";
            FormulaData shiftedLow = REF(LOW, LB);
            shiftedLow.Name = "RL";

            // With N = 6 and LB = 4, the high band at bar t averages the highs of bars t-4 through
            // t-9. Each high is at least its bar's low, so the high band never falls below the low
            // band.
            FormulaData highBand = MA(shiftedHigh, N);
            highBand.Name = "HBand";
            highBand.SetAttrs("Width2,colorgreen");
            FormulaData lowBand = MA(shiftedLow, N);
            lowBand.Name = "LBand";
            lowBand.SetAttrs("Width2,colorred");

            // The condition is the constant 1, so the gap between the two bands is shaded on every
            // bar. The fills in DALDARA_DM_MAs, by contrast, switch with a comparison.
            FormulaData bandFill = FILLRGN(1, lowBand, highBand);
            bandFill.SetAttrs("Brush#200000C0");
            SETTEXTVISIBLE(highBand, false);
            SETTEXTVISIBLE(lowBand, false);

            // An unchanged close counts as up. closeUp and closeDown are exact complements, so
            // each band zone maps to one hollow series and one solid series.
            FormulaData closeUp = CLOSE >= REF(CLOSE, 1);
            closeUp.Name = "Closeup";
            FormulaData closeDown = CLOSE < REF(CLOSE, 1);
            closeDown.Name = "CloseDn";

            // DALDARA is compared exactly to 1, so 0 or any other value turns every condition false
            // and no bar is colored. A close exactly equal to either band matches none of the six
            // cases and stays uncolored.
            FormulaData[] bars =
            {
                ColorBar((DALDARA == 1) & highBand < CLOSE & closeUp, "AA1", "width2,MONOSTOCK,BRUSHWhite,COLORBlue"),
                ColorBar((DALDARA == 1) & highBand < CLOSE & closeDown, "AA2", "width2,MONOSTOCK,BRUSHBlue,COLORBlue"),
                ColorBar((DALDARA == 1) & lowBand > CLOSE & closeUp, "AA3", "width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"),
                ColorBar((DALDARA == 1) & lowBand > CLOSE & closeDown, "AA4", "width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"),
                ColorBar((DALDARA == 1) & highBand > CLOSE & lowBand < CLOSE & closeUp, "AA5", "width2,MONOSTOCK,BRUSHWhite,COLORGold"),
                ColorBar((DALDARA == 1) & highBand > CLOSE & lowBand < CLOSE & closeDown, "AA6", "width2,MONOSTOCK,BRUSHGold,COLORGold"),
            };

            // Hides the text of every colored series, the same way as for the two band lines.
            foreach (FormulaData bar in bars)
            {
                SETTEXTVISIBLE(bar, false);
            }

            var results = new List<FormulaData> { highBand, lowBand, bandFill };
            results.AddRange(bars);
            return new FormulaPackage(results.ToArray(), "");
        }

        public override string LongName
        {
            get { return "64HL Bands"; }
        }

        public override string Description
        {
            get
            {
                // The settings described here must stay in step with the DALDARA == 1 test in Run.
                return "64 High Low Bands were developed by Tom Joseph for Advanced Get software\n\na 6 period bands of the High and Low offset by 4 periods to the Right\n\nDALDARA =1 colors the bars according to the strategy\nDALDARA = 0 turns the coloring off\n Hollow bars are up bars, Solid bars are Down Bars\nBlue bars are Bullish, Darl Red Bars are Bearish, Yellow bars are when the Close is in the bands\n\n";
            }
        }
    }

    /// <summary>
    /// Draws one EMA and three SMAs of the close, with fills between neighboring lines. DALDARA from 1
    /// to 10 picks which pair colors the bars, and 0 turns coloring off.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_DM_MAs : FormulaBase
    {
        /// <summary>
        /// Each field holds an averaging length with the same name as its parameter. DALDARA
        /// selects one of ten comparison modes, and 0 means no coloring.
        /// </summary>
        public double EMA1;
        public double SMA2;
        public double SMA3;
        public double SMA4;
        public double DALDARA;

        public DALDARA_DM_MAs()
        {
            AddParam("EMA1", "8", "0", "100", "", FormulaParamType.Double);
            AddParam("SMA2", "20", "0", "100", "", FormulaParamType.Double);
            AddParam("SMA3", "50", "0", "100", "", FormulaParamType.Double);
            AddParam("SMA4", "200", "0", "200", "", FormulaParamType.Double);
            AddParam("DALDARA", "1", "0", "10", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Works the same way as the helper in DALDARA_AG_64HL_Bands_Adjustable: the bar is kept
        /// where the condition holds and replaced by NaN elsewhere.
        /// </summary>
        private FormulaData ColorBar(FormulaData condition, string name, string attrs)
        {
            FormulaData bar = IF(condition, STOCK, double.NaN);
            bar.Name = name;
            bar.SetAttrs(attrs);
            return bar;
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // MA1 is exponential and MA2 to MA4 are simple averages of the close. Their default
            // lengths of 8, 20, 50 and 200 run from fastest to slowest.
            FormulaData ma1 = EMA(C, EMA1);
            ma1.Name = "MA1";
            ma1.SetAttrs("colorred,width2");
            FormulaData ma2 = MA(C, SMA2);
            ma2.Name = "MA2";
            ma2.SetAttrs("colorgreen,width2");
            FormulaData ma3 = MA(C, SMA3);
            ma3.Name = "MA3";
            ma3.SetAttrs("colormagenta,width2");
            FormulaData ma4 = MA(C, SMA4);
            ma4.Name = "MA4";
            ma4.SetAttrs("colorcyan,width2");

            // Each neighboring pair has two fills with opposite conditions, and the larger line is
            // always passed first. Where two averages are exactly equal, neither fill of that pair
            // is drawn.
            FormulaData fill12Up = FILLRGN(ma1 > ma2, ma1, ma2);
            fill12Up.SetAttrs("ExtendLR,Brush#3000FF00");
            FormulaData fill12Down = FILLRGN(ma2 > ma1, ma2, ma1);
            fill12Down.SetAttrs("ExtendLR,Brush#50008000");
            FormulaData fill23Up = FILLRGN(ma2 > ma3, ma2, ma3);
            fill23Up.SetAttrs("ExtendLR,Brush#30FA8072");
            FormulaData fill23Down = FILLRGN(ma2 < ma3, ma3, ma2);
            fill23Down.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData fill34Up = FILLRGN(ma3 > ma4, ma3, ma4);
            fill34Up.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData fill34Down = FILLRGN(ma3 < ma4, ma4, ma3);
            fill34Down.SetAttrs("ExtendLR,Brush#504169E1");

            SETTEXTVISIBLE(ma1, false);
            SETTEXTVISIBLE(ma2, false);
            SETTEXTVISIBLE(ma3, false);
            SETTEXTVISIBLE(ma4, false);

            // Same up/down split as the band indicator: a close equal to the previous one is drawn
            // as an up bar.
            FormulaData closeUp = CLOSE >= REF(CLOSE, 1);
            closeUp.Name = "Closeup";
            FormulaData closeDown = CLOSE < REF(CLOSE, 1);
            closeDown.Name = "CloseDn";

            // For coloring mode i + 1, the bar is bullish while the first line is below the second
            // and bearish while it is above.
            FormulaData[][] comparisons =
            {
                new[] { ma1, CLOSE },
                new[] { ma2, CLOSE },
                new[] { ma3, CLOSE },
                new[] { ma4, CLOSE },
                new[] { ma2, ma1 },
                new[] { ma3, ma1 },
                new[] { ma4, ma1 },
                new[] { ma3, ma2 },
                new[] { ma4, ma2 },
                new[] { ma4, ma3 },
            };

            var bars = new List<FormulaData>();
            // Each mode adds four series, giving forty in all across the ten rows.
            for (int i = 0; i < comparisons.Length; i++)
            {
                // The row position sets the DALDARA value, so reordering the table changes what each
                // setting means and breaks the list in Description. A fractional DALDARA such as 1.5
                // matches no row.
                double mode = i + 1;
                FormulaData lower = comparisons[i][0];
                FormulaData upper = comparisons[i][1];

                // bars.Count is read before each Add, so names run without gaps from AA1 to AA40.
                // For example, i = 2 (DALDARA = 3, MA3 against the close) produces AA9 to AA12.
                // When the two compared values are equal, none of the four series matches.
                bars.Add(ColorBar((DALDARA == mode) & lower < upper & closeUp, "AA" + (bars.Count + 1), "width2,MONOSTOCK,BRUSHWhite,COLORBlue"));
                bars.Add(ColorBar((DALDARA == mode) & lower < upper & closeDown, "AA" + (bars.Count + 1), "width2,MONOSTOCK,BRUSHBlue,COLORBlue"));
                bars.Add(ColorBar((DALDARA == mode) & lower > upper & closeUp, "AA" + (bars.Count + 1), "width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"));
                bars.Add(ColorBar((DALDARA == mode) & lower > upper & closeDown, "AA" + (bars.Count + 1), "width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"));
            }

            foreach (FormulaData bar in bars)
            {
                SETTEXTVISIBLE(bar, false);
            }

            // The lines and fills come first, and the forty bar series are appended after them.
            var results = new List<FormulaData>
            {
                ma1, ma2, ma3, ma4,
                fill12Up, fill12Down, fill23Up, fill23Down, fill34Up, fill34Down
            };
            results.AddRange(bars);
            return new FormulaPackage(results.ToArray(), "");
        }

        public override string LongName
        {
            get { return "Price"; }
        }

        public override string Description
        {
            get
            {
                // The numbered settings here follow the row order of the comparisons table in Run.
                // Changing either one without the other makes the text describe the wrong mode.
                return "4 MA's Lighter Colors are Bullish, Darker colors are Bearish\nHollow bars are Up bars, Solid bars are Down Bars\nBlue bars are Bullish, Dark Red Bars are Bearish\n\nDALDARA = 0 turns off coloring\nDALDARA = 1, Close vs MA1\nDALDARA = 2, Close vs MA2\nDALDARA = 3, Close vs MA3\nDALDARA = 4, Close vs MA4\n\nDALDARA = 5, MA1 vs MA2\nDALDARA = 6, MA1 vs MA3\nDALDARA = 7, MA1 vs MA4\n\nDALDARA = 8, MA2 vs MA3\nDALDARA = 9, MA2 vs MA4\n\nDALDARA = 10, MA3 vs MA4\n";
            }
        }
    }
}
