/*
 * Builds a chart overlay from one bar series, with four groups of drawn output. The groups are a
 * volatility band around a lagged typical-price average, Ichimoku-style Tenkan, Kijun, Chikou and
 * Senkou lines with shaded regions, and short and long lagged pivot averages with a fill between
 * them. The last group is sixteen bar-colouring series. The constructor registers the parameters,
 * and Run reads the matching public fields to build every series in one pass. The DALDARA field
 * picks which family of colouring series can produce bars; the others stay NaN on every bar.
 */
namespace VALLATRO.HK {
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    
    [UserCategory("HK")]
    public class DALDARA_HK_AG_4_Osc_Comb_w_IC_BB60_PL_Dots : FormulaBase {
        
        /// <summary>
        /// Chooses the price Run feeds to the oscillator: 1 to 4 pick a single field, 5 to 7 pick
        /// averages, and any other value falls through to the four-field average.
        /// </summary>
        public double TYPE1;
        
        /// <summary>
        /// X1 to X4 are the fast EMA periods and Y1 to Y4 the slow ones, paired by index in Run;
        /// only their differences feed the oscillator.
        /// </summary>
        public double X1;
        
        public double X2;
        
        public double X3;
        
        public double X4;
        
        public double Y1;

        public double Y2;

        public double Y3;

        public double Y4;

        /// <summary>
        /// Window length shared by the MID average and the STDP deviation, so the band centre and
        /// its width cover the same span.
        /// </summary>
        public double BBN;

        /// <summary>
        /// PZ1 and PZ2 scale the deviation for the inner and outer band pairs.
        /// </summary>
        public double PZ1;

        public double PZ2;

        public double TENKANPERIOD;

        public double KIJUNPERIOD;

        /// <summary>
        /// Read only as equal to zero or not; zero blanks Chikou on every bar.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Compared with exact equality in every AA condition, so a value other than 1, 2 or 3
        /// enables no colouring family.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Each registered name matches one of the public double fields above, ignoring case, and
        /// the field names are what Run reads.
        /// </summary>
        public DALDARA_HK_AG_4_Osc_Comb_w_IC_BB60_PL_Dots() {
            this.AddParam("Type1", "5", "1", "8", "", FormulaParamType.DEFAULT);
            this.AddParam("X1", "5", "2", "200", "", FormulaParamType.DEFAULT);
            this.AddParam("X2", "5", "2", "200", "", FormulaParamType.DEFAULT);
            this.AddParam("X3", "10", "2", "400", "", FormulaParamType.DEFAULT);
            this.AddParam("X4", "25", "2", "300", "", FormulaParamType.DEFAULT);
            this.AddParam("Y1", "17", "3", "300", "", FormulaParamType.DEFAULT);
            this.AddParam("Y2", "35", "3", "300", "", FormulaParamType.DEFAULT);
            this.AddParam("Y3", "70", "3", "500", "", FormulaParamType.DEFAULT);
            this.AddParam("Y4", "85", "3", "600", "", FormulaParamType.DEFAULT);
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
            // DALDARA selects the bar colouring: 1 for the smoothed oscillator, 2 for the pivot band,
            // 3 for the Ichimoku lines, and 0 for none.
            this.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.DEFAULT);
        }
        
