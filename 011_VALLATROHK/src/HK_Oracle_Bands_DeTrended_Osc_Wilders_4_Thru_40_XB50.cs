/*
 * Builds a yes/no event series that marks the bars where a breadth-style score of ten detrended
 * close-versus-average tests falls below the fixed level 50. Run first binds the data provider,
 * then derives eleven evenly spaced horizontal levels from 0 to 110 and ten binary flags from
 * staggered weighted moving averages of the close. The flags are summed and scaled into Total, and
 * Event is the single series handed back in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   [UserCategory("HK")]
  
   public class HK_Oracle_Bands_DeTrended_Osc_Wilders_4_Thru_40_XB50 : FormulaBase
   {
      public HK_Oracle_Bands_DeTrended_Osc_Wilders_4_Thru_40_XB50()
      {
   
      }
      
      /// <summary>
      /// Every series here is built from the provider passed in, so each call recomputes all values
      /// for that provider's bars.
      /// </summary>
      public override FormulaPackage Run(IDataProvider DP)
      {
         // Set before the first formula so that C and the WMA, MA and CROSSBELOW calls below draw
         // on this provider's data.
         this.DataProvider = DP;
   
   
         JalveVel.Edge.Scripting.FormulaData width = 11; width.Name = "width";
         
         JalveVel.Edge.Scripting.FormulaData lowest = 0; lowest.Name = "lowest";
         JalveVel.Edge.Scripting.FormulaData highest = 110; highest.Name = "highest";
         // With the values shown, BandWidth = (110 - 0) / 11 = 10.
         JalveVel.Edge.Scripting.FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
         
         // Each band steps down one BandWidth from the one above, giving band1 = 100, band2 = 90
         // and so on to band11 = 0, which covers Total's whole 0 to 100 range.
         JalveVel.Edge.Scripting.FormulaData band1 = highest-BandWidth; band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
         JalveVel.Edge.Scripting.FormulaData band2 = band1-BandWidth; band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
         JalveVel.Edge.Scripting.FormulaData band3 = band2-BandWidth; band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
         JalveVel.Edge.Scripting.FormulaData band4 = band3-BandWidth; band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
         JalveVel.Edge.Scripting.FormulaData band5 = band4-BandWidth; band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
         JalveVel.Edge.Scripting.FormulaData band6 = band5-BandWidth; band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
         JalveVel.Edge.Scripting.FormulaData band7 = band6-BandWidth; band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
         JalveVel.Edge.Scripting.FormulaData band8 = band7-BandWidth; band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
         JalveVel.Edge.Scripting.FormulaData band9 = band8-BandWidth; band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
         JalveVel.Edge.Scripting.FormulaData band10 = band9-BandWidth; band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
         JalveVel.Edge.Scripting.FormulaData band11 = band10-BandWidth; band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
         
         // Each flag weights three close-minus-WMA gaps 1, 2 and 3 and divides by 6. Dividing by a
         // positive 6 never changes the sign, so the flag is 1 exactly when the weighted gap sum
         // is zero or above. The windows shift by 4 bars from flag to flag, reaching 48 bars in
         // A50.
         JalveVel.Edge.Scripting.FormulaData A5 = IF((C-WMA(C,4)+2*(C-WMA(C,8))+3*(C-WMA(C,12)))/6>=0,1,0); A5.Name="A5";
         JalveVel.Edge.Scripting.FormulaData A10 = IF((C-WMA(C,8)+2*(C-WMA(C,12))+3*(C-WMA(C,16)))/6>=0,1,0); A10.Name="A10";
         JalveVel.Edge.Scripting.FormulaData A15 = IF((C-WMA(C,12)+2*(C-WMA(C,16))+3*(C-WMA(C,20)))/6>=0,1,0); A15.Name="A15";
         JalveVel.Edge.Scripting.FormulaData A20 = IF((C-WMA(C,16)+2*(C-WMA(C,20))+3*(C-WMA(C,24)))/6>=0,1,0); A20.Name="A20";
         JalveVel.Edge.Scripting.FormulaData A25 = IF((C-WMA(C,20)+2*(C-WMA(C,24))+3*(C-WMA(C,28)))/6>=0,1,0); A25.Name="A25";
         JalveVel.Edge.Scripting.FormulaData A30 = IF((C-WMA(C,24)+2*(C-WMA(C,28))+3*(C-WMA(C,32)))/6>=0,1,0); A30.Name="A30";
         JalveVel.Edge.Scripting.FormulaData A35 = IF((C-WMA(C,28)+2*(C-WMA(C,32))+3*(C-WMA(C,36)))/6>=0,1,0); A35.Name="A35";
         JalveVel.Edge.Scripting.FormulaData A40 = IF((C-WMA(C,32)+2*(C-WMA(C,36))+3*(C-WMA(C,40)))/6>=0,1,0); A40.Name="A40";
         JalveVel.Edge.Scripting.FormulaData A45 = IF((C-WMA(C,36)+2*(C-WMA(C,40))+3*(C-WMA(C,44)))/6>=0,1,0); A45.Name="A45";
         JalveVel.Edge.Scripting.FormulaData A50 = IF((C-WMA(C,40)+2*(C-WMA(C,44))+3*(C-WMA(C,48)))/6>=0,1,0); A50.Name="A50";
         
         // Ten 0-or-1 flags times 10 put Total on a 0 to 100 scale in steps of 10. For example,
         // seven flags at 1 give Total = 70.
         JalveVel.Edge.Scripting.FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
         
         JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
         // The threshold is the constant 50, the midpoint of Total's range, so the event marks
         // bars where Total crosses below it, such as a drop from 60 to 40.
         JalveVel.Edge.Scripting.FormulaData Event = CROSSBELOW(Total,50); Event.Name="Event";Event.SetAttrs("Width2,ColorRed");     
                     
         // Only Event goes into the package. Total, TotalA and the bands are named and styled but
         // are not returned.
         return new FormulaPackage(new FormulaData[] { Event },"");
      }
      
      
      
      public override string LongName { get { return "Event"; } }
      public override string Description { get { return ""; } }
   }
}
