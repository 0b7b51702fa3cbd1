/*
 * Labels the trend on each bar by whether the close has stayed above or below its 65-bar average
 * for five bars in a row, then marks Long and Short states by which candle pattern came last, and
 * returns them with shaded fills.
 */
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_3_w_65CC : FormulaBase
    {

        public HK_PS_Pattern_Trading_System_3_w_65CC()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;


            // SUM over 5 bars counts true comparisons, so a count above 4 needs all five; closes
            // below the average on only 4 of the last 5 bars give 0. The two tests cannot both
            // hold.
            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            //Price Action
            //Variables
            FormulaData A1 = FML(DP, "Aroon(14)[Up]"); A1.Name = "A1";
            FormulaData A2 = FML(DP, "Aroon(14)[Down]"); A2.Name = "A2";
            FormulaData a = ((A1 == 100) & (A2 == 0)); a.Name = "a";
            FormulaData b = ((A1 == 0) & (A2 == 100)); b.Name = "b";

            a = (C > O & O > REF(C, 1) & C >= (H + L) / 2); a.Name = "a";
            b = (C < O & O < REF(C, 1) & C <= (H + L) / 2); b.Name = "b";

            // Needs the latest bullish pattern to be more recent than the latest bearish one, with
            // TD at 1.
            FormulaData Long = ((BARSSINCE(a) < BARSSINCE(b)) & TD > 0); Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = ((BARSSINCE(a) > BARSSINCE(b)) & TD < 0); Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData A = FILLRGN((Long > 0), 0, Long); A.SetAttrs("Brush#50008000");

            FormulaData B = FILLRGN((Short > 0), 0, Short); B.SetAttrs("Brush#50800000");


            // The raw Long and Short states are returned along with their fills; no crossing event
            // is produced.
            FormulaData[] outputs = { Long, Short, A, B };
            return new FormulaPackage(outputs, "");
        }

        public override string LongName
        {
            get
            {
                return "System";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
