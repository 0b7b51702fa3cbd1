/*
 * Builds a 0-to-100 score from ten short moving averages of C - O, with windows of 3 to 30 bars,
 * and an Event series where that score moves above 50. Each window whose average of C - O is zero
 * or more adds 10 to Total. The eleven band levels computed first sit at every multiple of 10 from
 * 100 to 0. A 3-bar average, TotalA, is also built, but Event uses only Total and 50. Event alone
 * is returned.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge;

namespace VALLATRO.HK {
 //********** Start Edge Studio Code ***********
 [UserCategory("HK")]

public class HK_Oracle_Bands_Qstick_3_Thru_30_XA50: FormulaBase {

#region Public Methods
 
 public HK_Oracle_Bands_Qstick_3_Thru_30_XA50() : base(){ }
 

 public override FormulaPackage Run(IDataProvider DP)
    {
         // The provider is assigned first so that the C and O reads further down come after it.
         base.DataProvider = DP;
  FormulaData g_width_23=(FormulaData)(11);
  g_width_23.Name="width";
  FormulaData g_lowest_24=(FormulaData)(0);
  g_lowest_24.Name="lowest";
  FormulaData g_highest_25=(FormulaData)(110);
  g_highest_25.Name="highest";
  // With highest 110, lowest 0 and width 11, BandWidth is 10, which places band1 at 100 and band11
  // at 0.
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
  FormulaData g_band11_217=g_band10_216 - g_BandWidth_26;
  g_band11_217.Name="band11";
  g_band11_217.SetAttrs( "Width2,ColorBlack" );
  // The windows step by 3, so A5 through A50 average C - O over 3, 6 and so on up to 30 bars. An
  // average of exactly zero still yields 1 because the test is >=.
  FormulaData g_A5_218=FormulaBase.IF((FormulaBase.MA(C - O,3) >= 0), 1, 0);
  g_A5_218.Name="A5";
  FormulaData g_A10_219=FormulaBase.IF((FormulaBase.MA(C - O,6) >= 0), 1, 0);
  g_A10_219.Name="A10";
  FormulaData g_A15_220=FormulaBase.IF((FormulaBase.MA(C - O,9) >= 0), 1, 0);
  g_A15_220.Name="A15";
  FormulaData g_A20_221=FormulaBase.IF((FormulaBase.MA(C - O,12) >= 0), 1, 0);
  g_A20_221.Name="A20";
  FormulaData g_A25_222=FormulaBase.IF((FormulaBase.MA(C - O,15) >= 0), 1, 0);
  g_A25_222.Name="A25";
  FormulaData g_A30_223=FormulaBase.IF((FormulaBase.MA(C - O,18) >= 0), 1, 0);
  g_A30_223.Name="A30";
  FormulaData g_A35_224=FormulaBase.IF((FormulaBase.MA(C - O,21) >= 0), 1, 0);
  g_A35_224.Name="A35";
  FormulaData g_A40_225=FormulaBase.IF((FormulaBase.MA(C - O,24) >= 0), 1, 0);
  g_A40_225.Name="A40";
  FormulaData g_A45_226=FormulaBase.IF((FormulaBase.MA(C - O,27) >= 0), 1, 0);
  g_A45_226.Name="A45";
  FormulaData g_A50_227=FormulaBase.IF((FormulaBase.MA(C - O,30) >= 0), 1, 0);
  g_A50_227.Name="A50";
  // Ten flags times 10 caps Total at 100 and floors it at 0; for example, 4 passing windows give
  // 40.
  FormulaData g_Total_228=(g_A5_218+g_A10_219+g_A15_220+g_A20_221+g_A25_222+g_A30_223+g_A35_224+g_A40_225+g_A45_226+g_A50_227)*(FormulaData)(10);
  g_Total_228.Name="Total";
  g_Total_228.SetAttrs( "Width2,ColorBlack" );
  // TotalA averages the last three Total values but is not an input to Event below.
  FormulaData g_TotalA_229=FormulaBase.MA(g_Total_228,3);
  g_TotalA_229.Name="TotalA";
  g_TotalA_229.SetAttrs( "Width2,ColorRed" );
  // CROSSABOVE takes Total and the fixed level 50, and the result is styled green.
  FormulaData g_Event_230=FormulaBase.CROSSABOVE(g_Total_228,50);
  g_Event_230.Name="Event";
  g_Event_230.SetAttrs( "Width2,ColorGreen" );
  // The returned package wraps only Event, with an empty string as its second argument.
  return new FormulaPackage(new FormulaData[] { g_Event_230 }, "");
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
