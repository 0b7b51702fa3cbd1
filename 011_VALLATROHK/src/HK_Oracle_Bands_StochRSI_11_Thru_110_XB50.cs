/*
 * Scores ten stochastic-RSI readings taken at periods 11 through 110 as a vote and returns one
 * series that marks where the vote total crosses below the fixed level 50. Run first binds the
 * data provider. It then takes each RSI of CLOSE, scales it by the LLV and HHV of that RSI over
 * the same period, and turns each scaled value into a 0 or 1 flag at 0.5. Finally it sums the
 * flags and multiplies by 10. Band levels, a typical price and a three-bar average are also built
 * and named, but only the crossing series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_StochRSI_11_Thru_110_XB50 : FormulaBase
	{
		/// <summary>
		/// Rebuilds every series from scratch on each call and keeps nothing between calls; each
		/// step reads series made above it, so the order of the statements matters.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before CLOSE, HIGH or LOW are read, so those series come from the provider
			// passed to this call.
			base.DataProvider = DP;
			// The periods are 11, 22, … 110 (11 times steps 1 to 10); each LLV and HHV call must
			// use the same period as its RSI.
			FormulaData wrsi5 = RSI(base.CLOSE, 11.0);
			wrsi5.Name = "WRSI5";
			// (RSI − LLV) / (HHV − LLV) places the RSI within the range of these two series: RSI
			// 60 with LLV 40 and HHV 80 gives 20 / 40 = 0.5.
			FormulaData stochRsi5 = (wrsi5 - FormulaBase.LLV(wrsi5, 11.0)) / (FormulaBase.HHV(wrsi5, 11.0) - FormulaBase.LLV(wrsi5, 11.0));
			stochRsi5.Name = "STOCHRSI5";
			FormulaData wrsi10 = RSI(base.CLOSE, 22.0);
			wrsi10.Name = "WRSI10";
			FormulaData stochRsi10 = (wrsi10 - FormulaBase.LLV(wrsi10, 22.0)) / (FormulaBase.HHV(wrsi10, 22.0) - FormulaBase.LLV(wrsi10, 22.0));
			stochRsi10.Name = "STOCHRSI10";
			FormulaData wrsi15 = RSI(base.CLOSE, 33.0);
			wrsi15.Name = "WRSI15";
			FormulaData stochRsi15 = (wrsi15 - FormulaBase.LLV(wrsi15, 33.0)) / (FormulaBase.HHV(wrsi15, 33.0) - FormulaBase.LLV(wrsi15, 33.0));
			stochRsi15.Name = "STOCHRSI15";
			FormulaData wrsi20 = RSI(base.CLOSE, 44.0);
			wrsi20.Name = "WRSI20";
			FormulaData stochRsi20 = (wrsi20 - FormulaBase.LLV(wrsi20, 44.0)) / (FormulaBase.HHV(wrsi20, 44.0) - FormulaBase.LLV(wrsi20, 44.0));
			stochRsi20.Name = "STOCHRSI20";
			FormulaData wrsi25 = RSI(base.CLOSE, 55.0);
			wrsi25.Name = "WRSI25";
			FormulaData stochRsi25 = (wrsi25 - FormulaBase.LLV(wrsi25, 55.0)) / (FormulaBase.HHV(wrsi25, 55.0) - FormulaBase.LLV(wrsi25, 55.0));
			stochRsi25.Name = "STOCHRSI25";
			FormulaData wrsi30 = RSI(base.CLOSE, 66.0);
			wrsi30.Name = "WRSI30";
			FormulaData stochRsi30 = (wrsi30 - FormulaBase.LLV(wrsi30, 66.0)) / (FormulaBase.HHV(wrsi30, 66.0) - FormulaBase.LLV(wrsi30, 66.0));
			stochRsi30.Name = "STOCHRSI30";
			FormulaData wrsi35 = RSI(base.CLOSE, 77.0);
			wrsi35.Name = "WRSI35";
			FormulaData stochRsi35 = (wrsi35 - FormulaBase.LLV(wrsi35, 77.0)) / (FormulaBase.HHV(wrsi35, 77.0) - FormulaBase.LLV(wrsi35, 77.0));
			stochRsi35.Name = "STOCHRSI35";
			FormulaData wrsi40 = RSI(base.CLOSE, 88.0);
			wrsi40.Name = "WRSI40";
			FormulaData stochRsi40 = (wrsi40 - FormulaBase.LLV(wrsi40, 88.0)) / (FormulaBase.HHV(wrsi40, 88.0) - FormulaBase.LLV(wrsi40, 88.0));
			stochRsi40.Name = "STOCHRSI40";
			FormulaData wrsi45 = RSI(base.CLOSE, 99.0);
			wrsi45.Name = "WRSI45";
			FormulaData stochRsi45 = (wrsi45 - FormulaBase.LLV(wrsi45, 99.0)) / (FormulaBase.HHV(wrsi45, 99.0) - FormulaBase.LLV(wrsi45, 99.0));
			stochRsi45.Name = "STOCHRSI45";
			FormulaData wrsi50 = RSI(base.CLOSE, 110.0);
			wrsi50.Name = "WRSI50";
			FormulaData stochRsi50 = (wrsi50 - FormulaBase.LLV(wrsi50, 110.0)) / (FormulaBase.HHV(wrsi50, 110.0) - FormulaBase.LLV(wrsi50, 110.0));
			stochRsi50.Name = "STOCHRSI50";
			FormulaData width = (FormulaData)11.0;
			width.Name = "width";
			FormulaData lowest = (FormulaData)0.0;
			lowest.Name = "lowest";
			FormulaData highest = (FormulaData)110.0;
			highest.Name = "highest";
			// bandWidth = (110 − 0) / 11 = 10, so band1 to band11 step down 100, 90, … 0; each
			// band is derived from the previous one, so changing width, lowest or highest shifts
			// all of them.
			FormulaData bandWidth = (highest - lowest) / width;
			bandWidth.Name = "BandWidth";
			FormulaData band1 = highest - bandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - bandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - bandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - bandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - bandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - bandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - bandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - bandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - bandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - bandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - bandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// (HIGH + LOW + CLOSE) / 3; for example 12, 8 and 10 give 10.
			FormulaData typicalPrice = (base.HIGH + base.LOW + base.CLOSE) / (FormulaData)3.0;
			typicalPrice.Name = "TYP";
			// The test is >=, so a value of exactly 0.5 counts as a 1.
			FormulaData above5 = FormulaBase.IF(stochRsi5 >= (FormulaData)0.5, (FormulaData)1.0, (FormulaData)0.0);
			above5.Name = "A5";
			FormulaData above10 = FormulaBase.IF(stochRsi10 >= (FormulaData)0.5, (FormulaData)1.0, (FormulaData)0.0);
			above10.Name = "A10";
			FormulaData above15 = FormulaBase.IF(stochRsi15 >= (FormulaData)0.5, (FormulaData)1.0, (FormulaData)0.0);
			above15.Name = "A15";
			FormulaData above20 = FormulaBase.IF(stochRsi20 >= (FormulaData)0.5, (FormulaData)1.0, (FormulaData)0.0);
			above20.Name = "A20";
			FormulaData above25 = FormulaBase.IF(stochRsi25 >= (FormulaData)0.5, (FormulaData)1.0, (FormulaData)0.0);
			above25.Name = "A25";
			FormulaData above30 = FormulaBase.IF(stochRsi30 >= (FormulaData)0.5, (FormulaData)1.0, (FormulaData)0.0);
			above30.Name = "A30";
			FormulaData above35 = FormulaBase.IF(stochRsi35 >= (FormulaData)0.5, (FormulaData)1.0, (FormulaData)0.0);
			above35.Name = "A35";
			FormulaData above40 = FormulaBase.IF(stochRsi40 >= (FormulaData)0.5, (FormulaData)1.0, (FormulaData)0.0);
			above40.Name = "A40";
			FormulaData above45 = FormulaBase.IF(stochRsi45 >= (FormulaData)0.5, (FormulaData)1.0, (FormulaData)0.0);
			above45.Name = "A45";
			FormulaData above50 = FormulaBase.IF(stochRsi50 >= (FormulaData)0.5, (FormulaData)1.0, (FormulaData)0.0);
			above50.Name = "A50";
			// Ten 0-or-1 flags times 10 give 0 to 100 in steps of 10; six flags set gives 60.
			FormulaData total = (above5 + above10 + above15 + above20 + above25 + above30 + above35 + above40 + above45 + above50) * (FormulaData)10.0;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			FormulaData totalAverage = FormulaBase.MA(total, 3.0);
			totalAverage.Name = "TotalA";
			totalAverage.SetAttrs("Width2,ColorRed");
			// Because Total moves in steps of 10, it can land exactly on 50, so the way CROSSBELOW
			// handles a touch of the level decides whether those bars count.
			FormulaData crossEvent = FormulaBase.CROSSBELOW(total, (FormulaData)50.0);
			crossEvent.Name = "Event";
			crossEvent.SetAttrs("width2,colorRed");
			// Only the crossing series goes into the package.
			return new FormulaPackage(new FormulaData[] { crossEvent }, "");
		}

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
