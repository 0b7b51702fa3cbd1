/*
 * Draws a chart overlay made of four parts: a deviation band around a typical-price average, an
 * Ichimoku-style set of lines with shaded regions, short moving averages, and bar-colouring series
 * chosen by DALDARA. Every value is rebuilt from the price series on each call to Run. The
 * constructor registers eight parameters, and Run reads the matching public fields. Later
 * expressions in Run depend on earlier ones. Smoothed open/close pairs give a three-zone code for
 * the close. That code, together with whether the close rose from the previous bar, decides which
 * of eighteen coloured bar series shows each bar. The pairs, codes and band edges stay out of the
 * returned package and only steer colours and fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Open_Close_System_IC_BB60_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Parameter values read by Run. BBN, TENKANPERIOD and KIJUNPERIOD are bar counts. P1 and
        /// P2 scale the deviation bands. LB is the bar offset applied to every smoothed open and
        /// close. CHIKOU_PLT switches the Chikou line, and DALDARA picks the colouring scheme.
        /// DALDARA is only ever tested with ==, so only whole values from 1 to 22 colour bars; 0 or
        /// a fraction such as 1.5 colours nothing.
        /// </summary>
        public double BBN, P1, P2, LB, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Registers each parameter with its default, lower limit and upper limit, in that order,
        /// followed by an empty trailing argument. For example, BBN defaults to 60 within 10 to
        /// 100, and DALDARA defaults to 1 within 0 to 22.
        /// </summary>
        public DALDARA_HK_OB20_Open_Close_System_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "");
            // P1 defaults to 1 and P2 to 2, so the inner band lies one deviation term from MID and
            // the outer band two. Their ranges (0.8 to 3 and 1.8 to 4) overlap, so nothing forces
            // P2 above P1.
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("LB", "3", "0", "100", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // Chikou_Plt works as an on/off flag in Run: only 0 hides the Chikou line. Its 0 to 1
            // range also admits fractions, and any nonzero value counts as on.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "1", "0", "22", "");
        }

        /// <summary>
        /// Builds every series from scratch on each call and returns them in one package. The order
        /// of the statements matters only because later expressions use earlier variables; for
        /// example, CP2a needs Max1 and Min1, which in turn need BO1 and BC1.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned ahead of every series expression in this method, so all of them are built
            // after the provider for this call is in place.
            DataProvider = DP;
            // MID is the BBN-bar moving average of the typical price (high + low + close) / 3,
            // referenced one bar back. A bar's band centre therefore comes from the average that
            // ends on the previous bar.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Each band edge is MID plus or minus a multiple of STDP(CLOSE, BBN). With MID = 100,
            // a deviation term of 2 and the defaults P1 = 1 and P2 = 2, this gives HL = 102, LL =
            // 98, HL2 = 104 and LL2 = 96.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Turns off the text display for the five band series; their line widths and colours
            // set above are left as they are.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. With the default of 9, a highest high of 110 and a lowest low of 90 give 100.
            // Kijun applies the same rule over KIJUNPERIOD bars, 26 by default.
            FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is 0, every bar is NaN and no line appears. Otherwise the close is
            // referenced with a negative KIJUNPERIOD offset, the opposite direction from the
            // positive shifts used elsewhere in this method.
            FormulaData Chikou = IF(CHIKOU_PLT==0, double.NaN, REF(C,-KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and higher of Tenkan and Kijun on each bar. They bound
            // the FL1 and FL3 fills and the three zones used by DALDARA 22.
            FormulaData MnTK = MIN(new FormulaData[] { Tenkan,Kijun });
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] { Tenkan,Kijun });
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun; with Tenkan 100 and Kijun 104, its input is 102.
            // SenkouB takes the high/low midpoint over 2·KIJUNPERIOD bars, 52 by default. Both are
            // then passed through REF with KIJUNPERIOD.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top of the band between SenkouA and SenkouB; FL1
            // and FL3 compare the Tenkan/Kijun pair against them.
            FormulaData MnSAB = MIN(new FormulaData[] { SenkouA,SenkouB });
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new FormulaData[] { SenkouA,SenkouB });
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // FL1's condition holds only when the lower of Tenkan and Kijun is above the band's
            // top, so both lines clear the whole SenkouA/SenkouB band. FL3 mirrors this for both
            // lines below the band's bottom. On bars where the lines overlap the band, neither
            // condition holds.
            FormulaData FL1 = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);
            FL1.SetAttrs("Brush#307FFF00");
            FormulaData FL3 = FILLRGN(MxTK < MnSAB,MxTK,MnSAB);
            FL3.SetAttrs("Brush#30F4A460");
            // FL5 and FL6 use opposite strict comparisons, so a bar where SenkouA equals SenkouB
            // gets neither brush. FL11 and FL13 split Tenkan against Kijun the same way, with the
            // same gap on equal values.
            FormulaData FL5 = FILLRGN(SenkouA > SenkouB,SenkouA,SenkouB);
            FL5.SetAttrs("Brush#300000FF");
            FormulaData FL6 = FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB);
            FL6.SetAttrs("Brush#30FF0000");
            FormulaData FL11 = FILLRGN(Tenkan > Kijun,Tenkan,Kijun);
            FL11.SetAttrs("Brush#3500FFFF");
            FormulaData FL13 = FILLRGN(Kijun > Tenkan,Tenkan,Kijun);
            FL13.SetAttrs("Brush#30FF00FF");
            // Hides the text for the five Ichimoku-style lines; the shaded regions built above are
            // not affected by these calls.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // fastma is the three-bar moving average of the typical price, referenced one bar
            // back, and it displays as DD. The variable DD is fastma one more bar back and
            // displays as DD1. slowma is a 15-bar average with the same one-bar reference and
            // displays as WD. The names set here are display names and do not follow the variable
            // names.
            FormulaData fastma = REF(MA((H+L+C)/3, 3), 1);
            fastma.Name = "DD";
            fastma.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD = REF(fastma, 1);
            DD.Name = "DD1";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData slowma = REF(MA((H+L+C)/3, 15), 1);
            slowma.Name = "WD";
            slowma.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the band between fastma and its previous value; with fastma 101
            // and DD 100 they are 101 and 100. DALDARA 21 tests the close against this band.
            FormulaData PLmx = MAX(new FormulaData[] { fastma,DD });
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { fastma,DD });
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(fastma, false);
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(slowma, false);
            // Both conditions are strict, so a bar where fastma equals DD, such as a flat stretch
            // of prices, gets no fill from either region.
            FormulaData fillrng1 = FILLRGN(fastma > DD,fastma,DD);
            fillrng1.SetAttrs("Brush#5000FF00");
            FormulaData fillrng2 = FILLRGN(fastma < DD,fastma,DD);
            fillrng2.SetAttrs("Brush#80008000");
            // BO1..BO20 and BC1..BC20 smooth the open and close with periods 3·k for k = 1..20,
            // all shifted back by LB bars. For example, DALDARA = 7 selects the 21-bar pair BO7/BC7.
            // LB = 0 compares against the current bar's smoothed values.
            FormulaData BO1 = REF(BUTTERWORTHFILTER_2POLE(OPEN,3),LB);
            BO1.Name = "BO1";
            FormulaData BO2 = REF(BUTTERWORTHFILTER_2POLE(OPEN,6),LB);
            BO2.Name = "BO2";
            FormulaData BO3 = REF(BUTTERWORTHFILTER_2POLE(OPEN,9),LB);
            BO3.Name = "BO3";
            FormulaData BO4 = REF(BUTTERWORTHFILTER_2POLE(OPEN,12),LB);
            BO4.Name = "BO4";
            FormulaData BO5 = REF(BUTTERWORTHFILTER_2POLE(OPEN,15),LB);
            BO5.Name = "BO5";
            FormulaData BO6 = REF(BUTTERWORTHFILTER_2POLE(OPEN,18),LB);
            BO6.Name = "BO6";
            FormulaData BO7 = REF(BUTTERWORTHFILTER_2POLE(OPEN,21),LB);
            BO7.Name = "BO7";
            FormulaData BO8 = REF(BUTTERWORTHFILTER_2POLE(OPEN,24),LB);
            BO8.Name = "BO8";
            FormulaData BO9 = REF(BUTTERWORTHFILTER_2POLE(OPEN,27),LB);
            BO9.Name = "BO9";
            FormulaData BO10 = REF(BUTTERWORTHFILTER_2POLE(OPEN,30),LB);
            BO10.Name = "BO10";
            FormulaData BO11 = REF(BUTTERWORTHFILTER_2POLE(OPEN,33),LB);
            BO11.Name = "BO11";
            FormulaData BO12 = REF(BUTTERWORTHFILTER_2POLE(OPEN,36),LB);
            BO12.Name = "BO12";
            FormulaData BO13 = REF(BUTTERWORTHFILTER_2POLE(OPEN,39),LB);
            BO13.Name = "BO13";
            FormulaData BO14 = REF(BUTTERWORTHFILTER_2POLE(OPEN,42),LB);
            BO14.Name = "BO14";
            FormulaData BO15 = REF(BUTTERWORTHFILTER_2POLE(OPEN,45),LB);
            BO15.Name = "BO15";
            FormulaData BO16 = REF(BUTTERWORTHFILTER_2POLE(OPEN,48),LB);
            BO16.Name = "BO16";
            FormulaData BO17 = REF(BUTTERWORTHFILTER_2POLE(OPEN,51),LB);
            BO17.Name = "BO17";
            FormulaData BO18 = REF(BUTTERWORTHFILTER_2POLE(OPEN,54),LB);
            BO18.Name = "BO18";
            FormulaData BO19 = REF(BUTTERWORTHFILTER_2POLE(OPEN,57),LB);
            BO19.Name = "BO19";
            FormulaData BO20 = REF(BUTTERWORTHFILTER_2POLE(OPEN,60),LB);
            BO20.Name = "BO20";
            // The BC series repeat the BO periods on CLOSE. BOk and BCk always share both their
            // period and the LB offset, so each Mink/Maxk pair below compares values smoothed the
            // same way.
            FormulaData BC1 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,3),LB);
            BC1.Name = "BC1";
            FormulaData BC2 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,6),LB);
            BC2.Name = "BC2";
            FormulaData BC3 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,9),LB);
            BC3.Name = "BC3";
            FormulaData BC4 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,12),LB);
            BC4.Name = "BC4";
            FormulaData BC5 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,15),LB);
            BC5.Name = "BC5";
            FormulaData BC6 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,18),LB);
            BC6.Name = "BC6";
            FormulaData BC7 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,21),LB);
            BC7.Name = "BC7";
            FormulaData BC8 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,24),LB);
            BC8.Name = "BC8";
            FormulaData BC9 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,27),LB);
            BC9.Name = "BC9";
            FormulaData BC10 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,30),LB);
            BC10.Name = "BC10";
            FormulaData BC11 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,33),LB);
            BC11.Name = "BC11";
            FormulaData BC12 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,36),LB);
            BC12.Name = "BC12";
            FormulaData BC13 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,39),LB);
            BC13.Name = "BC13";
            FormulaData BC14 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,42),LB);
            BC14.Name = "BC14";
            FormulaData BC15 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,45),LB);
            BC15.Name = "BC15";
            FormulaData BC16 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,48),LB);
            BC16.Name = "BC16";
            FormulaData BC17 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,51),LB);
            BC17.Name = "BC17";
            FormulaData BC18 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,54),LB);
            BC18.Name = "BC18";
            FormulaData BC19 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,57),LB);
            BC19.Name = "BC19";
            FormulaData BC20 = REF(BUTTERWORTHFILTER_2POLE(CLOSE,60),LB);
            BC20.Name = "BC20";
            // Mink and Maxk are the lower and higher of the k-th smoothed open and close. The
            // twenty pairs are built alike and differ only in period, from 3 bars for k = 1 up to
            // 60 bars for k = 20.
            FormulaData Min1 = MIN(new FormulaData[] { BO1,BC1 });
            Min1.Name = "Min1";
            FormulaData Max1 = MAX(new FormulaData[] { BO1,BC1 });
            Max1.Name = "Max1";
            FormulaData Min2 = MIN(new FormulaData[] { BO2,BC2 });
            Min2.Name = "Min2";
            FormulaData Max2 = MAX(new FormulaData[] { BO2,BC2 });
            Max2.Name = "Max2";
            FormulaData Min3 = MIN(new FormulaData[] { BO3,BC3 });
            Min3.Name = "Min3";
            FormulaData Max3 = MAX(new FormulaData[] { BO3,BC3 });
            Max3.Name = "Max3";
            FormulaData Min4 = MIN(new FormulaData[] { BO4,BC4 });
            Min4.Name = "Min4";
            FormulaData Max4 = MAX(new FormulaData[] { BO4,BC4 });
            Max4.Name = "Max4";
            FormulaData Min5 = MIN(new FormulaData[] { BO5,BC5 });
            Min5.Name = "Min5";
            FormulaData Max5 = MAX(new FormulaData[] { BO5,BC5 });
            Max5.Name = "Max5";
            FormulaData Min6 = MIN(new FormulaData[] { BO6,BC6 });
            Min6.Name = "Min6";
            FormulaData Max6 = MAX(new FormulaData[] { BO6,BC6 });
            Max6.Name = "Max6";
            FormulaData Min7 = MIN(new FormulaData[] { BO7,BC7 });
            Min7.Name = "Min7";
            FormulaData Max7 = MAX(new FormulaData[] { BO7,BC7 });
            Max7.Name = "Max7";
            FormulaData Min8 = MIN(new FormulaData[] { BO8,BC8 });
            Min8.Name = "Min8";
            FormulaData Max8 = MAX(new FormulaData[] { BO8,BC8 });
            Max8.Name = "Max8";
            FormulaData Min9 = MIN(new FormulaData[] { BO9,BC9 });
            Min9.Name = "Min9";
            FormulaData Max9 = MAX(new FormulaData[] { BO9,BC9 });
            Max9.Name = "Max9";
            FormulaData Min10 = MIN(new FormulaData[] { BO10,BC10 });
            Min10.Name = "Min10";
            FormulaData Max10 = MAX(new FormulaData[] { BO10,BC10 });
            Max10.Name = "Max10";
            FormulaData Min11 = MIN(new FormulaData[] { BO11,BC11 });
            Min11.Name = "Min11";
            FormulaData Max11 = MAX(new FormulaData[] { BO11,BC11 });
            Max11.Name = "Max11";
            FormulaData Min12 = MIN(new FormulaData[] { BO12,BC12 });
            Min12.Name = "Min12";
            FormulaData Max12 = MAX(new FormulaData[] { BO12,BC12 });
            Max12.Name = "Max12";
            FormulaData Min13 = MIN(new FormulaData[] { BO13,BC13 });
            Min13.Name = "Min13";
            FormulaData Max13 = MAX(new FormulaData[] { BO13,BC13 });
            Max13.Name = "Max13";
            FormulaData Min14 = MIN(new FormulaData[] { BO14,BC14 });
            Min14.Name = "Min14";
            FormulaData Max14 = MAX(new FormulaData[] { BO14,BC14 });
            Max14.Name = "Max14";
            FormulaData Min15 = MIN(new FormulaData[] { BO15,BC15 });
            Min15.Name = "Min15";
            FormulaData Max15 = MAX(new FormulaData[] { BO15,BC15 });
            Max15.Name = "Max15";
            FormulaData Min16 = MIN(new FormulaData[] { BO16,BC16 });
            Min16.Name = "Min16";
            FormulaData Max16 = MAX(new FormulaData[] { BO16,BC16 });
            Max16.Name = "Max16";
            FormulaData Min17 = MIN(new FormulaData[] { BO17,BC17 });
            Min17.Name = "Min17";
            FormulaData Max17 = MAX(new FormulaData[] { BO17,BC17 });
            Max17.Name = "Max17";
            FormulaData Min18 = MIN(new FormulaData[] { BO18,BC18 });
            Min18.Name = "Min18";
            FormulaData Max18 = MAX(new FormulaData[] { BO18,BC18 });
            Max18.Name = "Max18";
            FormulaData Min19 = MIN(new FormulaData[] { BO19,BC19 });
            Min19.Name = "Min19";
            FormulaData Max19 = MAX(new FormulaData[] { BO19,BC19 });
            Max19.Name = "Max19";
            FormulaData Min20 = MIN(new FormulaData[] { BO20,BC20 });
            Min20.Name = "Min20";
            FormulaData Max20 = MAX(new FormulaData[] { BO20,BC20 });
            Max20.Name = "Max20";
            // Each CP2 series codes the close against its pair: 1 at or above Maxk, 3 at or below
            // Mink, and 2 strictly between. For example, with BO1 = 100 and BC1 = 102, a close of
            // 103 gives 1, 101 gives 2 and 99 gives 3. If both smoothed values are equal, a close
            // at that value passes the first test and gets 1. The suffix letters a to t stand for
            // k = 1 to 20.
            FormulaData CP2a = IF(CLOSE >= Max1,1,IF(CLOSE <= Min1,3,2));
            CP2a.Name = "CP2a";
            FormulaData CP2b = IF(CLOSE >= Max2,1,IF(CLOSE <= Min2,3,2));
            CP2b.Name = "CP2b";
            FormulaData CP2c = IF(CLOSE >= Max3,1,IF(CLOSE <= Min3,3,2));
            CP2c.Name = "CP2c";
            FormulaData CP2d = IF(CLOSE >= Max4,1,IF(CLOSE <= Min4,3,2));
            CP2d.Name = "CP2d";
            FormulaData CP2e = IF(CLOSE >= Max5,1,IF(CLOSE <= Min5,3,2));
            CP2e.Name = "CP2e";
            FormulaData CP2f = IF(CLOSE >= Max6,1,IF(CLOSE <= Min6,3,2));
            CP2f.Name = "CP2f";
            FormulaData CP2g = IF(CLOSE >= Max7,1,IF(CLOSE <= Min7,3,2));
            CP2g.Name = "CP2g";
            FormulaData CP2h = IF(CLOSE >= Max8,1,IF(CLOSE <= Min8,3,2));
            CP2h.Name = "CP2h";
            FormulaData CP2i = IF(CLOSE >= Max9,1,IF(CLOSE <= Min9,3,2));
            CP2i.Name = "CP2i";
            FormulaData CP2j = IF(CLOSE >= Max10,1,IF(CLOSE <= Min10,3,2));
            CP2j.Name = "CP2j";
            FormulaData CP2k = IF(CLOSE >= Max11,1,IF(CLOSE <= Min11,3,2));
            CP2k.Name = "CP2k";
            FormulaData CP2l = IF(CLOSE >= Max12,1,IF(CLOSE <= Min12,3,2));
            CP2l.Name = "CP2l";
            FormulaData CP2m = IF(CLOSE >= Max13,1,IF(CLOSE <= Min13,3,2));
            CP2m.Name = "CP2m";
            FormulaData CP2n = IF(CLOSE >= Max14,1,IF(CLOSE <= Min14,3,2));
            CP2n.Name = "CP2n";
            FormulaData CP2o = IF(CLOSE >= Max15,1,IF(CLOSE <= Min15,3,2));
            CP2o.Name = "CP2o";
            FormulaData CP2p = IF(CLOSE >= Max16,1,IF(CLOSE <= Min16,3,2));
            CP2p.Name = "CP2p";
            FormulaData CP2q = IF(CLOSE >= Max17,1,IF(CLOSE <= Min17,3,2));
            CP2q.Name = "CP2q";
            FormulaData CP2r = IF(CLOSE >= Max18,1,IF(CLOSE <= Min18,3,2));
            CP2r.Name = "CP2r";
            FormulaData CP2s = IF(CLOSE >= Max19,1,IF(CLOSE <= Min19,3,2));
            CP2s.Name = "CP2s";
            FormulaData CP2t = IF(CLOSE >= Max20,1,IF(CLOSE <= Min20,3,2));
            CP2t.Name = "CP2t";
            // Closeup and CloseDn are complementary, and a close equal to the previous close
            // counts as up. Every coloured series pairs one zone with one of these two. The up
            // version always uses a white body, while the down version's body uses the same colour
            // as its outline.
            FormulaData Closeup = (CLOSE >= REF(CLOSE,1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE,1));
            CloseDn.Name = "CloseDn";
            // AA1..AA6 together map DALDARA 1..20 to the matching CP2 series. Only the branch whose
            // DALDARA matches can return STOCK, so at most one of the twenty tests is live. DALDARA 21 and
            // 22 fall through to NaN here and are handled by AA7..AA18. Any other DALDARA value,
            // including the allowed 0, colours no bar at all.
            FormulaData AA1 = IF(DALDARA == 1 & CP2a == 3 & Closeup,STOCK,IF(DALDARA == 2 & CP2b == 3 & Closeup,STOCK,IF(DALDARA == 3 & CP2c == 3 & Closeup,STOCK,IF(DALDARA == 4 & CP2d == 3 & Closeup,STOCK,IF(DALDARA == 5 & CP2e == 3 & Closeup,STOCK,IF(DALDARA == 6 & CP2f == 3 & Closeup,STOCK,IF(DALDARA == 7 & CP2g == 3 & Closeup,STOCK,IF(DALDARA == 8 & CP2h == 3 & Closeup,STOCK,IF(DALDARA == 9 & CP2i == 3 & Closeup,STOCK,IF(DALDARA == 10 & CP2j == 3 & Closeup,STOCK,IF(DALDARA == 11 & CP2k == 3 & Closeup,STOCK,IF(DALDARA == 12 & CP2l == 3 & Closeup,STOCK,IF(DALDARA == 13 & CP2m == 3 & Closeup,STOCK,IF(DALDARA == 14 & CP2n == 3 & Closeup,STOCK,IF(DALDARA == 15 & CP2o == 3 & Closeup,STOCK,IF(DALDARA == 16 & CP2p == 3 & Closeup,STOCK,IF(DALDARA == 17 & CP2q == 3 & Closeup,STOCK,IF(DALDARA == 18 & CP2r == 3 & Closeup,STOCK,IF(DALDARA == 19 & CP2s == 3 & Closeup,STOCK,IF(DALDARA == 20 & CP2t == 3 & Closeup,STOCK,double.NaN))))))))))))))))))));
            // AA1 takes bars in zone 3 (close at or below the selected pair) whose close rose,
            // drawn as a white body with a dark red outline. For example, with DALDARA 7, BO7 100,
            // BC7 102, a close of 99 and a previous close of 98, CP2g is 3 and AA1 shows the bar.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 is AA1's falling-close counterpart. Zone codes exclude one another and Closeup
            // and CloseDn are complementary, so for DALDARA 1 to 20 each bar reaches at most one
            // of AA1 through AA6.
            FormulaData AA2 = IF(DALDARA == 1 & CP2a == 3 & CloseDn,STOCK,IF(DALDARA == 2 & CP2b == 3 & CloseDn,STOCK,IF(DALDARA == 3 & CP2c == 3 & CloseDn,STOCK,IF(DALDARA == 4 & CP2d == 3 & CloseDn,STOCK,IF(DALDARA == 5 & CP2e == 3 & CloseDn,STOCK,IF(DALDARA == 6 & CP2f == 3 & CloseDn,STOCK,IF(DALDARA == 7 & CP2g == 3 & CloseDn,STOCK,IF(DALDARA == 8 & CP2h == 3 & CloseDn,STOCK,IF(DALDARA == 9 & CP2i == 3 & CloseDn,STOCK,IF(DALDARA == 10 & CP2j == 3 & CloseDn,STOCK,IF(DALDARA == 11 & CP2k == 3 & CloseDn,STOCK,IF(DALDARA == 12 & CP2l == 3 & CloseDn,STOCK,IF(DALDARA == 13 & CP2m == 3 & CloseDn,STOCK,IF(DALDARA == 14 & CP2n == 3 & CloseDn,STOCK,IF(DALDARA == 15 & CP2o == 3 & CloseDn,STOCK,IF(DALDARA == 16 & CP2p == 3 & CloseDn,STOCK,IF(DALDARA == 17 & CP2q == 3 & CloseDn,STOCK,IF(DALDARA == 18 & CP2r == 3 & CloseDn,STOCK,IF(DALDARA == 19 & CP2s == 3 & CloseDn,STOCK,IF(DALDARA == 20 & CP2t == 3 & CloseDn,STOCK,double.NaN))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take zone 2, closes strictly between the selected pair's smoothed open
            // and close, and are drawn in gold.
            FormulaData AA3 = IF(DALDARA == 1 & CP2a == 2 & Closeup,STOCK,IF(DALDARA == 2 & CP2b == 2 & Closeup,STOCK,IF(DALDARA == 3 & CP2c == 2 & Closeup,STOCK,IF(DALDARA == 4 & CP2d == 2 & Closeup,STOCK,IF(DALDARA == 5 & CP2e == 2 & Closeup,STOCK,IF(DALDARA == 6 & CP2f == 2 & Closeup,STOCK,IF(DALDARA == 7 & CP2g == 2 & Closeup,STOCK,IF(DALDARA == 8 & CP2h == 2 & Closeup,STOCK,IF(DALDARA == 9 & CP2i == 2 & Closeup,STOCK,IF(DALDARA == 10 & CP2j == 2 & Closeup,STOCK,IF(DALDARA == 11 & CP2k == 2 & Closeup,STOCK,IF(DALDARA == 12 & CP2l == 2 & Closeup,STOCK,IF(DALDARA == 13 & CP2m == 2 & Closeup,STOCK,IF(DALDARA == 14 & CP2n == 2 & Closeup,STOCK,IF(DALDARA == 15 & CP2o == 2 & Closeup,STOCK,IF(DALDARA == 16 & CP2p == 2 & Closeup,STOCK,IF(DALDARA == 17 & CP2q == 2 & Closeup,STOCK,IF(DALDARA == 18 & CP2r == 2 & Closeup,STOCK,IF(DALDARA == 19 & CP2s == 2 & Closeup,STOCK,IF(DALDARA == 20 & CP2t == 2 & Closeup,STOCK,double.NaN))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA4 = IF(DALDARA == 1 & CP2a == 2 & CloseDn,STOCK,IF(DALDARA == 2 & CP2b == 2 & CloseDn,STOCK,IF(DALDARA == 3 & CP2c == 2 & CloseDn,STOCK,IF(DALDARA == 4 & CP2d == 2 & CloseDn,STOCK,IF(DALDARA == 5 & CP2e == 2 & CloseDn,STOCK,IF(DALDARA == 6 & CP2f == 2 & CloseDn,STOCK,IF(DALDARA == 7 & CP2g == 2 & CloseDn,STOCK,IF(DALDARA == 8 & CP2h == 2 & CloseDn,STOCK,IF(DALDARA == 9 & CP2i == 2 & CloseDn,STOCK,IF(DALDARA == 10 & CP2j == 2 & CloseDn,STOCK,IF(DALDARA == 11 & CP2k == 2 & CloseDn,STOCK,IF(DALDARA == 12 & CP2l == 2 & CloseDn,STOCK,IF(DALDARA == 13 & CP2m == 2 & CloseDn,STOCK,IF(DALDARA == 14 & CP2n == 2 & CloseDn,STOCK,IF(DALDARA == 15 & CP2o == 2 & CloseDn,STOCK,IF(DALDARA == 16 & CP2p == 2 & CloseDn,STOCK,IF(DALDARA == 17 & CP2q == 2 & CloseDn,STOCK,IF(DALDARA == 18 & CP2r == 2 & CloseDn,STOCK,IF(DALDARA == 19 & CP2s == 2 & CloseDn,STOCK,IF(DALDARA == 20 & CP2t == 2 & CloseDn,STOCK,double.NaN))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // AA5 and AA6 take zone 1, closes at or above the higher smoothed value, and are drawn
            // in blue. Zone 3 uses dark red here, whereas modes 21 and 22 use plain red for their
            // lower zone.
            FormulaData AA5 = IF(DALDARA == 1 & CP2a == 1 & Closeup,STOCK,IF(DALDARA == 2 & CP2b == 1 & Closeup,STOCK,IF(DALDARA == 3 & CP2c == 1 & Closeup,STOCK,IF(DALDARA == 4 & CP2d == 1 & Closeup,STOCK,IF(DALDARA == 5 & CP2e == 1 & Closeup,STOCK,IF(DALDARA == 6 & CP2f == 1 & Closeup,STOCK,IF(DALDARA == 7 & CP2g == 1 & Closeup,STOCK,IF(DALDARA == 8 & CP2h == 1 & Closeup,STOCK,IF(DALDARA == 9 & CP2i == 1 & Closeup,STOCK,IF(DALDARA == 10 & CP2j == 1 & Closeup,STOCK,IF(DALDARA == 11 & CP2k == 1 & Closeup,STOCK,IF(DALDARA == 12 & CP2l == 1 & Closeup,STOCK,IF(DALDARA == 13 & CP2m == 1 & Closeup,STOCK,IF(DALDARA == 14 & CP2n == 1 & Closeup,STOCK,IF(DALDARA == 15 & CP2o == 1 & Closeup,STOCK,IF(DALDARA == 16 & CP2p == 1 & Closeup,STOCK,IF(DALDARA == 17 & CP2q == 1 & Closeup,STOCK,IF(DALDARA == 18 & CP2r == 1 & Closeup,STOCK,IF(DALDARA == 19 & CP2s == 1 & Closeup,STOCK,IF(DALDARA == 20 & CP2t == 1 & Closeup,STOCK,double.NaN))))))))))))))))))));
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA6 = IF(DALDARA == 1 & CP2a == 1 & CloseDn,STOCK,IF(DALDARA == 2 & CP2b == 1 & CloseDn,STOCK,IF(DALDARA == 3 & CP2c == 1 & CloseDn,STOCK,IF(DALDARA == 4 & CP2d == 1 & CloseDn,STOCK,IF(DALDARA == 5 & CP2e == 1 & CloseDn,STOCK,IF(DALDARA == 6 & CP2f == 1 & CloseDn,STOCK,IF(DALDARA == 7 & CP2g == 1 & CloseDn,STOCK,IF(DALDARA == 8 & CP2h == 1 & CloseDn,STOCK,IF(DALDARA == 9 & CP2i == 1 & CloseDn,STOCK,IF(DALDARA == 10 & CP2j == 1 & CloseDn,STOCK,IF(DALDARA == 11 & CP2k == 1 & CloseDn,STOCK,IF(DALDARA == 12 & CP2l == 1 & CloseDn,STOCK,IF(DALDARA == 13 & CP2m == 1 & CloseDn,STOCK,IF(DALDARA == 14 & CP2n == 1 & CloseDn,STOCK,IF(DALDARA == 15 & CP2o == 1 & CloseDn,STOCK,IF(DALDARA == 16 & CP2p == 1 & CloseDn,STOCK,IF(DALDARA == 17 & CP2q == 1 & CloseDn,STOCK,IF(DALDARA == 18 & CP2r == 1 & CloseDn,STOCK,IF(DALDARA == 19 & CP2s == 1 & CloseDn,STOCK,IF(DALDARA == 20 & CP2t == 1 & CloseDn,STOCK,double.NaN))))))))))))))))))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 21 colours against the band between fastma and its own value one bar earlier
            // (PLmn..PLmx) instead of a smoothed open/close pair. A close equal to PLmx counts as
            // above.
            FormulaData AA7 = IF(DALDARA == 21 & CLOSE < PLmn & Closeup,STOCK,double.NaN);
            // Unlike CP2, a close exactly at PLmn falls in the middle zone, not the lower one.
            // With PLmn = 100 and PLmx = 102, closes of 99.5, 101 and 102 land in AA7/AA8,
            // AA11/AA12 and AA9/AA10 respectively.
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA8 = IF(DALDARA == 21 & CLOSE < PLmn & CloseDn,STOCK,double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // AA9 and AA10 cover closes at or above PLmx and are drawn in blue. They are split by
            // Closeup and CloseDn like the other pairs.
            FormulaData AA9 = IF(DALDARA == 21 & CLOSE >= PLmx & Closeup,STOCK,double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF(DALDARA == 21 & CLOSE >= PLmx & CloseDn,STOCK,double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The middle zone runs from PLmn up to, but not including, PLmx. When fastma equals
            // its previous value, PLmn equals PLmx, no close can satisfy both tests, and AA11 and
            // AA12 stay NaN.
            FormulaData AA11 = IF(DALDARA == 21 & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF(DALDARA == 21 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 22 uses the same three-zone test against the Tenkan/Kijun pair (MnTK..MxTK).
            FormulaData AA13 = IF(DALDARA == 22 & CLOSE < MnTK & Closeup,STOCK,double.NaN);
            // The zone boundaries work as in mode 21: a close equal to MnTK counts as middle and
            // one equal to MxTK counts as upper. With Tenkan 100 and Kijun 104, a close of 99 is
            // lower, 100 is middle and 104 is upper.
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA14 = IF(DALDARA == 22 & CLOSE < MnTK & CloseDn,STOCK,double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA15 = IF(DALDARA == 22 & CLOSE >= MxTK & Closeup,STOCK,double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 22 & CLOSE >= MxTK & CloseDn,STOCK,double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun, MnTK equals MxTK and the middle zone is empty, so every
            // bar in mode 22 falls in AA13 through AA16.
            FormulaData AA17 = IF(DALDARA == 22 & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF(DALDARA == 22 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Turns off the text display for all eighteen coloured series; their bar attributes
            // set above are left unchanged.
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
            // The package holds 39 series in this order: band lines, Ichimoku-style lines, their
            // fills, the three averages, their fills, then AA1 to AA18. The BO/BC pairs, Min/Max
            // pairs, CP2 codes and band edges such as PLmn are not placed in it.
            return new FormulaPackage(new FormulaData[] {MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,FL1,FL3,FL5,FL6,FL11,FL13,fastma,DD,slowma,fillrng1,fillrng2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18}, "");
        }

        /// <summary>
        /// LongName returns the label "Clouds", and Description below returns an empty string.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }

        public override string Description { get { return ""; } }
    }
}
