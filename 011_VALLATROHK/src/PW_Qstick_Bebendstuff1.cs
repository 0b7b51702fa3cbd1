using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	//Auto Generated Package: PW_Qstick_Bebendstuff1
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Qstick_6_Thru_60_LANDANIX : FormulaBase
	{					 
		public HK_Oracle_Bands_Qstick_6_Thru_60_LANDANIX() 
		{
	}
	public override FormulaPackage Run(IDataProvider DP)
	{
		// This has to be set before any MA, IF or cross call, since those read price data through
		// the provider.
		DataProvider = DP;

		//width=11
FormulaData width=11d;
		width.Name="width";

		//lowest=0
FormulaData lowest=0d;
		lowest.Name="lowest";

		//highest=110
FormulaData highest=110d;
		highest.Name="highest";

		//BandWidth=(highest-lowest)/width
FormulaData BandWidth=(highest-lowest)/width;
		BandWidth.Name="BandWidth";

		//band1 =  highest-BandWidth
FormulaData band1=highest-BandWidth;
		band1.Name="band1";
		// These attributes control how the line is drawn. They do not affect any value.
		band1.SetAttrs("Width2,ColorBlack");

		//band2 = band1 - BandWidth
FormulaData band2=band1-BandWidth;
		band2.Name="band2";
		band2.SetAttrs("Width2,ColorBlack");

		//band3 = band2 - BandWidth
FormulaData band3=band2-BandWidth;
		band3.Name="band3";
		band3.SetAttrs("Width2,ColorBlack");

		//band4 = band3 - BandWidth
FormulaData band4=band3-BandWidth;
		band4.Name="band4";
		band4.SetAttrs("Width2,ColorBlack");

		//band5 = band4 - BandWidth
FormulaData band5=band4-BandWidth;
		band5.Name="band5";
		band5.SetAttrs("Width2,ColorBlack");

		//band6 = band5 - BandWidth
FormulaData band6=band5-BandWidth;
		band6.Name="band6";
		band6.SetAttrs("Width2,ColorBlack");

		//band7 = band6 - BandWidth
FormulaData band7=band6-BandWidth;
		band7.Name="band7";
		band7.SetAttrs("Width2,ColorBlack");

		//band8 = band7 - BandWidth
FormulaData band8=band7-BandWidth;
		band8.Name="band8";
		band8.SetAttrs("Width2,ColorBlack");

		//band9 = band8 - BandWidth
FormulaData band9=band8-BandWidth;
		band9.Name="band9";
		band9.SetAttrs("Width2,ColorBlack");

		//band10 = band9 - BandWidth
FormulaData band10=band9-BandWidth;
		band10.Name="band10";
		band10.SetAttrs("Width2,ColorBlack");

		//band11 = band10 - BandWidth
FormulaData band11=band10-BandWidth;
		band11.Name="band11";
		band11.SetAttrs("Width2,ColorBlack");

		//A5 =  if(ma((C-O),6) >= 0, 1, 0)
FormulaData A5=IF(MA((C-O),6d) >= 0d,1d,0d);
		A5.Name="A5";

		//A10 =  if(ma((C-O),12) >= 0, 1, 0)
FormulaData A10=IF(MA((C-O),12d) >= 0d,1d,0d);
		A10.Name="A10";

		//A15 =  if(ma((C-O),18) >= 0, 1, 0)
FormulaData A15=IF(MA((C-O),18d) >= 0d,1d,0d);
		A15.Name="A15";

		//A20 =  if(ma((C-O),24) >= 0, 1, 0)
FormulaData A20=IF(MA((C-O),24d) >= 0d,1d,0d);
		A20.Name="A20";

		//A25 =  if(ma((C-O),30) >= 0, 1, 0)
FormulaData A25=IF(MA((C-O),30d) >= 0d,1d,0d);
		A25.Name="A25";

		//A30 =  if(ma((C-O),36) >= 0, 1, 0)
FormulaData A30=IF(MA((C-O),36d) >= 0d,1d,0d);
		A30.Name="A30";

		//A35 =  if(ma((C-O),42) >= 0, 1, 0)
FormulaData A35=IF(MA((C-O),42d) >= 0d,1d,0d);
		A35.Name="A35";

		//A40 =  if(ma((C-O),48) >= 0, 1, 0)
FormulaData A40=IF(MA((C-O),48d) >= 0d,1d,0d);
		A40.Name="A40";

		//A45 =  if(ma((C-O),54) >= 0, 1, 0)
FormulaData A45=IF(MA((C-O),54d) >= 0d,1d,0d);
		A45.Name="A45";

		//A50 =  if(ma((C-O),60) >= 0, 1, 0)
FormulaData A50=IF(MA((C-O),60d) >= 0d,1d,0d);
		A50.Name="A50";

		//Total = 10*(A5+ A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 +A50)
FormulaData Total=10d*(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50);
		Total.Name="Total";
		Total.SetAttrs("Width2,ColorBlack");

		//TotalA = MA(Total, 3)
FormulaData TotalA=MA(Total,3d);
		TotalA.Name="TotalA";
		TotalA.SetAttrs("Width2,ColorRed");

		//sell =... 
FormulaData sell=CROSSABOVE(Total,TotalA)*1d;
		// All three classes return the same series name and LongName, "Event". Only the class name
		// tells them apart.
		sell.Name="Event";
		sell.SetAttrs("Width2,ColorGreen");

		// Only the event series is packaged. The bands, A terms, Total and TotalA are intermediate
		// values and are not part of the output.
		return new FormulaPackage(new FormulaData[]{sell},"");
	}

	public override string LongName { get { return "Event"; } }
	public override string Description { get { return ""; } }

	}

	//Auto Generated Package: PW_Qstick_Bebendstuff2
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Qstick_6_Thru_60_XB50 : FormulaBase
	{					 
		public HK_Oracle_Bands_Qstick_6_Thru_60_XB50() 
		{
	}
	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;

		//width=11
FormulaData width=11d;
		width.Name="width";

		//lowest=0
FormulaData lowest=0d;
		lowest.Name="lowest";

		//highest=110
FormulaData highest=110d;
		highest.Name="highest";

		//BandWidth=(highest-lowest)/width
FormulaData BandWidth=(highest-lowest)/width;
		BandWidth.Name="BandWidth";

		//band1 =  highest-BandWidth
FormulaData band1=highest-BandWidth;
		band1.Name="band1";
		band1.SetAttrs("Width2,ColorBlack");

		//band2 = band1 - BandWidth
FormulaData band2=band1-BandWidth;
		band2.Name="band2";
		band2.SetAttrs("Width2,ColorBlack");

		//band3 = band2 - BandWidth
FormulaData band3=band2-BandWidth;
		band3.Name="band3";
		band3.SetAttrs("Width2,ColorBlack");

		//band4 = band3 - BandWidth
FormulaData band4=band3-BandWidth;
		band4.Name="band4";
		band4.SetAttrs("Width2,ColorBlack");

		//band5 = band4 - BandWidth
FormulaData band5=band4-BandWidth;
		band5.Name="band5";
		band5.SetAttrs("Width2,ColorBlack");

		//band6 = band5 - BandWidth
FormulaData band6=band5-BandWidth;
		band6.Name="band6";
		band6.SetAttrs("Width2,ColorBlack");

		//band7 = band6 - BandWidth
FormulaData band7=band6-BandWidth;
		band7.Name="band7";
		band7.SetAttrs("Width2,ColorBlack");

		//band8 = band7 - BandWidth
FormulaData band8=band7-BandWidth;
		band8.Name="band8";
		band8.SetAttrs("Width2,ColorBlack");

		//band9 = band8 - BandWidth
FormulaData band9=band8-BandWidth;
		band9.Name="band9";
		band9.SetAttrs("Width2,ColorBlack");

		//band10 = band9 - BandWidth
FormulaData band10=band9-BandWidth;
		band10.Name="band10";
		band10.SetAttrs("Width2,ColorBlack");

		//band11 = band10 - BandWidth
FormulaData band11=band10-BandWidth;
		band11.Name="band11";
		band11.SetAttrs("Width2,ColorBlack");

		//A5 =  if(ma((C-O),6) >= 0, 1, 0)
FormulaData A5=IF(MA((C-O),6d) >= 0d,1d,0d);
		A5.Name="A5";

		//A10 =  if(ma((C-O),12) >= 0, 1, 0)
FormulaData A10=IF(MA((C-O),12d) >= 0d,1d,0d);
		A10.Name="A10";

		//A15 =  if(ma((C-O),18) >= 0, 1, 0)
FormulaData A15=IF(MA((C-O),18d) >= 0d,1d,0d);
		A15.Name="A15";

		//A20 =  if(ma((C-O),24) >= 0, 1, 0)
FormulaData A20=IF(MA((C-O),24d) >= 0d,1d,0d);
		A20.Name="A20";

		//A25 =  if(ma((C-O),30) >= 0, 1, 0)
FormulaData A25=IF(MA((C-O),30d) >= 0d,1d,0d);
		A25.Name="A25";

		//A30 =  if(ma((C-O),36) >= 0, 1, 0)
FormulaData A30=IF(MA((C-O),36d) >= 0d,1d,0d);
		A30.Name="A30";

		//A35 =  if(ma((C-O),42) >= 0, 1, 0)
FormulaData A35=IF(MA((C-O),42d) >= 0d,1d,0d);
		A35.Name="A35";

		//A40 =  if(ma((C-O),48) >= 0, 1, 0)
FormulaData A40=IF(MA((C-O),48d) >= 0d,1d,0d);
		A40.Name="A40";

		//A45 =  if(ma((C-O),54) >= 0, 1, 0)
FormulaData A45=IF(MA((C-O),54d) >= 0d,1d,0d);
		A45.Name="A45";

		//A50 =  if(ma((C-O),60) >= 0, 1, 0)
FormulaData A50=IF(MA((C-O),60d) >= 0d,1d,0d);
		A50.Name="A50";

		//Total = 10*(A5+ A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 +A50)
FormulaData Total=10d*(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50);
		Total.Name="Total";
		Total.SetAttrs("Width2,ColorBlack");

		//TotalA = MA(Total, 3)
FormulaData TotalA=MA(Total,3d);
		TotalA.Name="TotalA";
		TotalA.SetAttrs("Width2,ColorRed");

		//sell =... 
FormulaData sell=CROSSBELOW(Total,50d)*1d;
		sell.Name="Event";
		sell.SetAttrs("Width2,ColorRed");

		return new FormulaPackage(new FormulaData[]{sell},"");
	}

	public override string LongName { get { return "Event"; } }
	public override string Description { get { return ""; } }

	}

	//Auto Generated Package: PW_Qstick_Bebendstuff3
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Qstick_6_Thru_60_XBS : FormulaBase
	{					 
		public HK_Oracle_Bands_Qstick_6_Thru_60_XBS() 
		{
	}
	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;

		//width=11
FormulaData width=11d;
		width.Name="width";

		//lowest=0
FormulaData lowest=0d;
		lowest.Name="lowest";

		//highest=110
FormulaData highest=110d;
		highest.Name="highest";

		//BandWidth=(highest-lowest)/width
FormulaData BandWidth=(highest-lowest)/width;
		BandWidth.Name="BandWidth";

		//band1 =  highest-BandWidth
FormulaData band1=highest-BandWidth;
		band1.Name="band1";
		band1.SetAttrs("Width2,ColorBlack");

		//band2 = band1 - BandWidth
FormulaData band2=band1-BandWidth;
		band2.Name="band2";
		band2.SetAttrs("Width2,ColorBlack");

		//band3 = band2 - BandWidth
FormulaData band3=band2-BandWidth;
		band3.Name="band3";
		band3.SetAttrs("Width2,ColorBlack");

		//band4 = band3 - BandWidth
FormulaData band4=band3-BandWidth;
		band4.Name="band4";
		band4.SetAttrs("Width2,ColorBlack");

		//band5 = band4 - BandWidth
FormulaData band5=band4-BandWidth;
		band5.Name="band5";
		band5.SetAttrs("Width2,ColorBlack");

		//band6 = band5 - BandWidth
FormulaData band6=band5-BandWidth;
		band6.Name="band6";
		band6.SetAttrs("Width2,ColorBlack");

		//band7 = band6 - BandWidth
FormulaData band7=band6-BandWidth;
		band7.Name="band7";
		band7.SetAttrs("Width2,ColorBlack");

		//band8 = band7 - BandWidth
FormulaData band8=band7-BandWidth;
		band8.Name="band8";
		band8.SetAttrs("Width2,ColorBlack");

		//band9 = band8 - BandWidth
FormulaData band9=band8-BandWidth;
		band9.Name="band9";
		band9.SetAttrs("Width2,ColorBlack");

		//band10 = band9 - BandWidth
FormulaData band10=band9-BandWidth;
		band10.Name="band10";
		band10.SetAttrs("Width2,ColorBlack");

		//band11 = band10 - BandWidth
FormulaData band11=band10-BandWidth;
		band11.Name="band11";
		band11.SetAttrs("Width2,ColorBlack");

		//A5 =  if(ma((C-O),6) >= 0, 1, 0)
FormulaData A5=IF(MA((C-O),6d) >= 0d,1d,0d);
		A5.Name="A5";

		//A10 =  if(ma((C-O),12) >= 0, 1, 0)
FormulaData A10=IF(MA((C-O),12d) >= 0d,1d,0d);
		A10.Name="A10";

		//A15 =  if(ma((C-O),18) >= 0, 1, 0)
FormulaData A15=IF(MA((C-O),18d) >= 0d,1d,0d);
		A15.Name="A15";

		//A20 =  if(ma((C-O),24) >= 0, 1, 0)
FormulaData A20=IF(MA((C-O),24d) >= 0d,1d,0d);
		A20.Name="A20";

		//A25 =  if(ma((C-O),30) >= 0, 1, 0)
FormulaData A25=IF(MA((C-O),30d) >= 0d,1d,0d);
		A25.Name="A25";

		//A30 =  if(ma((C-O),36) >= 0, 1, 0)
FormulaData A30=IF(MA((C-O),36d) >= 0d,1d,0d);
		A30.Name="A30";

		//A35 =  if(ma((C-O),42) >= 0, 1, 0)
FormulaData A35=IF(MA((C-O),42d) >= 0d,1d,0d);
		A35.Name="A35";

		//A40 =  if(ma((C-O),48) >= 0, 1, 0)
FormulaData A40=IF(MA((C-O),48d) >= 0d,1d,0d);
		A40.Name="A40";

		//A45 =  if(ma((C-O),54) >= 0, 1, 0)
FormulaData A45=IF(MA((C-O),54d) >= 0d,1d,0d);
		A45.Name="A45";

		//A50 =  if(ma((C-O),60) >= 0, 1, 0)
FormulaData A50=IF(MA((C-O),60d) >= 0d,1d,0d);
		A50.Name="A50";

		//Total = 10*(A5+ A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 +A50)
FormulaData Total=10d*(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50);
		Total.Name="Total";
		Total.SetAttrs("Width2,ColorBlack");

		//TotalA = MA(Total, 3)
FormulaData TotalA=MA(Total,3d);
		TotalA.Name="TotalA";
		TotalA.SetAttrs("Width2,ColorRed");

		//sell =... 
FormulaData sell=CROSSBELOW(Total,TotalA)*1d;
		sell.Name="Event";
		sell.SetAttrs("Width2,ColorRed");

		return new FormulaPackage(new FormulaData[]{sell},"");
	}

	public override string LongName { get { return "Event"; } }
	public override string Description { get { return ""; } }

	}
}
