/*
 * Computes the same ten composites, 0/1 votes and 0-to-100 Total as the formula above, with
 * identical periods, threshold and scaling. The trigger is different: Event comes from CROSSABOVE
 * of Total against the fixed level 50 rather than against a moving average. Event therefore
 * depends only on how many of the ten composites sit at or above 50 on each bar. Event is the only
 * series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Connors_RSI_3_Thru_30_XA50 : FormulaBase
    {
      public HK_Oracle_Bands_Connors_RSI_3_Thru_30_XA50()      
      {
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         DataProvider = DP;
         
         // Variable suffixes do not match periods: RSI5 uses 3 and RSI50 uses 30. The streak RSIs
         // use 2, 3, then 6 through 27, and their .Name strings use a third numbering.
         FormulaData RSI5 = RSI( C , 3);
         RSI5.Name="RSI5";
         
         FormulaData RSI5STREAK = RSI( STREAK (C), 2);
         RSI5STREAK.Name="RSISTREAK3";
         
         FormulaData RSI10 = RSI( C , 6);
         RSI10.Name="RSI10";
         
         FormulaData RSI10STREAK = RSI( STREAK(C), 3);
         RSI10STREAK.Name="RSISTREAK5";
         
         FormulaData RSI15 = RSI( C , 9);
         RSI15.Name="RSI15";
         
         FormulaData RSI15STREAK = RSI( STREAK (C), 6);
         RSI15STREAK.Name="RSISTREAK10";
         
         FormulaData RSI20 = RSI( C , 12);
         RSI20.Name="RSI20";
         
         FormulaData RSI20STREAK = RSI( STREAK ( C) , 9);
         RSI20STREAK.Name="RSISTREAK15";
         
         FormulaData RSI25 = RSI( C , 15);
         RSI25.Name="RSI25";
         
         FormulaData RSI25STREAK = RSI( STREAK ( C) , 12);
         RSI25STREAK.Name="RSISTREAK20";
         
         FormulaData RSI30 = RSI( C , 18);
         RSI30.Name="RSI30";
         
         
         FormulaData RSI30STREAK = RSI( STREAK ( C) , 15);
         RSI30STREAK.Name="RSISTREAK25";
         
         FormulaData RSI35 = RSI( C , 21);
         RSI35.Name="RSI35";
         
         FormulaData RSI35STREAK = RSI( STREAK ( C) , 18);
         RSI35STREAK.Name="RSISTREAK30";
         
         FormulaData RSI40 = RSI( C , 24);
         RSI40.Name="RSI40";
         
         FormulaData RSI40STREAK = RSI( STREAK ( C) , 21);
         RSI40STREAK.Name="RSISTREAK35";
         
         FormulaData RSI45 = RSI( C , 27);
         RSI45.Name="RSI45";
         
         FormulaData RSI45STREAK = RSI( STREAK ( C) , 24);
         RSI45STREAK.Name="RSISTREAK40";
         
        FormulaData RSI50 = RSI( C , 30);
        RSI50.Name="RSI50";
         
        FormulaData RSI50STREAK = RSI( STREAK ( C) , 27);
        RSI50STREAK.Name="RSISTREAK45";
         
         // With REF( C , 1) at 50 and C at 49, the change is 100*(-1)/50 = -2.
         FormulaData PCTCHG = 100 * ( C-REF( C , 1))/REF( C , 1);
         PCTCHG.Name="PCTCHG";
         
         // A single PRANK series feeds every composite, so changing its window of 100 shifts all
         // ten scores together.
         FormulaData PRANK = PCTRANK( PCTCHG , 100);
         PRANK.Name="PRANK";
         
         // Each composite is a plain mean of three terms: 30, 45 and 90 give 55, which votes 1
         // below.
         FormulaData CONNORSRSI5 = ( RSI5+RSI5STREAK+PRANK)/3;
         CONNORSRSI5.Name="CONNORSRSI5";
         
         FormulaData CONNORSRSI10 = ( RSI10+RSI10STREAK+PRANK)/3;
         CONNORSRSI10.Name="CONNORSRSI10";
         
         FormulaData CONNORSRSI15 = ( RSI15+RSI15STREAK+PRANK)/3;
         CONNORSRSI15.Name="CONNORSRSI15";
         
         FormulaData CONNORSRSI20 = ( RSI20+RSI20STREAK+PRANK)/3;
         CONNORSRSI20.Name="CONNORSRSI20";
         
         FormulaData CONNORSRSI25 = ( RSI25+RSI25STREAK+PRANK)/3;
         CONNORSRSI25.Name="CONNORSRSI25";
         
         FormulaData CONNORSRSI30 = ( RSI30+RSI30STREAK+PRANK)/3;
         CONNORSRSI30.Name="CONNORSRSI30";
         
         FormulaData CONNORSRSI35 = ( RSI35+RSI35STREAK+PRANK)/3;
         CONNORSRSI35.Name="CONNORSRSI35";
         
         FormulaData CONNORSRSI40 = ( RSI40+RSI40STREAK+PRANK)/3;
         CONNORSRSI40.Name="CONNORSRSI40";

         FormulaData CONNORSRSI45 = ( RSI45+RSI45STREAK+PRANK)/3;
         CONNORSRSI45.Name="CONNORSRSI45";

         FormulaData CONNORSRSI50 = ( RSI50+RSI50STREAK+PRANK)/3;
         CONNORSRSI50.Name="CONNORSRSI50";
         
         // The AA variables get .Name strings A5 to A50, so the displayed names differ from the
         // variable names.
         FormulaData AA5 = IF(CONNORSRSI5>=50,1,0);
         AA5.Name="A5";
         
         FormulaData AA10 = IF(CONNORSRSI10>=50,1,0);
         AA10.Name="A10";
         
         FormulaData AA15 = IF(CONNORSRSI15>=50,1,0);
         AA15.Name="A15";
         
         FormulaData AA20 = IF(CONNORSRSI20>=50,1,0);
         AA20.Name="A20";
         
         FormulaData AA25 = IF(CONNORSRSI25>=50,1,0);
         AA25.Name="A25";
         
         FormulaData AA30 = IF(CONNORSRSI30>=50,1,0);
         AA30.Name="A30";
         
         FormulaData AA35 = IF(CONNORSRSI35>=50,1,0);
         AA35.Name="A35";
         
         FormulaData AA40 = IF(CONNORSRSI40>=50,1,0);
         AA40.Name="A40";
         
         FormulaData AA45 = IF(CONNORSRSI45>=50,1,0);
         AA45.Name="A45";

         FormulaData AA50 = IF(CONNORSRSI50>=50,1,0);
         AA50.Name="A50";
         
         
         
         // Each vote adds 10: five composites at or above 50 give Total = 50, and six give 60.
         FormulaData Total = (AA5+AA10+AA15+AA20+AA25+AA30+AA35+AA40+AA45+AA50)*10;
         Total.Name="Total";
         Total.SetAttrs("width2,ColorBlack");
         
         FormulaData TotalA = MA(Total,3);
         TotalA.Name="TotalA";
         TotalA.SetAttrs("Width2,ColorRed");
      
         // Total only takes multiples of 10, so 50 is a value it can hold exactly. Going from 50
         // to 60 means six composites are at or above 50 instead of five.
         FormulaData Event = CROSSABOVE( Total , 50);
         Event.Name="Event";        
         Event.SetAttrs("ColorGreen");
      
         // The package holds Event alone.
         return new FormulaPackage(new FormulaData[]{Event},"");
      }

 
      /// <summary>
      /// LongName is the same "Event" string as in the formula above, and Description is empty.
      /// </summary>
      public override string LongName
      {
         get { return "Event"; }
      }

      public override string Description
      {
         get { return ""; }
      }
   }
}
