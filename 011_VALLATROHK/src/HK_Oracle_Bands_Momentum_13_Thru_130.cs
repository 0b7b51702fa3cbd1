/*
 * Turns ten closing-price momentum readings into a breadth score and a striped chart of their
 * signs. Run computes the momentum over lookbacks of 13 to 130 bars in steps of 13, turns each
 * into a 0/1 flag, and sums the flags into a 0–100 score with a short moving average. It then
 * stacks ten horizontal strips, one per lookback, and fills each strip with one of two brushes
 * according to that flag. All values are series built from the bound data provider, so Run has to
 * set it before any price is read.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Lists the indicator under the LANDERA category in the platform's formula list.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]	
	public class HK_Oracle_Bands_Momentum_13_Thru_130 : FormulaBase
	{
		/// <summary>
		/// Holds no setup; everything is built on each call to Run.
		/// </summary>
		public HK_Oracle_Bands_Momentum_13_Thru_130()
		{
		}

			/// <summary>
			/// Name the platform shows for this formula.
			/// </summary>
			public override string LongName => "Bands";

			public override string Description => "";

			/// <summary>
			/// Builds every series in a fixed order, since each step reads the ones before it, and
			/// returns only the score lines and the strip series for plotting.
			/// </summary>
			public override FormulaPackage Run(IDataProvider DP)
			{
				// Must come before the first read of CLOSE, because the price series and REF are
				// taken from this provider.
				this.DataProvider = DP;
				FormulaData mtm5;
				FormulaData mtm10;
				FormulaData mtm15;
				FormulaData mtm20;
				FormulaData mtm25;
				FormulaData mtm30;
				FormulaData mtm35;
				FormulaData mtm40;
				FormulaData mtm45;
				FormulaData mtm50;
				FormulaData a5;
				FormulaData a10;
				FormulaData a15;
				FormulaData a20;
				FormulaData a25;
				FormulaData a30;
				FormulaData a35;
				FormulaData a40;
				FormulaData a45;
				FormulaData a50;
				FormulaData total;
				FormulaData totalA;
				FormulaData width;
				FormulaData lowest;
				FormulaData highest;
				FormulaData bandWidth;
				FormulaData band1;
				FormulaData band2;
				FormulaData band3;
				FormulaData band4;
				FormulaData band5;
				FormulaData band6;
				FormulaData band7;
				FormulaData band8;
				FormulaData band9;
				FormulaData band10;
				FormulaData band11;
				FormulaData track1_AR50;
				FormulaData track2_AR50;
				FormulaData MTMAR50;
				FormulaData MTMAR50_;
				FormulaData track1_AR45;
				FormulaData track2_AR45;
				FormulaData MTMAR45;
				FormulaData MTMAR45_;
				FormulaData track1_AR40;
				FormulaData track2_AR40;
				FormulaData MTMAR40;
				FormulaData MTMAR40_;
				FormulaData track1_AR35;
				FormulaData track2_AR35;
				FormulaData MTMAR35;
				FormulaData MTMAR35_;
				FormulaData track1_AR30;
				FormulaData track2_AR30;
				FormulaData MTMAR30;
				FormulaData MTMAR30_;
				FormulaData track1_AR25;
				FormulaData track2_AR25;
				FormulaData MTMAR25;
				FormulaData MTMAR25_;
				FormulaData track1_AR20;
				FormulaData track2_AR20;
				FormulaData MTMAR20;
				FormulaData MTMAR20_;
				FormulaData track1_AR15;
				FormulaData track2_AR15;
				FormulaData MTMAR15;
				FormulaData MTMAR15_;
				FormulaData track1_AR10;
				FormulaData track2_AR10;
				FormulaData MTMAR10;
				FormulaData MTMAR10_;
				FormulaData track1_AR5;
				FormulaData track2_AR5;
				FormulaData MTMAR5;
				FormulaData MTMAR5_;

				// Momentum over a lookback of k×13 bars, where the suffix number is five times k:
				// MTM5 uses 13 bars and MTM50 uses 130. Each value is today's close minus the
				// close that many bars back.
				mtm5 = this.CLOSE - REF(this.CLOSE, 13); mtm5.Name ="MTM5";
				mtm10 = this.CLOSE - REF(this.CLOSE, 26); mtm10.Name ="MTM10";
				mtm15 = this.CLOSE - REF(this.CLOSE, 39); mtm15.Name ="MTM15";
				mtm20 = this.CLOSE - REF(this.CLOSE, 52); mtm20.Name ="MTM20";
				mtm25 = this.CLOSE - REF(this.CLOSE, 65); mtm25.Name ="MTM25";
				mtm30 = this.CLOSE - REF(this.CLOSE, 78); mtm30.Name ="MTM30";
				mtm35 = this.CLOSE - REF(this.CLOSE, 91); mtm35.Name ="MTM35";
				mtm40 = this.CLOSE - REF(this.CLOSE, 104); mtm40.Name ="MTM40";
				mtm45 = this.CLOSE - REF(this.CLOSE, 117); mtm45.Name ="MTM45";
				mtm50 = this.CLOSE - REF(this.CLOSE, 130); mtm50.Name ="MTM50";
				// Flags 1 when the momentum is zero or positive and 0 when it is negative, so a
				// flat close counts as up.
				a5 = IF((mtm5 >= 0), 1, 0); a5.Name ="A5";
				a10 = IF((mtm10 >= 0), 1, 0); a10.Name ="A10";
				a15 = IF((mtm15 >= 0), 1, 0); a15.Name ="A15";
				a20 = IF((mtm20 >= 0), 1, 0); a20.Name ="A20";
				a25 = IF((mtm25 >= 0), 1, 0); a25.Name ="A25";
				a30 = IF((mtm30 >= 0), 1, 0); a30.Name ="A30";
				a35 = IF((mtm35 >= 0), 1, 0); a35.Name ="A35";
				a40 = IF((mtm40 >= 0), 1, 0); a40.Name ="A40";
				a45 = IF((mtm45 >= 0), 1, 0); a45.Name ="A45";
				a50 = IF((mtm50 >= 0), 1, 0); a50.Name ="A50";
				// Sum of the ten flags times ten, so the score runs from 0 to 100 in steps of 10.
				// For example, seven lookbacks at or above zero give 70.
				total = ((((((((((a5 + a10) + a15) + a20) + a25) + a30) + a35) + a40) + a45) + a50) * 10); total.Name ="Total";total.SetAttrs("Width2,ColorBlack");
				// Three-bar simple average of the score. For example, totals of 80, 60 and 70 give
				// 70.
				totalA = MA(total, 3); totalA.Name ="TotalA";totalA.SetAttrs("Width2,ColorRed");
				// These three constants define the grid: 110 split into 11 equal parts gives a
				// bandWidth of 10.
				width = 11; width.Name ="width";
				lowest = 0; lowest.Name ="lowest";
				highest = 110; highest.Name ="highest";
				// Worked through: (110 − 0) / 11 = 10, which sets the spacing between the band
				// levels below.
				bandWidth = ((highest - lowest) / width); bandWidth.Name ="BandWidth";
				// Band levels step down by bandWidth from the top: band1 is 100, band2 is 90, and
				// so on.
				band1 = highest - bandWidth; band1.Name ="band1";band1.SetAttrs("Width2,ColorBlack");
				band2 = band1 - bandWidth; band2.Name ="band2";band2.SetAttrs("Width2,ColorBlack");
				band3 = band2 - bandWidth; band3.Name ="band3";band3.SetAttrs("Width2,ColorBlack");
				band4 = band3 - bandWidth; band4.Name ="band4";band4.SetAttrs("Width2,ColorBlack");
				band5 = band4 - bandWidth; band5.Name ="band5";band5.SetAttrs("Width2,ColorBlack");
				band6 = band5 - bandWidth; band6.Name ="band6";band6.SetAttrs("Width2,ColorBlack");
				band7 = band6 - bandWidth; band7.Name ="band7";band7.SetAttrs("Width2,ColorBlack");
				band8 = band7 - bandWidth; band8.Name ="band8";band8.SetAttrs("Width2,ColorBlack");
				band9 = band8 - bandWidth; band9.Name ="band9";band9.SetAttrs("Width2,ColorBlack");
				band10 = band9 - bandWidth; band10.Name ="band10";band10.SetAttrs("Width2,ColorBlack");
				// band11 comes out at 0, so the ten strips between band1 and band11 cover 100 down
				// to 0. Each strip lines up with one step of the score's scale.
				band11 = band10 - bandWidth; band11.Name ="band11";band11.SetAttrs("Width2,ColorBlack");
				// The 130-bar flag owns the top strip, between band1 (100) and band2 (90). The two
				// track lines take the two edges in an order that swaps with the flag: band1 over
				// band2 when the flag is 1, and the reverse when it is 0.
				track1_AR50 = IF((a50 == 1), band1, band2); track1_AR50.Name ="track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
				track2_AR50 = IF((a50 == 1), band2, band1); track2_AR50.Name ="track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
				// Two fills cover the same strip under opposite conditions, so on each bar exactly
				// one of the two brushes paints it. The first brush marks a flag of 1 and the
				// second a flag of 0.
				MTMAR50 = this.FILLRGN((a50 == 1), track1_AR50, track2_AR50); MTMAR50.SetAttrs("Brush#70008000");
				MTMAR50_ = this.FILLRGN((a50 == 0), track1_AR50, track2_AR50); MTMAR50_.SetAttrs("Brush#70800000");
				// Each following lookback takes the next strip down, with the same swap and fill
				// pattern. The 117-bar flag uses band2 to band3 (90 to 80), the 104-bar flag band3
				// to band4, and so on.
				track1_AR45 = IF((a45 == 1), band2, band3); track1_AR45.Name ="track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
				track2_AR45 = IF((a45 == 1), band3, band2); track2_AR45.Name ="track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
				MTMAR45 = this.FILLRGN((a45 == 1), track1_AR45, track2_AR45); MTMAR45.SetAttrs("Brush#70008000");
				MTMAR45_ = this.FILLRGN((a45 == 0), track1_AR45, track2_AR45); MTMAR45_.SetAttrs("Brush#70800000");
				track1_AR40 = IF((a40 == 1), band3, band4); track1_AR40.Name ="track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
				track2_AR40 = IF((a40 == 1), band4, band3); track2_AR40.Name ="track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
				MTMAR40 = this.FILLRGN((a40 == 1), track1_AR40, track2_AR40); MTMAR40.SetAttrs("Brush#70008000");
				MTMAR40_ = this.FILLRGN((a40 == 0), track1_AR40, track2_AR40); MTMAR40_.SetAttrs("Brush#70800000");
				track1_AR35 = IF((a35 == 1), band4, band5); track1_AR35.Name ="track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
				track2_AR35 = IF((a35 == 1), band5, band4); track2_AR35.Name ="track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
				MTMAR35 = this.FILLRGN((a35 == 1), track1_AR35, track2_AR35); MTMAR35.SetAttrs("Brush#70008000");
				MTMAR35_ = this.FILLRGN((a35 == 0), track1_AR35, track2_AR35); MTMAR35_.SetAttrs("Brush#70800000");
				track1_AR30 = IF((a30 == 1), band5, band6); track1_AR30.Name ="track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
				track2_AR30 = IF((a30 == 1), band6, band5); track2_AR30.Name ="track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
				MTMAR30 = this.FILLRGN((a30 == 1), track1_AR30, track2_AR30); MTMAR30.SetAttrs("Brush#70008000");
				MTMAR30_ = this.FILLRGN((a30 == 0), track1_AR30, track2_AR30); MTMAR30_.SetAttrs("Brush#70800000");
				track1_AR25 = IF((a25 == 1), band6, band7); track1_AR25.Name ="track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
				track2_AR25 = IF((a25 == 1), band7, band6); track2_AR25.Name ="track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
				MTMAR25 = this.FILLRGN((a25 == 1), track1_AR25, track2_AR25); MTMAR25.SetAttrs("Brush#70008000");
				MTMAR25_ = this.FILLRGN((a25 == 0), track1_AR25, track2_AR25); MTMAR25_.SetAttrs("Brush#70800000");
				track1_AR20 = IF((a20 == 1), band7, band8); track1_AR20.Name ="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
				track2_AR20 = IF((a20 == 1), band8, band7); track2_AR20.Name ="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
				MTMAR20 = this.FILLRGN((a20 == 1), track1_AR20, track2_AR20); MTMAR20.SetAttrs("Brush#70008000");
				MTMAR20_ = this.FILLRGN((a20 == 0), track1_AR20, track2_AR20); MTMAR20_.SetAttrs("Brush#70800000");
				track1_AR15 = IF((a15 == 1), band8, band9); track1_AR15.Name ="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
				track2_AR15 = IF((a15 == 1), band9, band8); track2_AR15.Name ="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
				MTMAR15 = this.FILLRGN((a15 == 1), track1_AR15, track2_AR15); MTMAR15.SetAttrs("Brush#70008000");
				MTMAR15_ = this.FILLRGN((a15 == 0), track1_AR15, track2_AR15); MTMAR15_.SetAttrs("Brush#70800000");
				track1_AR10 = IF((a10 == 1), band9, band10); track1_AR10.Name ="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
				track2_AR10 = IF((a10 == 1), band10, band9); track2_AR10.Name ="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
				MTMAR10 = this.FILLRGN((a10 == 1), track1_AR10, track2_AR10); MTMAR10.SetAttrs("Brush#70008000");
				MTMAR10_ = this.FILLRGN((a10 == 0), track1_AR10, track2_AR10); MTMAR10_.SetAttrs("Brush#70800000");
				// The 13-bar flag takes the bottom strip, from band10 (10) down to band11 (0).
				// Shorter lookbacks therefore sit lower and longer ones higher.
				track1_AR5 = IF((a5 == 1), band10, band11); track1_AR5.Name ="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
				track2_AR5 = IF((a5 == 1), band11, band10); track2_AR5.Name ="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
				MTMAR5 = this.FILLRGN((a5 == 1), track1_AR5, track2_AR5); MTMAR5.SetAttrs("Brush#70008000");
				MTMAR5_ = this.FILLRGN((a5 == 0), track1_AR5, track2_AR5); MTMAR5_.SetAttrs("Brush#70800000");
				// Turns off the text display for all twenty track series so the chart shows only
				// the lines and fills. The strips themselves are still drawn.
				this.SETTEXTVISIBLE(track1_AR5, false);
				this.SETTEXTVISIBLE(track2_AR5, false);
				this.SETTEXTVISIBLE(track1_AR10, false);
				this.SETTEXTVISIBLE(track2_AR10, false);
				this.SETTEXTVISIBLE(track1_AR15, false);
				this.SETTEXTVISIBLE(track2_AR15, false);
				this.SETTEXTVISIBLE(track1_AR20, false);
				this.SETTEXTVISIBLE(track2_AR20, false);
				this.SETTEXTVISIBLE(track1_AR25, false);
				this.SETTEXTVISIBLE(track2_AR25, false);
				this.SETTEXTVISIBLE(track1_AR30, false);
				this.SETTEXTVISIBLE(track2_AR30, false);
				this.SETTEXTVISIBLE(track1_AR35, false);
				this.SETTEXTVISIBLE(track2_AR35, false);
				this.SETTEXTVISIBLE(track1_AR40, false);
				this.SETTEXTVISIBLE(track2_AR40, false);
				this.SETTEXTVISIBLE(track1_AR45, false);
				this.SETTEXTVISIBLE(track2_AR45, false);
				this.SETTEXTVISIBLE(track1_AR50, false);
				this.SETTEXTVISIBLE(track2_AR50, false);

				// Returns 42 series: the score and its average, then four series per strip from
				// the 130-bar strip down to the 13-bar strip. The momentum values, flags and band
				// levels are only used along the way and are not returned.
				return new FormulaPackage(new FormulaData[]{ total, totalA, track1_AR50, track2_AR50, MTMAR50, MTMAR50_, track1_AR45, track2_AR45, MTMAR45, MTMAR45_, track1_AR40, track2_AR40, MTMAR40, MTMAR40_, track1_AR35, track2_AR35, MTMAR35, MTMAR35_, track1_AR30, track2_AR30, MTMAR30, MTMAR30_, track1_AR25, track2_AR25, MTMAR25, MTMAR25_, track1_AR20, track2_AR20, MTMAR20, MTMAR20_, track1_AR15, track2_AR15, MTMAR15, MTMAR15_, track1_AR10, track2_AR10, MTMAR10, MTMAR10_, track1_AR5, track2_AR5, MTMAR5, MTMAR5_ }, "");
			}
	  
	}
}
