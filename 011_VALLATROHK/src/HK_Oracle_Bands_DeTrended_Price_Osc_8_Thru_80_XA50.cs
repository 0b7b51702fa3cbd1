using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
#region Description
/*
{Edge 'NL' formula : EVENT}

HK_Oracle_Bands_DeTrended_Price_Osc_8_Thru_80_XA50

********** Some functions **********

***** Common *****
{A) REF(X,P) : this function gets the value of X, P periods ago}
Example: REF(close,2) : get the close price 2 periods ago

{B) IF(bool, value if true, value is false)}


********** Moving Average Functions **********

{C) MA(X,P) : Moving Average
Example : MA(Open,5)}


********** Comparison Functions **********

{D) CROSSABOVE(a,b) : returns true when "a" crosses above "b"}

{E) CROSSBELOW(a,b) : returns true when "a" crosses below "b"}

*/
#endregion
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
#region The Formula
	/// <summary>
	/// Lengths here run 8, 16, … 80 instead of 7 to 70. The event fires when Total crosses above
	/// the fixed level 50.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_DeTrended_Price_Osc_8_Thru_80_XA50:FormulaBase
	{
		public HK_Oracle_Bands_DeTrended_Price_Osc_8_Thru_80_XA50() { }
		public override string LongName
		{
			get{return "Event";}
		}
		public override string Description
		{
			get{return "";}
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
			
			FormulaData DPO5;
			// The shift is length/2+1: 8 gives 5, 16 gives 9, and 80 gives 41. Because the lengths
			// are even, every shift is odd.
			DPO5=C-REF(MA(CLOSE,8),5);
			DPO5.Name="DPO5";
			FormulaData DPO10;
			DPO10=C-REF(MA(CLOSE,16),9);
			DPO10.Name="DPO10";
			FormulaData DPO15;
			DPO15=C-REF(MA(CLOSE,24),13);
			DPO15.Name="DPO15";
			FormulaData DPO20;
			DPO20=C-REF(MA(CLOSE,32),17);
			DPO20.Name="DPO20";
			FormulaData DPO25;
			DPO25=C-REF(MA(CLOSE,40),21);
			DPO25.Name="DPO25";
			FormulaData DPO30;
			DPO30=C-REF(MA(CLOSE,48),25);
			DPO30.Name="DPO30";
			FormulaData DPO35;
			DPO35=C-REF(MA(CLOSE,56),29);
			DPO35.Name="DPO35";
			FormulaData DPO40;
			DPO40=C-REF(MA(CLOSE,64),33);
			DPO40.Name="DPO40";
			FormulaData DPO45;
			DPO45=C-REF(MA(CLOSE,72),37);
			DPO45.Name="DPO45";
			FormulaData DPO50;
			DPO50=C-REF(MA(CLOSE,80),41);
			DPO50.Name="DPO50";
			FormulaData A5;
			// The >= comparison lets a zero oscillator vote 1.
			A5=IF(DPO5>=0,1,0);
			A5.Name="A5";
			FormulaData A10;
			A10=IF(DPO10>=0,1,0);
			A10.Name="A10";
			FormulaData A15;
			A15=IF(DPO15>=0,1,0);
			A15.Name="A15";
			FormulaData A20;
			A20=IF(DPO20>=0,1,0);
			A20.Name="A20";
			FormulaData A25;
			A25=IF(DPO25>=0,1,0);
			A25.Name="A25";
			FormulaData A30;
			A30=IF(DPO30>=0,1,0);
			A30.Name="A30";
			FormulaData A35;
			A35=IF(DPO35>=0,1,0);
			A35.Name="A35";
			FormulaData A40;
			A40=IF(DPO40>=0,1,0);
			A40.Name="A40";
			FormulaData A45;
			A45=IF(DPO45>=0,1,0);
			A45.Name="A45";
			FormulaData A50;
			A50=IF(DPO50>=0,1,0);
			A50.Name="A50";
			FormulaData Total;
			// The votes are scaled to 0–100 in steps of 10. Rising from 40 to 50 or higher counts
			// as crossing above 50, depending on how CROSSABOVE treats equality.
			Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA;
			// TotalA is computed and styled but does not drive this event.
			TotalA=MA(Total,3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			FormulaData Event;
			Event=CROSSABOVE(Total,50);
			Event.Name="Event";
			Event.SetAttrs("ColorGreen");

			// Only Event is packaged, so nothing else is plotted.
			return new FormulaPackage(new FormulaData[]{Event},"");
		}
	}
#endregion
}
