using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Collections.Generic;

namespace VALLATRO.HK
{
    [UserCategory("HK")] // This provides some rudimentary grouping 
    public class HK_Tilson_Hull_4_MA_Rank_w_DevStop_2 : FormulaBase
    {
        // We need to have a default constructor because the UI will instantiate the class using the default constructor.
        public HK_Tilson_Hull_4_MA_Rank_w_DevStop_2() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This has to be called so that other methods from FormulaBase will work properly. 
            // It MUST HAPPEN FIRST so that this property is set before any other methods are called.
            // Failure to do so will result in runtime errors.
            DataProvider = DP;

            // Continue on with the code of your formula - doing whatever it is that your formula is designed to do...
            // Use any of our functions (or methods from FormulaBase that you might want

            // EdgeScript: A:=(O+H+L+C)/4;
            var A = (O + H + L + C) / 4;
            A.Name = "A1";

            // EdgeScript: e1:=HULLMA(A,5);
            var e1 = HULLMA(A, 5);
            // Each stage smooths the stage before it, so e1 through e6 must be built in this
            // order. Only stages 3 to 6 feed the T line, but the earlier stages are needed to
            // produce them.
            e1.Name = "e1";

            // EdgeScript: e2:=HULLMA(e1,5);
            var e2 = HULLMA(e1, 5);
            e2.Name = "e2";

            // EdgeScript: e3:=HULLMA(e2,5);
            var e3 = HULLMA(e2, 5);
            e3.Name = "e3";

            // EdgeScript: e4:=HULLMA(e3,5);
            var e4 = HULLMA(e3, 5);
            e4.Name = "e4";

            // EdgeScript: e5:=HULLMA(e4,5);
            var e5 = HULLMA(e4, 5);
            e5.Name = "e5";

            // EdgeScript: e6:=HULLMA(e5,5);
            var e6 = HULLMA(e5, 5);
            e6.Name = "e6";

            // EdgeScript: e1a:=HULLMA(A,8);
            var e1a = HULLMA(A, 8);
            e1a.Name = "e1a";

            // EdgeScript: e2a:=HULLMA(e1a,8);
            var e2a = HULLMA(e1a, 8);
            e2a.Name = "e2a";

            // EdgeScript: e3a:=HULLMA(e2a,8);
            var e3a = HULLMA(e2a, 8);
            e3a.Name = "e3a";

            // EdgeScript: e4a:=HULLMA(e3a,8);
            var e4a = HULLMA(e3a, 8);
            e4a.Name = "e4a";

            // EdgeScript: e5a:=HULLMA(e4a,8);
            var e5a = HULLMA(e4a, 8);
            e5a.Name = "e5a";

            // EdgeScript: e6a:=HULLMA(e5a,8);
            var e6a = HULLMA(e5a, 8);
            e6a.Name = "e6a";

            // EdgeScript: e1b:=HULLMA(A,13);
            var e1b = HULLMA(A, 13);
            e1b.Name = "e1b";

            // EdgeScript: e2b:=HULLMA(e1b,13);
            var e2b = HULLMA(e1b, 13);
            e2b.Name = "e2b";

            // EdgeScript: e3b:=HULLMA(e2b,13);
            var e3b = HULLMA(e2b, 13);
            e3b.Name = "e3b";

            // EdgeScript: e4b:=HULLMA(e3b,13);
            var e4b = HULLMA(e3b, 13);
            e4b.Name = "e4b";

            // EdgeScript: e5b:=HULLMA(e4b,13);
            var e5b = HULLMA(e4b, 13);
            e5b.Name = "e5b";

            // EdgeScript: e6b:=HULLMA(e5b,13);
            var e6b = HULLMA(e5b, 13);
            e6b.Name = "e6b";

            // EdgeScript: e1c:=HULLMA(A,21);
            var e1c = HULLMA(A, 21);
            e1c.Name = "e1c";

            // EdgeScript: e2c:=HULLMA(e1c,21);
            var e2c = HULLMA(e1c, 21);
            e2c.Name = "e2c";

