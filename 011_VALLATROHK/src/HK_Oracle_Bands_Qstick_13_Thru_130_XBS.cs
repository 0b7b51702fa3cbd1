/*
 * Scores C - O on ten moving-average windows from 13 to 130 bars and builds an Event series from
 * Total against its own 3-bar average. Each window adds 10 to Total when its average of C - O is
 * not negative, so Total runs from 0 to 100. The eleven band levels at 100, 90 and so on down to 0
 * line up with the possible Total values. The single returned series is Event, the name also given
 * by LongName.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge;

namespace VALLATRO.HK {
 //********** Start Edge Studio Code ***********
 [UserCategory("HK")]

public class HK_Oracle_Bands_Qstick_13_Thru_130_XBS: FormulaBase {

#region Public Methods
 
 public HK_Oracle_Bands_Qstick_13_Thru_130_XBS() : base(){ }
 

 public override FormulaPackage Run(IDataProvider DP)
    {
         // The provider must be set before C and O are read further down in this method.
         base.DataProvider = DP;
  FormulaData g_width_22=(FormulaData)(11);
  g_width_22.Name="width";
  FormulaData g_lowest_23=(FormulaData)(0);
  g_lowest_23.Name="lowest";
  FormulaData g_highest_24=(FormulaData)(110);
  g_highest_24.Name="highest";
  // (110 - 0) / 11 gives a BandWidth of 10, so each band sits 10 below the one before it.
  FormulaData g_BandWidth_25=(g_highest_24 - g_lowest_23)/ g_width_22;
  g_BandWidth_25.Name="BandWidth";
  FormulaData g_band1_26=g_highest_24 - g_BandWidth_25;
  g_band1_26.Name="band1";
  g_band1_26.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band2_27=g_band1_26 - g_BandWidth_25;
  g_band2_27.Name="band2";
  g_band2_27.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band3_28=g_band2_27 - g_BandWidth_25;
  g_band3_28.Name="band3";
  g_band3_28.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band4_29=g_band3_28 - g_BandWidth_25;
  g_band4_29.Name="band4";
  g_band4_29.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band5_210=g_band4_29 - g_BandWidth_25;
  g_band5_210.Name="band5";
  g_band5_210.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band6_211=g_band5_210 - g_BandWidth_25;
  g_band6_211.Name="band6";
  g_band6_211.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band7_212=g_band6_211 - g_BandWidth_25;
  g_band7_212.Name="band7";
  g_band7_212.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band8_213=g_band7_212 - g_BandWidth_25;
  g_band8_213.Name="band8";
  g_band8_213.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band9_214=g_band8_213 - g_BandWidth_25;
  g_band9_214.Name="band9";
  g_band9_214.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band10_215=g_band9_214 - g_BandWidth_25;
  g_band10_215.Name="band10";
  g_band10_215.SetAttrs( "Width2,ColorBlack" );
  // The eleventh subtraction reaches 0, the value of lowest, so the bands span exactly highest -
  // BandWidth down to lowest.
  FormulaData g_band11_216=g_band10_215 - g_BandWidth_25;
  g_band11_216.Name="band11";
  g_band11_216.SetAttrs( "Width2,ColorBlack" );
  // The window sizes are multiples of 13 from 13 to 130, and each result is 1 or 0 depending on
  // whether that average is at least zero.
  FormulaData g_A5_217=FormulaBase.IF((FormulaBase.MA(C - O,13) >= 0), 1, 0);
  g_A5_217.Name="A5";
  FormulaData g_A10_218=FormulaBase.IF((FormulaBase.MA(C - O,26) >= 0), 1, 0);
  g_A10_218.Name="A10";
  FormulaData g_A15_219=FormulaBase.IF((FormulaBase.MA(C - O,39) >= 0), 1, 0);
  g_A15_219.Name="A15";
  FormulaData g_A20_220=FormulaBase.IF((FormulaBase.MA(C - O,52) >= 0), 1, 0);
  g_A20_220.Name="A20";
  FormulaData g_A25_221=FormulaBase.IF((FormulaBase.MA(C - O,65) >= 0), 1, 0);
  g_A25_221.Name="A25";
  FormulaData g_A30_222=FormulaBase.IF((FormulaBase.MA(C - O,78) >= 0), 1, 0);
  g_A30_222.Name="A30";
  FormulaData g_A35_223=FormulaBase.IF((FormulaBase.MA(C - O,91) >= 0), 1, 0);
  g_A35_223.Name="A35";
  FormulaData g_A40_224=FormulaBase.IF((FormulaBase.MA(C - O,104) >= 0), 1, 0);
  g_A40_224.Name="A40";
  FormulaData g_A45_225=FormulaBase.IF((FormulaBase.MA(C - O,117) >= 0), 1, 0);
  g_A45_225.Name="A45";
  FormulaData g_A50_226=FormulaBase.IF((FormulaBase.MA(C - O,130) >= 0), 1, 0);
  g_A50_226.Name="A50";
  // For example, if six of the ten windows pass, the sum is 6 and Total is 60.
  FormulaData g_Total_227=(g_A5_217+g_A10_218+g_A15_219+g_A20_220+g_A25_221+g_A30_222+g_A35_223+g_A40_224+g_A45_225+g_A50_226)*(FormulaData)(10);
  g_Total_227.Name="Total";
  g_Total_227.SetAttrs( "Width2,ColorBlack" );
  // The 3-bar average lags Total; for example, Total values of 50, 50 and 20 give a TotalA of 40.
  FormulaData g_TotalA_228=FormulaBase.MA(g_Total_227,3);
  g_TotalA_228.Name="TotalA";
  g_TotalA_228.SetAttrs( "Width2,ColorRed" );
  // Event compares Total with TotalA rather than with a fixed level, so it moves with the smoothed
  // line. For example, after TotalA has reached 40 from Total values of 50, 50 and 20, that latest
  // Total of 20 sits below it.
  FormulaData g_Event_229=FormulaBase.CROSSBELOW(g_Total_227,g_TotalA_228);
  g_Event_229.Name="Event";
  g_Event_229.SetAttrs( "Width2,ColorRed" );
  // Only Event is passed into the package; the band series, Total and TotalA are computed in this
  // method but not returned.
  return new FormulaPackage(new FormulaData[] { g_Event_229 }, "");
    } 

 public override string LongName 
  { 
  get { return  "Event"; }
 }

 public override string Description 
  { 
  get { return  ""; }
 }

 #endregion Public Methods
}
}
