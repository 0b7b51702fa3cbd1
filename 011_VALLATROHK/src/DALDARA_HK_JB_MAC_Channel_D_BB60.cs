/*
 * Draws a price-channel overlay and recolours each bar by a trend state. Run builds a midline from
 * the previous bar's moving average of typical price. It places two band pairs around that midline
 * at P1 and P2 population standard deviations of close, and shades between the inner and outer
 * bands. Three envelopes built from moving averages of highs and lows (10/8, 50/40 and 200/160
 * bars) each yield a three-state signal, triggered by two closes in a row above the envelope top
 * or below its bottom. DALDARA picks which signal colours the bars, split again by whether the
 * close rose or fell.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
namespace VALLATRO.HK
{
	/// <summary>
	/// Run takes a data provider, stores it on the base and returns the series to plot as one
	/// package.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_JB_MAC_Channel_D_BB60 : FormulaBase
	{
		/// <summary>
		/// Each of these four fields has a parameter of the same name registered in the
		/// constructor, and Run reads them as plain numbers.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		public double DALDARA;
		/// <summary>
		/// Registers each parameter with a default, minimum and maximum given as strings; the P1
		/// and P2 ranges overlap, so an inner band set wider than the outer one is allowed and the
		/// fills still span between them.
		/// </summary>
		public DALDARA_HK_JB_MAC_Channel_D_BB60()
		{
			base.AddParam("BBN", "60", "0", "100", "", (FormulaParamType)0);
			base.AddParam("P1", "1", ".8", "3", "", (FormulaParamType)0);
			base.AddParam("P2", "2", "1.8", "8", "", (FormulaParamType)0);
			base.AddParam("DALDARA", "1", "0", "3", "", (FormulaParamType)0);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, before any of the base price series are used below.
			base.DataProvider = DP;
			// MID is the BBN-bar average of (high+low+close)/3 taken one bar back, so the current
			// bar does not feed its own midline; the deviation used for the bands is not shifted.
			FormulaData fD = REF(MA(((base.H + base.L) + base.C) / (FormulaData)3.0, BBN), 1.0);
			fD.Name = "MID";
			fD.SetAttrs("Width3,ColorBlue");
			// With MID 100, STDP 2, P1 1 and P2 2, HL is 102, LL 98, HL2 104 and LL2 96; STDP is
			// the population deviation of CLOSE over the same BBN bars.
			FormulaData fD2 = fD + (FormulaData)P1 * STDP(base.CLOSE, BBN);
			fD2.Name = "HL";
			fD2.SetAttrs("Width2,ColorBlack");
			FormulaData fD3 = fD - (FormulaData)P1 * STDP(base.CLOSE, BBN);
			fD3.Name = "LL";
			fD3.SetAttrs("Width2,ColorBlack");
			FormulaData fD4 = fD + (FormulaData)P2 * STDP(base.CLOSE, BBN);
			fD4.Name = "HL2";
			fD4.SetAttrs("Width2,ColorBlack");
			FormulaData fD5 = fD - (FormulaData)P2 * STDP(base.CLOSE, BBN);
			fD5.Name = "LL2";
			fD5.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(fD, false);
			SETTEXTVISIBLE(fD2, false);
			SETTEXTVISIBLE(fD3, false);
			SETTEXTVISIBLE(fD4, false);
			SETTEXTVISIBLE(fD5, false);
			// Shades between the inner and outer upper bands, and on the next fill between the
			// inner and outer lower bands; the condition argument 1 holds on every bar.
			FormulaData fD6 = FILLRGN((FormulaData)1.0, fD2, fD4);
			fD6.SetAttrs("ExtendLR,Brush#207FFF00");
			FormulaData fD7 = FILLRGN((FormulaData)1.0, fD3, fD5);
			fD7.SetAttrs("ExtendLR,Brush#15FF0000");
			// Fast envelope: a 10-bar average of highs and an 8-bar average of lows, shaded
			// between.
			FormulaData fD8 = MA(base.H, 10.0);
			fD8.Name = "MAH";
			fD8.SetAttrs("Width2,ColorGreen");
			FormulaData fD9 = MA(base.L, 8.0);
			fD9.Name = "MAL";
			fD9.SetAttrs("Width2,ColorRed");
			FormulaData fD10 = FILLRGN((FormulaData)1.0, fD8, fD9);
			fD10.SetAttrs("ExtendLR,Brush#8000CED1");
			// These slower pairs feed only the Sys2 and Sys3 signals below, and none of them is in
			// the returned package.
			FormulaData fD11 = MA(base.H, 50.0);
			fD11.Name = "MAHW";
			fD11.SetAttrs("Width3,ColorGreen");
			FormulaData fD12 = MA(base.L, 40.0);
			fD12.Name = "MALW";
			fD12.SetAttrs("Width3,ColorRed");
			FormulaData fD13 = MA(base.H, 200.0);
			fD13.Name = "MAHM";
			fD13.SetAttrs("Width4,ColorGreen");
			FormulaData fD14 = MA(base.L, 160.0);
			fD14.Name = "MALM";
			fD14.SetAttrs("Width4,ColorRed");
			SETTEXTVISIBLE(fD8, false);
			SETTEXTVISIBLE(fD9, false);
			// MAX and MIN give each envelope's top and bottom bar by bar; because the two lines
			// use different lengths, either one may be the higher.
			FormulaData fD15 = MAX(new FormulaData[2]
			{
				fD8,
				fD9
			});
			fD15.Name = "MXCD";
			FormulaData fD16 = MIN(new FormulaData[2]
			{
				fD8,
				fD9
			});
			fD16.Name = "MNCD";
			FormulaData fD17 = MAX(new FormulaData[2]
			{
				fD11,
				fD12
			});
			fD17.Name = "MXCW";
			FormulaData fD18 = MIN(new FormulaData[2]
			{
				fD11,
				fD12
			});
			fD18.Name = "MNCW";
			FormulaData fD19 = MAX(new FormulaData[2]
			{
				fD13,
				fD14
			});
			fD19.Name = "MXCM";
			FormulaData fD20 = MIN(new FormulaData[2]
			{
				fD13,
				fD14
			});
			fD20.Name = "MNCM";
			// SUM(cond, 2) > 1 holds only when both this bar and the previous one meet cond;
			// closes of 10.4 then 10.2 against a top of 10.3 give a sum of 1 and no long trigger.
			// Each call pairs one trigger with the opposite trigger as its reset, and the Short
			// series swap the two.
			FormulaData fD21 = BARSSINCEWITHRESET(SUM(base.CLOSE >= fD15, 2.0) > (FormulaData)1.0, SUM(base.CLOSE < fD16, 2.0) > (FormulaData)1.0);
			fD21.Name = "LongD";
			FormulaData fD22 = BARSSINCEWITHRESET(SUM(base.CLOSE < fD16, 2.0) > (FormulaData)1.0, SUM(base.CLOSE >= fD15, 2.0) > (FormulaData)1.0);
			fD22.Name = "ShortD";
			FormulaData fD23 = BARSSINCEWITHRESET(SUM(base.CLOSE >= fD17, 2.0) > (FormulaData)1.0, SUM(base.CLOSE < fD18, 2.0) > (FormulaData)1.0);
			fD23.Name = "LongW";
			FormulaData fD24 = BARSSINCEWITHRESET(SUM(base.CLOSE < fD18, 2.0) > (FormulaData)1.0, SUM(base.CLOSE >= fD17, 2.0) > (FormulaData)1.0);
			fD24.Name = "ShortW";
			FormulaData fD25 = BARSSINCEWITHRESET(SUM(base.CLOSE >= fD19, 2.0) > (FormulaData)1.0, SUM(base.CLOSE < fD20, 2.0) > (FormulaData)1.0);
			fD25.Name = "LongM";
			FormulaData fD26 = BARSSINCEWITHRESET(SUM(base.CLOSE < fD20, 2.0) > (FormulaData)1.0, SUM(base.CLOSE >= fD19, 2.0) > (FormulaData)1.0);
			fD26.Name = "ShortM";
			// IF treats a nonzero value as true, so Sys1 is 1 where LongD is nonzero, else -1
			// where ShortD is nonzero, else 0; the long test wins if both are nonzero.
			FormulaData fD27 = IF(fD21, (FormulaData)1.0, IF(fD22, (FormulaData)(-1.0), (FormulaData)0.0));
			fD27.Name = "Sys1";
			FormulaData fD28 = IF(fD23, (FormulaData)1.0, IF(fD24, (FormulaData)(-1.0), (FormulaData)0.0));
			fD28.Name = "Sys2";
			FormulaData fD29 = IF(fD25, (FormulaData)1.0, IF(fD26, (FormulaData)(-1.0), (FormulaData)0.0));
			fD29.Name = "Sys3";
			// An unchanged close counts as up, since Closeup uses >= and CloseDn uses <, so on any
			// bar with a previous close just one of the two holds.
			FormulaData fD30 = base.CLOSE >= REF(base.CLOSE, 1.0);
			fD30.Name = "Closeup";
			FormulaData fD31 = base.CLOSE < REF(base.CLOSE, 1.0);
			fD31.Name = "CloseDn";
			// DALDARA picks the timeframe: 1 daily, 2 weekly, 3 monthly. Any other value, including
			// the default range minimum 0, matches no group, so every coloured bar series is NaN
			// and no bars are recoloured.
			FormulaData fD32 = IF((FormulaData)(DALDARA == 1.0) & fD27 == (FormulaData)(-1.0) & fD30, base.STOCK, (FormulaData)double.NaN);
			fD32.Name = "AA1";
			// In each timeframe group, dark red marks state -1, blue state 1 and gold state 0; up
			// closes get a white brush with the coloured outline, while down closes are filled in
			// that colour.
			fD32.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData fD33 = IF((FormulaData)(DALDARA == 1.0) & fD27 == (FormulaData)(-1.0) & fD31, base.STOCK, (FormulaData)double.NaN);
			fD33.Name = "AA2";
			fD33.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData fD34 = IF((FormulaData)(DALDARA == 1.0) & fD27 == (FormulaData)1.0 & fD30, base.STOCK, (FormulaData)double.NaN);
			fD34.Name = "AA3";
			fD34.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData fD35 = IF((FormulaData)(DALDARA == 1.0) & fD27 == (FormulaData)1.0 & fD31, base.STOCK, (FormulaData)double.NaN);
			fD35.Name = "AA4";
			fD35.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData fD36 = IF((FormulaData)(DALDARA == 1.0) & fD27 == (FormulaData)0.0 & fD30, base.STOCK, (FormulaData)double.NaN);
			fD36.Name = "AA5";
			fD36.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData fD37 = IF((FormulaData)(DALDARA == 1.0) & fD27 == (FormulaData)0.0 & fD31, base.STOCK, (FormulaData)double.NaN);
			fD37.Name = "AA6";
			fD37.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// The same six cases for DALDARA 2, driven by Sys2 from the 50/40 envelope.
			FormulaData fD38 = IF((FormulaData)(DALDARA == 2.0) & fD28 == (FormulaData)(-1.0) & fD30, base.STOCK, (FormulaData)double.NaN);
			fD38.Name = "AA7";
			fD38.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData fD39 = IF((FormulaData)(DALDARA == 2.0) & fD28 == (FormulaData)(-1.0) & fD31, base.STOCK, (FormulaData)double.NaN);
			fD39.Name = "AA8";
			fD39.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData fD40 = IF((FormulaData)(DALDARA == 2.0) & fD28 == (FormulaData)1.0 & fD30, base.STOCK, (FormulaData)double.NaN);
			fD40.Name = "AA9";
			fD40.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData fD41 = IF((FormulaData)(DALDARA == 2.0) & fD28 == (FormulaData)1.0 & fD31, base.STOCK, (FormulaData)double.NaN);
			fD41.Name = "AA10";
			fD41.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData fD42 = IF((FormulaData)(DALDARA == 2.0) & fD28 == (FormulaData)0.0 & fD30, base.STOCK, (FormulaData)double.NaN);
			fD42.Name = "AA11";
			fD42.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData fD43 = IF((FormulaData)(DALDARA == 2.0) & fD28 == (FormulaData)0.0 & fD31, base.STOCK, (FormulaData)double.NaN);
			fD43.Name = "AA12";
			fD43.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// The same six cases for DALDARA 3, driven by Sys3 from the 200/160 envelope.
			FormulaData fD44 = IF((FormulaData)(DALDARA == 3.0) & fD29 == (FormulaData)(-1.0) & fD30, base.STOCK, (FormulaData)double.NaN);
			fD44.Name = "AA13";
			fD44.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData fD45 = IF((FormulaData)(DALDARA == 3.0) & fD29 == (FormulaData)(-1.0) & fD31, base.STOCK, (FormulaData)double.NaN);
			fD45.Name = "AA14";
			fD45.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData fD46 = IF((FormulaData)(DALDARA == 3.0) & fD29 == (FormulaData)1.0 & fD30, base.STOCK, (FormulaData)double.NaN);
			fD46.Name = "AA15";
			fD46.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData fD47 = IF((FormulaData)(DALDARA == 3.0) & fD29 == (FormulaData)1.0 & fD31, base.STOCK, (FormulaData)double.NaN);
			fD47.Name = "AA16";
			fD47.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData fD48 = IF((FormulaData)(DALDARA == 3.0) & fD29 == (FormulaData)0.0 & fD30, base.STOCK, (FormulaData)double.NaN);
			fD48.Name = "AA17";
			fD48.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData fD49 = IF((FormulaData)(DALDARA == 3.0) & fD29 == (FormulaData)0.0 & fD31, base.STOCK, (FormulaData)double.NaN);
			fD49.Name = "AA18";
			fD49.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the value text of all eighteen bar series, as was done for the band lines
			// above.
			SETTEXTVISIBLE(fD32, false);
			SETTEXTVISIBLE(fD33, false);
			SETTEXTVISIBLE(fD34, false);
			SETTEXTVISIBLE(fD35, false);
			SETTEXTVISIBLE(fD36, false);
			SETTEXTVISIBLE(fD37, false);
			SETTEXTVISIBLE(fD38, false);
			SETTEXTVISIBLE(fD39, false);
			SETTEXTVISIBLE(fD40, false);
			SETTEXTVISIBLE(fD41, false);
			SETTEXTVISIBLE(fD42, false);
			SETTEXTVISIBLE(fD43, false);
			SETTEXTVISIBLE(fD44, false);
			SETTEXTVISIBLE(fD45, false);
			SETTEXTVISIBLE(fD46, false);
			SETTEXTVISIBLE(fD47, false);
			SETTEXTVISIBLE(fD48, false);
			SETTEXTVISIBLE(fD49, false);
			// Package order is five band lines, two band fills, MAH, MAL and their fill, then the
			// eighteen bar series, 28 entries in all; adding or removing a series means changing
			// the array size too.
			return new FormulaPackage(new FormulaData[28]
			{
				fD,
				fD2,
				fD3,
				fD4,
				fD5,
				fD6,
				fD7,
				fD8,
				fD9,
				fD10,
				fD32,
				fD33,
				fD34,
				fD35,
				fD36,
				fD37,
				fD38,
				fD39,
				fD40,
				fD41,
				fD42,
				fD43,
				fD44,
				fD45,
				fD46,
				fD47,
				fD48,
				fD49
			}, "");
		}
		/// <summary>
		/// Name shown for the indicator; Description is left empty.
		/// </summary>
		public override string LongName => "Channels";
		public override string Description => "";
	}
}
