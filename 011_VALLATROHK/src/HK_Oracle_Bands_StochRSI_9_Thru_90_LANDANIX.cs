/*
 * Builds an oscillator from ten Stochastic RSI series and returns one signal series to the
 * charting host. Run feeds closing prices through ten RSI lengths, from 9 to 90 in steps of 9. It
 * rescales each RSI against its own low and high over the same number of bars, then reduces each
 * to a 1 or 0 flag for whether it sits in the upper half of that range. The flags are summed and
 * scaled so that Total runs from 0 to 100, and Total is then smoothed with a three-bar average.
 * Event marks the bars where Total crosses above that average, and Event is the only series placed
 * in the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
	
namespace VALLATRO.HK
{
	[UserCategory("HK")]

	public class HK_Oracle_Bands_StochRSI_9_Thru_90_LANDANIX : FormulaBase 
	{
		public HK_Oracle_Bands_StochRSI_9_Thru_90_LANDANIX()
		{
		}

		public override FormulaPackage Run(IDataProvider DP) 
		{
			// This is set before any price series below is read, so CLOSE, HIGH and LOW in this
			// method are all read after the provider for this call is in place.
			base.DataProvider = DP;


			FormulaData Wrsi5;
			FormulaData StochRsi5;


			// Each block uses one length N for both the RSI and its LLV/HHV window, so the
			// stochastic compares the RSI with its own last N values.
			Wrsi5 = RSI(CLOSE,9);
			Wrsi5.Name = "WRSI5";
			// (RSI - lowest) / (highest - lowest) places the current RSI within its recent range,
			// with 0 at the low and 1 at the high. Example: an RSI of 60 against a 9-bar low of 40
			// and high of 80 gives (60-40)/(80-40) = 0.5.
			StochRsi5 = (Wrsi5 - LLV(Wrsi5,9)) / (HHV(Wrsi5,9) - LLV( Wrsi5,9));
			StochRsi5.Name = "STOCHRSI5";

			FormulaData Wrsi10;
			FormulaData StochRsi10;

			Wrsi10 = RSI(CLOSE,18);
			Wrsi10.Name = "WRSI10";
			StochRsi10 = (Wrsi10 - LLV(Wrsi10,18)) / (HHV(Wrsi10,18) - LLV(Wrsi10,18));
			StochRsi10.Name = "STOCHRSI10";

			FormulaData Wrsi15;
			FormulaData StochRsi15;

			Wrsi15 = RSI(CLOSE,27);
			Wrsi15.Name = "WRSI15";
			StochRsi15 = (Wrsi15 - LLV(Wrsi15,27)) / (HHV(Wrsi15,27) - LLV(Wrsi15,27));
			StochRsi15.Name = "STOCHRSI15";


			FormulaData Wrsi20;
			FormulaData StochRsi20;

			Wrsi20 = RSI(CLOSE,36);
			Wrsi20.Name ="WRSI20";
			StochRsi20 = (Wrsi20 - LLV(Wrsi20,36)) / (HHV(Wrsi20,36) - LLV(Wrsi20,36));
			StochRsi20.Name = "STOCHRSI20";


			FormulaData Wrsi25;
			FormulaData StochRsi25;

			Wrsi25 = RSI(CLOSE,45);
			Wrsi25.Name = "WRSI25";
			StochRsi25 = (Wrsi25 - LLV(Wrsi25,45)) / (HHV(Wrsi25,45) - LLV(Wrsi25,45));
			StochRsi25.Name = "STOCHRSI25";

			FormulaData Wrsi30;
			FormulaData StochRsi30;

			Wrsi30 = RSI(CLOSE,54);
			Wrsi30.Name = "WRSI30";
			StochRsi30 = (Wrsi30 - LLV(Wrsi30,54)) / (HHV(Wrsi30,54) - LLV(Wrsi30,54));
			StochRsi30.Name = "STOCHRSI30";


			FormulaData Wrsi35;
			FormulaData StochRsi35;

			Wrsi35 = RSI(CLOSE,63);
			Wrsi35.Name = "WRSI35";
			StochRsi35 = (Wrsi35 - LLV(Wrsi35,63)) / (HHV(Wrsi35,63) - LLV(Wrsi35,63));
			StochRsi35.Name = "STOCHRSI35";

			FormulaData Wrsi40;
			FormulaData StochRsi40;
			Wrsi40 = RSI(CLOSE,72);
			Wrsi40.Name = "WRSI40";
			StochRsi40 = (Wrsi40 - LLV(Wrsi40,72)) / (HHV(Wrsi40,72) - LLV(Wrsi40,72));
			StochRsi40.Name = "STOCHRSI40";


			FormulaData Wrsi45;
			FormulaData StochRsi45;
			Wrsi45 = RSI(CLOSE,81);
			Wrsi45.Name = "WRSI45";
			StochRsi45 = (Wrsi45 - LLV(Wrsi45,81)) / (HHV(Wrsi45,81) - LLV(Wrsi45,81));
			StochRsi45.Name = "STOCHRSI45";

			FormulaData Wrsi50;
			FormulaData StochRsi50;

			Wrsi50 = RSI(CLOSE,90);
			Wrsi50.Name = "WRSI50";
			StochRsi50 = (Wrsi50 - LLV(Wrsi50,90)) / (HHV(Wrsi50,90) - LLV(Wrsi50,90));
			StochRsi50.Name = "STOCHRSI50";

			FormulaData Width;
			FormulaData Lowest;
			FormulaData Highest;
			FormulaData BandWidth;

			Width = 11;
			Width.Name="width";
			Lowest = 0;
			Lowest.Name = "lowest";
			Highest = 110;
			Highest.Name = "highest";
			BandWidth = ( Highest - Lowest ) / Width;
			BandWidth.Name = "BandWidth";

			FormulaData Band1;
			FormulaData Band2;
			FormulaData Band3;
			FormulaData Band4;
			FormulaData Band5;
			FormulaData Band6;
			FormulaData Band7;
			FormulaData Band8; 
			FormulaData Band9;
			FormulaData Band10;
			FormulaData Band11;
			FormulaData Typ;

			Band1 = Highest - BandWidth;
			Band1.Name = "band1";
			Band1.SetAttrs("Width2,ColorBlack");
			Band2 = Band1 - BandWidth;
			Band2.Name = "band2";
			Band2.SetAttrs("Width2,ColorBlack");
			Band3 = Band2 - BandWidth;
			Band3.Name = "band3";
			Band3.SetAttrs("Width2,ColorBlack");
			Band4 = Band3 - BandWidth;
			Band4.Name = "band4";
			Band4.SetAttrs("Width2,ColorBlack");
			Band5 = Band4 - BandWidth;
			Band5.Name = "band5";
			Band5.SetAttrs("Width2,ColorBlack");
			Band6 = Band5 - BandWidth;
			Band6.Name = "band6";
			Band6.SetAttrs("Width2,ColorBlack");
			Band7 = Band6 - BandWidth;
			Band7.Name = "band7";
			Band7.SetAttrs("Width2,ColorBlack");
			Band8 = Band7 - BandWidth;
			Band8.Name = "band8";
			Band8.SetAttrs("Width2,ColorBlack");
			Band9 = Band8 - BandWidth;
			Band9.Name = "band9";
			Band9.SetAttrs("Width2,ColorBlack");
			Band10 = Band9 - BandWidth;
			Band10.Name = "band10";
			Band10.SetAttrs("Width2,ColorBlack");
			Band11 = Band10 - BandWidth;
			Band11.Name = "band11";
			Band11.SetAttrs("Width2,ColorBlack");

			Typ = ( HIGH + LOW + CLOSE ) / 3;
			Typ.Name = "TYP";

			FormulaData StochRsi5Bool;
			FormulaData StochRsi10Bool;
			FormulaData StochRsi15Bool;
			FormulaData StochRsi20Bool;
			FormulaData StochRsi25Bool;
			FormulaData StochRsi30Bool;
			FormulaData StochRsi35Bool;
			FormulaData StochRsi40Bool;
			FormulaData StochRsi45Bool;
			FormulaData StochRsi50Bool;

			// Each flag is 1 when its Stochastic RSI is at or above the midpoint 0.5, and 0
			// otherwise. Because the test is >=, a value of exactly 0.5 counts as 1.
			StochRsi5Bool = IF( StochRsi5 >= 0.5, 1,0);
			StochRsi5Bool.Name = "A5";
			StochRsi10Bool = IF( StochRsi10 >= 0.5, 1, 0);
			StochRsi10Bool.Name = "A10";
			StochRsi15Bool = IF( StochRsi15 >= 0.5, 1,0);
			StochRsi15Bool.Name = "A15";
			StochRsi20Bool = IF( StochRsi20 >= 0.5, 1, 0);
			StochRsi20Bool.Name = "A20";
			StochRsi25Bool = IF(StochRsi25 >= 0.5, 1, 0);
			StochRsi25Bool.Name = "A25";
			StochRsi30Bool = IF( StochRsi30 >= 0.5, 1,0);
			StochRsi30Bool.Name = "A30";
			StochRsi35Bool = IF( StochRsi35 >= 0.5, 1, 0);
			StochRsi35Bool.Name = "A35";
			StochRsi40Bool = IF( StochRsi40 >= 0.5, 1, 0);
			StochRsi40Bool.Name = "A40";
			StochRsi45Bool = IF( StochRsi45 >= 0.5, 1, 0);
			StochRsi45Bool.Name = "A45";
			StochRsi50Bool = IF( StochRsi50 >= 0.5, 1, 0);
			StochRsi50Bool.Name = "A50";



			FormulaData Total;
			FormulaData TotalA;
			FormulaData Event;

			// Ten 0/1 flags sum to between 0 and 10, and the factor of 10 maps that onto 0 to 100
			// in steps of 10. For example, seven lengths in their upper half give a Total of 70.
			Total = ( StochRsi5Bool + StochRsi10Bool + StochRsi15Bool + StochRsi20Bool + 
				StochRsi25Bool + StochRsi30Bool + StochRsi35Bool + StochRsi40Bool + StochRsi45Bool + StochRsi50Bool ) * 10;
			Total.SetAttrs("Width2,ColorBlack");
			Total.Name = "Total";
			// Example: Totals of 40, 50 and 90 over the last three bars average to 60, so the
			// latest Total of 90 sits above its average.
			TotalA = MA(Total,3);
			TotalA.SetAttrs("Width2,ColorRed");
			TotalA.Name = "TotalA";
			// Total is compared with its own three-bar average rather than a fixed level, so Event
			// responds to a rise relative to recent bars.
			Event = CROSSABOVE(Total,TotalA);
			Event.SetAttrs("width2,colorGreen");
			Event.Name = "Event";

			// Only Event goes into the package. The other series are computed in Run but are not
			// included in the package.
			FormulaData[] g = { Event}; 
			

			return new FormulaPackage(g, ""); 
		} 

		/// <summary>
		/// This returns the same text as the Name given to the returned series.
		/// </summary>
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
