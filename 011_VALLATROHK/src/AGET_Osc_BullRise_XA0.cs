/*
 * Builds a MACD-style oscillator from a chosen price and flags the bar where it turns from a
 * falling or rising negative value into a non-negative, rising one. Run first picks the price by
 * TYPE1, then takes the EMA difference data1 and the smoothed line data2. It sorts each bar into
 * four 0/1 states and returns data2 with the Event series.
 */
namespace VALLATRO.HK{

	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using JalveVel.Edge;

[UserCategory("HK")]
public class AGET_Osc_BullRise_XA0:FormulaBase
{
	public double N1;
	public double N2;
	public double N3;
	public double TYPE1;

	//Add initialization codes here ... ...
	public AGET_Osc_BullRise_XA0()
	{
	   AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
	   AddParam("N2", "17", "3", "400", "", FormulaParamType.Int);
	   AddParam("N3", "5", "2", "200", "", FormulaParamType.Int);
	   AddParam("Type1", "5", "1", "8", "", FormulaParamType.Int);
	}
	
	public override FormulaPackage Run(IDataProvider DP)
	{
		this.DataProvider = DP;

		#region --Write code scripts here ...
		
		/*Write code scripts below here ...*/
		FormulaData Price = IF(TYPE1==1,OPEN,IF(TYPE1==2,HIGH,IF(TYPE1==3,LOW,IF(TYPE1==4,CLOSE,IF(TYPE1==5,(OPEN+CLOSE)/2,IF(TYPE1==6,(HIGH+LOW)/2,IF(TYPE1==7,(HIGH+LOW+CLOSE)/3,(OPEN+HIGH+LOW+CLOSE)/4)))))));
		// TYPE1 1 to 7 picks open, high, low, close, (O+C)/2, (H+L)/2 or (H+L+C)/3; any other
		// value, 8 included, gives the four-price average.
		Price.Name="Price";
		var data1 = EMA(Price,N1)-EMA(Price,N2);
		data1.Name= "data1";
		var data2 = EMA(MA(Price,N1)-EMA(Price,N2),N3);
		data2.Name= "data2";
		data2.SetAttrs("colorBlue");
		
		var Con1 = data1>=0;
		Con1.Name="Con1";
		var Con2 = data1<0;
		Con2.Name="Con2";
		// Con3 and Con4 use strict comparisons with the previous bar, so when data1 is unchanged
		// neither holds and all four state flags are 0.
		var Con3 = data1>REF(data1,1);
		Con3.Name="Con3";
		var Con4 = data1<REF(data1,1);
		Con4.Name="Con4";
		var BullRise = IF(Con1&Con3,1,0);
		BullRise.Name="BullRise";
		BullRise.SetAttrs("Width2,ColorLime");
		var BullFall = IF(Con1&Con4,1,0);
		BullFall.Name="BullFall";
		BullFall.SetAttrs("Width2,ColorGreen");
		var BearFall = IF(Con2&Con4,1,0);
		BearFall.Name="BearFall";
		BearFall.SetAttrs("Width2,ColorRed");
		var BearRise = IF(Con2&Con3,1,0);
		BearRise.Name="BearRise";
		BearRise.SetAttrs("Width2,ColorDarkRed");	
		var Upper=MA(MA(Price,N1)-MA(Price,N2),34)+1.3185*STD(MA(Price,N1)-MA(Price,N2),34);
		Upper.Name="Upper";
		Upper.SetAttrs("Width2,colorViolet");
		var Lower=MA(MA(Price,N1)-MA(Price,N2),34)-1.3185*STD(MA(Price,N1)-MA(Price,N2),34);
		Lower.Name="Lower";
		Lower.SetAttrs("Width2,ColorViolet");	

		// The prior-bar test needs data1 to have been below zero and moving, so the sequence -0.2,
		// -0.1, 0.05 sets Event on the last bar.
		var Event = CROSSABOVE(BullRise,0.5)&(REF(BearFall,1)>0|REF(BearRise,1)>0);
		Event.Name="Event";			
		return new FormulaPackage(new FormulaData[]{data2,Event},"");
		#endregion
	}
	
	public override string LongName
	{
		get { return "Event";}
	}
	
	public override string Description
	{
		get
		{ return "";}
	}
}} //namespace FML.HK
