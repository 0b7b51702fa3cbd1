/*
 * Computes a banded indicator from the midpoint of each bar's open and close. Run passes that
 * midpoint through twenty-two two-pole Butterworth filters, with periods N1 to N22, and shifts
 * each filtered line by DISPLACE bars using REF. It then rates the close against each neighbouring
 * pair of lines as state 1 (at or above both), 2 (between) or 3 (at or below both). For each of
 * the twenty pairs it returns the state lagged by one to four bars and a signal that is non-zero
 * only on the bar where the state changes. The parameter fields feed Run, and Run assigns
 * DataProvider before it reads any price series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// One formula class: the constructor declares the tunable inputs, and Run turns one data
    /// provider into a package of output series.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Band_20_Alligator_Buttered_Displaced_3_Thru_60_Binary_2_MA_Template : FormulaBase
    {
        /// <summary>
        /// DISPLACE is the bar count given to REF for every filtered line, so all twenty-two lines
        /// move by the same amount.
        /// </summary>
        public double DISPLACE;
        /// <summary>
        /// N1 to N22 are the filter periods read by Run, one per Butterworth line; by default they
        /// rise in steps of three from 3 to 66.
        /// </summary>
        public double N1;
        public double N10;
        public double N11;
        public double N12;
        public double N13;
        public double N14;
        public double N15;
        public double N16;
        public double N17;
        public double N18;
        public double N19;
        public double N2;
        public double N20;
        public double N21;
        public double N22;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;

        public HK_Oracle_Band_20_Alligator_Buttered_Displaced_3_Thru_60_Binary_2_MA_Template() {
           // Each call passes a name, then three numeric strings and an empty string; Displace
           // uses 3, 0 and 100, and the periods use their default value, 0 and 200.
           base.AddParam("Displace","3", "0", "100", "", (FormulaParamType)0);
           // The periods are declared in text order (N1, N10 to N19, N2, N20 to N22, N3 to N9),
           // not numeric order, so the first string on each line does not rise from one line to
           // the next.
           base.AddParam("N1","3", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N10","30", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N11","33", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N12","36", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N13","39", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N14","42", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N15","45", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N16","48", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N17","51", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N18","54", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N19","57", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N2","6", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N20","60", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N21","63", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N22","66", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N3","9", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N4","12", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N5","15", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N6","18", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N7","21", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N8","24", "0", "200", "", (FormulaParamType)0);
           base.AddParam("N9","27", "0", "200", "", (FormulaParamType)0);
        }
            
        /// <summary>
        /// Builds every series in one pass over the provider: filtered lines, then pair states,
        /// then lags and change signals, and finally the package of lags and signals.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // This is set before OPEN and CLOSE are used below, so every series in this method is
            // read from the provider just passed in.
            DataProvider = DP;

            // Each line filters (OPEN+CLOSE)/2 and then shifts it by DISPLACE; a bar with open 10
            // and close 12 feeds 11 into the filter. Only the period argument changes from Butt1
            // to Butt22.
            FormulaData Butt1 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N1), DISPLACE); Butt1.Name = "Butt1";
            FormulaData Butt2 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N2), DISPLACE); Butt2.Name = "Butt2";
            FormulaData Butt3 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N3), DISPLACE); Butt3.Name = "Butt3";
            FormulaData Butt4 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N4), DISPLACE); Butt4.Name = "Butt4";
            FormulaData Butt5 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N5), DISPLACE); Butt5.Name = "Butt5";
            FormulaData Butt6 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N6), DISPLACE); Butt6.Name = "Butt6";
            FormulaData Butt7 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N7), DISPLACE); Butt7.Name = "Butt7";
            FormulaData Butt8 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N8), DISPLACE); Butt8.Name = "Butt8";
            FormulaData Butt9 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N9), DISPLACE); Butt9.Name = "Butt9";
            FormulaData Butt10 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N10), DISPLACE); Butt10.Name = "Butt10";
            FormulaData Butt11 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N11), DISPLACE); Butt11.Name = "Butt11";
            FormulaData Butt12 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N12), DISPLACE); Butt12.Name = "Butt12";
            FormulaData Butt13 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N13), DISPLACE); Butt13.Name = "Butt13";
            FormulaData Butt14 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N14), DISPLACE); Butt14.Name = "Butt14";
            FormulaData Butt15 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N15), DISPLACE); Butt15.Name = "Butt15";
            FormulaData Butt16 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N16), DISPLACE); Butt16.Name = "Butt16";
            FormulaData Butt17 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N17), DISPLACE); Butt17.Name = "Butt17";
            FormulaData Butt18 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N18), DISPLACE); Butt18.Name = "Butt18";
            FormulaData Butt19 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N19), DISPLACE); Butt19.Name = "Butt19";
            FormulaData Butt20 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N20), DISPLACE); Butt20.Name = "Butt20";
            // Butt21 is the highest-period line used in a comparison; it appears only as the
            // second member of the last pair, CP2t.
            FormulaData Butt21 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N21), DISPLACE); Butt21.Name = "Butt21";
            FormulaData Butt22 = REF(BUTTERWORTHFILTER_2POLE((this.OPEN+this.CLOSE)/2.0, N22), DISPLACE); Butt22.Name = "Butt22";

            // The tests run in order, so a close at or above the larger line gives 1 before the
            // lower test is tried. With Butt1=10 and Butt2=12, a close of 12.5 gives 1, 11 gives 2
            // and 9 gives 3. If both lines equal the close, the result is 1, not 3.
            FormulaData CP2a = IF(this.CLOSE >= MAX(Butt1, Butt2), 1, IF(this.CLOSE <= MIN(Butt1, Butt2), 3, 2)); CP2a.Name = "CP2a";
            FormulaData CP2b = IF(this.CLOSE >= MAX(Butt2, Butt3), 1, IF(this.CLOSE <= MIN(Butt2, Butt3), 3, 2)); CP2b.Name = "CP2b";
            FormulaData CP2c = IF(this.CLOSE >= MAX(Butt3, Butt4), 1, IF(this.CLOSE <= MIN(Butt3, Butt4), 3, 2)); CP2c.Name = "CP2c";
            FormulaData CP2d = IF(this.CLOSE >= MAX(Butt4, Butt5), 1, IF(this.CLOSE <= MIN(Butt4, Butt5), 3, 2)); CP2d.Name = "CP2d";
            FormulaData CP2e = IF(this.CLOSE >= MAX(Butt5, Butt6), 1, IF(this.CLOSE <= MIN(Butt5, Butt6), 3, 2)); CP2e.Name = "CP2e";
            FormulaData CP2f = IF(this.CLOSE >= MAX(Butt6, Butt7), 1, IF(this.CLOSE <= MIN(Butt6, Butt7), 3, 2)); CP2f.Name = "CP2f";
            FormulaData CP2g = IF(this.CLOSE >= MAX(Butt7, Butt8), 1, IF(this.CLOSE <= MIN(Butt7, Butt8), 3, 2)); CP2g.Name = "CP2g";
            FormulaData CP2h = IF(this.CLOSE >= MAX(Butt8, Butt9), 1, IF(this.CLOSE <= MIN(Butt8, Butt9), 3, 2)); CP2h.Name = "CP2h";
            FormulaData CP2i = IF(this.CLOSE >= MAX(Butt9, Butt10), 1, IF(this.CLOSE <= MIN(Butt9, Butt10), 3, 2)); CP2i.Name = "CP2i";
            FormulaData CP2j = IF(this.CLOSE >= MAX(Butt10, Butt11), 1, IF(this.CLOSE <= MIN(Butt10, Butt11), 3, 2)); CP2j.Name = "CP2j";
            FormulaData CP2k = IF(this.CLOSE >= MAX(Butt11, Butt12), 1, IF(this.CLOSE <= MIN(Butt11, Butt12), 3, 2)); CP2k.Name = "CP2k";
            FormulaData CP2l = IF(this.CLOSE >= MAX(Butt12, Butt13), 1, IF(this.CLOSE <= MIN(Butt12, Butt13), 3, 2)); CP2l.Name = "CP2l";
            FormulaData CP2m = IF(this.CLOSE >= MAX(Butt13, Butt14), 1, IF(this.CLOSE <= MIN(Butt13, Butt14), 3, 2)); CP2m.Name = "CP2m";
            FormulaData CP2n = IF(this.CLOSE >= MAX(Butt14, Butt15), 1, IF(this.CLOSE <= MIN(Butt14, Butt15), 3, 2)); CP2n.Name = "CP2n";
            FormulaData CP2o = IF(this.CLOSE >= MAX(Butt15, Butt16), 1, IF(this.CLOSE <= MIN(Butt15, Butt16), 3, 2)); CP2o.Name = "CP2o";
            FormulaData CP2p = IF(this.CLOSE >= MAX(Butt16, Butt17), 1, IF(this.CLOSE <= MIN(Butt16, Butt17), 3, 2)); CP2p.Name = "CP2p";
            FormulaData CP2q = IF(this.CLOSE >= MAX(Butt17, Butt18), 1, IF(this.CLOSE <= MIN(Butt17, Butt18), 3, 2)); CP2q.Name = "CP2q";
            FormulaData CP2r = IF(this.CLOSE >= MAX(Butt18, Butt19), 1, IF(this.CLOSE <= MIN(Butt18, Butt19), 3, 2)); CP2r.Name = "CP2r";
            FormulaData CP2s = IF(this.CLOSE >= MAX(Butt19, Butt20), 1, IF(this.CLOSE <= MIN(Butt19, Butt20), 3, 2)); CP2s.Name = "CP2s";
            // CP2t is the last state; the lag and signal blocks below repeat once per state, a
            // through t, with the same layout.
            FormulaData CP2t = IF(this.CLOSE >= MAX(Butt20, Butt21), 1, IF(this.CLOSE <= MIN(Butt20, Butt21), 3, 2)); CP2t.Name = "CP2t";

            // R1 to R4 are the state one, two, three and four bars back. Only these lags and the
            // signal are returned, not CP2a itself.
            FormulaData R1CP2a = REF(CP2a, 1); R1CP2a.Name  = "R1CP2a";
            FormulaData R2CP2a = REF(CP2a, 2); R2CP2a.Name  = "R2CP2a";
            FormulaData R3CP2a = REF(CP2a, 3); R3CP2a.Name  = "R3CP2a";
            FormulaData R4CP2a = REF(CP2a, 4); R4CP2a.Name  = "R4CP2a";
            // Gives the new state on a bar where it differs from the previous bar's state, and 0
            // otherwise. A move from 2 to 1 gives 1, from 1 to 3 gives 3, from 3 to 2 gives 2, and
            // 1 followed by 1 gives 0. The & and | operators combine the comparison series bar by
            // bar inside IF.
            FormulaData SigCp2a = IF((CP2a == 1) &((REF(CP2a, 1)==2) |(REF(CP2a, 1)==3)),1, IF((CP2a == 3) &((REF(CP2a, 1)==1) |(REF(CP2a, 1)==2)),3, IF((CP2a == 2) & ((REF(CP2a, 1)==1) |(REF(CP2a, 1)==3)),2, 0))); SigCp2a.Name = "SigCp2a";

            FormulaData R1CP2b = REF(CP2b, 1); R1CP2b.Name  = "R1CP2b";
            FormulaData R2CP2b = REF(CP2b, 2); R2CP2b.Name  = "R2CP2b";
            FormulaData R3CP2b = REF(CP2b, 3); R3CP2b.Name  = "R3CP2b";
            FormulaData R4CP2b = REF(CP2b, 4); R4CP2b.Name  = "R4CP2b";
            FormulaData SigCp2b = IF((CP2b == 1) &((REF(CP2b, 1)==2) |(REF(CP2b, 1)==3)),1, IF((CP2b == 3) &((REF(CP2b, 1)==1) |(REF(CP2b, 1)==2)),3, IF((CP2b == 2) & ((REF(CP2b, 1)==1) |(REF(CP2b, 1)==3)),2, 0))); SigCp2b.Name = "SigCp2b";

            FormulaData R1CP2c = REF(CP2c, 1); R1CP2c.Name  = "R1CP2c";
            FormulaData R2CP2c = REF(CP2c, 2); R2CP2c.Name  = "R2CP2c";
            FormulaData R3CP2c = REF(CP2c, 3); R3CP2c.Name  = "R3CP2c";
            FormulaData R4CP2c = REF(CP2c, 4); R4CP2c.Name  = "R4CP2c";
            FormulaData SigCp2c = IF((CP2c == 1) &((REF(CP2c, 1)==2) |(REF(CP2c, 1)==3)),1, IF((CP2c == 3) &((REF(CP2c, 1)==1) |(REF(CP2c, 1)==2)),3, IF((CP2c == 2) & ((REF(CP2c, 1)==1) |(REF(CP2c, 1)==3)),2, 0))); SigCp2c.Name = "SigCp2c";

            FormulaData R1CP2d = REF(CP2d, 1); R1CP2d.Name  = "R1CP2d";
            FormulaData R2CP2d = REF(CP2d, 2); R2CP2d.Name  = "R2CP2d";
            FormulaData R3CP2d = REF(CP2d, 3); R3CP2d.Name  = "R3CP2d";
            FormulaData R4CP2d = REF(CP2d, 4); R4CP2d.Name  = "R4CP2d";
            FormulaData SigCp2d = IF((CP2d == 1) &((REF(CP2d, 1)==2) |(REF(CP2d, 1)==3)),1, IF((CP2d == 3) &((REF(CP2d, 1)==1) |(REF(CP2d, 1)==2)),3, IF((CP2d == 2) & ((REF(CP2d, 1)==1) |(REF(CP2d, 1)==3)),2, 0))); SigCp2d.Name = "SigCp2d";

            FormulaData R1CP2e = REF(CP2e, 1); R1CP2e.Name  = "R1CP2e";
            FormulaData R2CP2e = REF(CP2e, 2); R2CP2e.Name  = "R2CP2e";
            FormulaData R3CP2e = REF(CP2e, 3); R3CP2e.Name  = "R3CP2e";
            FormulaData R4CP2e = REF(CP2e, 4); R4CP2e.Name  = "R4CP2e";
            FormulaData SigCp2e = IF((CP2e == 1) &((REF(CP2e, 1)==2) |(REF(CP2e, 1)==3)),1, IF((CP2e == 3) &((REF(CP2e, 1)==1) |(REF(CP2e, 1)==2)),3, IF((CP2e == 2) & ((REF(CP2e, 1)==1) |(REF(CP2e, 1)==3)),2, 0))); SigCp2e.Name = "SigCp2e";

            FormulaData R1CP2f = REF(CP2f, 1); R1CP2f.Name  = "R1CP2f";
            FormulaData R2CP2f = REF(CP2f, 2); R2CP2f.Name  = "R2CP2f";
            FormulaData R3CP2f = REF(CP2f, 3); R3CP2f.Name  = "R3CP2f";
            FormulaData R4CP2f = REF(CP2f, 4); R4CP2f.Name  = "R4CP2f";
            FormulaData SigCp2f = IF((CP2f == 1) &((REF(CP2f, 1)==2) |(REF(CP2f, 1)==3)),1, IF((CP2f == 3) &((REF(CP2f, 1)==1) |(REF(CP2f, 1)==2)),3, IF((CP2f == 2) & ((REF(CP2f, 1)==1) |(REF(CP2f, 1)==3)),2, 0))); SigCp2f.Name = "SigCp2f";

            FormulaData R1CP2g = REF(CP2g, 1); R1CP2g.Name  = "R1CP2g";
            FormulaData R2CP2g = REF(CP2g, 2); R2CP2g.Name  = "R2CP2g";
            FormulaData R3CP2g = REF(CP2g, 3); R3CP2g.Name  = "R3CP2g";
            FormulaData R4CP2g = REF(CP2g, 4); R4CP2g.Name  = "R4CPg";
            FormulaData SigCp2g = IF((CP2g == 1) &((REF(CP2g, 1)==2) |(REF(CP2g, 1)==3)),1, IF((CP2g == 3) &((REF(CP2g, 1)==1) |(REF(CP2g, 1)==2)),3, IF((CP2g == 2) & ((REF(CP2g, 1)==1) |(REF(CP2g, 1)==3)),2, 0))); SigCp2g.Name = "SigCp2g";

            FormulaData R1CP2h = REF(CP2h, 1); R1CP2h.Name  = "R1CP2h";
            FormulaData R2CP2h = REF(CP2h, 2); R2CP2h.Name  = "R2CP2h";
            FormulaData R3CP2h = REF(CP2h, 3); R3CP2h.Name  = "R3CP2h";
            FormulaData R4CP2h = REF(CP2h, 4); R4CP2h.Name  = "R4CP2h";
            FormulaData SigCp2h = IF((CP2h == 1) &((REF(CP2h, 1)==2) |(REF(CP2h, 1)==3)),1, IF((CP2h == 3) &((REF(CP2h, 1)==1) |(REF(CP2h, 1)==2)),3, IF((CP2h == 2) & ((REF(CP2h, 1)==1) |(REF(CP2h, 1)==3)),2, 0))); SigCp2h.Name = "SigCp2h";

            FormulaData R1CP2i = REF(CP2i, 1); R1CP2i.Name  = "R1CP2i";
            FormulaData R2CP2i = REF(CP2i, 2); R2CP2i.Name  = "R2CP2i";
            FormulaData R3CP2i = REF(CP2i, 3); R3CP2i.Name  = "R3CP2i";
            FormulaData R4CP2i = REF(CP2i, 4); R4CP2i.Name  = "R4CP2i";
            FormulaData SigCp2i = IF((CP2i == 1) &((REF(CP2i, 1)==2) |(REF(CP2i, 1)==3)),1, IF((CP2i == 3) &((REF(CP2i, 1)==1) |(REF(CP2i, 1)==2)),3, IF((CP2i == 2) & ((REF(CP2i, 1)==1) |(REF(CP2i, 1)==3)),2, 0))); SigCp2i.Name = "SigCp2i";

            FormulaData R1CP2j = REF(CP2j, 1); R1CP2j.Name  = "R1CP2j";
            FormulaData R2CP2j = REF(CP2j, 2); R2CP2j.Name  = "R2CP2j";
            FormulaData R3CP2j = REF(CP2j, 3); R3CP2j.Name  = "R3CP2j";
            FormulaData R4CP2j = REF(CP2j, 4); R4CP2j.Name  = "R4CP2j";
            FormulaData SigCp2j = IF((CP2j == 1) &((REF(CP2j, 1)==2) |(REF(CP2j, 1)==3)),1, IF((CP2j == 3) &((REF(CP2j, 1)==1) |(REF(CP2j, 1)==2)),3, IF((CP2j == 2) & ((REF(CP2j, 1)==1) |(REF(CP2j, 1)==3)),2, 0))); SigCp2j.Name = "SigCp2j";

            FormulaData R1CP2k = REF(CP2k, 1); R1CP2k.Name  = "R1CP2k";
            FormulaData R2CP2k = REF(CP2k, 2); R2CP2k.Name  = "R2CP2k";
            FormulaData R3CP2k = REF(CP2k, 3); R3CP2k.Name  = "R3CP2k";
            FormulaData R4CP2k = REF(CP2k, 4); R4CP2k.Name  = "R4CP2k";
            FormulaData SigCp2k = IF((CP2k == 1) &((REF(CP2k, 1)==2) |(REF(CP2k, 1)==3)),1, IF((CP2k == 3) &((REF(CP2k, 1)==1) |(REF(CP2k, 1)==2)),3, IF((CP2k == 2) & ((REF(CP2k, 1)==1) |(REF(CP2k, 1)==3)),2, 0))); SigCp2k.Name = "SigCp2k";

            FormulaData R1CP2l = REF(CP2l, 1); R1CP2l.Name  = "R1CP2l";
            FormulaData R2CP2l = REF(CP2l, 2); R2CP2l.Name  = "R2CP2l";
            FormulaData R3CP2l = REF(CP2l, 3); R3CP2l.Name  = "R3CP2l";
            FormulaData R4CP2l = REF(CP2l, 4); R4CP2l.Name  = "R4CP2l";
            FormulaData SigCp2l = IF((CP2l == 1) &((REF(CP2l, 1)==2) |(REF(CP2l, 1)==3)),1, IF((CP2l == 3) &((REF(CP2l, 1)==1) |(REF(CP2l, 1)==2)),3, IF((CP2l == 2) & ((REF(CP2l, 1)==1) |(REF(CP2l, 1)==3)),2, 0))); SigCp2l.Name = "SigCp2l";

            FormulaData R1CP2m = REF(CP2m, 1); R1CP2m.Name  = "R1CP2m";
            FormulaData R2CP2m = REF(CP2m, 2); R2CP2m.Name  = "R2CP2m";
            FormulaData R3CP2m = REF(CP2m, 3); R3CP2m.Name  = "R3CP2m";
            FormulaData R4CP2m = REF(CP2m, 4); R4CP2m.Name  = "R4CP2m";
            FormulaData SigCp2m = IF((CP2m == 1) &((REF(CP2m, 1)==2) |(REF(CP2m, 1)==3)),1, IF((CP2m == 3) &((REF(CP2m, 1)==1) |(REF(CP2m, 1)==2)),3, IF((CP2m == 2) & ((REF(CP2m, 1)==1) |(REF(CP2m, 1)==3)),2, 0))); SigCp2m.Name = "SigCp2m";

            FormulaData R1CP2n = REF(CP2n, 1); R1CP2n.Name  = "R1CP2n";
            FormulaData R2CP2n = REF(CP2n, 2); R2CP2n.Name  = "R2CP2n";
            FormulaData R3CP2n = REF(CP2n, 3); R3CP2n.Name  = "R3CP2n";
            FormulaData R4CP2n = REF(CP2n, 4); R4CP2n.Name  = "R4CP2n";
            FormulaData SigCp2n = IF((CP2n == 1) &((REF(CP2n, 1)==2) |(REF(CP2n, 1)==3)),1, IF((CP2n == 3) &((REF(CP2n, 1)==1) |(REF(CP2n, 1)==2)),3, IF((CP2n == 2) & ((REF(CP2n, 1)==1) |(REF(CP2n, 1)==3)),2, 0))); SigCp2n.Name = "SigCp2n";

            FormulaData R1CP2o = REF(CP2o, 1); R1CP2o.Name  = "R1CP2o";
            FormulaData R2CP2o = REF(CP2o, 2); R2CP2o.Name  = "R2CP2o";
            FormulaData R3CP2o = REF(CP2o, 3); R3CP2o.Name  = "R3CP2o";
            FormulaData R4CP2o = REF(CP2o, 4); R4CP2o.Name  = "R4CP2o";
            FormulaData SigCp2o = IF((CP2o == 1) &((REF(CP2o, 1)==2) |(REF(CP2o, 1)==3)),1, IF((CP2o == 3) &((REF(CP2o, 1)==1) |(REF(CP2o, 1)==2)),3, IF((CP2o == 2) & ((REF(CP2o, 1)==1) |(REF(CP2o, 1)==3)),2, 0))); SigCp2o.Name = "SigCp2o";

            FormulaData R1CP2p = REF(CP2p, 1); R1CP2p.Name  = "R1CP2p";
            FormulaData R2CP2p = REF(CP2p, 2); R2CP2p.Name  = "R2CP2p";
            FormulaData R3CP2p = REF(CP2p, 3); R3CP2p.Name  = "R3CP2p";
            FormulaData R4CP2p = REF(CP2p, 4); R4CP2p.Name  = "R4CP2p";
            FormulaData SigCp2p = IF((CP2p == 1) &((REF(CP2p, 1)==2) |(REF(CP2p, 1)==3)),1, IF((CP2p == 3) &((REF(CP2p, 1)==1) |(REF(CP2p, 1)==2)),3, IF((CP2p == 2) & ((REF(CP2p, 1)==1) |(REF(CP2p, 1)==3)),2, 0))); SigCp2p.Name = "SigCp2p";

            FormulaData R1CP2q = REF(CP2q, 1); R1CP2q.Name  = "R1CP2q";
            FormulaData R2CP2q = REF(CP2q, 2); R2CP2q.Name  = "R2CP2q";
            FormulaData R3CP2q = REF(CP2q, 3); R3CP2q.Name  = "R3CP2q";
            FormulaData R4CP2q = REF(CP2q, 4); R4CP2q.Name  = "R4CP2q";
            FormulaData SigCp2q = IF((CP2q == 1) &((REF(CP2q, 1)==2) |(REF(CP2q, 1)==3)),1, IF((CP2q == 3) &((REF(CP2q, 1)==1) |(REF(CP2q, 1)==2)),3, IF((CP2q == 2) & ((REF(CP2q, 1)==1) |(REF(CP2q, 1)==3)),2, 0))); SigCp2q.Name = "SigCp2q";

            FormulaData R1CP2r = REF(CP2r, 1); R1CP2r.Name  = "R1CP2r";
            FormulaData R2CP2r = REF(CP2r, 2); R2CP2r.Name  = "R2CP2r";
            FormulaData R3CP2r = REF(CP2r, 3); R3CP2r.Name  = "R3CP2r";
            FormulaData R4CP2r = REF(CP2r, 4); R4CP2r.Name  = "R4CP2r";
            FormulaData SigCp2r = IF((CP2r == 1) &((REF(CP2r, 1)==2) |(REF(CP2r, 1)==3)),1, IF((CP2r == 3) &((REF(CP2r, 1)==1) |(REF(CP2r, 1)==2)),3, IF((CP2r == 2) & ((REF(CP2r, 1)==1) |(REF(CP2r, 1)==3)),2, 0))); SigCp2r.Name = "SigCp2r";

            FormulaData R1CP2s = REF(CP2s, 1); R1CP2s.Name  = "R1CP2s";
            FormulaData R2CP2s = REF(CP2s, 2); R2CP2s.Name  = "R2CP2s";
            FormulaData R3CP2s = REF(CP2s, 3); R3CP2s.Name  = "R3CP2s";
            FormulaData R4CP2s = REF(CP2s, 4); R4CP2s.Name  = "R4CP2s";
            FormulaData SigCp2s = IF((CP2s == 1) &((REF(CP2s, 1)==2) |(REF(CP2s, 1)==3)),1, IF((CP2s == 3) &((REF(CP2s, 1)==1) |(REF(CP2s, 1)==2)),3, IF((CP2s == 2) & ((REF(CP2s, 1)==1) |(REF(CP2s, 1)==3)),2, 0))); SigCp2s.Name = "SigCp2s";

            FormulaData R1CP2t = REF(CP2t, 1); R1CP2t.Name  = "R1CP2t";
            FormulaData R2CP2t = REF(CP2t, 2); R2CP2t.Name  = "R2CP2t";
            FormulaData R3CP2t = REF(CP2t, 3); R3CP2t.Name  = "R3CP2t";
            FormulaData R4CP2t = REF(CP2t, 4); R4CP2t.Name  = "R4CP2t";
            // This is the last signal, for the Butt20/Butt21 pair, and it uses the same rule: the
            // new state on a change, 0 when the state repeats.
            FormulaData SigCp2t = IF((CP2t == 1) &((REF(CP2t, 1)==2) |(REF(CP2t, 1)==3)),1, IF((CP2t == 3) &((REF(CP2t, 1)==1) |(REF(CP2t, 1)==2)),3, IF((CP2t == 2) & ((REF(CP2t, 1)==1) |(REF(CP2t, 1)==3)),2, 0))); SigCp2t.Name = "SigCp2t";

            // Returns 100 series, five per state from a to t, each group ordered R1, R2, R3, R4
            // then Sig. Code that reads the package by position must keep this order, and adding
            // or removing a state moves every later index by five.
            return new FormulaPackage(new FormulaData[]{R1CP2a, R2CP2a, R3CP2a, R4CP2a, SigCp2a, R1CP2b, R2CP2b, R3CP2b, R4CP2b, SigCp2b, R1CP2c, R2CP2c, R3CP2c, R4CP2c, SigCp2c, R1CP2d, R2CP2d, R3CP2d, R4CP2d, SigCp2d, R1CP2e, R2CP2e, R3CP2e, R4CP2e, SigCp2e, R1CP2f, R2CP2f, R3CP2f, R4CP2f, SigCp2f, R1CP2g, R2CP2g, R3CP2g, R4CP2g, SigCp2g, R1CP2h, R2CP2h, R3CP2h, R4CP2h, SigCp2h, R1CP2i, R2CP2i, R3CP2i, R4CP2i, SigCp2i, R1CP2j, R2CP2j, R3CP2j, R4CP2j, SigCp2j, R1CP2k, R2CP2k, R3CP2k, R4CP2k, SigCp2k, R1CP2l, R2CP2l, R3CP2l, R4CP2l, SigCp2l, R1CP2m, R2CP2m, R3CP2m, R4CP2m, SigCp2m, R1CP2n, R2CP2n, R3CP2n, R4CP2n, SigCp2n, R1CP2o, R2CP2o, R3CP2o, R4CP2o, SigCp2o, R1CP2p, R2CP2p, R3CP2p, R4CP2p, SigCp2p, R1CP2q, R2CP2q, R3CP2q, R4CP2q, SigCp2q, R1CP2r, R2CP2r, R3CP2r, R4CP2r, SigCp2r, R1CP2s, R2CP2s, R3CP2s, R4CP2s, SigCp2s, R1CP2t, R2CP2t, R3CP2t, R4CP2t, SigCp2t}, "");
        }

        /// <summary>
        /// Fixed display name; it does not depend on any parameter value.
        /// </summary>
        public override string LongName { get { return "Template"; } }
        /// <summary>
        /// The description is empty.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
