/*
 * Builds a ten-row strip chart of breakout states from bar highs, lows and closes, plus a summed
 * score. For each lookback from 2 to 11 bars it forms a pair of trailing levels from the highest
 * high and lowest low of that many bars. It flags when the close crosses above or below those
 * levels and keeps a long flag for whichever crossing happened more recently. The ten flags are
 * summed into Total on a 0 to 100 scale, with a 3-bar average and a 50 reference line, and each
 * flag also fills its own 10-unit strip between fixed band levels. Everything is computed in one
 * pass of Run and returned as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_2_Thru_11_Day_Range_Switch : FormulaBase
    {
        public HK_Oracle_Bands_PS_2_Thru_11_Day_Range_Switch()
        {
        }

        /// <summary>
        /// Builds every series from the bars in DP and returns only the plotted ones. Apart from
        /// the provider assignment, nothing is stored on the instance: all values are locals that
        /// are computed afresh on each call.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This has to come before the expressions below, which read the bars of DP through the
            // inherited C, H and L.
            DataProvider = DP;

            // This is the two-bar trailing level for the upside test. MAX(H,REF(H,1)) is the
            // higher high of this bar and the one before, and wrapping it in REF(...,1) moves that
            // one bar back, so the close is compared with the highest high of bars 1 and 2 back.
            // Example: highs of 12 and 10 on those bars and a close of 13 give 13 > 12, so D1
            // drops to the lower of this bar's and the previous bar's low. Otherwise D1 holds the
            // two-bar high.
            FormulaData D1 = IF( (C > REF(MAX(H,REF(H,1)),1)) , MIN(L,REF(L,1)) , MAX(H,REF(H,1)) ) ;
            D1.Name = "D1" ;
            // This mirrors D1 for the downside. If the close is below the lowest low of bars 1 and
            // 2 back, D2 jumps to the two-bar high; otherwise it holds the two-bar low.
            FormulaData D2 = IF( (C < REF(MIN(L,REF(L,1)),1)) , MAX(H,REF(H,1)) , MIN(L,REF(L,1)) ) ;
            D2.Name = "D2" ;

            // Set on bars where the close crosses upward through D1.
            FormulaData A2 = CROSS(C,D1) ;
            A2.Name = "A2" ;
            // The arguments are reversed, so this is set where D2 crosses above the close, that
            // is, where the close falls through D2.
            FormulaData B2 = CROSS(D2,C) ;
            B2.Name = "B2" ;
            // True when the upward crossing is more recent than the downward one, so the flag
            // stays set from an A2 bar until the next B2 bar. Example: A2 three bars ago and B2
            // eight bars ago give 3 < 8, so Long2 is set. Later code tests Long2 against 1 and 0
            // and sums it, so it is used as a 0 or 1 value.
            FormulaData Long2 = BARSSINCE(A2) < BARSSINCE(B2) ;
            Long2.Name = "Long2" ;
            Long2.SetAttrs("ColorGreen") ;
            // This is the reverse comparison. When both bar counts are equal, neither Long2 nor
            // Short2 is set.
            FormulaData Short2 = BARSSINCE(A2) > BARSSINCE(B2) ;
            Short2.Name = "Short2" ;
            Short2.SetAttrs("ColorRed") ;

            // Same construction over three bars: the extremes now include REF(H,2) and REF(L,2),
            // and the upside test compares the close with the highest high of bars 1 to 3 back.
            // Each following block adds one more REF term, so block n uses an n-bar window.
            FormulaData D3 = IF( (C > REF(MAX(H,MAX(REF(H,1),REF(H,2))),1)) , MIN(L,MIN(REF(L,1),REF(L,2))) , MAX(H,MAX(REF(H,1),REF(H,2))) ) ;
            D3.Name = "D3" ;
            // Downside counterpart over three bars: a close below the lowest low of bars 1 to 3
            // back moves D4 to the three-bar high.
            FormulaData D4 = IF( (C < REF(MIN(L,MIN(REF(L,1),REF(L,2))),1)) , MAX(H,MAX(REF(H,1),REF(H,2))) , MIN(L,MIN(REF(L,1),REF(L,2))) ) ;
            D4.Name = "D4" ;

            FormulaData A3 = CROSS(C,D3) ;
            A3.Name = "A3" ;
            FormulaData B3 = CROSS(D4,C) ;
            B3.Name = "B3" ;
            // Long3 and every later LongN follow the same more-recent-crossing rule as Long2, each
            // with its own A and B pair.
            FormulaData Long3 = BARSSINCE(A3) < BARSSINCE(B3) ;
            Long3.Name = "Long3" ;
            Long3.SetAttrs("ColorGreen") ;
            FormulaData Short3 = BARSSINCE(A3) > BARSSINCE(B3) ;
            Short3.Name = "Short3" ;
            Short3.SetAttrs("ColorRed") ;

            // Four-bar window. The levels span offsets 0 to 3 and the breakout tests span offsets
            // 1 to 4.
            FormulaData D5 = IF( (C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),REF(H,3)))),1)) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),REF(L,3)))) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),REF(H,3)))) ) ;
            D5.Name = "D5" ;
            FormulaData D6 = IF( (C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),REF(L,3)))),1)) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),REF(H,3)))) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),REF(L,3)))) ) ;
            D6.Name = "D6" ;

            FormulaData A4 = CROSS(C,D5) ;
            A4.Name = "A4" ;
            FormulaData B4 = CROSS(D6,C) ;
            B4.Name = "B4" ;
            FormulaData Long4 = BARSSINCE(A4) < BARSSINCE(B4) ;
            Long4.Name = "Long4" ;
            Long4.SetAttrs("ColorGreen") ;
            FormulaData Short4 = BARSSINCE(A4) > BARSSINCE(B4) ;
            Short4.Name = "Short4" ;
            Short4.SetAttrs("ColorRed") ;

            // Five-bar window. The levels span offsets 0 to 4 and the breakout tests span offsets
            // 1 to 5.
            FormulaData D7 = IF( (C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))),1)) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))) ) ;
            D7.Name = "D7" ;
            FormulaData D8 = IF( (C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))),1)) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))) ) ;
            D8.Name = "D8" ;

            FormulaData A5 = CROSS(C,D7) ;
            A5.Name = "A5" ;
            FormulaData B5 = CROSS(D8,C) ;
            B5.Name = "B5" ;
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5) ;
            Long5.Name = "Long5" ;
            Long5.SetAttrs("ColorGreen") ;
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5) ;
            Short5.Name = "Short5" ;
            Short5.SetAttrs("ColorRed") ;

            // Six-bar window. The levels span offsets 0 to 5 and the breakout tests span offsets 1
            // to 6.
            FormulaData D9 = IF( (C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),REF(H,5)))))),1)) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),REF(L,5)))))) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),REF(H,5)))))) ) ;
            D9.Name = "D9" ;
            FormulaData D10 = IF( (C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),REF(L,5)))))),1)) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),REF(H,5)))))) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),REF(L,5)))))) ) ;
            D10.Name = "D10" ;

            FormulaData A6 = CROSS(C,D9) ;
            A6.Name = "A6" ;
            FormulaData B6 = CROSS(D10,C) ;
            B6.Name = "B6" ;
            FormulaData Long6 = BARSSINCE(A6) < BARSSINCE(B6) ;
            Long6.Name = "Long6" ;
            Long6.SetAttrs("ColorGreen") ;
            FormulaData Short6 = BARSSINCE(A6) > BARSSINCE(B6) ;
            Short6.Name = "Short6" ;
            Short6.SetAttrs("ColorRed") ;

            // Seven-bar window. The levels span offsets 0 to 6 and the breakout tests span offsets
            // 1 to 7.
            FormulaData D11 = IF( (C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),REF(H,6))))))),1)) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),REF(L,6))))))) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),REF(H,6))))))) ) ;
            D11.Name = "D11" ;
            FormulaData D12 = IF( (C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),REF(L,6))))))),1)) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),REF(H,6))))))) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),REF(L,6))))))) ) ;
            D12.Name = "D12" ;

            FormulaData A7 = CROSS(C,D11) ;
            A7.Name = "A7" ;
            FormulaData B7 = CROSS(D12,C) ;
            B7.Name = "B7" ;
            FormulaData Long7 = BARSSINCE(A7) < BARSSINCE(B7) ;
            Long7.Name = "Long7" ;
            Long7.SetAttrs("ColorGreen") ;
            FormulaData Short7 = BARSSINCE(A7) > BARSSINCE(B7) ;
            Short7.Name = "Short7" ;
            Short7.SetAttrs("ColorRed") ;

            // Eight-bar window. The levels span offsets 0 to 7 and the breakout tests span offsets
            // 1 to 8.
            FormulaData D13 = IF( (C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),REF(H,7)))))))),1)) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),REF(L,7)))))))) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),REF(H,7)))))))) ) ;
            D13.Name = "D13" ;
            FormulaData D14 = IF( (C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),REF(L,7)))))))),1)) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),REF(H,7)))))))) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),REF(L,7)))))))) ) ;
            D14.Name = "D14" ;

            FormulaData A8 = CROSS(C,D13) ;
            A8.Name = "A8" ;
            FormulaData B8 = CROSS(D14,C) ;
            B8.Name = "B8" ;
            FormulaData Long8 = BARSSINCE(A8) < BARSSINCE(B8) ;
            Long8.Name = "Long8" ;
            Long8.SetAttrs("ColorGreen") ;
            FormulaData Short8 = BARSSINCE(A8) > BARSSINCE(B8) ;
            Short8.Name = "Short8" ;
            Short8.SetAttrs("ColorRed") ;

            // Nine-bar window. The levels span offsets 0 to 8 and the breakout tests span offsets
            // 1 to 9.
            FormulaData D15 = IF( (C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),REF(H,8))))))))),1)) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),REF(L,8))))))))) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),REF(H,8))))))))) ) ;
            D15.Name = "D15" ;
            FormulaData D16 = IF( (C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),REF(L,8))))))))),1)) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),REF(H,8))))))))) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),REF(L,8))))))))) ) ;
            D16.Name = "D16" ;

            FormulaData A9 = CROSS(C,D15) ;
            A9.Name = "A9" ;
            FormulaData B9 = CROSS(D16,C) ;
            B9.Name = "B9" ;
            FormulaData Long9 = BARSSINCE(A9) < BARSSINCE(B9) ;
            Long9.Name = "Long9" ;
            Long9.SetAttrs("ColorGreen") ;
            FormulaData Short9 = BARSSINCE(A9) > BARSSINCE(B9) ;
            Short9.Name = "Short9" ;
            Short9.SetAttrs("ColorRed") ;

            // Ten-bar window. The levels span offsets 0 to 9 and the breakout tests span offsets 1
            // to 10.
            FormulaData D17 = IF( (C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),REF(H,9)))))))))),1)) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),REF(L,9)))))))))) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),REF(H,9)))))))))) ) ;
            D17.Name = "D17" ;
            FormulaData D18 = IF( (C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),REF(L,9)))))))))),1)) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),REF(H,9)))))))))) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),REF(L,9)))))))))) ) ;
            D18.Name = "D18" ;

            FormulaData A10 = CROSS(C,D17) ;
            A10.Name = "A10" ;
            FormulaData B10 = CROSS(D18,C) ;
            B10.Name = "B10" ;
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10) ;
            Long10.Name = "Long10" ;
            Long10.SetAttrs("ColorGreen") ;
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10) ;
            Short10.Name = "Short10" ;
            Short10.SetAttrs("ColorRed") ;

            // Eleven-bar window, the longest. The levels span offsets 0 to 10 and the breakout
            // tests span offsets 1 to 11. Adding another lookback means another block here and
            // another term in Total.
            FormulaData D19 = IF( (C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10))))))))))),1)) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10))))))))))) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10))))))))))) ) ;
            D19.Name = "D19" ;
            FormulaData D20 = IF( (C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10))))))))))),1)) , MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10))))))))))) , MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10))))))))))) ) ;
            D20.Name = "D20" ;

            FormulaData A11 = CROSS(C,D19) ;
            A11.Name = "A11" ;
            FormulaData B11 = CROSS(D20,C) ;
            B11.Name = "B11" ;
            FormulaData Long11 = BARSSINCE(A11) < BARSSINCE(B11) ;
            Long11.Name = "Long11" ;
            Long11.SetAttrs("ColorGreen") ;
            FormulaData Short11 = BARSSINCE(A11) > BARSSINCE(B11) ;
            Short11.Name = "Short11" ;
            Short11.SetAttrs("ColorRed") ;

            // Total is the sum of the ten long flags scaled by 10. It runs from 0, when no flag is
            // set, to 100, when all ten are long. Example: Long2 to Long8 set and Long9 to Long11
            // clear give 7 * 10 = 70.
            FormulaData Total = (Long2+Long3+Long4+Long5+Long6+Long7+Long8+Long9+Long10+Long11)*10 ;
            Total.Name = "Total" ;
            Total.SetAttrs("Width2,ColorBlack") ;
            // A three-bar moving average of Total that damps single-bar flips. Example: 60, 70 and
            // 80 average to 70.
            FormulaData TotalA = MA(Total,3) ;
            TotalA.Name = "TotalA" ;
            TotalA.SetAttrs( "Width2,ColorRed" ) ;
            // A constant 50 reference line. Total reaches exactly this value when five of the ten
            // flags are long.
            FormulaData nineteennine = 50 ;
            nineteennine.SetAttrs(" Color#FF000000,Width2,Label50") ;
            // width, lowest and highest only feed BandWidth and the bands below. Changing any of
            // them moves the strips relative to the 0 to 100 range of Total.
            FormulaData width = 11 ;
            width.Name = "width" ;
            FormulaData lowest = 0 ;
            lowest.Name = "lowest" ;
            FormulaData highest = 110 ;
            highest.Name = "highest" ;
            // (110 - 0) / 11 = 10, so each strip is 10 units tall.
            FormulaData BandWidth = (highest - lowest) / width ;
            BandWidth.Name = "BandWidth" ;
            // Each band steps down one BandWidth from the previous one: band1 = 100, band2 = 90,
            // and so on down to band11 = 0. That gives ten 10-unit strips, one per flag, on the
            // same scale as Total.
            FormulaData band1 = highest - BandWidth ;
            band1.Name = "band1" ;
            band1.SetAttrs("Width2,ColorBlack") ;
            FormulaData band2 = band1 - BandWidth ;
            band2.Name = "band2" ;
            band2.SetAttrs("Width2,ColorBlack") ;
            FormulaData band3 = band2 - BandWidth ;
            band3.Name = "band3" ;
            band3.SetAttrs("Width2,ColorBlack") ;
            FormulaData band4 = band3 - BandWidth ;
            band4.Name = "band4" ;
            band4.SetAttrs("Width2,ColorBlack") ;
            FormulaData band5 = band4 - BandWidth ;
            band5.Name = "band5" ;
            band5.SetAttrs("Width2,ColorBlack") ;
            FormulaData band6 = band5 - BandWidth ;
            band6.Name = "band6" ;
            band6.SetAttrs("Width2,ColorBlack") ;
            FormulaData band7 = band6 - BandWidth ;
            band7.Name = "band7" ;
            band7.SetAttrs("Width2,ColorBlack") ;
            FormulaData band8 = band7 - BandWidth ;
            band8.Name = "band8" ;
            band8.SetAttrs("Width2,ColorBlack") ;
            FormulaData band9 = band8 - BandWidth ;
            band9.Name = "band9" ;
            band9.SetAttrs("Width2,ColorBlack") ;
            FormulaData band10 = band9 - BandWidth ;
            band10.Name = "band10" ;
            band10.SetAttrs("Width2,ColorBlack") ;
            FormulaData band11 = band10 - BandWidth ;
            band11.Name = "band11" ;
            band11.SetAttrs("Width2,ColorBlack") ;
            // The Long11 strip is the top row, between band1 (100) and band2 (90). Shorter
            // lookbacks sit lower, and Long2 takes the bottom strip. When Long11 is 1, track1 is
            // the upper edge and track2 the lower; otherwise the two swap. Either way the pair
            // bounds the same strip.
            FormulaData track1_Long11 = IF( Long11 == 1, band1, band2) ;
            track1_Long11.Name = "track1_Long11" ;
            track1_Long11.SetAttrs("width2, ColorBlack") ;
            FormulaData track2_Long11 = IF( Long11 == 1, band2, band1) ;
            track2_Long11.Name = "track2_Long11" ;
            track2_Long11.SetAttrs(" width2, ColorBlack") ;
            // Fills between the two tracks on bars where Long11 is 1. rgn_short11 fills the same
            // strip, with its own brush, on bars where Long11 is 0, so each bar whose flag is 0 or
            // 1 gets one of the two fills.
            FormulaData rgn_long11 = FILLRGN( (Long11 == 1) , track1_Long11, track2_Long11 ) ;
            rgn_long11.SetAttrs("Brush#70008000") ;
            FormulaData rgn_short11 = FILLRGN( (Long11 == 0) , track1_Long11, track2_Long11 ) ;
            rgn_short11.SetAttrs("Brush#70800000") ;
            // Same pattern one row down: Long10 fills the strip between band2 (90) and band3 (80).
            FormulaData track1_Long10 = IF( Long10 == 1, band2, band3) ;
            track1_Long10.Name = "track1_Long10" ;
            track1_Long10.SetAttrs(" width2, ColorBlack") ;
            FormulaData track2_Long10 = IF( Long10 == 1, band3, band2) ;
            track2_Long10.Name = "track2_Long10" ;
            track2_Long10.SetAttrs(" width2, ColorBlack") ;
            FormulaData rgn_long10 = FILLRGN( (Long10 == 1) , track1_Long10, track2_Long10 ) ;
            rgn_long10.SetAttrs("Brush#70008000") ;
            FormulaData rgn_short10 = FILLRGN( (Long10 == 0) , track1_Long10, track2_Long10 ) ;
            rgn_short10.SetAttrs("Brush#70800000") ;
            // Long9 fills the strip between band3 (80) and band4 (70).
            FormulaData track1_Long9 = IF( Long9 == 1, band3, band4) ;
            track1_Long9.Name = "track1_Long9" ;
            track1_Long9.SetAttrs(" width2, ColorBlack") ;
            FormulaData track2_Long9 = IF( Long9 == 1, band4, band3) ;
            track2_Long9.Name = "track2_Long9" ;
            track2_Long9.SetAttrs(" width2, ColorBlack") ;
            FormulaData rgn_long9 = FILLRGN( (Long9 == 1) , track1_Long9, track2_Long9 ) ;
            rgn_long9.SetAttrs("Brush#70008000") ;
            FormulaData rgn_short9 = FILLRGN( (Long9 == 0) , track1_Long9, track2_Long9 ) ;
            rgn_short9.SetAttrs("Brush#70800000") ;
            // Long8 fills the strip between band4 (70) and band5 (60).
            FormulaData track1_Long8 = IF( Long8 == 1, band4, band5) ;
            track1_Long8.Name = "track1_Long8" ;
            track1_Long8.SetAttrs(" width2, ColorBlack") ;
            FormulaData track2_Long8 = IF( Long8 == 1, band5, band4) ;
            track2_Long8.Name = "track2_Long8" ;
            track2_Long8.SetAttrs(" width2, ColorBlack") ;
            FormulaData rgn_long8 = FILLRGN( (Long8 == 1) , track1_Long8, track2_Long8 ) ;
            rgn_long8.SetAttrs("Brush#70008000") ;
            FormulaData rgn_short8 = FILLRGN( (Long8 == 0) , track1_Long8, track2_Long8 ) ;
            rgn_short8.SetAttrs("Brush#70800000") ;
            // Long7 fills the strip between band5 (60) and band6 (50). Its lower edge coincides
            // with the 50 reference line.
            FormulaData track1_Long7 = IF( Long7 == 1, band5, band6) ;
            track1_Long7.Name = "track1_Long7" ;
            track1_Long7.SetAttrs(" width2, ColorBlack") ;
            FormulaData track2_Long7 = IF( Long7 == 1, band6, band5) ;
            track2_Long7.Name = "track2_Long7" ;
            track2_Long7.SetAttrs(" width2, ColorBlack") ;
            FormulaData rgn_long7 = FILLRGN( (Long7 == 1) , track1_Long7, track2_Long7 ) ;
            rgn_long7.SetAttrs("Brush#70008000") ;
            FormulaData rgn_short7 = FILLRGN( (Long7 == 0) , track1_Long7, track2_Long7 ) ;
            rgn_short7.SetAttrs("Brush#70800000") ;
            // Long6 fills the strip between band6 (50) and band7 (40).
            FormulaData track1_Long6 = IF( Long6 == 1, band6, band7) ;
            track1_Long6.Name = "track1_Long6" ;
            track1_Long6.SetAttrs(" width2, ColorBlack") ;
            FormulaData track2_Long6 = IF( Long6 == 1, band7, band6) ;
            track2_Long6.Name = "track2_Long6" ;
            track2_Long6.SetAttrs(" width2, ColorBlack") ;
            FormulaData rgn_long6 = FILLRGN( (Long6 == 1) , track1_Long6, track2_Long6 ) ;
            rgn_long6.SetAttrs("Brush#70008000") ;
            FormulaData rgn_short6 = FILLRGN( (Long6 == 0) , track1_Long6, track2_Long6 ) ;
            rgn_short6.SetAttrs("Brush#70800000") ;
            // Long5 fills the strip between band7 (40) and band8 (30).
            FormulaData track1_Long5 = IF( Long5 == 1, band7, band8) ;
            track1_Long5.Name = "track1_Long5" ;
            track1_Long5.SetAttrs(" width2, ColorBlack") ;
            FormulaData track2_Long5 = IF( Long5 == 1, band8, band7) ;
            track2_Long5.Name = "track2_Long5" ;
            track2_Long5.SetAttrs(" width2, ColorBlack") ;
            FormulaData rgn_long5 = FILLRGN( (Long5 == 1) , track1_Long5, track2_Long5 ) ;
            rgn_long5.SetAttrs("Brush#70008000") ;
            FormulaData rgn_short5 = FILLRGN( (Long5 == 0) , track1_Long5, track2_Long5 ) ;
            rgn_short5.SetAttrs("Brush#70800000") ;
            // Long4 fills the strip between band8 (30) and band9 (20).
            FormulaData track1_Long4 = IF( Long4 == 1, band8, band9) ;
            track1_Long4.Name = "track1_Long4" ;
            track1_Long4.SetAttrs(" width2, ColorBlack") ;
            FormulaData track2_Long4 = IF( Long4 == 1, band9, band8) ;
            track2_Long4.Name = "track2_Long4" ;
            track2_Long4.SetAttrs(" width2, ColorBlack") ;
            FormulaData rgn_long4 = FILLRGN( (Long4 == 1) , track1_Long4, track2_Long4 ) ;
            rgn_long4.SetAttrs("Brush#70008000") ;
            FormulaData rgn_short4 = FILLRGN( (Long4 == 0) , track1_Long4, track2_Long4 ) ;
            rgn_short4.SetAttrs("Brush#70800000") ;
            // Long3 fills the strip between band9 (20) and band10 (10).
            FormulaData track1_Long3 = IF( Long3 == 1, band9, band10) ;
            track1_Long3.Name = "track1_Long3" ;
            track1_Long3.SetAttrs(" width2, ColorBlack") ;
            FormulaData track2_Long3 = IF( Long3 == 1, band10, band9) ;
            track2_Long3.Name = "track2_Long3" ;
            track2_Long3.SetAttrs(" width2, ColorBlack") ;
            FormulaData rgn_long3 = FILLRGN( (Long3 == 1) , track1_Long3, track2_Long3 ) ;
            rgn_long3.SetAttrs("Brush#70008000") ;
            FormulaData rgn_short3 = FILLRGN( (Long3 == 0) , track1_Long3, track2_Long3 ) ;
            rgn_short3.SetAttrs("Brush#70800000") ;
            // Long2, the shortest lookback, fills the bottom strip between band10 (10) and band11
            // (0).
            FormulaData track1_Long2 = IF( Long2 == 1, band10, band11) ;
            track1_Long2.Name = "track1_Long2" ;
            track1_Long2.SetAttrs(" width2, ColorBlack") ;
            FormulaData track2_Long2 = IF( Long2 == 1, band11, band10) ;
            track2_Long2.Name = "track2_Long2" ;
            track2_Long2.SetAttrs(" width2, ColorBlack") ;
            FormulaData rgn_long2 = FILLRGN( (Long2 == 1) , track1_Long2, track2_Long2 ) ;
            rgn_long2.SetAttrs("Brush#70008000") ;
            FormulaData rgn_short2 = FILLRGN( (Long2 == 0) , track1_Long2, track2_Long2 ) ;
            rgn_short2.SetAttrs("Brush#70800000") ;
            // Turns off text display for each of the twenty track series that bound the strips.
            SETTEXTVISIBLE(track1_Long2,false) ;
            SETTEXTVISIBLE(track2_Long2,false) ;
            SETTEXTVISIBLE(track1_Long3,false) ;
            SETTEXTVISIBLE(track2_Long3,false) ;
            SETTEXTVISIBLE(track1_Long4,false) ;
            SETTEXTVISIBLE(track2_Long4,false) ;
            SETTEXTVISIBLE(track1_Long5,false) ;
            SETTEXTVISIBLE(track2_Long5,false) ;
            SETTEXTVISIBLE(track1_Long6,false) ;
            SETTEXTVISIBLE(track2_Long6,false) ;
            SETTEXTVISIBLE(track1_Long7,false) ;
            SETTEXTVISIBLE(track2_Long7,false) ;
            SETTEXTVISIBLE(track1_Long8,false) ;
            SETTEXTVISIBLE(track2_Long8,false) ;
            SETTEXTVISIBLE(track1_Long9,false) ;
            SETTEXTVISIBLE(track2_Long9,false) ;
            SETTEXTVISIBLE(track1_Long10,false) ;
            SETTEXTVISIBLE(track2_Long10,false) ;
            SETTEXTVISIBLE(track1_Long11,false) ;
            SETTEXTVISIBLE(track2_Long11,false) ;
            // Only these series are returned, in this order: Total, TotalA and the 50 line, then
            // for each lookback from 11 down to 2 its two tracks and its long and short fills. The
            // D levels, crossings, flags and band values are used only to build these outputs.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, nineteennine, track1_Long11, track2_Long11, rgn_long11, rgn_short11, track1_Long10, track2_Long10, rgn_long10, rgn_short10, track1_Long9, track2_Long9, rgn_long9, rgn_short9, track1_Long8, track2_Long8, rgn_long8, rgn_short8, track1_Long7, track2_Long7, rgn_long7, rgn_short7, track1_Long6, track2_Long6, rgn_long6, rgn_short6, track1_Long5, track2_Long5, rgn_long5, rgn_short5, track1_Long4, track2_Long4, rgn_long4, rgn_short4, track1_Long3, track2_Long3, rgn_long3, rgn_short3, track1_Long2, track2_Long2, rgn_long2, rgn_short2 }, "") ;
        }

        /// <summary>
        /// Display name reported by the formula; the description below is an empty string.
        /// </summary>
        public override string LongName => "Bands";


        public override string Description => "" ;
        
    }
}