        /// <summary>
        /// Builds the whole package in one pass from the data provider it stores first. The series
        /// only combine with each other through expressions, so their order matters only where one
        /// uses another.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            // The nested IF picks one expression per bar. With the default TYPE1 = 5, a bar with
            // open 10 and close 12 gives Price 11, and TYPE1 = 8 or above gives (O+H+L+C)/4.
            FormulaData Price = FormulaBase.IF((TYPE1 == 1), this.OPEN, FormulaBase.IF((TYPE1 == 2), this.HIGH, FormulaBase.IF((TYPE1 == 3), this.LOW, FormulaBase.IF((TYPE1 == 4), this.CLOSE, FormulaBase.IF((TYPE1 == 5), ((this.OPEN + this.CLOSE) 
                            / 2), FormulaBase.IF((TYPE1 == 6), ((this.HIGH + this.LOW) 
                                / 2), FormulaBase.IF((TYPE1 == 7), ((this.HIGH + this.LOW + this.CLOSE) 
                                    / 3), ((this.OPEN + this.HIGH + this.LOW + this.CLOSE) 
                                    / 4))))))));
            Price.Name = "Price";
            // A2 to A4 scale their EMA differences by 2, 3 and 4, and dividing the sum by 10
            // (1+2+3+4) makes a weighted average. If every difference is 0.5, the sum is
            // 0.5+1+1.5+2 = 5 and Data1 starts from 5/10 = 0.5.
            FormulaData A1 = (FormulaBase.EMA(Price, this.X1) - FormulaBase.EMA(Price, this.Y1));
            A1.Name = "A1";
            FormulaData A2 = ((FormulaBase.EMA(Price, this.X2) - FormulaBase.EMA(Price, this.Y2)) 
                        * 2);
            A2.Name = "A2";
            FormulaData A3 = ((FormulaBase.EMA(Price, this.X3) - FormulaBase.EMA(Price, this.Y3)) 
                        * 3);
            A3.Name = "A3";
            FormulaData A4 = ((FormulaBase.EMA(Price, this.X4) - FormulaBase.EMA(Price, this.Y4)) 
                        * 4);
            A4.Name = "A4";
            // Three MA(…,2) passes in a row smooth the weighted average, which adds a few bars of
            // lag. Data2 is a 5-bar MA of Data1 and acts as its signal line for DALDARA = 1.
            FormulaData Data1 = FormulaBase.MA(FormulaBase.MA(FormulaBase.MA(((((A1 + A2) + A3) + A4) 
                                / 10), 2), 2), 2);
            // Data1, Data2, Price and A1 to A4 are not in the returned package; they only decide
            // which DALDARA = 1 series shows a bar.
            Data1.Name = "Data1";
            FormulaData Data2 = FormulaBase.MA(Data1, 5);
            Data2.Name = "Data2";
            Data2.SetAttrs("width2,ColorBlue");
            // REF(…, 1) makes each bar use the BBN-bar typical-price average that ended on the
            // previous bar, so the current bar's own prices don't move the band centre.
            FormulaData MID = FormulaBase.REF(FormulaBase.MA((((this.H + this.L) 
                                + this.C) 
                                / 3), this.BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The width uses the population deviation of CLOSE, while the centre averages
            // (H+L+C)/3. With MID 100, deviation 2 and PZ1 = 1, HL is 102 and LL is 98.
            FormulaData HL = (MID 
                        + (this.PZ1 
                            * FormulaBase.STDP(this.CLOSE, this.BBN)));
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = (MID 
                        - (this.PZ1 
                            * FormulaBase.STDP(this.CLOSE, this.BBN)));
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // With the default PZ2 = 2 and the same numbers, HL2 is 104 and LL2 is 96, so the
            // outer pair sits twice as far out as the inner one.
            FormulaData HL2 = (MID 
                        + (this.PZ2 
                            * FormulaBase.STDP(this.CLOSE, this.BBN)));
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = (MID 
                        - (this.PZ2 
                            * FormulaBase.STDP(this.CLOSE, this.BBN)));
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            this.SETTEXTVISIBLE(MID, false);
            this.SETTEXTVISIBLE(HL, false);
            this.SETTEXTVISIBLE(LL, false);
            this.SETTEXTVISIBLE(HL2, false);
            this.SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars; Kijun repeats
            // this over KIJUNPERIOD bars.
            FormulaData Tenkan = ((FormulaBase.HHV(this.H, this.TENKANPERIOD) 
                        + FormulaBase.LLV(this.L, this.TENKANPERIOD)) 
                        / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = ((FormulaBase.HHV(this.H, this.KIJUNPERIOD) 
                        + FormulaBase.LLV(this.L, this.KIJUNPERIOD)) 
                        / 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset takes the close from KIJUNPERIOD bars later. With CHIKOU_PLT =
            // 0 the IF yields NaN on every bar instead.
            FormulaData Chikou = FormulaBase.IF((CHIKOU_PLT == 0), double.NaN, FormulaBase.REF(this.C, -this.KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK order Tenkan and Kijun per bar. This gives the region fills and the
            // DALDARA = 3 colouring a lower and upper edge, whichever line is on top.
            FormulaData MnTK = FormulaBase.MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = FormulaBase.MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Each bar shows the Tenkan/Kijun midpoint computed KIJUNPERIOD bars earlier, so the
            // first KIJUNPERIOD bars have no value.
            FormulaData SenkouA = FormulaBase.REF(((Tenkan + Kijun) / 2), this.KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // The range here spans 2 × KIJUNPERIOD bars (52 with the default 26) and gets the same
            // KIJUNPERIOD shift as SenkouA.
            FormulaData SenkouB = FormulaBase.REF(((FormulaBase.HHV(this.H, (2 * this.KIJUNPERIOD)) 
                                + FormulaBase.LLV(this.L, (2 * this.KIJUNPERIOD))) 
                                / 2), this.KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = FormulaBase.MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = FormulaBase.MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // Shaded only where the lower of Tenkan and Kijun is above the higher Senkou line, so
            // both lines clear the cloud. RGTKRD is the mirror case with both lines below it.
            FormulaData RGTKBG = this.FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            RGTKBG.SetAttrs("Brush#307FFF00");
            FormulaData RGTKRD = this.FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            RGTKRD.SetAttrs("Brush#30F4A460");
            // This pair shades between the two Senkou lines, with a separate fill for each
            // ordering. Bars where they are equal get neither fill.
            FormulaData RGATKBL = this.FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            RGATKBL.SetAttrs("Brush#300000FF");
            FormulaData RGATKRD = this.FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            RGATKRD.SetAttrs("Brush#30FF0000");
            // The same two-fill pattern between Tenkan and Kijun, so equal values leave a gap.
            FormulaData RGTKBL = this.FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            RGTKBL.SetAttrs("Brush#3500FFFF");
            FormulaData RGTKR = this.FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            RGTKR.SetAttrs("Brush#30FF00FF");
            this.SETTEXTVISIBLE(Tenkan, false);
            this.SETTEXTVISIBLE(Kijun, false);
            this.SETTEXTVISIBLE(Chikou, false);
            this.SETTEXTVISIBLE(SenkouA, false);
            this.SETTEXTVISIBLE(SenkouB, false);
            // A three-bar typical-price average, lagged one bar like MID.
            FormulaData DD = FormulaBase.REF(FormulaBase.MA((((this.H + this.L) 
                                + this.C) 
                                / 3), 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD shifted by one more bar, so DD1 on bar t equals DD on bar t−1 and the pair shows
            // the short average's direction.
            FormulaData DD1 = FormulaBase.REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // A 15-bar counterpart of DD. It is drawn only and feeds no condition.
            FormulaData WD = FormulaBase.REF(FormulaBase.MA((((this.H + this.L) 
                                + this.C) 
                                / 3), 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the DALDARA = 2 edges. With DD 101 and DD1 99, PLmx is 101 and
            // PLmn is 99; a close of 100 falls between them and gives a gold bar.
            FormulaData PLmx = FormulaBase.MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = FormulaBase.MIN(DD, DD1);
            PLmn.Name = "PLmn";
            this.SETTEXTVISIBLE(DD, false);
            this.SETTEXTVISIBLE(DD1, false);
            this.SETTEXTVISIBLE(WD, false);
            // Green-filled where DD rose from the previous bar, dark-filled where it fell; equal
            // values are not filled.
            FormulaData RGPLBL = this.FILLRGN((DD > DD1), DD, DD1);
            RGPLBL.SetAttrs("Brush#5000FF00");
            FormulaData RGPLRD = this.FILLRGN((DD < DD1), DD, DD1);
            RGPLRD.SetAttrs("Brush#80008000");
            // An unchanged close counts as up, because Closeup uses >= and CloseDn uses <, so
            // every bar with a previous close is exactly one of the two.
            FormulaData Closeup = (this.CLOSE >= FormulaBase.REF(this.CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (this.CLOSE < FormulaBase.REF(this.CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // Each AA series repaints the bar (STOCK) only when its DALDARA mode and condition both
            // hold, and returns NaN otherwise. Only the series for the selected DALDARA can draw, and
            // DALDARA = 0 draws no coloured bars at all.
            FormulaData AA1 = FormulaBase.IF(((this.DALDARA == 1)
                            & ((Data1 < Data2) & Closeup)), this.STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Each family pairs one price state with both close directions: the up member uses a
            // white brush and the down member a filled brush in the same colour.
            FormulaData AA2 = FormulaBase.IF(((this.DALDARA == 1)
                            & ((Data1 < Data2) & CloseDn)), this.STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Data1 >= Data2 is the exact complement of Data1 < Data2, so together AA1 to AA4
            // split mode 1 into four cases with no overlap.
            FormulaData AA3 = FormulaBase.IF(((this.DALDARA == 1)
                            & ((Data1 >= Data2) & Closeup)), this.STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = FormulaBase.IF(((this.DALDARA == 1)
                            & ((Data1 >= Data2) & CloseDn)), this.STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // The DALDARA = 2 states are below PLmn (red), at or above PLmx (blue), or between
            // them (or on PLmn) (gold). A close exactly on PLmn, below PLmx, is gold. The same
            // happens when PLmn equals PLmx and close is below it.
            FormulaData AA5 = FormulaBase.IF(((this.DALDARA == 2)
                            & ((this.CLOSE < PLmn) & Closeup)), this.STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Mode 2 compares the close with the DD/DD1 pair, not with the BBN band drawn by HL,
            // LL, HL2 and LL2.
            FormulaData AA6 = FormulaBase.IF(((this.DALDARA == 2)
                            & ((this.CLOSE < PLmn) & CloseDn)), this.STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = FormulaBase.IF(((this.DALDARA == 2)
                            & ((this.CLOSE >= PLmx) & Closeup)), this.STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = FormulaBase.IF(((this.DALDARA == 2)
                            & ((this.CLOSE >= PLmx) & CloseDn)), this.STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Since PLmn ≤ PLmx, the ranges close < PLmn, PLmn ≤ close < PLmx and close ≥ PLmx
            // don't overlap and together cover every close, so at most one of AA5 to AA10 is set
            // on a bar.
            FormulaData AA9 = FormulaBase.IF(((this.DALDARA == 2)
                            & ((this.CLOSE >= PLmn)
                            & ((this.CLOSE < PLmx) & Closeup))), this.STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = FormulaBase.IF(((this.DALDARA == 2)
                            & ((this.CLOSE >= PLmn)
                            & ((this.CLOSE < PLmx) & CloseDn))), this.STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA = 3 follows the same layout as line 218, using MnTK and MxTK from Tenkan and
            // Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = FormulaBase.IF(((this.DALDARA == 3)
                            & ((this.CLOSE < MnTK) & Closeup)), this.STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Same three-range split as mode 2, but the edges come from the current Tenkan and
            // Kijun with no lag. A close at or above the higher line counts as blue.
            FormulaData AA12 = FormulaBase.IF(((this.DALDARA == 3)
                            & ((this.CLOSE < MnTK) & CloseDn)), this.STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = FormulaBase.IF(((this.DALDARA == 3)
                            & ((this.CLOSE >= MxTK) & Closeup)), this.STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = FormulaBase.IF(((this.DALDARA == 3)
                            & ((this.CLOSE >= MxTK) & CloseDn)), this.STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun the middle range is empty, so mode 3 shows only red or blue
            // bars on that bar.
            FormulaData AA15 = FormulaBase.IF(((this.DALDARA == 3)
                            & ((this.CLOSE >= MnTK)
                            & ((this.CLOSE < MxTK) & Closeup))), this.STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = FormulaBase.IF(((this.DALDARA == 3)
                            & ((this.CLOSE >= MnTK)
                            & ((this.CLOSE < MxTK) & CloseDn))), this.STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // The hiding calls run after every colouring series exists and before the package is
            // built.
            this.SETTEXTVISIBLE(AA1, false);
            this.SETTEXTVISIBLE(AA2, false);
            this.SETTEXTVISIBLE(AA3, false);
            this.SETTEXTVISIBLE(AA4, false);
            this.SETTEXTVISIBLE(AA5, false);
            this.SETTEXTVISIBLE(AA6, false);
            this.SETTEXTVISIBLE(AA7, false);
            this.SETTEXTVISIBLE(AA8, false);
            this.SETTEXTVISIBLE(AA9, false);
            this.SETTEXTVISIBLE(AA10, false);
            this.SETTEXTVISIBLE(AA11, false);
            this.SETTEXTVISIBLE(AA12, false);
            this.SETTEXTVISIBLE(AA13, false);
            this.SETTEXTVISIBLE(AA14, false);
            this.SETTEXTVISIBLE(AA15, false);
            this.SETTEXTVISIBLE(AA16, false);
            // Every plotted series, fill and colouring series goes into one package. Intermediate
            // values such as Price, the oscillator, the min/max edges and the direction flags are
            // left out.
            return new FormulaPackage(new FormulaData[] {
                            MID,
                            HL,
                            LL,
                            HL2,
                            LL2,
                            Tenkan,
                            Kijun,
                            Chikou,
                            SenkouA,
                            SenkouB,
                            RGTKBG,
                            RGTKRD,
                            RGATKBL,
                            RGATKRD,
                            RGTKBL,
                            RGTKR,
                            DD,
                            DD1,
                            WD,
                            RGPLBL,
                            RGPLRD,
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
                            AA16}, "");
        }
        
        /// <summary>
        /// A fixed title that does not change with any parameter.
        /// </summary>
        public override string LongName {
            get {
                return "Bands";
            }
        }
        
        public override string Description {
            get {
                return "";
            }
        }
    }
}
