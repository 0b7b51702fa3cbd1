/*
 * Draws a chart overlay from the bar prices. It has a ladder of 40 percentage bands around a
 * shifted 60-bar average of typical price, three shorter shifted averages, range-midpoint lines
 * named Tenkan, Kijun, SenkouA and SenkouB with shaded fills, and optional bar colouring. Run
 * builds everything in one pass from the provider it is given, and the four public fields act as
 * periods, band step and colour mode. For the colouring it smooths the open/close midpoint with 22
 * Butterworth filters, ranks them four at a time in ten groups, and turns the scores into 0/1
 * flags. DALDARA then picks which flag or close-versus-line test decides the colour.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Holds the formula's four inputs. The constructor registers them with ranges, and Run reads
	/// the matching fields. Only the series placed in the package at the end of Run are returned;
	/// the many intermediate series built on the way exist only to feed them.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_PL_Dot_Ladder_4MA_Rank_Buttered_10X_IC : FormulaBase
	{
		/// <summary>
		/// Window, in bars, for the highest high and lowest low whose midpoint is Tenkan. With the
		/// default 9, Tenkan on a bar is (max of the last 9 highs + min of the last 9 lows) / 2.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for Kijun, and also the backward shift of both Senkou lines and half the window
		/// of SenkouB. With the default 26, SenkouB uses a 52-bar range, and both Senkou lines show
		/// values from 26 bars earlier.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Colour mode, compared by exact equality in the AA series. Modes 1 and 2 use the weighted
		/// and plain combined flags, 3 to 12 use one group flag each, 13 compares the close with
		/// the DD pair, and 14 compares it with the Tenkan/Kijun pair.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Band k sits at MD * (1 ± k * PCT) for k from 1 to 20, so the ladder spans ±20 * PCT. At
		/// the default 0.02 that runs from MD * 0.6 to MD * 1.4.
		/// </summary>
		public double PCT;

		/// <summary>
		/// Registration order matches the field order. The defaults give Tenkan 9, Kijun 26, mode 3
		/// (bars coloured by the first group's flag A1) and bands 2% apart.
		/// </summary>
		public DALDARA_HK_PL_Dot_Ladder_4MA_Rank_Buttered_10X_IC() : base()
		{
			// Each AddParam gives the name, default, minimum, maximum and an empty description.
			// DALDARA selects one of the colouring modes 1..14, and 0 disables colouring. PCT is the
			// fractional band step.
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "200", "");
			AddParam("DALDARA", "3", "0", "14", "");
			AddParam("PCT", "0.02", "0.005", "0.1", "");
		}

		public override string LongName { get { return "Price"; } }

		public override string Description { get { return ""; } }

		/// <summary>
		/// Builds every series from the provider in dependency order: averages and bands, midpoint
		/// lines and their fills, the filter stack, the ranking scores and flags, and finally the
		/// AA colour series, which depend on all earlier steps. Apart from storing DP, each call
		/// recomputes everything from it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, before any price series such as H, L, C or OPEN is read below.
			DataProvider = DP;

			// Typical price (H + L + C) / 3 is averaged over 60 bars, then read from the previous
			// bar by REF(..., 1), so a bar's own prices are not in its value. Example: if the
			// 60-bar average ending on the prior bar was 100, MD on this bar is 100.
			FormulaData MD = REF(MA((H + L + C) / 3, 60), 1);
			MD.Name = "MD";
			MD.SetAttrs("width3,ColorBlue");

			// Same construction as MD with a 15-bar average. WD is only drawn and returned; no
			// later step in Run reads it.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");

			// A 3-bar version of the same shifted average. Together with DD1 it drives the DD
			// fills and the mode 13 colouring.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width3,ColorLime");

			// DD read one more bar back, so it is the 3-bar average ending two bars back.
			// Comparing DD with DD1 shows whether the short average rose since the previous bar.
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width3,ColorDarkGreen");

			// Shades between DD and DD1 where DD >= DD1, so bars where the two are equal are
			// shaded by this fill. DD3 below covers only strict falls, and the two conditions
			// never hold together.
			FormulaData DD2 = FILLRGN(DD >= DD1, DD, DD1);
			DD2.SetAttrs("Brush#FF7FFF00");

			FormulaData DD3 = FILLRGN(DD < DD1, DD, DD1);
			DD3.SetAttrs("Brush#FF228822");

			// Upper and lower of the DD pair on each bar. Only mode 13 uses them, to split the
			// close into below, strictly between, and at-or-above.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";

			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			// Each band multiplies MD by a fixed factor. With MD = 100 and PCT = 0.02, MDp1 = 102
			// and MDn1 = 98, and the pattern continues to MDp20 = 140 and MDn20 = 60. Changing PCT
			// moves the whole ladder at once.
			FormulaData MDp1 = MD * (1 + PCT);
			MDp1.Name = "MDp1";
			MDp1.SetAttrs("ColorGray");

			FormulaData MDn1 = MD * (1 - PCT);
			MDn1.Name = "MDn1";
			MDn1.SetAttrs("ColorOrange");

			FormulaData MDp2 = MD * (1 + 2 * PCT);
			MDp2.Name = "MDp2";
			MDp2.SetAttrs(" ColorGray");

			FormulaData MDn2 = MD * (1 - 2 * PCT);
			MDn2.Name = "MDn2";
			MDn2.SetAttrs(" ColorOrange");

			FormulaData MDp3 = MD * (1 + 3 * PCT);
			MDp3.Name = "MDp3";
			MDp3.SetAttrs(" ColorGray");

			FormulaData MDn3 = MD * (1 - 3 * PCT);
			MDn3.Name = "MDn3";
			MDn3.SetAttrs(" ColorOrange");

			FormulaData MDp4 = MD * (1 + 4 * PCT);
			MDp4.Name = "MDp4";
			MDp4.SetAttrs(" ColorGray");

			FormulaData MDn4 = MD * (1 - 4 * PCT);
			MDn4.Name = "MDn4";
			MDn4.SetAttrs(" ColorOrange");

			FormulaData MDp5 = MD * (1 + 5 * PCT);
			MDp5.Name = "MDp5";
			MDp5.SetAttrs(" ColorGray");

			FormulaData MDn5 = MD * (1 - 5 * PCT);
			MDn5.Name = "MDn5";
			MDn5.SetAttrs(" ColorOrange");

			FormulaData MDp6 = MD * (1 + 6 * PCT);
			MDp6.Name = "MDp6";
			MDp6.SetAttrs(" ColorGray");

			FormulaData MDn6 = MD * (1 - 6 * PCT);
			MDn6.Name = "MDn6";
			MDn6.SetAttrs(" ColorOrange");

			FormulaData MDp7 = MD * (1 + 7 * PCT);
			MDp7.Name = "MDp7";
			MDp7.SetAttrs(" ColorGray");

			FormulaData MDn7 = MD * (1 - 7 * PCT);
			MDn7.Name = "MDn7";
			MDn7.SetAttrs(" ColorOrange");

			FormulaData MDp8 = MD * (1 + 8 * PCT);
			MDp8.Name = "MDp8";
			MDp8.SetAttrs(" ColorGray");

			FormulaData MDn8 = MD * (1 - 8 * PCT);
			MDn8.Name = "MDn8";
			MDn8.SetAttrs(" ColorOrange");

			FormulaData MDp9 = MD * (1 + 9 * PCT);
			MDp9.Name = "MDp9";
			MDp9.SetAttrs(" ColorGray");

			FormulaData MDn9 = MD * (1 - 9 * PCT);
			MDn9.Name = "MDn9";
			MDn9.SetAttrs(" ColorOrange");

			FormulaData MDp10 = MD * (1 + 10 * PCT);
			MDp10.Name = "MDp10";
			MDp10.SetAttrs(" ColorGray");

			// At the maximum PCT of 0.1 this factor is 1 - 10 * 0.1 = 0, so MDn10 is zero there.
			// MDn11 to MDn20 then come out negative.
			FormulaData MDn10 = MD * (1 - 10 * PCT);
			MDn10.Name = "MDn10";
			MDn10.SetAttrs(" ColorOrange");

			FormulaData MDp11 = MD * (1 + 11 * PCT);
			MDp11.Name = "MDp11";
			MDp11.SetAttrs(" ColorGray");

			FormulaData MDn11 = MD * (1 - 11 * PCT);
			MDn11.Name = "MDn11";
			MDn11.SetAttrs(" ColorOrange");

			FormulaData MDp12 = MD * (1 + 12 * PCT);
			MDp12.Name = "MDp12";
			MDp12.SetAttrs(" ColorGray");

			FormulaData MDn12 = MD * (1 - 12 * PCT);
			MDn12.Name = "MDn12";
			MDn12.SetAttrs(" ColorOrange");

			FormulaData MDp13 = MD * (1 + 13 * PCT);
			MDp13.Name = "MDp13";
			MDp13.SetAttrs(" ColorGray");

			FormulaData MDn13 = MD * (1 - 13 * PCT);
			MDn13.Name = "MDn13";
			MDn13.SetAttrs(" ColorOrange");

			FormulaData MDp14 = MD * (1 + 14 * PCT);
			MDp14.Name = "MDp14";
			MDp14.SetAttrs(" ColorGray");

			FormulaData MDn14 = MD * (1 - 14 * PCT);
			MDn14.Name = "MDn14";
			MDn14.SetAttrs(" ColorOrange");

			FormulaData MDp15 = MD * (1 + 15 * PCT);
			MDp15.Name = "MDp15";
			MDp15.SetAttrs(" ColorGray");

			FormulaData MDn15 = MD * (1 - 15 * PCT);
			MDn15.Name = "MDn15";
			MDn15.SetAttrs(" ColorOrange");

			FormulaData MDp16 = MD * (1 + 16 * PCT);
			MDp16.Name = "MDp16";
			MDp16.SetAttrs(" ColorGray");

			FormulaData MDn16 = MD * (1 - 16 * PCT);
			MDn16.Name = "MDn16";
			MDn16.SetAttrs(" ColorOrange");

			FormulaData MDp17 = MD * (1 + 17 * PCT);
			MDp17.Name = "MDp17";
			MDp17.SetAttrs(" ColorGray");

			FormulaData MDn17 = MD * (1 - 17 * PCT);
			MDn17.Name = "MDn17";
			MDn17.SetAttrs(" ColorOrange");

			FormulaData MDp18 = MD * (1 + 18 * PCT);
			MDp18.Name = "MDp18";
			MDp18.SetAttrs(" ColorGray");

			FormulaData MDn18 = MD * (1 - 18 * PCT);
			MDn18.Name = "MDn18";
			MDn18.SetAttrs(" ColorOrange");

			FormulaData MDp19 = MD * (1 + 19 * PCT);
			MDp19.Name = "MDp19";
			MDp19.SetAttrs(" ColorGray");

			FormulaData MDn19 = MD * (1 - 19 * PCT);
			MDn19.Name = "MDn19";
			MDn19.SetAttrs(" ColorOrange");

			FormulaData MDp20 = MD * (1 + 20 * PCT);
			MDp20.Name = "MDp20";
			MDp20.SetAttrs(" ColorGray");

			FormulaData MDn20 = MD * (1 - 20 * PCT);
			MDn20.Name = "MDn20";
			MDn20.SetAttrs(" ColorOrange");

			// Text display is switched off for MD, WD, DD, DD1 and all 40 bands.
			SETTEXTVISIBLE(MD, false);
			SETTEXTVISIBLE(WD, false);
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(MDp1, false);
			SETTEXTVISIBLE(MDn1, false);
			SETTEXTVISIBLE(MDp2, false);
			SETTEXTVISIBLE(MDn2, false);
			SETTEXTVISIBLE(MDp3, false);
			SETTEXTVISIBLE(MDn3, false);
			SETTEXTVISIBLE(MDp4, false);
			SETTEXTVISIBLE(MDn4, false);
			SETTEXTVISIBLE(MDp5, false);
			SETTEXTVISIBLE(MDn5, false);
			SETTEXTVISIBLE(MDp6, false);
			SETTEXTVISIBLE(MDn6, false);
			SETTEXTVISIBLE(MDp7, false);
			SETTEXTVISIBLE(MDn7, false);
			SETTEXTVISIBLE(MDp8, false);
			SETTEXTVISIBLE(MDn8, false);
			SETTEXTVISIBLE(MDp9, false);
			SETTEXTVISIBLE(MDn9, false);
			SETTEXTVISIBLE(MDp10, false);
			SETTEXTVISIBLE(MDn10, false);
			SETTEXTVISIBLE(MDp11, false);
			SETTEXTVISIBLE(MDn11, false);
			SETTEXTVISIBLE(MDp12, false);
			SETTEXTVISIBLE(MDn12, false);
			SETTEXTVISIBLE(MDp13, false);
			SETTEXTVISIBLE(MDn13, false);
			SETTEXTVISIBLE(MDp14, false);
			SETTEXTVISIBLE(MDn14, false);
			SETTEXTVISIBLE(MDp15, false);
			SETTEXTVISIBLE(MDn15, false);
			SETTEXTVISIBLE(MDp16, false);
			SETTEXTVISIBLE(MDn16, false);
			SETTEXTVISIBLE(MDp17, false);
			SETTEXTVISIBLE(MDn17, false);
			SETTEXTVISIBLE(MDp18, false);
			SETTEXTVISIBLE(MDn18, false);
			SETTEXTVISIBLE(MDp19, false);
			SETTEXTVISIBLE(MDn19, false);
			SETTEXTVISIBLE(MDp20, false);
			SETTEXTVISIBLE(MDn20, false);

			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example with
			// period 9: a highest high of 110 and a lowest low of 90 over the last 9 bars give
			// Tenkan = 100.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("Width2,ColorCyan");

			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("Width2,ColorMagenta");

			// Lower and upper of Tenkan and Kijun on each bar. Mode 14 tests the close against
			// these two.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";

			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";

			// Average of Tenkan and Kijun, read KIJUNPERIOD bars back, so each bar shows the value
			// computed that many bars earlier. Example: Tenkan 100 and Kijun 96 twenty-six bars
			// ago give SenkouA = 98 today with the default period.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("Width2,colorBlue");

			// Midpoint of the high/low range over 2 * KIJUNPERIOD bars, shifted back by
			// KIJUNPERIOD like SenkouA. With the defaults this is a 52-bar range read 26 bars
			// back.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Width2,Colorred");

			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";

			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";

			FormulaData BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";

			FormulaData BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";

			// The two cloud fills use strict comparisons in opposite directions. On bars where
			// SenkouA equals SenkouB, neither fill is drawn.
			FormulaData FILLSAB1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			FILLSAB1.SetAttrs("Brush#300000FF");

			FormulaData FILLSAB2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			FILLSAB2.SetAttrs("Brush#30FF0000");

			// Same scheme for the Tenkan/Kijun gap: one fill where Tenkan is above, the other
			// where Kijun is above, and none where they are equal.
			FormulaData FILLTK1 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			FILLTK1.SetAttrs("Brush#3500FFFF");

			FormulaData FILLTK2 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			FILLTK2.SetAttrs("Brush#30FF00FF");

			// Text display is switched off for the four midpoint lines as well.
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// Every filter smooths the same input, the midpoint of open and close, with a
			// different period. The 22 periods rise from 3 to 250 and are numbered Butt1 to Butt22
			// in that order.
			FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
			Butt1.Name = "Butt1";

			FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
			Butt2.Name = "Butt2";

			FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
			Butt3.Name = "Butt3";

			FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
			Butt4.Name = "Butt4";

			FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
			Butt5.Name = "Butt5";

			FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
			Butt6.Name = "Butt6";

			FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
			Butt7.Name = "Butt7";

			FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
			Butt8.Name = "Butt8";

			FormulaData Butt9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
			Butt9.Name = "Butt9";

			FormulaData Butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
			Butt10.Name = "Butt10";

			FormulaData Butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
			Butt11.Name = "Butt11";

			FormulaData Butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
			Butt12.Name = "Butt12";

			FormulaData Butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
			Butt13.Name = "Butt13";

			FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
			Butt14.Name = "Butt14";

			FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
			Butt15.Name = "Butt15";

			FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
			Butt16.Name = "Butt16";

			FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125);
			Butt17.Name = "Butt17";

			FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150);
			Butt18.Name = "Butt18";

			FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175);
			Butt19.Name = "Butt19";

			// The longest filter, period 250, is used only as group J's last W member (JW4).
			// Likewise Butt1, period 3, serves only as D1 of the first group.
			FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
			Butt20.Name = "Butt20";

			FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225);
			Butt21.Name = "Butt21";

			FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250);
			Butt22.Name = "Butt22";

			// The clones form ten groups of eight, ordered D1, W1, D2, W2, D3, W3, D4, W4. In this
			// first group the D members take Butt1 to Butt4 (periods 3, 5, 8, 10), and the W
			// members take Butt6, Butt8, Butt11 and Butt13 (periods 15, 25, 40, 50). Odd-numbered
			// B variables are always D members and even-numbered ones W members, and the ranking
			// below relies on that layout.
			FormulaData B1 = Butt1.Clone();
			B1.Name = "D1";

			FormulaData B2 = Butt6.Clone();
			B2.Name = "W1";

			FormulaData B3 = Butt2.Clone();
			B3.Name = "D2";

			FormulaData B4 = Butt8.Clone();
			B4.Name = "W2";

			FormulaData B5 = Butt3.Clone();
			B5.Name = "D3";

			FormulaData B6 = Butt11.Clone();
			B6.Name = "W3";

			FormulaData B7 = Butt4.Clone();
			B7.Name = "D4";

			FormulaData B8 = Butt13.Clone();
			B8.Name = "W4";

			// Each later group moves the D set one filter longer. Group B uses Butt2 to Butt5
			// (periods 5 to 12) for D, and Butt8, Butt11, Butt13 and Butt14 (periods 25 to 60) for
			// W.
			FormulaData B9 = Butt2.Clone();
			B9.Name = "BD1";

			FormulaData B10 = Butt8.Clone();
			B10.Name = "BW1";

			FormulaData B11 = Butt3.Clone();
			B11.Name = "BD2";

			FormulaData B12 = Butt11.Clone();
			B12.Name = "BW2";

			FormulaData B13 = Butt4.Clone();
			B13.Name = "BD3";

			FormulaData B14 = Butt13.Clone();
			B14.Name = "BW3";

			FormulaData B15 = Butt5.Clone();
			B15.Name = "BD4";

			FormulaData B16 = Butt14.Clone();
			B16.Name = "BW4";

			FormulaData B17 = Butt3.Clone();
			B17.Name = "CD1";

			FormulaData B18 = Butt11.Clone();
			B18.Name = "CW1";

			FormulaData B19 = Butt4.Clone();
			B19.Name = "CD2";

			FormulaData B20 = Butt13.Clone();
			B20.Name = "CW2";

			FormulaData B21 = Butt5.Clone();
			B21.Name = "CD3";

			FormulaData B22 = Butt14.Clone();
			B22.Name = "CW3";

			FormulaData B23 = Butt6.Clone();
			B23.Name = "CD4";

			FormulaData B24 = Butt15.Clone();
			B24.Name = "CW4";

			// B25 holds the period-10 filter used by the DD group ranking. The DD1 variable still
			// holds DD one bar back, so PLmx, PLmn, the DD2/DD3 fills and the DD1 entry in the
			// returned package all use that line.
			FormulaData B25 = Butt4.Clone();
			B25.Name = "DD1";

			FormulaData B26 = Butt13.Clone();
			B26.Name = "DW1";

			FormulaData B27 = Butt5.Clone();
			B27.Name = "DD2";

			FormulaData B28 = Butt14.Clone();
			B28.Name = "DW2";

			FormulaData B29 = Butt6.Clone();
			B29.Name = "DD3";

			FormulaData B30 = Butt15.Clone();
			B30.Name = "DW3";

			FormulaData B31 = Butt7.Clone();
			B31.Name = "DD4";

			FormulaData B32 = Butt16.Clone();
			B32.Name = "DW4";

			FormulaData B33 = Butt5.Clone();
			B33.Name = "ED1";

			FormulaData B34 = Butt14.Clone();
			B34.Name = "EW1";

			FormulaData B35 = Butt6.Clone();
			B35.Name = "ED2";

			FormulaData B36 = Butt15.Clone();
			B36.Name = "EW2";

			FormulaData B37 = Butt7.Clone();
			B37.Name = "ED3";

			FormulaData B38 = Butt16.Clone();
			B38.Name = "EW3";

			FormulaData B39 = Butt8.Clone();
			B39.Name = "ED4";

			FormulaData B40 = Butt17.Clone();
			B40.Name = "EW4";

			FormulaData B41 = Butt6.Clone();
			B41.Name = "FD1";

			FormulaData B42 = Butt15.Clone();
			B42.Name = "FW1";

			FormulaData B43 = Butt7.Clone();
			B43.Name = "FD2";

			FormulaData B44 = Butt16.Clone();
			B44.Name = "FW2";

			FormulaData B45 = Butt8.Clone();
			B45.Name = "FD3";

			FormulaData B46 = Butt17.Clone();
			B46.Name = "FW3";

			FormulaData B47 = Butt9.Clone();
			B47.Name = "FD4";

			FormulaData B48 = Butt18.Clone();
			B48.Name = "FW4";

			FormulaData B49 = Butt7.Clone();
			B49.Name = "GD1";

			FormulaData B50 = Butt16.Clone();
			B50.Name = "GW1";

			FormulaData B51 = Butt8.Clone();
			B51.Name = "GD2";

			FormulaData B52 = Butt17.Clone();
			B52.Name = "GW2";

			FormulaData B53 = Butt9.Clone();
			B53.Name = "GD3";

			FormulaData B54 = Butt18.Clone();
			B54.Name = "GW3";

			FormulaData B55 = Butt10.Clone();
			B55.Name = "GD4";

			FormulaData B56 = Butt19.Clone();
			B56.Name = "GW4";

			FormulaData B57 = Butt8.Clone();
			B57.Name = "HD1";

			FormulaData B58 = Butt17.Clone();
			B58.Name = "HW1";

			FormulaData B59 = Butt9.Clone();
			B59.Name = "HD2";

			FormulaData B60 = Butt18.Clone();
			B60.Name = "HW2";

			FormulaData B61 = Butt10.Clone();
			B61.Name = "HD3";

			FormulaData B62 = Butt19.Clone();
			B62.Name = "HW3";

			FormulaData B63 = Butt11.Clone();
			B63.Name = "HD4";

			FormulaData B64 = Butt20.Clone();
			B64.Name = "HW4";

			FormulaData B65 = Butt9.Clone();
			B65.Name = "ID1";

			FormulaData B66 = Butt18.Clone();
			B66.Name = "IW1";

			FormulaData B67 = Butt10.Clone();
			B67.Name = "ID2";

			FormulaData B68 = Butt19.Clone();
			B68.Name = "IW2";

			FormulaData B69 = Butt11.Clone();
			B69.Name = "ID3";

			FormulaData B70 = Butt20.Clone();
			B70.Name = "IW3";

			FormulaData B71 = Butt12.Clone();
			B71.Name = "ID4";

			FormulaData B72 = Butt21.Clone();
			B72.Name = "IW4";

			// From group D onward the W set is four consecutive filters. In this last group, J,
			// the D members use periods 35 to 50 and the W members use 175 to 250.
			FormulaData B73 = Butt10.Clone();
			B73.Name = "JD1";

			FormulaData B74 = Butt19.Clone();
			B74.Name = "JW1";

			FormulaData B75 = Butt11.Clone();
			B75.Name = "JD2";

			FormulaData B76 = Butt20.Clone();
			B76.Name = "JW2";

			FormulaData B77 = Butt12.Clone();
			B77.Name = "JD3";

			FormulaData B78 = Butt21.Clone();
			B78.Name = "JW3";

			FormulaData B79 = Butt13.Clone();
			B79.Name = "JD4";

			FormulaData B80 = Butt22.Clone();
			B80.Name = "JW4";

			// Scores the order of the four D filters on each bar, where B1 has the shortest
			// period. It gives 5 when B1 > B3 > B5 > B7, then 4, 3, 2 or 1 for the other listed
			// orderings, and 0 otherwise. Since & binds tighter than |, each | separates one
			// complete ordering. Any tie makes every chain false and gives 0. Example: 105, 104,
			// 103, 102 scores 5, while B3 > B1 > B5 > B7 scores 4.
			FormulaData DCondition1 = IF(B1 > B3 & B3 > B5 & B5 > B7, 5, IF(B1 > B3 & B3 > B7 & B7 > B5 | B1 > B5 & B5 > B3 & B3 > B7 | B3 > B1 & B1 > B5 & B5 > B7, 4, IF(B3 > B1 & B1 > B7 & B7 > B5, 3, IF(B1 > B5 & B5 > B7 & B7 > B3 | B1 > B7 & B7 > B3 & B3 > B5 | B3 > B5 & B5 > B1 & B1 > B7 | B5 > B1 & B1 > B3 & B3 > B7, 2, IF(B1 > B7 & B7 > B5 & B5 > B3 | B5 > B3 & B3 > B1 & B1 > B7, 1, 0)))));
			DCondition1.Name = "DCondition1";

			// Mirror of DCondition1: each ordering here is the reverse of one scored there, with
			// the score negated, so B7 > B5 > B3 > B1 gives -5. Of the 24 orderings, 11 score
			// positive and 11 negative. B3 > B7 > B1 > B5 and B5 > B1 > B7 > B3 score 0 in both.
			// At most one of the pair is nonzero, so their sum lies in -5..5.
			FormulaData DCondition2 = IF(B7 > B5 & B5 > B3 & B3 > B1, -5, IF(B5 > B7 & B7 > B3 & B3 > B1 | B7 > B3 & B3 > B5 & B5 > B1 | B7 > B5 & B5 > B1 & B1 > B3, -4, IF(B5 > B7 & B7 > B1 & B1 > B3, -3, IF(B3 > B7 & B7 > B5 & B5 > B1 | B5 > B3 & B3 > B7 & B7 > B1 | B7 > B1 & B1 > B5 & B5 > B3 | B7 > B3 & B3 > B1 & B1 > B5, -2, IF(B3 > B5 & B5 > B7 & B7 > B1 | B7 > B1 & B1 > B3 & B3 > B5, -1, 0)))));
			DCondition2.Name = "DCondition2";

			// Same ranking applied to the W filters B2, B4, B6 and B8, with every score multiplied
			// by ten. WCondition1 + WCondition2 therefore lies in -50..50.
			FormulaData WCondition1 = IF(B2 > B4 & B4 > B6 & B6 > B8, 50, IF(B2 > B4 & B4 > B8 & B8 > B6 | B2 > B6 & B6 > B4 & B4 > B8 | B4 > B2 & B2 > B6 & B6 > B8, 40, IF(B4 > B2 & B2 > B8 & B8 > B6, 30, IF(B2 > B6 & B6 > B8 & B8 > B4 | B2 > B8 & B8 > B4 & B4 > B6 | B4 > B6 & B6 > B2 & B2 > B8 | B6 > B2 & B2 > B4 & B4 > B8, 20, IF(B2 > B8 & B8 > B6 & B6 > B4 | B6 > B4 & B4 > B2 & B2 > B8, 10, 0)))));
			WCondition1.Name = "WCondition1";

			FormulaData WCondition2 = IF(B8 > B6 & B6 > B4 & B4 > B2, -50, IF(B6 > B8 & B8 > B4 & B4 > B2 | B8 > B4 & B4 > B6 & B6 > B2 | B8 > B6 & B6 > B2 & B2 > B4, -40, IF(B6 > B8 & B8 > B2 & B2 > B4, -30, IF(B4 > B8 & B8 > B6 & B6 > B2 | B6 > B4 & B4 > B8 & B8 > B2 | B8 > B2 & B2 > B6 & B6 > B4 | B8 > B4 & B4 > B2 & B2 > B6, -20, IF(B4 > B6 & B6 > B8 & B8 > B2 | B8 > B2 & B2 > B4 & B4 > B6, -10, 0)))));
			WCondition2.Name = "WCondition2";

			// Each following group repeats the D and W rankings on its own eight clones. Only the
			// compared B variables change, following the odd/even layout: D uses the odd ones, W
			// the even ones.
			FormulaData BDCondition1 = IF(B9 > B11 & B11 > B13 & B13 > B15, 5, IF(B9 > B11 & B11 > B15 & B15 > B13 | B9 > B13 & B13 > B11 & B11 > B15 | B11 > B9 & B9 > B13 & B13 > B15, 4, IF(B11 > B9 & B9 > B15 & B15 > B13, 3, IF(B9 > B13 & B13 > B15 & B15 > B11 | B9 > B15 & B15 > B11 & B11 > B13 | B11 > B13 & B13 > B9 & B9 > B15 | B13 > B9 & B9 > B11 & B11 > B15, 2, IF(B9 > B15 & B15 > B13 & B13 > B11 | B13 > B11 & B11 > B9 & B9 > B15, 1, 0)))));
			BDCondition1.Name = "BDCondition1";

			FormulaData BDCondition2 = IF(B15 > B13 & B13 > B11 & B11 > B9, -5, IF(B13 > B15 & B15 > B11 & B11 > B9 | B15 > B11 & B11 > B13 & B13 > B9 | B15 > B13 & B13 > B9 & B9 > B11, -4, IF(B13 > B15 & B15 > B9 & B9 > B11, -3, IF(B11 > B15 & B15 > B13 & B13 > B9 | B13 > B11 & B11 > B15 & B15 > B9 | B15 > B9 & B9 > B13 & B13 > B11 | B15 > B11 & B11 > B9 & B9 > B13, -2, IF(B11 > B13 & B13 > B15 & B15 > B9 | B15 > B9 & B9 > B11 & B11 > B13, -1, 0)))));
			BDCondition2.Name = "BDCondition2";

			FormulaData BWCondition1 = IF(B10 > B12 & B12 > B14 & B14 > B16, 50, IF(B10 > B12 & B12 > B16 & B16 > B14 | B10 > B14 & B14 > B12 & B12 > B16 | B12 > B10 & B10 > B14 & B14 > B16, 40, IF(B12 > B10 & B10 > B16 & B16 > B14, 30, IF(B10 > B14 & B14 > B16 & B16 > B12 | B10 > B16 & B16 > B12 & B12 > B14 | B12 > B14 & B14 > B10 & B10 > B16 | B14 > B10 & B10 > B12 & B12 > B16, 20, IF(B10 > B16 & B16 > B14 & B14 > B12 | B14 > B12 & B12 > B10 & B10 > B16, 10, 0)))));
			BWCondition1.Name = "BWCondition1";

			FormulaData BWCondition2 = IF(B16 > B14 & B14 > B12 & B12 > B10, -50, IF(B14 > B16 & B16 > B12 & B12 > B10 | B16 > B12 & B12 > B14 & B14 > B10 | B16 > B14 & B14 > B10 & B10 > B12, -40, IF(B14 > B16 & B16 > B10 & B10 > B12, -30, IF(B12 > B16 & B16 > B14 & B14 > B10 | B14 > B12 & B12 > B16 & B16 > B10 | B16 > B10 & B10 > B14 & B14 > B12 | B16 > B12 & B12 > B10 & B10 > B14, -20, IF(B12 > B14 & B14 > B16 & B16 > B10 | B16 > B10 & B10 > B12 & B12 > B14, -10, 0)))));
			BWCondition2.Name = "BWCondition2";

			FormulaData CDCondition1 = IF(B17 > B19 & B19 > B21 & B21 > B23, 5, IF(B17 > B19 & B19 > B23 & B23 > B21 | B17 > B21 & B21 > B19 & B19 > B23 | B19 > B17 & B17 > B21 & B21 > B23, 4, IF(B19 > B17 & B17 > B23 & B23 > B21, 3, IF(B17 > B21 & B21 > B23 & B23 > B19 | B17 > B23 & B23 > B19 & B19 > B21 | B19 > B21 & B21 > B17 & B17 > B23 | B21 > B17 & B17 > B19 & B19 > B23, 2, IF(B17 > B23 & B23 > B21 & B21 > B19 | B21 > B19 & B19 > B17 & B17 > B23, 1, 0)))));
			CDCondition1.Name = "CDCondition1";

			FormulaData CDCondition2 = IF(B23 > B21 & B21 > B19 & B19 > B17, -5, IF(B21 > B23 & B23 > B19 & B19 > B17 | B23 > B19 & B19 > B21 & B21 > B17 | B23 > B21 & B21 > B17 & B17 > B19, -4, IF(B21 > B23 & B23 > B17 & B17 > B19, -3, IF(B19 > B23 & B23 > B21 & B21 > B17 | B21 > B19 & B19 > B23 & B23 > B17 | B23 > B17 & B17 > B21 & B21 > B19 | B23 > B19 & B19 > B17 & B17 > B21, -2, IF(B19 > B21 & B21 > B23 & B23 > B17 | B23 > B17 & B17 > B19 & B19 > B21, -1, 0)))));
			CDCondition2.Name = "CDCondition2";

			FormulaData CWCondition1 = IF(B18 > B20 & B20 > B22 & B22 > B24, 50, IF(B18 > B20 & B20 > B24 & B24 > B22 | B18 > B22 & B22 > B20 & B20 > B24 | B20 > B18 & B18 > B22 & B22 > B24, 40, IF(B20 > B18 & B18 > B24 & B24 > B22, 30, IF(B18 > B22 & B22 > B24 & B24 > B20 | B18 > B24 & B24 > B20 & B20 > B22 | B20 > B22 & B22 > B18 & B18 > B24 | B22 > B18 & B18 > B20 & B20 > B24, 20, IF(B18 > B24 & B24 > B22 & B22 > B20 | B22 > B20 & B20 > B18 & B18 > B24, 10, 0)))));
			CWCondition1.Name = "CWCondition1";

			FormulaData CWCondition2 = IF(B24 > B22 & B22 > B20 & B20 > B18, -50, IF(B22 > B24 & B24 > B20 & B20 > B18 | B24 > B20 & B20 > B22 & B22 > B18 | B24 > B22 & B22 > B18 & B18 > B20, -40, IF(B22 > B24 & B24 > B18 & B18 > B20, -30, IF(B20 > B24 & B24 > B22 & B22 > B18 | B22 > B20 & B20 > B24 & B24 > B18 | B24 > B18 & B18 > B22 & B22 > B20 | B24 > B20 & B20 > B18 & B18 > B22, -20, IF(B20 > B22 & B22 > B24 & B24 > B18 | B24 > B18 & B18 > B20 & B20 > B22, -10, 0)))));
			CWCondition2.Name = "CWCondition2";

			FormulaData DDCondition1 = IF(B25 > B27 & B27 > B29 & B29 > B31, 5, IF(B25 > B27 & B27 > B31 & B31 > B29 | B25 > B29 & B29 > B27 & B27 > B31 | B27 > B25 & B25 > B29 & B29 > B31, 4, IF(B27 > B25 & B25 > B31 & B31 > B29, 3, IF(B25 > B29 & B29 > B31 & B31 > B27 | B25 > B31 & B31 > B27 & B27 > B29 | B27 > B29 & B29 > B25 & B25 > B31 | B29 > B25 & B25 > B27 & B27 > B31, 2, IF(B25 > B31 & B31 > B29 & B29 > B27 | B29 > B27 & B27 > B25 & B25 > B31, 1, 0)))));
			DDCondition1.Name = "DDCondition1";

			FormulaData DDCondition2 = IF(B31 > B29 & B29 > B27 & B27 > B25, -5, IF(B29 > B31 & B31 > B27 & B27 > B25 | B31 > B27 & B27 > B29 & B29 > B25 | B31 > B29 & B29 > B25 & B25 > B27, -4, IF(B29 > B31 & B31 > B25 & B25 > B27, -3, IF(B27 > B31 & B31 > B29 & B29 > B25 | B29 > B27 & B27 > B31 & B31 > B25 | B31 > B25 & B25 > B29 & B29 > B27 | B31 > B27 & B27 > B25 & B25 > B29, -2, IF(B27 > B29 & B29 > B31 & B31 > B25 | B31 > B25 & B25 > B27 & B27 > B29, -1, 0)))));
			DDCondition2.Name = "DDCondition2";

			FormulaData DWCondition1 = IF(B26 > B28 & B28 > B30 & B30 > B32, 50, IF(B26 > B28 & B28 > B32 & B32 > B30 | B26 > B30 & B30 > B28 & B28 > B32 | B28 > B26 & B26 > B30 & B30 > B32, 40, IF(B28 > B26 & B26 > B32 & B32 > B30, 30, IF(B26 > B30 & B30 > B32 & B32 > B28 | B26 > B32 & B32 > B28 & B28 > B30 | B28 > B30 & B30 > B26 & B26 > B32 | B30 > B26 & B26 > B28 & B28 > B32, 20, IF(B26 > B32 & B32 > B30 & B30 > B28 | B30 > B28 & B28 > B26 & B26 > B32, 10, 0)))));
			DWCondition1.Name = "DWCondition1";

			FormulaData DWCondition2 = IF(B32 > B30 & B30 > B28 & B28 > B26, -50, IF(B30 > B32 & B32 > B28 & B28 > B26 | B32 > B28 & B28 > B30 & B30 > B26 | B32 > B30 & B30 > B26 & B26 > B28, -40, IF(B30 > B32 & B32 > B26 & B26 > B28, -30, IF(B28 > B32 & B32 > B30 & B30 > B26 | B30 > B28 & B28 > B32 & B32 > B26 | B32 > B26 & B26 > B30 & B30 > B28 | B32 > B28 & B28 > B26 & B26 > B30, -20, IF(B28 > B30 & B30 > B32 & B32 > B26 | B32 > B26 & B26 > B28 & B28 > B30, -10, 0)))));
			DWCondition2.Name = "DWCondition2";

			FormulaData EDCondition1 = IF(B33 > B35 & B35 > B37 & B37 > B39, 5, IF(B33 > B35 & B35 > B39 & B39 > B37 | B33 > B37 & B37 > B35 & B35 > B39 | B35 > B33 & B33 > B37 & B37 > B39, 4, IF(B35 > B33 & B33 > B39 & B39 > B37, 3, IF(B33 > B37 & B37 > B39 & B39 > B35 | B33 > B39 & B39 > B35 & B35 > B37 | B35 > B37 & B37 > B33 & B33 > B39 | B37 > B33 & B33 > B35 & B35 > B39, 2, IF(B33 > B39 & B39 > B37 & B37 > B35 | B37 > B35 & B35 > B33 & B33 > B39, 1, 0)))));
			EDCondition1.Name = "EDCondition1";

			FormulaData EDCondition2 = IF(B39 > B37 & B37 > B35 & B35 > B33, -5, IF(B37 > B39 & B39 > B35 & B35 > B33 | B39 > B35 & B35 > B37 & B37 > B33 | B39 > B37 & B37 > B33 & B33 > B35, -4, IF(B37 > B39 & B39 > B33 & B33 > B35, -3, IF(B35 > B39 & B39 > B37 & B37 > B33 | B37 > B35 & B35 > B39 & B39 > B33 | B39 > B33 & B33 > B37 & B37 > B35 | B39 > B35 & B35 > B33 & B33 > B37, -2, IF(B35 > B37 & B37 > B39 & B39 > B33 | B39 > B33 & B33 > B35 & B35 > B37, -1, 0)))));
			EDCondition2.Name = "EDCondition2";

			FormulaData EWCondition1 = IF(B34 > B36 & B36 > B38 & B38 > B40, 50, IF(B34 > B36 & B36 > B40 & B40 > B38 | B34 > B38 & B38 > B36 & B36 > B40 | B36 > B34 & B34 > B38 & B38 > B40, 40, IF(B36 > B34 & B34 > B40 & B40 > B38, 30, IF(B34 > B38 & B38 > B40 & B40 > B36 | B34 > B40 & B40 > B36 & B36 > B38 | B36 > B38 & B38 > B34 & B34 > B40 | B38 > B34 & B34 > B36 & B36 > B40, 20, IF(B34 > B40 & B40 > B38 & B38 > B36 | B38 > B36 & B36 > B34 & B34 > B40, 10, 0)))));
			EWCondition1.Name = "EWCondition1";

			FormulaData EWCondition2 = IF(B40 > B38 & B38 > B36 & B36 > B34, -50, IF(B38 > B40 & B40 > B36 & B36 > B34 | B40 > B36 & B36 > B38 & B38 > B34 | B40 > B38 & B38 > B34 & B34 > B36, -40, IF(B38 > B40 & B40 > B34 & B34 > B36, -30, IF(B36 > B40 & B40 > B38 & B38 > B34 | B38 > B36 & B36 > B40 & B40 > B34 | B40 > B34 & B34 > B38 & B38 > B36 | B40 > B36 & B36 > B34 & B34 > B38, -20, IF(B36 > B38 & B38 > B40 & B40 > B34 | B40 > B34 & B34 > B36 & B36 > B38, -10, 0)))));
			EWCondition2.Name = "EWCondition2";

			FormulaData FDCondition1 = IF(B41 > B43 & B43 > B45 & B45 > B47, 5, IF(B41 > B43 & B43 > B47 & B47 > B45 | B41 > B45 & B45 > B43 & B43 > B47 | B43 > B41 & B41 > B45 & B45 > B47, 4, IF(B43 > B41 & B41 > B47 & B47 > B45, 3, IF(B41 > B45 & B45 > B47 & B47 > B43 | B41 > B47 & B47 > B43 & B43 > B45 | B43 > B45 & B45 > B41 & B41 > B47 | B45 > B41 & B41 > B43 & B43 > B47, 2, IF(B41 > B47 & B47 > B45 & B45 > B43 | B45 > B43 & B43 > B41 & B41 > B47, 1, 0)))));
			FDCondition1.Name = "FDCondition1";

			FormulaData FDCondition2 = IF(B47 > B45 & B45 > B43 & B43 > B41, -5, IF(B45 > B47 & B47 > B43 & B43 > B41 | B47 > B43 & B43 > B45 & B45 > B41 | B47 > B45 & B45 > B41 & B41 > B43, -4, IF(B45 > B47 & B47 > B41 & B41 > B43, -3, IF(B43 > B47 & B47 > B45 & B45 > B41 | B45 > B43 & B43 > B47 & B47 > B41 | B47 > B41 & B41 > B45 & B45 > B43 | B47 > B43 & B43 > B41 & B41 > B45, -2, IF(B43 > B45 & B45 > B47 & B47 > B41 | B47 > B41 & B41 > B43 & B43 > B45, -1, 0)))));
			FDCondition2.Name = "FDCondition2";

			FormulaData FWCondition1 = IF(B42 > B44 & B44 > B46 & B46 > B48, 50, IF(B42 > B44 & B44 > B48 & B48 > B46 | B42 > B46 & B46 > B44 & B44 > B48 | B44 > B42 & B42 > B46 & B46 > B48, 40, IF(B44 > B42 & B42 > B48 & B48 > B46, 30, IF(B42 > B46 & B46 > B48 & B48 > B44 | B42 > B48 & B48 > B44 & B44 > B46 | B44 > B46 & B46 > B42 & B42 > B48 | B46 > B42 & B42 > B44 & B44 > B48, 20, IF(B42 > B48 & B48 > B46 & B46 > B44 | B46 > B44 & B44 > B42 & B42 > B48, 10, 0)))));
			FWCondition1.Name = "FWCondition1";

			FormulaData FWCondition2 = IF(B48 > B46 & B46 > B44 & B44 > B42, -50, IF(B46 > B48 & B48 > B44 & B44 > B42 | B48 > B44 & B44 > B46 & B46 > B42 | B48 > B46 & B46 > B42 & B42 > B44, -40, IF(B46 > B48 & B48 > B42 & B42 > B44, -30, IF(B44 > B48 & B48 > B46 & B46 > B42 | B46 > B44 & B44 > B48 & B48 > B42 | B48 > B42 & B42 > B46 & B46 > B44 | B48 > B44 & B44 > B42 & B42 > B46, -20, IF(B44 > B46 & B46 > B48 & B48 > B42 | B48 > B42 & B42 > B44 & B44 > B46, -10, 0)))));
			FWCondition2.Name = "FWCondition2";

			FormulaData GDCondition1 = IF(B49 > B51 & B51 > B53 & B53 > B55, 5, IF(B49 > B51 & B51 > B55 & B55 > B53 | B49 > B53 & B53 > B51 & B51 > B55 | B51 > B49 & B49 > B53 & B53 > B55, 4, IF(B51 > B49 & B49 > B55 & B55 > B53, 3, IF(B49 > B53 & B53 > B55 & B55 > B51 | B49 > B55 & B55 > B51 & B51 > B53 | B51 > B53 & B53 > B49 & B49 > B55 | B53 > B49 & B49 > B51 & B51 > B55, 2, IF(B49 > B55 & B55 > B53 & B53 > B51 | B53 > B51 & B51 > B49 & B49 > B55, 1, 0)))));
			GDCondition1.Name = "GDCondition1";

			FormulaData GDCondition2 = IF(B55 > B53 & B53 > B51 & B51 > B49, -5, IF(B53 > B55 & B55 > B51 & B51 > B49 | B55 > B51 & B51 > B53 & B53 > B49 | B55 > B53 & B53 > B49 & B49 > B51, -4, IF(B53 > B55 & B55 > B49 & B49 > B51, -3, IF(B51 > B55 & B55 > B53 & B53 > B49 | B53 > B51 & B51 > B55 & B55 > B49 | B55 > B49 & B49 > B53 & B53 > B51 | B55 > B51 & B51 > B49 & B49 > B53, -2, IF(B51 > B53 & B53 > B55 & B55 > B49 | B55 > B49 & B49 > B51 & B51 > B53, -1, 0)))));
			GDCondition2.Name = "GDCondition2";

			FormulaData GWCondition1 = IF(B50 > B52 & B52 > B54 & B54 > B56, 50, IF(B50 > B52 & B52 > B56 & B56 > B54 | B50 > B54 & B54 > B52 & B52 > B56 | B52 > B50 & B50 > B54 & B54 > B56, 40, IF(B52 > B50 & B50 > B56 & B56 > B54, 30, IF(B50 > B54 & B54 > B56 & B56 > B52 | B50 > B56 & B56 > B52 & B52 > B54 | B52 > B54 & B54 > B50 & B50 > B56 | B54 > B50 & B50 > B52 & B52 > B56, 20, IF(B50 > B56 & B56 > B54 & B54 > B52 | B54 > B52 & B52 > B50 & B50 > B56, 10, 0)))));
			GWCondition1.Name = "GWCondition1";

			FormulaData GWCondition2 = IF(B56 > B54 & B54 > B52 & B52 > B50, -50, IF(B54 > B56 & B56 > B52 & B52 > B50 | B56 > B52 & B52 > B54 & B54 > B50 | B56 > B54 & B54 > B50 & B50 > B52, -40, IF(B54 > B56 & B56 > B50 & B50 > B52, -30, IF(B52 > B56 & B56 > B54 & B54 > B50 | B54 > B52 & B52 > B56 & B56 > B50 | B56 > B50 & B50 > B54 & B54 > B52 | B56 > B52 & B52 > B50 & B50 > B54, -20, IF(B52 > B54 & B54 > B56 & B56 > B50 | B56 > B50 & B50 > B52 & B52 > B54, -10, 0)))));
			GWCondition2.Name = "GWCondition2";

			FormulaData HDCondition1 = IF(B57 > B59 & B59 > B61 & B61 > B63, 5, IF(B57 > B59 & B59 > B63 & B63 > B61 | B57 > B61 & B61 > B59 & B59 > B63 | B59 > B57 & B57 > B61 & B61 > B63, 4, IF(B59 > B57 & B57 > B63 & B63 > B61, 3, IF(B57 > B61 & B61 > B63 & B63 > B59 | B57 > B63 & B63 > B59 & B59 > B61 | B59 > B61 & B61 > B57 & B57 > B63 | B61 > B57 & B57 > B59 & B59 > B63, 2, IF(B57 > B63 & B63 > B61 & B61 > B59 | B61 > B59 & B59 > B57 & B57 > B63, 1, 0)))));
			HDCondition1.Name = "HDCondition1";

			FormulaData HDCondition2 = IF(B63 > B61 & B61 > B59 & B59 > B57, -5, IF(B61 > B63 & B63 > B59 & B59 > B57 | B63 > B59 & B59 > B61 & B61 > B57 | B63 > B61 & B61 > B57 & B57 > B59, -4, IF(B61 > B63 & B63 > B57 & B57 > B59, -3, IF(B59 > B63 & B63 > B61 & B61 > B57 | B61 > B59 & B59 > B63 & B63 > B57 | B63 > B57 & B57 > B61 & B61 > B59 | B63 > B59 & B59 > B57 & B57 > B61, -2, IF(B59 > B61 & B61 > B63 & B63 > B57 | B63 > B57 & B57 > B59 & B59 > B61, -1, 0)))));
			HDCondition2.Name = "HDCondition2";

			FormulaData HWCondition1 = IF(B58 > B60 & B60 > B62 & B62 > B64, 50, IF(B58 > B60 & B60 > B64 & B64 > B62 | B58 > B62 & B62 > B60 & B60 > B64 | B60 > B58 & B58 > B62 & B62 > B64, 40, IF(B60 > B58 & B58 > B64 & B64 > B62, 30, IF(B58 > B62 & B62 > B64 & B64 > B60 | B58 > B64 & B64 > B60 & B60 > B62 | B60 > B62 & B62 > B58 & B58 > B64 | B62 > B58 & B58 > B60 & B60 > B64, 20, IF(B58 > B64 & B64 > B62 & B62 > B60 | B62 > B60 & B60 > B58 & B58 > B64, 10, 0)))));
			HWCondition1.Name = "HWCondition1";

			FormulaData HWCondition2 = IF(B64 > B62 & B62 > B60 & B60 > B58, -50, IF(B62 > B64 & B64 > B60 & B60 > B58 | B64 > B60 & B60 > B62 & B62 > B58 | B64 > B62 & B62 > B58 & B58 > B60, -40, IF(B62 > B64 & B64 > B58 & B58 > B60, -30, IF(B60 > B64 & B64 > B62 & B62 > B58 | B62 > B60 & B60 > B64 & B64 > B58 | B64 > B58 & B58 > B62 & B62 > B60 | B64 > B60 & B60 > B58 & B58 > B62, -20, IF(B60 > B62 & B62 > B64 & B64 > B58 | B64 > B58 & B58 > B60 & B60 > B62, -10, 0)))));
			HWCondition2.Name = "HWCondition2";

			FormulaData IDCondition1 = IF(B65 > B67 & B67 > B69 & B69 > B71, 5, IF(B65 > B67 & B67 > B71 & B71 > B69 | B65 > B69 & B69 > B67 & B67 > B71 | B67 > B65 & B65 > B69 & B69 > B71, 4, IF(B67 > B65 & B65 > B71 & B71 > B69, 3, IF(B65 > B69 & B69 > B71 & B71 > B67 | B65 > B71 & B71 > B67 & B67 > B69 | B67 > B69 & B69 > B65 & B65 > B71 | B69 > B65 & B65 > B67 & B67 > B71, 2, IF(B65 > B71 & B71 > B69 & B69 > B67 | B69 > B67 & B67 > B65 & B65 > B71, 1, 0)))));
			IDCondition1.Name = "IDCondition1";

			FormulaData IDCondition2 = IF(B71 > B69 & B69 > B67 & B67 > B65, -5, IF(B69 > B71 & B71 > B67 & B67 > B65 | B71 > B67 & B67 > B69 & B69 > B65 | B71 > B69 & B69 > B65 & B65 > B67, -4, IF(B69 > B71 & B71 > B65 & B65 > B67, -3, IF(B67 > B71 & B71 > B69 & B69 > B65 | B69 > B67 & B67 > B71 & B71 > B65 | B71 > B65 & B65 > B69 & B69 > B67 | B71 > B67 & B67 > B65 & B65 > B69, -2, IF(B67 > B69 & B69 > B71 & B71 > B65 | B71 > B65 & B65 > B67 & B67 > B69, -1, 0)))));
			IDCondition2.Name = "IDCondition2";

			FormulaData IWCondition1 = IF(B66 > B68 & B68 > B70 & B70 > B72, 50, IF(B66 > B68 & B68 > B72 & B72 > B70 | B66 > B70 & B70 > B68 & B68 > B72 | B68 > B66 & B66 > B70 & B70 > B72, 40, IF(B68 > B66 & B66 > B72 & B72 > B70, 30, IF(B66 > B70 & B70 > B72 & B72 > B68 | B66 > B72 & B72 > B68 & B68 > B70 | B68 > B70 & B70 > B66 & B66 > B72 | B70 > B66 & B66 > B68 & B68 > B72, 20, IF(B66 > B72 & B72 > B70 & B70 > B68 | B70 > B68 & B68 > B66 & B66 > B72, 10, 0)))));
			IWCondition1.Name = "IWCondition1";

			FormulaData IWCondition2 = IF(B72 > B70 & B70 > B68 & B68 > B66, -50, IF(B70 > B72 & B72 > B68 & B68 > B66 | B72 > B68 & B68 > B70 & B70 > B66 | B72 > B70 & B70 > B66 & B66 > B68, -40, IF(B70 > B72 & B72 > B66 & B66 > B68, -30, IF(B68 > B72 & B72 > B70 & B70 > B66 | B70 > B68 & B68 > B72 & B72 > B66 | B72 > B66 & B66 > B70 & B70 > B68 | B72 > B68 & B68 > B66 & B66 > B70, -20, IF(B68 > B70 & B70 > B72 & B72 > B66 | B72 > B66 & B66 > B68 & B68 > B70, -10, 0)))));
			IWCondition2.Name = "IWCondition2";

			FormulaData JDCondition1 = IF(B73 > B75 & B75 > B77 & B77 > B79, 5, IF(B73 > B75 & B75 > B79 & B79 > B77 | B73 > B77 & B77 > B75 & B75 > B79 | B75 > B73 & B73 > B77 & B77 > B79, 4, IF(B75 > B73 & B73 > B79 & B79 > B77, 3, IF(B73 > B77 & B77 > B79 & B79 > B75 | B73 > B79 & B79 > B75 & B75 > B77 | B75 > B77 & B77 > B73 & B73 > B79 | B77 > B73 & B73 > B75 & B75 > B79, 2, IF(B73 > B79 & B79 > B77 & B77 > B75 | B77 > B75 & B75 > B73 & B73 > B79, 1, 0)))));
			JDCondition1.Name = "JDCondition1";

			FormulaData JDCondition2 = IF(B79 > B77 & B77 > B75 & B75 > B73, -5, IF(B77 > B79 & B79 > B75 & B75 > B73 | B79 > B75 & B75 > B77 & B77 > B73 | B79 > B77 & B77 > B73 & B73 > B75, -4, IF(B77 > B79 & B79 > B73 & B73 > B75, -3, IF(B75 > B79 & B79 > B77 & B77 > B73 | B77 > B75 & B75 > B79 & B79 > B73 | B79 > B73 & B73 > B77 & B77 > B75 | B79 > B75 & B75 > B73 & B73 > B77, -2, IF(B75 > B77 & B77 > B79 & B79 > B73 | B79 > B73 & B73 > B75 & B75 > B77, -1, 0)))));
			JDCondition2.Name = "JDCondition2";

			FormulaData JWCondition1 = IF(B74 > B76 & B76 > B78 & B78 > B80, 50, IF(B74 > B76 & B76 > B80 & B80 > B78 | B74 > B78 & B78 > B76 & B76 > B80 | B76 > B74 & B74 > B78 & B78 > B80, 40, IF(B76 > B74 & B74 > B80 & B80 > B78, 30, IF(B74 > B78 & B78 > B80 & B80 > B76 | B74 > B80 & B80 > B76 & B76 > B78 | B76 > B78 & B78 > B74 & B74 > B80 | B78 > B74 & B74 > B76 & B76 > B80, 20, IF(B74 > B80 & B80 > B78 & B78 > B76 | B78 > B76 & B76 > B74 & B74 > B80, 10, 0)))));
			JWCondition1.Name = "JWCondition1";

			FormulaData JWCondition2 = IF(B80 > B78 & B78 > B76 & B76 > B74, -50, IF(B78 > B80 & B80 > B76 & B76 > B74 | B80 > B76 & B76 > B78 & B78 > B74 | B80 > B78 & B78 > B74 & B74 > B76, -40, IF(B78 > B80 & B80 > B74 & B74 > B76, -30, IF(B76 > B80 & B80 > B78 & B78 > B74 | B78 > B76 & B76 > B80 & B80 > B74 | B80 > B74 & B74 > B78 & B78 > B76 | B80 > B76 & B76 > B74 & B74 > B78, -20, IF(B76 > B78 & B78 > B80 & B80 > B74 | B80 > B74 & B74 > B76 & B76 > B78, -10, 0)))));
			JWCondition2.Name = "JWCondition2";

			// W score of the first group alone, from -50 to 50.
			FormulaData WT = WCondition1 + WCondition2;
			WT.Name = "WT";

			// Full score of the first group, W plus D, from -55 to 55. Example: the W ordering B4
			// > B2 > B6 > B8 (40) with the D filters fully in order (5) gives TT = 45 and WT = 40.
			FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2;
			TT.Name = "TT";

			// Each remaining group forms the same two totals. Both the plain and the weighted
			// combinations below use all ten pairs.
			FormulaData BWT = BWCondition1 + BWCondition2;
			BWT.Name = "BWT";

			FormulaData BTT = BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2;
			BTT.Name = "BTT";

			FormulaData CWT = CWCondition1 + CWCondition2;
			CWT.Name = "CWT";

			FormulaData CTT = CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2;
			CTT.Name = "CTT";

			FormulaData DWT = DWCondition1 + DWCondition2;
			DWT.Name = "DWT";

			FormulaData DTT = DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2;
			DTT.Name = "DTT";

			FormulaData EWT = EWCondition1 + EWCondition2;
			EWT.Name = "EWT";

			FormulaData ETT = EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2;
			ETT.Name = "ETT";

			FormulaData FWT = FWCondition1 + FWCondition2;
			FWT.Name = "FWT";

			FormulaData FTT = FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2;
			FTT.Name = "FTT";

			FormulaData GWT = GWCondition1 + GWCondition2;
			GWT.Name = "GWT";

			FormulaData GTT = GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2;
			GTT.Name = "GTT";

			FormulaData HWT = HWCondition1 + HWCondition2;
			HWT.Name = "HWT";

			FormulaData HTT = HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2;
			HTT.Name = "HTT";

			FormulaData IWT = IWCondition1 + IWCondition2;
			IWT.Name = "IWT";

			FormulaData ITT = IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2;
			ITT.Name = "ITT";

			FormulaData JWT = JWCondition1 + JWCondition2;
			JWT.Name = "JWT";

			FormulaData JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2;
			JTT.Name = "JTT";

			// Plain mean of the ten group totals. Example: if five groups score 45 and five score
			// -5, TTTotal is (225 - 25) / 10 = 20.
			FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10;
			TTTotal.Name = "TTTotal";

			// Plain mean of the ten W-only totals, compared with TTTotal in A11.
			FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10;
			WTTotal.Name = "WTTotal";

			// Weighted mean with weights 1 to 10, which sum to 55, so equal group scores come back
			// unchanged: all TT = 10 gives 550 / 55 = 10. Group J, built from the longest filters,
			// weighs ten times as much as the first group.
			FormulaData TTTotalW = (1 * TT + 2 * BTT + 3 * CTT + 4 * DTT + 5 * ETT + 6 * FTT + 7 * GTT + 8 * HTT + 9 * ITT + 10 * JTT) / 55;
			TTTotalW.Name = "TTTotalW";

			FormulaData WTTotalW = (1 * WT + 2 * BWT + 3 * CWT + 4 * DWT + 5 * EWT + 6 * FWT + 7 * GWT + 8 * HWT + 9 * IWT + 10 * JWT) / 55;
			WTTotalW.Name = "WTTotalW";

			// Set to 1 when TT >= WT. Because TT is WT plus the two D scores, this amounts to
			// DCondition1 + DCondition2 >= 0, so the W ranking does not change A1. A2 to A10
			// follow the same rule for their groups. A D score of 0, from a tie or an unscored
			// ordering, yields 1.
			FormulaData A1 = IF(TT >= WT, 1, 0);
			A1.Name = "A1";

			FormulaData A2 = IF(BTT >= BWT, 1, 0);
			A2.Name = "A2";

			FormulaData A3 = IF(CTT >= CWT, 1, 0);
			A3.Name = "A3";

			FormulaData A4 = IF(DTT >= DWT, 1, 0);
			A4.Name = "A4";

			FormulaData A5 = IF(ETT >= EWT, 1, 0);
			A5.Name = "A5";

			FormulaData A6 = IF(FTT >= FWT, 1, 0);
			A6.Name = "A6";

			FormulaData A7 = IF(GTT >= GWT, 1, 0);
			A7.Name = "A7";

			FormulaData A8 = IF(HTT >= HWT, 1, 0);
			A8.Name = "A8";

			FormulaData A9 = IF(ITT >= IWT, 1, 0);
			A9.Name = "A9";

			FormulaData A10 = IF(JTT >= JWT, 1, 0);
			A10.Name = "A10";

			// The same reduction holds on the means. TTTotal >= WTTotal exactly when the sum of
			// all ten groups' D scores is not negative.
			FormulaData A11 = IF(TTTotal >= WTTotal, 1, 0);
			A11.Name = "A11";

			// With weights 1 to 10 the W parts cancel in the same way. A12 is 1 when the weighted
			// D sum, from 1 * the first group's up to 10 * group J's, is not negative.
			FormulaData A12 = IF(TTTotalW >= WTTotalW, 1, 0);
			A12.Name = "A12";

			// Close at or above the previous close; CloseDn is its strict opposite, so on bars
			// with a previous close exactly one of the two holds. In every AA pair, the up-close
			// series uses the white brush and the down-close series a brush in the line colour.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// Modes 1 and 2 share these four series: mode 1 reads A12 and mode 2 reads A11. A flag
			// of 0 draws the bar dark red and a flag of 1 draws it green, each split by Closeup
			// and CloseDn. For a bar with a previous close in these modes, exactly one of AA1 to
			// AA4 holds STOCK and the rest are NaN.
			FormulaData AA1 = IF(DALDARA == 1 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 2 & A11 == 0 & Closeup, STOCK, double.NaN));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// Down-close twin of AA1: same mode and flag test, but the bar is filled dark red
			// instead of drawn with the white brush.
			FormulaData AA2 = IF(DALDARA == 1 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 2 & A11 == 0 & CloseDn, STOCK, double.NaN));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData AA3 = IF(DALDARA == 1 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 2 & A11 == 1 & Closeup, STOCK, double.NaN));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

			// Flag 1 with a falling close in modes 1 or 2 fills the bar green. The rising-close
			// case with the same flag is AA3.
			FormulaData AA4 = IF(DALDARA == 1 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 2 & A11 == 1 & CloseDn, STOCK, double.NaN));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

			// Modes 3..7 map to groups A1..A5 in order, and the match is by exact equality with
			// DALDARA. With DALDARA = 0, or any value not tested by some AA series, every AA series is NaN
			// and no bar colouring is drawn.
			FormulaData AA5 = IF(DALDARA == 3 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A5 == 0 & Closeup, STOCK, double.NaN)))));
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData AA6 = IF(DALDARA == 3 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A5 == 0 & CloseDn, STOCK, double.NaN)))));
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// In modes 3 to 7, flag 1 draws blue instead of the green used by modes 1 and 2.
			// Example: DALDARA = 4 with A2 = 1 and a rising close puts STOCK in AA7 only.
			FormulaData AA7 = IF(DALDARA == 3 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A5 == 1 & Closeup, STOCK, double.NaN)))));
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF(DALDARA == 3 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A5 == 1 & CloseDn, STOCK, double.NaN)))));
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Modes 8 to 12 continue the mapping with A6 to A10, the groups built from longer
			// filters, using the same dark red and blue scheme. Mode 12 reads group J, whose D
			// filters run from period 35 to 50.
			FormulaData AA9 = IF(DALDARA == 8 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A10 == 0 & Closeup, STOCK, double.NaN)))));
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData AA10 = IF(DALDARA == 8 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A10 == 0 & CloseDn, STOCK, double.NaN)))));
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData AA11 = IF(DALDARA == 8 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A10 == 1 & Closeup, STOCK, double.NaN)))));
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA12 = IF(DALDARA == 8 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A10 == 1 & CloseDn, STOCK, double.NaN)))));
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Mode 13 ignores the flags and places the close against the DD pair. A close below
			// PLmn is dark red, at or above PLmx is blue, and strictly between the two is gold
			// (AA17, AA18).
			FormulaData AA13 = IF(DALDARA == 13 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData AA14 = IF(DALDARA == 13 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData AA15 = IF(DALDARA == 13 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA16 = IF(DALDARA == 13 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Both bounds are strict here. A close exactly equal to PLmn while PLmn is below PLmx
			// matches none of the three mode 13 cases, so that bar gets no colour. When DD equals
			// DD1, a close at that value counts as at or above PLmx.
			FormulaData AA17 = IF(DALDARA == 13 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA18 = IF(DALDARA == 13 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 14 repeats the mode 13 scheme, with MnTK and MxTK in place of the DD pair. The
			// same boundary rule applies: a close equal to MnTK below MxTK gets no colour.
			FormulaData AA19 = IF(DALDARA == 14 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData AA20 = IF(DALDARA == 14 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData AA21 = IF(DALDARA == 14 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA21.Name = "AA21";
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA22 = IF(DALDARA == 14 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA22.Name = "AA22";
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA23 = IF(DALDARA == 14 & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA23.Name = "AA23";
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA24 = IF(DALDARA == 14 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA24.Name = "AA24";
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Text display is switched off for all 24 colour series as well.
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
			SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);
			SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);
			SETTEXTVISIBLE(AA16, false);
			SETTEXTVISIBLE(AA17, false);
			SETTEXTVISIBLE(AA18, false);
			SETTEXTVISIBLE(AA19, false);
			SETTEXTVISIBLE(AA20, false);
			SETTEXTVISIBLE(AA21, false);
			SETTEXTVISIBLE(AA22, false);
			SETTEXTVISIBLE(AA23, false);
			SETTEXTVISIBLE(AA24, false);

			// Only these 78 series are returned, in this order: MD, WD, DD and DD1, the two DD
			// fills, the 40 bands, the four midpoint lines, the four fills, then AA1 to AA24. The
			// filters, scores, totals, flags, PLmx/PLmn and MnTK/MxTK reach the chart only through
			// the AA series.
			return new FormulaPackage(new FormulaData[] { MD, WD, DD, DD1, DD2, DD3, MDp1, MDn1, MDp2, MDn2, MDp3, MDn3, MDp4, MDn4, MDp5, MDn5, MDp6, MDn6, MDp7, MDn7, MDp8, MDn8, MDp9, MDn9, MDp10, MDn10, MDp11, MDn11, MDp12, MDn12, MDp13, MDn13, MDp14, MDn14, MDp15, MDn15, MDp16, MDn16, MDp17, MDn17, MDp18, MDn18, MDp19, MDn19, MDp20, MDn20, Tenkan, Kijun, SenkouA, SenkouB, FILLSAB1, FILLSAB2, FILLTK1, FILLTK2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24 }, "");
		}
	}
}
