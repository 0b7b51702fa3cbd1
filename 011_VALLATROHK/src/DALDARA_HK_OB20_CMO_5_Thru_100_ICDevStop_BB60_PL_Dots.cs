/*
 * Draws a chart overlay from one price feed, working on whole series rather than single bars. The
 * layers are a one-bar-shifted typical-price average with two pairs of deviation bands, six
 * stacked volatility stop bands, a short pivot ribbon, and bar colourings. Run builds each series
 * in one straight pass, so the order of steps matters. `Total` first holds a score for how close,
 * Tenkan, Kijun, SenkouA and SenkouB are ordered, and that score sets the side of the stop bands.
 * `Total` is then overwritten with a count of non-negative momentum windows that feeds the
 * colouring rules. The public double fields supply the inputs, and `DALDARA` selects which AA
 * colouring series can carry values.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula in the "HK" category through the platform's user-category attribute.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_CMO_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these inputs as plain numbers. DALDARA is compared with exact whole values
        /// from 1 to 23, so any other value, including a fraction, matches no rule and leaves every
        /// AA series NaN. BBN sets the band average and deviation length. PZ1 and PZ2 are the inner
        /// and outer band multipliers. TENKANPERIOD and KIJUNPERIOD set the Ichimoku lengths, and
        /// CHIKOU_PLT switches the Chikou series.
        /// </summary>
        public double BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Registers the seven inputs in the same order as the fields. The registered names Pz1,
        /// Pz2, TenkanPeriod, KijunPeriod and Chikou_Plt differ in case from the fields Run reads.
        /// </summary>
        public DALDARA_HK_OB20_CMO_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            // Each registration passes a name and three numeric strings. For BBN they are 60, 10
            // and 100, so the 60-bar figure lies inside the 10 to 100 span.
            base.AddParam("BBN", "60", "10", "100","", FormulaParamType.Standard);
            base.AddParam("Pz1", "1", ".8", "3","", FormulaParamType.Standard);
            base.AddParam("Pz2", "2", "1.8", "4","", FormulaParamType.Standard);
            base.AddParam("TenkanPeriod", "9", "0", "100","", FormulaParamType.Standard);
            base.AddParam("KijunPeriod", "26", "0", "100","", FormulaParamType.Standard);
            // Chikou_Plt is registered over 0 to 1. Run only tests it for exactly 0, so any
            // nonzero value turns the Chikou series on.
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Standard);
            // DALDARA is registered over 0 to 23. Values 1 to 21 use momentum windows, 22 the
            // pivot ribbon, and 23 the Tenkan/Kijun range; 0 matches none of them and leaves every
            // bar uncoloured.
            base.AddParam("DALDARA", "2", "0", "23","", FormulaParamType.Standard);
        }

        /// <summary>
        /// Builds every series from the provider's prices and returns the drawable ones as one
        /// package. Each later step reads only series defined above it, so moving a block upward
        /// past one it reads breaks the formula. This applies above all to the two uses of Total.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any expression below runs; H, L, C, CLOSE and STOCK are
            // not locals of Run.
            base.DataProvider = DP;
 
        // Every intermediate is a local series. Nothing is kept between calls, so each Run starts
        // again from the provider's data.
        FormulaData MID;
        FormulaData HL;
        FormulaData LL;
        FormulaData HL2;
        FormulaData LL2;
        FormulaData Chikou;
        FormulaData Tenkan;
        FormulaData Kijun;
        FormulaData SenkouA;
        FormulaData SenkouB;
        FormulaData inc;
        FormulaData dec;
        FormulaData sumInc1;
        FormulaData sumDec1;
        FormulaData B1;
        FormulaData sumInc2;
        FormulaData sumDec2;
        FormulaData B2;
        FormulaData sumInc3;
        FormulaData sumDec3;
        FormulaData B3;
        FormulaData sumInc4;
        FormulaData sumDec4;
        FormulaData B4;
        FormulaData sumInc5;
        FormulaData sumDec5;
        FormulaData B5;
        FormulaData sumInc6;
        FormulaData sumDec6;
        FormulaData B6;
        FormulaData sumInc7;
        FormulaData sumDec7;
        FormulaData B7;
        FormulaData sumInc8;
        FormulaData sumDec8;
        FormulaData B8;
        FormulaData sumInc9;
        FormulaData sumDec9;
        FormulaData B9;
        FormulaData sumInc10;
        FormulaData sumDec10;
        FormulaData B10;
        FormulaData sumInc11;
        FormulaData sumDec11;
        FormulaData B11;
        FormulaData sumInc12;
        FormulaData sumDec12;
        FormulaData B12;
        FormulaData sumInc13;
        FormulaData sumDec13;
        FormulaData B13;
        FormulaData sumInc14;
        FormulaData sumDec14;
        FormulaData B14;
        FormulaData sumInc15;
        FormulaData sumDec15;
        FormulaData B15;
        FormulaData sumInc16;
        FormulaData sumDec16;
        FormulaData B16;
        FormulaData sumInc17;
        FormulaData sumDec17;
        FormulaData B17;
        FormulaData sumInc18;
        FormulaData sumDec18;
        FormulaData B18;
        FormulaData sumInc19;
        FormulaData sumDec19;
        FormulaData B19;
        FormulaData sumInc20;
        FormulaData sumDec20;
        FormulaData B20;
        FormulaData A1;
        FormulaData A2;
        FormulaData A3;
        FormulaData A4;
        FormulaData A5;
        FormulaData A6;
        FormulaData A7;
        FormulaData A8;
        FormulaData A9;
        FormulaData A10;
        FormulaData A11;
        FormulaData A12;
        FormulaData A13;
        FormulaData A14;
        FormulaData A15;
        FormulaData A16;
        FormulaData A17;
        FormulaData A18;
        FormulaData A19;
        FormulaData A20;
        FormulaData TotalA;
        FormulaData Val7;
        FormulaData Val6;
        FormulaData Val5;
        FormulaData Val4;
        FormulaData Val3;
        FormulaData Val2;
        FormulaData Val1;
        FormulaData DD;
        FormulaData DD1;
        FormulaData WD;
        FormulaData PLmx;
        FormulaData PLmn;
        FormulaData Closeup;
        FormulaData CloseDn;
        FormulaData BLTK;
        FormulaData BRTK;
        FormulaData MxTK;
        FormulaData MnTK;
        FormulaData SMA1;
        FormulaData SMA2;
        FormulaData SMA3;
        FormulaData SMA4;
        FormulaData SMA5;
        FormulaData P10;
        FormulaData Con9A;
        FormulaData Con9B;
        FormulaData Con9C;
        FormulaData Con9D;
        FormulaData P9;
        FormulaData Con8A;
        FormulaData Con8B;
        FormulaData Con8C;
        FormulaData P8;
        FormulaData Con7A;
        FormulaData Con7B;
        FormulaData Con7C;
        FormulaData Con7D;
        FormulaData Con7E;
        FormulaData Con7F;
        FormulaData P7;
        FormulaData Con6A;
        FormulaData Con6B;
        FormulaData Con6C;
        FormulaData Con6D;
        FormulaData Con6E;
        FormulaData Con6F;
        FormulaData Con6G;
        FormulaData P6;
        FormulaData Con5A;
        FormulaData Con5B;
        FormulaData Con5C;
        FormulaData Con5D;
        FormulaData Con5E;
        FormulaData Con5F;
        FormulaData P5;
        FormulaData Con4A;
        FormulaData Con4B;
        FormulaData Con4C;
        FormulaData Con4D;
        FormulaData P4;
        FormulaData Con3A;
        FormulaData Con3B;
        FormulaData Con3C;
        FormulaData Con3D;
        FormulaData Con3E;
        FormulaData Con3F;
        FormulaData Con3G;
        FormulaData Con3H;
        FormulaData Con3I;
        FormulaData Con3J;
        FormulaData P3;
        FormulaData Con2A;
        FormulaData Con2B;
        FormulaData Con2C;
        FormulaData Con2D;
        FormulaData Con2E;
        FormulaData Con2F;
        FormulaData P2;
        FormulaData Con1A;
        FormulaData Con1B;
        FormulaData Con1C;
        FormulaData Con1D;
        FormulaData Con1E;
        FormulaData Con1F;
        FormulaData Con1G;
        FormulaData Con1H;
        FormulaData Con1I;
        FormulaData Con1J;
        FormulaData P1;
        FormulaData ConM1A;
        FormulaData ConM1B;
        FormulaData ConM1C;
        FormulaData ConM1D;
        FormulaData ConM1E;
        FormulaData ConM1F;
        FormulaData ConM1G;
        FormulaData ConM1H;
        FormulaData ConM1I;
        FormulaData ConM1J;
        FormulaData M1;
        FormulaData ConM2A;
        FormulaData ConM2B;
        FormulaData ConM2C;
        FormulaData ConM2D;
        FormulaData ConM2E;
        FormulaData ConM2F;
        FormulaData M2;
        FormulaData ConM3A;
        FormulaData ConM3B;
        FormulaData ConM3C;
        FormulaData ConM3D;
        FormulaData ConM3E;
        FormulaData ConM3F;
        FormulaData ConM3G;
        FormulaData ConM3H;
        FormulaData ConM3I;
        FormulaData ConM3J;
        FormulaData M3;
        FormulaData ConM4A;
        FormulaData ConM4B;
        FormulaData ConM4C;
        FormulaData ConM4D;
        FormulaData M4;
        FormulaData ConM5A;
        FormulaData ConM5B;
        FormulaData ConM5C;
        FormulaData ConM5D;
        FormulaData ConM5E;
        FormulaData ConM5F;
        FormulaData M5;
        FormulaData ConM6A;
        FormulaData ConM6B;
        FormulaData ConM6C;
        FormulaData ConM6D;
        FormulaData ConM6E;
        FormulaData ConM6F;
        FormulaData ConM6G;
        FormulaData M6;
        FormulaData ConM7A;
        FormulaData ConM7B;
        FormulaData ConM7C;
        FormulaData ConM7D;
        FormulaData ConM7E;
        FormulaData ConM7F;
        FormulaData M7;
        FormulaData ConM8A;
        FormulaData ConM8B;
        FormulaData ConM8C;
        FormulaData M8;
        FormulaData ConM9A;
        FormulaData ConM9B;
        FormulaData ConM9C;
        FormulaData ConM9D;
        FormulaData M9;
        FormulaData M10;
        FormulaData Total;
        FormulaData RT;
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
        FormulaData Fill1;
        FormulaData Fill2;
        FormulaData Fill3;
        FormulaData Fill4;
        FormulaData Fill5;
        FormulaData Fill6;
        FormulaData AA1;
        FormulaData AA2;
        FormulaData AA3;
        FormulaData AA4;
        FormulaData AA5;
        FormulaData AA6;
        FormulaData AA7;
        FormulaData AA8;
        FormulaData AA9;
        FormulaData AA10;
        FormulaData AA11;
        FormulaData AA12;
        FormulaData AA13;
        FormulaData AA14;
        FormulaData AA15;
        FormulaData AA16;
        
        // Averages the typical price (H+L+C)/3 over BBN bars and shifts it back one bar, so each
        // bar's centre line ends on the previous bar. For example, if the 60-bar average ending
        // yesterday is 100, MID today is 100.
        MID = REF(MA((H+L+C)/3,BBN),1); 
        MID.Name = "MID";
        MID.SetAttrs("Width3,ColorBlue");
        // The deviation is taken over closes ending on the current bar, while MID is shifted one
        // bar. With MID 100, a deviation of 2 and PZ1 1, HL is 102 and LL is 98.
        HL = MID + PZ1*STDP(CLOSE,BBN); 
        HL.Name = "HL";
        HL.SetAttrs("Width2,ColorBlack");
        LL = MID - PZ1*STDP(CLOSE,BBN); 
        LL.Name = "LL";
        LL.SetAttrs("Width2,ColorBlack");
        // The outer pair uses PZ2. With the same MID 100, deviation 2 and PZ2 2, HL2 is 104 and
        // LL2 is 96.
        HL2 = MID + PZ2*STDP(CLOSE,BBN); 
        HL2.Name = "HL2";
        HL2.SetAttrs("Width2,ColorBlack");
        LL2 = MID - PZ2*STDP(CLOSE,BBN); 
        LL2.Name = "LL2";
        LL2.SetAttrs("Width2,ColorBlack");
        // Text display is switched off for all five band series; they are still drawn from the
        // returned package.
        SETTEXTVISIBLE(MID, false);
        SETTEXTVISIBLE(HL, false);
        SETTEXTVISIBLE(LL, false);
        SETTEXTVISIBLE(HL2, false);
        SETTEXTVISIBLE(LL2, false);
        // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. With a
        // 9-bar high of 110 and low of 100, Tenkan is 105.
        Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; 
        Tenkan.Name = "Tenkan";
        Tenkan.SetAttrs("ColorCyan");
        // Kijun uses the same midpoint rule over KIJUNPERIOD bars, 26 by the registered figure.
        Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
        Kijun.Name = "Kijun";
        Kijun.SetAttrs("ColorMagenta");
        // The condition is a single number, so the whole series is either NaN or the close. The
        // negative REF count takes the close KIJUNPERIOD bars later. Chikou is not in the returned
        // package.
        Chikou = IF(CHIKOU_PLT==0,double.NaN, REF(C,-KIJUNPERIOD));
        Chikou.Name = "Chikou";
        Chikou.SetAttrs("ColorBlack");
        // SenkouA averages Tenkan and Kijun and takes that value from KIJUNPERIOD bars back. For
        // example, with Tenkan 105 and Kijun 103 twenty-six bars ago, today's SenkouA is 104.
        SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
        SenkouA.Name = "SenkouA";
        SenkouA.SetAttrs("colorBlue");
        // SenkouB is the high/low midpoint over twice KIJUNPERIOD bars, also taken KIJUNPERIOD
        // bars back.
        SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD);
        SenkouB.Name = "SenkouB";
        SenkouB.SetAttrs("Colorred");
        // The lower and higher of Tenkan and Kijun on each bar bound the DALDARA 23 colouring
        // rule.
        MnTK = MIN(Tenkan, Kijun);
        MnTK.Name = "MnTK";
        MxTK = MAX(Tenkan, Kijun);
        MxTK.Name = "MxTK";
        BLTK = (Tenkan >= Kijun);
        BLTK.Name = "BLTK";
        BRTK = (Tenkan < Kijun);
        BRTK.Name = "BRTK";
        // SMA1 to SMA5 are the five series whose order is scored: close, Tenkan, Kijun, SenkouA
        // and SenkouB, in that order.
        SMA1 = CLOSE;
        SMA1.Name = "SMA1";
        SMA2 = Tenkan.Clone();
        SMA2.Name = "SMA2";
        SMA3 = Kijun.Clone();
        SMA3.Name = "SMA3";
        SMA4 = SenkouA.Clone();
        SMA4.Name = "SMA4";
        SMA5 = SenkouB.Clone();
        SMA5.Name = "SMA5";
        // Each Con term and P10 test one full strict order of the five series joined by &, so
        // every one of the four comparisons must hold. P10 scores 10 for close > Tenkan > Kijun >
        // SenkouA > SenkouB. Because all tests use >, any two equal series make every term 0.
        P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,10,0);
        P10.Name = "P10";
        // Con9A differs from P10 only in that SenkouB sits above SenkouA; it scores 9.
        Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,9,0);
        Con9A.Name = "Con9A";
        Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,9,0);
        Con9B.Name = "Con9B";
        Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,9,0);
        Con9C.Name = "Con9C";
        Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,9,0);
        Con9D.Name = "Con9D";
        // The four Con9 terms test four different orders, and only one strict order can hold on a
        // bar, so P9 is either 9 or 0.
        P9 = Con9A + Con9B + Con9C + Con9D;
        P9.Name = "P9";
        Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,8,0);
        Con8A.Name = "Con8A";
        Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,8,0);
        Con8B.Name = "Con8B";
        Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,8,0);
        Con8C.Name = "Con8C";
        // The same reasoning applies to each group below: each P or M group sums distinct orders
        // and so carries either its own weight or 0.
        P8 = Con8A + Con8B + Con8C;
        P8.Name = "P8";
        Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,7,0);
        Con7A.Name = "Con7A";
        Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,7,0);
        Con7B.Name = "Con7B";
        Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,7,0);
        Con7C.Name = "Con7C";
        Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,7,0);
        Con7D.Name = "Con7D";
        Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,7,0);
        Con7E.Name = "Con7E";
        Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,7,0);
        Con7F.Name = "Con7F";
        P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
        P7.Name = "P7";
        Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,6,0);
        Con6A.Name = "Con6A";
        Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,6,0);
        Con6B.Name = "Con6B";
        Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,6,0);
        Con6C.Name = "Con6C";
        Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,6,0);
        Con6D.Name = "Con6D";
        Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,6,0);
        Con6E.Name = "Con6E";
        Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,6,0);
        Con6F.Name = "Con6F";
        Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,6,0);
        Con6G.Name = "Con6G";
        P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
        P6.Name = "P6";
        Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,5,0);
        Con5A.Name = "Con5A";
        Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,5,0);
        Con5B.Name = "Con5B";
        Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,5,0);
        Con5C.Name = "Con5C";
        Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,5,0);
        Con5D.Name = "Con5D";
        Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,5,0);
        Con5E.Name = "Con5E";
        Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,5,0);
        Con5F.Name = "Con5F";
        P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
        P5.Name = "P5";
        Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,4,0);
        Con4A.Name = "Con4A";
        Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,4,0);
        Con4B.Name = "Con4B";
        Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,4,0);
        Con4C.Name = "Con4C";
        Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,4,0);
        Con4D.Name = "Con4D";
        P4 = Con4A + Con4B + Con4C + Con4D;
        P4.Name = "P4";
        Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,3,0);
        Con3A.Name = "Con3A";
        Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,3,0);
        Con3B.Name = "Con3B";
        Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,3,0);
        Con3C.Name = "Con3C";
        Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,3,0);
        Con3D.Name = "Con3D";
        Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,3,0);
        Con3E.Name = "Con3E";
        Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2,3,0);
        Con3F.Name = "Con3F";
        Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,3,0);
        Con3G.Name = "Con3G";
        Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,3,0);
        Con3H.Name = "Con3H";
        Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,3,0);
        Con3I.Name = "Con3I";
        Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,3,0);
        Con3J.Name = "Con3J";
        P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
        P3.Name = "P3";
        Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,2,0);
        Con2A.Name = "Con2A";
        Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,2,0);
        Con2B.Name = "Con2B";
        Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,2,0);
        Con2C.Name = "Con2C";
        Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,2,0);
        Con2D.Name = "Con2D";
        Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,2,0);
        Con2E.Name = "Con2E";
        Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,2,0);
        Con2F.Name = "Con2F";
        P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
        P2.Name = "P2";
        Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,1,0);
        Con1A.Name = "Con1A";
        Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,1,0);
        Con1B.Name = "Con1B";
        Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,1,0);
        Con1C.Name = "Con1C";
        Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,1,0);
        Con1D.Name = "Con1D";
        Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,1,0);
        Con1E.Name = "Con1E";
        Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,1,0);
        Con1F.Name = "Con1F";
        Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5,1,0);
        Con1G.Name = "Con1G";
        Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,1,0);
        Con1H.Name = "Con1H";
        Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,1,0);
        Con1I.Name = "Con1I";
        Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,1,0);
        Con1J.Name = "Con1J";
        P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
        P1.Name = "P1";
        // The negative groups mirror the positive ones. ConM1A, for instance, holds when SenkouB >
        // close > Kijun > Tenkan > SenkouA and scores -1.
        ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,-1,0);
        ConM1A.Name = "ConM1A";
        ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,-1,0);
        ConM1B.Name = "ConM1B";
        ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-1,0);
        ConM1C.Name = "ConM1C";
        ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,-1,0);
        ConM1D.Name = "ConM1D";
        ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-1,0);
        ConM1E.Name = "ConM1E";
        ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1,-1,0);
        ConM1F.Name = "ConM1F";
        ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-1,0);
        ConM1G.Name = "ConM1G";
        ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-1,0);
        ConM1H.Name = "ConM1H";
        ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-1,0);
        ConM1I.Name = "ConM1I";
        ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,-1,0);
        ConM1J.Name = "ConM1J";
        M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
        M1.Name = "M1";
        ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,-2,0);
        ConM2A.Name = "ConM2A";
        ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-2,0);
        ConM2B.Name = "ConM2B";
        ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-2,0);
        ConM2C.Name = "ConM2C";
        ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-2,0);
        ConM2D.Name = "ConM2D";
        ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,-2,0);
        ConM2E.Name = "ConM2E";
        ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-2,0);
        ConM2F.Name = "ConM2F";
        M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
        M2.Name = "M2";
        ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,-3,0);
        ConM3A.Name = "ConM3A";
        ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-3,0);
        ConM3B.Name = "ConM3B";
        ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,-3,0);
        ConM3C.Name = "ConM3C";
        ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-3,0);
        ConM3D.Name = "ConM3D";
        ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-3,0);
        ConM3E.Name = "ConM3E";
        ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,-3,0);
        ConM3F.Name = "ConM3F";
        ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-3,0);
        ConM3G.Name = "ConM3G";
        ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-3,0);
        ConM3H.Name = "ConM3H";
        ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-3,0);
        ConM3I.Name = "ConM3I";
        ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-3,0);
        ConM3J.Name = "ConM3J";
        M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
        M3.Name = "M3";
        ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-4,0);
        ConM4A.Name = "ConM4A";
        ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,-4,0);
        ConM4B.Name = "ConM4B";
        ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-4,0);
        ConM4C.Name = "ConM4C";
        ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-4,0);
        ConM4D.Name = "ConM4D";
        M4 = ConM4A + ConM4B + ConM4C + ConM4D;
        M4.Name = "M4";
        ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-5,0);
        ConM5A.Name = "ConM5A";
        ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-5,0);
        ConM5B.Name = "ConM5B";
        ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-5,0);
        ConM5C.Name = "ConM5C";
        ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-5,0);
        ConM5D.Name = "ConM5D";
        ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-5,0);
        ConM5E.Name = "ConM5E";
        ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-5,0);
        ConM5F.Name = "ConM5F";
        M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
        M5.Name = "M5";
        ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-6,0);
        ConM6A.Name = "ConM6A";
        ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-6,0);
        ConM6B.Name = "ConM6B";
        ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-6,0);
        ConM6C.Name = "ConM6C";
        ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-6,0);
        ConM6D.Name = "ConM6D";
        ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-6,0);
        ConM6E.Name = "ConM6E";
        ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-6,0);
        ConM6F.Name = "ConM6F";
        ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-6,0);
        ConM6G.Name = "ConM6G";
        M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
        M6.Name = "M6";
        ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-7,0);
        ConM7A.Name = "ConM7A";
        ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-7,0);
        ConM7B.Name = "ConM7B";
        ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-7,0);
        ConM7C.Name = "ConM7C";
        ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-7,0);
        ConM7D.Name = "ConM7D";
        ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-7,0);
        ConM7E.Name = "ConM7E";
        ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-7,0);
        ConM7F.Name = "ConM7F";
        M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
        M7.Name = "M7";
        ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-8,0);
        ConM8A.Name = "ConM8A";
        ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-8,0);
        ConM8B.Name = "ConM8B";
        ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-8,0);
        ConM8C.Name = "ConM8C";
        M8 = ConM8A + ConM8B + ConM8C;
        M8.Name = "M8";
        ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-9,0);
        ConM9A.Name = "ConM9A";
        ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-9,0);
        ConM9B.Name = "ConM9B";
        ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-9,0);
        ConM9C.Name = "ConM9C";
        ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-9,0);
        ConM9D.Name = "ConM9D";
        M9 = ConM9A + ConM9B + ConM9C + ConM9D;
        M9.Name = "M9";
        // M10 is the exact reverse of P10: SenkouB > SenkouA > Kijun > Tenkan > close scores -10.
        M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-10,0);
        M10.Name = "M10";
        // This first Total is the order score. For example, with close 105, Tenkan 104, Kijun 103,
        // SenkouA 102 and SenkouB 101, only P10 matches, so Total is 10. Orders that no term
        // lists, and bars with ties, give 0. Val7 to Val1 below read this value before Total is
        // reassigned.
        Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
        Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack"); 
        // RT takes the previous bar of the order score; it is not part of the returned package.
        RT = REF(Total,1);
        RT.Name = "RT";
        RT.SetAttrs("width2,ColorBlue");
        // The range here is the two-bar range, the highest high minus the lowest low over the
        // current and previous bar, averaged over 20 bars. For example, highs 110 and 108 with
        // lows 104 and 106 give a range of 6 for that bar.
        AVTR = MA(HHV(H,2)-LLV(L,2),20);
        AVTR.Name = "AVTR";
        // SD is the 20-bar standard deviation of the same two-bar range, used as the spacing step
        // between the stop lines.
        SD = STD(HHV(H,2)-LLV(L,2),20);
        SD.Name = "SD";
        // The BLV lines take the 20-bar highest of H minus AVTR, shifted by -3 to +3 SD. BLV7 is
        // the lowest of them and BLV1 the highest. With H 110, AVTR 4 and SD 1 on a bar, the
        // candidates run from 103 (BLV7) through 106 (BLV4) to 109 (BLV1) before the 20-bar
        // maximum is taken.
        BLV7 = HHV(H-AVTR-(3*SD),20);
        BLV7.Name = "BLV7";
        // The BrV lines mirror BLV above price: the 20-bar lowest of L plus AVTR, shifted from +3
        // SD (BrV7, highest) to -3 SD (BrV1, lowest). With L 100, AVTR 4 and SD 1, the candidates
        // run from 107 down to 101.
        BrV7 = LLV(L+AVTR+(3*SD),20);
        BrV7.Name = "BrV7";
        BLV6 = HHV(H-AVTR-(2*SD),20);
        BLV6.Name = "BLV6";
        BrV6 = LLV(L+AVTR+(2*SD),20);
        BrV6.Name = "BrV6";
        BLV5 = HHV(H-AVTR-SD,20);
        BLV5.Name = "BLV5";
        BrV5 = LLV(L+AVTR+SD,20);
        BrV5.Name = "BrV5";
        // BLV4 and BrV4 carry no SD offset and sit in the middle of each seven-line stack.
        BLV4 = HHV(H-AVTR,20);
        BLV4.Name = "BLV4";
        BrV4 = LLV(L+AVTR,20);
        BrV4.Name = "BrV4";
        BLV3 = HHV(H-AVTR+SD,20);
        BLV3.Name = "BLV3";
        BrV3 = LLV(L+AVTR-SD,20);
        BrV3.Name = "BrV3";
        BLV2 = HHV(H-AVTR+(2*SD),20);
        BLV2.Name = "BLV2";
        BrV2 = LLV(L+AVTR-(2*SD),20);
        BrV2.Name = "BrV2";
        BLV1 = HHV(H-AVTR+(3*SD),20);
        BLV1.Name = "BLV1";
        BrV1 = LLV(L+AVTR-(3*SD),20);
        BrV1.Name = "BrV1";
        // Each Val picks the BLV line when the order score is 0 or above and the BrV line when it
        // is negative, so a bar with a tie or an unlisted order counts as bullish. On either side
        // Val1 is the line nearest price and Val7 the farthest: BLV1 is the highest stop below,
        // and BrV1 the lowest stop above.
        Val7 = IF((Total>=0),BLV7,BrV7); Val7.Name = "Val7";
        Val7.SetAttrs("ColorBlack");
        Val6 = IF((Total>=0),BLV6,BrV6); Val6.Name = "Val6";
        Val6.SetAttrs("ColorBlue");
        Val5 = IF((Total>=0),BLV5,BrV5); Val5.Name = "Val5";
        Val5.SetAttrs("ColorCyan");
        Val4 = IF((Total>=0),BLV4,BrV4); Val4.Name = "Val4";
        Val4.SetAttrs("ColorRed");
        Val3 = IF((Total>=0),BLV3,BrV3); Val3.Name = "Val3";
        Val3.SetAttrs("ColorGreen");
        Val2 = IF((Total>=0),BLV2,BrV2); Val2.Name = "Val2";
        Val2.SetAttrs("ColorLime");
        Val1 = IF((Total>=0),BLV1,BrV1); Val1.Name = "Val1";
        Val1.SetAttrs("ColorGold");
        // The condition 1 is constant, so each fill covers every bar between two neighbouring Val
        // lines. The six fills together span from Val1 out to Val7 and switch side whenever the
        // order score changes sign.
        Fill1 = FILLRGN(1,Val1,Val2);
        Fill1.SetAttrs("Brush#45FFD700");
        Fill2 = FILLRGN(1,Val2,Val3);
        Fill2.SetAttrs("Brush#55ADFF2F");
        Fill3 = FILLRGN(1,Val3,Val4);
        Fill3.SetAttrs("Brush#35008000");
        Fill4 = FILLRGN(1,Val4,Val5);
        Fill4.SetAttrs("Brush#30FF0000");
        Fill5 = FILLRGN(1,Val5,Val6);
        Fill5.SetAttrs("Brush#2000FFFF");
        Fill6 = FILLRGN(1,Val6,Val7);
        Fill6.SetAttrs("Brush#30D3D3D3");
        // Text display is switched off for the seven stop lines; the lines and their fills still
        // draw.
        SETTEXTVISIBLE(Val7, false);
        SETTEXTVISIBLE(Val6, false);
        SETTEXTVISIBLE(Val5, false);
        SETTEXTVISIBLE(Val4, false);
        SETTEXTVISIBLE(Val3, false);
        SETTEXTVISIBLE(Val2, false);
        SETTEXTVISIBLE(Val1, false);
        // DD is the 3-bar typical-price average shifted back one bar, the same pattern as MID with
        // a short length.
        DD = REF(MA((H+L+C)/3,3),1); 
        DD.Name = "DD";
        DD.SetAttrs("Width2,ColorDarkGreen");
        // DD1 is DD one bar earlier, so it is the 3-bar average ending two bars back.
        DD1 = REF(DD,1); 
        DD1.Name = "DD1";
        DD1.SetAttrs("Width2,ColorDarkGreen");
        // WD is a 15-bar version of the same shifted average. It is drawn, and no rule below reads
        // it.
        WD = REF(MA((H+L+C)/3,15),1); 
        WD.Name = "WD";
        WD.SetAttrs("Width3,ColorRed");
        // PLmx and PLmn order the two pivot values on each bar. For example, with DD 101 and DD1
        // 99, PLmx is 101 and PLmn is 99.
        PLmx = MAX(DD,DD1);
        PLmx.Name = "PLmx";
        PLmn = MIN(DD,DD1);
        PLmn.Name = "PLmn";
        SETTEXTVISIBLE(DD, false);
        SETTEXTVISIBLE(DD1, false);
        SETTEXTVISIBLE(WD, false);
        // The ribbon between DD and DD1 is filled with one brush when DD is rising and another
        // when it is falling. On bars where DD equals DD1, neither fill applies.
        FormulaData FormulaBasePLuptrend = FILLRGN((DD>DD1),DD,DD1);
        FormulaBasePLuptrend.SetAttrs("Brush#5000FF00");
        FormulaData FormulaBasePLdntrend = FILLRGN((DD<DD1),DD,DD1);
        FormulaBasePLdntrend.SetAttrs("Brush#80008000");
        // inc holds the bar's rise in close and dec its fall. Each is 0 on the other side, so at
        // most one is nonzero. A close moving from 100 to 103 gives inc 3 and dec 0.
        inc = IF(C>REF(C,1),C - REF(C,1),0);
        inc.Name = "inc";
        dec = IF(REF(C,1)>C,REF(C,1) - C,0);
        dec.Name = "dec";
        // The twenty window pairs run from 5 to 100 bars in steps of 5, with window k covering 5*k
        // bars.
        sumInc1 = SUM(inc, 5);
        sumInc1.Name = "sumInc1";
        sumDec1 = SUM(dec, 5);
        sumDec1.Name = "sumDec1";
        // B1 is (gains - losses) / (gains + losses) * 100 and ranges from -100 to 100. Gains of 3
        // and losses of 1 give 50. A window with no change gives a zero denominator, so the guard
        // returns 0 instead of dividing.
        B1 = IF(sumInc1+sumDec1==0,0, (sumInc1-sumDec1)/(sumInc1+sumDec1) * 100);
        B1.Name = "B1";
        sumInc2 = SUM(inc, 10);
        sumInc2.Name = "sumInc2";
        sumDec2 = SUM(dec, 10);
        sumDec2.Name = "sumDec2";
        B2 = IF(sumInc2+sumDec2==0,0, (sumInc2-sumDec2)/(sumInc2+sumDec2) * 100);
        B2.Name = "B2";
        sumInc3 = SUM(inc, 15);
        sumInc3.Name = "sumInc3";
        sumDec3 = SUM(dec, 15);
        sumDec3.Name = "sumDec3";
        B3 = IF(sumInc3+sumDec3==0,0, (sumInc3-sumDec3)/(sumInc3+sumDec3) * 100);
        B3.Name = "B3";
        // Window 4 spans 20 bars. The DALDARA 5 rule reads this window through A4.
        sumInc4 = SUM(inc, 20);
        sumInc4.Name = "sumInc4";
        sumDec4 = SUM(dec, 20);
        sumDec4.Name = "sumDec4";
        B4 = IF(sumInc4+sumDec4==0,0, (sumInc4-sumDec4)/(sumInc4+sumDec4) * 100);
        B4.Name = "B4";
        sumInc5 = SUM(inc, 25);
        sumInc5.Name = "sumInc5";
        sumDec5 = SUM(dec, 25);
        sumDec5.Name = "sumDec5";
        B5 = IF(sumInc5+sumDec5==0,0, (sumInc5-sumDec5)/(sumInc5+sumDec5) * 100);
        B5.Name = "B5";
        sumInc6 = SUM(inc, 30);
        sumInc6.Name = "sumInc6";
        sumDec6 = SUM(dec, 30);
        sumDec6.Name = "sumDec6";
        B6 = IF(sumInc6+sumDec6==0,0, (sumInc6-sumDec6)/(sumInc6+sumDec6) * 100);
        B6.Name = "B6";
        sumInc7 = SUM(inc, 35);
        sumInc7.Name = "sumInc7";
        sumDec7 = SUM(dec, 35);
        sumDec7.Name = "sumDec7";
        B7 = IF(sumInc7+sumDec7==0,0, (sumInc7-sumDec7)/(sumInc7+sumDec7) * 100);
        B7.Name = "B7";
        sumInc8 = SUM(inc, 40);
        sumInc8.Name = "sumInc8";
        sumDec8 = SUM(dec, 40);
        sumDec8.Name = "sumDec8";
        B8 = IF(sumInc8+sumDec8==0,0, (sumInc8-sumDec8)/(sumInc8+sumDec8) * 100);
        B8.Name = "B8";
        sumInc9 = SUM(inc, 45);
        sumInc9.Name = "sumInc9";
        sumDec9 = SUM(dec, 45);
        sumDec9.Name = "sumDec9";
        B9 = IF(sumInc9+sumDec9==0,0, (sumInc9-sumDec9)/(sumInc9+sumDec9) * 100);
        B9.Name = "B9";
        sumInc10 = SUM(inc, 50);
        sumInc10.Name = "sumInc10";
        sumDec10 = SUM(dec, 50);
        sumDec10.Name = "sumDec10";
        B10 = IF(sumInc10+sumDec10==0,0, (sumInc10-sumDec10)/(sumInc10+sumDec10) * 100);
        B10.Name = "B10";
        sumInc11 = SUM(inc, 55);
        sumInc11.Name = "sumInc11";
        sumDec11 = SUM(dec, 55);
        sumDec11.Name = "sumDec11";
        B11 = IF(sumInc11+sumDec11==0,0, (sumInc11-sumDec11)/(sumInc11+sumDec11) * 100);
        B11.Name = "B11";
        sumInc12 = SUM(inc, 60);
        sumInc12.Name = "sumInc12";
        sumDec12 = SUM(dec, 60);
        sumDec12.Name = "sumDec12";
        B12 = IF(sumInc12+sumDec12==0,0, (sumInc12-sumDec12)/(sumInc12+sumDec12) * 100);
        B12.Name = "B12";
        sumInc13 = SUM(inc, 65);
        sumInc13.Name = "sumInc13";
        sumDec13 = SUM(dec, 65);
        sumDec13.Name = "sumDec13";
        B13 = IF(sumInc13+sumDec13==0,0, (sumInc13-sumDec13)/(sumInc13+sumDec13) * 100);
        B13.Name = "B13";
        sumInc14 = SUM(inc, 70);
        sumInc14.Name = "sumInc14";
        sumDec14 = SUM(dec, 70);
        sumDec14.Name = "sumDec14";
        B14 = IF(sumInc14+sumDec14==0,0, (sumInc14-sumDec14)/(sumInc14+sumDec14) * 100);
        B14.Name = "B14";
        sumInc15 = SUM(inc, 75);
        sumInc15.Name = "sumInc15";
        sumDec15 = SUM(dec, 75);
        sumDec15.Name = "sumDec15";
        B15 = IF(sumInc15+sumDec15==0,0, (sumInc15-sumDec15)/(sumInc15+sumDec15) * 100);
        B15.Name = "B15";
        sumInc16 = SUM(inc, 80);
        sumInc16.Name = "sumInc16";
        sumDec16 = SUM(dec, 80);
        sumDec16.Name = "sumDec16";
        B16 = IF(sumInc16+sumDec16==0,0, (sumInc16-sumDec16)/(sumInc16+sumDec16) * 100);
        B16.Name = "B16";
        sumInc17 = SUM(inc, 85);
        sumInc17.Name = "sumInc17";
        sumDec17 = SUM(dec, 85);
        sumDec17.Name = "sumDec17";
        B17 = IF(sumInc17+sumDec17==0,0, (sumInc17-sumDec17)/(sumInc17+sumDec17) * 100);
        B17.Name = "B17";
        sumInc18 = SUM(inc, 90);
        sumInc18.Name = "sumInc18";
        sumDec18 = SUM(dec, 90);
        sumDec18.Name = "sumDec18";
        B18 = IF(sumInc18+sumDec18==0,0, (sumInc18-sumDec18)/(sumInc18+sumDec18) * 100);
        B18.Name = "B18";
        sumInc19 = SUM(inc, 95);
        sumInc19.Name = "sumInc19";
        sumDec19 = SUM(dec, 95);
        sumDec19.Name = "sumDec19";
        B19 = IF(sumInc19+sumDec19==0,0, (sumInc19-sumDec19)/(sumInc19+sumDec19) * 100);
        B19.Name = "B19";
        // Window 20 spans 100 bars, the longest. It is read by the DALDARA 21 rule through A20.
        sumInc20 = SUM(inc, 100);
        sumInc20.Name = "sumInc20";
        sumDec20 = SUM(dec, 100);
        sumDec20.Name = "sumDec20";
        B20 = IF(sumInc20+sumDec20==0,0, (sumInc20-sumDec20)/(sumInc20+sumDec20) * 100);
        B20.Name = "B20";
        // A_k is 1 when its window's momentum is 0 or above. A flat window therefore counts as
        // non-negative, and a B4 of -12, for example, makes A4 0.
        A1 = IF(B1>=0,1,0);
        A1.Name = "A1";
        A2 = IF(B2>=0,1,0);
        A2.Name = "A2";
        A3 = IF(B3>=0,1,0);
        A3.Name = "A3";
        A4 = IF(B4>=0,1,0);
        A4.Name = "A4";
        A5 = IF(B5>=0,1,0);
        A5.Name = "A5";
        A6 = IF(B6>=0,1,0);
        A6.Name = "A6";
        A7 = IF(B7>=0,1,0);
        A7.Name = "A7";
        A8 = IF(B8>=0,1,0);
        A8.Name = "A8";
        A9 = IF(B9>=0,1,0);
        A9.Name = "A9";
        A10 = IF(B10>=0,1,0);
        A10.Name = "A10";
        A11 = IF(B11>=0,1,0);
        A11.Name = "A11";
        A12 = IF(B12>=0,1,0);
        A12.Name = "A12";
        A13 = IF(B13>=0,1,0);
        A13.Name = "A13";
        A14 = IF(B14>=0,1,0);
        A14.Name = "A14";
        A15 = IF(B15>=0,1,0);
        A15.Name = "A15";
        A16 = IF(B16>=0,1,0);
        A16.Name = "A16";
        A17 = IF(B17>=0,1,0);
        A17.Name = "A17";
        A18 = IF(B18>=0,1,0);
        A18.Name = "A18";
        A19 = IF(B19>=0,1,0);
        A19.Name = "A19";
        A20 = IF(B20>=0,1,0);
        A20.Name = "A20";
        // Total is reassigned here to the number of non-negative momentum windows (0..20). Every
        // reference to Total from this point on, including the DALDARA == 1 rule, uses this count and
        // not the cloud score.
        Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
        Total.Name = "Total";
        Total.SetAttrs("Width3,ColorBlack");
        // TotalA is the 5-bar mean of the momentum count. It is not part of the returned package.
        TotalA = MA(Total,5);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width3,ColorRed");
        // Closeup and CloseDn split every bar by its close against the previous close. An
        // unchanged close counts as up.
        Closeup = CLOSE >= REF(CLOSE,1);
        Closeup.Name = "Closeup";
        CloseDn = CLOSE < REF(CLOSE,1);
        CloseDn.Name = "CloseDn";
        // DALDARA picks the colouring rule. 1 compares the momentum count with the previous bar. 2..21
        // read a single window, A(DALDARA-1), whose length is 5*(DALDARA-1) bars: DALDARA 2 uses the 5-bar
        // window and DALDARA 21 the 100-bar one. Because DALDARA has one value, at most one branch can
        // match. Otherwise the bar is NaN and undrawn, which also covers DALDARA 0, 22 and 23. AA1 and
        // AA2 take the weak case: a falling count or a negative window.
        AA1 = IF(DALDARA==1 & Total < REF(Total,1) & Closeup, STOCK, IF(DALDARA==2 & A1==0 & Closeup, STOCK, IF(DALDARA==3 & A2==0 & Closeup, STOCK, IF(DALDARA==4 & A3==0 & Closeup, STOCK, IF(DALDARA==5 & A4==0 & Closeup, STOCK, IF(DALDARA==6 & A5==0 & Closeup, STOCK, IF(DALDARA==7 & A6==0 & Closeup, STOCK, IF(DALDARA==8 & A7==0 & Closeup, STOCK, IF(DALDARA==9 & A8==0 & Closeup, STOCK, IF(DALDARA==10 & A9==0 & Closeup, STOCK, IF(DALDARA==11 & A10==0 & Closeup, STOCK, IF(DALDARA==12 & A11==0 & Closeup, STOCK, IF(DALDARA==13 & A12==0 & Closeup, STOCK, IF(DALDARA==14 & A13==0 & Closeup, STOCK, IF(DALDARA==15 & A14==0 & Closeup, STOCK, IF(DALDARA==16 & A15==0 & Closeup, STOCK, IF(DALDARA==17 & A16==0 & Closeup, STOCK, IF(DALDARA==18 & A17==0 & Closeup, STOCK, IF(DALDARA==19 & A18==0 & Closeup, STOCK, IF(DALDARA==20 & A19==0 & Closeup, STOCK, IF(DALDARA==21 & A20==0 & Closeup, STOCK,double.NaN)))))))))))))))))))));
        AA1.Name = "AA1";
        // Each AA series holds STOCK on the bars its rule claims and NaN elsewhere, so only
        // claimed bars take its attributes. Up-close series use a white brush, and down-close
        // series a brush matching their outline colour.
        AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // For example, with DALDARA 5 and a 20-bar window at B4 -12, A4 is 0, and a bar closing
        // below the previous close lands here as solid dark red. With DALDARA 1, a count falling
        // from 14 to 12 gives the same result.
        AA2 = IF(DALDARA==1 & Total < REF(Total,1) & CloseDn, STOCK, IF(DALDARA==2 & A1==0 & CloseDn, STOCK, IF(DALDARA==3 & A2==0 & CloseDn, STOCK, IF(DALDARA==4 & A3==0 & CloseDn, STOCK, IF(DALDARA==5 & A4==0 & CloseDn, STOCK, IF(DALDARA==6 & A5==0 & CloseDn, STOCK, IF(DALDARA==7 & A6==0 & CloseDn, STOCK, IF(DALDARA==8 & A7==0 & CloseDn, STOCK, IF(DALDARA==9 & A8==0 & CloseDn, STOCK, IF(DALDARA==10 & A9==0 & CloseDn, STOCK, IF(DALDARA==11 & A10==0 & CloseDn, STOCK, IF(DALDARA==12 & A11==0 & CloseDn, STOCK, IF(DALDARA==13 & A12==0 & CloseDn, STOCK, IF(DALDARA==14 & A13==0 & CloseDn, STOCK, IF(DALDARA==15 & A14==0 & CloseDn, STOCK, IF(DALDARA==16 & A15==0 & CloseDn, STOCK, IF(DALDARA==17 & A16==0 & CloseDn, STOCK, IF(DALDARA==18 & A17==0 & CloseDn, STOCK, IF(DALDARA==19 & A18==0 & CloseDn, STOCK, IF(DALDARA==20 & A19==0 & CloseDn, STOCK, IF(DALDARA==21 & A20==0 & CloseDn, STOCK,double.NaN)))))))))))))))))))));
        AA2.Name = "AA2";
        AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // AA3 and AA4 are the complements of AA1 and AA2 for the same DALDARA. Under DALDARA 1 to 21,
        // every bar is drawn by exactly one of AA1..AA4.
        AA3 = IF(DALDARA==1 & Total >= REF(Total,1) & Closeup, STOCK, IF(DALDARA==2 & A1==1 & Closeup, STOCK, IF(DALDARA==3 & A2==1 & Closeup, STOCK, IF(DALDARA==4 & A3==1 & Closeup, STOCK, IF(DALDARA==5 & A4==1 & Closeup, STOCK, IF(DALDARA==6 & A5==1 & Closeup, STOCK, IF(DALDARA==7 & A6==1 & Closeup, STOCK, IF(DALDARA==8 & A7==1 & Closeup, STOCK, IF(DALDARA==9 & A8==1 & Closeup, STOCK, IF(DALDARA==10 & A9==1 & Closeup, STOCK, IF(DALDARA==11 & A10==1 & Closeup, STOCK, IF(DALDARA==12 & A11==1 & Closeup, STOCK, IF(DALDARA==13 & A12==1 & Closeup, STOCK, IF(DALDARA==14 & A13==1 & Closeup, STOCK, IF(DALDARA==15 & A14==1 & Closeup, STOCK, IF(DALDARA==16 & A15==1 & Closeup, STOCK, IF(DALDARA==17 & A16==1 & Closeup, STOCK, IF(DALDARA==18 & A17==1 & Closeup, STOCK, IF(DALDARA==19 & A18==1 & Closeup, STOCK, IF(DALDARA==20 & A19==1 & Closeup, STOCK, IF(DALDARA==21 & A20==1 & Closeup, STOCK,double.NaN)))))))))))))))))))));
        AA3.Name = "AA3";
        AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        // For example, with DALDARA 1 and a count that holds at 12 from one bar to the next, the
        // >= test sends a down-closing bar here, shown solid blue.
        AA4 = IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn, STOCK, IF(DALDARA==2 & A1==1 & CloseDn, STOCK, IF(DALDARA==3 & A2==1 & CloseDn, STOCK, IF(DALDARA==4 & A3==1 & CloseDn, STOCK, IF(DALDARA==5 & A4==1 & CloseDn, STOCK, IF(DALDARA==6 & A5==1 & CloseDn, STOCK, IF(DALDARA==7 & A6==1 & CloseDn, STOCK, IF(DALDARA==8 & A7==1 & CloseDn, STOCK, IF(DALDARA==9 & A8==1 & CloseDn, STOCK, IF(DALDARA==10 & A9==1 & CloseDn, STOCK, IF(DALDARA==11 & A10==1 & CloseDn, STOCK, IF(DALDARA==12 & A11==1 & CloseDn, STOCK, IF(DALDARA==13 & A12==1 & CloseDn, STOCK, IF(DALDARA==14 & A13==1 & CloseDn, STOCK, IF(DALDARA==15 & A14==1 & CloseDn, STOCK, IF(DALDARA==16 & A15==1 & CloseDn, STOCK, IF(DALDARA==17 & A16==1 & CloseDn, STOCK, IF(DALDARA==18 & A17==1 & CloseDn, STOCK, IF(DALDARA==19 & A18==1 & CloseDn, STOCK, IF(DALDARA==20 & A19==1 & CloseDn, STOCK, IF(DALDARA==21 & A20==1 & CloseDn, STOCK,double.NaN)))))))))))))))))))));
        AA4.Name = "AA4";
        AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // DALDARA 22 places the close against the pivot band: below PLmn is red, at or above PLmx is
        // blue, and inside (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
        AA5 = IF(DALDARA==22 & CLOSE < PLmn & Closeup, STOCK,double.NaN);
        // For example, with PLmn 99 and PLmx 101, a close of 98 goes to AA5 or AA6, 100 or 99 to
        // AA9 or AA10, and 101 or above to AA7 or AA8. Under DALDARA 22 each bar falls in exactly
        // one of these six.
        AA5.Name = "AA5";
        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        AA6 = IF(DALDARA==22 & CLOSE < PLmn & CloseDn, STOCK,double.NaN);
        AA6.Name = "AA6";
        AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        AA7 = IF(DALDARA==22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
        AA7.Name = "AA7";
        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        AA8 = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
        AA8.Name = "AA8";
        AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        AA9 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
        AA9.Name = "AA9";
        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        AA10 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
        AA10.Name = "AA10";
        AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // DALDARA 23 applies the same three-way split against the lower and higher of Tenkan and
        // Kijun. A close exactly on MnTK, below MxTK, is gold.
        AA11 = IF(DALDARA==23 & CLOSE < MnTK & Closeup, STOCK,double.NaN);
        // For example, with Tenkan 105 and Kijun 103, MnTK is 103 and MxTK 105. A close of 102 is
        // red, 104 is gold and 105 is blue, with the up or down variant chosen by Closeup or
        // CloseDn.
        AA11.Name = "AA11";
        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        AA12 = IF(DALDARA==23 & CLOSE < MnTK & CloseDn, STOCK,double.NaN);
        AA12.Name = "AA12";
        AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        AA13 = IF(DALDARA==23 & CLOSE >= MxTK & Closeup, STOCK,double.NaN);
        AA13.Name = "AA13";
        AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        AA14 = IF(DALDARA==23 & CLOSE >= MxTK & CloseDn, STOCK,double.NaN);
        AA14.Name = "AA14";
        AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        AA15 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK,double.NaN);
        AA15.Name = "AA15";
        AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        AA16 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK,double.NaN);
        AA16.Name = "AA16";
        AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Text display is switched off for all sixteen colouring series, so only their bar paint
        // shows.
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
        
 
            // The package holds exactly these series, in this order: the bands, the stop lines and
            // their fills, the pivot lines and ribbon, then AA1 to AA16. Tenkan, Kijun, Chikou,
            // the Senkou lines, both Total values, RT and TotalA are computed but not returned.
            return new FormulaPackage(new FormulaData[] 
            {MID, HL, LL, HL2, LL2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,Fill1,Fill2,Fill3,Fill4,Fill5,Fill6,
            DD,DD1,WD,FormulaBasePLuptrend,FormulaBasePLdntrend,
            AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
            }, ""
            );
        }

        /// <summary>
        /// Display name reported to the host: "Clouds".
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// The description is returned as an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
