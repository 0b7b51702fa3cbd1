/*
 * Two chart formulas score ten breakout checks and flag when that score rises. Each check uses a
 * lookback of 11 to 110 bars and a 10-bar ATR. Each Run first assigns the data provider. It then
 * builds the per-window 0/1 series, sums them into a 0–100 Total and smooths Total over 3 bars. It
 * also lays out eleven constant band levels, though only the Event series goes into the returned
 * package. The two classes are identical except for the line Total must cross to raise Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using System.Reflection.Emit;
using System.Net.WebSockets;
using System.Xml.XPath;
using System.Security.Cryptography;
using static System.Net.Mime.MediaTypeNames;

namespace VALLATRO.HK
{
 /// <summary>
 /// Chart formula whose Event fires when the ten-window breakout score crosses above the fixed
 /// level 50.
 /// </summary>
 [UserCategory("HK")]
 public class HK_Oracle_Bands_Close_Breakout_11_XA50 : FormulaBase
 {
   public HK_Oracle_Bands_Close_Breakout_11_XA50()
   {
   }

   /// <summary>
   /// The provider is assigned before any series expression is built, because C, H, L and the
   /// functions below are evaluated against it.
   /// </summary>
   public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
   {
     DataProvider = DP;
     // A5 is true on bars where the close clears the 11-bar lowest low by more than two 10-bar
     // ATRs. For example, with a lowest low of 100 and an ATR of 3, the close must exceed 106. B5
     // mirrors this below the 11-bar highest high.
     var A5=(C>LLV(L,11)+2*ATR(10));
     A5.Name="A5";
     var B5=(C<HHV(H,11)-2*ATR(10));
     B5.Name="B5";
     // Gives 1 when the most recent A5 is newer than the most recent B5, otherwise 0. The
     // comparison is strict, so if both fire on the same bar, both counts are 0 and AB5 is 0.
     var AB5=IF((BARSSINCE(A5))<(BARSSINCE(B5)),1,0);
     AB5.Name="AB5";
     AB5.SetAttrs("Colorstick");
     // The remaining nine windows repeat the A5/B5/AB5 pattern with lookbacks growing by 11 bars
     // (22, 33, … 110). The ATR length stays at 10 for every window.
     var A10=(C>LLV(L,22)+2*ATR(10));
     A10.Name="A10";
     var B10=(C<HHV(H,22)-2*ATR(10));
     B10.Name="B10";
     var AB10=IF((BARSSINCE(A10))<(BARSSINCE(B10)),1,0);
     AB10.Name="AB10";
     AB10.SetAttrs("Colorstick");
     var A15=(C>LLV(L,33)+2*ATR(10));
     A15.Name="A15";
     var B15=(C<HHV(H,33)-2*ATR(10));
     B15.Name="B15";
     var AB15=IF((BARSSINCE(A15))<(BARSSINCE(B15)),1,0);
     AB15.Name="AB15";
     AB15.SetAttrs("Colorstick");
     var A20=(C>LLV(L,44)+2*ATR(10));
     A20.Name="A20";
     var B20=(C<HHV(H,44)-2*ATR(10));
     B20.Name="B20";
     var AB20=IF((BARSSINCE(A20))<(BARSSINCE(B20)),1,0);
     AB20.Name="AB20";
     AB20.SetAttrs("Colorstick");
     var A25=(C>LLV(L,55)+2*ATR(10));
     A25.Name="A25";
     var B25=(C<HHV(H,55)-2*ATR(10));
     B25.Name="B25";
     var AB25=IF((BARSSINCE(A25))<(BARSSINCE(B25)),1,0);
     AB25.Name="AB25";
     AB25.SetAttrs("Colorstick");
     var A30=(C>LLV(L,66)+2*ATR(10));
     A30.Name="A30";
     var B30=(C<HHV(H,66)-2*ATR(10));
     B30.Name="B30";
     var AB30=IF((BARSSINCE(A30))<(BARSSINCE(B30)),1,0);
     AB30.Name="AB30";
     AB30.SetAttrs("Colorstick");
     var A35=(C>LLV(L,77)+2*ATR(10));
     A35.Name="A35";
     var B35=(C<HHV(H,77)-2*ATR(10));
     B35.Name="B35";
     var AB35=IF((BARSSINCE(A35))<(BARSSINCE(B35)),1,0);
     AB35.Name="AB35";
     AB35.SetAttrs("Colorstick");
     var A40=(C>LLV(L,88)+2*ATR(10));
     A40.Name="A40";
     var B40=(C<HHV(H,88)-2*ATR(10));
     B40.Name="B40";
     var AB40=IF((BARSSINCE(A40))<(BARSSINCE(B40)),1,0);
     AB40.Name="AB40";
     AB40.SetAttrs("Colorstick");
     var A45=(C>LLV(L,99)+2*ATR(10));
     A45.Name="A45";
     var B45=(C<HHV(H,99)-2*ATR(10));
     B45.Name="B45";
     var AB45=IF((BARSSINCE(A45))<(BARSSINCE(B45)),1,0);
     AB45.Name="AB45";
     AB45.SetAttrs("Colorstick");
     var A50=(C>LLV(L,110)+2*ATR(10));
     A50.Name="A50";
     var B50=(C<HHV(H,110)-2*ATR(10));
     B50.Name="B50";
     var AB50=IF((BARSSINCE(A50))<(BARSSINCE(B50)),1,0);
     AB50.Name="AB50";
     AB50.SetAttrs("Colorstick");
     // The band levels divide 0..110 into eleven steps: BandWidth is (110 − 0) / 11 = 10. band1 is
     // therefore 100, and each following band is 10 lower, down to band11 at 0.
     FormulaData width=11;
     width.Name="width";
     FormulaData lowest=0;
     lowest.Name="lowest";
     FormulaData highest=110;
     highest.Name="highest";
     var BandWidth=(highest-lowest)/width;
     BandWidth.Name="BandWidth";
     var band1=highest-BandWidth;
     band1.Name="band1";
     band1.SetAttrs("Width2,ColorBlack");
     var band2=band1-BandWidth;
     band2.Name="band2";
     band2.SetAttrs("Width2,ColorBlack");
     var band3=band2-BandWidth;
     band3.Name="band3";
     band3.SetAttrs("Width2,ColorBlack");
     var band4=band3-BandWidth;
     band4.Name="band4";
     band4.SetAttrs("Width2,ColorBlack");
     var band5=band4-BandWidth;
     band5.Name="band5";
     band5.SetAttrs("Width2,ColorBlack");
     var band6=band5-BandWidth;
     band6.Name="band6";
     band6.SetAttrs("Width2,ColorBlack");
     var band7=band6-BandWidth;
     band7.Name="band7";
     band7.SetAttrs("Width2,ColorBlack");
     var band8=band7-BandWidth;
     band8.Name="band8";
     band8.SetAttrs("Width2,ColorBlack");
     var band9=band8-BandWidth;
     band9.Name="band9";
     band9.SetAttrs("Width2,ColorBlack");
     var band10=band9-BandWidth;
     band10.Name="band10";
     band10.SetAttrs("Width2,ColorBlack");
     var band11=band10-BandWidth;
     band11.Name="band11";
     band11.SetAttrs("Width2,ColorBlack");
     // Each AB term is 0 or 1, so Total runs from 0 to 100 in steps of 10. For example, seven
     // windows with a newer upside break give 70.
     var Total=(AB5+AB10+AB15+AB20+AB25+AB30+AB35+AB40+AB45+AB50)*10;
     Total.Name="Total";
     Total.SetAttrs("width2,ColorBlack");
     // Three-bar moving average of Total, drawn as a smoother companion line.
     var TotalA=MA(Total,3);
     TotalA.Name="TotalA";
     TotalA.SetAttrs("Width2,ColorRed");
     // Event marks bars where Total crosses above 50. Because Total moves in steps of 10, this
     // means reaching 60 or more from at or below 50.
     var Event=CROSSABOVE(Total,50);
     Event.Name="Event";
     Event.SetAttrs("width2,colorGreen");
     // Only Event is handed back to the host, so the other named series in this method are not
     // part of the returned package.
     return new FormulaPackage(new FormulaData[]
     {Event},"");
   }

   /// <summary>
   /// LongName reports the same label as the single returned series.
   /// </summary>
   public override string LongName {
   get {
   return "Event";
   }
  }

   public override string Description {
   get {
   return "";
   }
  }
 }
}

namespace VALLATRO.HK
{
 /// <summary>
 /// Same score as the class above, but Event compares Total with its own 3-bar average instead of a
 /// fixed level.
 /// </summary>
 [UserCategory("HK")]
 public class HK_Oracle_Bands_Close_Breakout_11_LANDANIX : FormulaBase
 {
   public HK_Oracle_Bands_Close_Breakout_11_LANDANIX()
   {
   }

   /// <summary>
   /// The body repeats the first class step for step until the Event line.
   /// </summary>
   public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
   {
     DataProvider = DP;
     // Same window test as A5 above: the close must exceed the 11-bar lowest low plus two 10-bar
     // ATRs.
     var A5=(C>LLV(L,11)+2*ATR(10));
     A5.Name="A5";
     var B5=(C<HHV(H,11)-2*ATR(10));
     B5.Name="B5";
     // Strict comparison again: a tie in bars-since counts gives 0.
     var AB5=IF((BARSSINCE(A5))<(BARSSINCE(B5)),1,0);
     AB5.Name="AB5";
     AB5.SetAttrs("Colorstick");
     var A10=(C>LLV(L,22)+2*ATR(10));
     A10.Name="A10";
     var B10=(C<HHV(H,22)-2*ATR(10));
     B10.Name="B10";
     var AB10=IF((BARSSINCE(A10))<(BARSSINCE(B10)),1,0);
     AB10.Name="AB10";
     AB10.SetAttrs("Colorstick");
     var A15=(C>LLV(L,33)+2*ATR(10));
     A15.Name="A15";
     var B15=(C<HHV(H,33)-2*ATR(10));
     B15.Name="B15";
     var AB15=IF((BARSSINCE(A15))<(BARSSINCE(B15)),1,0);
     AB15.Name="AB15";
     AB15.SetAttrs("Colorstick");
     var A20=(C>LLV(L,44)+2*ATR(10));
     A20.Name="A20";
     var B20=(C<HHV(H,44)-2*ATR(10));
     B20.Name="B20";
     var AB20=IF((BARSSINCE(A20))<(BARSSINCE(B20)),1,0);
     AB20.Name="AB20";
     AB20.SetAttrs("Colorstick");
     var A25=(C>LLV(L,55)+2*ATR(10));
     A25.Name="A25";
     var B25=(C<HHV(H,55)-2*ATR(10));
     B25.Name="B25";
     var AB25=IF((BARSSINCE(A25))<(BARSSINCE(B25)),1,0);
     AB25.Name="AB25";
     AB25.SetAttrs("Colorstick");
     var A30=(C>LLV(L,66)+2*ATR(10));
     A30.Name="A30";
     var B30=(C<HHV(H,66)-2*ATR(10));
     B30.Name="B30";
     var AB30=IF((BARSSINCE(A30))<(BARSSINCE(B30)),1,0);
     AB30.Name="AB30";
     AB30.SetAttrs("Colorstick");
     var A35=(C>LLV(L,77)+2*ATR(10));
     A35.Name="A35";
     var B35=(C<HHV(H,77)-2*ATR(10));
     B35.Name="B35";
     var AB35=IF((BARSSINCE(A35))<(BARSSINCE(B35)),1,0);
     AB35.Name="AB35";
     AB35.SetAttrs("Colorstick");
     var A40=(C>LLV(L,88)+2*ATR(10));
     A40.Name="A40";
     var B40=(C<HHV(H,88)-2*ATR(10));
     B40.Name="B40";
     var AB40=IF((BARSSINCE(A40))<(BARSSINCE(B40)),1,0);
     AB40.Name="AB40";
     AB40.SetAttrs("Colorstick");
     var A45=(C>LLV(L,99)+2*ATR(10));
     A45.Name="A45";
     var B45=(C<HHV(H,99)-2*ATR(10));
     B45.Name="B45";
     var AB45=IF((BARSSINCE(A45))<(BARSSINCE(B45)),1,0);
     AB45.Name="AB45";
     AB45.SetAttrs("Colorstick");
     var A50=(C>LLV(L,110)+2*ATR(10));
     A50.Name="A50";
     var B50=(C<HHV(H,110)-2*ATR(10));
     B50.Name="B50";
     var AB50=IF((BARSSINCE(A50))<(BARSSINCE(B50)),1,0);
     AB50.Name="AB50";
     AB50.SetAttrs("Colorstick");
     // These band constants yield the same levels as before, 100 down to 0 in steps of 10.
     FormulaData width=11;
     width.Name="width";
     FormulaData lowest=0;
     lowest.Name="lowest";
     FormulaData highest=110;
     highest.Name="highest";
     var BandWidth=(highest-lowest)/width;
     BandWidth.Name="BandWidth";
     var band1=highest-BandWidth;
     band1.Name="band1";
     band1.SetAttrs("Width2,ColorBlack");
     var band2=band1-BandWidth;
     band2.Name="band2";
     band2.SetAttrs("Width2,ColorBlack");
     var band3=band2-BandWidth;
     band3.Name="band3";
     band3.SetAttrs("Width2,ColorBlack");
     var band4=band3-BandWidth;
     band4.Name="band4";
     band4.SetAttrs("Width2,ColorBlack");
     var band5=band4-BandWidth;
     band5.Name="band5";
     band5.SetAttrs("Width2,ColorBlack");
     var band6=band5-BandWidth;
     band6.Name="band6";
     band6.SetAttrs("Width2,ColorBlack");
     var band7=band6-BandWidth;
     band7.Name="band7";
     band7.SetAttrs("Width2,ColorBlack");
     var band8=band7-BandWidth;
     band8.Name="band8";
     band8.SetAttrs("Width2,ColorBlack");
     var band9=band8-BandWidth;
     band9.Name="band9";
     band9.SetAttrs("Width2,ColorBlack");
     var band10=band9-BandWidth;
     band10.Name="band10";
     band10.SetAttrs("Width2,ColorBlack");
     var band11=band10-BandWidth;
     band11.Name="band11";
     band11.SetAttrs("Width2,ColorBlack");
     // Ten 0/1 window flags scaled by 10, giving a Total from 0 to 100.
     var Total=(AB5+AB10+AB15+AB20+AB25+AB30+AB35+AB40+AB45+AB50)*10;
     Total.Name="Total";
     Total.SetAttrs("width2,ColorBlack");
     // TotalA here is the comparison line for Event, not just a display series. Changing its
     // period changes when Event fires.
     var TotalA=MA(Total,3);
     TotalA.Name="TotalA";
     TotalA.SetAttrs("Width2,ColorRed");
     // Event fires where Total moves from not above TotalA to above it. For example, after Totals
     // of 40, 40, 40, a jump to 70 gives a TotalA of 50 on that bar, so Total now sits above its
     // average.
     var Event=CROSSABOVE(Total,TotalA);
     Event.Name="Event";
     Event.SetAttrs("width2,colorGreen");
     // As in the first class, the package holds only Event.
     return new FormulaPackage(new FormulaData[]
     {Event},"");
   }

   public override string LongName {
   get {
   return "Event";
   }
  }

   /// <summary>
   /// No description text is supplied; the empty string is returned as is.
   /// </summary>
   public override string Description {
   get {
   return "";
   }
  }
 }
}
