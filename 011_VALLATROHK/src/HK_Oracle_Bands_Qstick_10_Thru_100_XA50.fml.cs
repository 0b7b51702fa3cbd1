/*
 * Builds the same candle-body breadth score as the LANDANIX variant: ten sign flags on
 * close-minus-open averages over 10 to 100 bars, each worth 10. This variant fires when the score
 * crosses above the fixed level 50 rather than above its moving average. Because the score moves
 * in steps of 10, the 50 threshold separates five or fewer non-negative lengths from six or more.
 */
using VALLATRO.HK;using JalveVel.Edge.Scripting;using JalveVel.Edge;using JalveVel.Edge.Scripting.DataProvider; 
namespace VALLATRO.HK{[UserCategory("HK")]
public   class HK_Oracle_Bands_Qstick_10_Thru_100_XA50 : FormulaBase
{
	public HK_Oracle_Bands_Qstick_10_Thru_100_XA50()
	{ 
	}
	public override FormulaPackage Run( IDataProvider DP)
	{ 
		DataProvider=DP; 
		FormulaData width= 11;
		width.Name= @"width"; 
		FormulaData lowest= 0;
		lowest.Name= @"lowest"; 
		FormulaData highest= 110;
		highest.Name= @"highest"; 
		// (110 - 0) / 11 = 10, so band1 is 100 and each later band is 10 lower, ending at band11 =
		// 0.
		var BandWidth= ( highest - lowest) / width;
		BandWidth.Name= @"BandWidth"; 
		var band1= highest - BandWidth;
		band1.Name= @"band1"; 
		band1.SetAttrs("Width2,ColorBlack");
		var band2= band1 - BandWidth;
		band2.Name= @"band2"; 
		band2.SetAttrs("Width2,ColorBlack");
		var band3= band2 - BandWidth;
		band3.Name= @"band3"; 
		band3.SetAttrs("Width2,ColorBlack");
		var band4= band3 - BandWidth;
		band4.Name= @"band4"; 
		band4.SetAttrs("Width2,ColorBlack");
		var band5= band4 - BandWidth;
		band5.Name= @"band5"; 
		band5.SetAttrs("Width2,ColorBlack");
		var band6= band5 - BandWidth;
		band6.Name= @"band6"; 
		band6.SetAttrs("Width2,ColorBlack");
		var band7= band6 - BandWidth;
		band7.Name= @"band7"; 
		band7.SetAttrs("Width2,ColorBlack");
		var band8= band7 - BandWidth;
		band8.Name= @"band8"; 
		band8.SetAttrs("Width2,ColorBlack");
		var band9= band8 - BandWidth;
		band9.Name= @"band9"; 
		band9.SetAttrs("Width2,ColorBlack");
		var band10= band9 - BandWidth;
		band10.Name= @"band10"; 
		band10.SetAttrs("Width2,ColorBlack");
		var band11= band10 - BandWidth;
		band11.Name= @"band11"; 
		band11.SetAttrs("Width2,ColorBlack");
		// Average over 10 bars of close minus open; an exact zero average still scores 1.
		var A5= IF(MA( ( C - O), 10)>=0, 1, 0);
		A5.Name= @"A5"; 
		var A10= IF(MA( ( C - O), 20)>=0, 1, 0);
		A10.Name= @"A10"; 
		var A15= IF(MA( ( C - O), 30)>=0, 1, 0);
		A15.Name= @"A15"; 
		var A20= IF(MA( ( C - O), 40)>=0, 1, 0);
		A20.Name= @"A20"; 
		var A25= IF(MA( ( C - O), 50)>=0, 1, 0);
		A25.Name= @"A25"; 
		var A30= IF(MA( ( C - O), 60)>=0, 1, 0);
		A30.Name= @"A30"; 
		var A35= IF(MA( ( C - O), 70)>=0, 1, 0);
		A35.Name= @"A35"; 
		var A40= IF(MA( ( C - O), 80)>=0, 1, 0);
		A40.Name= @"A40"; 
		var A45= IF(MA( ( C - O), 90)>=0, 1, 0);
		A45.Name= @"A45"; 
		var A50= IF(MA( ( C - O), 100)>=0, 1, 0);
		A50.Name= @"A50"; 
		// The score ranges from 0 to 100 in steps of 10; for example, four lengths with a
		// non-negative average give 40, which sits below 50.
		var Total= ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
		Total.Name= @"Total"; 
		Total.SetAttrs("Width2,ColorBlack");
		var TotalA= MA( Total, 3);
		TotalA.Name= @"TotalA"; 
		TotalA.SetAttrs("Width2,ColorRed");
		var Event= CROSSABOVE( Total, 50);
		Event.Name= @"Event"; 
		Event.SetAttrs("Width2,ColorGreen");
		return  new FormulaPackage(new FormulaData[]{Event},"");
	}
	public override string LongName { get { return @"Event";} }
	public override string Description { get { return @"";} }}}
