/*
 * Builds one signal series from ten stochastic RSI readings of the close, using the periods 6, 12,
 * 18 and so on up to 60. Each reading becomes a 0-or-1 flag for sitting in the upper half of its
 * recent range. The flags are summed and scaled into a 0-to-100 score, which is then compared with
 * its own 3-bar average. Run returns a package holding only the Event series, which marks bars
 * where the score crosses below that average.
 */
using JalveVel.Edge.Scripting;




namespace VALLATRO.HK

{
           [JalveVel.Edge.UserCategory("HK")]
   public class HK_Oracle_Bands_StochRSI_6_Thru_60_XBS : FormulaBase
   {
       #region Default Constructor
      public HK_Oracle_Bands_StochRSI_6_Thru_60_XBS() : base()
      {
      }
      #endregion

      public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP ) 
       { 
         // Assigned first in Run, ahead of every series built from CLOSE below.
         DataProvider = DP;

      //WRSI 

         FormulaData  WRSI5 = this.RSI( CLOSE , 6 );
         WRSI5.Name = "WRSI5";

         // STOCHASTICS
         
       FormulaData STOCHRSI5  = ( ( WRSI5 - LLV( WRSI5 , 6 ) ) /
         
 ( HHV(  WRSI5 , 6 ) - LLV( WRSI5 , 6 ) ) );
    // STOCHRSI5 places WRSI5 within its lowest and highest values over the same 6 bars, giving 0
    // at the low and 1 at the high. For example, a 6-bar RSI range of 40 to 70 with a current RSI
    // of 55 gives (55-40)/(70-40) = 0.5.
    STOCHRSI5.Name =  "STOCHRSI5";

 // The same RSI-then-stochastic pair repeats for the periods 12 to 60 in steps of 6. Each
 // stochastic uses the same window as its RSI. The period is the number passed to RSI, not the
 // number in the variable name.
 FormulaData   WRSI10 = this.RSI( CLOSE , 12 ) ;
  WRSI10.Name = "WRSI10";

  FormulaData   STOCHRSI10  = ( ( WRSI10 - LLV( WRSI10 , 12 ) ) /
                 ( HHV( WRSI10 , 12 ) - LLV(  WRSI10 , 12 ) ) ) ;

        STOCHRSI10.Name =  "STOCHRSI10";


  FormulaData   WRSI15 = this.RSI( CLOSE , 18 ) ;
  WRSI15.Name = "WRSI15";

  FormulaData   STOCHRSI15 = ( ( WRSI15 - LLV( WRSI15 , 18 ) ) /
                 ( HHV( WRSI15 , 18 ) - LLV(  WRSI15 , 18 ) ) ) ;
                 STOCHRSI15.Name = "STOCHRSI15";

  FormulaData   WRSI20 = this.RSI( CLOSE , 24  ) ;
  WRSI20.Name = "WRSI20";

  FormulaData   STOCHRSI20  = ( ( WRSI20 - LLV( WRSI20 , 24 ) ) /
                 ( HHV( WRSI20 , 24 ) - LLV(  WRSI20 , 24 ) ) ) ;
               STOCHRSI20.Name =    "STOCHRSI20";

FormulaData   WRSI25 = this.RSI( CLOSE , 30 ) ;
  WRSI25.Name = "WRSI25";

  FormulaData   STOCHRSI25  = ( ( WRSI25 - LLV( WRSI25 , 30 ) ) /
                 ( HHV( WRSI25 , 30 ) - LLV(  WRSI25 , 30 ) ) ) ;
               STOCHRSI25.Name =    "STOCHRSI25";               

 FormulaData   WRSI30 = this.RSI( CLOSE , 36 ) ;
  WRSI30.Name = "WRSI30";

  FormulaData   STOCHRSI30  = ( ( WRSI30 - LLV( WRSI30 , 36 ) ) /
                 ( HHV( WRSI30 , 36 ) - LLV(  WRSI30 , 36 ) ) ) ;
               STOCHRSI30.Name =    "STOCHRSI30";

  FormulaData   WRSI35 = this.RSI( CLOSE , 42 ) ;
  WRSI35.Name = "WRSI35";

  FormulaData   STOCHRSI35  = ( ( WRSI35 - LLV( WRSI35 , 42 ) ) /
                 ( HHV( WRSI35 , 42 ) - LLV(  WRSI35 , 42 ) ) ) ;
               STOCHRSI35.Name =    "STOCHRSI35";   

  FormulaData   WRSI40 = this.RSI( CLOSE , 48 ) ;
  WRSI40.Name = "WRSI40";

  FormulaData   STOCHRSI40  = ( ( WRSI40 - LLV( WRSI40 , 48 ) ) /
                 ( HHV( WRSI40 , 48 ) - LLV(  WRSI40 , 48 ) ) ) ;
               STOCHRSI40.Name =    "STOCHRSI40"; 

               FormulaData   WRSI45 = this.RSI( CLOSE , 54 ) ;
  WRSI45.Name = "WRSI45";

  FormulaData   STOCHRSI45  = ( ( WRSI45 - LLV( WRSI45 , 54 ) ) /
                 ( HHV( WRSI45 , 54 ) - LLV(  WRSI45 , 54 ) ) ) ;
               STOCHRSI45.Name =    "STOCHRSI45"; 

               FormulaData   WRSI50 = this.RSI( CLOSE , 60 ) ;
  WRSI50.Name = "WRSI50";

  FormulaData   STOCHRSI50  = ( ( WRSI50 - LLV( WRSI50 , 60 ) ) /
                 ( HHV( WRSI50 , 60 ) - LLV(  WRSI50 , 60 ) ) ) ;
               STOCHRSI50.Name =    "STOCHRSI50";


                     //g1 - genesis
   FormulaData A5 = IF(  STOCHRSI5 >= 0.5 , 1 , 0 );
   // A flag is 1 when its stochastic is 0.5 or more and 0 otherwise, so a reading of exactly 0.5
   // counts as 1.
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


            // Ten flags times 10 give a score from 0 to 100 in steps of 10. With 7 flags set,
            // Total is 70.
            FormulaData  Total =  ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

           // TotalA is the mean of the last 3 Total values. Scores of 50, 60 and 70 give 60.
           FormulaData TotalA = MA ( Total , 3 );
           TotalA.Name = "TotalA";
           TotalA.SetAttrs("Width2,ColorRed");


         
         // Take scores of 60, 70, 70 and then 40. On the last bar Total is 40 against an average
         // of 60, while on the bar before it was 70 against about 66.7. That move from above to
         // below is what Event marks.
         FormulaData Event = CROSSBELOW (Total , TotalA);
         Event.Name = "Event";
         Event.SetAttrs("ColorRed");

          // Only Event goes into the returned package. Total and TotalA feed it but are not
          // returned themselves.
          return new FormulaPackage ( new FormulaData[]{ Event }, "" );
       } 
       
       public override string LongName { get { return "Event";} }
       public override string Description { get { return ""; } } 
   }
}
