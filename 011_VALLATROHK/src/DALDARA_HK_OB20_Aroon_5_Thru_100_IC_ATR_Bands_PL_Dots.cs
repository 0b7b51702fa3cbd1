/*
 * Builds one chart overlay from price data: volatility bands around a slow average, an Ichimoku
 * cloud, two short lagged averages with shaded gaps between them, and recoloured candles. Run
 * first builds helper series from high, low and close, then the plotted lines and fills from those
 * helpers, and last the candle series. The candle colouring depends on a mode chosen by DALDARA.
 * Depending on that mode, it reads twenty up-or-down flags taken from the Aroon formula at periods
 * 5 to 100, the gap between the two lagged three-bar averages, or the Tenkan and Kijun pair. Run
 * reads BBN, the two Ichimoku periods, CHIKOU_PLT and DALDARA from the public fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [global::JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Aroon_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of the typical-price average that feeds MID and, through it, the centre of every
        /// band.
        /// </summary>
        public double BBN; //=60
        public double P1; //=1
        public double P2; //=2

        //Cloud Settings
        public double TENKANPERIOD; //=9
        /// <summary>
        /// Used as the Kijun window, as the lag of both Senkou spans and of Chikou, and doubled as
        /// the SenkouB window, so 26 gives a 52-bar range shifted by 26 bars.
        /// </summary>
        public double KIJUNPERIOD;  //=26
        /// <summary>
        /// Zero blanks the whole Chikou line; any other value draws it.
        /// </summary>
        public double CHIKOU_PLT; //=0

        //Manual Article Trigger Settings
        public double DALDARA; //=2
        /// <summary>
        /// Each AddParam call gives a name followed by three numeric strings; the first matches the
        /// default noted beside the field and the other two bracket it. DALDARA runs from 0 to 23,
        /// and 0 matches none of the candle conditions in Run, so no candle series is drawn.
        /// </summary>
        public DALDARA_HK_OB20_Aroon_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            // The 10 to 100 bounds keep the MID average window at ten bars or more.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");

            //Cloud Settings
            this.AddParam("TenkanPeriod", "9", "0", "100", "");
            // The bounds allow 0 here. The 0 to 100 range also bounds the doubled SenkouB window
            // at 200 bars.
            this.AddParam("KijunPeriod", "26", "0", "100", "");
            // Only 0 and 1 are in range, which makes this an on/off switch for the Chikou line.
            this.AddParam("Chikou_Plt", "0", "0", "1", "");

            //Manual Article Trigger Settings
            this.AddParam("DALDARA", "2", "0", "23", "");

        }

        /// <summary>
        /// The series are built in dependency order: each FormulaData is made from ones above it.
        /// Only the series listed in the final FormulaPackage are output; the rest serve as
        /// intermediates.
        /// </summary>
        public override FormulaPackage Run(global::JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first, so the provider passed in is in place before any series below is
            // computed.
            this.DataProvider = DP;
            //RAIN BOW ////////////////////////////////////////////////////////////////////////////////////////
                FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
                // MID is the previous bar's BBN-bar average of typical price (H+L+C)/3. The
                // one-bar REF keeps the current bar's prices out of it. MID is not plotted and
                // serves only as input to Base.
                MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
                // Base smooths MID again over a fixed 60 bars, so the band centre lags the prices
                // by both averages plus one bar.
                FormulaData Base = MA(MID,60); 
                Base.Name = "Base";
                // The multiplier of 1 leaves ATR(10) unchanged.
                FormulaData A = 1 * ATR(10);
                A.Name = "A";
                // TR here is the 60-bar average of the 10-bar ATR. It is the unit for every band
                // width, not a single bar's true range.
                FormulaData TR = MA(A,60);
                TR.Name = "TR";
                // The upper bands sit at Base plus 1.618, 2.618, 4.25 and 6.85 times TR. For
                // example, with Base 100 and TR 2, they are 103.236, 105.236, 108.5 and 113.7.
                FormulaData UB4 = Base + 6.85 * TR;
                    UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
                FormulaData UB3 = Base + 4.25 * TR;
                    UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
                FormulaData UB2 = Base + 2.618 * TR;
                    UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
                FormulaData UB1 = Base + 1.618 * TR;
                    UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
                
                // Cen plots the Base line with its own name and style, since Base itself is not in
                // the returned list.
                FormulaData Cen = Base.Clone();
                     Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
                // The lower bands mirror the upper ones. With Base 100 and TR 2, they are 96.764,
                // 94.764, 91.5 and 86.3.
                FormulaData LB1 = Base - 1.618 * TR;
                    LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
                FormulaData LB2 = Base - 2.618 * TR;
                    LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
                FormulaData LB3 = Base - 4.25 * TR;
                    LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
                FormulaData LB4 = Base - 6.85 * TR;
                    LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

                //*************************************Ichimoku*************************************
                //*  All current Ichimoku values recalculated with formulas
                FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
                // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD
                // bars. For example, a 9-bar high of 110 and low of 100 give 105.
                Tenkan.Name = "Tenkan";
                Tenkan.SetAttrs("ColorCyan");
                
                // Same midpoint rule as Tenkan, over the longer KIJUNPERIOD window.
                FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
                Kijun.Name = "Kijun";
                Kijun.SetAttrs("ColorMagenta"); 
                
                // CHIKOU_PLT == 0 is one C# bool for the whole run, so the choice applies to every
                // bar alike. Otherwise the line is the close referenced at an offset of minus
                // KIJUNPERIOD.
                FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
                Chikou.Name = "Chikou";
                Chikou.SetAttrs("ColorBlack");

                // MnTK and MxTK bound the Tenkan-Kijun pair whichever line is on top. The cloud
                // fills CD1 and CD2 and the DALDARA 23 candles use them.
                FormulaData MnTK = MIN(Tenkan, Kijun);
                MnTK.Name = "MnTK";

                FormulaData MxTK = MAX(Tenkan, Kijun);
                MxTK.Name = "MxTK";

                FormulaData BLTK = (Tenkan >= Kijun);
                BLTK.Name = "BLTK";

                FormulaData BRTK = (Tenkan < Kijun);
                BRTK.Name = "BRTK";

                // SenkouA averages Tenkan and Kijun and shifts the result KIJUNPERIOD bars, so
                // each bar shows the value from that many bars earlier.
                FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
                SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue"); SETTEXTVISIBLE(SenkouA, false);
                // SenkouB is the midpoint over twice KIJUNPERIOD, shifted by the same KIJUNPERIOD
                // bars as SenkouA.
                FormulaData SenkouB = REF((HHV(H,2 * KIJUNPERIOD) + LLV(L,2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
                SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred"); SETTEXTVISIBLE(SenkouB, false);

                // MnSAB and MxSAB give the cloud's lower and upper edge whichever span is higher.
                // CD1 and CD2 compare against them.
                FormulaData MnSAB = MIN(SenkouA, SenkouB);
                MnSAB.Name = "MnSAB";

                FormulaData MxSAB = MAX(SenkouA, SenkouB);
                MxSAB.Name = "MxSAB";

                FormulaData BLSAB = (SenkouA >= SenkouB);
                BLSAB.Name = "BLSAB";

                FormulaData BRSAB = (SenkouA < SenkouB);
                BRSAB.Name = "BRSAB"; 

                // CD1 fills only on bars where both Tenkan and Kijun are above the whole cloud. It
                // shades the gap from the lower of the pair down to the cloud top.
                FormulaData CD1 = FILLRGN(((MnTK > MxSAB)),MnTK,MxSAB);
                     CD1.SetAttrs("Brush#307FFF00");
                // CD2 is the mirror of CD1: both lines are below the cloud, and it fills from the
                // higher of the pair up to the cloud bottom.
                FormulaData CD2 = FILLRGN(((MxTK < MnSAB)),MxTK,MnSAB);
                    CD2.SetAttrs("Brush#30F4A460");
                // CD3 and CD4 shade the cloud itself in two brushes chosen by which span is
                // higher. Bars where the spans are equal get neither fill.
                FormulaData CD3 = FILLRGN(((SenkouA > SenkouB)),SenkouA,SenkouB);
                    CD3.SetAttrs("Brush#300000FF");
                FormulaData CD4 = FILLRGN(((SenkouB > SenkouA)),SenkouA,SenkouB);
                    CD4.SetAttrs("Brush#30FF0000"); 
                // CD5 and CD6 shade between Tenkan and Kijun by which one leads. Again, equal
                // values leave the bar unfilled.
                FormulaData CD5 = FILLRGN(((Tenkan > Kijun)),Tenkan,Kijun);
                    CD5.SetAttrs("Brush#3500FFFF");
                FormulaData CD6 = FILLRGN(((Kijun > Tenkan)),Tenkan,Kijun);
                    CD6.SetAttrs("Brush#30FF00FF");
                SETTEXTVISIBLE(Tenkan, false);
                SETTEXTVISIBLE(Kijun, false);
                SETTEXTVISIBLE(Chikou, false);
//seismic model/////////////////////////////
                FormulaData DD = REF(MA((H+L+C)/3, 3), (1)); 
                    DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
                // DD1 is DD one bar earlier, which reaches back two bars from the current one.
                FormulaData DD1 = REF(DD, 1);
                    DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
                // WD uses the same one-bar lag as DD over a 15-bar window.
                FormulaData WD = REF(MA((H+L+C)/3, 15), (1)); 
                    WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
                // PLmx and PLmn order DD and DD1 into an upper and lower edge for the DALDARA 22
                // candles.
                FormulaData PLmx = MAX(DD, DD1); 
                    PLmx.Name = "PLmx";
                FormulaData PLmn = MIN(DD, DD1);               
                    PLmn.Name = "PLmn";
                SETTEXTVISIBLE(DD, false);
                SETTEXTVISIBLE(DD1, false);
                SETTEXTVISIBLE(WD, false);

                // TR1 shades between DD and DD1 on bars where DD is the higher of the two, and TR2
                // where it is lower. Equal values are shaded by neither.
                FormulaData TR1 = FILLRGN(((DD > DD1)),DD,DD1);
                    TR1.SetAttrs("Brush#5000FF00");
                FormulaData TR2 = FILLRGN(((DD < DD1)),DD,DD1);
                        TR2.SetAttrs("Brush#80008000");
                //Aroon-Visual Sweep Study
                FormulaData A1 = IF((FML("Aroon(5)[UP]") - FML("Aroon(5)[DOWN]")) >= (0),1,0);A1.Name = "A1";
                FormulaData A2 = IF((FML("Aroon(10)[UP]") - FML("Aroon(10)[DOWN]")) >= (0),1,0);A2.Name = "A2";
                FormulaData A3 = IF((FML("Aroon(15)[UP]") - FML("Aroon(15)[DOWN]")) >= (0),1,0);A3.Name = "A3";
                FormulaData A4 = IF((FML("Aroon(20)[UP]") - FML("Aroon(20)[DOWN]")) >= (0),1,0);A4.Name = "A4";
                FormulaData A5 = IF((FML("Aroon(25)[UP]") - FML("Aroon(25)[DOWN]")) >= (0),1,0);A5.Name = "A5";
                FormulaData A6 = IF((FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]")) >= (0),1,0);A6.Name = "A6";
                FormulaData A7 = IF((FML("Aroon(35)[UP]") - FML("Aroon(35)[DOWN]")) >= (0),1,0);A7.Name = "A7";
                FormulaData A8 = IF((FML("Aroon(40)[UP]") - FML("Aroon(40)[DOWN]")) >= (0),1,0);A8.Name = "A8";
                FormulaData A9 = IF((FML("Aroon(45)[UP]") - FML("Aroon(45)[DOWN]")) >= (0),1,0);A9.Name = "A9";
                FormulaData A10 = IF((FML("Aroon(50)[UP]") - FML("Aroon(50)[DOWN]")) >= (0),1,0);A10.Name = "A10";
                FormulaData A11 = IF((FML("Aroon(55)[UP]") - FML("Aroon(55)[DOWN]")) >= (0),1,0);A11.Name = "A11";
                FormulaData A12 = IF((FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]")) >= (0),1,0);A12.Name = "A12";
                FormulaData A13 = IF((FML("Aroon(65)[UP]") - FML("Aroon(65)[DOWN]")) >= (0),1,0);A13.Name = "A13";
                FormulaData A14 = IF((FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]")) >= (0),1,0);A14.Name = "A14";
                FormulaData A15 = IF((FML("Aroon(75)[UP]") - FML("Aroon(75)[DOWN]")) >= (0),1,0);A15.Name = "A15";
                FormulaData A16 = IF((FML("Aroon(80)[UP]") - FML("Aroon(80)[DOWN]")) >= (0),1,0);A16.Name = "A16";
                FormulaData A17 = IF((FML("Aroon(85)[UP]") - FML("Aroon(85)[DOWN]")) >= (0),1,0);A17.Name = "A17";
                FormulaData A18 = IF((FML("Aroon(90)[UP]") - FML("Aroon(90)[DOWN]")) >= (0),1,0);A18.Name = "A18";
                FormulaData A19 = IF((FML("Aroon(95)[UP]") - FML("Aroon(95)[DOWN]")) >= (0),1,0);A19.Name = "A19";                  
                FormulaData A20 = IF((FML("Aroon(100)[UP]") - FML("Aroon(100)[DOWN]")) >= (0),1,0);A20.Name = "A20";

                // Total scales the count of raised flags to 0 to 100. For example, 12 of the 20
                // flags at 1 give 60. DALDARA 1 compares it with the previous bar.
                FormulaData Total = ((A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20)*5);Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
                FormulaData TotalA =  MA(Total, 5);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
                FormulaData BSL = IF((Total > REF(Total, 1)),1,IF((Total < REF(Total, 1)),-1,0));BSL.Name = "BSL";

                // Article Trigger Candle Builder
                FormulaData Closeup = (CLOSE >= REF(CLOSE,1)); Closeup.Name = "Closeup";
                // Closeup and CloseDn are complementary, so each candle test below splits a
                // matching bar into exactly one rising or falling series.
                FormulaData CloseDn = (CLOSE < REF(CLOSE,1)); CloseDn.Name = "CloseDn";
                // DALDARA 1 compares Total with the previous bar; DALDARA 2 to 21 pick one Aroon flag, A1
                // for DALDARA 2 up to A20 for DALDARA 21, so flag index is DALDARA minus 1. A flag of 0 draws
                // the candle here; unmatched bars get NaN and are not drawn.
                FormulaData AA1 = IF((DALDARA == 1) & Total < REF(Total,1)& Closeup,STOCK,IF((DALDARA == 2) & A1 == (0) & Closeup, STOCK, IF((DALDARA == 3) & A2 == (0) & Closeup, STOCK, IF((DALDARA == 4) & A3 == (0) & Closeup, STOCK,IF((DALDARA == 5) & A4 == (0) & Closeup, STOCK,IF((DALDARA == 6) & A5 == (0) & Closeup,STOCK ,IF((DALDARA == 7) & A6 == (0) & Closeup,STOCK,IF((DALDARA == 8) & A7 == (0) & Closeup,STOCK,IF((DALDARA == 9) & A8 == (0) & Closeup,STOCK,IF((DALDARA == 10) & A9 == (0) & Closeup, STOCK,IF((DALDARA == 11) & A10 == (0) & Closeup,STOCK,IF((DALDARA == 12) & A11 == (0) & Closeup,STOCK,IF((DALDARA == 13) & A12 == (0) & Closeup,STOCK,IF((DALDARA == 14) & A13 == (0) & Closeup,STOCK,IF((DALDARA == 15) & A14 == (0) & Closeup,STOCK,IF((DALDARA == 16) & A15 == (0) & Closeup,STOCK,IF((DALDARA == 17) & A16 == (0) & Closeup,STOCK,IF((DALDARA == 18) & A17 == (0) & Closeup,STOCK,IF((DALDARA == 19) & A18 == (0) & Closeup,STOCK,IF((DALDARA == 20) & A19 == (0) & Closeup,STOCK,IF((DALDARA == 21) & A20 == (0) & Closeup,STOCK,(double.NaN))))))))))))))))))))));AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
                // Same mode selection as AA1, restricted to bars that closed lower. The two differ
                // only in brush, so a bar matching the test is drawn hollow when it rose and
                // filled when it fell. For example, with DALDARA 5, a bar where Aroon(20) DOWN
                // exceeds UP is drawn by AA1 or AA2.
                FormulaData AA2 = IF((DALDARA == 1) & Total < REF(Total,1) & CloseDn,STOCK,IF((DALDARA == 2) & A1 == (0) & CloseDn, STOCK, IF((DALDARA == 3) & A2 == (0) & CloseDn, STOCK, IF((DALDARA == 4) & A3 == (0) & CloseDn, STOCK,IF((DALDARA == 5) & A4 == (0) & CloseDn, STOCK,IF((DALDARA == 6) & A5 == (0) & CloseDn,STOCK ,IF((DALDARA == 7) & A6 == (0) & CloseDn,STOCK,IF((DALDARA == 8) & A7 == (0) & CloseDn,STOCK,IF((DALDARA == 9) & A8 == (0) & CloseDn,STOCK,IF((DALDARA == 10) & A9 == (0) & CloseDn, STOCK,IF((DALDARA == 11) & A10 == (0) & CloseDn,STOCK,IF((DALDARA == 12) & A11 == (0) & CloseDn,STOCK,IF((DALDARA == 13) & A12 == (0) & CloseDn,STOCK,IF((DALDARA == 14) & A13 == (0) & CloseDn,STOCK,IF((DALDARA == 15) & A14 == (0) & CloseDn,STOCK,IF((DALDARA == 16) & A15 == (0) & CloseDn,STOCK,IF((DALDARA == 17) & A16 == (0) & CloseDn,STOCK,IF((DALDARA == 18) & A17 == (0) & CloseDn,STOCK,IF((DALDARA == 19) & A18 == (0) & CloseDn,STOCK,IF((DALDARA == 20) & A19 == (0) & CloseDn,STOCK,IF((DALDARA == 21) & A20 == (0) & CloseDn,STOCK,(double.NaN))))))))))))))))))))));AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 
                // Mirror of AA1 with the opposite test: DALDARA 1 uses Total >= previous Total and DALDARA
                // 2 to 21 need the flag to be 1, so for any bar at most one of AA1 and AA3 draws
                // it.
                FormulaData AA3 = IF((DALDARA == 1) &  Total >= REF(Total, 1) & Closeup,STOCK,IF((DALDARA == 2) & A1 == (1) & Closeup, STOCK, IF((DALDARA == 3) & A2 == (1) & Closeup, STOCK, IF((DALDARA == 4) & A3 == (1) & Closeup, STOCK,IF((DALDARA == 5) & A4 == (1) & Closeup, STOCK,IF((DALDARA == 6) & A5 == (1) & Closeup,STOCK ,IF((DALDARA == 7) & A6 == (1) & Closeup,STOCK,IF((DALDARA == 8) & A7 == (1) & Closeup,STOCK,IF((DALDARA == 9) & A8 == (1) & Closeup,STOCK,IF((DALDARA == 10) & A9 == (1) & Closeup, STOCK,IF((DALDARA == 11) & A10 == (1) & Closeup,STOCK,IF((DALDARA == 12) & A11 == (1) & Closeup,STOCK,IF((DALDARA == 13) & A12 == (1) & Closeup,STOCK,IF((DALDARA == 14) & A13 == (1) & Closeup,STOCK,IF((DALDARA == 15) & A14 == (1) & Closeup,STOCK,IF((DALDARA == 16) & A15 == (1) & Closeup,STOCK,IF((DALDARA == 17) & A16 == (1) & Closeup,STOCK,IF((DALDARA == 18) & A17 == (1) & Closeup,STOCK,IF((DALDARA == 19) & A18 == (1) & Closeup,STOCK,IF((DALDARA == 20) & A19 == (1) & Closeup,STOCK,IF((DALDARA == 21) & A20 == (1) & Closeup,STOCK,(double.NaN))))))))))))))))))))));AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
                // Filled counterpart of AA3 for bars that closed lower. With DALDARA 1, any bar
                // whose Total did not fall lands in AA3 or AA4.
                FormulaData AA4 = IF((DALDARA == 1) &  Total >= REF(Total, 1) & CloseDn,STOCK,IF((DALDARA == 2) & A1 == (1) & CloseDn, STOCK, IF((DALDARA == 3) & A2 == (1) & CloseDn, STOCK, IF((DALDARA == 4) & A3 == (1) & CloseDn, STOCK,IF((DALDARA == 5) & A4 == (1) & CloseDn, STOCK,IF((DALDARA == 6) & A5 == (1) & CloseDn,STOCK ,IF((DALDARA == 7) & A6 == (1) & CloseDn,STOCK,IF((DALDARA == 8) & A7 == (1) & CloseDn,STOCK,IF((DALDARA == 9) & A8 == (1) & CloseDn,STOCK,IF((DALDARA == 10) & A9 == (1) & CloseDn, STOCK,IF((DALDARA == 11) & A10 == (1) & CloseDn,STOCK,IF((DALDARA == 12) & A11 == (1) & CloseDn,STOCK,IF((DALDARA == 13) & A12 == (1) & CloseDn,STOCK,IF((DALDARA == 14) & A13 == (1) & CloseDn,STOCK,IF((DALDARA == 15) & A14 == (1) & CloseDn,STOCK,IF((DALDARA == 16) & A15 == (1) & CloseDn,STOCK,IF((DALDARA == 17) & A16 == (1) & CloseDn,STOCK,IF((DALDARA == 18) & A17 == (1) & CloseDn,STOCK,IF((DALDARA == 19) & A18 == (1) & CloseDn,STOCK,IF((DALDARA == 20) & A19 == (1) & CloseDn,STOCK,IF((DALDARA == 21) & A20 == (1) & CloseDn,STOCK,(double.NaN))))))))))))))))))))));AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 

                // DALDARA 22 sorts the close against the band between the two lagged three-bar
                // averages. A close exactly on PLmn, below PLmx, is gold.
                FormulaData AA5 = IF(((DALDARA == 22) & CLOSE <  PLmn & Closeup),STOCK,(double.NaN));AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                // For example, DD 101 and DD1 99 give PLmx 101 and PLmn 99. A close of 98.5 is
                // red, 100 is gold and 101 is blue, each hollow on a rising close and filled on a
                // falling one. When DD equals DD1, the gold range is empty, so every matching bar
                // is red or blue.
                FormulaData AA6 = IF(((DALDARA == 22) & CLOSE <  PLmn & CloseDn),STOCK,(double.NaN));AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                FormulaData AA7 = IF(((DALDARA == 22) & CLOSE >= PLmx & Closeup),STOCK,(double.NaN));AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                FormulaData AA8 = IF(((DALDARA == 22) & CLOSE >= PLmx & CloseDn),STOCK,(double.NaN));AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                FormulaData AA9 = IF(((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup),STOCK,(double.NaN));AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                FormulaData AA10 = IF(((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn),STOCK,(double.NaN));AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

                // DALDARA 23 uses the same scheme against the Tenkan and Kijun pair; a close exactly
                // on MnTK, below MxTK, is gold.
                FormulaData AA11 = IF(((DALDARA == 23) & CLOSE <  MnTK & Closeup),STOCK,(double.NaN));AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                FormulaData AA12 = IF(((DALDARA == 23) & CLOSE <  MnTK & CloseDn),STOCK,(double.NaN));AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                FormulaData AA13 = IF(((DALDARA == 23) & CLOSE >= MxTK & Closeup),STOCK,(double.NaN));AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                FormulaData AA14 = IF(((DALDARA == 23) & CLOSE >= MxTK & CloseDn),STOCK,(double.NaN));AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                // When Tenkan equals Kijun, MnTK equals MxTK and no close can satisfy both gold
                // tests, so matching bars split only into red and blue.
                FormulaData AA15 = IF(((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup),STOCK,(double.NaN));AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                FormulaData AA16 = IF(((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn),STOCK,(double.NaN));AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
                
                SETTEXTVISIBLE(AA1, false);SETTEXTVISIBLE(AA2, false);   
                SETTEXTVISIBLE(AA3, false);SETTEXTVISIBLE(AA4, false);
                SETTEXTVISIBLE(AA5, false);SETTEXTVISIBLE(AA6, false);
                SETTEXTVISIBLE(AA7, false);SETTEXTVISIBLE(AA8, false);
                SETTEXTVISIBLE(AA9, false);SETTEXTVISIBLE(AA10, false);
                SETTEXTVISIBLE(AA11, false);SETTEXTVISIBLE(AA12, false);
                SETTEXTVISIBLE(AA13, false);SETTEXTVISIBLE(AA14, false);
                SETTEXTVISIBLE(AA15, false);SETTEXTVISIBLE(AA16, false);            
                
                // The output is only what is listed here. MID, Base, A, TR, the Min/Max helpers,
                // the Aroon flags and Total shape the output without being plotted themselves.
                return new FormulaPackage(new FormulaData[] {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
                                                             Tenkan, Kijun, Chikou, SenkouA, SenkouB, 
                                                             CD1, CD2, CD3, CD4, CD5, CD6,
                                                             DD, DD1, WD, TR1, TR2,
                                                             AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
                                                            }, "");

        }

        /// <summary>
        /// The display name returned for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
   }
}
