/*
 * Computes ten price-zone oscillator readings over EMA lengths 9 through 90, in steps of 9, and
 * turns each into a flag that is 1 when the reading is zero or above. The flags are summed into a
 * breadth score from 0 to 100 and smoothed by a three-bar simple average. The only series returned
 * is the crossing of the score below that average. Eleven evenly spaced levels are also derived
 * from fixed limits.
 */
using VALLATRO.HK;using JalveVel.Edge.Scripting;using JalveVel.Edge;using JalveVel.Edge.Scripting.DataProvider; 
namespace VALLATRO.HK{[UserCategory("HK")]
public   class HK_Oracle_Bands_PZO_9_Thru_90_XBS : FormulaBase
{
	public HK_Oracle_Bands_PZO_9_Thru_90_XBS()
	{ 
	}
	public override FormulaPackage Run( IDataProvider DP)
	{ 
		DataProvider=DP; 
		// Signed close: a bar that closes above the prior close keeps +C, while an equal or lower
		// close becomes -C, so flat bars count as down bars.
		var R= IF(C>REF(C,1), C, -( C));
		R.Name= @"R"; 
		// Ratio of the smoothed signed close to the smoothed close, scaled to percent; with
		// positive prices it stays between -100 and 100, and a history where every close rises
		// makes R equal C and the reading 100.
		var PZO5= 100 * ( EMA( R, 9) / EMA( C, 9));
		PZO5.Name= @"PZO5"; 
		var PZO10= 100 * ( EMA( R, 18) / EMA( C, 18));
		PZO10.Name= @"PZO10"; 
		var PZO15= 100 * ( EMA( R, 27) / EMA( C, 27));
		PZO15.Name= @"PZO15"; 
		var PZO20= 100 * ( EMA( R, 36) / EMA( C, 36));
		PZO20.Name= @"PZO20"; 
		var PZO25= 100 * ( EMA( R, 45) / EMA( C, 45));
		PZO25.Name= @"PZO25"; 
		var PZO30= 100 * ( EMA( R, 54) / EMA( C, 54));
		PZO30.Name= @"PZO30"; 
		var PZO35= 100 * ( EMA( R, 63) / EMA( C, 63));
		PZO35.Name= @"PZO35"; 
		var PZO40= 100 * ( EMA( R, 72) / EMA( C, 72));
		PZO40.Name= @"PZO40"; 
		var PZO45= 100 * ( EMA( R, 81) / EMA( C, 81));
		PZO45.Name= @"PZO45"; 
		var PZO50= 100 * ( EMA( R, 90) / EMA( C, 90));
		PZO50.Name= @"PZO50"; 
		FormulaData width= 11;
		width.Name= @"width"; 
		FormulaData lowest= 0;
		lowest.Name= @"lowest"; 
		FormulaData highest= 110;
		highest.Name= @"highest"; 
		// (110 - 0) / 11 gives 10, so band1 through band11 step down 100, 90, 80, and so on to 0.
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
		var A5= IF(PZO5>=0, 1, 0);
		A5.Name= @"A5"; 
		var A10= IF(PZO10>=0, 1, 0);
		A10.Name= @"A10"; 
		var A15= IF(PZO15>=0, 1, 0);
		A15.Name= @"A15"; 
		var A20= IF(PZO20>=0, 1, 0);
		A20.Name= @"A20"; 
		var A25= IF(PZO25>=0, 1, 0);
		A25.Name= @"A25"; 
		var A30= IF(PZO30>=0, 1, 0);
		A30.Name= @"A30"; 
		var A35= IF(PZO35>=0, 1, 0);
		A35.Name= @"A35"; 
		var A40= IF(PZO40>=0, 1, 0);
		A40.Name= @"A40"; 
		var A45= IF(PZO45>=0, 1, 0);
		A45.Name= @"A45"; 
		var A50= IF(PZO50>=0, 1, 0);
		A50.Name= @"A50"; 
		// Each flag is 0 or 1, so ten flags times 10 span 0 to 100; for example, seven
		// non-negative readings give 70.
		var Total= ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
		Total.Name= @"Total"; 
		Total.SetAttrs("Width2,ColorBlack");
		var TotalA= MA( Total, 3);
		TotalA.Name= @"TotalA"; 
		TotalA.SetAttrs("Width2,ColorRed");
		// The signal series is CROSSBELOW of the score against its three-bar average; its
		// attributes are set here before it is packaged.
		var Event= CROSSBELOW( Total, TotalA);
		Event.Name= @"Event"; 
		Event.SetAttrs("width2,colorRed");
		return  new FormulaPackage(new FormulaData[]{Event},"");
	}
	public override string LongName { get { return @"Event";} }
	public override string Description { get { return @"";} }}}
