/*
 * Builds ten volume zone oscillators with EMA periods from 9 to 90 and flags each one that is at
 * or above zero. The count of flags is scaled by 10 into a Total between 0 and 100. The returned
 * Event series fires on bars where Total falls through the fixed level 50. All work runs inside
 * Run, which first attaches the data provider so the price and volume series refer to the current
 * data.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

using VALLATRO.HK;


namespace VALLATRO.HK
{
	[global::JalveVel.Edge.UserCategoryAttribute("HK")]
	public   class HK_Oracle_Bands_VZO_9_Thru_90_XB50 : global::JalveVel.Edge.Scripting.FormulaBase
	{
		
		public    HK_Oracle_Bands_VZO_9_Thru_90_XB50()
		{
		}
		
		override public global::JalveVel.Edge.Scripting.FormulaPackage Run(global::JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Must precede the series expressions, because C, V, HIGH, LOW and CLOSE are taken
			// from this provider.
			base.DataProvider = DP;
			// Volume counts positive only when the close rises above the previous close. A flat or
			// falling close contributes negative volume.
			FormulaData R = IF(C > REF(C,1D), V, - (V));
			R.Name = "R";
			// Percentage of smoothed signed volume over smoothed volume, bounded by -100 and 100
			// when volume is not negative. Each following line doubles, triples and so on the
			// 9-bar period, up to 90.
			FormulaData VZO5 = (FormulaData)100D * (EMA(R,9D) / EMA(V,9D));
			VZO5.Name = "VZO5";
			FormulaData VZO10 = (FormulaData)100D * (EMA(R,18D) / EMA(V,18D));
			VZO10.Name = "VZO10";
			FormulaData VZO15 = (FormulaData)100D * (EMA(R,27D) / EMA(V,27D));
			VZO15.Name = "VZO15";
			FormulaData VZO20 = (FormulaData)100D * (EMA(R,36D) / EMA(V,36D));
			VZO20.Name = "VZO20";
			FormulaData VZO25 = (FormulaData)100D * (EMA(R,45D) / EMA(V,45D));
			VZO25.Name = "VZO25";
			FormulaData VZO30 = (FormulaData)100D * (EMA(R,54D) / EMA(V,54D));
			VZO30.Name = "VZO30";
			FormulaData VZO35 = (FormulaData)100D * (EMA(R,63D) / EMA(V,63D));
			VZO35.Name = "VZO35";
			FormulaData VZO40 = (FormulaData)100D * (EMA(R,72D) / EMA(V,72D));
			VZO40.Name = "VZO40";
			FormulaData VZO45 = (FormulaData)100D * (EMA(R,81D) / EMA(V,81D));
			VZO45.Name = "VZO45";
			FormulaData VZO50 = (FormulaData)100D * (EMA(R,90D) / EMA(V,90D));
			VZO50.Name = "VZO50";
			FormulaData width = (FormulaData)11D;
			width.Name = "width";
			FormulaData lowest = (FormulaData)0D;
			lowest.Name = "lowest";
			FormulaData highest = (FormulaData)110D;
			highest.Name = "highest";
			// Evaluates to 10, giving band levels 100, 90, and so on down to 0 for band11.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			FormulaData TYP = (HIGH + LOW + CLOSE) / (FormulaData)3D;
			TYP.Name = "TYP";
			// 1 for an oscillator of zero or more and 0 for a negative one, so the ten flags can
			// simply be added.
			FormulaData A5 = IF(VZO5 >= (FormulaData)0D, (FormulaData)1D, (FormulaData)0D);
			A5.Name = "A5";
			FormulaData A10 = IF(VZO10 >= (FormulaData)0D, (FormulaData)1D, (FormulaData)0D);
			A10.Name = "A10";
			FormulaData A15 = IF(VZO15 >= (FormulaData)0D, (FormulaData)1D, (FormulaData)0D);
			A15.Name = "A15";
			FormulaData A20 = IF(VZO20 >= (FormulaData)0D, (FormulaData)1D, (FormulaData)0D);
			A20.Name = "A20";
			FormulaData A25 = IF(VZO25 >= (FormulaData)0D, (FormulaData)1D, (FormulaData)0D);
			A25.Name = "A25";
			FormulaData A30 = IF(VZO30 >= (FormulaData)0D, (FormulaData)1D, (FormulaData)0D);
			A30.Name = "A30";
			FormulaData A35 = IF(VZO35 >= (FormulaData)0D, (FormulaData)1D, (FormulaData)0D);
			A35.Name = "A35";
			FormulaData A40 = IF(VZO40 >= (FormulaData)0D, (FormulaData)1D, (FormulaData)0D);
			A40.Name = "A40";
			FormulaData A45 = IF(VZO45 >= (FormulaData)0D, (FormulaData)1D, (FormulaData)0D);
			A45.Name = "A45";
			FormulaData A50 = IF(VZO50 >= (FormulaData)0D, (FormulaData)1D, (FormulaData)0D);
			A50.Name = "A50";
			// Scaled count in tens. For example, four non-negative oscillators give Total = 40.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10D;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar simple average of Total.
			FormulaData TotalA = MA(Total,3D);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Compares Total with the constant 50 rather than with TotalA. Because Total only
			// takes multiples of 10, a move such as 60 on one bar to 40 on the next is a drop
			// through that level.
			FormulaData Event = CROSSBELOW(Total,(FormulaData)50D);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorRed");
			// Only Event leaves the formula.
			return new FormulaPackage(new FormulaData[] {Event},"");
		}
		
		/// <summary>
		/// Same name as the single returned series.
		/// </summary>
		override public string LongName
		{
			get
			{
				return "Event";
			}
		}
		
		override public string Description
		{
			get
			{
				return "";
			}
		}
	}
}