            // EdgeScript: e3c:=HULLMA(e2c,21);
            var e3c = HULLMA(e2c, 21);
            e3c.Name = "e3c";

            // EdgeScript: e4c:=HULLMA(e3c,21);
            var e4c = HULLMA(e3c, 21);
            e4c.Name = "e4c";

            // EdgeScript: e5c:=HULLMA(e4c,21);
            var e5c = HULLMA(e4c, 21);
            e5c.Name = "e5c";

            // EdgeScript: e6c:=HULLMA(e5c,21);
            var e6c = HULLMA(e5c, 21);
            e6c.Name = "e6c";

            // EdgeScript: c1:=-0.236029032;
            FormulaData c1 = -0.236029032;
            c1.Name = "c1";

            // EdgeScript: c2:=1.853859096;
            FormulaData c2 = 1.853859096;
            c2.Name = "c2";

            // EdgeScript: c3:=-4.853631096;
            FormulaData c3 = -4.853631096;
            c3.Name = "c3";

            // EdgeScript: c4:=4.235801032;
            FormulaData c4 = 4.235801032;
            c4.Name = "c4";

            // EdgeScript: T13:=c1*e6c+c2*e5c+c3*e4c+c4*e3c,COLORBLUE,WIDTH(2);
            var T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13.Name = "T13"; T13.SetAttrs("Width2,ColorBlue");

            // EdgeScript: T8:=c1*e6b+c2*e5b+c3*e4b+c4*e3b,COLORCYAN,WIDTH(2);
            var T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8"; T8.SetAttrs("Width2,ColorCyan");

            // EdgeScript: T5:=c1*e6a+c2*e5a+c3*e4a+c4*e3a,COLORRED,WIDTH(2);
            var T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5"; T5.SetAttrs("Width2,ColorRed");

            // EdgeScript: T3:=c1*e6+c2*e5+c3*e4+c4*e3,COLORGREEN,WIDTH(2);
            var T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3"; T3.SetAttrs("Width2,ColorGreen");

            // EdgeScript: SMA1:=T3;
            FormulaData SMA1 = T3.Clone();
            SMA1.Name = "SMA1";

            // EdgeScript: SMA2:=T5;
            FormulaData SMA2 = T5.Clone();
            SMA2.Name = "SMA2";

            // EdgeScript: SMA3:=T8;
            FormulaData SMA3 = T8.Clone();
            SMA3.Name = "SMA3";

            // EdgeScript: SMA4:=T13;
            FormulaData SMA4 = T13.Clone();
            SMA4.Name = "SMA4";

            // EdgeScript: P5:=IF(SMA1>SMA2 AND SMA2>SMA3 AND SMA3>SMA4,5,0),POINTDOT,COLORGREEN,WIDTH(2);
            var P5 = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");

            // EdgeScript: Con4A:=IF(SMA1>SMA2 AND SMA2>SMA4 AND SMA4>SMA3,4,0);
            var Con4A = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            // EdgeScript: Con4B:=IF(SMA1>SMA3 AND SMA3>SMA2 AND SMA2>SMA4,4,0);
            var Con4B = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            // EdgeScript: Con4C:=IF(SMA2>SMA1 AND SMA1>SMA3 AND SMA3>SMA4,4,0);
            var Con4C = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

            // EdgeScript: P4:=Con4A + Con4B + Con4C,POINTDOT,COLORGREEN,WIDTH(2);
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            // EdgeScript: P3:=IF(SMA2>SMA1 AND SMA1>SMA4 AND SMA4>SMA3,3,0),POINTDOT,COLORGREEN,WIDTH(2);
            var P3 = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            // EdgeScript: Con2A:=IF(SMA1>SMA3 AND SMA3>SMA4 AND SMA4>SMA2,2,0);
            var Con2A = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";

            // EdgeScript: Con2B:=IF(SMA1>SMA4 AND SMA4>SMA2 AND SMA2>SMA3,2,0);
            var Con2B = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";

            // EdgeScript: Con2C:=IF(SMA2>SMA3 AND SMA3>SMA1 AND SMA1>SMA4,2,0);
            var Con2C = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";

