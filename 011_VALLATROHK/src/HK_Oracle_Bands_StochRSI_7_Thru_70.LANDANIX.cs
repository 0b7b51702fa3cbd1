/*
 * Scores the close with ten stochastic RSI readings, using the periods 7, 14, 21 and so on up to
 * 70. Each reading is flagged 1 when it sits in the upper half of its own recent range. The flags
 * are summed and scaled to a 0-to-100 score. Run returns only the Event series, which marks bars
 * where that score rises above its 3-bar average, plotted in green.
 */
using JalveVel.Edge.Scripting;




namespace VALLATRO.HK

{
           [JalveVel.Edge.UserCategory("HK")]
   public class HK_Oracle_Bands_StochRSI_7_Thru_70_LANDANIX : FormulaBase
   {
       #region Default Constructor
      public HK_Oracle_Bands_StochRSI_7_Thru_70_LANDANIX() : base()
      {
      }
      #endregion

      public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP ) 
       { 
         // Set before any series is built from CLOSE below.
         DataProvider = DP;

      //WRSI 

         FormulaData  WRSI5 = this.RSI( CLOSE , 7 );
         WRSI5.Name = "WRSI5";

         // STOCHASTICS
         
       FormulaData STOCHRSI5  = ( ( WRSI5 - LLV( WRSI5 , 7 ) ) /
         
 ( HHV(  WRSI5 , 7 ) - LLV( WRSI5 , 7 ) ) );
    // STOCHRSI5 locates WRSI5 between its 7-bar low and high, giving 0 at the low and 1 at the
    // high. An RSI of 62 within a range of 50 to 74 gives 12/24 = 0.5.
    STOCHRSI5.Name =  "STOCHRSI5";

 // The remaining nine pairs use the periods 14 to 70 in steps of 7, each stochastic using its
 // RSI's period as its window. The number in each name differs from the period passed in.
 FormulaData   WRSI10 = this.RSI( CLOSE , 14 ) ;
  WRSI10.Name = "WRSI10";

  FormulaData   STOCHRSI10  = ( ( WRSI10 - LLV( WRSI10 , 14 ) ) /
                 ( HHV( WRSI10 , 14 ) - LLV(  WRSI10 , 14 ) ) ) ;

        STOCHRSI10.Name =  "STOCHRSI10";


  FormulaData   WRSI15 = this.RSI( CLOSE , 21 ) ;
  WRSI15.Name = "WRSI15";

  FormulaData   STOCHRSI15 = ( ( WRSI15 - LLV( WRSI15 , 21 ) ) /
                 ( HHV( WRSI15 , 21 ) - LLV(  WRSI15 , 21 ) ) ) ;
                 STOCHRSI15.Name = "STOCHRSI15";

  FormulaData   WRSI20 = this.RSI( CLOSE , 28  ) ;
  WRSI20.Name = "WRSI20";

  FormulaData   STOCHRSI20  = ( ( WRSI20 - LLV( WRSI20 , 28 ) ) /
                 ( HHV( WRSI20 , 28 ) - LLV(  WRSI20 , 28 ) ) ) ;
               STOCHRSI20.Name =    "STOCHRSI20";

FormulaData   WRSI25 = this.RSI( CLOSE , 35 ) ;
  WRSI25.Name = "WRSI25";

  FormulaData   STOCHRSI25  = ( ( WRSI25 - LLV( WRSI25 , 35 ) ) /
                 ( HHV( WRSI25 , 35 ) - LLV(  WRSI25 , 35 ) ) ) ;
               STOCHRSI25.Name =    "STOCHRSI25";               

 FormulaData   WRSI30 = this.RSI( CLOSE , 42 ) ;
  WRSI30.Name = "WRSI30";

  FormulaData   STOCHRSI30  = ( ( WRSI30 - LLV( WRSI30 , 42 ) ) /
                 ( HHV( WRSI30 , 42 ) - LLV(  WRSI30 , 42 ) ) ) ;
               STOCHRSI30.Name =    "STOCHRSI30";

  FormulaData   WRSI35 = this.RSI( CLOSE , 49 ) ;
  WRSI35.Name = "WRSI35";

  FormulaData   STOCHRSI35  = ( ( WRSI35 - LLV( WRSI35 , 49 ) ) /
                 ( HHV( WRSI35 , 49 ) - LLV(  WRSI35 , 49 ) ) ) ;
               STOCHRSI35.Name =    "STOCHRSI35";   

  FormulaData   WRSI40 = this.RSI( CLOSE , 56 ) ;
  WRSI40.Name = "WRSI40";

  FormulaData   STOCHRSI40  = ( ( WRSI40 - LLV( WRSI40 , 56 ) ) /
                 ( HHV( WRSI40 , 56 ) - LLV(  WRSI40 , 56 ) ) ) ;
               STOCHRSI40.Name =    "STOCHRSI40"; 

               FormulaData   WRSI45 = this.RSI( CLOSE , 63 ) ;
  WRSI45.Name = "WRSI45";

  FormulaData   STOCHRSI45  = ( ( WRSI45 - LLV( WRSI45 , 63 ) ) /
                 ( HHV( WRSI45 , 63 ) - LLV(  WRSI45 , 63 ) ) ) ;
               STOCHRSI45.Name =    "STOCHRSI45"; 

               FormulaData   WRSI50 = this.RSI( CLOSE , 70 ) ;
  WRSI50.Name = "WRSI50";

  FormulaData   STOCHRSI50  = ( ( WRSI50 - LLV( WRSI50 , 70 ) ) /
                 ( HHV( WRSI50 , 70 ) - LLV(  WRSI50 , 70 ) ) ) ;
               STOCHRSI50.Name =    "STOCHRSI50";


                     //g1 - genesis
   FormulaData A5 = IF(  STOCHRSI5 >= 0.5 , 1 , 0 );
   // A5 through A50 each turn a stochastic into 1 at 0.5 or above and 0 below it. An exact 0.5
   // counts toward the score.
   A5.Name = "A5";

   //g2 - genesis
   FormulaData A10 = IF(  STOCHRSI10 >= 0.5 , 1 , 0 );
   A10.Name = "A10";

   //g3 - genesis
   FormulaData A15 = IF(  STOCHRSI15 >= 0.5 , 1 , 0 );
   A15.Name = "A15";

   //g4 - genesis
   FormulaData A20 = IF(  STOCHRSI20 >= 0.5 , 1 , 0 );
   A20.Name = "A20";

   FormulaData A25 = IF(  STOCHRSI25 >= 0.5 , 1 , 0 );
   A25.Name = "A25";

   FormulaData A30 = IF(  STOCHRSI30 >= 0.5 , 1 , 0 );
   A30.Name = "A30";

   FormulaData A35 = IF(  STOCHRSI35 >= 0.5 , 1 , 0 );
   A35.Name = "A35";

   FormulaData A40 = IF(  STOCHRSI40 >= 0.5 , 1 , 0 );
   A40.Name = "A40";

   FormulaData A45 = IF(  STOCHRSI45 >= 0.5 , 1 , 0 );
   A45.Name = "A45";

   FormulaData A50 = IF(  STOCHRSI50 >= 0.5 , 1 , 0 );
   A50.Name = "A50";


            // The score ranges from 0 to 100 in steps of 10. For example, 4 flags set gives 40.
            FormulaData  Total =  ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

           // TotalA is a 3-bar average of the score. Scores of 60, 60 and 90 average 70.
           FormulaData TotalA = MA ( Total , 3 );
           TotalA.Name = "TotalA";
           TotalA.SetAttrs("Width2,ColorRed");


         
         // Take scores of 70, 60, 60 and then 90. The bar before the last had 60 against an
         // average of about 63.3, and the last bar has 90 against an average of 70. That rise from
         // below to above is the crossing Event marks.
         FormulaData Event = CROSSABOVE (Total , TotalA);
         Event.Name = "Event";
         Event.SetAttrs("ColorGreen");

          // The package carries only Event, so Total and TotalA are intermediate series here.
          return new FormulaPackage ( new FormulaData[]{ Event }, "" );
       } 
       
       public override string LongName { get { return "Event";} }
       public override string Description { get { return ""; } } 
   }
}
