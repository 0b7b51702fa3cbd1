/*
 * Draws a price-chart overlay: standard-deviation bands around a lagged typical-price average,
 * Ichimoku lines with shaded clouds, short DD/DD1/WD averages, and sixteen bar-colouring series.
 * The constructor registers nine parameters, and Run builds every series as FormulaData
 * expressions over the data provider it stores first, then returns 37 of them in one package.
 * Buying and selling pressure are measured over ten look-back lengths and each is scaled by twice
 * its own smoothed average. The DALDARA parameter decides which test colours the bars: one of the
 * ten pressure pairs (1 to 10), the DD/DD1 band (11), or the Tenkan/Kijun band (12).
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under user category HK. Run and the two name properties override FormulaBase,
    /// whose AddParam and series functions the class calls throughout.
    /// </summary>
    [UserCategory("HK")] public class DALDARA_HK_Market_Energy_Buyers_Sellers_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window, in bars, of the highest high and lowest low whose midpoint is Tenkan.
        /// </summary>
        public double TENKANPERIOD;     
        /// <summary>
        /// Used four ways in Run: as Kijun's window, as the forward shift of both Senkou lines,
        /// doubled as SenkouB's window, and negated as Chikou's offset.
        /// </summary>
        public double KIJUNPERIOD;      
		/// <summary>
		/// Chikou is drawn only when this is nonzero. At 0, the default, every Chikou value is NaN.
		/// </summary>
		public double CHIKOU_PLT;
        /// <summary>
        /// One bar count serves both the typical-price average and the close's standard deviation,
        /// so the bands always share the middle line's window.
        /// </summary>
        public double BBN;          
		/// <summary>
		/// P1 sets the inner band's width and P2 the outer's, each in multiples of STDP(CLOSE,
		/// BBN). Their allowed ranges (0.8 to 2 and 1.8 to 3) overlap, so the inner band can come
		/// out wider than the outer.
		/// </summary>
		public double P1;               
        public double P2;  
		/// <summary>
		/// 1 to 10 picks a pressure pair with look-back 5 × DALDARA bars, so 1 gives 5 bars and 10
		/// gives 50. 11 and 12 pick the band tests. The allowed minimum 0 matches no AA test, so no
		/// bar colour draws.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// TYPE 1 measures pressure from the close. Any other value uses the high/low form. LENGTH
		/// is the SMA length used to average every pressure series.
		/// </summary>
		public double TYPE, LENGTH;
        
        /// <summary>
        /// Each AddParam gives a name, a default, a minimum and a maximum. TYPE 1 chooses the
        /// close-based pressure measure and DALDARA chooses the bar-colouring mode.
        /// </summary>
        public DALDARA_HK_Market_Energy_Buyers_Sellers_IC_BB60_PL_Dots():base()
        {
            AddParam("TenkanPeriod","9","0","100");
            AddParam("KijunPeriod","26","0","200");
            // A 0 to 1 range, so this parameter works as an on/off switch for Chikou.
            AddParam("Chikou_Plt","0","0","1");
            AddParam("BBN","60","20","100");
            AddParam("P1","1",".8","2");               
            AddParam("P2","2","1.8","3");  
			AddParam("DALDARA","2","0","12");
			AddParam("Type","1","1","2");
            AddParam("Length","150","100","200");           
        }
        public override FormulaPackage Run (IDataProvider DP)
        {
            // Stored before any price series is read, so that H, L, C, CLOSE and STOCK below come
            // from this provider.
            DataProvider = DP;
            // The middle line is the BBN-bar average of (H+L+C)/3 taken from one bar back.
            // STDP(CLOSE, BBN) in the bands is not shifted. For example, highs 12, lows 9 and
            // closes 9 throughout give a middle of 10.
            FormulaData BBMiddle = REF(MA((H+L+C)/3,BBN),1); 
            BBMiddle.Name="MID";
            BBMiddle.SetAttrs("Width3,ColorBlue");
            // With middle 100, STDP 2, P1 1 and P2 2, the lines are HL 102, LL 98, HL2 104 and LL2
            // 96.
            FormulaData BBUpper = BBMiddle + P1 * STDP(CLOSE, BBN);
            BBUpper.Name="HL";
            BBUpper.SetAttrs("Width2,ColorBlack");
            FormulaData BBLower = BBMiddle - P1 * STDP(CLOSE, BBN);
            BBLower.Name="LL";
            BBLower.SetAttrs("Width2,ColorBlack");
            FormulaData BBUpper2 = BBMiddle + P2 * STDP(CLOSE, BBN);
            BBUpper2.Name="HL2";
            BBUpper2.SetAttrs("Width2,ColorBlack");
            FormulaData BBLower2 = BBMiddle - P2 * STDP(CLOSE, BBN);				
            BBLower2.Name="LL2";
            BBLower2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BBMiddle,false);SETTEXTVISIBLE(BBUpper,false);
            SETTEXTVISIBLE(BBLower,false);SETTEXTVISIBLE(BBUpper2,false);
            SETTEXTVISIBLE(BBLower2,false);
            // Midpoint of the range over TENKANPERIOD bars. A highest high of 110 and a lowest low
            // of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; 
            Tenkan.Name="Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; 
            Kijun.Name="Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset shifts in the opposite direction from the positive offsets
            // used elsewhere in Run. By default the shift is 26 bars.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C,- KIJUNPERIOD));  
            Chikou.Name="Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. They feed the
            // SACloud/TSCloud fills and the DALDARA 12 tests.
            FormulaData MnTK = MIN(Tenkan, Kijun); 
            MnTK.Name="MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); 
            MxTK.Name="MxTK";
            (Tenkan >= Kijun).Name="BLTK";
            (Tenkan < Kijun).Name="BRTK";
            // The Tenkan/Kijun midpoint is moved by KIJUNPERIOD bars, 26 by default, with REF.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2,KIJUNPERIOD); 
            SenkouA.Name="SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Range midpoint over twice KIJUNPERIOD, so 52 bars by default, shifted like SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L,2 * KIJUNPERIOD)) / 2,KIJUNPERIOD); 
            SenkouB.Name="SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB); 
            MnSAB.Name="MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); 
            MxSAB.Name="MxSAB";
            (SenkouA >= SenkouB).Name="BLSAB";
            (SenkouA < SenkouB).Name="BRSAB";
            // Fills the gap between the pair's lower line and the cloud's upper line only where
            // both Tenkan and Kijun sit above both Senkou lines.
            FormulaData SACloud = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            SACloud.SetAttrs("Brush#307FFF00");
            // The mirror case: fills only where both Tenkan and Kijun sit below both Senkou lines.
            FormulaData TSCloud = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            TSCloud.SetAttrs("Brush#30F4A460");
            // SABull and SABear shade the span between the Senkou lines according to which one is
            // higher. On bars where the lines are equal, neither fills.
            FormulaData SABull = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            SABull.SetAttrs("Brush#300000FF");
            FormulaData SABear = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            SABear.SetAttrs("Brush#30FF0000");
            // The same split for Tenkan and Kijun. Equal values leave the bar unshaded.
            FormulaData TKBull = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            TKBull.SetAttrs("Brush#3500FFFF");
            FormulaData TKBear = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            TKBear.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan,false);SETTEXTVISIBLE(Kijun,false);
            SETTEXTVISIBLE(Chikou,false);SETTEXTVISIBLE(SenkouA,false);
            SETTEXTVISIBLE(SenkouB,false);
            // DD is a 3-bar typical-price average shifted one bar. DD1 shifts it once more, and
            // PLmx/PLmn built from the pair form the band used by DALDARA 11.
            FormulaData DD=REF(MA((H+L+C)/3,3),1);
            DD.Name="DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1=REF(DD,1);
            DD1.Name="DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // A 15-bar version of DD. It is drawn but no test reads it.
            FormulaData WD=REF(MA((H+L+C)/3,15),1); 
            WD.Name="WD";
            WD.SetAttrs("Width3,ColorRed");
            // These series are computed for the DALDARA 11 tests and are not themselves in the
            // returned package.
            FormulaData PLmx= MAX(DD,DD1);
            PLmx.Name="PLmx";
            FormulaData PLmn= MIN(DD,DD1);
            PLmn.Name="PLmn";
            SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(WD,false);
            // Shades between DD and DD1 by direction: one brush where DD is above DD1, another
            // where it is below, and nothing where they are equal.
            FormulaData ST1_FI1b = FILLRGN((DD> DD1),DD,DD1);
            ST1_FI1b.SetAttrs("Brush#5000FF00");
            FormulaData ST1_FI1a = FILLRGN((DD < DD1),DD,DD1);
            ST1_FI1a.SetAttrs("Brush#80008000");
            // TYPE 1: close minus the 5-bar lowest low, e.g. 105 − 100 = 5. Otherwise the bar's
            // low minus the previous bar's 5-bar lowest low, e.g. 102 − 100 = 2, which turns
            // negative when the low breaks below that level. VBuy2 to VBuy10 repeat this with
            // windows 10 to 50 in steps of 5.
            FormulaData VBuy1 = IF(TYPE == 1, CLOSE - LLV(LOW, 5), LOW - REF(LLV(LOW, 5), 1)); 
            VBuy1.Name="VBuy1";
            FormulaData VBuy2 = IF(TYPE == 1, CLOSE - LLV(LOW, 10), LOW - REF(LLV(LOW, 10), 1)); 
            VBuy2.Name="VBuy2";
            FormulaData VBuy3 = IF(TYPE == 1, CLOSE - LLV(LOW, 15), LOW - REF(LLV(LOW, 15), 1)); 
            VBuy3.Name="VBuy3";
            FormulaData VBuy4 = IF(TYPE == 1, CLOSE - LLV(LOW, 20), LOW - REF(LLV(LOW, 20), 1)); 
            VBuy4.Name="VBuy4";
            FormulaData VBuy5 = IF(TYPE == 1, CLOSE - LLV(LOW, 25), LOW - REF(LLV(LOW, 25), 1)); 
            VBuy5.Name="VBuy5";
            FormulaData VBuy6 = IF(TYPE == 1, CLOSE - LLV(LOW, 30), LOW - REF(LLV(LOW, 30), 1)); 
            VBuy6.Name="VBuy6";
            FormulaData VBuy7 = IF(TYPE == 1, CLOSE - LLV(LOW, 35), LOW - REF(LLV(LOW, 35), 1)); 
            VBuy7.Name="VBuy7";
            FormulaData VBuy8 = IF(TYPE == 1, CLOSE - LLV(LOW, 40), LOW - REF(LLV(LOW, 40), 1)); 
            VBuy8.Name="VBuy8";
            FormulaData VBuy9 = IF(TYPE == 1, CLOSE - LLV(LOW, 45), LOW - REF(LLV(LOW, 45), 1)); 
            VBuy9.Name="VBuy9";
            FormulaData VBuy10 = IF(TYPE == 1, CLOSE - LLV(LOW, 50), LOW - REF(LLV(LOW, 50), 1));
            VBuy10.Name="VBuy10";
            // Each pressure series is averaged over LENGTH bars, 150 by default. These averages
            // are the scale for the matching percentage.
            FormulaData AvgBP1 = SMA(VBuy1, LENGTH); 
            AvgBP1.Name="AvgBP1";
            FormulaData AvgBP2 = SMA(VBuy2, LENGTH); 
            AvgBP2.Name="AvgBP2";
            FormulaData AvgBP3 = SMA(VBuy3, LENGTH); 
            AvgBP3.Name="AvgBP3";
            FormulaData AvgBP4 = SMA(VBuy4, LENGTH); 
            AvgBP4.Name="AvgBP4";
            FormulaData AvgBP5 = SMA(VBuy5, LENGTH); 
            AvgBP5.Name="AvgBP5";
            FormulaData AvgBP6 = SMA(VBuy6, LENGTH); 
            AvgBP6.Name="AvgBP6";
            FormulaData AvgBP7 = SMA(VBuy7, LENGTH); 
            AvgBP7.Name="AvgBP7";
            FormulaData AvgBP8 = SMA(VBuy8, LENGTH); 
            AvgBP8.Name="AvgBP8";
            FormulaData AvgBP9 = SMA(VBuy9, LENGTH); 
            AvgBP9.Name="AvgBP9";
            FormulaData AvgBP10 = SMA(VBuy10, LENGTH); 
            AvgBP10.Name="AvgBP10";
            // Twice the average becomes the divisor. A zero average is replaced by 1 so the
            // division below stays finite. In that case BuyPCT1 is just VBuy1 × 100.
            FormulaData VarZB1 = IF(2 * AvgBP1 == 0, 1, 2 * AvgBP1);
            VarZB1.Name="VarZB1";
            FormulaData VarZB2 = IF(2 * AvgBP2 == 0, 1, 2 * AvgBP2); 
            VarZB2.Name="VarZB2";
            FormulaData VarZB3 = IF(2 * AvgBP3 == 0, 1, 2 * AvgBP3); 
            VarZB3.Name="VarZB3";
            FormulaData VarZB4 = IF(2 * AvgBP4 == 0, 1, 2 * AvgBP4); 
            VarZB4.Name="VarZB4";
            FormulaData VarZB5 = IF(2 * AvgBP5 == 0, 1, 2 * AvgBP5); 
            VarZB5.Name="VarZB5";
            FormulaData VarZB6 = IF(2 * AvgBP6 == 0, 1, 2 * AvgBP6); 
            VarZB6.Name="VarZB6";
            FormulaData VarZB7 = IF(2 * AvgBP7 == 0, 1, 2 * AvgBP7); 
            VarZB7.Name="VarZB7";
            FormulaData VarZB8 = IF(2 * AvgBP8 == 0, 1, 2 * AvgBP8); 
            VarZB8.Name="VarZB8";
            FormulaData VarZB9 = IF(2 * AvgBP9 == 0, 1, 2 * AvgBP9); 
            VarZB9.Name="VarZB9";
            FormulaData VarZB10 = IF(2 * AvgBP10 == 0, 1, 2 * AvgBP10); 
            VarZB10.Name="VarZB10";
            // Pressure as a percentage of twice its average. VBuy1 = 4 with AvgBP1 = 2.5 gives 4 /
            // 5 × 100 = 80, and a value equal to its average gives 50.
            FormulaData BuyPCT1 = VBuy1 / VarZB1 * 100;
            BuyPCT1.Name="BuyPCT1";
            FormulaData BuyPCT2 = VBuy2 / VarZB2 * 100;
            BuyPCT2.Name="BuyPCT2";
            FormulaData BuyPCT3 = VBuy3 / VarZB3 * 100; 
            BuyPCT3.Name="BuyPCT3";
            FormulaData BuyPCT4 = VBuy4 / VarZB4 * 100; 
            BuyPCT4.Name="BuyPCT4";
            FormulaData BuyPCT5 = VBuy5 / VarZB5 * 100; 
            BuyPCT5.Name="BuyPCT5";
            FormulaData BuyPCT6 = VBuy6 / VarZB6 * 100; 
            BuyPCT6.Name="BuyPCT6";
            FormulaData BuyPCT7 = VBuy7 / VarZB7 * 100; 
            BuyPCT7.Name="BuyPCT7";
            FormulaData BuyPCT8 = VBuy8 / VarZB8 * 100; 
            BuyPCT8.Name="BuyPCT8";
            FormulaData BuyPCT9 = VBuy9 / VarZB9 * 100; 
            BuyPCT9.Name="BuyPCT9";
            FormulaData BuyPCT10 = VBuy10 / VarZB10 * 100; 
            BuyPCT10.Name="BuyPCT10";
            // Mirror of VBuy. TYPE 1 gives the highest high minus the close, e.g. 110 − 105 = 5.
            // Otherwise the previous bar's highest high minus this bar's high, which turns
            // negative when the high breaks above that level.
            FormulaData VSell1 = IF(TYPE == 1, HHV(HIGH, 5) - CLOSE, REF(HHV(HIGH, 5), 1) - HIGH); 
            VSell1.Name="VSell1";
            FormulaData VSell2 = IF(TYPE == 1, HHV(HIGH, 10) - CLOSE, REF(HHV(HIGH, 10), 1) - HIGH);
            VSell2.Name="VSell2";
            FormulaData VSell3 = IF(TYPE == 1, HHV(HIGH, 15) - CLOSE, REF(HHV(HIGH, 15), 1) - HIGH); 
            VSell3.Name="VSell3";
            FormulaData VSell4 = IF(TYPE == 1, HHV(HIGH, 20) - CLOSE, REF(HHV(HIGH, 20), 1) - HIGH);
            VSell4.Name="VSell4";
            FormulaData VSell5 = IF(TYPE == 1, HHV(HIGH, 25) - CLOSE, REF(HHV(HIGH, 25), 1) - HIGH); 
            VSell5.Name="VSell5";
            FormulaData VSell6 = IF(TYPE == 1, HHV(HIGH, 30) - CLOSE, REF(HHV(HIGH, 30), 1) - HIGH);
            VSell6.Name="VSell6";
            FormulaData VSell7 = IF(TYPE == 1, HHV(HIGH, 35) - CLOSE, REF(HHV(HIGH, 35), 1) - HIGH); 
            VSell7.Name="VSell7";
            FormulaData VSell8 = IF(TYPE == 1, HHV(HIGH, 40) - CLOSE, REF(HHV(HIGH, 40), 1) - HIGH);
            VSell8.Name="VSell8";
            FormulaData VSell9 = IF(TYPE == 1, HHV(HIGH, 45) - CLOSE, REF(HHV(HIGH, 45), 1) - HIGH); 
            VSell9.Name="VSell9";
            FormulaData VSell10 = IF(TYPE == 1, HHV(HIGH, 50) - CLOSE, REF(HHV(HIGH, 50), 1) - HIGH);
            VSell10.Name="VSell10";
            FormulaData AvgSP1 = SMA(VSell1, LENGTH); 
            AvgSP1.Name="AvgSP1";
            FormulaData AvgSP2 = SMA(VSell2, LENGTH); 
            AvgSP2.Name="AvgSP2";
            FormulaData AvgSP3 = SMA(VSell3, LENGTH); 
            AvgSP3.Name="AvgSP3";
            FormulaData AvgSP4 = SMA(VSell4, LENGTH);
            AvgSP4.Name="AvgSP4";
            FormulaData AvgSP5 = SMA(VSell5, LENGTH);
            AvgSP5.Name="AvgSP5";
            FormulaData AvgSP6 = SMA(VSell6, LENGTH); 
            AvgSP6.Name="AvgSP6";
            FormulaData AvgSP7 = SMA(VSell7, LENGTH); 
            AvgSP7.Name="AvgSP7";
            FormulaData AvgSP8 = SMA(VSell8, LENGTH); 
            AvgSP8.Name="AvgSP8";
            FormulaData AvgSP9 = SMA(VSell9, LENGTH); 
            AvgSP9.Name="AvgSP9";
            FormulaData AvgSP10 = SMA(VSell10, LENGTH); 
            AvgSP10.Name="AvgSP10";
            FormulaData VarZS1 = IF(2 * AvgSP1 == 0, 1, 2 * AvgSP1); 
            VarZS1.Name="VarZS1";
            FormulaData VarZS2 = IF(2 * AvgSP2 == 0, 1, 2 * AvgSP2); 
            VarZS2.Name="VarZS2";
            FormulaData VarZS3 = IF(2 * AvgSP3 == 0, 1, 2 * AvgSP3); 
            VarZS3.Name="VarZS3";
            FormulaData VarZS4 = IF(2 * AvgSP4 == 0, 1, 2 * AvgSP4); 
            VarZS4.Name="VarZS4";
            FormulaData VarZS5 = IF(2 * AvgSP5 == 0, 1, 2 * AvgSP5); 
            VarZS5.Name="VarZS5";
            FormulaData VarZS6 = IF(2 * AvgSP6 == 0, 1, 2 * AvgSP6); 
            VarZS6.Name="VarZS6";
            FormulaData VarZS7 = IF(2 * AvgSP7 == 0, 1, 2 * AvgSP7); 
            VarZS7.Name="VarZS7";
            FormulaData VarZS8 = IF(2 * AvgSP8 == 0, 1, 2 * AvgSP8); 
            VarZS8.Name="VarZS8";
            FormulaData VarZS9 = IF(2 * AvgSP9 == 0, 1, 2 * AvgSP9); 
            VarZS9.Name="VarZS9";
            FormulaData VarZS10 = IF(2 * AvgSP10 == 0, 1, 2 * AvgSP10); 
            VarZS10.Name="VarZS10";
            // SellPCT uses the same scaling as BuyPCT. Comparing the two therefore compares how
            // far each side stands from its own average, not their raw sizes.
            FormulaData SellPCT1 = VSell1 / VarZS1 * 100; 
            SellPCT1.Name="SellPCT1";
            FormulaData SellPCT2 = VSell2 / VarZS2 * 100; 
            SellPCT2.Name="SellPCT2";
            FormulaData SellPCT3 = VSell3 / VarZS3 * 100; 
            SellPCT3.Name="SellPCT3";
            FormulaData SellPCT4 = VSell4 / VarZS4 * 100; 
            SellPCT4.Name="SellPCT4";
            FormulaData SellPCT5 = VSell5 / VarZS5 * 100; 
            SellPCT5.Name="SellPCT5";
            FormulaData SellPCT6 = VSell6 / VarZS6 * 100; 
            SellPCT6.Name="SellPCT6";
            FormulaData SellPCT7 = VSell7 / VarZS7 * 100; 
            SellPCT7.Name="SellPCT7";
            FormulaData SellPCT8 = VSell8 / VarZS8 * 100; 
            SellPCT8.Name="SellPCT8";
            FormulaData SellPCT9 = VSell9 / VarZS9 * 100; 
            SellPCT9.Name="SellPCT9";
            FormulaData SellPCT10 = VSell10 / VarZS10 * 100;
            SellPCT10.Name="SellPCT10";
            // A close equal to the previous one counts as up, so each bar with a previous close
            // falls into exactly one of Closeup and CloseDn.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1)); 
            Closeup.Name="Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1)); 
            CloseDn.Name="CloseDn";
            // Each bar-colour series keeps STOCK only where its test holds and is NaN elsewhere,
            // so at most one of the sixteen AA series draws a given bar. The nested IF chain picks
            // the BuyPCT/SellPCT pair whose index equals DALDARA; DALDARA values 1 to 10 reach this chain
            // and 11 and 12 never do.
            FormulaData AA1 = IF(DALDARA == 1 & BuyPCT1 < SellPCT1 & Closeup, STOCK, IF(DALDARA == 2 & BuyPCT2 < SellPCT2 & Closeup, STOCK, IF(DALDARA == 3 & BuyPCT3 < SellPCT3 & Closeup, STOCK, IF(DALDARA == 4 & BuyPCT4 < SellPCT4 & Closeup, STOCK, IF(DALDARA == 5 & BuyPCT5 < SellPCT5 & Closeup, STOCK, IF(DALDARA == 6 & BuyPCT6 < SellPCT6 & Closeup, STOCK, IF(DALDARA == 7 & BuyPCT7 < SellPCT7 & Closeup, STOCK, IF(DALDARA == 8 & BuyPCT8 < SellPCT8 & Closeup, STOCK, IF(DALDARA == 9 & BuyPCT9 < SellPCT9 & Closeup, STOCK, IF(DALDARA == 10 & BuyPCT10 < SellPCT10 & Closeup, STOCK, double.NaN))))))))));
            // Up closes use a white brush and down closes a brush in the line colour. That pattern
            // repeats for every red, blue and gold pair below.
            AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same DALDARA selection as AA1, but for down closes: sellers dominate (BuyPCT below
            // SellPCT) and the close is below the previous close.
            FormulaData AA2 = IF(DALDARA == 1 & BuyPCT1 < SellPCT1 & CloseDn, STOCK, IF(DALDARA == 2 & BuyPCT2 < SellPCT2 & CloseDn, STOCK, IF(DALDARA == 3 & BuyPCT3 < SellPCT3 & CloseDn, STOCK, IF(DALDARA == 4 & BuyPCT4 < SellPCT4 & CloseDn, STOCK, IF(DALDARA == 5 & BuyPCT5 < SellPCT5 & CloseDn, STOCK, IF(DALDARA == 6 & BuyPCT6 < SellPCT6 & CloseDn, STOCK, IF(DALDARA == 7 & BuyPCT7 < SellPCT7 & CloseDn, STOCK, IF(DALDARA == 8 & BuyPCT8 < SellPCT8 & CloseDn, STOCK, IF(DALDARA == 9 & BuyPCT9 < SellPCT9 & CloseDn, STOCK, IF(DALDARA == 10 & BuyPCT10 < SellPCT10 & CloseDn, STOCK, double.NaN))))))))));
            AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Buyers dominate or tie here, because >= is used, so AA1/AA2 and AA3/AA4 together
            // cover every bar for DALDARA 1 to 10.
            FormulaData AA3 = IF(DALDARA == 1 & BuyPCT1 >= SellPCT1 & Closeup, STOCK, IF(DALDARA == 2 & BuyPCT2 >= SellPCT2 & Closeup, STOCK, IF(DALDARA == 3 & BuyPCT3 >= SellPCT3 & Closeup, STOCK, IF(DALDARA == 4 & BuyPCT4 >= SellPCT4 & Closeup, STOCK, IF(DALDARA == 5 & BuyPCT5 >= SellPCT5 & Closeup, STOCK, IF(DALDARA == 6 & BuyPCT6 >= SellPCT6 & Closeup, STOCK, IF(DALDARA == 7 & BuyPCT7 >= SellPCT7 & Closeup, STOCK, IF(DALDARA == 8 & BuyPCT8 >= SellPCT8 & Closeup, STOCK, IF(DALDARA == 9 & BuyPCT9 >= SellPCT9 & Closeup, STOCK, IF(DALDARA == 10 & BuyPCT10 >= SellPCT10 & Closeup, STOCK, double.NaN))))))))));
            AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");                    
            FormulaData AA4 = IF(DALDARA == 1 & BuyPCT1 >= SellPCT1 & CloseDn, STOCK, IF(DALDARA == 2 & BuyPCT2 >= SellPCT2 & CloseDn, STOCK, IF(DALDARA == 3 & BuyPCT3 >= SellPCT3 & CloseDn, STOCK, IF(DALDARA == 4 & BuyPCT4 >= SellPCT4 & CloseDn, STOCK, IF(DALDARA == 5 & BuyPCT5 >= SellPCT5 & CloseDn, STOCK, IF(DALDARA == 6 & BuyPCT6 >= SellPCT6 & CloseDn, STOCK, IF(DALDARA == 7 & BuyPCT7 >= SellPCT7 & CloseDn, STOCK, IF(DALDARA == 8 & BuyPCT8 >= SellPCT8 & CloseDn, STOCK, IF(DALDARA == 9 & BuyPCT9 >= SellPCT9 & CloseDn, STOCK, IF(DALDARA == 10 & BuyPCT10 >= SellPCT10 & CloseDn, STOCK, double.NaN))))))))));
            AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 11 compares the close with the band between DD and DD1. A close exactly on PLmn,
            // below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 11 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Below the band on a down close: same dark-red colour as AA5, filled brush.
            FormulaData AA6 = IF(DALDARA == 11 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA7 = IF(DALDARA == 11 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); 
            AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // At or above PLmx on a down close: blue with a filled brush.
            FormulaData AA8 = IF(DALDARA == 11 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); 
            AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn equals PLmx, so no close can fall strictly between them and
            // only the below and at-or-above series can draw.
            FormulaData AA9 = IF(DALDARA == 11 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); 
            AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 11 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 12 repeats the DALDARA 11 scheme against MnTK/MxTK, the lower and upper of Tenkan
            // and Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 12 & CLOSE < MnTK & Closeup, STOCK, double.NaN); 
            AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA12 = IF(DALDARA == 12 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); 
            AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA13 = IF(DALDARA == 12 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); 
            AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 12 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); 
            AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold marks closes from MnTK up to, but not including, MxTK. If Tenkan equals Kijun,
            // this range is empty.
            FormulaData AA15 = IF(DALDARA == 12 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); 
            AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 12 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); 
            AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text display is switched off for all sixteen colour series.
            SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);
            SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);
            SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);
            SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);
            SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);
            SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);
            SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);
            SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);
            // Returns the bands, Ichimoku lines, cloud fills, DD/DD1/WD and their fills, then AA1
            // to AA16, 37 series in all. The pressure, VarZ and percentage series only feed the
            // tests and are left out.
            return new FormulaPackage
            (
				new FormulaData[]{BBMiddle,BBUpper,BBLower,BBUpper2,BBLower2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,SACloud,TSCloud,SABull,SABear,TKBull,TKBear,DD,DD1,WD,ST1_FI1b,ST1_FI1a,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},
				""
			);
        }
        /// <summary>
        /// Fixed display name. It does not change with any parameter.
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
                // Fixed descriptive text about the cloud-chart method. It mentions neither the
                // bands nor the DALDARA bar colouring.
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to \'one glance equilibrium chart\' and is sometimes referred to as \'one glance cloud chart\'.";
            }
        }
    }
}
