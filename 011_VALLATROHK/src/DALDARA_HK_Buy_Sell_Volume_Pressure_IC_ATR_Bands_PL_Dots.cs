/*
 * Builds one chart overlay from price and volume: ATR-scaled bands around a slow average of
 * typical price, an Ichimoku set with shaded clouds, a fill between two lagged three-bar averages,
 * and bar recolouring driven by an estimated buy/sell split of each bar's volume. The constructor
 * registers ten parameters, and Run derives every series from the provider's bars. Later groups
 * read earlier ones: the bar-colouring series read the BSP flags, PLmn/PLmx or MnTK/MxTK. DALDARA
 * chooses which of those decides the colours. Only the series placed in the returned package go
 * back to the chart, and the rest are intermediates.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Microsoft.SqlServer.Server;
using System.Data.SqlTypes;
using System.Dynamic;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Buy_Sell_Volume_Pressure_IC_ATR_Bands_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Each field shares its name, case aside, with a parameter added in the constructor, and
        /// Run reads them as doubles. Integer modes are therefore tested with == against whole
        /// numbers, as in DALDARA == 22.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Run treats 0 as "hide Chikou", because the IF then returns NaN on every bar. Any other
        /// value shows the line.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// BBN is the window of the typical-price average behind MID, so it shifts Base and all
        /// eight bands together.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        public double DALDARA;
        public double BL;
        public double INC;
        public double LB;

        public DALDARA_HK_Buy_Sell_Volume_Pressure_IC_ATR_Bands_PL_Dots()
        {

            // Each parameter is given as name, default, minimum, maximum. DALDARA must stay within 1
            // to 23, matching the colour modes handled in Run.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FPT_INT);
            // KijunPeriod is used four ways in Run: as the Kijun window, as the Chikou look-ahead,
            // as the Senkou lag, and doubled as the SenkouB window. The default 26 therefore also
            // gives a 52-bar SenkouB range.
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.FPT_INT);
            // Chikou_Plt is a 0/1 switch, and 0 leaves the Chikou line empty.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FPT_INT);
            // The minimum of 20 sets the shortest MID window. Base then averages MID over a fixed
            // 60 bars whatever BBN is.
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.FPT_INT);
            AddParam("P1", "1", ".8", "2", "", FormulaParamType.FPT_INT);
            AddParam("P2", "2", "1.8", "3", "", FormulaParamType.FPT_INT);
            // DALDARA selects the bar-colouring mode. Any new mode value needs its own AA series in
            // Run and a place in the returned list.
            AddParam("DALDARA", "2", "1", "23", "", FormulaParamType.FPT_INT);
            AddParam("BL", "3", "2", "100", "", FormulaParamType.FPT_INT);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.FPT_INT);
            AddParam("LB", "0", "0", "100", "", FormulaParamType.FPT_INT);

            
        }


        /// <summary>
        /// This is the entry point of your script.  It should calculate your values and return them in a collection.
        /// </summary>
        /// <param name="DP">A data provider that contains the stock data and periodicity you need to display your values.</param>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any series below is built.
            DataProvider = DP;

            // This formula will be run once for the entire chart.
            FormulaData MID = REF(MA((H+L+C)/3,BBN),1);
            // MID is the previous bar's BBN-bar mean of (H+L+C)/3, so the current bar never feeds
            // its own band centre. It is named and styled but not returned.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            //TR
            FormulaData Base = MA(MID,60);
            // Base smooths MID again over a fixed 60 bars and is the centre every band is measured
            // from.
            Base.Name = "Base";
            // A is the 10-bar ATR times 1, and TR smooths it over 60 bars to give the band unit.
            FormulaData A = 1*ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A,60);
            TR.Name = "TR";

            // Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2, UB1 is
            // 103.236, UB2 105.236, UB3 108.5 and UB4 113.7.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);

            FormulaData UB3 = Base + 4.250 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);

            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // Cen carries Base's values under its own name and style. Base itself is not returned,
            // so Cen is the centre line that reaches the chart.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);

            // The lower bands reuse the upper multipliers with a minus sign, so the set stays
            // symmetric about Cen. With Base 100 and TR 2 they sit at 96.764, 94.764, 91.5 and
            // 86.3, and changing a multiplier means editing both sides.
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
             
            // Ichimoku kinko hyo
            FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
            // 9-bar high of 110 and low of 100 give 105.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Kijun uses the same midpoint rule over KIJUNPERIOD bars, so with the defaults it
            // moves more slowly than Tenkan.
            FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // REF with a negative shift reads KIJUNPERIOD bars ahead, so each bar carries the
            // close from that many bars later.
            FormulaData Chikou = IF(CHIKOU_PLT == 0,double.NaN,REF(C,-KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK is the lower of Tenkan and Kijun on each bar. With Tenkan 105 and Kijun 100 it
            // is 100, and MxTK is 105.
            FormulaData MnTK = MIN(Tenkan,Kijun);
            MnTK.Name = "MnTK";

                // MxTK and MnTK bound the band between Tenkan and Kijun. The cloud fills and DALDARA
                // mode 23 read whichever line is on top on each bar, so the order of the two lines
                // does not matter.
                FormulaData MxTK = MAX(Tenkan,Kijun);
                MxTK.Name = "MxTK";

                (Tenkan >= Kijun).Name = "BLTK";
                (Tenkan < Kijun).Name = "BRTK";

            // SenkouA averages Tenkan and Kijun and lags the result by KIJUNPERIOD. Each bar shows
            // the midpoint computed KIJUNPERIOD bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2,KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB takes the high-low midpoint over 2 * KIJUNPERIOD bars and is lagged by
            // KIJUNPERIOD like SenkouA.
            FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the bottom and top of the cloud on each bar. The first two fills
            // use them to test whether the Tenkan/Kijun band clears the cloud entirely.
            FormulaData MnSAB = MIN(SenkouA,SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA,SenkouB);
            MxSAB.Name = "MxSAB";

            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";

            // Clouds1 fills the gap between the Tenkan/Kijun band and the cloud only where even
            // the lower of Tenkan and Kijun is above the cloud top. Clouds2 is the mirror case,
            // where the upper of the two is below the cloud bottom. Bars where the band overlaps
            // the cloud get neither fill.
            FormulaData Clouds1 = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);
            Clouds1.SetAttrs("Brush#307FFF00");
            FormulaData Clouds2 = FILLRGN(MxTK < MnSAB,MxTK,MnSAB);
            Clouds2.SetAttrs("Brush#30F4A460");
            // Clouds3 and Clouds4 shade the cloud with a brush chosen by which Senkou line is
            // higher. Where the two are equal, neither condition holds.
            FormulaData Clouds3 = FILLRGN(SenkouA > SenkouB,SenkouA,SenkouB);
            Clouds3.SetAttrs("Brush#300000FF");
            FormulaData Clouds4 = FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB);
            Clouds4.SetAttrs("Brush#30FF0000");
            // Clouds5 and Clouds6 shade between Tenkan and Kijun, again choosing the brush by
            // which line is on top.
            FormulaData Clouds5 = FILLRGN(Tenkan > Kijun,Tenkan,Kijun);
            Clouds5.SetAttrs("Brush#3500FFFF");
            FormulaData Clouds6 = FILLRGN(Kijun > Tenkan,Tenkan,Kijun);
            Clouds6.SetAttrs("Brush#30FF00FF");

            // Remove label
            SETTEXTVISIBLE(Tenkan,false);
            SETTEXTVISIBLE(Kijun,false);
            SETTEXTVISIBLE(Chikou,false);
            SETTEXTVISIBLE(SenkouA,false);
            SETTEXTVISIBLE(SenkouB,false); 

            // DD is the previous bar's 3-bar mean of typical price, and DD1 is DD one bar further
            // back. On bar i they cover bars i-3 to i-1 and i-4 to i-2.
            FormulaData DD = REF(MA((H+L+C)/3,3),1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD,1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same one-bar lag with a 15-bar window. It is drawn, but none of the
            // colouring tests read it.
            FormulaData WD = REF(MA((H+L+C)/3,15),1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the top and bottom of the DD/DD1 band for DALDARA 22. With DD 50.2
            // and DD1 49.8, PLmx is 50.2 and PLmn is 49.8.
            FormulaData PLmx = MAX(DD,DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD,DD1);
            PLmn.Name = "PLmn";

            // Remove label
            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(WD,false);

            // PL1 shades the band where DD is above DD1, meaning the short average has risen since
            // the prior bar. PL2 shades where it has fallen, and equal values get no fill.
            FormulaData PL1 = FILLRGN(DD > DD1,DD,DD1);
            PL1.SetAttrs("Brush#5000FF00");
            FormulaData PL2 = FILLRGN(DD < DD1,DD,DD1);
            PL2.SetAttrs("Brush#80008000");

            //  筹码集中
            FormulaData buyvol = IF(HIGH - LOW == 0, VOLUME / 2, (HIGH-OPEN + CLOSE - LOW)/2 / (HIGH - LOW) * VOLUME);
            // buyvol splits volume by where the open and close sit in the bar's range: ((H - O) +
            // (C - L)) / 2 / (H - L) * V. With H 10, L 8, O 9, C 9.5 and V 1000 this is 2.5 / 2 /
            // 2 * 1000 = 625. A bar with H equal to L takes the first branch and gets half the
            // volume.
            buyvol.Name = "buyvol";
            // sellvol is the matching share as a negative number. The same bar gives (-1 - 0.5) /
            // 2 / 2 * 1000 = -375. When the open and close lie inside the range, buyvol minus
            // sellvol equals the volume, 625 + 375 = 1000. The flat-bar branches give V/2 and -V/2
            // for the same total.
            FormulaData  sellvol = IF(HIGH - LOW == 0, VOLUME / -2, (LOW-OPEN+CLOSE-HIGH) /2 / (HIGH-LOW) * VOLUME);
            sellvol.Name = "sellvol";

            // Twenty buy/sell EMA pairs with periods from 3 to 60 in steps of 3. Suffixes a to t
            // follow that order, and DALDARA indexing relies on it.
            FormulaData BVAa = EMA(buyvol,3);
            // buyvol is averaged directly because it is not negative when the open and close lie
            // inside the bar's range.
            BVAa.Name = "BVAa";
            // ABS turns the negative sellvol into a magnitude so each pair can be compared in the
            // BSP flags. Without it, every sell EMA would sit at or below zero and every flag
            // would read buying.
            FormulaData SVAa = EMA(ABS(sellvol),3);
            SVAa.Name = "SVAa";    

            FormulaData BVAb = EMA(buyvol,6);
            BVAb.Name = "BVAb";
            FormulaData SVAb = EMA(ABS(sellvol),6);
            SVAb.Name = "SVAb";

            FormulaData BVAc = EMA(buyvol,9);
            BVAc.Name = "BVAc";
            FormulaData SVAc = EMA(ABS(sellvol),9);
            SVAc.Name = "SVAc";

            FormulaData BVAd = EMA(buyvol,12);
            BVAd.Name = "BVAd";
            FormulaData SVAd = EMA(ABS(sellvol),12);
            SVAd.Name = "SVAd";

            FormulaData BVAe = EMA(buyvol,15);
            BVAe.Name = "BVAe";
            FormulaData SVAe = EMA(ABS(sellvol),15);
            SVAe.Name = "SVAe";

            FormulaData BVAf = EMA(buyvol,18);
            BVAf.Name = "BVAf";
            FormulaData SVAf = EMA(ABS(sellvol),18);
            SVAf.Name = "SVAf";

            FormulaData BVAg = EMA(buyvol,21);
            BVAg.Name = "BVAg";
            FormulaData SVAg = EMA(ABS(sellvol),21);
            SVAg.Name = "SVAg";

            FormulaData BVAh = EMA(buyvol,24);
            BVAh.Name = "BVAh";
            FormulaData SVAh = EMA(ABS(sellvol),24);
            SVAh.Name = "SVAh";

            FormulaData BVAi = EMA(buyvol,27);
            BVAi.Name = "BVAi";
            FormulaData SVAi = EMA(ABS(sellvol),27);
            SVAi.Name = "SVAi";

            FormulaData BVAj = EMA(buyvol,30);
            BVAj.Name = "BVAj";
            FormulaData SVAj = EMA(ABS(sellvol),30);
            SVAj.Name = "SVAj";

            FormulaData BVAk = EMA(buyvol,33);
            BVAk.Name = "BVAk";
            FormulaData SVAk = EMA(ABS(sellvol),33);
            SVAk.Name = "SVAk";

            FormulaData BVAl = EMA(buyvol,36);
            BVAl.Name = "BVAl";
            FormulaData SVAl = EMA(ABS(sellvol),36);
            SVAl.Name = "SVAl";

            FormulaData BVAm = EMA(buyvol,39);
            BVAm.Name = "BVAm";
            FormulaData SVAm = EMA(ABS(sellvol),39);
            SVAm.Name = "SVAm";

            FormulaData BVAn = EMA(buyvol,42);
            BVAn.Name = "BVAn";
            FormulaData SVAn = EMA(ABS(sellvol),42);
            SVAn.Name = "SVAn";

            FormulaData BVAo = EMA(buyvol,45);
            BVAo.Name = "BVAo";
            FormulaData SVAo = EMA(ABS(sellvol),45);
            SVAo.Name = "SVAo";

            FormulaData BVAp = EMA(buyvol,48);
            BVAp.Name = "BVAp";
            FormulaData SVAp = EMA(ABS(sellvol),48);
            SVAp.Name = "SVAp";

            FormulaData BVAq = EMA(buyvol,51);
            BVAq.Name = "BVAq";
            FormulaData SVAq = EMA(ABS(sellvol),51);
            SVAq.Name = "SVAq";

            FormulaData BVAr = EMA(buyvol,54);
            BVAr.Name = "BVAr";
            FormulaData SVAr = EMA(ABS(sellvol),54);
            SVAr.Name = "SVAr";

            FormulaData BVAs = EMA(buyvol,57);
            BVAs.Name = "BVAs";
            FormulaData SVAs = EMA(ABS(sellvol),57);
            SVAs.Name = "SVAs";

            // The 60-bar pair is the slowest; it feeds BSPt, which DALDARA 21 reads.
            FormulaData BVAt = EMA(buyvol,60);
            BVAt.Name = "BVAt";
            FormulaData SVAt = EMA(ABS(sellvol),60);
            SVAt.Name = "SVAt";

            // BT is the plain mean of the twenty buy EMAs and ST the mean of the twenty sell EMAs,
            // so every period carries equal weight.
            FormulaData BT = (BVAa + BVAb + BVAc + BVAd + BVAe + BVAf + BVAg + BVAh + BVAi + BVAj + BVAk + BVAl + BVAm + BVAn + BVAo + BVAp + BVAq + BVAr + BVAs + BVAt)/20;
            BT.Name = "BT";

            FormulaData ST = (SVAa + SVAb + SVAc + SVAd + SVAe + SVAf + SVAg + SVAh + SVAi + SVAj + SVAk + SVAl + SVAm + SVAn + SVAo + SVAp + SVAq + SVAr + SVAs + SVAt)/20;
            ST.Name = "ST";

            // Each BSP flag is 1 when the buy EMA is at least the sell EMA and 0 when it is lower,
            // so a tie counts as buying.
            FormulaData BSPa = IF(BVAa < SVAa,0,1);
            BSPa.Name = "BSPa";
            FormulaData BSPb = IF(BVAb < SVAb,0,1);
            BSPb.Name = "BSPb";
            FormulaData BSPc = IF(BVAc < SVAc,0,1);
            BSPc.Name = "BSPc";
            FormulaData BSPd = IF(BVAd < SVAd,0,1);
            BSPd.Name = "BSPd";
            FormulaData BSPe = IF(BVAe < SVAe,0,1);
            BSPe.Name = "BSPe";
            FormulaData BSPf = IF(BVAf < SVAf,0,1);
            BSPf.Name = "BSPf";
            FormulaData BSPg = IF(BVAg < SVAg,0,1);
            BSPg.Name = "BSPg";
            FormulaData BSPh = IF(BVAh < SVAh,0,1);
            BSPh.Name = "BSPh";
            FormulaData BSPi = IF(BVAi < SVAi,0,1);
            BSPi.Name = "BSPi";
            FormulaData BSPj = IF(BVAj < SVAj,0,1);
            BSPj.Name = "BSPj";
            FormulaData BSPk = IF(BVAk < SVAk,0,1);
            BSPk.Name = "BSPk";
            FormulaData BSPl = IF(BVAl < SVAl,0,1);
            BSPl.Name = "BSPl";
            FormulaData BSPm = IF(BVAm < SVAm,0,1);
            BSPm.Name = "BSPm";
            FormulaData BSPn = IF(BVAn < SVAn,0,1);
            BSPn.Name = "BSPn";
            FormulaData BSPo = IF(BVAo < SVAo,0,1);
            BSPo.Name = "BSPo";
            FormulaData BSPp = IF(BVAp < SVAp,0,1);
            BSPp.Name = "BSPp";
            FormulaData BSPq = IF(BVAq < SVAq,0,1);
            BSPq.Name = "BSPq";
            FormulaData BSPr = IF(BVAr < SVAr,0,1);
            BSPr.Name = "BSPr";
            FormulaData BSPs = IF(BVAs < SVAs,0,1);
            BSPs.Name = "BSPs";
            FormulaData BSPt = IF(BVAt < SVAt,0,1);
            BSPt.Name = "BSPt";
            // BSTotal compares the averaged EMAs rather than counting BSP flags. A few periods
            // with a large buy lead can outweigh many periods where selling leads, so BSTotal can
            // be 1 while most flags are 0.
            FormulaData BSTotal = IF(BT < ST,0,1); 
            BSTotal.Name = "BSTotal";

            // Closeup counts an unchanged close as up, and CloseDn is its strict opposite. Within
            // a mode, each bar therefore falls into at most one of the up/down pair.
            FormulaData Closeup = CLOSE >= REF(CLOSE,1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE,1);
            CloseDn.Name = "CloseDn";

        // DALDARA 1 colours bars by BSTotal, the average over all twenty EMA periods. DALDARA 2 to 21 use
        // a single period, 22 uses the DD/DD1 band, and 23 uses the Tenkan/Kijun band. For any
        // other DALDARA value, every AA series is NaN and no bar is recoloured. Red means selling
        // dominates or price is below the band. Green or blue means buying dominates or price is
        // above it. Gold means price is inside the band. A white body marks an up close and a
        // filled body marks a down close.
        FormulaData AA1 = IF(DALDARA == 1 & BSTotal == 0 & Closeup, STOCK, double.NaN);
            // Each AA series returns the bar itself where its condition holds and NaN elsewhere,
            // so only matching bars take its MONOSTOCK style. The four mode-1 series split bars by
            // BSTotal and by close direction.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        FormulaData AA2 = IF(DALDARA == 1 & BSTotal == 0 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        FormulaData AA3 = IF(DALDARA == 1 & BSTotal == 1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
        FormulaData AA4 = IF(DALDARA == 1 & BSTotal == 1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
        // DALDARA values 2 to 21 pick one buy/sell pair, in order from BSPa (EMA 3) to BSPt (EMA 60).
        // Period = 3 * (DALDARA - 1), so DALDARA 5 reads BSPd, the 12-bar pair. Only one branch can match
        // per bar, because DALDARA is a single value.
        FormulaData AA5 = IF(DALDARA == 2 & BSPa == 0 & Closeup, STOCK, 
                          IF(DALDARA == 3 & BSPb == 0 & Closeup, STOCK,
                          IF(DALDARA == 4 & BSPc == 0 & Closeup, STOCK,
                          IF(DALDARA == 5 & BSPd == 0 & Closeup, STOCK,
                          IF(DALDARA == 6 & BSPe == 0 & Closeup, STOCK,
                          IF(DALDARA == 7 & BSPf == 0 & Closeup, STOCK,
                          IF(DALDARA == 8 & BSPg == 0 & Closeup, STOCK,
                          IF(DALDARA == 9 & BSPh == 0 & Closeup, STOCK,
                          IF(DALDARA == 10 & BSPi == 0 & Closeup, STOCK,
                          IF(DALDARA == 11 & BSPj == 0 & Closeup, STOCK,
                          IF(DALDARA == 12 & BSPk == 0 & Closeup, STOCK,
                          IF(DALDARA == 13 & BSPl == 0 & Closeup, STOCK,
                          IF(DALDARA == 14 & BSPm == 0 & Closeup, STOCK,
                          IF(DALDARA == 15 & BSPn == 0 & Closeup, STOCK,
                          IF(DALDARA == 16 & BSPo == 0 & Closeup, STOCK,
                          IF(DALDARA == 17 & BSPp == 0 & Closeup, STOCK,
                          IF(DALDARA == 18 & BSPq == 0 & Closeup, STOCK,
                          IF(DALDARA == 19 & BSPr == 0 & Closeup, STOCK,
                          IF(DALDARA == 20 & BSPs == 0 & Closeup, STOCK,
                          IF(DALDARA == 21 & BSPt == 0 & Closeup, STOCK,double.NaN))))))))))))))))))));
            // When a branch's DALDARA test passes but its flag or close test fails, every later
            // branch fails its own DALDARA test. The bar then ends at NaN here and is left for
            // AA6, AA7 or AA8.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // AA6 repeats AA5's chain with CloseDn, and AA7 and AA8 repeat both with the flag at 1. A
        // new single-period mode must extend all four chains with the same DALDARA value.
        FormulaData AA6 = IF(DALDARA == 2 & BSPa == 0 & CloseDn, STOCK,
                          IF(DALDARA == 3 & BSPb == 0 & CloseDn, STOCK,
                          IF(DALDARA == 4 & BSPc == 0 & CloseDn, STOCK,
                          IF(DALDARA == 5 & BSPd == 0 & CloseDn, STOCK,
                          IF(DALDARA == 6 & BSPe == 0 & CloseDn, STOCK,
                          IF(DALDARA == 7 & BSPf == 0 & CloseDn, STOCK,
                          IF(DALDARA == 8 & BSPg == 0 & CloseDn, STOCK,
                          IF(DALDARA == 9 & BSPh == 0 & CloseDn, STOCK,
                          IF(DALDARA == 10 & BSPi == 0 & CloseDn, STOCK,
                          IF(DALDARA == 11 & BSPj == 0 & CloseDn, STOCK,
                          IF(DALDARA == 12 & BSPk == 0 & CloseDn, STOCK,
                          IF(DALDARA == 13 & BSPl == 0 & CloseDn, STOCK,
                          IF(DALDARA == 14 & BSPm == 0 & CloseDn, STOCK,
                          IF(DALDARA == 15 & BSPn == 0 & CloseDn, STOCK,
                          IF(DALDARA == 16 & BSPo == 0 & CloseDn, STOCK,
                          IF(DALDARA == 17 & BSPp == 0 & CloseDn, STOCK,
                          IF(DALDARA == 18 & BSPq == 0 & CloseDn, STOCK,
                          IF(DALDARA == 19 & BSPr == 0 & CloseDn, STOCK,
                          IF(DALDARA == 20 & BSPs == 0 & CloseDn, STOCK,
                          IF(DALDARA == 21 & BSPt == 0 & CloseDn, STOCK,double.NaN))))))))))))))))))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // With DALDARA 5, take a bar whose 12-bar buy EMA is at least its sell EMA and whose close
        // is not below the previous close. It fails every AA5 and AA6 branch and matches the
        // fourth branch here.
        FormulaData AA7 = IF(DALDARA == 2 & BSPa == 1 & Closeup, STOCK,
                          IF(DALDARA == 3 & BSPb == 1 & Closeup, STOCK,
                          IF(DALDARA == 4 & BSPc == 1 & Closeup, STOCK,
                          IF(DALDARA == 5 & BSPd == 1 & Closeup, STOCK,
                          IF(DALDARA == 6 & BSPe == 1 & Closeup, STOCK,
                          IF(DALDARA == 7 & BSPf == 1 & Closeup, STOCK,
                          IF(DALDARA == 8 & BSPg == 1 & Closeup, STOCK,
                          IF(DALDARA == 9 & BSPh == 1 & Closeup, STOCK,
                          IF(DALDARA == 10 & BSPi == 1 & Closeup, STOCK,
                          IF(DALDARA == 11 & BSPj == 1 & Closeup, STOCK,
                          IF(DALDARA == 12 & BSPk == 1 & Closeup, STOCK,
                          IF(DALDARA == 13 & BSPl == 1 & Closeup, STOCK,
                          IF(DALDARA == 14 & BSPm == 1 & Closeup, STOCK,
                          IF(DALDARA == 15 & BSPn == 1 & Closeup, STOCK,
                          IF(DALDARA == 16 & BSPo == 1 & Closeup, STOCK,
                          IF(DALDARA == 17 & BSPp == 1 & Closeup, STOCK,
                          IF(DALDARA == 18 & BSPq == 1 & Closeup, STOCK,
                          IF(DALDARA == 19 & BSPr == 1 & Closeup, STOCK,
                          IF(DALDARA == 20 & BSPs == 1 & Closeup, STOCK,
                          IF(DALDARA == 21 & BSPt == 1 & Closeup, STOCK,double.NaN))))))))))))))))))));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA8 = IF(DALDARA == 2 & BSPa == 1 & CloseDn, STOCK,
                          IF(DALDARA == 3 & BSPb == 1 & CloseDn, STOCK,
                          IF(DALDARA == 4 & BSPc == 1 & CloseDn, STOCK,
                          IF(DALDARA == 5 & BSPd == 1 & CloseDn, STOCK,
                          IF(DALDARA == 6 & BSPe == 1 & CloseDn, STOCK,
                          IF(DALDARA == 7 & BSPf == 1 & CloseDn, STOCK,
                          IF(DALDARA == 8 & BSPg == 1 & CloseDn, STOCK,
                          IF(DALDARA == 9 & BSPh == 1 & CloseDn, STOCK,
                          IF(DALDARA == 10 & BSPi == 1 & CloseDn, STOCK,
                          IF(DALDARA == 11 & BSPj == 1 & CloseDn, STOCK,
                          IF(DALDARA == 12 & BSPk == 1 & CloseDn, STOCK,
                          IF(DALDARA == 13 & BSPl == 1 & CloseDn, STOCK,
                          IF(DALDARA == 14 & BSPm == 1 & CloseDn, STOCK,
                          IF(DALDARA == 15 & BSPn == 1 & CloseDn, STOCK,
                          IF(DALDARA == 16 & BSPo == 1 & CloseDn, STOCK,
                          IF(DALDARA == 17 & BSPp == 1 & CloseDn, STOCK,
                          IF(DALDARA == 18 & BSPq == 1 & CloseDn, STOCK,
                          IF(DALDARA == 19 & BSPr == 1 & CloseDn, STOCK,
                          IF(DALDARA == 20 & BSPs == 1 & CloseDn, STOCK,
                          IF(DALDARA == 21 & BSPt == 1 & CloseDn, STOCK,double.NaN))))))))))))))))))));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

        // Mode 22 sorts each close against PLmn and PLmx: below PLmn is red, at or above PLmx is
        // blue, and strictly between is gold. With PLmn 49.8 and PLmx 50.2, closes of 49.5, 50.2
        // and 50.0 land in red, blue and gold. A close of exactly 49.8 matches none of the three
        // tests.
        FormulaData AA9 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        FormulaData AA10 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        FormulaData AA11 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA12 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // When DD equals DD1 the band has zero width. The gold tests then cannot pass, and every
        // close lands in the red or blue series.
        FormulaData AA13 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA14 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Mode 23 applies the same three-way test to MnTK and MxTK. With Tenkan 105 and Kijun 100,
        // a close of 99 is red, 105 is blue and 103 is gold, while a close of exactly 100 matches
        // none.
        FormulaData AA15 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        FormulaData AA16 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        FormulaData AA17 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA18 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        FormulaData AA19 = IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA20 = IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // The AA series hide their value text in the same way as the bands and Ichimoku lines
        // above.
        SETTEXTVISIBLE(AA1,false);
        SETTEXTVISIBLE(AA2,false);
        SETTEXTVISIBLE(AA3,false);
        SETTEXTVISIBLE(AA4,false);
        SETTEXTVISIBLE(AA5,false);
        SETTEXTVISIBLE(AA6,false);
        SETTEXTVISIBLE(AA7,false);
        SETTEXTVISIBLE(AA8,false);
        SETTEXTVISIBLE(AA9,false);
        SETTEXTVISIBLE(AA10,false);
        SETTEXTVISIBLE(AA11,false);
        SETTEXTVISIBLE(AA12,false);
        SETTEXTVISIBLE(AA13,false);
        SETTEXTVISIBLE(AA14,false);
        SETTEXTVISIBLE(AA15,false);
        SETTEXTVISIBLE(AA16,false);
        SETTEXTVISIBLE(AA17,false);
        SETTEXTVISIBLE(AA18,false);
        SETTEXTVISIBLE(AA19,false);
        SETTEXTVISIBLE(AA20,false);

            // return your resulting values as a formula package
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                                  Clouds1, Clouds2, Clouds3, Clouds4, Clouds5, Clouds6, DD, DD1, WD, PL1, PL2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20 }, "");
        }

        //This function should return the name of your script as it will appear in the user's list of scripts

        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Returns fixed text with two paragraphs separated by \n\n. It describes the Ichimoku part
        /// of the overlay only.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
    }
}
