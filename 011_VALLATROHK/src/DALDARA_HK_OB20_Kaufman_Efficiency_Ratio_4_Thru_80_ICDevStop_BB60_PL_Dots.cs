/*
 * Turns a run of price bars into one package of overlay series, all computed in a single Run call
 * from high, low and close. The base is a lagged typical-price average with two pairs of
 * standard-deviation bands. A seven-level stop ladder, built from the two-bar range, flips between
 * a long side and a short side on the sign of a score for how close, Tenkan, Kijun and the two
 * Senkou lines are ranked. Two lagged short typical-price averages are filled to show which is
 * higher, and sixteen bar-colour series repaint the price bars under a mode picked by the DALDARA
 * setting. The local Total holds the ranking score for the ladder first and the count of
 * non-negative Kaufman efficiency ratios for the colour modes afterwards, so the order of those
 * two blocks matters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator formula: the constructor only registers parameters, and Run rebuilds every series
    /// from the bars on each call and hands back the plotted ones.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Bar count shared by the middle average and the close standard deviation that sets the
		/// band width; registered with default 60.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier on the population standard deviation for the inner bands HL and LL; default
		/// 1.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer bands HL2 and LL2; with the defaults 1 and 2 the outer bands
		/// sit twice as far from the middle as the inner ones.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Window for the Tenkan high-low midpoint, default 9. Tenkan also feeds the ranking score
		/// as SMA2 and forms one edge of the DALDARA 23 channel.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Kijun window and also the shift applied to both Senkou lines and to Chikou; SenkouB uses
		/// twice this window. Default 26.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Only compared with 0: zero leaves Chikou NaN on every bar, and any other value fills it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Bar-colour mode. 1 to 21 use the efficiency-ratio tests, 22 the DD/DD1 channel and 23
		/// the Tenkan/Kijun channel. Every test uses == against whole numbers, so a fractional
		/// value matches no mode and leaves all sixteen colour series NaN. The default 2 reads A1,
		/// the 4-bar ratio flag.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Each AddParam call passes name, default, minimum and maximum in that order; the
		/// registered names match the fields apart from case.
		/// </summary>
		public DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_4_Thru_80_ICDevStop_BB60_PL_Dots()
		{
			// Parameter limits: BBN 10 to 100, PZ1 0.8 to 3, PZ2 1.8 to 4. DALDARA ranges from 0 to
			// 23; 0 turns all bar colouring off.
			this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			// Works as an on/off switch, so only the bounds 0 and 1 matter here.
			this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}
		# region Run
		/// <summary>
		/// Every series is a local built afresh on each call. The only instance state written is
		/// DataProvider, and the parameter fields are only read. Returns the 39 plotted series.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before the first price series is read further down.
			this.DataProvider = DP;

			FormulaData _01ma;
			// Middle line: the BBN-bar average of the typical price (H+L+C)/3, read one bar back
			// through REF(...,1) so the current bar does not move it. Example with BBN 3 and
			// typical prices 10, 11, 12, 13: on the bar of 13 the value is (10+11+12)/3 = 11.
			_01ma = REF(MA( (H + L + C) / 3 , BBN), 1);
			{
			  _01ma.Name = "MID";
			  _01ma.SetAttrs("Width3,ColorBlue");
			}


			FormulaData _02HL;
			FormulaData _03LL;
			// Inner upper band: the middle line plus PZ1 times the population deviation of CLOSE
			// over BBN bars. The deviation is not shifted, so it includes the current bar while
			// the middle line does not. Example: middle 100, deviation 2 and PZ1 1 give 102.
			_02HL = _01ma + PZ1 * STDP(CLOSE, BBN);
			{
			  _02HL.Name = "HL";
			  _02HL.SetAttrs("Width2,ColorBlack");
			}

			// Mirror of HL below the middle line, so HL minus LL always equals 2 × PZ1 ×
			// deviation.
			_03LL = _01ma - PZ1 * STDP(CLOSE, BBN);
			{
			  _03LL.Name = "LL";
			  _03LL.SetAttrs("Width2,ColorBlack");
			}


			FormulaData _04HL2;
			FormulaData _05LL2;
			// Same middle line and deviation as HL, scaled by PZ2 instead of PZ1.
			_04HL2 = _01ma + PZ2 * STDP(CLOSE, BBN);
			{
			  _04HL2.Name = "HL2";
			  _04HL2.SetAttrs("Width2,ColorBlack");
			}

			_05LL2 = _01ma - PZ2 * STDP(CLOSE, BBN);
			{
			  _05LL2.Name = "LL2";
			  _05LL2.SetAttrs("Width2,ColorBlack");
			}


			SETTEXTVISIBLE(_01ma, false);
			SETTEXTVISIBLE(_02HL, false);
			SETTEXTVISIBLE(_03LL, false);
			SETTEXTVISIBLE(_04HL2, false);
			SETTEXTVISIBLE(_05LL2, false);


			FormulaData Tenkan;
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars, current bar
			// included. Example: a window high of 110 and low of 90 gives 100.
			Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2;
			{
			  Tenkan.Name = "Tenkan";
			  Tenkan.SetAttrs("ColorCyan");
			}


			FormulaData Kijun;
			// Same midpoint over the longer KIJUNPERIOD window, so with the defaults Kijun reacts
			// more slowly than Tenkan.
			Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			{
			  Kijun.Name = "Kijun";
			  Kijun.SetAttrs("ColorMagenta");
			}


			// While CHIKOU_PLT is 0 every bar is NaN. Otherwise it takes the close at offset
			// -KIJUNPERIOD, the opposite direction from the REF(x,1) lag used elsewhere.
			FormulaData _06Chikou;

			//Chikou

			_06Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			{
			  _06Chikou.Name = "Chikou";
			  _06Chikou.SetAttrs("ColorBlack");
			}

			// SenkouA is the Tenkan/Kijun average and SenkouB a wider high-low midpoint. Both are
			// read KIJUNPERIOD bars back through REF, so each bar shows a value computed that many
			// bars earlier.
			FormulaData SenkouA;
			FormulaData SenkouB;
			FormulaData MinTK;
			FormulaData MaxTK;
			FormulaData _07BLTK;
			FormulaData _08BRTK;


			//Clouds

			SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			{
			  SenkouA.Name = "SenkouA";
			  SenkouA.SetAttrs("colorBlue");
			}

			// The window doubles the Kijun period. With the default 26, the high and low span 52
			// bars and the result is taken 26 bars back, so the value reaches 78 bars into the
			// past.
			SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			{
			  SenkouB.Name = "SenkouB";
			  SenkouB.SetAttrs("Colorred");
			}


			// MinTK and MaxTK are the channel edges for DALDARA 23. When Tenkan equals Kijun the
			// middle band is empty.
			MinTK = MIN(Tenkan, Kijun);
			{
			  MinTK.Name = "MnTK";
			}

			MaxTK = MAX(Tenkan, Kijun);
			{
			  MaxTK.Name = "MxTK";
			}


			// BLTK and BRTK are complementary flags. A bar where Tenkan equals Kijun counts toward
			// BLTK, because only BRTK uses a strict test.
			_07BLTK = Tenkan >= Kijun;
			{
			  _07BLTK.Name = "BLTK";
			}

			_08BRTK = Tenkan < Kijun;
			{
			  _08BRTK.Name = "BRTK";
			}



			FormulaData SMA1;
			FormulaData SMA2;
			FormulaData SMA3;
			FormulaData SMA4;
			FormulaData SMA5;
			FormulaData _09P10;
			FormulaData _10Con9A;
			FormulaData _11Con9B;
			FormulaData _12Con9C;
			FormulaData _13Con9D;
			FormulaData _14P9;
			FormulaData _15Con8A;
			FormulaData _16Con8B;
			FormulaData _17Con8C;
			FormulaData _18P8;
			FormulaData _19Con7A;
			FormulaData _20Con7B;
			FormulaData _21Con7C;
			FormulaData _22Con7D;
			FormulaData _23Con7E;
			FormulaData _24Con7F;
			FormulaData _25P7;
			FormulaData _26Con6A;
			FormulaData _27Con6B;
			FormulaData _28Con6C;
			FormulaData _29Con6D;
			FormulaData _30Con6E;
			FormulaData _31Con6F;
			FormulaData _32Con6G;
			FormulaData _33P6;
			FormulaData _34Con5A;
			FormulaData _35Con5B;
			FormulaData _36Con5C;
			FormulaData _37Con5D;
			FormulaData _38Con5E;
			FormulaData _39Con5F;
			FormulaData _40P5;
			FormulaData _41Con4A;
			FormulaData _42Con4B;
			FormulaData _43Con4C;
			FormulaData _44Con4D;
			FormulaData _45P4;
			FormulaData _46Con3A;
			FormulaData _47Con3B;
			FormulaData _48Con3C;
			FormulaData _49Con3D;
			FormulaData _50Con3E;
			FormulaData _51Con3F;
			FormulaData _52Con3G;
			FormulaData _53Con3H;
			FormulaData _54Con3I;
			FormulaData _55Con3J;
			FormulaData _56P3;
			FormulaData _57Con2A;
			FormulaData _58Con2B;
			FormulaData _59Con2C;
			FormulaData _60Con2D;
			FormulaData _61Con2E;
			FormulaData _62Con2F;
			FormulaData _63P2;
			FormulaData _64Con1A;
			FormulaData _65Con1B;
			FormulaData _66Con1C;
			FormulaData _67Con1D;
			FormulaData _68Con1E;
			FormulaData _69Con1F;
			FormulaData _70Con1G;
			FormulaData _71Con1H;
			FormulaData _72Con1I;
			FormulaData _73Con1J;
			FormulaData _74P1;
			FormulaData _75ConM1A;
			FormulaData _76ConM1B;
			FormulaData _77ConM1C;
			FormulaData _78ConM1D;
			FormulaData _79ConM1E;
			FormulaData _80ConM1F;
			FormulaData _81ConM1G;
			FormulaData _82ConM1H;
			FormulaData _83ConM1I;
			FormulaData _84ConM1J;
			FormulaData _85M1;
			FormulaData _86ConM2A;
			FormulaData _87ConM2B;
			FormulaData _88ConM2C;
			FormulaData _89ConM2D;
			FormulaData _90ConM2E;
			FormulaData _91ConM2F;
			FormulaData _92M2;
			FormulaData _93ConM3A;
			FormulaData _94ConM3B;
			FormulaData _95ConM3C;
			FormulaData _96ConM3D;
			FormulaData _97ConM3E;
			FormulaData _98ConM3F;
			FormulaData _99ConM3G;
			FormulaData _100ConM3H;
			FormulaData _101ConM3I;
			FormulaData _102ConM3J;
			FormulaData _103M3;
			FormulaData _104ConM4A;
			FormulaData _105ConM4B;
			FormulaData _106ConM4C;
			FormulaData _107ConM4D;
			FormulaData _108M4;
			FormulaData _109ConM5A;
			FormulaData _110ConM5B;
			FormulaData _111ConM5C;
			FormulaData _112ConM5D;
			FormulaData _113ConM5E;
			FormulaData _114ConM5F;
			FormulaData _115M5;
			FormulaData _116ConM6A;
			FormulaData _117ConM6B;
			FormulaData _118ConM6C;
			FormulaData _119ConM6D;
			FormulaData _120ConM6E;
			FormulaData _121ConM6F;
			FormulaData _121ConM6G;
			FormulaData _122M6;
			FormulaData _123ConM7A;
			FormulaData _124ConM7B;
			FormulaData _125ConM7C;
			FormulaData _126ConM7D;
			FormulaData _127ConM7E;
			FormulaData _128ConM7F;
			FormulaData _129M7;
			FormulaData _130ConM8A;
			FormulaData _131ConM8B;
			FormulaData _132ConM8C;
			FormulaData _133M8;
			FormulaData _134ConM9A;
			FormulaData _135ConM9B;
			FormulaData _136ConM9C;
			FormulaData _137ConM9D;
			FormulaData _138M9;
			FormulaData _139M10;


			// SMA1 to SMA5 are the five series ranked below: close, Tenkan, Kijun, SenkouA and
			// SenkouB. The four lines are cloned so the names set here go on separate objects and
			// not on Tenkan, Kijun or the Senkou series.
			SMA1 = CLOSE;
			{
			  SMA1.Name = "SMA1";
			}

			SMA2 = Tenkan.Clone();
			{
			  SMA2.Name = "SMA2";
			}

			SMA3 = Kijun.Clone();
			{
			  SMA3.Name = "SMA3";
			}

			SMA4 = SenkouA.Clone();
			{
			  SMA4.Name = "SMA4";
			}

			SMA5 = SenkouB.Clone();
			{
			  SMA5.Name = "SMA5";
			}



			// Each Con or P series tests one strict order of the five values, joined with &, and
			// gives its score there and 0 elsewhere. The scale runs from 10 for close > Tenkan >
			// Kijun > SenkouA > SenkouB down to -10 for the exact reverse. A tie between any two
			// of the five breaks every strict chain, so such a bar scores 0 in every group.
			_09P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
			{
			  _09P10.Name = "P10";
			}

			// The four score-9 orders each swap one neighbouring pair of the top order. Con9A
			// exchanges SenkouA and SenkouB: close 105, Tenkan 104, Kijun 103, SenkouB 102,
			// SenkouA 101 gives 9.
			_10Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
			{
			  _10Con9A.Name = "Con9A";
			}

			_11Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
			{
			  _11Con9B.Name = "Con9B";
			}

			_12Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
			{
			  _12Con9C.Name = "Con9C";
			}

			_13Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
			{
			  _13Con9D.Name = "Con9D";
			}

			// The four score-9 orders are all different, so on any bar at most one is nonzero and
			// P9 is 9 or 0.
			_14P9 = _10Con9A + _11Con9B + _12Con9C + _13Con9D;
			{
			  _14P9.Name = "P9";
			}

			// The score-8 orders swap two separate neighbouring pairs of the top order. Con8A
			// swaps Tenkan with Kijun and SenkouA with SenkouB, Con8B swaps close with Tenkan and
			// the two Senkous, and Con8C swaps close with Tenkan and Kijun with SenkouA.
			_15Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
			{
			  _15Con8A.Name = "Con8A";
			}

			_16Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
			{
			  _16Con8B.Name = "Con8B";
			}

			_17Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
			{
			  _17Con8C.Name = "Con8C";
			}

			// The three orders differ, so P8 is 8 or 0.
			_18P8 = _15Con8A + _16Con8B + _17Con8C;
			{
			  _18P8.Name = "P8";
			}

			_19Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
			{
			  _19Con7A.Name = "Con7A";
			}

			_20Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
			{
			  _20Con7B.Name = "Con7B";
			}

			_21Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
			{
			  _21Con7C.Name = "Con7C";
			}

			_22Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
			{
			  _22Con7D.Name = "Con7D";
			}

			_23Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
			{
			  _23Con7E.Name = "Con7E";
			}

			_24Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
			{
			  _24Con7F.Name = "Con7F";
			}

			// The six score-7 orders are all different, so P7 is 7 or 0. The same holds for every
			// Pn and Mn group total below: each is its group's score or 0.
			_25P7 = _19Con7A + _20Con7B + _21Con7C + _22Con7D + _23Con7E + _24Con7F;
			{
			  _25P7.Name = "P7";
			}

			_26Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
			{
			  _26Con6A.Name = "Con6A";
			}

			_27Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
			{
			  _27Con6B.Name = "Con6B";
			}

			_28Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
			{
			  _28Con6C.Name = "Con6C";
			}

			_29Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
			{
			  _29Con6D.Name = "Con6D";
			}

			_30Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
			{
			  _30Con6E.Name = "Con6E";
			}

			_31Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
			{
			  _31Con6F.Name = "Con6F";
			}

			_32Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
			{
			  _32Con6G.Name = "Con6G";
			}

			// Seven orders share score 6, more than the neighbouring groups, so this group covers
			// more rankings.
			_33P6 = _26Con6A + _27Con6B + _28Con6C + _29Con6D + _30Con6E + _31Con6F + _32Con6G;
			{
			  _33P6.Name = "P6";
			}

			_34Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
			{
			  _34Con5A.Name = "Con5A";
			}

			_35Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
			{
			  _35Con5B.Name = "Con5B";
			}

			_36Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
			{
			  _36Con5C.Name = "Con5C";
			}

			_37Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
			{
			  _37Con5D.Name = "Con5D";
			}

			_38Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
			{
			  _38Con5E.Name = "Con5E";
			}

			_39Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
			{
			  _39Con5F.Name = "Con5F";
			}

			_40P5 = _34Con5A + _35Con5B + _36Con5C + _37Con5D + _38Con5E + _39Con5F;
			{
			  _40P5.Name = "P5";
			}

			_41Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
			{
			  _41Con4A.Name = "Con4A";
			}

			_42Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
			{
			  _42Con4B.Name = "Con4B";
			}

			_43Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
			{
			  _43Con4C.Name = "Con4C";
			}

			_44Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
			{
			  _44Con4D.Name = "Con4D";
			}

			// The score-4 group has four orders, each with a different one of close, Tenkan, Kijun
			// or SenkouA at the top.
			_45P4 = _41Con4A + _42Con4B + _43Con4C + _44Con4D;
			{
			  _45P4.Name = "P4";
			}

			_46Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
			{
			  _46Con3A.Name = "Con3A";
			}

			_47Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
			{
			  _47Con3B.Name = "Con3B";
			}

			_48Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
			{
			  _48Con3C.Name = "Con3C";
			}

			_49Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
			{
			  _49Con3D.Name = "Con3D";
			}

			_50Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
			{
			  _50Con3E.Name = "Con3E";
			}

			_51Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
			{
			  _51Con3F.Name = "Con3F";
			}

			_52Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
			{
			  _52Con3G.Name = "Con3G";
			}

			_53Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
			{
			  _53Con3H.Name = "Con3H";
			}

			_54Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
			{
			  _54Con3I.Name = "Con3I";
			}

			_55Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
			{
			  _55Con3J.Name = "Con3J";
			}

			// Ten score-3 orders; with the ten score-1 and ten of each score -1 and -3, these are
			// the largest groups.
			_56P3 = _46Con3A + _47Con3B + _48Con3C + _49Con3D + _50Con3E + _51Con3F + _52Con3G + _53Con3H + _54Con3I + _55Con3J;
			{
			  _56P3.Name = "P3";
			}

			_57Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
			{
			  _57Con2A.Name = "Con2A";
			}

			_58Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
			{
			  _58Con2B.Name = "Con2B";
			}

			_59Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
			{
			  _59Con2C.Name = "Con2C";
			}

			_60Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
			{
			  _60Con2D.Name = "Con2D";
			}

			_61Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
			{
			  _61Con2E.Name = "Con2E";
			}

			_62Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
			{
			  _62Con2F.Name = "Con2F";
			}

			_63P2 = _57Con2A + _58Con2B + _59Con2C + _60Con2D + _61Con2E + _62Con2F;
			{
			  _63P2.Name = "P2";
			}

			_64Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
			{
			  _64Con1A.Name = "Con1A";
			}

			_65Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
			{
			  _65Con1B.Name = "Con1B";
			}

			_66Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
			{
			  _66Con1C.Name = "Con1C";
			}

			_67Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
			{
			  _67Con1D.Name = "Con1D";
			}

			_68Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
			{
			  _68Con1E.Name = "Con1E";
			}

			_69Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
			{
			  _69Con1F.Name = "Con1F";
			}

			_70Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
			{
			  _70Con1G.Name = "Con1G";
			}

			_71Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
			{
			  _71Con1H.Name = "Con1H";
			}

			_72Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
			{
			  _72Con1I.Name = "Con1I";
			}

			_73Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
			{
			  _73Con1J.Name = "Con1J";
			}

			// P1 is the last positive group. Orders listed in no group, and ties, leave Total at
			// 0, which the ladder below treats as the long side.
			_74P1 = _64Con1A + _65Con1B + _66Con1C + _67Con1D + _68Con1E + _69Con1F + _70Con1G + _71Con1H + _72Con1I + _73Con1J;
			{
			  _74P1.Name = "P1";
			}

			// Negative groups mirror the positive ones. For example ConM9D, SenkouA > SenkouB >
			// Kijun > Tenkan > close, reverses Con9A.
			_75ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
			{
			  _75ConM1A.Name = "ConM1A";
			}

			_76ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
			{
			  _76ConM1B.Name = "ConM1B";
			}

			_77ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
			{
			  _77ConM1C.Name = "ConM1C";
			}

			_78ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
			{
			  _78ConM1D.Name = "ConM1D";
			}

			_79ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
			{
			  _79ConM1E.Name = "ConM1E";
			}

			_80ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
			{
			  _80ConM1F.Name = "ConM1F";
			}

			_81ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
			{
			  _81ConM1G.Name = "ConM1G";
			}

			_82ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
			{
			  _82ConM1H.Name = "ConM1H";
			}

			_83ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
			{
			  _83ConM1I.Name = "ConM1I";
			}

			_84ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
			{
			  _84ConM1J.Name = "ConM1J";
			}

			// M1 sums ten orders scored -1, so it is -1 or 0.
			_85M1 = _75ConM1A + _76ConM1B + _77ConM1C + _78ConM1D + _79ConM1E + _80ConM1F + _81ConM1G + _82ConM1H + _83ConM1I + _84ConM1J;
			{
			  _85M1.Name = "M1";
			}

			_86ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
			{
			  _86ConM2A.Name = "ConM2A";
			}

			_87ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
			{
			  _87ConM2B.Name = "ConM2B";
			}

			_88ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
			{
			  _88ConM2C.Name = "ConM2C";
			}

			_89ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
			{
			  _89ConM2D.Name = "ConM2D";
			}

			_90ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
			{
			  _90ConM2E.Name = "ConM2E";
			}

			_91ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
			{
			  _91ConM2F.Name = "ConM2F";
			}

			_92M2 = _86ConM2A + _87ConM2B + _88ConM2C + _89ConM2D + _90ConM2E + _91ConM2F;
			{
			  _92M2.Name = "M2";
			}

			_93ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
			{
			  _93ConM3A.Name = "ConM3A";
			}

			_94ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
			{
			  _94ConM3B.Name = "ConM3B";
			}

			_95ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
			{
			  _95ConM3C.Name = "ConM3C";
			}

			_96ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
			{
			  _96ConM3D.Name = "ConM3D";
			}

			_97ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
			{
			  _97ConM3E.Name = "ConM3E";
			}

			_98ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
			{
			  _98ConM3F.Name = "ConM3F";
			}

			_99ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
			{
			  _99ConM3G.Name = "ConM3G";
			}

			_100ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
			{
			  _100ConM3H.Name = "ConM3H";
			}

			_101ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
			{
			  _101ConM3I.Name = "ConM3I";
			}

			_102ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
			{
			  _102ConM3J.Name = "ConM3J";
			}

			// M3 sums ten orders scored -3, so it is -3 or 0.
			_103M3 = _93ConM3A + _94ConM3B + _95ConM3C + _96ConM3D + _97ConM3E + _98ConM3F + _99ConM3G + _100ConM3H + _101ConM3I + _102ConM3J;
			{
			  _103M3.Name = "M3";
			}

			_104ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
			{
			  _104ConM4A.Name = "ConM4A";
			}

			_105ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
			{
			  _105ConM4B.Name = "ConM4B";
			}

			_106ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
			{
			  _106ConM4C.Name = "ConM4C";
			}

			_107ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
			{
			  _107ConM4D.Name = "ConM4D";
			}

			_108M4 = _104ConM4A + _105ConM4B + _106ConM4C + _107ConM4D;
			{
			  _108M4.Name = "M4";
			}

			_109ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
			{
			  _109ConM5A.Name = "ConM5A";
			}

			_110ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
			{
			  _110ConM5B.Name = "ConM5B";
			}

			_111ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
			{
			  _111ConM5C.Name = "ConM5C";
			}

			_112ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
			{
			  _112ConM5D.Name = "ConM5D";
			}

			_113ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
			{
			  _113ConM5E.Name = "ConM5E";
			}

			_114ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
			{
			  _114ConM5F.Name = "ConM5F";
			}

			_115M5 = _109ConM5A + _110ConM5B + _111ConM5C + _112ConM5D + _113ConM5E + _114ConM5F;
			{
			  _115M5.Name = "M5";
			}

			_116ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
			{
			  _116ConM6A.Name = "ConM6A";
			}

			_117ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
			{
			  _117ConM6B.Name = "ConM6B";
			}

			_118ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
			{
			  _118ConM6C.Name = "ConM6C";
			}

			_119ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
			{
			  _119ConM6D.Name = "ConM6D";
			}

			_120ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
			{
			  _120ConM6E.Name = "ConM6E";
			}

			_121ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
			{
			  _121ConM6F.Name = "ConM6F";
			}

			_121ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
			{
			  _121ConM6G.Name = "ConM6G";
			}

			// Seven orders share -6, matching the seven of P6.
			_122M6 = _116ConM6A + _117ConM6B + _118ConM6C + _119ConM6D + _120ConM6E + _121ConM6F + _121ConM6G;
			{
			  _122M6.Name = "M6";
			}

			_123ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
			{
			  _123ConM7A.Name = "ConM7A";
			}

			_124ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
			{
			  _124ConM7B.Name = "ConM7B";
			}

			_125ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
			{
			  _125ConM7C.Name = "ConM7C";
			}

			_126ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
			{
			  _126ConM7D.Name = "ConM7D";
			}

			_127ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
			{
			  _127ConM7E.Name = "ConM7E";
			}

			_128ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
			{
			  _128ConM7F.Name = "ConM7F";
			}

			_129M7 = _123ConM7A + _124ConM7B + _125ConM7C + _126ConM7D + _127ConM7E + _128ConM7F;
			{
			  _129M7.Name = "M7";
			}

			_130ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
			{
			  _130ConM8A.Name = "ConM8A";
			}

			_131ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
			{
			  _131ConM8B.Name = "ConM8B";
			}

			_132ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
			{
			  _132ConM8C.Name = "ConM8C";
			}

			_133M8 = _130ConM8A + _131ConM8B + _132ConM8C;
			{
			  _133M8.Name = "M8";
			}

			_134ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
			{
			  _134ConM9A.Name = "ConM9A";
			}

			_135ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
			{
			  _135ConM9B.Name = "ConM9B";
			}

			_136ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
			{
			  _136ConM9C.Name = "ConM9C";
			}

			_137ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
			{
			  _137ConM9D.Name = "ConM9D";
			}

			// Four orders scored -9, each a single neighbouring swap away from the full reverse
			// order.
			_138M9 = _134ConM9A + _135ConM9B + _136ConM9C + _137ConM9D;
			{
			  _138M9.Name = "M9";
			}

			// Only the full reverse order, SenkouB > SenkouA > Kijun > Tenkan > close, gives -10.
			_139M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
			{
			  _139M10.Name = "M10";
			}


			FormulaData Total;
			// Sum of the twenty group totals. For example the full bullish order gives 10, the
			// full reverse -10, and a tie gives 0. Only the sign of this score is used below, to
			// pick the ladder side.
			Total = _09P10 + _14P9 + _18P8 + _25P7 + _33P6 + _40P5 + _45P4 + _56P3 + _63P2 + _74P1 + _139M10 + _138M9 + _133M8 + _129M7 + _122M6 + _115M5 + _108M4 + _103M3 + _92M2 + _85M1;
			{
			  Total.Name = "Total";
			  Total.SetAttrs("Width2,ColorBlack");
			}




			FormulaData RT;
			{
			  RT = REF(Total, 1);
			  RT.Name = "RT";
			  RT.SetAttrs("width2,ColorBlue");
			}

			FormulaData AVTR;
			FormulaData SD;
			FormulaData BLV7;
			FormulaData BrV7;
			FormulaData BLV6;
			FormulaData BrV6;
			FormulaData BLV5;
			FormulaData BrV5;
			FormulaData BLV4;
			FormulaData BrV4;
			FormulaData BLV3;
			FormulaData BrV3;
			FormulaData BLV2;
			FormulaData BrV2;
			FormulaData BLV1;
			FormulaData BrV1;
			FormulaData Val7;
			FormulaData Val6;
			FormulaData Val5;
			FormulaData Val4;
			FormulaData Val3;
			FormulaData Val2;
			FormulaData Val1;
			FormulaData AA1;
			FormulaData AA2;
			FormulaData AA3;
			FormulaData AA4;
			FormulaData AA5;
			FormulaData AA6;
			FormulaData AA7;
			FormulaData AA8;
			FormulaData AA9;
			FormulaData AA10;
			FormulaData AA11;
			FormulaData AA12;
			FormulaData AA13;
			FormulaData AA14;
			FormulaData AA15;
			FormulaData AA16;

			// Mean over 20 bars of the two-bar range: the higher of this and the previous high
			// minus the lower of the two lows. Example: highs 12 and 11 with lows 9 and 10 give a
			// range of 12 - 9 = 3.
			AVTR = MA(HHV(H,2)-LLV(L,2), 20);
			{
			  AVTR.Name = "AVTR";
			}

			// Spread of the same two-bar range over 20 bars; the ladder levels are spaced by
			// multiples of it. It uses STD, while the bands above use STDP.
			SD = STD(HHV(H,2)-LLV(L,2), 20);
			{
			  SD.Name = "SD";
			}


			// Long ladder: each BLVk is the 20-bar highest of the high minus AVTR plus an SD
			// offset, from -3 SD for BLV7 up to +3 SD for BLV1. SD is a deviation and so not
			// negative, which keeps BLV1 ≥ BLV2 ≥ … ≥ BLV7. Example for one bar with high 50, AVTR
			// 2 and SD 0.5: 46.5 for BLV7, 48 for BLV4, 49.5 for BLV1.
			BLV7 = HHV(H - AVTR - 3 * SD, 20);
			{
			  BLV7.Name = "BLV7";
			}

			// Short ladder: the 20-bar lowest of the low plus AVTR, with offsets from +3 SD for
			// BrV7 down to -3 SD for BrV1, so BrV7 ≥ … ≥ BrV1. Example with low 40, AVTR 2 and SD
			// 0.5: 43.5 for BrV7 and 40.5 for BrV1.
			BrV7 = LLV(L + AVTR + 3 * SD, 20);
			{
			  BrV7.Name = "BrV7";
			}

			BLV6 = HHV(H - AVTR - 2 * SD, 20);
			{
			  BLV6.Name = "BLV6";
			}

			BrV6 = LLV(L + AVTR + 2 * SD, 20);
			{
			  BrV6.Name = "BrV6";
			}

			BLV5 = HHV(H - AVTR - SD, 20);
			{
			  BLV5.Name = "BLV5";
			}

			BrV5 = LLV(L + AVTR + SD, 20);
			{
			  BrV5.Name = "BrV5";
			}

			// Level 4 on each side has no SD term: it is just the high minus, or the low plus, the
			// average two-bar range.
			BLV4 = HHV(H - AVTR, 20);
			{
			  BLV4.Name = "BLV4";
			}

			BrV4 = LLV(L + AVTR, 20);
			{
			  BrV4.Name = "BrV4";
			}

			BLV3 = HHV(H - AVTR + SD, 20);
			{
			  BLV3.Name = "BLV3";
			}

			BrV3 = LLV(L + AVTR - SD, 20);
			{
			  BrV3.Name = "BrV3";
			}

			BLV2 = HHV(H - AVTR + 2 * SD, 20);
			{
			  BLV2.Name = "BLV2";
			}

			BrV2 = LLV(L + AVTR - 2 * SD, 20);
			{
			  BrV2.Name = "BrV2";
			}

			// BLV1 carries the largest positive offset, so it is the long ladder's top level.
			BLV1 = HHV(H - AVTR + 3 * SD, 20);
			{
			  BLV1.Name = "BLV1";
			}

			BrV1 = LLV(L + AVTR - 3 * SD, 20);
			{
			  BrV1.Name = "BrV1";
			}


			// Every Val level takes the long ladder when the ranking Total is 0 or more and the
			// short ladder when it is negative, so all seven switch sides on the same bar. On the
			// long side Val7 is the lowest level; on the short side it is the highest.
			Val7 = IF(Total >= 0, BLV7, BrV7);
			{
			  Val7.Name = "Val7";
			  Val7.SetAttrs("ColorBlack");
			}

			Val6 = IF(Total >= 0, BLV6, BrV6);
			{
			  Val6.Name = "Val6";
			  Val6.SetAttrs("ColorBlue");
			}

			Val5 = IF(Total >= 0, BLV5, BrV5);
			{
			  Val5.Name = "Val5";
			  Val5.SetAttrs("ColorCyan");
			}

			Val4 = IF(Total >= 0, BLV4, BrV4);
			{
			  Val4.Name = "Val4";
			  Val4.SetAttrs("ColorRed");
			}

			Val3 = IF(Total >= 0, BLV3, BrV3);
			{
			  Val3.Name = "Val3";
			  Val3.SetAttrs("ColorGreen");
			}

			Val2 = IF(Total >= 0, BLV2, BrV2);
			{
			  Val2.Name = "Val2";
			  Val2.SetAttrs("ColorLime");
			}

			Val1 = IF(Total >= 0, BLV1, BrV1);
			{
			  Val1.Name = "Val1";
			  Val1.SetAttrs("ColorGold");
			}


			FormulaData _FILLRGN_7;
			// Condition 1 fills on every bar. The six fills sit between neighbouring Val levels,
			// so together they shade the whole span from Val1 to Val7, each with its own brush
			// string.
			_FILLRGN_7 = FILLRGN(1, Val1, Val2);
			_FILLRGN_7.SetAttrs("Brush#45FFD700");

			FormulaData _FILLRGN_8;
			_FILLRGN_8 = FILLRGN(1, Val2, Val3);
			_FILLRGN_8.SetAttrs("Brush#55ADFF2F");

			FormulaData _FILLRGN_9;
			_FILLRGN_9 = FILLRGN(1, Val3, Val4);
			_FILLRGN_9.SetAttrs("Brush#35008000");

			FormulaData _FILLRGN_10;
			_FILLRGN_10 = FILLRGN(1, Val4, Val5);
			_FILLRGN_10.SetAttrs("Brush#30FF0000");

			FormulaData _FILLRGN_11;
			_FILLRGN_11 = FILLRGN(1, Val5, Val6);
			_FILLRGN_11.SetAttrs("Brush#2000FFFF");

			FormulaData _FILLRGN_12;
			_FILLRGN_12 = FILLRGN(1, Val6, Val7);
			_FILLRGN_12.SetAttrs("Brush#30D3D3D3");


			SETTEXTVISIBLE(Val7, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val1, false);

			FormulaData DD;
			{
			  // Three-bar typical-price average read one bar back, like the middle line. DD1 then
			  // steps one further bar back, so the pair compares the last two completed short
			  // averages.
			  DD = REF(MA((H + L + C) / 3,3), 1);
			  DD.Name = "DD";
			  DD.SetAttrs("Width2,ColorDarkGreen");
			}

			FormulaData DD1;
			{
			  DD1 = REF(DD,1);
			  DD1.Name = "DD1";
			  DD1.SetAttrs("Width2,ColorDarkGreen");
			}

			FormulaData WD;
			{
			  // Fifteen-bar version of the same lagged typical-price average, drawn wider in red.
			  WD = REF(MA((H + L + C) / 3,15), 1);
			  WD.Name = "WD";
			  WD.SetAttrs("Width3,ColorRed");
			}

			FormulaData PLmx;
			{
			  // PLmx and PLmn order DD and DD1, so the DALDARA 22 channel is well formed whichever of
			  // the two is higher.
			  PLmx = MAX(DD, DD1);
			  PLmx.Name = "PLmx";
			}

			FormulaData PLmn;
			{
			  PLmn = MIN(DD, DD1);
			  PLmn.Name = "PLmn";
			}






			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			FormulaData _FILLRGN_13;
			// One brush fills where DD is above DD1 and another where it is below. Where they are
			// equal neither condition holds and that bar is left unfilled.
			_FILLRGN_13 = FILLRGN((DD > DD1), DD, DD1);
			_FILLRGN_13.SetAttrs("Brush#5000FF00");

			FormulaData _FILLRGN_14;
			_FILLRGN_14 = FILLRGN((DD < DD1), DD, DD1);
			_FILLRGN_14.SetAttrs("Brush#80008000");


			FormulaData Netchg1;
			{
			  // Kaufman efficiency ratio over 4 bars: the net change from the close 4 bars back,
			  // divided by the summed absolute one-bar changes over the same span. Example: closes
			  // 10, 11, 10, 11, 12 give net 2 and path 4, so KER1 = 0.5; a straight run gives +1
			  // or -1.
			  Netchg1 = (CLOSE-REF(CLOSE,4));
			  Netchg1.Name = "Netchg1";
			}

			FormulaData SumChg1;
			{
			  SumChg1 = SUM(ABS(CLOSE-REF(CLOSE,1)),4);
			  SumChg1.Name = "SumChg1";
			}

			FormulaData KER1;
			{
			  // Rounded to two places. The net move can never exceed the path length, so the ratio
			  // stays between -1 and 1; only its sign is used below.
			  KER1 = ROUND(Netchg1 / SumChg1, 2);
			  KER1.Name = "KER1";
			}


			FormulaData Netchg2;
			{
			  // Each later pair widens the lookback by 4 bars, 8 here up to 80 in KER20. The net
			  // change and the summed path always use the same window.
			  Netchg2 = (CLOSE-REF(CLOSE,8));
			  Netchg2.Name = "Netchg2";
			}

			FormulaData SumChg2;
			{
			  SumChg2 = SUM(ABS(CLOSE-REF(CLOSE,1)),8);
			  SumChg2.Name = "SumChg2";
			}

			FormulaData KER2;
			{
			  KER2 = ROUND(Netchg2 / SumChg2, 2);
			  KER2.Name = "KER2";
			}


			FormulaData Netchg3;
			{
			  Netchg3 = (CLOSE-REF(CLOSE,12));
			  Netchg3.Name = "Netchg3";
			}

			FormulaData SumChg3;
			{
			  SumChg3 = SUM(ABS(CLOSE-REF(CLOSE,1)),12);
			  SumChg3.Name = "SumChg3";
			}

			FormulaData KER3;
			{
			  KER3 = ROUND(Netchg3 / SumChg3, 2);
			  KER3.Name = "KER3";
			}


			FormulaData Netchg4;
			{
			  Netchg4 = (CLOSE-REF(CLOSE,16));
			  Netchg4.Name = "Netchg4";
			}

			FormulaData SumChg4;
			{
			  SumChg4 = SUM(ABS(CLOSE-REF(CLOSE,1)),16);
			  SumChg4.Name = "SumChg4";
			}

			FormulaData KER4;
			{
			  KER4 = ROUND(Netchg4 / SumChg4, 2);
			  KER4.Name = "KER4";
			}


			FormulaData Netchg5;
			{
			  Netchg5 = (CLOSE-REF(CLOSE,20));
			  Netchg5.Name = "Netchg5";
			}

			FormulaData SumChg5;
			{
			  SumChg5 = SUM(ABS(CLOSE-REF(CLOSE,1)),20);
			  SumChg5.Name = "SumChg5";
			}

			FormulaData KER5;
			{
			  KER5 = ROUND(Netchg5 / SumChg5, 2);
			  KER5.Name = "KER5";
			}


			FormulaData Netchg6;
			{
			  Netchg6 = (CLOSE-REF(CLOSE,24));
			  Netchg6.Name = "Netchg6";
			}

			FormulaData SumChg6;
			{
			  SumChg6 = SUM(ABS(CLOSE-REF(CLOSE,1)),24);
			  SumChg6.Name = "SumChg6";
			}

			FormulaData KER6;
			{
			  KER6 = ROUND(Netchg6 / SumChg6, 2);
			  KER6.Name = "KER6";
			}


			FormulaData Netchg7;
			{
			  Netchg7 = (CLOSE-REF(CLOSE,28));
			  Netchg7.Name = "Netchg7";
			}

			FormulaData SumChg7;
			{
			  SumChg7 = SUM(ABS(CLOSE-REF(CLOSE,1)),28);
			  SumChg7.Name = "SumChg7";
			}

			FormulaData KER7;
			{
			  KER7 = ROUND(Netchg7 / SumChg7, 2);
			  KER7.Name = "KER7";
			}


			FormulaData Netchg8;
			{
			  Netchg8 = (CLOSE-REF(CLOSE,32));
			  Netchg8.Name = "Netchg8";
			}

			FormulaData SumChg8;
			{
			  SumChg8 = SUM(ABS(CLOSE-REF(CLOSE,1)),32);
			  SumChg8.Name = "SumChg8";
			}

			FormulaData KER8;
			{
			  KER8 = ROUND(Netchg8 / SumChg8, 2);
			  KER8.Name = "KER8";
			}


			FormulaData Netchg9;
			{
			  Netchg9 = (CLOSE-REF(CLOSE,36));
			  Netchg9.Name = "Netchg9";
			}

			FormulaData SumChg9;
			{
			  SumChg9 = SUM(ABS(CLOSE-REF(CLOSE,1)),36);
			  SumChg9.Name = "SumChg9";
			}

			FormulaData KER9;
			{
			  KER9 = ROUND(Netchg9 / SumChg9, 2);
			  KER9.Name = "KER9";
			}


			FormulaData Netchg10;
			{
			  // Tenth lookback, 40 bars.
			  Netchg10 = (CLOSE-REF(CLOSE,40));
			  Netchg10.Name = "Netchg10";
			}

			FormulaData SumChg10;
			{
			  SumChg10 = SUM(ABS(CLOSE-REF(CLOSE,1)),40);
			  SumChg10.Name = "SumChg10";
			}

			FormulaData KER10;
			{
			  KER10 = ROUND(Netchg10 / SumChg10, 2);
			  KER10.Name = "KER10";
			}


			FormulaData Netchg11;
			{
			  Netchg11 = (CLOSE-REF(CLOSE,44));
			  Netchg11.Name = "Netchg11";
			}

			FormulaData SumChg11;
			{
			  SumChg11 = SUM(ABS(CLOSE-REF(CLOSE,1)),44);
			  SumChg11.Name = "SumChg11";
			}

			FormulaData KER11;
			{
			  KER11 = ROUND(Netchg11 / SumChg11, 2);
			  KER11.Name = "KER11";
			}


			FormulaData Netchg12;
			{
			  Netchg12 = (CLOSE-REF(CLOSE,48));
			  Netchg12.Name = "Netchg12";
			}

			FormulaData SumChg12;
			{
			  SumChg12 = SUM(ABS(CLOSE-REF(CLOSE,1)),48);
			  SumChg12.Name = "SumChg12";
			}

			FormulaData KER12;
			{
			  KER12 = ROUND(Netchg12 / SumChg12, 2);
			  KER12.Name = "KER12";
			}


			FormulaData Netchg13;
			{
			  Netchg13 = (CLOSE-REF(CLOSE,52));
			  Netchg13.Name = "Netchg13";
			}

			FormulaData SumChg13;
			{
			  SumChg13 = SUM(ABS(CLOSE-REF(CLOSE,1)),52);
			  SumChg13.Name = "SumChg13";
			}

			FormulaData KER13;
			{
			  KER13 = ROUND(Netchg13 / SumChg13, 2);
			  KER13.Name = "KER13";
			}


			FormulaData Netchg14;
			{
			  Netchg14 = (CLOSE-REF(CLOSE,56));
			  Netchg14.Name = "Netchg14";
			}

			FormulaData SumChg14;
			{
			  SumChg14 = SUM(ABS(CLOSE-REF(CLOSE,1)),56);
			  SumChg14.Name = "SumChg14";
			}

			FormulaData KER14;
			{
			  KER14 = ROUND(Netchg14 / SumChg14, 2);
			  KER14.Name = "KER14";
			}


			FormulaData Netchg15;
			{
			  Netchg15 = (CLOSE-REF(CLOSE,60));
			  Netchg15.Name = "Netchg15";
			}

			FormulaData SumChg15;
			{
			  SumChg15 = SUM(ABS(CLOSE-REF(CLOSE,1)),60);
			  SumChg15.Name = "SumChg15";
			}

			FormulaData KER15;
			{
			  KER15 = ROUND(Netchg15 / SumChg15, 2);
			  KER15.Name = "KER15";
			}


			FormulaData Netchg16;
			{
			  Netchg16 = (CLOSE-REF(CLOSE,64));
			  Netchg16.Name = "Netchg16";
			}

			FormulaData SumChg16;
			{
			  SumChg16 = SUM(ABS(CLOSE-REF(CLOSE,1)),64);
			  SumChg16.Name = "SumChg16";
			}

			FormulaData KER16;
			{
			  KER16 = ROUND(Netchg16 / SumChg16, 2);
			  KER16.Name = "KER16";
			}


			FormulaData Netchg17;
			{
			  Netchg17 = (CLOSE-REF(CLOSE,68));
			  Netchg17.Name = "Netchg17";
			}

			FormulaData SumChg17;
			{
			  SumChg17 = SUM(ABS(CLOSE-REF(CLOSE,1)),68);
			  SumChg17.Name = "SumChg17";
			}

			FormulaData KER17;
			{
			  KER17 = ROUND(Netchg17 / SumChg17, 2);
			  KER17.Name = "KER17";
			}


			FormulaData Netchg18;
			{
			  Netchg18 = (CLOSE-REF(CLOSE,72));
			  Netchg18.Name = "Netchg18";
			}

			FormulaData SumChg18;
			{
			  SumChg18 = SUM(ABS(CLOSE-REF(CLOSE,1)),72);
			  SumChg18.Name = "SumChg18";
			}

			FormulaData KER18;
			{
			  KER18 = ROUND(Netchg18 / SumChg18, 2);
			  KER18.Name = "KER18";
			}


			FormulaData Netchg19;
			{
			  Netchg19 = (CLOSE-REF(CLOSE,76));
			  Netchg19.Name = "Netchg19";
			}

			FormulaData SumChg19;
			{
			  SumChg19 = SUM(ABS(CLOSE-REF(CLOSE,1)),76);
			  SumChg19.Name = "SumChg19";
			}

			FormulaData KER19;
			{
			  KER19 = ROUND(Netchg19 / SumChg19, 2);
			  KER19.Name = "KER19";
			}


			FormulaData Netchg20;
			{
			  // Longest lookback: REF(CLOSE,80) and the 80-change sum need 81 closes to cover the
			  // window.
			  Netchg20 = (CLOSE-REF(CLOSE,80));
			  Netchg20.Name = "Netchg20";
			}

			FormulaData SumChg20;
			{
			  SumChg20 = SUM(ABS(CLOSE-REF(CLOSE,1)),80);
			  SumChg20.Name = "SumChg20";
			}

			FormulaData KER20;
			{
			  KER20 = ROUND(Netchg20 / SumChg20, 2);
			  KER20.Name = "KER20";
			}


			FormulaData A1;
			{
			  // 1 where the 4-bar ratio is zero or positive, else 0. A window that ends exactly
			  // where it started, with a nonzero path, gives a ratio of 0 and so counts as 1.
			  A1 = IF(KER1 >= 0,1,0);
			  A1.Name = "A1";
			}

			FormulaData A2;
			{
			  A2 = IF(KER2 >= 0,1,0);
			  A2.Name = "A2";
			}

			FormulaData A3;
			{
			  A3 = IF(KER3 >= 0,1,0);
			  A3.Name = "A3";
			}

			FormulaData A4;
			{
			  A4 = IF(KER4 >= 0,1,0);
			  A4.Name = "A4";
			}

			FormulaData A5;
			{
			  A5 = IF(KER5 >= 0,1,0);
			  A5.Name = "A5";
			}

			FormulaData A6;
			{
			  A6 = IF(KER6 >= 0,1,0);
			  A6.Name = "A6";
			}

			FormulaData A7;
			{
			  A7 = IF(KER7 >= 0,1,0);
			  A7.Name = "A7";
			}

			FormulaData A8;
			{
			  A8 = IF(KER8 >= 0,1,0);
			  A8.Name = "A8";
			}

			FormulaData A9;
			{
			  A9 = IF(KER9 >= 0,1,0);
			  A9.Name = "A9";
			}

			FormulaData A10;
			{
			  // An always pairs with KERn, whose lookback is 4 × n bars; A10 flags the 40-bar
			  // ratio.
			  A10 = IF(KER10 >= 0,1,0);
			  A10.Name = "A10";
			}

			FormulaData A11;
			{
			  A11 = IF(KER11 >= 0,1,0);
			  A11.Name = "A11";
			}

			FormulaData A12;
			{
			  A12 = IF(KER12 >= 0,1,0);
			  A12.Name = "A12";
			}

			FormulaData A13;
			{
			  A13 = IF(KER13 >= 0,1,0);
			  A13.Name = "A13";
			}

			FormulaData A14;
			{
			  A14 = IF(KER14 >= 0,1,0);
			  A14.Name = "A14";
			}

			FormulaData A15;
			{
			  A15 = IF(KER15 >= 0,1,0);
			  A15.Name = "A15";
			}

			FormulaData A16;
			{
			  A16 = IF(KER16 >= 0,1,0);
			  A16.Name = "A16";
			}

			FormulaData A17;
			{
			  A17 = IF(KER17 >= 0,1,0);
			  A17.Name = "A17";
			}

			FormulaData A18;
			{
			  A18 = IF(KER18 >= 0,1,0);
			  A18.Name = "A18";
			}

			FormulaData A19;
			{
			  A19 = IF(KER19 >= 0,1,0);
			  A19.Name = "A19";
			}

			FormulaData A20;
			{
			  // Flag for the 80-bar ratio, read by DALDARA mode 21.
			  A20 = IF(KER20 >= 0,1,0);
			  A20.Name = "A20";
			}

			{
			  // Total is reassigned here. Everything above (Val1 to Val7) has already taken the
			  // ordering score, and only the DALDARA 1 bar-colour mode reads this new value. It counts
			  // lookbacks with a non-negative efficiency ratio, from 0 to 20. Moving this line
			  // above the Val lines would make the stop ladder switch on this count instead.
			  Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			  Total.Name = "Total";
			  Total.SetAttrs("Width3,ColorBlack");
			}

			FormulaData TotalA;
			{
			  // Five-bar average of the 0 to 20 ratio count. Example: counts 10, 12, 14, 16, 18
			  // average to 14.
			  TotalA = MA(Total,5);
			  TotalA.Name = "TotalA";
			  TotalA.SetAttrs("Width3,ColorRed");
			}




			FormulaData Closeup;
			{
			  // An unchanged close counts as up. CloseDn is the strict opposite, so every bar that
			  // has a previous close falls into exactly one of the two.
			  Closeup = CLOSE >= REF(CLOSE,1);
			  Closeup.Name = "Closeup";
			}

			FormulaData CloseDn;
			{
			  CloseDn = CLOSE < REF(CLOSE,1);
			  CloseDn.Name = "CloseDn";
			}



			{
			  // Bars are coloured only when DALDARA is 1 to 21. Mode 1 compares the count total with
			  // its previous bar. Mode n+1 (2 to 21) reads the single flag A(n). This series takes
			  // up-closing bars where that test is bearish; AA2 to AA4 cover the other three
			  // combinations of direction and close. Any other DALDARA value leaves all four at NaN.
			  AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup, STOCK,IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,double.NaN)))))))))))))))))))));
			  AA1.Name = "AA1";
			  AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			}

			{
			  // Down-closing bars where the chosen test is bearish: in mode 1 the ratio count fell
			  // from the previous bar, in modes 2 to 21 the chosen flag is 0.
			  AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn, STOCK,IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,double.NaN)))))))))))))))))))));
			  AA2.Name = "AA2";
			  AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			}

			{
			  // Bullish test on an up close. Mode 1 uses >=, so an unchanged count counts as
			  // bullish: counts 12 then 12 on an up bar land here, not in AA1.
			  AA3 = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup, STOCK,IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,double.NaN)))))))))))))))))))));
			  AA3.Name = "AA3";
			  AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			}

			{
			  // Bullish test on a down close. The test is either bullish or bearish and the close
			  // either up or down, so in modes 1 to 21 every bar where both are defined holds
			  // STOCK in exactly one of AA1 to AA4.
			  AA4 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn, STOCK,IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,double.NaN)))))))))))))))))))));
			  AA4.Name = "AA4";
			  AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			}


			// DALDARA 22 colours bars against the channel formed by the current and previous 3-bar
			// pivot averages. A close exactly on PLmn, below PLmx, is gold.
			AA5 = IF(DALDARA ==22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			{
			  AA5.Name = "AA5";
			  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			}

			// Close below PLmn, the lower of DD and DD1, on a down close; AA5 covers the same band
			// on an up close.
			AA6 = IF(DALDARA ==22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			{
			  AA6.Name = "AA6";
			  AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			}

			// The three bands are below PLmn, from PLmn up to but not including PLmx, and PLmx or
			// above, so every close lands in one. Example: DD 101, DD1 99 and close 100 is gold,
			// while close 101 is already upper.
			AA7 = IF(DALDARA ==22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			{
			  AA7.Name = "AA7";
			  AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			}

			AA8 = IF(DALDARA ==22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			{
			  AA8.Name = "AA8";
			  AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			}

			// Middle band: PLmn ≤ close < PLmx. It is empty when DD equals DD1, and those bars go
			// to AA7 or AA8.
			AA9 = IF(DALDARA ==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			{
			  AA9.Name = "AA9";
			  AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			}

			AA10 = IF(DALDARA ==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			{
			  AA10.Name = "AA10";
			  AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			}

			// DALDARA 23 uses the same three-band scheme, with Tenkan and Kijun as the channel edges.
			// A close exactly on MinTK, below MaxTK, is gold.
			AA11 = IF(DALDARA ==23 & CLOSE < MinTK & Closeup, STOCK, double.NaN);
			{
			  AA11.Name = "AA11";
			  AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			}

			AA12 = IF(DALDARA ==23 & CLOSE < MinTK & CloseDn, STOCK, double.NaN);
			{
			  AA12.Name = "AA12";
			  AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			}

			// Upper band for mode 23: close at or above the higher of Tenkan and Kijun. Example:
			// Tenkan 50, Kijun 48; close 49 is gold, 50 is blue, 47 is red.
			AA13 = IF(DALDARA ==23 & CLOSE >= MaxTK & Closeup, STOCK, double.NaN);
			{
			  AA13.Name = "AA13";
			  AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			}

			AA14 = IF(DALDARA ==23 & CLOSE >= MaxTK & CloseDn, STOCK, double.NaN);
			{
			  AA14.Name = "AA14";
			  AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			}

			AA15 = IF(DALDARA ==23 & CLOSE >= MinTK & CLOSE < MaxTK & Closeup, STOCK, double.NaN);
			{
			  AA15.Name = "AA15";
			  AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			}

			AA16 = IF(DALDARA ==23 & CLOSE >= MinTK & CLOSE < MaxTK & CloseDn, STOCK, double.NaN);
			{
			  AA16.Name = "AA16";
			  AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			}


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


			// The package holds 39 series: the five band lines, the seven ladder levels with their
			// six fills, DD, DD1 and WD with their two fills, then AA1 to AA16.
			return new FormulaPackage
			(
				new FormulaData[]
				{
					_01ma,
					_02HL,
					_03LL,
					_04HL2,
					_05LL2,
					Val7,
					Val6,
					Val5,
					Val4,
					Val3,
					Val2,
					Val1,
					_FILLRGN_7,
					_FILLRGN_8,
					_FILLRGN_9,
					_FILLRGN_10,
					_FILLRGN_11,
					_FILLRGN_12,
					DD,
					DD1,
					WD,
					_FILLRGN_13,
					_FILLRGN_14,
					AA1,
					AA2,
					AA3,
					AA4,
					AA5,
					AA6,
					AA7,
					AA8,
					AA9,
					AA10,
					AA11,
					AA12,
					AA13,
					AA14,
					AA15,
					AA16
				}
			, "");

		}
		# endregion


		/// <summary>
		/// Fixed long name, the same whatever the parameter values.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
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
