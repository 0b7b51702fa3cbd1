/*
 * Builds a chart oscillator, OST, from price bars. For twenty lookbacks from 3 to 60 bars, in
 * steps of 3, it places the close within that lookback's high-low range and then rescales that
 * value against its own range over the same lookback. It blends the twenty results with rising
 * weights into a 0–100 line. Around that line it derives a signal line, trend-state shading,
 * volatility bands and range-fraction levels. Everything is computed inside Run after DataProvider
 * is assigned, and only the series listed in the returned package are drawn.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// 
	/// Osc
	/// 
	/// </summary>
	[UserCategory("HK")]
	public class HK_Cycles_3_Thru_60:FormulaBase
	{
		public HK_Cycles_3_Thru_60()
		{
			
		}

		
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider=DP;   //必须有	
			// Each P is a 3-bar EMA of where the close sits in the last n bars, from 0 at the
			// lowest low to 1 at the highest high. For example, low 10, high 14 and close 13 give
			// 0.75. When the high equals the low, the close equals both, so dividing by 1 yields
			// 0.
			FormulaData P0=EMA((C-LLV(L,3))/IF(HHV(H,3)>LLV(L,3),HHV(H,3)-LLV(L,3),(FormulaData)1),3);P0.Name ="P0";
			FormulaData P1=EMA((C-LLV(L,6))/IF(HHV(H,6)>LLV(L,6),HHV(H,6)-LLV(L,6),(FormulaData)1),3);P1.Name ="P1";
			FormulaData P2=EMA((C-LLV(L,9))/IF(HHV(H,9)>LLV(L,9),HHV(H,9)-LLV(L,9),(FormulaData)1),3);P2.Name ="P2";
			FormulaData P3=EMA((C-LLV(L,12))/IF(HHV(H,12)>LLV(L,12),HHV(H,12)-LLV(L,12),(FormulaData)1),3);P3.Name ="P3";
			FormulaData P4=EMA((C-LLV(L,15))/IF(HHV(H,15)>LLV(L,15),HHV(H,15)-LLV(L,15),(FormulaData)1),3);P4.Name ="P4";
			FormulaData P5=EMA((C-LLV(L,18))/IF(HHV(H,18)>LLV(L,18),HHV(H,18)-LLV(L,18),(FormulaData)1),3);P5.Name ="P5";
			FormulaData P6=EMA((C-LLV(L,21))/IF(HHV(H,21)>LLV(L,21),HHV(H,21)-LLV(L,21),(FormulaData)1),3);P6.Name ="P6";
			FormulaData P7=EMA((C-LLV(L,24))/IF(HHV(H,24)>LLV(L,24),HHV(H,24)-LLV(L,24),(FormulaData)1),3);P7.Name ="P7";
			FormulaData P8=EMA((C-LLV(L,27))/IF(HHV(H,27)>LLV(L,27),HHV(H,27)-LLV(L,27),(FormulaData)1),3);P8.Name ="P8";
			FormulaData P9=EMA((C-LLV(L,30))/IF(HHV(H,30)>LLV(L,30),HHV(H,30)-LLV(L,30),(FormulaData)1),3);P9.Name ="P9";
			FormulaData P10=EMA((C-LLV(L,33))/IF(HHV(H,33)>LLV(L,33),HHV(H,33)-LLV(L,33),(FormulaData)1),3);P10.Name ="P10";
			FormulaData P11=EMA((C-LLV(L,36))/IF(HHV(H,36)>LLV(L,36),HHV(H,36)-LLV(L,36),(FormulaData)1),3);P11.Name ="P11";
			FormulaData P12=EMA((C-LLV(L,39))/IF(HHV(H,39)>LLV(L,39),HHV(H,39)-LLV(L,39),(FormulaData)1),3);P12.Name ="P12";
			FormulaData P13=EMA((C-LLV(L,42))/IF(HHV(H,42)>LLV(L,42),HHV(H,42)-LLV(L,42),(FormulaData)1),3);P13.Name ="P13";
			FormulaData P14=EMA((C-LLV(L,45))/IF(HHV(H,45)>LLV(L,45),HHV(H,45)-LLV(L,45),(FormulaData)1),3);P14.Name ="P14";
			FormulaData P15=EMA((C-LLV(L,48))/IF(HHV(H,48)>LLV(L,48),HHV(H,48)-LLV(L,48),(FormulaData)1),3);P15.Name ="P15";
			FormulaData P16=EMA((C-LLV(L,51))/IF(HHV(H,51)>LLV(L,51),HHV(H,51)-LLV(L,51),(FormulaData)1),3);P16.Name ="P16";
			FormulaData P17=EMA((C-LLV(L,54))/IF(HHV(H,54)>LLV(L,54),HHV(H,54)-LLV(L,54),(FormulaData)1),3);P17.Name ="P17";
			FormulaData P18=EMA((C-LLV(L,57))/IF(HHV(H,57)>LLV(L,57),HHV(H,57)-LLV(L,57),(FormulaData)1),3);P18.Name ="P18";
			FormulaData P19=EMA((C-LLV(L,60))/IF(HHV(H,60)>LLV(L,60),HHV(H,60)-LLV(L,60),(FormulaData)1),3);P19.Name ="P19";
			// Each A rescales its P against P's own lowest and highest value over the same n bars,
			// then smooths it with a 3-bar EMA. A reading near 1 means that P is at the top of its
			// recent range.
			FormulaData A0=EMA((P0-LLV(P0,3))/(HHV(P0,3)-LLV(P0,3)),3);A0.Name ="A0";
			FormulaData A1=EMA((P1-LLV(P1,6))/(HHV(P1,6)-LLV(P1,6)),3);A1.Name ="A1";
			FormulaData A2=EMA((P2-LLV(P2,9))/(HHV(P2,9)-LLV(P2,9)),3);A2.Name ="A2";
			FormulaData A3=EMA((P3-LLV(P3,12))/(HHV(P3,12)-LLV(P3,12)),3);A3.Name ="A3";
			FormulaData A4=EMA((P4-LLV(P4,15))/(HHV(P4,15)-LLV(P4,15)),3);A4.Name ="A4";
			FormulaData A5=EMA((P5-LLV(P5,18))/(HHV(P5,18)-LLV(P5,18)),3);A5.Name ="A5";
			FormulaData A6=EMA((P6-LLV(P6,21))/(HHV(P6,21)-LLV(P6,21)),3);A6.Name ="A6";
			FormulaData A7=EMA((P7-LLV(P7,24))/(HHV(P7,24)-LLV(P7,24)),3);A7.Name ="A7";
			FormulaData A8=EMA((P8-LLV(P8,27))/(HHV(P8,27)-LLV(P8,27)),3);A8.Name ="A8";
			FormulaData A9=EMA((P9-LLV(P9,30))/(HHV(P9,30)-LLV(P9,30)),3);A9.Name ="A9";
			FormulaData A10=EMA((P10-LLV(P10,33))/(HHV(P10,33)-LLV(P10,33)),3);A10.Name ="A10";
			FormulaData A11=EMA((P11-LLV(P11,36))/(HHV(P11,36)-LLV(P11,36)),3);A11.Name ="A11";
			FormulaData A12=EMA((P12-LLV(P12,39))/(HHV(P12,39)-LLV(P12,39)),3);A12.Name ="A12";
			FormulaData A13=EMA((P13-LLV(P13,42))/(HHV(P13,42)-LLV(P13,42)),3);A13.Name ="A13";
			FormulaData A14=EMA((P14-LLV(P14,45))/(HHV(P14,45)-LLV(P14,45)),3);A14.Name ="A14";
			FormulaData A15=EMA((P15-LLV(P15,48))/(HHV(P15,48)-LLV(P15,48)),3);A15.Name ="A15";
			FormulaData A16=EMA((P16-LLV(P16,51))/(HHV(P16,51)-LLV(P16,51)),3);A16.Name ="A16";
			FormulaData A17=EMA((P17-LLV(P17,54))/(HHV(P17,54)-LLV(P17,54)),3);A17.Name ="A17";
			FormulaData A18=EMA((P18-LLV(P18,57))/(HHV(P18,57)-LLV(P18,57)),3);A18.Name ="A18";
			FormulaData A19=EMA((P19-LLV(P19,60))/(HHV(P19,60)-LLV(P19,60)),3);A19.Name ="A19";
			// The weights 1 through 20 add up to 210, so dividing by 210 gives a weighted mean in
			// which the longer lookbacks count more. Multiplying by 100 maps it to percent. If
			// every A is 0.5, OST is 50. Two 2-bar moving averages then smooth the result.
			FormulaData OST=MA(MA((A0+A1*2+A2*3+A3*4+A4*5+A5*6+A6*7+A7*8+A8*9+A9*10+A10*11+A11*12+A12*13+A13*14+A14*15+A15*16+A16*17+A17*18+A18*19+A19*20)/210,2),2)*100;OST.Name ="OST";
			OST.SetAttrs("Width2,ColorBlue");

			FormulaData Signal=MA(OST,2);Signal.Name ="Signal";
			Signal.SetAttrs("width2,ColorBlue");

			// MaxX and MinX hold, for each bar, the upper and lower of OST and Signal.
			FormulaData MaxX=MAX(new FormulaData[]{OST,Signal});MaxX.Name="MaxX";

			FormulaData MinX=MIN(new FormulaData[]{OST,Signal});MinX.Name="MinX";

			// The conditions split bars by the 50 level and by OST's change from the previous bar.
			// If OST is unchanged, both Con3 and Con4 are false, so none of the four state series
			// shows that bar.
			FormulaData Con1=OST>=50;Con1.Name ="Con1";
			FormulaData Con2=OST<50;Con2.Name ="Con2";
			FormulaData Con3=OST>REF(OST,1);Con3.Name ="Con3";
			FormulaData Con4=OST<REF(OST,1);Con4.Name ="Con4";
			// The condition pairs never overlap, so on any bar at most one state series is
			// non-NaN. Bull states follow the lower line and bear states follow the upper line,
			// and the partline style draws only the non-NaN stretches.
			FormulaData BullRise=IF(Con1&Con3,MinX,double.NaN);BullRise.Name ="BullRise";
			BullRise.SetAttrs("Partline,ColorLime");

			FormulaData BullFall=IF(Con1&Con4,MinX,double.NaN);BullFall.Name ="BullFall";
			BullFall.SetAttrs("Partline,ColorGreen");

			FormulaData BearFall=IF(Con2&Con4,MaxX,double.NaN);BearFall.Name ="BearFall";
			BearFall.SetAttrs("Partline,ColorDarkRed");

			FormulaData BearRise=IF(Con2&Con3,MaxX,double.NaN);BearRise.Name ="BearRise";
			BearRise.SetAttrs("Partline,ColorRed");

			// The upper and lower bands sit 1.3185 standard deviations of OST above and below its
			// 34-bar mean.
			FormulaData UZ=MA(OST,34)+1.3185*STD(OST,34);UZ.Name ="UZ";
			UZ.SetAttrs("width2,ColorViolet");

			FormulaData LZ=MA(OST,34)-1.3185*STD(OST,34);LZ.Name ="LZ";
			LZ.SetAttrs("width2,ColorViolet");

			// The condition 1 is true on every bar, so each state series is filled down or up to
			// the 50 line wherever it has a value.
			FormulaData BRPM=FILLRGN(1,BullRise,50);
			BRPM.SetAttrs("ExtendLR,Brush#6000FF00");

			FormulaData BFPM=FILLRGN(1,BullFall,50);
			BFPM.SetAttrs("ExtendLR,Brush#60006400");

			FormulaData BFHM=FILLRGN(1,BearFall,50);
			BFHM.SetAttrs("ExtendLR,Brush#608B0000");

			FormulaData BRHM=FILLRGN(1,BearRise,50);
			BRHM.SetAttrs("ExtendLR,Brush#60FF0000");
			
			// The area between OST and Signal is filled blue where OST is above Signal and red
			// where it is below.
			FormulaData Fill2Blue=FILLRGN(OST>Signal,OST,Signal);Fill2Blue.SetAttrs("Brush#FF0000FF");

			FormulaData Fill3Red=FILLRGN(OST<Signal,OST,Signal);Fill3Red.SetAttrs("Brush#FFFF0000");

			FormulaData NF=95;NF.Name ="NF";
			NF.SetAttrs("width2,ColorBlack");

			FormulaData F=5;F.Name ="F";
			F.SetAttrs("width2,ColorBlack");

			// REF(OST,1) leaves out the current bar, so the 144-bar high and low are taken from
			// earlier bars only. The current OST can therefore lie beyond them.
			FormulaData hl=HHV(REF(OST,1),144);hl.Name ="hl";hl.SetAttrs("Width2,ColorBlue");

			FormulaData ll=LLV(REF(OST,1),144);ll.Name ="ll";ll.SetAttrs("Width2,ColorBlue");

			FormulaData dist=hl-ll;dist.Name ="dist";
			// The levels sit 23.6, 38.2, 50, 61.8 and 76.4 percent of the range down from hl. For
			// hl 80 and ll 20, the range is 60, giving 65.84, 57.08, 50, 42.92 and 34.16.
			FormulaData hf=hl-dist*0.236;hf.Name ="hf";
			FormulaData cfh=hl-dist*0.382;cfh.Name ="cfh";
			FormulaData Mid=hl-dist*0.5;Mid.Name ="Mid";
			Mid.SetAttrs("Crossdot,ColorBlack");
			FormulaData cfl=hl-dist*0.618;cfl.Name ="cfl";
			FormulaData lf=hl-dist*0.764;lf.Name ="lf";

			// Shaded zones cover the top band from hl to hf, the middle band from cfh to cfl, and
			// the bottom band from ll to lf.
			FormulaData tong1=FILLRGN(1,hl,hf);tong1.SetAttrs("ExtendLR,Brush#30FFA500");

			FormulaData tong2=FILLRGN(1,cfh,cfl);tong2.SetAttrs("ExtendLR,Brush#60B0C4DE");

			FormulaData tong3=FILLRGN(1,ll,lf);tong3.SetAttrs("ExtendLR,Brush#30FFA500");

			// Series that are not listed here reach the chart only through the listed series built
			// from them.
			return new FormulaPackage(new FormulaData[]{OST,Signal,BullRise,BullFall,BearFall,BearRise,UZ,LZ,BRPM,BFPM,BFHM,BRHM,Fill2Blue,Fill3Red,NF,F,hl,ll,Mid,tong1,tong2,tong3},"");
		}
		
		
		public override string LongName
		{
			get{return "Osc";}
		}
		public override string Description
		{
			get{return "";}
		}

	}
}
