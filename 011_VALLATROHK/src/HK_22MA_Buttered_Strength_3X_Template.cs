/*
 * Builds a trend-strength oscillator from 22 two-pole Butterworth filters of the bar midpoint,
 * (OPEN+CLOSE)/2, with periods 3 to 66 in steps of 3. For each filter, Run checks whether it sits
 * at or above every longer-period filter (up votes) and whether each longer one sits at or above
 * every shorter one (down votes). Half the difference of the two vote counts gives str. Run then
 * derives its 1 to 4 bar lags, rising and falling segments, a clamped band of 34-bar mean plus or
 * minus 1.618 deviations, and crossing signals. Only these derived series are returned; the
 * filters and votes stay internal.
 */
using VALLATRO;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
/// <summary>
/// Files the indicator under the "HK" category through the UserCategory attribute.
/// </summary>
[UserCategory("HK")]
public class HK_22MA_Buttered_Strength_3X_Template : FormulaBase
{
	/// <summary>
	/// Computes every series from the supplied provider in one pass and returns them as a single
	/// package.
	/// </summary>
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
			// Stores the provider on the instance before any series is computed, so the rest of
			// Run works against it.
			this.DataProvider = DP;
		// x1...x22
		var x1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);x1.Name="X1";
		var x2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6);x2.Name="X2";
		var x3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9);x3.Name="X3";
		var x4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);x4.Name="X4";
		var x5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);x5.Name="X5";
		var x6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18);x6.Name="X6";
		var x7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21);x7.Name="X7";
		var x8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);x8.Name="X8";
		var x9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27);x9.Name="X9";
		var x10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);x10.Name="X10";
		var x11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33);x11.Name="X11";
		var x12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);x12.Name="X12";
		var x13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39);x13.Name="X13";
		var x14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42);x14.Name="X14";
		var x15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);x15.Name="X15";
		var x16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);x16.Name="X16";
		var x17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51);x17.Name="X17";
		var x18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54);x18.Name="X18";
		var x19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57);x19.Name="X19";
		var x20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);x20.Name="X20";
		var x21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,63);x21.Name="X21";
		var x22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,66);x22.Name="X22";
		// Up vote i (cu1..cu21) holds when filter xi is at or above the largest of all
		// longer-period filters. cu1 checks against 21 filters and cu21 only against x22, so x22
		// itself casts no up vote.
		var cu1 = x1>=MAX(x2,MAX(x3,MAX(x4,MAX(x5,MAX(x6,MAX(x7,MAX(x8,MAX(x9,MAX(x10,MAX(x11,MAX(x12,MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22))))))))))))))))))));cu1.Name="Cu1";
		var cu2 = x2>=MAX(x3,MAX(x4,MAX(x5,MAX(x6,MAX(x7,MAX(x8,MAX(x9,MAX(x10,MAX(x11,MAX(x12,MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22)))))))))))))))))));cu2.Name="Cu2";
		var cu3 = x3>=MAX(x4,MAX(x5,MAX(x6,MAX(x7,MAX(x8,MAX(x9,MAX(x10,MAX(x11,MAX(x12,MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22))))))))))))))))));cu3.Name="Cu3";
		var cu4 = x4>=MAX(x5,MAX(x6,MAX(x7,MAX(x8,MAX(x9,MAX(x10,MAX(x11,MAX(x12,MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22)))))))))))))))));cu4.Name="Cu4";
		var cu5 = x5>=MAX(x6,MAX(x7,MAX(x8,MAX(x9,MAX(x10,MAX(x11,MAX(x12,MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22))))))))))))))));cu5.Name="Cu5";
		var cu6 = x6>=MAX(x7,MAX(x8,MAX(x9,MAX(x10,MAX(x11,MAX(x12,MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22)))))))))))))));cu6.Name="Cu6";
		var cu7 = x7>=MAX(x8,MAX(x9,MAX(x10,MAX(x11,MAX(x12,MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22))))))))))))));cu7.Name="Cu7";
		var cu8 = x8>=MAX(x9,MAX(x10,MAX(x11,MAX(x12,MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22)))))))))))));cu8.Name="Cu8";
		var cu9 = x9>=MAX(x10,MAX(x11,MAX(x12,MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22))))))))))));cu9.Name="Cu9";
		var cu10 = x10>=MAX(x11,MAX(x12,MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22)))))))))));cu10.Name="Cu10";
		var cu11 = x11>=MAX(x12,MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22))))))))));cu11.Name="Cu11";
		var cu12 = x12>=MAX(x13,MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22)))))))));cu12.Name="Cu12";
		var cu13 = x13>=MAX(x14,MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22))))))));cu13.Name="Cu13";
		var cu14 = x14>=MAX(x15,MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22)))))));cu14.Name="Cu14";
		var cu15 = x15>=MAX(x16,MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22))))));cu15.Name="Cu15";
		var cu16 = x16>=MAX(x17,MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22)))));cu16.Name="Cu16";
		var cu17 = x17>=MAX(x18,MAX(x19,MAX(x20,MAX(x21,x22))));cu17.Name="Cu17";
		var cu18 = x18>=MAX(x19,MAX(x20,MAX(x21,x22)));cu18.Name="Cu18";
		var cu19 = x19>=MAX(x20,MAX(x21,x22));cu19.Name="Cu19";
		var cu20 = x20>=MAX(x21,x22);cu20.Name="Cu20";
		var cu21 = x21>=x22;cu21.Name="Cu21";
		// Down vote cdk compares filter x(23-k) with the largest of all shorter-period filters.
		// cd1 tests x22 against x1..x21, and cd21 tests x2 against x1.
		var cd1 = x22>=MAX(x21,MAX(x20,MAX(x19,MAX(x18,MAX(x17,MAX(x16,MAX(x15,MAX(x14,MAX(x13,MAX(x12,MAX(x11,MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1))))))))))))))))))));cd1.Name="Cd1";
		var cd2 = x21>=MAX(x20,MAX(x19,MAX(x18,MAX(x17,MAX(x16,MAX(x15,MAX(x14,MAX(x13,MAX(x12,MAX(x11,MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1)))))))))))))))))));cd2.Name="Cd2";
		var cd3 = x20>=MAX(x19,MAX(x18,MAX(x17,MAX(x16,MAX(x15,MAX(x14,MAX(x13,MAX(x12,MAX(x11,MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1))))))))))))))))));cd3.Name="Cd3";
		var cd4 = x19>=MAX(x18,MAX(x17,MAX(x16,MAX(x15,MAX(x14,MAX(x13,MAX(x12,MAX(x11,MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1)))))))))))))))));cd4.Name="Cd4";
		var cd5 = x18>=MAX(x17,MAX(x16,MAX(x15,MAX(x14,MAX(x13,MAX(x12,MAX(x11,MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1))))))))))))))));cd5.Name="Cd5";
		var cd6 = x17>=MAX(x16,MAX(x15,MAX(x14,MAX(x13,MAX(x12,MAX(x11,MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1)))))))))))))));cd6.Name="Cd6";
		var cd7 = x16>=MAX(x15,MAX(x14,MAX(x13,MAX(x12,MAX(x11,MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1))))))))))))));cd7.Name="Cd7";
		var cd8 = x15>=MAX(x14,MAX(x13,MAX(x12,MAX(x11,MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1)))))))))))));cd8.Name="Cd8";
		var cd9 = x14>=MAX(x13,MAX(x12,MAX(x11,MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1))))))))))));cd9.Name="Cd9";
		var cd10 = x13>=MAX(x12,MAX(x11,MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1)))))))))));cd10.Name="Cd10";
		var cd11 = x12>=MAX(x11,MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1))))))))));cd11.Name="Cd11";
		var cd12 = x11>=MAX(x10,MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1)))))))));cd12.Name="Cd12";
		var cd13 = x10>=MAX(x9,MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1))))))));cd13.Name="Cd13";
		var cd14 = x9>=MAX(x8,MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1)))))));cd14.Name="Cd14";
		var cd15 = x8>=MAX(x7,MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1))))));cd15.Name="Cd15";
		var cd16 = x7>=MAX(x6,MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1)))));cd16.Name="Cd16";
		var cd17 = x6>=MAX(x5,MAX(x4,MAX(x3,MAX(x2,x1))));cd17.Name="Cd17";
		var cd18 = x5>=MAX(x4,MAX(x3,MAX(x2,x1)));cd18.Name="Cd18";
		var cd19 = x4>=MAX(x3,MAX(x2,x1));cd19.Name="Cd19";
		var cd20 = x3>=MAX(x2,x1);cd20.Name="Cd20";
		var cd21 = x2>=x1;cd21.Name="Cd21";
		// If each true comparison counts as 1, tup and tdn each range from 0 to 21.
		var tup = cu1+cu2+cu3+cu4+cu5+cu6+cu7+cu8+cu9+cu10+cu11+cu12+cu13+cu14+cu15+cu16+cu17+cu18+cu19+cu20+cu21;tup.Name="Tup";
		var tdn = cd1+cd2+cd3+cd4+cd5+cd6+cd7+cd8+cd9+cd10+cd11+cd12+cd13+cd14+cd15+cd16+cd17+cd18+cd19+cd20+cd21;tdn.Name="Tdn";
		// str runs from -10.5 to 10.5. If x1 > x2 > ... > x22 strictly, all 21 up votes hold and
		// no down votes do, giving 0.5*(21-0) = 10.5. On equal filters, for example flat prices,
		// both counts reach 21 and str is 0, because the comparisons use >=.
		var str = 0.5*(tup-tdn);str.Name="Str";
		// Copies of str shifted back 1, 2, 3 and 4 bars.
		var strR = REF(str,1);strR.Name="StrR";
		var strR2 = REF(str,2);strR2.Name="StrR2";
		var strR3 = REF(str,3);strR3.Name="StrR3";
		var strR4 = REF(str,4);strR4.Name="StrR4";
		// Shows str only on bars where it did not fall from the previous bar and leaves NaN gaps
		// elsewhere. On an unchanged bar both StrBull and StrBear carry the value.
		var StrBull = IF(str>=REF(str,1),str,double.NaN);StrBull.Name="StrBull";StrBull.SetAttrs("ColorBlue,Partline,Width2");
		var StrBear = IF(str<=REF(str,1),str,double.NaN);StrBear.Name="StrBear";StrBear.SetAttrs("ColorRed,Partline,Width2");
		// Same rising and falling split, applied to the one-bar-lagged series.
		var StrRBull = IF(strR>=REF(strR,1),strR,double.NaN);StrRBull.Name="StrRBull";StrRBull.SetAttrs("ColorBlue,Partline,Width2");
		var StrRBear = IF(strR<=REF(strR,1),strR,double.NaN);StrRBear.Name="StrRBear";StrRBear.SetAttrs("ColorRed,Partline,Width2");
		// Upper band is the 34-bar mean of str plus 1.618 standard deviations, capped at 10.5, the
		// highest value str can reach.
		var UZA = IF(MA(str,34)+1.618*STD(str,34)>=10.5,10.5,MA(str,34)+1.618*STD(str,34));UZA.Name="UZA";UZA.SetAttrs("width2,ColorBlack");
		// Lower band mirrors the upper one, floored at -10.5 to match the lowest possible str.
		var LZA = IF(MA(str,34)-1.618*STD(str,34)<=-10.5,-10.5,MA(str,34)-1.618*STD(str,34));LZA.Name="LZA";LZA.SetAttrs("Width2,ColorBlack");
		// Emits 1 on a bar where str crosses above the lower band, -1 where it crosses below, and
		// 0 otherwise.
		var LZAS = IF(CROSSABOVE(str,LZA),1,IF(CROSSBELOW(str,LZA),-1,0));LZAS.Name="LZAS";
		var UZAS = IF(CROSSABOVE(str,UZA),1,IF(CROSSBELOW(str,UZA),-1,0));UZAS.Name="UZAS";
		// Crossing str against its own one-bar lag flags each turn. It gives 1 when str rises
		// through its previous value and -1 when it drops through it.
		var StrS = IF(CROSSABOVE(str,strR),1,IF(CROSSBELOW(str,strR),-1,0));StrS.Name="StrS";
		// Returns these 14 series in this order, with an empty string as the second argument.
		return new FormulaPackage(new FormulaData[]{str,strR,strR2,strR3,strR4,StrBull,StrBear,StrRBull,StrRBear,UZA,LZA,LZAS,UZAS,StrS},"");
	}
	/// <summary>
	/// Display name reported for the indicator.
	/// </summary>
	public override string LongName
	{
		get{ return "Template";}
	}
	/// <summary>
	/// Description text, returned as an empty string.
	/// </summary>
	public override string Description
	{
		get{ return "";}
	}
}
}
