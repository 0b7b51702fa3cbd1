/*
 * Builds one chart overlay from bar data: ATR bands around a slow typical-price average, an
 * Ichimoku set with shaded regions, a short pivot pair with its own shading, and twenty candle
 * series that recolour bars. Run stores the data provider first, derives every series from H, L,
 * C, CLOSE and the public parameter fields, and returns them together in one FormulaPackage. Each
 * band is a fixed multiple of a smoothed ATR above or below the average. Every colouring series
 * tests DALDARA, so only the scheme it selects can produce values, and the others hold NaN on
 * every bar.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    
    /// <summary>
    /// Indicator that draws ATR bands around a lagged typical-price average, an Ichimoku cloud with
    /// shaded regions, short-term pivot shading, and optional bar colouring selected by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Pring_KST_50_65_75_100_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        
        public double N1;
        
        public double N2;
        
        public double N3;
        
        public double TYPE1;
        
        /// <summary>
        /// Window of the typical-price average behind MID, and so behind Base, Cen and all eight
        /// bands.
        /// </summary>
        public double BBN;
        
        public double PZ1;
        
        public double PZ2;
        
        /// <summary>
        /// Window of the high/low range whose midpoint is Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        
        /// <summary>
        /// Window of Kijun's high/low range. It also sets the shift of both Senkou lines, half the
        /// SenkouB window and the Chikou offset, so changing it moves the whole cloud.
        /// </summary>
        public double KIJUNPERIOD;
        
        /// <summary>
        /// Run compares this only with 0: at 0 Chikou is NaN on every bar, and any other value
        /// plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        
        /// <summary>
        /// Compared with 1, 2 and 3 by exact equality, so a fractional value matches no scheme and
        /// no bar is recoloured.
        /// </summary>
        public double DALDARA;
        
        /// <summary>
        /// Registers eleven parameters, each by name followed by three numeric strings, such as
        /// "9", "0" and "100" for TenkanPeriod. Apart from case, the names match the public fields.
        /// </summary>
        public DALDARA_HK_Pring_KST_50_65_75_100_w_IC_ATR_Bands_PL_Dots()
        {
            base.AddParam("N1", "5", "2", "200", "", FormulaParamType.Default);
            base.AddParam("N2", "17", "3", "400", "", FormulaParamType.Default);
            base.AddParam("N3", "5", "2", "200", "", FormulaParamType.Default);
            base.AddParam("Type1", "5", "1", "8", "", FormulaParamType.Default);
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
            base.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
            base.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            // DALDARA picks the bar-colouring scheme: 1 uses KST, 2 uses the DD/DD1 pivot pair, 3 uses
            // Tenkan/Kijun. 0 colours no bars, because every AA series requires DALDARA to equal 1, 2
            // or 3.
            base.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Default);
        }
        
        /// <summary>
        /// Computes every series over the bar history from the provider's data and the parameter
        /// fields, and returns them in a single package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is read, so every expression below is built with this call's
            // provider in place.
            this.DataProvider = DP;
            // MID is the BBN-bar average of the typical price (H+L+C)/3, taken one bar back
            // through REF(..., 1). For example, H=12, L=8 and C=10 give a typical price of 10.
            FormulaData MID = FormulaBase.REF(FormulaBase.MA((((H + L) 
                        + C) 
                        / 3), BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars. MID is not in the returned package and
            // only feeds Base.
            FormulaData Base = FormulaBase.MA(MID, 60);
            Base.Name = "Base";
            FormulaData A = (1 * ATR(10));
            A.Name = "A";
            // TR is a 60-bar average of the 10-bar ATR. Every band offset is a multiple of it, so
            // all eight bands widen and narrow together.
            FormulaData TR = FormulaBase.MA(A, 60);
            TR.Name = "TR";
            // Upper bands sit at Base plus 6.85, 4.25, 2.618 and 1.618 times TR. With Base 100 and
            // TR 2 they are 113.7, 108.5, 105.236 and 103.236.
            FormulaData UB4 = (Base + (6.85 * TR));
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = (Base + (4.25 * TR));
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = (Base + (2.618 * TR));
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = (Base + (1.618 * TR));
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // The package returns Cen rather than Base as the drawn centre line.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            // Lower bands mirror the upper ones below Base. With Base 100 and TR 2, LB1 to LB4 are
            // 96.764, 94.764, 91.5 and 86.3.
            FormulaData LB1 = (Base - (1.618 * TR));
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = (Base - (2.618 * TR));
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = (Base - (4.25 * TR));
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = (Base - (6.85 * TR));
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. A high of 110 and a low of 100 give 105.
            FormulaData Tenkan = ((FormulaBase.HHV(H, TENKANPERIOD) 
                        + FormulaBase.LLV(L, TENKANPERIOD)) 
                        / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = ((FormulaBase.HHV(H, KIJUNPERIOD) 
                        + FormulaBase.LLV(L, KIJUNPERIOD)) 
                        / 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // REF gets -KIJUNPERIOD, the opposite sign of the +KIJUNPERIOD shift used for the
            // Senkou lines. When CHIKOU_PLT is 0, the IF yields NaN on every bar.
            FormulaData Chikou = FormulaBase.IF((CHIKOU_PLT == 0), double.NaN, FormulaBase.REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They set the
            // cloud-relative shading and the DALDARA 3 thresholds.
            FormulaData MnTK = FormulaBase.MIN(new FormulaData[] {
                        Tenkan,
                        Kijun});
            MnTK.Name = "MnTK";
            FormulaData MxTK = FormulaBase.MAX(new FormulaData[] {
                        Tenkan,
                        Kijun});
            MxTK.Name = "MxTK";
            // BLTK and BRTK split each bar by Tenkan against Kijun, and a tie counts as BLTK.
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // SenkouA is the Tenkan/Kijun midpoint, shifted by KIJUNPERIOD through REF. With
            // Tenkan 105 and Kijun 101 that midpoint is 103.
            FormulaData SenkouA = FormulaBase.REF(((Tenkan 
                            + Kijun) 
                            / 2), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes its high/low range over twice KIJUNPERIOD, 52 bars at the default 26,
            // and uses the same shift as SenkouA.
            FormulaData SenkouB = FormulaBase.REF(((FormulaBase.HHV(H, 2
                            * KIJUNPERIOD) 
                            + FormulaBase.LLV(L, 2
                            * KIJUNPERIOD)) 
                            / 2), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the cloud's lower and upper edges, whichever Senkou line is on
            // top. They let the first two fills test the whole Tenkan/Kijun pair against the whole
            // cloud.
            FormulaData MnSAB = FormulaBase.MIN(new FormulaData[] {
                        SenkouA,
                        SenkouB});
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = FormulaBase.MAX(new FormulaData[] {
                        SenkouA,
                        SenkouB});
            MxSAB.Name = "MxSAB";
            // A tie counts as BLSAB, the same way BLTK treats a tie.
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // Shades between MnTK and MxSAB only when even the lower of Tenkan and Kijun is above
            // the cloud top. FILLRGN2 is the mirror case, where the higher of the two lies below
            // the cloud bottom. While the pair overlaps the cloud, neither fills.
            FormulaData FILLRGN = base.FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            FILLRGN.SetAttrs("Brush#307FFF00");
            FormulaData FILLRGN2 = base.FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            FILLRGN2.SetAttrs("Brush#30F4A460");
            // FILLRGN3 and FILLRGN4 colour the cloud by which Senkou line is higher. Both pass
            // SenkouA and then SenkouB, so only the condition and the brush differ. Equal lines
            // meet neither condition, so that bar is unshaded.
            FormulaData FILLRGN3 = base.FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            FILLRGN3.SetAttrs("Brush#300000FF");
            FormulaData FILLRGN4 = base.FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            FILLRGN4.SetAttrs("Brush#30FF0000");
            // Makes the same split for Tenkan against Kijun. A tie leaves the bar unshaded, even
            // though BLTK counts a tie as its own.
            FormulaData FILLRGN5 = base.FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            FILLRGN5.SetAttrs("Brush#3500FFFF");
            FormulaData FILLRGN6 = base.FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            FILLRGN6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // DD is the 3-bar typical-price average from the previous bar, and DD1 is DD one bar
            // earlier. So DD above DD1 means this short average rose.
            FormulaData DD = FormulaBase.REF(FormulaBase.MA((((H + L) 
                        + C) 
                        / 3), 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = FormulaBase.REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same lagged average over 15 bars. It is only drawn and takes part in no
            // colouring test.
            FormulaData WD = FormulaBase.REF(FormulaBase.MA((((H + L) 
                        + C) 
                        / 3), 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the DD/DD1 pair and are the thresholds for the DALDARA 2 colouring.
            FormulaData PLmx = FormulaBase.MAX(new FormulaData[] {
                        DD,
                        DD1});
            PLmx.Name = "PLmx";
            FormulaData PLmn = FormulaBase.MIN(new FormulaData[] {
                        DD,
                        DD1});
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Dots1 fills between DD and DD1 when DD is above, and Dots2 when it is below. Equal
            // values fill neither.
            FormulaData Dots1 = base.FILLRGN((DD > DD1), DD, DD1);
            Dots1.SetAttrs("Brush#5000FF00");
            FormulaData Dots2 = base.FILLRGN((DD < DD1), DD, DD1);
            Dots2.SetAttrs("Brush#80008000");
            // KST weights four EMA-smoothed ROR values by 1, 2, 3 and 4 over a divisor of 10, and
            // each EMA uses the same window as its ROR. Smoothed values 2, 1, -1 and 0.5 give (2 +
            // 2 - 3 + 2) / 10 = 0.3.
            FormulaData KST = (((((FormulaBase.EMA(FormulaBase.ROR(C, 50), 50) 
                        * 1) 
                        + (FormulaBase.EMA(FormulaBase.ROR(C, 65), 65) 
                        * 2)) 
                        + (FormulaBase.EMA(FormulaBase.ROR(C, 75), 75) 
                        * 3)) 
                        + (FormulaBase.EMA(FormulaBase.ROR(C, 100), 100) 
                        * 4)) 
                        / 10);
            KST.Name = "KST";
            // Con1 and Con2 split on the sign of KST, and zero counts as Con1.
            FormulaData Con1 = (KST >= 0);
            Con1.Name = "Con1";
            FormulaData Con2 = (KST < 0);
            Con2.Name = "Con2";
            // If KST equals its previous value, neither Con3 nor Con4 holds, so none of the four
            // KST states is 1 and DALDARA 1 leaves that bar uncoloured.
            FormulaData Con3 = (KST > FormulaBase.REF(KST, 1));
            Con3.Name = "Con3";
            FormulaData Con4 = (KST < FormulaBase.REF(KST, 1));
            Con4.Name = "Con4";
            // Con1/Con2 exclude each other, and so do Con3/Con4, so at most one of the four states
            // is 1 on a bar. KST at 0.3, up from 0.2, sets only BullRise.
            FormulaData BullRise = FormulaBase.IF((Con1 & Con3), 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs(" Width2,ColorLime");
            FormulaData BullFall = FormulaBase.IF((Con1 & Con4), 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs(" Width2,ColorGreen");
            FormulaData BearFall = FormulaBase.IF((Con2 & Con4), 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs(" Width2,ColorRed");
            FormulaData BearRise = FormulaBase.IF((Con2 & Con3), 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs(" Width2,ColorDarkRed");
            // Closeup uses >=, so an unchanged close counts as up. Each colour below is split by
            // this pair into a white-brushed series on up closes and a solid-brushed one on down
            // closes.
            FormulaData Closeup = (CLOSE >= FormulaBase.REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < FormulaBase.REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // Each AA series yields STOCK on bars that pass its test and NaN elsewhere. Under
            // DALDARA 1, AA1 to AA8 pair the four KST states with an up or down close, and their
            // tests exclude one another, so a bar matches at most one.
            FormulaData AA1 = FormulaBase.IF((((DALDARA == 1) 
                            & (BullFall == 1)) 
                            & Closeup), STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA2 = FormulaBase.IF((((DALDARA == 1) 
                            & (BullFall == 1)) 
                            & CloseDn), STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA3 = FormulaBase.IF((((DALDARA == 1) 
                            & (BullRise == 1)) 
                            & Closeup), STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            FormulaData AA4 = FormulaBase.IF((((DALDARA == 1) 
                            & (BullRise == 1)) 
                            & CloseDn), STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            FormulaData AA5 = FormulaBase.IF((((DALDARA == 1) 
                            & (BearFall == 1)) 
                            & Closeup), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA6 = FormulaBase.IF((((DALDARA == 1) 
                            & (BearFall == 1)) 
                            & CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA7 = FormulaBase.IF((((DALDARA == 1) 
                            & (BearRise == 1)) 
                            & Closeup), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA8 = FormulaBase.IF((((DALDARA == 1) 
                            & (BearRise == 1)) 
                            & CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Below PLmn is red, at or above PLmx is blue, and between (or on PLmn) is gold. A
            // close exactly on PLmn, below PLmx, is gold. When DD equals DD1 the two bounds are
            // equal, and a close at that value counts as blue.
            FormulaData AA9 = FormulaBase.IF((((DALDARA == 2) 
                            & (CLOSE < PLmn)) 
                            & Closeup), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA10 = FormulaBase.IF((((DALDARA == 2) 
                            & (CLOSE < PLmn)) 
                            & CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With DD 101 and DD1 99, PLmn is 99 and PLmx 101. A close of 101.5 picks AA11 or
            // AA12, a close of 100 picks AA13 or AA14, and a close of 98 picks AA9 or AA10.
            FormulaData AA11 = FormulaBase.IF((((DALDARA == 2) 
                            & (CLOSE >= PLmx)) 
                            & Closeup), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = FormulaBase.IF((((DALDARA == 2) 
                            & (CLOSE >= PLmx)) 
                            & CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA13 = FormulaBase.IF(((((DALDARA == 2) 
                            & (CLOSE >= PLmn)) 
                            & (CLOSE < PLmx)) 
                            & Closeup), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = FormulaBase.IF(((((DALDARA == 2) 
                            & (CLOSE >= PLmn)) 
                            & (CLOSE < PLmx)) 
                            & CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // This scheme follows the DALDARA 2 pattern with MnTK and MxTK as bounds, so the same
            // equality edge cases apply.
            FormulaData AA15 = FormulaBase.IF((((DALDARA == 3) 
                            & (CLOSE < MnTK)) 
                            & Closeup), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA16 = FormulaBase.IF((((DALDARA == 3) 
                            & (CLOSE < MnTK)) 
                            & CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With Tenkan 105 and Kijun 101, a close of 106 is blue, 103 is gold and 100 is red,
            // and each is split again by Closeup and CloseDn.
            FormulaData AA17 = FormulaBase.IF((((DALDARA == 3) 
                            & (CLOSE >= MxTK)) 
                            & Closeup), STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA18 = FormulaBase.IF((((DALDARA == 3) 
                            & (CLOSE >= MxTK)) 
                            & CloseDn), STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA19 = FormulaBase.IF(((((DALDARA == 3) 
                            & (CLOSE >= MnTK)) 
                            & (CLOSE < MxTK)) 
                            & Closeup), STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA20 = FormulaBase.IF(((((DALDARA == 3) 
                            & (CLOSE >= MnTK)) 
                            & (CLOSE < MxTK)) 
                            & CloseDn), STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Turns the value text off for all twenty colouring series, as is done above for the
            // bands and the Ichimoku and pivot lines.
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
            // Returns forty-five series in this order: bands, Ichimoku lines, cloud fills, pivot
            // lines and their fills, then the colouring series. The AA series of unselected
            // schemes are still included and hold NaN.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {
                        UB4,
                        UB3,
                        UB2,
                        UB1,
                        Cen,
                        LB1,
                        LB2,
                        LB3,
                        LB4,
                        Tenkan,
                        Kijun,
                        Chikou,
                        SenkouA,
                        SenkouB,
                        FILLRGN,
                        FILLRGN2,
                        FILLRGN3,
                        FILLRGN4,
                        FILLRGN5,
                        FILLRGN6,
                        DD,
                        DD1,
                        WD,
                        Dots1,
                        Dots2,
                        AA1,
                        AA2,
                        AA3,
                        AA4,
                        AA5,
                        AA6,
                        AA7,
                        AA8,
                        AA9,
                        AA10,
                        AA11,
                        AA12,
                        AA13,
                        AA14,
                        AA15,
                        AA16,
                        AA17,
                        AA18,
                        AA19,
                        AA20}, "");
        }
        
        /// <summary>
        /// A fixed label that no parameter changes.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        
        /// <summary>
        /// A fixed text holding a price-selection formula keyed on Type1, where any value outside 1
        /// to 7 falls to the four-price average. A list of parameter combinations follows, and its
        /// first, 5/17/5, matches the N1, N2 and N3 defaults.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}
