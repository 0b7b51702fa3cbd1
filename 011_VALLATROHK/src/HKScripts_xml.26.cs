/*
 * Defines two chart formulas that share one pipeline and differ only in how they build Event. Each
 * Run builds a signed series R from C, REF(C,1) and V, then forms ten ratios 100 * EMA(R,n) /
 * EMA(V,n) for n = 12, 24, ..., 120. It turns each ratio into a flag through IF on its sign and
 * sums the flags times 10 into Total. TotalA is MA(Total,3), and Event comes from CROSSABOVE
 * against the fixed level 50 in the first class and against TotalA in the second. Run returns
 * Total, TotalA and Event, while the band, width and TYP values stay local to Run.
 */
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <exclude>Excluded</exclude>
	[UserCategory("HK")]
	public class HK_Oracle_bands_VZO_12_Thru_120_XA50 : FormulaBase 
	{
		/// <exclude>Excluded</exclude>
		public HK_Oracle_bands_VZO_12_Thru_120_XA50()
		{}
		
		/// <exclude>Excluded</exclude>
		public override FormulaPackage Run(IDataProvider DP)
		{
			/* Formula Writer generated source for formula: HK_Oracle_bands_VZO_12_Thru_120_XA50 */
			DataProvider = DP;
			// R is built by IF from the test C > REF(C,1), with V and -V as its two branches, so R
			// shares its magnitude with V and differs only in sign.
			FormulaData R = IF((C > REF(C,1)),V,-V); R.Name="R";
			// Each VZO* divides EMA of R by EMA of V over the same period and scales by 100.
			// Periods run from 12 to 120 in steps of 12, and each suffix is the period times 5/12;
			// for example, VZO25 uses 60, since 60 * 5 / 12 = 25.
			FormulaData VZO5 = 100 * (EMA(R,12) / EMA(V,12)); VZO5.Name="VZO5";
			FormulaData VZO10 = 100 * (EMA(R,24) / EMA(V,24)); VZO10.Name="VZO10";
			FormulaData VZO15 = 100 * (EMA(R,36) / EMA(V,36)); VZO15.Name="VZO15";
			FormulaData VZO20 = 100 * (EMA(R,48) / EMA(V,48)); VZO20.Name="VZO20";
			FormulaData VZO25 = 100 * (EMA(R,60) / EMA(V,60)); VZO25.Name="VZO25";
			FormulaData VZO30 = 100 * (EMA(R,72) / EMA(V,72)); VZO30.Name="VZO30";
			FormulaData VZO35 = 100 * (EMA(R,84) / EMA(V,84)); VZO35.Name="VZO35";
			FormulaData VZO40 = 100 * (EMA(R,96) / EMA(V,96)); VZO40.Name="VZO40";
			FormulaData VZO45 = 100 * (EMA(R,108) / EMA(V,108)); VZO45.Name="VZO45";
			FormulaData VZO50 = 100 * (EMA(R,120) / EMA(V,120)); VZO50.Name="VZO50";
			FormulaData width = 11; width.Name="width";
			FormulaData lowest = 0; lowest.Name="lowest";
			FormulaData highest = 110; highest.Name="highest";
			// BandWidth is (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to 0 in
			// tens; for example, band5 = 110 - 5 * 10 = 60.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name="BandWidth";
			FormulaData band1 = highest - BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
			FormulaData TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name="TYP";
			// Each A* is IF on the matching VZO* with 1 and 0 as branches. The test is >= rather
			// than >, so a ratio of exactly zero lands in the 1 branch.
			FormulaData A5 = IF((VZO5 >= 0),1,0); A5.Name="A5";
			FormulaData A10 = IF((VZO10 >= 0),1,0); A10.Name="A10";
			FormulaData A15 = IF((VZO15 >= 0),1,0); A15.Name="A15";
			FormulaData A20 = IF((VZO20 >= 0),1,0); A20.Name="A20";
			FormulaData A25 = IF((VZO25 >= 0),1,0); A25.Name="A25";
			FormulaData A30 = IF((VZO30 >= 0),1,0); A30.Name="A30";
			FormulaData A35 = IF((VZO35 >= 0),1,0); A35.Name="A35";
			FormulaData A40 = IF((VZO40 >= 0),1,0); A40.Name="A40";
			FormulaData A45 = IF((VZO45 >= 0),1,0); A45.Name="A45";
			FormulaData A50 = IF((VZO50 >= 0),1,0); A50.Name="A50";
			// With every flag at 0 or 1, Total lies between 0 and 100 in steps of 10 and counts
			// the non-negative periods; for example, seven of the ten give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA is MA(Total,3), styled red so it stands apart from the black Total.
			FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Event tests Total against the constant 50, the midpoint of Total's 0 to 100 range.
			FormulaData Event = CROSSABOVE(Total,50); Event.Name="Event"; Event.SetAttrs("width2,ColorGreen");
			// Only Total, TotalA and Event are packaged as outputs, in this order, with an empty
			// string as the second argument.
			return new FormulaPackage(new FormulaData[]{Total, TotalA, Event}, "");
		}
		
		/// <exclude>Excluded</exclude>
		public override string LongName
		{
			get
			{
				// Both classes return this same long name, so only the class name and the Event
				// rule tell them apart.
				return "Event";
			}
		}
		
		/// <exclude>Excluded</exclude>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}




namespace VALLATRO.HK
{
	/// <exclude>Excluded</exclude>
	[UserCategory("HK")]
	public class HK_Oracle_bands_VZO_12_Thru_120_LANDANIX : FormulaBase 
	{
		/// <exclude>Excluded</exclude>
		public HK_Oracle_bands_VZO_12_Thru_120_LANDANIX()
		{}
		
		/// <exclude>Excluded</exclude>
		public override FormulaPackage Run(IDataProvider DP)
		{
			/* Formula Writer generated source for formula: HK_Oracle_bands_VZO_12_Thru_120_LANDANIX */
			DataProvider = DP;
			// Everything from here through TotalA matches the first class line for line, so both
			// formulas yield the same Total and TotalA on the same data.
			FormulaData R = IF((C > REF(C,1)),V,-V); R.Name="R";
			FormulaData VZO5 = 100 * (EMA(R,12) / EMA(V,12)); VZO5.Name="VZO5";
			FormulaData VZO10 = 100 * (EMA(R,24) / EMA(V,24)); VZO10.Name="VZO10";
			FormulaData VZO15 = 100 * (EMA(R,36) / EMA(V,36)); VZO15.Name="VZO15";
			FormulaData VZO20 = 100 * (EMA(R,48) / EMA(V,48)); VZO20.Name="VZO20";
			FormulaData VZO25 = 100 * (EMA(R,60) / EMA(V,60)); VZO25.Name="VZO25";
			FormulaData VZO30 = 100 * (EMA(R,72) / EMA(V,72)); VZO30.Name="VZO30";
			FormulaData VZO35 = 100 * (EMA(R,84) / EMA(V,84)); VZO35.Name="VZO35";
			FormulaData VZO40 = 100 * (EMA(R,96) / EMA(V,96)); VZO40.Name="VZO40";
			FormulaData VZO45 = 100 * (EMA(R,108) / EMA(V,108)); VZO45.Name="VZO45";
			FormulaData VZO50 = 100 * (EMA(R,120) / EMA(V,120)); VZO50.Name="VZO50";
			FormulaData width = 11; width.Name="width";
			FormulaData lowest = 0; lowest.Name="lowest";
			FormulaData highest = 110; highest.Name="highest";
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name="BandWidth";
			FormulaData band1 = highest - BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
			FormulaData TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name="TYP";
			FormulaData A5 = IF((VZO5 >= 0),1,0); A5.Name="A5";
			FormulaData A10 = IF((VZO10 >= 0),1,0); A10.Name="A10";
			FormulaData A15 = IF((VZO15 >= 0),1,0); A15.Name="A15";
			FormulaData A20 = IF((VZO20 >= 0),1,0); A20.Name="A20";
			FormulaData A25 = IF((VZO25 >= 0),1,0); A25.Name="A25";
			FormulaData A30 = IF((VZO30 >= 0),1,0); A30.Name="A30";
			FormulaData A35 = IF((VZO35 >= 0),1,0); A35.Name="A35";
			FormulaData A40 = IF((VZO40 >= 0),1,0); A40.Name="A40";
			FormulaData A45 = IF((VZO45 >= 0),1,0); A45.Name="A45";
			FormulaData A50 = IF((VZO50 >= 0),1,0); A50.Name="A50";
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Here Event tests Total against its own TotalA series instead of the fixed 50, which
			// is the only computational difference from the first class.
			FormulaData Event = CROSSABOVE(Total,TotalA); Event.Name="Event"; Event.SetAttrs("width2,ColorGreen");
			return new FormulaPackage(new FormulaData[]{Total, TotalA, Event}, "");
		}
		
		/// <exclude>Excluded</exclude>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		
		/// <exclude>Excluded</exclude>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
