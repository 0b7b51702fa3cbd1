/*
 * Scores, bar by bar, how eight smoothed price series are ordered relative to each other, and
 * draws that score with shaded bands. Run fetches eight 2-pole Butterworth series through FML
 * expression strings and splits them into a short group, D1..D4, and a long group, W1..W4. Within
 * each group, IF tests check which strict ordering of the four series holds, and each ordering
 * maps to a fixed score. The daily score plus the weekly score, which comes in tens, gives CombT.
 * CombT is returned with WTotal and the fills, and the crosses formula reads CombT by its Name.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// The public fields N1..N8 hold the period parameters that the filter expressions in Run name as
  /// N1..N8.
  /// </summary>
  [UserCategory("HK")]
  public class HK_4_Butterworth_2_Pole_Rank : FormulaBase
  {
    /*<BeginParams>
    N1,4,0,100
    N2,6,0,100
    N3,8,0,100
    N4,10,0,100
    N5,12,0,100
    N6,18,0,100
    N7,24,0,100
    N8,30,0,100
    <EndParams>*/

    public double N1, N2, N3, N4, N5, N6, N7, N8;

    public HK_4_Butterworth_2_Pole_Rank ( )
    {
      // Registers each period with the same default and 0..100 range as the parameter block above,
      // so the two lists must change together.
      AddParam ( "N1", "4", "0", "100", "" );
      AddParam ( "N2", "6", "0", "100", "" );
      AddParam ( "N3", "8", "0", "100", "" );
      AddParam ( "N4", "10", "0", "100", "" );
      AddParam ( "N5", "12", "0", "100", "" );
      AddParam ( "N6", "18", "0", "100", "" );
      AddParam ( "N7", "24", "0", "100", "" );
      AddParam ( "N8", "30", "0", "100", "" );
    }

    public override FormulaPackage Run ( IDataProvider DP )
    {
      DataProvider = DP;

      // Smoothed series are ordered from the shortest period to the longest. Every score below
      // assumes D1..D4 and W1..W4 keep this order.
      var D1 = FML ( DP , "Butterworth_Filter_2Pole(N1)[0]" );
      D1.Name = "D1";
      var D2 = FML ( DP , "Butterworth_Filter_2Pole(N2)[0]" );
      D2.Name = "D2";
      var D3 = FML ( DP , "Butterworth_Filter_2Pole(N3)[0]" );
      D3.Name = "D3";
      var D4 = FML ( DP , "Butterworth_Filter_2Pole(N4)[0]" );
      D4.Name = "D4";

      var W1 = FML ( DP , "Butterworth_Filter_2Pole(N5)[0]" );
      W1.Name = "W1";
      var W2 = FML ( DP , "Butterworth_Filter_2Pole(N6)[0]" );
      W2.Name = "W2";
      var W3 = FML ( DP , "Butterworth_Filter_2Pole(N7)[0]" );
      W3.Name = "W3";
      var W4 = FML ( DP , "Butterworth_Filter_2Pole(N8)[0]" );
      W4.Name = "W4";

      #region Daily Score

      // Each condition is a strict chain through all four daily series. If any two of D1..D4 are
      // equal, this test and every other pattern test below fails, and the bar scores 0.
      var DP5 = IF ( D1 > D2 & D2 > D3 & D3 > D4 , ( FormulaData ) 5 , ( FormulaData ) 0 );
      DP5.Name = "DP5";
      DP5.SetAttrs ( "Width2,PointDot,ColorGreen" );

      // Each test here covers one full ordering, so at most one of the 22 daily patterns can hold
      // on a bar. Adding pieces into DP4, and later into DTotal, therefore selects one score
      // rather than piling several up.
      var DCon4A = IF ( D1 > D2 & D2 > D4 & D4 > D3 , ( FormulaData ) 4 , ( FormulaData ) 0 );
      DCon4A.Name = "DCon4A";
      var DCon4B = IF ( D1 > D3 & D3 > D2 & D2 > D4 , ( FormulaData ) 4 , ( FormulaData ) 0 );
      DCon4B.Name = "DCon4B";
      var DCon4C = IF ( D2 > D1 & D1 > D3 & D3 > D4 , ( FormulaData ) 4 , ( FormulaData ) 0 );
      DCon4C.Name = "DCon4C";

      // Example: D2=10, D1=9, D3=8, D4=7 matches only DCon4C, so DP4 = 0 + 0 + 4 = 4.
      var DP4 = DCon4A + DCon4B + DCon4C;
      DP4.Name = "DP4";
      DP4.SetAttrs ( "Width2,PointDot,ColorGreen" );

      // Only one ordering scores 3: both adjacent pairs swapped, D2>D1 and D4>D3.
      var DP3 = IF ( D2 > D1 & D1 > D4 & D4 > D3 , ( FormulaData ) 3 , ( FormulaData ) 0 );
      DP3.Name = "DP3";
      DP3.SetAttrs ( "Width2,PointDot,ColorGreen" );

      // Four orderings score 2 and two score 1, so each score's pieces are summed the same way as
      // DP4.
      var DCon2A = IF ( D1 > D3 & D3 > D4 & D4 > D2 , ( FormulaData ) 2 , ( FormulaData ) 0 );
      DCon2A.Name = "DCon2A";
      var DCon2B = IF ( D1 > D4 & D4 > D2 & D2 > D3 , ( FormulaData ) 2 , ( FormulaData ) 0 );
      DCon2B.Name = "DCon2B";
      var DCon2C = IF ( D2 > D3 & D3 > D1 & D1 > D4 , ( FormulaData ) 2 , ( FormulaData ) 0 );
      DCon2C.Name = "DCon2C";
      var DCon2D = IF ( D3 > D1 & D1 > D2 & D2 > D4 , ( FormulaData ) 2 , ( FormulaData ) 0 );
      DCon2D.Name = "DCon2D";

      var DP2 = DCon2A + DCon2B + DCon2C + DCon2D;
      DP2.Name = "DP2";
      DP2.SetAttrs ( "Width2,PointDot,ColorGreen" );

      var DCon1A = IF ( D1 > D4 & D4 > D3 & D3 > D2 , ( FormulaData ) 1 , ( FormulaData ) 0 );
      DCon1A.Name = "DCon1A";
      var DCon1B = IF ( D3 > D2 & D2 > D1 & D1 > D4 , ( FormulaData ) 1 , ( FormulaData ) 0 );
      DCon1B.Name = "DCon1B";

      var DP1 = DCon1A + DCon1B;
      DP1.Name = "DP1";
      DP1.SetAttrs ( "Width2,PointDot,ColorGreen" );


      // Each negative pattern is the exact reverse of the positive pattern with the same
      // magnitude. For example, DConM4A (D3>D4>D2>D1) reverses DCon4A (D1>D2>D4>D3), so reversing
      // the daily order flips the sign of DTotal.
      var DM5 = IF ( D4 > D3 & D3 > D2 & D2 > D1 , ( FormulaData ) ( -5 ) , ( FormulaData ) 0 );
      DM5.Name = "DM5";
      DM5.SetAttrs ( "Width2,PointDot,ColorRed" );

      var DConM4A = IF ( D3 > D4 & D4 > D2 & D2 > D1 , ( FormulaData ) ( -4 ) , ( FormulaData ) 0 );
      DConM4A.Name = "DConM4A";
      var DConM4B = IF ( D4 > D2 & D2 > D3 & D3 > D1 , ( FormulaData ) ( -4 ) , ( FormulaData ) 0 );
      DConM4B.Name = "DConM4B";
      var DConM4C = IF ( D4 > D3 & D3 > D1 & D1 > D2 , ( FormulaData ) ( -4 ) , ( FormulaData ) 0 );
      DConM4C.Name = "DConM4C";

      var DM4 = DConM4A + DConM4B + DConM4C;
      DM4.Name = "DM4";
      DM4.SetAttrs ( "Width2,PointDot,ColorRed" );

      var DM3 = IF ( D3 > D4 & D4 > D1 & D1 > D2 , ( FormulaData ) ( -3 ) , ( FormulaData ) 0 );
      DM3.Name = "DM3";
      DM3.SetAttrs ( "Width2,PointDot,ColorRed" );

      var DConM2A = IF ( D2 > D4 & D4 > D3 & D3 > D1 , ( FormulaData ) ( -2 ) , ( FormulaData ) 0 );
      DConM2A.Name = "DConM2A";
      var DConM2B = IF ( D3 > D2 & D2 > D4 & D4 > D1 , ( FormulaData ) ( -2 ) , ( FormulaData ) 0 );
      DConM2B.Name = "DConM2B";
      var DConM2C = IF ( D4 > D1 & D1 > D3 & D3 > D2 , ( FormulaData ) ( -2 ) , ( FormulaData ) 0 );
      DConM2C.Name = "DConM2C";
      var DConM2D = IF ( D4 > D2 & D2 > D1 & D1 > D3 , ( FormulaData ) ( -2 ) , ( FormulaData ) 0 );
      DConM2D.Name = "DConM2D";

      var DM2 = DConM2A + DConM2B + DConM2C + DConM2D;
      DM2.Name = "DM2";
      DM2.SetAttrs ( "Width2,PointDot,ColorRed" );

      // The orderings D2>D4>D1>D3 and D3>D1>D4>D2 match no pattern in either sign. Like ties, they
      // leave DTotal at 0.
      var DConM1A = IF ( D2 > D3 & D3 > D4 & D4 > D1 , ( FormulaData ) ( -1 ) , ( FormulaData ) 0 );
      DConM1A.Name = "DConM1A";
      var DConM1B = IF ( D4 > D1 & D1 > D2 & D2 > D3 , ( FormulaData ) ( -1 ) , ( FormulaData ) 0 );
      DConM1B.Name = "DConM1B";

      var DM1 = DConM1A + DConM1B;
      DM1.Name = "DM1";
      DM1.SetAttrs ( "Width2,PointDot,ColorRed" );


      // DTotal is in -5..5. Example: D1>D2>D3>D4 gives 5, and the exact reverse order gives
      // -5.
      var DTotal = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
      // DTotal is not returned; it only feeds CombT.
      DTotal.Name = "DTotal";
      DTotal.SetAttrs ( "ColorBlack" );

      #endregion

      #region Weekly Score

      // The weekly patterns mirror the daily ones on W1..W4, scaled by 10. This keeps the long
      // score dominant: the long score alone moves CombT by steps of 10, while the short score
      // only shifts it within ±5.
      var WP5 = IF ( W1 > W2 & W2 > W3 & W3 > W4, ( FormulaData ) 50 , ( FormulaData ) 0 );
      WP5.Name = "WP5";
      WP5.SetAttrs ( "Width2,PointDot,ColorGreen" );

      var WCon4A = IF ( W1 > W2 & W2 > W4 & W4 > W3 , ( FormulaData ) 40 , ( FormulaData ) 0 );
      WCon4A.Name = "WCon4A";
      var WCon4B = IF ( W1 > W3 & W3 > W2 & W2 > W4 , ( FormulaData ) 40 , ( FormulaData ) 0 );
      WCon4B.Name = "WCon4B";
      var WCon4C = IF ( W2 > W1 & W1 > W3 & W3 > W4 , ( FormulaData ) 40 , ( FormulaData ) 0 );
      WCon4C.Name = "WCon4C";

      var WP4 = WCon4A + WCon4B + WCon4C;
      WP4.Name = "WP4";
      WP4.SetAttrs ( "Width2,PointDot,ColorGreen" );

      var WP3 = IF ( W2 > W1 & W1 > W4 & W4 > W3 , ( FormulaData ) 30 , ( FormulaData ) 0 );
      WP3.Name = "WP3";
      WP3.SetAttrs ( "Width2,PointDot,ColorGreen" );

      var WCon2A = IF ( W1 > W3 & W3 > W4 & W4 > W2 , ( FormulaData ) 20 , ( FormulaData ) 0 );
      WCon2A.Name = "WCon2A";
      var WCon2B = IF ( W1 > W4 & W4 > W2 & W2 > W3 , ( FormulaData ) 20 , ( FormulaData ) 0 );
      WCon2B.Name = "WCon2B";
      var WCon2C = IF ( W2 > W3 & W3 > W1 & W1 > W4 , ( FormulaData ) 20 , ( FormulaData ) 0 );
      WCon2C.Name = "WCon2C";
      var WCon2D = IF ( W3 > W1 & W1 > W2 & W2 > W4 , ( FormulaData ) 20 , ( FormulaData ) 0 );
      WCon2D.Name = "WCon2D";

      var WP2 = WCon2A + WCon2B + WCon2C + WCon2D;
      WP2.Name = "WP2";
      WP2.SetAttrs ( "Width2,PointDot,ColorGreen" );

      var WCon1A = IF ( W1 > W4 & W4 > W3 & W3 > W2 , ( FormulaData ) 10 , ( FormulaData ) 0 );
      WCon1A.Name = "WCon1A";
      var WCon1B = IF ( W3 > W2 & W2 > W1 & W1 > W4 , ( FormulaData ) 10 , ( FormulaData ) 0 );
      WCon1B.Name = "WCon1B";

      var WP1 = WCon1A + WCon1B;
      WP1.Name = "WP1";
      WP1.SetAttrs ( "Width2,PointDot,ColorGreen" );

      // The weekly negatives reverse the weekly positives exactly, as on the daily side.
      var WM5 = IF ( W4 > W3 & W3 > W2 & W2 > W1, ( FormulaData ) ( -50 ) , ( FormulaData ) 0 );
      WM5.Name = "WM5";
      WM5.SetAttrs ( "Width2,PointDot,ColorRed" );

      // These variable names use an underscore for the minus sign, while their Name strings use M,
      // as in the daily block.
      var WCon_4A = IF ( W3 > W4 & W4 > W2 & W2 > W1 , ( FormulaData ) ( -40 ) , ( FormulaData ) 0 );
      WCon_4A.Name = "WConM4A";
      var WCon_4B = IF ( W4 > W2 & W2 > W3 & W3 > W1 , ( FormulaData ) ( -40 ) , ( FormulaData ) 0 );
      WCon_4B.Name = "WConM4B";
      var WCon_4C = IF ( W4 > W3 & W3 > W1 & W1 > W2 , ( FormulaData ) ( -40 ) , ( FormulaData ) 0 );
      WCon_4C.Name = "WConM4C";

      var WM4 = WCon_4A + WCon_4B + WCon_4C;
      WM4.Name = "WM4";
      WM4.SetAttrs ( "Width2,PointDot,ColorRed" );

      var WM3 = IF ( W3 > W4 & W4 > W1 & W1 > W2 , ( FormulaData ) ( -30 ) , ( FormulaData ) 0 );
      WM3.Name = "WM3";
      WM3.SetAttrs ( "Width2,PointDot,ColorRed" );

      var WCon_2A = IF ( W2 > W4 & W4 > W3 & W3 > W1 , ( FormulaData ) ( -20 ) , ( FormulaData ) 0 );
      WCon_2A.Name = "WConM2A";
      var WCon_2B = IF ( W3 > W2 & W2 > W4 & W4 > W1 , ( FormulaData ) ( -20 ) , ( FormulaData ) 0 );
      WCon_2B.Name = "WConM2B";
      var WCon_2C = IF ( W4 > W1 & W1 > W3 & W3 > W2 , ( FormulaData ) ( -20 ) , ( FormulaData ) 0 );
      WCon_2C.Name = "WConM2C";
      var WCon_2D = IF ( W4 > W2 & W2 > W1 & W1 > W3 , ( FormulaData ) ( -20 ) , ( FormulaData ) 0 );
      WCon_2D.Name = "WConM2D";

      var WM2 = WCon_2A + WCon_2B + WCon_2C + WCon_2D;
      WM2.Name = "WM2";
      WM2.SetAttrs ( "Width2,PointDot,ColorRed" );

      var WCon_1A = IF ( W2 > W3 & W3 > W4 & W4 > W1 , ( FormulaData ) ( -10 ) , ( FormulaData ) 0 );
      WCon_1A.Name = "WConM1A";
      var WCon_1B = IF ( W4 > W1 & W1 > W2 & W2 > W3 , ( FormulaData ) ( -10 ) , ( FormulaData ) 0 );
      WCon_1B.Name = "WConM1B";

      var WM1 = WCon_1A + WCon_1B;
      WM1.Name = "WM1";
      WM1.SetAttrs ( "Width2,PointDot,ColorRed" );


      // WTotal is a multiple of 10 from -50 to 50. It is 0 on ties and on the two unmatched weekly
      // orderings.
      var WTotal = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
      WTotal.Name = "WTotal";
      WTotal.SetAttrs ( "ColorBlack" );

      #endregion


      // CombT ranges from -55 to 55. Example: W1>W2>W3>W4 gives WTotal 50. With daily order
      // D2>D1>D3>D4, DTotal is 4 and CombT is 54; with DTotal -3 it would be 47.
      var CombT = DTotal + WTotal;
      // The crosses formula selects this series as [CombT], so this Name string has to stay as it
      // is.
      CombT.Name = "CombT";
      CombT.SetAttrs ( "width2,ColorBlue" );

      // CombT is above WTotal exactly when DTotal is positive, so this fill shades a positive
      // daily score and the next one shades a negative one. When DTotal is 0 the two lines meet
      // and neither region fills.
      var FillPositiveCrossing = FILLRGN ( CombT > WTotal , CombT , WTotal );
      FillPositiveCrossing.SetAttrs ( "Brush#FF00FFFF" );

      var FillNegativeCrossing = FILLRGN ( CombT < WTotal , CombT , WTotal );
      FillNegativeCrossing.SetAttrs ( "Brush#FFFF00FF" );


      #region Fills

      // MN is the lower and MX the upper of the two plotted lines. Positive bands use MN and
      // negative bands use MX, so a band shows only where both lines are past its threshold.
      FormulaData MN = MIN ( new FormulaData [] { WTotal , CombT } );
      MN.Name = "MNR";

      FormulaData MX = MAX ( new FormulaData [] { WTotal , CombT } );
      MX.Name = "MXR";

      // Each positive band fills from its own threshold up to MN, so the bands overlap and more
      // layers stack as MN rises. Example: MN=25 fills Brush30 over 20..25, Brush20 over 10..25
      // and Brush10 over 0..25, while Brush50 and Brush40 stay empty.
      var Brush50 = FILLRGN ( MN >= ( FormulaData ) 40 , MN , ( FormulaData ) 40 );
      Brush50.SetAttrs ( "Brush#30008000" );
      var Brush40 = FILLRGN ( MN >= ( FormulaData ) 30 , MN , ( FormulaData ) 30 );
      Brush40.SetAttrs ( "Brush#30008000" );
      var Brush30 = FILLRGN ( MN >= ( FormulaData ) 20 , MN , ( FormulaData ) 20 );
      Brush30.SetAttrs ( "Brush#30008000" );
      var Brush20 = FILLRGN ( MN >= ( FormulaData ) 10 , MN , ( FormulaData ) 10 );
      Brush20.SetAttrs ( "Brush#30008000" );
      // The test uses >=, so when MN is exactly 0 this region has zero height.
      var Brush10 = FILLRGN ( MN >= ( FormulaData ) 0 , MN , ( FormulaData ) 0 );
      Brush10.SetAttrs ( "Brush#30008000" );

      // (-0) is plain 0, so this band fills from 0 down to MX whenever MX is not positive. The
      // bands below stack the same way toward -40, mirroring the positive side.
      var Brush_50 = FILLRGN ( MX <= ( FormulaData ) ( -0 ) , MX , ( FormulaData ) ( -0 ) );
      Brush_50.SetAttrs ( "Brush#308B008B" );
      var Brush_40 = FILLRGN ( MX <= ( FormulaData ) ( -10 ) , MX , ( FormulaData ) ( -10 ) );
      Brush_40.SetAttrs ( "Brush#308B008B" );
      var Brush_30 = FILLRGN ( MX <= ( FormulaData ) ( -20 ) , MX , ( FormulaData ) ( -20 ) );
      Brush_30.SetAttrs ( "Brush#308B008B" );
      var Brush_20 = FILLRGN ( MX <= ( FormulaData ) ( -30 ) , MX , ( FormulaData ) ( -30 ) );
      Brush_20.SetAttrs ( "Brush#308B008B" );
      var Brush_10 = FILLRGN ( MX <= ( FormulaData ) ( -40 ) , MX , ( FormulaData ) ( -40 ) );
      Brush_10.SetAttrs ( "Brush#308B008B" );

      #endregion

      // Only WTotal, CombT and the fills are returned for plotting. The D and W series, the
      // pattern pieces and DTotal serve only as inputs to these outputs.
      return new FormulaPackage ( new FormulaData [] { WTotal , CombT , FillPositiveCrossing , FillNegativeCrossing , Brush50 , Brush40 , Brush30 , Brush20 , Brush10 , Brush_50 , Brush_40 , Brush_30 , Brush_20 , Brush_10 } , "" );
    }

    public override string LongName
    {
      // Display title only; the crosses formula's expression names the class itself, not this
      // string.
      get { return "Rank"; }
    }

    public override string Description
    {
      get { return "" ; }
    }

  }
}
