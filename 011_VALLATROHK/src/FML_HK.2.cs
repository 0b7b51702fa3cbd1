
/*
 * Three chart formulas compute the same kind of breadth score from the close series C and each
 * returns one crossing signal. Ten tests each take close minus its EMA over some period, smooth
 * that distance with a 3-bar EMA, scale it to percent of close, smooth it again with a 3-bar EMA,
 * and score 1 when the result is at or above zero. Total sums the ten scores and multiplies by 10,
 * so it takes one of the values 0, 10, … 100, and TotalA is its 3-bar moving average. The classes
 * differ only in the EMA periods and in the crossing they return as Event.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	/// <summary>
	/// Uses EMA periods 6, 12, … 60 and signals when Total crosses below the fixed level 50.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Abstand_6_thru_60_XB50 : FormulaBase
	{
		#region CTOR
		public HK_Oracle_Bands_Pct_Abstand_6_thru_60_XB50()
		{
		}
		#endregion

		#region overides
		public override FormulaPackage Run(IDataProvider dp)
		{
			// The provider is assigned before any expression below, starting with C, builds a
			// series, so that those series are built from this run's data.
			base.DataProvider = dp;

			#region Code Section
						
FormulaData width=11; width.Name="width";
FormulaData lowest=0; lowest.Name="lowest";
FormulaData highest=110; highest.Name="highest";
// BandWidth is (110 - 0) / 11 = 10, so band1 is 100, band2 is 90 and so on down to band11 at 0.
// This places one line at each value Total can take.
FormulaData BandWidth=(highest-lowest)/width; BandWidth.Name="BandWidth";
FormulaData band1=highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
FormulaData band2=band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
FormulaData band3=band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
FormulaData band4=band3-BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
FormulaData band5=band4-BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
FormulaData band6=band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
FormulaData band7=band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
FormulaData band8=band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
FormulaData band9=band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
FormulaData band10=band9-BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
FormulaData band11=band10-BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
// Worked case: if C is 50 and the smoothed distance from the 6-bar EMA is 1, then 1 * 100 / 50 =
// 2. After the outer 3-bar EMA a value of 2 or any value at or above 0 gives 1, and a negative one
// gives 0. A10 to A50 repeat this with longer periods. The number in each name is not the period.
FormulaData A5=IF(EMA(EMA(C-EMA(C,6),3)*100/C,3)>=0,1,0); A5.Name="A5";
FormulaData A10=IF(EMA(EMA(C-EMA(C,12),3)*100/C,3)>=0,1,0); A10.Name="A10";
FormulaData A15=IF(EMA(EMA(C-EMA(C,18),3)*100/C,3)>=0,1,0); A15.Name="A15";
FormulaData A20=IF(EMA(EMA(C-EMA(C,24),3)*100/C,3)>=0,1,0); A20.Name="A20";
FormulaData A25=IF(EMA(EMA(C-EMA(C,30),3)*100/C,3)>=0,1,0); A25.Name="A25";
FormulaData A30=IF(EMA(EMA(C-EMA(C,36),3)*100/C,3)>=0,1,0); A30.Name="A30";
FormulaData A35=IF(EMA(EMA(C-EMA(C,42),3)*100/C,3)>=0,1,0); A35.Name="A35";
FormulaData A40=IF(EMA(EMA(C-EMA(C,48),3)*100/C,3)>=0,1,0); A40.Name="A40";
FormulaData A45=IF(EMA(EMA(C-EMA(C,54),3)*100/C,3)>=0,1,0); A45.Name="A45";
FormulaData A50=IF(EMA(EMA(C-EMA(C,60),3)*100/C,3)>=0,1,0); A50.Name="A50";
// If seven of the ten tests score 1, Total is (7) * 10 = 70. Every period in the set agreeing
// gives 100, and none agreeing gives 0.
FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
// TotalA averages the last three Total values, e.g. 70, 80 and 90 give 80.
FormulaData TotalA=MA(Total,3); TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
// Event marks bars where Total crosses below the constant 50, for example a move from 60 on one
// bar to 40 on the next.
FormulaData Event=CROSSBELOW(Total,50); Event.Name="Event";Event.SetAttrs("Width2,ColorRed");

			#endregion

			// Only Event goes into the package. The bands, Total and TotalA are not in the array,
			// and they matter to the output only through Event.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		
		public override string LongName
		{
			// The display name matches the name given to the returned series.
			get{return "Event";}
		}


		public override string Description
		{
			// The description is returned as an empty string.
			get{return "";}
		}
		#endregion

	}
}
	

namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	/// <summary>
	/// Uses the same periods 6 to 60 as the class above but signals when Total crosses below its
	/// own 3-bar average instead of a fixed level.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Abstand_6_thru_60_XBS : FormulaBase
	{
		#region CTOR
		public HK_Oracle_Bands_Pct_Abstand_6_thru_60_XBS()
		{
		}
		#endregion

		#region overides
		public override FormulaPackage Run(IDataProvider dp)
		{
			base.DataProvider = dp;

			#region Code Section
						
FormulaData width=11; width.Name="width";
FormulaData lowest=0; lowest.Name="lowest";
FormulaData highest=110; highest.Name="highest";
FormulaData BandWidth=(highest-lowest)/width; BandWidth.Name="BandWidth";
FormulaData band1=highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
FormulaData band2=band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
FormulaData band3=band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
FormulaData band4=band3-BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
FormulaData band5=band4-BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
FormulaData band6=band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
FormulaData band7=band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
FormulaData band8=band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
FormulaData band9=band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
FormulaData band10=band9-BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
FormulaData band11=band10-BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
FormulaData A5=IF(EMA(EMA(C-EMA(C,6),3)*100/C,3)>=0,1,0); A5.Name="A5";
FormulaData A10=IF(EMA(EMA(C-EMA(C,12),3)*100/C,3)>=0,1,0); A10.Name="A10";
FormulaData A15=IF(EMA(EMA(C-EMA(C,18),3)*100/C,3)>=0,1,0); A15.Name="A15";
FormulaData A20=IF(EMA(EMA(C-EMA(C,24),3)*100/C,3)>=0,1,0); A20.Name="A20";
FormulaData A25=IF(EMA(EMA(C-EMA(C,30),3)*100/C,3)>=0,1,0); A25.Name="A25";
FormulaData A30=IF(EMA(EMA(C-EMA(C,36),3)*100/C,3)>=0,1,0); A30.Name="A30";
FormulaData A35=IF(EMA(EMA(C-EMA(C,42),3)*100/C,3)>=0,1,0); A35.Name="A35";
FormulaData A40=IF(EMA(EMA(C-EMA(C,48),3)*100/C,3)>=0,1,0); A40.Name="A40";
FormulaData A45=IF(EMA(EMA(C-EMA(C,54),3)*100/C,3)>=0,1,0); A45.Name="A45";
FormulaData A50=IF(EMA(EMA(C-EMA(C,60),3)*100/C,3)>=0,1,0); A50.Name="A50";
FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA=MA(Total,3); TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
// The threshold here moves with Total. For instance, after Total readings of 80, 90 and 90, TotalA
// is about 86.7, and a drop to 60 pulls TotalA to 80, so Total goes from above its average to
// below it.
FormulaData Event=CROSSBELOW(Total,TotalA); Event.Name="Event";Event.SetAttrs("Width2,ColorRed");

			#endregion

			// As in the first class, the package holds Event alone with an empty second argument.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		
		public override string LongName
		{
			get{return "Event";}
		}


		public override string Description
		{
			get{return "";}
		}
		#endregion

	}
}



namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	/// <summary>
	/// Uses EMA periods in steps of 7 (7, 14, … 70) and signals when Total crosses above the fixed
	/// level 50.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Abstand_7_thru_70_XA50 : FormulaBase
	{
		#region CTOR
		public HK_Oracle_Bands_Pct_Abstand_7_thru_70_XA50()
		{
		}
		#endregion

		#region overides
		public override FormulaPackage Run(IDataProvider dp)
		{
			base.DataProvider = dp;

			#region Code Section
						
FormulaData width=11; width.Name="width";
FormulaData lowest=0; lowest.Name="lowest";
FormulaData highest=110; highest.Name="highest";
FormulaData BandWidth=(highest-lowest)/width; BandWidth.Name="BandWidth";
FormulaData band1=highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
FormulaData band2=band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
FormulaData band3=band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
FormulaData band4=band3-BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
FormulaData band5=band4-BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
FormulaData band6=band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
FormulaData band7=band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
FormulaData band8=band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
FormulaData band9=band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
FormulaData band10=band9-BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
FormulaData band11=band10-BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
// Each period here is a multiple of 7, so A5 uses 7 and A50 uses 70. The longer periods respond
// more slowly than the 6-step set in the classes above.
FormulaData A5=IF(EMA(EMA(C-EMA(C,7),3)*100/C,3)>=0,1,0); A5.Name="A5";
FormulaData A10=IF(EMA(EMA(C-EMA(C,14),3)*100/C,3)>=0,1,0); A10.Name="A10";
FormulaData A15=IF(EMA(EMA(C-EMA(C,21),3)*100/C,3)>=0,1,0); A15.Name="A15";
FormulaData A20=IF(EMA(EMA(C-EMA(C,28),3)*100/C,3)>=0,1,0); A20.Name="A20";
FormulaData A25=IF(EMA(EMA(C-EMA(C,35),3)*100/C,3)>=0,1,0); A25.Name="A25";
FormulaData A30=IF(EMA(EMA(C-EMA(C,42),3)*100/C,3)>=0,1,0); A30.Name="A30";
FormulaData A35=IF(EMA(EMA(C-EMA(C,49),3)*100/C,3)>=0,1,0); A35.Name="A35";
FormulaData A40=IF(EMA(EMA(C-EMA(C,56),3)*100/C,3)>=0,1,0); A40.Name="A40";
FormulaData A45=IF(EMA(EMA(C-EMA(C,63),3)*100/C,3)>=0,1,0); A45.Name="A45";
FormulaData A50=IF(EMA(EMA(C-EMA(C,70),3)*100/C,3)>=0,1,0); A50.Name="A50";
FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA=MA(Total,3); TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
// This crossing is upward, e.g. Total rising from 40 to 60, and the series is styled green instead
// of red.
FormulaData Event=CROSSABOVE(Total,50); Event.Name="Event";Event.SetAttrs("Width2,ColorGreen");

			#endregion

			// The returned package again contains only the Event series.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		
		public override string LongName
		{
			get{return "Event";}
		}


		public override string Description
		{
			get{return "";}
		}
		#endregion

	}
}
