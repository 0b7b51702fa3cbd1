/*
 * Builds one price-chart overlay from a bar series: four bands above and four below a lagged
 * average of the typical price, spaced by a smoothed ATR; the Ichimoku lines with their two filled
 * clouds; a short two-line pivot ribbon; and twenty-four conditional bar series that recolour the
 * bars. Run derives every series in a single top-to-bottom pass, reading its periods from the
 * public fields whose names match the constructor's parameters. Twenty-two Butterworth filters of
 * the open/close midpoint are copied into ten sets, each with four shorter-period and four
 * longer-period lines, and the order of each set's lines is turned into a score. The DALDARA field
 * then picks which score decides each bar's colour, or which comparison of the close with the
 * pivot or Tenkan/Kijun lines does.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_4MA_Buttered_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window, in bars, of the high/low range whose midpoint forms Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Serves four roles: the Kijun high/low window, doubled as SenkouB's window, the number of
        /// bars both Senkou lines lag their source, and, negated, Chikou's offset.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou switch: 0 turns every Chikou value into NaN, and any other value plots the offset
        /// close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Averaging length for the typical price behind MID; the band widths do not depend on it.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Mode selector, read only by the AA colour series at the end of Run.
        /// </summary>
        public double DALDARA;


        /// <summary>
        /// Each parameter name matches one public field apart from case, and Run works from those
        /// fields rather than from these strings. Each call passes the name, three numeric strings,
        /// an empty string and the LINE type.
        /// </summary>
        public DALDARA_HK_4MA_Buttered_IC_ATR_Bands_PL_Dots()
        {
            AddParam("TenkanPeriod", "9", "0", "100", "",JalveVel.Edge.Scripting.FormulaParamType.LINE);
            AddParam("KijunPeriod", "26", "0", "200", "",JalveVel.Edge.Scripting.FormulaParamType.LINE);
            AddParam("Chikou_Plt", "0", "0", "1", "",JalveVel.Edge.Scripting.FormulaParamType.LINE);
            AddParam("BBN", "60", "20", "100", "",JalveVel.Edge.Scripting.FormulaParamType.LINE);
            AddParam("P1", "1", ".8", "2", "",JalveVel.Edge.Scripting.FormulaParamType.LINE);
            AddParam("P2", "2", "1.8", "3", "",JalveVel.Edge.Scripting.FormulaParamType.LINE);
            AddParam("DALDARA", "3", "1", "14", "",JalveVel.Edge.Scripting.FormulaParamType.LINE);
        }

        /// <summary>
        /// The steps run in dependency order: bands, Ichimoku, pivot ribbon, filters, the ten sets,
        /// their scores, the totals, and last the AA colour series, which combine scores, closes
        /// and DALDARA. Every series is a local rebuilt on each call.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since every expression below starts from the
            // bar fields (H, L, C, OPEN, CLOSE, STOCK) of this run.
            this.DataProvider = DP;
            // Typical price (H+L+C)/3 is averaged over BBN bars, then taken from the prior bar by
            // REF(...,1), so the current bar's prices never move the centre. With BBN 60, the
            // value on bar 100 is the mean over bars 40 to 99.
            FormulaData MID = REF(MA((H + L + C)/3,BBN),1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // This later assignment replaces "MID", so the series ends up named Base. MID is not
            // returned itself; Cen carries the centre line into the package.
            MID.Name = "Base";
            // 30-bar ATR; the factor 1 leaves the values unchanged.
            FormulaData A=1*ATR(30);
            A.Name = "A";
            // TR is the 60-bar mean of that ATR, and it alone scales every band. Band spacing
            // therefore follows volatility over roughly the last 90 bars and ignores BBN.
            FormulaData TR=MA(A,60);
            TR.Name = "TR";
            // Upper bands sit at MID plus 6.85, 4.25, 2.618 and 1.618 times TR. With MID 100 and
            // TR 2 they are UB4 113.7, UB3 108.5, UB2 105.236 and UB1 103.236. Because an ATR mean
            // is not negative, UB4 ≥ UB3 ≥ UB2 ≥ UB1 ≥ MID wherever TR is defined.
            FormulaData UB4=MID+6.85*TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4,false);
            FormulaData UB3=MID+4.25*TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3,false);
            FormulaData UB2=MID+2.618*TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2,false);
            FormulaData UB1=MID+1.618*TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1,false);
            // Cen, not MID, is the centre line the package returns.
            FormulaData Cen=MID.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen,false);
            // Mirror images of UB1 to UB4 below MID. With MID 100 and TR 2 they are 96.764,
            // 94.764, 91.5 and 86.3, so each lower band is as far below MID as its upper partner
            // is above it.
            FormulaData LB1=MID-1.618*TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1,false);
            FormulaData LB2=MID-2.618*TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2,false);
            FormulaData LB3=MID-4.25*TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3,false);
            FormulaData LB4=MID-6.85*TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4,false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. With the default
            // 9, a highest high of 110 and a lowest low of 100 give 105.
            FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint over KIJUNPERIOD bars, 26 by default, so it spans a wider range of
            // bars than Tenkan.
            FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is 0, every value is NaN. Otherwise REF with a negative offset reads
            // ahead, as REF(x,1) reads the prior bar: the value at a bar is the close KIJUNPERIOD
            // bars later, so each close is plotted that many bars earlier.
            FormulaData Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Lower and upper of Tenkan and Kijun on each bar; only the mode 14 series AA19 to
            // AA24 read them.
            FormulaData MnTK=MIN(Tenkan,Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK=MAX(Tenkan,Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK=Tenkan>=Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK=Tenkan<Kijun;
            BRTK.Name = "BRTK";
            // Midpoint of Tenkan and Kijun as it was KIJUNPERIOD bars ago. With 26, bar 126 shows
            // the midpoint computed on bar 100.
            FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the high/low range over 2*KIJUNPERIOD bars, lagged by the same
            // KIJUNPERIOD bars as SenkouA. With the default 26, this is a 52-bar range read from
            // 26 bars back.
            FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB=MIN(SenkouA,SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB=MAX(SenkouA,SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB=SenkouA>=SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB=SenkouA<SenkouB;
            BRSAB.Name = "BRSAB";
            // The two fills share the same edges but use opposite strict tests, so the cloud takes
            // one brush where SenkouA is above SenkouB and the other where it is below. On bars
            // where the two are equal, neither test holds and nothing is filled.
            FormulaData FILLSAGB=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
            FILLSAGB.SetAttrs("Brush#300000FF");
            FormulaData FILLSARD=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
            FILLSARD.SetAttrs("Brush#30FF0000");
            // Same two-brush scheme between Tenkan and Kijun; the brush flips on the bar where the
            // two lines cross, and equal values leave that bar unfilled.
            FormulaData FILLGB=FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
            FILLGB.SetAttrs("Brush#3500FFFF");
            FormulaData FILLRD=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
            FILLRD.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan,false);
            SETTEXTVISIBLE(Kijun,false);
            SETTEXTVISIBLE(Chikou,false);
            SETTEXTVISIBLE(SenkouA,false);
            SETTEXTVISIBLE(SenkouB,false);
           
            // Three-bar mean of the typical price, taken from the prior bar; on bar 100 it
            // averages bars 97 to 99.
            FormulaData DD=REF(MA((H+L+C)/3,3),1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD shifted one more bar, so on bar 100 it averages bars 96 to 98. Comparing DD with
            // DD1R shows whether that short mean rose or fell on the latest step.
            FormulaData DD1R=REF(DD,1);
            DD1R.Name = "DD1R";
            DD1R.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar version of DD, also lagged one bar. It is returned for display, while
            // the AA tests use only DD and DD1R.
            FormulaData WD=REF(MA((H+L+C)/3,15),1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // Upper and lower of DD and DD1R, which bound the band that mode 13 tests. Example: DD
            // 101 and DD1R 99 give PLmx 101 and PLmn 99.
            FormulaData PLmx=MAX(DD,DD1R);
            PLmx.Name = "PLmx";

            FormulaData PLmn=MIN(DD,DD1R);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1R,false);
            SETTEXTVISIBLE(WD,false);
            // One brush where DD rose above DD1R and the other where it fell; equal values fill
            // nothing.
            FormulaData FillPlgb=FILLRGN(DD>DD1R,DD,DD1R);
            FillPlgb.SetAttrs("Brush#5000FF00");
            FormulaData FillPlrd=FILLRGN(DD<DD1R,DD,DD1R);
            FillPlrd.SetAttrs("Brush#80008000");

            // Twenty-two filters of (OPEN+CLOSE)/2 with periods 3, 5, 8, 10, 12, 15, 20, 25, 30,
            // 35, 40, 45, 50, 60, 75, 100, 125, 150, 175, 200, 225 and 250, so Butt1 has the
            // shortest period and Butt22 the longest.
            FormulaData Butt1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);
            Butt1.Name = "Butt1";
            FormulaData Butt2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);
            Butt2.Name = "Butt2";
            FormulaData Butt3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);
            Butt3.Name = "Butt3";
            FormulaData Butt4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10);
            Butt4.Name = "Butt4";
            FormulaData Butt5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
            Butt5.Name = "Butt5";
            FormulaData Butt6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
            Butt6.Name = "Butt6";
            FormulaData Butt7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
            Butt7.Name = "Butt7";
            FormulaData Butt8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25);
            Butt8.Name = "Butt8";
            FormulaData Butt9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);
            Butt9.Name = "Butt9";
            FormulaData Butt10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35);
            Butt10.Name = "Butt10";
            FormulaData Butt11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
            Butt11.Name = "Butt11";
            FormulaData Butt12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
            Butt12.Name = "Butt12";
            FormulaData Butt13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);
            Butt13.Name = "Butt13";
            FormulaData Butt14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
            Butt14.Name = "Butt14";
            FormulaData Butt15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75);
            Butt15.Name = "Butt15";
            FormulaData Butt16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);
            Butt16.Name = "Butt16";
            FormulaData Butt17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,125);
            Butt17.Name = "Butt17";
            FormulaData Butt18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,150);
            Butt18.Name = "Butt18";
            FormulaData Butt19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,175);
            Butt19.Name = "Butt19";
            FormulaData Butt20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200);
            Butt20.Name = "Butt20";
            FormulaData Butt21=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,225);
            Butt21.Name = "Butt21";
            FormulaData Butt22=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,250);
            Butt22.Name = "Butt22";

            // The ten sets are copies of these filters. Each set has a D quartet of four shorter
            // periods and a W quartet of four longer ones, each listed shortest first; the
            // unprefixed set uses 3, 5, 8, 10 against 15, 25, 40, 50. Many filters serve several
            // sets; Butt8, for instance, is W2, BW1, ED4, FD3, GD2 and HD1.
            FormulaData D1=Butt1.Clone();
            D1.Name = "D1";
            FormulaData W1=Butt6.Clone();
            W1.Name = "W1";
            FormulaData D2=Butt2.Clone();
            D2.Name = "D2";
            FormulaData W2=Butt8.Clone();
            W2.Name = "W2";
            FormulaData D3=Butt3.Clone();
            D3.Name = "D3";
            FormulaData W3=Butt11.Clone();
            W3.Name = "W3";
            FormulaData D4=Butt4.Clone();
            D4.Name = "D4";
            FormulaData W4=Butt13.Clone();
            W4.Name = "W4";
            // Set B: periods 5, 8, 10, 12 against 25, 40, 50, 60.
            FormulaData BD1=Butt2.Clone();
            BD1.Name = "BD1";
            FormulaData BW1=Butt8.Clone();
            BW1.Name = "BW1";
            FormulaData BD2=Butt3.Clone();
            BD2.Name = "BD2";
            FormulaData BW2=Butt11.Clone();
            BW2.Name = "BW2";
            FormulaData BD3=Butt4.Clone();
            BD3.Name = "BD3";
            FormulaData BW3=Butt13.Clone();
            BW3.Name = "BW3";
            FormulaData BD4=Butt5.Clone();
            BD4.Name = "BD4";
            FormulaData BW4=Butt14.Clone();
            BW4.Name = "BW4";
            // Set C: periods 8, 10, 12, 15 against 40, 50, 60, 75.
            FormulaData CD1=Butt3.Clone();
            CD1.Name = "CD1";
            FormulaData CW1=Butt11.Clone();
            CW1.Name = "CW1";
            FormulaData CD2=Butt4.Clone();
            CD2.Name = "CD2";
            FormulaData CW2=Butt13.Clone();
            CW2.Name = "CW2";
            FormulaData CD3=Butt5.Clone();
            CD3.Name = "CD3";
            FormulaData CW3=Butt14.Clone();
            CW3.Name = "CW3";
            FormulaData CD4=Butt6.Clone();
            CD4.Name = "CD4";
            FormulaData CW4=Butt15.Clone();
            CW4.Name = "CW4";
            // Set D: periods 10, 12, 15, 20 against 50, 60, 75, 100. DD1 to DD4 are separate
            // series from DD and DD1R above.
            FormulaData DD1=Butt4.Clone();
            DD1.Name = "DD1";
            FormulaData DW1=Butt13.Clone();
            DW1.Name = "DW1";
            FormulaData DD2=Butt5.Clone();
            DD2.Name = "DD2";
            FormulaData DW2=Butt14.Clone();
            DW2.Name = "DW2";
            FormulaData DD3=Butt6.Clone();
            DD3.Name = "DD3";
            FormulaData DW3=Butt15.Clone();
            DW3.Name = "DW3";
            FormulaData DD4=Butt7.Clone();
            DD4.Name = "DD4";
            FormulaData DW4=Butt16.Clone();
            DW4.Name = "DW4";
            // Set E: periods 12, 15, 20, 25 against 60, 75, 100, 125. From set D onward, each
            // quartet is the previous one moved one filter further along the list.
            FormulaData ED1=Butt5.Clone();
            ED1.Name = "ED1";
            FormulaData EW1=Butt14.Clone();
            EW1.Name = "EW1";
            FormulaData ED2=Butt6.Clone();
            ED2.Name = "ED2";
            FormulaData EW2=Butt15.Clone();
            EW2.Name = "EW2";
            FormulaData ED3=Butt7.Clone();
            ED3.Name = "ED3";
            FormulaData EW3=Butt16.Clone();
            EW3.Name = "EW3";
            FormulaData ED4=Butt8.Clone();
            ED4.Name = "ED4";
            FormulaData EW4=Butt17.Clone();
            EW4.Name = "EW4";
            // Set F: periods 15, 20, 25, 30 against 75, 100, 125, 150.
            FormulaData FD1=Butt6.Clone();
            FD1.Name = "FD1";
            FormulaData FW1=Butt15.Clone();
            FW1.Name = "FW1";
            FormulaData FD2=Butt7.Clone();
            FD2.Name = "FD2";
            FormulaData FW2=Butt16.Clone();
            FW2.Name = "FW2";
            FormulaData FD3=Butt8.Clone();
            FD3.Name = "FD3";
            FormulaData FW3=Butt17.Clone();
            FW3.Name = "FW3";
            FormulaData FD4=Butt9.Clone();
            FD4.Name = "FD4";
            FormulaData FW4=Butt18.Clone();
            FW4.Name = "FW4";
            // Set G: periods 20, 25, 30, 35 against 100, 125, 150, 175.
            FormulaData GD1=Butt7.Clone();
            GD1.Name = "GD1";
            FormulaData GW1=Butt16.Clone();
            GW1.Name = "GW1";
            FormulaData GD2=Butt8.Clone();
            GD2.Name = "GD2";
            FormulaData GW2=Butt17.Clone();
            GW2.Name = "GW2";
            FormulaData GD3=Butt9.Clone();
            GD3.Name = "GD3";
            FormulaData GW3=Butt18.Clone();
            GW3.Name = "GW3";
            FormulaData GD4=Butt10.Clone();
            GD4.Name = "GD4";
            FormulaData GW4=Butt19.Clone();
            GW4.Name = "GW4";
            // Set H: periods 25, 30, 35, 40 against 125, 150, 175, 200.
            FormulaData HD1=Butt8.Clone();
            HD1.Name = "HD1";
            FormulaData HW1=Butt17.Clone();
            HW1.Name = "HW1";
            FormulaData HD2=Butt9.Clone();
            HD2.Name = "HD2";
            FormulaData HW2=Butt18.Clone();
            HW2.Name = "HW2";
            FormulaData HD3=Butt10.Clone();
            HD3.Name = "HD3";
            FormulaData HW3=Butt19.Clone();
            HW3.Name = "HW3";
            FormulaData HD4=Butt11.Clone();
            HD4.Name = "HD4";
            FormulaData HW4=Butt20.Clone();
            HW4.Name = "HW4";
            // Set I: periods 30, 35, 40, 45 against 150, 175, 200, 225.
            FormulaData ID1=Butt9.Clone();
            ID1.Name = "ID1";
            FormulaData IW1=Butt18.Clone();
            IW1.Name = "IW1";
            FormulaData ID2=Butt10.Clone();
            ID2.Name = "ID2";
            FormulaData IW2=Butt19.Clone();
            IW2.Name = "IW2";
            FormulaData ID3=Butt11.Clone();
            ID3.Name = "ID3";
            FormulaData IW3=Butt20.Clone();
            IW3.Name = "IW3";
            FormulaData ID4=Butt12.Clone();
            ID4.Name = "ID4";
            FormulaData IW4=Butt21.Clone();
            IW4.Name = "IW4";
            // Set J: periods 35, 40, 45, 50 against 175, 200, 225, 250.
            FormulaData JD1=Butt10.Clone();
            JD1.Name = "JD1";
            FormulaData JW1=Butt19.Clone();
            JW1.Name = "JW1";
            FormulaData JD2=Butt11.Clone();
            JD2.Name = "JD2";
            FormulaData JW2=Butt20.Clone();
            JW2.Name = "JW2";
            FormulaData JD3=Butt12.Clone();
            JD3.Name = "JD3";
            FormulaData JW3=Butt21.Clone();
            JW3.Name = "JW3";
            FormulaData JD4=Butt13.Clone();
            JD4.Name = "JD4";
            FormulaData JW4=Butt22.Clone();
            JW4.Name = "JW4";


            // Scores the order of D1 to D4: 5 for D1>D2>D3>D4, then 4, 3, 2 or 1 for the listed
            // orders, and 0 for any order not listed. In C#, & binds tighter than |, so each |
            // joins complete three-comparison chains. Each chain is a strict full order, so a tie
            // between any two of the four lines scores 0. Example: D2>D1>D3>D4 matches the third
            // chain at level 4 and scores 4.
            FormulaData DCondition1=IF(D1>D2 & D2>D3 & D3>D4,5,IF(D1>D2 & D2>D4 & D4>D3 | D1>D3 & D3>D2 & D2>D4 | D2>D1 & D1>D3 & D3>D4,4,IF(D2>D1 & D1>D4 & D4>D3,3,IF(D1>D3 & D3>D4 & D4>D2 | D1>D4 & D4>D2 & D2>D3 | D2>D3 & D3>D1 & D1>D4 | D3>D1 & D1>D2 & D2>D4,2,IF(D1>D4 & D4>D3 & D3>D2 | D3>D2 & D2>D1 & D1>D4,1,0)))));
            DCondition1.Name = "DCondition1";
            // Mirror of DCondition1 with negative scores: swapping D1 with D4 and D2 with D3 in
            // any chain there gives a chain here, so D4>D3>D2>D1 scores -5. The two lists share no
            // order, so at most one of the pair is non-zero on a bar and their sum runs from -5 to
            // 5. The orders D2>D4>D1>D3 and D3>D1>D4>D2 appear in neither list and score 0.
            FormulaData DCondition2=IF(D4>D3 & D3>D2 & D2>D1,-5,IF(D3>D4 & D4>D2 & D2>D1 | D4>D2 & D2>D3 & D3>D1 | D4>D3 & D3>D1 & D1>D2,-4,IF(D3>D4 & D4>D1 & D1>D2,-3,IF(D2>D4 & D4>D3 & D3>D1 | D3>D2 & D2>D4 & D4>D1 | D4>D1 & D1>D3 & D3>D2 | D4>D2 & D2>D1 & D1>D3,-2,IF(D2>D3 & D3>D4 & D4>D1 | D4>D1 & D1>D2 & D2>D3,-1,0)))));
            DCondition2.Name = "DCondition2";
            // Same ranking applied to W1 to W4 with every score multiplied by 10, so the W
            // quartet's sum lies between -50 and 50 in steps of 10.
            FormulaData WCondition1=IF(W1>W2 & W2>W3 & W3>W4,50,IF(W1>W2 & W2>W4 & W4>W3 | W1>W3 & W3>W2 & W2>W4 | W2>W1 & W1>W3 & W3>W4,40,IF(W2>W1 & W1>W4 & W4>W3,30,IF(W1>W3 & W3>W4 & W4>W2 | W1>W4 & W4>W2 & W2>W3 | W2>W3 & W3>W1 & W1>W4 | W3>W1 & W1>W2 & W2>W4,20,IF(W1>W4 & W4>W3 & W3>W2 | W3>W2 & W2>W1 & W1>W4,10,0)))));
            WCondition1.Name = "WCondition1";
            FormulaData WCondition2=IF(W4>W3 & W3>W2 & W2>W1,-50,IF(W3>W4 & W4>W2 & W2>W1 | W4>W2 & W2>W3 & W3>W1 | W4>W3 & W3>W1 & W1>W2,-40,IF(W3>W4 & W4>W1 & W1>W2,-30,IF(W2>W4 & W4>W3 & W3>W1 | W3>W2 & W2>W4 & W4>W1 | W4>W1 & W1>W3 & W3>W2 | W4>W2 & W2>W1 & W1>W3,-20,IF(W2>W3 & W3>W4 & W4>W1 | W4>W1 & W1>W2 & W2>W3,-10,0)))));
            WCondition2.Name = "WCondition2";
            // Sets B to J repeat the same D and W scoring on their own copies, so each set yields
            // a D result from -5 to 5 and a W result from -50 to 50.
            FormulaData BDCondition1=IF(BD1>BD2 & BD2>BD3 & BD3>BD4,5,IF(BD1>BD2 & BD2>BD4 & BD4>BD3 | BD1>BD3 & BD3>BD2 & BD2>BD4 | BD2>BD1 & BD1>BD3 & BD3>BD4,4,IF(BD2>BD1 & BD1>BD4 & BD4>BD3,3,IF(BD1>BD3 & BD3>BD4 & BD4>BD2 | BD1>BD4 & BD4>BD2 & BD2>BD3 | BD2>BD3 & BD3>BD1 & BD1>BD4 | BD3>BD1 & BD1>BD2 & BD2>BD4,2,IF(BD1>BD4 & BD4>BD3 & BD3>BD2 | BD3>BD2 & BD2>BD1 & BD1>BD4,1,0)))));
            BDCondition1.Name = "BDCondition1";
            FormulaData BDCondition2=IF(BD4>BD3 & BD3>BD2 & BD2>BD1,-5,IF(BD3>BD4 & BD4>BD2 & BD2>BD1 | BD4>BD2 & BD2>BD3 & BD3>BD1 | BD4>BD3 & BD3>BD1 & BD1>BD2,-4,IF(BD3>BD4 & BD4>BD1 & BD1>BD2,-3,IF(BD2>BD4 & BD4>BD3 & BD3>BD1 | BD3>BD2 & BD2>BD4 & BD4>BD1 | BD4>BD1 & BD1>BD3 & BD3>BD2 | BD4>BD2 & BD2>BD1 & BD1>BD3,-2,IF(BD2>BD3 & BD3>BD4 & BD4>BD1 | BD4>BD1 & BD1>BD2 & BD2>BD3,-1,0)))));
            BDCondition2.Name = "BDCondition2";
            FormulaData BWCondition1=IF(BW1>BW2 & BW2>BW3 & BW3>BW4,50,IF(BW1>BW2 & BW2>BW4 & BW4>BW3 | BW1>BW3 & BW3>BW2 & BW2>BW4 | BW2>BW1 & BW1>BW3 & BW3>BW4,40,IF(BW2>BW1 & BW1>BW4 & BW4>BW3,30,IF(BW1>BW3 & BW3>BW4 & BW4>BW2 | BW1>BW4 & BW4>BW2 & BW2>BW3 | BW2>BW3 & BW3>BW1 & BW1>BW4 | BW3>BW1 & BW1>BW2 & BW2>BW4,20,IF(BW1>BW4 & BW4>BW3 & BW3>BW2 | BW3>BW2 & BW2>BW1 & BW1>BW4,10,0)))));
            BWCondition1.Name = "BWCondition1";
            FormulaData BWCondition2=IF(BW4>BW3 & BW3>BW2 & BW2>BW1,-50,IF(BW3>BW4 & BW4>BW2 & BW2>BW1 | BW4>BW2 & BW2>BW3 & BW3>BW1 | BW4>BW3 & BW3>BW1 & BW1>BW2,-40,IF(BW3>BW4 & BW4>BW1 & BW1>BW2,-30,IF(BW2>BW4 & BW4>BW3 & BW3>BW1 | BW3>BW2 & BW2>BW4 & BW4>BW1 | BW4>BW1 & BW1>BW3 & BW3>BW2 | BW4>BW2 & BW2>BW1 & BW1>BW3,-20,IF(BW2>BW3 & BW3>BW4 & BW4>BW1 | BW4>BW1 & BW1>BW2 & BW2>BW3,-10,0)))));
            BWCondition2.Name = "BWCondition2";
            FormulaData CDCondition1=IF(CD1>CD2 & CD2>CD3 & CD3>CD4,5,IF(CD1>CD2 & CD2>CD4 & CD4>CD3 | CD1>CD3 & CD3>CD2 & CD2>CD4 | CD2>CD1 & CD1>CD3 & CD3>CD4,4,IF(CD2>CD1 & CD1>CD4 & CD4>CD3,3,IF(CD1>CD3 & CD3>CD4 & CD4>CD2 | CD1>CD4 & CD4>CD2 & CD2>CD3 | CD2>CD3 & CD3>CD1 & CD1>CD4 | CD3>CD1 & CD1>CD2 & CD2>CD4,2,IF(CD1>CD4 & CD4>CD3 & CD3>CD2 | CD3>CD2 & CD2>CD1 & CD1>CD4,1,0)))));
            CDCondition1.Name = "CDCondition1";
            FormulaData CDCondition2=IF(CD4>CD3 & CD3>CD2 & CD2>CD1,-5,IF(CD3>CD4 & CD4>CD2 & CD2>CD1 | CD4>CD2 & CD2>CD3 & CD3>CD1 | CD4>CD3 & CD3>CD1 & CD1>CD2,-4,IF(CD3>CD4 & CD4>CD1 & CD1>CD2,-3,IF(CD2>CD4 & CD4>CD3 & CD3>CD1 | CD3>CD2 & CD2>CD4 & CD4>CD1 | CD4>CD1 & CD1>CD3 & CD3>CD2 | CD4>CD2 & CD2>CD1 & CD1>CD3,-2,IF(CD2>CD3 & CD3>CD4 & CD4>CD1 | CD4>CD1 & CD1>CD2 & CD2>CD3,-1,0)))));
            CDCondition2.Name = "CDCondition2";
            FormulaData CWCondition1=IF(CW1>CW2 & CW2>CW3 & CW3>CW4,50,IF(CW1>CW2 & CW2>CW4 & CW4>CW3 | CW1>CW3 & CW3>CW2 & CW2>CW4 | CW2>CW1 & CW1>CW3 & CW3>CW4,40,IF(CW2>CW1 & CW1>CW4 & CW4>CW3,30,IF(CW1>CW3 & CW3>CW4 & CW4>CW2 | CW1>CW4 & CW4>CW2 & CW2>CW3 | CW2>CW3 & CW3>CW1 & CW1>CW4 | CW3>CW1 & CW1>CW2 & CW2>CW4,20,IF(CW1>CW4 & CW4>CW3 & CW3>CW2 | CW3>CW2 & CW2>CW1 & CW1>CW4,10,0)))));
            CWCondition1.Name = "CWCondition1";
            FormulaData CWCondition2=IF(CW4>CW3 & CW3>CW2 & CW2>CW1,-50,IF(CW3>CW4 & CW4>CW2 & CW2>CW1 | CW4>CW2 & CW2>CW3 & CW3>CW1 | CW4>CW3 & CW3>CW1 & CW1>CW2,-40,IF(CW3>CW4 & CW4>CW1 & CW1>CW2,-30,IF(CW2>CW4 & CW4>CW3 & CW3>CW1 | CW3>CW2 & CW2>CW4 & CW4>CW1 | CW4>CW1 & CW1>CW3 & CW3>CW2 | CW4>CW2 & CW2>CW1 & CW1>CW3,-20,IF(CW2>CW3 & CW3>CW4 & CW4>CW1 | CW4>CW1 & CW1>CW2 & CW2>CW3,-10,0)))));
            CWCondition2.Name = "CWCondition2";
            FormulaData DDCondition1=IF(DD1>DD2 & DD2>DD3 & DD3>DD4,5,IF(DD1>DD2 & DD2>DD4 & DD4>DD3 | DD1>DD3 & DD3>DD2 & DD2>DD4 | DD2>DD1 & DD1>DD3 & DD3>DD4,4,IF(DD2>DD1 & DD1>DD4 & DD4>DD3,3,IF(DD1>DD3 & DD3>DD4 & DD4>DD2 | DD1>DD4 & DD4>DD2 & DD2>DD3 | DD2>DD3 & DD3>DD1 & DD1>DD4 | DD3>DD1 & DD1>DD2 & DD2>DD4,2,IF(DD1>DD4 & DD4>DD3 & DD3>DD2 | DD3>DD2 & DD2>DD1 & DD1>DD4,1,0)))));
            DDCondition1.Name = "DDCondition1";
            FormulaData DDCondition2=IF(DD4>DD3 & DD3>DD2 & DD2>DD1,-5,IF(DD3>DD4 & DD4>DD2 & DD2>DD1 | DD4>DD2 & DD2>DD3 & DD3>DD1 | DD4>DD3 & DD3>DD1 & DD1>DD2,-4,IF(DD3>DD4 & DD4>DD1 & DD1>DD2,-3,IF(DD2>DD4 & DD4>DD3 & DD3>DD1 | DD3>DD2 & DD2>DD4 & DD4>DD1 | DD4>DD1 & DD1>DD3 & DD3>DD2 | DD4>DD2 & DD2>DD1 & DD1>DD3,-2,IF(DD2>DD3 & DD3>DD4 & DD4>DD1 | DD4>DD1 & DD1>DD2 & DD2>DD3,-1,0)))));
            DDCondition2.Name = "DDCondition2";
            FormulaData DWCondition1=IF(DW1>DW2 & DW2>DW3 & DW3>DW4,50,IF(DW1>DW2 & DW2>DW4 & DW4>DW3 | DW1>DW3 & DW3>DW2 & DW2>DW4 | DW2>DW1 & DW1>DW3 & DW3>DW4,40,IF(DW2>DW1 & DW1>DW4 & DW4>DW3,30,IF(DW1>DW3 & DW3>DW4 & DW4>DW2 | DW1>DW4 & DW4>DW2 & DW2>DW3 | DW2>DW3 & DW3>DW1 & DW1>DW4 | DW3>DW1 & DW1>DW2 & DW2>DW4,20,IF(DW1>DW4 & DW4>DW3 & DW3>DW2 | DW3>DW2 & DW2>DW1 & DW1>DW4,10,0)))));
            DWCondition1.Name = "DWCondition1";
            FormulaData DWCondition2=IF(DW4>DW3 & DW3>DW2 & DW2>DW1,-50,IF(DW3>DW4 & DW4>DW2 & DW2>DW1 | DW4>DW2 & DW2>DW3 & DW3>DW1 | DW4>DW3 & DW3>DW1 & DW1>DW2,-40,IF(DW3>DW4 & DW4>DW1 & DW1>DW2,-30,IF(DW2>DW4 & DW4>DW3 & DW3>DW1 | DW3>DW2 & DW2>DW4 & DW4>DW1 | DW4>DW1 & DW1>DW3 & DW3>DW2 | DW4>DW2 & DW2>DW1 & DW1>DW3,-20,IF(DW2>DW3 & DW3>DW4 & DW4>DW1 | DW4>DW1 & DW1>DW2 & DW2>DW3,-10,0)))));
            DWCondition2.Name = "DWCondition2";
            FormulaData EDCondition1=IF(ED1>ED2 & ED2>ED3 & ED3>ED4,5,IF(ED1>ED2 & ED2>ED4 & ED4>ED3 | ED1>ED3 & ED3>ED2 & ED2>ED4 | ED2>ED1 & ED1>ED3 & ED3>ED4,4,IF(ED2>ED1 & ED1>ED4 & ED4>ED3,3,IF(ED1>ED3 & ED3>ED4 & ED4>ED2 | ED1>ED4 & ED4>ED2 & ED2>ED3 | ED2>ED3 & ED3>ED1 & ED1>ED4 | ED3>ED1 & ED1>ED2 & ED2>ED4,2,IF(ED1>ED4 & ED4>ED3 & ED3>ED2 | ED3>ED2 & ED2>ED1 & ED1>ED4,1,0)))));
            EDCondition1.Name = "EDCondition1";
            FormulaData EDCondition2=IF(ED4>ED3 & ED3>ED2 & ED2>ED1,-5,IF(ED3>ED4 & ED4>ED2 & ED2>ED1 | ED4>ED2 & ED2>ED3 & ED3>ED1 | ED4>ED3 & ED3>ED1 & ED1>ED2,-4,IF(ED3>ED4 & ED4>ED1 & ED1>ED2,-3,IF(ED2>ED4 & ED4>ED3 & ED3>ED1 | ED3>ED2 & ED2>ED4 & ED4>ED1 | ED4>ED1 & ED1>ED3 & ED3>ED2 | ED4>ED2 & ED2>ED1 & ED1>ED3,-2,IF(ED2>ED3 & ED3>ED4 & ED4>ED1 | ED4>ED1 & ED1>ED2 & ED2>ED3,-1,0)))));
            EDCondition2.Name = "EDCondition2";
            FormulaData EWCondition1=IF(EW1>EW2 & EW2>EW3 & EW3>EW4,50,IF(EW1>EW2 & EW2>EW4 & EW4>EW3 | EW1>EW3 & EW3>EW2 & EW2>EW4 | EW2>EW1 & EW1>EW3 & EW3>EW4,40,IF(EW2>EW1 & EW1>EW4 & EW4>EW3,30,IF(EW1>EW3 & EW3>EW4 & EW4>EW2 | EW1>EW4 & EW4>EW2 & EW2>EW3 | EW2>EW3 & EW3>EW1 & EW1>EW4 | EW3>EW1 & EW1>EW2 & EW2>EW4,20,IF(EW1>EW4 & EW4>EW3 & EW3>EW2 | EW3>EW2 & EW2>EW1 & EW1>EW4,10,0)))));
            EWCondition1.Name = "EWCondition1";
            FormulaData EWCondition2=IF(EW4>EW3 & EW3>EW2 & EW2>EW1,-50,IF(EW3>EW4 & EW4>EW2 & EW2>EW1 | EW4>EW2 & EW2>EW3 & EW3>EW1 | EW4>EW3 & EW3>EW1 & EW1>EW2,-40,IF(EW3>EW4 & EW4>EW1 & EW1>EW2,-30,IF(EW2>EW4 & EW4>EW3 & EW3>EW1 | EW3>EW2 & EW2>EW4 & EW4>EW1 | EW4>EW1 & EW1>EW3 & EW3>EW2 | EW4>EW2 & EW2>EW1 & EW1>EW3,-20,IF(EW2>EW3 & EW3>EW4 & EW4>EW1 | EW4>EW1 & EW1>EW2 & EW2>EW3,-10,0)))));
            EWCondition2.Name = "EWCondition2";
            FormulaData FDCondition1=IF(FD1>FD2 & FD2>FD3 & FD3>FD4,5,IF(FD1>FD2 & FD2>FD4 & FD4>FD3 | FD1>FD3 & FD3>FD2 & FD2>FD4 | FD2>FD1 & FD1>FD3 & FD3>FD4,4,IF(FD2>FD1 & FD1>FD4 & FD4>FD3,3,IF(FD1>FD3 & FD3>FD4 & FD4>FD2 | FD1>FD4 & FD4>FD2 & FD2>FD3 | FD2>FD3 & FD3>FD1 & FD1>FD4 | FD3>FD1 & FD1>FD2 & FD2>FD4,2,IF(FD1>FD4 & FD4>FD3 & FD3>FD2 | FD3>FD2 & FD2>FD1 & FD1>FD4,1,0)))));
            FDCondition1.Name = "FDCondition1";
            FormulaData FDCondition2=IF(FD4>FD3 & FD3>FD2 & FD2>FD1,-5,IF(FD3>FD4 & FD4>FD2 & FD2>FD1 | FD4>FD2 & FD2>FD3 & FD3>FD1 | FD4>FD3 & FD3>FD1 & FD1>FD2,-4,IF(FD3>FD4 & FD4>FD1 & FD1>FD2,-3,IF(FD2>FD4 & FD4>FD3 & FD3>FD1 | FD3>FD2 & FD2>FD4 & FD4>FD1 | FD4>FD1 & FD1>FD3 & FD3>FD2 | FD4>FD2 & FD2>FD1 & FD1>FD3,-2,IF(FD2>FD3 & FD3>FD4 & FD4>FD1 | FD4>FD1 & FD1>FD2 & FD2>FD3,-1,0)))));
            FDCondition2.Name = "FDCondition2";
            FormulaData FWCondition1=IF(FW1>FW2 & FW2>FW3 & FW3>FW4,50,IF(FW1>FW2 & FW2>FW4 & FW4>FW3 | FW1>FW3 & FW3>FW2 & FW2>FW4 | FW2>FW1 & FW1>FW3 & FW3>FW4,40,IF(FW2>FW1 & FW1>FW4 & FW4>FW3,30,IF(FW1>FW3 & FW3>FW4 & FW4>FW2 | FW1>FW4 & FW4>FW2 & FW2>FW3 | FW2>FW3 & FW3>FW1 & FW1>FW4 | FW3>FW1 & FW1>FW2 & FW2>FW4,20,IF(FW1>FW4 & FW4>FW3 & FW3>FW2 | FW3>FW2 & FW2>FW1 & FW1>FW4,10,0)))));
            FWCondition1.Name = "FWCondition1";
            FormulaData FWCondition2=IF(FW4>FW3 & FW3>FW2 & FW2>FW1,-50,IF(FW3>FW4 & FW4>FW2 & FW2>FW1 | FW4>FW2 & FW2>FW3 & FW3>FW1 | FW4>FW3 & FW3>FW1 & FW1>FW2,-40,IF(FW3>FW4 & FW4>FW1 & FW1>FW2,-30,IF(FW2>FW4 & FW4>FW3 & FW3>FW1 | FW3>FW2 & FW2>FW4 & FW4>FW1 | FW4>FW1 & FW1>FW3 & FW3>FW2 | FW4>FW2 & FW2>FW1 & FW1>FW3,-20,IF(FW2>FW3 & FW3>FW4 & FW4>FW1 | FW4>FW1 & FW1>FW2 & FW2>FW3,-10,0)))));
            FWCondition2.Name = "FWCondition2";
            FormulaData GDCondition1=IF(GD1>GD2 & GD2>GD3 & GD3>GD4,5,IF(GD1>GD2 & GD2>GD4 & GD4>GD3 | GD1>GD3 & GD3>GD2 & GD2>GD4 | GD2>GD1 & GD1>GD3 & GD3>GD4,4,IF(GD2>GD1 & GD1>GD4 & GD4>GD3,3,IF(GD1>GD3 & GD3>GD4 & GD4>GD2 | GD1>GD4 & GD4>GD2 & GD2>GD3 | GD2>GD3 & GD3>GD1 & GD1>GD4 | GD3>GD1 & GD1>GD2 & GD2>GD4,2,IF(GD1>GD4 & GD4>GD3 & GD3>GD2 | GD3>GD2 & GD2>GD1 & GD1>GD4,1,0)))));
            GDCondition1.Name = "GDCondition1";
            FormulaData GDCondition2=IF(GD4>GD3 & GD3>GD2 & GD2>GD1,-5,IF(GD3>GD4 & GD4>GD2 & GD2>GD1 | GD4>GD2 & GD2>GD3 & GD3>GD1 | GD4>GD3 & GD3>GD1 & GD1>GD2,-4,IF(GD3>GD4 & GD4>GD1 & GD1>GD2,-3,IF(GD2>GD4 & GD4>GD3 & GD3>GD1 | GD3>GD2 & GD2>GD4 & GD4>GD1 | GD4>GD1 & GD1>GD3 & GD3>GD2 | GD4>GD2 & GD2>GD1 & GD1>GD3,-2,IF(GD2>GD3 & GD3>GD4 & GD4>GD1 | GD4>GD1 & GD1>GD2 & GD2>GD3,-1,0)))));
            GDCondition2.Name = "GDCondition2";
            FormulaData GWCondition1=IF(GW1>GW2 & GW2>GW3 & GW3>GW4,50,IF(GW1>GW2 & GW2>GW4 & GW4>GW3 | GW1>GW3 & GW3>GW2 & GW2>GW4 | GW2>GW1 & GW1>GW3 & GW3>GW4,40,IF(GW2>GW1 & GW1>GW4 & GW4>GW3,30,IF(GW1>GW3 & GW3>GW4 & GW4>GW2 | GW1>GW4 & GW4>GW2 & GW2>GW3 | GW2>GW3 & GW3>GW1 & GW1>GW4 | GW3>GW1 & GW1>GW2 & GW2>GW4,20,IF(GW1>GW4 & GW4>GW3 & GW3>GW2 | GW3>GW2 & GW2>GW1 & GW1>GW4,10,0)))));
            GWCondition1.Name = "GWCondition1";
            FormulaData GWCondition2=IF(GW4>GW3 & GW3>GW2 & GW2>GW1,-50,IF(GW3>GW4 & GW4>GW2 & GW2>GW1 | GW4>GW2 & GW2>GW3 & GW3>GW1 | GW4>GW3 & GW3>GW1 & GW1>GW2,-40,IF(GW3>GW4 & GW4>GW1 & GW1>GW2,-30,IF(GW2>GW4 & GW4>GW3 & GW3>GW1 | GW3>GW2 & GW2>GW4 & GW4>GW1 | GW4>GW1 & GW1>GW3 & GW3>GW2 | GW4>GW2 & GW2>GW1 & GW1>GW3,-20,IF(GW2>GW3 & GW3>GW4 & GW4>GW1 | GW4>GW1 & GW1>GW2 & GW2>GW3,-10,0)))));
            GWCondition2.Name = "GWCondition2";
            FormulaData HDCondition1=IF(HD1>HD2 & HD2>HD3 & HD3>HD4,5,IF(HD1>HD2 & HD2>HD4 & HD4>HD3 | HD1>HD3 & HD3>HD2 & HD2>HD4 | HD2>HD1 & HD1>HD3 & HD3>HD4,4,IF(HD2>HD1 & HD1>HD4 & HD4>HD3,3,IF(HD1>HD3 & HD3>HD4 & HD4>HD2 | HD1>HD4 & HD4>HD2 & HD2>HD3 | HD2>HD3 & HD3>HD1 & HD1>HD4 | HD3>HD1 & HD1>HD2 & HD2>HD4,2,IF(HD1>HD4 & HD4>HD3 & HD3>HD2 | HD3>HD2 & HD2>HD1 & HD1>HD4,1,0)))));
            HDCondition1.Name = "HDCondition1";
            FormulaData HDCondition2=IF(HD4>HD3 & HD3>HD2 & HD2>HD1,-5,IF(HD3>HD4 & HD4>HD2 & HD2>HD1 | HD4>HD2 & HD2>HD3 & HD3>HD1 | HD4>HD3 & HD3>HD1 & HD1>HD2,-4,IF(HD3>HD4 & HD4>HD1 & HD1>HD2,-3,IF(HD2>HD4 & HD4>HD3 & HD3>HD1 | HD3>HD2 & HD2>HD4 & HD4>HD1 | HD4>HD1 & HD1>HD3 & HD3>HD2 | HD4>HD2 & HD2>HD1 & HD1>HD3,-2,IF(HD2>HD3 & HD3>HD4 & HD4>HD1 | HD4>HD1 & HD1>HD2 & HD2>HD3,-1,0)))));
            HDCondition2.Name = "HDCondition2";
            FormulaData HWCondition1=IF(HW1>HW2 & HW2>HW3 & HW3>HW4,50,IF(HW1>HW2 & HW2>HW4 & HW4>HW3 | HW1>HW3 & HW3>HW2 & HW2>HW4 | HW2>HW1 & HW1>HW3 & HW3>HW4,40,IF(HW2>HW1 & HW1>HW4 & HW4>HW3,30,IF(HW1>HW3 & HW3>HW4 & HW4>HW2 | HW1>HW4 & HW4>HW2 & HW2>HW3 | HW2>HW3 & HW3>HW1 & HW1>HW4 | HW3>HW1 & HW1>HW2 & HW2>HW4,20,IF(HW1>HW4 & HW4>HW3 & HW3>HW2 | HW3>HW2 & HW2>HW1 & HW1>HW4,10,0)))));
            HWCondition1.Name = "HWCondition1";
            FormulaData HWCondition2=IF(HW4>HW3 & HW3>HW2 & HW2>HW1,-50,IF(HW3>HW4 & HW4>HW2 & HW2>HW1 | HW4>HW2 & HW2>HW3 & HW3>HW1 | HW4>HW3 & HW3>HW1 & HW1>HW2,-40,IF(HW3>HW4 & HW4>HW1 & HW1>HW2,-30,IF(HW2>HW4 & HW4>HW3 & HW3>HW1 | HW3>HW2 & HW2>HW4 & HW4>HW1 | HW4>HW1 & HW1>HW3 & HW3>HW2 | HW4>HW2 & HW2>HW1 & HW1>HW3,-20,IF(HW2>HW3 & HW3>HW4 & HW4>HW1 | HW4>HW1 & HW1>HW2 & HW2>HW3,-10,0)))));
            HWCondition2.Name = "HWCondition2";
            FormulaData IDCondition1=IF(ID1>ID2 & ID2>ID3 & ID3>ID4,5,IF(ID1>ID2 & ID2>ID4 & ID4>ID3 | ID1>ID3 & ID3>ID2 & ID2>ID4 | ID2>ID1 & ID1>ID3 & ID3>ID4,4,IF(ID2>ID1 & ID1>ID4 & ID4>ID3,3,IF(ID1>ID3 & ID3>ID4 & ID4>ID2 | ID1>ID4 & ID4>ID2 & ID2>ID3 | ID2>ID3 & ID3>ID1 & ID1>ID4 | ID3>ID1 & ID1>ID2 & ID2>ID4,2,IF(ID1>ID4 & ID4>ID3 & ID3>ID2 | ID3>ID2 & ID2>ID1 & ID1>ID4,1,0)))));
            IDCondition1.Name = "IDCondition1";
            FormulaData IDCondition2=IF(ID4>ID3 & ID3>ID2 & ID2>ID1,-5,IF(ID3>ID4 & ID4>ID2 & ID2>ID1 | ID4>ID2 & ID2>ID3 & ID3>ID1 | ID4>ID3 & ID3>ID1 & ID1>ID2,-4,IF(ID3>ID4 & ID4>ID1 & ID1>ID2,-3,IF(ID2>ID4 & ID4>ID3 & ID3>ID1 | ID3>ID2 & ID2>ID4 & ID4>ID1 | ID4>ID1 & ID1>ID3 & ID3>ID2 | ID4>ID2 & ID2>ID1 & ID1>ID3,-2,IF(ID2>ID3 & ID3>ID4 & ID4>ID1 | ID4>ID1 & ID1>ID2 & ID2>ID3,-1,0)))));
            IDCondition2.Name = "IDCondition2";
            FormulaData IWCondition1=IF(IW1>IW2 & IW2>IW3 & IW3>IW4,50,IF(IW1>IW2 & IW2>IW4 & IW4>IW3 | IW1>IW3 & IW3>IW2 & IW2>IW4 | IW2>IW1 & IW1>IW3 & IW3>IW4,40,IF(IW2>IW1 & IW1>IW4 & IW4>IW3,30,IF(IW1>IW3 & IW3>IW4 & IW4>IW2 | IW1>IW4 & IW4>IW2 & IW2>IW3 | IW2>IW3 & IW3>IW1 & IW1>IW4 | IW3>IW1 & IW1>IW2 & IW2>IW4,20,IF(IW1>IW4 & IW4>IW3 & IW3>IW2 | IW3>IW2 & IW2>IW1 & IW1>IW4,10,0)))));
            IWCondition1.Name = "IWCondition1";
            FormulaData IWCondition2=IF(IW4>IW3 & IW3>IW2 & IW2>IW1,-50,IF(IW3>IW4 & IW4>IW2 & IW2>IW1 | IW4>IW2 & IW2>IW3 & IW3>IW1 | IW4>IW3 & IW3>IW1 & IW1>IW2,-40,IF(IW3>IW4 & IW4>IW1 & IW1>IW2,-30,IF(IW2>IW4 & IW4>IW3 & IW3>IW1 | IW3>IW2 & IW2>IW4 & IW4>IW1 | IW4>IW1 & IW1>IW3 & IW3>IW2 | IW4>IW2 & IW2>IW1 & IW1>IW3,-20,IF(IW2>IW3 & IW3>IW4 & IW4>IW1 | IW4>IW1 & IW1>IW2 & IW2>IW3,-10,0)))));
            IWCondition2.Name = "IWCondition2";
            FormulaData JDCondition1=IF(JD1>JD2 & JD2>JD3 & JD3>JD4,5,IF(JD1>JD2 & JD2>JD4 & JD4>JD3 | JD1>JD3 & JD3>JD2 & JD2>JD4 | JD2>JD1 & JD1>JD3 & JD3>JD4,4,IF(JD2>JD1 & JD1>JD4 & JD4>JD3,3,IF(JD1>JD3 & JD3>JD4 & JD4>JD2 | JD1>JD4 & JD4>JD2 & JD2>JD3 | JD2>JD3 & JD3>JD1 & JD1>JD4 | JD3>JD1 & JD1>JD2 & JD2>JD4,2,IF(JD1>JD4 & JD4>JD3 & JD3>JD2 | JD3>JD2 & JD2>JD1 & JD1>JD4,1,0)))));
            JDCondition1.Name = "JDCondition1";
            FormulaData JDCondition2=IF(JD4>JD3 & JD3>JD2 & JD2>JD1,-5,IF(JD3>JD4 & JD4>JD2 & JD2>JD1 | JD4>JD2 & JD2>JD3 & JD3>JD1 | JD4>JD3 & JD3>JD1 & JD1>JD2,-4,IF(JD3>JD4 & JD4>JD1 & JD1>JD2,-3,IF(JD2>JD4 & JD4>JD3 & JD3>JD1 | JD3>JD2 & JD2>JD4 & JD4>JD1 | JD4>JD1 & JD1>JD3 & JD3>JD2 | JD4>JD2 & JD2>JD1 & JD1>JD3,-2,IF(JD2>JD3 & JD3>JD4 & JD4>JD1 | JD4>JD1 & JD1>JD2 & JD2>JD3,-1,0)))));
            JDCondition2.Name = "JDCondition2";
            FormulaData JWCondition1=IF(JW1>JW2 & JW2>JW3 & JW3>JW4,50,IF(JW1>JW2 & JW2>JW4 & JW4>JW3 | JW1>JW3 & JW3>JW2 & JW2>JW4 | JW2>JW1 & JW1>JW3 & JW3>JW4,40,IF(JW2>JW1 & JW1>JW4 & JW4>JW3,30,IF(JW1>JW3 & JW3>JW4 & JW4>JW2 | JW1>JW4 & JW4>JW2 & JW2>JW3 | JW2>JW3 & JW3>JW1 & JW1>JW4 | JW3>JW1 & JW1>JW2 & JW2>JW4,20,IF(JW1>JW4 & JW4>JW3 & JW3>JW2 | JW3>JW2 & JW2>JW1 & JW1>JW4,10,0)))));
            JWCondition1.Name = "JWCondition1";
            FormulaData JWCondition2=IF(JW4>JW3 & JW3>JW2 & JW2>JW1,-50,IF(JW3>JW4 & JW4>JW2 & JW2>JW1 | JW4>JW2 & JW2>JW3 & JW3>JW1 | JW4>JW3 & JW3>JW1 & JW1>JW2,-40,IF(JW3>JW4 & JW4>JW1 & JW1>JW2,-30,IF(JW2>JW4 & JW4>JW3 & JW3>JW1 | JW3>JW2 & JW2>JW4 & JW4>JW1 | JW4>JW1 & JW1>JW3 & JW3>JW2 | JW4>JW2 & JW2>JW1 & JW1>JW3,-20,IF(JW2>JW3 & JW3>JW4 & JW4>JW1 | JW4>JW1 & JW1>JW2 & JW2>JW3,-10,0)))));
            JWCondition2.Name = "JWCondition2";


            // WT is the W result alone, and TT adds the D result, so TT - WT equals
            // DCondition1+DCondition2. Example: W4>W3>W2>W1 with D1>D2>D3>D4 gives WT -50 and TT
            // -45.
            FormulaData WT=WCondition1+WCondition2;
            WT.Name = "WT";
            FormulaData TT=WCondition1+WCondition2+DCondition1+DCondition2;
            TT.Name = "TT";

            // The same two totals for set B; the pairs below follow the same pattern for sets C to
            // J.
            FormulaData BWT=BWCondition1+BWCondition2;
            BWT.Name = "BWT";
            FormulaData BTT=BWCondition1+BWCondition2+BDCondition1+BDCondition2;
            BTT.Name = "BTT";
            FormulaData CWT=CWCondition1+CWCondition2;
            CWT.Name = "CWT";
            FormulaData CTT=CWCondition1+CWCondition2+CDCondition1+CDCondition2;
            CTT.Name = "CTT";
            FormulaData DWT=DWCondition1+DWCondition2;
            DWT.Name = "DWT";
            FormulaData DTT=DWCondition1+DWCondition2+DDCondition1+DDCondition2;
            DTT.Name = "DTT";
            FormulaData EWT=EWCondition1+EWCondition2;
            EWT.Name = "EWT";
            FormulaData ETT=EWCondition1+EWCondition2+EDCondition1+EDCondition2;
            ETT.Name = "ETT";
            FormulaData FWT=FWCondition1+FWCondition2;
            FWT.Name = "FWT";
            FormulaData FTT=FWCondition1+FWCondition2+FDCondition1+FDCondition2;
            FTT.Name = "FTT";
            FormulaData GWT=GWCondition1+GWCondition2;
            GWT.Name = "GWT";
            FormulaData GTT=GWCondition1+GWCondition2+GDCondition1+GDCondition2;
            GTT.Name = "GTT";
            FormulaData HWT=HWCondition1+HWCondition2;
            HWT.Name = "HWT";
            FormulaData HTT=HWCondition1+HWCondition2+HDCondition1+HDCondition2;
            HTT.Name = "HTT";
            FormulaData IWT=IWCondition1+IWCondition2;
            IWT.Name = "IWT";
            FormulaData ITT=IWCondition1+IWCondition2+IDCondition1+IDCondition2;
            ITT.Name = "ITT";
            FormulaData JWT=JWCondition1+JWCondition2;
            JWT.Name = "JWT";
            FormulaData JTT=JWCondition1+JWCondition2+JDCondition1+JDCondition2;
            JTT.Name = "JTT";
            // Plain mean of the ten TT totals. WTTotal below is the plain mean of the ten WT
            // totals, so TTTotal - WTTotal is the sum of the ten D results divided by 10.
            FormulaData TTTotal=(TT+BTT+CTT+DTT+ETT+FTT+GTT+HTT+ITT+JTT)/10;
            TTTotal.Name = "TTTotal";
            FormulaData WTTotal=(WT+BWT+CWT+DWT+EWT+FWT+GWT+HWT+IWT+JWT)/10;
            WTTotal.Name = "WTTotal";
            // Weighted mean with weights 1 to 10, running from the unprefixed set to set J. The
            // weights add to 55, so the result stays within the -55 to 55 range of a single TT,
            // and set J counts ten times as much as the first set.
            FormulaData TTTotalW=(TT+2*BTT+3*CTT+4*DTT+5*ETT+6*FTT+7*GTT+8*HTT+9*ITT+10*JTT)/55;
            TTTotalW.Name = "TTTotalW";
            FormulaData WTTotalW=(WT+2*BWT+3*CWT+4*DWT+5*EWT+6*FWT+7*GWT+8*HWT+9*IWT+10*JWT)/55;
            WTTotalW.Name = "WTTotalW";


            // Since TT - WT is the set's D result, A1 is 1 exactly when DCondition1+DCondition2 is
            // 0 or more, whatever the W quartet does. In the -45 against -50 example above, A1 is
            // 1. A2 to A10 apply the same test to sets B to J.
            FormulaData A1=IF(TT>=WT,1,0);
            A1.Name = "A1";
            FormulaData A2=IF(BTT>=BWT,1,0);
            A2.Name = "A2";
            FormulaData A3=IF(CTT>=CWT,1,0);
            A3.Name = "A3";
            FormulaData A4=IF(DTT>=DWT,1,0);
            A4.Name = "A4";
            FormulaData A5=IF(ETT>=EWT,1,0);
            A5.Name = "A5";
            FormulaData A6=IF(FTT>=FWT,1,0);
            A6.Name = "A6";
            FormulaData A7=IF(GTT>=GWT,1,0);
            A7.Name = "A7";
            FormulaData A8=IF(HTT>=HWT,1,0);
            A8.Name = "A8";
            FormulaData A9=IF(ITT>=IWT,1,0);
            A9.Name = "A9";
            FormulaData A10=IF(JTT>=JWT,1,0);
            A10.Name = "A10";
            // 1 when the ten D results sum to 0 or more, because the W parts cancel in the
            // comparison.
            FormulaData A11=IF(TTTotal>=WTTotal,1,0);
            A11.Name = "A11";
            // 1 when the D results, weighted 1 to 10 with set J heaviest, sum to 0 or more.
            FormulaData A12=IF(TTTotalW>=WTTotalW,1,0);
            A12.Name = "A12";

            // Closeup and CloseDn are complements: a close equal to the previous close counts as
            // up, so on each bar with a previous close exactly one of them holds.
            FormulaData Closeup=CLOSE>=REF(CLOSE,1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn=CLOSE<REF(CLOSE,1);
            CloseDn.Name = "CloseDn";


            // DALDARA selects the scoring mode. Mode 1 uses the weighted total, mode 2 the plain
            // total, modes 3 to 12 use A1 to A10, mode 13 compares the close with the short pivot
            // lines, and mode 14 compares it with Tenkan and Kijun. Any other DALDARA value leaves
            // every AA series NaN, so no bar is recoloured.
            FormulaData AA1=IF(DALDARA==1 & A12==0 & Closeup,STOCK,IF(DALDARA==2 & A11==0 & Closeup,STOCK,double.NaN));
            // Each AA series takes STOCK where its test holds and NaN elsewhere. In modes 1 and 2,
            // the four series split on the score bit and the close direction: an A value of 0 is
            // red and 1 is green, a rising close gets the white brush, and a falling close is
            // filled in its outline colour.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Example: DALDARA 1, A12 equal to 0 and a close below the prior close select this
            // series. In modes 1 and 2, each bar lands in exactly one of AA1 to AA4.
            FormulaData AA2=IF(DALDARA==1 & A12==0 & CloseDn,STOCK,IF(DALDARA==2 & A11==0 & CloseDn,STOCK,double.NaN));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A12, or A11 in mode 2, equal to 1 with a rising or equal close gives a green outline
            // on a white brush.
            FormulaData AA3=IF(DALDARA==1 & A12==1 & Closeup,STOCK,IF(DALDARA==2 & A11==1 & Closeup,STOCK,double.NaN));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA4=IF(DALDARA==1 & A12==1 & CloseDn,STOCK,IF(DALDARA==2 & A11==1 & CloseDn,STOCK,double.NaN));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            // Modes 3 to 7 share AA5 to AA8. Each nested IF tries the modes in turn, and because
            // DALDARA equals at most one of them, at most one branch can match. Bars whose A value
            // is 0 are dark red and those with 1 are blue.
            FormulaData AA5=IF(DALDARA==3 & A1==0 & Closeup,STOCK,IF(DALDARA==4 & A2==0 & Closeup,STOCK,IF(DALDARA==5 & A3==0 & Closeup,STOCK,IF(DALDARA==6 & A4==0 & Closeup,STOCK,IF(DALDARA==7 & A5==0 & Closeup,STOCK,double.NaN)))));
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA6=IF(DALDARA==3 & A1==0 & CloseDn,STOCK,IF(DALDARA==4 & A2==0 & CloseDn,STOCK,IF(DALDARA==5 & A3==0 & CloseDn,STOCK,IF(DALDARA==6 & A4==0 & CloseDn,STOCK,IF(DALDARA==7 & A5==0 & CloseDn,STOCK,double.NaN)))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA7=IF(DALDARA==3 & A1==1 & Closeup,STOCK,IF(DALDARA==4 & A2==1 & Closeup,STOCK,IF(DALDARA==5 & A3==1 & Closeup,STOCK,IF(DALDARA==6 & A4==1 & Closeup,STOCK,IF(DALDARA==7 & A5==1 & Closeup,STOCK,double.NaN)))));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8=IF(DALDARA==3 & A1==1 & CloseDn,STOCK,IF(DALDARA==4 & A2==1 & CloseDn,STOCK,IF(DALDARA==5 & A3==1 & CloseDn,STOCK,IF(DALDARA==6 & A4==1 & CloseDn,STOCK,IF(DALDARA==7 & A5==1 & CloseDn,STOCK,double.NaN)))));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Modes 8 to 12 run through AA9 to AA12 with attribute strings identical to those of
            // AA5 to AA8, so both mode groups colour bars the same way.
            FormulaData AA9=IF(DALDARA==8 & A6==0 & Closeup,STOCK,IF(DALDARA==9 & A7==0 & Closeup,STOCK,IF(DALDARA==10 & A8==0 & Closeup,STOCK,IF(DALDARA==11 & A9==0 & Closeup,STOCK,IF(DALDARA==12 & A10==0 & Closeup,STOCK,double.NaN)))));
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA10=IF(DALDARA==8 & A6==0 & CloseDn,STOCK,IF(DALDARA==9 & A7==0 & CloseDn,STOCK,IF(DALDARA==10 & A8==0 & CloseDn,STOCK,IF(DALDARA==11 & A9==0 & CloseDn,STOCK,IF(DALDARA==12 & A10==0 & CloseDn,STOCK,double.NaN)))));
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA11=IF(DALDARA==8 & A6==1 & Closeup,STOCK,IF(DALDARA==9 & A7==1 & Closeup,STOCK,IF(DALDARA==10 & A8==1 & Closeup,STOCK,IF(DALDARA==11 & A9==1 & Closeup,STOCK,IF(DALDARA==12 & A10==1 & Closeup,STOCK,double.NaN)))));
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12=IF(DALDARA==8 & A6==1 & CloseDn,STOCK,IF(DALDARA==9 & A7==1 & CloseDn,STOCK,IF(DALDARA==10 & A8==1 & CloseDn,STOCK,IF(DALDARA==11 & A9==1 & CloseDn,STOCK,IF(DALDARA==12 & A10==1 & CloseDn,STOCK,double.NaN)))));
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 13 splits on the band between PLmn and PLmx. A close exactly on PLmn, below
            // PLmx, is gold.
            FormulaData AA13=IF(DALDARA==13 & CLOSE<PLmn & Closeup,STOCK,double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA14=IF(DALDARA==13 & CLOSE<PLmn & CloseDn,STOCK,double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // A close at or above PLmx is blue. With PLmx 101 and PLmn 99, a close of 101 is blue,
            // 100 is gold and 98.5 is dark red.
            FormulaData AA15=IF(DALDARA==13 & CLOSE>=PLmx & Closeup,STOCK,double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16=IF(DALDARA==13 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold test includes PLmn and excludes PLmx. A close equal to PLmx is handled by
            // AA15 and AA16 instead.
            FormulaData AA17=IF(DALDARA==13 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN);
            // When DD equals DD1R, PLmn and PLmx coincide, the gold test cannot hold, and every
            // bar is dark red or blue.
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18=IF(DALDARA==13 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 14 uses the same three-way split, with the lower and upper of Tenkan and Kijun
            // as the edges. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA19=IF(DALDARA==14 & CLOSE<MnTK & Closeup,STOCK,double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA20=IF(DALDARA==14 & CLOSE<MnTK & CloseDn,STOCK,double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // With Tenkan 105 and Kijun 103, MnTK is 103 and MxTK is 105: a close of 106 is blue,
            // 104 is gold and 102 is dark red. When Tenkan equals Kijun, the gold case cannot
            // occur.
            FormulaData AA21=IF(DALDARA==14 & CLOSE>=MxTK & Closeup,STOCK,double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA22=IF(DALDARA==14 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA23=IF(DALDARA==14 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA24=IF(DALDARA==14 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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
            SETTEXTVISIBLE(AA17,false);
            SETTEXTVISIBLE(AA18,false);
            SETTEXTVISIBLE(AA19,false);
            SETTEXTVISIBLE(AA20,false);
            SETTEXTVISIBLE(AA21,false);
            SETTEXTVISIBLE(AA22,false);
            SETTEXTVISIBLE(AA23,false);
            SETTEXTVISIBLE(AA24,false);




            // Returns 47 series: the nine band lines, five Ichimoku lines, six fills, three pivot
            // lines and 24 AA series. The filters, scores, totals, MID, PLmn, PLmx, MnTK and MxTK
            // are not part of the package.
            return new FormulaPackage(new FormulaData[] {
                UB4, 
                UB3, 
                UB2, 
                UB1, 
                Cen, 
                LB1, 
                LB2, 
                LB3, 
                LB4, 
                Tenkan, 
                Kijun, 
                Chikou, 
                SenkouA, 
                SenkouB, 
                FILLSAGB, 
                FILLSARD, 
                FILLGB, 
                FILLRD, 
                DD, 
                DD1R, 
                WD, 
                FillPlgb, 
                FillPlrd, 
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
                AA16,
                AA17,
                AA18,
                AA19,
                AA20,
                AA21,
                AA22,
                AA23,
                AA24
                }, "");
        }

        /// <summary>
        /// Fixed display name, the same whatever the parameter values.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Fixed help text returned on every call; the pair of "\n" puts a blank line between its
        /// two paragraphs.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin." +
                       " He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s." +
                       "\n" + "\n" +
                       "Ichimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
    }
}
