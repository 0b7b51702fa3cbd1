/*
 * Builds a single output series, Event, from ten tests on MA(C - O, n), where n runs from 7 to 70
 * in steps of 7. The A series are summed and scaled by 10 into Total. Event is CROSSBELOW of Total
 * against the fixed level 50 and is drawn with the ColorRed attribute. Band levels and TotalA are
 * built as well, but only Event is placed in the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Qstick_7_Thru_70_XB50: JalveVel.Edge.Scripting.FormulaBase
	{
		 #region Lifecyle
		public HK_Oracle_Bands_Qstick_7_Thru_70_XB50()
		{
			
		}		
		#endregion 
		

		#region Public Methods
		public override FormulaPackage Run(IDataProvider DP)
		{
		    // The provider is stored on the base class before any of the expressions below are
		    // built.
		    DataProvider = DP;
			
			FormulaData width = 11 ;width.Name = "width";
			FormulaData lowest = 0 ;lowest.Name = "lowest";
			FormulaData highest = 110 ;highest.Name = "highest";
			
			
			// BandWidth is (110 - 0) / 11 = 10, so band1 starts at 100 and each band steps down by
			// 10 until band11 reaches 0.
			var BandWidth = (highest - lowest)/width ; BandWidth.Name = "BandWidth" ;
			var band1 = (highest - BandWidth);band1.Name = "band1";band1.SetAttrs("Width2,ColorBlack");
			var band2 = (band1 - BandWidth);band2.Name = "band2";band2.SetAttrs("Width2,ColorBlack");
			var band3 = (band2 - BandWidth);band3.Name = "band3";band3.SetAttrs("Width2,ColorBlack");
			var band4 = (band3 - BandWidth);band4.Name = "band4";band4.SetAttrs("Width2,ColorBlack");
			var band5 = (band4 - BandWidth);band5.Name = "band5";band5.SetAttrs("Width2,ColorBlack");
			var band6 = (band5 - BandWidth);band6.Name = "band6";band6.SetAttrs("Width2,ColorBlack");
			var band7 = (band6 - BandWidth);band7.Name = "band7";band7.SetAttrs("Width2,ColorBlack");
			var band8 = (band7 - BandWidth);band8.Name = "band8";band8.SetAttrs("Width2,ColorBlack");
			var band9 = (band8 - BandWidth);band9.Name = "band9";band9.SetAttrs("Width2,ColorBlack");
			var band10 = (band9 - BandWidth);band10.Name = "band10";band10.SetAttrs("Width2,ColorBlack");
			var band11 = (band10 - BandWidth);band11.Name = "band11";band11.SetAttrs("Width2,ColorBlack");
			
			
			// Each A series is IF(MA(C - O, n) >= 0, 1, 0). The ten periods are the multiples of 7
			// from 7 to 70.
			var A5 =  (IF(MA(C - O,7) >= 0,1,0));A5.Name = "A5";
			var A10 =  (IF(MA(C - O,14) >= 0,1,0));A10.Name = "A10";
			var A15 =  (IF(MA(C - O,21) >= 0,1,0));A15.Name = "A15";
			var A20 =  (IF(MA(C - O,28) >= 0,1,0));A20.Name = "A20";
			var A25 =  (IF(MA(C - O,35) >= 0,1,0));A25.Name = "A25";
			var A30 = (IF(MA(C - O,42) >= 0,1,0));A30.Name = "A30";
			var A35 =  (IF(MA(C - O,49) >= 0,1,0));A35.Name = "A35";
			var A40 =  (IF(MA(C - O,56) >= 0,1,0));A40.Name = "A40";
			var A45 =  (IF(MA(C - O,63) >= 0,1,0));A45.Name = "A45";
			var A50 =  (IF(MA(C - O,70) >= 0,1,0));A50.Name = "A50";
			
			// If each A value is 1 or 0, Total lies between 0 and 100 in steps of 10; for example,
			// four ones give 40, which is under the level of 50 used below.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10 ; Total.Name = "Total";  Total.SetAttrs("Width2,ColorBlack");
			var TotalA=  (MA(Total , 3)) ; TotalA.Name = "TotalA";  TotalA.SetAttrs("Width2,ColorRed");
			// Event uses CROSSBELOW and the constant 50, and its colour attribute is set to
			// ColorRed.
			var Event =  (CROSSBELOW(Total , 50)) ; Event.Name = "Event";  Event.SetAttrs("Width2,ColorRed");
			
			// Event is the only series handed back, with an empty string as the second argument.
			return new FormulaPackage(new FormulaData[] {
					Event
					},
				"");
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// LongName always returns "Event", the same text as the returned series' Name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		
		/// <summary>
		/// Description returns an empty string.
		/// </summary>
		public override string Description
		{ 
			get 
			{ 
				return "";
			}
		}
		
		#endregion
	}
}
