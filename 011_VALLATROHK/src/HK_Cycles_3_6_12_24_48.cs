/*
 * Turns five look-back windows (3, 6, 12, 24 and 48 bars) into a weighted cycle oscillator OST and
 * returns chart series built from it. Each window's close position in its high-low range is
 * smoothed, rescaled within its own range, and blended with weights 1 to 5. From OST come a signal
 * line, four trend-state lines, a 34-bar band, fixed lines at 95 and 5, and levels cut from OST's
 * prior 144-bar range. Fills between these are added, and everything is returned in one
 * FormulaPackage.
 */
using System.Runtime;
using System.Xml.Serialization;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_3_6_12_24_48 : FormulaBase
    {
        /// <summary>
        /// Long name of indicator, used in library describe in menu
        /// </summary>
        public override string LongName
        {
            get { return "Cycles"; }
        }

        /// <summary>
        /// Detailed exsplaign what script is doing
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Script body (called each time when recalculation is need)
        /// </summary>
        /// <param name="DP">DataProvider class with all for indicator exchange information</param>
        /// <returns>FormulaPackage</returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Close position in the 3-bar range, smoothed over 3 bars; a flat range divides by 1
            // rather than zero. The next four lines repeat this for 6, 12, 24 and 48 bars.
            FormulaData price0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            price0.Name = "P0";
            FormulaData price1 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3);
            price1.Name = "P1";
            FormulaData price2 = EMA((C - LLV(L, 12)) / IF(HHV(H, 12) > LLV(L, 12), HHV(H, 12) - LLV(L, 12), (FormulaData)1), 3);
            price2.Name = "P2";
            FormulaData price3 = EMA((C - LLV(L, 24)) / IF(HHV(H, 24) > LLV(L, 24), HHV(H, 24) - LLV(L, 24), (FormulaData)1), 3);
            price3.Name = "P3";
            FormulaData price4 = EMA((C - LLV(L, 48)) / IF(HHV(H, 48) > LLV(L, 48), HHV(H, 48) - LLV(L, 48), (FormulaData)1), 3);
            price4.Name = "P4";


            FormulaData av0 = EMA((price0 - LLV(price0, 3)) / (HHV(price0, 3) - LLV(price0, 3)), 3);
            av0.Name = "A0";
            FormulaData av1 = EMA((price1 - LLV(price1, 6)) / (HHV(price1, 6) - LLV(price1, 6)), 3);
            av1.Name = "A1";
            FormulaData av2 = EMA((price2 - LLV(price2, 12)) / (HHV(price2, 12) - LLV(price2, 12)), 3);
            av2.Name = "A2";
            FormulaData av3 = EMA((price3 - LLV(price3, 24)) / (HHV(price3, 24) - LLV(price3, 24)), 3);
            av3.Name = "A3";
            FormulaData av4 = EMA((price4 - LLV(price4, 48)) / (HHV(price4, 48) - LLV(price4, 48)), 3);
            av4.Name = "A4";

            // Weights 1 to 5 sum to 15, so this is a weighted mean of A0..A4 that favours the
            // 48-bar window; it is smoothed twice over 2 bars and scaled by 100.
            FormulaData OST = MA(MA((av0 + av1 * 2 + av2 * 3 + av3 * 4 + av4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";

            FormulaData Sign = MA(OST, 2);
            Sign.Name = "Signal";
            Sign.SetAttrs("width2,ColorBlue");

            FormulaData MaxX = MAX(OST, Sign);
            MaxX.Name = "MaxX";
            FormulaData MinX = MIN(OST, Sign);
            MinX.Name = "MinX";

            FormulaData Con1 = (OST >= 50);
            Con1.Name = "Con1";

            FormulaData Con2 = (OST < 50);
            Con2.Name = "Con2";

            FormulaData Con3 = (OST > REF(OST, 1));
            Con3.Name = "Con3";

            FormulaData Con4 = (OST < REF(OST, 1));
            Con4.Name = "Con4";


            // At most one of these four series has a value per bar, because Con1/Con2 and
            // Con3/Con4 exclude each other. The bull pair sits on MinX, the bear pair on MaxX, and
            // other bars are NaN.
            FormulaData BR = IF(Con1 & Con3, MinX, NaN);
            BR.Name = "BullRise";
            BR.SetAttrs("Partline,ColorLime");

            FormulaData BF = IF(Con1 & Con4, MinX, NaN);
            BF.Name = "BullFall";
            BF.SetAttrs("Partline,ColorGreen");

            FormulaData Cf = IF(Con2 & Con4, MaxX, NaN);
            Cf.Name = "BearFall";
            Cf.SetAttrs("Partline,ColorDarkRed");

            FormulaData cR = IF(Con2 & Con3, MaxX, NaN);
            cR.Name = "BearRise";
            cR.SetAttrs("Partline,ColorRed");

            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");


            FormulaData al1 = FILLRGN(1, BR, 50);
            al1.SetAttrs("ExtendLR,Brush#6000FF00");

            FormulaData al3 = FILLRGN(1, BF, 50);
            al3.SetAttrs("ExtendLR,Brush#60006400");

            FormulaData al2 = FILLRGN(1, Cf, 50);
            al2.SetAttrs("ExtendLR,Brush#608B0000");

            FormulaData al4 = FILLRGN(1, cR, 50);
            al4.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData BCR = FILLRGN(OST > Sign, OST, Sign);
            BCR.SetAttrs("Brush#FF0000FF");

            FormulaData RCB = FILLRGN(OST < Sign, OST, Sign);
            RCB.SetAttrs("Brush#FFFF0000");

            // Constant horizontal lines at 95 and 5 on the OST scale.
            FormulaData NF = 95;
            NF.Name = "NF";
            NF.SetAttrs("width2,ColorBlack");

            FormulaData F = 5;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");

            // Highest and lowest OST over 144 bars, taken from the series shifted one bar back so
            // the current bar never widens its own range.
            FormulaData hl = HHV(REF(OST, 1), 144);
            hl.Name = "hl";
            hl.SetAttrs("Width2,ColorBlue");

            FormulaData ll = LLV(REF(OST, 1), 144);
            ll.Name = "ll";
            ll.SetAttrs("Width2,ColorBlue");

            FormulaData dist = hl - ll;
            dist.Name = "dist";

            // Levels measured down from hl as fractions of the range; e.g. hl 90 and ll 10 give
            // dist 80, hf 71.12, cfh 59.44, Mid 50, cfl 40.56 and lf 28.88.
            FormulaData hf = hl - dist * 0.236;
            hf.Name = "hf";

            FormulaData cfh = hl - dist * 0.382;
            cfh.Name = "cfh";

            FormulaData Midl = hl - dist * 0.5;
            Midl.Name = "Mid";
            Midl.SetAttrs("Crossdot,ColorBlack");

            FormulaData cfl = hl - dist * 0.618;
            cfl.Name = "cfl";

            FormulaData lf = hl - dist * 0.764;
            lf.Name = "lf";

            // Because 0.764 is 1 minus 0.236 and 0.382 plus 0.618 is 1, the top band hl..hf and
            // the bottom band lf..ll have equal width, and cfh..cfl is centred on Mid.
            FormulaData al5 = FILLRGN(1, hl, hf);
            al5.SetAttrs("ExtendLR,Brush#30FFA500");

            FormulaData al6 = FILLRGN(1, cfh, cfl);
            al6.SetAttrs("ExtendLR,Brush#60B0C4DE");

            FormulaData al7 = FILLRGN(1, ll, lf);
            al7.SetAttrs("ExtendLR,Brush#30FFA500");

            // hf, cfh, cfl, lf and dist are not returned; they only shape the fills and the Mid
            // line.
            return new FormulaPackage(new FormulaData[] {
                Sign,
                BR,
                BF,
                Cf,
                cR,
                UZ,
                LZ,
                al1,
                al3,
                al2,
                al4,
                BCR,
                RCB,
                NF,
                F,
                hl,
                ll,
                Midl,
                al5,
                al6,
                al7
            },
            "");

        }

    }
}
