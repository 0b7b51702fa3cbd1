/*
 * Draws a chart overlay from one data provider: a band around a lagged typical-price average,
 * Tenkan/Kijun/Senkou lines with shaded regions, a short pivot pair, and bar colouring driven by
 * KST momentum or by price ranges. Run assigns DataProvider first, because the price series and
 * builders that follow read from it. The numeric fields are read inside Run, and DALDARA chooses
 * which of three colouring rule sets yields bars that are not NaN. All the lines, fills and bar
 * series are returned together in one package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
#nullable enable
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Pring_KST_10_13_15_20_w_IC_BB60_PL_Dots : FormulaBase
    {
        public double N1;		//0
        public double N2;		//0
        public double N3;		//0
        public double TYPE1;		//0
        public double BBN;		//0
        public double PZ1;		//0
        public double PZ2;		//0
        /// <summary>
        /// KIJUNPERIOD is a high/low window, and it also sets how far Chikou and both Senkou lines
        /// are shifted; twice its value is the Senkou B window.
        /// </summary>
        public double TENKANPERIOD;		//0
        public double KIJUNPERIOD;		//0
        /// <summary>
        /// Only an exact 0 turns Chikou into NaN on every bar; any other value plots the shifted
        /// close.
        /// </summary>
        public double CHIKOU_PLT;		//0
        public double DALDARA;		//0
        
        public DALDARA_HK_Pring_KST_10_13_15_20_w_IC_BB60_PL_Dots()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.Double);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.Double);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Double);
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA picks the bar colouring: 1 is KST state, 2 is the pivot band and 3 is
            // Tenkan/Kijun. It is compared exactly, so 0 or any non-integer value paints no bars.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);	
         }

        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; } }

        public override FormulaPackage Run(IDataProvider DP)
        {
		    // This must come before everything else, since H, L, C, CLOSE and STOCK below are
		    // taken from the provider set here.
		    DataProvider = DP;
		    // MID at bar t is the BBN-bar average of (H+L+C)/3 as it stood on the previous bar;
		    // with BBN 60 it averages bars t-60 to t-1, so the current bar never enters it.
		    FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
		    MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
		    // The bands offset MID by PZ1 or PZ2 population standard deviations of CLOSE over BBN
		    // bars. The deviation is not lagged, so it includes the current close. With PZ1 1 and
		    // PZ2 2, HL2 sits twice as far from MID as HL.
		    FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
		    HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
		    FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
		    LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
		    FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
		    HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
		    FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
		    LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
		    SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);
		    // Tenkan and Kijun are midpoints of the highest high and lowest low in their windows;
		    // a 9-bar high of 110 and low of 90 give Tenkan 100.
		    FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
		    Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
		    FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
		    Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
		    // A negative REF offset reads a later close, so with KijunPeriod 26 Chikou at bar t
		    // shows the close of bar t+26.
		    FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -(KIJUNPERIOD)));
		    Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
		    // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; they bound
		    // the scheme 3 tests and the BkTK/RdTK fills.
		    FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun }); MnTK.Name = "MnTK";
		    FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun }); MxTK.Name = "MxTK";
		    FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
		    FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
		    // Both Senkou lines take values from KIJUNPERIOD bars earlier; with KijunPeriod 26,
		    // Senkou B is the midpoint of a 52-bar range as it stood 26 bars back.
		    FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
		    SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
		    FormulaData SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
		    SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
		    FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB }); MnSAB.Name = "MnSAB";
		    FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB }); MxSAB.Name = "MxSAB";
		    FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
		    FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
		    // BkTK shades only where the whole Tenkan/Kijun range sits above the cloud top, and
		    // RdTK only where it sits wholly below the cloud bottom; bars where they overlap get
		    // neither.
		    FormulaData BkTK = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
		    BkTK.SetAttrs("Brush#307FFF00");
		    FormulaData RdTK = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
		    RdTK.SetAttrs("Brush#30F4A460");
		    // The cloud fills and the Tenkan/Kijun fills pass the two lines in the same order for
		    // both colours and switch colour by the condition alone, so bars where the lines are
		    // equal get no fill.
		    FormulaData BkKmo = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
		    BkKmo.SetAttrs("Brush#300000FF");
		    FormulaData RdKmo = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
		    RdKmo.SetAttrs("Brush#30FF0000");
		    FormulaData BkHam = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
		    BkHam.SetAttrs("Brush#3500FFFF");
		    FormulaData RdHam = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
		    RdHam.SetAttrs("Brush#30FF00FF");
		    SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false); SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);
		    // DD at bar t averages typical price over bars t-3 to t-1, and DD1 is DD one bar back
		    // (bars t-4 to t-2); WD follows the same lag over 15 bars.
		    FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
		    DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
		    FormulaData DD1 = REF(DD, 1);
		    DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
		    FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
		    WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
		    // PLmx and PLmn order DD and DD1 on each bar so the scheme 2 tests can compare the
		    // close against one range.
		    FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 }); PLmx.Name = "PLmx";
		    FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 }); PLmn.Name = "PLmn";
		    SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);
		    // PLT shades when DD is above DD1 and PLD when it is below; equal values get no fill.
		    FormulaData PLT = FILLRGN((DD > DD1), DD, DD1);
		    PLT.SetAttrs("Brush#5000FF00");
		    FormulaData PLD = FILLRGN((DD < DD1), DD, DD1);
		    PLD.SetAttrs("Brush#80008000");
		    // The EMAs of ROR over 10, 13, 15 and 20 bars are weighted 1 to 4, and the weights add
		    // up to 10, so the division gives a weighted mean; smoothed values 2, 1, 0 and -1 give
		    // (2+2+0-4)/10 = 0.
		    FormulaData KST = (EMA(ROR(C, 10), 10) * 1 + EMA(ROR(C, 13), 13) * 2 + EMA(ROR(C, 15), 15) * 3 + EMA(ROR(C, 20), 20) * 4) / 10;
		    // KST's sign (Con1/Con2) and its change from the previous bar (Con3/Con4) give four
		    // states. A bar whose KST equals the previous value meets neither Con3 nor Con4, so
		    // scheme 1 paints nothing there. Each state is split again by whether the close is at
		    // or above the previous close, and Closeup takes the tie. In each pair, the up-close
		    // bar has a white brush and the down-close bar a solid brush in the state colour.
		    KST.Name = "KST"; FormulaData Con1 = KST >= 0; Con1.Name = "Con1"; FormulaData Con2 = KST < 0; Con2.Name = "Con2"; FormulaData Con3 = KST > REF(KST, 1); Con3.Name = "Con3"; FormulaData Con4 = KST < REF(KST, 1); Con4.Name = "Con4"; FormulaData BullRise = IF((Con1 & Con3), 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs(" Width2,ColorLime"); FormulaData BullFall = IF((Con1 & Con4), 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs(" Width2,ColorGreen"); FormulaData BearFall = IF((Con2 & Con4), 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs(" Width2,ColorRed"); FormulaData BearRise = IF((Con2 & Con3), 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs(" Width2,ColorDarkRed"); FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup"; FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn"; FormulaData AA1 = IF((DALDARA == 1) & BullFall == 1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen"); FormulaData AA2 = IF((DALDARA == 1) & BullFall == 1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen"); FormulaData AA3 = IF((DALDARA == 1) & BullRise == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime"); FormulaData AA4 = IF((DALDARA == 1) & BullRise == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime"); FormulaData AA5 = IF((DALDARA == 1) & BearFall == 1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); FormulaData AA6 = IF((DALDARA == 1) & BearFall == 1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); FormulaData AA7 = IF((DALDARA == 1) & BearRise == 1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); FormulaData AA8 = IF((DALDARA == 1) & BearRise == 1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		    // Under scheme 2, a close exactly on PLmn, below PLmx, is gold. A close equal to
		    // PLmx is painted blue.
		    FormulaData AA9 = IF((DALDARA == 2) & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); FormulaData AA10 = IF((DALDARA == 2) & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		    // The red, blue and gold tests do not overlap, and together they cover every ordering
		    // of CLOSE against PLmn and PLmx, because PLmn is never above PLmx.
		    FormulaData AA11 = IF((DALDARA == 2) & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); FormulaData AA12 = IF((DALDARA == 2) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		    FormulaData AA13 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); FormulaData AA14 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		    // Scheme 3 keeps the same rules against the Tenkan/Kijun range. A close exactly on
		    // MnTK, below MxTK, is gold.
		    FormulaData AA15 = IF((DALDARA == 3) & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); FormulaData AA16 = IF((DALDARA == 3) & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		    // When Tenkan equals Kijun, a close on that value is blue, because the gold test also
		    // needs CLOSE below MxTK.
		    FormulaData AA17 = IF((DALDARA == 3) & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); FormulaData AA18 = IF((DALDARA == 3) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		    // Each AA series checks DALDARA, so on any bar only the series of the selected scheme
		    // can hold a value, and Closeup/CloseDn split each case once more.
		    FormulaData AA19 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); FormulaData AA20 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false); SETTEXTVISIBLE(AA19, false); SETTEXTVISIBLE(AA20, false);
		    // KST, the Con flags and the min/max helpers only feed the conditions; they are not in
		    // the returned package.
		    return new FormulaPackage(new FormulaData[]      {MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,BkTK,RdTK,BkKmo,RdKmo,BkHam,RdHam,DD,DD1,WD,PLT,PLD,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20}, "");
			}

	}
}
