/*
 * Computes a price-chart overlay from the bar highs, lows and closes in one Run call, where every
 * line is whole-series arithmetic. It draws deviation bands around a lagged typical-price average.
 * It then scores each bar by the order in which close, Tenkan, Kijun and the two shifted Senkou
 * lines stand. The sign of that score decides whether seven stop-style levels sit under recent
 * highs or over recent lows, and these levels are drawn as filled zones. Twenty flags test the
 * close against average highs over 4 to 80 bars, and the DALDARA input picks one of 23 rules that
 * recolour price bars through the AA series. The SWORD variable is reused: it holds the rank score
 * while the zones are built, then the flag count for bar mode 1.
 */
using System.ComponentModel;

using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// Listed under the HK user category. Run does all the work, and the two properties at the end
  /// give the display name and an empty description.
  /// </summary>
  [UserCategoryAttribute("HK")]
  public class DALDARA_HK_OB20_Flip_It_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
  {
      /// <summary>
      /// Registers the seven user inputs in the order the fields below are declared. Each call
      /// gives the default, minimum and maximum; BBN defaults to 60 within 10..100, and DALDARA
      /// defaults to 2 within 0..23.
      /// </summary>
      public DALDARA_HK_OB20_Flip_It_4_Thru_80_ICDevStop_BB60_PL_Dots()
      {
          AddParam("BBN", "60", "10", "100", "", FormulaParamType.OPTIONAL);
        // Pz1 scales the inner band pair HL/LL and Pz2 the outer pair HL2/LL2. The allowed ranges
        // overlap between 1.8 and 3, so Pz1 can be set above Pz2, and the inner pair then lies
        // outside the outer one.
        AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.OPTIONAL);
        AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.OPTIONAL);
        // Both periods set HHV/LLV windows. KijunPeriod also sets the backward shift of both
        // Senkou lines and the Chikou offset, and when doubled it sets the Senkou B window (52
        // bars at the default 26).
        AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.OPTIONAL);
        AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.OPTIONAL);
        // Chikou_Plt works as a switch in Run: 0 makes the Chikou series NaN on every bar, and any
        // other value gives the close offset by KijunPeriod.
        AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.OPTIONAL);
        AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.OPTIONAL);
      }
		  /// <summary>
		  /// Values Run reads. BBN, TENKANPERIOD and KIJUNPERIOD are bar counts, PZ1/PZ2 are band
		  /// multipliers, CHIKOU_PLT is an on/off switch and DALDARA is the bar mode. Because
		  /// DALDARA is a double and Run tests it with ==, a fractional value such as 2.5 matches
		  /// no mode and no price bars are recoloured.
		  /// </summary>
		  public double BBN;
		  public double PZ1;
		  public double PZ2;
		  public double TENKANPERIOD;
		  public double KIJUNPERIOD;
		  public double CHIKOU_PLT;
		  public double DALDARA;
      /// <summary>
      /// Builds every series in one pass and returns a selection of them. Later statements read
      /// series built earlier, so statement order matters, above all around SWORD, which changes
      /// meaning partway through.
      /// </summary>
      public override FormulaPackage Run(IDataProvider DP)
      {
        // Stored before the first use of H, L, C, CLOSE or STOCK, because every series below is
        // derived from these price series.
        DataProvider = DP;

        // Average of the typical price (H+L+C)/3 over BBN bars, shifted one bar back so each bar
        // shows the value from the prior bar. For example, if the prior bar's 60-bar typical-price
        // average is 100, this bar's MID is 100.
        FormulaData Baseline = REF(MA((H + L + C) / (FormulaData)(3.0), BBN), 1);
        {
          Baseline.Name = "MID";
          Baseline.SetAttrs("Width3,ColorBlue");
        }
        // Each band is Baseline plus or minus a multiple of the population deviation of the close
        // over BBN bars. With Baseline 100, deviation 2, Pz1 1 and Pz2 2, HL is 102, LL 98, HL2
        // 104 and LL2 96. The deviation window includes the current bar, while Baseline is shifted
        // one bar back.
        FormulaData HLU = Baseline + (PZ1 * STDP(CLOSE, BBN));
        {
          HLU.Name = "HL";
          HLU.SetAttrs("Width2,ColorBlack");
        }
        FormulaData LLU = Baseline - (PZ1 * STDP(CLOSE, BBN));
        {
          LLU.Name = "LL";
          LLU.SetAttrs("Width2,ColorBlack");
        }
        FormulaData HLU2 = Baseline + (PZ2 * STDP(CLOSE, BBN));
        {
          HLU2.Name = "HL2";
          HLU2.SetAttrs("Width2,ColorBlack");
        }
        FormulaData LLU2 = Baseline - (PZ2 * STDP(CLOSE, BBN));
        {
          LLU2.Name = "LL2";
          LLU2.SetAttrs("Width2,ColorBlack");
        }
        // Hides the value labels of the five band lines. The lines themselves are still part of
        // the returned package.
        SETTEXTVISIBLE(Baseline, false);
        SETTEXTVISIBLE(HLU, false);
        SETTEXTVISIBLE(LLU, false);
        SETTEXTVISIBLE(HLU2, false);
        SETTEXTVISIBLE(LLU2, false);

        // Midpoint of the highest high and lowest low over TenkanPeriod bars: a 9-bar high of 110
        // and low of 100 give 105. Kijun below is the same calculation over KijunPeriod.
        FormulaData TK = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / (FormulaData)(2.0);
        {
          TK.Name = "Tenkan";
          TK.SetAttrs("ColorCyan");
        }
        FormulaData KJ = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / (FormulaData)(2.0);
        {
          KJ.Name = "Kijun";
          KJ.SetAttrs("ColorMagenta");
        }
        // REF with a negative count refers forward, so when enabled each bar holds the close from
        // KijunPeriod bars later. The switch tests CHIKOU_PLT against exactly 0.
        FormulaData chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
        {
          chikou.Name = "Chikou";
          chikou.SetAttrs("ColorBlack");
        }
        // Shifted by KijunPeriod, so each bar holds the Tenkan/Kijun midpoint from KijunPeriod
        // bars earlier. The ranking below therefore compares the current close with that older
        // value.
        FormulaData SSA = REF((TK + KJ) / (FormulaData)(2.0), KIJUNPERIOD);
        {
          SSA.Name = "SenkouA";
          SSA.SetAttrs("colorBlue");
        }
        // Same KijunPeriod shift, applied to the midpoint of the 2*KijunPeriod high/low window (52
        // bars at the default).
        FormulaData SSB1 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / (FormulaData)(2.0), KIJUNPERIOD);
        {
          SSB1.Name = "SenkouB";
          SSB1.SetAttrs("Colorred");
        }
        // These are the lower and upper of Tenkan/Kijun on each bar. Mode DALDARA=23 uses them to
        // place the close below, above or between the pair.
        FormulaData MnTK = MIN(new FormulaData[] { TK, KJ });
        {
          MnTK.Name = "MnTK";
        }
        FormulaData MxTK = MAX(new FormulaData[] { TK, KJ });
        {
          MxTK.Name = "MxTK";
        }
        (TK >= KJ).Name = "BLTK";
        (TK < KJ).Name = "BRTK";

        // The ranked series are SMA1 close, SMA2 Tenkan, SMA3 Kijun, SMA4 SenkouA and SMA5
        // SenkouB. Each Con term chains four strict comparisons that place all five in one full
        // order.
        FormulaData SMA1 = CLOSE;
        {
          SMA1.Name = "SMA1";
        }
        // The copy gets the name SMA2, and TK keeps its own name Tenkan.
        FormulaData SMA2 = (TK.Clone());
        {
          SMA2.Name = "SMA2";
        }
        FormulaData SMA3 = (KJ.Clone());
        {
          SMA3.Name = "SMA3";
        }
        FormulaData SMA4 = (SSA.Clone());
        {
          SMA4.Name = "SMA4";
        }
        FormulaData SMA5 = (SSB1.Clone());
        {
          SMA5.Name = "SMA5";
        }

        // P10 requires close > Tenkan > Kijun > SenkouA > SenkouB. Each term needs a strict full
        // order, so at most one ordering of the five values holds on a bar. A tie between any two
        // values makes every term false, so the bar scores 0.
        FormulaData Post10A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
        {
          Post10A.Name = "P10";
        }
        // Each of the four score-9 terms swaps one adjacent pair of the P10 order: Con9A swaps the
        // two Senkou lines, Con9B Tenkan/Kijun, Con9C close/Tenkan, and Con9D Kijun/SenkouA.
        FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
        {
          Con9A.Name = "Con9A";
        }
        FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
        {
          Con9B.Name = "Con9B";
        }
        FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
        {
          Con9C.Name = "Con9C";
        }
        FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
        {
          Con9D.Name = "Con9D";
        }
        // A group total is the sum of its terms. It equals the group score when one of the group's
        // orderings holds, and 0 otherwise.
        FormulaData Post9B = Con9A + Con9B + Con9C + Con9D;
        {
          Post9B.Name = "P9";
        }
        // Each score-8 term combines two of those swaps that share no series. Con8A swaps
        // Tenkan/Kijun and the Senkou pair, Con8B swaps close/Tenkan and the Senkou pair, and
        // Con8C swaps close/Tenkan and Kijun/SenkouA.
        FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
        {
          Con8A.Name = "Con8A";
        }
        FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
        {
          Con8B.Name = "Con8B";
        }
        FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
        {
          Con8C.Name = "Con8C";
        }
        FormulaData Post8C = Con8A + Con8B + Con8C;
        {
          Post8C.Name = "P8";
        }
        // Score 7 has six orderings. Con7A, for instance, holds for close 105, Tenkan 104, SenkouB
        // 103, Kijun 102, SenkouA 101.
        FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
        {
          Con7A.Name = "Con7A";
        }
        FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
        {
          Con7B.Name = "Con7B";
        }
        FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
        {
          Con7C.Name = "Con7C";
        }
        FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
        {
          Con7D.Name = "Con7D";
        }
        FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
        {
          Con7E.Name = "Con7E";
        }
        FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
        {
          Con7F.Name = "Con7F";
        }
        FormulaData Post7G = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
        {
          Post7G.Name = "P7";
        }
        // Score 6 has seven orderings. Con6D, for instance, needs Kijun above Tenkan above close,
        // with SenkouA above SenkouB underneath.
        FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
        {
          Con6A.Name = "Con6A";
        }
        FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
        {
          Con6B.Name = "Con6B";
        }
        FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
        {
          Con6C.Name = "Con6C";
        }
        FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
        {
          Con6D.Name = "Con6D";
        }
        FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
        {
          Con6E.Name = "Con6E";
        }
        FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
        {
          Con6F.Name = "Con6F";
        }
        FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
        {
          Con6G.Name = "Con6G";
        }
        FormulaData Post6F = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
        {
          Post6F.Name = "P6";
        }
        // Score 5 has six orderings. Con5A, for instance, needs close > Kijun > SenkouB > Tenkan >
        // SenkouA.
        FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
        {
          Con5A.Name = "Con5A";
        }
        FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
        {
          Con5B.Name = "Con5B";
        }
        FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
        {
          Con5C.Name = "Con5C";
        }
        FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
        {
          Con5D.Name = "Con5D";
        }
        FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
        {
          Con5E.Name = "Con5E";
        }
        FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
        {
          Con5F.Name = "Con5F";
        }
        FormulaData Post5E = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
        {
          Post5E.Name = "P5";
        }
        // Score 4 has four orderings. Con4D puts SenkouA on top, followed by close, Tenkan, Kijun
        // and SenkouB.
        FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
        {
          Con4A.Name = "Con4A";
        }
        FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
        {
          Con4B.Name = "Con4B";
        }
        FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
        {
          Con4C.Name = "Con4C";
        }
        FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
        {
          Con4D.Name = "Con4D";
        }
        FormulaData Post4D = Con4A + Con4B + Con4C + Con4D;
        {
          Post4D.Name = "P4";
        }
        // Score 3 has ten orderings. P1, M1 and M3 also have ten, the largest groups.
        FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
        {
          Con3A.Name = "Con3A";
        }
        FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
        {
          Con3B.Name = "Con3B";
        }
        FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
        {
          Con3C.Name = "Con3C";
        }
        FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
        {
          Con3D.Name = "Con3D";
        }
        FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
        {
          Con3E.Name = "Con3E";
        }
        FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
        {
          Con3F.Name = "Con3F";
        }
        FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
        {
          Con3G.Name = "Con3G";
        }
        FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
        {
          Con3H.Name = "Con3H";
        }
        FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
        {
          Con3I.Name = "Con3I";
        }
        FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
        {
          Con3J.Name = "Con3J";
        }
        FormulaData Post3J = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
        {
          Post3J.Name = "P3";
        }
        // Score 2 has six orderings. Con2A, for instance, needs Tenkan > SenkouB > close > Kijun >
        // SenkouA.
        FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
        {
          Con2A.Name = "Con2A";
        }
        FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
        {
          Con2B.Name = "Con2B";
        }
        FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
        {
          Con2C.Name = "Con2C";
        }
        FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
        {
          Con2D.Name = "Con2D";
        }
        FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
        {
          Con2E.Name = "Con2E";
        }
        FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
        {
          Con2F.Name = "Con2F";
        }
        FormulaData Post2F = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
        {
          Post2F.Name = "P2";
        }
        // Score 1 has ten orderings. Con1A holds for Kijun 105, Tenkan 104, SenkouB 103, close
        // 102, SenkouA 101.
        FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
        {
          Con1A.Name = "Con1A";
        }
        FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
        {
          Con1B.Name = "Con1B";
        }
        FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
        {
          Con1C.Name = "Con1C";
        }
        FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
        {
          Con1D.Name = "Con1D";
        }
        FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
        {
          Con1E.Name = "Con1E";
        }
        FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
        {
          Con1F.Name = "Con1F";
        }
        FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
        {
          Con1G.Name = "Con1G";
        }
        FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
        {
          Con1H.Name = "Con1H";
        }
        FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
        {
          Con1I.Name = "Con1I";
        }
        FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
        {
          Con1J.Name = "Con1J";
        }
        FormulaData Post1J = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
        {
          Post1J.Name = "P1";
        }
        // Negative scores start here. Each ConM term returns its negative score or 0, and works
        // like the positive terms. ConM1A, for instance, needs SenkouB > close > Kijun > Tenkan >
        // SenkouA.
        FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
        {
          ConM1A.Name = "ConM1A";
        }
        FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
        {
          ConM1B.Name = "ConM1B";
        }
        FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
        {
          ConM1C.Name = "ConM1C";
        }
        FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
        {
          ConM1D.Name = "ConM1D";
        }
        FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
        {
          ConM1E.Name = "ConM1E";
        }
        FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
        {
          ConM1F.Name = "ConM1F";
        }
        FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
        {
          ConM1G.Name = "ConM1G";
        }
        FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
        {
          ConM1H.Name = "ConM1H";
        }
        FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
        {
          ConM1I.Name = "ConM1I";
        }
        FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
        {
          ConM1J.Name = "ConM1J";
        }
        FormulaData PostM1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
        {
          PostM1.Name = "M1";
        }
        // Score -2 has six orderings. ConM2A, for instance, needs SenkouB > Tenkan > close >
        // SenkouA > Kijun.
        FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
        {
          ConM2A.Name = "ConM2A";
        }
        FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
        {
          ConM2B.Name = "ConM2B";
        }
        FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
        {
          ConM2C.Name = "ConM2C";
        }
        FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
        {
          ConM2D.Name = "ConM2D";
        }
        FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
        {
          ConM2E.Name = "ConM2E";
        }
        FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
        {
          ConM2F.Name = "ConM2F";
        }
        FormulaData PostM2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
        {
          PostM2.Name = "M2";
        }
        // Score -3 has ten orderings. ConM3A, for instance, needs SenkouB > Tenkan > Kijun > close
        // > SenkouA.
        FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
        {
          ConM3A.Name = "ConM3A";
        }
        FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
        {
          ConM3B.Name = "ConM3B";
        }
        FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
        {
          ConM3C.Name = "ConM3C";
        }
        FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
        {
          ConM3D.Name = "ConM3D";
        }
        FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
        {
          ConM3E.Name = "ConM3E";
        }
        FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
        {
          ConM3F.Name = "ConM3F";
        }
        FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
        {
          ConM3G.Name = "ConM3G";
        }
        FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
        {
          ConM3H.Name = "ConM3H";
        }
        FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
        {
          ConM3I.Name = "ConM3I";
        }
        FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
        {
          ConM3J.Name = "ConM3J";
        }
        FormulaData PostM3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
        {
          PostM3.Name = "M3";
        }
        // Score -4 has four orderings. ConM4A puts SenkouB on top, then Kijun, Tenkan, close and
        // SenkouA.
        FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
        {
          ConM4A.Name = "ConM4A";
        }
        FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
        {
          ConM4B.Name = "ConM4B";
        }
        FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
        {
          ConM4C.Name = "ConM4C";
        }
        FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
        {
          ConM4D.Name = "ConM4D";
        }
        FormulaData PostM4 = ConM4A + ConM4B + ConM4C + ConM4D;
        {
          PostM4.Name = "M4";
        }
        // Score -5 has six orderings. ConM5A, for instance, needs SenkouB > Kijun > close >
        // SenkouA > Tenkan.
        FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
        {
          ConM5A.Name = "ConM5A";
        }
        FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
        {
          ConM5B.Name = "ConM5B";
        }
        FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
        {
          ConM5C.Name = "ConM5C";
        }
        FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
        {
          ConM5D.Name = "ConM5D";
        }
        FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
        {
          ConM5E.Name = "ConM5E";
        }
        FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
        {
          ConM5F.Name = "ConM5F";
        }
        FormulaData PostM5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
        {
          PostM5.Name = "M5";
        }
        // Score -6 has seven orderings. ConM6A, for instance, needs SenkouB > Tenkan > Kijun >
        // SenkouA > close.
        FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
        {
          ConM6A.Name = "ConM6A";
        }
        FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
        {
          ConM6B.Name = "ConM6B";
        }
        FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
        {
          ConM6C.Name = "ConM6C";
        }
        FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
        {
          ConM6D.Name = "ConM6D";
        }
        FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
        {
          ConM6E.Name = "ConM6E";
        }
        FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
        {
          ConM6F.Name = "ConM6F";
        }
        FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
        {
          ConM6G.Name = "ConM6G";
        }
        FormulaData PostM6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
        {
          PostM6.Name = "M6";
        }
        // Score -7 has six orderings. ConM7A, for instance, needs SenkouB > Kijun > Tenkan >
        // SenkouA > close.
        FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
        {
          ConM7A.Name = "ConM7A";
        }
        FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
        {
          ConM7B.Name = "ConM7B";
        }
        FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
        {
          ConM7C.Name = "ConM7C";
        }
        FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
        {
          ConM7D.Name = "ConM7D";
        }
        FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
        {
          ConM7E.Name = "ConM7E";
        }
        FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
        {
          ConM7F.Name = "ConM7F";
        }
        FormulaData PostM7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
        {
          PostM7.Name = "M7";
        }
        // Score -8 has three orderings. In ConM8A the close sits fourth, above only Tenkan.
        FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
        {
          ConM8A.Name = "ConM8A";
        }
        FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
        {
          ConM8B.Name = "ConM8B";
        }
        FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
        {
          ConM8C.Name = "ConM8C";
        }
        FormulaData PostM8 = ConM8A + ConM8B + ConM8C;
        {
          PostM8.Name = "M8";
        }
        // Each score -9 term swaps one adjacent pair of the M10 order SenkouB > SenkouA > Kijun >
        // Tenkan > close. ConM9A swaps SenkouA/Kijun, ConM9B Kijun/Tenkan, ConM9C Tenkan/close,
        // and ConM9D the two Senkou lines.
        FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
        {
          ConM9A.Name = "ConM9A";
        }
        FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
        {
          ConM9B.Name = "ConM9B";
        }
        FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
        {
          ConM9C.Name = "ConM9C";
        }
        FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
        {
          ConM9D.Name = "ConM9D";
        }
        FormulaData PostM9 = ConM9A + ConM9B + ConM9C + ConM9D;
        {
          PostM9.Name = "M9";
        }
        // M10 is the exact reverse of the P10 order, with SenkouB highest and the close lowest.
        FormulaData Post10B = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
        {
          Post10B.Name = "M10";
        }
        // Adds all twenty group totals. A bar in the P10 order scores 10, and a bar in the M10
        // order scores -10. A tie, or an ordering listed in no Con term, scores 0. The Val lines
        // below read this rank score before SWORD is reassigned.
        FormulaData SWORD = Post10A + Post9B + Post8C + Post7G + Post6F + Post5E + Post4D + Post3J + Post2F + Post1J + Post10B + PostM9 + PostM8 + PostM7 + PostM6 + PostM5 + PostM4 + PostM3 + PostM2 + PostM1;
        {
          SWORD.Name = "Total";
          SWORD.SetAttrs("Width2,ColorBlack");
        }
        FormulaData RSWORD = REF(SWORD, 1);
        {
          RSWORD.Name = "RT";
          RSWORD.SetAttrs("width2,ColorBlue");
        }
        // Average over 20 bars of the range spanning the current and prior bar. For example, highs
        // 10 and 12 with lows 8 and 9 give HHV 12 minus LLV 8, a range of 4.
        FormulaData AVTRU = MA(HHV(H, 2) - LLV(L, 2), 20);
        {
          AVTRU.Name = "AVTR";
        }
        // Standard deviation of the same two-bar range over 20 bars. It sets the step between
        // neighbouring levels.
        FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
        {
          SD.Name = "SD";
        }
        // Each BLV level is the highest value over 20 bars of the high less AVTR, shifted by 3SD
        // down (BLV7) through 3SD up (BLV1) in steps of one SD. With a steady high of 105, AVTR 4
        // and SD 1, BLV7 is 98, BLV4 is 101 and BLV1 is 104.
        FormulaData BLV7 = HHV(H - AVTRU - 3 * SD, 20);
        {
          BLV7.Name = "BLV7";
        }
        // BrV levels mirror BLV above the lows: the lowest value over 20 bars of the low plus
        // AVTR, from +3SD (BrV7) to -3SD (BrV1). With a steady low of 95 and the same AVTR and SD,
        // BrV7 is 102 and BrV1 is 96.
        FormulaData BrV7 = LLV(L + AVTRU + 3 * SD, 20);
        {
          BrV7.Name = "BrV7";
        }
        FormulaData BLV6 = HHV(H - AVTRU - 2 * SD, 20);
        {
          BLV6.Name = "BLV6";
        }
        FormulaData BrV6 = LLV(L + AVTRU + 2 * SD, 20);
        {
          BrV6.Name = "BrV6";
        }
        FormulaData BLV5 = HHV(H - AVTRU - SD, 20);
        {
          BLV5.Name = "BLV5";
        }
        FormulaData BrV5 = LLV(L + AVTRU + SD, 20);
        {
          BrV5.Name = "BrV5";
        }
        FormulaData BLV4 = HHV(H - AVTRU, 20);
        {
          BLV4.Name = "BLV4";
        }
        FormulaData BrV4 = LLV(L + AVTRU, 20);
        {
          BrV4.Name = "BrV4";
        }
        FormulaData BLV3 = HHV(H - AVTRU + SD, 20);
        {
          BLV3.Name = "BLV3";
        }
        FormulaData BrV3 = LLV(L + AVTRU - SD, 20);
        {
          BrV3.Name = "BrV3";
        }
        FormulaData BLV2 = HHV(H - AVTRU + 2 * SD, 20);
        {
          BLV2.Name = "BLV2";
        }
        FormulaData BrV2 = LLV(L + AVTRU - 2 * SD, 20);
        {
          BrV2.Name = "BrV2";
        }
        FormulaData BLV1 = HHV(H - AVTRU + 3 * SD, 20);
        {
          BLV1.Name = "BLV1";
        }
        FormulaData BrV1 = LLV(L + AVTRU - 3 * SD, 20);
        {
          BrV1.Name = "BrV1";
        }
        // Picks the level under the highs when the rank score is 0 or positive, and the level over
        // the lows when it is negative. A score of 0 from a tie therefore counts with the positive
        // side.
        FormulaData Val7 = IF(SWORD >= 0, BLV7, BrV7);
        {
          Val7.Name = "Val7";
          Val7.SetAttrs("ColorBlack");
        }
        FormulaData Val6 = IF(SWORD >= 0, BLV6, BrV6);
        {
          Val6.Name = "Val6";
          Val6.SetAttrs("ColorBlue");
        }
        FormulaData Val5 = IF(SWORD >= 0, BLV5, BrV5);
        {
          Val5.Name = "Val5";
          Val5.SetAttrs("ColorCyan");
        }
        FormulaData Val4 = IF(SWORD >= 0, BLV4, BrV4);
        {
          Val4.Name = "Val4";
          Val4.SetAttrs("ColorRed");
        }
        FormulaData Val3 = IF(SWORD >= 0, BLV3, BrV3);
        {
          Val3.Name = "Val3";
          Val3.SetAttrs("ColorGreen");
        }
        FormulaData Val2 = IF(SWORD >= 0, BLV2, BrV2);
        {
          Val2.Name = "Val2";
          Val2.SetAttrs("ColorLime");
        }
        FormulaData Val1 = IF(SWORD >= 0, BLV1, BrV1);
        {
          Val1.Name = "Val1";
          Val1.SetAttrs("ColorGold");
        }
        // A constant condition of 1 fills between each adjacent pair of Val lines on every bar,
        // giving six bands from Val1/Val2 to Val6/Val7.
        FormulaData Cl1 = FILLRGN(1, Val1, Val2);
        {
          Cl1.SetAttrs("Brush#45FFD700");
        }
        FormulaData Cl2 = FILLRGN(1, Val2, Val3);
        {
          Cl2.SetAttrs("Brush#55ADFF2F");
        }
        FormulaData Cl3 = FILLRGN(1, Val3, Val4);
        {
          Cl3.SetAttrs("Brush#35008000");
        }
        FormulaData Cl4 = FILLRGN(1, Val4, Val5);
        {
          Cl4.SetAttrs("Brush#30FF0000");
        }
        FormulaData Cl5 = FILLRGN(1, Val5, Val6);
        {
          Cl5.SetAttrs("Brush#2000FFFF");
        }
        FormulaData Cl6 = FILLRGN(1, Val6, Val7);
        {
          Cl6.SetAttrs("Brush#30D3D3D3");
        }
        // Hides the value labels of the seven zone lines. Their fills still draw.
        SETTEXTVISIBLE(Val7, false);
        SETTEXTVISIBLE(Val6, false);
        SETTEXTVISIBLE(Val5, false);
        SETTEXTVISIBLE(Val4, false);
        SETTEXTVISIBLE(Val3, false);
        SETTEXTVISIBLE(Val2, false);
        SETTEXTVISIBLE(Val1, false);

        // Three-bar average of typical price, shifted one bar. DD1 shifts it one more bar, so the
        // pair compares the same average on consecutive prior bars. Typical prices of 10, 11 and
        // 12 give 11, which appears on the next bar.
        FormulaData DDi = REF(MA((H + L + C) / (FormulaData)(3.0), 3), 1);
        {
          DDi.Name = "DD";
          DDi.SetAttrs("Width2,ColorDarkGreen");
        }
        FormulaData DD1 = REF(DDi, 1);
        {
          DD1.Name = "DD1";
          DD1.SetAttrs("Width2,ColorDarkGreen");
        }
        // Fifteen-bar average of typical price, shifted one bar like DD.
        FormulaData WD = REF(MA((H + L + C) / (FormulaData)(3.0), 15), 1);
        {
          WD.Name = "WD";
          WD.SetAttrs("Width3,ColorRed");
        }
        // PLmx/PLmn are the upper and lower of DD and DD1. Mode DALDARA=22 compares the close against
        // this pair.
        FormulaData PLmx = MAX(new FormulaData[] { DDi, DD1 });
        {
          PLmx.Name = "PLmx";
        }
        FormulaData PLmn = MIN(new FormulaData[] { DDi, DD1 });
        {
          PLmn.Name = "PLmn";
        }
        SETTEXTVISIBLE(DDi, false);
        SETTEXTVISIBLE(DD1, false);
        SETTEXTVISIBLE(WD, false);

        // Fills between DD and DD1 when DD is above DD1, that is when the three-bar average rose.
        // Cl9 fills when it fell, and neither fills on a bar where the two are equal.
        FormulaData Cl8 = FILLRGN(DDi > DD1, DDi, DD1);
        {
          Cl8.SetAttrs("Brush#5000FF00");
        }
        FormulaData Cl9 = FILLRGN(DDi < DD1, DDi, DD1);
        {
          Cl9.SetAttrs("Brush#80008000");
        }

        // Average high over 4 bars. D2 through D20 repeat this over windows 4 bars longer each, up
        // to 80 bars. E averages the lows the same way, and F is the midpoint of D and E.
        FormulaData D1i = SUM(HIGH, 4) / (FormulaData)(4.0);
        {
          D1i.Name = "D1";
        }
        FormulaData E1i = SUM(LOW, 4) / (FormulaData)(4.0);
        {
          E1i.Name = "E1";
        }
        FormulaData F1i = (D1i + E1i) / (FormulaData)(2.0);
        {
          F1i.Name = "F1";
        }
        FormulaData D2i = SUM(HIGH, 8) / (FormulaData)(8.0);
        {
          D2i.Name = "D2";
        }
        FormulaData E2i = SUM(LOW, 8) / (FormulaData)(8.0);
        {
          E2i.Name = "E2";
        }
        FormulaData F2i = (D2i + E2i) / (FormulaData)(2.0);
        {
          F2i.Name = "F2";
        }
        FormulaData D3i = SUM(HIGH, 12) / (FormulaData)(12.0);
        {
          D3i.Name = "D3";
        }
        FormulaData E3i = SUM(LOW, 12) / (FormulaData)(12.0);
        {
          E3i.Name = "E3";
        }
        FormulaData F3i = (D3i + E3i) / (FormulaData)(2.0);
        {
          F3i.Name = "F3";
        }
        FormulaData D4i = SUM(HIGH, 16) / (FormulaData)(16.0);
        {
          D4i.Name = "D4";
        }
        FormulaData E4i = SUM(LOW, 16) / (FormulaData)(16.0);
        {
          E4i.Name = "E4";
        }
        FormulaData F4i = (D4i + E4i) / (FormulaData)(2.0);
        {
          F4i.Name = "F4";
        }
        FormulaData D5i = SUM(HIGH, 20) / (FormulaData)(20.0);
        {
          D5i.Name = "D5";
        }
        FormulaData E5i = SUM(LOW, 20) / (FormulaData)(20.0);
        {
          E5i.Name = "E5";
        }
        FormulaData F5i = (D5i + E5i) / (FormulaData)(2.0);
        {
          F5i.Name = "F5";
        }
        FormulaData D6i = SUM(HIGH, 24) / (FormulaData)(24.0);
        {
          D6i.Name = "D6";
        }
        FormulaData E6i = SUM(LOW, 24) / (FormulaData)(24.0);
        {
          E6i.Name = "E6";
        }
        FormulaData F6i = (D6i + E6i) / (FormulaData)(2.0);
        {
          F6i.Name = "F6";
        }
        FormulaData D7i = SUM(HIGH, 28) / (FormulaData)(28.0);
        {
          D7i.Name = "D7";
        }
        FormulaData E7i = SUM(LOW, 28) / (FormulaData)(28.0);
        {
          E7i.Name = "E7";
        }
        FormulaData F7i = (D7i + E7i) / (FormulaData)(2.0);
        {
          F7i.Name = "F7";
        }
        FormulaData D8i = SUM(HIGH, 32) / (FormulaData)(32.0);
        {
          D8i.Name = "D8";
        }
        FormulaData E8i = SUM(LOW, 32) / (FormulaData)(32.0);
        {
          E8i.Name = "E8";
        }
        FormulaData F8i = (D8i + E8i) / (FormulaData)(2.0);
        {
          F8i.Name = "F8";
        }
        FormulaData D9i = SUM(HIGH, 36) / (FormulaData)(36.0);
        {
          D9i.Name = "D9";
        }
        FormulaData E9i = SUM(LOW, 36) / (FormulaData)(36.0);
        {
          E9i.Name = "E9";
        }
        FormulaData F9i = (D9i + E9i) / (FormulaData)(2.0);
        {
          F9i.Name = "F9";
        }
        FormulaData D10i = SUM(HIGH, 40) / (FormulaData)(40.0);
        {
          D10i.Name = "D10";
        }
        FormulaData E10i = SUM(LOW, 40) / (FormulaData)(40.0);
        {
          E10i.Name = "E10";
        }
        FormulaData F10i = (D10i + E10i) / (FormulaData)(2.0);
        {
          F10i.Name = "F10";
        }
        FormulaData D11i = SUM(HIGH, 44) / (FormulaData)(44.0);
        {
          D11i.Name = "D11";
        }
        FormulaData E11i = SUM(LOW, 44) / (FormulaData)(44.0);
        {
          E11i.Name = "E11";
        }
        FormulaData F11i = (D11i + E11i) / (FormulaData)(2.0);
        {
          F11i.Name = "F11";
        }
        FormulaData D12i = SUM(HIGH, 48) / (FormulaData)(48.0);
        {
          D12i.Name = "D12";
        }
        FormulaData E12i = SUM(LOW, 48) / (FormulaData)(48.0);
        {
          E12i.Name = "E12";
        }
        FormulaData F12i = (D12i + E12i) / (FormulaData)(2.0);
        {
          F12i.Name = "F12";
        }
        FormulaData D13i = SUM(HIGH, 52) / (FormulaData)(52.0);
        {
          D13i.Name = "D13";
        }
        FormulaData E13i = SUM(LOW, 52) / (FormulaData)(52.0);
        {
          E13i.Name = "E13";
        }
        FormulaData F13i = (D13i + E13i) / (FormulaData)(2.0);
        {
          F13i.Name = "F13";
        }
        FormulaData D14i = SUM(HIGH, 56) / (FormulaData)(56.0);
        {
          D14i.Name = "D14";
        }
        FormulaData E14i = SUM(LOW, 56) / (FormulaData)(56.0);
        {
          E14i.Name = "E14";
        }
        FormulaData F14i = (D14i + E14i) / (FormulaData)(2.0);
        {
          F14i.Name = "F14";
        }
        FormulaData D15i = SUM(HIGH, 60) / (FormulaData)(60.0);
        {
          D15i.Name = "D15";
        }
        FormulaData E15i = SUM(LOW, 60) / (FormulaData)(60.0);
        {
          E15i.Name = "E15";
        }
        FormulaData F15i = (D15i + E15i) / (FormulaData)(2.0);
        {
          F15i.Name = "F15";
        }
        FormulaData D16i = SUM(HIGH, 64) / (FormulaData)(64.0);
        {
          D16i.Name = "D16";
        }
        FormulaData E16i = SUM(LOW, 64) / (FormulaData)(64.0);
        {
          E16i.Name = "E16";
        }
        FormulaData F16i = (D16i + E16i) / (FormulaData)(2.0);
        {
          F16i.Name = "F16";
        }
        FormulaData D17i = SUM(HIGH, 68) / (FormulaData)(68.0);
        {
          D17i.Name = "D17";
        }
        FormulaData E17i = SUM(LOW, 68) / (FormulaData)(68.0);
        {
          E17i.Name = "E17";
        }
        FormulaData F17i = (D17i + E17i) / (FormulaData)(2.0);
        {
          F17i.Name = "F17";
        }
        FormulaData D18i = SUM(HIGH, 72) / (FormulaData)(72.0);
        {
          D18i.Name = "D18";
        }
        FormulaData E18i = SUM(LOW, 72) / (FormulaData)(72.0);
        {
          E18i.Name = "E18";
        }
        FormulaData F18i = (D18i + E18i) / (FormulaData)(2.0);
        {
          F18i.Name = "F18";
        }
        FormulaData D19i = SUM(HIGH, 76) / (FormulaData)(76.0);
        {
          D19i.Name = "D19";
        }
        FormulaData E19i = SUM(LOW, 76) / (FormulaData)(76.0);
        {
          E19i.Name = "E19";
        }
        FormulaData F19i = (D19i + E19i) / (FormulaData)(2.0);
        {
          F19i.Name = "F19";
        }
        FormulaData D20i = SUM(HIGH, 80) / (FormulaData)(80.0);
        {
          D20i.Name = "D20";
        }
        FormulaData E20i = SUM(LOW, 80) / (FormulaData)(80.0);
        {
          E20i.Name = "E20";
        }
        FormulaData F20i = (D20i + E20i) / (FormulaData)(2.0);
        {
          F20i.Name = "F20";
        }

        // Flag is 1 when the close is strictly above the average high of its window. With a close
        // of 101 and a 4-bar average high of 100, A1 is 1. A close equal to the average gives 0.
        FormulaData TT1 = IF(D1i < CLOSE, 1, 0);
        {
          TT1.Name = "A1";
        }
        FormulaData TT2 = IF(D2i < CLOSE, 1, 0);
        {
          TT2.Name = "A2";
        }
        FormulaData TT3 = IF(D3i < CLOSE, 1, 0);
        {
          TT3.Name = "A3";
        }
        FormulaData TT4 = IF(D4i < CLOSE, 1, 0);
        {
          TT4.Name = "A4";
        }
        FormulaData TT5 = IF(D5i < CLOSE, 1, 0);
        {
          TT5.Name = "A5";
        }
        FormulaData TT6 = IF(D6i < CLOSE, 1, 0);
        {
          TT6.Name = "A6";
        }
        FormulaData TT7 = IF(D7i < CLOSE, 1, 0);
        {
          TT7.Name = "A7";
        }
        FormulaData TT8 = IF(D8i < CLOSE, 1, 0);
        {
          TT8.Name = "A8";
        }
        FormulaData TT9 = IF(D9i < CLOSE, 1, 0);
        {
          TT9.Name = "A9";
        }
        FormulaData TT10 = IF(D10i < CLOSE, 1, 0);
        {
          TT10.Name = "A10";
        }
        FormulaData TT11 = IF(D11i < CLOSE, 1, 0);
        {
          TT11.Name = "A11";
        }
        FormulaData TT12 = IF(D12i < CLOSE, 1, 0);
        {
          TT12.Name = "A12";
        }
        FormulaData TT13 = IF(D13i < CLOSE, 1, 0);
        {
          TT13.Name = "A13";
        }
        FormulaData TT14 = IF(D14i < CLOSE, 1, 0);
        {
          TT14.Name = "A14";
        }
        FormulaData TT15 = IF(D15i < CLOSE, 1, 0);
        {
          TT15.Name = "A15";
        }
        FormulaData TT16 = IF(D16i < CLOSE, 1, 0);
        {
          TT16.Name = "A16";
        }
        FormulaData TT17 = IF(D17i < CLOSE, 1, 0);
        {
          TT17.Name = "A17";
        }
        FormulaData TT18 = IF(D18i < CLOSE, 1, 0);
        {
          TT18.Name = "A18";
        }
        FormulaData TT19 = IF(D19i < CLOSE, 1, 0);
        {
          TT19.Name = "A19";
        }
        FormulaData TT20 = IF(D20i < CLOSE, 1, 0);
        {
          TT20.Name = "A20";
        }

        // SWORD is reassigned here to the count of A1..A20 that are 1, ranging from 0 to 20.
        // Everything above that read SWORD already used the rank score, so the zones are
        // unaffected. Mode DALDARA=1 below uses this count.
        SWORD = TT1 + TT2 + TT3 + TT4 + TT5 + TT6 + TT7 + TT8 + TT9 + TT10 + TT11 + TT12 + TT13 + TT14 + TT15 + TT16 + TT17 + TT18 + TT19 + TT20;
        {
          SWORD.Name = "Total";
          SWORD.SetAttrs("Width3,ColorBlack");
        }
        FormulaData MT = MA(SWORD, 5);
        {
          MT.Name = "TotalA";
          MT.SetAttrs("Width3,ColorRed");
        }

        // A close equal to the prior close counts as up, so on bars where both closes are numbers
        // exactly one of Closeup and CloseDn is true.
        FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
        {
          Closeup.Name = "Closeup";
        }
        FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
        {
          CloseDn.Name = "CloseDn";
        }
        // The bar-colouring modes are 1..21. Mode 1 marks bars whose count fell from the prior
        // bar; mode n for n=2..21 marks bars where flag A(n-1) is 0, meaning the close is not
        // above the 4(n-1)-bar average high. AA1 draws up bars hollow and AA2 draws down bars
        // filled, both in dark red. Any other DALDARA value yields NaN here, so these series draw
        // nothing.
        FormulaData AA1 = IF(DALDARA == 1 & SWORD < REF(SWORD, 1) & Closeup, STOCK, IF(DALDARA == 2 & TT1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & TT2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & TT3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & TT4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & TT5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & TT6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & TT7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & TT8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & TT9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & TT10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & TT11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & TT12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & TT13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & TT14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & TT15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & TT16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & TT17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & TT18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & TT19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & TT20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
        {
          // With DALDARA 5 the test is A4, the 16-bar average high. A close of 99 above the prior
          // close, against an average high of 100, gives A4 = 0 and an up close, so the bar is
          // drawn through AA1.
          AA1.Name = "AA1";
          AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        }
        FormulaData AA2 = IF(DALDARA == 1 & SWORD < REF(SWORD, 1) & CloseDn, STOCK, IF(DALDARA == 2 & TT1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & TT2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & TT3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & TT4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & TT5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & TT6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & TT7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & TT8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & TT9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & TT10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & TT11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & TT12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & TT13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & TT14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & TT15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & TT16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & TT17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & TT18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & TT19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & TT20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
        {
          // For mode 1, a count of 12 after 14 on a close below the prior close selects AA2.
          AA2.Name = "AA2";
          AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        }
        // AA3/AA4 are the complements of AA1/AA2 in blue: the count held or rose (mode 1), or flag
        // A(n-1) is 1. For DALDARA from 1 to 21, every bar falls into exactly one of AA1..AA4.
        FormulaData AA3 = IF(DALDARA == 1 & SWORD >= REF(SWORD, 1) & Closeup, STOCK, IF(DALDARA == 2 & TT1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & TT2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & TT3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & TT4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & TT5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & TT6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & TT7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & TT8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & TT9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & TT10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & TT11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & TT12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & TT13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & TT14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & TT15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & TT16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & TT17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & TT18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & TT19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & TT20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
        {
          // For mode 2, a close of 101 against a 4-bar average high of 100 sets A1 to 1. An up
          // close then draws through AA3, and a down close through AA4.
          AA3.Name = "AA3";
          AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        }
        FormulaData AA4 = IF(DALDARA == 1 & SWORD >= REF(SWORD, 1) & CloseDn, STOCK, IF(DALDARA == 2 & TT1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & TT2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & TT3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & TT4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & TT5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & TT6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & TT7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & TT8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & TT9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & TT10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & TT11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & TT12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & TT13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & TT14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & TT15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & TT16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & TT17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & TT18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & TT19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & TT20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
        {
          AA4.Name = "AA4";
          AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        }
        // Mode 22 compares the close with PLmn/PLmx: below the pair is red, at or above the upper
        // one is blue, and between (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is
        // gold.
        FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
        {
          // With DD 101 and DD1 100, PLmx is 101 and PLmn is 100. A close of 99 is red (AA5 or
          // AA6), 100.5 is gold (AA9 or AA10), and 101 or above is blue (AA7 or AA8).
          AA5.Name = "AA5";
          AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        }
        FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
        {
          AA6.Name = "AA6";
          AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        }
        FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
        {
          AA7.Name = "AA7";
          AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        }
        FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
        {
          AA8.Name = "AA8";
          AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        }
        FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
        {
          AA9.Name = "AA9";
          AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        }
        FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
        {
          AA10.Name = "AA10";
          AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        }
        // Mode 23 applies the same three-way split against the lower and upper of Tenkan/Kijun. A
        // close exactly on MnTK, below MxTK, is gold. With DALDARA 0 no bar series is drawn.
        FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
        {
          // With Tenkan 105 and Kijun 103, MnTK is 103 and MxTK is 105. A close of 104 is gold,
          // 102 is red, and 105 is blue, each split by the up or down close.
          AA11.Name = "AA11";
          AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        }
        FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
        {
          AA12.Name = "AA12";
          AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        }
        FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
        {
          AA13.Name = "AA13";
          AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        }
        FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
        {
          AA14.Name = "AA14";
          AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        }
        FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
        {
          AA15.Name = "AA15";
          AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        }
        FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
        {
          AA16.Name = "AA16";
          AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        }
        // Hides the value labels of all sixteen bar series, leaving only the recoloured bars.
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

        // The package holds 39 series: the five bands, the seven zone lines and their six fills,
        // DD, DD1 and WD with their two fills, and AA1 to AA16.
        return new FormulaPackage
        (
          new FormulaData[] { Baseline, HLU, LLU, HLU2, LLU2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Cl1, Cl2, Cl3, Cl4, Cl5, Cl6, DDi, DD1, WD, Cl8, Cl9, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
      }

      /// <summary>
      /// Display name of the formula.
      /// </summary>
      public override string LongName
      {
          get { return @"Clouds"; }
      }

      /// <summary>
      /// Empty description text.
      /// </summary>
      public override string Description
      {
          get { return @""; }
      }
    }
}
