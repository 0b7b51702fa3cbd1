/*
 * Counts how many of ten Stochastic RSI readings are in the upper half of their range and marks
 * the bars where that count passes a fixed midpoint. Each reading scales an RSI of the close
 * between the lowest and highest value of that same RSI over one period, for periods 10, 20, ...
 * 100. Readings at or above 0.5 become flags of 1, and ten times their sum forms Total, a score
 * from 0 to 100. Run returns only Event, set where Total crosses above 50.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{	
	///<summary>
	///Flags when the share of Stochastic RSI periods above their midpoint crosses above 50
	///</summary>	
    [UserCategory("HK")]
	public class HK_Oracle_Bands_StochRSI_10_Thru_100_XA50 : FormulaBase
	{
        /// <summary>
        /// Matches the name given to the single series Run returns.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

		public HK_Oracle_Bands_StochRSI_10_Thru_100_XA50():base()
		{

		}

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so the price series and indicator calls below read from the provider
            // passed in.
            base.DataProvider = DP;

            FormulaData WRSI5 = RSI(CLOSE, 10); WRSI5.Name = "WRSI5";
            // Fraction of the way the RSI sits between its 10-bar low and high; an RSI of 55 in a
            // 45 to 65 range gives (55-45)/(65-45) = 0.5.
            FormulaData STOCHRSI5 = (WRSI5 - LLV(WRSI5, 10)) / (HHV(WRSI5, 10) - LLV(WRSI5, 10));
            STOCHRSI5.Name = "STOCHRSI5";

            // Later blocks reuse the same formula, each with one period shared by the RSI and its
            // LLV/HHV window, growing by 10 up to 100.
            FormulaData WRSI10 = RSI(CLOSE, 20); WRSI10.Name = "WRSI10";
            FormulaData STOCHRSI10 = (WRSI10 - LLV(WRSI10, 20)) / (HHV(WRSI10, 20) - LLV(WRSI10, 20));
            STOCHRSI10.Name = "STOCHRSI10";

            FormulaData WRSI15 = RSI(CLOSE, 30); WRSI15.Name = "WRSI15";
            FormulaData STOCHRSI15 = (WRSI15 - LLV(WRSI15, 30)) / (HHV(WRSI15, 30) - LLV(WRSI15, 30));
            STOCHRSI15.Name = "STOCHRSI15";

            FormulaData WRSI20 = RSI(CLOSE, 40); WRSI20.Name = "WRSI20";
            FormulaData STOCHRSI20 = (WRSI20 - LLV(WRSI20, 40)) / (HHV(WRSI20, 40) - LLV(WRSI20, 40));
            STOCHRSI20.Name = "STOCHRSI20";

            FormulaData WRSI25 = RSI(CLOSE, 50); WRSI25.Name = "WRSI25";
            FormulaData STOCHRSI25 = (WRSI25 - LLV(WRSI25, 50)) / (HHV(WRSI25, 50) - LLV(WRSI25, 50));
            STOCHRSI25.Name = "STOCHRSI25";

            FormulaData WRSI30 = RSI(CLOSE, 60); WRSI30.Name = "WRSI30";
            FormulaData STOCHRSI30 = (WRSI30 - LLV(WRSI30, 60)) / (HHV(WRSI30, 60) - LLV(WRSI30, 60));
            STOCHRSI30.Name = "STOCHRSI30";

            FormulaData WRSI35 = RSI(CLOSE, 70); WRSI35.Name = "WRSI35";
            FormulaData STOCHRSI35 = (WRSI35 - LLV(WRSI35, 70)) / (HHV(WRSI35, 70) - LLV(WRSI35, 70));
            STOCHRSI35.Name = "STOCHRSI35";

            FormulaData WRSI40 = RSI(CLOSE, 80); WRSI40.Name = "WRSI40";
            FormulaData STOCHRSI40 = (WRSI40 - LLV(WRSI40, 80)) / (HHV(WRSI40, 80) - LLV(WRSI40, 80));
            STOCHRSI40.Name = "STOCHRSI40";

            FormulaData WRSI45 = RSI(CLOSE, 90); WRSI45.Name = "WRSI45";
            FormulaData STOCHRSI45 = (WRSI45 - LLV(WRSI45, 90)) / (HHV(WRSI45, 90) - LLV(WRSI45, 90));
            STOCHRSI45.Name = "STOCHRSI45";

            FormulaData WRSI50 = RSI(CLOSE, 100); WRSI50.Name = "WRSI50";
            FormulaData STOCHRSI50 = (WRSI50 - LLV(WRSI50, 100)) / (HHV(WRSI50, 100) - LLV(WRSI50, 100));
            STOCHRSI50.Name = "STOCHRSI50";

            // The band grid below is built from these three values.
            FormulaData width = (FormulaData)11; width.Name = "width";
            FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110; highest.Name = "highest";
            // BandWidth is (110 - 0) / 11 = 10, so band1 is 100 and each later band is 10 lower,
            // reaching 0 at band11.
            FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Mean of high, low and close for each bar.
            FormulaData TYP = (HIGH + LOW + CLOSE) / (FormulaData)3; TYP.Name = "TYP";
            // A reading of 0.5 or more yields 1 and anything below yields 0; exactly 0.5 is
            // counted as 1.
            FormulaData A5 = IF(STOCHRSI5 >= (FormulaData).50, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(STOCHRSI10 >= (FormulaData).50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(STOCHRSI15 >= (FormulaData).50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(STOCHRSI20 >= (FormulaData).50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(STOCHRSI25 >= (FormulaData).50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(STOCHRSI30 >= (FormulaData).50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(STOCHRSI35 >= (FormulaData).50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(STOCHRSI40 >= (FormulaData).50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(STOCHRSI45 >= (FormulaData).50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(STOCHRSI50 >= (FormulaData).50, 1, 0); A50.Name = "A50";

            // With ten flags at 10 each, Total takes only the values 0, 10, ... 100; four flags
            // set gives 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total; 30, 50 and 70 give 50.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Because Total moves in steps of 10, crossing above 50 means rising from 50 or less
            // to 60 or more, which is at least six of the ten flags being set.
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");
             
            // The package carries Event alone as the formula's output.
            return new FormulaPackage(new[] { Event }, "");
        }



	}
}
