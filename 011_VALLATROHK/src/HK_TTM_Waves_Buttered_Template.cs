/*
 * Builds seven momentum histograms at different scales from the bar midpoint (OPEN+CLOSE)/2, then
 * derives bands, four-state codes and crossing signals from each one. The constructor registers
 * eight integer periods under the names of the fields N1 to N8. Run first hands the data provider
 * to the base, then filters the midpoint once per period. It subtracts each slower filtered line
 * from the fastest one, smooths that difference with the slower period, and keeps the remainder as
 * Hist1 to Hist7. Every series is rebuilt on each call, and only a chosen subset is returned in
 * one package, so nothing computed in one run carries over to the next.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK { 

 /// <summary>
 /// Registered under the "HK" user category. Apart from N1 to N8 and what the base class holds, the
 /// class keeps no state of its own.
 /// </summary>
 [UserCategory("HK")] public class HK_TTM_Waves_Buttered_Template : FormulaBase 
{ 
 /// <summary>
 /// N1 is the period of the fast leg A1, which every oscillator shares. N2 to N8 each serve twice:
 /// once as the period of a slow leg A2 to A8, and again as the smoothing period of the matching B
 /// series.
 /// </summary>
 public double N1; 
 public double N2; 
 public double N3; 
 public double N4; 
 public double N5; 
 public double N6; 
 public double N7; 
 public double N8; 
public  HK_TTM_Waves_Buttered_Template()
{
// The parameter names match the public fields one for one. The values follow a Fibonacci-like run,
// 8, 21, 34, 55, 89, 144, 233, 377, each with the bounds 0 and 500, so the slow legs grow
// progressively longer than the fast one.
base.AddParam("N1", "8", "0", "500", "", FormulaParamType.Integer);
base.AddParam("N2", "21", "0", "500", "", FormulaParamType.Integer);
base.AddParam("N3", "34", "0", "500", "", FormulaParamType.Integer);
base.AddParam("N4", "55", "0", "500", "", FormulaParamType.Integer);
base.AddParam("N5", "89", "0", "500", "", FormulaParamType.Integer);
base.AddParam("N6", "144", "0", "500", "", FormulaParamType.Integer);
base.AddParam("N7", "233", "0", "500", "", FormulaParamType.Integer);
base.AddParam("N8", "377", "0", "500", "", FormulaParamType.Integer);
}

public override FormulaPackage Run(IDataProvider DP)
{
 // Assigned before any series is built, because every expression below starts from OPEN and CLOSE
 // taken from the base.
 base.DataProvider=DP;
// All eight legs filter the same midpoint series and differ only in period. With the defaults, A1
// uses 8 bars and A8 uses 377.
FormulaData A1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N1); A1.Name = "A1";
FormulaData A2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N2); A2.Name = "A2";
FormulaData A3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N3); A3.Name = "A3";
FormulaData A4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N4); A4.Name = "A4";
FormulaData A5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N5); A5.Name = "A5";
FormulaData A6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N6); A6.Name = "A6";
FormulaData A7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N7); A7.Name = "A7";
FormulaData A8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N8); A8.Name = "A8";
// Each oscillator is the fast leg minus one slower leg. Os1 is A1 minus A2, so with the defaults
// it compares the 8-bar line with the 21-bar line, and Os7 compares the 8-bar line with the
// 377-bar line.
FormulaData Os1=A1-A2; Os1.Name = "Os1";
FormulaData Os2=A1-A3; Os2.Name = "Os2";
FormulaData Os3=A1-A4; Os3.Name = "Os3";
FormulaData Os4=A1-A5; Os4.Name = "Os4";
FormulaData Os5=A1-A6; Os5.Name = "Os5";
FormulaData Os6=A1-A7; Os6.Name = "Os6";
FormulaData Os7=A1-A8; Os7.Name = "Os7";
// Each oscillator is filtered with its own slow-leg period, not with N1. For example, B1 uses N2
// (21) and B7 uses N8 (377).
FormulaData B1=BUTTERWORTHFILTER_2POLE(Os1, N2); B1.Name = "B1";
FormulaData B2=BUTTERWORTHFILTER_2POLE(Os2, N3); B2.Name = "B2";
FormulaData B3=BUTTERWORTHFILTER_2POLE(Os3, N4); B3.Name = "B3";
FormulaData B4=BUTTERWORTHFILTER_2POLE(Os4, N5); B4.Name = "B4";
FormulaData B5=BUTTERWORTHFILTER_2POLE(Os5, N6); B5.Name = "B5";
FormulaData B6=BUTTERWORTHFILTER_2POLE(Os6, N7); B6.Name = "B6";
FormulaData B7=BUTTERWORTHFILTER_2POLE(Os7, N8); B7.Name = "B7";
// A histogram is the oscillator minus its smoothed copy, so it changes sign when Os crosses B.
// Only the seven Hist series get the "ColorBlue" attribute.
FormulaData Hist1=Os1-B1; Hist1.Name = "Hist1";Hist1.SetAttrs("ColorBlue");
FormulaData Hist2=Os2-B2; Hist2.Name = "Hist2";Hist2.SetAttrs("ColorBlue");
FormulaData Hist3=Os3-B3; Hist3.Name = "Hist3";Hist3.SetAttrs("ColorBlue");
FormulaData Hist4=Os4-B4; Hist4.Name = "Hist4";Hist4.SetAttrs("ColorBlue");
FormulaData Hist5=Os5-B5; Hist5.Name = "Hist5";Hist5.SetAttrs("ColorBlue");
FormulaData Hist6=Os6-B6; Hist6.Name = "Hist6";Hist6.SetAttrs("ColorBlue");
FormulaData Hist7=Os7-B7; Hist7.Name = "Hist7";Hist7.SetAttrs("ColorBlue");
// These copies of each histogram are lagged by one bar through REF. They later serve as the
// comparison line for the ±3 crossings and as the second input to HMax and HMin.
FormulaData RHist1=REF(Hist1, 1); RHist1.Name = "RHist1";
FormulaData RHist2=REF(Hist2, 1); RHist2.Name = "RHist2";
FormulaData RHist3=REF(Hist3, 1); RHist3.Name = "RHist3";
FormulaData RHist4=REF(Hist4, 1); RHist4.Name = "RHist4";
FormulaData RHist5=REF(Hist5, 1); RHist5.Name = "RHist5";
FormulaData RHist6=REF(Hist6, 1); RHist6.Name = "RHist6";
FormulaData RHist7=REF(Hist7, 1); RHist7.Name = "RHist7";
// The bands sit at a 34-bar MA plus or minus 1.3185 times a 34-bar STD of the histogram. The 34 is
// fixed and does not follow N3. For example, MA 0.2 and STD 0.1 give UZ1 = 0.33185 and LZ1 =
// 0.06815.
FormulaData UZ1=MA(Hist1, 34)+1.3185*STD(Hist1, 34); UZ1.Name = "UZ1";
FormulaData LZ1=MA(Hist1, 34)-1.3185*STD(Hist1, 34); LZ1.Name = "LZ1";
FormulaData UZ2=MA(Hist2, 34)+1.3185*STD(Hist2, 34); UZ2.Name = "UZ2";
FormulaData LZ2=MA(Hist2, 34)-1.3185*STD(Hist2, 34); LZ2.Name = "LZ2";
FormulaData UZ3=MA(Hist3, 34)+1.3185*STD(Hist3, 34); UZ3.Name = "UZ3";
FormulaData LZ3=MA(Hist3, 34)-1.3185*STD(Hist3, 34); LZ3.Name = "LZ3";
FormulaData UZ4=MA(Hist4, 34)+1.3185*STD(Hist4, 34); UZ4.Name = "UZ4";
FormulaData LZ4=MA(Hist4, 34)-1.3185*STD(Hist4, 34); LZ4.Name = "LZ4";
FormulaData UZ5=MA(Hist5, 34)+1.3185*STD(Hist5, 34); UZ5.Name = "UZ5";
FormulaData LZ5=MA(Hist5, 34)-1.3185*STD(Hist5, 34); LZ5.Name = "LZ5";
FormulaData UZ6=MA(Hist6, 34)+1.3185*STD(Hist6, 34); UZ6.Name = "UZ6";
FormulaData LZ6=MA(Hist6, 34)-1.3185*STD(Hist6, 34); LZ6.Name = "LZ6";
FormulaData UZ7=MA(Hist7, 34)+1.3185*STD(Hist7, 34); UZ7.Name = "UZ7";
FormulaData LZ7=MA(Hist7, 34)-1.3185*STD(Hist7, 34); LZ7.Name = "LZ7";
// HMax and HMin hold the larger and smaller of the current and the one-bar-lagged histogram. The
// magnitude series below take their values from these.
FormulaData HMax1=MAX(Hist1, RHist1); HMax1.Name = "HMax1";
FormulaData HMin1=MIN(Hist1, RHist1); HMin1.Name = "HMin1";
FormulaData HMax2=MAX(Hist2, RHist2); HMax2.Name = "HMax2";
FormulaData HMin2=MIN(Hist2, RHist2); HMin2.Name = "HMin2";
FormulaData HMax3=MAX(Hist3, RHist3); HMax3.Name = "HMax3";
FormulaData HMin3=MIN(Hist3, RHist3); HMin3.Name = "HMin3";
FormulaData HMax4=MAX(Hist4, RHist4); HMax4.Name = "HMax4";
FormulaData HMin4=MIN(Hist4, RHist4); HMin4.Name = "HMin4";
FormulaData HMax5=MAX(Hist5, RHist5); HMax5.Name = "HMax5";
FormulaData HMin5=MIN(Hist5, RHist5); HMin5.Name = "HMin5";
FormulaData HMax6=MAX(Hist6, RHist6); HMax6.Name = "HMax6";
FormulaData HMin6=MIN(Hist6, RHist6); HMin6.Name = "HMin6";
FormulaData HMax7=MAX(Hist7, RHist7); HMax7.Name = "HMax7";
FormulaData HMin7=MIN(Hist7, RHist7); HMin7.Name = "HMin7";
// The four conditions split on sign (Hist >= 0) and direction (Hist >= its prior value). For a
// given bar at most one of them is true. Bull cases report HMin and bear cases report HMax, so the
// reported value is the one nearer zero. For example, Hist1 = 0.5 after 0.3 is BullRise with HMin1
// = 0.3, and Hist1 = -0.4 after -0.6 is BearRise with HMax1 = -0.4.
FormulaData BullRise1=IF( Hist1>=0 & Hist1>=REF(Hist1,1), HMin1, 0); BullRise1.Name = "BullRise1";
FormulaData BullFall1=IF( Hist1>=0 & Hist1<REF(Hist1,1), HMin1, 0); BullFall1.Name = "BullFall1";
FormulaData BearRise1=IF( Hist1<0 & Hist1>=REF(Hist1,1), HMax1, 0); BearRise1.Name = "BearRise1";
FormulaData BearFall1=IF( Hist1<0 & Hist1<REF(Hist1,1), HMax1, 0); BearFall1.Name = "BearFall1";
// These are the same four tests, but with the codes 2, 1, -1 and -2 in place of magnitudes.
// Because at most one test holds, the sum in TTMmomo1Bin equals that single code, or 0 when no
// test holds. For example, 0.5 after 0.3 gives 2.
FormulaData BullRise1Bin=IF( Hist1>=0 & Hist1>=REF(Hist1,1), 2, 0); BullRise1Bin.Name = "BullRise1Bin";
FormulaData BullFall1Bin=IF( Hist1>=0 & Hist1<REF(Hist1,1), 1, 0); BullFall1Bin.Name = "BullFall1Bin";
FormulaData BearRise1Bin=IF( Hist1<0 & Hist1>=REF(Hist1,1), -1, 0); BearRise1Bin.Name = "BearRise1Bin";
FormulaData BearFall1Bin=IF( Hist1<0 & Hist1<REF(Hist1,1), -2, 0); BearFall1Bin.Name = "BearFall1Bin";
FormulaData TTMmomo1Bin=BullRise1Bin+BullFall1Bin+BearRise1Bin+BearFall1Bin; TTMmomo1Bin.Name = "TTMmomo1Bin";
// Summing the four magnitude series gives one continuous line, since at most one of them is
// nonzero on a bar.
FormulaData TTMmomo1=BullRise1+BullFall1+BearRise1+BearFall1; TTMmomo1.Name = "TTMmomo1";
// These hold the code from one and two bars back, so a consumer can compare three consecutive
// states on a single bar.
FormulaData R1TTMmomo1Bin=REF(TTMmomo1Bin,1); R1TTMmomo1Bin.Name = "R1TTMmomo1Bin";
FormulaData R2TTMmomo1Bin=REF(TTMmomo1Bin,2); R2TTMmomo1Bin.Name = "R2TTMmomo1Bin";
// Hist2 follows the same four-state pattern as Hist1, as do Hist3 to Hist7 below. In these groups,
// though, TTMmomo is declared before the Bin series.
FormulaData BullRise2=IF( Hist2>=0 & Hist2>=REF(Hist2,1), HMin2, 0); BullRise2.Name = "BullRise2";
FormulaData BullFall2=IF( Hist2>=0 & Hist2<REF(Hist2,1), HMin2, 0); BullFall2.Name = "BullFall2";
FormulaData BearRise2=IF( Hist2<0 & Hist2>=REF(Hist2,1), HMax2, 0); BearRise2.Name = "BearRise2";
FormulaData BearFall2=IF( Hist2<0 & Hist2<REF(Hist2,1), HMax2, 0); BearFall2.Name = "BearFall2";
// The sum is the magnitude of whichever of the four Hist2 states holds, using HMin2 or HMax2 as in
// the first group.
FormulaData TTMmomo2=BullRise2+BullFall2+BearRise2+BearFall2; TTMmomo2.Name = "TTMmomo2";
FormulaData BullRise2Bin=IF( Hist2>=0 & Hist2>=REF(Hist2,1), 2, 0); BullRise2Bin.Name = "BullRise2Bin";
FormulaData BullFall2Bin=IF( Hist2>=0 & Hist2<REF(Hist2,1), 1, 0); BullFall2Bin.Name = "BullFall2Bin";
FormulaData BearRise2Bin=IF( Hist2<0 & Hist2>=REF(Hist2,1), -1, 0); BearRise2Bin.Name = "BearRise2Bin";
FormulaData BearFall2Bin=IF( Hist2<0 & Hist2<REF(Hist2,1), -2, 0); BearFall2Bin.Name = "BearFall2Bin";
// Hist2's state code: 2, 1, -1 or -2, or 0 when none of the four tests holds.
FormulaData TTMmomo2Bin=BullRise2Bin+BullFall2Bin+BearRise2Bin+BearFall2Bin; TTMmomo2Bin.Name = "TTMmomo2Bin";
FormulaData R1TTMmomo2Bin=REF(TTMmomo2Bin,1); R1TTMmomo2Bin.Name = "R1TTMmomo2Bin";
FormulaData R2TTMmomo2Bin=REF(TTMmomo2Bin,2); R2TTMmomo2Bin.Name = "R2TTMmomo2Bin";
// The Hist3 group has the same shape as the Hist2 group: magnitudes, their sum, codes, the code
// sum, and two lagged codes.
FormulaData BullRise3=IF( Hist3>=0 & Hist3>=REF(Hist3,1), HMin3, 0); BullRise3.Name = "BullRise3";
FormulaData BullFall3=IF( Hist3>=0 & Hist3<REF(Hist3,1), HMin3, 0); BullFall3.Name = "BullFall3";
FormulaData BearRise3=IF( Hist3<0 & Hist3>=REF(Hist3,1), HMax3, 0); BearRise3.Name = "BearRise3";
FormulaData BearFall3=IF( Hist3<0 & Hist3<REF(Hist3,1), HMax3, 0); BearFall3.Name = "BearFall3";
FormulaData TTMmomo3=BullRise3+BullFall3+BearRise3+BearFall3; TTMmomo3.Name = "TTMmomo3";
FormulaData BullRise3Bin=IF( Hist3>=0 & Hist3>=REF(Hist3,1), 2, 0); BullRise3Bin.Name = "BullRise3Bin";
FormulaData BullFall3Bin=IF( Hist3>=0 & Hist3<REF(Hist3,1), 1, 0); BullFall3Bin.Name = "BullFall3Bin";
FormulaData BearRise3Bin=IF( Hist3<0 & Hist3>=REF(Hist3,1), -1, 0); BearRise3Bin.Name = "BearRise3Bin";
FormulaData BearFall3Bin=IF( Hist3<0 & Hist3<REF(Hist3,1), -2, 0); BearFall3Bin.Name = "BearFall3Bin";
FormulaData TTMmomo3Bin=BullRise3Bin+BullFall3Bin+BearRise3Bin+BearFall3Bin; TTMmomo3Bin.Name = "TTMmomo3Bin";
FormulaData R1TTMmomo3Bin=REF(TTMmomo3Bin,1); R1TTMmomo3Bin.Name = "R1TTMmomo3Bin";
FormulaData R2TTMmomo3Bin=REF(TTMmomo3Bin,2); R2TTMmomo3Bin.Name = "R2TTMmomo3Bin";
// The Hist4 group repeats the pattern with HMin4 and HMax4.
FormulaData BullRise4=IF( Hist4>=0 & Hist4>=REF(Hist4,1), HMin4, 0); BullRise4.Name = "BullRise4";
FormulaData BullFall4=IF( Hist4>=0 & Hist4<REF(Hist4,1), HMin4, 0); BullFall4.Name = "BullFall4";
FormulaData BearRise4=IF( Hist4<0 & Hist4>=REF(Hist4,1), HMax4, 0); BearRise4.Name = "BearRise4";
FormulaData BearFall4=IF( Hist4<0 & Hist4<REF(Hist4,1), HMax4, 0); BearFall4.Name = "BearFall4";
FormulaData TTMmomo4=BullRise4+BullFall4+BearRise4+BearFall4; TTMmomo4.Name = "TTMmomo4";
FormulaData BullRise4Bin=IF( Hist4>=0 & Hist4>=REF(Hist4,1), 2, 0); BullRise4Bin.Name = "BullRise4Bin";
FormulaData BullFall4Bin=IF( Hist4>=0 & Hist4<REF(Hist4,1), 1, 0); BullFall4Bin.Name = "BullFall4Bin";
FormulaData BearRise4Bin=IF( Hist4<0 & Hist4>=REF(Hist4,1), -1, 0); BearRise4Bin.Name = "BearRise4Bin";
FormulaData BearFall4Bin=IF( Hist4<0 & Hist4<REF(Hist4,1), -2, 0); BearFall4Bin.Name = "BearFall4Bin";
FormulaData TTMmomo4Bin=BullRise4Bin+BullFall4Bin+BearRise4Bin+BearFall4Bin; TTMmomo4Bin.Name = "TTMmomo4Bin";
FormulaData R1TTMmomo4Bin=REF(TTMmomo4Bin,1); R1TTMmomo4Bin.Name = "R1TTMmomo4Bin";
FormulaData R2TTMmomo4Bin=REF(TTMmomo4Bin,2); R2TTMmomo4Bin.Name = "R2TTMmomo4Bin";
// The Hist5 group repeats the pattern with HMin5 and HMax5.
FormulaData BullRise5=IF( Hist5>=0 & Hist5>=REF(Hist5,1), HMin5, 0); BullRise5.Name = "BullRise5";
FormulaData BullFall5=IF( Hist5>=0 & Hist5<REF(Hist5,1), HMin5, 0); BullFall5.Name = "BullFall5";
FormulaData BearRise5=IF( Hist5<0 & Hist5>=REF(Hist5,1), HMax5, 0); BearRise5.Name = "BearRise5";
FormulaData BearFall5=IF( Hist5<0 & Hist5<REF(Hist5,1), HMax5, 0); BearFall5.Name = "BearFall5";
FormulaData TTMmomo5=BullRise5+BullFall5+BearRise5+BearFall5; TTMmomo5.Name = "TTMmomo5";
FormulaData BullRise5Bin=IF( Hist5>=0 & Hist5>=REF(Hist5,1), 2, 0); BullRise5Bin.Name = "BullRise5Bin";
FormulaData BullFall5Bin=IF( Hist5>=0 & Hist5<REF(Hist5,1), 1, 0); BullFall5Bin.Name = "BullFall5Bin";
FormulaData BearRise5Bin=IF( Hist5<0 & Hist5>=REF(Hist5,1), -1, 0); BearRise5Bin.Name = "BearRise5Bin";
FormulaData BearFall5Bin=IF( Hist5<0 & Hist5<REF(Hist5,1), -2, 0); BearFall5Bin.Name = "BearFall5Bin";
FormulaData TTMmomo5Bin=BullRise5Bin+BullFall5Bin+BearRise5Bin+BearFall5Bin; TTMmomo5Bin.Name = "TTMmomo5Bin";
FormulaData R1TTMmomo5Bin=REF(TTMmomo5Bin,1); R1TTMmomo5Bin.Name = "R1TTMmomo5Bin";
FormulaData R2TTMmomo5Bin=REF(TTMmomo5Bin,2); R2TTMmomo5Bin.Name = "R2TTMmomo5Bin";
// The Hist6 group repeats the pattern with HMin6 and HMax6.
FormulaData BullRise6=IF( Hist6>=0 & Hist6>=REF(Hist6,1), HMin6, 0); BullRise6.Name = "BullRise6";
FormulaData BullFall6=IF( Hist6>=0 & Hist6<REF(Hist6,1), HMin6, 0); BullFall6.Name = "BullFall6";
FormulaData BearRise6=IF( Hist6<0 & Hist6>=REF(Hist6,1), HMax6, 0); BearRise6.Name = "BearRise6";
FormulaData BearFall6=IF( Hist6<0 & Hist6<REF(Hist6,1), HMax6, 0); BearFall6.Name = "BearFall6";
FormulaData TTMmomo6=BullRise6+BullFall6+BearRise6+BearFall6; TTMmomo6.Name = "TTMmomo6";
FormulaData BullRise6Bin=IF( Hist6>=0 & Hist6>=REF(Hist6,1), 2, 0); BullRise6Bin.Name = "BullRise6Bin";
FormulaData BullFall6Bin=IF( Hist6>=0 & Hist6<REF(Hist6,1), 1, 0); BullFall6Bin.Name = "BullFall6Bin";
FormulaData BearRise6Bin=IF( Hist6<0 & Hist6>=REF(Hist6,1), -1, 0); BearRise6Bin.Name = "BearRise6Bin";
FormulaData BearFall6Bin=IF( Hist6<0 & Hist6<REF(Hist6,1), -2, 0); BearFall6Bin.Name = "BearFall6Bin";
FormulaData TTMmomo6Bin=BullRise6Bin+BullFall6Bin+BearRise6Bin+BearFall6Bin; TTMmomo6Bin.Name = "TTMmomo6Bin";
FormulaData R1TTMmomo6Bin=REF(TTMmomo6Bin,1); R1TTMmomo6Bin.Name = "R1TTMmomo6Bin";
FormulaData R2TTMmomo6Bin=REF(TTMmomo6Bin,2); R2TTMmomo6Bin.Name = "R2TTMmomo6Bin";
// The Hist7 group repeats the pattern. It is built on the slowest oscillator, Os7.
FormulaData BullRise7=IF( Hist7>=0 & Hist7>=REF(Hist7,1), HMin7, 0); BullRise7.Name = "BullRise7";
FormulaData BullFall7=IF( Hist7>=0 & Hist7<REF(Hist7,1), HMin7, 0); BullFall7.Name = "BullFall7";
FormulaData BearRise7=IF( Hist7<0 & Hist7>=REF(Hist7,1), HMax7, 0); BearRise7.Name = "BearRise7";
FormulaData BearFall7=IF( Hist7<0 & Hist7<REF(Hist7,1), HMax7, 0); BearFall7.Name = "BearFall7";
FormulaData TTMmomo7=BullRise7+BullFall7+BearRise7+BearFall7; TTMmomo7.Name = "TTMmomo7";
FormulaData BullRise7Bin=IF( Hist7>=0 & Hist7>=REF(Hist7,1), 2, 0); BullRise7Bin.Name = "BullRise7Bin";
FormulaData BullFall7Bin=IF( Hist7>=0 & Hist7<REF(Hist7,1), 1, 0); BullFall7Bin.Name = "BullFall7Bin";
FormulaData BearRise7Bin=IF( Hist7<0 & Hist7>=REF(Hist7,1), -1, 0); BearRise7Bin.Name = "BearRise7Bin";
FormulaData BearFall7Bin=IF( Hist7<0 & Hist7<REF(Hist7,1), -2, 0); BearFall7Bin.Name = "BearFall7Bin";
FormulaData TTMmomo7Bin=BullRise7Bin+BullFall7Bin+BearRise7Bin+BearFall7Bin; TTMmomo7Bin.Name = "TTMmomo7Bin";
FormulaData R1TTMmomo7Bin=REF(TTMmomo7Bin,1); R1TTMmomo7Bin.Name = "R1TTMmomo7Bin";
FormulaData R2TTMmomo7Bin=REF(TTMmomo7Bin,2); R2TTMmomo7Bin.Name = "R2TTMmomo7Bin";
// The nested IF picks the first test that matches, so the order is the priority. Band crossings
// come first (1 and 2 upward, -1 and -2 downward), then crossings of the lagged histogram (3 and
// -3), then entry into a new state. Entry is found by crossing a 0/1 flag above 0.5, which fires
// only on the bar where the state begins: -4 for bear-fall, 4 for bear-rise, 5 for bull-rise and
// -5 for bull-fall. If Hist1 crosses above both LZ1 and UZ1 on the same bar, the result is 1. If
// nothing fires, the result is 0.
FormulaData ASignals=IF( CROSSABOVE(Hist1,LZ1), 1, IF( CROSSABOVE(Hist1,UZ1), 2, IF( CROSSBELOW(Hist1,LZ1), -1, IF( CROSSBELOW(Hist1,UZ1), -2, IF( CROSSABOVE(Hist1,RHist1), 3, IF( CROSSBELOW(Hist1,RHist1), -3, IF( CROSSABOVE(IF( Hist1<0 & Hist1<REF(Hist1,1), 1, 0), 0.5), -4, IF( CROSSABOVE(IF( Hist1<0 & Hist1>=REF(Hist1,1), 1, 0), 0.5), 4, IF( CROSSABOVE(IF( Hist1>=0 & Hist1>=REF(Hist1,1), 1, 0), 0.5), 5, IF( CROSSABOVE(IF( Hist1>=0 & Hist1<REF(Hist1,1), 1, 0), 0.5), -5, 0 )))))))))); ASignals.Name = "ASignals";
// The chain and codes are the same as for ASignals, applied to Hist2 with LZ2, UZ2 and RHist2.
FormulaData BSignals=IF( CROSSABOVE(Hist2,LZ2), 1, IF( CROSSABOVE(Hist2,UZ2), 2, IF( CROSSBELOW(Hist2,LZ2), -1, IF( CROSSBELOW(Hist2,UZ2), -2, IF( CROSSABOVE(Hist2,RHist2), 3, IF( CROSSBELOW(Hist2,RHist2), -3, IF( CROSSABOVE(IF( Hist2<0 & Hist2<REF(Hist2,1), 1, 0), 0.5), -4, IF( CROSSABOVE(IF( Hist2<0 & Hist2>=REF(Hist2,1), 1, 0), 0.5), 4, IF( CROSSABOVE(IF( Hist2>=0 & Hist2>=REF(Hist2,1), 1, 0), 0.5), 5, IF( CROSSABOVE(IF( Hist2>=0 & Hist2<REF(Hist2,1), 1, 0), 0.5), -5, 0 )))))))))); BSignals.Name = "BSignals";
// The same chain is applied to Hist3 and its bands.
FormulaData CSignals=IF( CROSSABOVE(Hist3,LZ3), 1, IF( CROSSABOVE(Hist3,UZ3), 2, IF( CROSSBELOW(Hist3,LZ3), -1, IF( CROSSBELOW(Hist3,UZ3), -2, IF( CROSSABOVE(Hist3,RHist3), 3, IF( CROSSBELOW(Hist3,RHist3), -3, IF( CROSSABOVE(IF( Hist3<0 & Hist3<REF(Hist3,1), 1, 0), 0.5), -4, IF( CROSSABOVE(IF( Hist3<0 & Hist3>=REF(Hist3,1), 1, 0), 0.5), 4, IF( CROSSABOVE(IF( Hist3>=0 & Hist3>=REF(Hist3,1), 1, 0), 0.5), 5, IF( CROSSABOVE(IF( Hist3>=0 & Hist3<REF(Hist3,1), 1, 0), 0.5), -5, 0 )))))))))); CSignals.Name = "CSignals";
// The same chain is applied to Hist4 and its bands.
FormulaData DSignals=IF( CROSSABOVE(Hist4,LZ4), 1, IF( CROSSABOVE(Hist4,UZ4), 2, IF( CROSSBELOW(Hist4,LZ4), -1, IF( CROSSBELOW(Hist4,UZ4), -2, IF( CROSSABOVE(Hist4,RHist4), 3, IF( CROSSBELOW(Hist4,RHist4), -3, IF( CROSSABOVE(IF( Hist4<0 & Hist4<REF(Hist4,1), 1, 0), 0.5), -4, IF( CROSSABOVE(IF( Hist4<0 & Hist4>=REF(Hist4,1), 1, 0), 0.5), 4, IF( CROSSABOVE(IF( Hist4>=0 & Hist4>=REF(Hist4,1), 1, 0), 0.5), 5, IF( CROSSABOVE(IF( Hist4>=0 & Hist4<REF(Hist4,1), 1, 0), 0.5), -5, 0 )))))))))); DSignals.Name = "DSignals";
// The same chain is applied to Hist5 and its bands.
FormulaData ESignals=IF( CROSSABOVE(Hist5,LZ5), 1, IF( CROSSABOVE(Hist5,UZ5), 2, IF( CROSSBELOW(Hist5,LZ5), -1, IF( CROSSBELOW(Hist5,UZ5), -2, IF( CROSSABOVE(Hist5,RHist5), 3, IF( CROSSBELOW(Hist5,RHist5), -3, IF( CROSSABOVE(IF( Hist5<0 & Hist5<REF(Hist5,1), 1, 0), 0.5), -4, IF( CROSSABOVE(IF( Hist5<0 & Hist5>=REF(Hist5,1), 1, 0), 0.5), 4, IF( CROSSABOVE(IF( Hist5>=0 & Hist5>=REF(Hist5,1), 1, 0), 0.5), 5, IF( CROSSABOVE(IF( Hist5>=0 & Hist5<REF(Hist5,1), 1, 0), 0.5), -5, 0 )))))))))); ESignals.Name = "ESignals";
// The same chain is applied to Hist6 and its bands.
FormulaData FSignals=IF( CROSSABOVE(Hist6,LZ6), 1, IF( CROSSABOVE(Hist6,UZ6), 2, IF( CROSSBELOW(Hist6,LZ6), -1, IF( CROSSBELOW(Hist6,UZ6), -2, IF( CROSSABOVE(Hist6,RHist6), 3, IF( CROSSBELOW(Hist6,RHist6), -3, IF( CROSSABOVE(IF( Hist6<0 & Hist6<REF(Hist6,1), 1, 0), 0.5), -4, IF( CROSSABOVE(IF( Hist6<0 & Hist6>=REF(Hist6,1), 1, 0), 0.5), 4, IF( CROSSABOVE(IF( Hist6>=0 & Hist6>=REF(Hist6,1), 1, 0), 0.5), 5, IF( CROSSABOVE(IF( Hist6>=0 & Hist6<REF(Hist6,1), 1, 0), 0.5), -5, 0 )))))))))); FSignals.Name = "FSignals";
// The same chain is applied to Hist7, the slowest histogram, and its bands.
FormulaData GSignals=IF( CROSSABOVE(Hist7,LZ7), 1, IF( CROSSABOVE(Hist7,UZ7), 2, IF( CROSSBELOW(Hist7,LZ7), -1, IF( CROSSBELOW(Hist7,UZ7), -2, IF( CROSSABOVE(Hist7,RHist7), 3, IF( CROSSBELOW(Hist7,RHist7), -3, IF( CROSSABOVE(IF( Hist7<0 & Hist7<REF(Hist7,1), 1, 0), 0.5), -4, IF( CROSSABOVE(IF( Hist7<0 & Hist7>=REF(Hist7,1), 1, 0), 0.5), 4, IF( CROSSABOVE(IF( Hist7>=0 & Hist7>=REF(Hist7,1), 1, 0), 0.5), 5, IF( CROSSABOVE(IF( Hist7>=0 & Hist7<REF(Hist7,1), 1, 0), 0.5), -5, 0 )))))))))); GSignals.Name = "GSignals";

// The package holds 119 series: 7 histograms, 7 lagged histograms, 14 band lines, 12 state series
// for each of the seven histograms, and 7 signal series. A1 to A8, Os, B, HMax and HMin are left
// out. The first state group lists TTMmomo1Bin before TTMmomo1, while groups 2 to 7 list TTMmomo
// before their Bin series, so positions in the array do not line up across groups.
return new FormulaPackage( new FormulaData[] {Hist1,Hist2,Hist3,Hist4,Hist5,Hist6,Hist7,RHist1,RHist2,RHist3,RHist4,RHist5,RHist6,RHist7,UZ1,LZ1,UZ2,LZ2,UZ3,LZ3,UZ4,LZ4,UZ5,LZ5,UZ6,LZ6,UZ7,LZ7,BullRise1,BullFall1,BearRise1,BearFall1,BullRise1Bin,BullFall1Bin,BearRise1Bin,BearFall1Bin,TTMmomo1Bin,TTMmomo1,R1TTMmomo1Bin,R2TTMmomo1Bin,BullRise2,BullFall2,BearRise2,BearFall2,TTMmomo2,BullRise2Bin,BullFall2Bin,BearRise2Bin,BearFall2Bin,TTMmomo2Bin,R1TTMmomo2Bin,R2TTMmomo2Bin,BullRise3,BullFall3,BearRise3,BearFall3,TTMmomo3,BullRise3Bin,BullFall3Bin,BearRise3Bin,BearFall3Bin,TTMmomo3Bin,R1TTMmomo3Bin,R2TTMmomo3Bin,BullRise4,BullFall4,BearRise4,BearFall4,TTMmomo4,BullRise4Bin,BullFall4Bin,BearRise4Bin,BearFall4Bin,TTMmomo4Bin,R1TTMmomo4Bin,R2TTMmomo4Bin,BullRise5,BullFall5,BearRise5,BearFall5,TTMmomo5,BullRise5Bin,BullFall5Bin,BearRise5Bin,BearFall5Bin,TTMmomo5Bin,R1TTMmomo5Bin,R2TTMmomo5Bin,BullRise6,BullFall6,BearRise6,BearFall6,TTMmomo6,BullRise6Bin,BullFall6Bin,BearRise6Bin,BearFall6Bin,TTMmomo6Bin,R1TTMmomo6Bin,R2TTMmomo6Bin,BullRise7,BullFall7,BearRise7,BearFall7,TTMmomo7,BullRise7Bin,BullFall7Bin,BearRise7Bin,BearFall7Bin,TTMmomo7Bin,R1TTMmomo7Bin,R2TTMmomo7Bin,ASignals,BSignals,CSignals,DSignals,ESignals,FSignals,GSignals}, "");
}
 /// <summary>
 /// The display name is the fixed text "Template", and the description is empty.
 /// </summary>
 public override string LongName{get{return "Template";}} 
 public override string Description{get{return "";}} 
}}
