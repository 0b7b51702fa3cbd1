/*
 * Charts how ten price-oscillator readings agree, both as a 0 to 100 line and as a stack of
 * colored strips. A signed close series is smoothed with EMAs over periods 6 to 60 in steps of 6
 * and divided by the EMA of the close. Each ratio is reduced to a 1/0 flag by its sign. The flags
 * are summed into Total and a 3-bar average of it. Each flag also picks a fill color for one
 * 10-unit strip between fixed horizontal levels. All series are built in order inside Run and
 * returned together in one FormulaPackage.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/// <summary>
/// Bands
/// </summary>
#pragma warning disable
[JalveVel.Edge.UserCategory("HK")]
public class HK_Oracle_Bands_PZO_6_Thru_60:FormulaBase 
{
	public HK_Oracle_Bands_PZO_6_Thru_60() 
	{
		
	}
	/// <summary>
	/// Run方法用以实现计算
	/// 返回值是FormulaPackage对象，其中包含有需要向主程序返回的计算结果。
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// The provider is stored before any price series is read, so that C, REF and EMA below
		// work on the data passed in.
		this.DataProvider=DP;		
		// A close counts as positive only if it is strictly above the previous close, so an
		// unchanged close counts as negative. For closes 10 then 11, R is 11; for 11 then 11, R is
		// -11.
		FormulaData R = IF(C>REF(C,1),C,-C); R.Name="R";
		// Because R is always plus or minus C and EMA is linear, for positive prices the ratio
		// stays between -100 and 100. It is 100 if every close rose and -100 if every close fell.
		// The variable names do not match the EMA periods, which run 6, 12, …, 60 down this block.
		FormulaData PZO5 = (FormulaData)100*EMA(R,6)/EMA(C,6); PZO5.Name="PZO5";
		FormulaData PZO10 = (FormulaData)100*EMA(R,12)/EMA(C,12); PZO10.Name="PZO10";
		FormulaData PZO15 = (FormulaData)100*EMA(R,18)/EMA(C,18); PZO15.Name="PZO15";
		FormulaData PZO20 = (FormulaData)100*EMA(R,24)/EMA(C,24); PZO20.Name="PZO20";
		FormulaData PZO25 = (FormulaData)100*EMA(R,30)/EMA(C,30); PZO25.Name="PZO25";
		FormulaData PZO30 = (FormulaData)100*EMA(R,36)/EMA(C,36); PZO30.Name="PZO30";
		FormulaData PZO35 = (FormulaData)100*EMA(R,42)/EMA(C,42); PZO35.Name="PZO35";
		FormulaData PZO40 = (FormulaData)100*EMA(R,48)/EMA(C,48); PZO40.Name="PZO40";
		FormulaData PZO45 = (FormulaData)100*EMA(R,54)/EMA(C,54); PZO45.Name="PZO45";
		FormulaData PZO50 = (FormulaData)100*EMA(R,60)/EMA(C,60); PZO50.Name="PZO50";
		// These three constants set the band grid: (110 - 0) / 11 gives a BandWidth of 10.
		FormulaData width = (FormulaData)11; width.Name="width";
		FormulaData lowest = (FormulaData)0; lowest.Name="lowest";
		FormulaData highest = (FormulaData)110; highest.Name="highest";
		FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
		// Each band steps down by BandWidth from highest, so band1 is 100, band2 is 90, and so on
		// down to band11 at 0.
		FormulaData band1 = (highest-BandWidth); band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
		FormulaData band2 = (band1-BandWidth); band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
		FormulaData band3 = (band2-BandWidth); band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
		FormulaData band4 = (band3-BandWidth); band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
		FormulaData band5 = (band4-BandWidth); band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
		FormulaData band6 = (band5-BandWidth); band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
		FormulaData band7 = (band6-BandWidth); band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
		FormulaData band8 = (band7-BandWidth); band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
		FormulaData band9 = (band8-BandWidth); band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
		FormulaData band10 = (band9-BandWidth); band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
		FormulaData band11 = (band10-BandWidth); band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
		// A flag is 1 when its ratio is zero or above, and 0 only when it is negative.
		FormulaData A5 = IF(PZO5>=0,1,0);  A5.Name="A5";
		FormulaData A10 = IF(PZO10>=0,1,0); A10.Name="A10";
		FormulaData A15 = IF(PZO15>=0,1,0); A15.Name="A15";
		FormulaData A20 = IF(PZO20>=0,1,0); A20.Name="A20";
		FormulaData A25 = IF(PZO25>=0,1,0); A25.Name="A25";
		FormulaData A30 = IF(PZO30>=0,1,0); A30.Name="A30";
		FormulaData A35 = IF(PZO35>=0,1,0); A35.Name="A35";
		FormulaData A40 = IF(PZO40>=0,1,0); A40.Name="A40";
		FormulaData A45 = IF(PZO45>=0,1,0); A45.Name="A45";
		FormulaData A50 = IF(PZO50>=0,1,0); A50.Name="A50";
		// Total is 10 times the count of nonnegative ratios. For example, 7 of 10 flags set gives
		// 70. Its range of 0 to 100 matches the band levels, so the line sits over the strips.
		FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
		// This is a plain 3-bar moving average of Total, drawn in red against the black Total
		// line.
		FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
		// The strip for the 60-period flag lies between band1 and band2 (100 to 90). The following
		// pairs move down one band each, so the 6-period flag ends in the bottom strip from 10 to
		// 0. The two tracks swap levels with the flag: track1 is the upper level when the flag is
		// 1 and the lower level when it is 0.
		FormulaData track1_AR50 = IF(A50==1,band1,band2); track1_AR50.Name="track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR50 = IF(A50==1,band2,band1); track2_AR50.Name="track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
		// The two fills use opposite conditions on the same flag, so on each bar exactly one of
		// them covers the strip. The first brush marks a nonnegative ratio and the second a
		// negative one.
		FormulaData FillUp_AR50 = FILLRGN(A50==1,track1_AR50,track2_AR50); FillUp_AR50.SetAttrs("Brush#70008000");
		FormulaData FillDown_AR50 = FILLRGN(A50==0,track1_AR50,track2_AR50); FillDown_AR50.SetAttrs("Brush#70800000");
		FormulaData track1_AR45 = IF(A45==1,band2,band3); track1_AR45.Name="track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR45 = IF(A45==1,band3,band2); track2_AR45.Name="track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
		FormulaData FillUp_AR45 = FILLRGN(A45==1,track1_AR45,track2_AR45); FillUp_AR45.SetAttrs("Brush#70008000");
		FormulaData FillDown_AR45 = FILLRGN(A45==0,track1_AR45,track2_AR45); FillDown_AR45.SetAttrs("Brush#70800000");
		FormulaData track1_AR40 = IF(A40==1,band3,band4); track1_AR40.Name="track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR40 = IF(A40==1,band4,band3); track2_AR40.Name="track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
		FormulaData FillUp_AR40 = FILLRGN(A40==1,track1_AR40,track2_AR40); FillUp_AR40.SetAttrs("Brush#70008000");
		FormulaData FillDown_AR40 = FILLRGN(A40==0,track1_AR40,track2_AR40); FillDown_AR40.SetAttrs("Brush#70800000");
		FormulaData track1_AR35 = IF(A35==1,band4,band5); track1_AR35.Name="track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR35 = IF(A35==1,band5,band4); track2_AR35.Name="track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
		FormulaData FillUp_AR35 = FILLRGN(A35==1,track1_AR35,track2_AR35); FillUp_AR35.SetAttrs("Brush#70008000");
		FormulaData FillDown_AR35 = FILLRGN(A35==0,track1_AR35,track2_AR35); FillDown_AR35.SetAttrs("Brush#70800000");
		FormulaData track1_AR30 = IF(A30==1,band5,band6); track1_AR30.Name="track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR30 = IF(A30==1,band6,band5); track2_AR30.Name="track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
		FormulaData FillUp_AR30 = FILLRGN(A30==1,track1_AR30,track2_AR30); FillUp_AR30.SetAttrs("Brush#70008000");
		FormulaData FillDown_AR30 = FILLRGN(A30==0,track1_AR30,track2_AR30); FillDown_AR30.SetAttrs("Brush#70800000");
		FormulaData track1_AR25 = IF(A25==1,band6,band7); track1_AR25.Name="track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR25 = IF(A25==1,band7,band6); track2_AR25.Name="track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
		FormulaData FillUp_AR25 = FILLRGN(A25==1,track1_AR25,track2_AR25); FillUp_AR25.SetAttrs("Brush#70008000");
		FormulaData FillDown_AR25 = FILLRGN(A25==0,track1_AR25,track2_AR25); FillDown_AR25.SetAttrs("Brush#70800000");
		FormulaData track1_AR20 = IF(A20==1,band7,band8); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20 = IF(A20==1,band8,band7); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
		FormulaData FillUp_AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20); FillUp_AR20.SetAttrs("Brush#70008000");
		FormulaData FillDown_AR20 = FILLRGN(A20==0,track1_AR20,track2_AR20); FillDown_AR20.SetAttrs("Brush#70800000");
		FormulaData track1_AR15 = IF(A15==1,band8,band9); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15 = IF(A15==1,band9,band8); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData FillUp_AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15); FillUp_AR15.SetAttrs("Brush#70008000");
		FormulaData FillDown_AR15 = FILLRGN(A15==0,track1_AR15,track2_AR15); FillDown_AR15.SetAttrs("Brush#70800000");
		FormulaData track1_AR10 = IF(A10==1,band9,band10); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10 = IF(A10==1,band10,band9); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
		FormulaData FillUp_AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10); FillUp_AR10.SetAttrs("Brush#70008000");
		FormulaData FillDown_AR10 = FILLRGN(A10==0,track1_AR10,track2_AR10); FillDown_AR10.SetAttrs("Brush#70800000");
		FormulaData track1_AR5 = IF(A5==1,band10,band11); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5 = IF(A5==1,band11,band10); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
		FormulaData FillUp_AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5); FillUp_AR5.SetAttrs("Brush#70008000");
		FormulaData FillDown_AR5 = FILLRGN(A5==0,track1_AR5,track2_AR5); FillDown_AR5.SetAttrs("Brush#70800000");
		// Text display is switched off for all twenty track series, leaving the fills and the
		// Total lines as the readable output.
		SETTEXTVISIBLE(track1_AR5,false);
		SETTEXTVISIBLE(track2_AR5,false);
		SETTEXTVISIBLE(track1_AR10,false);
		SETTEXTVISIBLE(track2_AR10,false);
		SETTEXTVISIBLE(track1_AR15,false);
		SETTEXTVISIBLE(track2_AR15,false);
		SETTEXTVISIBLE(track1_AR20,false);
		SETTEXTVISIBLE(track2_AR20,false);
		SETTEXTVISIBLE(track1_AR25,false);
		SETTEXTVISIBLE(track2_AR25,false);
		SETTEXTVISIBLE(track1_AR30,false);
		SETTEXTVISIBLE(track2_AR30,false);
		SETTEXTVISIBLE(track1_AR35,false);
		SETTEXTVISIBLE(track2_AR35,false);
		SETTEXTVISIBLE(track1_AR40,false);
		SETTEXTVISIBLE(track2_AR40,false);
		SETTEXTVISIBLE(track1_AR45,false);
		SETTEXTVISIBLE(track2_AR45,false);
		SETTEXTVISIBLE(track1_AR50,false);
		SETTEXTVISIBLE(track2_AR50,false);
		
		// The order of the package is Total, then TotalA, then one group of two tracks and two
		// fills per strip, running from the top strip to the bottom strip. The trailing empty
		// string is passed as the package's second argument.
		return new FormulaPackage(new FormulaData[]{
			Total,								//总和叠加图
			TotalA,								//总和叠加平均线

			track1_AR50,
			track2_AR50,
			FillUp_AR50,
			FillDown_AR50,
			
			track1_AR45,
			track2_AR45,
			FillUp_AR45,
			FillDown_AR45,
			
			track1_AR40,
			track2_AR40,
			FillUp_AR40,
			FillDown_AR40,
			
			track1_AR35,
			track2_AR35,
			FillUp_AR35,
			FillDown_AR35,
			
			track1_AR30,
			track2_AR30,
			FillUp_AR30,
			FillDown_AR30,
			
			track1_AR25,
			track2_AR25,
			FillUp_AR25,
			FillDown_AR25,
			
			track1_AR20,
			track2_AR20,
			FillUp_AR20,
			FillDown_AR20,
			
			track1_AR15,
			track2_AR15,
			FillUp_AR15,
			FillDown_AR15,
			
			track1_AR10,
			track2_AR10,
			FillUp_AR10,
			FillDown_AR10,
			
			track1_AR5,
			track2_AR5,
			FillUp_AR5,
			FillDown_AR5
		},"");
	}
	/// <summary>
	/// This is the display name reported for the formula.
	/// </summary>
	public override string LongName
	{get{return "Bands";}}
	/// <summary>
	/// The description is returned empty.
	/// </summary>
	public override string Description
	{ get {return "";}}
}
#pragma warning restore
}
