/*
 * Outputs one series that marks bars where a composite EMA spread falls back under its upper band.
 * Run averages open and close per bar and sums the gaps between EMAs of periods N1–N6 into XP. It
 * places an upper band 1.3185 standard deviations above the N6-bar mean of XP. Only the downward
 * crossing of that band is packaged.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK

{

   /// <summary>
   /// Same pipeline as the sibling LANDERA variants; the returned crossing is a downward cross of
   /// the upper band.
   /// </summary>
   [UserCategoryAttribute("HK")]

   public class HK_6_EMA_Expansion_Contraction_XBUZ : FormulaBase

   {



      /// <summary>
      /// Periods read by Run for the six EMAs. N6 also sets the window for the mean and standard
      /// deviation of XP.
      /// </summary>
      public double N1;

      public double N2;

      public double N3;

      public double N4;

      public double N5;

      public double N6;



      public HK_6_EMA_Expansion_Contraction_XBUZ()

      {

         AddParam("N1", "3", "0", "100", "");

         AddParam("N2", "6", "0", "200", "");

         AddParam("N3", "9", "0", "300", "");

         AddParam("N4", "12", "0", "400", "");

         AddParam("N5", "15", "0", "500", "");

         AddParam("N6", "18", "0", "600", "");

      }



      public override FormulaPackage Run(DataProvider.IDataProvider DP)

      {

         DataProvider = DP;



         // Per-bar midpoint of open and close, e.g. 100 and 102 give 101. All EMAs are taken of
         // this series.
         FormulaData D0 = (O + C) / 2;

         D0.Name = "D0";

         FormulaData D1 = EMA(D0, N1) - EMA(D0, N2);

         D1.Name = "D1";

         FormulaData D2 = EMA(D0, N2) - EMA(D0, N3);

         D2.Name = "D2";

         FormulaData D3 = EMA(D0, N3) - EMA(D0, N4);

         D3.Name = "D3";

         FormulaData D4 = EMA(D0, N4) - EMA(D0, N5);

         D4.Name = "D4";

         FormulaData D5 = EMA(D0, N5) - EMA(D0, N6);

         D5.Name = "D5";

         // Middle EMAs cancel, so XP is EMA(D0, N1) minus EMA(D0, N6). EMA3 101.0 and EMA18 99.5
         // give 1.5.
         FormulaData XP = D1 + D2 + D3 + D4 + D5;

         XP.Name = "XP";

         XP.SetAttrs("ColorStick");

         // With an N6-bar mean of 0.5 and a deviation of 2, the band is 0.5 + 2.637 = 3.137.
         FormulaData UZ = MA(XP, N6) + 1.3185 * STD(XP, N6);

         UZ.Name = "UZ";

         UZ.SetAttrs("Width2,ColorBlack");

         FormulaData LZ = MA(XP, N6) - 1.3185 * STD(XP, N6);

         LZ.Name = "LZ";

         LZ.SetAttrs("Width2,ColorBlack");



         FormulaData Con1 = XP >= 0;

         Con1.Name = "Con1";

         FormulaData Con2 = XP < 0;

         Con2.Name = "Con2";

         FormulaData Con3 = XP > REF(XP, 1);

         Con3.Name = "Con3";

         FormulaData Con4 = XP < REF(XP, 1);

         Con4.Name = "Con4";

         FormulaData BullRise = IF(Con1 & Con3, 1, 0);

         BullRise.Name = "BullRise";

         BullRise.SetAttrs("ColorLime");

         FormulaData BullFall = IF(Con1 & Con4, 1, 0);

         BullFall.Name = "BullFall";

         BullFall.SetAttrs("ColorGreen");

         FormulaData BearFall = IF(Con2 & Con4, 1, 0);

         BearFall.Name = "BearFall";

         BearFall.SetAttrs("ColorRed");

         FormulaData BearRise = IF(Con2 & Con3, 1, 0);

         BearRise.Name = "BearRise";

         BearRise.SetAttrs("ColorDarkRed");

         FormulaData Signal = MA(XP, 2);

         Signal.Name = "Signal";

         Signal.SetAttrs("width2,ColorBlue");



         // Marks bars where XP moves from above UZ to below it, e.g. XP 3.3 over UZ 3.1 on one
         // bar, then XP 2.9 under UZ 3.0 on the next.
         FormulaData Event = CROSSBELOW(XP, UZ);

         Event.Name = "Event";

         Event.SetAttrs("Width2,ColorOrange");



         return new FormulaPackage(new FormulaData[] { Event }, "");

      }



      /// <summary>
      /// The display name matches the name given to the single returned series.
      /// </summary>
      public override string LongName { get { return "Event"; } }

      public override string Description { get { return ""; } }

   }

}