            // EdgeScript: Con2D:=IF(SMA3 >SMA1  AND SMA1>SMA2 AND SMA2>SMA4,2,0);
            var Con2D = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";

            // EdgeScript: P2:=Con2A + Con2B + Con2C + Con2D,POINTDOT,COLORGREEN,WIDTH(2);
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            // EdgeScript: Con1A:=IF(SMA1>SMA4 AND SMA4>SMA3 AND SMA3>SMA2,1,0);
            var Con1A = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";

            // EdgeScript: Con1B:=IF(SMA3 >SMA2 AND SMA2>SMA1 AND SMA1>SMA4,1,0);
            var Con1B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";

            // EdgeScript: P1:=Con1A + Con1B,POINTDOT,COLORGREEN,WIDTH(2);
            var P1 = Con1A + Con1B;
            P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            // EdgeScript: M5:=IF(SMA4 >SMA3  AND SMA3>SMA2 AND SMA2>SMA1,-5,0),POINTDOT,COLORRED,WIDTH(2);
            var M5 = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");

            // EdgeScript: ConM4A:=IF(SMA3 >SMA4  AND SMA4>SMA2 AND SMA2>SMA1,-4,0);
            var ConM4A = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";

            // EdgeScript: ConM4B:=IF(SMA4 >SMA2  AND SMA2>SMA3 AND SMA3>SMA1,-4,0);
            var ConM4B = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";

            // EdgeScript: ConM4C:=IF(SMA4 >SMA3  AND SMA3>SMA1 AND SMA1>SMA2,-4,0);
            var ConM4C = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";

            // EdgeScript: M4:=ConM4A + ConM4B + ConM4C,POINTDOT,COLORRED,WIDTH(2);
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");

            // EdgeScript: M3:=IF(SMA3 >SMA4  AND SMA4>SMA1 AND SMA1>SMA2,-3,0),POINTDOT,COLORRED,WIDTH(2);
            var M3 = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

            // EdgeScript: ConM2A:=IF(SMA2 >SMA4  AND SMA4>SMA3 AND SMA3>SMA1,-2,0);
            var ConM2A = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";

            // EdgeScript: ConM2B:=IF(SMA3 >SMA2  AND SMA2>SMA4 AND SMA4>SMA1,-2,0);
            var ConM2B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";

            // EdgeScript: ConM2C:=IF(SMA4 >SMA1  AND SMA1>SMA3 AND SMA3>SMA2,-2,0);
            var ConM2C = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";

            // EdgeScript: ConM2D:=IF(SMA4 >SMA2  AND SMA2>SMA1 AND SMA1>SMA3,-2,0);
            var ConM2D = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";

            // EdgeScript: M2:=ConM2A + ConM2B + ConM2C + ConM2D,POINTDOT,COLORRED,WIDTH(2);
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");

            // EdgeScript: ConM1A:=IF(SMA2 >SMA3  AND SMA3>SMA4 AND SMA4>SMA1,-1,0);
            var ConM1A = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";

            // EdgeScript: ConM1B:=IF(SMA4 >SMA1  AND SMA1>SMA2 AND SMA2>SMA3,-1,0);
            var ConM1B = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";

            // EdgeScript: M1:=ConM1A + ConM1B,POINTDOT,COLORRED,WIDTH(2);
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // EdgeScript: Total:=P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1,COLORBLACK;
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            // EdgeScript: AVTR:=MA(HHV(H,2)-LLV(L,2),20);
            var AVTR = FormulaBase.MA(FormulaBase.HHV(H, 2) - FormulaBase.LLV(L, 2), 20);
            AVTR.Name = "AVTR";

            // EdgeScript: SD:=STD(HHV(H,2)-LLV(L,2),20);
            var SD = FormulaBase.STD(FormulaBase.HHV(H, 2) - FormulaBase.LLV(L, 2), 20);
            SD.Name = "SD";

            // EdgeScript: Val6:=IF(Total>0,HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20)),pointdot;
            var Val6 = FormulaBase.IF(Total > 0, FormulaBase.HHV(H - AVTR - 4 * SD, 20), FormulaBase.LLV(L + AVTR + 4 * SD, 20));
            Val6.Name = "Val6"; Val6.SetAttrs("pointdot");

