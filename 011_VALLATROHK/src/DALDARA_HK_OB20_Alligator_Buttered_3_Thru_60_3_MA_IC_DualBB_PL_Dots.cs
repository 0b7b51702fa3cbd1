			/*
			 * Builds a chart overlay from price data in one Run call: two typical-price bands with
			 * standard-deviation envelopes, Tenkan/Kijun/Senkou lines with shaded clouds,
			 * short-average ribbons, and a family of coloured bar series. The DALDARA parameter
			 * picks what colours the bars: values 1 to 20 compare the close with three of
			 * twenty-two displaced Butterworth-filtered lines, 21 with the last two short
			 * averages, and 22 with Tenkan and Kijun. Each colour is also split by whether the
			 * close rose or fell, so for any bar and DALDARA value at most one bar series is
			 * non-NaN. Run builds every series top to bottom from the parameter fields and returns
			 * the drawable ones in a single FormulaPackage.
			 */
			using System;
			using JalveVel.Edge;
			using JalveVel.Edge.Scripting;
			using JalveVel.Edge.Scripting.DataProvider;
			namespace VALLATRO.HK {
			[UserCategory("HK")]
			public class DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_3_MA_IC_DualBB_PL_Dots : FormulaBase {
				/// <summary>
				/// Registers the nine tunable inputs by name. In every entry the first number lies
				/// between the second and third, for example DALDARA 1 between 0 and 22. That range
				/// covers the selector values 1 to 22 used in Run, and a DALDARA of 0 matches no
				/// branch, so every coloured bar series is NaN.
				/// </summary>
				public DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_3_MA_IC_DualBB_PL_Dots()
				: base() {
					AddParam("BBN1", "20", "10", "100", "",FormulaParamType.Double);
					AddParam("Pz1", "1", ".8", "3", "",FormulaParamType.Double);
					AddParam("Pz2", "2", "1.8", "4", "",FormulaParamType.Double);
					AddParam("Displace", "3", "0", "100", "",FormulaParamType.Double);
					AddParam("TenkanPeriod", "9", "0", "100", "",FormulaParamType.Double);
					AddParam("KijunPeriod", "26", "0", "100", "",FormulaParamType.Double);
					AddParam("Chikou_Plt", "0", "0", "1", "",FormulaParamType.Double);
					// Only the whole values 1 to 22 select anything in Run, because each test is
					// an exact equality such as DALDARA == 7; a value like 7.5 colours no bars.
					AddParam("DALDARA", "1", "0", "22", "",FormulaParamType.Double);
					AddParam("BBN2", "60", "20", "100", "",FormulaParamType.Double);
				}
				/// <summary>
				/// These fields carry the parameter names in upper case and are the only inputs Run
				/// reads besides price data; nothing in this class assigns them.
				/// </summary>
				public double BBN1, PZ1, PZ2, DISPLACE, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA, BBN2;
				/// <summary>
				/// Each series is built once as a whole-history expression, so later lines can
				/// freely combine earlier ones, for example PLmx from DD and DD1.
				/// </summary>
				public override FormulaPackage Run(IDataProvider DP) {
					this.DataProvider = DP;
					// MID1 is the BBN1-bar average of the typical price (H + L + C) / 3, shifted
					// back one bar. The STDP term on the next two lines is not shifted, so the
					// band width comes from the current bar while its centre comes from the
					// previous one. Example: MID1 100, STDP 1.5, PZ2 2 gives HL1 103 and LL1 97.
					var MID1 = REF((MA((H + L + C) / 3, BBN1)), 1 ); MID1.Name = "MID1";MID1.SetAttrs("Width3,ColorBrown");
					var HL1 = MID1 + PZ2 * (STDP(CLOSE, BBN1)); HL1.Name = "HL1";HL1.SetAttrs("Width2,ColorDarkOrange");
					var LL1 = MID1 - PZ2 * (STDP(CLOSE, BBN1)); LL1.Name = "LL1";LL1.SetAttrs("Width2,ColorDarkOrange");
					// The second band set uses BBN2 bars and draws two envelopes around MID2, an
					// inner one at PZ1 deviations and an outer one at PZ2. Example: MID2 100, STDP
					// 2, PZ1 1, PZ2 2 gives HL2 102, HL22 104, LL2 98, LL22 96.
					var MID2 = REF((MA((H + L + C) / 3, BBN2)), 1 ); MID2.Name = "MID2";MID2.SetAttrs("Width3,ColorBlue");
					var HL2 = MID2 + PZ1 * (STDP(CLOSE, BBN2)); HL2.Name = "HL2";HL2.SetAttrs("Width2,ColorBlack");
					var LL2 = MID2 - PZ1 * (STDP(CLOSE, BBN2)); LL2.Name = "LL2";LL2.SetAttrs("Width2,ColorBlack");
					var HL22 = MID2 + PZ2 * (STDP(CLOSE, BBN2)); HL22.Name = "HL22";HL22.SetAttrs("Width2,ColorBlack");
					var LL22 = MID2 - PZ2 * (STDP(CLOSE, BBN2)); LL22.Name = "LL22";LL22.SetAttrs("Width2,ColorBlack");
					SETTEXTVISIBLE(MID1, false);
					SETTEXTVISIBLE(HL1, false);
					SETTEXTVISIBLE(LL1, false);
					SETTEXTVISIBLE(MID2, false);
					SETTEXTVISIBLE(HL2, false);
					SETTEXTVISIBLE(LL2, false);
					SETTEXTVISIBLE(HL22, false);
					SETTEXTVISIBLE(LL22, false);
					// These two fills shade only where the short band pokes outside the long
					// band's outer envelope: above it when HL1 > HL22, below it when LL1 < LL22.
					// On bars where the short band stays inside, nothing is shaded.
					var FILLLL1 = FILLRGN((HL1 > HL22), HL1, HL22); FILLLL1.SetAttrs("Brush#45A9A9A9");
					var FILLLL2 = FILLRGN((LL1 < LL22), LL1, LL22); FILLLL2.SetAttrs("Brush#45A9A9A9");
					// Tenkan and Kijun are midpoints of the highest high and lowest low over their
					// periods. Example: a 9-bar high of 110 and low of 100 give Tenkan 105.
					var Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name = "Tenkan";Tenkan.SetAttrs("ColorCyan");
					var Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name = "Kijun";Kijun.SetAttrs("ColorMagenta");
					// When CHIKOU_PLT is 0 the whole series is NaN and draws nothing. Otherwise it
					// is the close shifted by -KIJUNPERIOD, the opposite direction of the positive
					// offsets used elsewhere.
					var Chikou = IF(CHIKOU_PLT==0, NaN, REF(C,-KIJUNPERIOD)); Chikou.Name = "Chikou";Chikou.SetAttrs("ColorBlack");
					// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They
					// feed the fills below and the DALDARA 22 split.
					var MnTK= MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
					var MxTK= MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
					var BLTK= (Tenkan>=Kijun) ; BLTK.Name = "BLTK";
					var BRTK= (Tenkan < Kijun) ; BRTK.Name = "BRTK";
					// REF with KIJUNPERIOD shows on each bar the value computed KIJUNPERIOD bars
					// earlier. SenkouB's window is twice KIJUNPERIOD, so the default 26 gives a
					// 52-bar high/low midpoint.
					var SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name = "SenkouA";SenkouA.SetAttrs("colorBlue");
					var SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD) ; SenkouB.Name = "SenkouB";SenkouB.SetAttrs("Colorred");
					// MnSAB and MxSAB bound the cloud between SenkouA and SenkouB, and the fills
					// on the next lines compare the Tenkan/Kijun pair against these bounds.
					var MnSAB = MIN(SenkouA,SenkouB) ; MnSAB.Name = "MnSAB";
					var MxSAB = MAX(SenkouA,SenkouB) ; MxSAB.Name = "MxSAB";
					var BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
					var BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
					// BRTK1 shades only where both Tenkan and Kijun are above the whole cloud
					// (MnTK > MxSAB). BLSAB1 shades only where both are below it (MxTK < MnSAB).
					// Where the pair straddles or touches the cloud, neither is shaded.
					var BRTK1 = FILLRGN((MnTK>MxSAB), (MnTK), (MxSAB)); BRTK1.SetAttrs("Brush#307FFF00");var BLSAB1 = FILLRGN((MxTK<MnSAB), (MxTK), (MnSAB)); BLSAB1.SetAttrs("Brush#30F4A460");
					// Each pair of fills uses strict opposite conditions, so one colour shows
					// depending on which line is on top. When the two lines are equal, neither
					// fill draws on that bar.
					var BLSAB2 = FILLRGN((SenkouA>SenkouB), SenkouA, SenkouB); BLSAB2.SetAttrs("Brush#300000FF");var BRSAB2 = FILLRGN((SenkouB>SenkouA), SenkouA, SenkouB); BRSAB2.SetAttrs("Brush#30FF0000");
					var BLTK2 = FILLRGN((Tenkan>Kijun), Tenkan, Kijun); BLTK2.SetAttrs("Brush#3500FFFF");var BRTK2 = FILLRGN((Kijun>Tenkan), Tenkan, Kijun); BRTK2.SetAttrs("Brush#30FF00FF");
					SETTEXTVISIBLE(Tenkan, false);
					SETTEXTVISIBLE(Kijun, false);
					SETTEXTVISIBLE(Chikou, false);
					SETTEXTVISIBLE(SenkouA, false);
					SETTEXTVISIBLE(SenkouB, false);
					// DD is a 3-bar average of the typical price delayed one bar. DD1 delays it
					// one more bar. PLmx and PLmn therefore span the last two DD values, and DALDARA
					// 21 uses them as its band.
					var DD = REF((MA((H + L + C) / 3, 3)), 1 ); DD.Name = "DD";DD.SetAttrs("Width2,ColorDarkGreen");
					// DD1 is DD shifted one more bar, so DD > DD1 means the short average rose
					// from the previous bar.
					var DD1 = REF((DD), 1 ); DD1.Name = "DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
					// WD is a 15-bar typical-price average shifted one bar. It is only drawn and
					// is not used in any bar condition.
					var WD = REF((MA((H + L + C) / 3, 15)), 1 ); WD.Name = "WD";WD.SetAttrs("Width3,ColorRed");
					var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
					var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
					SETTEXTVISIBLE(DD, false);
					SETTEXTVISIBLE(DD1, false);
					SETTEXTVISIBLE(WD, false);
					// FILLONE shades the DD/DD1 ribbon on rising bars and FILLTWO on falling ones.
					// Flat bars, where DD equals DD1, get neither.
					var FILLONE = FILLRGN((DD > DD1), DD, DD1); FILLONE.SetAttrs("Brush#5000FF00");
					var FILLTWO = FILLRGN((DD < DD1), DD, DD1); FILLTWO.SetAttrs("Brush#80008000");
					var Butt1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3), DISPLACE); Butt1.Name = "Butt1";var Butt2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6), DISPLACE); Butt2.Name = "Butt2";var Butt3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9), DISPLACE); Butt3.Name = "Butt3";var Butt4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12), DISPLACE); Butt4.Name = "Butt4";var Butt5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15), DISPLACE); Butt5.Name = "Butt5";var Butt6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18), DISPLACE); Butt6.Name = "Butt6";var Butt7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21), DISPLACE); Butt7.Name = "Butt7";var Butt8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24), DISPLACE); Butt8.Name = "Butt8";var Butt9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27), DISPLACE); Butt9.Name = "Butt9";var Butt10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30), DISPLACE); Butt10.Name = "Butt10";var Butt11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33), DISPLACE); Butt11.Name = "Butt11";var Butt12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36), DISPLACE); Butt12.Name = "Butt12";var Butt13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39), DISPLACE); Butt13.Name = "Butt13";var Butt14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42), DISPLACE); Butt14.Name = "Butt14";var Butt15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45), DISPLACE); Butt15.Name = "Butt15";var Butt16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48), DISPLACE); Butt16.Name = "Butt16";var Butt17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51), DISPLACE); Butt17.Name = "Butt17";var Butt18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54), DISPLACE); Butt18.Name = "Butt18";var Butt19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57), DISPLACE); Butt19.Name = "Butt19";var Butt20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60), DISPLACE); Butt20.Name = "Butt20";var Butt21 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 63), DISPLACE); Butt21.Name = "Butt21";var Butt22 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 66), DISPLACE); Butt22.Name = "Butt22";	var CP2a = IF (CLOSE>=MAX(Butt1, MAX(Butt2, Butt3)), 1, IF (CLOSE <=MIN(Butt1, MIN(Butt2, Butt3)), 3, 2)) ; CP2a.Name = "CP2a";
					// Each following code slides the window up by one filter: the Nth code uses
					// ButtN to Butt(N+2). This gives twenty codes over twenty-two filters, and
					// CP2t uses Butt20 to Butt22.
					var CP2b = IF (CLOSE>=MAX(Butt2, MAX(Butt3, Butt4)), 1, IF (CLOSE <=MIN(Butt2, MIN(Butt3, Butt4)), 3, 2)) ; CP2b.Name = "CP2b";
					var CP2c = IF (CLOSE>=MAX(Butt3, MAX(Butt4, Butt5)), 1, IF (CLOSE <=MIN(Butt3, MIN(Butt4, Butt5)), 3, 2)) ; CP2c.Name = "CP2c";
					var CP2d = IF (CLOSE>=MAX(Butt4, MAX(Butt5, Butt6)), 1, IF (CLOSE <=MIN(Butt4, MIN(Butt5, Butt6)), 3, 2)) ; CP2d.Name = "CP2d";
					var CP2e = IF (CLOSE>=MAX(Butt5, MAX(Butt6, Butt7)), 1, IF (CLOSE <=MIN(Butt5, MIN(Butt6, Butt7)), 3, 2)) ; CP2e.Name = "CP2e";
					var CP2f = IF (CLOSE>=MAX(Butt6, MAX(Butt7, Butt8)), 1, IF (CLOSE <=MIN(Butt6, MIN(Butt7, Butt8)), 3, 2)) ; CP2f.Name = "CP2f";
					var CP2g = IF (CLOSE>=MAX(Butt7, MAX(Butt8, Butt9)), 1, IF (CLOSE <=MIN(Butt7, MIN(Butt8, Butt9)), 3, 2)) ; CP2g.Name = "CP2g";
					var CP2h = IF (CLOSE>=MAX(Butt8, MAX(Butt9, Butt10)), 1, IF (CLOSE <=MIN(Butt8, MIN(Butt9, Butt10)), 3, 2)) ; CP2h.Name = "CP2h";
					var CP2i = IF (CLOSE>=MAX(Butt9, MAX(Butt10, Butt11)), 1, IF (CLOSE <=MIN(Butt9, MIN(Butt10, Butt11)), 3, 2)) ; CP2i.Name = "CP2i";
					var CP2j = IF (CLOSE>=MAX(Butt10, MAX(Butt11, Butt12)), 1, IF (CLOSE <=MIN(Butt10, MIN(Butt11, Butt12)), 3, 2)) ; CP2j.Name = "CP2j";
					var CP2k = IF (CLOSE>=MAX(Butt11, MAX(Butt12, Butt13)), 1, IF (CLOSE <=MIN(Butt11, MIN(Butt12, Butt13)), 3, 2)) ; CP2k.Name = "CP2k";
					var CP2l = IF (CLOSE>=MAX(Butt12, MAX(Butt13, Butt14)), 1, IF (CLOSE <=MIN(Butt12, MIN(Butt13, Butt14)), 3, 2)) ; CP2l.Name = "CP2l";
					var CP2m = IF (CLOSE>=MAX(Butt13, MAX(Butt14, Butt15)), 1, IF (CLOSE <=MIN(Butt13, MIN(Butt14, Butt15)), 3, 2)) ; CP2m.Name = "CP2m";
					var CP2n = IF (CLOSE>=MAX(Butt14, MAX(Butt15, Butt16)), 1, IF (CLOSE <=MIN(Butt14, MIN(Butt15, Butt16)), 3, 2)) ; CP2n.Name = "CP2n";
					var CP2o = IF (CLOSE>=MAX(Butt15, MAX(Butt16, Butt17)), 1, IF (CLOSE <=MIN(Butt15, MIN(Butt16, Butt17)), 3, 2)) ; CP2o.Name = "CP2o";
					var CP2p = IF (CLOSE>=MAX(Butt16, MAX(Butt17, Butt18)), 1, IF (CLOSE <=MIN(Butt16, MIN(Butt17, Butt18)), 3, 2)) ; CP2p.Name = "CP2p";
					var CP2q = IF (CLOSE>=MAX(Butt17, MAX(Butt18, Butt19)), 1, IF (CLOSE <=MIN(Butt17, MIN(Butt18, Butt19)), 3, 2)) ; CP2q.Name = "CP2q";
					var CP2r = IF (CLOSE>=MAX(Butt18, MAX(Butt19, Butt20)), 1, IF (CLOSE <=MIN(Butt18, MIN(Butt19, Butt20)), 3, 2)) ; CP2r.Name = "CP2r";
					var CP2s = IF (CLOSE>=MAX(Butt19, MAX(Butt20, Butt21)), 1, IF (CLOSE <=MIN(Butt19, MIN(Butt20, Butt21)), 3, 2)) ; CP2s.Name = "CP2s";
					var CP2t = IF (CLOSE>=MAX(Butt20, MAX(Butt21, Butt22)), 1, IF (CLOSE <=MIN(Butt20, MIN(Butt21, Butt22)), 3, 2)) ; CP2t.Name = "CP2t";
					// AA counts an unchanged close as up, and AA12 is its strict complement. On
					// any bar with a prior close exactly one of them holds, which keeps each
					// up/down pair of bar series from drawing together.
					var AA = CLOSE >= (REF(CLOSE, 1)) ; AA.Name = "Closeup";var AA12 = CLOSE < (REF(CLOSE, 1)) ; AA12.Name = "CloseDn";
					// DALDARA values 1 to 20 select CP2a to CP2t in order, so DALDARA 1 uses Butt1 to
					// Butt3 and DALDARA 20 uses Butt20 to Butt22. At most one branch can match for a
					// given DALDARA, and any DALDARA outside 1 to 20 yields NaN here. A NaN bar draws
					// nothing for this series.
					var AA1 = IF(DALDARA == 1 & CP2a == 3 & AA,STOCK, IF(DALDARA == 2 & CP2b == 3 & AA,STOCK, IF(DALDARA == 3 & CP2c == 3 & AA,STOCK, IF(DALDARA == 4 & CP2d == 3 & AA,STOCK, IF(DALDARA == 5 & CP2e == 3 & AA,STOCK, IF(DALDARA == 6 & CP2f == 3 & AA,STOCK, IF(DALDARA == 7 & CP2g == 3 & AA,STOCK, IF(DALDARA == 8 & CP2h == 3 & AA,STOCK, IF(DALDARA == 9 & CP2i == 3 & AA,STOCK, IF(DALDARA == 10 & CP2j == 3 & AA,STOCK, IF(DALDARA == 11 & CP2k == 3 & AA,STOCK, IF(DALDARA == 12 & CP2l == 3 & AA,STOCK, IF(DALDARA == 13 & CP2m == 3 & AA,STOCK, IF(DALDARA == 14 & CP2n == 3 & AA,STOCK, IF(DALDARA == 15 & CP2o == 3 & AA,STOCK, IF(DALDARA == 16 & CP2p == 3 & AA,STOCK, IF(DALDARA == 17 & CP2q == 3 & AA,STOCK, IF(DALDARA == 18 & CP2r == 3 & AA,STOCK, IF(DALDARA == 19 & CP2s == 3 & AA,STOCK, IF(DALDARA == 20 & CP2t == 3 & AA,STOCK, NaN))))))))))))))))))));AA1.Name = "AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
					// The six series for DALDARA 1 to 20 pair off by code: 3 is dark red, 2 is
					// gold, 1 is blue. Within a pair, the up-close series has a white brush and
					// the down-close series is brushed in the pair's colour. The displayed Name no
					// longer matches the variable from here on; this one is named AA2.
					var AA3 = IF(DALDARA == 1 & CP2a == 3 & AA12,STOCK, IF(DALDARA == 2 & CP2b == 3 & AA12,STOCK, IF(DALDARA == 3 & CP2c == 3 & AA12,STOCK, IF(DALDARA == 4 & CP2d == 3 & AA12,STOCK, IF(DALDARA == 5 & CP2e == 3 & AA12,STOCK, IF(DALDARA == 6 & CP2f == 3 & AA12,STOCK, IF(DALDARA == 7 & CP2g == 3 & AA12,STOCK, IF(DALDARA == 8 & CP2h == 3 & AA12,STOCK, IF(DALDARA == 9 & CP2i == 3 & AA12,STOCK, IF(DALDARA == 10 & CP2j == 3 & AA12,STOCK, IF(DALDARA == 11 & CP2k == 3 & AA12,STOCK, IF(DALDARA == 12 & CP2l == 3 & AA12,STOCK, IF(DALDARA == 13 & CP2m == 3 & AA12,STOCK, IF(DALDARA == 14 & CP2n == 3 & AA12,STOCK, IF(DALDARA == 15 & CP2o == 3 & AA12,STOCK, IF(DALDARA == 16 & CP2p == 3 & AA12,STOCK, IF(DALDARA == 17 & CP2q == 3 & AA12,STOCK, IF(DALDARA == 18 & CP2r == 3 & AA12,STOCK, IF(DALDARA == 19 & CP2s == 3 & AA12,STOCK, IF(DALDARA == 20 & CP2t == 3 & AA12,STOCK, NaN))))))))))))))))))));AA3.Name = "AA2";AA3.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
					// Same chain as above, but matching code 2, meaning the close sits between the
					// lowest and highest of its three filter lines; this series is named AA3.
					var AA5 = IF(DALDARA == 1 & CP2a == 2 & AA,STOCK, IF(DALDARA == 2 & CP2b == 2 & AA,STOCK, IF(DALDARA == 3 & CP2c == 2 & AA,STOCK, IF(DALDARA == 4 & CP2d == 2 & AA,STOCK, IF(DALDARA == 5 & CP2e == 2 & AA,STOCK, IF(DALDARA == 6 & CP2f == 2 & AA,STOCK, IF(DALDARA == 7 & CP2g == 2 & AA,STOCK, IF(DALDARA == 8 & CP2h == 2 & AA,STOCK, IF(DALDARA == 9 & CP2i == 2 & AA,STOCK, IF(DALDARA == 10 & CP2j == 2 & AA,STOCK, IF(DALDARA == 11 & CP2k == 2 & AA,STOCK, IF(DALDARA == 12 & CP2l == 2 & AA,STOCK, IF(DALDARA == 13 & CP2m == 2 & AA,STOCK, IF(DALDARA == 14 & CP2n == 2 & AA,STOCK, IF(DALDARA == 15 & CP2o == 2 & AA,STOCK, IF(DALDARA == 16 & CP2p == 2 & AA,STOCK, IF(DALDARA == 17 & CP2q == 2 & AA,STOCK, IF(DALDARA == 18 & CP2r == 2 & AA,STOCK, IF(DALDARA == 19 & CP2s == 2 & AA,STOCK, IF(DALDARA == 20 & CP2t == 2 & AA,STOCK, NaN))))))))))))))))))));AA5.Name = "AA3";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
					var AA6 = IF(DALDARA == 1 & CP2a == 2 & AA12,STOCK, IF(DALDARA == 2 & CP2b == 2 & AA12,STOCK, IF(DALDARA == 3 & CP2c == 2 & AA12,STOCK, IF(DALDARA == 4 & CP2d == 2 & AA12,STOCK, IF(DALDARA == 5 & CP2e == 2 & AA12,STOCK, IF(DALDARA == 6 & CP2f == 2 & AA12,STOCK, IF(DALDARA == 7 & CP2g == 2 & AA12,STOCK, IF(DALDARA == 8 & CP2h == 2 & AA12,STOCK, IF(DALDARA == 9 & CP2i == 2 & AA12,STOCK, IF(DALDARA == 10 & CP2j == 2 & AA12,STOCK, IF(DALDARA == 11 & CP2k == 2 & AA12,STOCK, IF(DALDARA == 12 & CP2l == 2 & AA12,STOCK, IF(DALDARA == 13 & CP2m == 2 & AA12,STOCK, IF(DALDARA == 14 & CP2n == 2 & AA12,STOCK, IF(DALDARA == 15 & CP2o == 2 & AA12,STOCK, IF(DALDARA == 16 & CP2p == 2 & AA12,STOCK, IF(DALDARA == 17 & CP2q == 2 & AA12,STOCK, IF(DALDARA == 18 & CP2r == 2 & AA12,STOCK, IF(DALDARA == 19 & CP2s == 2 & AA12,STOCK, IF(DALDARA == 20 & CP2t == 2 & AA12,STOCK, NaN))))))))))))))))))));AA6.Name = "AA4";AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
					// Code 1 means the close is at or above all three selected filter lines; up
					// closes go to AA7, named AA5, and down closes to AA8, named AA6.
					var AA7 = IF(DALDARA == 1 & CP2a == 1 & AA,STOCK, IF(DALDARA == 2 & CP2b == 1 & AA,STOCK, IF(DALDARA == 3 & CP2c == 1 & AA,STOCK, IF(DALDARA == 4 & CP2d == 1 & AA,STOCK, IF(DALDARA == 5 & CP2e == 1 & AA,STOCK, IF(DALDARA == 6 & CP2f == 1 & AA,STOCK, IF(DALDARA == 7 & CP2g == 1 & AA,STOCK, IF(DALDARA == 8 & CP2h == 1 & AA,STOCK, IF(DALDARA == 9 & CP2i == 1 & AA,STOCK, IF(DALDARA == 10 & CP2j == 1 & AA,STOCK, IF(DALDARA == 11 & CP2k == 1 & AA,STOCK, IF(DALDARA == 12 & CP2l == 1 & AA,STOCK, IF(DALDARA == 13 & CP2m == 1 & AA,STOCK, IF(DALDARA == 14 & CP2n == 1 & AA,STOCK, IF(DALDARA == 15 & CP2o == 1 & AA,STOCK, IF(DALDARA == 16 & CP2p == 1 & AA,STOCK, IF(DALDARA == 17 & CP2q == 1 & AA,STOCK, IF(DALDARA == 18 & CP2r == 1 & AA,STOCK, IF(DALDARA == 19 & CP2s == 1 & AA,STOCK, IF(DALDARA == 20 & CP2t == 1 & AA,STOCK, NaN))))))))))))))))))));AA7.Name = "AA5";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
					var AA8 = IF(DALDARA == 1 & CP2a == 1 & AA12,STOCK, IF(DALDARA == 2 & CP2b == 1 & AA12,STOCK, IF(DALDARA == 3 & CP2c == 1 & AA12,STOCK, IF(DALDARA == 4 & CP2d == 1 & AA12,STOCK, IF(DALDARA == 5 & CP2e == 1 & AA12,STOCK, IF(DALDARA == 6 & CP2f == 1 & AA12,STOCK, IF(DALDARA == 7 & CP2g == 1 & AA12,STOCK, IF(DALDARA == 8 & CP2h == 1 & AA12,STOCK, IF(DALDARA == 9 & CP2i == 1 & AA12,STOCK, IF(DALDARA == 10 & CP2j == 1 & AA12,STOCK, IF(DALDARA == 11 & CP2k == 1 & AA12,STOCK, IF(DALDARA == 12 & CP2l == 1 & AA12,STOCK, IF(DALDARA == 13 & CP2m == 1 & AA12,STOCK, IF(DALDARA == 14 & CP2n == 1 & AA12,STOCK, IF(DALDARA == 15 & CP2o == 1 & AA12,STOCK, IF(DALDARA == 16 & CP2p == 1 & AA12,STOCK, IF(DALDARA == 17 & CP2q == 1 & AA12,STOCK, IF(DALDARA == 18 & CP2r == 1 & AA12,STOCK, IF(DALDARA == 19 & CP2s == 1 & AA12,STOCK, IF(DALDARA == 20 & CP2t == 1 & AA12,STOCK, NaN))))))))))))))))))));AA8.Name = "AA6";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
					// DALDARA 21 compares the close with the two short averages DD and DD1 instead of
					// the filter lines. Below PLmn paints red, at or above PLmx paints blue, and
					// between (or on PLmn) paints gold.
					var AAA1 = IF(DALDARA == 21 & CLOSE < PLmn & AA,STOCK, NaN) ; AAA1.Name = "AA7";AAA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
					// Because PLmn never exceeds PLmx, the three conditions below PLmn, from PLmn
					// up to but not including PLmx, and at or above PLmx split every close into
					// exactly one zone. Example: DD 101, DD1 99 gives PLmn 99 and PLmx 101, so a
					// close of 98.5 is red, 100 is gold and 101 is blue. When DD equals DD1 the
					// gold zone is empty.
					var AAA2 = IF(DALDARA == 21 & CLOSE < PLmn & AA12,STOCK, NaN) ; AAA2.Name = "AA8";AAA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
					var AAA3 = IF(DALDARA == 21 & CLOSE >= PLmx & AA,STOCK, NaN) ; AAA3.Name = "AA9";AAA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
					var AAA4 = IF(DALDARA == 21 & CLOSE >= PLmx & AA12,STOCK, NaN) ; AAA4.Name = "AA10";AAA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
					// A close exactly on PLmn, below PLmx, is gold. The same rule exists for MnTK
					// under DALDARA 22.
					var AAA5 = IF(DALDARA == 21 & CLOSE >= PLmn & CLOSE < PLmx & AA,STOCK, NaN) ; AAA5.Name = "AA11";AAA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
					var AAA6 = IF(DALDARA == 21 & CLOSE >= PLmn & CLOSE < PLmx & AA12,STOCK, NaN) ; AAA6.Name = "AA12";AAA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
					// DALDARA 22 uses the same three-way split against the lower and upper of Tenkan
					// and Kijun.
					var AAA7 = IF(DALDARA == 22 & CLOSE < MnTK & AA,STOCK, NaN) ; AAA7.Name = "AA13";AAA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
					// The lower and upper bounds are now MnTK and MxTK. When Tenkan equals Kijun,
					// the gold zone is empty and every close is either red or blue.
					var AAA8 = IF(DALDARA == 22 & CLOSE < MnTK & AA12,STOCK, NaN) ; AAA8.Name = "AA14";AAA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
					var AAA9 = IF(DALDARA == 22 & CLOSE >= MxTK & AA,STOCK, NaN) ; AAA9.Name = "AA15";AAA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
					var AAA10 = IF(DALDARA == 22 & CLOSE >= MxTK & AA12,STOCK, NaN) ; AAA10.Name = "AA16";AAA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
					var AAA11 = IF(DALDARA == 22 & CLOSE >= MnTK & CLOSE < MxTK & AA,STOCK, NaN) ; AAA11.Name = "AA17";AAA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
					var AAA12 = IF(DALDARA == 22 & CLOSE >= MnTK & CLOSE < MxTK & AA12,STOCK, NaN) ; AAA12.Name = "AA18";AAA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
					// Every coloured bar series has its text display turned off, as the lines
					// above were.
					SETTEXTVISIBLE(AA1, false);
					SETTEXTVISIBLE(AA3, false);
					SETTEXTVISIBLE(AA5, false);
					SETTEXTVISIBLE(AA6, false);
					SETTEXTVISIBLE(AA7, false);
					SETTEXTVISIBLE(AA8, false);
					SETTEXTVISIBLE(AAA1, false);
					SETTEXTVISIBLE(AAA2, false);
					SETTEXTVISIBLE(AAA3, false);
					SETTEXTVISIBLE(AAA4, false);
					SETTEXTVISIBLE(AAA5, false);
					SETTEXTVISIBLE(AAA6, false);
					SETTEXTVISIBLE(AAA7, false);
					SETTEXTVISIBLE(AAA8, false);
					SETTEXTVISIBLE(AAA9, false);
					SETTEXTVISIBLE(AAA10, false);
					SETTEXTVISIBLE(AAA11, false);
					SETTEXTVISIBLE(AAA12, false);
					// Only series listed here are returned. The filters, the CP2 codes, AA/AA12,
					// MnTK/MxTK, MnSAB/MxSAB and PLmx/PLmn are computed but left out, so showing
					// one of them means adding it to this array.
					return new FormulaPackage(new FormulaData[]{MID1, HL1, LL1, MID2, HL2, LL2, HL22, LL22, FILLLL1, FILLLL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, BRTK1, BLSAB1, BLSAB2, BRSAB2, BLTK2, BRTK2, DD, DD1, WD, FILLONE, FILLTWO, AA1, AA3, AA5, AA6, AA7, AA8, AAA1, AAA2, AAA3, AAA4, AAA5, AAA6, AAA7, AAA8, AAA9, AAA10, AAA11, AAA12}, "");
				}public override string LongName {
				// The name returned here is "Clouds", which differs from the class name.
				get { return "Clouds"; }
				} public override string Description {
				get { return ""; }
				}}}
