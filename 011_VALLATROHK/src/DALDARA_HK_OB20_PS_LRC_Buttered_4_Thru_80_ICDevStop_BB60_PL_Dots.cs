/*
 * Builds one chart indicator from price bars on each Run call and returns a chosen subset of its
 * series as a FormulaPackage. A lagged typical-price average with deviation bands and Tenkan,
 * Kijun and Senkou midpoint lines come first. A score for how the close and those four lines are
 * ordered then picks the side of seven trailing levels: below recent highs, or above recent lows.
 * Next, twenty regression-versus-Butterworth pairs with periods 4 to 80 each vote 1 or 0, and
 * their sum replaces that score under the same variable. The DALDARA field picks which of sixteen
 * STOCK series colour the bars, and every series that belongs to another mode yields NaN.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
  /// <summary>
  /// Tags the class with the category string "HK".
  /// </summary>
  [UserCategoryAttribute("HK")]
  public  class DALDARA_HK_OB20_PS_LRC_Buttered_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
      {
          /// <summary>
          /// Parameters are given as name, default, minimum, maximum. DALDARA ranges from 0 to 23 to
          /// match the colouring modes below: 0 paints nothing, 1 to 21 follow the agreement count
          /// or one pair, 22 uses the DD envelope, and 23 uses Tenkan and Kijun.
          /// </summary>
          public DALDARA_HK_OB20_PS_LRC_Buttered_4_Thru_80_ICDevStop_BB60_PL_Dots()
          {
              // BBN is the window for both the lagged typical-price average and the close's
              // deviation; the allowed range is 10 to 100 bars.
              AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
              // Pz1 and Pz2 multiply the same deviation, so with the defaults the outer bands sit
              // twice as far from MID as the inner bands.
              AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
              AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
              // TenkanPeriod and KijunPeriod are window lengths for highest-high and lowest-low
              // lookups; KijunPeriod also sets how far the Senkou lines and Chikou are shifted.
              AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
              AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
              // Chikou_Plt is a switch: 0 makes the Chikou series NaN on every bar, and any other
              // value makes it the shifted close.
              AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
              AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
          }
          /// <summary>
          /// Run reads these fields as the parameter values, and each starts at 0. BBN is read
          /// through this.BBN, because Run declares a local series with the same name.
          /// </summary>
          public double BBN = 0;
          public double PZ1 = 0;
          public double PZ2 = 0;
          public double TENKANPERIOD = 0;
          public double KIJUNPERIOD = 0;
          public double CHIKOU_PLT = 0;
          public double DALDARA = 0;
          
          /// <summary>
          /// Builds every series in one straight pass. Later series reuse earlier ones, so the
          /// order of the blocks matters, most of all around the reassignment of Total. The method
          /// returns only the series listed in the final array.
          /// </summary>
          public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
          {
              // Every series expression below comes after this assignment, so the provider is set
              // on this object before the first call to MA, H, L or CLOSE.
              DataProvider = DP;
              // MID is the average of (high+low+close)/3 over this.BBN bars, taken one bar back.
              // With BBN 60, bar t shows the 60-bar average that ended at bar t-1. From here on,
              // BBN in this method means this series, not the period field.
              var BBN = REF(MA((H+L+C)/3.0, this.BBN), 1);
              BBN.Name = "MID";
              BBN.SetAttrs("Width3,ColorBlue");
              // The deviation is the population standard deviation of the close over this.BBN bars
              // on the current bar, added to the lagged MID. Example: MID 100, deviation 2, Pz1 1
              // gives HL 102 and LL 98; Pz2 2 gives HL2 104 and LL2 96.
              var HL = BBN + PZ1*STDP(CLOSE, this.BBN);
              HL.Name = "HL";
              HL.SetAttrs("Width2,ColorBlack");
              var LL  = BBN - PZ1*STDP(CLOSE, this.BBN);
              LL.Name = "LL";
              LL.SetAttrs("Width2,ColorBlack");
              var HL2 = BBN + PZ2*STDP(CLOSE, this.BBN);
              HL2.Name = "HL2";
              HL2.SetAttrs("Width2,ColorBlack");
              var LL2 = BBN - PZ2*STDP(CLOSE, this.BBN);
              LL2.Name = "LL2";
              LL2.SetAttrs("Width2,ColorBlack");
              // The five band lines are each passed to SETTEXTVISIBLE with false.
              SETTEXTVISIBLE(BBN,false);
              SETTEXTVISIBLE(HL,false);
              SETTEXTVISIBLE(LL,false);
              SETTEXTVISIBLE(HL2,false);
              SETTEXTVISIBLE(LL2,false);
              // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
              // bars. With period 9, a high of 110 and a low of 100 give 105.
              var Tenkan  = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; 
              Tenkan.Name = "Tenkan";
              Tenkan.SetAttrs("ColorCyan");
              // Kijun uses the same midpoint rule over KIJUNPERIOD bars, 26 by default, so it
              // reacts more slowly than Tenkan.
              var Kijun   = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; 
              Kijun.Name = "Kijun";  
              Kijun.SetAttrs("ColorMagenta");
              // The negative offset reads forward, so each bar gets the close from KIJUNPERIOD
              // bars later. A CHIKOU_PLT of 0 replaces the whole series with NaN.
              var Chikou  = IF(CHIKOU_PLT == 0, new FormulaData(double.NaN), REF( C, -KIJUNPERIOD));
              Chikou.Name = "Chikou";
              Chikou.SetAttrs("ColorBlack");
              // SenkouA averages Tenkan and Kijun, then shifts the result back by KIJUNPERIOD.
              // With period 26, bar t shows the value that was computed at bar t-26.
              var SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
              SenkouA.Name = "SenkouA";
              SenkouA.SetAttrs("colorBlue");
              // SenkouB takes the high/low midpoint over twice the Kijun window (52 bars by
              // default) and shifts it back by KIJUNPERIOD bars, the same shift as SenkouA.
              var SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
              SenkouB.Name = "SenkouB";
              SenkouB.SetAttrs("Colorred");
              // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar, and mode 23
              // bar colouring is the only place they are used.
              var MnTK    = MIN(Tenkan, Kijun);
              MnTK.Name = "MnTK"; 
              var MxTK    = MAX(Tenkan, Kijun);
              MxTK.Name = "MxTK"; 
              var BLTK    = Tenkan >= Kijun;
              BLTK.Name = "BLTK";
              var BRTK    = Tenkan <  Kijun;
              BRTK.Name = "BRTK";
              // The five inputs to the ordering score are SMA1 the close, SMA2 Tenkan, SMA3 Kijun,
              // SMA4 SenkouA and SMA5 SenkouB. Every Con line below refers to them by these
              // numbers.
              var SMA1    = CLOSE; SMA1.Name = "SMA1"; var SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2"; var SMA3 = Kijun.Clone(); SMA3.Name = "SMA3"; var SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4"; var SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";
              // Each Con tests one strict descending order of all five inputs and yields its
              // weight or 0. P10 is close > Tenkan > Kijun > SenkouA > SenkouB. Example: 110, 108,
              // 105, 103, 100 gives 10. The comparisons are strict, so if any two inputs are equal
              // no chain can hold and every Con is 0 on that bar.
              var P10     = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 >  SMA5, 10, 0); 
              P10.Name = "P10";
              // Each Con9 line reorders the five inputs slightly away from the P10 order. Con9A,
              // for example, swaps only SenkouA and SenkouB.
              var Con9A   = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 >  SMA4, 9, 0); Con9A.Name = "Con9A";
              var Con9B   = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 >  SMA5, 9, 0); Con9B.Name = "Con9B";
              var Con9C   = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 >  SMA5, 9, 0); Con9C.Name = "Con9C";
              var Con9D   = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 >  SMA5, 9, 0); Con9D.Name = "Con9D";
              // Each group total adds 0/weight terms, so P9 is 9 on a bar that matches one of
              // these orders and 0 otherwise. Orderings that no Con line tests add nothing to any
              // group.
              var P9      = Con9A+Con9B+Con9C+Con9D; P9.Name  = "P9";    
              // Weight 8 orders keep the close high but move the cloud lines or Tenkan and Kijun
              // further out of the P10 sequence.
              var Con8A   = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 >  SMA4, 8, 0); Con8A.Name = "Con8A";
              var Con8B   = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 >  SMA4, 8, 0); Con8B.Name = "Con8B";
              var Con8C   = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 >  SMA5, 8, 0); Con8C.Name = "Con8C";
              var P8      = Con8A+Con8B+Con8C; P8.Name  = "P8";          
              // Weight 7 orders follow the same pattern: each line names one exact order of the
              // five inputs.
              var Con7A   = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 >  SMA4, 7, 0); Con7A.Name = "Con7A";
              var Con7B   = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 >  SMA5, 7, 0); Con7B.Name = "Con7B";
              var Con7C   = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 >  SMA5, 7, 0); Con7C.Name = "Con7C";
              var Con7D   = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 >  SMA3, 7, 0); Con7D.Name = "Con7D";
              var Con7E   = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 >  SMA5, 7, 0); Con7E.Name = "Con7E";
              var Con7F   = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 >  SMA5, 7, 0); Con7F.Name = "Con7F";
              var P7      = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F; P7.Name  = "P7";    
              // Weight 6 orders. From here down, the close or Tenkan is more often below one of
              // the later lines.
              var Con6A   = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 >  SMA4, 6, 0); Con6A.Name = "Con6A";
              var Con6B   = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 >  SMA4, 6, 0); Con6B.Name = "Con6B";
              var Con6C   = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 >  SMA4, 6, 0); Con6C.Name = "Con6C";
              var Con6D   = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 >  SMA5, 6, 0); Con6D.Name = "Con6D";
              var Con6E   = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 >  SMA3, 6, 0); Con6E.Name = "Con6E";
              var Con6F   = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 >  SMA5, 6, 0); Con6F.Name = "Con6F";
              var Con6G   = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 >  SMA3, 6, 0); Con6G.Name = "Con6G";
              var P6      = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G; P6.Name  = "P6";                 
              // Weight 5 orders.
              var Con5A   = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 >  SMA4, 5, 0); Con5A.Name = "Con5A";
              var Con5B   = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 >  SMA4, 5, 0); Con5B.Name = "Con5B";
              var Con5C   = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 >  SMA3, 5, 0); Con5C.Name = "Con5C";
              var Con5D   = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 >  SMA5, 5, 0); Con5D.Name = "Con5D";
              var Con5E   = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 >  SMA3, 5, 0); Con5E.Name = "Con5E";
              var Con5F   = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 >  SMA5, 5, 0); Con5F.Name = "Con5F";
              var P5      = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F; P5.Name  = "P5";       
              // Weight 4 orders. Here SenkouA or SenkouB start to take the top or second position.
              var Con4A   = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 >  SMA4, 4, 0); Con4A.Name = "Con4A";
              var Con4B   = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 >  SMA2, 4, 0); Con4B.Name = "Con4B";
              var Con4C   = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 >  SMA5, 4, 0); Con4C.Name = "Con4C";
              var Con4D   = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 >  SMA5, 4, 0); Con4D.Name = "Con4D";
              var P4      = Con4A+Con4B+Con4C+Con4D; P4.Name  = "P4";                       
              // Weight 3 orders.
              var Con3A   = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 >  SMA4, 3, 0); Con3A.Name = "Con3A";
              var Con3B   = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 >  SMA4, 3, 0); Con3B.Name = "Con3B";
              var Con3C   = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 >  SMA3, 3, 0); Con3C.Name = "Con3C";
              var Con3D   = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 >  SMA2, 3, 0); Con3D.Name = "Con3D";
              var Con3E   = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 >  SMA5, 3, 0); Con3E.Name = "Con3E";
              var Con3F   = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 >  SMA2, 3, 0); Con3F.Name = "Con3F";
              var Con3G   = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 >  SMA3, 3, 0); Con3G.Name = "Con3G";
              var Con3H   = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 >  SMA5, 3, 0); Con3H.Name = "Con3H";
              var Con3I   = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 >  SMA5, 3, 0); Con3I.Name = "Con3I";
              var Con3J   = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 >  SMA5, 3, 0); Con3J.Name = "Con3J";
              var P3      = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J; P3.Name  = "P3";         
              // Weight 2 orders.
              var Con2A   = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 >  SMA4, 2, 0); Con2A.Name = "Con2A";
              var Con2B   = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 >  SMA4, 2, 0); Con2B.Name = "Con2B";
              var Con2C   = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 >  SMA2, 2, 0); Con2C.Name = "Con2C";
              var Con2D   = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 >  SMA3, 2, 0); Con2D.Name = "Con2D";
              var Con2E   = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 >  SMA5, 2, 0); Con2E.Name = "Con2E";
              var Con2F   = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 >  SMA3, 2, 0); Con2F.Name = "Con2F";
              var P2      = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F; P2.Name  = "P2";               
              // Weight 1 orders, the last positive group.
              var Con1A   = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 >  SMA4, 1, 0); Con1A.Name = "Con1A";
              var Con1B   = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 >  SMA2, 1, 0); Con1B.Name = "Con1B";
              var Con1C   = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 >  SMA3, 1, 0); Con1C.Name = "Con1C";
              var Con1D   = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 >  SMA2, 1, 0); Con1D.Name = "Con1D";
              var Con1E   = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 >  SMA3, 1, 0); Con1E.Name = "Con1E";
              var Con1F   = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 >  SMA2, 1, 0); Con1F.Name = "Con1F";
              var Con1G   = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 >  SMA5, 1, 0); Con1G.Name = "Con1G";
              var Con1H   = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 >  SMA3, 1, 0); Con1H.Name = "Con1H";
              var Con1I   = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 >  SMA5, 1, 0); Con1I.Name = "Con1I";
              var Con1J   = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 >  SMA5, 1, 0); Con1J.Name = "Con1J";
              var P1      = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J; P1.Name  = "P1";   
              // Negative weights begin here. M10 is the exact reverse of P10, and ConM9D
              // (4>5>3>2>1) is the reverse of Con9A (1>2>3>5>4), so orders near SenkouB > SenkouA
              // > Kijun > Tenkan > close score near -10.
              var ConM1A  = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 >  SMA4, -1, 0); ConM1A.Name = "ConM1A";
              var ConM1B  = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 >  SMA4, -1, 0); ConM1B.Name = "ConM1B";
              var ConM1C  = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 >  SMA4, -1, 0); ConM1C.Name = "ConM1C";
              var ConM1D  = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 >  SMA3, -1, 0); ConM1D.Name = "ConM1D";
              var ConM1E  = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 >  SMA1, -1, 0); ConM1E.Name = "ConM1E";
              var ConM1F  = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 >  SMA1, -1, 0); ConM1F.Name = "ConM1F";
              var ConM1G  = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 >  SMA3, -1, 0); ConM1G.Name = "ConM1G";
              var ConM1H  = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 >  SMA1, -1, 0); ConM1H.Name = "ConM1H";
              var ConM1I  = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 >  SMA2, -1, 0); ConM1I.Name = "ConM1I";
              var ConM1J  = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 >  SMA3, -1, 0); ConM1J.Name = "ConM1J";
              // M1 is -1 on a bar matching one of its ten orders and 0 otherwise. The M groups add
              // into Total with their negative sign.
              var ConM1   = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J; ConM1.Name  = "M1";                                                                    
              // Weight -2 orders.
              var ConM2A  = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 >  SMA3, -2, 0); ConM2A.Name = "ConM2A";
              var ConM2B  = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 >  SMA4, -2, 0); ConM2B.Name = "ConM2B";
              var ConM2C  = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 >  SMA1, -2, 0); ConM2C.Name = "ConM2C";
              var ConM2D  = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 >  SMA3, -2, 0); ConM2D.Name = "ConM2D";
              var ConM2E  = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 >  SMA2, -2, 0); ConM2E.Name = "ConM2E";
              var ConM2F  = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 >  SMA2, -2, 0); ConM2F.Name = "ConM2F";
              var ConM2   = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F; ConM2.Name  = "M2";                                                   
              // Weight -3 orders.
              var ConM3A  = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 >  SMA4, -3, 0); ConM3A.Name = "ConM3A";
              var ConM3B  = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 >  SMA4, -3, 0); ConM3B.Name = "ConM3B";
              var ConM3C  = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 >  SMA2, -3, 0); ConM3C.Name = "ConM3C";
              var ConM3D  = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 >  SMA1, -3, 0); ConM3D.Name = "ConM3D";
              var ConM3E  = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 >  SMA2, -3, 0); ConM3E.Name = "ConM3E";
              var ConM3F  = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 >  SMA3, -3, 0); ConM3F.Name = "ConM3F";
              var ConM3G  = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 >  SMA1, -3, 0); ConM3G.Name = "ConM3G";
              var ConM3H  = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 >  SMA1, -3, 0); ConM3H.Name = "ConM3H";
              var ConM3I  = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 >  SMA3, -3, 0); ConM3I.Name = "ConM3I";
              var ConM3J  = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 >  SMA1, -3, 0); ConM3J.Name = "ConM3J";
              var ConM3   = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J; ConM3.Name  = "M3";                                                                
              // Weight -4 orders.
              var ConM4A  = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 >  SMA4, -4, 0); ConM4A.Name = "ConM4A";
              var ConM4B  = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 >  SMA2, -4, 0); ConM4B.Name = "ConM4B";
              var ConM4C  = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 >  SMA1, -4, 0); ConM4C.Name = "ConM4C";
              var ConM4D  = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 >  SMA1, -4, 0); ConM4D.Name = "ConM4D";
              var ConM4   = ConM4A+ConM4B+ConM4C+ConM4D; ConM4.Name  = "M4";                                                       
              // Weight -5 orders.
              var ConM5A  = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 >  SMA2, -5, 0); ConM5A.Name = "ConM5A";
              var ConM5B  = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 >  SMA1, -5, 0); ConM5B.Name = "ConM5B";
              var ConM5C  = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 >  SMA3, -5, 0); ConM5C.Name = "ConM5C";
              var ConM5D  = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 >  SMA2, -5, 0); ConM5D.Name = "ConM5D";
              var ConM5E  = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 >  SMA3, -5, 0); ConM5E.Name = "ConM5E";
              var ConM5F  = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 >  SMA1, -5, 0); ConM5F.Name = "ConM5F";
              var ConM5   = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F; ConM5.Name  = "M5";                                                 
              // Weight -6 orders.
              var ConM6A  = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 >  SMA1, -6, 0); ConM6A.Name = "ConM6A";
              var ConM6B  = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 >  SMA2, -6, 0); ConM6B.Name = "ConM6B";
              var ConM6C  = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 >  SMA1, -6, 0); ConM6C.Name = "ConM6C";
              var ConM6D  = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 >  SMA3, -6, 0); ConM6D.Name = "ConM6D";
              var ConM6E  = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 >  SMA2, -6, 0); ConM6E.Name = "ConM6E";
              var ConM6F  = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 >  SMA2, -6, 0); ConM6F.Name = "ConM6F";
              var ConM6G  = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 >  SMA3, -6, 0); ConM6G.Name = "ConM6G";
              var ConM6   = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G; ConM6.Name  = "M6";               
              // Weight -7 orders.
              var ConM7A  = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 >  SMA1, -7, 0); ConM7A.Name = "ConM7A";
              var ConM7B  = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 >  SMA1, -7, 0); ConM7B.Name = "ConM7B";
              var ConM7C  = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 >  SMA1, -7, 0); ConM7C.Name = "ConM7C";
              var ConM7D  = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 >  SMA2, -7, 0); ConM7D.Name = "ConM7D";
              var ConM7E  = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 >  SMA3, -7, 0); ConM7E.Name = "ConM7E";
              var ConM7F  = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 >  SMA1, -7, 0); ConM7F.Name = "ConM7F";
              var ConM7   = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F; ConM7.Name  = "M7";               
              // Weight -8 orders.
              var ConM8A  = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 >  SMA2, -8, 0); ConM8A.Name = "ConM8A";
              var ConM8B  = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 >  SMA1, -8, 0); ConM8B.Name = "ConM8B";
              var ConM8C  = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 >  SMA2, -8, 0); ConM8C.Name = "ConM8C";
              var ConM8   = ConM8A+ConM8B+ConM8C; ConM8.Name  = "M8";                                                       
              // Weight -9 orders.
              var ConM9A  = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 >  SMA1, -9, 0); ConM9A.Name = "ConM9A";
              var ConM9B  = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 >  SMA1, -9, 0); ConM9B.Name = "ConM9B";
              var ConM9C  = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 >  SMA2, -9, 0); ConM9C.Name = "ConM9C";
              var ConM9D  = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 >  SMA1, -9, 0); ConM9D.Name = "ConM9D";
              var ConM9   = ConM9A+ConM9B+ConM9C+ConM9D; ConM9.Name  = "M9";                                           
              // Weight -10 is only the fully reversed order: SenkouB > SenkouA > Kijun > Tenkan >
              // close.
              var ConM10  = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 >  SMA1, -10, 0); ConM10.Name = "M10";                                 
              // On a bar matching one tested order, Total is that order's weight, from -10 to 10.
              // In the example close 110, Tenkan 108, Kijun 105, SenkouA 103, SenkouB 100, only
              // P10 fires, so Total is 10. Ties or untested orders leave it at 0.
              var Total   = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+ConM10+ConM9+ConM8+ConM7+ConM6+ConM5+ConM4+ConM3+ConM2+ConM1; 
              Total.Name = "Total";
              Total.SetAttrs("Width2,ColorBlack");
              // RT is the ordering score one bar earlier.
              var RT      = REF(Total,1); 
              RT.Name = "RT"; 
              RT.SetAttrs("width2,ColorBlue");
              // AVTR averages over 20 bars the range of the current and previous bar together.
              // Example: a two-bar high of 105 and low of 101 add a range of 4 to the average.
              var AVTR    = MA((HHV(H,2)-LLV(L,2)),20); 
              AVTR.Name = "AVTR";
              // SD is the 20-bar standard deviation of that same two-bar range, so the seven
              // levels below are spaced one SD apart.
              var SD      = STD((HHV(H,2)-LLV(L,2)),20); 
              SD.Name = "SD";
              // Each long-side level is the highest value over 20 bars of high minus an offset.
              // The offsets run from AVTR+3*SD for BLV7 down to AVTR-3*SD for BLV1. Example with
              // constant AVTR 4, SD 1 and a 20-bar high of 100: BLV7 93, BLV6 94, BLV5 95, BLV4
              // 96, BLV3 97, BLV2 98, BLV1 99.
              var BLV7    = HHV(H-AVTR-3*SD,20);     
              BLV7.Name = "BLV7"; 
              // Short-side levels mirror the long side: the lowest low plus the offset over 20
              // bars. With a 20-bar low of 80 and the same AVTR 4, SD 1, BrV7 is 87 and BrV1 is
              // 81, so level 7 always sits farthest from the extreme.
              var BrV7    = LLV(L+AVTR+3*SD,20);     
              BrV7.Name = "BrV7";
              var BLV6    = HHV(H-AVTR-2*SD,20);     
              BLV6.Name = "BLV6"; 
              var BrV6    = LLV(L+AVTR+2*SD,20);     
              BrV6.Name = "BrV6";
              var BLV5    = HHV(H-AVTR-1*SD,20);     
              BLV5.Name = "BLV5"; 
              var BrV5    = LLV(L+AVTR+1*SD,20);   
              BrV5.Name = "BrV5";
              // Level 4 has no SD term. It is the middle of the seven, with three levels on each
              // side one SD apart.
              var BLV4    = HHV(H-AVTR,20);          
              BLV4.Name = "BLV4"; 
              var BrV4    = LLV(L+AVTR,20);          
              BrV4.Name = "BrV4";
              // Levels 3 to 1 subtract SD, so they sit closer to the high (long side) or the low
              // (short side) than level 4 does.
              var BLV3    = HHV(H-AVTR+1*SD,20);     
              BLV3.Name = "BLV3"; 
              var BrV3    = LLV(L+AVTR-1*SD,20);     
              BrV3.Name = "BrV3";
              var BLV2    = HHV(H-AVTR+2*SD,20);     
              BLV2.Name = "BLV2"; 
              var BrV2    = LLV(L+AVTR-2*SD,20);     
              BrV2.Name = "BrV2";
              var BLV1    = HHV(H-AVTR+3*SD,20);     
              BLV1.Name = "BLV1"; 
              var BrV1    = LLV(L+AVTR-3*SD,20);     
              BrV1.Name = "BrV1";
              // A score of 0 counts as long, so bars with ties or untested orders keep the levels
              // under the highs. When the score's sign changes, all seven Val lines jump together
              // to the other side.
              var Val7    = IF(Total >=0,BLV7,BrV7); 
              Val7.Name = "Val7";
              Val7.SetAttrs("ColorBlack");
              var Val6    = IF(Total >=0,BLV6,BrV6); 
              Val6.Name = "Val6";
              Val6.SetAttrs("ColorBlue");
              var Val5    = IF(Total >=0,BLV5,BrV5); 
              Val5.Name = "Val5";
              Val5.SetAttrs("ColorCyan");
              var Val4    = IF(Total >=0,BLV4,BrV4); 
              Val4.Name = "Val4";
              Val4.SetAttrs("ColorRed");
              var Val3    = IF(Total >=0,BLV3,BrV3); 
              Val3.Name = "Val3";
              Val3.SetAttrs("ColorGreen");
              var Val2    = IF(Total >=0,BLV2,BrV2); 
              Val2.Name = "Val2";
              Val2.SetAttrs("ColorLime");
              var Val1    = IF(Total >=0,BLV1,BrV1); 
              Val1.Name = "Val1";
              Val1.SetAttrs("ColorGold");
              // FILLRGN is given the constant condition 1, so every bar fills the six bands
              // between neighbouring levels, each with its own brush.
              var FILLR1A = FILLRGN(1,Val1,Val2);    
              FILLR1A.SetAttrs("Brush#45FFD700");
              var FILLR2A = FILLRGN(1,Val2,Val3);    
              FILLR2A.SetAttrs("Brush#55ADFF2F");  
              var FILLR3A = FILLRGN(1,Val3,Val4);    
              FILLR3A.SetAttrs("Brush#35008000");  
              var FILLR4A = FILLRGN(1,Val4,Val5);    
              FILLR4A.SetAttrs("Brush#30FF0000");  
              var FILLR5A = FILLRGN(1,Val5,Val6);    
              FILLR5A.SetAttrs("Brush#2000FFFF");  
              var FILLR6A = FILLRGN(1,Val6,Val7);    
              FILLR6A.SetAttrs("Brush#30D3D3D3");  
              // The seven level lines, like the band lines above, are passed to SETTEXTVISIBLE
              // with false.
              SETTEXTVISIBLE(Val7,false);                                           
              SETTEXTVISIBLE(Val6,false);                                               
              SETTEXTVISIBLE(Val5,false);                                             
              SETTEXTVISIBLE(Val4,false);                                               
              SETTEXTVISIBLE(Val3,false);                                               
              SETTEXTVISIBLE(Val2,false);                                               
              SETTEXTVISIBLE(Val1,false); 
              // DD is the 3-bar typical-price average one bar back, and DD1 is the same value one
              // bar further back, so the two lines trace the last two steps of that short average.
              var DD      = REF(MA((H+L+C)/3.0,3), 1); 
              DD.Name = "DD";
              DD.SetAttrs("Width2,ColorDarkGreen");
              var DD1     = REF(DD,1);                 
              DD1.Name = "DD1";
              DD1.SetAttrs("Width2,ColorDarkGreen");
              // WD is the 15-bar typical-price average, also one bar back, drawn wider than DD.
              var WD      = REF(MA((H+L+C)/3.0,15),1); 
              WD.Name = "WD";
              WD.SetAttrs("Width3,ColorRed");
              // PLmx and PLmn form the envelope of DD and DD1 used by mode 22. Example: DD 101 and
              // DD1 99 give PLmx 101 and PLmn 99.
              var PLmx    = MAX(DD,DD1);         
              PLmx.Name = "PLmx";
              var PLmn    = MIN(DD,DD1);         
              PLmn.Name = "PLmn";
              SETTEXTVISIBLE(DD,false);                          
              SETTEXTVISIBLE(DD1,false);                   
              SETTEXTVISIBLE(WD,false);                  
              // Crrd fills the gap between DD and DD1 only on bars where DD is strictly above DD1,
              // and Dwrd only where it is strictly below. Where the two are equal, neither fill is
              // drawn.
              var Crrd    = FILLRGN(( DD >  DD1), DD,DD1);   
              Crrd.SetAttrs("Brush#5000FF00");
              var Dwrd    = FILLRGN(( DD <  DD1), DD,DD1);   
              Dwrd.SetAttrs("Brush#80008000");
              // The Butterworth inputs use the midpoint of open and close, while the regression
              // lines compared with them use the close alone.
              var B1      = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4); B1.Name  = "B1";   //Specify Buterworth ILRC Levels
              var B2      = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8); B2.Name  = "B2";
              var B3      = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12); B3.Name  = "B3";
              var B4      = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16); B4.Name  = "B4";
              var B5      = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20); B5.Name  = "B5";
              var B6      = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24); B6.Name  = "B6";
              var B7      = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28); B7.Name  = "B7";
              var B8      = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32); B8.Name  = "B8";
              var B9      = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36); B9.Name  = "B9";
              var B10     = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40); B10.Name  = "B10";
              var B11     = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,44); B11.Name  = "B11";
              var B12     = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48); B12.Name  = "B12";
              var B13     = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,52); B13.Name  = "B13";
              var B14     = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,56); B14.Name  = "B14";
              var B15     = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60); B15.Name  = "B15";
              var B16     = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,64); B16.Name  = "B16";
              var B17     = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,68); B17.Name  = "B17";
              var B18     = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72); B18.Name  = "B18";
              var B19     = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,76); B19.Name  = "B19";
              var B20     = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80); B20.Name  = "B20";
              // Each pair uses the same period for the regression line and the Butterworth curve:
              // 4, 8, ... 80 in steps of 4. Pair k therefore has period 4*k, and A_k is later
              // chosen by DALDARA = k + 1.
              var D1      = LRC(C,4)>B1; D1.Name  = "D1";                  // The D's are comparisons between the Butterworth curves and Lrc curves
              var E1      = LRC(C,4)<B1; E1.Name  = "E1";
              var D2      = LRC(C,8)>B2; D2.Name  = "D2";
              var E2      = LRC(C,8)<B2; E2.Name  = "E2";                  
              var D3      = LRC(C,12)>B3; D3.Name  = "D3";                 
              var E3      = LRC(C,12)<B3; E3.Name  = "E3";                 
              var D4      = LRC(C,16)>B4; D4.Name  = "D4";                 
              var E4      = LRC(C,16)<B4; E4.Name  = "E4";                 
              var D5      = LRC(C,20)>B5; D5.Name  = "D5";                 
              var E5      = LRC(C,20)<B5; E5.Name  = "E5";                 
              var D6      = LRC(C,24)>B6; D6.Name  = "D6";                 
              var E6      = LRC(C,24)<B6; E6.Name  = "E6";
              var D7      = LRC(C,28)>B7; D7.Name  = "D7";                 
              var E7      = LRC(C,28)<B7; E7.Name  = "E7";                 
              var D8      = LRC(C,32)>B8; D8.Name  = "D8";                 
              var E8      = LRC(C,32)<B8; E8.Name  = "E8";                 
              var D9      = LRC(C,36)>B9; D9.Name  = "D9";                 
              var E9      = LRC(C,36)<B9; E9.Name  = "E9";                 
              var D10     = LRC(C,40)>B10; D10.Name  = "D10";              
              var E10     = LRC(C,40)<B10; E10.Name  = "E10";              
              var D11     = LRC(C,44)>B11; D11.Name  = "D11";              
              var E11     = LRC(C,44)<B11; E11.Name  = "E11";              
              var D12     = LRC(C,48)>B12; D12.Name  = "D12";              
              var E12     = LRC(C,48)<B12; E12.Name  = "E12";              
              var D13     = LRC(C,52)>B13; D13.Name  = "D13";              
              var E13     = LRC(C,52)<B13; E13.Name  = "E13";              
              var D14     = LRC(C,56)>B14; D14.Name  = "D14";              
              var E14     = LRC(C,56)<B14; E14.Name  = "E14";              
              var D15     = LRC(C,60)>B15; D15.Name  = "D15";              
              var E15     = LRC(C,60)<B15; E15.Name  = "E15";              
              var D16     = LRC(C,64)>B16; D16.Name  = "D16";              
              var E16     = LRC(C,64)<B16; E16.Name  = "E16";              
              var D17     = LRC(C,68)>B17; D17.Name  = "D17";              
              var E17     = LRC(C,68)<B17; E17.Name  = "E17";              
              var D18     = LRC(C,72)>B18; D18.Name  = "D18";              
              var E18     = LRC(C,72)<B18; E18.Name  = "E18";              
              var D19     = LRC(C,76)>B19; D19.Name  = "D19";              
              var E19     = LRC(C,76)<B19; E19.Name  = "E19";              
              var D20     = LRC(C,80)>B20; D20.Name  = "D20";                
              var E20     = LRC(C,80)<B20; E20.Name  = "E20";                
              // A is 1 when the latest bar with the regression line above its Butterworth curve is
              // more recent than the latest bar below it. Example: above now (BARSSINCE 0), last
              // below 3 bars ago, so 0 < 3 gives 1. An equal bar leaves the older crossings to
              // decide.
              var A1    = IF(BARSSINCE(D1)<BARSSINCE(E1), 1, 0);  A1.Name = "A1";
              var A2    = IF(BARSSINCE(D2)<BARSSINCE(E2), 1, 0);  A2.Name = "A2";
              var A3    = IF(BARSSINCE(D3)<BARSSINCE(E3), 1, 0);  A3.Name = "A3";
              var A4    = IF(BARSSINCE(D4)<BARSSINCE(E4), 1, 0);  A4.Name = "A4";
              var A5    = IF(BARSSINCE(D5)<BARSSINCE(E5), 1, 0);  A5.Name = "A5";
              var    A6    = IF(BARSSINCE(D6)<BARSSINCE(E6), 1, 0);  A6.Name = "A6";
              var    A7    = IF(BARSSINCE(D7)<BARSSINCE(E7), 1, 0);  A7.Name = "A7";
              var    A8    = IF(BARSSINCE(D8)<BARSSINCE(E8), 1, 0);  A8.Name = "A8";           
              var    A9    = IF(BARSSINCE(D9)<BARSSINCE(E9), 1, 0);  A9.Name = "A9";            
              var    A10   = IF(BARSSINCE(D10)<BARSSINCE(E10), 1, 0);  A10.Name = "A10";         
              var    A11   = IF(BARSSINCE(D11)<BARSSINCE(E11), 1, 0);  A11.Name = "A11";         
              var    A12   = IF(BARSSINCE(D12)<BARSSINCE(E12), 1, 0);  A12.Name = "A12";         
              var    A13   = IF(BARSSINCE(D13)<BARSSINCE(E13), 1, 0);  A13.Name = "A13";         
              var    A14   = IF(BARSSINCE(D14)<BARSSINCE(E14), 1, 0);  A14.Name = "A14";         
              var    A15   = IF(BARSSINCE(D15)<BARSSINCE(E15), 1, 0);  A15.Name = "A15";          
              var    A16   = IF(BARSSINCE(D16)<BARSSINCE(E16), 1, 0);  A16.Name = "A16";         
              var    A17   = IF(BARSSINCE(D17)<BARSSINCE(E17), 1, 0);  A17.Name = "A17";         
              var    A18   = IF(BARSSINCE(D18)<BARSSINCE(E18), 1, 0);  A18.Name = "A18";         
              var    A19    = IF(BARSSINCE(D19)<BARSSINCE(E19), 1, 0);  A19.Name = "A19";       
              var    A20    = IF(BARSSINCE(D20)<BARSSINCE(E20), 1, 0);  A20.Name = "A20";
              // Total is reassigned here, from the trend-ordering score to the count of agreeing
              // Butterworth and regression pairs. Val1 to Val7 and RT were built above from the
              // ordering score, and the DALDARA==1 tests below use this count. Moving this line
              // earlier, or reusing the name for something else, silently switches which quantity
              // decides the zone side and the bar colours.
              Total  = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name = "Total"; 
              // After the reassignment, Total counts the A values that are 1, so it runs from 0
              // when no pair agrees to 20 when all pairs agree.
              Total.SetAttrs("Width3,ColorBlack");
              // TotalA smooths the agreement count over 5 bars.
              var TotalA  = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

              // An unchanged close counts as up, so CloseUp and CloseDn together cover every bar
              // where both closes have values.
              var CloseUp = CLOSE >= REF(CLOSE,1); CloseUp.Name = "Closeup";
              var CloseDn = CLOSE < REF(CLOSE,1);  CloseDn.Name = "CloseDn";
              // Bar colouring by DALDARA mode. Mode 1 compares the agreement count with the previous
              // bar. Modes 2 to 21 follow a single pair, with pair = DALDARA - 1. Modes 22 and 23 are
              // handled by AA5 to AA16. Mode 0 paints no bar at all. AA1 and AA2 cover the weak
              // state: the count falling, or the chosen A at 0. AA3 and AA4 cover the strong
              // state. Within each state the bars split on CloseUp and CloseDn, so exactly one of
              // AA1..AA4 shows STOCK on any bar in modes 1 to 21. The remaining series return NaN
              // and draw nothing.
              var AA1     = IF(DALDARA==1 & Total < REF(Total,1) & CloseUp,    STOCK, 
                            IF(DALDARA==2 & A1==0                & CloseUp,    STOCK,
                            IF(DALDARA==3 & A2==0                & CloseUp,    STOCK,
                            IF(DALDARA==4 & A3==0                & CloseUp,    STOCK,
                            IF(DALDARA==5 & A4==0                & CloseUp,    STOCK,
                            IF(DALDARA==6 & A5==0                & CloseUp,    STOCK,
                            IF(DALDARA==7 & A6==0                & CloseUp,    STOCK,
                            IF(DALDARA==8 & A7==0                & CloseUp,    STOCK,
                            IF(DALDARA==9 & A8==0                & CloseUp,    STOCK,
                            IF(DALDARA==10 & A9==0               & CloseUp,    STOCK,
                            IF(DALDARA==11 & A10==0              & CloseUp,    STOCK,
                            IF(DALDARA==12 & A11==0              & CloseUp,    STOCK,
                            IF(DALDARA==13 & A12==0              & CloseUp,    STOCK,
                            IF(DALDARA==14 & A13==0              & CloseUp,    STOCK,
                            IF(DALDARA==15 & A14==0              & CloseUp,    STOCK,
                            IF(DALDARA==16 & A15==0              & CloseUp,    STOCK,
                            IF(DALDARA==17 & A16==0              & CloseUp,    STOCK,
                            IF(DALDARA==18 & A17==0              & CloseUp,    STOCK,
                            IF(DALDARA==19 & A18==0              & CloseUp,    STOCK,
                            IF(DALDARA==20 & A19==0              & CloseUp,    STOCK,
                            IF(DALDARA==21 & A20==0              & CloseUp,    STOCK, double.NaN)))))))))))))))))))));
                               // AA1 and AA2 share the dark red outline and differ only in fill,
                               // so in the weak state only the fill tells up bars from down bars.
                               // The same holds for AA3 and AA4 in blue.
                               AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
              // Mode 1 example: a count of 12 after 14 is weak, so a close of 49 after 50 paints
              // AA2. In mode 5 the pair is A4 (period 16), and A4 at 0 with a lower close also
              // paints AA2.
              var AA2     = IF(DALDARA==1 & Total < REF(Total,1) & CloseDn,    STOCK, 
                            IF(DALDARA==2 & A1==0                & CloseDn,    STOCK,
                            IF(DALDARA==3 & A2==0                & CloseDn,    STOCK,
                            IF(DALDARA==4 & A3==0                & CloseDn,    STOCK,
                            IF(DALDARA==5 & A4==0                & CloseDn,    STOCK,
                            IF(DALDARA==6 & A5==0                & CloseDn,    STOCK,
                            IF(DALDARA==7 & A6==0                & CloseDn,    STOCK,
                            IF(DALDARA==8 & A7==0                & CloseDn,    STOCK,
                            IF(DALDARA==9 & A8==0                & CloseDn,    STOCK,
                            IF(DALDARA==10 & A9==0               & CloseDn,    STOCK,
                            IF(DALDARA==11 & A10==0              & CloseDn,    STOCK,
                            IF(DALDARA==12 & A11==0              & CloseDn,    STOCK,
                            IF(DALDARA==13 & A12==0              & CloseDn,    STOCK,
                            IF(DALDARA==14 & A13==0              & CloseDn,    STOCK,
                            IF(DALDARA==15 & A14==0              & CloseDn,    STOCK,
                            IF(DALDARA==16 & A15==0              & CloseDn,    STOCK,
                            IF(DALDARA==17 & A16==0              & CloseDn,    STOCK,
                            IF(DALDARA==18 & A17==0              & CloseDn,    STOCK,
                            IF(DALDARA==19 & A18==0              & CloseDn,    STOCK,
                            IF(DALDARA==20 & A19==0              & CloseDn,    STOCK,
                            IF(DALDARA==21 & A20==0              & CloseDn,    STOCK, double.NaN)))))))))))))))))))));
                               AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
              // The test is >=, so an unchanged agreement count counts as strong in mode 1. A
              // count of 14 after 14 paints AA3 or AA4.
              var AA3     = IF(DALDARA==1 & Total >= REF(Total,1) & CloseUp,   STOCK, 
                            IF(DALDARA==2 & A1==1                & CloseUp,    STOCK,
                            IF(DALDARA==3 & A2==1                & CloseUp,    STOCK,
                            IF(DALDARA==4 & A3==1                & CloseUp,    STOCK,
                            IF(DALDARA==5 & A4==1                & CloseUp,    STOCK,
                            IF(DALDARA==6 & A5==1                & CloseUp,    STOCK,
                            IF(DALDARA==7 & A6==1                & CloseUp,    STOCK,
                            IF(DALDARA==8 & A7==1                & CloseUp,    STOCK,
                            IF(DALDARA==9 & A8==1                & CloseUp,    STOCK,
                            IF(DALDARA==10 & A9==1               & CloseUp,    STOCK,
                            IF(DALDARA==11 & A10==1              & CloseUp,    STOCK,
                            IF(DALDARA==12 & A11==1              & CloseUp,    STOCK,
                            IF(DALDARA==13 & A12==1              & CloseUp,    STOCK,
                            IF(DALDARA==14 & A13==1              & CloseUp,    STOCK,
                            IF(DALDARA==15 & A14==1              & CloseUp,    STOCK,
                            IF(DALDARA==16 & A15==1              & CloseUp,    STOCK,
                            IF(DALDARA==17 & A16==1              & CloseUp,    STOCK,
                            IF(DALDARA==18 & A17==1              & CloseUp,    STOCK,
                            IF(DALDARA==19 & A18==1              & CloseUp,    STOCK,
                            IF(DALDARA==20 & A19==1              & CloseUp,    STOCK,
                            IF(DALDARA==21 & A20==1              & CloseUp,    STOCK, double.NaN)))))))))))))))))))));
                               AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
              // DALDARA is compared with == against whole numbers, so a non-integer value such as
              // 2.5 matches none of the AA1 to AA4 branches and leaves every bar unpainted there.
              var AA4     = IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn,   STOCK, 
                            IF(DALDARA==2 & A1==1                & CloseDn,    STOCK,
                            IF(DALDARA==3 & A2==1                & CloseDn,    STOCK,
                            IF(DALDARA==4 & A3==1                & CloseDn,    STOCK,
                            IF(DALDARA==5 & A4==1                & CloseDn,    STOCK,
                            IF(DALDARA==6 & A5==1                & CloseDn,    STOCK,
                            IF(DALDARA==7 & A6==1                & CloseDn,    STOCK,
                            IF(DALDARA==8 & A7==1                & CloseDn,    STOCK,
                            IF(DALDARA==9 & A8==1                & CloseDn,    STOCK,
                            IF(DALDARA==10 & A9==1               & CloseDn,    STOCK,
                            IF(DALDARA==11 & A10==1              & CloseDn,    STOCK,
                            IF(DALDARA==12 & A11==1              & CloseDn,    STOCK,
                            IF(DALDARA==13 & A12==1              & CloseDn,    STOCK,
                            IF(DALDARA==14 & A13==1              & CloseDn,    STOCK,
                            IF(DALDARA==15 & A14==1              & CloseDn,    STOCK,
                            IF(DALDARA==16 & A15==1              & CloseDn,    STOCK, 
                            IF(DALDARA==17 & A16==1              & CloseDn,    STOCK,
                            IF(DALDARA==18 & A17==1              & CloseDn,    STOCK,
                            IF(DALDARA==19 & A18==1              & CloseDn,    STOCK,
                            IF(DALDARA==20 & A19==1              & CloseDn,    STOCK,
                            IF(DALDARA==21 & A20==1              & CloseDn,    STOCK, double.NaN)))))))))))))))))))));
                               AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
              // Mode 22 compares the close with the envelope of DD and DD1. Below PLmn paints red,
              // at or above PLmx paints blue, and between them (or on PLmn) paints gold. A close
              // exactly on PLmn, below PLmx, is gold. The same holds when PLmn equals PLmx and the
              // close is just under them.
              var AA5     = IF(DALDARA==22 & CLOSE < PLmn & CloseUp,           STOCK,
                                                                           double.NaN);
                               AA5.Name = "AA5";  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
              // Mode 22 example with PLmn 99 and PLmx 101: a close of 98 below a prior 99 lands
              // here in solid red; a close of 98 above a prior 97 goes to AA5 instead.
              var AA6     = IF(DALDARA==22 & CLOSE < PLmn & CloseDn,           STOCK,
                                                                           double.NaN);
                               AA6.Name = "AA6";  AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
              // At or above the upper edge paints blue. A close of exactly 101 with PLmx 101 is
              // blue, not gold.
              var AA7     = IF(DALDARA==22 & CLOSE >= PLmx & CloseUp,          STOCK, 
                                                                           double.NaN);
                               AA7.Name = "AA7";  AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
              var AA8     = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn,          STOCK, 
                                                                           double.NaN);
                               AA8.Name = "AA8";  AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
              // The gold range is closed at PLmn and open at PLmx. With 99 and 101, closes of 99
              // and 100.5 are gold and 101 is blue. When DD equals DD1 the gold range is empty.
              var AA9     = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseUp,STOCK, 
                                                                           double.NaN); 
                               AA9.Name = "AA9";  AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
              var AA10    = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK, 
                                                                           double.NaN); 
                               AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");  
              // Mode 23 uses the same three-way split against the lower and upper of Tenkan and
              // Kijun. A close exactly on MnTK, below MxTK, is gold.
              var AA11    = IF(DALDARA==23 & CLOSE < MnTK & CloseUp,           STOCK, 
                                                                           double.NaN);  
                               AA11.Name = "AA11";  AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
              // Mode 23 example: with Tenkan 50 and Kijun 52, a close of 49 is red, a close of 51
              // is gold, and a close of 52 or higher is blue. Up or down against the prior close
              // picks the fill as before.
              var AA12    = IF(DALDARA==23 & CLOSE < MnTK & CloseDn,           STOCK, 
                                                                           double.NaN);
                               AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");   
              // The upper test is >= MxTK, so a close equal to the higher of Tenkan and Kijun is
              // blue.
              var AA13    = IF(DALDARA==23 & CLOSE >= MxTK & CloseUp,          STOCK, 
                                                                           double.NaN);
                               AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
              var AA14    = IF(DALDARA==23 & CLOSE >= MxTK & CloseDn,          STOCK, 
                                                                           double.NaN);
                               AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
              // When Tenkan equals Kijun, MnTK equals MxTK and no close can be gold in mode 23;
              // each bar is then red or blue.
              var AA15    = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseUp,STOCK, 
                                                                           double.NaN); 
                               AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
              var AA16    = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK, 
                                                                           double.NaN);
                               AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");   
              
             // All sixteen colouring series are passed to SETTEXTVISIBLE with false, the same way
             // as the band, level and DD lines.
             SETTEXTVISIBLE(AA1,false);
             SETTEXTVISIBLE(AA2,false);
             SETTEXTVISIBLE(AA3,false);
             SETTEXTVISIBLE(AA4,false);
             SETTEXTVISIBLE(AA5,false);
             SETTEXTVISIBLE(AA6,false);
             SETTEXTVISIBLE(AA7,false);
             SETTEXTVISIBLE(AA8,false);
             SETTEXTVISIBLE(AA9,false);
             SETTEXTVISIBLE(AA10,false);
             SETTEXTVISIBLE(AA11,false);
             SETTEXTVISIBLE(AA12,false);
             SETTEXTVISIBLE(AA13,false);
             SETTEXTVISIBLE(AA14,false);
             SETTEXTVISIBLE(AA15,false);
             SETTEXTVISIBLE(AA16,false);           
          
           // This array is the output. Tenkan, Kijun, the Senkou lines, both uses of Total and the
           // A votes feed these series but are not themselves in the array. The order puts band
           // lines first, then levels and fills, then DD lines and fills, then the sixteen
           // bar-colouring series.
           return new FormulaPackage(new FormulaData[]{BBN, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1,
                                                       FILLR1A, FILLR2A, FILLR3A, FILLR4A, FILLR5A, FILLR6A, DD, DD1, WD, Crrd, Dwrd,
                                                       AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
          }
          
          /// <summary>
          /// Returns the fixed display name "Clouds", which is unrelated to the class name.
          /// </summary>
          public override string LongName {get { return "Clouds"; }}
          /// <summary>
          /// Returns an empty description string.
          /// </summary>
          public override string Description {get { return ""; }} 
  }
}
