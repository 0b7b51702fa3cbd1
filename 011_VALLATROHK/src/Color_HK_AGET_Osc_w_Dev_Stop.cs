/*
 * Draws seven price bands and colours each price bar from a fast-minus-slow EMA oscillator. Run
 * first builds a price series chosen by TYPE1, then the oscillator data1 and its smoothed line
 * data2. It then builds two sets of seven levels from a 20-bar average and standard deviation of
 * the two-bar range. The sign of data1 picks which set is shown. Six fills shade the gaps between
 * adjacent levels, and four series redraw each bar in a colour set by data1 versus data2 and the
 * close-to-close direction.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Reflection.Emit;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Color_HK_AGET_Osc_w_Dev_Stop : FormulaBase
    {
        /// <summary>
        /// N1 and N2 are the fast and slow EMA lengths of data1, and N3 is the EMA length that
        /// smooths data2.
        /// </summary>
        public Double N1;
        public Double N2;
        public Double N3;
        /// <summary>
        /// TYPE1 picks the price series in Run; its registered range 1 to 8 matches the eight
        /// branches there.
        /// </summary>
        public Double TYPE1;

        /// <summary>
        /// Registers the four parameters, each with three numeric strings; the Type1 default of 5
        /// selects the open/close midpoint.
        /// </summary>
        public Color_HK_AGET_Osc_w_Dev_Stop()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.NONE);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.NONE);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.NONE);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.NONE);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Price;
            FormulaData data1;
            FormulaData data2;
            FormulaData AVTR;
            FormulaData SD;
            FormulaData BLV7;
            FormulaData BrV7;
            FormulaData BLV6;
            FormulaData BrV6;
            FormulaData BLV5;
            FormulaData BrV5;
            FormulaData BLV4;
            FormulaData BrV4;
            FormulaData BLV3;
            FormulaData BrV3;
            FormulaData BLV2;
            FormulaData BrV2;
            FormulaData BLV1;
            FormulaData BrV1;
            FormulaData Val7;
            FormulaData Val6;
            FormulaData Val5;
            FormulaData Val4;
            FormulaData Val3;
            FormulaData Val2;
            FormulaData Val1;
            FormulaData FILLRGN9;
            FormulaData FILLRGN10;
            FormulaData FILLRGN11;
            FormulaData FILLRGN12;
            FormulaData FILLRGN13;
            FormulaData FILLRGN14;
            FormulaData Closeup;
            FormulaData CloseDn;
            FormulaData AA1;
            FormulaData AA2;
            FormulaData AA3;
            FormulaData AA4;

            // Any TYPE1 outside 1 to 7 falls through to the four-price average. For example, TYPE1
            // = 6 with H = 10 and L = 8 gives 9.
            Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Price.Name = @"Price";
            // Only the sign of data1 is used for the bands: data1 >= 0 shows the upper-side set
            // built from highs, and data1 < 0 shows the lower-side set built from lows.
            data1 = EMA(Price, N1) - EMA(Price, N2);
            data1.Name = @"data1";
            // data2 is used only as the comparison line for the bar colours; it is not returned.
            data2 = EMA(MA(Price, N1) - EMA(Price, N2), N3);
            data2.Name = @"data2";
            data2.SetAttrs("colorBlue");
            // AVTR is the 20-bar mean of the two-bar range. For example, highs 10 and 11 with lows
            // 9 and 8 give a range of 11 - 8 = 3 for that bar.
            AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = @"AVTR";
            SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = @"SD";
            // Each BLV is the 20-bar highest of H - AVTR shifted by a multiple of SD, from -3
            // (BLV7) to +3 (BLV1). Each BrV is the 20-bar lowest of L + AVTR, shifted from +3
            // (BrV7) to -3 (BrV1). With H - AVTR = 100 and SD = 2 on every bar, BLV7 through BLV1
            // are 94, 96, 98, 100, 102, 104 and 106.
            BLV7 = HHV((H - AVTR) - (3 * SD), 20);
            BLV7.Name = @"BLV7";
            BrV7 = LLV((L + AVTR) + (3 * SD), 20);
            BrV7.Name = @"BrV7";
            BLV6 = HHV((H - AVTR) - (2 * SD), 20);
            BLV6.Name = @"BLV6";
            BrV6 = LLV((L + AVTR) + (2 * SD), 20);
            BrV6.Name = @"BrV6";
            BLV5 = HHV((H - AVTR) - SD, 20);
            BLV5.Name = @"BLV5";
            BrV5 = LLV((L + AVTR) + SD, 20);
            BrV5.Name = @"BrV5";
            BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = @"BLV4";
            BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = @"BrV4";
            BLV3 = HHV((H - AVTR) + SD, 20);
            BLV3.Name = @"BLV3";
            BrV3 = LLV((L + AVTR) - SD, 20);
            BrV3.Name = @"BrV3";
            BLV2 = HHV((H - AVTR) + (2 * SD), 20);
            BLV2.Name = @"BLV2";
            BrV2 = LLV((L + AVTR) - (2 * SD), 20);
            BrV2.Name = @"BrV2";
            BLV1 = HHV((H - AVTR) + (3 * SD), 20);
            BLV1.Name = @"BLV1";
            BrV1 = LLV((L + AVTR) - (3 * SD), 20);
            BrV1.Name = @"BrV1";
            // SD is never negative, so when data1 >= 0 the levels run Val1 >= Val2 >= … >= Val7,
            // and when data1 < 0 the order flips to Val7 >= … >= Val1.
            Val7 = IF(data1 >= 0, BLV7, BrV7);
            Val7.Name = @"Val7";
            Val7.SetAttrs("ColorBlack");
            Val6 = IF(data1 >= 0, BLV6, BrV6);
            Val6.Name = @"Val6";
            Val6.SetAttrs("ColorBlue");
            Val5 = IF(data1 >= 0, BLV5, BrV5);
            Val5.Name = @"Val5";
            Val5.SetAttrs("ColorCyan");
            Val4 = IF(data1 >= 0, BLV4, BrV4);
            Val4.Name = @"Val4";
            Val4.SetAttrs("ColorRed");
            Val3 = IF(data1 >= 0, BLV3, BrV3);
            Val3.Name = @"Val3";
            Val3.SetAttrs("ColorGreen");
            Val2 = IF(data1 >= 0, BLV2, BrV2);
            Val2.Name = @"Val2";
            Val2.SetAttrs("ColorLime");
            Val1 = IF(data1 >= 0, BLV1, BrV1);
            Val1.Name = @"Val1";
            Val1.SetAttrs("ColorGold");
            // Each fill spans one pair of neighbouring levels, so the six fills cover Val1 to Val7
            // with no overlap.
            FILLRGN9 = FILLRGN(1, Val1, Val2);
            FILLRGN9.SetAttrs("Brush#45FFD700");
            FILLRGN10 = FILLRGN(1, Val2, Val3);
            FILLRGN10.SetAttrs("Brush#55ADFF2F");
            FILLRGN11 = FILLRGN(1, Val3, Val4);
            FILLRGN11.SetAttrs("Brush#35008000");
            FILLRGN12 = FILLRGN(1, Val4, Val5);
            FILLRGN12.SetAttrs("Brush#30FF0000");
            FILLRGN13 = FILLRGN(1, Val5, Val6);
            FILLRGN13.SetAttrs("Brush#2000FFFF");
            FILLRGN14 = FILLRGN(1, Val6, Val7);
            FILLRGN14.SetAttrs("Brush#30D3D3D3");
            // A close equal to the previous close counts as up.
            Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = @"Closeup";
            CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = @"CloseDn";
            // The four conditions pair data1 < data2 or data1 >= data2 with an up or down close,
            // so at most one of AA1 to AA4 draws STOCK on a bar. The others are NaN, which leaves
            // them blank.
            AA1 = IF(data1 < data2 & Closeup, STOCK, double.NaN);
            AA1.Name = @"AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA2 = IF(data1 < data2 & CloseDn, STOCK, double.NaN);
            AA2.Name = @"AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA3 = IF(data1 >= data2 & Closeup, STOCK, double.NaN);
            AA3.Name = @"AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA4 = IF(data1 >= data2 & CloseDn, STOCK, double.NaN);
            AA4.Name = @"AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // Returns 17 series: the seven levels, the six fills and the four bar series; Price,
            // data1 and data2 are not included.
            return new FormulaPackage(new FormulaData[] { Val7, Val6, Val5, Val4, Val3, Val2, Val1, FILLRGN9, FILLRGN10, FILLRGN11, FILLRGN12, FILLRGN13, FILLRGN14, AA1, AA2, AA3, AA4 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        public override string Description
        {
            get
            {
                // Holds the price-selection formula and sample parameter sets as display text; Run
                // does not read it.
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}
