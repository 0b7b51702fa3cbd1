/*
 * Two chart formulas build the same ten-band trend count from closing prices and differ only in
 * the signal they return. For each period from 8 to 80 bars, in steps of 8, the regression slope
 * of the close is divided by the close and compared with its own 5-bar average. A band counts as
 * long when that slope last stood above its average more recently than below it. The ten long
 * flags are summed and multiplied by 10 into Total. The first class signals when Total crosses
 * above the fixed level 50, the second when Total crosses above its own 3-bar average, and each
 * Run returns only that Event series.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	/// <summary>
	/// Filed under the HK category. This variant fires when Total crosses above the fixed level 50;
	/// its TotalA series is built and styled but does not feed the Event it returns.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50 : FormulaBase
	{
		/// <summary>
		/// Does no set-up of its own; the data source reaches the formula only through the provider
		/// passed to Run.
		/// </summary>
		public HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50()
		{
		}
		/// <summary>
		/// Builds every series again from the provider on each call and returns a package holding
		/// only Event. The intermediate band and total series are named and styled, but none of
		/// them is passed back to the caller.
		/// </summary>
		override public FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stored before C is first read, so every series below is built after this provider is
			// in place.
			this.DataProvider = DP;
				// Regression slope of the close over 8 bars, divided by the close so the value is
				// a fraction of price rather than a price change. For example, a slope of 0.5 per
				// bar on a close of 100 gives 0.005. The suffix 5 is only a label: the period is
				// 8, and each later band adds 8 bars, up to 80 for Var50.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var5 = SLOPELR(this.C,8.0) / (C);
				// Names only label the series for display; the code never reads them back, so
				// renaming changes nothing but the labels.
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var5.Name = "Var5";
				// True where the normalized slope is above its own 5-bar moving average. It tests
				// whether the slope is rising against its recent mean, not whether the slope is
				// positive: a slope of -0.002 over an average of -0.004 still counts.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A5 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var5>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var5,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A5.Name = "A5";
				// Strict comparison: on a bar where Var5 equals its average, A5 and B5 are both
				// false. Neither bar count below then resets, so the band keeps the direction it
				// already had.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B5 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var5<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var5,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B5.Name = "B5";
				// Compares how long ago each condition last held, where the smaller count is the
				// more recent. If A5 was true 2 bars ago and B5 5 bars ago, 2 < 5 and Long5 holds;
				// it stays on until a B5 bar arrives later than the latest A5 bar.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long5 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A5)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B5);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long5.Name = "Long5";
				// Colour is a display attribute only. In both classes every Long series is set
				// green and every Short series red.
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long5.SetAttrs("ColorGreen");
				// Mirror of Long5 with the comparison reversed. Since A5 and B5 never hold on the
				// same bar, once both have occurred their counts differ and exactly one of Long5
				// and Short5 is true. Short flags are never summed into Total.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short5 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A5)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B5);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short5.Name = "Short5";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short5.SetAttrs("ColorRed");
				// Same four steps as the 8-bar band but with a 16-bar regression. The averaging
				// window for A and B stays at 5 bars in every band; only the slope period changes.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var10 = SLOPELR(this.C,16.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var10.Name = "Var10";
				// Each band's A, B, Long and Short flags read only that band's own Var series, so
				// the suffixes must stay matched when a band is edited.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A10 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var10>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var10,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A10.Name = "A10";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B10 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var10<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var10,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B10.Name = "B10";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long10 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A10)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B10);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long10.Name = "Long10";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long10.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short10 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A10)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B10);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short10.Name = "Short10";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short10.SetAttrs("ColorRed");
				// 24-bar band. A longer regression window follows a change in the close more
				// slowly, so higher bands tend to switch direction after the shorter ones.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var15 = SLOPELR(this.C,24.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var15.Name = "Var15";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A15 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var15>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var15,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A15.Name = "A15";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B15 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var15<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var15,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B15.Name = "B15";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long15 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A15)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B15);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long15.Name = "Long15";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long15.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short15 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A15)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B15);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short15.Name = "Short15";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short15.SetAttrs("ColorRed");
				// 32-bar band. Each band is computed from C on its own, so changing one period
				// leaves the other bands unchanged.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var20 = SLOPELR(this.C,32.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var20.Name = "Var20";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A20 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var20>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var20,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A20.Name = "A20";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B20 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var20<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var20,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B20.Name = "B20";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long20 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A20)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B20);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long20.Name = "Long20";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long20.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short20 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A20)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B20);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short20.Name = "Short20";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short20.SetAttrs("ColorRed");
				// 40-bar band. It follows the same pattern as the others; its A, B, Long and Short
				// names serve only as labels.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var25 = SLOPELR(this.C,40.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var25.Name = "Var25";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A25 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var25>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var25,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A25.Name = "A25";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B25 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var25<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var25,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B25.Name = "B25";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long25 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A25)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B25);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long25.Name = "Long25";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long25.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short25 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A25)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B25);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short25.Name = "Short25";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short25.SetAttrs("ColorRed");
				// 48-bar band. Adding or removing a band also means changing the sum in Total,
				// because the factor 10 there maps exactly ten flags onto the range 0 to 100.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var30 = SLOPELR(this.C,48.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var30.Name = "Var30";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A30 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var30>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var30,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A30.Name = "A30";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B30 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var30<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var30,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B30.Name = "B30";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long30 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A30)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B30);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long30.Name = "Long30";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long30.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short30 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A30)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B30);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short30.Name = "Short30";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short30.SetAttrs("ColorRed");
				// 56-bar band. Like every band it adds at most 10 to Total, so each period carries
				// equal weight whatever its length.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var35 = SLOPELR(this.C,56.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var35.Name = "Var35";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A35 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var35>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var35,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A35.Name = "A35";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B35 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var35<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var35,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B35.Name = "B35";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long35 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A35)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B35);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long35.Name = "Long35";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long35.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short35 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A35)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B35);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short35.Name = "Short35";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short35.SetAttrs("ColorRed");
				// 64-bar band, following the same steps with the regression window at eight times
				// the 8-bar step.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var40 = SLOPELR(this.C,64.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var40.Name = "Var40";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A40 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var40>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var40,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A40.Name = "A40";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B40 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var40<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var40,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B40.Name = "B40";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long40 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A40)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B40);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long40.Name = "Long40";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long40.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short40 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A40)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B40);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short40.Name = "Short40";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short40.SetAttrs("ColorRed");
				// 72-bar band. Together with the 80-bar band that follows, the two slowest bands
				// can move Total by at most 20.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var45 = SLOPELR(this.C,72.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var45.Name = "Var45";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A45 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var45>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var45,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A45.Name = "A45";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B45 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var45<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var45,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B45.Name = "B45";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long45 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A45)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B45);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long45.Name = "Long45";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long45.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short45 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A45)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B45);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short45.Name = "Short45";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short45.SetAttrs("ColorRed");
				// 80-bar band, the longest. Its regression needs 80 bars of closes before it
				// covers a full window.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var50 = SLOPELR(this.C,80.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var50.Name = "Var50";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A50 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var50>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var50,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A50.Name = "A50";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B50 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var50<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Var50,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B50.Name = "B50";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long50 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A50)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B50);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long50.Name = "Long50";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long50.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short50 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_A50)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_B50);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short50.Name = "Short50";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Short50.SetAttrs("ColorRed");
				// Counts the bands whose most recent crossing of their slope average was upward,
				// then multiplies by 10. With true as 1 and false as 0, the result runs from 0 to
				// 100 in steps of 10; for example, six long bands give 60.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Total = (HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long5+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long10+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long15+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long20+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long25+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long30+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long35+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long40+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long45+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Long50)*10.0;
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Total.Name = "Total";
				// Drawn thicker in black as the main line. Styling has no effect on the Event
				// value.
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Total.SetAttrs("Width2,ColorBlack");
				// 3-bar moving average of Total. In this class it is only drawn, since Event
				// compares Total with a fixed level instead.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_TotalA = MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Total,3.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_TotalA.Name = "TotalA";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_TotalA.SetAttrs("Width2,ColorRed");
				// Fires when Total crosses above 50. Because Total moves in steps of 10, this
				// means going from five or fewer long bands to at least six, for example from 40
				// on one bar to 60 on the next. A Total of exactly 50 is five long bands and does
				// not pass the level.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Event = CROSSABOVE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Total,50.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Event.Name = "Event";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Event.SetAttrs("ColorGreen");
				// Only Event goes into the package, so callers see neither Total nor the band
				// series; an empty string is passed as the second argument.
				return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XA50_Event}, "");
		}
		/// <summary>
		/// Reports Event as the display name, matching the single series returned.
		/// </summary>
		override public string LongName { get { return "Event"; } }
		override public string Description { get { return "";  } }
	}
	/// <summary>
	/// Computes the same ten-band Total as the class above. Only the Event condition differs: Total
	/// is compared with its own 3-bar average instead of the fixed level 50.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX()
		{
		}
		/// <summary>
		/// Rebuilds the whole chain of series on each call, just like the other Run. Each class
		/// holds its own copy of the band code, so an edit in one does not reach the other.
		/// </summary>
		override public FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;
				// 8-bar band, identical to the first class. A period change there must be repeated
				// here for both Event signals to rest on the same Total.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var5 = SLOPELR(this.C,8.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var5.Name = "Var5";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A5 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var5>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var5,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A5.Name = "A5";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B5 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var5<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var5,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B5.Name = "B5";
				// Same recency test as in the first class: the band is long while its latest A5
				// bar is more recent than its latest B5 bar.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long5 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A5)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B5);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long5.Name = "Long5";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long5.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short5 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A5)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B5);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short5.Name = "Short5";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short5.SetAttrs("ColorRed");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var10 = SLOPELR(this.C,16.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var10.Name = "Var10";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A10 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var10>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var10,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A10.Name = "A10";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B10 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var10<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var10,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B10.Name = "B10";
				// A long band needs no positive slope. Only the latest crossing of the 5-bar
				// average counts, so a slope that is still negative but falling less steeply can
				// turn Long10 on.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long10 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A10)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B10);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long10.Name = "Long10";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long10.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short10 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A10)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B10);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short10.Name = "Short10";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short10.SetAttrs("ColorRed");
				// 24-bar band. All ten bands use periods that are multiples of 8, from 8 up to 80.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var15 = SLOPELR(this.C,24.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var15.Name = "Var15";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A15 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var15>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var15,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A15.Name = "A15";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B15 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var15<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var15,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B15.Name = "B15";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long15 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A15)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B15);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long15.Name = "Long15";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long15.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short15 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A15)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B15);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short15.Name = "Short15";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short15.SetAttrs("ColorRed");
				// 32-bar band, built exactly as the matching band in the first class.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var20 = SLOPELR(this.C,32.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var20.Name = "Var20";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A20 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var20>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var20,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A20.Name = "A20";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B20 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var20<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var20,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B20.Name = "B20";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long20 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A20)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B20);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long20.Name = "Long20";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long20.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short20 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A20)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B20);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short20.Name = "Short20";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short20.SetAttrs("ColorRed");
				// 40-bar band. Its Short flag is built and coloured but is not part of the sum
				// below.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var25 = SLOPELR(this.C,40.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var25.Name = "Var25";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A25 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var25>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var25,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A25.Name = "A25";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B25 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var25<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var25,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B25.Name = "B25";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long25 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A25)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B25);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long25.Name = "Long25";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long25.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short25 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A25)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B25);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short25.Name = "Short25";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short25.SetAttrs("ColorRed");
				// 48-bar band. As in the first class, removing it would also require changing the
				// sum and the factor 10 in Total.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var30 = SLOPELR(this.C,48.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var30.Name = "Var30";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A30 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var30>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var30,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A30.Name = "A30";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B30 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var30<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var30,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B30.Name = "B30";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long30 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A30)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B30);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long30.Name = "Long30";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long30.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short30 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A30)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B30);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short30.Name = "Short30";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short30.SetAttrs("ColorRed");
				// 56-bar band, each contributing at most 10 to Total.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var35 = SLOPELR(this.C,56.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var35.Name = "Var35";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A35 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var35>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var35,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A35.Name = "A35";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B35 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var35<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var35,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B35.Name = "B35";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long35 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A35)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B35);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long35.Name = "Long35";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long35.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short35 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A35)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B35);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short35.Name = "Short35";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short35.SetAttrs("ColorRed");
				// 64-bar band, following the same slope, average and recency steps.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var40 = SLOPELR(this.C,64.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var40.Name = "Var40";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A40 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var40>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var40,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A40.Name = "A40";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B40 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var40<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var40,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B40.Name = "B40";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long40 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A40)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B40);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long40.Name = "Long40";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long40.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short40 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A40)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B40);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short40.Name = "Short40";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short40.SetAttrs("ColorRed");
				// 72-bar band. Longer bands like this one change direction less often than the
				// short ones.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var45 = SLOPELR(this.C,72.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var45.Name = "Var45";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A45 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var45>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var45,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A45.Name = "A45";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B45 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var45<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var45,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B45.Name = "B45";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long45 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A45)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B45);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long45.Name = "Long45";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long45.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short45 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A45)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B45);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short45.Name = "Short45";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short45.SetAttrs("ColorRed");
				// 80-bar band, the longest. Its regression needs 80 bars of closes before covering
				// a full window.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var50 = SLOPELR(this.C,80.0) / (C);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var50.Name = "Var50";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A50 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var50>MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var50,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A50.Name = "A50";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B50 = HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var50<MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Var50,5.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B50.Name = "B50";
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long50 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A50)<BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B50);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long50.Name = "Long50";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long50.SetAttrs("ColorGreen");
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short50 = BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_A50)>BARSSINCE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_B50);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short50.Name = "Short50";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Short50.SetAttrs("ColorRed");
				// Same 0 to 100 count as in the other class. Here it feeds both the 3-bar average
				// and the Event below.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Total = (HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long5+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long10+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long15+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long20+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long25+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long30+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long35+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long40+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long45+HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Long50)*10.0;
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Total.Name = "Total";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Total.SetAttrs("Width2,ColorBlack");
				// Unlike in the first class, this average is the trigger level for Event. Its
				// 3-bar window sets how closely the trigger follows Total.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_TotalA = MA(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Total,3.0);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_TotalA.Name = "TotalA";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_TotalA.SetAttrs("Width2,ColorRed");
				// Fires when Total crosses above its own 3-bar average, so it reacts to a rise in
				// the long count at any level. For example, Totals of 30, 30, 30 then 50 give an
				// average of about 36.7 on the last bar, which Total now exceeds, while on the bar
				// before Total and its average were both 30.
				var HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Event = CROSSABOVE(HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Total,HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_TotalA);
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Event.Name = "Event";
				HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Event.SetAttrs("ColorGreen");
				// Returns only this Event, so TotalA and the band flags stay inside Run.
				return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{HK_Oracle_Bands_PS_Division_v1_8_Thru_80_LANDANIX_Event}, "");
		}
		/// <summary>
		/// Both classes report the same LongName, Event, for their single returned series.
		/// </summary>
		override public string LongName { get { return "Event"; } }
		override public string Description { get { return "";  } }
	}
}
