/*
 * Produces one chart series that marks bars where a smoothed price-trend spread breaks above its
 * upper band. Run averages open and close per bar, takes gaps between EMAs of the six periods
 * N1–N6, and sums them into XP. It then builds bands from the N6-bar mean and standard deviation
 * of XP, and returns only the crossing of XP over the upper band.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK

{

   [UserCategoryAttribute("HK")]

   public class HK_6_EMA_Expansion_Contraction_XAUZ : FormulaBase

   {



      public double N1;

      public double N2;

      public double N3;

      public double N4;

      public double N5;

      public double N6;



      public HK_6_EMA_Expansion_Contraction_XAUZ()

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



         // Per-bar midpoint of open and close that every EMA runs on, e.g. open 100 and close 102
         // give 101.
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

         // The inner EMAs cancel in this sum, so XP equals EMA(D0, N1) minus EMA(D0, N6). With
         // EMA3 at 101.0 and EMA18 at 99.5, XP is 1.5 whatever the middle EMAs are.
         FormulaData XP = D1 + D2 + D3 + D4 + D5;

         XP.Name = "XP";

         XP.SetAttrs("ColorStick");

         // Upper band lies 1.3185 standard deviations above the N6-bar mean of XP. A mean of 0.5
         // and a deviation of 2 give 0.5 + 2.637 = 3.137.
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



         // Flags bars where XP moves from below UZ to above it, e.g. XP 2.9 under UZ 3.0 on one
         // bar, then XP 3.3 over UZ 3.1 on the next.
         FormulaData Event = CROSSABOVE(XP, UZ);

         Event.Name = "Event";

         Event.SetAttrs("Width2,ColorBlue");



         // Event is the only series placed in the package, so it is the whole output of the
         // formula.
         return new FormulaPackage(new FormulaData[] { Event }, "");

      }



      public override string LongName { get { return "Event"; } }

      public override string Description { get { return ""; } }

   }

}
