/*
 * Repeats the EMA-rank and three-Aroon calculation of the Rank formula bar for bar, and reduces it
 * to a single Event series marking where the Long state begins. Run computes the same averaged
 * price, the four EMAs of periods N1 to N4, the -5 to +5 ordering score and the Aroon Combo. It
 * then derives Long, Short and Neutral but returns only the cross of Long above 0.5. The logic is
 * copied rather than shared, so a change to the scoring rules must be made in both classes to keep
 * their signals aligned.
 */
#pragma warning disable
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
  [UserCategoryAttribute("HK")]
  public class HK_4_EMA_Rank_w_3_Aroon_Osc_Long: FormulaBase
  {
    #region Parameters

    /// <summary>
    /// EMA periods read by Run, registered exactly as in the Rank formula.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double N4;

    public HK_4_EMA_Rank_w_3_Aroon_Osc_Long()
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
        return "Event";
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
			
			// Stored before O, H, L and C are read on the next line.
			DataProvider = DP;
			FormulaData PriceDATA = ((O + H + L + C)/4); PriceDATA.Name = "Price";
			// Exponential averages despite the SMA names; all four use the same (O+H+L+C)/4
			// series.
			FormulaData SMA1Data = EMA(PriceDATA, N1); SMA1Data.Name = "SMA1";
			FormulaData SMA2Data = EMA(PriceDATA, N2); SMA2Data.Name = "SMA2";
			FormulaData SMA3Data = EMA(PriceDATA, N3); SMA3Data.Name = "SMA3";
			FormulaData SMA4Data = EMA(PriceDATA, N4); SMA4Data.Name = "SMA4";


			//Rank Calcs
			//Level 5 Bull
			FormulaData R1A = (IF(SMA1Data>SMA2Data & SMA2Data>SMA3Data & SMA3Data>SMA4Data, 5, 0)); R1A.Name = "P5"; R1A.SetAttrs("Width2,PointDot,ColorGreen");
			//Level 4 Bull
			FormulaData R1B = (IF(SMA1Data>SMA2Data & SMA2Data>SMA4Data & SMA4Data>SMA3Data,4,0));	R1B.Name = "Con4A";
			// At most one ordering holds on a bar, so the three level-4 tests sum to 4 or 0 in P4.
			FormulaData R1C = (IF(SMA1Data>SMA3Data & SMA3Data>SMA2Data & SMA2Data>SMA4Data,4,0)); R1C.Name = "Con4B";
			FormulaData R1D = (IF(SMA2Data>SMA1Data & SMA1Data>SMA3Data & SMA3Data>SMA4Data,4,0)); R1D.Name = "Con4C";
			FormulaData R1 = R1B + R1C + R1D; R1.Name = "P4"; R1.SetAttrs("Width2,PointDot,ColorGreen");
			//Level 3 Bull
			FormulaData R2A = (IF(SMA2Data>SMA1Data & SMA1Data>SMA4Data & SMA4Data>SMA3Data,3,0)); R2A.Name = "P3"; R2A.SetAttrs("Width2,PointDot,ColorGreen");
			//Level 2 Bull
			FormulaData R3A = (IF(SMA1Data>SMA3Data & SMA3Data>SMA4Data & SMA4Data>SMA2Data,2,0)); R3A.Name = "Con2A";
			// Four orderings score 2. Comparisons are strict, so a tie between any two EMAs fails
			// all of them.
			FormulaData R3B = (IF(SMA1Data>SMA4Data & SMA4Data>SMA2Data & SMA2Data>SMA3Data,2,0)); R3B.Name = "Con2B";
			FormulaData R3C = (IF(SMA2Data>SMA3Data & SMA3Data>SMA1Data & SMA1Data>SMA4Data,2,0)); R3C.Name = "Con2C";
			FormulaData R3D = (IF(SMA3Data>SMA1Data & SMA1Data>SMA2Data & SMA2Data>SMA4Data,2,0)); R3D.Name = "Con2D";
			FormulaData R2 = R3A + R3B + R3C + R3D; R2.Name = "P2"; R2.SetAttrs("Width2,PointDot,ColorGreen");
			//Level 1 Bull
			FormulaData R3 = (IF(SMA1Data>SMA4Data & SMA4Data>SMA3Data & SMA3Data>SMA2Data,1,0)); R3.Name = "Con1A";
			FormulaData R4 = (IF(SMA3Data>SMA2Data & SMA2Data>SMA1Data & SMA1Data>SMA4Data,1,0)); R4.Name = "Con1B";
			FormulaData R3s = R3 + R4; R3s.Name = "P1"; R3s.SetAttrs("Width2,PointDot,ColorGreen");
			//Level 5 Bear
			FormulaData R4A = (IF(SMA4Data>SMA3Data & SMA3Data>SMA2Data & SMA2Data>SMA1Data,-5,0)); R4A.Name = "M5"; R4A.SetAttrs("Width2,PointDot,ColorRed");
			//Level 4 Bear
			FormulaData R5B = (IF(SMA3Data>SMA4Data & SMA4Data>SMA2Data & SMA2Data>SMA1Data,-4,0)); R5B.Name = "ConM4A";
			// Each bearish ordering is a bullish one reversed with the same magnitude; for example
			// 3>4>2>1 here mirrors 1>2>4>3 at +4.
			FormulaData R5C = (IF(SMA4Data>SMA2Data & SMA2Data>SMA3Data & SMA3Data>SMA1Data,-4,0)); R5C.Name = "ConM4B";
			FormulaData R5D = (IF(SMA4Data>SMA3Data & SMA3Data>SMA1Data & SMA1Data>SMA2Data,-4,0)); R5D.Name = "ConM4C";
			FormulaData R4s = R5B + R5C + R5D; R4s.Name = "M4"; R4s.SetAttrs("Width2,PointDot,ColorRed");
			//Level 3 Bear
			FormulaData R5A = (IF(SMA3Data>SMA4Data & SMA4Data>SMA1Data & SMA1Data>SMA2Data,-3,0)); R5A.Name = "M3"; R5A.SetAttrs("Width2,PointDot,ColorRed");
			//Level 2 Bear
			FormulaData R6A = (IF(SMA2Data>SMA4Data & SMA4Data>SMA3Data & SMA3Data>SMA1Data,-2,0)); R6A.Name = "ConM2A";
			FormulaData R6B = (IF(SMA3Data>SMA2Data & SMA2Data>SMA4Data & SMA4Data>SMA1Data,-2,0)); R6B.Name = "ConM2B";
			FormulaData R6C = (IF(SMA4Data>SMA1Data & SMA1Data>SMA3Data & SMA3Data>SMA2Data,-2,0)); R6C.Name = "ConM2C";
			FormulaData R6D = (IF(SMA4Data>SMA2Data & SMA2Data>SMA1Data & SMA1Data>SMA3Data,-2,0)); R6D.Name = "ConM2D";
			FormulaData R5s = R6A + R6B + R6C + R6D; R5s.Name = "M2"; R5s.SetAttrs("Width2,PointDot,ColorRed");
			//Level 1 Bear
			FormulaData R7A = (IF(SMA2Data>SMA3Data & SMA3Data>SMA4Data & SMA4Data>SMA1Data,-1,0)); R7A.Name = "ConM1A";
			FormulaData R7B = (IF(SMA4Data>SMA1Data & SMA1Data>SMA2Data & SMA2Data>SMA3Data,-1,0)); R7B.Name = "ConM1B";
			FormulaData R6s = R7A + R7B; R6s.Name = "M1"; R6s.SetAttrs("Width2,PointDot,ColorRed");
			// The total lies between -5 and +5. The orderings 2>4>1>3 and 3>1>4>2 appear in
			// neither table and score 0.
			FormulaData rTotal = R1A + R1 + R2A + R2 + R3s + R4A + R4s + R5A + R5s + R6s; rTotal.Name = "Total"; rTotal.SetAttrs("ColorBlack");

			//Aroon Oscillator
			FormulaData osc1 = FML("Aroon(3)[UP]") - FML("Aroon(3)[DOWN]"); osc1.Name = "Osc1";
			FormulaData osc2 = FML("Aroon(8)[UP]") - FML("Aroon(8)[DOWN]"); osc2.Name = "Osc2";
			FormulaData osc3 = FML("Aroon(13)[UP]") - FML("Aroon(13)[DOWN]"); osc3.Name = "Osc3";
			// A zero oscillator counts as -1, so Combo is only -3, -1, 1 or 3 and never 0. At
			// least two positive oscillators are needed for Combo > 0.
			FormulaData con1 = (IF(osc1 > 0,1,-1)); con1.Name = "Con1";
			FormulaData con2 = (IF(osc2 > 0,1,-1)); con2.Name = "Con2";
			FormulaData con3 = (IF(osc3 > 0,1,-1)); con3.Name = "Con3";
			FormulaData Combo = con1 + con2 + con3; Combo.Name = "Z"; Combo.SetAttrs("Colorstick");



			//Tying It Together
			FormulaData Long = rTotal > 0 & Combo > 0; Long.Name = "Long"; Long.SetAttrs("Width2,ColorBlack");
                // Short and Neutral are still computed, but only Long feeds the returned Event.
                FormulaData Short = rTotal < 0 & Combo < 0; Short.Name = "Short"; Short.SetAttrs("Width2,ColorBlack");
                FormulaData Neutral = NOT(Long) & NOT(Short); Neutral.Name = "Neutral"; Neutral.SetAttrs("Width2,ColorBlack");


                // Long is 1 or 0, so crossing 0.5 happens only on a bar where Long is 1 after
                // being 0 on the bar before. A run of consecutive Long bars therefore yields one
                // event, at its first bar.
                FormulaData Event = CROSSABOVE(Long, 0.5); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

      // Only Event is returned, so this formula outputs a single series.
      return new FormulaPackage(new FormulaData[] { Event }, "");
			}

    }

}
