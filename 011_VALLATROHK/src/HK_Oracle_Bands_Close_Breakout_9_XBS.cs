/*
 * Builds the same ten-window breakout score as the fixed-level variant. Here the event fires when
 * the score drops below its own 3-bar average rather than a fixed line. Each window flags whether
 * an upside or a downside breakout was seen more recently. The flags are summed into a 0–100 Total
 * and smoothed. The bands and averages are computed alongside, but only Event is returned.
 */
using JalveVel.Edge.Scripting;
using FormulaDP = JalveVel.Edge.Scripting.FormulaData;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Close_Breakout_9_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Close_Breakout_9_XBS()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// This assignment must come first, because every price series and indicator below
			// reads through the provider.
			this.DataProvider = DP;
			// Upside test: the close exceeds the 9-bar lowest low by more than two 10-bar ATRs. B5
			// below is the downside counterpart against the 9-bar highest high.
			FormulaDP A5 = (C > (LLV(L, 9) + (2 * ATR(10))));
			A5.Name="A5";
			FormulaDP B5 = (C < (HHV(H, 9) - (2 * ATR(10))));
			B5.Name="B5";
			// Compares how long ago each test last held; 1 means the upside breakout is the more
			// recent one. A bar where both hold gives equal counts and therefore 0.
			FormulaDP AB5 = IF(((BARSSINCE(A5) < BARSSINCE(B5))), 1, 0);
			AB5.Name="AB5";
			AB5.SetAttrs("Colorstick");
			// Identical blocks follow for windows of 18 to 90 bars in steps of 9, all with the
			// same 10-bar ATR offset.
			FormulaDP A10 = (C > (LLV(L, 18) + (2 * ATR(10))));
			A10.Name="A10";
			FormulaDP B10 = (C < (HHV(H, 18) - (2 * ATR(10))));
			B10.Name="B10";
			FormulaDP AB10 = IF(((BARSSINCE(A10) < BARSSINCE(B10))), 1, 0);
			AB10.Name="AB10";
			AB10.SetAttrs("Colorstick");
			FormulaDP A15 = (C > (LLV(L, 27) + (2 * ATR(10))));
			A15.Name="A15";
			FormulaDP B15 = (C < (HHV(H, 27) - (2 * ATR(10))));
			B15.Name="B15";
			FormulaDP AB15 = IF(((BARSSINCE(A15) < BARSSINCE(B15))), 1, 0);
			AB15.Name="AB15";
			AB15.SetAttrs("Colorstick");
			FormulaDP A20 = (C > (LLV(L, 36) + (2 * ATR(10))));
			A20.Name="A20";
			FormulaDP B20 = (C < (HHV(H, 36) - (2 * ATR(10))));
			B20.Name="B20";
			FormulaDP AB20 = IF(((BARSSINCE(A20) < BARSSINCE(B20))), 1, 0);
			AB20.Name="AB20";
			AB20.SetAttrs("Colorstick");
			FormulaDP A25 = (C > (LLV(L, 45) + (2 * ATR(10))));
			A25.Name="A25";
			FormulaDP B25 = (C < (HHV(H, 45) - (2 * ATR(10))));
			B25.Name="B25";
			FormulaDP AB25 = IF(((BARSSINCE(A25) < BARSSINCE(B25))), 1, 0);
			AB25.Name="AB25";
			AB25.SetAttrs("Colorstick");
			FormulaDP A30 = (C > (LLV(L, 54) + (2 * ATR(10))));
			A30.Name="A30";
			FormulaDP B30 = (C < (HHV(H, 54) - (2 * ATR(10))));
			B30.Name="B30";
			FormulaDP AB30 = IF(((BARSSINCE(A30) < BARSSINCE(B30))), 1, 0);
			AB30.Name="AB30";
			AB30.SetAttrs("Colorstick");
			FormulaDP A35 = (C > (LLV(L, 63) + (2 * ATR(10))));
			A35.Name="A35";
			FormulaDP B35 = (C < (HHV(H, 63) - (2 * ATR(10))));
			B35.Name="B35";
			FormulaDP AB35 = IF(((BARSSINCE(A35) < BARSSINCE(B35))), 1, 0);
			AB35.Name="AB35";
			AB35.SetAttrs("Colorstick");
			FormulaDP A40 = (C > (LLV(L, 72) + (2 * ATR(10))));
			A40.Name="A40";
			FormulaDP B40 = (C < (HHV(H, 72) - (2 * ATR(10))));
			B40.Name="B40";
			FormulaDP AB40 = IF(((BARSSINCE(A40) < BARSSINCE(B40))), 1, 0);
			AB40.Name="AB40";
			AB40.SetAttrs("Colorstick");
			FormulaDP A45 = (C > (LLV(L, 81) + (2 * ATR(10))));
			A45.Name="A45";
			FormulaDP B45 = (C < (HHV(H, 81) - (2 * ATR(10))));
			B45.Name="B45";
			FormulaDP AB45 = IF(((BARSSINCE(A45) < BARSSINCE(B45))), 1, 0);
			AB45.Name="AB45";
			AB45.SetAttrs("Colorstick");
			FormulaDP A50 = (C > (LLV(L, 90) + (2 * ATR(10))));
			A50.Name="A50";
			FormulaDP B50 = (C < (HHV(H, 90) - (2 * ATR(10))));
			B50.Name="B50";
			FormulaDP AB50 = IF(((BARSSINCE(A50) < BARSSINCE(B50))), 1, 0);
			AB50.Name="AB50";
			AB50.SetAttrs("Colorstick");
			FormulaDP width = 11;
			width.Name="width";
			FormulaDP lowest = 0;
			lowest.Name="lowest";
			FormulaDP highest = 110;
			highest.Name="highest";
			// With highest 110, lowest 0 and width 11, each step is 10, placing band1 at 100 and
			// band11 at 0.
			FormulaDP BandWidth = ((highest - lowest) / width);
			BandWidth.Name="BandWidth";
			FormulaDP band1 = (highest - BandWidth);
			band1.Name="band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaDP band2 = (band1 - BandWidth);
			band2.Name="band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaDP band3 = (band2 - BandWidth);
			band3.Name="band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaDP band4 = (band3 - BandWidth);
			band4.Name="band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaDP band5 = (band4 - BandWidth);
			band5.Name="band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaDP band6 = (band5 - BandWidth);
			band6.Name="band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaDP band7 = (band6 - BandWidth);
			band7.Name="band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaDP band8 = (band7 - BandWidth);
			band8.Name="band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaDP band9 = (band8 - BandWidth);
			band9.Name="band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaDP band10 = (band9 - BandWidth);
			band10.Name="band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaDP band11 = (band10 - BandWidth);
			band11.Name="band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Ten flags each weighted by 10 give a Total in whole multiples of 10 between 0 and
			// 100.
			FormulaDP Total = ((((((((((AB5 + AB10) + AB15) + AB20) + AB25) + AB30) + AB35) + AB40) + AB45) + AB50) * 10);
			Total.Name="Total";
			Total.SetAttrs("width2,ColorBlack");
			// TotalA is the reference line for the event, so its 3-bar length sets how quickly the
			// event reacts.
			FormulaDP TotalA = MA(Total, 3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Fires when Total drops under its 3-bar average. For example, Totals of 60, 60 and 30
			// give an average of 50 on the third bar, which Total now sits below.
			FormulaDP Event = CROSSBELOW(Total, TotalA);
			Event.Name="Event";
			Event.SetAttrs("width2,ColorRed");
			return new FormulaPackage(new FormulaDP[1] { Event }, "");
		}
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
