/*
 * Outputs one series that marks bars where a composite EMA spread dips below its two-bar average.
 * Run averages open and close per bar, sums the gaps between EMAs of periods N1–N6 into XP, and
 * smooths XP over two bars into Signal. The crossing of XP under Signal is the only series
 * returned. The bands and direction flags are built as in the sibling classes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK

{

   /// <summary>
   /// Same pipeline as the sibling LANDERA variants; the returned crossing is against the two-bar
   /// signal line.
   /// </summary>
   [UserCategoryAttribute("HK")]

   public class HK_6_EMA_Expansion_Contraction_XBS : FormulaBase

   {



      public double N1;

      public double N2;

      public double N3;

      public double N4;

      public double N5;

      public double N6;



      public HK_6_EMA_Expansion_Contraction_XBS()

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

         // Set before O and C are used, so that every series built in this call comes from the
         // provider passed in.
         DataProvider = DP;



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

         // The five gaps telescope to EMA(D0, N1) minus EMA(D0, N6). Only the shortest and longest
         // EMA periods shape XP.
         FormulaData XP = D1 + D2 + D3 + D4 + D5;

         XP.Name = "XP";

         XP.SetAttrs("ColorStick");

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

         // Two-bar mean of XP, so XP minus Signal equals half the change of XP from the previous
         // bar. XP is under Signal exactly when XP has fallen since the last bar.
         FormulaData Signal = MA(XP, 2);

         Signal.Name = "Signal";

         Signal.SetAttrs("width2,ColorBlue");



         // Because of that identity, this fires on the first bar on which XP falls after not
         // falling. XP values 1, 3, 2 give Signal 2 and then 2.5, so the third bar crosses below.
         FormulaData Event = CROSSBELOW(XP, Signal);

         Event.Name = "Event";

         Event.SetAttrs("Width2,ColorOrange");



         // Only Event is returned, so it is the one series this formula outputs.
         return new FormulaPackage(new FormulaData[] { Event }, "");

      }



      public override string LongName { get { return "Event"; } }

      public override string Description { get { return ""; } }

   }

}
