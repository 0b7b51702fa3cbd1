/*
 * Computes two Bollinger-style bands from simple moving averages of the close over BB1 and BB2
 * bars, each P population standard deviations wide, and shades each band and the parts where the
 * shorter band pokes outside the longer one. It then overlays 3- and 6-bar EMAs of the close,
 * shading between them and against MID1. Finally it draws each bar in a colour chosen by where the
 * close sits against those lines and whether it rose. The constructor registers seven parameters,
 * and Run reads the same-named fields; DALDARA picks which candle set is drawn.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Dual_Area_BB_w_3_6_EMA_Trigger : FormulaBase
    {
        public double BB1;
        public double BB2;
        public double P;
        public double N1;
        public double N2;
        public double DISPLACE;
        public double DALDARA;

        /// <summary>
        /// 输入参数的定义和初始化
        /// </summary>
        public DALDARA_HK_Dual_Area_BB_w_3_6_EMA_Trigger()
            : base()
        {
            // Each parameter's arguments are name, default, minimum and maximum as strings, so BB1
            // defaults to a 20-bar period within 0 to 100.
            base.AddParam("BB1", "20", "0", "100", "", FormulaParamType.Simple);
            base.AddParam("BB2", "60", "0", "100", "", FormulaParamType.Simple);
            // P multiplies the standard deviation to set the band half-width, from 1 to 3.
            base.AddParam("P", "2", "1", "3", "", FormulaParamType.Simple);
            base.AddParam("N1", "3", "3", "100", "", FormulaParamType.Simple);
            base.AddParam("N2", "5", "5", "100", "", FormulaParamType.Simple);
            base.AddParam("Displace", "2", "0", "5", "", FormulaParamType.Simple);
            // Every candle condition tests for 1 or 2, so a value of 0 hides all candle series and
            // leaves only the bands and EMAs.
            base.AddParam("DALDARA", "1", "0", "2", "", FormulaParamType.Simple);
        }

        /// <summary>
        /// 这是公式的主体部分——撰写公式程式码
        /// </summary>
        public override FormulaPackage Run(
            JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider must be assigned before CLOSE, MA and the other series functions are
            // evaluated, since they read their bars from it.
            base.DataProvider = DP;
            #region Area BB
            FormulaData MID1 = MA(CLOSE, BB1);
            MID1.Name = "MID1";
            MID1.SetAttrs("width3,ColorGreen");
            // For example, with MID1 = 100, STDP = 1.5 and P = 2, U1 is 103 and D1 is 97.
            FormulaData U1 = MID1 + P * STDP(CLOSE, BB1);
            U1.Name = "UPPER1";
            U1.SetAttrs("Width2,ColorBlack");
            FormulaData D1 = MID1 - P * STDP(CLOSE, BB1);
            D1.Name = "LOWER1";
            D1.SetAttrs("Width2,ColorBlack");
            // A constant condition of 1 fills between D1 and U1 on every bar.
            FormulaData FILL1 = FILLRGN(1, D1, U1);
            FILL1.SetAttrs("Brush#50C0C0C0");

            FormulaData MID2 = MA(CLOSE, BB2);
            MID2.Name = "MID2";
            MID2.SetAttrs("Width2,ColorRed");
            FormulaData U2 = MID2 + P * STDP(CLOSE, BB2);
            U2.Name = "UPPER2";
            U2.SetAttrs("width2,ColorBlue");
            FormulaData D2 = MID2 - P * STDP(CLOSE, BB2);
            D2.Name = "LOWER2";
            D2.SetAttrs("width2,ColorBlue");
            FormulaData FILL2 = FILLRGN(1, D2, U2);
            FILL2.SetAttrs("Brush#10D3D3D3");

            // F1 shades only bars where the short band's upper line exceeds the long band's, and
            // F2 only where its lower line drops below.
            FormulaData F1 = FILLRGN(U1 > U2, U1, U2);
            F1.SetAttrs("Brush#95A9A9A9");
            FormulaData F2 = FILLRGN(D1 < D2, D1, D2);
            F2.SetAttrs("Brush#95A9A9A9");

            SETTEXTVISIBLE(MID1, false);
            SETTEXTVISIBLE(MID2, false);
            SETTEXTVISIBLE(U1, false);
            SETTEXTVISIBLE(U2, false);
            SETTEXTVISIBLE(D1, false);
            SETTEXTVISIBLE(D2, false);

            #endregion
            #region EMA1 | EMA2

            FormulaData A1 = EMA(CLOSE, 3);
            A1.Name = "A1";
            A1.SetAttrs("width3,ColorCyan");
            FormulaData A2 = EMA(CLOSE, 6);
            A2.Name = "A2";
            A2.SetAttrs("width3,ColorMagenta");

            FormulaData FA1 = FILLRGN(A1 > A2, A1, A2);
            FA1.SetAttrs("Brush#6000FFFF");
            // Where A1 equals A2, neither FA1 nor FA2 fills.
            FormulaData FA2 = FILLRGN(A2 > A1, A1, A2);
            FA2.SetAttrs("Brush#60FF00FF");


            // SLMx and SLMn are the upper and lower edges of the envelope formed by the two EMAs.
            // They are used for fills and candle zones but are not returned.
            FormulaData SLMx = MAX(A1, A2);
            SLMx.Name = "SLMx";
            FormulaData SLMn = MIN(A1, A2);
            SLMn.Name = "SLMn";

            SETTEXTVISIBLE(A1, false);
            SETTEXTVISIBLE(A2, false);

            // Green shows when the whole EMA envelope is above MID1, and red when it is wholly
            // below. Nothing shows while MID1 lies inside the envelope.
            FormulaData FAA1 = FILLRGN(SLMn > MID1, SLMn, MID1);
            FAA1.SetAttrs("Brush#2000FF00");
            FormulaData FAA2 = FILLRGN(SLMx < MID1, MID1, SLMx);
            FAA2.SetAttrs("Brush#20FF0000");
            #endregion
            #region Macro TRIGGER


            // Because of the >=, an unchanged close counts as up. CloseDn is its strict opposite.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            //Area EMA over BB
            FormulaData AA1 = IF((DALDARA == 1) & CLOSE < SLMn & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF((DALDARA == 1) & CLOSE < SLMn & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF((DALDARA == 1) & CLOSE >= SLMx & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((DALDARA == 1) & CLOSE >= SLMx & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // A close exactly on SLMn, below SLMx, is gold, and a close equal to SLMx falls to
            // AA3/AA4.
            FormulaData AA5 = IF((DALDARA == 1) & CLOSE < SLMx & CLOSE >= SLMn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF((DALDARA == 1) & CLOSE < SLMx & CLOSE >= SLMn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            //Single BB only
            FormulaData AA7 = IF((DALDARA == 2) & CLOSE < MID1 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF((DALDARA == 2) & CLOSE < MID1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA9 = IF((DALDARA == 2) & CLOSE >= MID1 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF((DALDARA == 2) & CLOSE >= MID1 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Hides the value labels of the candle series so only the coloured bars show.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);

            #endregion
            // Only the drawn series are packaged; SLMx, SLMn, Closeup and CloseDn are
            // intermediates.
            return new FormulaPackage(new FormulaData[] { MID1, U1, D1, FILL1, MID2, U2, D2, FILL2, F1, F2,
                A1, A2, FA1, FA2, FAA1, FAA2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10 }, "");
        }

        #region Formila 公式特性（可依需要进行设定）
        /// <summary>
        /// 显示在函数编辑界面的长名称
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
        #endregion

    }
}
