/*
 * Builds a chart overlay from the bars handed to Run. It draws a channel around the previous bar's
 * typical-price average and scores the trend from the 20- and 50-bar close averages. That score
 * picks between two stacked sets of volatility bands and colours the candle series. It also draws
 * Ichimoku lines with cloud fills and a short typical-price cloud. Everything is computed in one
 * pass after the data provider is assigned, and all series, fills and candles go back together in
 * a single package.
 */
using System;
using System.Runtime;
using System.Windows;
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

// 该代码声明属于HK用户分类;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class Color_HK_Ichimoku_Clouds_w_Trend_Advisor_Diamond_Phase_20_50_SMA : JalveVel.Edge.Scripting.FormulaBase
    {
        #region 用户参数

        public double TENKANPERIOD;//Tenkan Period
        public double KIJUNPERIOD;//Kijun Period
        /// <summary>
        /// Zero makes Chikou NaN on every bar so nothing is drawn; any other value plots the close
        /// shifted by the Kijun period.
        /// </summary>
        public double CHIKOU_PLT;
        public double BBN;//BollBand Channel Period
        /// <summary>
        /// Multiplies the population standard deviation of closes to set HL and LL; P2 does the
        /// same for the outer lines HL2 and LL2.
        /// </summary>
        public double P1;
        public double P2;
        #endregion

        public Color_HK_Ichimoku_Clouds_w_Trend_Advisor_Diamond_Phase_20_50_SMA()
        {
            // Each parameter is registered under a name matching its upper-case field, with
            // numeric text such as 9, 0 and 100 for the Tenkan period.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "2", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "3", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since H, L, C, CLOSE and STOCK below are all
            // read from this provider.
            this.DataProvider = DP;

                // Average of (H+L+C)/3 over BBN bars, shifted back one bar, so the channel centre
                // on a bar ignores that bar's own prices.
                FormulaData MID_P = REF((MA((H + L + C) / 3, BBN)), 1);
                MID_P.Name = "MID";
                MID_P.SetAttrs("Width3,ColorBlue");

                // Worked case: MID 100, STDP of closes 2, P1 1 gives HL 102 and LL 98, and P2 2
                // gives HL2 104 and LL2 96.
                FormulaData HL_P = MID_P+ P1 * STDP(CLOSE,BBN);
                HL_P.Name = @"HL";
                HL_P.SetAttrs("Width2,ColorBlack");
                FormulaData LL_P = MID_P - P1 * STDP(CLOSE, BBN);
                LL_P.Name = @"LL";
                LL_P.SetAttrs("Width2,ColorBlack");
                FormulaData HL2_P = MID_P + P2 * STDP(CLOSE, BBN);
                HL2_P.Name = @"HL2";
                HL2_P.SetAttrs("Width2,ColorBlack");
                FormulaData LL2_P = MID_P- P2 * STDP(CLOSE, BBN);
                LL2_P.Name = @"LL2";
                LL2_P.SetAttrs("Width2,ColorBlack");
                SETTEXTVISIBLE(MID_P, false);
                SETTEXTVISIBLE(HL_P, false);
                SETTEXTVISIBLE(LL_P, false);
                SETTEXTVISIBLE(HL2_P, false);
                SETTEXTVISIBLE(LL2_P, false);

            #region    
            var ML1 = MA(CLOSE, 20);
            ML1.Name = "ML1";
            var ML2 = MA(CLOSE, 50);
            ML2.Name = "ML2";

            // The six phase tests together cover the cases where ML1, ML2 and the close all
            // differ, and no two can hold at once. Each bar therefore gets exactly one value from
            // -3 to 3, or 0 when any two of them are equal.
            var RecP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1), 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Example: ML1 10, ML2 12, close 11 sets only RecP, so Total is 1 and the bullish band
            // set is used below.
            var Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Two-bar range is the highest high minus the lowest low of this bar and the previous
            // one; AVTR is its 20-bar average and SD its 20-bar standard deviation.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";

            var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";

            // Bullish levels are the 20-bar highest of H minus AVTR with an SD offset running from
            // -3 (BLV7) to +3 (BLV1). Bearish levels mirror this as 20-bar lowest of L plus AVTR,
            // offsets +3 (BrV7) to -3 (BrV1).
            var BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";
            var BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";

            var BLV6 = HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";
            var BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";

            var BLV5 = HHV(H - AVTR - SD, 20);
            BLV5.Name = "BLV5";
            var BrV5 = LLV(L + AVTR + SD, 20);
            BrV5.Name = "BrV5";

            var BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";
            var BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";

            var BLV3 = HHV(H - AVTR + SD, 20);
            BLV3.Name = "BLV3";
            var BrV3 = LLV(L + AVTR - SD, 20);
            BrV3.Name = "BrV3";

            var BLV2 = HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";
            var BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";

            var BLV1 = HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";
            var BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";

            // A positive Total selects the bullish level. Zero or negative selects the bearish
            // one, so a flat score is drawn as bearish.
            var Val7 = IF((Total > 0), BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            var Val6 = IF((Total > 0), BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            var Val5 = IF((Total > 0), BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            var Val4 = IF((Total > 0), BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            var Val3 = IF((Total > 0), BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            var Val2 = IF((Total > 0), BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            var Val1 = IF((Total > 0), BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // A first argument of 1 fills every bar, so each fill shades the strip between two
            // neighbouring Val lines.
            var Fill_1 = FILLRGN(1, Val1, Val2);
            Fill_1.SetAttrs("Brush#45FFD700");
            var Fill_2 = FILLRGN(1, Val2, Val3);
            Fill_2.SetAttrs("Brush#55ADFF2F");
            var Fill_3 = FILLRGN(1, Val3, Val4);
            Fill_3.SetAttrs("Brush#35008000");
            var Fill_4 = FILLRGN(1, Val4, Val5);
            Fill_4.SetAttrs("Brush#30FF0000");
            var Fill_5 = FILLRGN(1, Val5, Val6);
            Fill_5.SetAttrs("Brush#2000FFFF");
            var Fill_6 = FILLRGN(1, Val6, Val7);
            Fill_6.SetAttrs("Brush#30D3D3D3");
            #endregion

            #region Ichimoku Kinko Hyo 2015
   
            // Midpoint of the period's highest high and lowest low; with a 9-bar high of 110 and
            // low of 90 Tenkan is 100.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // Negative shift reads the close KIJUNPERIOD bars later, so the last KIJUNPERIOD bars
            // have no value to plot.
            var Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // Both leading spans are shifted by KIJUNPERIOD; Senkou B uses twice the Kijun window,
            // 52 bars at the default 26.
            var SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            var SenkouB = REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // TK1 shades only bars where both Tenkan and Kijun sit above the whole cloud, TK2 only
            // where both sit below it.
            var TK1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            TK1.SetAttrs("Brush#307FFF00");
            var TK2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            TK2.SetAttrs("Brush#30F4A460");
            // SA1 and SA2 share the same bounds, and their conditions pick which colour applies;
            // bars where the spans are equal get neither.
            var SA1 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            SA1.SetAttrs("Brush#300000FF");
            var SA2 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            SA2.SetAttrs("Brush#30FF0000");
            var TK1KJ4 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            TK1KJ4.SetAttrs("Brush#3500FFFF");
            var TK2KJ4 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            TK2KJ4.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            #endregion

            #region 威廉云   

            // DD is the previous bar's 3-bar typical-price average and DD1 is DD one bar earlier,
            // so the fills below show whether DD rose or fell.
            var DD = REF((MA((H + L + C) / 3, 3)), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF((MA((H + L + C) / 3, 15)), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            var Fdd1 = FILLRGN((DD > DD1), DD, DD1);
            Fdd1.SetAttrs("Brush#5000FF00");
            var Fdd2 = FILLRGN((DD < DD1), DD, DD1);
            Fdd2.SetAttrs("Brush#80008000");
            #endregion

            #region 1st ICHIMOKU KINKO HYO 
            // An unchanged close counts as up, so every bar with a previous close is either
            // Closeup or CloseDn.
            var Closeup = CLOSE >= REF(CLOSE,1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE,1);
            CloseDn.Name = "CloseDn";

            // Candles are drawn only where Total is non-zero. The sign of Total picks the colour
            // set, and the close direction picks the body brush. When Total is 0 all four series
            // are NaN and no candle is drawn.
            var TR_P1 = IF((Total < 0 & Closeup), STOCK, NaN);
            TR_P1.Name = "AA1";
            TR_P1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var TR_P2 = IF((Total <0  & CloseDn), STOCK, NaN);
            TR_P2.Name = "AA2";
            TR_P2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var TR_P3 = IF((Total > 0 & Closeup), STOCK, NaN);
            TR_P3.Name = "AA3";
            TR_P3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var TR_P4 = IF((Total > 0 & CloseDn), STOCK, NaN);
            TR_P4.Name = "AA4";
            TR_P4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            SETTEXTVISIBLE(TR_P1, false);
            SETTEXTVISIBLE(TR_P2, false);
            SETTEXTVISIBLE(TR_P3, false);
            SETTEXTVISIBLE(TR_P4, false);
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            #endregion

            #region Output
            // The order of this array is the order of the outputs; ML1, ML2, the phase values and
            // the helper comparisons are computed but not returned.
            return new FormulaPackage(new FormulaData[] { MID_P,HL_P,LL_P,HL2_P,LL2_P,
                                      Val7,Val6,Val5,Val4,Val3,Val2,Val1,Fill_1,Fill_2,Fill_3,Fill_4,Fill_5,Fill_6,//Trader Advisor            
                                        Tenkan, Kijun, Chikou, /*Senkou A*/ SenkouA, /*Senkou B*/ SenkouB,/*IKH*/ TK1, TK2, SA1, SA2, TK1KJ4, TK2KJ4,//1st ICHIMOKU KINKO HYO 
                                      DD,DD1, WD, Fdd1, Fdd2,//Williams Cloud    
                                        TR_P1, TR_P2, TR_P3, TR_P4
                                       }, "");
            #endregion    
        }
        public override string LongName
        {
            get
            {
                // Short name for the indicator.
                return "Clouds";
            }
        }
        public override string Description
        {
            get
            {
                // Long text shown as the indicator's description.
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }

    }

}
