/*
 * Ranks, bar by bar, the order of four exponential averages of each bar's mean price, from +5
 * (SMA1 highest, SMA4 lowest) to -5 (the reverse). It then keeps the sign of that rank only when
 * an 8-bar average of closes agrees with it against the same average of opens. Every comparison
 * and IF acts on whole FormulaData series, giving one value per bar. Only Sys and its two shaded
 * regions are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class HK_4_EMA_Rank_w_8OC : FormulaBase
   {
      /// <summary>
      /// Periods for SMA1 to SMA4; the ranks below depend on index order, not on the periods being
      /// ascending.
      /// </summary>
      public double N1;
      public double N2;
      public double N3;
      public double N4;

      public HK_4_EMA_Rank_w_8OC()
      {
         base.AddParam("N1", "5", "2", "200", "", FormulaParamType.INTEGER);
         base.AddParam("N2", "20", "4", "250", "", FormulaParamType.INTEGER);
         base.AddParam("N3", "60", "8", "300", "", FormulaParamType.INTEGER);
         base.AddParam("N4", "120", "10", "350", "", FormulaParamType.INTEGER);
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         this.DataProvider = DP;
         // For example, O 10, H 12, L 9 and C 11 give a price of 10.5.
         FormulaData Price = (this.O + this.H + this.L + this.C)/4;
         Price.Name = "Price";
         
         FormulaData SMA1 = EMA(Price, N1);
         SMA1.Name = "SMA1";

         FormulaData SMA2 = EMA(Price, N2);
         SMA2.Name = "SMA2";

         FormulaData SMA3 = EMA(Price, N3);
         SMA3.Name = "SMA3";

         FormulaData SMA4 = EMA(Price, N4);
         SMA4.Name = "SMA4";

         // Comparisons are strict, so a bar where two averages tie matches no ordering and adds 0.
         FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
         P5.Name = "P5";
         P5.SetAttrs("Width2,PointDot,ColorGreen");

         FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
         Con4A.Name = "Con4A";
         FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
         Con4B.Name = "Con4B";
         FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
         Con4C.Name = "Con4C";
         // The summed orderings exclude each other, so P4 is 4 or 0, never 8; the same holds for
         // the other summed groups.
         FormulaData P4 = Con4A + Con4B + Con4C;
         P4.Name = "P4";
         P4.SetAttrs("Width2,PointDot,ColorGreen");

         FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
         P3.Name = "P3";
         P3.SetAttrs("Width2,PointDot,ColorGreen");

         FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
         Con2A.Name = "Con2A";
         FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
         Con2B.Name = "Con2B";
         FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
         Con2C.Name = "Con2C";
         FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
         Con2D.Name = "Con2D";
         FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
         P2.Name = "P2";
         P2.SetAttrs("Width2,PointDot,ColorGreen");

         FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
         Con1A.Name = "Con1A";
         FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
         Con1B.Name = "Con1B";
         FormulaData P1 = Con1A + Con1B;
         P1.Name = "P1";
         P1.SetAttrs("Width2,PointDot,ColorGreen");

         // Each negative case reverses a positive ordering and negates its score;
         // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 appear in neither set and score 0.
         FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
         M5.Name = "M5";
         M5.SetAttrs("Width2,PointDot,ColorRed");

         FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
         ConM4A.Name = "ConM4A";
         FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
         ConM4B.Name = "ConM4B";
         FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
         ConM4C.Name = "ConM4C";
         FormulaData M4 = ConM4A + ConM4B + ConM4C;
         M4.Name = "M4";
         M4.SetAttrs("Width2,PointDot,ColorRed");

         FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
         M3.Name = "M3";
         M3.SetAttrs("Width2,PointDot,ColorRed");

         FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
         ConM2A.Name = "ConM2A";
         FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
         ConM2B.Name = "ConM2B";
         FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
         ConM2C.Name = "ConM2C";
         FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
         ConM2D.Name = "ConM2D";
         FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
         M2.Name = "M2";
         M2.SetAttrs("Width2,PointDot,ColorRed");

         FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
         ConM1A.Name = "ConM1A";
         FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
         ConM1B.Name = "ConM1B";
         FormulaData M1 = ConM1A + ConM1B;
         M1.Name = "M1";
         M1.SetAttrs("Width2,PointDot,ColorRed");

         

         // At most one term is nonzero per bar, so Total lies in -5..5; SMA1 10.4, SMA2 10.2, SMA3
         // 10.1 and SMA4 10.0 match only P5, giving 5.
         FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
         Total.Name = "Total";
         Total.SetAttrs("ColorBlack");

         FormulaData A = MA(C, 8);
         A.Name = "A";
         FormulaData B = MA(O, 8);
         B.Name = "B";

         // With Total 5, A 10.3 and B 10.1, Sys is 1; if B were 10.4 the closes would disagree
         // with the rank and Sys would fall to 0, as it does whenever Total is 0.
         FormulaData Sys = IF(Total > 0 & A > B, 1, IF(Total < 0 & A < B, -1, 0));
         Sys.Name = "Sys";
         Sys.SetAttrs("ColorBlack");

         
         // Bands run from 0 to 1 where Sys is positive and from 0 to -1 where it is negative, so
         // the state reads as shading above or below zero.
         FormulaData SY1 = FILLRGN(Sys > 0, 0, 1);
         SY1.SetAttrs("ExtendLR,Brush#50008000");
         FormulaData SY2 = FILLRGN(Sys < 0, 0, -1);
         SY2.SetAttrs("ExtendLR,Brush#50800000");
         // -- Run function finish here -- 


         return new FormulaPackage( new FormulaData[] { Sys, SY1, SY2 }, "" );
      }

      /// <summary>
      /// The host shows this formula as SYS.
      /// </summary>
      public override string LongName
      {
         get { return "SYS"; }
      }
      public override string Description
      {
         get { return ""; }
      }
   }
}
