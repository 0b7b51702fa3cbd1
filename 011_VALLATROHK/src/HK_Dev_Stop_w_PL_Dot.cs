/*
 * Builds a deviation-stop chart overlay whose side follows a ranking of four moving averages. Run
 * averages the typical price over 60, 15 and 3 bars, adds the 3-bar average from one bar earlier,
 * and scores the order of these four lines from +5 to -5. The sign of that score, Total, decides
 * whether six stop levels hang below recent highs or above recent lows. Run returns those levels
 * with filled bands between them.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK{
   [UserCategory("HK")]
   public class HK_Dev_Stop_w_PL_Dot : FormulaBase
   {
       public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
 
            // REF lags every average by one bar, so the current bar's price never moves the
            // ranking.
            var SMA4 = REF(MA((H + L + C)/3,60),1);
            SMA4.Name="SMA4";
            SMA4.SetAttrs("width2,ColorBlue");
            var SMA3 = REF(MA((H + L + C)/3,15),1);
            SMA3.Name="SMA3";
            SMA3.SetAttrs("Width2,ColorRed");
            var SMA1 = REF(MA((H + L + C)/3,3),1);
            SMA1.Name="SMA1";  
            SMA1.SetAttrs("Width2,ColorLime");
            // SMA1 > SMA2 therefore means the short average rose on the previous bar.
            var SMA2 = REF(SMA1,1);
            SMA2.Name="SMA2";
            SMA2.SetAttrs("Width2,ColorDarkGreen");

            // Each IF tests one strict order, highest first; P5 is 1,2,3,4. The 22 orders tested
            // by the P and M terms are all distinct, so at most one fires per bar. The orders
            // 2,4,1,3 and 3,1,4,2, and any tie, score 0.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,5,0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,4,0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,4,0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,4,0);
            Con4C.Name = "Con4C";

            // Its three terms are mutually exclusive, so P4 is either 4 or 0.
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,3,0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");


            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,2,0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,2,0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,2,0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,2,0);
            Con2D.Name = "Con2D";

            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,1,0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,1,0);
            Con1B.Name = "Con1B";

            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");


//------

            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-5,0);
            M5.Name="M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            // Each M order is the reverse of a P order with the score negated; for example ConM4A
            // tests 3,4,2,1, the reverse of Con4A's 1,2,4,3.
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-4,0);
            ConM4A.Name="ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-4,0);
            ConM4B.Name="ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-4,0);
            ConM4C.Name="ConM4C";

            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name="M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-3,0);
            M3.Name="M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-2,0);
            ConM2A.Name="ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-2,0);
            ConM2B.Name="ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-2,0);
            ConM2C.Name="ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-2,0);
            ConM2D.Name="ConM2D";

            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name="M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-1,0);
            ConM1A.Name="ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-1,0);
            ConM1B.Name="ConM1B";

            var M1 = ConM1A + ConM1B;
            M1.Name="M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // Total therefore lies in -5..5; the order 1,2,4,3 sets only Con4A, giving 4.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // AVTR is the 20-bar mean of the two-bar range, the highest high of this and the prior
            // bar minus their lowest low; SD is that range's 20-bar standard deviation.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name="AVTR";
            var SD = STD(HHV(H,2) - LLV(L,2),20);
            SD.Name="SD";
            // For Total > 0 a level is the 20-bar highest of H minus an offset; otherwise, with
            // Total = 0 included, it is the 20-bar lowest of L plus that offset. With AVTR 2, SD
            // 0.5 and H 100, this bar offers 96 to Val6, 97 to Val4 and 98.5 to Val1.
            var Val6 = IF(Total>0,HHV(H - AVTR - 4*SD,20),LLV(L + AVTR + 4*SD,20));
            Val6.Name="Val6";
            Val6.SetAttrs("crossdot"); 
            var Val5 = IF(Total>0,HHV(H - AVTR - 3*SD,20),LLV(L + AVTR + 3*SD,20));
            Val5.Name="Val5";
            Val5.SetAttrs("crossdot"); 
            var Val4 = IF(Total>0,HHV(H - AVTR - 2*SD,20),LLV(L + AVTR + 2*SD,20));
            Val4.Name="Val4";
            Val4.SetAttrs("crossdot"); 
            var Val3 = IF(Total>0,HHV(H - AVTR - SD,20),LLV(L + AVTR + SD,20));
            Val3.Name="Val3";
            Val3.SetAttrs("crossdot"); 
            var Val2 = IF(Total>0,HHV(H - AVTR,20),LLV(L + AVTR,20));
            Val2.Name="Val2";
            Val2.SetAttrs("crossdot"); 
            var Val1 = IF(Total>0,HHV(H - AVTR + SD,20),LLV(L + AVTR - SD,20));
            Val1.Name="Val1";
            Val1.SetAttrs("crossdot"); 

            // Bands fill between neighbouring levels, from Val1 innermost out to Val6, only where
            // Total > 0.
            var AA = FILLRGN(Total > 0,Val1,Val2);
            AA.SetAttrs("ExtendLR,Brush#2500FFFF");
            var AB = FILLRGN(Total > 0,Val2,Val3);
            AB.SetAttrs("ExtendLR,Brush#40C0C0C0");
            var AC = FILLRGN(Total > 0,Val3,Val4);
            AC.SetAttrs("ExtendLR,Brush#30FFFF00");
            var AD = FILLRGN(Total > 0,Val4,Val5);
            AD.SetAttrs("ExtendLR,Brush#40ADFF2F");
            var AE = FILLRGN(Total > 0,Val5,Val6);
            AE.SetAttrs("ExtendLR,Brush#25FF0000");

            // The Total < 0 set uses other brushes; at Total = 0 neither set fills, though the
            // levels still plot.
            var AA1 = FILLRGN(Total < 0,Val1,Val2);
            AA1.SetAttrs("ExtendLR,Brush#4500FFFF");
            var AB1 = FILLRGN(Total < 0,Val2,Val3);
            AB1.SetAttrs("ExtendLR,Brush#60C0C0C0");
            var AC1 = FILLRGN(Total < 0,Val3,Val4);
            AC1.SetAttrs("ExtendLR,Brush#50FFFF00");
            var AD1 = FILLRGN(Total < 0,Val4,Val5);
            AD1.SetAttrs("ExtendLR,Brush#60ADFF2F");
            var AE1 = FILLRGN(Total < 0,Val5,Val6);
            AE1.SetAttrs("ExtendLR,Brush#45FF0000");


            // Only the levels and fills are returned; the averages and scores just feed them.
            return new FormulaPackage(new FormulaData[] { 
                Val6,Val5,Val4,Val3,Val2,Val1,AA,AB,AC,AD,AE,AA1,AB1,AC1,AD1,AE1  }
                ,"");
        }
        /// <summary>
        /// Both indicators share this long name.
        /// </summary>
        public override String LongName
        {
            get
            {
                return "Dev Stop";
            }
        }
        public override String Description
        {
            get
            {
                return "";
            }
        }


   }


}
