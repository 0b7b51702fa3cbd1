/*
 * Overlays a price chart with bands, stop levels and coloured bars, all derived from HIGH, LOW and
 * CLOSE. The constructor registers the parameters, and Run reads the matching fields and builds
 * every series in statement order, so each series can use only those defined above it. An ordering
 * score over the close and four Ichimoku-style lines picks which side the seven stop levels sit
 * on. Twenty vortex-style oscillators over 4 to 80 bars are cut down to 0/1 flags, the DALDARA
 * field picks which flag, count or price zone colours each bar, and Run returns the plotted series
 * in one FormulaPackage.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    
    
    /// <summary>
    /// Formula type whose only state is the parameter fields and the DataProvider that Run stores
    /// first. Run reads the fields but never writes them. Every intermediate series is a local, so
    /// each call rebuilds everything from the current provider.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Vortex_Osc_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
    {

        //Converted Parameters
        public double BBN; 
        /// <summary>
        /// PZ1 multiplies the close's population standard deviation to give the inner envelope
        /// HL/LL around MID. PZ2 does the same for the outer pair HL2/LL2.
        /// </summary>
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD are bar counts for the high/low midpoints. KIJUNPERIOD also
        /// sets how far both spans are lagged, and doubled it sets the SenkouB window: at 26 that
        /// is a 52-bar midpoint shifted back 26 bars.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared only with 0. Zero makes Chikou NaN on every bar, and any other value shows the
        /// close from KIJUNPERIOD bars ahead.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Tested by exact double equality against 1 to 23, so a fractional value such as 2.5
        /// selects no mode and leaves all sixteen colour series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Only registers parameters; no series exists until Run. The BBN entry gives one 60-bar
        /// default window, range 10 to 100, which the MID average and the STDP deviation share.
        /// </summary>
        public DALDARA_HK_OB20_Vortex_Osc_4_Thru_80_ICDevStop_BB60_PL_Dots()
        {
            //Parameters Setup
            this.AddParam("BBN","60","10","100","",FormulaParamType.Standard);
            // Parameter ranges are min and max after the default. TenkanPeriod and KijunPeriod
            // allow 0, a zero-length HHV/LLV window. DALDARA 0 matches no mode, so no bars are
            // coloured.
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Standard);
            // Pz2 is registered from 1.8 to 4 and Pz1 from 0.8 to 3. The ranges overlap, so
            // HL2/LL2 lie outside HL/LL only while Pz2 exceeds Pz1. At the defaults 1 and 2, the
            // outer envelope is twice as far from MID as the inner one.
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Standard);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Standard);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Standard);
            // Registered from 0 to 1 with default 0, so Chikou starts as NaN.
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Standard);
            // DALDARA selects the bar-colouring mode. 1 uses the change in the oscillator count, 2 to
            // 21 use one oscillator window (4 to 80 bars), 22 uses the DD/DD1 zone, and 23 uses
            // Tenkan/Kijun.
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Standard);
        }
        
        /// <summary>
        /// Keep the DataProvider assignment first, because every price series below is read after
        /// it. The work then runs in four stages: bands, ordering score with stop levels, the pivot
        /// zone, and oscillator flags feeding the bar colours.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            
            //Set Data Provider
            DataProvider = DP;
            
            
            //Formula Code
            FormulaData MID = REF((MA(((HIGH + LOW) + CLOSE) / (FormulaData)3, BBN)), 1);
			// MID averages the typical price (high + low + close) / 3 over BBN bars, and REF(...,
			// 1) moves it back a bar so the current bar does not enter its own centre line. With
			// BBN 3 and typical prices 9, 10 and 11 on the three previous bars, MID is 10.
			MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
                
			// STDP is not shifted here, so the deviation includes the current close while MID does
			// not. With MID 100, STDP 2 and PZ1 1, HL is 102.
			FormulaData HL = MID + PZ1*STDP(CLOSE,BBN);
			HL.Name = "HL";
           	HL.SetAttrs("Width2,ColorBlack");
            
			// Mirror of HL. In the same example LL is 98, which leaves MID halfway between the
			// pair.
			FormulaData LL = MID - PZ1*STDP(CLOSE,BBN);
			LL.Name = "LL";
           	LL.SetAttrs("Width2,ColorBlack");
            
			// Same construction with PZ2. At PZ2 2 the example gives HL2 104 and LL2 96.
			FormulaData HL2 = MID + PZ2*STDP(CLOSE,BBN);
			HL2.Name = "HL2";
           	HL2.SetAttrs("Width2,ColorBlack");
            
			FormulaData LL2 = MID - PZ2*STDP(CLOSE,BBN);
			LL2.Name = "LL2";
           	LL2.SetAttrs("Width2,ColorBlack");
            
            // Text display is turned off for the five band lines, but they still go into the
            // returned package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars, the current bar
			// included. If highs peak at 110 and lows bottom at 100 in that window, Tenkan is 105.
			FormulaData Tenkan = (HHV(HIGH,TENKANPERIOD)+LLV(LOW,TENKANPERIOD))/ (FormulaData)2;
			Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
			// Same midpoint over KIJUNPERIOD bars. At the defaults it spans 26 bars against
			// Tenkan's 9.
			FormulaData Kijun = (HHV(HIGH,KIJUNPERIOD)+LLV(LOW,KIJUNPERIOD))/ (FormulaData)2;
			Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
			// REF with a negative offset reads forward, so with KIJUNPERIOD 26 each bar holds the
			// close from 26 bars later. CHIKOU_PLT == 0 is a plain double test that gives IF one
			// bool, so the whole series is either NaN or the shifted close.
			FormulaData Chikou = IF(CHIKOU_PLT==0,NaN,REF(CLOSE,-KIJUNPERIOD));
			Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Averages Tenkan and Kijun and lags the result by KIJUNPERIOD bars. If Tenkan was 105
            // and Kijun 101 twenty-six bars ago, SenkouA today is 103.
            FormulaData ICO_A = REF((Tenkan + Kijun) / (FormulaData)2, KIJUNPERIOD); 
			ICO_A.Name = "SenkouA";
            ICO_A.SetAttrs("colorBlue");

			// Midpoint of the 2 * KIJUNPERIOD high/low window. It is lagged by the same
			// KIJUNPERIOD as SenkouA, so both spans describe the same earlier bar.
			FormulaData ICO_B = REF((HHV(HIGH,2*KIJUNPERIOD) + LLV(LOW, 2*KIJUNPERIOD)) / (FormulaData)2, KIJUNPERIOD);
			ICO_B.Name = "SenkouB";
           	ICO_B.SetAttrs("Colorred");
            
            // MNTK and MXTK are the lower and upper edges of the Tenkan/Kijun zone used by DALDARA
            // mode 23. BLTK and BRTK are computed but never read later.
            FormulaData MNTK = MIN(Tenkan, Kijun);
			MNTK.Name = "MnTK";
            
			FormulaData MXTK = MAX(Tenkan, Kijun);
			MXTK.Name = "MxTK";
            
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
            
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
            
			// The ordering score ranks five series: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun,
			// SMA4 SenkouA and SMA5 SenkouB. Every Con term below reads only these five names.
			FormulaData SMA1 = CLOSE;
			SMA1.Name = "SMA1";
            
			FormulaData SMA2 = Tenkan.Clone();
			SMA2.Name = "SMA2";
            
			FormulaData SMA3 = Kijun.Clone();
			SMA3.Name = "SMA3";
            
			FormulaData SMA4 = ICO_A.Clone();
			SMA4.Name = "SMA4";
            
			FormulaData SMA5 = ICO_B.Clone();
			SMA5.Name = "SMA5";
            
			// Each term is one strict chain a > b > c > d > e over all five series and yields its
			// weight or 0. P10 requires close above Tenkan above Kijun above SenkouA above
			// SenkouB, and it scores 10. Every chain orders all five strictly, so a tie between
			// any two of them fails every term.
			FormulaData P10 = IF((((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA5))), 10, 0);
			P10.Name = "P10";
            
			// Each 9-point chain swaps one adjacent pair in P10's order. This one puts SenkouB
			// above SenkouA.
			FormulaData Con9A = IF((((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA4))), 9, 0);
			Con9A.Name = "Con9A";
            
			// This chain swaps Tenkan and Kijun relative to P10.
			FormulaData Con9B = IF(((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA5)), 9, 0);
			Con9B.Name = "Con9B";
            
			// This chain swaps the close and Tenkan.
			FormulaData Con9C = IF(((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA5)), 9, 0);
			Con9C.Name = "Con9C";
            
			// This chain swaps Kijun and SenkouA.
			FormulaData Con9D = IF(((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA5)), 9, 0);
			Con9D.Name = "Con9D";
            
			// The four chains name different orders, and a set of distinct values fits only one
			// order, so P9 is 9 or 0 and never a multiple.
			FormulaData P9 = (((Con9A + Con9B) + Con9C) + Con9D);
			P9.Name = "P9";
            
			// Each 8-point chain applies two separate adjacent swaps to P10. This one swaps Tenkan
			// with Kijun and the two spans with each other.
			FormulaData Con8A = IF(((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA4)), 8, 0);
			Con8A.Name = "Con8A";
            
			FormulaData Con8B = IF(((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA4)), 8, 0);
			Con8B.Name = "Con8B";
            
			FormulaData Con8C = IF(((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA5)), 8, 0);
			Con8C.Name = "Con8C";
            
			// The three chains name three different orders, so P8 is 8 or 0.
			FormulaData P8 = ((Con8A + Con8B) + Con8C);
			P8.Name = "P8";
            
			// Read each line as its own order, highest series first. This one is close > Tenkan >
			// SenkouB > Kijun > SenkouA.
			FormulaData Con7A = IF(((((SMA1 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA4)), 7, 0);
			Con7A.Name = "Con7A";
            
			FormulaData Con7B = IF(((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA5)), 7, 0);
			Con7B.Name = "Con7B";
            
			FormulaData Con7C = IF(((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA5)), 7, 0);
			Con7C.Name = "Con7C";
            
			FormulaData Con7D = IF(((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA3)), 7, 0);
			Con7D.Name = "Con7D";
            
			FormulaData Con7E = IF(((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA5)), 7, 0);
			Con7E.Name = "Con7E";
            
			FormulaData Con7F = IF(((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA5)), 7, 0);
			Con7F.Name = "Con7F";
            
			// The six chains name six different orders, so P7 is 7 or 0.
			FormulaData P7 = (((((Con7A + Con7B) + Con7C) + Con7D) + Con7E) + Con7F);
			P7.Name = "P7";
            
			FormulaData Con6A = IF(((((SMA2 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA4)), 6, 0);
			Con6A.Name = "Con6A";
            
			FormulaData Con6B = IF(((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA4)), 6, 0);
			Con6B.Name = "Con6B";
            
			FormulaData Con6C = IF(((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA4)), 6, 0);
			Con6C.Name = "Con6C";
            
			FormulaData Con6D = IF(((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA5)), 6, 0);
			Con6D.Name = "Con6D";
            
			FormulaData Con6E = IF(((((SMA1 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA3)), 6, 0);
			Con6E.Name = "Con6E";
            
			FormulaData Con6F = IF(((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA5)), 6, 0);
			Con6F.Name = "Con6F";
            
			FormulaData Con6G = IF(((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA3)), 6, 0);
			Con6G.Name = "Con6G";
           
			// Seven different orders, so P6 is 6 or 0.
			FormulaData P6 = (((((((Con6A + Con6B) + Con6C) + Con6D) + Con6E) + Con6F) + Con6G));
			P6.Name = "P6";
            
			FormulaData Con5A = IF(((((SMA1 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA4)), 5, 0);
			Con5A.Name = "Con5A";
            
			FormulaData Con5B = IF(((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA4)), 5, 0);
			Con5B.Name = "Con5B";
            
			FormulaData Con5C = IF(((((SMA2 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA3)), 5, 0);
			Con5C.Name = "Con5C";
            
			FormulaData Con5D = IF(((((SMA3 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA5)), 5, 0);
			Con5D.Name = "Con5D";
            
			FormulaData Con5E = IF(((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA3)), 5, 0);
			Con5E.Name = "Con5E";
            
			FormulaData Con5F = IF(((((SMA2 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA5)), 5, 0);
			Con5F.Name = "Con5F";
            
			// Six different orders, so P5 is 5 or 0.
			FormulaData P5 = (((((Con5A + Con5B) + Con5C) + Con5D) + Con5E) + Con5F);
			P5.Name = "P5";
            
			FormulaData Con4A = IF(((((SMA1 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA4)), 4, 0);
			Con4A.Name = "Con4A";
            
			FormulaData Con4B = IF(((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA2)), 4, 0);
			Con4B.Name = "Con4B";
            
			FormulaData Con4C = IF(((((SMA2 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA5)), 4, 0);
			Con4C.Name = "Con4C";
            
			FormulaData Con4D = IF(((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA5)), 4, 0);
			Con4D.Name = "Con4D";
            
			// Four different orders, so P4 is 4 or 0.
			FormulaData P4 = ((((Con4A + Con4B) + Con4C) + Con4D));
			P4.Name = "P4";
            
			FormulaData Con3A = IF(((((SMA1 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA4)), 3, 0);
			Con3A.Name = "Con3A";
            
			FormulaData Con3B = IF(((((SMA3 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA4)), 3, 0);
			Con3B.Name = "Con3B";
            
			FormulaData Con3C = IF(((((SMA1 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA3)), 3, 0);
			Con3C.Name = "Con3C";
            
			FormulaData Con3D = IF(((((SMA1 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA2)), 3, 0);
			Con3D.Name = "Con3D";
            
			FormulaData Con3E = IF(((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA5)), 3, 0);
			Con3E.Name = "Con3E";
            
			FormulaData Con3F = IF(((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA2)), 3, 0);
			Con3F.Name = "Con3F";
            
			FormulaData Con3G = IF(((((SMA2 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA3)), 3, 0);
			Con3G.Name = "Con3G";
            
			FormulaData Con3H = IF(((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA5)), 3, 0);
			Con3H.Name = "Con3H";
            
			FormulaData Con3I = IF(((((SMA4 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA5)), 3, 0);
			Con3I.Name = "Con3I";
            
			FormulaData Con3J = IF(((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA5)), 3, 0);
			Con3J.Name = "Con3J";
            
			// Ten different orders, so P3 is 3 or 0.
			FormulaData P3 = (((((((((Con3A + Con3B) + Con3C) + Con3D) + Con3E) + Con3F) + Con3G) + Con3H) + Con3I) + Con3J);
			P3.Name = "P3";
            
			FormulaData Con2A = IF(((((SMA2 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA4)), 2, 0);
			Con2A.Name = "Con2A";
            
			FormulaData Con2B = IF(((((SMA2 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA4)), 2, 0);
			Con2B.Name = "Con2B";
            
			FormulaData Con2C = IF(((((SMA3 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA2)), 2, 0);
			Con2C.Name = "Con2C";
            
			FormulaData Con2D = IF(((((SMA1 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA3)), 2, 0);
			Con2D.Name = "Con2D";
            
			FormulaData Con2E = IF(((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA5)), 2, 0);
			Con2E.Name = "Con2E";
            
			FormulaData Con2F = IF(((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA3)), 2, 0);
			Con2F.Name = "Con2F";
            
			// Six different orders, so P2 is 2 or 0.
			FormulaData P2 = (((((Con2A + Con2B) + Con2C) + Con2D) + Con2E) + Con2F);
			P2.Name = "P2";
            
			FormulaData Con1A = IF(((((SMA3 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA4)), 1, 0);
			Con1A.Name = "Con1A";
            
			FormulaData Con1B = IF(((((SMA1 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA2)), 1, 0);
			Con1B.Name = "Con1B";
            
			FormulaData Con1C = IF(((((SMA2 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA3)), 1, 0);
			Con1C.Name = "Con1C";
            
			FormulaData Con1D = IF(((((SMA3 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA2)), 1, 0);
			Con1D.Name = "Con1D";
            
			FormulaData Con1E = IF(((((SMA1 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA3)), 1, 0);
			Con1E.Name = "Con1E";
            
			FormulaData Con1F = IF(((((SMA1 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA2)), 1, 0);
			Con1F.Name = "Con1F";
            
			FormulaData Con1G = IF(((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA5)), 1, 0);
			Con1G.Name = "Con1G";
            
			FormulaData Con1H = IF(((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA3)), 1, 0);
			Con1H.Name = "Con1H";
            
			FormulaData Con1I = IF(((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA5)), 1, 0);
			Con1I.Name = "Con1I";
            
			FormulaData Con1J = IF(((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA5)), 1, 0);
			Con1J.Name = "Con1J";
            
			// Ten different orders, so P1 is 1 or 0. Within every positive group from P10 down to
			// P1, no two chains share an order.
			FormulaData P1 = (((((((((Con1A + Con1B) + Con1C) + Con1D) + Con1E) + Con1F) + Con1G) + Con1H) + Con1I) + Con1J);
			P1.Name = "P1";
            
			// Negative weights start here. A matching M chain subtracts from Total, and a negative
			// Total later selects the bearish stop levels.
			FormulaData ConM1A = IF(((((SMA5 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA4)), -1, 0);
			ConM1A.Name = "ConM1A";
            
			FormulaData ConM1B = IF(((((SMA5 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA4)), -1, 0);
			ConM1B.Name = "ConM1B";
            
			FormulaData ConM1C = IF(((((SMA3 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA4)), -1, 0);
			ConM1C.Name = "ConM1C";
            
			FormulaData ConM1D = IF(((((SMA5 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA3)), -1, 0);
			ConM1D.Name = "ConM1D";
            
			FormulaData ConM1E = IF(((((SMA2 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA1)), -1, 0);
			ConM1E.Name = "ConM1E";
            
			FormulaData ConM1F = IF(((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA1)), -1, 0);
			ConM1F.Name = "ConM1F";
            
			FormulaData ConM1G = IF(((((SMA2 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA3)), -1, 0);
			ConM1G.Name = "ConM1G";

			FormulaData ConM1H = IF(((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA1)), -1, 0);
			ConM1H.Name = "ConM1H";
            
			FormulaData ConM1I = IF(((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA2)), -1, 0);
			ConM1I.Name = "ConM1I";
            
			FormulaData ConM1J = IF(((((SMA4 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA3)), -1, 0);
			ConM1J.Name = "ConM1J";
            
			FormulaData M1 = (((((((((ConM1A + ConM1B) + ConM1C) + ConM1D) + ConM1E) + ConM1F) + ConM1G) + ConM1H) + ConM1I) + ConM1J);
			M1.Name = "M1";
            
			FormulaData ConM2A = IF(((((SMA5 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA3)), -2, 0);
			ConM2A.Name = "ConM2A";
            
			FormulaData ConM2B = IF(((((SMA3 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA4)), -2, 0);
			ConM2B.Name = "ConM2B";
            
			FormulaData ConM2C = IF(((((SMA3 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA1)), -2, 0);
			ConM2C.Name = "ConM2C";
            
			FormulaData ConM2D = IF(((((SMA2 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA3)), -2, 0);
			ConM2D.Name = "ConM2D";
            
			FormulaData ConM2E = IF(((((SMA4 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA2)), -2, 0);
			ConM2E.Name = "ConM2E";
            
			FormulaData ConM2F = IF(((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA2)), -2, 0);
			ConM2F.Name = "ConM2F";
            
			FormulaData M2 = (((((ConM2A + ConM2B) + ConM2C) + ConM2D) + ConM2E) + ConM2F);
			M2.Name = "M2";
            
			FormulaData ConM3A = IF(((((SMA5 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA4)), -3, 0);
			ConM3A.Name = "ConM3A";
            
			FormulaData ConM3B = IF(((((SMA5 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA4)), -3, 0);
			ConM3B.Name = "ConM3B";

			FormulaData ConM3C = IF(((((SMA5 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA2)), -3, 0);
			ConM3C.Name = "ConM3C";

			FormulaData ConM3D = IF(((((SMA2 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA1)), -3, 0);
			ConM3D.Name = "ConM3D";
            
			FormulaData ConM3E = IF(((((SMA3 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA2)), -3, 0);
			ConM3E.Name = "ConM3E";
            
			FormulaData ConM3F = IF(((((SMA5 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA3)), -3, 0);
			ConM3F.Name = "ConM3F";
            
			FormulaData ConM3G = IF(((((SMA2 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA1)), -3, 0);
			ConM3G.Name = "ConM3G";

			FormulaData ConM3H = IF(((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA1)), -3, 0);
			ConM3H.Name = "ConM3H";
            
			FormulaData ConM3I = IF(((((SMA4 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA3)), -3, 0);
			ConM3I.Name = "ConM3I";
            
			FormulaData ConM3J = IF(((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA1)), -3, 0);
			ConM3J.Name = "ConM3J";
            
			FormulaData M3 = (((((((((ConM3A + ConM3B) + ConM3C) + ConM3D) + ConM3E) + ConM3F) + ConM3G) + ConM3H) + ConM3I) + ConM3J);
			M3.Name = "M3";
            
			FormulaData ConM4A = IF(((((SMA5 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA4)), -4, 0);
			ConM4A.Name = "ConM4A";
            
			FormulaData ConM4B = IF(((((SMA5 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA2)), -4, 0);
			ConM4B.Name = "ConM4B";
            
			FormulaData ConM4C = IF(((((SMA2 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA1)), -4, 0);
			ConM4C.Name = "ConM4C";
            
			FormulaData ConM4D = IF(((((SMA4 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA1)), -4, 0);
			ConM4D.Name = "ConM4D";
            
			FormulaData M4 = (((ConM4A + ConM4B) + ConM4C) + ConM4D);
			M4.Name = "M4";
            
			FormulaData ConM5A = IF(((((SMA5 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA2)), -5, 0);
			ConM5A.Name = "ConM5A";
            
			FormulaData ConM5B = IF(((((SMA3 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA1)), -5, 0);
			ConM5B.Name = "ConM5B";
            
			FormulaData ConM5C = IF(((((SMA5 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA3)), -5, 0);
			ConM5C.Name = "ConM5C";

			FormulaData ConM5D = IF(((((SMA3 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA2)), -5, 0);
			ConM5D.Name = "ConM5D";

			FormulaData ConM5E = IF(((((SMA4 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA3)), -5, 0);
			ConM5E.Name = "ConM5E";

			FormulaData ConM5F = IF(((((SMA4 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA1)), -5, 0);
			ConM5F.Name = "ConM5F";

			FormulaData M5 = (((((ConM5A + ConM5B) + ConM5C) + ConM5D) + ConM5E) + ConM5F);
			M5.Name = "M5";

			FormulaData ConM6A = IF(((((SMA5 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA1)), -6, 0);
			ConM6A.Name = "ConM6A";

			FormulaData ConM6B = IF(((((SMA3 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA2)), -6, 0);
			ConM6B.Name = "ConM6B";

			FormulaData ConM6C = IF(((((SMA3 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA1)), -6, 0);
			ConM6C.Name = "ConM6C";

			FormulaData ConM6D = IF(((((SMA5 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA3)), -6, 0);
			ConM6D.Name = "ConM6D";

			FormulaData ConM6E = IF(((((SMA4 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA2)), -6, 0);
			ConM6E.Name = "ConM6E";

			FormulaData ConM6F = IF(((((SMA4 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA2)), -6, 0);
			ConM6F.Name = "ConM6F";

			FormulaData ConM6G = IF(((((SMA4 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA3)), -6, 0);
			ConM6G.Name = "ConM6G";

			FormulaData M6 = ((((((ConM6A + ConM6B) + ConM6C) + ConM6D) + ConM6E) + ConM6F) + ConM6G);
			M6.Name = "M6";

			FormulaData ConM7A = IF(((((SMA5 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA1)), -7, 0);
			ConM7A.Name = "ConM7A";

			FormulaData ConM7B = IF(((((SMA5 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA1)), -7, 0);
			ConM7B.Name = "ConM7B";

			FormulaData ConM7C = IF(((((SMA3 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA1)), -7, 0);
			ConM7C.Name = "ConM7C";

			FormulaData ConM7D = IF(((((SMA5 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA2)), -7, 0);
			ConM7D.Name = "ConM7D";

			FormulaData ConM7E = IF(((((SMA5 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA3)), -7, 0);
			ConM7E.Name = "ConM7E";

			FormulaData ConM7F = IF(((((SMA4 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA1)), -7, 0);
			ConM7F.Name = "ConM7F";

			FormulaData M7 = (((((ConM7A + ConM7B) + ConM7C) + ConM7D) + ConM7E) + ConM7F);
			M7.Name = "M7";

			FormulaData ConM8A = IF(((((SMA5 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA2)), -8, 0);
			ConM8A.Name = "ConM8A";

			FormulaData ConM8B = IF(((((SMA4 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA1)), -8, 0);
			ConM8B.Name = "ConM8B";

			FormulaData ConM8C = IF(((((SMA4 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA2)), -8, 0);
			ConM8C.Name = "ConM8C";

			FormulaData M8 = ((ConM8A + ConM8B) + ConM8C);
			M8.Name = "M8";

			FormulaData ConM9A = IF(((((SMA5 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA1)), -9, 0);
			ConM9A.Name = "ConM9A";

			FormulaData ConM9B = IF(((((SMA5 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA1)), -9, 0);
			ConM9B.Name = "ConM9B";

			FormulaData ConM9C = IF(((((SMA5 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA2)), -9, 0);
			ConM9C.Name = "ConM9C";

			FormulaData ConM9D = IF(((((SMA4 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA1)), -9, 0);
			ConM9D.Name = "ConM9D";

			FormulaData M9 = (((ConM9A + ConM9B) + ConM9C) + ConM9D);
			M9.Name = "M9";

			// The exact reverse of P10: SenkouB above SenkouA above Kijun above Tenkan above the
			// close. No other chain above names this order, so such a bar totals -10.
			FormulaData M10 = IF(((((SMA5 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA1)), -10, 0);
			M10.Name = "M10";

			// Sums all twenty groups. For example, close 110, Tenkan 108, Kijun 105, SenkouA 103
			// and SenkouB 100 match only P10, so Total is 10. An order that no chain names, or any
			// tie, leaves Total at 0, and the stop selection counts 0 as bullish.
			FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            
			FormulaData RT = REF(Total, 1);
			RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            
			// HHV(HIGH,2) - LLV(LOW,2) is the range of the current and previous bar taken
			// together, and AVTR is its 20-bar mean. With highs 12 and 11 and lows 9 and 10, the
			// range is 12 - 9 = 3.
			FormulaData AVTR = MA((HHV(HIGH,2)-LLV(LOW,2)),20);
			AVTR.Name = "AVTR";

			// SD is the 20-bar standard deviation of the same two-bar range. It is never negative,
			// which fixes the order of the seven levels below.
			FormulaData SD = STD((HHV(HIGH,2)-LLV(LOW,2)),20);
			SD.Name = "SD";

			// Bullish level: each bar's high minus AVTR, plus an SD multiple from -3 (BLV7) to +3
			// (BLV1), then the highest value over 20 bars. Because SD >= 0, BLV7 <= BLV6 <= ... <=
			// BLV1 on every bar. A bar with high 110, AVTR 2 and SD 0.5 contributes 106.5 to BLV7
			// and 109.5 to BLV1.
			FormulaData BLV7 = HHV( (HIGH-AVTR-3*SD),20 );
			BLV7.Name = "BLV7";

			// Bearish mirror: the bar's low plus AVTR, with the SD multiple running from +3 (BrV7)
			// to -3 (BrV1), then the lowest value over 20 bars, so BrV7 >= ... >= BrV1. A bar with
			// low 100, AVTR 2 and SD 0.5 contributes 103.5 to BrV7 and 100.5 to BrV1.
			FormulaData BrV7 = LLV ( (LOW+AVTR+3*SD),20 );
			BrV7.Name = "BrV7";

			FormulaData BLV6 = HHV( (HIGH-AVTR-2*SD),20 );
			BLV6.Name = "BLV6";

			FormulaData BrV6 = LLV ( (LOW+AVTR+2*SD),20 );
			BrV6.Name = "BrV6";

			FormulaData BLV5 = HHV( (HIGH-AVTR-1*SD),20 );
			BLV5.Name = "BLV5";

			FormulaData BrV5 = LLV ( (LOW+AVTR+1*SD),20 );
			BrV5.Name = "BrV5";

			// With no SD term, BLV4 and BrV4 are the middle levels, three steps from either end of
			// their set.
			FormulaData BLV4 = HHV( (HIGH-AVTR),20 );
			BLV4.Name = "BLV4";

			FormulaData BrV4 = LLV ( (LOW+AVTR),20 );
			BrV4.Name = "BrV4";

			// From BLV3 to BLV1 the SD term is added rather than subtracted, so these levels sit
			// at or above BLV4.
			FormulaData BLV3 = HHV( (HIGH-AVTR+1*SD),20 );
			BLV3.Name = "BLV3";

			// Likewise, BrV3 to BrV1 subtract SD, so they sit at or below BrV4.
			FormulaData BrV3 = LLV ( (LOW+AVTR-1*SD),20 );
			BrV3.Name = "BrV3";

			FormulaData BLV2 = HHV( (HIGH-AVTR+2*SD),20 );
			BLV2.Name = "BLV2";

			FormulaData BrV2 = LLV ( (LOW+AVTR-2*SD),20 );
			BrV2.Name = "BrV2";

			FormulaData BLV1 = HHV( (HIGH-AVTR+3*SD),20 );
			BLV1.Name = "BLV1";

			FormulaData BrV1 = LLV ( (LOW+AVTR-3*SD),20 );
			BrV1.Name = "BrV1";

			// Every Val switches side on the same test of the ordering score: Total >= 0 takes the
			// BLV level and a negative Total takes the BrV level. All seven therefore jump
			// together when the score changes sign. Val7 is the lowest of the set on the bullish
			// side and the highest on the bearish side.
			FormulaData Val7 = IF(  (Total >= 0), BLV7, BrV7 );
			Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");

			FormulaData Val6 = IF(  (Total >= 0), BLV6, BrV6 );
			Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");

			FormulaData Val5 = IF(  (Total >= 0), BLV5, BrV5 );
			Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");

			FormulaData Val4 = IF(  (Total >= 0), BLV4, BrV4 );
			Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");

			FormulaData Val3 = IF(  (Total >= 0), BLV3, BrV3 );
			Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");

			FormulaData Val2 = IF(  (Total >= 0), BLV2, BrV2 );
			Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");

			// Val1 is the innermost level: the highest of the bullish set or the lowest of the
			// bearish set.
			FormulaData Val1 = IF(  (Total >= 0), BLV1, BrV1 );
			Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");

			// A constant 1.0 condition shades between the two levels on every bar. The six regions
			// pair adjacent levels from Val1/Val2 out to Val6/Val7, each with its own brush.
			FormulaData FILLRGN1 = FILLRGN((FormulaData)1.0, Val1, Val2);
            FILLRGN1.SetAttrs("Brush#45FFD700");

			FormulaData FILLRGN2 = FILLRGN((FormulaData)1.0, Val2, Val3);
            FILLRGN2.SetAttrs("Brush#55ADFF2F");

			FormulaData FILLRGN3 = FILLRGN((FormulaData)1.0, Val3, Val4);
            FILLRGN3.SetAttrs("Brush#35008000");

			FormulaData FILLRGN4 = FILLRGN((FormulaData)1.0, Val4, Val5);
            FILLRGN4.SetAttrs("Brush#30FF0000");

			FormulaData FILLRGN5 = FILLRGN((FormulaData)1.0, Val5, Val6);
            FILLRGN5.SetAttrs("Brush#2000FFFF");

			FormulaData FILLRGN6 = FILLRGN((FormulaData)1.0, Val6, Val7);
            FILLRGN6.SetAttrs("Brush#30D3D3D3");

            // Text display is off for the seven levels; they and their fills stay in the package.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

   			// This is a three-bar typical-price mean lagged one bar. DD1 lags it a further bar,
   			// and the pair marks the short pivot zone. PLmx and PLmn are their upper and lower
   			// edges and feed DALDARA mode 22.
   			FormulaData DD = REF((MA(((HIGH + LOW) + CLOSE) / (FormulaData)3, 3)), 1);
			DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            
			// WD is the same one-bar-lagged typical-price mean as DD, taken over 15 bars instead
			// of 3.
			FormulaData WD = REF((MA(((HIGH + LOW) + CLOSE) / (FormulaData)3, 15)), 1);
			WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            
			// For example, DD 101 and DD1 99 give PLmx 101 and PLmn 99. When DD equals DD1, both
			// edges coincide.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
            
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
            
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            
			// One brush shades the DD/DD1 gap on bars where DD rose from its prior value, and the
			// other on bars where it fell. When DD equals DD1, neither condition holds.
			FormulaData FILLRGN7 = FILLRGN(DD > DD1, DD, DD1);
            FILLRGN7.SetAttrs("Brush#5000FF00");
            
			FormulaData FILLRGN8 = FILLRGN(DD < DD1, DD, DD1);
            FILLRGN8.SetAttrs("Brush#80008000");
            
			// Sums ATR(1), a one-period true-range average, over 4 bars. This is the shared
			// denominator for both vortex lines of the window.
			FormulaData trSum1 = SUM(ATR(1), 4);
			trSum1.Name = "trSum1";
            
			// The zero guard covers the whole ratio, so a zero true-range sum gives 0. The same
			// pattern repeats for every window below.
			FormulaData VtxP1 = IF((trSum1 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 4) / trSum1);
			VtxP1.Name = "VtxP1";
            VtxP1.SetAttrs("ColorGreen");
            
			// VtxM sums the distance of each low from the previous high, while VtxP sums the
			// distance of each high from the previous low. Both take absolute values over a
			// non-negative sum, so both are >= 0.
			FormulaData VtxM1 = IF((trSum1 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 4) / trSum1);
			VtxM1.Name = "VtxM1";
            VtxM1.SetAttrs("ColorRed");
            
			// For example, over 4 bars a summed |high - prior low| of 6, a summed |low - prior
			// high| of 4 and a trSum1 of 5 give VtxP1 1.2, VtxM1 0.8 and OST1 0.4. A zero trSum1
			// therefore gives OST1 0.
			FormulaData OST1 = VtxP1 - VtxM1;
			OST1.Name = "OST1";
            OST1.SetAttrs("Colorstick");
            
			// Each later block repeats the same three formulas with a window 4 bars longer, so
			// OSTk uses 4k bars, from 8 here up to 80 for OST20. The window length appears in the
			// trSum and in both SUM calls, and all three must change together.
			FormulaData trSum2 = SUM(ATR(1), 8);
			trSum2.Name = "trSum2";
            
			FormulaData VtxP2 = IF((trSum2 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 8) / trSum2);
			VtxP2.Name = "VtxP2";
            VtxP2.SetAttrs("ColorGreen");
            
			FormulaData VtxM2 = IF((trSum2 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 8) / trSum2);
			VtxM2.Name = "VtxM2";
            VtxM2.SetAttrs("ColorRed");
            
			FormulaData OST2 = VtxP2 - VtxM2;
			OST2.Name = "OST2";
            OST2.SetAttrs("Colorstick");
            
			FormulaData trSum3 = SUM(ATR(1), 12);
			trSum3.Name = "trSum3";
            
			FormulaData VtxP3 = IF((trSum3 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 12) / trSum3);
			VtxP3.Name = "VtxP3";
            VtxP3.SetAttrs("ColorGreen");
            
			FormulaData VtxM3 = IF((trSum3 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 12) / trSum3);
			VtxM3.Name = "VtxM3";
            VtxM3.SetAttrs("ColorRed");
            
			FormulaData OST3 = VtxP3 - VtxM3;
			OST3.Name = "OST3";
            OST3.SetAttrs("Colorstick");
            
			FormulaData trSum4 = SUM(ATR(1), 16);
			trSum4.Name = "trSum4";
            
			FormulaData VtxP4 = IF((trSum4 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 16) / trSum4);
			VtxP4.Name = "VtxP4";
            VtxP4.SetAttrs("ColorGreen");
            
			FormulaData VtxM4 = IF((trSum4 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 16) / trSum4);
			VtxM4.Name = "VtxM4";
            VtxM4.SetAttrs("ColorRed");
            
			FormulaData OST4 = VtxP4 - VtxM4;
			OST4.Name = "OST4";
            OST4.SetAttrs("Colorstick");
            
			FormulaData trSum5 = SUM(ATR(1), 20);
			trSum5.Name = "trSum5";
            
			FormulaData VtxP5 = IF((trSum5 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 20) / trSum5);
			VtxP5.Name = "VtxP5";
            VtxP5.SetAttrs("ColorGreen");
            
			FormulaData VtxM5 = IF((trSum5 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 20) / trSum5);
			VtxM5.Name = "VtxM5";
            VtxM5.SetAttrs("ColorRed");
            
			FormulaData OST5 = VtxP5 - VtxM5;
			OST5.Name = "OST5";
            OST5.SetAttrs("Colorstick");
            
			FormulaData trSum6 = SUM(ATR(1), 24);
			trSum6.Name = "trSum6";
            
			FormulaData VtxP6 = IF((trSum6 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 24) / trSum6);
			VtxP6.Name = "VtxP6";
            VtxP6.SetAttrs("ColorGreen");
            
			FormulaData VtxM6 = IF((trSum6 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 24) / trSum6);
			VtxM6.Name = "VtxM6";
            VtxM6.SetAttrs("ColorRed");
            
			FormulaData OST6 = VtxP6 - VtxM6;
			OST6.Name = "OST6";
            OST6.SetAttrs("Colorstick");
            
			FormulaData trSum7 = SUM(ATR(1), 28);
			trSum7.Name = "trSum7";
            
			FormulaData VtxP7 = IF((trSum7 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 28) / trSum7);
			VtxP7.Name = "VtxP7";
            VtxP7.SetAttrs("ColorGreen");
            
			FormulaData VtxM7 = IF((trSum7 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 28) / trSum7);
			VtxM7.Name = "VtxM7";
            VtxM7.SetAttrs("ColorRed");
            
			FormulaData OST7 = VtxP7 - VtxM7;
			OST7.Name = "OST7";
            OST7.SetAttrs("Colorstick");
            
			FormulaData trSum8 = SUM(ATR(1), 32);
			trSum8.Name = "trSum8";
            
			FormulaData VtxP8 = IF((trSum8 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 32) / trSum8);
			VtxP8.Name = "VtxP8";
            VtxP8.SetAttrs("ColorGreen");
            
			FormulaData VtxM8 = IF((trSum8 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 32) / trSum8);
			VtxM8.Name = "VtxM8";
            VtxM8.SetAttrs("ColorRed");
            
			FormulaData OST8 = VtxP8 - VtxM8;
			OST8.Name = "OST8";
            OST8.SetAttrs("Colorstick");
            
			FormulaData trSum9 = SUM(ATR(1), 36);
			trSum9.Name = "trSum9";
            
			FormulaData VtxP9 = IF((trSum9 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 36) / trSum9);
			VtxP9.Name = "VtxP9";
            VtxP9.SetAttrs("ColorGreen");
            
			FormulaData VtxM9 = IF((trSum9 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 36) / trSum9);
			VtxM9.Name = "VtxM9";
            VtxM9.SetAttrs("ColorRed");
            
			FormulaData OST9 = VtxP9 - VtxM9;
			OST9.Name = "OST9";
            OST9.SetAttrs("Colorstick");
            
			FormulaData trSum10 = SUM(ATR(1), 40);
			trSum10.Name = "trSum10";
            
			FormulaData VtxP10 = IF((trSum10 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 40) / trSum10);
			VtxP10.Name = "VtxP10";
            VtxP10.SetAttrs("ColorGreen");
            
			FormulaData VtxM10 = IF((trSum10 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 40) / trSum10);
			VtxM10.Name = "VtxM10";
            VtxM10.SetAttrs("ColorRed");
            
			FormulaData OST10 = VtxP10 - VtxM10;
			OST10.Name = "OST10";
            OST10.SetAttrs("Colorstick");
            
			FormulaData trSum11 = SUM(ATR(1), 44);
			trSum11.Name = "trSum11";
            
			FormulaData VtxP11 = IF((trSum11 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 44) / trSum11);
			VtxP11.Name = "VtxP11";
            VtxP11.SetAttrs("ColorGreen");
            
			FormulaData VtxM11 = IF((trSum11 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 44) / trSum11);
			VtxM11.Name = "VtxM11";
            VtxM11.SetAttrs("ColorRed");
            
			FormulaData OST11 = VtxP11 - VtxM11;
			OST11.Name = "OST11";
            OST11.SetAttrs("Colorstick");
            
			FormulaData trSum12 = SUM(ATR(1), 48);
			trSum12.Name = "trSum12";
            
			FormulaData VtxP12 = IF((trSum12 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 48) / trSum12);
			VtxP12.Name = "VtxP12";
            VtxP12.SetAttrs("ColorGreen");
            
			FormulaData VtxM12 = IF((trSum12 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 48) / trSum12);
			VtxM12.Name = "VtxM12";
            VtxM12.SetAttrs("ColorRed");
            
			FormulaData OST12 = VtxP12 - VtxM12;
			OST12.Name = "OST12";
            OST12.SetAttrs("Colorstick");
            
			FormulaData trSum13 = SUM(ATR(1), 52);
			trSum13.Name = "trSum13";
            
			FormulaData VtxP13 = IF((trSum13 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 52) / trSum13);
			VtxP13.Name = "VtxP13";
            VtxP13.SetAttrs("ColorGreen");
            
			FormulaData VtxM13 = IF((trSum13 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 52) / trSum13);
			VtxM13.Name = "VtxM13";
            VtxM13.SetAttrs("ColorRed");
            
			FormulaData OST13 = VtxP13 - VtxM13;
			OST13.Name = "OST13";
            OST13.SetAttrs("Colorstick");
            
			FormulaData trSum14 = SUM(ATR(1), 56);
			trSum14.Name = "trSum14";
            
			FormulaData VtxP14 = IF((trSum14 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 56) / trSum14);
			VtxP14.Name = "VtxP14";
            VtxP14.SetAttrs("ColorGreen");
            
			FormulaData VtxM14 = IF((trSum14 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 56) / trSum14);
			VtxM14.Name = "VtxM14";
            VtxM14.SetAttrs("ColorRed");
            
			FormulaData OST14 = VtxP14 - VtxM14;
			OST14.Name = "OST14";
            OST14.SetAttrs("Colorstick");
            
			FormulaData trSum15 = SUM(ATR(1), 60);
			trSum15.Name = "trSum15";
            
			FormulaData VtxP15 = IF((trSum15 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 60) / trSum15);
			VtxP15.Name = "VtxP15";
            VtxP15.SetAttrs("ColorGreen");
            
			FormulaData VtxM15 = IF((trSum15 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 60) / trSum15);
			VtxM15.Name = "VtxM15";
            VtxM15.SetAttrs("ColorRed");
            
			FormulaData OST15 = VtxP15 - VtxM15;
			OST15.Name = "OST15";
            OST15.SetAttrs("Colorstick");
            
			FormulaData trSum16 = SUM(ATR(1), 64);
			trSum16.Name = "trSum16";
            
			FormulaData VtxP16 = IF((trSum16 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 64) / trSum16);
			VtxP16.Name = "VtxP16";
            VtxP16.SetAttrs("ColorGreen");
            
			FormulaData VtxM16 = IF((trSum16 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 64) / trSum16);
			VtxM16.Name = "VtxM16";
            VtxM16.SetAttrs("ColorRed");
            
			FormulaData OST16 = VtxP16 - VtxM16;
			OST16.Name = "OST16";
            OST16.SetAttrs("Colorstick");
            
			FormulaData trSum17 = SUM(ATR(1), 68);
			trSum17.Name = "trSum17";
            
			FormulaData VtxP17 = IF((trSum17 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 68) / trSum17);
			VtxP17.Name = "VtxP17";
            VtxP17.SetAttrs("ColorGreen");
            
			FormulaData VtxM17 = IF((trSum17 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 68) / trSum17);
			VtxM17.Name = "VtxM17";
            VtxM17.SetAttrs("ColorRed");
            
			FormulaData OST17 = VtxP17 - VtxM17;
			OST17.Name = "OST17";
            OST17.SetAttrs("Colorstick");
            
			FormulaData trSum18 = SUM(ATR(1), 72);
			trSum18.Name = "trSum18";
            
			FormulaData VtxP18 = IF((trSum18 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 72) / trSum18);
			VtxP18.Name = "VtxP18";
            VtxP18.SetAttrs("ColorGreen");
            
			FormulaData VtxM18 = IF((trSum18 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 72) / trSum18);
			VtxM18.Name = "VtxM18";
            VtxM18.SetAttrs("ColorRed");
            
			FormulaData OST18 = VtxP18 - VtxM18;
			OST18.Name = "OST18";
            OST18.SetAttrs("Colorstick");
            
			FormulaData trSum19 = SUM(ATR(1), 76);
			trSum19.Name = "trSum19";
            
			FormulaData VtxP19 = IF((trSum19 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 76) / trSum19);
			VtxP19.Name = "VtxP19";
            VtxP19.SetAttrs("ColorGreen");
            
			FormulaData VtxM19 = IF((trSum19 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 76) / trSum19);
			VtxM19.Name = "VtxM19";
            VtxM19.SetAttrs("ColorRed");
            
			FormulaData OST19 = VtxP19 - VtxM19;
			OST19.Name = "OST19";
            OST19.SetAttrs("Colorstick");
            
			// Longest window, 80 bars, read by DALDARA mode 21 through A20.
			FormulaData trSum20 = SUM(ATR(1), 80);
			trSum20.Name = "trSum20";
            
			FormulaData VtxP20 = IF((trSum20 == (FormulaData)0), (FormulaData)0, SUM(ABS(HIGH - REF(LOW, 1)), 80) / trSum20);
			VtxP20.Name = "VtxP20";
            VtxP20.SetAttrs("ColorGreen");
            
			FormulaData VtxM20 = IF((trSum20 == (FormulaData)0), (FormulaData)0, SUM(ABS(LOW - REF(HIGH, 1)), 80) / trSum20);
			VtxM20.Name = "VtxM20";
            VtxM20.SetAttrs("ColorRed");
            
			FormulaData OST20 = VtxP20 - VtxM20;
			OST20.Name = "OST20";
            OST20.SetAttrs("Colorstick");

			// Turns each oscillator into a flag: 1 when OST >= 0, else 0, so a zero OST, including
			// the zero-guard case, counts as 1. For k from 2 to 21, DALDARA k reads A(k-1), whose
			// window is 4(k-1) bars. The default 2 reads A1, the 4-bar oscillator.
			FormulaData A1 = IF((OST1 >= 0), 1, 0);
			A1.Name = "A1";

			FormulaData A2 = IF((OST2 >= 0), 1, 0);
			A2.Name = "A2";

			FormulaData A3 = IF((OST3 >= 0), 1, 0);
			A3.Name = "A3";

			FormulaData A4 = IF((OST4 >= 0), 1, 0);
			A4.Name = "A4";

			FormulaData A5 = IF((OST5 >= 0), 1, 0);
			A5.Name = "A5";

			FormulaData A6 = IF((OST6 >= 0), 1, 0);
			A6.Name = "A6";

			FormulaData A7 = IF((OST7 >= 0), 1, 0);
			A7.Name = "A7";

			FormulaData A8 = IF((OST8 >= 0), 1, 0);
			A8.Name = "A8";

			FormulaData A9 = IF((OST9 >= 0), 1, 0);
			A9.Name = "A9";

			FormulaData A10 = IF((OST10 >= 0), 1, 0);
			A10.Name = "A10";

			FormulaData A11 = IF((OST11 >= 0), 1, 0);
			A11.Name = "A11";

			FormulaData A12 = IF((OST12 >= 0), 1, 0);
			A12.Name = "A12";

			FormulaData A13 = IF((OST13 >= 0), 1, 0);
			A13.Name = "A13";

			FormulaData A14 = IF((OST14 >= 0), 1, 0);
			A14.Name = "A14";

			FormulaData A15 = IF((OST15 >= 0), 1, 0);
			A15.Name = "A15";

			FormulaData A16 = IF((OST16 >= 0), 1, 0);
			A16.Name = "A16";

			FormulaData A17 = IF((OST17 >= 0), 1, 0);
			A17.Name = "A17";

			FormulaData A18 = IF((OST18 >= 0), 1, 0);
			A18.Name = "A18";

			FormulaData A19 = IF((OST19 >= 0), 1, 0);
			A19.Name = "A19";

			FormulaData A20 = IF((OST20 >= 0), 1, 0);
			A20.Name = "A20";
            // Total is reassigned here, so the stop bands above used the ordering score while
            // everything below uses this count of non-negative oscillators. The count runs from 0
            // (all twenty windows bearish) to 20 (all bullish), and DALDARA mode 1 compares it with
            // its own previous bar.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			// For example, if OST1 to OST12 are at or above 0 and OST13 to OST20 below, the count
			// is 12. Mode 1 then compares 12 with the previous bar's count, and a previous count
			// of 13 makes this a falling count.
			Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

			// TotalA smooths the flag count over 5 bars.
			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

			// Closeup and CloseDn are exact opposites on the prior close, with an unchanged close
			// counted as up. They choose between the white-brushed body and the filled body in
			// every colour pair below.
			FormulaData Closeup = CLOSE >= REF(CLOSE,1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE,1);
			CloseDn.Name = "CloseDn";

			// Bar colouring runs through an IF chain on DALDARA. Mode 1 tests whether the oscillator
			// count fell from the last bar, and modes 2 to 21 test whether OST(DALDARA-1) is negative.
			// The bar is painted only when the close is also up, otherwise the series is NaN. For
			// example, DALDARA=5 paints when A4 is 0 and the close is not below the prior close.
			FormulaData AA1 = IF((DALDARA == 1) & (Total < REF(Total,1)) & (Closeup),STOCK, IF((DALDARA == 2) & (A1 == 0) & (Closeup),STOCK, IF((DALDARA == 3) & (A2 == 0) & (Closeup),STOCK, IF((DALDARA == 4) & (A3 == 0) & (Closeup),STOCK, IF((DALDARA == 5) & (A4 == 0) & (Closeup),STOCK, IF((DALDARA == 6) & (A5 == 0) & (Closeup),STOCK, IF((DALDARA == 7) & (A6 == 0) & (Closeup),STOCK, IF((DALDARA == 8) & (A7 == 0) & (Closeup),STOCK, IF((DALDARA == 9) & (A8 == 0) & (Closeup),STOCK, IF((DALDARA == 10) & (A9 == 0) & (Closeup),STOCK, IF((DALDARA == 11) & (A10 == 0) & (Closeup),STOCK, IF((DALDARA == 12) & (A11 == 0) & (Closeup),STOCK, IF((DALDARA == 13) & (A12 == 0) & (Closeup),STOCK, IF((DALDARA == 14) & (A13 == 0) & (Closeup),STOCK, IF((DALDARA == 15) & (A14 == 0) & (Closeup),STOCK, IF((DALDARA == 16) & (A15 == 0) & (Closeup),STOCK, IF((DALDARA == 17) & (A16 == 0) & (Closeup),STOCK, IF((DALDARA == 18) & (A17 == 0) & (Closeup),STOCK, IF((DALDARA == 19) & (A18 == 0) & (Closeup),STOCK, IF((DALDARA == 20) & (A19 == 0) & (Closeup),STOCK, IF((DALDARA == 21) & (A20 == 0) & (Closeup),STOCK, NaN)))))))))))))))))))));
			AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            

			// Same mode tests as AA1, but for bars whose close fell; in mode 1 this means both the
			// count and the close fell. The body is filled DarkRed instead of white.
			FormulaData AA2 = IF((DALDARA == 1) & (Total < REF(Total,1)) & (CloseDn),STOCK, IF((DALDARA == 2) & (A1 == 0) & (CloseDn),STOCK, IF((DALDARA == 3) & (A2 == 0) & (CloseDn),STOCK, IF((DALDARA == 4) & (A3 == 0) & (CloseDn),STOCK, IF((DALDARA == 5) & (A4 == 0) & (CloseDn),STOCK, IF((DALDARA == 6) & (A5 == 0) & (CloseDn),STOCK, IF((DALDARA == 7) & (A6 == 0) & (CloseDn),STOCK, IF((DALDARA == 8) & (A7 == 0) & (CloseDn),STOCK, IF((DALDARA == 9) & (A8 == 0) & (CloseDn),STOCK, IF((DALDARA == 10) & (A9 == 0) & (CloseDn),STOCK, IF((DALDARA == 11) & (A10 == 0) & (CloseDn),STOCK, IF((DALDARA == 12) & (A11 == 0) & (CloseDn),STOCK, IF((DALDARA == 13) & (A12 == 0) & (CloseDn),STOCK, IF((DALDARA == 14) & (A13 == 0) & (CloseDn),STOCK, IF((DALDARA == 15) & (A14 == 0) & (CloseDn),STOCK, IF((DALDARA == 16) & (A15 == 0) & (CloseDn),STOCK, IF((DALDARA == 17) & (A16 == 0) & (CloseDn),STOCK, IF((DALDARA == 18) & (A17 == 0) & (CloseDn),STOCK, IF((DALDARA == 19) & (A18 == 0) & (CloseDn),STOCK, IF((DALDARA == 20) & (A19 == 0) & (CloseDn),STOCK, IF((DALDARA == 21) & (A20 == 0) & (CloseDn),STOCK, NaN)))))))))))))))))))));
			AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            

			// Bullish counterpart: mode 1 fires when the count held or rose, and modes 2 to 21
			// fire when the chosen flag is 1. Flags are only 0 or 1, and each count and close test
			// has an exact opposite, so no bar satisfies two of AA1 to AA4 in one mode. For
			// example, DALDARA 2, A1 equal to 1 and a close up from the prior bar put STOCK in AA3
			// and NaN in the other three.
			FormulaData AA3 = IF((DALDARA == 1) & (Total >= REF(Total,1)) & (Closeup),STOCK, IF((DALDARA == 2) & (A1 == 1) & (Closeup),STOCK, IF((DALDARA == 3) & (A2 == 1) & (Closeup),STOCK, IF((DALDARA == 4) & (A3 == 1) & (Closeup),STOCK, IF((DALDARA == 5) & (A4 == 1) & (Closeup),STOCK, IF((DALDARA == 6) & (A5 == 1) & (Closeup),STOCK, IF((DALDARA == 7) & (A6 == 1) & (Closeup),STOCK, IF((DALDARA == 8) & (A7 == 1) & (Closeup),STOCK, IF((DALDARA == 9) & (A8 == 1) & (Closeup),STOCK, IF((DALDARA == 10) & (A9 == 1) & (Closeup),STOCK, IF((DALDARA == 11) & (A10 == 1) & (Closeup),STOCK, IF((DALDARA == 12) & (A11 == 1) & (Closeup),STOCK, IF((DALDARA == 13) & (A12 == 1) & (Closeup),STOCK, IF((DALDARA == 14) & (A13 == 1) & (Closeup),STOCK, IF((DALDARA == 15) & (A14 == 1) & (Closeup),STOCK, IF((DALDARA == 16) & (A15 == 1) & (Closeup),STOCK, IF((DALDARA == 17) & (A16 == 1) & (Closeup),STOCK, IF((DALDARA == 18) & (A17 == 1) & (Closeup),STOCK, IF((DALDARA == 19) & (A18 == 1) & (Closeup),STOCK, IF((DALDARA == 20) & (A19 == 1) & (Closeup),STOCK, IF((DALDARA == 21) & (A20 == 1) & (Closeup),STOCK, NaN)))))))))))))))))))));
			AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
           
			// A bullish flag with a lower close draws a filled blue body. With DALDARA 22 or 23,
			// every test in AA1 to AA4 fails and all four stay NaN, which leaves colouring to the
			// zone series below.
			FormulaData AA4 = IF((DALDARA == 1) & (Total >= REF(Total,1)) & (CloseDn),STOCK, IF((DALDARA == 2) & (A1 == 1) & (CloseDn),STOCK, IF((DALDARA == 3) & (A2 == 1) & (CloseDn),STOCK, IF((DALDARA == 4) & (A3 == 1) & (CloseDn),STOCK, IF((DALDARA == 5) & (A4 == 1) & (CloseDn),STOCK, IF((DALDARA == 6) & (A5 == 1) & (CloseDn),STOCK, IF((DALDARA == 7) & (A6 == 1) & (CloseDn),STOCK, IF((DALDARA == 8) & (A7 == 1) & (CloseDn),STOCK, IF((DALDARA == 9) & (A8 == 1) & (CloseDn),STOCK, IF((DALDARA == 10) & (A9 == 1) & (CloseDn),STOCK, IF((DALDARA == 11) & (A10 == 1) & (CloseDn),STOCK, IF((DALDARA == 12) & (A11 == 1) & (CloseDn),STOCK, IF((DALDARA == 13) & (A12 == 1) & (CloseDn),STOCK, IF((DALDARA == 14) & (A13 == 1) & (CloseDn),STOCK, IF((DALDARA == 15) & (A14 == 1) & (CloseDn),STOCK, IF((DALDARA == 16) & (A15 == 1) & (CloseDn),STOCK, IF((DALDARA == 17) & (A16 == 1) & (CloseDn),STOCK, IF((DALDARA == 18) & (A17 == 1) & (CloseDn),STOCK, IF((DALDARA == 19) & (A18 == 1) & (CloseDn),STOCK, IF((DALDARA == 20) & (A19 == 1) & (CloseDn),STOCK, IF((DALDARA == 21) & (A20 == 1) & (CloseDn),STOCK, NaN)))))))))))))))))))));
			AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            

			// DALDARA 22 colours bars against the band between DD and its prior value. A close below
			// both is red, at or above both is blue, and between them (or on PLmn) is gold. A close
			// exactly on PLmn, below PLmx, is gold.
			FormulaData AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & (Closeup),STOCK,NaN);
			AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            

			// Below PLmn with a lower close, the body is filled red rather than white-brushed.
			FormulaData AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & (CloseDn),STOCK,NaN);
			AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            

			// Because PLmn <= PLmx, the three close tests in this mode (below PLmn, at or above
			// PLmx, and in between) never overlap, and together they cover every close.
			FormulaData AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & (Closeup),STOCK,NaN);
			AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            

			FormulaData AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & (CloseDn),STOCK,NaN);
			AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            

			// If DD equals DD1, then PLmn equals PLmx and CLOSE >= PLmn cannot hold together with
			// CLOSE < PLmx. No bar is gold in that case, and each bar is red or blue.
			FormulaData AA9 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (Closeup),STOCK,NaN);
			AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            

			// Gold zone with a lower close gives a filled gold body.
			FormulaData AA10 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CloseDn),STOCK,NaN);
			AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA 23 uses the same three-zone rule, with Tenkan and Kijun as the zone edges. A
			// close exactly on MNTK, below MXTK, is gold.
			FormulaData AA11 = IF((DALDARA == 23) & (CLOSE < MNTK) & (Closeup),STOCK,NaN);
			// Below MNTK with a rising close gives a white-brushed red body.
			AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			// Below MNTK with a lower close gives a filled red body.
			FormulaData AA12 = IF((DALDARA == 23) & (CLOSE < MNTK) & (CloseDn),STOCK,NaN);
			AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// For example, Tenkan 105 and Kijun 101 give MXTK 105 and MNTK 101. A close of 106 is
			// blue, 103 is gold and 100 is red, and the move from the prior close sets the brush.
			FormulaData AA13 = IF((DALDARA == 23) & (CLOSE >= MXTK) & (Closeup),STOCK,NaN);
			AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF((DALDARA == 23) & (CLOSE >= MXTK) & (CloseDn),STOCK,NaN);
			AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// For example, a close of 103, up from 102, with Tenkan 105 and Kijun 101 lands here
			// as white-brushed gold. When Tenkan equals Kijun this zone is empty, and every bar is
			// red or blue.
			FormulaData AA15 = IF((DALDARA == 23) & (CLOSE >= MNTK) & (CLOSE < MXTK) & (Closeup),STOCK,NaN);
			AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF((DALDARA == 23) & (CLOSE >= MNTK) & (CLOSE < MXTK) & (CloseDn),STOCK,NaN);
			AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is off for all sixteen colour series. The package then returns 39
            // series in a fixed order: MID and its four envelopes, Val7 to Val1 and their six
            // fills, DD, DD1, WD and their two fills, then AA1 to AA16. The oscillators, flags,
            // Ichimoku lines and both Total values are not in it.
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

            
            //End of Formula Code
            
                return (new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, FILLRGN1, FILLRGN2, FILLRGN3, FILLRGN4, FILLRGN5, FILLRGN6,DD, DD1, WD, FILLRGN7, FILLRGN8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, ""));
        }
        
        /// <summary>
        /// Returns a constant long name that no parameter changes.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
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
