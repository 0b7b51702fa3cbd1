/*
 * Draws the same seven colour-filled price bands and four bar-colouring series, driven by a
 * weighted blend of four EMA oscillators. Run builds a price series chosen by TYPE1. It then forms
 * four fast-minus-slow EMA differences from the X and Y lengths, weights them 1 to 4, averages
 * them and smooths the result into Data1, with a 5-bar average Data2 as its signal line. The sign
 * of Data1 picks the high-side or low-side band set. Data1 against Data2, together with the close
 * direction, picks the bar colour.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Reflection.Emit;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Color_HK_AG_4_Osc_Comb_w_Dev_Stop : FormulaBase
    {
        /// <summary>
        /// Selects the price series in Run; the registered range 1 to 8 matches its eight branches,
        /// and any other value takes the four-price average.
        /// </summary>
        public Double TYPE1;
        /// <summary>
        /// X1 to X4 are the fast EMA lengths of the four oscillators A1 to A4.
        /// </summary>
        public Double X1;
        public Double X2;
        public Double X3;
        public Double X4;
        /// <summary>
        /// Y1 to Y4 are the matching slow EMA lengths; each Y default is larger than its X default.
        /// </summary>
        public Double Y1;
        public Double Y2;
        public Double Y3;
        public Double Y4;

        public Color_HK_AG_4_Osc_Comb_w_Dev_Stop()
        {
            // Registers Type1 and the eight EMA lengths; the defaults pair 5/17, 5/35, 10/70 and
            // 25/85.
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.NONE);
            AddParam("X1", "5", "2", "200", "", FormulaParamType.NONE);
            AddParam("X2", "5", "2", "200", "", FormulaParamType.NONE);
            AddParam("X3", "10", "2", "400", "", FormulaParamType.NONE);
            AddParam("X4", "25", "2", "300", "", FormulaParamType.NONE);
            AddParam("Y1", "17", "3", "300", "", FormulaParamType.NONE);
            AddParam("Y2", "35", "3", "300", "", FormulaParamType.NONE);
            AddParam("Y3", "70", "3", "500", "", FormulaParamType.NONE);
            AddParam("Y4", "85", "3", "600", "", FormulaParamType.NONE);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Price;
            FormulaData A1;
            FormulaData A2;
            FormulaData A3;
            FormulaData A4;
            FormulaData Data1;
            FormulaData Data2;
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

            Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Price.Name = @"Price";
            // A1 to A4 carry weights 1, 2, 3 and 4, so longer pairs count more. The weights sum to
            // 10, which is why Data1 divides by 10.
            A1 = (EMA(Price, X1) - EMA(Price, Y1)) * 1;
            A1.Name = @"A1";
            A2 = (EMA(Price, X2) - EMA(Price, Y2)) * 2;
            A2.Name = @"A2";
            A3 = (EMA(Price, X3) - EMA(Price, Y3)) * 3;
            A3.Name = @"A3";
            A4 = (EMA(Price, X4) - EMA(Price, Y4)) * 4;
            A4.Name = @"A4";
            // Dividing by 10 makes Data1 a weighted mean: if all four EMA differences equal 0.5,
            // the sum is 0.5 × 10 = 5, and 5 / 10 = 0.5. Three passes of a 2-bar average then
            // smooth it.
            Data1 = MA(MA(MA((A1 + A2 + A3 + A4) / 10, 2), 2), 2);
            Data1.Name = @"Data1";
            // Data2 lags Data1 by a 5-bar average and is drawn as a wide line; the bar colours
            // compare Data1 against it.
            Data2 = MA(Data1, 5);
            Data2.Name = @"Data2";
            Data2.SetAttrs("width2,ColorBlue");
            // AVTR and SD are the 20-bar mean and standard deviation of the two-bar range HHV(H,2)
            // - LLV(L,2). All fourteen levels below offset from them.
            AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = @"AVTR";
            SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = @"SD";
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
            // Since SD is non-negative, Data1 >= 0 gives Val1 as the top level down to Val7. Data1
            // < 0 uses the BrV set, where Val7 is the top and Val1 the bottom.
            Val7 = IF(Data1 >= 0, BLV7, BrV7);
            Val7.Name = @"Val7";
            Val7.SetAttrs("ColorBlack");
            Val6 = IF(Data1 >= 0, BLV6, BrV6);
            Val6.Name = @"Val6";
            Val6.SetAttrs("ColorBlue");
            Val5 = IF(Data1 >= 0, BLV5, BrV5);
            Val5.Name = @"Val5";
            Val5.SetAttrs("ColorCyan");
            Val4 = IF(Data1 >= 0, BLV4, BrV4);
            Val4.Name = @"Val4";
            Val4.SetAttrs("ColorRed");
            Val3 = IF(Data1 >= 0, BLV3, BrV3);
            Val3.Name = @"Val3";
            Val3.SetAttrs("ColorGreen");
            Val2 = IF(Data1 >= 0, BLV2, BrV2);
            Val2.Name = @"Val2";
            Val2.SetAttrs("ColorLime");
            Val1 = IF(Data1 >= 0, BLV1, BrV1);
            Val1.Name = @"Val1";
            Val1.SetAttrs("ColorGold");
            // Six fills shade each gap between neighbouring levels, Val1/Val2 through Val6/Val7.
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
            Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = @"Closeup";
            CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = @"CloseDn";
            // Data1 below or at/above Data2, combined with an up close (including unchanged) or a
            // down close, gives four exclusive cases. On any bar at most one AA series shows STOCK
            // and the rest stay NaN.
            AA1 = IF(Data1 < Data2 & Closeup, STOCK, double.NaN);
            AA1.Name = @"AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA2 = IF(Data1 < Data2 & CloseDn, STOCK, double.NaN);
            AA2.Name = @"AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA3 = IF(Data1 >= Data2 & Closeup, STOCK, double.NaN);
            AA3.Name = @"AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA4 = IF(Data1 >= Data2 & CloseDn, STOCK, double.NaN);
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
            // Returns 18 series, with Data2 first, then the levels, fills and bar series; Price,
            // A1 to A4 and Data1 are not included.
            return new FormulaPackage(new FormulaData[] { Data2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, FILLRGN9, FILLRGN10, FILLRGN11, FILLRGN12, FILLRGN13, FILLRGN14, AA1, AA2, AA3, AA4 }, "");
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
                // The description is empty, unlike the single-oscillator band formula.
                return @"";
            }
        }
    }
}
