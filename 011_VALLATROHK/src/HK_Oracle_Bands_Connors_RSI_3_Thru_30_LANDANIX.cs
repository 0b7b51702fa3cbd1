/*
 * Builds ten composite scores, each the average of RSI( C , n), RSI( STREAK(C), m) and one shared
 * PCTRANK of the bar-to-bar percent change of C, with n running from 3 to 30 in steps of 3. Each
 * composite becomes a 0/1 vote at the level 50, and the votes are summed and scaled into Total.
 * Total is smoothed by MA over 3 bars into TotalA. The only series returned is Event, from
 * CROSSABOVE of Total against TotalA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Connors_RSI_3_Thru_30_LANDANIX : FormulaBase
    {
      public HK_Oracle_Bands_Connors_RSI_3_Thru_30_LANDANIX()

      {
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         DataProvider = DP;
         
         // The number in each variable name is not its period: RSI5 uses 3 and RSI50 uses 30,
         // rising by 3 per step. The streak periods run 2, 3, then 6 to 27 in steps of 3, and the
         // .Name strings follow yet another numbering.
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
         
         // Percent change against the previous bar: with C at 102 and REF( C , 1) at 100, this
         // gives 100*2/100 = 2.
         FormulaData PCTCHG = 100 * ( C-REF( C , 1))/REF( C , 1);
         PCTCHG.Name="PCTCHG";
         
         // PRANK is built once and shared by all ten composites, so only the two RSI terms differ
         // between them.
         FormulaData PRANK = PCTRANK( PCTCHG , 100);
         PRANK.Name="PRANK";
         
         // Equal-weight average of three series: inputs of 60, 40 and 80 give (60+40+80)/3 = 60.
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
         
         // The threshold is inclusive, so a composite of exactly 50 votes 1.
         FormulaData A5 = IF(CONNORSRSI5>=50,1,0);
         A5.Name="A5";
         
         FormulaData A10 = IF(CONNORSRSI10>=50,1,0);
         A10.Name="A10";
         
         FormulaData A15 = IF(CONNORSRSI15>=50,1,0);
         A15.Name="A15";
         
         FormulaData A20 = IF(CONNORSRSI20>=50,1,0);
         A20.Name="A20";
         
         FormulaData A25 = IF(CONNORSRSI25>=50,1,0);
         A25.Name="A25";
         
         FormulaData A30 = IF(CONNORSRSI30>=50,1,0);
         A30.Name="A30";
         
         FormulaData A35 = IF(CONNORSRSI35>=50,1,0);
         A35.Name="A35";
         
         FormulaData A40 = IF(CONNORSRSI40>=50,1,0);
         A40.Name="A40";
         
         FormulaData A45 = IF(CONNORSRSI45>=50,1,0);
         A45.Name="A45";

         FormulaData A50 = IF(CONNORSRSI50>=50,1,0);
         A50.Name="A50";
             
         // Ten 0/1 votes times 10 give a range of 0 to 100 in steps of 10. Seven composites at or
         // above 50 give Total = 70.
         FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
         Total.Name="Total";
         Total.SetAttrs("width2,ColorBlack");
      
         // As a 3-bar mean, Total values of 40, 50 and 90 give TotalA = (40+50+90)/3 = 60.
         FormulaData TotalA = MA(Total,3);
         TotalA.Name="TotalA";
         TotalA.SetAttrs("Width2,ColorRed");
      
         // Event compares Total with its own smoothed copy, so it responds to a rise in the vote
         // count relative to recent bars rather than to a fixed level. In the example above, Total
         // at 90 sits above TotalA at 60.
         FormulaData Event = CROSSABOVE( Total, TotalA);
         Event.Name="Event";      
         Event.SetAttrs("ColorGreen");
      
         // Only Event goes into the package; the intermediate series are not listed in it.
         return new FormulaPackage(new FormulaData[]{Event},"");
      }

      /// <summary>
      /// LongName and Description return constant strings and do not depend on Run.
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
