/*
 * Draws four exponential averages, each of a chosen price source, shifted by a chosen number of
 * bars and scaled by a factor. It then shades between the neighbouring pairs MA1/MA2, MA2/MA3 and
 * MA3/MA4, with one brush when the lower-numbered line is above and another when it is below. Each
 * line has its own length N, source TYPE, shift RB and factor PCT.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_4_EMA_w_Ref_w_Pct_Painted : FormulaBase
    {
        public double N1, N2, N3, N4;
        /// <summary>
        /// Scale factors multiplied onto each finished average, registered with default 1 and
        /// bounds 0.8 to 1.2; e.g. an average of 50 with a factor of 1.1 plots at 55.
        /// </summary>
        public double PCT1, PCT2, PCT3, PCT4;
        /// <summary>
        /// Bar shifts passed to REF before averaging, registered with default 0 and bounds -10 to
        /// 10.
        /// </summary>
        public double RB1, RB2, RB3, RB4;
        /// <summary>
        /// Price source codes: 1 open, 2 high, 3 low, 4 close, 5 open/close midpoint, 6 high/low
        /// midpoint, 7 high/low/close mean, any other value the four-price mean.
        /// </summary>
        public double TYPE1, TYPE2, TYPE3, TYPE4;

        public HK_4_EMA_w_Ref_w_Pct_Painted()
        {
            AddParam("N1", "4", "2", "500");
            AddParam("N2", "8", "2", "500");
            AddParam("N3", "12", "2", "600");
            AddParam("N4", "16", "2", "600");
            AddParam("Pct1", "1", ".8", "1.2");
            AddParam("Pct2", "1", ".8", "1.2");
            AddParam("Pct3", "1", ".8", "1.2");
            AddParam("Pct4", "1", ".8", "1.2");
            AddParam("RB1", "0", "-10", "10");
            AddParam("RB2", "0", "-10", "10");
            AddParam("RB3", "0", "-10", "10");
            AddParam("RB4", "0", "-10", "10");
            AddParam("Type1", "5", "1", "8");
            AddParam("Type2", "5", "1", "8");
            AddParam("Type3", "5", "1", "8");
            AddParam("Type4", "5", "1", "8");
        }

        public override string LongName { get { return "Ma's"; } }

        public override string Description
        {
            get
            {
                return "Data1:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\n" +
                       "Data2:=If(Type2==1,Open,If(Type2==2,High,If(Type2==3,Low,If(Type2==4,Close,If(Type2==5,(Open+Close)/2,If(Type2==6,(High+Low)/2,If(Type2==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            #region ====================[   OUTPUT VARIABLES   ]====================
            // The nested IF tests TYPE1 against 1 through 7 in turn and falls back to the
            // four-price mean, e.g. TYPE1 = 5 with O=10 and C=12 yields 11; the same chain repeats
            // for data2 to data4.
            FormulaData data1 = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE)/2, IF(TYPE1 == 6, (HIGH + LOW)/2, IF(TYPE1 == 7, ((HIGH + LOW + CLOSE)/3), (OPEN + HIGH + LOW + CLOSE)/4)))))));
            data1.Name = "Data1";
            FormulaData data2 = IF(TYPE2 == 1, OPEN, IF(TYPE2 == 2, HIGH, IF(TYPE2 == 3, LOW, IF(TYPE2 == 4, CLOSE, IF(TYPE2 == 5, (OPEN + CLOSE)/2, IF(TYPE2 == 6, (HIGH + LOW)/2, IF(TYPE2 == 7, ((HIGH + LOW + CLOSE)/3), (OPEN + HIGH + LOW + CLOSE)/4)))))));
            data2.Name = "Data2";
            FormulaData data3 = IF(TYPE3 == 1, OPEN, IF(TYPE3 == 2, HIGH, IF(TYPE3 == 3, LOW, IF(TYPE3 == 4, CLOSE, IF(TYPE3 == 5, (OPEN + CLOSE)/2, IF(TYPE3 == 6, (HIGH + LOW)/2, IF(TYPE3 == 7, ((HIGH + LOW + CLOSE)/3), (OPEN + HIGH + LOW + CLOSE)/4)))))));
            data3.Name = "Data3";
            FormulaData data4 = IF(TYPE4 == 1, OPEN, IF(TYPE4 == 2, HIGH, IF(TYPE4 == 3, LOW, IF(TYPE4 == 4, CLOSE, IF(TYPE4 == 5, (OPEN + CLOSE)/2, IF(TYPE4 == 6, (HIGH + LOW)/2, IF(TYPE4 == 7, ((HIGH + LOW + CLOSE)/3), (OPEN + HIGH + LOW + CLOSE)/4)))))));
            data4.Name = "Data4";
            
            // The source is shifted by RB1 bars with REF, averaged over N1 bars, then scaled, so
            // the factor applies to the average rather than the price.
            FormulaData MA1 = EMA(REF(data1, RB1), N1) * PCT1;
            MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");

            FormulaData MA2 = EMA(REF(data2, RB2), N2) * PCT2;
            MA2.Name = "MA2"; MA2.SetAttrs("Width2,ColorRed");

            FormulaData MA3 = EMA(REF(data3, RB3), N3) * PCT3;
            MA3.Name = "MA3"; MA3.SetAttrs("Width2,ColorBlue");

            FormulaData MA4 = EMA(REF(data4, RB4), N4) * PCT4;
            MA4.Name = "MA4"; MA4.SetAttrs("Width2,ColorRed");

            // X2 and X3 test opposite strict comparisons of the same pair, so at most one shades a
            // given bar and neither does where MA1 equals MA2; X4/X5 and X6/X7 follow the same
            // pattern.
            FormulaData X2 = FILLRGN(MA1 > MA2, MA1, MA2);
            X2.SetAttrs("Brush#300000FF");

            FormulaData X3 = FILLRGN(MA2 > MA1, MA2, MA1);
            X3.SetAttrs("Brush#50FF0000");

            FormulaData X4 = FILLRGN(MA2 > MA3, MA2, MA3);
            X4.SetAttrs("Brush#300000FF");

            FormulaData X5 = FILLRGN(MA3 > MA2, MA3, MA2);
            X5.SetAttrs("Brush#50FF0000");

            FormulaData X6 = FILLRGN(MA3 > MA4, MA3, MA4);
            X6.SetAttrs("Brush#300000FF");

            FormulaData X7 = FILLRGN(MA4 > MA3, MA4, MA3);
            X7.SetAttrs("Brush#50FF0000");
            #endregion

            return new FormulaPackage(new[] { MA1, MA2, MA3, MA4, X2, X3, X4, X5, X6, X7 }, "");
        }
    }
}
