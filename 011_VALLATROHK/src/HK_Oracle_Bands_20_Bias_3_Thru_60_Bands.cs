/*
 * Measures how far the close sits from its simple moving average over twenty periods, 3 to 60 in
 * steps of 3, and draws each result as a horizontal strip stacked on a fixed vertical scale. Run
 * is the single entry point and builds everything in one pass, in a fixed order: percentage
 * deviations, then 0/1 flags, then evenly spaced band levels, then two tracks and two fills per
 * strip. The longest period gets the top strip and the shortest gets the strip just above the
 * bottom. The bottom strip shows whether the count of raised flags went up or down since the
 * previous bar. The tracks and fills are returned in a single FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/// <summary>
/// Holds no fields, so every series is rebuilt from scratch on each call to Run.
/// </summary>
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_20_Bias_3_Thru_60_Bands : FormulaBase
{
  public HK_Oracle_Bands_20_Bias_3_Thru_60_Bands(): base()
  {
  }

  public override string LongName
  {
    get { return "Bands"; }
  }

  public override string Description
  {
    get { return ""; }
  }

  /// <summary>
  /// Statement order inside Run matters because each local series is built from ones declared above
  /// it, so moving a block above its inputs will not compile.
  /// </summary>
  public override FormulaPackage Run(IDataProvider DP)
  {
    // Assigned before any series is built, because every expression below reads price data through
    // this provider.
    DataProvider = DP;

#pragma warning disable SA1515 // Single-line comment should not be followed by blank line.
        ///Bias
        var BIAS1 = ( (CLOSE - MA(CLOSE,3))/MA(CLOSE,3) ) *100;BIAS1.Name= "BIAS1";///Bias1
        // Each BIASn uses a period of 3n and gives the percent distance of the close from its
        // average; for example, a close of 102 against a 6-bar average of 100 gives BIAS2 =
        // (102-100)/100*100 = 2, and a close of 97 gives -3.
        var BIAS2 = ( (CLOSE - MA(CLOSE,6))/MA(CLOSE,6) ) *100;BIAS2.Name= "BIAS2";///Bias2
        var BIAS3 = ( (CLOSE - MA(CLOSE,9))/MA(CLOSE,9) ) *100;BIAS3.Name= "BIAS3";///Bias3
        var BIAS4 = ( (CLOSE - MA(CLOSE,12))/MA(CLOSE,12) ) *100;BIAS4.Name= "BIAS4";///Bias4
        // From here on, the *100 sits inside the outer parentheses instead of outside, which gives
        // the same value because the division is already done before the multiplication.
        var BIAS5 = ( (CLOSE - MA(CLOSE,15))/MA(CLOSE,15) *100);BIAS5.Name= "BIAS5";///Bias5
        var BIAS6 = ( (CLOSE - MA(CLOSE,18))/MA(CLOSE,18) *100);BIAS6.Name= "BIAS6";///Bias6
        var BIAS7 = ( (CLOSE - MA(CLOSE,21))/MA(CLOSE,21) *100);BIAS7.Name= "BIAS7";///Bias7
        var BIAS8 = ( (CLOSE - MA(CLOSE,24))/MA(CLOSE,24) *100);BIAS8.Name= "BIAS8";///Bias8
        var BIAS9 = ( (CLOSE - MA(CLOSE,27))/MA(CLOSE,27) *100);BIAS9.Name= "BIAS9";///Bias9
        var BIAS10 = ( (CLOSE - MA(CLOSE,30))/MA(CLOSE,30) *100);BIAS10.Name= "BIAS10";///Bias10
        var BIAS11 = ( (CLOSE - MA(CLOSE,33))/MA(CLOSE,33) *100);BIAS11.Name= "BIAS11";///Bias11
        var BIAS12 = ( (CLOSE - MA(CLOSE,36))/MA(CLOSE,36) *100);BIAS12.Name= "BIAS12";///Bias12
        var BIAS13 = ( (CLOSE - MA(CLOSE,39))/MA(CLOSE,39) *100);BIAS13.Name= "BIAS13";///Bias13
        var BIAS14 = ( (CLOSE - MA(CLOSE,42))/MA(CLOSE,42) *100);BIAS14.Name= "BIAS14";///Bias14
        var BIAS15 = ( (CLOSE - MA(CLOSE,45))/MA(CLOSE,45) *100);BIAS15.Name= "BIAS15";///Bias15
        var BIAS16 = ( (CLOSE - MA(CLOSE,48))/MA(CLOSE,48) *100);BIAS16.Name= "BIAS16";///Bias16
        var BIAS17 = ( (CLOSE - MA(CLOSE,51))/MA(CLOSE,51) *100);BIAS17.Name= "BIAS17";///Bias17
        var BIAS18 = ( (CLOSE - MA(CLOSE,54))/MA(CLOSE,54) *100);BIAS18.Name= "BIAS18";///Bias18
        var BIAS19 = ( (CLOSE - MA(CLOSE,57))/MA(CLOSE,57) *100);BIAS19.Name= "BIAS19";///Bias19
        // BIAS20 uses the longest window, 60 bars, and feeds the flag that is drawn in the top
        // strip.
        var BIAS20 = ( (CLOSE - MA(CLOSE,60))/MA(CLOSE,60) *100);BIAS20.Name= "BIAS20";///Bias20

        ///ARROWS

        var A1=IF(BIAS1>=0,1,0);A1.Name= "A1";
        // Each flag is 1 when the close is at or above its average and 0 when it is below; a bias
        // of exactly 0 counts as 1, which the fill conditions below depend on, since they test
        // only ==1 and ==0.
        var A2=IF(BIAS2>=0,1,0);A2.Name= "A2";
        var A3=IF(BIAS3>=0,1,0);A3.Name= "A3";
        var A4=IF(BIAS4>=0,1,0);A4.Name= "A4";
        var A5=IF(BIAS5>=0,1,0);A5.Name= "A5";
        var A6=IF(BIAS6>=0,1,0);A6.Name= "A6";
        var A7=IF(BIAS7>=0,1,0);A7.Name= "A7";
        var A8=IF(BIAS8>=0,1,0);A8.Name= "A8";
        var A9=IF(BIAS9>=0,1,0);A9.Name= "A9";
        var A10=IF(BIAS10>=0,1,0);A10.Name= "A10";
        var A11=IF(BIAS11>=0,1,0);A11.Name= "A11";
        var A12=IF(BIAS12>=0,1,0);A12.Name= "A12";
        var A13=IF(BIAS13>=0,1,0);A13.Name= "A13";
        var A14=IF(BIAS14>=0,1,0);A14.Name= "A14";
        var A15=IF(BIAS15>=0,1,0);A15.Name= "A15";
        var A16=IF(BIAS16>=0,1,0);A16.Name= "A16";
        var A17=IF(BIAS17>=0,1,0);A17.Name= "A17";
        var A18=IF(BIAS18>=0,1,0);A18.Name= "A18";
        var A19=IF(BIAS19>=0,1,0);A19.Name= "A19";
        var A20=IF(BIAS20>=0,1,0);A20.Name= "A20";
        // Counts the raised flags, so Total always lies between 0 and 20; for example, a close
        // above the 3- through 30-bar averages but below all longer ones gives A1..A10 = 1 and
        // Total = 10.
        var Total=(A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20);Total.Name= "Total";
        // The attribute string sets the line width and color; the same comma-separated form is
        // used for every SetAttrs call below.
        Total.SetAttrs("Width3,ColorBlack");
        // Five-bar moving average of the flag count, which smooths Total across bars.
        var TotalA=MA(Total,5);TotalA.Name= "TotalA";
        TotalA.SetAttrs("Width3,ColorRed");

        // Sets only the spacing of the levels. The number of strips is fixed by the band1..band22
        // lines and the AR blocks, so changing this number without changing those lines stretches
        // or shrinks the strips but adds none.
        FormulaData width=21;width.Name= "width";///the width is the number of bands you need,just change the number
        FormulaData lowest=0;lowest.Name= "lowest";// the lowest Y-coodinate of the chart
        FormulaData highest=42;highest.Name= "highest";/// the highest Y-coordinate of your chart
        // With the values above, BandWidth = (42-0)/21 = 2.
        var BandWidth=(highest-lowest)/width;BandWidth.Name= "BandWidth";///the length of each band depending on the width and the highest and lowest

///the band1 is the highest and each band is subtracted by the bandwidth to plot the next band
        var band1=highest-BandWidth;band1.Name= "band1";
        // Each level sits one BandWidth below the one above it, so bandN = 42 - 2N: band1 = 40,
        // band2 = 38, band20 = 2, band21 = 0 and band22 = -2. band22 therefore falls one BandWidth
        // below lowest.
        var band2=band1-BandWidth;band2.Name= "band2";
        var band3=band2-BandWidth;band3.Name= "band3";
        var band4=band3-BandWidth;band4.Name= "band4";
        var band5=band4-BandWidth;band5.Name= "band5";
        var band6=band5-BandWidth;band6.Name= "band6";
        var band7=band6-BandWidth;band7.Name= "band7";
        var band8=band7-BandWidth;band8.Name= "band8";
        var band9=band8-BandWidth;band9.Name= "band9";
        var band10=band9-BandWidth;band10.Name= "band10";
        var band11=band10-BandWidth;band11.Name= "band11";
        var band12=band11-BandWidth;band12.Name= "band12";
        var band13=band12-BandWidth;band13.Name= "band13";
        var band14=band13-BandWidth;band14.Name= "band14";
        var band15=band14-BandWidth;band15.Name= "band15";
        var band16=band15-BandWidth;band16.Name= "band16";
        var band17=band16-BandWidth;band17.Name= "band17";
        var band18=band17-BandWidth;band18.Name= "band18";
        var band19=band18-BandWidth;band19.Name= "band19";
        var band20=band19-BandWidth;band20.Name= "band20";
        var band21=band20-BandWidth;band21.Name= "band21";
        var band22=band21-BandWidth;band22.Name= "band22";

        ///AR20 

        var track1_AR20 = IF(A20==1 ,band1,band2);track1_AR20.Name = "track1_AR20";
        track1_AR20.SetAttrs("width2,ColorBlack");  
        var track2_AR20 = IF(A20==1 ,band2,band1);track2_AR20.Name = "track2_AR20";
        track2_AR20.SetAttrs("width2,ColorBlack"); 
        // The two fill conditions are complements for a 0/1 flag, so each bar gets exactly one of
        // the two brushes between the same pair of tracks.
        var FILL20 = FILLRGN(A20==1,track1_AR20,track2_AR20);FILL20.SetAttrs("ExtendLR,Brush#FF0000FF");
        var FILL20a = FILLRGN(A20==0,track1_AR20,track2_AR20);FILL20a.SetAttrs("ExtendLR,Brush#FFFF0000");


        ///AR19
        var track1_AR19 = IF(A19==1 ,band2,band3);track1_AR19.Name = "track1_AR19";
        track1_AR19.SetAttrs("width2,ColorBlack");  
        var track2_AR19 = IF(A19==1 ,band3,band2);track2_AR19.Name = "track2_AR19";
        track2_AR19.SetAttrs("width2,ColorBlack"); 
        var FILL19 = FILLRGN(A19==1,track1_AR19,track2_AR19);FILL19.SetAttrs("ExtendLR,Brush#FF0000FF");
        var FILL19a = FILLRGN(A19==0,track1_AR19,track2_AR19);FILL19a.SetAttrs("ExtendLR,Brush#FFFF0000");

        ///AR18
        var track1_AR18 = IF(A18==1 ,band3,band4);track1_AR18.Name = "track1_AR18";
        track1_AR18.SetAttrs("width2,ColorBlack");  
        var track2_AR18 = IF(A18==1 ,band4,band3);track2_AR18.Name = "track2_AR18";
        track2_AR18.SetAttrs("width2,ColorBlack"); 
        var FILL18 = FILLRGN(A18==1,track1_AR18,track2_AR18);FILL18.SetAttrs("ExtendLR,Brush#FF0000FF");
        var FILL18a = FILLRGN(A18==0,track1_AR18,track2_AR18);FILL18a.SetAttrs("ExtendLR,Brush#FFFF0000");

        /// AR17
        var track1_AR17 = IF(A17==1 ,band4,band5);track1_AR17.Name = "track1_AR17";
        track1_AR17.SetAttrs("width2,ColorBlack");  
        var track2_AR17 = IF(A17==1 ,band5,band4);track2_AR17.Name = "track2_AR17";
        track2_AR17.SetAttrs("width2,ColorBlack"); 
        var FILL17 = FILLRGN(A17==1,track1_AR17,track2_AR17);FILL17.SetAttrs("ExtendLR,Brush#FF0000FF");
        var FILL17a = FILLRGN(A17==0,track1_AR17,track2_AR17);FILL17a.SetAttrs("ExtendLR,Brush#FFFF0000");

        ///AR16
        var track1_AR16 = IF(A16==1 ,band5,band6);track1_AR16.Name = "track1_AR16";
        track1_AR16.SetAttrs("width2,ColorBlack");  
        var track2_AR16 = IF(A16==1 ,band6,band5);track2_AR16.Name = "track2_AR16";
        track2_AR16.SetAttrs("width2,ColorBlack"); 
        var FILL16 = FILLRGN(A16==1,track1_AR16,track2_AR16);FILL16.SetAttrs("ExtendLR,Brush#FF0000FF");
        var FILL16a = FILLRGN(A16==0,track1_AR16,track2_AR16);FILL16a.SetAttrs("ExtendLR,Brush#FFFF0000");
        
        ///AR15
        var track1_AR15 = IF(A15==1 ,band6,band7);track1_AR15.Name = "track1_AR15";
        track1_AR15.SetAttrs("width2,ColorBlack");  
        var track2_AR15 = IF(A15==1 ,band7,band6);track2_AR15.Name = "track2_AR15";
        track2_AR15.SetAttrs("width2,ColorBlack"); 
        var FILL15 = FILLRGN(A15==1,track1_AR15,track2_AR15);FILL15.SetAttrs("ExtendLR,Brush#FF0000FF");
        var FILL15a = FILLRGN(A15==0,track1_AR15,track2_AR15);FILL15a.SetAttrs("ExtendLR,Brush#FFFF0000");

        ///AR14
        var track1_AR14 = IF(A14==1 ,band7,band8);track1_AR14.Name = "track1_AR14";
        track1_AR14.SetAttrs("width2,ColorBlack");  
        var track2_AR14 = IF(A14==1 ,band8,band7);track2_AR14.Name = "track2_AR14";
        track2_AR14.SetAttrs("width2,ColorBlack"); 
        var FILL14 = FILLRGN(A14==1,track1_AR14,track2_AR14);FILL14.SetAttrs("ExtendLR,Brush#FF0000FF");
        var FILL14a = FILLRGN(A14==0,track1_AR14,track2_AR14);FILL14a.SetAttrs("ExtendLR,Brush#FFFF0000");

        /// AR13
        var track1_AR13 = IF(A13==1 ,band8,band9);track1_AR13.Name = "track1_AR13";
        track1_AR13.SetAttrs("width2,ColorBlack");  
        var track2_AR13 = IF(A13==1 ,band9,band8);track2_AR13.Name = "track2_AR13";
        track2_AR13.SetAttrs("width2,ColorBlack"); 
        var FILL13 = FILLRGN(A13==1,track1_AR13,track2_AR13);FILL13.SetAttrs("ExtendLR,Brush#FF0000FF");
        var FILL13a = FILLRGN(A13==0,track1_AR13,track2_AR13);FILL13a.SetAttrs("ExtendLR,Brush#FFFF0000");

        /// AR12
        var track1_AR12 = IF(A12==1 ,band9,band10);track1_AR12.Name = "track1_AR12";
        track1_AR12.SetAttrs("width2,ColorBlack");  
        var track2_AR12 = IF(A12==1 ,band10,band9);track2_AR12.Name = "track2_AR12";
        track2_AR12.SetAttrs("width2,ColorBlack"); 
        var FILL12 = FILLRGN(A12==1,track1_AR12,track2_AR12);FILL12.SetAttrs("ExtendLR,Brush#FF0000FF");
        var FILL12a = FILLRGN(A12==0,track1_AR12,track2_AR12);FILL12a.SetAttrs("ExtendLR,Brush#FFFF0000");

        ///AR11
        var track1_AR11 = IF(A11==1 ,band10,band11);track1_AR11.Name = "track1_AR11";
        track1_AR11.SetAttrs("width2,ColorBlack");  
        var track2_AR11 = IF(A11==1 ,band11,band10);track2_AR11.Name = "track2_AR11";
        track2_AR11.SetAttrs("width2,ColorBlack"); 
        var FILL11 = FILLRGN( A11==1,track1_AR11,track2_AR11);FILL11.SetAttrs("ExtendLR,Brush#FF0000FF");
        var FILL11a = FILLRGN( A11==0,track1_AR11,track2_AR11);FILL11a.SetAttrs("ExtendLR,Brush#FFFF0000");


        ///AR10
        var track1_AR10 = IF(A10==1 ,band11,band12);track1_AR10.Name = "track1_AR10";
        track1_AR10.SetAttrs("width2,ColorBlack");  
        var track2_AR10 = IF(A10==1 ,band12,band11);track2_AR10.Name = "track2_AR10";
        track2_AR10.SetAttrs("width2,ColorBlack"); 
        // From AR10 down, the fills use a different pair of brush strings than strips 11 to 20.
        // The ten shorter periods are therefore colored as a separate group from the ten longer
        // ones.
        var FILL10 = FILLRGN( A10==1,track1_AR10,track2_AR10);FILL10.SetAttrs("ExtendLR,Brush#FF00FFFF");
        var FILL10a = FILLRGN( A10==0,track1_AR10,track2_AR10);FILL10a.SetAttrs("ExtendLR,Brush#FFFF00FF");

        /// AR9
        var track1_AR9 = IF(A9==1 ,band12,band13);track1_AR9.Name = "track1_AR9";
        track1_AR9.SetAttrs("width2,ColorBlack");  
        var track2_AR9 = IF(A9==1 ,band13,band12);track2_AR9.Name = "track2_AR9";
        track2_AR9.SetAttrs("width2,ColorBlack"); 
        var FILL9 = FILLRGN( A9==1,track1_AR9,track2_AR9);FILL9.SetAttrs("ExtendLR,Brush#FF00FFFF");
        var FILL9a = FILLRGN( A9==0,track1_AR9,track2_AR9);FILL9a.SetAttrs("ExtendLR,Brush#FFFF00FF");

        ///AR8
        var track1_AR8 = IF(A8==1 ,band13,band14);track1_AR8.Name = "track1_AR8";
        track1_AR8.SetAttrs("width2,ColorBlack");  
        var track2_AR8 = IF(A8==1 ,band14,band13);track2_AR8.Name = "track2_AR8";
        track2_AR8.SetAttrs("width2,ColorBlack"); 
        var FILL8 = FILLRGN( A8==1,track1_AR8,track2_AR8);FILL8.SetAttrs("ExtendLR,Brush#FF00FFFF");
        var FILL8a = FILLRGN( A8==0,track1_AR8,track2_AR8);FILL8a.SetAttrs("ExtendLR,Brush#FFFF00FF");

        ///AR7
        var track1_AR7 = IF(A7==1 ,band14,band15);track1_AR7.Name = "track1_AR7";
        track1_AR7.SetAttrs("width2,ColorBlack");  
        var track2_AR7 = IF(A7==1 ,band15,band14);track2_AR7.Name = "track2_AR7";
        track2_AR7.SetAttrs("width2,ColorBlack"); 
        var FILL7 = FILLRGN( A7==1,track1_AR7,track2_AR7);FILL7.SetAttrs("ExtendLR,Brush#FF00FFFF");
        var FILL7a = FILLRGN( A7==0,track1_AR7,track2_AR7);FILL7a.SetAttrs("ExtendLR,Brush#FFFF00FF");

        /// AR6
        var track1_AR6 = IF(A6==1 ,band15,band16);track1_AR6.Name = "track1_AR6";
        track1_AR6.SetAttrs("width2,ColorBlack");  
        var track2_AR6 = IF(A6==1 ,band16,band15);track2_AR6.Name = "track2_AR6";
        track2_AR6.SetAttrs("width2,ColorBlack"); 
        var FILL6 = FILLRGN( A6==1,track1_AR6,track2_AR6);FILL6.SetAttrs("ExtendLR,Brush#FF00FFFF");
        var FILL6a = FILLRGN( A6==0,track1_AR6,track2_AR6);FILL6a.SetAttrs("ExtendLR,Brush#FFFF00FF");

        ///AR5
        var track1_AR5 = IF(A5==1 ,band16,band17);track1_AR5.Name = "track1_AR5";
        track1_AR5.SetAttrs("width2,ColorBlack");  
        var track2_AR5 = IF(A5==1 ,band17,band16);track2_AR5.Name = "track2_AR5";
        track2_AR5.SetAttrs("width2,ColorBlack"); 
        var FILL5 = FILLRGN( A5==1,track1_AR5,track2_AR5);FILL5.SetAttrs("ExtendLR,Brush#FF00FFFF");
        var FILL5a = FILLRGN( A5==0,track1_AR5,track2_AR5);FILL5a.SetAttrs("ExtendLR,Brush#FFFF00FF");

        ///AR4
        var track1_AR4 = IF(A4==1 ,band17,band18);track1_AR4.Name = "track1_AR4";
        track1_AR4.SetAttrs("width2,ColorBlack");  
        var track2_AR4 = IF(A4==1 ,band18,band17);track2_AR4.Name = "track2_AR4";
        track2_AR4.SetAttrs("width2,ColorBlack"); 
        var FILL4 = FILLRGN( A4==1,track1_AR4,track2_AR4);FILL4.SetAttrs("ExtendLR,Brush#FF00FFFF");
        var FILL4a = FILLRGN( A4==0,track1_AR4,track2_AR4);FILL4a.SetAttrs("ExtendLR,Brush#FFFF00FF");

        ///AR3
        var track1_AR3 = IF(A3==1 ,band18,band19);track1_AR3.Name = "track1_AR3";
        track1_AR3.SetAttrs("width2,ColorBlack");  
        var track2_AR3 = IF(A3==1 ,band19,band18);track2_AR3.Name = "track2_AR3";
        track2_AR3.SetAttrs("width2,ColorBlack"); 
        var FILL3 = FILLRGN( A3==1,track1_AR3,track2_AR3);FILL3.SetAttrs("ExtendLR,Brush#FF00FFFF");
        var FILL3a = FILLRGN( A3==0,track1_AR3,track2_AR3);FILL3a.SetAttrs("ExtendLR,Brush#FFFF00FF");

        /// AR2
        var track1_AR2 = IF(A2==1 ,band19,band20);track1_AR2.Name = "track1_AR2";
        track1_AR2.SetAttrs("width2,ColorBlack");  
        var track2_AR2 = IF(A2==1 ,band20,band19);track2_AR2.Name = "track2_AR2";
        track2_AR2.SetAttrs("width2,ColorBlack"); 
        var FILL2 = FILLRGN( A2==1,track1_AR2,track2_AR2);FILL2.SetAttrs("ExtendLR,Brush#FF00FFFF");
        var  FILL2a= FILLRGN( A2==0,track1_AR2,track2_AR2);FILL2a.SetAttrs("ExtendLR,Brush#FFFF00FF");

        ///AR1
        var track1_AR1 = IF(A1==1 ,band20,band21);track1_AR1.Name = "track1_AR1";
        track1_AR1.SetAttrs("width2,ColorBlack");  
        var track2_AR1 = IF(A1==1 ,band21,band20);track2_AR1.Name = "track2_AR1";
        track2_AR1.SetAttrs("width2,ColorBlack"); 
        var FILL1 = FILLRGN( A1==1,track1_AR1,track2_AR1);FILL1.SetAttrs("ExtendLR,Brush#FF00FFFF");
        var FILL1a = FILLRGN( A1==0,track1_AR1,track2_AR1);FILL1a.SetAttrs("ExtendLR,Brush#FFFF00FF");

        ///AR0
        var track1_AR0 = IF(Total>=REF(Total,1),band21,band22);track1_AR0.Name = "track1_AR0";
        track1_AR0.SetAttrs("width2,ColorBlack");  
        var track2_AR0 = IF(Total>=REF(Total,1),band22,band21);track2_AR0.Name = "track2_AR0";
        // band21 and band22 put this strip between 0 and -2, one BandWidth below lowest.
        track2_AR0.SetAttrs("width2,ColorBlack"); 
        var FILL0 = FILLRGN(Total>=REF(Total,1),track1_AR0,track2_AR0);FILL0.SetAttrs("ExtendLR,Brush#FF00FF00");
        // The < test is the exact complement of the >= test above, so each bar is filled by either
        // FILL0 or FILL0a.
        var  FILL0a= FILLRGN(Total<REF(Total,1),track1_AR0,track2_AR0);FILL0a.SetAttrs("ExtendLR,Brush#FF800000");

        ///Hide the text of all band tracks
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


// The array runs from the top strip down to AR0, four series per strip: track1, track2, the fill
// drawn when the flag is 1 and the fill drawn when it is 0. A new strip must be added to this
// array as well as declared above.
return new FormulaPackage(
new FormulaData[]{track1_AR20,track2_AR20,FILL20,FILL20a,track1_AR19,track2_AR19,FILL19,FILL19a,track1_AR18,track2_AR18,FILL18,FILL18a,track1_AR17,track2_AR17,FILL17,FILL17a,track1_AR16,track2_AR16,FILL16,FILL16a,track1_AR15,track2_AR15,FILL15,FILL15a,track1_AR14,track2_AR14,FILL14,FILL14a,track1_AR13,track2_AR13,FILL13,FILL13a,track1_AR12,track2_AR12,FILL12,FILL12a,track1_AR11,track2_AR11,FILL11,FILL11a,track1_AR10,track2_AR10,FILL10,FILL10a,track1_AR9,track2_AR9,FILL9,FILL9a,track1_AR8,track2_AR8,FILL8,FILL8a,track1_AR7,track2_AR7,FILL7,FILL7a,track1_AR6,track2_AR6,FILL6,FILL6a,track1_AR5,track2_AR5,FILL5,FILL5a,track1_AR4,track2_AR4,FILL4,FILL4a,track1_AR3,track2_AR3,FILL3,FILL3a,track1_AR2,track2_AR2,FILL2,FILL2a,track1_AR1,track2_AR1,FILL1,FILL1a,track1_AR0,track2_AR0,FILL0,FILL0a}
,"");
#pragma warning restore SA1515 // Single-line comment should not be followed by blank line.
  }
}
}
