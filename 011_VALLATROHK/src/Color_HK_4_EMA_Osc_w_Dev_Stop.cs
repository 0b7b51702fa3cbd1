/*
 * Builds a chart overlay of seven stop bands on each side of price, chosen by the sign of a
 * smoothed, weighted multi-EMA oscillator, and marks price bars by oscillator state and close
 * direction. Run picks a price series from TYPE1 and smooths weighted differences of four EMAs
 * into data1, then takes a further EMA of it as data2. The bands come from a 20-bar average and
 * standard deviation of the two-bar range. The sign of data1 picks the long-side or short-side
 * ladder. The comparison of data1 with data2, combined with the close-to-close direction, picks
 * which of four candle series shows a bar.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class Color_HK_4_EMA_Osc_w_Dev_Stop : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// N1 through N4 are EMA periods; Run differences neighbouring pairs, so with the ascending
		/// defaults 18, 50, 100 and 200 each difference is a faster average minus a slower one.
		/// </summary>
		public double N1;

		public double N2;

		public double N3;

		public double N4;

		/// <summary>
		/// ON1 is the period of the extra EMA that turns data1 into data2, the line data1 is
		/// compared against to colour the bars.
		/// </summary>
		public double ON1;

		/// <summary>
		/// TYPE1 picks the price input: whole values 1 to 7 select a specific price, and any other
		/// value falls through to the four-price average.
		/// </summary>
		public double TYPE1;

		public Color_HK_4_EMA_Osc_w_Dev_Stop()
		{
			// Each parameter is registered with its name, a default and a lower and upper bound as
			// strings; the defaults sit inside their ranges, e.g. Type1 defaults to 5 within 1 to
			// 8.
			base.AddParam("N1", "18", "2", "200", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("N2", "50", "4", "400", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("N3", "100", "6", "600", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("N4", "200", "8", "800", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("ON1", "5", "3", "100", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("Type1", "5", "1", "8", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider has to be assigned first, because OPEN, HIGH, LOW, CLOSE, H, L and
			// STOCK below are read through the base class.
			base.DataProvider = DP;
			// The IF chain tests TYPE1 against 1 to 7 in turn: 1 open, 2 high, 3 low, 4 close, 5
			// (O+C)/2, 6 (H+L)/2 and 7 (H+L+C)/3; anything else, including 8, gives (O+H+L+C)/4.
			JalveVel.Edge.Scripting.FormulaData price = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 1.0), base.OPEN, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 2.0), base.HIGH, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 3.0), base.LOW, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 4.0), base.CLOSE, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 5.0), (base.OPEN + base.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 6.0), (base.HIGH + base.LOW) / (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 7.0), (base.HIGH + base.LOW + base.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)3.0, (base.OPEN + base.HIGH + base.LOW + base.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)4.0)))))));
			price.Name = "Price";
			// The three differences telescope: os1+os2+os3 equals EMA(N1) minus EMA(N4), and the
			// weighting below shifts emphasis toward the slower pairs.
			JalveVel.Edge.Scripting.FormulaData os1 = JalveVel.Edge.Scripting.FormulaBase.EMA(price, N1) - JalveVel.Edge.Scripting.FormulaBase.EMA(price, N2);
			os1.Name = "OS1";
			JalveVel.Edge.Scripting.FormulaData os2 = JalveVel.Edge.Scripting.FormulaBase.EMA(price, N2) - JalveVel.Edge.Scripting.FormulaBase.EMA(price, N3);
			os2.Name = "OS2";
			JalveVel.Edge.Scripting.FormulaData os3 = JalveVel.Edge.Scripting.FormulaBase.EMA(price, N3) - JalveVel.Edge.Scripting.FormulaBase.EMA(price, N4);
			os3.Name = "OS3";
			// The weights 1, 2 and 3 sum to 6, so this is a weighted mean, e.g. os1=6, os2=3,
			// os3=1 gives (6+6+3)/6 = 2.5; two further period-2 EMAs then smooth it, and its sign
			// alone decides long-side or short-side bands.
			JalveVel.Edge.Scripting.FormulaData data1 = JalveVel.Edge.Scripting.FormulaBase.EMA(JalveVel.Edge.Scripting.FormulaBase.EMA((os1 + os2 * (JalveVel.Edge.Scripting.FormulaData)2.0 + os3 * (JalveVel.Edge.Scripting.FormulaData)3.0) / (JalveVel.Edge.Scripting.FormulaData)6.0, 2.0), 2.0);
			data1.Name = "Data1";
			// data2 lags data1 by an ON1-period EMA; data1 below data2 selects the AA1/AA2 bar
			// styles and data1 at or above it selects AA3/AA4.
			JalveVel.Edge.Scripting.FormulaData data2 = JalveVel.Edge.Scripting.FormulaBase.EMA(data1, ON1);
			data2.Name = "Data2";
			data2.SetAttrs("width2,ColorBlue");
			// The two-bar range is the highest high minus the lowest low over the current and
			// previous bar, and avtr is its simple 20-bar mean.
			JalveVel.Edge.Scripting.FormulaData avtr = JalveVel.Edge.Scripting.FormulaBase.MA(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 2.0) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 2.0), 20.0);
			avtr.Name = "AVTR";
			// sd is the 20-bar standard deviation of the same two-bar range, so the ladder widens
			// as the range becomes less steady.
			JalveVel.Edge.Scripting.FormulaData sd = JalveVel.Edge.Scripting.FormulaBase.STD(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 2.0) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 2.0), 20.0);
			sd.Name = "SD";
			// Long-side rung k is the 20-bar highest of H - avtr + m*sd and short-side rung k is
			// the 20-bar lowest of L + avtr - m*sd, with m running from -3 for rung 7 up to +3 for
			// rung 1. With H=100, L=98, avtr=4 and sd=1 held steady, blv7 is 93, blv4 96 and blv1
			// 99, while brv7 is 105, brv4 102 and brv1 99.
			JalveVel.Edge.Scripting.FormulaData blv7 = JalveVel.Edge.Scripting.FormulaBase.HHV(base.H - avtr - (JalveVel.Edge.Scripting.FormulaData)3.0 * sd, 20.0);
			blv7.Name = "BLV7";
			JalveVel.Edge.Scripting.FormulaData brv7 = JalveVel.Edge.Scripting.FormulaBase.LLV(base.L + avtr + (JalveVel.Edge.Scripting.FormulaData)3.0 * sd, 20.0);
			brv7.Name = "BrV7";
			JalveVel.Edge.Scripting.FormulaData blv6 = JalveVel.Edge.Scripting.FormulaBase.HHV(base.H - avtr - (JalveVel.Edge.Scripting.FormulaData)2.0 * sd, 20.0);
			blv6.Name = "BLV6";
			JalveVel.Edge.Scripting.FormulaData brv6 = JalveVel.Edge.Scripting.FormulaBase.LLV(base.L + avtr + (JalveVel.Edge.Scripting.FormulaData)2.0 * sd, 20.0);
			brv6.Name = "BrV6";
			JalveVel.Edge.Scripting.FormulaData blv5 = JalveVel.Edge.Scripting.FormulaBase.HHV(base.H - avtr - sd, 20.0);
			blv5.Name = "BLV5";
			JalveVel.Edge.Scripting.FormulaData brv5 = JalveVel.Edge.Scripting.FormulaBase.LLV(base.L + avtr + sd, 20.0);
			brv5.Name = "BrV5";
			JalveVel.Edge.Scripting.FormulaData blv4 = JalveVel.Edge.Scripting.FormulaBase.HHV(base.H - avtr, 20.0);
			blv4.Name = "BLV4";
			JalveVel.Edge.Scripting.FormulaData brv4 = JalveVel.Edge.Scripting.FormulaBase.LLV(base.L + avtr, 20.0);
			brv4.Name = "BrV4";
			JalveVel.Edge.Scripting.FormulaData blv3 = JalveVel.Edge.Scripting.FormulaBase.HHV(base.H - avtr + sd, 20.0);
			blv3.Name = "BLV3";
			JalveVel.Edge.Scripting.FormulaData brv3 = JalveVel.Edge.Scripting.FormulaBase.LLV(base.L + avtr - sd, 20.0);
			brv3.Name = "BrV3";
			JalveVel.Edge.Scripting.FormulaData blv2 = JalveVel.Edge.Scripting.FormulaBase.HHV(base.H - avtr + (JalveVel.Edge.Scripting.FormulaData)2.0 * sd, 20.0);
			blv2.Name = "BLV2";
			JalveVel.Edge.Scripting.FormulaData brv2 = JalveVel.Edge.Scripting.FormulaBase.LLV(base.L + avtr - (JalveVel.Edge.Scripting.FormulaData)2.0 * sd, 20.0);
			brv2.Name = "BrV2";
			JalveVel.Edge.Scripting.FormulaData blv1 = JalveVel.Edge.Scripting.FormulaBase.HHV(base.H - avtr + (JalveVel.Edge.Scripting.FormulaData)3.0 * sd, 20.0);
			blv1.Name = "BLV1";
			JalveVel.Edge.Scripting.FormulaData brv1 = JalveVel.Edge.Scripting.FormulaBase.LLV(base.L + avtr - (JalveVel.Edge.Scripting.FormulaData)3.0 * sd, 20.0);
			brv1.Name = "BrV1";
			// A data1 of exactly zero counts as the long side, so each val line takes the blv rung
			// whenever data1 >= 0 and the brv rung otherwise.
			JalveVel.Edge.Scripting.FormulaData val7 = JalveVel.Edge.Scripting.FormulaBase.IF(data1 >= (JalveVel.Edge.Scripting.FormulaData)0.0, blv7, brv7);
			val7.Name = "Val7";
			val7.SetAttrs("ColorBlack");
			JalveVel.Edge.Scripting.FormulaData val6 = JalveVel.Edge.Scripting.FormulaBase.IF(data1 >= (JalveVel.Edge.Scripting.FormulaData)0.0, blv6, brv6);
			val6.Name = "Val6";
			val6.SetAttrs("ColorBlue");
			JalveVel.Edge.Scripting.FormulaData val5 = JalveVel.Edge.Scripting.FormulaBase.IF(data1 >= (JalveVel.Edge.Scripting.FormulaData)0.0, blv5, brv5);
			val5.Name = "Val5";
			val5.SetAttrs("ColorCyan");
			JalveVel.Edge.Scripting.FormulaData val4 = JalveVel.Edge.Scripting.FormulaBase.IF(data1 >= (JalveVel.Edge.Scripting.FormulaData)0.0, blv4, brv4);
			val4.Name = "Val4";
			val4.SetAttrs("ColorRed");
			JalveVel.Edge.Scripting.FormulaData val3 = JalveVel.Edge.Scripting.FormulaBase.IF(data1 >= (JalveVel.Edge.Scripting.FormulaData)0.0, blv3, brv3);
			val3.Name = "Val3";
			val3.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData val2 = JalveVel.Edge.Scripting.FormulaBase.IF(data1 >= (JalveVel.Edge.Scripting.FormulaData)0.0, blv2, brv2);
			val2.Name = "Val2";
			val2.SetAttrs("ColorLime");
			JalveVel.Edge.Scripting.FormulaData val1 = JalveVel.Edge.Scripting.FormulaBase.IF(data1 >= (JalveVel.Edge.Scripting.FormulaData)0.0, blv1, brv1);
			val1.Name = "Val1";
			val1.SetAttrs("ColorGold");
			// A constant 1 condition fills every bar between each pair of neighbouring rungs,
			// giving six bands from val1 down the ladder to val7, each with its own brush.
			JalveVel.Edge.Scripting.FormulaData fill12 = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, val1, val2);
			fill12.SetAttrs("Brush#45FFD700");
			JalveVel.Edge.Scripting.FormulaData fill23 = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, val2, val3);
			fill23.SetAttrs("Brush#55ADFF2F");
			JalveVel.Edge.Scripting.FormulaData fill34 = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, val3, val4);
			fill34.SetAttrs("Brush#35008000");
			JalveVel.Edge.Scripting.FormulaData fill45 = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, val4, val5);
			fill45.SetAttrs("Brush#30FF0000");
			JalveVel.Edge.Scripting.FormulaData fill56 = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, val5, val6);
			fill56.SetAttrs("Brush#2000FFFF");
			JalveVel.Edge.Scripting.FormulaData fill67 = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, val6, val7);
			fill67.SetAttrs("Brush#30D3D3D3");
			// A close equal to the previous close counts as up, so closeUp and closeDown never
			// hold on the same bar.
			JalveVel.Edge.Scripting.FormulaData closeUp = base.CLOSE >= JalveVel.Edge.Scripting.FormulaBase.REF(base.CLOSE, 1.0);
			closeUp.Name = "Closeup";
			JalveVel.Edge.Scripting.FormulaData closeDown = base.CLOSE < JalveVel.Edge.Scripting.FormulaBase.REF(base.CLOSE, 1.0);
			closeDown.Name = "CloseDn";
			// The four conditions split on data1 < data2 versus data1 >= data2 and on closeUp
			// versus closeDown, so at most one of AA1 to AA4 shows the bar and the other three are
			// NaN there.
			JalveVel.Edge.Scripting.FormulaData aa1 = JalveVel.Edge.Scripting.FormulaBase.IF((data1 < data2 & closeUp), base.STOCK, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			aa1.Name = "AA1";
			aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			JalveVel.Edge.Scripting.FormulaData aa2 = JalveVel.Edge.Scripting.FormulaBase.IF((data1 < data2 & closeDown), base.STOCK, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			aa2.Name = "AA2";
			aa2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			JalveVel.Edge.Scripting.FormulaData aa3 = JalveVel.Edge.Scripting.FormulaBase.IF((data1 >= data2 & closeUp), base.STOCK, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			aa3.Name = "AA3";
			aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			JalveVel.Edge.Scripting.FormulaData aa4 = JalveVel.Edge.Scripting.FormulaBase.IF((data1 >= data2 & closeDown), base.STOCK, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			aa4.Name = "AA4";
			aa4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			// Text display is switched off for the four bar series and all seven band lines.
			base.SETTEXTVISIBLE(aa1, false);
			base.SETTEXTVISIBLE(aa2, false);
			base.SETTEXTVISIBLE(aa3, false);
			base.SETTEXTVISIBLE(aa4, false);
			base.SETTEXTVISIBLE(val7, false);
			base.SETTEXTVISIBLE(val6, false);
			base.SETTEXTVISIBLE(val5, false);
			base.SETTEXTVISIBLE(val4, false);
			base.SETTEXTVISIBLE(val3, false);
			base.SETTEXTVISIBLE(val2, false);
			base.SETTEXTVISIBLE(val1, false);
			// The package returns the seven band lines, the six fills and the four bar series in
			// that order; price, the oscillator lines and the volatility helpers are intermediate
			// only.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { val7, val6, val5, val4, val3, val2, val1, fill12, fill23, fill34, fill45, fill56, fill67, aa1, aa2, aa3, aa4 }, "");
		}

		public override System.String LongName
		{
			get
			{
				return "bands";
			}
		}

		public override System.String Description
		{
			get
			{
				return "";
			}
		}
	}
}
