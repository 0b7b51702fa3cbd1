/*
 * Builds a chart indicator that scores trend agreement across ten exponential moving averages of
 * C, with periods 7 to 70 in steps of 7. For each period, a flag is set while the EMA's latest
 * upturn is more recent than its latest downturn. The flags are summed and scaled into a 0–100
 * Total series, with a smoothed companion line. Eleven fixed levels, 10 apart from 100 down to 0,
 * give each period its own horizontal strip, which is filled with one brush while that period's
 * flag is set and with another brush otherwise. Everything is built inside Run from the data
 * provider it is given.
 */
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
  /// <summary>
  /// The UserCategory attribute files the indicator under "HK". The constructor is empty, so all
  /// work happens in each Run call.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_PS_EMA_7_Thru_70 : FormulaBase
  {
    public HK_Oracle_Bands_PS_EMA_7_Thru_70 ()
    {
    }

    /// <summary>
    /// Every series is rebuilt from DP on each call and returned in a new package. Apart from
    /// DataProvider, nothing carries over between calls.
    /// </summary>
    public override FormulaPackage Run (JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      // DataProvider has to be assigned before any EMA, REF or BARSSINCE call below, because those
      // series are computed from the provider's data.
      DataProvider = DP;
               // A5 holds on bars where EMA(C,7) is above its value one bar earlier. B5 holds on
               // bars where it is below. A bar where the EMA is unchanged sets neither, and no bar
               // can set both.
               var A5 = ( EMA (C, 7) > REF (EMA (C, 7), 1) );
      A5.Name = "A5";
               var B5 = ( EMA (C, 7) < REF (EMA (C, 7), 1) );
      B5.Name = "B5";
               // Long5 compares how long ago each condition last held. Example: the EMA last rose
               // 2 bars ago and last fell 5 bars ago, so 2 < 5 and Long5 is true. Flat bars since
               // then leave it true, so the flag only flips when the other direction occurs.
               var Long5 = ( BARSSINCE (A5) < BARSSINCE (B5) );
      Long5.Name = "Long5";
      Long5.SetAttrs("ColorGreen");
      
          // Short5 is the mirror comparison. The fills below test Long5==0 rather than Short5.
          var Short5 = ( BARSSINCE (A5) > BARSSINCE (B5) );
       Short5.Name = "Short5";
       Short5.SetAttrs("ColorRed");
      
           
            // The same pattern repeats for each period. Name suffixes 10, 15 … 50 go with periods
            // 14, 21 … 70 (suffix 5 goes with period 7). To change a period, edit both EMA calls
            // in the A line and in the B line.
            var A10 = ( EMA (C, 14) > REF (EMA (C, 14), 1) );
      A10.Name = "A10";
            var B10 = ( EMA (C, 14) < REF (EMA (C, 14), 1) );
      B10.Name = "B10";
            var Long10 = ( BARSSINCE (A10) < BARSSINCE (B10) );
      Long10.Name = "Long10";
      Long10.SetAttrs("ColorGreen");
      
          var Short10 = ( BARSSINCE (A10) > BARSSINCE (B10) );
       Short10.Name = "Short10";
       Short10.SetAttrs("ColorRed");    
      
           
            var A15 = ( EMA (C, 21) > REF (EMA (C, 21), 1) );
      A15.Name = "A15";
            var B15 = ( EMA (C, 21) < REF (EMA (C, 21), 1) );
      B15.Name = "B15";
            var Long15 = ( BARSSINCE (A15) < BARSSINCE (B15) );
      Long15.Name = "Long15";
      Long15.SetAttrs("ColorGreen");
      
           var Short15 = ( BARSSINCE (A15) > BARSSINCE (B15) );
       Short15.Name = "Short15";
       Short15.SetAttrs("ColorRed");      
      
           
             var A20 = ( EMA (C, 28) > REF (EMA (C, 28), 1) );
      A20.Name = "A20";
             var B20 = ( EMA (C, 28) < REF (EMA (C, 28), 1) );
      B20.Name = "B20";
             var Long20 = ( BARSSINCE (A20) < BARSSINCE (B20) );
      Long20.Name = "Long20";
      Long20.SetAttrs("ColorGreen");
      
           var Short20 = ( BARSSINCE (A20) > BARSSINCE (B20) );
      Short20.Name = "Short20";
      Short20.SetAttrs("ColorRed");      
      
           
             var A25 = ( EMA (C, 35) > REF (EMA (C, 35), 1) );
      A25.Name = "A25";
             var B25 = ( EMA (C, 35) < REF (EMA (C, 35), 1) );
      B25.Name = "B25";
             var Long25 = ( BARSSINCE (A25) < BARSSINCE (B25) );
      Long25.Name = "Long25";
      Long25.SetAttrs("ColorGreen");
      
           var Short25 = ( BARSSINCE (A25) > BARSSINCE (B25) );
       Short25.Name = "Short25";
       Short25.SetAttrs("ColorRed");      
      
           
             var A30 = ( EMA (C, 42) > REF (EMA (C, 42), 1) );
      A30.Name = "A30";
             var B30 = ( EMA (C, 42) < REF (EMA (C, 42), 1) );
      B30.Name = "B30";
             var Long30 = ( BARSSINCE (A30) < BARSSINCE (B30) );
      Long30.Name = "Long30";
      Long30.SetAttrs("ColorGreen");
      
           var Short30 = ( BARSSINCE (A30) > BARSSINCE (B30) );
       Short30.Name = "Short30";
       Short30.SetAttrs("ColorRed");      
      
           
             var A35 = ( EMA (C, 49) > REF (EMA (C, 49), 1) );
      A35.Name = "A35";
             var B35 = ( EMA (C, 49) < REF (EMA (C, 49), 1) );
      B35.Name = "B35";
             var Long35 = ( BARSSINCE (A35) < BARSSINCE (B35) );
      Long35.Name = "Long35";
      Long35.SetAttrs("ColorGreen");
      
           var Short35 = ( BARSSINCE (A35) > BARSSINCE (B35) );
       Short35.Name = "Short35";
       Short35.SetAttrs("ColorRed");      
      
           
             var A40 = ( EMA (C, 56) > REF (EMA (C, 56), 1) );
      A40.Name = "A40";
             var B40 = ( EMA (C, 56) < REF (EMA (C, 56), 1) );
      B40.Name = "B40";
             var Long40 = ( BARSSINCE (A40) < BARSSINCE (B40) );
      Long40.Name = "Long40";
      Long40.SetAttrs("ColorGreen");
      
           var Short40 = ( BARSSINCE (A40) > BARSSINCE (B40) );
       Short40.Name = "Short40";
       Short40.SetAttrs("ColorRed");      
      
           
             var A45 = ( EMA (C, 63) > REF (EMA (C, 63), 1) );
      A45.Name = "A45";
             var B45 = ( EMA (C, 63) < REF (EMA (C, 63), 1) );
      B45.Name = "B45";
             var Long45 = ( BARSSINCE (A45) < BARSSINCE (B45) );
      Long45.Name = "Long45";
      Long45.SetAttrs("ColorGreen");
      
           var Short45 = ( BARSSINCE (A45) > BARSSINCE (B45) );
       Short45.Name = "Short45";
       Short45.SetAttrs("ColorRed");      
      
           
              // This is the last and slowest block, period 70. It drives the lowest strip.
              var A50 = ( EMA (C, 70) > REF (EMA (C, 70), 1) );
      A50.Name = "A50";
              var B50 = ( EMA (C, 70) < REF (EMA (C, 70), 1) );
      B50.Name = "B50";
              var Long50 = ( BARSSINCE (A50) < BARSSINCE (B50) );
      Long50.Name = "Long50";
      Long50.SetAttrs("ColorGreen");
      
           var Short50 = ( BARSSINCE (A50) > BARSSINCE (B50) );
       Short50.Name = "Short50";
       Short50.SetAttrs("ColorRed");
 
      
      // Each Long flag counts as 0 or 1, so the sum times 10 falls between 0 and 100. Example:
      // seven of the ten periods rising gives 7 × 10 = 70. That range matches the band levels
      // below, so Total is drawn on the same scale as the strips.
      var Total = ( Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50 ) * 10 ;
       Total.Name = "Total";
      
       Total.SetAttrs("Width2,ColorBlack");
       
         // TotalA is MA applied to Total with parameter 3. It is drawn in a separate style so it
         // can be told apart from Total.
         var TotalA = MA(Total,3) ;
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed"); 
      
      // These three numbers become constant series through FormulaData's implicit conversion. All
      // band levels are derived from them.
      FormulaData width = 11 ;
      width.Name = "width";
      
      FormulaData lowest = 0;
      lowest.Name = "lowest";
      
      FormulaData highest = 110;
      highest.Name = "highest";
      
      // BandWidth = (110 − 0) / 11 = 10. Changing width, lowest or highest shifts every band and
      // every strip together.
      var BandWidth = (highest - lowest) / width;
      BandWidth.Name = "BandWidth";
         
      // Each band sits one BandWidth below the one before it: band1 = 100, band2 = 90, and so on
      // down to band11 = 0. That gives eleven levels bounding ten strips.
      var band1 = (highest - BandWidth );        
      band1.Name = "band1";
      band1.SetAttrs("Width2,ColorBlack");      

     var band2 = (band1 - BandWidth );        
      band2.Name = "band2";
      band2.SetAttrs("Width2,ColorBlack");      

    var band3 = (band2 - BandWidth );        
      band3.Name = "band3";
      band3.SetAttrs("Width2,ColorBlack");      

    var band4 = (band3 - BandWidth );        
      band4.Name = "band4";
      band4.SetAttrs("Width2,ColorBlack");      

    var band5 = (band4 - BandWidth );        
      band5.Name = "band5";
      band5.SetAttrs("Width2,ColorBlack");      

    var band6 = (band5 - BandWidth );        
      band6.Name = "band6";
      band6.SetAttrs("Width2,ColorBlack");      

    var band7 = (band6 - BandWidth );        
     band7.Name = "band7";
     band7.SetAttrs("Width2,ColorBlack");      

    var band8 = (band7 - BandWidth );        
      band8.Name = "band8";
      band8.SetAttrs("Width2,ColorBlack");      

    var band9 = (band8 - BandWidth );        
      band9.Name = "band9";
      band9.SetAttrs("Width2,ColorBlack");      

    var band10 = (band9 - BandWidth );        
      band10.Name = "band10";
      band10.SetAttrs("Width2,ColorBlack");      

    // band11 comes out at 0 only because highest is exactly width × BandWidth above lowest.
    var band11 = (band10 - BandWidth );        
      band11.Name = "band11";
      band11.SetAttrs("Width2,ColorBlack");      
      
       // The period-7 strip lies between band1 (100) and band2 (90). The two IF calls pass the
       // same bands in swapped order, so the pair of tracks bounds the same strip whichever branch
       // is taken. Only which track is the upper edge changes with Long5.
       var track1_Long5 = IF(Long5==1, band1, band2);
      track1_Long5.Name = "track1_Long5";
      track1_Long5.SetAttrs(" width2,ColorBlack");
      var track2_Long5 = IF(Long5==1, band2, band1);
      track2_Long5.Name = "track2_Long5";
      track2_Long5.SetAttrs(" width2,ColorBlack");
      // fill paints the strip between the two tracks on bars where Long5 is set.
      var fill = FILLRGN(Long5==1, track1_Long5,track2_Long5);
      fill.SetAttrs("Brush#70008000");
      // fill1 uses Long5==0, not Short5. Every bar without the flag, including any bar where
      // neither direction has been decided, gets the second brush. Between them, fill and fill1
      // cover every bar.
      var fill1 = FILLRGN(Long5==0, track1_Long5,track2_Long5);
      fill1.SetAttrs("Brush#70800000");

     // Period 14 takes the strip from 90 to 80. Each later block moves down one band, ending with
     // period 70 between band10 (10) and band11 (0). Reordering the strips means changing the band
     // pair in both IF calls of a block.
     var track1_Long10 = IF(Long10==1, band2, band3);
      track1_Long10.Name = "track1_Long10";
      track1_Long10.SetAttrs(" width2,ColorBlack");
      var track2_Long10 = IF(Long10==1, band3, band2);
      track2_Long10.Name = "track2_Long10";
      track2_Long10.SetAttrs(" width2,ColorBlack");
      var fill2 = FILLRGN(Long10==1, track1_Long10,track2_Long10);
      fill2.SetAttrs("Brush#70008000");
      var fill3 = FILLRGN(Long10==0, track1_Long10,track2_Long10);
      fill3.SetAttrs("Brush#70800000");

     var track1_Long15 = IF(Long15==1, band3, band4);
      track1_Long15.Name = "track1_Long15";
      track1_Long15.SetAttrs(" width2,ColorBlack");
      var track2_Long15 = IF(Long15==1, band4, band3);
      track2_Long15.Name = "track2_Long15";
      track2_Long15.SetAttrs(" width2,ColorBlack");
      var fill4 = FILLRGN(Long15==1, track1_Long15,track2_Long15);
      fill4.SetAttrs("Brush#70008000");
      var fill5 = FILLRGN(Long15==0, track1_Long15,track2_Long15);
      fill5.SetAttrs("Brush#70800000");
 
     var track1_Long20 = IF(Long20==1, band4, band5);
      track1_Long20.Name = "track1_Long20";
      track1_Long20.SetAttrs(" width2,ColorBlack");
      var track2_Long20 = IF(Long20==1, band5, band4);
      track2_Long20.Name = "track2_Long20";
      track2_Long20.SetAttrs(" width2,ColorBlack");
      var fill6 = FILLRGN(Long20==1, track1_Long20,track2_Long20);
      fill6.SetAttrs("Brush#70008000");
      var fill7 = FILLRGN(Long20==0, track1_Long20,track2_Long20);
      fill7.SetAttrs("Brush#70800000");
 
     var track1_Long25 = IF(Long25==1, band5, band6);
      track1_Long25.Name = "track1_Long25";
      track1_Long25.SetAttrs(" width2,ColorBlack");
      var track2_Long25 = IF(Long25==1, band6, band5);
      track2_Long25.Name = "track2_Long25";
      track2_Long25.SetAttrs(" width2,ColorBlack");
      var fill8 = FILLRGN(Long25==1, track1_Long25,track2_Long25);
      fill8.SetAttrs("Brush#70008000");
      var fill9 = FILLRGN(Long25==0, track1_Long25,track2_Long25);
      fill9.SetAttrs("Brush#70800000");      
 
     var track1_Long30 = IF(Long30==1, band6, band7);
      track1_Long30.Name = "track1_Long30";
      track1_Long30.SetAttrs(" width2,ColorBlack");
      var track2_Long30 = IF(Long30==1, band7, band6);
      track2_Long30.Name = "track2_Long30";
      track2_Long30.SetAttrs(" width2,ColorBlack");
      var fill10 = FILLRGN(Long30==1, track1_Long30,track2_Long30);
      fill10.SetAttrs("Brush#70008000");
      var fill11 = FILLRGN(Long30==0, track1_Long30,track2_Long30);
      fill11.SetAttrs("Brush#70800000");

     var track1_Long35 = IF(Long35==1, band7, band8);
      track1_Long35.Name = "track1_Long35";
      track1_Long35.SetAttrs(" width2,ColorBlack");
      var track2_Long35 = IF(Long35==1, band8, band7);
      track2_Long35.Name = "track2_Long35";
      track2_Long35.SetAttrs(" width2,ColorBlack");
      var fill12 = FILLRGN(Long35==1, track1_Long35,track2_Long35);
      fill12.SetAttrs("Brush#70008000");
      var fill13 = FILLRGN(Long35==0, track1_Long35,track2_Long35);
      fill13.SetAttrs("Brush#70800000");      

     var track1_Long40 = IF(Long40==1, band8, band9);
      track1_Long40.Name = "track1_Long40";
      track1_Long40.SetAttrs(" width2,ColorBlack");
      var track2_Long40 = IF(Long40==1, band9, band8);
      track2_Long40.Name = "track2_Long40";
      track2_Long40.SetAttrs(" width2,ColorBlack");
      var fill14 = FILLRGN(Long40==1, track1_Long40,track2_Long40);
      fill14.SetAttrs("Brush#70008000");
      var fill15 = FILLRGN(Long40==0, track1_Long40,track2_Long40);
      fill15.SetAttrs("Brush#70800000");

     var track1_Long45 = IF(Long45==1, band9, band10);
      track1_Long45.Name = "track1_Long45";
      track1_Long45.SetAttrs(" width2,ColorBlack");
      var track2_Long45 = IF(Long45==1, band10, band9);
      track2_Long45.Name = "track2_Long45";
      track2_Long45.SetAttrs(" width2,ColorBlack");
      var fill16 = FILLRGN(Long45==1, track1_Long45,track2_Long45);
      fill16.SetAttrs("Brush#70008000");
      var fill17 = FILLRGN(Long45==0, track1_Long45,track2_Long45);
      fill17.SetAttrs("Brush#70800000");  

     // This is the bottom strip. It is the only one touching band11, so it depends on band11
     // staying at lowest.
     var track1_Long50 = IF(Long50==1, band10, band11);
      track1_Long50.Name = "track1_Long50";
      track1_Long50.SetAttrs(" width2,ColorBlack");
      var track2_Long50 = IF(Long50==1, band11, band10);
      track2_Long50.Name = "track2_Long50";
      track2_Long50.SetAttrs(" width2,ColorBlack");
      var fill18 = FILLRGN(Long50==1, track1_Long50,track2_Long50);
      fill18.SetAttrs("Brush#70008000");
      var fill19 = FILLRGN(Long50==0, track1_Long50,track2_Long50);
      fill19.SetAttrs("Brush#70800000");             
      
      // Text display is turned off for each of the twenty track series. Total and TotalA are not
      // passed to these calls.
      SETTEXTVISIBLE(track1_Long5, false); 
      SETTEXTVISIBLE(track2_Long5, false);  
      SETTEXTVISIBLE(track1_Long10, false); 
      SETTEXTVISIBLE(track2_Long10, false);  
      SETTEXTVISIBLE(track1_Long15, false); 
      SETTEXTVISIBLE(track2_Long15, false);
      SETTEXTVISIBLE(track1_Long20, false); 
      SETTEXTVISIBLE(track2_Long20, false);
      SETTEXTVISIBLE(track1_Long25, false); 
      SETTEXTVISIBLE(track2_Long25, false);
      SETTEXTVISIBLE(track1_Long30, false); 
      SETTEXTVISIBLE(track2_Long30, false);
      SETTEXTVISIBLE(track1_Long35, false); 
      SETTEXTVISIBLE(track2_Long35, false);
      SETTEXTVISIBLE(track1_Long40, false); 
      SETTEXTVISIBLE(track2_Long40, false);
      SETTEXTVISIBLE(track1_Long45, false); 
      SETTEXTVISIBLE(track2_Long45, false);
      SETTEXTVISIBLE(track1_Long50, false); 
      SETTEXTVISIBLE(track2_Long50, false);
    
      
      // Only the listed series are returned: Total, then TotalA, then for each period from 7 to 70
      // its two tracks followed by its two fills. The band levels reach the chart only as track
      // values. Any new series has to be added to this array to be returned.
      return new  FormulaPackage(new FormulaData[] {Total, TotalA, track1_Long5,track2_Long5, fill,fill1, track1_Long10,track2_Long10, fill2,fill3, track1_Long15,track2_Long15, fill4,fill5, track1_Long20,track2_Long20, fill6,fill7, track1_Long25,track2_Long25, fill8,fill9, track1_Long30,track2_Long30, fill10,fill11, track1_Long35,track2_Long35, fill12,fill13, track1_Long40,track2_Long40, fill14,fill15, track1_Long45,track2_Long45, fill16,fill17, track1_Long50,track2_Long50, fill18,fill19}, "");
     
    }
    /// <summary>
    /// LongName returns "Bands", and Description returns an empty string.
    /// </summary>
    public override string LongName
    {
      get { return "Bands"; }
    }
    public override string Description
    {
      get { return ""; }
    }
  }
}
