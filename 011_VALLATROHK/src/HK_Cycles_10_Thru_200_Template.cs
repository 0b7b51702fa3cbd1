/*
 * Computes a family of multi-window stochastic oscillators from the bar data in a data provider
 * and returns them as one formula package. Run first builds twenty smoothed stochastics of the
 * close over windows of 10 to 200 bars. It then takes a second stochastic of each one over its own
 * window. These are blended into nineteen oscillators on a 0 to 100 scale, which differ only in
 * how many windows they include. Each oscillator then feeds a two-bar signal line, a 34-bar band,
 * and a set of coded state series from -2 to 2 that describe its level, direction, crossings and
 * band zone. The series are all local and built in one pass; the intermediate P, A and Con series
 * are not returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class placed under the "LANDERA" category. Run builds every series from the bars
	/// supplied by the data provider and returns them as one package.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Cycles_10_Thru_200_Template : FormulaBase
	{
		/// <summary>
		/// Needs no setup; all series are built inside Run from the provider it is given.
		/// </summary>
		public HK_Cycles_10_Thru_200_Template()
		{
		}
		/// <summary>
		/// Every line builds a whole series from series defined above it, so the order of the
		/// groups must be kept. P comes before A, A before the OST blends, and the blends before
		/// everything derived from them. DP is the only input, and nothing is kept on the instance
		/// apart from the base-class DataProvider. The Name assigned to each series is its label,
		/// and the returned package carries the series in the order of the array at the end.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, because the price series C, H and L and the
			// functions used below all belong to the base class, which is given the bars through
			// this property.
			base.DataProvider = DP;
			// P0 is a 10-bar stochastic of the close: close minus the lowest low, divided by the
			// highest high minus the lowest low, then smoothed by a 3-bar EMA. When the highest
			// high does not exceed the lowest low, the IF substitutes 1 as the divisor, which
			// avoids a division by zero and leaves the raw difference. Example: lowest low 90,
			// highest high 110 and close 105 give (105-90)/20 = 0.75 before smoothing. For bars
			// whose close lies within their low and high, the unsmoothed ratio stays between 0 and
			// 1.
			FormulaData p0 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3);
			p0.Name = "P0";
			// The same formula repeats for windows 20, 30 and so on in steps of 10 up to 200. The
			// variable names p11, p21 … p183, p192 do not follow the window, but the Name values
			// P1 to P19 do, so match series by window length when editing.
			FormulaData p11 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3);
			p11.Name = "P1";
			FormulaData p21 = EMA((C - LLV(L, 30)) / IF(HHV(H, 30) > LLV(L, 30), HHV(H, 30) - LLV(L, 30), (FormulaData)1), 3);
			p21.Name = "P2";
			FormulaData p31 = EMA((C - LLV(L, 40)) / IF(HHV(H, 40) > LLV(L, 40), HHV(H, 40) - LLV(L, 40), (FormulaData)1), 3);
			p31.Name = "P3";
			FormulaData p41 = EMA((C - LLV(L, 50)) / IF(HHV(H, 50) > LLV(L, 50), HHV(H, 50) - LLV(L, 50), (FormulaData)1), 3);
			p41.Name = "P4";
			FormulaData p51 = EMA((C - LLV(L, 60)) / IF(HHV(H, 60) > LLV(L, 60), HHV(H, 60) - LLV(L, 60), (FormulaData)1), 3);
			p51.Name = "P5";
			FormulaData p61 = EMA((C - LLV(L, 70)) / IF(HHV(H, 70) > LLV(L, 70), HHV(H, 70) - LLV(L, 70), (FormulaData)1), 3);
			p61.Name = "P6";
			FormulaData p71 = EMA((C - LLV(L, 80)) / IF(HHV(H, 80) > LLV(L, 80), HHV(H, 80) - LLV(L, 80), (FormulaData)1), 3);
			p71.Name = "P7";
			FormulaData p81 = EMA((C - LLV(L, 90)) / IF(HHV(H, 90) > LLV(L, 90), HHV(H, 90) - LLV(L, 90), (FormulaData)1), 3);
			p81.Name = "P8";
			FormulaData p91 = EMA((C - LLV(L, 100)) / IF(HHV(H, 100) > LLV(L, 100), HHV(H, 100) - LLV(L, 100), (FormulaData)1), 3);
			p91.Name = "P9";
			FormulaData p101 = EMA((C - LLV(L, 110)) / IF(HHV(H, 110) > LLV(L, 110), HHV(H, 110) - LLV(L, 110), (FormulaData)1), 3);
			p101.Name = "P10";
			FormulaData p111 = EMA((C - LLV(L, 120)) / IF(HHV(H, 120) > LLV(L, 120), HHV(H, 120) - LLV(L, 120), (FormulaData)1), 3);
			p111.Name = "P11";
			FormulaData p121 = EMA((C - LLV(L, 130)) / IF(HHV(H, 130) > LLV(L, 130), HHV(H, 130) - LLV(L, 130), (FormulaData)1), 3);
			p121.Name = "P12";
			FormulaData p131 = EMA((C - LLV(L, 140)) / IF(HHV(H, 140) > LLV(L, 140), HHV(H, 140) - LLV(L, 140), (FormulaData)1), 3);
			p131.Name = "P13";
			FormulaData p141 = EMA((C - LLV(L, 150)) / IF(HHV(H, 150) > LLV(L, 150), HHV(H, 150) - LLV(L, 150), (FormulaData)1), 3);
			p141.Name = "P14";
			FormulaData p151 = EMA((C - LLV(L, 160)) / IF(HHV(H, 160) > LLV(L, 160), HHV(H, 160) - LLV(L, 160), (FormulaData)1), 3);
			p151.Name = "P15";
			FormulaData p161 = EMA((C - LLV(L, 170)) / IF(HHV(H, 170) > LLV(L, 170), HHV(H, 170) - LLV(L, 170), (FormulaData)1), 3);
			p161.Name = "P16";
			FormulaData p171 = EMA((C - LLV(L, 180)) / IF(HHV(H, 180) > LLV(L, 180), HHV(H, 180) - LLV(L, 180), (FormulaData)1), 3);
			p171.Name = "P17";
			FormulaData p183 = EMA((C - LLV(L, 190)) / IF(HHV(H, 190) > LLV(L, 190), HHV(H, 190) - LLV(L, 190), (FormulaData)1), 3);
			p183.Name = "P18";
			// The 200-bar window is the slowest input, and its A series gets the largest weight in
			// the widest blend below.
			FormulaData p192 = EMA((C - LLV(L, 200)) / IF(HHV(H, 200) > LLV(L, 200), HHV(H, 200) - LLV(L, 200), (FormulaData)1), 3);
			p192.Name = "P19";
			// A0 applies the stochastic again, to P0 itself over the same 10-bar window, and
			// smooths it with a 3-bar EMA, so it measures where P0 sits within its own recent
			// range. Example: P0 with a lowest value of 0.2, a highest of 0.8 and a current value
			// of 0.65 gives (0.65-0.2)/0.6 = 0.75. LLV and HHV include the current value, so
			// whenever the range is nonzero the ratio lies between 0 and 1.
			FormulaData a0 = EMA((p0 - LLV(p0, 10)) / (HHV(p0, 10) - LLV(p0, 10)), 3);
			a0.Name = "A0";
			FormulaData a1 = EMA((p11 - LLV(p11, 20)) / (HHV(p11, 20) - LLV(p11, 20)), 3);
			a1.Name = "A1";
			FormulaData a2 = EMA((p21 - LLV(p21, 30)) / (HHV(p21, 30) - LLV(p21, 30)), 3);
			a2.Name = "A2";
			FormulaData a3 = EMA((p31 - LLV(p31, 40)) / (HHV(p31, 40) - LLV(p31, 40)), 3);
			a3.Name = "A3";
			FormulaData a4 = EMA((p41 - LLV(p41, 50)) / (HHV(p41, 50) - LLV(p41, 50)), 3);
			a4.Name = "A4";
			FormulaData a5 = EMA((p51 - LLV(p51, 60)) / (HHV(p51, 60) - LLV(p51, 60)), 3);
			a5.Name = "A5";
			FormulaData a6 = EMA((p61 - LLV(p61, 70)) / (HHV(p61, 70) - LLV(p61, 70)), 3);
			a6.Name = "A6";
			FormulaData a7 = EMA((p71 - LLV(p71, 80)) / (HHV(p71, 80) - LLV(p71, 80)), 3);
			a7.Name = "A7";
			FormulaData a8 = EMA((p81 - LLV(p81, 90)) / (HHV(p81, 90) - LLV(p81, 90)), 3);
			a8.Name = "A8";
			FormulaData a9 = EMA((p91 - LLV(p91, 100)) / (HHV(p91, 100) - LLV(p91, 100)), 3);
			a9.Name = "A9";
			FormulaData a10 = EMA((p101 - LLV(p101, 110)) / (HHV(p101, 110) - LLV(p101, 110)), 3);
			a10.Name = "A10";
			FormulaData a11 = EMA((p111 - LLV(p111, 120)) / (HHV(p111, 120) - LLV(p111, 120)), 3);
			a11.Name = "A11";
			FormulaData a12 = EMA((p121 - LLV(p121, 130)) / (HHV(p121, 130) - LLV(p121, 130)), 3);
			a12.Name = "A12";
			FormulaData a13 = EMA((p131 - LLV(p131, 140)) / (HHV(p131, 140) - LLV(p131, 140)), 3);
			a13.Name = "A13";
			FormulaData a14 = EMA((p141 - LLV(p141, 150)) / (HHV(p141, 150) - LLV(p141, 150)), 3);
			a14.Name = "A14";
			FormulaData a15 = EMA((p151 - LLV(p151, 160)) / (HHV(p151, 160) - LLV(p151, 160)), 3);
			a15.Name = "A15";
			FormulaData a16 = EMA((p161 - LLV(p161, 170)) / (HHV(p161, 170) - LLV(p161, 170)), 3);
			a16.Name = "A16";
			FormulaData a17 = EMA((p171 - LLV(p171, 180)) / (HHV(p171, 180) - LLV(p171, 180)), 3);
			a17.Name = "A17";
			FormulaData a18 = EMA((p183 - LLV(p183, 190)) / (HHV(p183, 190) - LLV(p183, 190)), 3);
			a18.Name = "A18";
			// Each A series uses exactly the window of its P series (A19 on P19 over 200 bars), so
			// keep the pairs matched if a window length changes.
			FormulaData a19 = EMA((p192 - LLV(p192, 200)) / (HHV(p192, 200) - LLV(p192, 200)), 3);
			a19.Name = "A19";
			// OSTa blends all twenty A series with linear weights 1 to 20, so longer windows count
			// more. It divides by 210, the sum 1+2+…+20, which makes the result a weighted mean.
			// Two nested 2-bar moving averages smooth it, and the factor 100 rescales it. Example:
			// if every A equals 0.5, the weighted sum is 105, dividing by 210 gives 0.5, and the
			// output is 50, the threshold the Con series test against.
			FormulaData oSTa = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15 + a15 * 16 + a16 * 17 + a17 * 18 + a18 * 19 + a19 * 20) / 210, 2), 2) * 100;
			oSTa.Name = "OSTa";
			// Each following blend drops the longest remaining window and divides by the new
			// weight total n(n+1)/2. OSTb uses A0 to A18 with 190 = 19·20/2, OSTc uses A0 to A17
			// with 171, and so on. If a weight or a term changes, the divisor must change with it,
			// or the output leaves the 0 to 100 scale.
			FormulaData oSTb = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15 + a15 * 16 + a16 * 17 + a17 * 18 + a18 * 19) / 190, 2), 2) * 100;
			oSTb.Name = "OSTb";
			FormulaData oSTc = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15 + a15 * 16 + a16 * 17 + a17 * 18) / 171, 2), 2) * 100;
			oSTc.Name = "OSTc";
			FormulaData oSTd = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15 + a15 * 16 + a16 * 17) / 153, 2), 2) * 100;
			oSTd.Name = "OSTd";
			FormulaData oSTe = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15 + a15 * 16) / 136, 2), 2) * 100;
			oSTe.Name = "OSTe";
			FormulaData oSTf = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15) / 120, 2), 2) * 100;
			oSTf.Name = "OSTf";
			FormulaData oSTg = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14) / 105, 2), 2) * 100;
			oSTg.Name = "OSTg";
			FormulaData oSTh = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13) / 91, 2), 2) * 100;
			oSTh.Name = "OSTh";
			FormulaData oSTi = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12) / 78, 2), 2) * 100;
			oSTi.Name = "OSTi";
			FormulaData oSTj = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11) / 66, 2), 2) * 100;
			oSTj.Name = "OSTj";
			// OSTk covers the ten shortest windows, A0 to A9, with weights 1 to 10 over 55 =
			// 10·11/2.
			FormulaData oSTk = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10) / 55, 2), 2) * 100;
			oSTk.Name = "OSTk";
			FormulaData oSTl = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9) / 45, 2), 2) * 100;
			oSTl.Name = "OSTl";
			FormulaData oSTm = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8) / 36, 2), 2) * 100;
			oSTm.Name = "OSTm";
			FormulaData oSTn = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7) / 28, 2), 2) * 100;
			oSTn.Name = "OSTn";
			FormulaData oSTo = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6) / 21, 2), 2) * 100;
			oSTo.Name = "OSTo";
			FormulaData oSTp = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5) / 15, 2), 2) * 100;
			oSTp.Name = "OSTp";
			// OSTq uses A0 to A3 over 10 = 1+2+3+4. Example: with every A at its maximum of 1 the
			// sum is 10, giving 1 and then 100 after scaling, the top of the range.
			FormulaData oSTq = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4) / 10, 2), 2) * 100;
			oSTq.Name = "OSTq";
			FormulaData oSTr = MA(MA((a0 + a1 * 2 + a2 * 3) / 6, 2), 2) * 100;
			oSTr.Name = "OSTr";
			// OSTs is the shortest blend and uses only A0 and A1, with weights 1 and 2 over 3.
			// Example: A0 = 0.3 and A1 = 0.6 give (0.3+1.2)/3 = 0.5, or 50 after scaling and
			// before smoothing.
			FormulaData oSTs = MA(MA((a0 + a1 * 2) / 3, 2), 2) * 100;
			oSTs.Name = "OSTs";
			// Each OAvg is a 2-bar moving average of its blend and serves as the signal line for
			// the Sig and Sig2 series below. Since the blend is already smoothed twice, this line
			// trails it by only a short lag.
			FormulaData oAvga = MA(oSTa, 2);
			oAvga.Name = "OAvga";
			FormulaData oAvgb = MA(oSTb, 2);
			oAvgb.Name = "OAvgb";
			FormulaData oAvgc = MA(oSTc, 2);
			oAvgc.Name = "OAvgc";
			FormulaData oAvgd = MA(oSTd, 2);
			oAvgd.Name = "OAvgd";
			FormulaData oAvge = MA(oSTe, 2);
			oAvge.Name = "OAvge";
			FormulaData oAvgf = MA(oSTf, 2);
			oAvgf.Name = "OAvgf";
			FormulaData oAvgg = MA(oSTg, 2);
			oAvgg.Name = "OAvgg";
			FormulaData oAvgh = MA(oSTh, 2);
			oAvgh.Name = "OAvgh";
			FormulaData oAvgi = MA(oSTi, 2);
			oAvgi.Name = "OAvgi";
			FormulaData oAvgj = MA(oSTj, 2);
			oAvgj.Name = "OAvgj";
			FormulaData oAvgk = MA(oSTk, 2);
			oAvgk.Name = "OAvgk";
			FormulaData oAvgl = MA(oSTl, 2);
			oAvgl.Name = "OAvgl";
			FormulaData oAvgm = MA(oSTm, 2);
			oAvgm.Name = "OAvgm";
			FormulaData oAvgn = MA(oSTn, 2);
			oAvgn.Name = "OAvgn";
			FormulaData oAvgo = MA(oSTo, 2);
			oAvgo.Name = "OAvgo";
			FormulaData oAvgp = MA(oSTp, 2);
			oAvgp.Name = "OAvgp";
			FormulaData oAvgq = MA(oSTq, 2);
			oAvgq.Name = "OAvgq";
			FormulaData oAvgr = MA(oSTr, 2);
			oAvgr.Name = "OAvgr";
			FormulaData oAvgs = MA(oSTs, 2);
			oAvgs.Name = "OAvgs";
			// The Con flags for each blend split its level at 50 into two exclusive halves: Con1
			// at or above 50, Con2 below. They split its direction against the previous bar into
			// rising (Con3) and falling (Con4).
			FormulaData con1a = oSTa >= 50;
			con1a.Name = "Con1a";
			FormulaData con2a = oSTa < 50;
			con2a.Name = "Con2a";
			// Both direction tests are strict, so on a bar equal to the one before, neither Con3
			// nor Con4 holds and all four codes built from them are 0.
			FormulaData con3a = oSTa > REF(oSTa, 1);
			con3a.Name = "Con3a";
			FormulaData con4a = oSTa < REF(oSTa, 1);
			con4a.Name = "Con4a";
			FormulaData con1b = oSTb >= 50;
			con1b.Name = "Con1b";
			FormulaData con2b = oSTb < 50;
			con2b.Name = "Con2b";
			FormulaData con3b = oSTb > REF(oSTb, 1);
			con3b.Name = "Con3b";
			FormulaData con4b = oSTb < REF(oSTb, 1);
			con4b.Name = "Con4b";
			FormulaData con1c = oSTc >= 50;
			con1c.Name = "Con1c";
			FormulaData con2c = oSTc < 50;
			con2c.Name = "Con2c";
			FormulaData con3c = oSTc > REF(oSTc, 1);
			con3c.Name = "Con3c";
			FormulaData con4c = oSTc < REF(oSTc, 1);
			con4c.Name = "Con4c";
			FormulaData con1d = oSTd >= 50;
			con1d.Name = "Con1d";
			FormulaData con2d = oSTd < 50;
			con2d.Name = "Con2d";
			FormulaData con3d = oSTd > REF(oSTd, 1);
			con3d.Name = "Con3d";
			FormulaData con4d = oSTd < REF(oSTd, 1);
			con4d.Name = "Con4d";
			FormulaData con1e = oSTe >= 50;
			con1e.Name = "Con1e";
			FormulaData con2e = oSTe < 50;
			con2e.Name = "Con2e";
			FormulaData con3e = oSTe > REF(oSTe, 1);
			con3e.Name = "Con3e";
			FormulaData con4e = oSTe < REF(oSTe, 1);
			con4e.Name = "Con4e";
			FormulaData con1f = oSTf >= 50;
			con1f.Name = "Con1f";
			FormulaData con2f = oSTf < 50;
			con2f.Name = "Con2f";
			FormulaData con3f = oSTf > REF(oSTf, 1);
			con3f.Name = "Con3f";
			FormulaData con4f = oSTf < REF(oSTf, 1);
			con4f.Name = "Con4f";
			FormulaData con1g = oSTg >= 50;
			con1g.Name = "Con1g";
			FormulaData con2g = oSTg < 50;
			con2g.Name = "Con2g";
			FormulaData con3g = oSTg > REF(oSTg, 1);
			con3g.Name = "Con3g";
			FormulaData con4g = oSTg < REF(oSTg, 1);
			con4g.Name = "Con4g";
			FormulaData con1h = oSTh >= 50;
			con1h.Name = "Con1h";
			FormulaData con2h = oSTh < 50;
			con2h.Name = "Con2h";
			FormulaData con3h = oSTh > REF(oSTh, 1);
			con3h.Name = "Con3h";
			FormulaData con4h = oSTh < REF(oSTh, 1);
			con4h.Name = "Con4h";
			FormulaData con1i = oSTi >= 50;
			con1i.Name = "Con1i";
			FormulaData con2i = oSTi < 50;
			con2i.Name = "Con2i";
			FormulaData con3i = oSTi > REF(oSTi, 1);
			con3i.Name = "Con3i";
			FormulaData con4i = oSTi < REF(oSTi, 1);
			con4i.Name = "Con4i";
			FormulaData con1j = oSTj >= 50;
			con1j.Name = "Con1j";
			FormulaData con2j = oSTj < 50;
			con2j.Name = "Con2j";
			FormulaData con3j = oSTj > REF(oSTj, 1);
			con3j.Name = "Con3j";
			FormulaData con4j = oSTj < REF(oSTj, 1);
			con4j.Name = "Con4j";
			FormulaData con1k = oSTk >= 50;
			con1k.Name = "Con1k";
			FormulaData con2k = oSTk < 50;
			con2k.Name = "Con2k";
			FormulaData con3k = oSTk > REF(oSTk, 1);
			con3k.Name = "Con3k";
			FormulaData con4k = oSTk < REF(oSTk, 1);
			con4k.Name = "Con4k";
			FormulaData con1l = oSTl >= 50;
			con1l.Name = "Con1l";
			FormulaData con2l = oSTl < 50;
			con2l.Name = "Con2l";
			FormulaData con3l = oSTl > REF(oSTl, 1);
			con3l.Name = "Con3l";
			FormulaData con4l = oSTl < REF(oSTl, 1);
			con4l.Name = "Con4l";
			FormulaData con1m = oSTm >= 50;
			con1m.Name = "Con1m";
			FormulaData con2m = oSTm < 50;
			con2m.Name = "Con2m";
			FormulaData con3m = oSTm > REF(oSTm, 1);
			con3m.Name = "Con3m";
			FormulaData con4m = oSTm < REF(oSTm, 1);
			con4m.Name = "Con4m";
			FormulaData con1n = oSTn >= 50;
			con1n.Name = "Con1n";
			FormulaData con2n = oSTn < 50;
			con2n.Name = "Con2n";
			FormulaData con3n = oSTn > REF(oSTn, 1);
			con3n.Name = "Con3n";
			FormulaData con4n = oSTn < REF(oSTn, 1);
			con4n.Name = "Con4n";
			FormulaData con1o = oSTo >= 50;
			con1o.Name = "Con1o";
			FormulaData con2o = oSTo < 50;
			con2o.Name = "Con2o";
			FormulaData con3o = oSTo > REF(oSTo, 1);
			con3o.Name = "Con3o";
			FormulaData con4o = oSTo < REF(oSTo, 1);
			con4o.Name = "Con4o";
			FormulaData con1p = oSTp >= 50;
			con1p.Name = "Con1p";
			FormulaData con2p = oSTp < 50;
			con2p.Name = "Con2p";
			FormulaData con3p = oSTp > REF(oSTp, 1);
			con3p.Name = "Con3p";
			FormulaData con4p = oSTp < REF(oSTp, 1);
			con4p.Name = "Con4p";
			FormulaData con1q = oSTq >= 50;
			con1q.Name = "Con1q";
			FormulaData con2q = oSTq < 50;
			con2q.Name = "Con2q";
			FormulaData con3q = oSTq > REF(oSTq, 1);
			con3q.Name = "Con3q";
			FormulaData con4q = oSTq < REF(oSTq, 1);
			con4q.Name = "Con4q";
			FormulaData con1r = oSTr >= 50;
			con1r.Name = "Con1r";
			FormulaData con2r = oSTr < 50;
			con2r.Name = "Con2r";
			FormulaData con3r = oSTr > REF(oSTr, 1);
			con3r.Name = "Con3r";
			FormulaData con4r = oSTr < REF(oSTr, 1);
			con4r.Name = "Con4r";
			FormulaData con1s = oSTs >= 50;
			con1s.Name = "Con1s";
			FormulaData con2s = oSTs < 50;
			con2s.Name = "Con2s";
			FormulaData con3s = oSTs > REF(oSTs, 1);
			con3s.Name = "Con3s";
			// Each of the nineteen blends a to s gets the same four flags. The letter suffix ties
			// every derived series back to its blend: a is the 20-window blend and s the 2-window
			// one.
			FormulaData con4s = oSTs < REF(oSTs, 1);
			con4s.Name = "Con4s";
			// The four codes for each blend mark a quadrant: 2 above 50 and rising, 1 above 50 and
			// falling, -1 below 50 and rising, and -2 below 50 and falling. The level flags
			// exclude each other and so do the direction flags, so at most one of the four codes
			// is nonzero on any bar.
			FormulaData bullRisea = IF(con1a & con3a, 2, 0);
			bullRisea.Name = "BullRisea";
			FormulaData bullFalla = IF(con1a & con4a, 1, 0);
			bullFalla.Name = "BullFalla";
			// The bearish codes are negative so that, when summed into Wave, they sit below zero
			// in order of strength, with falling (-2) beyond rising (-1).
			FormulaData bearFalla = IF(con2a & con4a, -2, 0);
			bearFalla.Name = "BearFalla";
			FormulaData bearRisea = IF(con2a & con3a, -1, 0);
			bearRisea.Name = "BearRisea";
			FormulaData bullRiseb = IF(con1b & con3b, 2, 0);
			bullRiseb.Name = "BullRiseb";
			FormulaData bullFallb = IF(con1b & con4b, 1, 0);
			bullFallb.Name = "BullFallb";
			FormulaData bearFallb = IF(con2b & con4b, -2, 0);
			bearFallb.Name = "BearFallb";
			FormulaData bearRiseb = IF(con2b & con3b, -1, 0);
			bearRiseb.Name = "BearRiseb";
			FormulaData bullRisec = IF(con1c & con3c, 2, 0);
			bullRisec.Name = "BullRisec";
			FormulaData bullFallc = IF(con1c & con4c, 1, 0);
			bullFallc.Name = "BullFallc";
			FormulaData bearFallc = IF(con2c & con4c, -2, 0);
			bearFallc.Name = "BearFallc";
			FormulaData bearRisec = IF(con2c & con3c, -1, 0);
			bearRisec.Name = "BearRisec";
			FormulaData bullRised = IF(con1d & con3d, 2, 0);
			bullRised.Name = "BullRised";
			FormulaData bullFalld = IF(con1d & con4d, 1, 0);
			bullFalld.Name = "BullFalld";
			FormulaData bearFalld = IF(con2d & con4d, -2, 0);
			bearFalld.Name = "BearFalld";
			FormulaData bearRised = IF(con2d & con3d, -1, 0);
			bearRised.Name = "BearRised";
			FormulaData bullRisee = IF(con1e & con3e, 2, 0);
			bullRisee.Name = "BullRisee";
			FormulaData bullFalle = IF(con1e & con4e, 1, 0);
			bullFalle.Name = "BullFalle";
			FormulaData bearFalle = IF(con2e & con4e, -2, 0);
			bearFalle.Name = "BearFalle";
			FormulaData bearRisee = IF(con2e & con3e, -1, 0);
			bearRisee.Name = "BearRisee";
			FormulaData bullRisef = IF(con1f & con3f, 2, 0);
			bullRisef.Name = "BullRisef";
			FormulaData bullFallf = IF(con1f & con4f, 1, 0);
			bullFallf.Name = "BullFallf";
			FormulaData bearFallf = IF(con2f & con4f, -2, 0);
			bearFallf.Name = "BearFallf";
			FormulaData bearRisef = IF(con2f & con3f, -1, 0);
			bearRisef.Name = "BearRisef";
			FormulaData bullRiseg = IF(con1g & con3g, 2, 0);
			bullRiseg.Name = "BullRiseg";
			FormulaData bullFallg = IF(con1g & con4g, 1, 0);
			bullFallg.Name = "BullFallg";
			FormulaData bearFallg = IF(con2g & con4g, -2, 0);
			bearFallg.Name = "BearFallg";
			FormulaData bearRiseg = IF(con2g & con3g, -1, 0);
			bearRiseg.Name = "BearRiseg";
			FormulaData bullRiseh = IF(con1h & con3h, 2, 0);
			bullRiseh.Name = "BullRiseh";
			FormulaData bullFallh = IF(con1h & con4h, 1, 0);
			bullFallh.Name = "BullFallh";
			FormulaData bearFallh = IF(con2h & con4h, -2, 0);
			bearFallh.Name = "BearFallh";
			FormulaData bearRiseh = IF(con2h & con3h, -1, 0);
			bearRiseh.Name = "BearRiseh";
			FormulaData bullRisei = IF(con1i & con3i, 2, 0);
			bullRisei.Name = "BullRisei";
			FormulaData bullFalli = IF(con1i & con4i, 1, 0);
			bullFalli.Name = "BullFalli";
			FormulaData bearFalli = IF(con2i & con4i, -2, 0);
			bearFalli.Name = "BearFalli";
			FormulaData bearRisei = IF(con2i & con3i, -1, 0);
			bearRisei.Name = "BearRisei";
			FormulaData bullRisej = IF(con1j & con3j, 2, 0);
			bullRisej.Name = "BullRisej";
			FormulaData bullFallj = IF(con1j & con4j, 1, 0);
			bullFallj.Name = "BullFallj";
			FormulaData bearFallj = IF(con2j & con4j, -2, 0);
			bearFallj.Name = "BearFallj";
			FormulaData bearRisej = IF(con2j & con3j, -1, 0);
			bearRisej.Name = "BearRisej";
			FormulaData bullRisek = IF(con1k & con3k, 2, 0);
			bullRisek.Name = "BullRisek";
			FormulaData bullFallk = IF(con1k & con4k, 1, 0);
			bullFallk.Name = "BullFallk";
			FormulaData bearFallk = IF(con2k & con4k, -2, 0);
			bearFallk.Name = "BearFallk";
			FormulaData bearRisek = IF(con2k & con3k, -1, 0);
			bearRisek.Name = "BearRisek";
			FormulaData bullRisel = IF(con1l & con3l, 2, 0);
			bullRisel.Name = "BullRisel";
			FormulaData bullFalll = IF(con1l & con4l, 1, 0);
			bullFalll.Name = "BullFalll";
			FormulaData bearFalll = IF(con2l & con4l, -2, 0);
			bearFalll.Name = "BearFalll";
			FormulaData bearRisel = IF(con2l & con3l, -1, 0);
			bearRisel.Name = "BearRisel";
			FormulaData bullRisem = IF(con1m & con3m, 2, 0);
			bullRisem.Name = "BullRisem";
			FormulaData bullFallm = IF(con1m & con4m, 1, 0);
			bullFallm.Name = "BullFallm";
			FormulaData bearFallm = IF(con2m & con4m, -2, 0);
			bearFallm.Name = "BearFallm";
			FormulaData bearRisem = IF(con2m & con3m, -1, 0);
			bearRisem.Name = "BearRisem";
			FormulaData bullRisen = IF(con1n & con3n, 2, 0);
			bullRisen.Name = "BullRisen";
			FormulaData bullFalln = IF(con1n & con4n, 1, 0);
			bullFalln.Name = "BullFalln";
			FormulaData bearFalln = IF(con2n & con4n, -2, 0);
			bearFalln.Name = "BearFalln";
			FormulaData bearRisen = IF(con2n & con3n, -1, 0);
			bearRisen.Name = "BearRisen";
			FormulaData bullRiseo = IF(con1o & con3o, 2, 0);
			bullRiseo.Name = "BullRiseo";
			FormulaData bullFallo = IF(con1o & con4o, 1, 0);
			bullFallo.Name = "BullFallo";
			FormulaData bearFallo = IF(con2o & con4o, -2, 0);
			bearFallo.Name = "BearFallo";
			FormulaData bearRiseo = IF(con2o & con3o, -1, 0);
			bearRiseo.Name = "BearRiseo";
			FormulaData bullRisep = IF(con1p & con3p, 2, 0);
			bullRisep.Name = "BullRisep";
			FormulaData bullFallp = IF(con1p & con4p, 1, 0);
			bullFallp.Name = "BullFallp";
			FormulaData bearFallp = IF(con2p & con4p, -2, 0);
			bearFallp.Name = "BearFallp";
			FormulaData bearRisep = IF(con2p & con3p, -1, 0);
			bearRisep.Name = "BearRisep";
			FormulaData bullRiseq = IF(con1q & con3q, 2, 0);
			bullRiseq.Name = "BullRiseq";
			FormulaData bullFallq = IF(con1q & con4q, 1, 0);
			bullFallq.Name = "BullFallq";
			FormulaData bearFallq = IF(con2q & con4q, -2, 0);
			bearFallq.Name = "BearFallq";
			FormulaData bearRiseq = IF(con2q & con3q, -1, 0);
			bearRiseq.Name = "BearRiseq";
			FormulaData bullRiser = IF(con1r & con3r, 2, 0);
			bullRiser.Name = "BullRiser";
			FormulaData bullFallr = IF(con1r & con4r, 1, 0);
			bullFallr.Name = "BullFallr";
			FormulaData bearFallr = IF(con2r & con4r, -2, 0);
			bearFallr.Name = "BearFallr";
			FormulaData bearRiser = IF(con2r & con3r, -1, 0);
			bearRiser.Name = "BearRiser";
			FormulaData bullRises = IF(con1s & con3s, 2, 0);
			bullRises.Name = "BullRises";
			FormulaData bullFalls = IF(con1s & con4s, 1, 0);
			bullFalls.Name = "BullFalls";
			FormulaData bearFalls = IF(con2s & con4s, -2, 0);
			bearFalls.Name = "BearFalls";
			FormulaData bearRises = IF(con2s & con3s, -1, 0);
			bearRises.Name = "BearRises";
			// Wave adds the four codes. Since at most one is nonzero, it equals that code, which
			// gives one series from -2 to 2. Example: OSTa at 62 and higher than on the bar before
			// gives BullRisea 2 and the others 0, so Wavea is 2; a flat bar gives 0. The package
			// lists BearFall before BearRise, but the order of terms in this sum does not change
			// the result.
			FormulaData wavea = bullRisea + bullFalla + bearRisea + bearFalla;
			wavea.Name = "Wavea";
			FormulaData waveb = bullRiseb + bullFallb + bearRiseb + bearFallb;
			waveb.Name = "Waveb";
			FormulaData wavec = bullRisec + bullFallc + bearRisec + bearFallc;
			wavec.Name = "Wavec";
			FormulaData waved = bullRised + bullFalld + bearRised + bearFalld;
			waved.Name = "Waved";
			FormulaData wavee = bullRisee + bullFalle + bearRisee + bearFalle;
			wavee.Name = "Wavee";
			FormulaData wavef = bullRisef + bullFallf + bearRisef + bearFallf;
			wavef.Name = "Wavef";
			FormulaData waveg = bullRiseg + bullFallg + bearRiseg + bearFallg;
			waveg.Name = "Waveg";
			FormulaData waveh = bullRiseh + bullFallh + bearRiseh + bearFallh;
			waveh.Name = "Waveh";
			FormulaData wavei = bullRisei + bullFalli + bearRisei + bearFalli;
			wavei.Name = "Wavei";
			FormulaData wavej = bullRisej + bullFallj + bearRisej + bearFallj;
			wavej.Name = "Wavej";
			FormulaData wavek = bullRisek + bullFallk + bearRisek + bearFallk;
			wavek.Name = "Wavek";
			FormulaData wavel = bullRisel + bullFalll + bearRisel + bearFalll;
			wavel.Name = "Wavel";
			FormulaData wavem = bullRisem + bullFallm + bearRisem + bearFallm;
			wavem.Name = "Wavem";
			FormulaData waven = bullRisen + bullFalln + bearRisen + bearFalln;
			waven.Name = "Waven";
			FormulaData waveo = bullRiseo + bullFallo + bearRiseo + bearFallo;
			waveo.Name = "Waveo";
			FormulaData wavep = bullRisep + bullFallp + bearRisep + bearFallp;
			wavep.Name = "Wavep";
			FormulaData waveq = bullRiseq + bullFallq + bearRiseq + bearFallq;
			waveq.Name = "Waveq";
			FormulaData waver = bullRiser + bullFallr + bearRiser + bearFallr;
			waver.Name = "Waver";
			FormulaData waves = bullRises + bullFalls + bearRises + bearFalls;
			waves.Name = "Waves";
			// The R series are Wave shifted back by 1 to 4 bars. A consumer can therefore read the
			// last five states of each blend on a single bar, for example a step from 1 in R1Wavea
			// to 2 in Wavea.
			FormulaData r1Wavea = REF(wavea, 1);
			r1Wavea.Name = "R1Wavea";
			FormulaData r2Wavea = REF(wavea, 2);
			r2Wavea.Name = "R2Wavea";
			FormulaData r3Wavea = REF(wavea, 3);
			r3Wavea.Name = "R3Wavea";
			FormulaData r4Wavea = REF(wavea, 4);
			r4Wavea.Name = "R4Wavea";
			FormulaData r1Waveb = REF(waveb, 1);
			r1Waveb.Name = "R1Waveb";
			FormulaData r2Waveb = REF(waveb, 2);
			r2Waveb.Name = "R2Waveb";
			FormulaData r3Waveb = REF(waveb, 3);
			r3Waveb.Name = "R3Waveb";
			FormulaData r4Waveb = REF(waveb, 4);
			r4Waveb.Name = "R4Waveb";
			FormulaData r1Wavec = REF(wavec, 1);
			r1Wavec.Name = "R1Wavec";
			FormulaData r2Wavec = REF(wavec, 2);
			r2Wavec.Name = "R2Wavec";
			FormulaData r3Wavec = REF(wavec, 3);
			r3Wavec.Name = "R3Wavec";
			FormulaData r4Wavec = REF(wavec, 4);
			r4Wavec.Name = "R4Wavec";
			FormulaData r1Waved = REF(waved, 1);
			r1Waved.Name = "R1Waved";
			FormulaData r2Waved = REF(waved, 2);
			r2Waved.Name = "R2Waved";
			FormulaData r3Waved = REF(waved, 3);
			r3Waved.Name = "R3Waved";
			FormulaData r4Waved = REF(waved, 4);
			r4Waved.Name = "R4Waved";
			FormulaData r1Wavee = REF(wavee, 1);
			r1Wavee.Name = "R1Wavee";
			FormulaData r2Wavee = REF(wavee, 2);
			r2Wavee.Name = "R2Wavee";
			FormulaData r3Wavee = REF(wavee, 3);
			r3Wavee.Name = "R3Wavee";
			FormulaData r4Wavee = REF(wavee, 4);
			r4Wavee.Name = "R4Wavee";
			FormulaData r1Wavef = REF(wavef, 1);
			r1Wavef.Name = "R1Wavef";
			FormulaData r2Wavef = REF(wavef, 2);
			r2Wavef.Name = "R2Wavef";
			FormulaData r3Wavef = REF(wavef, 3);
			r3Wavef.Name = "R3Wavef";
			FormulaData r4Wavef = REF(wavef, 4);
			r4Wavef.Name = "R4Wavef";
			FormulaData r1Waveg = REF(waveg, 1);
			r1Waveg.Name = "R1Waveg";
			FormulaData r2Waveg = REF(waveg, 2);
			r2Waveg.Name = "R2Waveg";
			FormulaData r3Waveg = REF(waveg, 3);
			r3Waveg.Name = "R3Waveg";
			FormulaData r4Waveg = REF(waveg, 4);
			r4Waveg.Name = "R4Waveg";
			FormulaData r1Waveh = REF(waveh, 1);
			r1Waveh.Name = "R1Waveh";
			FormulaData r2Waveh = REF(waveh, 2);
			r2Waveh.Name = "R2Waveh";
			FormulaData r3Waveh = REF(waveh, 3);
			r3Waveh.Name = "R3Waveh";
			FormulaData r4Waveh = REF(waveh, 4);
			r4Waveh.Name = "R4Waveh";
			FormulaData r1Wavei = REF(wavei, 1);
			r1Wavei.Name = "R1Wavei";
			FormulaData r2Wavei = REF(wavei, 2);
			r2Wavei.Name = "R2Wavei";
			FormulaData r3Wavei = REF(wavei, 3);
			r3Wavei.Name = "R3Wavei";
			FormulaData r4Wavei = REF(wavei, 4);
			r4Wavei.Name = "R4Wavei";
			FormulaData r1Wavej = REF(wavej, 1);
			r1Wavej.Name = "R1Wavej";
			FormulaData r2Wavej = REF(wavej, 2);
			r2Wavej.Name = "R2Wavej";
			FormulaData r3Wavej = REF(wavej, 3);
			r3Wavej.Name = "R3Wavej";
			FormulaData r4Wavej = REF(wavej, 4);
			r4Wavej.Name = "R4Wavej";
			FormulaData r1Wavek = REF(wavek, 1);
			r1Wavek.Name = "R1Wavek";
			FormulaData r2Wavek = REF(wavek, 2);
			r2Wavek.Name = "R2Wavek";
			FormulaData r3Wavek = REF(wavek, 3);
			r3Wavek.Name = "R3Wavek";
			FormulaData r4Wavek = REF(wavek, 4);
			r4Wavek.Name = "R4Wavek";
			FormulaData r1Wavel = REF(wavel, 1);
			r1Wavel.Name = "R1Wavel";
			FormulaData r2Wavel = REF(wavel, 2);
			r2Wavel.Name = "R2Wavel";
			FormulaData r3Wavel = REF(wavel, 3);
			r3Wavel.Name = "R3Wavel";
			FormulaData r4Wavel = REF(wavel, 4);
			r4Wavel.Name = "R4Wavel";
			FormulaData r1Wavem = REF(wavem, 1);
			r1Wavem.Name = "R1Wavem";
			FormulaData r2Wavem = REF(wavem, 2);
			r2Wavem.Name = "R2Wavem";
			FormulaData r3Wavem = REF(wavem, 3);
			r3Wavem.Name = "R3Wavem";
			FormulaData r4Wavem = REF(wavem, 4);
			r4Wavem.Name = "R4Wavem";
			FormulaData r1Waven = REF(waven, 1);
			r1Waven.Name = "R1Waven";
			FormulaData r2Waven = REF(waven, 2);
			r2Waven.Name = "R2Waven";
			FormulaData r3Waven = REF(waven, 3);
			r3Waven.Name = "R3Waven";
			FormulaData r4Waven = REF(waven, 4);
			r4Waven.Name = "R4Waven";
			FormulaData r1Waveo = REF(waveo, 1);
			r1Waveo.Name = "R1Waveo";
			FormulaData r2Waveo = REF(waveo, 2);
			r2Waveo.Name = "R2Waveo";
			FormulaData r3Waveo = REF(waveo, 3);
			r3Waveo.Name = "R3Waveo";
			FormulaData r4Waveo = REF(waveo, 4);
			r4Waveo.Name = "R4Waveo";
			FormulaData r1Wavep = REF(wavep, 1);
			r1Wavep.Name = "R1Wavep";
			FormulaData r2Wavep = REF(wavep, 2);
			r2Wavep.Name = "R2Wavep";
			FormulaData r3Wavep = REF(wavep, 3);
			r3Wavep.Name = "R3Wavep";
			FormulaData r4Wavep = REF(wavep, 4);
			r4Wavep.Name = "R4Wavep";
			FormulaData r1Waveq = REF(waveq, 1);
			r1Waveq.Name = "R1Waveq";
			FormulaData r2Waveq = REF(waveq, 2);
			r2Waveq.Name = "R2Waveq";
			FormulaData r3Waveq = REF(waveq, 3);
			r3Waveq.Name = "R3Waveq";
			FormulaData r4Waveq = REF(waveq, 4);
			r4Waveq.Name = "R4Waveq";
			FormulaData r1Waver = REF(waver, 1);
			r1Waver.Name = "R1Waver";
			FormulaData r2Waver = REF(waver, 2);
			r2Waver.Name = "R2Waver";
			FormulaData r3Waver = REF(waver, 3);
			r3Waver.Name = "R3Waver";
			FormulaData r4Waver = REF(waver, 4);
			r4Waver.Name = "R4Waver";
			FormulaData r1Waves = REF(waves, 1);
			r1Waves.Name = "R1Waves";
			FormulaData r2Waves = REF(waves, 2);
			r2Waves.Name = "R2Waves";
			FormulaData r3Waves = REF(waves, 3);
			r3Waves.Name = "R3Waves";
			FormulaData r4Waves = REF(waves, 4);
			r4Waves.Name = "R4Waves";
			// Sig marks crossings of a blend and its signal line: 1 on the bar it crosses above,
			// -1 on the bar it crosses below, and 0 otherwise. The outer IF tests the upward cross
			// first, so -1 is reached only when there was no upward cross.
			FormulaData siga = IF(CROSSABOVE(oSTa, oAvga), 1, IF(CROSSBELOW(oSTa, oAvga), -1, 0));
			siga.Name = "Siga";
			FormulaData sigb = IF(CROSSABOVE(oSTb, oAvgb), 1, IF(CROSSBELOW(oSTb, oAvgb), -1, 0));
			sigb.Name = "Sigb";
			FormulaData sigc = IF(CROSSABOVE(oSTc, oAvgc), 1, IF(CROSSBELOW(oSTc, oAvgc), -1, 0));
			sigc.Name = "Sigc";
			FormulaData sigd = IF(CROSSABOVE(oSTd, oAvgd), 1, IF(CROSSBELOW(oSTd, oAvgd), -1, 0));
			sigd.Name = "Sigd";
			FormulaData sige = IF(CROSSABOVE(oSTe, oAvge), 1, IF(CROSSBELOW(oSTe, oAvge), -1, 0));
			sige.Name = "Sige";
			FormulaData sigf = IF(CROSSABOVE(oSTf, oAvgf), 1, IF(CROSSBELOW(oSTf, oAvgf), -1, 0));
			sigf.Name = "Sigf";
			FormulaData sigg = IF(CROSSABOVE(oSTg, oAvgg), 1, IF(CROSSBELOW(oSTg, oAvgg), -1, 0));
			sigg.Name = "Sigg";
			FormulaData sigh = IF(CROSSABOVE(oSTh, oAvgh), 1, IF(CROSSBELOW(oSTh, oAvgh), -1, 0));
			sigh.Name = "Sigh";
			FormulaData sigi = IF(CROSSABOVE(oSTi, oAvgi), 1, IF(CROSSBELOW(oSTi, oAvgi), -1, 0));
			sigi.Name = "Sigi";
			FormulaData sigj = IF(CROSSABOVE(oSTj, oAvgj), 1, IF(CROSSBELOW(oSTj, oAvgj), -1, 0));
			sigj.Name = "Sigj";
			FormulaData sigk = IF(CROSSABOVE(oSTk, oAvgk), 1, IF(CROSSBELOW(oSTk, oAvgk), -1, 0));
			sigk.Name = "Sigk";
			FormulaData sigl = IF(CROSSABOVE(oSTl, oAvgl), 1, IF(CROSSBELOW(oSTl, oAvgl), -1, 0));
			sigl.Name = "Sigl";
			FormulaData sigm = IF(CROSSABOVE(oSTm, oAvgm), 1, IF(CROSSBELOW(oSTm, oAvgm), -1, 0));
			sigm.Name = "Sigm";
			FormulaData sign = IF(CROSSABOVE(oSTn, oAvgn), 1, IF(CROSSBELOW(oSTn, oAvgn), -1, 0));
			sign.Name = "Sign";
			FormulaData sigo = IF(CROSSABOVE(oSTo, oAvgo), 1, IF(CROSSBELOW(oSTo, oAvgo), -1, 0));
			sigo.Name = "Sigo";
			FormulaData sigp = IF(CROSSABOVE(oSTp, oAvgp), 1, IF(CROSSBELOW(oSTp, oAvgp), -1, 0));
			sigp.Name = "Sigp";
			FormulaData sigq = IF(CROSSABOVE(oSTq, oAvgq), 1, IF(CROSSBELOW(oSTq, oAvgq), -1, 0));
			sigq.Name = "Sigq";
			FormulaData sigr = IF(CROSSABOVE(oSTr, oAvgr), 1, IF(CROSSBELOW(oSTr, oAvgr), -1, 0));
			sigr.Name = "Sigr";
			FormulaData sigs = IF(CROSSABOVE(oSTs, oAvgs), 1, IF(CROSSBELOW(oSTs, oAvgs), -1, 0));
			sigs.Name = "Sigs";
			// Sig2 is a state rather than an event: it is 1 on every bar where the blend is at or
			// above its signal line and 0 otherwise, so ties count as 1.
			FormulaData sig2a = IF(oSTa >= oAvga, 1, 0);
			sig2a.Name = "Sig2a";
			FormulaData sig2b = IF(oSTb >= oAvgb, 1, 0);
			sig2b.Name = "Sig2b";
			FormulaData sig2c = IF(oSTc >= oAvgc, 1, 0);
			sig2c.Name = "Sig2c";
			FormulaData sig2d = IF(oSTd >= oAvgd, 1, 0);
			sig2d.Name = "Sig2d";
			FormulaData sig2e = IF(oSTe >= oAvge, 1, 0);
			sig2e.Name = "Sig2e";
			FormulaData sig2f = IF(oSTf >= oAvgf, 1, 0);
			sig2f.Name = "Sig2f";
			FormulaData sig2g = IF(oSTg >= oAvgg, 1, 0);
			sig2g.Name = "Sig2g";
			FormulaData sig2h = IF(oSTh >= oAvgh, 1, 0);
			sig2h.Name = "Sig2h";
			FormulaData sig2i = IF(oSTi >= oAvgi, 1, 0);
			sig2i.Name = "Sig2i";
			FormulaData sig2j = IF(oSTj >= oAvgj, 1, 0);
			sig2j.Name = "Sig2j";
			FormulaData sig2k = IF(oSTk >= oAvgk, 1, 0);
			sig2k.Name = "Sig2k";
			FormulaData sig2l = IF(oSTl >= oAvgl, 1, 0);
			sig2l.Name = "Sig2l";
			FormulaData sig2m = IF(oSTm >= oAvgm, 1, 0);
			sig2m.Name = "Sig2m";
			FormulaData sig2n = IF(oSTn >= oAvgn, 1, 0);
			sig2n.Name = "Sig2n";
			FormulaData sig2o = IF(oSTo >= oAvgo, 1, 0);
			sig2o.Name = "Sig2o";
			FormulaData sig2p = IF(oSTp >= oAvgp, 1, 0);
			sig2p.Name = "Sig2p";
			FormulaData sig2q = IF(oSTq >= oAvgq, 1, 0);
			sig2q.Name = "Sig2q";
			FormulaData sig2r = IF(oSTr >= oAvgr, 1, 0);
			sig2r.Name = "Sig2r";
			FormulaData sig2s = IF(oSTs >= oAvgs, 1, 0);
			sig2s.Name = "Sig2s";
			// UZ and LZ form a band around each blend: its 34-bar moving average plus or minus
			// 1.3185 times its 34-bar standard deviation. Example: a mean of 50 and a deviation of
			// 10 give 63.185 and 36.815. The same multiplier is written out in all 38 band lines,
			// so changing it means editing every one.
			FormulaData uZa = MA(oSTa, 34) + (FormulaData)1.3185 * STD(oSTa, 34);
			uZa.Name = "UZa";
			// The lower bound mirrors the upper one with the same mean and multiplier, so the band
			// is symmetric about the 34-bar average and closes onto it when the blend has no
			// spread over the last 34 bars.
			FormulaData lZa = MA(oSTa, 34) - (FormulaData)1.3185 * STD(oSTa, 34);
			lZa.Name = "LZa";
			FormulaData uZb = MA(oSTb, 34) + (FormulaData)1.3185 * STD(oSTb, 34);
			uZb.Name = "UZb";
			FormulaData lZb = MA(oSTb, 34) - (FormulaData)1.3185 * STD(oSTb, 34);
			lZb.Name = "LZb";
			FormulaData uZc = MA(oSTc, 34) + (FormulaData)1.3185 * STD(oSTc, 34);
			uZc.Name = "UZc";
			FormulaData lZc = MA(oSTc, 34) - (FormulaData)1.3185 * STD(oSTc, 34);
			lZc.Name = "LZc";
			FormulaData uZd = MA(oSTd, 34) + (FormulaData)1.3185 * STD(oSTd, 34);
			uZd.Name = "UZd";
			FormulaData lZd = MA(oSTd, 34) - (FormulaData)1.3185 * STD(oSTd, 34);
			lZd.Name = "LZd";
			FormulaData uZe = MA(oSTe, 34) + (FormulaData)1.3185 * STD(oSTe, 34);
			uZe.Name = "UZe";
			FormulaData lZe = MA(oSTe, 34) - (FormulaData)1.3185 * STD(oSTe, 34);
			lZe.Name = "LZe";
			FormulaData uZf = MA(oSTf, 34) + (FormulaData)1.3185 * STD(oSTf, 34);
			uZf.Name = "UZf";
			FormulaData lZf = MA(oSTf, 34) - (FormulaData)1.3185 * STD(oSTf, 34);
			lZf.Name = "LZf";
			FormulaData uZg = MA(oSTg, 34) + (FormulaData)1.3185 * STD(oSTg, 34);
			uZg.Name = "UZg";
			FormulaData lZg = MA(oSTg, 34) - (FormulaData)1.3185 * STD(oSTg, 34);
			lZg.Name = "LZg";
			FormulaData uZh = MA(oSTh, 34) + (FormulaData)1.3185 * STD(oSTh, 34);
			uZh.Name = "UZh";
			FormulaData lZh = MA(oSTh, 34) - (FormulaData)1.3185 * STD(oSTh, 34);
			lZh.Name = "LZh";
			FormulaData uZi = MA(oSTi, 34) + (FormulaData)1.3185 * STD(oSTi, 34);
			uZi.Name = "UZi";
			FormulaData lZi = MA(oSTi, 34) - (FormulaData)1.3185 * STD(oSTi, 34);
			lZi.Name = "LZi";
			FormulaData uZj = MA(oSTj, 34) + (FormulaData)1.3185 * STD(oSTj, 34);
			uZj.Name = "UZj";
			FormulaData lZj = MA(oSTj, 34) - (FormulaData)1.3185 * STD(oSTj, 34);
			lZj.Name = "LZj";
			FormulaData uZk = MA(oSTk, 34) + (FormulaData)1.3185 * STD(oSTk, 34);
			uZk.Name = "UZk";
			FormulaData lZk = MA(oSTk, 34) - (FormulaData)1.3185 * STD(oSTk, 34);
			lZk.Name = "LZk";
			FormulaData uZl = MA(oSTl, 34) + (FormulaData)1.3185 * STD(oSTl, 34);
			uZl.Name = "UZl";
			FormulaData lZl = MA(oSTl, 34) - (FormulaData)1.3185 * STD(oSTl, 34);
			lZl.Name = "LZl";
			FormulaData uZm = MA(oSTm, 34) + (FormulaData)1.3185 * STD(oSTm, 34);
			uZm.Name = "UZm";
			FormulaData lZm = MA(oSTm, 34) - (FormulaData)1.3185 * STD(oSTm, 34);
			lZm.Name = "LZm";
			FormulaData uZn = MA(oSTn, 34) + (FormulaData)1.3185 * STD(oSTn, 34);
			uZn.Name = "UZn";
			FormulaData lZn = MA(oSTn, 34) - (FormulaData)1.3185 * STD(oSTn, 34);
			lZn.Name = "LZn";
			FormulaData uZo = MA(oSTo, 34) + (FormulaData)1.3185 * STD(oSTo, 34);
			uZo.Name = "UZo";
			FormulaData lZo = MA(oSTo, 34) - (FormulaData)1.3185 * STD(oSTo, 34);
			lZo.Name = "LZo";
			FormulaData uZp = MA(oSTp, 34) + (FormulaData)1.3185 * STD(oSTp, 34);
			uZp.Name = "UZp";
			FormulaData lZp = MA(oSTp, 34) - (FormulaData)1.3185 * STD(oSTp, 34);
			lZp.Name = "LZp";
			FormulaData uZq = MA(oSTq, 34) + (FormulaData)1.3185 * STD(oSTq, 34);
			uZq.Name = "UZq";
			FormulaData lZq = MA(oSTq, 34) - (FormulaData)1.3185 * STD(oSTq, 34);
			lZq.Name = "LZq";
			FormulaData uZr = MA(oSTr, 34) + (FormulaData)1.3185 * STD(oSTr, 34);
			uZr.Name = "UZr";
			FormulaData lZr = MA(oSTr, 34) - (FormulaData)1.3185 * STD(oSTr, 34);
			lZr.Name = "LZr";
			FormulaData uZs = MA(oSTs, 34) + (FormulaData)1.3185 * STD(oSTs, 34);
			uZs.Name = "UZs";
			FormulaData lZs = MA(oSTs, 34) - (FormulaData)1.3185 * STD(oSTs, 34);
			lZs.Name = "LZs";
			// Zone places each blend relative to its band: 1 above the upper bound, -1 below the
			// lower bound, and 0 inside or exactly on a bound. With the example band of 36.815 to
			// 63.185, a reading of 70 gives 1 and 40 gives 0.
			FormulaData zonea = IF(oSTa > uZa, 1, IF(oSTa < lZa, -1, 0));
			zonea.Name = "Zonea";
			FormulaData zoneb = IF(oSTb > uZb, 1, IF(oSTb < lZb, -1, 0));
			zoneb.Name = "Zoneb";
			FormulaData zonec = IF(oSTc > uZc, 1, IF(oSTc < lZc, -1, 0));
			zonec.Name = "Zonec";
			FormulaData zoned = IF(oSTd > uZd, 1, IF(oSTd < lZd, -1, 0));
			zoned.Name = "Zoned";
			FormulaData zonee = IF(oSTe > uZe, 1, IF(oSTe < lZe, -1, 0));
			zonee.Name = "Zonee";
			FormulaData zonef = IF(oSTf > uZf, 1, IF(oSTf < lZf, -1, 0));
			zonef.Name = "Zonef";
			FormulaData zoneg = IF(oSTg > uZg, 1, IF(oSTg < lZg, -1, 0));
			zoneg.Name = "Zoneg";
			FormulaData zoneh = IF(oSTh > uZh, 1, IF(oSTh < lZh, -1, 0));
			zoneh.Name = "Zoneh";
			FormulaData zonei = IF(oSTi > uZi, 1, IF(oSTi < lZi, -1, 0));
			zonei.Name = "Zonei";
			FormulaData zonej = IF(oSTj > uZj, 1, IF(oSTj < lZj, -1, 0));
			zonej.Name = "Zonej";
			FormulaData zonek = IF(oSTk > uZk, 1, IF(oSTk < lZk, -1, 0));
			zonek.Name = "Zonek";
			FormulaData zonel = IF(oSTl > uZl, 1, IF(oSTl < lZl, -1, 0));
			zonel.Name = "Zonel";
			FormulaData zonem = IF(oSTm > uZm, 1, IF(oSTm < lZm, -1, 0));
			zonem.Name = "Zonem";
			FormulaData zonen = IF(oSTn > uZn, 1, IF(oSTn < lZn, -1, 0));
			zonen.Name = "Zonen";
			FormulaData zoneo = IF(oSTo > uZo, 1, IF(oSTo < lZo, -1, 0));
			zoneo.Name = "Zoneo";
			FormulaData zonep = IF(oSTp > uZp, 1, IF(oSTp < lZp, -1, 0));
			zonep.Name = "Zonep";
			FormulaData zoneq = IF(oSTq > uZq, 1, IF(oSTq < lZq, -1, 0));
			zoneq.Name = "Zoneq";
			FormulaData zoner = IF(oSTr > uZr, 1, IF(oSTr < lZr, -1, 0));
			zoner.Name = "Zoner";
			FormulaData zones = IF(oSTs > uZs, 1, IF(oSTs < lZs, -1, 0));
			zones.Name = "Zones";
			// ZX codes band crossings on the bar they happen, tested in this order: up through the
			// lower bound gives 1, up through the upper bound 2, down through the upper bound -1,
			// down through the lower bound -2, and anything else 0. A one-bar jump from below the
			// lower bound to above the upper bound meets the first test and is coded 1. A jump the
			// other way is coded -1, because the earlier tests take precedence.
			FormulaData zXa = IF(CROSSABOVE(oSTa, lZa), 1, IF(CROSSABOVE(oSTa, uZa), 2, IF(CROSSBELOW(oSTa, uZa), -1, IF(CROSSBELOW(oSTa, lZa), -2, 0))));
			zXa.Name = "ZXa";
			FormulaData zXb = IF(CROSSABOVE(oSTb, lZb), 1, IF(CROSSABOVE(oSTb, uZb), 2, IF(CROSSBELOW(oSTb, uZb), -1, IF(CROSSBELOW(oSTb, lZb), -2, 0))));
			zXb.Name = "ZXb";
			FormulaData zXc = IF(CROSSABOVE(oSTc, lZc), 1, IF(CROSSABOVE(oSTc, uZc), 2, IF(CROSSBELOW(oSTc, uZc), -1, IF(CROSSBELOW(oSTc, lZc), -2, 0))));
			zXc.Name = "ZXc";
			FormulaData zXd = IF(CROSSABOVE(oSTd, lZd), 1, IF(CROSSABOVE(oSTd, uZd), 2, IF(CROSSBELOW(oSTd, uZd), -1, IF(CROSSBELOW(oSTd, lZd), -2, 0))));
			zXd.Name = "ZXd";
			FormulaData zXe = IF(CROSSABOVE(oSTe, lZe), 1, IF(CROSSABOVE(oSTe, uZe), 2, IF(CROSSBELOW(oSTe, uZe), -1, IF(CROSSBELOW(oSTe, lZe), -2, 0))));
			zXe.Name = "ZXe";
			FormulaData zXf = IF(CROSSABOVE(oSTf, lZf), 1, IF(CROSSABOVE(oSTf, uZf), 2, IF(CROSSBELOW(oSTf, uZf), -1, IF(CROSSBELOW(oSTf, lZf), -2, 0))));
			zXf.Name = "ZXf";
			FormulaData zXg = IF(CROSSABOVE(oSTg, lZg), 1, IF(CROSSABOVE(oSTg, uZg), 2, IF(CROSSBELOW(oSTg, uZg), -1, IF(CROSSBELOW(oSTg, lZg), -2, 0))));
			zXg.Name = "ZXg";
			FormulaData zXh = IF(CROSSABOVE(oSTh, lZh), 1, IF(CROSSABOVE(oSTh, uZh), 2, IF(CROSSBELOW(oSTh, uZh), -1, IF(CROSSBELOW(oSTh, lZh), -2, 0))));
			zXh.Name = "ZXh";
			FormulaData zXi = IF(CROSSABOVE(oSTi, lZi), 1, IF(CROSSABOVE(oSTi, uZi), 2, IF(CROSSBELOW(oSTi, uZi), -1, IF(CROSSBELOW(oSTi, lZi), -2, 0))));
			zXi.Name = "ZXi";
			FormulaData zXj = IF(CROSSABOVE(oSTj, lZj), 1, IF(CROSSABOVE(oSTj, uZj), 2, IF(CROSSBELOW(oSTj, uZj), -1, IF(CROSSBELOW(oSTj, lZj), -2, 0))));
			zXj.Name = "ZXj";
			FormulaData zXk = IF(CROSSABOVE(oSTk, lZk), 1, IF(CROSSABOVE(oSTk, uZk), 2, IF(CROSSBELOW(oSTk, uZk), -1, IF(CROSSBELOW(oSTk, lZk), -2, 0))));
			zXk.Name = "ZXk";
			FormulaData zXl = IF(CROSSABOVE(oSTl, lZl), 1, IF(CROSSABOVE(oSTl, uZl), 2, IF(CROSSBELOW(oSTl, uZl), -1, IF(CROSSBELOW(oSTl, lZl), -2, 0))));
			zXl.Name = "ZXl";
			FormulaData zXm = IF(CROSSABOVE(oSTm, lZm), 1, IF(CROSSABOVE(oSTm, uZm), 2, IF(CROSSBELOW(oSTm, uZm), -1, IF(CROSSBELOW(oSTm, lZm), -2, 0))));
			zXm.Name = "ZXm";
			FormulaData zXn = IF(CROSSABOVE(oSTn, lZn), 1, IF(CROSSABOVE(oSTn, uZn), 2, IF(CROSSBELOW(oSTn, uZn), -1, IF(CROSSBELOW(oSTn, lZn), -2, 0))));
			zXn.Name = "ZXn";
			FormulaData zXo = IF(CROSSABOVE(oSTo, lZo), 1, IF(CROSSABOVE(oSTo, uZo), 2, IF(CROSSBELOW(oSTo, uZo), -1, IF(CROSSBELOW(oSTo, lZo), -2, 0))));
			zXo.Name = "ZXo";
			FormulaData zXp = IF(CROSSABOVE(oSTp, lZp), 1, IF(CROSSABOVE(oSTp, uZp), 2, IF(CROSSBELOW(oSTp, uZp), -1, IF(CROSSBELOW(oSTp, lZp), -2, 0))));
			zXp.Name = "ZXp";
			FormulaData zXq = IF(CROSSABOVE(oSTq, lZq), 1, IF(CROSSABOVE(oSTq, uZq), 2, IF(CROSSBELOW(oSTq, uZq), -1, IF(CROSSBELOW(oSTq, lZq), -2, 0))));
			zXq.Name = "ZXq";
			FormulaData zXr = IF(CROSSABOVE(oSTr, lZr), 1, IF(CROSSABOVE(oSTr, uZr), 2, IF(CROSSBELOW(oSTr, uZr), -1, IF(CROSSBELOW(oSTr, lZr), -2, 0))));
			zXr.Name = "ZXr";
			FormulaData zXs = IF(CROSSABOVE(oSTs, lZs), 1, IF(CROSSABOVE(oSTs, uZs), 2, IF(CROSSBELOW(oSTs, uZs), -1, IF(CROSSBELOW(oSTs, lZs), -2, 0))));
			zXs.Name = "ZXs";
			// Only the blends and the series derived from them are returned, grouped by kind and
			// ordered a to s within each group; the P, A and Con series stay internal. Any
			// consumer that reads the package by position depends on this order.
			return new FormulaPackage(new FormulaData[]
			{
				oSTa,
				oSTb,
				oSTc,
				oSTd,
				oSTe,
				oSTf,
				oSTg,
				oSTh,
				oSTi,
				oSTj,
				oSTk,
				oSTl,
				oSTm,
				oSTn,
				oSTo,
				oSTp,
				oSTq,
				oSTr,
				oSTs,
				oAvga,
				oAvgb,
				oAvgc,
				oAvgd,
				oAvge,
				oAvgf,
				oAvgg,
				oAvgh,
				oAvgi,
				oAvgj,
				oAvgk,
				oAvgl,
				oAvgm,
				oAvgn,
				oAvgo,
				oAvgp,
				oAvgq,
				oAvgr,
				oAvgs,
				bullRisea,
				bullFalla,
				bearFalla,
				bearRisea,
				bullRiseb,
				bullFallb,
				bearFallb,
				bearRiseb,
				bullRisec,
				bullFallc,
				bearFallc,
				bearRisec,
				bullRised,
				bullFalld,
				bearFalld,
				bearRised,
				bullRisee,
				bullFalle,
				bearFalle,
				bearRisee,
				bullRisef,
				bullFallf,
				bearFallf,
				bearRisef,
				bullRiseg,
				bullFallg,
				bearFallg,
				bearRiseg,
				bullRiseh,
				bullFallh,
				bearFallh,
				bearRiseh,
				bullRisei,
				bullFalli,
				bearFalli,
				bearRisei,
				bullRisej,
				bullFallj,
				bearFallj,
				bearRisej,
				bullRisek,
				bullFallk,
				bearFallk,
				bearRisek,
				bullRisel,
				bullFalll,
				bearFalll,
				bearRisel,
				bullRisem,
				bullFallm,
				bearFallm,
				bearRisem,
				bullRisen,
				bullFalln,
				bearFalln,
				bearRisen,
				bullRiseo,
				bullFallo,
				bearFallo,
				bearRiseo,
				bullRisep,
				bullFallp,
				bearFallp,
				bearRisep,
				bullRiseq,
				bullFallq,
				bearFallq,
				bearRiseq,
				bullRiser,
				bullFallr,
				bearFallr,
				bearRiser,
				bullRises,
				bullFalls,
				bearFalls,
				bearRises,
				wavea,
				waveb,
				wavec,
				waved,
				wavee,
				wavef,
				waveg,
				waveh,
				wavei,
				wavej,
				wavek,
				wavel,
				wavem,
				waven,
				waveo,
				wavep,
				waveq,
				waver,
				waves,
				r1Wavea,
				r2Wavea,
				r3Wavea,
				r4Wavea,
				r1Waveb,
				r2Waveb,
				r3Waveb,
				r4Waveb,
				r1Wavec,
				r2Wavec,
				r3Wavec,
				r4Wavec,
				r1Waved,
				r2Waved,
				r3Waved,
				r4Waved,
				r1Wavee,
				r2Wavee,
				r3Wavee,
				r4Wavee,
				r1Wavef,
				r2Wavef,
				r3Wavef,
				r4Wavef,
				r1Waveg,
				r2Waveg,
				r3Waveg,
				r4Waveg,
				r1Waveh,
				r2Waveh,
				r3Waveh,
				r4Waveh,
				r1Wavei,
				r2Wavei,
				r3Wavei,
				r4Wavei,
				r1Wavej,
				r2Wavej,
				r3Wavej,
				r4Wavej,
				r1Wavek,
				r2Wavek,
				r3Wavek,
				r4Wavek,
				r1Wavel,
				r2Wavel,
				r3Wavel,
				r4Wavel,
				r1Wavem,
				r2Wavem,
				r3Wavem,
				r4Wavem,
				r1Waven,
				r2Waven,
				r3Waven,
				r4Waven,
				r1Waveo,
				r2Waveo,
				r3Waveo,
				r4Waveo,
				r1Wavep,
				r2Wavep,
				r3Wavep,
				r4Wavep,
				r1Waveq,
				r2Waveq,
				r3Waveq,
				r4Waveq,
				r1Waver,
				r2Waver,
				r3Waver,
				r4Waver,
				r1Waves,
				r2Waves,
				r3Waves,
				r4Waves,
				siga,
				sigb,
				sigc,
				sigd,
				sige,
				sigf,
				sigg,
				sigh,
				sigi,
				sigj,
				sigk,
				sigl,
				sigm,
				sign,
				sigo,
				sigp,
				sigq,
				sigr,
				sigs,
				sig2a,
				sig2b,
				sig2c,
				sig2d,
				sig2e,
				sig2f,
				sig2g,
				sig2h,
				sig2i,
				sig2j,
				sig2k,
				sig2l,
				sig2m,
				sig2n,
				sig2o,
				sig2p,
				sig2q,
				sig2r,
				sig2s,
				uZa,
				lZa,
				uZb,
				lZb,
				uZc,
				lZc,
				uZd,
				lZd,
				uZe,
				lZe,
				uZf,
				lZf,
				uZg,
				lZg,
				uZh,
				lZh,
				uZi,
				lZi,
				uZj,
				lZj,
				uZk,
				lZk,
				uZl,
				lZl,
				uZm,
				lZm,
				uZn,
				lZn,
				uZo,
				lZo,
				uZp,
				lZp,
				uZq,
				lZq,
				uZr,
				lZr,
				uZs,
				lZs,
				zonea,
				zoneb,
				zonec,
				zoned,
				zonee,
				zonef,
				zoneg,
				zoneh,
				zonei,
				zonej,
				zonek,
				zonel,
				zonem,
				zonen,
				zoneo,
				zonep,
				zoneq,
				zoner,
				zones,
				zXa,
				zXb,
				zXc,
				zXd,
				zXe,
				zXf,
				zXg,
				zXh,
				zXi,
				zXj,
				zXk,
				zXl,
				zXm,
				zXn,
				zXo,
				zXp,
				zXq,
				zXr,
				zXs
			}, "");
		}
		/// <summary>
		/// Fixed display text for the formula; it does not depend on the data.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Template";
			}
		}
		/// <summary>
		/// Returns no descriptive text.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
