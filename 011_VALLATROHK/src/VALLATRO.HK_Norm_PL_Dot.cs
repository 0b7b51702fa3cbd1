/*
 * Draws a twenty-row band chart from the bar's typical price, (H + L + C) / 3. For each row it
 * averages that price with MA, passes the result through REF with offset 1, and measures how far
 * CLOSE sits from it as a fraction of the average. Row k's average uses a period of BL plus a
 * whole multiple of INC, so the periods grow by INC from row to row. The rows are fixed two-unit
 * strips on a constant 0–42 scale, with the longest period at the top and the shortest at the
 * bottom. Each strip has two black boundary lines and two fills, one where the distance is
 * positive and one where it is negative. The constructor registers BL and INC, and Run sets the
 * data provider before it builds every series and returns the 80 outputs.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK;

/// <summary>
/// Placed in the HK user category. Every output comes from the Run override; LongName and
/// Description at the end supply the display strings.
/// </summary>
[UserCategory("HK")]
public class HK_Norm_PL_Dot_Binary : JalveVel.Edge.Scripting.FormulaBase
  {
    /// <summary>
    /// Base averaging period. Average 1 uses exactly BL bars, and every later average adds whole
    /// multiples of INC to it. The field is a double, so a fractional value reaches MA unchanged.
    /// </summary>
    public double BL;
    /// <summary>
    /// Period step between consecutive averages: average k (1 to 20) uses BL + (k − 1)·INC. With BL
    /// = 3 and INC = 3 the periods run 3, 6, 9, …, 60. An INC of 0 makes all twenty averages, and
    /// so all twenty rows, identical.
    /// </summary>
    public double INC;

    /// <summary>
    /// Registers the two inputs under names that match the BL and INC fields, using the same
    /// argument pattern for both. No series work happens here; all of it waits for Run.
    /// </summary>
    public HK_Norm_PL_Dot_Binary()
    {
      this.AddParam("BL", "3", "2", "100", "", 0);
      this.AddParam("INC", "3", "2", "100", "", 0);
    }

    /// <summary>
    /// Builds the output with no per-bar loop, by composing FormulaData values through operators
    /// and FormulaBase calls. Statement order matters only where a later line reads an earlier
    /// variable: averages, then distances, then band levels, then four outputs per row.
    /// </summary>
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      // Assigned first, ahead of every read of H, L, C and CLOSE below, since those series are
      // members of this instance.
      this.DataProvider = DP;
      
      // Average 1 is the typical price averaged by MA over BL bars and then passed through REF
      // with offset 1. The 3.0 is cast to FormulaData so the division stays a FormulaData
      // operation. For example, H = 12, L = 9 and C = 9 give a typical price of 10.
      JalveVel.Edge.Scripting.FormulaData plAVG_1 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C)/(JalveVel.Edge.Scripting.FormulaData) 3.0, this.BL), 1.0);
      // The PLD names label intermediate series. None of these averages is in the returned
      // package, so they only feed the distances computed below.
      plAVG_1.Name = "PLD1";

      // Every later average repeats the same typical-price expression and adds one more INC to the
      // period. Average 2 uses BL + INC, which is 6 when BL = INC = 3.
      JalveVel.Edge.Scripting.FormulaData plAVG_2 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+1.0*this.INC), 1.0);
      plAVG_2.Name = "PLD2";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_3 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+2.0*this.INC), 1.0);
      plAVG_3.Name = "PLD3";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_4 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+3.0*this.INC), 1.0);
      plAVG_4.Name = "PLD4";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_5 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+4.0*this.INC), 1.0);
      plAVG_5.Name = "PLD5";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_6 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+5.0*this.INC), 1.0);
      plAVG_6.Name = "PLD6";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_7 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+6.0*this.INC), 1.0);
      plAVG_7.Name = "PLD7";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_8 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+7.0*this.INC), 1.0);
      plAVG_8.Name = "PLD8";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_9 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+8.0*this.INC), 1.0);
      plAVG_9.Name = "PLD9";
      
      // Average 10 uses BL + 9·INC, which is 30 for BL = INC = 3. It feeds row 11, the first row
      // of the lower half.
      JalveVel.Edge.Scripting.FormulaData plAVG_10 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+9.0*this.INC), 1.0);
      plAVG_10.Name = "PLD10";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_11 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+10.0*this.INC), 1.0);
      plAVG_11.Name = "PLD11";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_12 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+11.0*this.INC), 1.0);
      plAVG_12.Name = "PLD12";

      JalveVel.Edge.Scripting.FormulaData plAVG_13 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+12.0*this.INC), 1.0);
      plAVG_13.Name = "PLD13";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_14 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+13.0*this.INC), 1.0);
      plAVG_14.Name = "PLD14";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_15 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+14.0*this.INC), 1.0);
      plAVG_15.Name = "PLD15";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_16 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+15.0*this.INC), 1.0);
      plAVG_16.Name = "PLD16";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_17 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+16.0*this.INC), 1.0);
      plAVG_17.Name = "PLD17";
      
      JalveVel.Edge.Scripting.FormulaData plAVG_18 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+17.0*this.INC), 1.0);
      plAVG_18.Name = "PLD18";
      
      // Average 19 uses BL + 18·INC, which is 57 for BL = INC = 3, and drives row 2.
      JalveVel.Edge.Scripting.FormulaData plAVG_19 = 
      
      FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+18.0*this.INC), 1.0);
      plAVG_19.Name = "PLD19";
      
      // Average 20 is the longest, at BL + 19·INC (60 for BL = INC = 3), and drives the top row.
      JalveVel.Edge.Scripting.FormulaData plAVG_20 = 
      
      FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / (JalveVel.Edge.Scripting.FormulaData)3.0, this.BL+19.0*this.INC), 1.0);
      plAVG_20.Name = "PLD20";
 
      // Relative distance of the close from average 1: (CLOSE − avg) / avg. For example, CLOSE =
      // 10.5 and avg = 10 give 0.05, while CLOSE = 9.5 gives −0.05. Later code uses only the sign.
      // For a positive average that sign matches CLOSE − avg, so the division never changes which
      // fill a row gets.
      JalveVel.Edge.Scripting.FormulaData normBR_1 = (this.CLOSE - plAVG_1) / plAVG_1;
      normBR_1.Name = "NPLD1";
       
      // The index of each distance always matches the index of the average it both subtracts and
      // divides by.
      JalveVel.Edge.Scripting.FormulaData normBR_2 = (this.CLOSE - plAVG_2) / plAVG_2;
      normBR_2.Name = "NPLD2";
      
      JalveVel.Edge.Scripting.FormulaData normBR_3 = (this.CLOSE - plAVG_3) / plAVG_3;
      normBR_3.Name = "NPLD3";
      
      JalveVel.Edge.Scripting.FormulaData normBR_4 = (this.CLOSE - plAVG_4) / plAVG_4;
      normBR_4.Name = "NPLD4";
      
      JalveVel.Edge.Scripting.FormulaData normBR_5 = (this.CLOSE - plAVG_5) / plAVG_5;
      normBR_5.Name = "NPLD5";
      
      JalveVel.Edge.Scripting.FormulaData normBR_6 = (this.CLOSE - plAVG_6) / plAVG_6;
      normBR_6.Name = "NPLD6";
      
      JalveVel.Edge.Scripting.FormulaData normBR_7 = (this.CLOSE - plAVG_7) / plAVG_7;
      normBR_7.Name = "NPLD7";
      
      JalveVel.Edge.Scripting.FormulaData normBR_8 = (this.CLOSE - plAVG_8) / plAVG_8;
      normBR_8.Name = "NPLD8";
      
      JalveVel.Edge.Scripting.FormulaData normBR_9 = (this.CLOSE - plAVG_9) / plAVG_9;
      normBR_9.Name = "NPLD9";
      
      // Distance 10 pairs with average 10 and decides row 11's fill.
      JalveVel.Edge.Scripting.FormulaData normBR_10 = (this.CLOSE - plAVG_10) / plAVG_10;
      normBR_10.Name = "NPLD10";

      JalveVel.Edge.Scripting.FormulaData normBR_11 = (this.CLOSE - plAVG_11) / plAVG_11;
      normBR_11.Name = "NPLD11";

      JalveVel.Edge.Scripting.FormulaData normBR_12 = (this.CLOSE - plAVG_12) / plAVG_12;
      normBR_12.Name = "NPLD12";
      
      JalveVel.Edge.Scripting.FormulaData normBR_13 = (this.CLOSE - plAVG_13) / plAVG_13;
      normBR_13.Name = "NPLD13";
      
      JalveVel.Edge.Scripting.FormulaData normBR_14 = (this.CLOSE - plAVG_14) / plAVG_14;
      normBR_14.Name = "NPLD14";
      
      JalveVel.Edge.Scripting.FormulaData normBR_15 = (this.CLOSE - plAVG_15) / plAVG_15;
      normBR_15.Name = "NPLD15";
      
      JalveVel.Edge.Scripting.FormulaData normBR_16 = (this.CLOSE - plAVG_16) / plAVG_16;
      normBR_16.Name = "NPLD16";

      JalveVel.Edge.Scripting.FormulaData normBR_17 = (this.CLOSE - plAVG_17) / plAVG_17;
      normBR_17.Name = "NPLD17";

      JalveVel.Edge.Scripting.FormulaData normBR_18 = (this.CLOSE - plAVG_18) / plAVG_18;
      normBR_18.Name = "NPLD18";
      
      JalveVel.Edge.Scripting.FormulaData normBR_19 = (this.CLOSE - plAVG_19) / plAVG_19;
      normBR_19.Name = "NPLD19";
      
      // Distance 20, taken against the longest average, drives row 1. The rows read the distances
      // in descending order, so row j always uses distance 21 − j.
      JalveVel.Edge.Scripting.FormulaData normBR_20 = (this.CLOSE - plAVG_20) / plAVG_20;
      normBR_20.Name = "NPLD20";
      
      // Grouping BR base on w: 
      JalveVel.Edge.Scripting.FormulaData w = (JalveVel.Edge.Scripting.FormulaData)21.0;
      // Width, lowest and highest are constants, so the band geometry never depends on the data or
      // on BL and INC.
      w.Name = "width";
      JalveVel.Edge.Scripting.FormulaData low = (JalveVel.Edge.Scripting.FormulaData)0.0;
      low.Name = "lowest";
      JalveVel.Edge.Scripting.FormulaData high = (JalveVel.Edge.Scripting.FormulaData)42.0;
      high.Name = "highest";
      
      // Strip height = (highest − lowest) / width = (42 − 0) / 21 = 2. Changing any of the three
      // constants rescales every strip at once.
      JalveVel.Edge.Scripting.FormulaData BR_width = (high - low) / w;
      BR_width.Name = "BandWidth";
 
      // Band 1 = 42 − 2 = 40, the top line of row 1. Each later band subtracts one more strip
      // height, so band k equals 42 − 2k.
      JalveVel.Edge.Scripting.FormulaData band_1 = high - BR_width;
      band_1.Name = "band1";
      
      // Band 2 = 38. It is the lower line of row 1 and the upper line of row 2, so neighbouring
      // rows share a boundary level.
      JalveVel.Edge.Scripting.FormulaData band_2 = band_1 - BR_width;
      band_2.Name = "band2";
      
      JalveVel.Edge.Scripting.FormulaData band_3 = band_2 - BR_width;
      band_3.Name = "band3";
      
      JalveVel.Edge.Scripting.FormulaData band_4 = band_3 - BR_width;
      band_4.Name = "band4";
      
      JalveVel.Edge.Scripting.FormulaData band_5 = band_4 - BR_width;
      band_5.Name = "band5";
      
      JalveVel.Edge.Scripting.FormulaData band_6 = band_5 - BR_width;
      band_6.Name = "band6";
      
      JalveVel.Edge.Scripting.FormulaData band_7 = band_6 - BR_width;
      band_7.Name = "band7";
      
      JalveVel.Edge.Scripting.FormulaData band_8 = band_7 - BR_width;
      band_8.Name = "band8";
      
      JalveVel.Edge.Scripting.FormulaData band_9 = band_8 - BR_width;
      band_9.Name = "band9";
      
      // Band 10 = 22, the line between rows 9 and 10.
      JalveVel.Edge.Scripting.FormulaData band_10 = band_9 - BR_width;
      band_10.Name = "band10";
      
      // Band 11 = 20, exactly halfway up the scale. It separates row 10 from row 11, where the
      // brush pair changes.
      JalveVel.Edge.Scripting.FormulaData band_11 = band_10 - BR_width;
      band_11.Name = "band11";
      
      JalveVel.Edge.Scripting.FormulaData band_12 = band_11 - BR_width;
      band_12.Name = "band12";
      
      JalveVel.Edge.Scripting.FormulaData band_13 = band_12 - BR_width;
      band_13.Name = "band13";
      
      JalveVel.Edge.Scripting.FormulaData band_14 = band_13 - BR_width;
      band_14.Name = "band14";
      
      JalveVel.Edge.Scripting.FormulaData band_15 = band_14 - BR_width;
      band_15.Name = "band15";
      
      JalveVel.Edge.Scripting.FormulaData band_16 = band_15 - BR_width;
      band_16.Name = "band16";

      JalveVel.Edge.Scripting.FormulaData band_17 = band_16 - BR_width;
      band_17.Name = "band17";
      
      JalveVel.Edge.Scripting.FormulaData band_18 = band_17 - BR_width;
      band_18.Name = "band18";
      
      JalveVel.Edge.Scripting.FormulaData band_19 = band_18 - BR_width;
      band_19.Name = "band19";
      
      // Band 20 = 2, the upper line of the bottom row.
      JalveVel.Edge.Scripting.FormulaData band_20 = band_19 - BR_width;
      band_20.Name = "band20";
      
      // Band 21 = 42 − 42 = 0, equal to lowest. It is the lower line of row 20.
      JalveVel.Edge.Scripting.FormulaData band_21 = band_20 - BR_width;
      band_21.Name = "band21";
      
      JalveVel.Edge.Scripting.FormulaData band_22 = band_21 - BR_width;
      band_22.Name = "band22";
      
      // Row 1 lies between band 1 (40) and band 2 (38) and reads distance 20. When the distance is
      // above zero, track 1 takes the upper level and track 2 the lower; otherwise the two swap.
      // The pair therefore always spans the same strip, and only which line holds which level
      // changes. A distance of exactly zero falls into the swapped case.
      JalveVel.Edge.Scripting.FormulaData track1_BR_1 = FormulaBase.IF(normBR_20 > (JalveVel.Edge.Scripting.FormulaData) 0.0, band_1, band_2);
      track1_BR_1.Name = "track1_BR1";
      // Both tracks get the same width and colour attributes, so the two boundaries look the same
      // whichever level each one holds.
      track1_BR_1.SetAttrs("Width2,ColorBlack");

      // Mirror of track 1: the same test with the two band arguments reversed, so for any bar the
      // two tracks hold different levels.
      JalveVel.Edge.Scripting.FormulaData track2_BR_1 = FormulaBase.IF(normBR_20 > (JalveVel.Edge.Scripting.FormulaData) 0.0, band_2, band_1);
      track2_BR_1.Name = "track2_BR1";
      track2_BR_1.SetAttrs("Width2,ColorBlack");

      // Text display is switched off for both boundary lines of the row.
      base.SETTEXTVISIBLE(track1_BR_1, false);
      base.SETTEXTVISIBLE(track2_BR_1, false);
      
      // Fills the strip between the two tracks only on bars where distance 20 is above zero.
      JalveVel.Edge.Scripting.FormulaData test1_BR_1 = base.FILLRGN(normBR_20 > (JalveVel.Edge.Scripting.FormulaData) 0.0, 
                                                                       track1_BR_1, track2_BR_1);
      test1_BR_1.SetAttrs("Brush#FF0000FF");

      // Uses the opposite strict test, so the two fills never apply to the same bar. A bar whose
      // distance is exactly zero gets neither fill and shows only the boundary lines.
      JalveVel.Edge.Scripting.FormulaData test2_BR_1 = base.FILLRGN(normBR_20 < (JalveVel.Edge.Scripting.FormulaData) 0.0, 
                                                                       track1_BR_1, track2_BR_1);
      test2_BR_1.SetAttrs("Brush#FFFF0000");


    //BR2
    JalveVel.Edge.Scripting.FormulaData track1_BR_2 = FormulaBase.IF(normBR_19 > (JalveVel.Edge.Scripting.FormulaData) 0, band_2, band_3);
    // Row 2 spans band 2 (38) to band 3 (36) and reads distance 19, whose period is BL + 18·INC
    // (57 for BL = INC = 3). It follows the same four-output pattern as row 1.
    track1_BR_2.Name = "track1_BR2";
    track1_BR_2.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_2 = FormulaBase.IF(normBR_19 > (JalveVel.Edge.Scripting.FormulaData) 0, band_3, band_2);
    track2_BR_2.Name = "track2_BR2";
    track2_BR_2.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_2, false);
    base.SETTEXTVISIBLE(track2_BR_2, false);

    // Positive fill for row 2. Its brush string matches row 1's, as it does for every row down to
    // row 10.
    JalveVel.Edge.Scripting.FormulaData test1_BR_2 = base.FILLRGN(normBR_19 > (JalveVel.Edge.Scripting.FormulaData) 0.0, 
                                                                     track1_BR_2, track2_BR_2);
    test1_BR_2.SetAttrs("Brush#FF0000FF");
    
    // Negative fill for row 2. Only a strictly negative distance 19 selects it.
    JalveVel.Edge.Scripting.FormulaData test2_BR_2 = base.FILLRGN(normBR_19 < (JalveVel.Edge.Scripting.FormulaData) 0.0, 
                                                                     track1_BR_2, track2_BR_2);
    test2_BR_2.SetAttrs("Brush#FFFF0000");         
    
    // BR3
    
    JalveVel.Edge.Scripting.FormulaData track1_BR_3 = FormulaBase.IF(normBR_18 > (JalveVel.Edge.Scripting.FormulaData) 0, band_3, band_4);
    // Row 3 spans 36 to 34 and reads distance 18, whose period is BL + 17·INC (54 for BL = INC =
    // 3).
    track1_BR_3.Name = "track1_BR3";
    track1_BR_3.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_3 = FormulaBase.IF(normBR_18 > (JalveVel.Edge.Scripting.FormulaData) 0, band_4, band_3);
    track2_BR_3.Name = "track2_BR3";
    track2_BR_3.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_3, false);
    base.SETTEXTVISIBLE(track2_BR_3, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_3 = base.FILLRGN(normBR_18 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_3, track2_BR_3);
    test1_BR_3.SetAttrs("Brush#FF0000FF");
    
    JalveVel.Edge.Scripting.FormulaData test2_BR_3 = base.FILLRGN(normBR_18 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_3, track2_BR_3);
    test2_BR_3.SetAttrs("Brush#FFFF0000");   
    
    // BR4
    JalveVel.Edge.Scripting.FormulaData track1_BR_4 = FormulaBase.IF(normBR_17 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                          band_4, band_5);
    // Row 4 spans 34 to 32 and reads distance 17 (period BL + 16·INC, 51 for BL = INC = 3).
    track1_BR_4.Name = "track1_BR4";
    track1_BR_4.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_4 = FormulaBase.IF(normBR_17 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                          band_5, band_4);
    track2_BR_4.Name = "track2_BR4";
    track2_BR_4.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_4, false);
    base.SETTEXTVISIBLE(track2_BR_4, false);
    
    // The fill condition is the same comparison the track selection uses, so the positive fill is
    // drawn exactly on bars where track 1 holds the upper level.
    JalveVel.Edge.Scripting.FormulaData test1_BR_4 = base.FILLRGN(normBR_17 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_4, track2_BR_4);
    test1_BR_4.SetAttrs("Brush#FF0000FF");
    
    JalveVel.Edge.Scripting.FormulaData test2_BR_4 = base.FILLRGN(normBR_17 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_4, track2_BR_4);
    test2_BR_4.SetAttrs("Brush#FFFF0000");  
    
    // BR5
    JalveVel.Edge.Scripting.FormulaData track1_BR_5 = FormulaBase.IF(normBR_16 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_5, band_6);
    // Row 5 spans 32 to 30 and reads distance 16 (period BL + 15·INC, 48 for BL = INC = 3).
    track1_BR_5.Name = "track1_BR5";
    track1_BR_5.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_5 = FormulaBase.IF(normBR_16 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_6, band_5);
    track2_BR_5.Name = "track2_BR5";
    track2_BR_5.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_5, false);
    base.SETTEXTVISIBLE(track2_BR_5, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_5 = base.FILLRGN(normBR_16 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_5, track2_BR_5);
    test1_BR_5.SetAttrs("Brush#FF0000FF");
    
    JalveVel.Edge.Scripting.FormulaData test2_BR_5 = base.FILLRGN(normBR_16 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_5, track2_BR_5);
    test2_BR_5.SetAttrs("Brush#FFFF0000");      

    // BR6
    JalveVel.Edge.Scripting.FormulaData track1_BR_6 = FormulaBase.IF(normBR_15 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_6, band_7);
    // Row 6 spans 30 to 28 and reads distance 15 (period BL + 14·INC, 45 for BL = INC = 3).
    track1_BR_6.Name = "track1_BR6";
    track1_BR_6.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_6 = FormulaBase.IF(normBR_15 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_7, band_6);
    track2_BR_6.Name = "track2_BR6";
    track2_BR_6.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_6, false);
    base.SETTEXTVISIBLE(track2_BR_6, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_6 = base.FILLRGN(normBR_15 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_6, track2_BR_6);
    test1_BR_6.SetAttrs("Brush#FF0000FF");
    
    JalveVel.Edge.Scripting.FormulaData test2_BR_6 = base.FILLRGN(normBR_15 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_6, track2_BR_6);
    test2_BR_6.SetAttrs("Brush#FFFF0000");   
    
    // BR7
    JalveVel.Edge.Scripting.FormulaData track1_BR_7 = FormulaBase.IF(normBR_14 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_7, band_8);
    // Row 7 spans 28 to 26 and reads distance 14 (period BL + 13·INC, 42 for BL = INC = 3).
    track1_BR_7.Name = "track1_BR7";
    track1_BR_7.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_7 = FormulaBase.IF(normBR_14 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_8, band_7);
    track2_BR_7.Name = "track2_BR7";
    track2_BR_7.SetAttrs("Width2,ColorBlack");

    base.SETTEXTVISIBLE(track1_BR_7, false);
    base.SETTEXTVISIBLE(track2_BR_7, false);

    JalveVel.Edge.Scripting.FormulaData test1_BR_7 = base.FILLRGN(normBR_14 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_7, track2_BR_7);
    test1_BR_7.SetAttrs("Brush#FF0000FF");
    
    JalveVel.Edge.Scripting.FormulaData test2_BR_7 = base.FILLRGN(normBR_14 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_7, track2_BR_7);
    test2_BR_7.SetAttrs("Brush#FFFF0000");             
    
    
    // BR8
    JalveVel.Edge.Scripting.FormulaData track1_BR_8 = FormulaBase.IF(normBR_13 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_8, band_9);
    // Row 8 spans 26 to 24 and reads distance 13 (period BL + 12·INC, 39 for BL = INC = 3).
    track1_BR_8.Name = "track1_BR8";
    track1_BR_8.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_8 = FormulaBase.IF(normBR_13 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_9, band_8);
    track2_BR_8.Name = "track2_BR8";
    track2_BR_8.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_8, false);
    base.SETTEXTVISIBLE(track2_BR_8, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_8 = base.FILLRGN(normBR_13 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_8, track2_BR_8);
    test1_BR_8.SetAttrs("Brush#FF0000FF");  

    JalveVel.Edge.Scripting.FormulaData test2_BR_8 = base.FILLRGN(normBR_13 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_8, track2_BR_8);
    test2_BR_8.SetAttrs("Brush#FFFF0000");             
    
    // BR9
    JalveVel.Edge.Scripting.FormulaData track1_BR_9 = FormulaBase.IF(normBR_12 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_9, band_10);
    // Row 9 spans 24 to 22 and reads distance 12 (period BL + 11·INC, 36 for BL = INC = 3).
    track1_BR_9.Name = "track1_BR9";
    track1_BR_9.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_9 = FormulaBase.IF(normBR_12 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_10, band_9);
    track2_BR_9.Name = "track2_BR9";
    track2_BR_9.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_9, false);
    base.SETTEXTVISIBLE(track2_BR_9, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_9 = base.FILLRGN(normBR_12 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_9, track2_BR_9);
    test1_BR_9.SetAttrs("Brush#FF0000FF");  

    JalveVel.Edge.Scripting.FormulaData test2_BR_9 = base.FILLRGN(normBR_12 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_9, track2_BR_9);
    test2_BR_9.SetAttrs("Brush#FFFF0000");  
    
    // BR10
    JalveVel.Edge.Scripting.FormulaData track1_BR_10 = FormulaBase.IF(normBR_11 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_10, band_11);
    // Row 10 spans 22 to 20 and reads distance 11 (period BL + 10·INC, 33 for BL = INC = 3). It is
    // the last row of the upper half.
    track1_BR_10.Name = "track1_BR10";
    track1_BR_10.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_10 = FormulaBase.IF(normBR_11 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_11, band_10);
    track2_BR_10.Name = "track2_BR10";
    track2_BR_10.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_10, false);
    base.SETTEXTVISIBLE(track2_BR_10, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_10 = base.FILLRGN(normBR_11 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_10, track2_BR_10);
    test1_BR_10.SetAttrs("Brush#FF0000FF");  
    
    JalveVel.Edge.Scripting.FormulaData test2_BR_10 = base.FILLRGN(normBR_11 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_10, track2_BR_10);
    test2_BR_10.SetAttrs("Brush#FFFF0000");  
    
    
    // BR11
    JalveVel.Edge.Scripting.FormulaData track1_BR_11 = FormulaBase.IF(normBR_10 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_11, band_12);
    // Row 11 spans 20 to 18 and reads distance 10 (period BL + 9·INC, 30 for BL = INC = 3). It is
    // the first row of the lower half.
    track1_BR_11.Name = "track1_BR11";
    track1_BR_11.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_11 = FormulaBase.IF(normBR_10 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_12, band_11);
    track2_BR_11.Name = "track2_BR11";
    track2_BR_11.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_11, false);
    base.SETTEXTVISIBLE(track2_BR_11, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_11 = base.FILLRGN(normBR_10 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_11, track2_BR_11);
    // From this row down, the positive and negative fills use a different pair of brush strings
    // than rows 1 to 10. That splits the chart at level 20 into an upper group (longer periods)
    // and a lower group (shorter periods).
    test1_BR_11.SetAttrs("Brush#FF00FFFF");  

    JalveVel.Edge.Scripting.FormulaData test2_BR_11 = base.FILLRGN(normBR_10 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_11, track2_BR_11);
    test2_BR_11.SetAttrs("Brush#FFFF00FF");
    
    // BR12
    JalveVel.Edge.Scripting.FormulaData track1_BR_12 = FormulaBase.IF(normBR_9 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_12, band_13);
    // Row 12 spans 18 to 16 and reads distance 9 (period BL + 8·INC, 27 for BL = INC = 3).
    track1_BR_12.Name = "track1_BR12";
    track1_BR_12.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_12 = FormulaBase.IF(normBR_9 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_13, band_12);
    track2_BR_12.Name = "track2_BR12";
    track2_BR_12.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_12, false);
    base.SETTEXTVISIBLE(track2_BR_12, false);

    JalveVel.Edge.Scripting.FormulaData test1_BR_12 = base.FILLRGN(normBR_9 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_12, track2_BR_12);
    test1_BR_12.SetAttrs("Brush#FF00FFFF");

    JalveVel.Edge.Scripting.FormulaData test2_BR_12 = base.FILLRGN(normBR_9 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_12, track2_BR_12);
    test2_BR_12.SetAttrs("Brush#FFFF00FF");
    
    // BR13
    JalveVel.Edge.Scripting.FormulaData track1_BR_13 = FormulaBase.IF(normBR_8 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_13, band_14);
    // Row 13 spans 16 to 14 and reads distance 8 (period BL + 7·INC, 24 for BL = INC = 3).
    track1_BR_13.Name = "track1_BR13";
    track1_BR_13.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_13 = FormulaBase.IF(normBR_8 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_14, band_13);
    track2_BR_13.Name = "track2_BR13";
    track2_BR_13.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_13, false);
    base.SETTEXTVISIBLE(track2_BR_13, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_13 = base.FILLRGN(normBR_8 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_13, track2_BR_13);
    test1_BR_13.SetAttrs("Brush#FF00FFFF");

    JalveVel.Edge.Scripting.FormulaData test2_BR_13 = base.FILLRGN(normBR_8 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_13, track2_BR_13);
    test2_BR_13.SetAttrs("Brush#FFFF00FF");
    
    // BR14
    JalveVel.Edge.Scripting.FormulaData track1_BR_14 = FormulaBase.IF(normBR_7 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_14, band_15);
    // Row 14 spans 14 to 12 and reads distance 7 (period BL + 6·INC, 21 for BL = INC = 3).
    track1_BR_14.Name = "track1_BR14";
    track1_BR_14.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_14 = FormulaBase.IF(normBR_7 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_15, band_14);
    track2_BR_14.Name = "track2_BR14";
    track2_BR_14.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_14, false);
    base.SETTEXTVISIBLE(track2_BR_14, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_14 = base.FILLRGN(normBR_7 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_14, track2_BR_14);
    test1_BR_14.SetAttrs("Brush#FF00FFFF");  
    
    JalveVel.Edge.Scripting.FormulaData test2_BR_14 = base.FILLRGN(normBR_7 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_14, track2_BR_14);
    test2_BR_14.SetAttrs("Brush#FFFF00FF");  
    
    
    // BR15
    JalveVel.Edge.Scripting.FormulaData track1_BR_15 = FormulaBase.IF(normBR_6 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_15, band_16);
    // Row 15 spans 12 to 10 and reads distance 6 (period BL + 5·INC, 18 for BL = INC = 3).
    track1_BR_15.Name = "track1_BR15";
    track1_BR_15.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_15 = FormulaBase.IF(normBR_6 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_16, band_15);
    track2_BR_15.Name = "track2_BR15";
    track2_BR_15.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_15, false);
    base.SETTEXTVISIBLE(track2_BR_15, false);
   
    JalveVel.Edge.Scripting.FormulaData test1_BR_15 = base.FILLRGN(normBR_6 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_15, track2_BR_15);
    test1_BR_15.SetAttrs("Brush#FF00FFFF");  
    
    JalveVel.Edge.Scripting.FormulaData test2_BR_15 = base.FILLRGN(normBR_6 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_15, track2_BR_15);
    test2_BR_15.SetAttrs("Brush#FFFF00FF");  
    
    // BR16
    JalveVel.Edge.Scripting.FormulaData track1_BR_16 = FormulaBase.IF(normBR_5 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_16, band_17);
    // Row 16 spans 10 to 8 and reads distance 5 (period BL + 4·INC, 15 for BL = INC = 3).
    track1_BR_16.Name = "track1_BR16";
    track1_BR_16.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_16 = FormulaBase.IF(normBR_5 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_17, band_16);
    track2_BR_16.Name = "track2_BR16";
    track2_BR_16.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_16, false);
    base.SETTEXTVISIBLE(track2_BR_16, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_16 = base.FILLRGN(normBR_5 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_16, track2_BR_16);
    test1_BR_16.SetAttrs("Brush#FF00FFFF");  

    JalveVel.Edge.Scripting.FormulaData test2_BR_16 = base.FILLRGN(normBR_5 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_16, track2_BR_16);
    test2_BR_16.SetAttrs("Brush#FFFF00FF");  
    
    // BR17
    JalveVel.Edge.Scripting.FormulaData track1_BR_17 = FormulaBase.IF(normBR_4 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_17, band_18);
    // Row 17 spans 8 to 6 and reads distance 4 (period BL + 3·INC, 12 for BL = INC = 3).
    track1_BR_17.Name = "track1_BR17";
    track1_BR_17.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_17 = FormulaBase.IF(normBR_4 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_18, band_17);
    track2_BR_17.Name = "track2_BR17";
    track2_BR_17.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_17, false);
    base.SETTEXTVISIBLE(track2_BR_17, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_17 = base.FILLRGN(normBR_4 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_17, track2_BR_17);
    test1_BR_17.SetAttrs("Brush#FF00FFFF");  

    JalveVel.Edge.Scripting.FormulaData test2_BR_17 = base.FILLRGN(normBR_4 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_17, track2_BR_17);
    test2_BR_17.SetAttrs("Brush#FFFF00FF");  

    // BR18
    JalveVel.Edge.Scripting.FormulaData track1_BR_18 = FormulaBase.IF(normBR_3 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_18, band_19);
    // Row 18 spans 6 to 4 and reads distance 3 (period BL + 2·INC, 9 for BL = INC = 3).
    track1_BR_18.Name = "track1_BR18";
    track1_BR_18.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_18 = FormulaBase.IF(normBR_3 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_19, band_18);
    track2_BR_18.Name = "track2_BR18";
    track2_BR_18.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_18, false);
    base.SETTEXTVISIBLE(track2_BR_18, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_18 = base.FILLRGN(normBR_3 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_18, track2_BR_18);
    test1_BR_18.SetAttrs("Brush#FF00FFFF");  
    
    JalveVel.Edge.Scripting.FormulaData test2_BR_18 = base.FILLRGN(normBR_3 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_18, track2_BR_18);
    test2_BR_18.SetAttrs("Brush#FFFF00FF");  
    
    
    // BR19
    JalveVel.Edge.Scripting.FormulaData track1_BR_19 = FormulaBase.IF(normBR_2 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_19, band_20);
    // Row 19 spans 4 to 2 and reads distance 2 (period BL + INC, 6 for BL = INC = 3).
    track1_BR_19.Name = "track1_BR19";
    track1_BR_19.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_19 = FormulaBase.IF(normBR_2 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_20, band_19);
    track2_BR_19.Name = "track2_BR19";
    track2_BR_19.SetAttrs("Width2,ColorBlack");
    
    base.SETTEXTVISIBLE(track1_BR_19, false);
    base.SETTEXTVISIBLE(track2_BR_19, false);
    
    JalveVel.Edge.Scripting.FormulaData test1_BR_19 = base.FILLRGN(normBR_2 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_19, track2_BR_19);
    test1_BR_19.SetAttrs("Brush#FF00FFFF");  

    JalveVel.Edge.Scripting.FormulaData test2_BR_19 = base.FILLRGN(normBR_2 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_19, track2_BR_19);
    test2_BR_19.SetAttrs("Brush#FFFF00FF");  

    // BR20
    JalveVel.Edge.Scripting.FormulaData track1_BR_20 = FormulaBase.IF(normBR_1 > (JalveVel.Edge.Scripting.FormulaData) 0, 
                                                                      band_20, band_21);
    // Row 20, the bottom strip, spans band 20 (2) to band 21 (0) and reads distance 1, which uses
    // the shortest period, BL itself.
    track1_BR_20.Name = "track1_BR20";
    track1_BR_20.SetAttrs("Width2,ColorBlack");
    
    JalveVel.Edge.Scripting.FormulaData track2_BR_20 = FormulaBase.IF(normBR_1 > (JalveVel.Edge.Scripting.FormulaData) 0, 
    
                                                                      band_21, band_20);
    track2_BR_20.Name = "track2_BR20";
    track2_BR_20.SetAttrs("Width2,ColorBlack");
    base.SETTEXTVISIBLE(track1_BR_20, false);
    base.SETTEXTVISIBLE(track2_BR_20, false);
    
    // Positive fill for the bottom row. Because the shortest average reacts fastest, this row can
    // change fill more often than the rows above it.
    JalveVel.Edge.Scripting.FormulaData test1_BR_20 = base.FILLRGN(normBR_1 > (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_20, track2_BR_20);
    test1_BR_20.SetAttrs("Brush#FF00FFFF");  

    JalveVel.Edge.Scripting.FormulaData test2_BR_20 = base.FILLRGN(normBR_1 < (JalveVel.Edge.Scripting.FormulaData) 0.0, track1_BR_20, track2_BR_20);
    test2_BR_20.SetAttrs("Brush#FFFF00FF");  
      
      // Packages the 80 outputs, four per row in the order track 1, track 2, positive fill,
      // negative fill, for rows 1 to 20. The explicit length 80 must equal the number of
      // initializer entries or the code does not compile, so adding or removing a row means
      // changing both. The averages, distances and band levels are not included.
      return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[80]
                                                       {
                                                           track1_BR_1, track2_BR_1, test1_BR_1, test2_BR_1,
                                                           track1_BR_2, track2_BR_2, test1_BR_2, test2_BR_2,
                                                           track1_BR_3, track2_BR_3, test1_BR_3, test2_BR_3,
                                                           track1_BR_4, track2_BR_4, test1_BR_4, test2_BR_4,
                                                           track1_BR_5, track2_BR_5, test1_BR_5, test2_BR_5,
                                                           track1_BR_6, track2_BR_6, test1_BR_6, test2_BR_6,
                                                           track1_BR_7, track2_BR_7, test1_BR_7, test2_BR_7,
                                                           track1_BR_8, track2_BR_8, test1_BR_8, test2_BR_8,
                                                           track1_BR_9, track2_BR_9, test1_BR_9, test2_BR_9,
                                                           track1_BR_10, track2_BR_10, test1_BR_10, test2_BR_10,
                                                           track1_BR_11, track2_BR_11, test1_BR_11, test2_BR_11,
                                                           track1_BR_12, track2_BR_12, test1_BR_12, test2_BR_12,
                                                           track1_BR_13, track2_BR_13, test1_BR_13, test2_BR_13,
                                                           track1_BR_14, track2_BR_14, test1_BR_14, test2_BR_14,
                                                           track1_BR_15, track2_BR_15, test1_BR_15, test2_BR_15,
                                                           track1_BR_16, track2_BR_16, test1_BR_16, test2_BR_16,
                                                           track1_BR_17, track2_BR_17, test1_BR_17, test2_BR_17,
                                                           track1_BR_18, track2_BR_18, test1_BR_18, test2_BR_18,
                                                           track1_BR_19, track2_BR_19, test1_BR_19, test2_BR_19,
                                                           track1_BR_20, track2_BR_20, test1_BR_20, test2_BR_20
                                                       }, "");
    }

    /// <summary>
    /// Short display name reported by this formula.
    /// </summary>
    public override string LongName => "Binary";

    /// <summary>
    /// Description is an empty string.
    /// </summary>
    public override string Description => "";
  }
