/*
 * Mirrors the crossing-above-50 formula but returns an Event series from CROSSBELOW of the
 * agreement count and 50, drawn in red. The count comes from BOP, a per-bar ratio of body to
 * range, fed through ten EMAs with periods 5 to 50 in steps of 5.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider; 
 
namespace VALLATRO.HK{
[UserCategoryAttribute("HK")] public class HK_Oracle_Bands_Balance_of_Power_5_Thru_50_XB50: FormulaBase{
 public override string LongName{get { return "Event";}}
 public override string Description{get { return "";}}
 public override FormulaPackage Run(IDataProvider DP){ DataProvider = DP;
  FormulaData THL=IF(H-L==0,0.00001,H-L);THL.Name="THL";
  FormulaData BuRBoO=(H-O)/THL;BuRBoO.Name="BuRBoO";
  FormulaData BeRBoO=(O-L)/THL;BeRBoO.Name="BeRBoO";
  FormulaData BuRBoC=(C-L)/THL;BuRBoC.Name="BuRBoC";
  FormulaData BeRBoC=(H-C)/THL;BeRBoC.Name="BeRBoC";
  FormulaData BuRBoOC=IF(C>O,(C-O)/THL,0);BuRBoOC.Name="BuRBoOC";
  FormulaData BeRBoOC=IF(C>O,0,(O-C)/THL);BeRBoOC.Name="BeRBoOC";
  FormulaData BOP=(BuRBoO+BuRBoC+BuRBoOC)/3 - (BeRBoO+BeRBoC+BeRBoOC)/3;BOP.Name="BOP";

  var a5=IF(EMA(BOP,5)>=0,1,0);a5.Name="A5";
  var a10=IF(EMA(BOP,10)>=0,1,0);a10.Name="A10";
  var a15=IF(EMA(BOP,15)>=0,1,0);a15.Name="A15";
  var a20=IF(EMA(BOP,20)>=0,1,0);a20.Name="A20";
  var a25=IF(EMA(BOP,25)>=0,1,0);a25.Name="A25";
  var a30=IF(EMA(BOP,30)>=0,1,0);a30.Name="A30";
  var a35=IF(EMA(BOP,35)>=0,1,0);a35.Name="A35";
  var a40=IF(EMA(BOP,40)>=0,1,0);a40.Name="A40";
  var a45=IF(EMA(BOP,45)>=0,1,0);a45.Name="A45";
  var a50=IF(EMA(BOP,50)>=0,1,0);a50.Name="A50";

  // Each flag is 1 or 0, so the sum runs from 0 to 10 and the multiply gives 0 to 100. With six of
  // the ten EMAs at or above zero, Total is 60, which is above the 50 level tested below.
  FormulaData Total=(a5+a10+a15+a20+a25+a30+a35+a40+a45+a50)*10;
  Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
  FormulaData TotalA=MA(Total,3);
  TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");

  FormulaData Event=CROSSBELOW(Total,50);
  Event.Name="Event"; Event.SetAttrs("Width2,ColorRed");

  return new FormulaPackage(new FormulaData[ ] {Event}, "");
  }
 }}
