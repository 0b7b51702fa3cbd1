/*
 * Signals when the EMA-difference oscillator data1 rises through the upper edge of a band. The
 * band is built around a 34-bar average of the simple-average difference. Run derives the price,
 * data1 and the smoothed line data2, the four coloured state series and the Upper/Lower band. It
 * returns data2 and the Event series.
 */
namespace VALLATRO.HK{

	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using JalveVel.Edge;

[UserCategory("HK")]
public class AGET_Osc_XAUZ:FormulaBase
{
	public double N1;
	public double N2;
	public double N3;
	public double TYPE1;

	//Add initialization codes here ... ...
	public AGET_Osc_XAUZ()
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
		Price.Name="Price";
		var data1 = EMA(Price,N1)-EMA(Price,N2);
		data1.Name= "data1";
		var data2 = EMA(MA(Price,N1)-EMA(Price,N2),N3);
		data2.Name= "data2";
		data2.SetAttrs("colorBlue");
		
		// A zero oscillator value counts as bullish here because Con1 uses >=, while Con2 only
		// takes strictly negative values.
		var Con1 = data1>=0;
		Con1.Name="Con1";
		var Con2 = data1<0;
		Con2.Name="Con2";
		var Con3 = data1>REF(data1,1);
		Con3.Name="Con3";
		var Con4 = data1<REF(data1,1);
		Con4.Name="Con4";
		var BullRise = IF(Con1&Con3,data1,0);
		BullRise.Name="BullRise";
		BullRise.SetAttrs("Width2,ColorLime");
		var BullFall = IF(Con1&Con4,data1,0);
		BullFall.Name="BullFall";
		BullFall.SetAttrs("Width2,ColorGreen");
		var BearFall = IF(Con2&Con4,data1,0);
		BearFall.Name="BearFall";
		BearFall.SetAttrs("Width2,ColorRed");
		var BearRise = IF(Con2&Con3,data1,0);
		BearRise.Name="BearRise";
		BearRise.SetAttrs("Width2,ColorDarkRed");	
		// Upper adds 1.3185 standard deviations to the 34-bar centre, so with centre 0.4 and
		// deviation 1 it sits near 1.72.
		var Upper=MA(MA(Price,N1)-MA(Price,N2),34)+1.3185*STD(MA(Price,N1)-MA(Price,N2),34);
		Upper.Name="Upper";
		Upper.SetAttrs("Width2,colorViolet");
		var Lower=MA(MA(Price,N1)-MA(Price,N2),34)-1.3185*STD(MA(Price,N1)-MA(Price,N2),34);
		Lower.Name="Lower";
		Lower.SetAttrs("Width2,ColorViolet");		

		// Event marks a crossing from at or below Upper to above it. data1 is an EMA difference
		// while Upper is built from simple averages, so the two can differ even on flat data.
		var Event = CROSSABOVE(data1,Upper);
		Event.Name="Event";
		Event.SetAttrs("width2,ColorViolet");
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
		{ return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:5/17/5_5/35/5_10/70/10_4/34/4_25/85/25_25/175/25\n";}
	}
}} //namespace FML.HK
