/*
 * Plots an oscillator built from six EMAs of the open-close midpoint, together with a short signal
 * line, deviation bands and coloured state fills. Run sums the five differences of neighbouring
 * EMAs into xp and takes a two-bar simple average of it as the signal. N6 sets the window for the
 * bands. xp's sign and its direction against the previous bar pick one of four state series. Each
 * state is drawn from zero to whichever of xp and signal lies nearer zero, and further fills shade
 * between xp and signal by which one is higher.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_6_EMA_Expansion_Contraction : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// N1 through N6 are EMA periods with ascending defaults 3 to 18; N6 is also the window for
		/// the mean and standard deviation behind the bands.
		/// </summary>
		public double N1;

		public double N2;

		public double N3;

		public double N4;

		public double N5;

		public double N6;

		public HK_6_EMA_Expansion_Contraction()
		{
			base.AddParam("N1", "3", "0", "100", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("N2", "6", "0", "200", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("N3", "9", "0", "300", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("N4", "12", "0", "400", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("N5", "15", "0", "500", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
			base.AddParam("N6", "18", "0", "600", "", (JalveVel.Edge.Scripting.FormulaParamType)0);
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			// d0 is the midpoint of each bar's open and close, the single price every EMA here is
			// taken from.
			JalveVel.Edge.Scripting.FormulaData d0 = (base.O + base.C) / (JalveVel.Edge.Scripting.FormulaData)2.0;
			d0.Name = "D0";
			// Each d is a faster EMA minus the next slower one, positive when the faster average
			// is higher.
			JalveVel.Edge.Scripting.FormulaData d1 = JalveVel.Edge.Scripting.FormulaBase.EMA(d0, N1) - JalveVel.Edge.Scripting.FormulaBase.EMA(d0, N2);
			d1.Name = "D1";
			JalveVel.Edge.Scripting.FormulaData d2 = JalveVel.Edge.Scripting.FormulaBase.EMA(d0, N2) - JalveVel.Edge.Scripting.FormulaBase.EMA(d0, N3);
			d2.Name = "D2";
			JalveVel.Edge.Scripting.FormulaData d3 = JalveVel.Edge.Scripting.FormulaBase.EMA(d0, N3) - JalveVel.Edge.Scripting.FormulaBase.EMA(d0, N4);
			d3.Name = "D3";
			JalveVel.Edge.Scripting.FormulaData d4 = JalveVel.Edge.Scripting.FormulaBase.EMA(d0, N4) - JalveVel.Edge.Scripting.FormulaBase.EMA(d0, N5);
			d4.Name = "D4";
			JalveVel.Edge.Scripting.FormulaData d5 = JalveVel.Edge.Scripting.FormulaBase.EMA(d0, N5) - JalveVel.Edge.Scripting.FormulaBase.EMA(d0, N6);
			d5.Name = "D5";
			// The five differences telescope, so xp equals EMA(d0,N1) - EMA(d0,N6); with the
			// defaults that is the 3-period EMA minus the 18-period EMA.
			JalveVel.Edge.Scripting.FormulaData xp = d1 + d2 + d3 + d4 + d5;
			xp.Name = "XP";
			xp.SetAttrs("ColorStick");
			// The signal is a plain two-bar mean, e.g. xp of 4 then 6 gives 5.
			JalveVel.Edge.Scripting.FormulaData signal = JalveVel.Edge.Scripting.FormulaBase.MA(xp, 2.0);
			signal.Name = "Signal";
			signal.SetAttrs("width2,ColorBlue");
			// Per bar, mx takes the higher and mn the lower of xp and signal; bullish states use
			// mn and bearish states use mx, which is the line nearer zero either way.
			JalveVel.Edge.Scripting.FormulaData mx = JalveVel.Edge.Scripting.FormulaBase.MAX(new JalveVel.Edge.Scripting.FormulaData[] { xp, signal });
			mx.Name = "mx";
			JalveVel.Edge.Scripting.FormulaData mn = JalveVel.Edge.Scripting.FormulaBase.MIN(new JalveVel.Edge.Scripting.FormulaData[] { xp, signal });
			mn.Name = "mn";
			// The bands sit 1.3185 standard deviations of xp above and below its N6-bar simple
			// mean.
			JalveVel.Edge.Scripting.FormulaData uz = JalveVel.Edge.Scripting.FormulaBase.MA(xp, N6) + (JalveVel.Edge.Scripting.FormulaData)1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(xp, N6);
			uz.Name = "UZ";
			uz.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData lz = JalveVel.Edge.Scripting.FormulaBase.MA(xp, N6) - (JalveVel.Edge.Scripting.FormulaData)1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(xp, N6);
			lz.Name = "LZ";
			lz.SetAttrs("Width2,ColorBlack");
			// xp at exactly zero counts as bullish; a bar where xp equals the previous value is
			// neither rising nor falling, so all four states read zero there.
			JalveVel.Edge.Scripting.FormulaData con1 = xp >= (JalveVel.Edge.Scripting.FormulaData)0.0;
			con1.Name = "Con1";
			JalveVel.Edge.Scripting.FormulaData con2 = xp < (JalveVel.Edge.Scripting.FormulaData)0.0;
			con2.Name = "Con2";
			JalveVel.Edge.Scripting.FormulaData con3 = xp > JalveVel.Edge.Scripting.FormulaBase.REF(xp, 1.0);
			con3.Name = "Con3";
			JalveVel.Edge.Scripting.FormulaData con4 = xp < JalveVel.Edge.Scripting.FormulaBase.REF(xp, 1.0);
			con4.Name = "Con4";
			// Outside its state each series is 0, not NaN, so its fill from zero collapses to
			// nothing on those bars; e.g. xp=3 rising with signal 2 gives bullRise=2 and the other
			// three 0.
			JalveVel.Edge.Scripting.FormulaData bullRise = JalveVel.Edge.Scripting.FormulaBase.IF(con1 & con3, mn, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bullRise.Name = "BullRise";
			bullRise.SetAttrs("ColorLime");
			JalveVel.Edge.Scripting.FormulaData bullFall = JalveVel.Edge.Scripting.FormulaBase.IF(con1 & con4, mn, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bullFall.Name = "BullFall";
			bullFall.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData bearFall = JalveVel.Edge.Scripting.FormulaBase.IF(con2 & con4, mx, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bearFall.Name = "BearFall";
			bearFall.SetAttrs("ColorDarkRed");
			JalveVel.Edge.Scripting.FormulaData bearRise = JalveVel.Edge.Scripting.FormulaBase.IF(con2 & con3, mx, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bearRise.Name = "BearRise";
			bearRise.SetAttrs("ColorRed");
			// Each state fill spans from zero to its state line on every bar, so only the active
			// state shows an area.
			JalveVel.Edge.Scripting.FormulaData bullRiseFill = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, bullRise, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bullRiseFill.SetAttrs("extendLR,Brush#5000FF00");
			JalveVel.Edge.Scripting.FormulaData bullFallFill = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, bullFall, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bullFallFill.SetAttrs("extendLR,Brush#50006400");
			JalveVel.Edge.Scripting.FormulaData bearRiseFill = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, bearRise, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bearRiseFill.SetAttrs("extendLR,Brush#50FF0000");
			JalveVel.Edge.Scripting.FormulaData bearFallFill = base.FILLRGN((JalveVel.Edge.Scripting.FormulaData)1.0, bearFall, (JalveVel.Edge.Scripting.FormulaData)0.0);
			bearFallFill.SetAttrs("extendLR,Brush#508B0000");
			// Shading between xp and signal uses one brush where xp is above and the other where
			// it is below; equal values fill neither.
			JalveVel.Edge.Scripting.FormulaData upFill = base.FILLRGN(xp > signal, xp, signal);
			upFill.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData downFill = base.FILLRGN(xp < signal, xp, signal);
			downFill.SetAttrs("Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData zeroLine = (JalveVel.Edge.Scripting.FormulaData)0.0;
			zeroLine.Name = "ZeroLine";
			zeroLine.SetAttrs("ColorBlack");
			// xp itself is not in the package; the signal, bands, state lines, fills and zero line
			// are returned.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { signal, uz, lz, bullRise, bullFall, bearFall, bearRise, bullRiseFill, bullFallFill, bearRiseFill, bearFallFill, upFill, downFill, zeroLine }, "");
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
