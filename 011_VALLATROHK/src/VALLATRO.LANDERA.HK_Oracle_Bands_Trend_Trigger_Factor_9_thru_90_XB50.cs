/*
 * Computes ten pressure-ratio series over lookbacks of 9 to 90 bars and flags whether each is zero
 * or above. It counts those flags, scales the count to 0–100, and returns one series that marks
 * where that count crosses below 50. Run binds the data provider first, and each later step builds
 * a whole series from earlier ones. LongName gives the package the same label as its only output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{	
	[UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90_XB50 : FormulaBase
	{	
		public HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90_XB50()
		{
		}
		
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first: the H and L price series and the HHV, LLV, REF, MA, IF and
            // CROSSBELOW calls below all read through this provider.
            this.DataProvider = DP;
			
			// Buy pressure takes the highest high of the latest 9 bars minus the lowest low of the
			// 9 bars before those, so together the two windows span 18 bars.
			var bp5 = HHV(H,9) - REF(LLV(L,9),9); bp5.Name="bp5";
			// Sell pressure mirrors it: the earlier window's highest high minus the latest
			// window's lowest low.
			var sp5 = REF(HHV(H,9),9) - LLV(L,9); sp5.Name="sp5";
			// The difference is divided by the mean of the two pressures and shown as a
			// percentage. For example, bp5 = 6 and sp5 = 2 give (4 / 4) * 100 = 100, and equal
			// pressures give 0.
			var ttf5 = ((bp5-sp5)/(0.5*(bp5+sp5)))*100; ttf5.Name="ttf5";
			
			// The same three steps repeat with each window 9 bars longer, up to 90 for ttf50. The
			// suffix numbers are labels, not window lengths.
			var bp10 = HHV(H,18) - REF(LLV(L,18),18); bp10.Name="bp10";
			var sp10 = REF(HHV(H,18),18) - LLV(L,18); sp10.Name="sp10";
			var ttf10 = ((bp10-sp10)/(0.5*(bp10+sp10)))*100; ttf10.Name="ttf10";
			
			var bp15 = HHV(H,27) - REF(LLV(L,27),27); bp15.Name="bp15";
			var sp15 = REF(HHV(H,27),27) - LLV(L,27); sp15.Name="sp15";
			var ttf15 = ((bp15-sp15)/(0.5*(bp15+sp15)))*100; ttf15.Name="ttf15";
			
			var bp20 = HHV(H,36) - REF(LLV(L,36),36); bp20.Name="bp20";
			var sp20 = REF(HHV(H,36),36) - LLV(L,36); sp20.Name="sp20";
			var ttf20 = ((bp20-sp20)/(0.5*(bp20+sp20)))*100; ttf20.Name="ttf20";
			
			var bp25 = HHV(H,45) - REF(LLV(L,45),45); bp25.Name="bp25";
			var sp25 = REF(HHV(H,45),45) - LLV(L,45); sp25.Name="sp25";
			var ttf25 = ((bp25-sp25)/(0.5*(bp25+sp25)))*100; ttf25.Name="ttf25";
			
			var bp30 = HHV(H,54) - REF(LLV(L,54),54); bp30.Name="bp30";
			var sp30 = REF(HHV(H,54),54) - LLV(L,54); sp30.Name="sp30";
			var ttf30 = ((bp30-sp30)/(0.5*(bp30+sp30)))*100; ttf30.Name="ttf30";
			
			var bp35 = HHV(H,63) - REF(LLV(L,63),63); bp35.Name="bp35";
			var sp35 = REF(HHV(H,63),63) - LLV(L,63); sp35.Name="sp35";
			var ttf35 = ((bp35-sp35)/(0.5*(bp35+sp35)))*100; ttf35.Name="ttf35";
			
			var bp40 = HHV(H,72) - REF(LLV(L,72),72); bp40.Name="bp40";
			var sp40 = REF(HHV(H,72),72) - LLV(L,72); sp40.Name="sp40";
			var ttf40 = ((bp40-sp40)/(0.5*(bp40+sp40)))*100; ttf40.Name="ttf40";
			
			var bp45 = HHV(H,81) - REF(LLV(L,81),81); bp45.Name="bp45";
			var sp45 = REF(HHV(H,81),81) - LLV(L,81); sp45.Name="sp45";
			var ttf45 = ((bp45-sp45)/(0.5*(bp45+sp45)))*100; ttf45.Name="ttf45";
			
			var bp50 = HHV(H,90) - REF(LLV(L,90),90); bp50.Name="bp50";
			var sp50 = REF(HHV(H,90),90) - LLV(L,90); sp50.Name="sp50";
			var ttf50 = ((bp50-sp50)/(0.5*(bp50+sp50)))*100; ttf50.Name="ttf50";
			
			
			
			FormulaData width = 11; width.Name="width";
			FormulaData lowest = 0; lowest.Name="lowest";
			FormulaData highest = 110; highest.Name="highest";
			
			var BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
			var band1 = (highest-BandWidth); band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = (band1-BandWidth); band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = (band2-BandWidth); band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = (band3-BandWidth); band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = (band4-BandWidth); band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = (band5-BandWidth); band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = (band6-BandWidth); band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = (band7-BandWidth); band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = (band8-BandWidth); band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = (band9-BandWidth); band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = (band10-BandWidth); band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
			
			// Each flag is 1 when its factor is zero or positive and 0 otherwise, so a reading of
			// exactly 0 still counts.
			var A5 = IF(ttf5 >= 0,1,0); A5.Name="A5";
			var A10 = IF(ttf10 >= 0,1,0); A10.Name="A10";
			var A15 = IF(ttf15 >= 0,1,0); A15.Name="A15";
			var A20 = IF(ttf20 >= 0,1,0); A20.Name="A20";
			var A25 = IF(ttf25 >= 0,1,0); A25.Name="A25";
			var A30 = IF(ttf30 >= 0,1,0); A30.Name="A30";
			var A35 = IF(ttf35 >= 0,1,0); A35.Name="A35";
			var A40 = IF(ttf40 >= 0,1,0); A40.Name="A40";
			var A45 = IF(ttf45 >= 0,1,0); A45.Name="A45";
			var A50 = IF(ttf50 >= 0,1,0); A50.Name="A50";
			// Ten flags times 10 gives the percentage of windows with a non-negative factor, in
			// steps of 10 from 0 to 100. For example, seven such windows give 70.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			
			// Marks the bars where that percentage falls through 50, such as going from 60 on one
			// bar to 40 on the next.
			var Event = CROSSBELOW(Total,50); Event.Name="Event"; Event.SetAttrs("width2,colorRed");
			
			return new FormulaPackage(new[] {
				Event		
		    }, "");
		}
		/// <summary>
		/// Matches the Name given to the single returned series.
		/// </summary>
		public override string LongName 
		{ 
			get { return "Event"; } 
		}
		
		public override string Description 
		{ 
			get { return ""; } 
		}
	}
}
