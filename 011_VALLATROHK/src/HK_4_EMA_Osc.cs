/*
 * Plots a smoothed, weighted multi-EMA oscillator with its signal line, coloured zones and
 * statistical bands. Run selects a price from TYPE1, forms the same weighted four-EMA oscillator
 * as the band overlay, and smooths it by ON1 into a signal line. The oscillator's sign and its
 * direction against the previous bar split each bar into one of four states. Each state fills from
 * zero to whichever of the two lines lies nearer zero. Separate fills shade between the oscillator
 * and its signal by which one is higher, and 34-bar bands bracket the oscillator.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_4_EMA_Osc : JalveVel.Edge.Scripting.FormulaBase
	{
		public double N1;

		public double N2;

		public double N3;

		public double N4;

		/// <summary>
		/// ON1 is the period of the EMA that turns ost into its signal line osta.
		/// </summary>
		public double ON1;

		/// <summary>
		/// TYPE1 selects the price input with the same mapping as the band overlay: 1 to 7 specific
		/// prices, anything else the four-price average.
		/// </summary>
		public double TYPE1;

		public HK_4_EMA_Osc()
		{
			base.AddParam("N1", "18", "2", "200", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("N2", "50", "4", "400", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("N3", "100", "6", "600", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("N4", "200", "8", "800", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("ON1", "5", "3", "100", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("Type1", "5", "1", "8", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			// Values 1 to 7 pick open, high, low, close, (O+C)/2, (H+L)/2 or (H+L+C)/3; every
			// other TYPE1 value falls through to (O+H+L+C)/4.
			JalveVel.Edge.Scripting.FormulaData price = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 1.0), base.OPEN, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 2.0), base.HIGH, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 3.0), base.LOW, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 4.0), base.CLOSE, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 5.0), (base.OPEN + base.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 6.0), (base.HIGH + base.LOW) / (JalveVel.Edge.Scripting.FormulaData)2.0, JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)(TYPE1 == 7.0), (base.HIGH + base.LOW + base.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)3.0, (base.OPEN + base.HIGH + base.LOW + base.CLOSE) / (JalveVel.Edge.Scripting.FormulaData)4.0)))))));
			price.Name = "Price";
			JalveVel.Edge.Scripting.FormulaData os1 = JalveVel.Edge.Scripting.FormulaBase.EMA(price, N1) - JalveVel.Edge.Scripting.FormulaBase.EMA(price, N2);
			os1.Name = "OS1";
			JalveVel.Edge.Scripting.FormulaData os2 = JalveVel.Edge.Scripting.FormulaBase.EMA(price, N2) - JalveVel.Edge.Scripting.FormulaBase.EMA(price, N3);
			os2.Name = "OS2";
			JalveVel.Edge.Scripting.FormulaData os3 = JalveVel.Edge.Scripting.FormulaBase.EMA(price, N3) - JalveVel.Edge.Scripting.FormulaBase.EMA(price, N4);
			os3.Name = "OS3";
			// Weights 1, 2 and 3 over a divisor of 6 form a weighted mean of the three EMA
			// differences, e.g. 6, 3 and 1 give 2.5, and two period-2 EMAs then smooth it.
			JalveVel.Edge.Scripting.FormulaData ost = JalveVel.Edge.Scripting.FormulaBase.EMA(JalveVel.Edge.Scripting.FormulaBase.EMA((os1 + os2 * (JalveVel.Edge.Scripting.FormulaData)2.0 + os3 * (JalveVel.Edge.Scripting.FormulaData)3.0) / (JalveVel.Edge.Scripting.FormulaData)6.0, 2.0), 2.0);
			ost.Name = "OST";
			JalveVel.Edge.Scripting.FormulaData osta = JalveVel.Edge.Scripting.FormulaBase.EMA(ost, ON1);
			osta.Name = "OSTA";
			osta.SetAttrs("width2,ColorBlue");
			// Per bar, mxd holds the higher and mnd the lower of ost and osta; the states below
			// take mnd above zero and mxd below it, which is the line nearer zero in each case.
			JalveVel.Edge.Scripting.FormulaData mxd = JalveVel.Edge.Scripting.FormulaBase.MAX(new JalveVel.Edge.Scripting.FormulaData[] { ost, osta });
			mxd.Name = "MXD";
			JalveVel.Edge.Scripting.FormulaData mnd = JalveVel.Edge.Scripting.FormulaBase.MIN(new JalveVel.Edge.Scripting.FormulaData[] { ost, osta });
			mnd.Name = "MND";
			// A zero oscillator counts as bullish; a bar whose ost equals the previous bar's is
			// neither rising nor falling, so no state series has a value there.
			JalveVel.Edge.Scripting.FormulaData con1 = ost >= (JalveVel.Edge.Scripting.FormulaData)0.0;
			con1.Name = "Con1";
			JalveVel.Edge.Scripting.FormulaData con2 = ost < (JalveVel.Edge.Scripting.FormulaData)0.0;
			con2.Name = "Con2";
			JalveVel.Edge.Scripting.FormulaData con3 = ost > JalveVel.Edge.Scripting.FormulaBase.REF(ost, 1.0);
			con3.Name = "Con3";
			JalveVel.Edge.Scripting.FormulaData con4 = ost < JalveVel.Edge.Scripting.FormulaBase.REF(ost, 1.0);
			con4.Name = "Con4";
			// Each state series is NaN on bars outside its state, so the four partial lines never
			// overlap; e.g. ost=2 rising with osta=1.5 gives bullRise=1.5 on that bar.
			JalveVel.Edge.Scripting.FormulaData bullRise = JalveVel.Edge.Scripting.FormulaBase.IF(con1 & con3, mnd, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			bullRise.Name = "BullRise";
			bullRise.SetAttrs("partline,Width2,ColorLime");
			JalveVel.Edge.Scripting.FormulaData bullFall = JalveVel.Edge.Scripting.FormulaBase.IF(con1 & con4, mnd, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			bullFall.Name = "BullFall";
			bullFall.SetAttrs("partline,Width2,ColorGreen");
			JalveVel.Edge.Scripting.FormulaData bearFall = JalveVel.Edge.Scripting.FormulaBase.IF(con2 & con4, mxd, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			bearFall.Name = "BearFall";
			bearFall.SetAttrs("Partline,Width2,ColorRed");
			JalveVel.Edge.Scripting.FormulaData bearRise = JalveVel.Edge.Scripting.FormulaBase.IF(con2 & con3, mxd, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			bearRise.Name = "BearRise";
			bearRise.SetAttrs("Partline,Width2,ColorDarkRed");
			JalveVel.Edge.Scripting.FormulaData zeroLine = (JalveVel.Edge.Scripting.FormulaData)0.0;
			zeroLine.Name = "ZeroLine";
			zeroLine.SetAttrs("ColorBlack");
			// The zones sit 1.3185 standard deviations of ost above and below its 34-bar simple
			// mean, so they widen when the oscillator swings more.
			JalveVel.Edge.Scripting.FormulaData upperZone = JalveVel.Edge.Scripting.FormulaBase.MA(ost, 34.0) + (JalveVel.Edge.Scripting.FormulaData)1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(ost, 34.0);
			upperZone.Name = "UpperZone";
			upperZone.SetAttrs("width2,colorViolet");
			JalveVel.Edge.Scripting.FormulaData lowerZone = JalveVel.Edge.Scripting.FormulaBase.MA(ost, 34.0) - (JalveVel.Edge.Scripting.FormulaData)1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(ost, 34.0);
			lowerZone.Name = "LowerZone";
			lowerZone.SetAttrs("width2,colorViolet");
			// Each state fill runs from zero to its state line on every bar the line has a value.
			JalveVel.Edge.Scripting.FormulaData bullRiseFill = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, bullRise, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bullRiseFill.SetAttrs("ExtendLR,Brush#3000FF00");
			JalveVel.Edge.Scripting.FormulaData bullFallFill = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, bullFall, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bullFallFill.SetAttrs("ExtendLR,Brush#30006400");
			JalveVel.Edge.Scripting.FormulaData bearFallFill = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, bearFall, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bearFallFill.SetAttrs("ExtendLR,Brush#308B0000");
			JalveVel.Edge.Scripting.FormulaData bearRiseFill = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, bearRise, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bearRiseFill.SetAttrs("ExtendLR,Brush#30FF0000");
			// The fill between ost and osta takes one brush while ost is above osta and the other
			// while it is below; equal values fill neither.
			JalveVel.Edge.Scripting.FormulaData upFill = base.FILLRGN(ost > osta, ost, osta);
			upFill.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData downFill = base.FILLRGN(ost < osta, ost, osta);
			downFill.SetAttrs("Brush#FFFF0000");
			// The raw ost line is not in the package; the signal line, state lines, zero line,
			// zones and fills are returned.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { osta, bullRise, bullFall, bearFall, bearRise, zeroLine, upperZone, lowerZone, bullRiseFill, bullFallFill, bearFallFill, bearRiseFill, upFill, downFill }, "");
		}

		public override System.String LongName
		{
			get
			{
				return "Osc";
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
