/*
 * Builds a breadth score from ten stochastic-RSI series whose periods run from 12 to 120 bars in
 * steps of 12. Each series becomes a 0/1 flag for sitting in the upper half of its own recent
 * range. The flags are summed and scaled to a 0–100 Total. Run returns one series that marks the
 * bars where Total drops through the fixed level 50. Fixed band levels and a 3-bar average of
 * Total are also built and given display attributes.
 */
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_StochRSI_12_Thru_120_XB50 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_StochRSI_12_Thru_120_XB50()
		{
		}
		
		/// <summary>
		/// Each declaration is a whole series built from the ones above it, so the lines must stay
		/// in dependency order: RSI, then stochastic, then flags, then Total, then Event.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// This assignment comes first, so the CLOSE, HIGH and LOW series and the indicator
			// helpers used below read the provider passed in for this run.
			DataProvider = DP;
			// StochRSI;
			
			// StochRSI 5
			JalveVel.Edge.Scripting.FormulaData WRSI5 = RSI(CLOSE, 12);WRSI5.Name = "WRSI5";
			// Places the current RSI within its lowest-to-highest range over the same 12 bars. The
			// result is 0 at the window low and 1 at the window high. For example, RSI 40 with a
			// window low of 30 and a high of 50 gives (40-30)/(50-30) = 0.5.
			JalveVel.Edge.Scripting.FormulaData STOCHRSI5 = (WRSI5 - LLV(WRSI5, 12))/(HHV(WRSI5, 12) - LLV(WRSI5, 12)); STOCHRSI5.Name="STOCHRSI5";
			
			// StochRSI 10
			JalveVel.Edge.Scripting.FormulaData WRSI10 = RSI(CLOSE, 24);WRSI10.Name = "WRSI10";
			JalveVel.Edge.Scripting.FormulaData STOCHRSI10 = (WRSI10 - LLV(WRSI10, 24))/(HHV(WRSI10, 24) - LLV(WRSI10, 24)); STOCHRSI10.Name="STOCHRSI10";
			
			// StochRSI 15
			JalveVel.Edge.Scripting.FormulaData WRSI15 = RSI(CLOSE, 36);WRSI15.Name = "WRSI15";
			JalveVel.Edge.Scripting.FormulaData STOCHRSI15 = (WRSI15 - LLV(WRSI15, 36))/(HHV(WRSI15, 36) - LLV(WRSI15, 36));STOCHRSI15.Name="STOCHRSI15";
			// The remaining pairs repeat the same pattern with longer periods. Each label's number
			// times 2.4 gives the bars used: WRSI20 uses 48 and WRSI50 uses 120.
			JalveVel.Edge.Scripting.FormulaData WRSI20 = RSI(CLOSE, 48);WRSI20.Name = "WRSI20";
			JalveVel.Edge.Scripting.FormulaData STOCHRSI20 = (WRSI20 - LLV(WRSI20, 48))/(HHV(WRSI20, 48) - LLV(WRSI20, 48)); STOCHRSI20.Name="STOCHRSI20";
			JalveVel.Edge.Scripting.FormulaData WRSI25 = RSI(CLOSE, 60);WRSI25.Name = "WRSI25";
			JalveVel.Edge.Scripting.FormulaData STOCHRSI25 = (WRSI25 - LLV(WRSI25, 60))/(HHV(WRSI25, 60) - LLV(WRSI25, 60)); STOCHRSI25.Name="STOCHRSI25";
			JalveVel.Edge.Scripting.FormulaData WRSI30 = RSI(CLOSE, 72);WRSI30.Name = "WRSI30";
			JalveVel.Edge.Scripting.FormulaData STOCHRSI30 = (WRSI30 - LLV(WRSI30, 72))/(HHV(WRSI30, 72) - LLV(WRSI30, 72)); STOCHRSI30.Name="STOCHRSI30";
			JalveVel.Edge.Scripting.FormulaData WRSI35 = RSI(CLOSE, 84);WRSI35.Name = "WRSI35";
			JalveVel.Edge.Scripting.FormulaData STOCHRSI35 = (WRSI35 - LLV(WRSI35, 84))/(HHV(WRSI35, 84) - LLV(WRSI35, 84)); STOCHRSI35.Name="STOCHRSI35";
			JalveVel.Edge.Scripting.FormulaData WRSI40 = RSI(CLOSE, 96);WRSI40.Name = "WRSI40";
			JalveVel.Edge.Scripting.FormulaData STOCHRSI40 = (WRSI40 - LLV(WRSI40, 96))/(HHV(WRSI40, 96) - LLV(WRSI40, 96)); STOCHRSI40.Name="STOCHRSI40";
			JalveVel.Edge.Scripting.FormulaData WRSI45 = RSI(CLOSE, 108);WRSI45.Name = "WRSI45";
			JalveVel.Edge.Scripting.FormulaData STOCHRSI45 = (WRSI45 - LLV(WRSI45, 108))/(HHV(WRSI45, 108) - LLV(WRSI45, 108)); STOCHRSI45.Name="STOCHRSI45";
			JalveVel.Edge.Scripting.FormulaData WRSI50 = RSI(CLOSE, 120);WRSI50.Name = "WRSI50";
			JalveVel.Edge.Scripting.FormulaData STOCHRSI50 = (WRSI50 - LLV(WRSI50, 120))/(HHV(WRSI50, 120) - LLV(WRSI50, 120)); STOCHRSI50.Name="STOCHRSI50";
			JalveVel.Edge.Scripting.FormulaData width = 11;width.Name="width";
			JalveVel.Edge.Scripting.FormulaData lowest = 0;lowest.Name="lowest";
			JalveVel.Edge.Scripting.FormulaData highest = 110;highest.Name="highest";
			// (110 - 0) / 11 = 10. So band1 through band11 step down from 100 to 0 in tens, the
			// same values Total can take.
			JalveVel.Edge.Scripting.FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
			
			JalveVel.Edge.Scripting.FormulaData band1 = highest - BandWidth;band1.Name="band1";
			band1.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band2 = band1 - BandWidth;band2.Name="band2";
			band2.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band3 = band2 - BandWidth;band3.Name="band3";
			band3.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band4 = band3 - BandWidth;band4.Name="band4";
			band4.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band5 = band4 - BandWidth;band5.Name="band5";
			band5.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band6 = band5 - BandWidth;band6.Name="band6";
			band6.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band7 = band6 - BandWidth;band7.Name="band7";
			band7.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band8 = band7 - BandWidth;band8.Name="band8";
			band8.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band9 = band8 - BandWidth;band9.Name="band9";
			band9.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band10 = band9 - BandWidth;band10.Name="band10";
			band10.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band11 = band10 - BandWidth;band11.Name="band11";
			band11.SetAttrs("Width2,ColorBlack");
			
			((HIGH+LOW+CLOSE)/3.0).Name="TYP";
			// Each flag is 1 when its stochastic RSI is at or above the midpoint 0.5 and 0
			// otherwise, so an exact 0.5 counts as the upper half.
			JalveVel.Edge.Scripting.FormulaData A5 = IF((STOCHRSI5 >= 0.50 ), 1.0, 0.0); A5.Name="A5";
			JalveVel.Edge.Scripting.FormulaData A10 = IF((STOCHRSI10 >= 0.50 ), 1.0, 0.0);A10.Name="A10";
			JalveVel.Edge.Scripting.FormulaData A15 = IF((STOCHRSI15 >= 0.50 ), 1.0, 0.0);A15.Name="A15";
			JalveVel.Edge.Scripting.FormulaData A20 = IF((STOCHRSI20 >= 0.50 ), 1.0, 0.0);A20.Name="A20";
			JalveVel.Edge.Scripting.FormulaData A25 = IF((STOCHRSI25 >= 0.50 ), 1.0, 0.0);A25.Name="A25";
			JalveVel.Edge.Scripting.FormulaData A30 = IF((STOCHRSI30 >= 0.50 ), 1.0, 0.0);A30.Name="A30";
			JalveVel.Edge.Scripting.FormulaData A35 = IF((STOCHRSI35 >= 0.50 ), 1.0, 0.0);A35.Name="A35";
			JalveVel.Edge.Scripting.FormulaData A40 = IF((STOCHRSI40 >= 0.50 ), 1.0, 0.0);A40.Name="A40";
			JalveVel.Edge.Scripting.FormulaData A45 = IF((STOCHRSI45 >= 0.50 ), 1.0, 0.0);A45.Name="A45";
			JalveVel.Edge.Scripting.FormulaData A50 = IF((STOCHRSI50 >= 0.50 ), 1.0, 0.0);A50.Name="A50";
			// Counts the raised flags and multiplies by 10, so Total is always one of 0, 10, …,
			// 100. For example, seven of the ten series at or above 0.5 give 70.
			JalveVel.Edge.Scripting.FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Moving average of Total over the last 3 bars. For example, Totals of 70, 60 and 50
			// average to 60.
			JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 3); TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// Marks the bars where Total moves from above 50 to below it: from more than five of
			// the ten series in their upper half to fewer than five. Because Total moves in steps
			// of 10, a move from 60 to 40 is such a crossing.
			JalveVel.Edge.Scripting.FormulaData Event = CROSSBELOW(Total,50); Event.Name="Event"; Event.SetAttrs("width2,colorRed");
			
			var res = new JalveVel.Edge.Scripting.FormulaData[]
			{
				Event
			};
			
			return new JalveVel.Edge.Scripting.FormulaPackage(res, "");
		}
		
		/// <summary>
		/// LongName returns the same text as the name given to the returned Event series.
		/// </summary>
		public override string LongName {get{ return "Event";}}
		public override string Description { get { return ""; } }
	}
}
