/*
 * Turns the bar-by-bar value of C - O into a score from 0 to 100 and builds an Event series where
 * that score moves below 50. Run first lays out eleven evenly spaced band levels. It then tests
 * whether the moving average of C - O is non-negative over ten windows, from 13 to 130 bars. The
 * passing windows are counted and the count is scaled by 10 into Total, and a three-bar average of
 * Total is also built. Only Event goes into the returned package.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge;

namespace VALLATRO.HK {
 //********** Start Edge Studio Code ***********
 [UserCategory("HK")]

public class HK_Oracle_Bands_Qstick_13_Thru_130_XB50: FormulaBase {

#region Public Methods
 
 public HK_Oracle_Bands_Qstick_13_Thru_130_XB50() : base(){ }
 

 public override FormulaPackage Run(IDataProvider DP)
    {
         // The data provider is assigned before any expression reads C or O, so new steps that use
         // price series must come after this line.
         base.DataProvider = DP;
  FormulaData g_width_23=(FormulaData)(11);
  g_width_23.Name="width";
  FormulaData g_lowest_24=(FormulaData)(0);
  g_lowest_24.Name="lowest";
  FormulaData g_highest_25=(FormulaData)(110);
  g_highest_25.Name="highest";
  // BandWidth is (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to 0 in tens.
  FormulaData g_BandWidth_26=(g_highest_25 - g_lowest_24)/ g_width_23;
  g_BandWidth_26.Name="BandWidth";
  FormulaData g_band1_27=g_highest_25 - g_BandWidth_26;
  g_band1_27.Name="band1";
  g_band1_27.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band2_28=g_band1_27 - g_BandWidth_26;
  g_band2_28.Name="band2";
  g_band2_28.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band3_29=g_band2_28 - g_BandWidth_26;
  g_band3_29.Name="band3";
  g_band3_29.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band4_210=g_band3_29 - g_BandWidth_26;
  g_band4_210.Name="band4";
  g_band4_210.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band5_211=g_band4_210 - g_BandWidth_26;
  g_band5_211.Name="band5";
  g_band5_211.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band6_212=g_band5_211 - g_BandWidth_26;
  g_band6_212.Name="band6";
  g_band6_212.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band7_213=g_band6_212 - g_BandWidth_26;
  g_band7_213.Name="band7";
  g_band7_213.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band8_214=g_band7_213 - g_BandWidth_26;
  g_band8_214.Name="band8";
  g_band8_214.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band9_215=g_band8_214 - g_BandWidth_26;
  g_band9_215.Name="band9";
  g_band9_215.SetAttrs( "Width2,ColorBlack" );
  FormulaData g_band10_216=g_band9_215 - g_BandWidth_26;
  g_band10_216.Name="band10";
  g_band10_216.SetAttrs( "Width2,ColorBlack" );
  // band11 works out to 110 - 11 * 10 = 0, the same as lowest; changing width, lowest or highest
  // shifts all eleven levels together.
  FormulaData g_band11_217=g_band10_216 - g_BandWidth_26;
  g_band11_217.Name="band11";
  g_band11_217.SetAttrs( "Width2,ColorBlack" );
  // Each flag is 1 when the moving average of C - O over its window is at or above zero, and 0
  // otherwise. Because the test is >=, an average of exactly zero still counts as 1. The windows
  // grow by 13 per flag: A5 through A50 use 13, 26 and so on up to 130.
  FormulaData g_A5_218=FormulaBase.IF((FormulaBase.MA(C - O,13) >= 0), 1, 0);
  g_A5_218.Name="A5";
  FormulaData g_A10_219=FormulaBase.IF((FormulaBase.MA(C - O,26) >= 0), 1, 0);
  g_A10_219.Name="A10";
  FormulaData g_A15_220=FormulaBase.IF((FormulaBase.MA(C - O,39) >= 0), 1, 0);
  g_A15_220.Name="A15";
  FormulaData g_A20_221=FormulaBase.IF((FormulaBase.MA(C - O,52) >= 0), 1, 0);
  g_A20_221.Name="A20";
  FormulaData g_A25_222=FormulaBase.IF((FormulaBase.MA(C - O,65) >= 0), 1, 0);
  g_A25_222.Name="A25";
  FormulaData g_A30_223=FormulaBase.IF((FormulaBase.MA(C - O,78) >= 0), 1, 0);
  g_A30_223.Name="A30";
  FormulaData g_A35_224=FormulaBase.IF((FormulaBase.MA(C - O,91) >= 0), 1, 0);
  g_A35_224.Name="A35";
  FormulaData g_A40_225=FormulaBase.IF((FormulaBase.MA(C - O,104) >= 0), 1, 0);
  g_A40_225.Name="A40";
  FormulaData g_A45_226=FormulaBase.IF((FormulaBase.MA(C - O,117) >= 0), 1, 0);
  g_A45_226.Name="A45";
  FormulaData g_A50_227=FormulaBase.IF((FormulaBase.MA(C - O,130) >= 0), 1, 0);
  g_A50_227.Name="A50";
  // The ten 0/1 flags sum to a value from 0 to 10, and multiplying by 10 maps it onto 0 to 100 in
  // steps of 10. Every Total value therefore falls on one of the band levels; for example, 7
  // passing windows give 70.
  FormulaData g_Total_228=(g_A5_218+g_A10_219+g_A15_220+g_A20_221+g_A25_222+g_A30_223+g_A35_224+g_A40_225+g_A45_226+g_A50_227)*(FormulaData)(10);
  g_Total_228.Name="Total";
  g_Total_228.SetAttrs( "Width2,ColorBlack" );
  // TotalA is the 3-bar average of Total; for example, Total values of 80, 60 and 40 average to
  // 60.
  FormulaData g_TotalA_229=FormulaBase.MA(g_Total_228,3);
  g_TotalA_229.Name="TotalA";
  g_TotalA_229.SetAttrs( "Width2,ColorRed" );
  // CROSSBELOW takes Total and the fixed level 50 as its arguments, so TotalA plays no part in
  // Event.
  FormulaData g_Event_230=FormulaBase.CROSSBELOW(g_Total_228,50);
  g_Event_230.Name="Event";
  g_Event_230.SetAttrs( "Width2,ColorRed" );
  // The package holds only Event and passes an empty string as its second argument, so the bands,
  // Total and TotalA are not placed in it.
  return new FormulaPackage(new FormulaData[] { g_Event_230 }, "");
    } 

 /// <summary>
 /// Returns the same text that Run assigns as the Name of its single output series.
 /// </summary>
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
