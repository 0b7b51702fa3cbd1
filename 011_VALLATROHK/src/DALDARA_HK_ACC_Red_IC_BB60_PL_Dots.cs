/*
 * Builds a chart overlay from bar data in a single Run call. It draws a band around a lagged
 * typical-price average, Ichimoku-style lines with shaded regions, and a fill between two short
 * lagged averages. It also builds twenty bar-colouring series, and a DALDARA setting picks which
 * of their rule sets applies. The constructor registers seven parameters, and Run then reads the
 * settings from public fields. Run returns every drawn series and fill in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_ACC_Red_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these seven fields as its settings. Each matches an AddParam name in the
        /// constructor apart from letter case, for example PZ1 for "Pz1".
        /// </summary>
        public double BBN;	
        public double PZ1;	
        public double PZ2;	
        public double TENKANPERIOD;	
        public double KIJUNPERIOD;	
        public double CHIKOU_PLT;	
        public double DALDARA;	
        /// <summary>
        /// Registers one parameter per field, each with its name and three numeric strings. For
        /// DALDARA, the 0 and 3 line up with the no-colour setting and with the highest rule set
        /// that Run tests.
        /// </summary>
        public DALDARA_HK_ACC_Red_IC_BB60_PL_Dots() : base()
        {
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Default);
        }
		
        /// <summary>
        /// Each statement reads only series built above it. A moved line must stay below everything
        /// it uses.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // MID averages the typical price (H + L + C) / 3 over BBN bars and lags it one bar, so
            // the current bar does not move its own centre line.
            FormulaData MID = REF(MA((H + L + C) / 3 ,BBN),1);
            MID.Name = "MID";MID.SetAttrs(@"Width3,ColorBlue");
            // The band offsets use STDP of CLOSE over BBN bars, taken without the one-bar lag that
            // MID has. Example: MID 100 with STDP at 2, PZ1 1 and PZ2 2 gives HL 102, LL 98, HL2
            // 104 and LL2 96.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";HL.SetAttrs(@"Width2,ColorBlack");;
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";LL.SetAttrs(@"Width2,ColorBlack");;
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";HL2.SetAttrs(@"Width2,ColorBlack");;
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";LL2.SetAttrs(@"Width2,ColorBlack");;
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // periods. Example: a 9-bar high of 110 and low of 90 give a Tenkan of 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";Tenkan.SetAttrs(@"ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";Kijun.SetAttrs(@"ColorMagenta");
            // With Chikou_Plt at 0 the whole series is NaN. Any other value gives the close under
            // a negative REF offset of KijunPeriod, the opposite direction from the lags used
            // elsewhere.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN , REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";Chikou.SetAttrs(@"ColorBlack");
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // Both spans are lagged KijunPeriod bars. SenkouB takes the high-low midpoint over
            // twice that period, which is 52 bars with the default of 26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";SenkouA.SetAttrs(@"colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";SenkouB.SetAttrs(@"Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // Y1 shades only where both Tenkan and Kijun sit above both spans, and R1 only where
            // both sit below. Bars where the lines are inside or straddle the spans get neither.
            FormulaData Y1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);Y1.SetAttrs(@"Brush#307FFF00");
            FormulaData R1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);R1.SetAttrs(@"Brush#30F4A460");
            // BL1 and BR1 use opposite strict comparisons, so neither fills on a bar where SenkouA
            // equals SenkouB. BL_TK and BR_TK follow the same rule for Tenkan and Kijun.
            FormulaData BL1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);BL1.SetAttrs(@"Brush#300000FF");
            FormulaData BR1 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);BR1.SetAttrs(@"Brush#30FF0000");
            FormulaData BL_TK = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);BL_TK.SetAttrs(@"Brush#3500FFFF");
            FormulaData BR_TK = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);BR_TK.SetAttrs(@"Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar average of the typical price, lagged one bar. DD1 lags it one bar
            // more, and PLmx/PLmn bound those two values for the DALDARA 2 rules.
            FormulaData DD = REF(MA((H + L + C) / 3 ,3),1);
            DD.Name = "DD";DD.SetAttrs(@"Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD,1);
            DD1.Name = "DD1";DD1.SetAttrs(@"Width2,ColorDarkGreen");;
            // WD is the same lagged typical-price average as DD but over 15 bars instead of 3. It
            // is returned for drawing, but no colouring rule reads it.
            FormulaData WD = REF(MA((H + L + C) / 3 ,15),1);
            WD.Name = "WD";WD.SetAttrs(@"Width3,ColorRed");;
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Z1 fills between DD and DD1 when DD is higher, and GV1 when it is lower. Equal
            // values leave the gap unfilled.
            FormulaData Z1 = FILLRGN(DD > DD1, DD, DD1);Z1.SetAttrs(@"Brush#5000FF00");
            FormulaData GV1 = FILLRGN(DD < DD1, DD, DD1);GV1.SetAttrs(@"Brush#80008000");;
            // OST subtracts the 34-bar average of the median price (H + L) / 2 from its 5-bar
            // average, then subtracts a 5-bar average of that difference. Example: averages of 105
            // and 100 give 5. If the last five differences average 3, OST is 2 and Con1 holds.
            FormulaData OST = MA((H + L)/2,5) - MA((H + L)/2,34) - MA(MA((H + L)/2,5) - MA((H + L)/2,34),5);
            OST.Name = "OST";
            // Con1 uses >=, so an OST of exactly 0 counts as bull. Con1 and Con2 together cover
            // every bar with a numeric OST.
            FormulaData Con1 = OST>= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = OST< 0;
            Con2.Name = "Con2";
            // When OST is unchanged from the previous bar, both Con3 and Con4 are false. That bar
            // then falls in no Bull/Bear state and gets no colour under DALDARA 1.
            FormulaData Con3 = OST>REF(OST,1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST<REF(OST,1);
            Con4.Name = "Con4";
            // Each state series is 1 where its pair of conditions holds and NaN elsewhere, so at
            // most one of the four is 1 on any bar. The AA tests compare against 1 because NaN
            // never equals it.
            FormulaData BullRise = IF(Con1 &  Con3,1,double.NaN);
            BullRise.Name = "BullRise";BullRise.SetAttrs(@"partline,Width2,ColorLime");
            FormulaData BullFall = IF(Con1 &  Con4,1,double.NaN);
            BullFall.Name = "BullFall";BullFall.SetAttrs(@"partline,Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 &  Con4,1,double.NaN);
            BearFall.Name = "BearFall";BearFall.SetAttrs(@"partline,Width2,ColorDarkRed");
            FormulaData BearRise = IF(Con2 &  Con3,1,double.NaN);
            BearRise.Name = "BearRise";BearRise.SetAttrs(@"partline,Width2,ColorRed");
            // Closeup uses >=, so an unchanged close counts as up. This makes Closeup and CloseDn
            // exclusive, and wherever both closes are numeric exactly one of them holds.
            FormulaData Closeup = CLOSE>=REF(CLOSE,1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE<REF(CLOSE,1);
            CloseDn.Name = "CloseDn";
            // DALDARA chooses the rule set. 1 colours by OST state, 2 by close against the DD/DD1
            // pair, and 3 by close against Tenkan/Kijun. With DALDARA 0 no bar is coloured.
            FormulaData AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup,STOCK,double.NaN);
            AA1.Name = "AA1";AA1.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA2 = IF(DALDARA == 1 & BullFall == 1 & CloseDn,STOCK,double.NaN);
            AA2.Name = "AA2";AA2.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA3 = IF(DALDARA == 1 & BullRise == 1 & Closeup,STOCK,double.NaN);
            AA3.Name = "AA3";AA3.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORLime");
            FormulaData AA4 = IF(DALDARA == 1 & BullRise == 1 & CloseDn,STOCK,double.NaN);
            AA4.Name = "AA4";AA4.SetAttrs(@"width2,MONOSTOCK,BRUSHLime,COLORLime");
            FormulaData AA5 = IF(DALDARA == 1 & BearFall == 1 & Closeup,STOCK,double.NaN);
            AA5.Name = "AA5";AA5.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA6 = IF(DALDARA == 1 & BearFall == 1 & CloseDn,STOCK,double.NaN);
            AA6.Name = "AA6";AA6.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA7 = IF(DALDARA == 1 & BearRise == 1 & Closeup,STOCK,double.NaN);
            AA7.Name = "AA7";AA7.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA8 = IF(DALDARA == 1 & BearRise == 1 & CloseDn,STOCK,double.NaN);
            AA8.Name = "AA8";AA8.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
            // In DALDARA 2 and DALDARA 3 the white-body variant marks an up close and the filled variant a
            // down close within the same zone colour.
            FormulaData AA9 = IF(DALDARA == 2 & CLOSE<PLmn & Closeup,STOCK,double.NaN);
            AA9.Name = "AA9";AA9.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA10 = IF(DALDARA == 2 & CLOSE<PLmn & CloseDn,STOCK,double.NaN);
            AA10.Name = "AA10";AA10.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA11 = IF(DALDARA == 2 & CLOSE>=PLmx & Closeup,STOCK,double.NaN);
            AA11.Name = "AA11";AA11.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(DALDARA == 2 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN);
            AA12.Name = "AA12";AA12.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA13 = IF(DALDARA == 2 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN);
            AA13.Name = "AA13";AA13.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF(DALDARA == 2 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN);
            AA14.Name = "AA14";AA14.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 3 splits the close the same way against MnTK and MxTK. Whenever Tenkan
            // equals Kijun, only the red and blue variants can occur.
            FormulaData AA15 = IF(DALDARA == 3 & CLOSE<MnTK & Closeup,STOCK,double.NaN);
            AA15.Name = "AA15";AA15.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA16 = IF(DALDARA == 3 & CLOSE<MnTK & CloseDn,STOCK,double.NaN);
            AA16.Name = "AA16";AA16.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA17 = IF(DALDARA == 3 & CLOSE>=MxTK & Closeup,STOCK,double.NaN);
            AA17.Name = "AA17";AA17.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA18 = IF(DALDARA == 3 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);
            AA18.Name = "AA18";AA18.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA19 = IF(DALDARA == 3 & CLOSE>= MnTK & CLOSE < MxTK & Closeup,STOCK,double.NaN);
            AA19.Name = "AA19";AA19.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA20 = IF(DALDARA == 3 & CLOSE>= MnTK & CLOSE < MxTK & CloseDn,STOCK,double.NaN);
            AA20.Name = "AA20";AA20.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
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
            // Series built only as inputs, such as OST, the Con flags and the BullRise family, are
            // not part of the returned package.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Y1, R1, BL1, BR1, BL_TK, BR_TK, DD, DD1, WD, Z1, GV1, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");
        }
        /// <summary>
        /// LongName returns the fixed label "Clouds" and Description returns an empty string.
        /// Neither reads the parameters.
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
