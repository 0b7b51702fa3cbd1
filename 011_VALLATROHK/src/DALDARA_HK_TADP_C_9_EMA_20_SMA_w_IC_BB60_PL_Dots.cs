/*
 * Computes one chart overlay in a single Run pass, starting from the bar data the caller passes
 * in. It builds lagged typical-price bands, Ichimoku-style Tenkan/Kijun/Senkou lines with shaded
 * fills, and a short lagged typical-price ribbon. It then classifies each bar by how the close
 * sits against a 9-bar EMA and a 20-bar simple average. The DALDARA setting picks which of these
 * drives the bar colouring. Every colouring series holds the bar where its condition holds and NaN
 * elsewhere, so within a mode each bar matches at most one style.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// This study draws BBN-period bands around a lagged typical price average, a Tenkan/Kijun
    /// cloud with shaded zones and a short ribbon. Price bars are coloured according to the DALDARA
    /// mode.
    /// </summary>
    [UserCategoryAttribute("HK")] public class DALDARA_HK_TADP_C_9_EMA_20_SMA_w_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase {
        /// <summary>
        /// Multiplier on the population standard deviation of closes for the inner band pair HL/LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair HL2/LL2. Its allowed range overlaps PZ1's (1.8–4 against
        /// 0.8–3), so the "outer" pair can lie inside the inner one.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Zero blanks the Chikou line; any other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode: 1 uses the sign of the EMA/MA state, 2 uses each state's own colour, 3
        /// uses the lagged ribbon and 4 uses the Tenkan/Kijun pair.
        /// </summary>
        public double DALDARA;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Window length for both the band midline average and the standard deviation.
        /// </summary>
        public double BBN;

        public DALDARA_HK_TADP_C_9_EMA_20_SMA_w_IC_BB60_PL_Dots() {
            // Each parameter is given with its default, minimum and maximum. DALDARA selects the bar
            // colouring mode, and 0 leaves price bars uncoloured because every branch below
            // requires DALDARA of 1 to 4.
            base.AddParam("BBN", "60", "10", "100", string.Empty);
            base.AddParam("Pz1", "1", ".8", "3", string.Empty);
            base.AddParam("Pz2", "2", "1.8", "4", string.Empty);
            base.AddParam("TenkanPeriod", "9", "0", "100", string.Empty);
            base.AddParam("KijunPeriod", "26", "0", "100", string.Empty);
            base.AddParam("Chikou_Plt", "0", "0", "1", string.Empty);
            base.AddParam("DALDARA", "1", "0", "4", string.Empty);
        }

        /// <summary>
        /// Stores the data provider first, because every series helper below (H, L, C, MA, REF and
        /// so on) reads bars through it. It then builds every series in dependency order and
        /// returns the drawable ones.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            // The midline is the BBN-bar average of (H+L+C)/3 shifted back one bar, so bar t uses
            // bars t-BBN to t-1. The deviation below is not shifted and includes bar t.
            var mid=REF(MA((H+L+C)/3.0, BBN), 1.0);
            mid.Name="MID";  mid.SetAttrs("Width3,ColorBlue");
            // Example: mid 100, STDP 2, PZ1 1 and PZ2 2 give HL/LL of 102/98 and HL2/LL2 of
            // 104/96.
            var HL=mid+this.PZ1*STDP(CLOSE, BBN);
            HL.Name="HL";  HL.SetAttrs("Width2,ColorBlack");
            var LL=mid-this.PZ1*STDP(CLOSE, BBN);
            LL.Name="LL";  LL.SetAttrs("Width2,ColorBlack");
            var HL2=mid+this.PZ2*STDP(CLOSE, BBN);
            HL2.Name="HL2";  HL2.SetAttrs("Width2,ColorBlack");
            var LL2=mid-this.PZ2*STDP(CLOSE, BBN);
            LL2.Name="LL2";  LL2.SetAttrs("Width2,ColorBlack");
           this.SETTEXTVISIBLE(mid, false);
           this.SETTEXTVISIBLE(HL, false);
           this.SETTEXTVISIBLE(LL, false);
           this.SETTEXTVISIBLE(HL2, false);
           this.SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. For example, a
            // highest high of 110 and a lowest low of 100 give 105. Kijun uses the same rule over
            // KIJUNPERIOD.
            var tenkansen=(HHV(H, TENKANPERIOD)+LLV(L, TENKANPERIOD))/2.0;
            tenkansen.Name="Tenkan";   tenkansen.SetAttrs("ColorCyan");
            var kijunsen=(HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/2.0;
            kijunsen.Name="Kijun";   kijunsen.SetAttrs("ColorMagenta");
            // The negative offset makes REF read the close KIJUNPERIOD bars later. The line
            // therefore shows future closes against earlier bars.
            var chikou=IF(CHIKOU_PLT==0.0, double.NaN, REF(C, -KIJUNPERIOD));
            chikou.Name="Chikou";   chikou.SetAttrs("ColorBlack");
            // The lower and upper of Tenkan and Kijun drive both the cloud-relative fills and the
            // mode 4 zones.
            var lntk=MIN(new[] {tenkansen, kijunsen});
            lntk.Name="MnTK";
            var lxtk=MAX(new[] {tenkansen, kijunsen});
            lxtk.Name="MxTK";
            (tenkansen>=kijunsen).Name="BLTK";
            (tenkansen<kijunsen).Name="BRTK";
            // A positive offset draws each Senkou value KIJUNPERIOD bars after the bar it was
            // computed on. Span B's window is twice KIJUNPERIOD, which is 52 with the defaults.
            var senkouspanA=REF((tenkansen+kijunsen)/2.0, KIJUNPERIOD);
            senkouspanA.Name="SenkouA";  senkouspanA.SetAttrs("colorBlue");
            var senkouspanB=REF((HHV(H, 2.0*KIJUNPERIOD)+LLV(L, 2.0*KIJUNPERIOD))/2.0, KIJUNPERIOD);
            senkouspanB.Name="SenkouB"; senkouspanB.SetAttrs("Colorred");
            var lnsab=MIN(new[] {senkouspanA, senkouspanB});
            lnsab.Name="MnSAB";
            var lxsab=MAX(new[] {senkouspanA, senkouspanB});
            lxsab.Name="MxSAB";
            (senkouspanA>=senkouspanB).Name="BLSAB";
            (senkouspanA<senkouspanB).Name="BRSAB";
            // FILLRGN shades between its two series only on bars where its condition holds. This
            // one shades when both Tenkan and Kijun sit above the whole cloud, and the next shades
            // when both sit below it.
            var tkupcl=FILLRGN(lntk>lxsab, lntk, lxsab);  tkupcl.SetAttrs("Brush#307FFF00");
            var tkdpcl=FILLRGN(lxtk<lnsab, lxtk, lnsab);  tkdpcl.SetAttrs("Brush#30F4A460");
            // Both fills span Senkou A to B and differ only in which span is on top. On bars where
            // A equals B, neither fill shows.
            var susc=FILLRGN(senkouspanA>senkouspanB, senkouspanA, senkouspanB); susc.SetAttrs("Brush#300000FF");
            var sdsc=FILLRGN(senkouspanB>senkouspanA, senkouspanA, senkouspanB); sdsc.SetAttrs("Brush#30FF0000");
            var tkusc=FILLRGN(tenkansen>kijunsen, tenkansen, kijunsen); tkusc.SetAttrs("Brush#3500FFFF");
            var tkdsc=FILLRGN(kijunsen>tenkansen, tenkansen, kijunsen);    tkdsc.SetAttrs("Brush#30FF00FF");
            this.SETTEXTVISIBLE(tenkansen, false);
            this.SETTEXTVISIBLE(kijunsen, false);
            this.SETTEXTVISIBLE(chikou, false);
            this.SETTEXTVISIBLE(senkouspanA, false);
            this.SETTEXTVISIBLE(senkouspanB, false);
            // DD is a 3-bar typical-price average lagged one bar, and DD1 is the same lagged two
            // bars. Their max (PLmx) and min (PLmn) bound the mode 3 gold zone.
            var DD=REF(MA((H+L+C)/3.0, 3), 1);
            DD.Name="DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1=REF(DD, 1);
            DD1.Name="DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // The 15-bar lagged average is only drawn. No colouring rule reads it.
            var WD=REF(MA((H+L+C)/3.0, 15), 1);
            WD.Name="WD";
            WD.SetAttrs("Width3,ColorRed");
            var LN=MAX(new[] {DD, DD1});
            LN.Name="PLmx";
            var LK=MIN(new[] {DD, DD1});
            LK.Name="PLmn";
          this.SETTEXTVISIBLE(DD, false);
          this.SETTEXTVISIBLE(DD1, false);
          this.SETTEXTVISIBLE(WD, false);
            // Shades the ribbon by direction: one brush when DD rose over DD1, another when it
            // fell. Equal values leave that bar unshaded.
            var p1=FILLRGN(DD>DD1, DD, DD1);
            p1.SetAttrs("Brush#5000FF00");
            var p2=FILLRGN(DD<DD1, DD, DD1);
            p2.SetAttrs("Brush#80008000");
            var ema1=EMA(CLOSE, 9);    ema1.Name="ML1";
            var ma =MA(CLOSE, 20);    ma.Name="ML2";
            // Each of the six states needs three strict comparisons, and they cannot overlap. With
            // ema<ma, the close may be below both (Bear -3), between them (Rec 1) or above both
            // (Acum 2). With ema>ma, the same cases give Disp -2, Warn -1 and Bull 3. Any tie
            // leaves every state at 0.
            var RecP=IF(ema1<ma&CLOSE<ma&CLOSE>ema1, 1, 0);
            RecP.Name="RecP";
            RecP.SetAttrs("ColorLightGreen");
            var WarnP=IF(ema1>ma&CLOSE>ma&CLOSE<ema1, -1, 0);
            WarnP.Name="WarnP";
            WarnP.SetAttrs("ColorOrange");
            var AcumP=IF(ema1<ma&CLOSE>ma&CLOSE>ema1, 2, 0);
            AcumP.Name="AcumP";
            AcumP.SetAttrs("ColorGreen");
            var DispP=IF(ema1>ma&CLOSE<ma&CLOSE<ema1, -2, 0);
            DispP.Name="DispP";
            DispP.SetAttrs("ColorRed");
            var BullP=IF(ema1>ma&CLOSE>ma&CLOSE>ema1, 3, 0);
            BullP.Name="BullP";
            BullP.SetAttrs("ColorDarkGreen");
            var BearP=IF(ema1<ma&CLOSE<ma&CLOSE<ema1, -3, 0);
            BearP.Name="BearP";
            BearP.SetAttrs("ColorDarkRed");
            // At most one term is non-zero, so Total equals that state's code, or 0 on a tie.
            var TotalP=RecP+WarnP+AcumP+DispP+BullP+BearP;
            TotalP.Name="Total";
            TotalP.SetAttrs("Width2,ColorBlack");
            // An unchanged close counts as up, so closeup and closedn split every bar into exactly
            // one of the two.
            var closeup=CLOSE>=REF(CLOSE, 1);
            closeup.Name="Closeup";
            var closedn=CLOSE<REF(CLOSE, 1);
            closedn.Name="CloseDn";
            // In mode 1, Total >= 0 colours blue and Total < 0 colours red. Tie bars have Total 0
            // and so are blue. Up bars get a white body and down bars a filled one, a pattern
            // every mode repeats.
            var PartAPla=IF(DALDARA==1.0&TotalP>=0&closeup, STOCK, double.NaN);
            PartAPla.Name="AA1";
            PartAPla.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var PartCPla=IF(DALDARA==1.0&TotalP>=0&closedn, STOCK, double.NaN);
            PartCPla.Name="AA2";
            PartCPla.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var PartBPla=IF(DALDARA==1.0&TotalP<0&closeup, STOCK, double.NaN);
            PartBPla.Name="AA3";
            PartBPla.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var PartDPla=IF(DALDARA==1.0&TotalP<0&closedn, STOCK, double.NaN);
            PartDPla.Name="AA4";
            PartDPla.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // In mode 2, each state has its own colour. Tie bars match none of the twelve series,
            // so they get no coloured bar.
            var PartAPl=IF(DALDARA==2.0&RecP==1&closeup, STOCK, double.NaN);
            PartAPl.Name="AA5";
            PartAPl.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            var PartCPl=IF(DALDARA==2.0&RecP==1&closedn, STOCK, double.NaN);
            PartCPl.Name="AA6";
            PartCPl.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            var PartBPl=IF(DALDARA==2.0&WarnP==-1&closeup, STOCK, double.NaN);
            PartBPl.Name="AA7";
            PartBPl.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            var PartDPl=IF(DALDARA==2.0&WarnP==-1&closedn, STOCK, double.NaN);
            PartDPl.Name="AA8";
            PartDPl.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            var PartAP=IF(DALDARA==2.0&AcumP==2&closeup, STOCK, double.NaN);
            PartAP.Name="AA9";
            PartAP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            var PartCP=IF(DALDARA==2.0&AcumP==2&closedn, STOCK, double.NaN);
            PartCP.Name="AA10";
            PartCP.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            var PartBP=IF(DALDARA==2.0&DispP==-2&closeup, STOCK, double.NaN);
            PartBP.Name="AA11";
            PartBP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var PartDP=IF(DALDARA==2.0&DispP==-2&closedn, STOCK, double.NaN);
            PartDP.Name="AA12";
            PartDP.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var PartAPa=IF(DALDARA==2.0&BullP==3&closeup, STOCK, double.NaN);
            PartAPa.Name="AA13";
            PartAPa.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            var PartCPa=IF(DALDARA==2.0&BullP==3&closedn, STOCK, double.NaN);
            PartCPa.Name="AA14";
            PartCPa.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            var PartBPa=IF(DALDARA==2.0&BearP==-3&closeup, STOCK, double.NaN);
            PartBPa.Name="AA15";
            PartBPa.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var PartDPa=IF(DALDARA==2.0&BearP==-3&closedn, STOCK, double.NaN);
            PartDPa.Name="AA16";
            PartDPa.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // In mode 3, a close exactly on PLmn, below PLmx, is gold.
            var PartACh=IF(DALDARA==3.0&CLOSE<LK&closeup, STOCK, double.NaN);
            PartACh.Name="AA17";
            PartACh.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var PartCCh=IF(DALDARA==3.0&CLOSE<LK&closedn, STOCK, double.NaN);
            PartCCh.Name="AA18";
            PartCCh.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Example: DD 101 and DD1 99 give PLmn 99 and PLmx 101. A close of 98 is red, 99 or
            // 100 is gold, and 101 or more is blue. When DD equals DD1, no close can be gold.
            var PartACl=IF(DALDARA==3.0&CLOSE>=LN&closeup, STOCK, double.NaN);
            PartACl.Name="AA19";
            PartACl.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var PartCCl=IF(DALDARA==3.0&CLOSE>=LN&closedn, STOCK, double.NaN);
            PartCCl.Name="AA20";
            PartCCl.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The >= and < here keep the gold zone separate from the red and blue zones
            // above.
            var PartAChl=IF(DALDARA==3.0&CLOSE>=LK&CLOSE<LN&closeup, STOCK, double.NaN);
            PartAChl.Name="AA21";
            PartAChl.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var PartCChl=IF(DALDARA==3.0&CLOSE>=LK&CLOSE<LN&closedn, STOCK, double.NaN);
            PartCChl.Name="AA22";
            PartCChl.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 4 uses the lower and upper of Tenkan/Kijun in the same way. A close exactly on
            // lntk, below lxtk, is gold.
            var PartALC=IF(DALDARA==4.0&CLOSE<lntk&closeup, STOCK, double.NaN);
            PartALC.Name="AA23";
            PartALC.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var PartCLC=IF(DALDARA==4.0&CLOSE<lntk&closedn, STOCK, double.NaN);
            PartCLC.Name="AA24";
            PartCLC.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Example: Tenkan 100 and Kijun 105 give a red close at 99, gold from 100 up to 104.99
            // and blue from 105. When the two lines are equal, the gold zone is empty.
            var PartALLC=IF(DALDARA==4.0&CLOSE>=lxtk&closeup, STOCK, double.NaN);
            PartALLC.Name="AA25";
            PartALLC.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var PartCLLC=IF(DALDARA==4.0&CLOSE>=lxtk&closedn, STOCK, double.NaN);
            PartCLLC.Name="AA26";
            PartCLLC.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var PartAMLC=IF(DALDARA==4.0&CLOSE>=lntk&CLOSE<lxtk&closeup, STOCK, double.NaN);
            PartAMLC.Name="AA27";
            PartAMLC.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var PartCMLC=IF(DALDARA==4.0&CLOSE>=lntk&CLOSE<lxtk&closedn, STOCK, double.NaN);
            PartCMLC.Name="AA28";
            PartCMLC.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
          // Hides the text for every colouring series, like the earlier calls for the bands, lines
          // and ribbon.
          this.SETTEXTVISIBLE(PartAPla, false);
          this.SETTEXTVISIBLE(PartCPla, false);
          this.SETTEXTVISIBLE(PartBPla, false);
          this.SETTEXTVISIBLE(PartDPla, false);
          this.SETTEXTVISIBLE(PartAPl, false);
          this.SETTEXTVISIBLE(PartCPl, false);
          this.SETTEXTVISIBLE(PartBPl, false);
          this.SETTEXTVISIBLE(PartDPl, false);
          this.SETTEXTVISIBLE(PartAP, false);
          this.SETTEXTVISIBLE(PartCP, false);
          this.SETTEXTVISIBLE(PartBP, false);
          this.SETTEXTVISIBLE(PartDP, false);
          this.SETTEXTVISIBLE(PartAPa, false);
          this.SETTEXTVISIBLE(PartCPa, false);
          this.SETTEXTVISIBLE(PartBPa, false);
          this.SETTEXTVISIBLE(PartDPa, false);
          this.SETTEXTVISIBLE(PartACh, false);
          this.SETTEXTVISIBLE(PartCCh, false);
          this.SETTEXTVISIBLE(PartACl, false);
          this.SETTEXTVISIBLE(PartCCl, false);
          this.SETTEXTVISIBLE(PartAChl, false);
          this.SETTEXTVISIBLE(PartCChl, false);
          this.SETTEXTVISIBLE(PartALC, false);
          this.SETTEXTVISIBLE(PartCLC, false);
          this.SETTEXTVISIBLE(PartALLC, false);
          this.SETTEXTVISIBLE(PartCLLC, false);
          this.SETTEXTVISIBLE(PartAMLC, false);
          this.SETTEXTVISIBLE(PartCMLC, false);
            // Helper series such as MnTK, MxSAB, ML1, ML2 and Total are not returned here. They
            // still feed the fills and colouring series that are returned.
            return new FormulaPackage(new FormulaData[] {mid, HL, LL, HL2, LL2, tenkansen, kijunsen, chikou, senkouspanA, senkouspanB, tkupcl, tkdpcl, susc, sdsc, tkusc, tkdsc, DD, DD1, WD, p1, p2, PartAPla, PartCPla, PartBPla, PartDPla, PartAPl, PartCPl, PartBPl, PartDPl, PartAP, PartCP, PartBP, PartDP, PartAPa, PartCPa, PartBPa, PartDPa, PartACh, PartCCh, PartACl, PartCCl, PartAChl, PartCChl, PartALC, PartCLC, PartALLC, PartCLLC, PartAMLC, PartCMLC}, string.Empty); }

        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; }}
    }
}
