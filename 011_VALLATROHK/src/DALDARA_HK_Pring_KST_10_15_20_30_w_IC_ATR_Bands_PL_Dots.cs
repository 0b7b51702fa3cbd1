/*
 * Builds a price-chart overlay from the bars of one data provider and returns every plotted series
 * in a single FormulaPackage. Run first derives ATR bands around a twice-smoothed typical price,
 * then Tenkan, Kijun, Chikou and two lagged Senkou spans with translucent fills between them, then
 * short typical-price lines with a rising or falling fill. A weighted KST-style momentum value and
 * the close-to-close direction feed twenty candle series, AA1 to AA20, that carry the bar's STOCK
 * value only where their condition holds and NaN elsewhere. The DALDARA parameter, one value for
 * the whole run, decides which group of those candle series can hold values at all.
 */
using JalveVel.Edge;
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Draws Keltner-style ATR bands, an Ichimoku cloud, short price lines with fills, and candles
    /// coloured by the mode chosen in DALDARA.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_Pring_KST_10_15_20_30_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        /// <summary>
        /// BBN is the averaging length of the typical price behind MID, and so behind Base and
        /// every band.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD serve as bar counts for HHV, LLV and REF in Run;
        /// KIJUNPERIOD also sets the Senkou B window (2 × KIJUNPERIOD) and the shift for Chikou and
        /// both Senkou spans.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// CHIKOU_PLT is only compared with 0: zero blanks the Chikou line, and any other value
        /// plots it.
        /// </summary>
        public double CHIKOU_PLT;
        public double DALDARA;
        public DALDARA_HK_Pring_KST_10_15_20_30_w_IC_ATR_Bands_PL_Dots()
        {
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "17", "3", "400");
            AddParam("N3", "5", "2", "200");

            AddParam("Type1", "5", "1", "8");
            AddParam("BBN", "60", "10", "100");
            AddParam("Pz1", "1", ".8", "3");
            AddParam("Pz2", "2", "1.8", "4");

            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA picks the candle colouring: 1 uses the KST state, 2 uses the price lines, 3 uses
            // Tenkan and Kijun, and 0 colours no candles.
            AddParam("DALDARA", "1", "0", "3");

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            //Keltner Bands

            FormulaData MID;
            // MID is the BBN-bar average of the typical price (H+L+C)/3, taken from the previous
            // bar via REF(...,1), so the current bar's own prices never enter it. MID is not
            // returned; it only feeds Base.
            MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            FormulaData Base;
            // Base smooths MID again over a fixed 60 bars, independent of BBN.
            Base = MA(MID, 60);
            Base.Name = "Base";

            FormulaData A;
            // A is the 10-bar ATR; multiplying by 1 leaves it unchanged. TR averages it over 60
            // bars, so band width changes slowly.
            A = 1 * ATR(10);
            A.Name = "A";

            FormulaData TR;
            TR = MA(A, 60);
            TR.Name = "TR";

            FormulaData UB4;
            // Each band is Base plus or minus a fixed multiple of TR; with Base 100 and TR 2, UB1
            // to UB4 sit at 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at
            // 96.764, 94.764, 91.5 and 86.3.
            UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);

            FormulaData UB3;
            UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2;
            UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);

            FormulaData UB1;
            UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            FormulaData Cen;
            // Cen plots the same values as Base; Base itself is not in the returned package, so
            // Cen is the centre line shown on the chart.
            Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);

            FormulaData LB1;
            LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2;
            LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3;
            LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            FormulaData LB4;
            LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            //Ichimoku Cloud
            FormulaData Tenkan;
            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // windows; with TENKANPERIOD 9, a 9-bar high of 110 and low of 100 give 105.
            Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun;
            Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            FormulaData Chikou;
            // REF is given the negated Kijun period here, the opposite direction of the positive
            // shifts used for the Senkou spans below.
            Chikou = (IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            FormulaData MnTK;
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; the TopA and
            // TopB fills and the DALDARA 3 candles compare against them.
            MnTK = MIN(Tenkan,Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK;
            MxTK = MAX(Tenkan,Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK;
            BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";

            FormulaData BRTK;
            BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            FormulaData SenkouA;
            // Both Senkou spans use positive REF shifts of KIJUNPERIOD, so each bar shows the
            // cloud value computed KIJUNPERIOD bars earlier. Senkou B uses a window twice
            // KIJUNPERIOD, 52 bars with the default 26.
            SenkouA = (REF((Tenkan + Kijun) / 2, KIJUNPERIOD));
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            FormulaData SenkouB;
            SenkouB = (REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD));
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB;
            MnSAB = (MIN(SenkouA,SenkouB));
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB;
            MxSAB = (MAX(SenkouA,SenkouB));
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB;
            BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB;
            BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            FormulaData TopA, TopB, TopC, TopD, TopE, TopF;

            // TopA fills from MnTK up to MxSAB only where both Tenkan and Kijun lie above the
            // whole cloud; TopB is the mirror case with both below it. Where the pair overlaps the
            // cloud, neither is filled.
            TopA = (FILLRGN(MnTK > MxSAB, MnTK, MxSAB));
            TopA.SetAttrs("Brush#307FFF00");

            TopB = (FILLRGN(MxTK < MnSAB, MxTK, MnSAB));
            TopB.SetAttrs("Brush#30F4A460");

            // TopC and TopD shade the cloud by which span is higher, and TopE and TopF shade the
            // Tenkan–Kijun gap the same way; a bar where the two lines are equal gets neither fill
            // of its pair.
            TopC = (FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB));
            TopC.SetAttrs("Brush#300000FF");

            TopD = (FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB));
            TopD.SetAttrs("Brush#30FF0000");

            TopE = (FILLRGN(Tenkan > Kijun, Tenkan, Kijun));
            TopE.SetAttrs("Brush#3500FFFF");

            TopF = (FILLRGN(Kijun > Tenkan, Tenkan, Kijun));
            TopF.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //price lines

            FormulaData DD;
            // DD is the 3-bar typical-price average ending on the previous bar, DD1 is DD one bar
            // further back, and WD is the 15-bar average with the same one-bar shift. WD is drawn
            // only and enters no condition.
            DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1;
            DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData WD;
            WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            FormulaData PLmx;
            // PLmx and PLmn order DD and DD1 per bar and give DALDARA 2 its zone bounds; for
            // example DD 101 and DD1 99 give PLmx 101 and PLmn 99, so a close of 98 is red, 100
            // gold and 101 blue.
            PLmx = MAX(DD,DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn;
            PLmn = MIN(DD,DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            FormulaData TopG, TopH;
            // TopG fills between DD and DD1 while DD is rising bar to bar, and TopH while it is
            // falling; equal values leave the bar unfilled.
            TopG = (FILLRGN(DD > DD1, DD, DD1));
            TopG.SetAttrs("Brush#5000FF00");

            TopH = (FILLRGN(DD < DD1, DD, DD1));
            TopH.SetAttrs("Brush#80008000");

            //Indicator-1
            FormulaData Z, Con1, Con2, Con3, Con4, BullRise, BullFall, BearFall, BearRise;
            // Z sums four EMA-smoothed ROR series of the close over 10, 15, 20 and 30 bars,
            // weighted 1 to 4; dividing by 10, the sum of the weights, turns the sum into a
            // weighted mean. Z feeds only the conditions below and is not returned.
            Z = EMA(ROR(C, 10), 10) * 1 + EMA(ROR(C, 15), 10) * 2 + EMA(ROR(C, 20), 15) * 3 + EMA(ROR(C, 30), 20) * 4;
            Z = Z / 10;
            Z.Name = "KST";
            // Con1 and Con2 split on the sign of Z, with exactly zero counting as bullish through
            // Con1.
            Con1 = Z >= 0;
            Con1.Name = "Con1";
            Con2 = Z < 0;
            Con2.Name = "Con2";
            // When Z equals its previous value, neither Con3 nor Con4 holds, so none of the four
            // KST states is set and DALDARA 1 leaves that candle uncoloured.
            Con3 = Z > REF(Z, 1);
            Con3.Name = "Con3";
            Con4 = Z < REF(Z, 1);
            Con4.Name = "Con4";
            // Each state is a 0/1 series; since Con1 and Con2 exclude each other, as do Con3 and
            // Con4, at most one of the four states is 1 on any bar.
            BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs(" Width2,ColorLime");
            BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs(" Width2,ColorGreen");
            BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs(" Width2,ColorRed");
            BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs(" Width2,ColorDarkRed");
            FormulaData Closeup;
            FormulaData CloseDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10;
            // An unchanged close counts as Closeup. In the candle series below, Closeup candles
            // use a white brush and CloseDn candles a brush of their line colour.
            Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            //PRINGS Knowledge Etc Version Specifics
            AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            AA2 = IF(DALDARA == 1 & BullFall == 1 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            AA3 = IF(DALDARA == 1 & BullRise == 1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            AA4 = IF(DALDARA == 1 & BullRise == 1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            AA5 = IF(DALDARA == 1 & BearFall == 1 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            AA6 = IF(DALDARA == 1 & BearFall == 1 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            AA7 = IF(DALDARA == 1 & BearRise == 1 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA8 = IF(DALDARA == 1 & BearRise == 1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // In DALDARA 2, below PLmn is red, at or above PLmx is blue, and between (or on PLmn) is
            // gold. A close exactly on PLmn, below PLmx, is gold.
            AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20;
            AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn equals PLmx and this gold zone is empty, so each close
            // falls in the red or the blue series.
            AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 3 uses the same three zones against MnTK and MxTK. A close exactly on MnTK,
            // below MxTK, is gold.
            AA15 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA16 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun, MnTK equals MxTK and this gold zone is empty, so each
            // close falls in the red or the blue series.
            AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA20 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);

            // Only the series listed here are returned; intermediates such as MID, Base, TR, Z,
            // the Con and state series, PLmx, PLmn, MnTK and MxTK stay inside Run.
            return new FormulaPackage(new FormulaData[] 

            {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
            Tenkan,Kijun,Chikou,
            SenkouA,SenkouB, 
            TopA,TopB,TopC,TopD,TopE,TopF,
            DD,DD1,WD,
            TopG,TopH,
            AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20},
            "");
        }


        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            // Returns fixed text: a Price formula that picks one of eight price sources by Type1,
            // followed by newline-separated period combinations of three slash-separated numbers.
            get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; }
        }

    }
}
