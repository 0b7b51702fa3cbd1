/*
 * Builds one price overlay from three indicator groups and a selectable bar colouring. A channel
 * comes from the highs and lows of the previous PER bars. Ichimoku-style lines and clouds come
 * from the Tenkan and Kijun windows, and two Butterworth-filtered averages of the open-close
 * midpoint are shaded against each other. DALDARA then picks which of these lines or bands each
 * close is measured against, and only the matching group of colour series draws bars. Run computes
 * every series in one pass and returns them together in a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{

    [UserCategory("HK")]
    public class DALDARA_HK_3_10_Buttered_MAs_Donchain_Channel_IC : FormulaBase
    {
        /// <summary>
        /// Each public field has the same name, in capitals, as a parameter the constructor
        /// registers, and Run reads them as its periods, offsets and mode switches.
        /// </summary>
        public double PER;
        public double TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT;
        public double N1;
        public double N2;
        public double LB;
        /// <summary>
        /// Mode switch for bar colouring. Any value other than 1 to 5 fails every DALDARA test
        /// below and leaves all coloured series NaN.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_3_10_Buttered_MAs_Donchain_Channel_IC()
        {
            base.AddParam("Per", "60", "0", "100", "", FormulaParamType.General);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.General);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.General);
            // Chikou_Plt is an on/off flag: Run only checks whether it equals 0.
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.General);
            base.AddParam("N1", "3", "0", "100", "", FormulaParamType.General);
            base.AddParam("N2", "10", "0", "100", "", FormulaParamType.General);
            base.AddParam("LB", "1", "0", "100", "", FormulaParamType.General);
            base.AddParam("DALDARA", "3", "0", "5", "", FormulaParamType.General);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // REF(...,1) shifts the inputs back one bar, so the PER-bar channel leaves out the
            // current bar and a new high or low can close outside it. HH and LL are the outer
            // edges, and HL and LH are the inner ones.
            var HH = HHV(REF(HIGH, 1), PER); HH.Name = "hh"; HH.SetAttrs("Width2,ColorBlack");
            var HL = HHV(REF(LOW, 1), PER); HL.Name = "hl"; HL.SetAttrs("Width2,ColorBlack");
            var LH = LLV(REF(HIGH, 1), PER); LH.Name = "lh"; LH.SetAttrs("Width2,ColorBlack");
            var LL = LLV(REF(LOW, 1), PER); LL.Name = "ll"; LL.SetAttrs("Width2,ColorBlack");
            // Height is the gap between the highest low and the lowest high, and DCA2 sits halfway
            // between them. With HL 110 and LH 90, Height is 20 and DCA2 is 100. Height is not
            // returned, and it goes negative when HL falls below LH.
            var Height = HL - LH; Height.Name = "Height";
            var DCA2 = LH + Height * 0.5; DCA2.Name = "DCA2"; DCA2.SetAttrs("Width2,ColorBlue");
            // A condition of 1 keeps the fill on for every bar. It shades the zone between the two
            // upper lines here and between the two lower lines on the next line.
            var F4 = FILLRGN(1, HH, HL); F4.SetAttrs("ExtendLR,Brush#20FF0000");
            var F5 = FILLRGN(1, LH, LL); F5.SetAttrs("ExtendLR,Brush#2098FB98");
            SETTEXTVISIBLE(HH, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LH, false); SETTEXTVISIBLE(DCA2, false);



            // Each line is the midpoint of the highest high and lowest low over its own window, 9
            // and 26 bars with the defaults.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT 0 every value is NaN, which hides the line. Any other value plots
            // the close with a negative offset of KIJUNPERIOD, the opposite direction to the
            // positive lookbacks used elsewhere.
            var Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // Both spans are shifted by KIJUNPERIOD. SenkouB uses a window twice as long, 52 bars
            // with the default Kijun of 26.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            var SenkouB = REF((HHV(H, KIJUNPERIOD * 2) + LLV(L, KIJUNPERIOD * 2)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // The two fills have opposite conditions, so each side of the cloud gets its own
            // colour. Where the spans are equal, neither condition holds and nothing is shaded.
            // The Tenkan/Kijun fills below follow the same scheme.
            var CloudSenkouA = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); CloudSenkouA.SetAttrs("Brush#350000FF");
            var CloudSenkouB = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); CloudSenkouB.SetAttrs("Brush#35FF0000");

            var CloudTenkanKijun = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); CloudTenkanKijun.SetAttrs("Brush#3500FFFF");
            var CloudKijunTenkan = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); CloudKijunTenkan.SetAttrs("Brush#35FF00FF");
            // MnTK and MxTK are not plotted. They are only the lower and upper bounds for the DALDARA
            // 4 bar colouring.
            var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";

            // MnSAB and MxSAB are the cloud bounds for the DALDARA 5 bar colouring.
            var MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false); SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);
            

            // A1 filters the bar's open-close midpoint with period N1 and A2 with period N2. Both
            // are shifted back LB bars, so with LB 1 each bar compares its close against the
            // previous bar's filtered values.
            var A1 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,N1),LB); A1.Name="A1"; A1.SetAttrs("width2,ColorBlue");
            var A2 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,N2),LB); A2.Name="A2"; A2.SetAttrs("width2,ColorRed");
            // Mn and Mx bound the A1/A2 band used when DALDARA is 3.
            var Mn = MIN(A1,A2); Mn.Name = "Mn";
            var Mx = MAX(A1,A2); Mx.Name = "Mx";
            var F_1 = FILLRGN((A1>A2),A1,A2);
            F_1.SetAttrs("Brush#650000FF");
            var F_2 = FILLRGN((A1<A2),A1,A2);
            F_2.SetAttrs("Brush#65FF0000");
            SETTEXTVISIBLE(A1,false); SETTEXTVISIBLE(A2,false);
            
            

            // Closeup counts an unchanged close as up. So Closeup and CloseDn split the bars
            // between a white body and a filled body, except bars with no previous close.
            var Closeup = (CLOSE >= REF(CLOSE,1)); Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < REF(CLOSE,1)); CloseDn.Name = "CloseDn";
            // DALDARA selects the reference line for bar colouring: 1 uses A1, 2 uses A2, 3 uses the
            // A1/A2 band, 4 uses Tenkan/Kijun and 5 uses the cloud. Every series outside the
            // chosen group is NaN, so only one group draws, and DALDARA 0 draws none. Up closes get a
            // white body and down closes a filled one. Dark red means below the reference and blue
            // means at or above it.
            var AA1 = IF(DALDARA==1 & CLOSE<A1 & Closeup,STOCK,double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Each series returns STOCK, the bar itself, only when its mode, side and direction
            // all match, and NaN otherwise. In modes 1 and 2 the four tests cover every case, so
            // each bar gets one colour, and a close equal to the line counts as above.
            var AA2 = IF(DALDARA==1 & CLOSE<A1 & CloseDn,STOCK,double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA3 = IF(DALDARA==1 & CLOSE>=A1 & Closeup,STOCK,double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA==1 & CLOSE>=A1 & CloseDn,STOCK,double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var AA5 = IF(DALDARA==2 & CLOSE<A2 & Closeup,STOCK,double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA6 = IF(DALDARA==2 & CLOSE<A2 & CloseDn,STOCK,double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA7 = IF(DALDARA==2 & CLOSE>=A2 & Closeup,STOCK,double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA==2 & CLOSE>=A2 & CloseDn,STOCK,double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on Mn, below Mx, is gold. A close equal to the upper bound is
            // coloured blue, and gold is for closes inside the band or on Mn.
            var AA9 = IF(DALDARA==3 & CLOSE<Mn & Closeup,STOCK,double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA10 = IF(DALDARA==3 & CLOSE<Mn & CloseDn,STOCK,double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA11 = IF(DALDARA==3 & CLOSE>=Mx & Closeup,STOCK,double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA12 = IF(DALDARA==3 & CLOSE>=Mx & CloseDn,STOCK,double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Example with Mn 100 and Mx 105: a close of 102 after 101 matches AA13 (white body,
            // gold outline), while a close of 95 after 98 matches AA10 (dark red, filled).
            var AA13 = IF(DALDARA==3 & CLOSE>=Mn & CLOSE<Mx & Closeup,STOCK,double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA14 = IF(DALDARA==3 & CLOSE>=Mn & CLOSE<Mx & CloseDn,STOCK,double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Modes 4 and 5 reuse the three-zone scheme of mode 3 with the Tenkan/Kijun bounds and
            // the cloud bounds. When Tenkan equals Kijun, MnTK equals MxTK and the gold tests
            // can't both hold, so each bar is either dark red or blue.
            var AA15 = IF(DALDARA==4 & CLOSE<MnTK & Closeup,STOCK,double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA16 = IF(DALDARA==4 & CLOSE<MnTK & CloseDn,STOCK,double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA17 = IF(DALDARA==4 & CLOSE>=MxTK & Closeup,STOCK,double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA18 = IF(DALDARA==4 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA19 = IF(DALDARA==4 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA20 = IF(DALDARA==4 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // The cloud bounds come from the KIJUNPERIOD-shifted spans, so mode 5 compares the
            // current close with span values built on earlier bars.
            var AA21 = IF(DALDARA==5 & CLOSE<MnSAB & Closeup,STOCK,double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA22 = IF(DALDARA==5 & CLOSE<MnSAB & CloseDn,STOCK,double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA23 = IF(DALDARA==5 & CLOSE>=MxSAB & Closeup,STOCK,double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA24 = IF(DALDARA==5 & CLOSE>=MxSAB & CloseDn,STOCK,double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA25 = IF(DALDARA==5 & CLOSE>=MnSAB & CLOSE<MxSAB & Closeup,STOCK,double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA26 = IF(DALDARA==5 & CLOSE>=MnSAB & CLOSE<MxSAB & CloseDn,STOCK,double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            

            // Hides the value labels of every colour series, as was done earlier for the lines.
            SETTEXTVISIBLE(AA1, false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);
            SETTEXTVISIBLE(AA5, false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);
            SETTEXTVISIBLE(AA9, false);SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);
            SETTEXTVISIBLE(AA15, false);SETTEXTVISIBLE(AA16,false);SETTEXTVISIBLE(AA17,false);SETTEXTVISIBLE(AA18,false);SETTEXTVISIBLE(AA19,false);SETTEXTVISIBLE(AA20,false);
            SETTEXTVISIBLE(AA21, false);SETTEXTVISIBLE(AA22,false);SETTEXTVISIBLE(AA23,false);SETTEXTVISIBLE(AA24,false);SETTEXTVISIBLE(AA25,false);SETTEXTVISIBLE(AA26,false);
            
            // Only these series are returned, in this order. Height, Mn, Mx and the Tenkan/Kijun
            // and cloud bounds only feed the conditions above.
            FormulaData[] allPlots = { HH, HL, LH, LL, DCA2, F4, F5,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB, CloudSenkouA, CloudSenkouB, CloudTenkanKijun, CloudKijunTenkan, 
                A1, A2, F_1, F_2, 
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26};

            return new FormulaPackage(allPlots, "");
        }
        /// <summary>
        /// LongName and Description are fixed strings, and Description is empty.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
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
