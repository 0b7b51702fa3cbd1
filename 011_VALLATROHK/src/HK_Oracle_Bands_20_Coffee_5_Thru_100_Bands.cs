/*
 * Draws a stack of 21 horizontal strips from one price series. A value named Coffee places CLOSE
 * inside an envelope built from HIGH, LOW and REF(CLOSE,10). WMA smooths Coffee at twenty periods,
 * 5 through 100 in steps of 5, and the sign of each result becomes a 1/0 flag; the flags are also
 * summed into Total. Fixed levels from 40 down to −2, in steps of 2, give each strip its two
 * edges. Each flag, or for the bottom strip the change in Total, sets the order of its strip's two
 * track series and which of two conditional fills applies. Run must build the series in this
 * order, because each one is derived from series built before it.
 */
namespace VALLATRO.HK {
   [JalveVel.Edge.UserCategory("HK")]
   public class HK_Oracle_Bands_20_Coffee_5_Thru_100_Bands : JalveVel.Edge.Scripting.FormulaBase
   {
      public HK_Oracle_Bands_20_Coffee_5_Thru_100_Bands()
      {
      }
      
      /// <summary>
      /// Computes all series fresh on each call and returns them as one package. Every intermediate
      /// series lives in a local variable, and the only member Run writes is the inherited
      /// DataProvider.
      /// </summary>
      public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
      {
         // The provider is stored first, so every CLOSE, HIGH, LOW and formula call below comes
         // after it is set.
         DataProvider = DP;
         // For each bar, MaxHigh is the larger of REF(CLOSE,10) and HIGH. MinLow, two lines down,
         // is the smaller of REF(CLOSE,10) and LOW. The two together form the envelope that Coffee
         // is measured against.
         JalveVel.Edge.Scripting.FormulaData MaxHigh = MAX(REF(CLOSE,10),HIGH);
MaxHigh.Name = "MaxHigh";
JalveVel.Edge.Scripting.FormulaData MinLow = MIN(REF(CLOSE,10),LOW);
MinLow.Name = "MinLow";
// Range is the height of the envelope. Divisor uses it as the denominator for Coffee.
JalveVel.Edge.Scripting.FormulaData Range = MaxHigh-MinLow;
Range.Name = "Range";
// Guards the division in Coffee. When Range is exactly 0, the divisor becomes 0.0001, so Coffee
// never divides by zero. Any nonzero Range passes through unchanged, sign included.
JalveVel.Edge.Scripting.FormulaData Divisor = IF(Range==0,0.0001,Range);
Divisor.Name = "Divisor";
// Simplifies to (2·CLOSE − MaxHigh − MinLow) / Divisor. Example: MaxHigh 110, MinLow 100, CLOSE
// 107 gives (7 − 3) / 10 = 0.4. CLOSE at the midpoint 105 gives 0, CLOSE at 100 gives −1, and
// CLOSE at 110 gives +1. The sign of this value is all the flags below look at.
JalveVel.Edge.Scripting.FormulaData Coffee = ((CLOSE-MinLow)-(MaxHigh-CLOSE))/Divisor;
Coffee.Name = "Coffee";
// Each An is 1 when the WMA of Coffee over 5·n bars is strictly greater than zero, and 0
// otherwise. A smoothed value of exactly 0 therefore counts as 0. A1 uses 5 bars and A20 uses 100
// bars. Because IF returns only 1 or 0 here, every later test of An==1 or An==0 has exactly one
// true branch per bar.
JalveVel.Edge.Scripting.FormulaData A1 = IF((WMA(Coffee,5)>0),1,0);
A1.Name = "A1";
JalveVel.Edge.Scripting.FormulaData A2 = IF((WMA(Coffee,10)>0),1,0);
A2.Name = "A2";
JalveVel.Edge.Scripting.FormulaData A3 = IF((WMA(Coffee,15)>0),1,0);
A3.Name = "A3";
JalveVel.Edge.Scripting.FormulaData A4 = IF((WMA(Coffee,20)>0),1,0);
A4.Name = "A4";
JalveVel.Edge.Scripting.FormulaData A5 = IF((WMA(Coffee,25)>0),1,0);
A5.Name = "A5";
JalveVel.Edge.Scripting.FormulaData A6 = IF((WMA(Coffee,30)>0),1,0);
A6.Name = "A6";
JalveVel.Edge.Scripting.FormulaData A7 = IF((WMA(Coffee,35)>0),1,0);
A7.Name = "A7";
JalveVel.Edge.Scripting.FormulaData A8 = IF((WMA(Coffee,40)>0),1,0);
A8.Name = "A8";
JalveVel.Edge.Scripting.FormulaData A9 = IF((WMA(Coffee,45)>0),1,0);
A9.Name = "A9";
JalveVel.Edge.Scripting.FormulaData A10 = IF((WMA(Coffee,50)>0),1,0);
A10.Name = "A10";
JalveVel.Edge.Scripting.FormulaData A11 = IF((WMA(Coffee,55)>0),1,0);
A11.Name = "A11";
JalveVel.Edge.Scripting.FormulaData A12 = IF((WMA(Coffee,60)>0),1,0);
A12.Name = "A12";
JalveVel.Edge.Scripting.FormulaData A13 = IF((WMA(Coffee,65)>0),1,0);
A13.Name = "A13";
JalveVel.Edge.Scripting.FormulaData A14 = IF((WMA(Coffee,70)>0),1,0);
A14.Name = "A14";
JalveVel.Edge.Scripting.FormulaData A15 = IF((WMA(Coffee,75)>0),1,0);
A15.Name = "A15";
JalveVel.Edge.Scripting.FormulaData A16 = IF((WMA(Coffee,80)>0),1,0);
A16.Name = "A16";
JalveVel.Edge.Scripting.FormulaData A17 = IF((WMA(Coffee,85)>0),1,0);
A17.Name = "A17";
JalveVel.Edge.Scripting.FormulaData A18 = IF((WMA(Coffee,90)>0),1,0);
A18.Name = "A18";
JalveVel.Edge.Scripting.FormulaData A19 = IF((WMA(Coffee,95)>0),1,0);
A19.Name = "A19";
// A20 has the longest smoothing period, 100, and it drives the top strip. The mapping runs
// inversely: An drives the strip between band(21−n) and band(22−n).
JalveVel.Edge.Scripting.FormulaData A20 = IF((WMA(Coffee,100)>0),1,0);
A20.Name = "A20";
// Counts how many of the twenty smoothed Coffee values are positive, so Total ranges from 0 to 20.
// Example: if only A1, A2 and A3 are 1, Total is 3. The bottom strip compares Total with
// REF(Total,1).
JalveVel.Edge.Scripting.FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");
// A five-period MA of Total, given its own width and color attributes.
JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total,5);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");
// width, lowest and highest are constants broadcast as series. BandWidth = (42 − 0) / 21 = 2. This
// makes 21 strips, each 2 units tall, stacked from 42 down to 0.
JalveVel.Edge.Scripting.FormulaData width = 21;
width.Name = "width";
JalveVel.Edge.Scripting.FormulaData lowest = 0;
lowest.Name = "lowest";
JalveVel.Edge.Scripting.FormulaData highest = 42;
highest.Name = "highest";
JalveVel.Edge.Scripting.FormulaData BandWidth = ((highest-lowest)/width);
BandWidth.Name = "BandWidth";
// Each band steps down by BandWidth, so bandN = 42 − 2·N. That gives band1 = 40, band2 = 38,
// band20 = 2, band21 = 0 and band22 = −2. Changing highest, lowest or width moves every level, and
// 22 levels are needed to bound 21 strips.
JalveVel.Edge.Scripting.FormulaData band1 = highest-BandWidth;
band1.Name = "band1";
JalveVel.Edge.Scripting.FormulaData band2 = band1-BandWidth;
band2.Name = "band2";
JalveVel.Edge.Scripting.FormulaData band3 = band2-BandWidth;
band3.Name = "band3";
JalveVel.Edge.Scripting.FormulaData band4 = band3-BandWidth;
band4.Name = "band4";
JalveVel.Edge.Scripting.FormulaData band5 = band4-BandWidth;
band5.Name = "band5";
JalveVel.Edge.Scripting.FormulaData band6 = band5-BandWidth;
band6.Name = "band6";
JalveVel.Edge.Scripting.FormulaData band7 = band6-BandWidth;
band7.Name = "band7";
JalveVel.Edge.Scripting.FormulaData band8 = band7-BandWidth;
band8.Name = "band8";
JalveVel.Edge.Scripting.FormulaData band9 = band8-BandWidth;
band9.Name = "band9";
JalveVel.Edge.Scripting.FormulaData band10 = band9-BandWidth;
band10.Name = "band10";
JalveVel.Edge.Scripting.FormulaData band11 = band10-BandWidth;
band11.Name = "band11";
JalveVel.Edge.Scripting.FormulaData band12 = band11-BandWidth;
band12.Name = "band12";
JalveVel.Edge.Scripting.FormulaData band13 = band12-BandWidth;
band13.Name = "band13";
JalveVel.Edge.Scripting.FormulaData band14 = band13-BandWidth;
band14.Name = "band14";
JalveVel.Edge.Scripting.FormulaData band15 = band14-BandWidth;
band15.Name = "band15";
JalveVel.Edge.Scripting.FormulaData band16 = band15-BandWidth;
band16.Name = "band16";
JalveVel.Edge.Scripting.FormulaData band17 = band16-BandWidth;
band17.Name = "band17";
JalveVel.Edge.Scripting.FormulaData band18 = band17-BandWidth;
band18.Name = "band18";
JalveVel.Edge.Scripting.FormulaData band19 = band18-BandWidth;
band19.Name = "band19";
JalveVel.Edge.Scripting.FormulaData band20 = band19-BandWidth;
band20.Name = "band20";
JalveVel.Edge.Scripting.FormulaData band21 = band20-BandWidth;
band21.Name = "band21";
// band22 = −2 lies below lowest. It is used only as the lower edge of the bottom strip, which is
// driven by Total.
JalveVel.Edge.Scripting.FormulaData band22 = band21-BandWidth;
band22.Name = "band22";
// When A20 is 1, track1 takes the upper level (band1, 40) and track2 the lower (band2, 38). When
// A20 is 0 the two are swapped. Either way the pair covers the same two levels, so the strip's
// extent never changes; only the line order and the active fill depend on the flag.
JalveVel.Edge.Scripting.FormulaData track1_AR20 = IF(A20==1,band1,band2);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR20 = IF(A20==1,band2,band1);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
// Two fills share the same pair of tracks, with conditions A20==1 and A20==0. Since A20 is only 0
// or 1, exactly one condition holds on each bar. Both get ExtendLR, and the second gets a
// different brush, so the flag shows as the strip's fill. Every strip below follows this
// pair-of-fills pattern.
JalveVel.Edge.Scripting.FormulaData FArray1 = FILLRGN(A20==1,track1_AR20,track2_AR20);
FArray1.SetAttrs("ExtendLR,Brush#FF0000FF");
JalveVel.Edge.Scripting.FormulaData FArray2 = FILLRGN(A20==0,track1_AR20,track2_AR20);
FArray2.SetAttrs("ExtendLR,Brush#FFFF0000");
// Same pattern, one band lower: A19 (95-bar WMA) controls the strip between band2 (38) and band3
// (36). Each following block moves down one band and one flag.
JalveVel.Edge.Scripting.FormulaData track1_AR19 = IF(A19==1,band2,band3);
track1_AR19.Name = "track1_AR19";
track1_AR19.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR19 = IF(A19==1,band3,band2);
track2_AR19.Name = "track2_AR19";
track2_AR19.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray3 = FILLRGN(A19==1,track1_AR19,track2_AR19);
FArray3.SetAttrs("ExtendLR,Brush#FF0000FF");
JalveVel.Edge.Scripting.FormulaData FArray4 = FILLRGN(A19==0,track1_AR19,track2_AR19);
FArray4.SetAttrs("ExtendLR,Brush#FFFF0000");
JalveVel.Edge.Scripting.FormulaData track1_AR18 = IF(A18==1,band3,band4);
track1_AR18.Name = "track1_AR18";
track1_AR18.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR18 = IF(A18==1,band4,band3);
track2_AR18.Name = "track2_AR18";
track2_AR18.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray5 = FILLRGN(A18==1,track1_AR18,track2_AR18);
FArray5.SetAttrs("ExtendLR,Brush#FF0000FF");
JalveVel.Edge.Scripting.FormulaData FArray6 = FILLRGN(A18==0,track1_AR18,track2_AR18);
FArray6.SetAttrs("ExtendLR,Brush#FFFF0000");
JalveVel.Edge.Scripting.FormulaData track1_AR17 = IF(A17==1,band4,band5);
track1_AR17.Name = "track1_AR17";
track1_AR17.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR17 = IF(A17==1,band5,band4);
track2_AR17.Name = "track2_AR17";
track2_AR17.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray7 = FILLRGN(A17==1,track1_AR17,track2_AR17);
FArray7.SetAttrs("ExtendLR,Brush#FF0000FF");
JalveVel.Edge.Scripting.FormulaData FArray8 = FILLRGN(A17==0,track1_AR17,track2_AR17);
FArray8.SetAttrs("ExtendLR,Brush#FFFF0000");
JalveVel.Edge.Scripting.FormulaData track1_AR16 = IF(A16==1,band5,band6);
track1_AR16.Name = "track1_AR16";
track1_AR16.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR16 = IF(A16==1,band6,band5);
track2_AR16.Name = "track2_AR16";
track2_AR16.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray9 = FILLRGN(A16==1,track1_AR16,track2_AR16);
FArray9.SetAttrs("ExtendLR,Brush#FF0000FF");
JalveVel.Edge.Scripting.FormulaData FArray10 = FILLRGN(A16==0,track1_AR16,track2_AR16);
FArray10.SetAttrs("ExtendLR,Brush#FFFF0000");
JalveVel.Edge.Scripting.FormulaData track1_AR15 = IF(A15==1,band6,band7);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR15 = IF(A15==1,band7,band6);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray11 = FILLRGN(A15==1,track1_AR15,track2_AR15);
FArray11.SetAttrs("ExtendLR,Brush#FF0000FF");
JalveVel.Edge.Scripting.FormulaData FArray12 = FILLRGN(A15==0,track1_AR15,track2_AR15);
FArray12.SetAttrs("ExtendLR,Brush#FFFF0000");
JalveVel.Edge.Scripting.FormulaData track1_AR14 = IF(A14==1,band7,band8);
track1_AR14.Name = "track1_AR14";
track1_AR14.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR14 = IF(A14==1,band8,band7);
track2_AR14.Name = "track2_AR14";
track2_AR14.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray13 = FILLRGN(A14==1,track1_AR14,track2_AR14);
FArray13.SetAttrs("ExtendLR,Brush#FF0000FF");
JalveVel.Edge.Scripting.FormulaData FArray14 = FILLRGN(A14==0,track1_AR14,track2_AR14);
FArray14.SetAttrs("ExtendLR,Brush#FFFF0000");
JalveVel.Edge.Scripting.FormulaData track1_AR13 = IF(A13==1,band8,band9);
track1_AR13.Name = "track1_AR13";
track1_AR13.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR13 = IF(A13==1,band9,band8);
track2_AR13.Name = "track2_AR13";
track2_AR13.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray15 = FILLRGN(A13==1,track1_AR13,track2_AR13);
FArray15.SetAttrs("ExtendLR,Brush#FF0000FF");
JalveVel.Edge.Scripting.FormulaData FArray16 = FILLRGN(A13==0,track1_AR13,track2_AR13);
FArray16.SetAttrs("ExtendLR,Brush#FFFF0000");
JalveVel.Edge.Scripting.FormulaData track1_AR12 = IF(A12==1,band9,band10);
track1_AR12.Name = "track1_AR12";
track1_AR12.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR12 = IF(A12==1,band10,band9);
track2_AR12.Name = "track2_AR12";
track2_AR12.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray17 = FILLRGN(A12==1,track1_AR12,track2_AR12);
FArray17.SetAttrs("ExtendLR,Brush#FF0000FF");
JalveVel.Edge.Scripting.FormulaData FArray18 = FILLRGN(A12==0,track1_AR12,track2_AR12);
FArray18.SetAttrs("ExtendLR,Brush#FFFF0000");
JalveVel.Edge.Scripting.FormulaData track1_AR11 = IF(A11==1,band10,band11);
track1_AR11.Name = "track1_AR11";
track1_AR11.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR11 = IF(A11==1,band11,band10);
track2_AR11.Name = "track2_AR11";
track2_AR11.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray19 = FILLRGN(A11==1,track1_AR11,track2_AR11);
FArray19.SetAttrs("ExtendLR,Brush#FF0000FF");
JalveVel.Edge.Scripting.FormulaData FArray20 = FILLRGN(A11==0,track1_AR11,track2_AR11);
FArray20.SetAttrs("ExtendLR,Brush#FFFF0000");
// From the A10 strip downward, the two fills use a different pair of brushes than the A20 to A11
// strips. This splits the stack into an upper and a lower half. A10 spans band11 (20) to band12
// (18).
JalveVel.Edge.Scripting.FormulaData track1_AR10 = IF(A10==1,band11,band12);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR10 = IF(A10==1,band12,band11);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray21 = FILLRGN(A10==1,track1_AR10,track2_AR10);
FArray21.SetAttrs("ExtendLR,Brush#FF00FFFF");
JalveVel.Edge.Scripting.FormulaData FArray22 = FILLRGN(A10==0,track1_AR10,track2_AR10);
FArray22.SetAttrs("ExtendLR,Brush#FFFF00FF");
JalveVel.Edge.Scripting.FormulaData track1_AR9 = IF(A9==1,band12,band13);
track1_AR9.Name = "track1_AR9";
track1_AR9.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR9 = IF(A9==1,band13,band12);
track2_AR9.Name = "track2_AR9";
track2_AR9.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray23 = FILLRGN(A9==1,track1_AR9,track2_AR9);
FArray23.SetAttrs("ExtendLR,Brush#FF00FFFF");
JalveVel.Edge.Scripting.FormulaData FArray24 = FILLRGN(A9==0,track1_AR9,track2_AR9);
FArray24.SetAttrs("ExtendLR,Brush#FFFF00FF");
JalveVel.Edge.Scripting.FormulaData track1_AR8 = IF(A8==1,band13,band14);
track1_AR8.Name = "track1_AR8";
track1_AR8.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR8 = IF(A8==1,band14,band13);
track2_AR8.Name = "track2_AR8";
track2_AR8.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray25 = FILLRGN(A8==1,track1_AR8,track2_AR8);
FArray25.SetAttrs("ExtendLR,Brush#FF00FFFF");
JalveVel.Edge.Scripting.FormulaData FArray26 = FILLRGN(A8==0,track1_AR8,track2_AR8);
FArray26.SetAttrs("ExtendLR,Brush#FFFF00FF");
JalveVel.Edge.Scripting.FormulaData track1_AR7 = IF(A7==1,band14,band15);
track1_AR7.Name = "track1_AR7";
track1_AR7.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR7 = IF(A7==1,band15,band14);
track2_AR7.Name = "track2_AR7";
track2_AR7.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray27 = FILLRGN(A7==1,track1_AR7,track2_AR7);
FArray27.SetAttrs("ExtendLR,Brush#FF00FFFF");
JalveVel.Edge.Scripting.FormulaData FArray28 = FILLRGN(A7==0,track1_AR7,track2_AR7);
FArray28.SetAttrs("ExtendLR,Brush#FFFF00FF");
JalveVel.Edge.Scripting.FormulaData track1_AR6 = IF(A6==1,band15,band16);
track1_AR6.Name = "track1_AR6";
track1_AR6.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR6 = IF(A6==1,band16,band15);
track2_AR6.Name = "track2_AR6";
track2_AR6.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray29 = FILLRGN(A6==1,track1_AR6,track2_AR6);
FArray29.SetAttrs("ExtendLR,Brush#FF00FFFF");
JalveVel.Edge.Scripting.FormulaData FArray30 = FILLRGN(A6==0,track1_AR6,track2_AR6);
FArray30.SetAttrs("ExtendLR,Brush#FFFF00FF");
JalveVel.Edge.Scripting.FormulaData track1_AR5 = IF(A5==1,band16,band17);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR5 = IF(A5==1,band17,band16);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray31 = FILLRGN(A5==1,track1_AR5,track2_AR5);
FArray31.SetAttrs("ExtendLR,Brush#FF00FFFF");
JalveVel.Edge.Scripting.FormulaData FArray32 = FILLRGN(A5==0,track1_AR5,track2_AR5);
FArray32.SetAttrs("ExtendLR,Brush#FFFF00FF");
JalveVel.Edge.Scripting.FormulaData track1_AR4 = IF(A4==1,band17,band18);
track1_AR4.Name = "track1_AR4";
track1_AR4.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR4 = IF(A4==1,band18,band17);
track2_AR4.Name = "track2_AR4";
track2_AR4.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray33 = FILLRGN(A4==1,track1_AR4,track2_AR4);
FArray33.SetAttrs("ExtendLR,Brush#FF00FFFF");
JalveVel.Edge.Scripting.FormulaData FArray34 = FILLRGN(A4==0,track1_AR4,track2_AR4);
FArray34.SetAttrs("ExtendLR,Brush#FFFF00FF");
JalveVel.Edge.Scripting.FormulaData track1_AR3 = IF(A3==1,band18,band19);
track1_AR3.Name = "track1_AR3";
track1_AR3.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR3 = IF(A3==1,band19,band18);
track2_AR3.Name = "track2_AR3";
track2_AR3.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray35 = FILLRGN(A3==1,track1_AR3,track2_AR3);
FArray35.SetAttrs("ExtendLR,Brush#FF00FFFF");
JalveVel.Edge.Scripting.FormulaData FArray36 = FILLRGN(A3==0,track1_AR3,track2_AR3);
FArray36.SetAttrs("ExtendLR,Brush#FFFF00FF");
JalveVel.Edge.Scripting.FormulaData track1_AR2 = IF(A2==1,band19,band20);
track1_AR2.Name = "track1_AR2";
track1_AR2.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR2 = IF(A2==1,band20,band19);
track2_AR2.Name = "track2_AR2";
track2_AR2.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray37 = FILLRGN(A2==1,track1_AR2,track2_AR2);
FArray37.SetAttrs("ExtendLR,Brush#FF00FFFF");
JalveVel.Edge.Scripting.FormulaData FArray38 = FILLRGN(A2==0,track1_AR2,track2_AR2);
FArray38.SetAttrs("ExtendLR,Brush#FFFF00FF");
// A1, the 5-bar WMA flag, controls the lowest flag strip, from band20 (2) to band21 (0).
JalveVel.Edge.Scripting.FormulaData track1_AR1 = IF(A1==1,band20,band21);
track1_AR1.Name = "track1_AR1";
track1_AR1.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR1 = IF(A1==1,band21,band20);
track2_AR1.Name = "track2_AR1";
track2_AR1.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData FArray39 = FILLRGN(A1==1,track1_AR1,track2_AR1);
FArray39.SetAttrs("ExtendLR,Brush#FF00FFFF");
JalveVel.Edge.Scripting.FormulaData FArray40 = FILLRGN(A1==0,track1_AR1,track2_AR1);
FArray40.SetAttrs("ExtendLR,Brush#FFFF00FF");
// The bottom strip, from band21 (0) to band22 (−2), follows Total instead of a single flag. A
// Total equal to the previous bar's value counts with the "risen" side, because the test is >=.
// Example: Total going from 7 to 7 or from 7 to 9 puts track1 at 0; going from 7 to 6 puts it at
// −2.
JalveVel.Edge.Scripting.FormulaData track1_AR0 = IF(Total>=REF(Total,1),band21,band22);
track1_AR0.Name = "track1_AR0";
track1_AR0.SetAttrs("width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_AR0 = IF(Total>=REF(Total,1),band22,band21);
track2_AR0.Name = "track2_AR0";
track2_AR0.SetAttrs("width2,ColorBlack");
// Fills the bottom strip with one brush when Total >= REF(Total,1), and with another brush when
// Total < REF(Total,1). These brushes differ from both pairs used for the flag strips.
JalveVel.Edge.Scripting.FormulaData FArray1_ = FILLRGN(Total>=REF(Total,1),track1_AR0,track2_AR0);
FArray1_.SetAttrs("ExtendLR,Brush#FF00FF00");
JalveVel.Edge.Scripting.FormulaData FArray2_ = FILLRGN(Total<REF(Total,1),track1_AR0,track2_AR0);
FArray2_.SetAttrs("ExtendLR,Brush#FF800000");
// Turns text visibility off for all 42 track series, including the two bottom-strip tracks. The
// fill series are left untouched.
SETTEXTVISIBLE(track1_AR1,false);
SETTEXTVISIBLE(track2_AR1,false);
SETTEXTVISIBLE(track1_AR2,false);
SETTEXTVISIBLE(track2_AR2,false);
SETTEXTVISIBLE(track1_AR3,false);
SETTEXTVISIBLE(track2_AR3,false);
SETTEXTVISIBLE(track1_AR4,false);
SETTEXTVISIBLE(track2_AR4,false);
SETTEXTVISIBLE(track1_AR5,false);
SETTEXTVISIBLE(track2_AR5,false);
SETTEXTVISIBLE(track1_AR6,false);
SETTEXTVISIBLE(track2_AR6,false);
SETTEXTVISIBLE(track1_AR7,false);
SETTEXTVISIBLE(track2_AR7,false);
SETTEXTVISIBLE(track1_AR8,false);
SETTEXTVISIBLE(track2_AR8,false);
SETTEXTVISIBLE(track1_AR9,false);
SETTEXTVISIBLE(track2_AR9,false);
SETTEXTVISIBLE(track1_AR10,false);
SETTEXTVISIBLE(track2_AR10,false);
SETTEXTVISIBLE(track1_AR11,false);
SETTEXTVISIBLE(track2_AR11,false);
SETTEXTVISIBLE(track1_AR12,false);
SETTEXTVISIBLE(track2_AR12,false);
SETTEXTVISIBLE(track1_AR13,false);
SETTEXTVISIBLE(track2_AR13,false);
SETTEXTVISIBLE(track1_AR14,false);
SETTEXTVISIBLE(track2_AR14,false);
SETTEXTVISIBLE(track1_AR15,false);
SETTEXTVISIBLE(track2_AR15,false);
SETTEXTVISIBLE(track1_AR16,false);
SETTEXTVISIBLE(track2_AR16,false);
SETTEXTVISIBLE(track1_AR17,false);
SETTEXTVISIBLE(track2_AR17,false);
SETTEXTVISIBLE(track1_AR18,false);
SETTEXTVISIBLE(track2_AR18,false);
SETTEXTVISIBLE(track1_AR19,false);
SETTEXTVISIBLE(track2_AR19,false);
SETTEXTVISIBLE(track1_AR20,false);
SETTEXTVISIBLE(track2_AR20,false);
SETTEXTVISIBLE(track1_AR0,false);
SETTEXTVISIBLE(track2_AR0,false);
         // The package lists the strips from top (A20) to bottom (Total). Each strip contributes
         // its two tracks followed by its two fills, giving 21 × 4 = 84 entries, with FArray1_ and
         // FArray2_ last. Series built only along the way, such as Coffee, the flags, Total and
         // the bands, are not in the array.
         return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{track1_AR20,track2_AR20,FArray1,FArray2,track1_AR19,track2_AR19,FArray3,FArray4,track1_AR18,track2_AR18,FArray5,FArray6,track1_AR17,track2_AR17,FArray7,FArray8,track1_AR16,track2_AR16,FArray9,FArray10,track1_AR15,track2_AR15,FArray11,FArray12,track1_AR14,track2_AR14,FArray13,FArray14,track1_AR13,track2_AR13,FArray15,FArray16,track1_AR12,track2_AR12,FArray17,FArray18,track1_AR11,track2_AR11,FArray19,FArray20,track1_AR10,track2_AR10,FArray21,FArray22,track1_AR9,track2_AR9,FArray23,FArray24,track1_AR8,track2_AR8,FArray25,FArray26,track1_AR7,track2_AR7,FArray27,FArray28,track1_AR6,track2_AR6,FArray29,FArray30,track1_AR5,track2_AR5,FArray31,FArray32,track1_AR4,track2_AR4,FArray33,FArray34,track1_AR3,track2_AR3,FArray35,FArray36,track1_AR2,track2_AR2,FArray37,FArray38,track1_AR1,track2_AR1,FArray39,FArray40,track1_AR0,track2_AR0,FArray1_,FArray2_},"");
      }
      public override string LongName { get { return "Bands"; } }
      public override string Description { get { return ""; } }
   }
}
