using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{

////BBN:=Input(Title:="布林通道天数" ,MinVal:=0,MaxVal:=100,DefaultVal:=60 );
////P1:=Input(Title:="标准差系数1" ,MinVal:=0.8,MaxVal:=3,DefaultVal:=1.0);
////P2:=Input(Title:="标准差系数2" ,MinVal:=1.8,MaxVal:=8,DefaultVal:=2 );
////DALDARA:=Input(Title:="套利轨定义:0双头轨,1单头轨,2反向双头轨,3反向单头轨" ,MinVal:=0,MaxVal:=3,DefaultVal:=1);
////MID:REF(MA((H+L+C)/3,BBN),1),COLORBLUE,LINETHICK3;
////HL:MID+P1*STDP(CLOSE,BBN),COLORBLACK,LINETHICK2;
////LL:MID-P1*STDP(CLOSE,BBN),COLORBLACK,LINETHICK2;
////HL2:MID+P2*STDP(CLOSE,BBN),COLORBLACK,LINETHICK2;
////LL2:MID-P2*STDP(CLOSE,BBN),COLORBLACK,LINETHICK2;
////TEXT_VISIBLE(MID,0);
////TEXT_VISIBLE(HL,0);
////TEXT_VISIBLE(LL,0);
////TEXT_VISIBLE(HL2,0);
////TEXT_VISIBLE(LL2,0);
////FILLRGN(1,HL,HL2,EXTENDLR,BRUSH#207FFF00);
////FILLRGN(1,LL,LL2,EXTENDLR,BRUSH#15FF0000);
////MAH: MA(H,10),COLORGREEN,LINETHICK2;
////MAL: MA(L,8),COLORRED,LINETHICK2;
////FILLRGN(1,MAH,MAL,EXTENDLR,BRUSH#8000CED1);
////MAHW: MA(H,50),COLORGREEN,LINETHICK3;
////MALW: MA(L,40),COLORRED,LINETHICK3;
////FILLRGN(1,MAHW,MALW,EXTENDLR,BRUSH#4090EE90);
////MAHM: MA(H,200),COLORGREEN,LINETHICK4;
////MALM: MA(L,160),COLORRED,LINETHICK4;
////FILLRGN(1,MAHM,MALM,EXTENDLR,BRUSH#30DDA0DD);
////TEXT_VISIBLE(MAH,0);
////TEXT_VISIBLE(MAL,0);
////TEXT_VISIBLE(MAHW,0);
////TEXT_VISIBLE(MALW,0);
////TEXT_VISIBLE(MAHM,0);
////TEXT_VISIBLE(MALM,0);
////MXCD:MAX(MAH,MAL),NODRAW;
////MNCD:MIN(MAH,MAL),NODRAW;
////MXCW:MAX(MAHW,MALW),NODRAW;
////MNCW:MIN(MAHW,MALW),NODRAW;
////MXCM:MAX(MAHM,MALM),NODRAW;
////MNCM:MIN(MAHM,MALM),NODRAW;
////LongD:= BARSSINCEWITHRESET(SUM(CLOSE >= MXCD,2) > 1,SUM(CLOSE < MNCD,2) > 1);
////ShortD:= BARSSINCEWITHRESET(SUM(CLOSE < MNCD,2) > 1,SUM(CLOSE >= MXCD,2) > 1);
////LongW:= BARSSINCEWITHRESET(SUM(CLOSE >= MXCW,2) > 1,SUM(CLOSE < MNCW,2) > 1);
////ShortW:= BARSSINCEWITHRESET(SUM(CLOSE < MNCW,2) > 1,SUM(CLOSE >= MXCW,2) > 1);
////LongM:= BARSSINCEWITHRESET(SUM(CLOSE >= MXCM,2) > 1,SUM(CLOSE < MNCM,2) > 1);
////ShortM:= BARSSINCEWITHRESET(SUM(CLOSE < MNCM,2) > 1,SUM(CLOSE >= MXCM,2) > 1);
////Sys1:= IF(LongD, 1, IF(ShortD, -1, 0));
////Sys2:= IF(LongW, 1, IF(ShortW, -1, 0));
////Sys3:= IF(LongM, 1, IF(ShortM, -1, 0));
////Closeup:=CLOSE >= REF(CLOSE,1);
////CloseDn:=CLOSE < REF(CLOSE,1);
////AA1:IF(DALDARA=1 AND Sys1=-1 AND Closeup,STOCK,NULL), width2,MONOSTOCK,BRUSHWhite,COLORDarkRed;
////AA2:IF(DALDARA=1 AND Sys1=-1 AND CloseDn,STOCK,NULL), width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed;
////AA3:IF(DALDARA=1 AND Sys1=1 AND Closeup,STOCK,NULL), width2,MONOSTOCK,BRUSHWhite,COLORBlue;
////AA4:IF(DALDARA=1 AND Sys1=1 AND CloseDn,STOCK,NULL), width2,MONOSTOCK,BRUSHBLUE,COLORBlue;
////AA5:IF(DALDARA=1 AND Sys1=0 AND Closeup,STOCK,NULL), width2,MONOSTOCK,BRUSHWhite,COLORGold;
////AA6:IF(DALDARA=1 AND Sys1=0 AND CloseDn,STOCK,NULL), width2,MONOSTOCK,BRUSHGold,COLORGold;
////AA7:IF(DALDARA=2 AND Sys2=-1 AND Closeup,STOCK,NULL), width2,MONOSTOCK,BRUSHWhite,COLORDarkRed;
////AA8:IF(DALDARA=2 AND Sys2=-1 AND CloseDn,STOCK,NULL), width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed;
////AA9:IF(DALDARA=2 AND Sys2=1 AND Closeup,STOCK,NULL), width2,MONOSTOCK,BRUSHWhite,COLORBlue;
////AA10:IF(DALDARA=2 AND Sys2=1 AND CloseDn,STOCK,NULL), width2,MONOSTOCK,BRUSHBLUE,COLORBlue;
////AA11:IF(DALDARA=2 AND Sys2=0 AND Closeup,STOCK,NULL), width2,MONOSTOCK,BRUSHWhite,COLORGold;
////AA12:IF(DALDARA=2 AND Sys2=0 AND CloseDn,STOCK,NULL), width2,MONOSTOCK,BRUSHGold,COLORGold;
////AA13:IF(DALDARA=3 AND Sys3=-1 AND Closeup,STOCK,NULL), width2,MONOSTOCK,BRUSHWhite,COLORDarkRed;
////AA14:IF(DALDARA=3 AND Sys3=-1 AND CloseDn,STOCK,NULL), width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed;
////AA15:IF(DALDARA=3 AND Sys3=1 AND Closeup,STOCK,NULL), width2,MONOSTOCK,BRUSHWhite,COLORBlue;
////AA16:IF(DALDARA=3 AND Sys3=1 AND CloseDn,STOCK,NULL), width2,MONOSTOCK,BRUSHBLUE,COLORBlue;
////AA17:IF(DALDARA=3 AND Sys3=0 AND Closeup,STOCK,NULL), width2,MONOSTOCK,BRUSHWhite,COLORGold;
////AA18:IF(DALDARA=3 AND Sys3=0 AND CloseDn,STOCK,NULL), width2,MONOSTOCK,BRUSHGold,COLORGold;
////TEXT_VISIBLE(AA1,0);
////TEXT_VISIBLE(AA2,0);
////TEXT_VISIBLE(AA3,0);
////TEXT_VISIBLE(AA4,0);
////TEXT_VISIBLE(AA5,0);
////TEXT_VISIBLE(AA6,0);
////TEXT_VISIBLE(AA7,0);
////TEXT_VISIBLE(AA8,0);
////TEXT_VISIBLE(AA9,0);
////TEXT_VISIBLE(AA10,0);
////TEXT_VISIBLE(AA11,0);
////TEXT_VISIBLE(AA12,0);
////TEXT_VISIBLE(AA13,0);
////TEXT_VISIBLE(AA14,0);
////TEXT_VISIBLE(AA15,0);
////TEXT_VISIBLE(AA16,0);
////TEXT_VISIBLE(AA17,0);
////TEXT_VISIBLE(AA18,0);
    [UserCategory("HK")]
    public class DALDARA_HK_JB_MAC_Channel_D_W_M_BB60 : FormulaBase
    {
        public double BBN;
        public double P1;
        public double P2;
        public double DALDARA;
        public DALDARA_HK_JB_MAC_Channel_D_W_M_BB60()
        {
            // Each parameter is registered as name, default, minimum and maximum, mirroring the
            // Input lines above. BBN sets both the midline window and the deviation window.
            AddParam("BBN", "60", "0", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "8", "", FormulaParamType.Double);
            // DALDARA selects which horizon colours the bars. 1 selects short, 2 medium and 3 long. 0
            // leaves bars uncoloured.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DataProvider must be set before any series is built, because H, L, C, CLOSE and
            // STOCK read from it.
            DataProvider = DP;
            // The typical price (H+L+C)/3 is averaged over BBN bars and then shifted back one bar
            // by REF. This keeps the current bar out of its own midline. The bands below use the
            // population deviation of CLOSE rather than of the typical price.
            FormulaData MID = REF(MA((H + L + C) / (FormulaData)3d, BBN), 1d);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Band offsets scale with the deviation. For example, MID 100, STDP 2, P1 1 and P2 2
            // give HL 102, LL 98, HL2 104 and LL2 96. The fills below shade the gaps between HL
            // and HL2 and between LL and LL2.
            FormulaData HL = MID + (FormulaData)(P1) * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - (FormulaData)(P1) * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = MID + (FormulaData)(P2) * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - (FormulaData)(P2) * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Labels are hidden for the band lines. Only the lines and fills are drawn.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            FormulaData Channe1post1 = FILLRGN((FormulaData)1d, HL, HL2);
            Channe1post1.SetAttrs("ExtendLR,Brush#207FFF00");

            FormulaData Channe1post2 = FILLRGN((FormulaData)1d, LL, LL2);
            Channe1post2.SetAttrs("ExtendLR,Brush#15FF0000");

            // The short channel averages highs over 10 bars and lows over 8. The medium channel
            // below uses 50 and 40, and the long channel uses 200 and 160. Until that many bars
            // exist, the longer averages and their trend states have less history to work from.
            FormulaData MAH = MA(H, 10d);
            MAH.Name = "MAH";
            MAH.SetAttrs("Width2,ColorGreen");

            FormulaData MAL = MA(L, 8d);
            MAL.Name = "MAL";
            MAL.SetAttrs("Width2,ColorRed");

            FormulaData Channe2post1 = FILLRGN((FormulaData)1d, MAH, MAL);
            Channe2post1.SetAttrs("ExtendLR,Brush#8000CED1");

            FormulaData MAHW = MA(H, 50d);
            MAHW.Name = "MAHW";
            MAHW.SetAttrs("Width3,ColorGreen");

            FormulaData MALW = MA(L, 40d);
            MALW.Name = "MALW";
            MALW.SetAttrs("Width3,ColorRed");

            FormulaData Channe2post2 = FILLRGN((FormulaData)1d, MAHW, MALW);
            Channe2post2.SetAttrs("ExtendLR,Brush#4090EE90");

            FormulaData MAHM = MA(H, 200d);
            MAHM.Name = "MAHM";
            MAHM.SetAttrs("Width4,ColorGreen");

            FormulaData MALM = MA(L, 160d);
            MALM.Name = "MALM";
            MALM.SetAttrs("Width4,ColorRed");

            FormulaData Channe2post3 = FILLRGN((FormulaData)1d, MAHM, MALM);
            Channe2post3.SetAttrs("ExtendLR,Brush#30DDA0DD");

            SETTEXTVISIBLE(MAH, false);
            SETTEXTVISIBLE(MAL, false);
            SETTEXTVISIBLE(MAHW, false);
            SETTEXTVISIBLE(MALW, false);
            SETTEXTVISIBLE(MAHM, false);
            SETTEXTVISIBLE(MALM, false);

            // MAH and MAL can cross, so the channel edges are taken as their per-bar max and min.
            // A close is then tested against the true top or bottom, whichever average it is. The
            // same applies to the medium and long pairs.
            FormulaData MXCD = MAX(new[] { MAH, MAL });
            MXCD.Name = "MXCD";
            FormulaData MNCD = MIN(new[] { MAH, MAL });
            MNCD.Name = "MNCD";
            FormulaData MXCW = MAX(new[] { MAHW, MALW });
            MXCW.Name = "MXCW";
            FormulaData MNCW = MIN(new[] { MAHW, MALW });
            MNCW.Name = "MNCW";
            FormulaData MXCM = MAX(new[] { MAHM, MALM });
            MXCM.Name = "MXCM";
            FormulaData MNCM = MIN(new[] { MAHM, MALM });
            MNCM.Name = "MNCM";
            // SUM of a 0/1 condition over 2 bars being greater than 1 means the condition held on
            // both this bar and the one before. A single close beyond the channel does not
            // trigger. For example, closes at or above MXCD on two bars in a row give a sum of 2.
            // The long and short series swap their trigger and reset conditions, so a confirmed
            // break on one side resets the other side's count.
            FormulaData LongD = BARSSINCEWITHRESET(SUM(CLOSE >= MXCD, 2d) > (FormulaData)1d, SUM(CLOSE < MNCD, 2d) > (FormulaData)1d);
            LongD.Name = "LongD";
            FormulaData ShortD = BARSSINCEWITHRESET(SUM(CLOSE < MNCD, 2d) > (FormulaData)1d, SUM(CLOSE >= MXCD, 2d) > (FormulaData)1d);
            ShortD.Name = "ShortD";
            FormulaData LongW = BARSSINCEWITHRESET(SUM(CLOSE >= MXCW, 2d) > (FormulaData)1d, SUM(CLOSE < MNCW, 2d) > (FormulaData)1d);
            LongW.Name = "LongW";
            FormulaData ShortW = BARSSINCEWITHRESET(SUM(CLOSE < MNCW, 2d) > (FormulaData)1d, SUM(CLOSE >= MXCW, 2d) > (FormulaData)1d);
            ShortW.Name = "ShortW";
            FormulaData LongM = BARSSINCEWITHRESET(SUM(CLOSE >= MXCM, 2d) > (FormulaData)1d, SUM(CLOSE < MNCM, 2d) > (FormulaData)1d);
            LongM.Name = "LongM";
            FormulaData ShortM = BARSSINCEWITHRESET(SUM(CLOSE < MNCM, 2d) > (FormulaData)1d, SUM(CLOSE >= MXCM, 2d) > (FormulaData)1d);
            ShortM.Name = "ShortM";
            // Sys is 1 when LongD is nonzero and -1 when only ShortD is nonzero. LongD is tested
            // first, so it wins when both are nonzero. Sys is 0 only when both are zero.
            FormulaData Sys1 = IF(LongD, (FormulaData)1d, IF(ShortD, (FormulaData)(-1d), (FormulaData)0d));
            Sys1.Name = "Sys1";
            FormulaData Sys2 = IF(LongW, (FormulaData)1d, IF(ShortW, (FormulaData)(-1d), (FormulaData)0d));
            Sys2.Name = "Sys2";
            FormulaData Sys3 = IF(LongM, (FormulaData)1d, IF(ShortM, (FormulaData)(-1d), (FormulaData)0d));
            Sys3.Name = "Sys3";
            // The comparison is >=, so an unchanged close counts as up. CloseDn is its strict
            // complement, which keeps the two exclusive. On the first bar REF has no prior value,
            // so neither may hold there.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1d));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1d));
            CloseDn.Name = "CloseDn";

            // Each AA series shows the bar only where DALDARA, the trend state and the close direction
            // all match, and NaN elsewhere, so nothing is drawn on other bars. Within one DALDARA
            // value the six series are mutually exclusive, because Sys is exactly one of -1, 1 or
            // 0 and Closeup and CloseDn are complements. Each bar is therefore coloured at most
            // once. DALDARA 1, 2 and 3 pick the short, medium and long horizon. DALDARA 0 matches no
            // series, so no bar is coloured.
            FormulaData AA1 = IF((FormulaData)(DALDARA == 1d) & Sys1 == (FormulaData)(-1d) & Closeup, STOCK, (FormulaData)double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF((FormulaData)(DALDARA == 1d) & Sys1 == (FormulaData)(-1d) & (CloseDn), STOCK, (FormulaData)double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3 = IF((FormulaData)(DALDARA == 1d) & Sys1 == (FormulaData)1d & (Closeup), STOCK, (FormulaData)double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF((FormulaData)(DALDARA == 1d) & Sys1 == (FormulaData)1d & (CloseDn), STOCK, (FormulaData)double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA5 = IF((FormulaData)(DALDARA == 1d) & Sys1 == (FormulaData)0d & (Closeup), STOCK, (FormulaData)double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA6 = IF((FormulaData)(DALDARA == 1d) & Sys1 == (FormulaData)0d & (CloseDn), STOCK, (FormulaData)double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            FormulaData AA7 = IF((FormulaData)(DALDARA == 2d) & Sys2 == (FormulaData)(-1d) & (Closeup), STOCK, (FormulaData)double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA8 = IF((FormulaData)(DALDARA == 2d) & Sys2 == (FormulaData)(-1d) & (CloseDn), STOCK, (FormulaData)double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA9 = IF((FormulaData)(DALDARA == 2d) & Sys2 == (FormulaData)1d & (Closeup), STOCK, (FormulaData)double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA10 = IF((FormulaData)(DALDARA == 2d) & Sys2 == (FormulaData)1d & (CloseDn), STOCK, (FormulaData)double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA11 = IF((FormulaData)(DALDARA == 2d) & Sys2 == (FormulaData)0d & (Closeup), STOCK, (FormulaData)double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA12 = IF((FormulaData)(DALDARA == 2d) & Sys2 == (FormulaData)0d & (CloseDn), STOCK, (FormulaData)double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            FormulaData AA13 = IF((FormulaData)(DALDARA == 3d) & Sys3 == (FormulaData)(-1d) & (Closeup), STOCK, (FormulaData)double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA14 = IF((FormulaData)(DALDARA == 3d) & Sys3 == (FormulaData)(-1d) & (CloseDn), STOCK, (FormulaData)double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA15 = IF((FormulaData)(DALDARA == 3d) & Sys3 == (FormulaData)1d & (Closeup), STOCK, (FormulaData)double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA16 = IF((FormulaData)(DALDARA == 3d) & Sys3 == (FormulaData)1d & (CloseDn), STOCK, (FormulaData)double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA17 = IF((FormulaData)(DALDARA == 3d) & Sys3 == (FormulaData)0d & (Closeup), STOCK, (FormulaData)double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA18 = IF((FormulaData)(DALDARA == 3d) & Sys3 == (FormulaData)0d & (CloseDn), STOCK, (FormulaData)double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);

            // Only series placed in this package are output. The MX/MN edges, Long/Short counts
            // and Sys states stay internal and serve only to build the AA series.
            return new FormulaPackage(new[] { MID, HL, LL, HL2, LL2, Channe1post1, Channe1post2, MAH, MAL, Channe2post1, MAHW, MALW, Channe2post2, MAHM, MALM, Channe2post3, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");
        }

        public override string LongName => "Channels";

        public override string Description => "";
    }
}
