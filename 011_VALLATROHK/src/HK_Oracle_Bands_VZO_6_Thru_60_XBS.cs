/*
 * Computes ten signed-volume oscillators over periods 6 through 60 and flags each one that is
 * nonnegative. It sums the flags into a 0 to 100 score and smooths that score with a 3-bar MA. It
 * returns only CROSSBELOW of the score against that average, the downward counterpart of the
 * CROSSABOVE variant.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK

{
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_VZO_6_Thru_60_XBS : JalveVel.Edge.Scripting.FormulaBase
{
public HK_Oracle_Bands_VZO_6_Thru_60_XBS():base(){}
public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;
// Each bar's volume gets a sign from the close-to-close change. A rise gives +V; a tie or drop
// gives -V.
var _R=IF(this.C > REF(this.C, 1), this.V, -this.V);
_R.Name="R";
// Every oscillator uses a matching period in its numerator and denominator, stepping by 6 from 6
// to 60.
var _VZO5=100 * (EMA(_R, 6) / EMA(this.V, 6));
_VZO5.Name="VZO5";
var _VZO10=100 * (EMA(_R, 12) / EMA(this.V, 12));
_VZO10.Name="VZO10";
var _VZO15=100 * (EMA(_R, 18) / EMA(this.V, 18));
_VZO15.Name="VZO15";
var _VZO20=100 * (EMA(_R, 24) / EMA(this.V, 24));
_VZO20.Name="VZO20";
var _VZO25=100 * (EMA(_R, 30) / EMA(this.V, 30));
_VZO25.Name="VZO25";
var _VZO30=100 * (EMA(_R, 36) / EMA(this.V, 36));
_VZO30.Name="VZO30";
var _VZO35=100 * (EMA(_R, 42) / EMA(this.V, 42));
_VZO35.Name="VZO35";
var _VZO40=100 * (EMA(_R, 48) / EMA(this.V, 48));
_VZO40.Name="VZO40";
var _VZO45=100 * (EMA(_R, 54) / EMA(this.V, 54));
_VZO45.Name="VZO45";
var _VZO50=100 * (EMA(_R, 60) / EMA(this.V, 60));
_VZO50.Name="VZO50";
// A value of exactly zero still yields 1, so a flat oscillator counts toward the score.
var _A5=IF(_VZO5 >= 0, 1, 0);
_A5.Name="A5";
var _A10=IF(_VZO10 >= 0, 1, 0);
_A10.Name="A10";
var _A15=IF(_VZO15 >= 0, 1, 0);
_A15.Name="A15";
var _A20=IF(_VZO20 >= 0, 1, 0);
_A20.Name="A20";
var _A25=IF(_VZO25 >= 0, 1, 0);
_A25.Name="A25";
var _A30=IF(_VZO30 >= 0, 1, 0);
_A30.Name="A30";
var _A35=IF(_VZO35 >= 0, 1, 0);
_A35.Name="A35";
var _A40=IF(_VZO40 >= 0, 1, 0);
_A40.Name="A40";
var _A45=IF(_VZO45 >= 0, 1, 0);
_A45.Name="A45";
var _A50=IF(_VZO50 >= 0, 1, 0);
_A50.Name="A50";
// The score is the count of nonnegative oscillators times 10. For example, three flags give 30.
var _Total=(_A5 + _A10 + _A15 + _A20 + _A25 + _A30 + _A35 + _A40 + _A45 + _A50) * 10;
_Total.Name="Total";
_Total.SetAttrs("Width2,ColorBlack");
var _TotalA=MA(_Total, 3);
_TotalA.Name="TotalA";
_TotalA.SetAttrs("Width2,ColorRed");
// TotalA is MA(Total, 3), so Event compares the score with the average of its recent values.
var _Event=CROSSBELOW(_Total, _TotalA);
_Event.Name="Event";
_Event.SetAttrs("ColorRed");
// Only Event is packaged. The Total and TotalA styling does not reach the returned package.
return new JalveVel.Edge.Scripting.FormulaPackage(new[]{_Event},"");
}


public override string LongName
	{ get { return "Event";} }
public override string Description
	{ get { return "";} }
}  }  
