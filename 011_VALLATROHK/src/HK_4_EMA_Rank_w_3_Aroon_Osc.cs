/*
 * Scores trend direction by how four EMAs of the bar's (O+H+L+C)/4 price are ordered, and confirms
 * it with the signs of three Aroon oscillators. It returns Long, Short and Neutral series plus
 * three shaded regions. Run builds everything in one pass from the provider. The EMA ordering
 * gives rTotal, from -5 to +5, and the Aroon signs give Combo. The two must agree in sign for a
 * bar to be Long or Short. N1 to N4, registered as integer parameters in the constructor, are read
 * by Run as the EMA periods.
 */
#pragma warning disable
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
  [UserCategoryAttribute("HK")]
  public class HK_4_EMA_Rank_w_3_Aroon_Osc : FormulaBase
  {
    #region Parameters

    /// <summary>
    /// Periods of the four EMAs. The rank conditions compare only the resulting EMAs, so swapping
    /// the periods changes which ordering counts as the top score.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double N4;

    public HK_4_EMA_Rank_w_3_Aroon_Osc()
    {
      AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
      AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
      AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
      AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
    }

    #endregion

    public override string LongName
    {
      get
      {
        return "Rank";
      }
    }

    public override string Description
    {
      get
      {
        return "";
      }
    }

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;
      // Every EMA runs on this one averaged series; for example a bar with O=10, H=12, L=9, C=11
      // feeds in 10.5.
      FormulaData PriceDATA = ((O + H + L + C)/4); PriceDATA.Name = "Price";
      // Despite the SMA names these are exponential averages of PriceDATA, with periods N1 through
      // N4.
      FormulaData SMA1Data = EMA(PriceDATA, N1); SMA1Data.Name = "SMA1";
      FormulaData SMA2Data = EMA(PriceDATA, N2); SMA2Data.Name = "SMA2";
      FormulaData SMA3Data = EMA(PriceDATA, N3); SMA3Data.Name = "SMA3";
      FormulaData SMA4Data = EMA(PriceDATA, N4); SMA4Data.Name = "SMA4";
      // Each IF tests one strict ordering of the four EMAs, highest first, and yields its score or
      // 0. Orderings exclude each other, so at most one of these series is non-zero on any bar.
      // Any tie between two EMAs fails every test. Here 1>2>3>4 scores 5.
      FormulaData R1A = (IF(SMA1Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA4Data, 5, 0)); R1A.Name = "P5"; R1A.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData R1B = (IF(SMA1Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA3Data, 4, 0)); R1B.Name = "Con4A";
      FormulaData R1C = (IF(SMA1Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA4Data, 4, 0)); R1C.Name = "Con4B";
      FormulaData R1D = (IF(SMA2Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA4Data, 4, 0)); R1D.Name = "Con4C";
      // Three orderings share score 4, and only one can hold at a time, so the sum is still 4 or 0
      // per bar.
      FormulaData R1 = R1B + R1C + R1D; R1.Name = "P4"; R1.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData R2A = (IF(SMA2Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA3Data, 3, 0)); R2A.Name = "P3"; R2A.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData R3A = (IF(SMA1Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA2Data, 2, 0)); R3A.Name = "Con2A";
      FormulaData R3B = (IF(SMA1Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA3Data, 2, 0)); R3B.Name = "Con2B";
      FormulaData R3C = (IF(SMA2Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA4Data, 2, 0)); R3C.Name = "Con2C";
      FormulaData R3D = (IF(SMA3Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA4Data, 2, 0)); R3D.Name = "Con2D";
      FormulaData R2 = R3A + R3B + R3C + R3D; R2.Name = "P2"; R2.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData R3 = (IF(SMA1Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA2Data, 1, 0)); R3.Name = "Con1A";
      FormulaData R4 = (IF(SMA3Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA4Data, 1, 0)); R4.Name = "Con1B";
      FormulaData R3s = R3 + R4; R3s.Name = "P1"; R3s.SetAttrs("Width2,PointDot,ColorGreen");
      // The bearish table mirrors the bullish one: each negative ordering is a bullish ordering
      // read in reverse, with the same magnitude. For example 4>3>2>1 scores -5 against 1>2>3>4
      // scoring +5.
      FormulaData R4A = (IF(SMA4Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA1Data, -5, 0)); R4A.Name = "M5"; R4A.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData R5B = (IF(SMA3Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA1Data, -4, 0)); R5B.Name = "ConM4A";
      FormulaData R5C = (IF(SMA4Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA1Data, -4, 0)); R5C.Name = "ConM4B";
      FormulaData R5D = (IF(SMA4Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA2Data, -4, 0)); R5D.Name = "ConM4C";
      FormulaData R4s = R5B + R5C + R5D; R4s.Name = "M4"; R4s.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData R5A = (IF(SMA3Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA2Data, -3, 0)); R5A.Name = "M3"; R5A.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData R6A = (IF(SMA2Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA1Data, -2, 0)); R6A.Name = "ConM2A";
      FormulaData R6B = (IF(SMA3Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA1Data, -2, 0)); R6B.Name = "ConM2B";
      FormulaData R6C = (IF(SMA4Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA2Data, -2, 0)); R6C.Name = "ConM2C";
      FormulaData R6D = (IF(SMA4Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA3Data, -2, 0)); R6D.Name = "ConM2D";
      FormulaData R5s = R6A + R6B + R6C + R6D; R5s.Name = "M2"; R5s.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData R7A = (IF(SMA2Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA1Data, -1, 0)); R7A.Name = "ConM1A";
      FormulaData R7B = (IF(SMA4Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA3Data, -1, 0)); R7B.Name = "ConM1B";
      FormulaData R6s = R7A + R7B; R6s.Name = "M1"; R6s.SetAttrs("Width2,PointDot,ColorRed");
      // Because only one level can be non-zero, the sum is a single score from -5 to +5. The
      // tables cover 22 of the 24 orderings. The orderings 2>4>1>3 and 3>1>4>2 match none and,
      // like ties, leave the total at 0.
      FormulaData rTotal = R1A + R1 + R2A + R2 + R3s + R4A + R4s + R5A + R5s + R6s; rTotal.Name = "Total"; rTotal.SetAttrs("ColorBlack");
      // Each oscillator is the Aroon up line minus the down line over 3, 8 and 13 bars, pulled in
      // by name through FML.
      FormulaData osc1 = FML("Aroon(3)[UP]") - FML("Aroon(3)[DOWN]"); osc1.Name = "Osc1";
      FormulaData osc2 = FML("Aroon(8)[UP]") - FML("Aroon(8)[DOWN]"); osc2.Name = "Osc2";
      FormulaData osc3 = FML("Aroon(13)[UP]") - FML("Aroon(13)[DOWN]"); osc3.Name = "Osc3";
      // A positive oscillator maps to +1; anything else, including exactly 0, maps to -1.
      FormulaData con1 = (IF((osc1 > 0), 1, -1)); con1.Name = "Con1";
      FormulaData con2 = (IF((osc2 > 0), 1, -1)); con2.Name = "Con2";
      FormulaData con3 = (IF((osc3 > 0), 1, -1)); con3.Name = "Con3";
      // A sum of three values of +1 or -1, so Combo is only ever -3, -1, 1 or 3 and never 0. Combo
      // > 0 therefore means at least two oscillators are positive. Example: osc1=20, osc2=-10,
      // osc3=0 gives 1-1-1 = -1.
      FormulaData Combo = con1 + con2 + con3; Combo.Name = "Z"; Combo.SetAttrs("Colorstick");
      // Both signals must be bullish. A rank of +2 with Combo -1 is neither Long nor Short, so
      // that bar falls to Neutral.
      FormulaData Long = rTotal > 0 & Combo > 0; Long.Name = "Long"; Long.SetAttrs("Width2,ColorBlack");
      FormulaData Short = rTotal < 0 & Combo < 0; Short.Name = "Short"; Short.SetAttrs("Width2,ColorBlack");
      // Long and Short cannot both hold, since rTotal cannot be both above and below 0. Neutral
      // takes every remaining bar, so exactly one state holds per bar.
      FormulaData Neutral = NOT(Long) & NOT(Short); Neutral.Name = "Neutral"; Neutral.SetAttrs("Width2,ColorBlack");
      // One shaded region per state, each driven by that state's condition. The up region passes 0
      // then 1, while the other two pass 1 then 0.
      FormulaData shadeUp = FILLRGN((Long > 0), 0, 1); shadeUp.Name = "PlotUp"; shadeUp.SetAttrs("ExtendLR,Brush#80006400");
      FormulaData shadeDn = FILLRGN((Short > 0), 1, 0); shadeDn.Name = "PlotDn"; shadeDn.SetAttrs("ExtendLR,Brush#908B008B");
      FormulaData shadeNeut = FILLRGN(Neutral == 1, 1, 0); shadeNeut.Name = "PlotNeut"; shadeNeut.SetAttrs("ExtendLR,Brush#504169E1");
      // Only the three state series and their fills are returned. The EMAs, rank levels and
      // oscillators are intermediate values and are not part of the output.
      return new FormulaPackage(new FormulaData[] { Long, Short, Neutral, shadeUp, shadeDn, shadeNeut }, "");
			}


		}
}
