/***************************************************************
代码说明:HA 4EMA 8OC
**************************************************************/

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_4_EMA_Rank_w_8OC : FormulaBase
    {

        /// <summary>
        /// N1 to N4 are the EMA lengths for A, B, D and E; with the defaults 5, 20, 60 and 120, A
        /// is the shortest and E the longest.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_HA_4_EMA_Rank_w_8OC()
        {
            AddParam("N1", "5",   "2",  "200", "", FormulaParamType.Default);
            AddParam("N2", "20",  "4",  "250", "", FormulaParamType.Default);
            AddParam("N3", "60",  "8",  "300", "", FormulaParamType.Default);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Default);
        }


        public override string LongName
        {
            get { return "SYS"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var HC = STOCKHEIKINASHI;
            HC.Name = "HC";   //设定名字
            var HO = HC["O"];
            HO.Name = "HO";  //设定名字
            (HC["H"]).Name = "HH";   //设定名字
            (HC["L"]).Name = "HL";    //设定名字
            // Price is the HO/HC midpoint, and all four EMAs and the whole score come from it.
            var C = (HO + HC) / 2;
            C.Name = "Price";
            //要修改的均线数字一定要在这几行修改
            var A = EMA(C, N1);   //修改日期参数
            A.Name = "SMA1";
            var B = EMA(C, N2);    //修改日期参数
            B.Name = "SMA2";
            var D = EMA(C, N3);   //修改日期参数
            D.Name = "SMA3";
            var E = EMA(C, N4);    //修改日期参数
            E.Name = "SMA4";

            //以下不用理会：做5分数字
            var NIF1 = IF(A > B & B > D & D > E, 5, 0);
            NIF1.Name = "P5";
            NIF1.SetAttrs("Width2,PointDot,ColorGreen");

            //以下不用理会：做4分数字
            var N4IF1 = IF(A > B & B > E & E > D, 4, 0);
            N4IF1.Name = "Con4A";
            var N4IF2 = IF(A > D & D > B & B > E, 4, 0);
            N4IF2.Name = "Con4B";
            var N4IF3 = IF(B > A & A > D & D > E, 4, 0);
            N4IF3.Name = "Con4C";
            // Con4A, Con4B and Con4C test different orderings and can never hold together, so P4
            // is 4 or 0 and never 8 or 12.
            var NTEST4 = N4IF1 + N4IF2 + N4IF3;
            NTEST4.Name = "P4";
            NTEST4.SetAttrs("Width2,PointDot,ColorGreen");

            //以下不用理会：做3分数字
            var NIF2 = IF(B > A & A > E & E > D, 3, 0);
            NIF2.Name = "P3";
            NIF2.SetAttrs("Width2,PointDot,ColorGreen");

            //以下不用理会：做2分数字
            var N2IF1 = IF(A > D & D > E & E > B, 2, 0);
            N2IF1.Name = "Con2A";
            var N2IF2 = IF(A > E & E > B & B > D, 2, 0);
            N2IF2.Name = "Con2B";
            var N2IF3 = IF(B > D & D > A & A > E, 2, 0);
            N2IF3.Name = "Con2C";
            var N2IF4 = IF(D > A & A > B & B > E, 2, 0);
            N2IF4.Name = "Con2D";
            // The four Con2 orderings are mutually exclusive, so P2 is only 2 or 0.
            var NTEST2 = N2IF1 + N2IF2 + N2IF3 + N2IF4;
            NTEST2.Name = "P2";
            NTEST2.SetAttrs("Width2,PointDot,ColorGreen");

            //以下不用理会：做1分数字
            var N1IF1 = IF(A > E & E > D & D > B, 1, 0);
            N1IF1.Name = "Con1A";
            var N1IF2 = IF(D > B & B > A & A > E, 1, 0);
            N1IF2.Name = "Con1B";
            var NTEST1 = N1IF1 + N1IF2;
            NTEST1.Name = "P1";
            NTEST1.SetAttrs("Width2,PointDot,ColorGreen");

            //以下不用理会：做-5分数字
            var AIF1 = IF(E > D & D > B & B > A, -5, 0);
            AIF1.Name = "M5";
            AIF1.SetAttrs("Width2,PointDot,ColorRed");

            //以下不用理会：做-4分数字
            var AIF3 = IF(D > E & E > B & B > A, -4, 0);
            AIF3.Name = "ConM4A";
            var AIF4 = IF(E > B & B > D & D > A, -4, 0);
            AIF4.Name = "ConM4B";
            var AIF5 = IF(E > D & D > A & A > B, -4, 0);
            AIF5.Name = "ConM4C";
            var ATEST4 = AIF3 + AIF4 + AIF5;
            ATEST4.Name = "M4";
            ATEST4.SetAttrs("Width2,PointDot,ColorRed");

            //以下不用理会：做-3分数字
            var AIF6 = IF(D > E & E > A & A > B, -3, 0);
            AIF6.Name = "M3";
            AIF6.SetAttrs("Width2,PointDot,ColorRed");

            //以下不用理会：做-2分数字
            var AIF8 = IF(B > E & E > D & D > A, -2, 0);
            AIF8.Name = "ConM2A";
            var AIF9 = IF(D > B & B > E & E > A, -2, 0);
            AIF9.Name = "ConM2B";
            var AIF10 = IF(E > A & A > D & D > B, -2, 0);
            AIF10.Name = "ConM2C";
            var AIF11 = IF(E > B & B > A & A > D, -2, 0);
            AIF11.Name = "ConM2D";
            // The Con M2 terms exclude each other as well, so M2 is only -2 or 0.
            var ATEST2 = AIF8 + AIF9 + AIF10 + AIF11;
            ATEST2.Name = "M2";
            ATEST2.SetAttrs("Width2,PointDot,ColorRed");

            //以下不用理会：做-1分数字
            var AIF13 = IF(B > D & D > E & E > A, -1, 0);
            AIF13.Name = "ConM1A";
            var AIF14 = IF(E > A & A > B & B > D, -1, 0);
            AIF14.Name = "ConM1B";
            var ATEST1 = AIF13 + AIF14;
            ATEST1.Name = "M1";
            ATEST1.SetAttrs("Width2,PointDot,ColorRed");

            //以下不用理会：总分数字
            var SYSScore = NIF1 + NTEST4 + NIF2 + NTEST2 + NTEST1 + AIF1 + ATEST4 + AIF6 + ATEST2 + ATEST1;
            SYSScore.Name = "Total";
            SYSScore.SetAttrs("ColorBlack");

            //以下不用理会：系统面板主依据
            var SYSMA1 = MA(base.C, 8);
            SYSMA1.Name = "A";    //MA8
            var SysMA2 = MA(O, 8);
            SysMA2.Name = "B";  //MA8
            // Sys is 1 only when Total is positive and SYSMA1 is above SysMA2, and -1 only when
            // both point the other way. For example, Total 4 with SYSMA1 below SysMA2 gives 0, and
            // so does a Total of 0.
            var SYS = IF(SYSScore > 0 & SYSMA1 > SysMA2, 1, IF(SYSScore < 0 & SYSMA1 < SysMA2, -1, 0));
            SYS.Name = "Sys";
            SYS.SetAttrs("ColorBlack");

            // The package holds Sys alone, so Total and the score series reach the output only
            // through it.
            return new FormulaPackage(new[] {SYS}, "");
        }
    }
}
