/*
 * Classifies each bar's trend as up, down or neutral by comparing the close with a 25-bar average
 * of the close shifted five bars back, and exposes the result either as one plotted series or as
 * an event. Three formula classes share the same calculation, and each repeats it in full inside
 * Run. The first returns the -1/0/1 trend series D itself. The Long and Short variants derive a
 * single event from D that marks where it turns fully up or fully down. Each Run gives the data
 * provider to the base class before building any series, and all three carry the same fixed help
 * text in Description.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Plotted trend series: D is 1 on bullish bars, -1 on bearish bars and 0 otherwise. The
    /// constructor registers no parameters, so the 5, 25, 1.05 and 0.995 constants are fixed in
    /// code.
    /// </summary>
    [UserCategory("HK")]
    public class HK_DiNapoli_Trend_Analysis : FormulaBase
    {
        public HK_DiNapoli_Trend_Analysis()
        {
        }

        /// <summary>
        /// Builds D from two conditions, each of which must hold on both the current and the
        /// previous bar, then returns D as the package's only series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series expression is built, the same order every Run in these
            // files follows.
            base.DataProvider = DP;
            FormulaData _Bullish, _Bearish, _D;
            // Bullish needs the close above 1.05 times the shifted average on this bar, and the
            // previous close above 1.05 times the previous bar's shifted average. Example:
            // averages of 100 now and 98 before, with closes of 106 and 103.5, give 106 > 105 and
            // 103.5 > 102.9, so the bar is bullish. A previous close of 102 would leave it not
            // bullish even though today's close clears the line.
            _Bullish = C > MA(REF(C, 5), 25) * 1.05 & REF(C, 1) > REF(MA(REF(C, 5), 25), 1) * 1.05;
            _Bullish.Name = "Bullish";
            // Bearish mirrors this with a 0.995 factor, so with an average of 100 the close must
            // fall below 99.5 on both bars. Closes between 0.995 and 1.05 times the average
            // satisfy neither condition.
            _Bearish = C < MA(REF(C, 5), 25) * .995 & REF(C, 1) < REF(MA(REF(C, 5), 25), 1) * .995;
            _Bearish.Name = "Bearish";
            // Bullish is tested first, so it would win if both held. With a positive average they
            // cannot both hold, since 1.05 times it always exceeds 0.995 times it. A bar where a
            // condition holds on only one of its two bars lands in the 0 branch.
            _D = IF(_Bullish, 1, IF(_Bearish, -1, 0));
            _D.Name = "D";
            _D.SetAttrs("colorstick");
            // Bullish and Bearish are named, but only D is handed back in the package.
            return new FormulaPackage(new FormulaData[] { _D });
        }

        public override string LongName
        {
            get
            {
                return "System";
            }
        }

        /// <summary>
        /// The help text is built from verbatim literals. Each literal ends with a line break and
        /// each following newline-only literal adds another, leaving a blank line between
        /// paragraphs. The same text appears unchanged in all three classes.
        /// </summary>
        public override string Description
        {
            get
            {
                return @"This expert advisor is intended to help DiNapoli traders determine the trend. 
" + @"
" +
@"The time-frame of the trend is determined by the time-frame of the chart you are looking at. If you apply this Expert Advisor to a daily chart, it will show the daily trend. If you apply it to a weekly chart, it will show a weekly trend, etc.
" + @"
" +
@"If the price bar is colored RED, the trend for that bar is DOWN, if the price bar is colored BLUE, the trend is UP. A BLACK bar signifies a NEUTRAL or QUESTIONABLE trend. 
" + @"
" +
@"How do you use this information? A detailed and more complete description is contained in chapters 4 and 5 of ""Trading With DiNapoli Levels"". Only a very basic description can be provided here. Once the trend is known, you trade in the direction of trend, in a lower time-frame.  For example, if the monthly trend is up, the trade in the direction using the weekly or daily chart.   Look out for Directional Patterns (not part of this study), which will allow you to anticipate a change in trend before the trend changes. Also, ""Neutral or Questionable"" bars are often excellant trading opportunities in the lower time-frame, as these are areas where price usually changes direction. Directional Patterns often occur near these ""Neutral or Questionable"" trend areas.  
" + @"
" +
@"For more details about DiNapoli techniques, visit Joe DiNapoli's web pages at www.FibTrader.Com
" + @"
" +
@"This is not a mechanical system. Instead, this trend deliniation technique is a basic tool used to provide context for DiNapoli traders who use the leading indicators as described in the book.
" + @"
" +
@"This Expert Advisor was created from rules published in the book ""Trading With DiNapoli Levels"", by Joe DiNapoli, published by Coast Investment Software Inc. Sarasota Florida, phone 1-941-346 3801
" + @"
" +
@"Creating this Expert Advisor requires that we conform to mathematical and programming constraints which do not precisely mirror the strategies represented in the book.
" + @"
" +
@"
" +
@"This commentary is not a recommendation to buy or sell, but rather a guideline to interpreting the specified indicators.  This information should only be used by investors who are aware of the risk inherent in securities trading.  Coast Investment Software Inc., Joe DiNapoli, or Equis  accepts no liability whatsoever for any loss arising from any use of this expert or its contents.
" + @"
";
            }
        }
    }

    /// <summary>
    /// Event variant for up turns. It recomputes D exactly as the plotted class does and returns
    /// only the crossing series, so a change to the thresholds must be copied into all three
    /// classes to keep the events aligned with the plotted D.
    /// </summary>
    [UserCategory("HK")]
    public class HK_DiNapoli_Trend_Analysis_Long : FormulaBase
    {
        public HK_DiNapoli_Trend_Analysis_Long()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData _Bullish, _Bearish, _D, _E;
            _Bullish = C > MA(REF(C, 5), 25) * 1.05 & REF(C, 1) > REF(MA(REF(C, 5), 25), 1) * 1.05;
            _Bullish.Name = "Bullish";
            _Bearish = C < MA(REF(C, 5), 25) * .995 & REF(C, 1) < REF(MA(REF(C, 5), 25), 1) * .995;
            _Bearish.Name = "Bearish";
            _D = IF(_Bullish, 1, IF(_Bearish, -1, 0));
            _D.Name = "D";
            _D.SetAttrs("colorstick");
            // D only takes -1, 0 or 1, so the 0.5 level lies between 0 and 1. It is crossed upward
            // only on a move into 1, whether from 0 or straight from -1; moves between -1 and 0
            // never reach it.
            _E = CROSSABOVE(_D, 0.5);
            _E.Name = "Event";
            _E.SetAttrs("ColorGreen");
            // D is computed only to feed the crossing test; the package carries the event alone.
            return new FormulaPackage(new FormulaData[] { _E });
        }

        /// <summary>
        /// Both event classes return this same label, so it does not tell Long from Short.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return @"This expert advisor is intended to help DiNapoli traders determine the trend. 
" + @"
" +
@"The time-frame of the trend is determined by the time-frame of the chart you are looking at. If you apply this Expert Advisor to a daily chart, it will show the daily trend. If you apply it to a weekly chart, it will show a weekly trend, etc.
" + @"
" +
@"If the price bar is colored RED, the trend for that bar is DOWN, if the price bar is colored BLUE, the trend is UP. A BLACK bar signifies a NEUTRAL or QUESTIONABLE trend. 
" + @"
" +
@"How do you use this information? A detailed and more complete description is contained in chapters 4 and 5 of ""Trading With DiNapoli Levels"". Only a very basic description can be provided here. Once the trend is known, you trade in the direction of trend, in a lower time-frame.  For example, if the monthly trend is up, the trade in the direction using the weekly or daily chart.   Look out for Directional Patterns (not part of this study), which will allow you to anticipate a change in trend before the trend changes. Also, ""Neutral or Questionable"" bars are often excellant trading opportunities in the lower time-frame, as these are areas where price usually changes direction. Directional Patterns often occur near these ""Neutral or Questionable"" trend areas.  
" + @"
" +
@"For more details about DiNapoli techniques, visit Joe DiNapoli's web pages at www.FibTrader.Com
" + @"
" +
@"This is not a mechanical system. Instead, this trend deliniation technique is a basic tool used to provide context for DiNapoli traders who use the leading indicators as described in the book.
" + @"
" +
@"This Expert Advisor was created from rules published in the book ""Trading With DiNapoli Levels"", by Joe DiNapoli, published by Coast Investment Software Inc. Sarasota Florida, phone 1-941-346 3801
" + @"
" +
@"Creating this Expert Advisor requires that we conform to mathematical and programming constraints which do not precisely mirror the strategies represented in the book.
" + @"
" +
@"
" +
@"This commentary is not a recommendation to buy or sell, but rather a guideline to interpreting the specified indicators.  This information should only be used by investors who are aware of the risk inherent in securities trading.  Coast Investment Software Inc., Joe DiNapoli, or Equis  accepts no liability whatsoever for any loss arising from any use of this expert or its contents.
" + @"
";
            }
        }
    }

    /// <summary>
    /// Event variant for down turns. It is identical to the Long class except for the crossing test
    /// and the event colour.
    /// </summary>
    [UserCategory("HK")]
    public class HK_DiNapoli_Trend_Analysis_Short : FormulaBase
    {
        public HK_DiNapoli_Trend_Analysis_Short()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData _Bullish, _Bearish, _D, _E;
            _Bullish = C > MA(REF(C, 5), 25) * 1.05 & REF(C, 1) > REF(MA(REF(C, 5), 25), 1) * 1.05;
            _Bullish.Name = "Bullish";
            _Bearish = C < MA(REF(C, 5), 25) * .995 & REF(C, 1) < REF(MA(REF(C, 5), 25), 1) * .995;
            _Bearish.Name = "Bearish";
            _D = IF(_Bullish, 1, IF(_Bearish, -1, 0));
            _D.Name = "D";
            _D.SetAttrs("colorstick");
            // The -0.5 level sits between -1 and 0, so the event marks a move into -1 from either
            // 0 or 1, the mirror of the Long class's 0.5 test.
            _E = CROSSBELOW(_D, -.5);
            _E.Name = "Event";
            _E.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { _E });
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return @"This expert advisor is intended to help DiNapoli traders determine the trend. 
" + @"
" +
@"The time-frame of the trend is determined by the time-frame of the chart you are looking at. If you apply this Expert Advisor to a daily chart, it will show the daily trend. If you apply it to a weekly chart, it will show a weekly trend, etc.
" + @"
" +
@"If the price bar is colored RED, the trend for that bar is DOWN, if the price bar is colored BLUE, the trend is UP. A BLACK bar signifies a NEUTRAL or QUESTIONABLE trend. 
" + @"
" +
@"How do you use this information? A detailed and more complete description is contained in chapters 4 and 5 of ""Trading With DiNapoli Levels"". Only a very basic description can be provided here. Once the trend is known, you trade in the direction of trend, in a lower time-frame.  For example, if the monthly trend is up, the trade in the direction using the weekly or daily chart.   Look out for Directional Patterns (not part of this study), which will allow you to anticipate a change in trend before the trend changes. Also, ""Neutral or Questionable"" bars are often excellant trading opportunities in the lower time-frame, as these are areas where price usually changes direction. Directional Patterns often occur near these ""Neutral or Questionable"" trend areas.  
" + @"
" +
@"For more details about DiNapoli techniques, visit Joe DiNapoli's web pages at www.FibTrader.Com
" + @"
" +
@"This is not a mechanical system. Instead, this trend deliniation technique is a basic tool used to provide context for DiNapoli traders who use the leading indicators as described in the book.
" + @"
" +
@"This Expert Advisor was created from rules published in the book ""Trading With DiNapoli Levels"", by Joe DiNapoli, published by Coast Investment Software Inc. Sarasota Florida, phone 1-941-346 3801
" + @"
" +
@"Creating this Expert Advisor requires that we conform to mathematical and programming constraints which do not precisely mirror the strategies represented in the book.
" + @"
" +
@"
" +
@"This commentary is not a recommendation to buy or sell, but rather a guideline to interpreting the specified indicators.  This information should only be used by investors who are aware of the risk inherent in securities trading.  Coast Investment Software Inc., Joe DiNapoli, or Equis  accepts no liability whatsoever for any loss arising from any use of this expert or its contents.
" + @"
";
            }
        }
    }
}
