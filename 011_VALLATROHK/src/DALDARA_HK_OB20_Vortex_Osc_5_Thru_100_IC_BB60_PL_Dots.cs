/*
 * Builds a chart overlay from bar data: volatility bands around a lagged average of typical price,
 * a five-line trend cloud with shaded regions, short lagged averages with their own fill, and
 * recolored price bars. Run computes every series as a whole-series expression in one pass, so
 * later series reference earlier ones and there is no per-bar loop. Twenty windowed oscillators,
 * from 5 to 100 bars, are reduced to 0/1 flags and a count. DALDARA picks which flag, the count or
 * a price band decides the bar colors. Run stores the provider first, ahead of every price
 * expression.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    /// <summary>
    /// Chart study that draws volatility bands around a lagged typical-price average, a five-line
    /// trend cloud, short lagged averages, and colors price bars by the rule chosen in DALDARA.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Vortex_Osc_5_Thru_100_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Bar count for the MID average and for the close deviation that sets band width; with the
        /// default 60, MID and all four bands span 60 bars.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the close deviation for the inner pair HL and LL; 1 puts them one
        /// deviation from MID.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2; with P2 at 2 and P1 at 1 the outer bands sit
        /// twice as far from MID as the inner ones.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window of the Tenkan midpoint line.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window of the Kijun midpoint line, and also the shift of the Senkou lines and Chikou and
        /// half the SenkouB window, so changing it moves all of these together.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Read only as zero or not: zero makes Chikou NaN on every bar so it is not drawn, and any
        /// other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Picks the bar coloring rule: 1 compares Total with its previous bar, 2 to 21 read A1 to
        /// A20, 22 uses the DD band and 23 the Tenkan/Kijun band; a value outside 1 to 23, such as
        /// 0, leaves every AA series NaN.
        /// </summary>
        public double DALDARA;
        
        /// <summary>
        /// Registers the seven inputs; each name matches a field above apart from letter case, and
        /// in every call the first number string lies within the range of the next two, e.g. BBN 60
        /// within 10 and 100.
        /// </summary>
        public DALDARA_HK_OB20_Vortex_Osc_5_Thru_100_IC_BB60_PL_Dots() 
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Default);
            AddParam("P2", "2", "1.8","4" , "", FormulaParamType.Default);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            // The range of 0 to 23 covers every rule number tested in Run plus 0, which matches
            // none of them.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Default);

            
        }

        /// <summary>
        /// Builds the full study as series expressions and returns only the plotted ones. Order
        /// matters through data flow: a series must be defined before a later expression uses it,
        /// e.g. Tenkan and Kijun before the cloud fills and rule 23, and the A flags before AA1 to
        /// AA4.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored first, ahead of every price expression below.
            DataProvider = DP;
            // Average of typical price (H+L+C)/3 over BBN bars, taken one bar back so the current
            // bar does not feed its own center line; with BBN 60, bar t uses bars t-60 through
            // t-1.
            FormulaData MID=FormulaBase.REF(FormulaBase.MA((H+L+C)/3,BBN),1);
            MID.Name="MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Inner upper band: MID plus P1 close deviations. The deviation uses CLOSE over BBN
            // bars without the one-bar lag, so width reacts to the current close while the center
            // does not. Example: MID 100, deviation 3, P1 1 gives HL 103 and LL 97.
            FormulaData HL=MID+P1*FormulaBase.STDP(CLOSE,BBN);
            HL.Name="HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL=MID-P1*FormulaBase.STDP(CLOSE,BBN);
            LL.Name="LL";
            LL.SetAttrs("Width2,ColorBlack");
            // Outer bands with P2: the same MID 100 and deviation 3 with P2 at 2 give HL2 106 and
            // LL2 94.
            FormulaData HL2=MID+P2*FormulaBase.STDP(CLOSE,BBN);
            HL2.Name="HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2=MID-P2*FormulaBase.STDP(CLOSE,BBN);
            LL2.Name="LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Each plotted line here and below is passed to SETTEXTVISIBLE with false right after
            // it is built; a new plotted series would need the same call to match.
            SETTEXTVISIBLE(MID,false);
            SETTEXTVISIBLE(HL,false);
            SETTEXTVISIBLE(LL,false);
            SETTEXTVISIBLE(HL2,false);
            SETTEXTVISIBLE(LL2,false);


            // Midpoint of the highest high and lowest low over TENKANPERIOD bars, including the
            // current one. Example: over 9 bars a top high of 110 and bottom low of 90 give 100.
            FormulaData Tenkan = (FormulaBase.HHV(H, TENKANPERIOD) + FormulaBase.LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint over KIJUNPERIOD bars, so with 26 it moves more slowly than Tenkan.
            FormulaData Kijun = (FormulaBase.HHV(H, KIJUNPERIOD) + FormulaBase.LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT == 0 is a plain double test, decided once for the whole series rather
            // than per bar. Otherwise the negative offset in REF takes the close KIJUNPERIOD bars
            // in the other direction from the positive offsets used elsewhere.
            FormulaData Chikou = FormulaBase.IF(CHIKOU_PLT == 0, double.NaN, FormulaBase.REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            //***CLOUDS***
            FormulaData MnTK = FormulaBase.MIN(Tenkan, Kijun);
            // MnTK and MxTK hold the lower and upper of Tenkan and Kijun on each bar; they bound
            // the TK_AB_C fills and the three price zones of rule 23.
            MnTK.Name = "MnTK";
            FormulaData MxTK = FormulaBase.MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // Average of Tenkan and Kijun, read KIJUNPERIOD bars back: with 26, the value on bar t
            // is (Tenkan+Kijun)/2 from bar t-26.
            FormulaData SenkouA = FormulaBase.REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint over twice the Kijun window, 52 bars by default, with the same 26-bar shift
            // as SenkouA.
            FormulaData SenkouB = FormulaBase.REF((FormulaBase.HHV(H, 2*KIJUNPERIOD) + FormulaBase.LLV(L, 2*KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Lower and upper of the two Senkou lines per bar, the other bound of the TK_AB_C
            // fills.
            FormulaData MnSAB = FormulaBase.MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = FormulaBase.MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // Shades only where even the lower of Tenkan and Kijun is above the higher Senkou
            // line. Example: Tenkan 105, Kijun 103, SenkouA 100, SenkouB 98 gives MnTK 103 above
            // MxSAB 100, so the band from 100 to 103 is filled.
            FormulaData TK_AB_C_Up = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            TK_AB_C_Up.SetAttrs("Brush#307FFF00");
            // Mirror case: shades where the higher of Tenkan and Kijun is below the lower Senkou
            // line; a bar where the two ranges overlap gets neither fill.
            FormulaData TK_AB_C_Dn = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            TK_AB_C_Dn.SetAttrs("Brush#30F4A460");
            // This fill and the next split the space between SenkouA and SenkouB by which line is
            // on top; on a bar where they are equal neither condition holds and nothing is shaded.
            FormulaData Red_Green_Sky = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            Red_Green_Sky.SetAttrs("Brush#300000FF");
            FormulaData Green_Sky = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            Green_Sky.SetAttrs("Brush#30FF0000");
            // Same split for Tenkan against Kijun: one fill when Tenkan is higher, the other when
            // Kijun is; equal values leave no fill.
            FormulaData Red_Dn_Sky = FILLRGN(Kijun < Tenkan, Tenkan, Kijun);
            Red_Dn_Sky.SetAttrs("Brush#3500FFFF");
            FormulaData Green_Up_Sky = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            Green_Up_Sky.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            // Three-bar average of typical price, one bar back: on bar t it averages bars t-3 to
            // t-1, so typical prices 10, 11 and 12 give 11.
            FormulaData DD=FormulaBase.REF(FormulaBase.MA((H+L+C)/3,3),1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD shifted one more bar; DD against DD1 tells whether that short average rose or
            // fell.
            FormulaData DD1 = FormulaBase.REF(DD,1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar typical-price average with the same one-bar lag, drawn only as a line.
            FormulaData WD = FormulaBase.REF(FormulaBase.MA((H+L+C)/3,15),1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // Upper and lower of DD and DD1 per bar; they set the three price zones of rule 22.
            FormulaData PLmx = FormulaBase.MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = FormulaBase.MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Shades between DD and DD1 with one brush when DD rose and another when it fell;
            // equal values shade nothing. Example: DD 11 and DD1 10.5 pick PLup.
            FormulaData PLup = FILLRGN(DD > DD1, DD, DD1);
            PLup.SetAttrs("Brush#5000FF00");
            FormulaData PLdn = FILLRGN(DD < DD1, DD, DD1);
            PLdn.SetAttrs("Brush#80008000");


            // Each of the twenty blocks from here takes a window n, 5 for this one, sums ATR(1)
            // over n bars, and divides two n-bar sums by it: the distance from the high to the
            // previous low for VtxP, and from the low to the previous high for VtxM.
            FormulaData trSum1=FormulaBase.SUM(ATR(1),5);
            trSum1.Name="trSum1";
            // When trSum is zero the IF yields 0 instead of the quotient, so both ratios are 0 and
            // OST1 is 0, which A1 counts as non-negative.
            FormulaData VtxP1=(FormulaBase.IF(trSum1==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),5)/trSum1));
            VtxP1.Name="VtxP1";
            VtxP1.SetAttrs("ColorGreen");
            FormulaData VtxM1=(FormulaBase.IF(trSum1==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),5))/trSum1));
            VtxM1.Name="VtxM1";
            VtxM1.SetAttrs("ColorRed");
            // Difference of the two ratios; only its sign is read later. Example: sums of 12 and 8
            // over a trSum of 10 give 1.2 and 0.8, so OST1 is 0.4.
            FormulaData OST1 = VtxP1-VtxM1;
            OST1.Name="OST1";
            OST1.SetAttrs("Colorstick");
            // Second block with n 10; every following block adds 5 to n, ending at 100 in the
            // twentieth, and otherwise repeats the first block's steps.
            FormulaData trSum2=FormulaBase.SUM(ATR(1),10);
            trSum2.Name="trSum2";
            FormulaData VtxP2=(FormulaBase.IF(trSum2==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),10)/trSum2));
            VtxP2.Name="VtxP2";
            VtxP2.SetAttrs("ColorGreen");
            FormulaData VtxM2=(FormulaBase.IF(trSum2==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),10))/trSum2));
            VtxM2.Name="VtxM2";
            VtxM2.SetAttrs("ColorRed");
            FormulaData OST2 = VtxP2-VtxM2;
            OST2.Name="OST2";
            OST2.SetAttrs("Colorstick");
            FormulaData trSum3=FormulaBase.SUM(ATR(1),15);
            trSum3.Name="trSum3";
            FormulaData VtxP3=(FormulaBase.IF(trSum3==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),15)/trSum3));
            VtxP3.Name="VtxP3";
            VtxP3.SetAttrs("ColorGreen");
            FormulaData VtxM3=(FormulaBase.IF(trSum3==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),15))/trSum3));
            VtxM3.Name="VtxM3";
            VtxM3.SetAttrs("ColorRed");
            FormulaData OST3 = VtxP3-VtxM3;
            OST3.Name="OST3";
            OST3.SetAttrs("Colorstick");
            FormulaData trSum4=FormulaBase.SUM(ATR(1),20);
            trSum4.Name="trSum4";
            FormulaData VtxP4=(FormulaBase.IF(trSum4==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),20)/trSum4));
            VtxP4.Name="VtxP4";
            VtxP4.SetAttrs("ColorGreen");
            FormulaData VtxM4=(FormulaBase.IF(trSum4==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),20))/trSum4));
            VtxM4.Name="VtxM4";
            VtxM4.SetAttrs("ColorRed");
            FormulaData OST4 = VtxP4-VtxM4;
            OST4.Name="OST4";
            OST4.SetAttrs("Colorstick");
            FormulaData trSum5=FormulaBase.SUM(ATR(1),25);
            trSum5.Name="trSum5";
            FormulaData VtxP5=(FormulaBase.IF(trSum5==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),25)/trSum5));
            VtxP5.Name="VtxP5";
            VtxP5.SetAttrs("ColorGreen");
            FormulaData VtxM5=(FormulaBase.IF(trSum5==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),25))/trSum5));
            VtxM5.Name="VtxM5";
            VtxM5.SetAttrs("ColorRed");
            FormulaData OST5 = VtxP5-VtxM5;
            OST5.Name="OST5";
            OST5.SetAttrs("Colorstick");
            FormulaData trSum6=FormulaBase.SUM(ATR(1),30);
            trSum6.Name="trSum6";
            FormulaData VtxP6=(FormulaBase.IF(trSum6==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),30)/trSum6));
            VtxP6.Name="VtxP6";
            VtxP6.SetAttrs("ColorGreen");
            FormulaData VtxM6=(FormulaBase.IF(trSum6==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),30))/trSum6));
            VtxM6.Name="VtxM6";
            VtxM6.SetAttrs("ColorRed");
            FormulaData OST6 = VtxP6-VtxM6;
            OST6.Name="OST6";
            OST6.SetAttrs("Colorstick");
            FormulaData trSum7=FormulaBase.SUM(ATR(1),35);
            trSum7.Name="trSum7";
            FormulaData VtxP7=(FormulaBase.IF(trSum7==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),35)/trSum7));
            VtxP7.Name="VtxP7";
            VtxP7.SetAttrs("ColorGreen");
            FormulaData VtxM7=(FormulaBase.IF(trSum7==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),35))/trSum7));
            VtxM7.Name="VtxM7";
            VtxM7.SetAttrs("ColorRed");
            FormulaData OST7 = VtxP7-VtxM7;
            OST7.Name="OST7";
            OST7.SetAttrs("Colorstick");
            FormulaData trSum8=FormulaBase.SUM(ATR(1),40);
            trSum8.Name="trSum8";
            FormulaData VtxP8=(FormulaBase.IF(trSum8==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),40)/trSum8));
            VtxP8.Name="VtxP8";
            VtxP8.SetAttrs("ColorGreen");
            FormulaData VtxM8=(FormulaBase.IF(trSum8==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),40))/trSum8));
            VtxM8.Name="VtxM8";
            VtxM8.SetAttrs("ColorRed");
            FormulaData OST8 = VtxP8-VtxM8;
            OST8.Name="OST8";
            OST8.SetAttrs("Colorstick");
            FormulaData trSum9=FormulaBase.SUM(ATR(1),45);
            trSum9.Name="trSum9";
            FormulaData VtxP9=(FormulaBase.IF(trSum9==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),45)/trSum9));
            VtxP9.Name="VtxP9";
            VtxP9.SetAttrs("ColorGreen");
            FormulaData VtxM9=(FormulaBase.IF(trSum9==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),45))/trSum9));
            VtxM9.Name="VtxM9";
            VtxM9.SetAttrs("ColorRed");
            FormulaData OST9 = VtxP9-VtxM9;
            OST9.Name="OST9";
            OST9.SetAttrs("Colorstick");
            FormulaData trSum10=FormulaBase.SUM(ATR(1),50);
            trSum10.Name="trSum10";
            FormulaData VtxP10=(FormulaBase.IF(trSum10==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),50)/trSum10));
            VtxP10.Name="VtxP10";
            VtxP10.SetAttrs("ColorGreen");
            FormulaData VtxM10=(FormulaBase.IF(trSum10==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),50))/trSum10));
            VtxM10.Name="VtxM10";
            VtxM10.SetAttrs("ColorRed");
            FormulaData OST10 = VtxP10-VtxM10;
            OST10.Name="OST10";
            OST10.SetAttrs("Colorstick");
            FormulaData trSum11=FormulaBase.SUM(ATR(1),55);
            trSum11.Name="trSum11";
            FormulaData VtxP11=(FormulaBase.IF(trSum11==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),55)/trSum11));
            VtxP11.Name="VtxP11";
            VtxP11.SetAttrs("ColorGreen");
            FormulaData VtxM11=(FormulaBase.IF(trSum11==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),55))/trSum11));
            VtxM11.Name="VtxM11";
            VtxM11.SetAttrs("ColorRed");
            FormulaData OST11 = VtxP11-VtxM11;
            OST11.Name="OST11";
            OST11.SetAttrs("Colorstick");
            // Twelfth block, n 60; OST12 feeds A12, which rule 13 reads.
            FormulaData trSum12=FormulaBase.SUM(ATR(1),60);
            trSum12.Name="trSum12";
            FormulaData VtxP12=(FormulaBase.IF(trSum12==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),60)/trSum12));
            VtxP12.Name="VtxP12";
            VtxP12.SetAttrs("ColorGreen");
            FormulaData VtxM12=(FormulaBase.IF(trSum12==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),60))/trSum12));
            VtxM12.Name="VtxM12";
            VtxM12.SetAttrs("ColorRed");
            FormulaData OST12 = VtxP12-VtxM12;
            OST12.Name="OST12";
            OST12.SetAttrs("Colorstick");
            FormulaData trSum13=FormulaBase.SUM(ATR(1),65);
            trSum13.Name="trSum13";
            FormulaData VtxP13=(FormulaBase.IF(trSum13==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),65)/trSum13));
            VtxP13.Name="VtxP13";
            VtxP13.SetAttrs("ColorGreen");
            FormulaData VtxM13=(FormulaBase.IF(trSum13==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),65))/trSum13));
            VtxM13.Name="VtxM13";
            VtxM13.SetAttrs("ColorRed");
            FormulaData OST13 = VtxP13-VtxM13;
            OST13.Name="OST13";
            OST13.SetAttrs("Colorstick");
            FormulaData trSum14=FormulaBase.SUM(ATR(1),70);
            trSum14.Name="trSum14";
            FormulaData VtxP14=(FormulaBase.IF(trSum14==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),70)/trSum14));
            VtxP14.Name="VtxP14";
            VtxP14.SetAttrs("ColorGreen");
            FormulaData VtxM14=(FormulaBase.IF(trSum14==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),70))/trSum14));
            VtxM14.Name="VtxM14";
            VtxM14.SetAttrs("ColorRed");
            FormulaData OST14 = VtxP14-VtxM14;
            OST14.Name="OST14";
            OST14.SetAttrs("Colorstick");
            FormulaData trSum15=FormulaBase.SUM(ATR(1),75);
            trSum15.Name="trSum15";
            FormulaData VtxP15=(FormulaBase.IF(trSum15==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),75)/trSum15));
            VtxP15.Name="VtxP15";
            VtxP15.SetAttrs("ColorGreen");
            FormulaData VtxM15=(FormulaBase.IF(trSum15==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),75))/trSum15));
            VtxM15.Name="VtxM15";
            VtxM15.SetAttrs("ColorRed");
            FormulaData OST15 = VtxP15-VtxM15;
            OST15.Name="OST15";
            OST15.SetAttrs("Colorstick");
            FormulaData trSum16=FormulaBase.SUM(ATR(1),80);
            trSum16.Name="trSum16";
            FormulaData VtxP16=(FormulaBase.IF(trSum16==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),80)/trSum16));
            VtxP16.Name="VtxP16";
            VtxP16.SetAttrs("ColorGreen");
            FormulaData VtxM16=(FormulaBase.IF(trSum16==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),80))/trSum16));
            VtxM16.Name="VtxM16";
            VtxM16.SetAttrs("ColorRed");
            FormulaData OST16 = VtxP16-VtxM16;
            OST16.Name="OST16";
            OST16.SetAttrs("Colorstick");
            FormulaData trSum17=FormulaBase.SUM(ATR(1),85);
            trSum17.Name="trSum17";
            FormulaData VtxP17=(FormulaBase.IF(trSum17==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),85)/trSum17));
            VtxP17.Name="VtxP17";
            VtxP17.SetAttrs("ColorGreen");
            FormulaData VtxM17=(FormulaBase.IF(trSum17==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),85))/trSum17));
            VtxM17.Name="VtxM17";
            VtxM17.SetAttrs("ColorRed");
            FormulaData OST17 = VtxP17-VtxM17;
            OST17.Name="OST17";
            OST17.SetAttrs("Colorstick");
            FormulaData trSum18=FormulaBase.SUM(ATR(1),90);
            trSum18.Name="trSum18";
            FormulaData VtxP18=(FormulaBase.IF(trSum18==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),90)/trSum18));
            VtxP18.Name="VtxP18";
            VtxP18.SetAttrs("ColorGreen");
            FormulaData VtxM18=(FormulaBase.IF(trSum18==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),90))/trSum18));
            VtxM18.Name="VtxM18";
            VtxM18.SetAttrs("ColorRed");
            FormulaData OST18 = VtxP18-VtxM18;
            OST18.Name="OST18";
            OST18.SetAttrs("Colorstick");
            FormulaData trSum19=FormulaBase.SUM(ATR(1),95);
            trSum19.Name="trSum19";
            FormulaData VtxP19=(FormulaBase.IF(trSum19==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),95)/trSum19));
            VtxP19.Name="VtxP19";
            VtxP19.SetAttrs("ColorGreen");
            FormulaData VtxM19=(FormulaBase.IF(trSum19==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),95))/trSum19));
            VtxM19.Name="VtxM19";
            VtxM19.SetAttrs("ColorRed");
            FormulaData OST19 = VtxP19-VtxM19;
            OST19.Name="OST19";
            OST19.SetAttrs("Colorstick");
            // Twentieth and widest block, n 100; OST20 feeds A20, which only rule 21 reads.
            FormulaData trSum20=FormulaBase.SUM(ATR(1),100);
            trSum20.Name="trSum20";
            FormulaData VtxP20=(FormulaBase.IF(trSum20==0,0,FormulaBase.SUM(FormulaBase.ABS(HIGH-FormulaBase.REF(LOW,1)),100)/trSum20));
            VtxP20.Name="VtxP20";
            VtxP20.SetAttrs("ColorGreen");
            FormulaData VtxM20=(FormulaBase.IF(trSum20==0,0,(FormulaBase.SUM(FormulaBase.ABS(LOW-FormulaBase.REF(HIGH,1)),100))/trSum20));
            VtxM20.Name="VtxM20";
            VtxM20.SetAttrs("ColorRed");
            FormulaData OST20 = VtxP20-VtxM20;
            OST20.Name="OST20";
            OST20.SetAttrs("Colorstick");


            // Turns each OST into 1 when non-negative and 0 when negative, so OST 0.4 gives 1 and
            // -0.1 gives 0; these flags feed rules 2 to 21 and Total.
            FormulaData A1=FormulaBase.IF(OST1>=0,1,0);
            A1.Name="A1";
            FormulaData A2=FormulaBase.IF(OST2>=0,1,0);
            A2.Name="A2";
            FormulaData A3=FormulaBase.IF(OST3>=0,1,0);
            A3.Name="A3";
            FormulaData A4=FormulaBase.IF(OST4>=0,1,0);
            A4.Name="A4";
            FormulaData A5=FormulaBase.IF(OST5>=0,1,0);
            A5.Name="A5";
            FormulaData A6=FormulaBase.IF(OST6>=0,1,0);
            A6.Name="A6";
            FormulaData A7=FormulaBase.IF(OST7>=0,1,0);
            A7.Name="A7";
            FormulaData A8=FormulaBase.IF(OST8>=0,1,0);
            A8.Name="A8";
            FormulaData A9=FormulaBase.IF(OST9>=0,1,0);
            A9.Name="A9";
            FormulaData A10=FormulaBase.IF(OST10>=0,1,0);
            A10.Name="A10";
            FormulaData A11=FormulaBase.IF(OST11>=0,1,0);
            A11.Name="A11";
            FormulaData A12=FormulaBase.IF(OST12>=0,1,0);
            A12.Name="A12";
            FormulaData A13=FormulaBase.IF(OST13>=0,1,0);
            A13.Name="A13";
            FormulaData A14=FormulaBase.IF(OST14>=0,1,0);
            A14.Name="A14";
            FormulaData A15=FormulaBase.IF(OST15>=0,1,0);
            A15.Name="A15";
            FormulaData A16=FormulaBase.IF(OST16>=0,1,0);
            A16.Name="A16";
            FormulaData A17=FormulaBase.IF(OST17>=0,1,0);
            A17.Name="A17";
            FormulaData A18=FormulaBase.IF(OST18>=0,1,0);
            A18.Name="A18";
            FormulaData A19=FormulaBase.IF(OST19>=0,1,0);
            A19.Name="A19";
            // A20 closes the set of twenty flags, one per window.
            FormulaData A20=FormulaBase.IF(OST20>=0,1,0);
            A20.Name="A20";
            
            // Counts windows with a non-negative OST, from 0 to 20. Example: 14 such windows give
            // 14, and if the next bar has 13, rule 1 sees Total fall.
            FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
            Total.Name="Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar moving average of Total, smoothing the count.
            FormulaData TotalA=FormulaBase.MA(Total,5);
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // An unchanged close counts as up, and CloseDn is its strict complement, so a bar
            // cannot match both.
            FormulaData Closeup=CLOSE>=FormulaBase.REF(CLOSE,1);
            Closeup.Name="Closeup";
            FormulaData CloseDn=CLOSE<FormulaBase.REF(CLOSE,1);
            CloseDn.Name="CloseDn";
            
            // Only the branch whose number equals DALDARA can match, so the nesting order does not
            // change the result. Rule 1 tests whether Total fell from the previous bar; rule n
            // from 2 to 21 reads A(n-1). When nothing matches, the result is NaN and the bar keeps
            // its normal drawing.
            FormulaData AA1=FormulaBase.IF(DALDARA==1 & Total<FormulaBase.REF(Total,1) & Closeup ,STOCK,FormulaBase.IF(DALDARA==2 & A1==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==3 & A2==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==4 & A3==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==5 & A4==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==6 & A5==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==7 & A6==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==8 & A7==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==9 & A8==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==10 & A9==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==11 & A10==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==12 & A11==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==13 & A12==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==14 & A13==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==15 & A14==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==16 & A15==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==17 & A16==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==18 & A17==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==19 & A18==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==20 & A19==0 & Closeup ,STOCK,FormulaBase.IF(DALDARA==21 & A20==0 & Closeup ,STOCK,double.NaN)))))))))))))))))))));
            // AA1 to AA4 cross the selected signal with the close direction: AA1 is signal
            // negative and close up, AA2 negative and down, AA3 non-negative and up, AA4
            // non-negative and down. The A flags hold only 1 or 0, and rule 1 tests Total below
            // versus at or above its previous value, so AA1 and AA3 never both match, nor AA2 and
            // AA4.
            AA1.Name="AA1";
            // Example: DALDARA 3, OST2 at -0.2 so A2 is 0, and a close of 101 after 100: AA1
            // returns STOCK and the bar is redrawn with BRUSHWhite and COLORDarkRed.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same tests as AA1 but with CloseDn; its brush is DarkRed instead of White.
            FormulaData AA2=FormulaBase.IF(DALDARA==1 & Total<FormulaBase.REF(Total,1) & CloseDn ,STOCK,FormulaBase.IF(DALDARA==2 & A1==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==3 & A2==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==4 & A3==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==5 & A4==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==6 & A5==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==7 & A6==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==8 & A7==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==9 & A8==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==10 & A9==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==11 & A10==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==12 & A11==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==13 & A12==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==14 & A13==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==15 & A14==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==16 & A15==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==17 & A16==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==18 & A17==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==19 & A18==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==20 & A19==0 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==21 & A20==0 & CloseDn ,STOCK,double.NaN)))))))))))))))))))));
            AA2.Name="AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Non-negative counterpart of AA1: the A flag is 1, or for rule 1 Total is not lower
            // than on the previous bar, with the close up.
            FormulaData AA3=FormulaBase.IF(DALDARA==1 & Total>=FormulaBase.REF(Total,1) & Closeup ,STOCK,FormulaBase.IF(DALDARA==2 & A1==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==3 & A2==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==4 & A3==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==5 & A4==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==6 & A5==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==7 & A6==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==8 & A7==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==9 & A8==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==10 & A9==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==11 & A10==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==12 & A11==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==13 & A12==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==14 & A13==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==15 & A14==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==16 & A15==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==17 & A16==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==18 & A17==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==19 & A18==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==20 & A19==1 & Closeup ,STOCK,FormulaBase.IF(DALDARA==21 & A20==1 & Closeup ,STOCK,double.NaN)))))))))))))))))))));
            AA3.Name="AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Non-negative signal with the close down, drawn with a Blue brush.
            FormulaData AA4=FormulaBase.IF(DALDARA==1 & Total>=FormulaBase.REF(Total,1) & CloseDn ,STOCK,FormulaBase.IF(DALDARA==2 & A1==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==3 & A2==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==4 & A3==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==5 & A4==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==6 & A5==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==7 & A6==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==8 & A7==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==9 & A8==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==10 & A9==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==11 & A10==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==12 & A11==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==13 & A12==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==14 & A13==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==15 & A14==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==16 & A15==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==17 & A16==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==18 & A17==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==19 & A18==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==20 & A19==1 & CloseDn ,STOCK,FormulaBase.IF(DALDARA==21 & A20==1 & CloseDn ,STOCK,double.NaN)))))))))))))))))))));
            AA4.Name="AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Rule 22 splits the close into below PLmn, at or above PLmx, and between them (or
            // on PLmn). A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5=FormulaBase.IF(DALDARA==22 & CLOSE<PLmn & Closeup ,STOCK,double.NaN);
            // When DD equals DD1, PLmn equals PLmx and the middle zone is empty, so a close below
            // that value is red and a close at or above it is blue. Example: PLmn 10, PLmx 10.5,
            // close 10.2 up from 10.1 matches AA9.
            AA5.Name="AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6=FormulaBase.IF(DALDARA==22 & CLOSE<PLmn & CloseDn ,STOCK,double.NaN);
            AA6.Name="AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // AA7 and AA8 take closes at or above PLmx; AA7 is the up-close case.
            FormulaData AA7=FormulaBase.IF(DALDARA==22 & CLOSE>=PLmx & Closeup ,STOCK,double.NaN);
            AA7.Name="AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8=FormulaBase.IF(DALDARA==22 & CLOSE>=PLmx & CloseDn ,STOCK,double.NaN);
            AA8.Name="AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Middle zone; together with AA5 to AA8 the three ranges cover every close, and the
            // close direction picks one series of each pair.
            FormulaData AA9=FormulaBase.IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup ,STOCK,double.NaN);
            AA9.Name="AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10=FormulaBase.IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn ,STOCK,double.NaN);
            AA10.Name="AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Rule 23 uses the same three-way split against MnTK and MxTK, with the same rule
            // when the close equals MnTK while MxTK is higher.
            FormulaData AA11=FormulaBase.IF(DALDARA==23 & CLOSE<MnTK & Closeup ,STOCK,double.NaN);
            // MnTK equals MxTK when Tenkan equals Kijun; then only the red and blue zones can
            // match. Example: Tenkan 100, Kijun 104, close 102 down from 103 falls between them
            // and matches AA16.
            AA11.Name="AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12=FormulaBase.IF(DALDARA==23 & CLOSE<MnTK & CloseDn ,STOCK,double.NaN);
            AA12.Name="AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13=FormulaBase.IF(DALDARA==23 & CLOSE>=MxTK & Closeup ,STOCK,double.NaN);
            AA13.Name="AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14=FormulaBase.IF(DALDARA==23 & CLOSE>=MxTK & CloseDn ,STOCK,double.NaN);
            AA14.Name="AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15=FormulaBase.IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup ,STOCK,double.NaN);
            AA15.Name="AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16=FormulaBase.IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn ,STOCK,double.NaN);
            AA16.Name="AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides text for all sixteen bar series, the same treatment as the lines above.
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


            
                        // Only the series listed here are returned; intermediate ones such as the
                        // OST and A series serve only as inputs and are left out. The list groups
                        // bands, cloud lines, fills, short averages and bar coloring.
                        return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2,
        Tenkan, Kijun, Chikou,
        SenkouA, SenkouB, 
        TK_AB_C_Up, TK_AB_C_Dn, Red_Green_Sky, Green_Sky, Red_Dn_Sky, Green_Up_Sky,
        DD,DD1,WD,
        PLup,PLdn,
            AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
            }, ""
           );
        }

        

        /// <summary>
        /// Display name of the study, which differs from the class name.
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
            get { return ""; }
        }

        
    }
}