            // EdgeScript: Val5:=IF(Total>0,HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20)),pointdot;
            var Val5 = FormulaBase.IF(Total > 0, FormulaBase.HHV(H - AVTR - 3 * SD, 20), FormulaBase.LLV(L + AVTR + 3 * SD, 20));
            Val5.Name = "Val5"; Val5.SetAttrs("pointdot");

            // EdgeScript: Val4:=IF(Total>0,HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20)),pointdot;
            var Val4 = FormulaBase.IF(Total > 0, FormulaBase.HHV(H - AVTR - 2 * SD, 20), FormulaBase.LLV(L + AVTR + 2 * SD, 20));
            Val4.Name = "Val4"; Val4.SetAttrs("pointdot");

            // EdgeScript: Val3:=IF(Total>0,HHV(H-AVTR-SD,20),LLV(L+AVTR+SD,20)),pointdot;
            var Val3 = FormulaBase.IF(Total > 0, FormulaBase.HHV(H - AVTR - SD, 20), FormulaBase.LLV(L + AVTR + SD, 20));
            Val3.Name = "Val3"; Val3.SetAttrs("pointdot");

            // EdgeScript: Val2:=IF(Total>0,HHV(H-AVTR,20),LLV(L+AVTR,20)),pointdot;
            var Val2 = FormulaBase.IF(Total > 0, FormulaBase.HHV(H - AVTR, 20), FormulaBase.LLV(L + AVTR, 20));
            Val2.Name = "Val2"; Val2.SetAttrs("pointdot");

            // EdgeScript: Val1:=IF(Total>0,HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20)),pointdot;
            var Val1 = FormulaBase.IF(Total > 0, FormulaBase.HHV(H - AVTR + SD, 20), FormulaBase.LLV(L + AVTR - SD, 20));
            Val1.Name = "Val1"; Val1.SetAttrs("pointdot");

            // EdgeScript: LONG:=IF(Total>0 and sum(( L>Val2),2)=2,1,0);
            var LONG = FormulaBase.IF((Total > 0) & (SUM(L > Val2, 2) == 2), 1, 0);
            LONG.Name = "Long";

            // EdgeScript: SHORT:=IF(Total<0 and sum(( H<Val2),2)=2,1,0);
            var SHORT = FormulaBase.IF((Total < 0) & (SUM(H < Val2, 2) == 2), 1, 0);
            SHORT.Name = "Short";

            // EdgeScript: FillRgn(LONG>0,0,LONG),BRUSH=#50008000;// RGB(   0 ,128 ,  0); SemiTransparentGreen
            var FillRgn_green = FILLRGN(LONG > 0, 0, LONG);
            FillRgn_green.SetAttrs("Brush#50008000");

            // EdgeScript: FillRgn(SHORT>0,0,SHORT),BRUSH=#50800000;//RGB( 128 ,  0 ,  0) SemiTransparentDarkRed
            var FillRgn_red = FILLRGN(SHORT > 0, 0, SHORT);
            FillRgn_red.SetAttrs("Brush#50800000");

            // EdgeScript: FillRgn(LONG= 0 And SHORT=0 ,0,1),BRUSH=#501E90FF;//RGB( 30 ,144 , 255); SemiTransparentDarkBlue
            var FillRgn_blue = FILLRGN(LONG == 0 & SHORT == 0, 0, 1);
            FillRgn_blue.SetAttrs("Brush#501E90FF");

            // Then we have to return our output using the "FormulaPackage" class provided for this purpose.
            // Parameters:
            //      [0] - List of plottables to return (this should always go first)
            //      [1] - A "short name" which is the formula shortname to encode into the title bar mouseover and other places
            return new FormulaPackage(new FormulaData[] { LONG, SHORT, FillRgn_green, FillRgn_red, FillRgn_blue }, "");
        }

        /// <summary>
        /// This is the display name the platform shows for this formula.
        /// </summary>
        public override string LongName
        {
            get {
                return "System";
            }
        }

        public override string Description
        {
            get { return @""; }
        }
    }
}
