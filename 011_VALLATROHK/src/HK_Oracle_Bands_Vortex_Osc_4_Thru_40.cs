/*
 * Builds a chart study from price bars in ten look-back windows of 4, 8, ... 40 bars. In each
 * window it sums |HIGH − prior bar's LOW| and |LOW − prior bar's HIGH|, divides each sum by the
 * summed one-bar ATR over the same window, and takes the difference of the two ratios. The sign of
 * each difference becomes a 1/0 flag. The ten flags feed a 0–100 score (Total) and its 3-bar
 * moving average, and they also colour ten horizontal strips laid between fixed levels 100 and 0,
 * one strip per window, with the longest window at the top.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.ComponentModel;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class listed under the HK category. Run takes a data provider and returns the
    /// series to plot, and LongName supplies the display name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_4_Thru_40 : FormulaBase
    {
        public HK_Oracle_Bands_Vortex_Osc_4_Thru_40()
            : base()
        {
        }

        /// <summary>
        /// Builds every series in one pass and returns 42 of them. These are Total, TotalA and, for
        /// each of the ten windows from 40 down to 4 bars, two track lines and two fills. The ratio
        /// lines, band levels and flags are intermediates that are not placed in the package.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before the first series expression is built below.
            DataProvider = DP;
            // Denominator for the 4-bar window: the one-bar ATR summed over the last 4 bars.
            // Output names for this window use the suffix 5. Each later block keeps the same
            // pairing, so the suffix steps by 5 while the window steps by 4 bars.
            FormulaData AcTr = SUM(ATR(1),4);
            AcTr.Name = "trSum5";
            // Positive movement ratio: sums |HIGH − previous bar's LOW| over 4 bars and divides by
            // trSum5, and where trSum5 is 0 the IF yields 0 instead. Example: a movement sum of 12
            // over a trSum5 of 10 gives 1.2.
            FormulaData F15 = IF(AcTr == 0, 0, SUM(ABS((HIGH)-REF(LOW,1)),4)/AcTr);
            F15.Name = "VtxP5";
            F15.SetAttrs("ColorGreen");
            // Negative movement ratio, built the same way from |LOW − previous bar's HIGH| over
            // the same 4 bars and the same denominator.
            FormulaData G15 = IF(AcTr == 0, 0, SUM(ABS((LOW)-REF(HIGH,1)),4)/AcTr);
            G15.Name = "VtxM5";
            G15.SetAttrs("ColorRed");
            // Difference of the two ratios, positive when the upward sum outweighs the downward
            // one. Continuing the example with a negative ratio of 0.8, 1.2 − 0.8 = 0.4, which
            // later sets flag A5 to 1.
            FormulaData H15 = (F15)-(G15);
            H15.Name = "OST5";
            H15.SetAttrs("Colorstick");
            // Same three steps for an 8-bar window. The blocks below repeat them for 12, 16, 20,
            // 24, 28, 32, 36 and 40 bars. Within a block the window appears in all three SUM
            // calls, and changing it in only one would divide a sum over one window by a
            // denominator over another.
            FormulaData AcTrSh = SUM(ATR(1),8);
            AcTrSh.Name = "trSum10";
            FormulaData F19 = IF(AcTrSh == 0, 0, SUM(ABS((HIGH)-REF(LOW,1)),8)/AcTrSh);
            F19.Name = "VtxP10";
            F19.SetAttrs("ColorGreen");
            FormulaData G19 = IF(AcTrSh == 0, 0, SUM(ABS((LOW)-REF(HIGH,1)),8)/AcTrSh);
            G19.Name = "VtxM10";
            G19.SetAttrs("ColorRed");
            FormulaData H19 = (F19)-(G19);
            H19.Name = "OST10";
            H19.SetAttrs("Colorstick");
            FormulaData AcTrSe = SUM(ATR(1),12);
            AcTrSe.Name = "trSum15";
            FormulaData F23 = IF(AcTrSe == 0, 0, SUM(ABS((HIGH)-REF(LOW,1)),12)/AcTrSe);
            F23.Name = "VtxP15";
            F23.SetAttrs("ColorGreen");
            FormulaData G23 = IF(AcTrSe == 0, 0, SUM(ABS((LOW)-REF(HIGH,1)),12)/AcTrSe);
            G23.Name = "VtxM15";
            G23.SetAttrs("ColorRed");
            FormulaData H23 = (F23)-(G23);
            H23.Name = "OST15";
            H23.SetAttrs("Colorstick");
            FormulaData AcTrTw = SUM(ATR(1),16);
            AcTrTw.Name = "trSum20";
            FormulaData F27 = IF(AcTrTw == 0, 0, SUM(ABS((HIGH)-REF(LOW,1)),16)/AcTrTw);
            F27.Name = "VtxP20";
            F27.SetAttrs("ColorGreen");
            FormulaData G27 = IF(AcTrTw == 0, 0, SUM(ABS((LOW)-REF(HIGH,1)),16)/AcTrTw);
            G27.Name = "VtxM20";
            G27.SetAttrs("ColorRed");
            FormulaData H27 = (F27)-(G27);
            H27.Name = "OST20";
            H27.SetAttrs("Colorstick");
            FormulaData AcTrTwFive = SUM(ATR(1),20);
            AcTrTwFive.Name = "trSum25";
            FormulaData F31 = IF(AcTrTwFive == 0, 0, SUM(ABS((HIGH)-REF(LOW,1)),20)/AcTrTwFive);
            F31.Name = "VtxP25";
            F31.SetAttrs("ColorGreen");
            FormulaData G31 = IF(AcTrTwFive == 0, 0, SUM(ABS((LOW)-REF(HIGH,1)),20)/AcTrTwFive);
            G31.Name = "VtxM25";
            G31.SetAttrs("ColorRed");
            FormulaData H31 = (F31)-(G31);
            H31.Name = "OST25";
            H31.SetAttrs("Colorstick");
            FormulaData AcTrTwTh = SUM(ATR(1),24);
            AcTrTwTh.Name = "trSum30";
            FormulaData F35 = IF(AcTrTwTh == 0, 0, SUM(ABS((HIGH)-REF(LOW,1)),24)/AcTrTwTh);
            F35.Name = "VtxP30";
            F35.SetAttrs("ColorGreen");
            FormulaData G35 = IF(AcTrTwTh == 0, 0, SUM(ABS((LOW)-REF(HIGH,1)),24)/AcTrTwTh);
            G35.Name = "VtxM30";
            G35.SetAttrs("ColorRed");
            FormulaData H35 = (F35)-(G35);
            H35.Name = "OST30";
            H35.SetAttrs("Colorstick");
            FormulaData AcTrThFive = SUM(ATR(1),28);
            AcTrThFive.Name = "trSum35";
            FormulaData F39 = IF(AcTrThFive == 0, 0, SUM(ABS((HIGH)-REF(LOW,1)),28)/AcTrThFive);
            F39.Name = "VtxP35";
            F39.SetAttrs("ColorGreen");
            FormulaData G39 = IF(AcTrThFive == 0, 0, SUM(ABS((LOW)-REF(HIGH,1)),28)/AcTrThFive);
            G39.Name = "VtxM35";
            G39.SetAttrs("ColorRed");
            FormulaData H39 = (F39)-(G39);
            H39.Name = "OST35";
            H39.SetAttrs("Colorstick");
            FormulaData AcTrFo = SUM(ATR(1),32);
            AcTrFo.Name = "trSum40";
            FormulaData F43 = IF(AcTrFo == 0, 0, SUM(ABS((HIGH)-REF(LOW,1)),32)/AcTrFo);
            F43.Name = "VtxP40";
            F43.SetAttrs("ColorGreen");
            FormulaData G43 = IF(AcTrFo == 0, 0, SUM(ABS((LOW)-REF(HIGH,1)),32)/AcTrFo);
            G43.Name = "VtxM40";
            G43.SetAttrs("ColorRed");
            FormulaData H43 = (F43)-(G43);
            H43.Name = "OST40";
            H43.SetAttrs("Colorstick");
            FormulaData AcTrFoFive = SUM(ATR(1),36);
            AcTrFoFive.Name = "trSum45";
            FormulaData F47 = IF(AcTrFoFive == 0, 0, SUM(ABS((HIGH)-REF(LOW,1)),36)/AcTrFoFive);
            F47.Name = "VtxP45";
            F47.SetAttrs("ColorGreen");
            FormulaData G47 = IF(AcTrFoFive == 0, 0, SUM(ABS((LOW)-REF(HIGH,1)),36)/AcTrFoFive);
            G47.Name = "VtxM45";
            G47.SetAttrs("ColorRed");
            FormulaData H47 = (F47)-(G47);
            H47.Name = "OST45";
            H47.SetAttrs("Colorstick");
            // Longest window, 40 bars. Its flag A50 drives the topmost strip.
            FormulaData AcTrFi = SUM(ATR(1),40);
            AcTrFi.Name = "trSum50";
            FormulaData F51 = IF(AcTrFi == 0, 0, SUM(ABS((HIGH)-REF(LOW,1)),40)/AcTrFi);
            F51.Name = "VtxP50";
            F51.SetAttrs("ColorGreen");
            FormulaData G51 = IF(AcTrFi == 0, 0, SUM(ABS((LOW)-REF(HIGH,1)),40)/AcTrFi);
            G51.Name = "VtxM50";
            G51.SetAttrs("ColorRed");
            FormulaData H51 = (F51)-(G51);
            H51.Name = "OST50";
            H51.SetAttrs("Colorstick");
            // Scale for the strips: 11 strips spanning 0 to 110. BandWidth = (110 − 0) / 11 = 10,
            // so band1 through band11 step down from 100 to 0 in tens (band k = 110 − 10k).
            FormulaData F56 = new FormulaData(11);
            F56.Name = "width";
            FormulaData F57 = new FormulaData(0);
            F57.Name = "lowest";
            FormulaData F58 = new FormulaData(110);
            F58.Name = "highest";
            FormulaData F59 = (F58-F57)/F56;
            F59.Name = "BandWidth";
            // band1 = 110 − 10 = 100. Each following band subtracts BandWidth from the one above
            // it, so band11 lands at 0. Changing width, lowest or highest moves all eleven levels
            // together.
            FormulaData F60 = F58-F59;
            F60.Name = "band1";
            F60.SetAttrs("Width2,ColorBlack");
            FormulaData F61 = F60-F59;
            F61.Name = "band2";
            F61.SetAttrs("Width2,ColorBlack");
            FormulaData F62 = F61-F59;
            F62.Name = "band3";
            F62.SetAttrs("Width2,ColorBlack");
            FormulaData F63 = F62-F59;
            F63.Name = "band4";
            F63.SetAttrs("Width2,ColorBlack");
            FormulaData F64 = F63-F59;
            F64.Name = "band5";
            F64.SetAttrs("Width2,ColorBlack");
            FormulaData F65 = F64-F59;
            F65.Name = "band6";
            F65.SetAttrs("Width2,ColorBlack");
            FormulaData F66 = F65-F59;
            F66.Name = "band7";
            F66.SetAttrs("Width2,ColorBlack");
            FormulaData F67 = F66-F59;
            F67.Name = "band8";
            F67.SetAttrs("Width2,ColorBlack");
            FormulaData F68 = F67-F59;
            F68.Name = "band9";
            F68.SetAttrs("Width2,ColorBlack");
            FormulaData F69 = F68-F59;
            F69.Name = "band10";
            F69.SetAttrs("Width2,ColorBlack");
            FormulaData F70 = F69-F59;
            F70.Name = "band11";
            F70.SetAttrs("Width2,ColorBlack");
            FormulaData F149 = (HIGH+LOW+CLOSE)/3;
            F149.Name = "TYP";
            // Each flag is 1 when its difference is zero or positive and 0 otherwise, so a
            // difference of exactly 0 counts as 1.
            FormulaData F151 = IF((H15>=0), 1, 0);
            F151.Name = "A5";
            FormulaData F152 = IF((H19>=0), 1, 0);
            F152.Name = "A10";
            FormulaData F153 = IF((H23>=0), 1, 0);
            F153.Name = "A15";
            FormulaData F154 = IF((H27>=0), 1, 0);
            F154.Name = "A20";
            FormulaData F155 = IF((H31>=0), 1, 0);
            F155.Name = "A25";
            FormulaData F156 = IF((H35>=0), 1, 0);
            F156.Name = "A30";
            FormulaData F157 = IF((H39>=0), 1, 0);
            F157.Name = "A35";
            FormulaData F158 = IF((H43>=0), 1, 0);
            F158.Name = "A40";
            FormulaData F159 = IF((H47>=0), 1, 0);
            F159.Name = "A45";
            FormulaData F160 = IF((H51>=0), 1, 0);
            F160.Name = "A50";
            // Sum of the ten flags scaled by 10, so Total ranges from 0 to 100 in steps of 10. For
            // example, seven non-negative differences give 70.
            FormulaData F161 = (F151+F152+F153+F154+F155+F156+F157+F158+F159+F160)*10;
            F161.Name = "Total";
            F161.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total. For Totals of 70, 80 and 90 on consecutive bars
            // it reads 80.
            FormulaData F162 = MA(F161,3);
            F162.Name = "TotalA";
            F162.SetAttrs("Width2,ColorRed");
            // Strip for the 40-bar flag A50, between band1 (100) and band2 (90). The two tracks
            // swap ends with the flag: when A50 is 1, track1 is 100 and track2 is 90, and when it
            // is 0 the values reverse. The filled area is the same either way, and the flag's
            // state shows through which fill is drawn.
            FormulaData F163 = IF(F160==1, F60, F61);
            F163.Name = "track1_AR50";
            F163.SetAttrs("width2,ColorBlack");
            FormulaData F164 = IF(F160==1, F61, F60);
            F164.Name = "track2_AR50";
            F164.SetAttrs("width2,ColorBlack");
            // Two fills over the same pair of tracks with opposite conditions, so on any bar only
            // one of them applies. The first brush is used when the flag is 1 and the second when
            // it is 0.
            FormulaData F165 = FILLRGN((F160==1), F163, F164);
            F165.SetAttrs("Brush#70008000");
            FormulaData F166 = FILLRGN((F160==0), F163, F164);
            F166.SetAttrs("Brush#70800000");
            // Each following block moves down one band and one window. A45 uses band2–band3
            // (90–80), A40 uses band3–band4, and so on, so the strips stack from the longest
            // window at the top to the shortest at the bottom.
            FormulaData F167 = IF(F159==1, F61, F62);
            F167.Name = "track1_AR45";
            F167.SetAttrs("width2,ColorBlack");
            FormulaData F168 = IF(F159==1, F62, F61);
            F168.Name = "track2_AR45";
            F168.SetAttrs("width2,ColorBlack");
            FormulaData F169 = FILLRGN((F159==1), F167, F168);
            F169.SetAttrs("Brush#70008000");
            FormulaData F170 = FILLRGN((F159==0), F167, F168);
            F170.SetAttrs("Brush#70800000");
            FormulaData F171 = IF(F158==1, F62, F63);
            F171.Name = "track1_AR40";
            F171.SetAttrs("width2,ColorBlack");
            FormulaData F172 = IF(F158==1, F63, F62);
            F172.Name = "track2_AR40";
            F172.SetAttrs("width2,ColorBlack");
            FormulaData F173 = FILLRGN((F158==1), F171, F172);
            F173.SetAttrs("Brush#70008000");
            FormulaData F174 = FILLRGN((F158==0), F171, F172);
            F174.SetAttrs("Brush#70800000");
            FormulaData F175 = IF(F157==1, F63, F64);
            F175.Name = "track1_AR35";
            F175.SetAttrs("width2,ColorBlack");
            FormulaData F176 = IF(F157==1, F64, F63);
            F176.Name = "track2_AR35";
            F176.SetAttrs("width2,ColorBlack");
            FormulaData F177 = FILLRGN((F157==1), F175, F176);
            F177.SetAttrs("Brush#70008000");
            FormulaData F178 = FILLRGN((F157==0), F175, F176);
            F178.SetAttrs("Brush#70800000");
            FormulaData F179 = IF(F156==1, F64, F65);
            F179.Name = "track1_AR30";
            F179.SetAttrs("width2,ColorBlack");
            FormulaData F180 = IF(F156==1, F65, F64);
            F180.Name = "track2_AR30";
            F180.SetAttrs("width2,ColorBlack");
            FormulaData F181 = FILLRGN((F156==1), F179, F180);
            F181.SetAttrs("Brush#70008000");
            FormulaData F182 = FILLRGN((F156==0), F179, F180);
            F182.SetAttrs("Brush#70800000");
            FormulaData F183 = IF(F155==1, F65, F66);
            F183.Name = "track1_AR25";
            F183.SetAttrs("width2,ColorBlack");
            FormulaData F184 = IF(F155==1, F66, F65);
            F184.Name = "track2_AR25";
            F184.SetAttrs("width2,ColorBlack");
            FormulaData F185 = FILLRGN((F155==1), F183, F184);
            F185.SetAttrs("Brush#70008000");
            FormulaData F186 = FILLRGN((F155==0), F183, F184);
            F186.SetAttrs("Brush#70800000");
            FormulaData F187 = IF(F154==1, F66, F67);
            F187.Name = "track1_AR20";
            F187.SetAttrs("width2,ColorBlack");
            FormulaData F188 = IF(F154==1, F67, F66);
            F188.Name = "track2_AR20";
            F188.SetAttrs("width2,ColorBlack");
            FormulaData F189 = FILLRGN((F154==1), F187, F188);
            F189.SetAttrs("Brush#70008000");
            FormulaData F190 = FILLRGN((F154==0), F187, F188);
            F190.SetAttrs("Brush#70800000");
            FormulaData F191 = IF(F153==1, F67, F68);
            F191.Name = "track1_AR15";
            F191.SetAttrs("width2,ColorBlack");
            FormulaData F192 = IF(F153==1, F68, F67);
            F192.Name = "track2_AR15";
            F192.SetAttrs("width2,ColorBlack");
            FormulaData F193 = FILLRGN((F153==1), F191, F192);
            F193.SetAttrs("Brush#70008000");
            FormulaData F194 = FILLRGN((F153==0), F191, F192);
            F194.SetAttrs("Brush#70800000");
            FormulaData F195 = IF(F152==1, F68, F69);
            F195.Name = "track1_AR10";
            F195.SetAttrs("width2,ColorBlack");
            FormulaData F196 = IF(F152==1, F69, F68);
            F196.Name = "track2_AR10";
            F196.SetAttrs("width2,ColorBlack");
            FormulaData F197 = FILLRGN((F152==1), F195, F196);
            F197.SetAttrs("Brush#70008000");
            FormulaData F198 = FILLRGN((F152==0), F195, F196);
            F198.SetAttrs("Brush#70800000");
            // Bottom strip, for the 4-bar flag A5, between band10 (10) and band11 (0).
            FormulaData F199 = IF(F151==1, F69, F70);
            F199.Name = "track1_AR5";
            F199.SetAttrs("width2,ColorBlack");
            FormulaData F200 = IF(F151==1, F70, F69);
            F200.Name = "track2_AR5";
            F200.SetAttrs("width2,ColorBlack");
            FormulaData F201 = FILLRGN((F151==1), F199, F200);
            F201.SetAttrs("Brush#70008000");
            FormulaData F202 = FILLRGN((F151==0), F199, F200);
            F202.SetAttrs("Brush#70800000");
            // Every one of the twenty track lines is passed to SETTEXTVISIBLE with false. The
            // fills and the Total and TotalA lines are not passed, so their text settings are left
            // unchanged.
            SETTEXTVISIBLE(F199,false);
            SETTEXTVISIBLE(F200,false);
            SETTEXTVISIBLE(F195,false);
            SETTEXTVISIBLE(F196,false);
            SETTEXTVISIBLE(F191,false);
            SETTEXTVISIBLE(F192,false);
            SETTEXTVISIBLE(F187,false);
            SETTEXTVISIBLE(F188,false);
            SETTEXTVISIBLE(F183,false);
            SETTEXTVISIBLE(F184,false);
            SETTEXTVISIBLE(F179,false);
            SETTEXTVISIBLE(F180,false);
            SETTEXTVISIBLE(F175,false);
            SETTEXTVISIBLE(F176,false);
            SETTEXTVISIBLE(F171,false);
            SETTEXTVISIBLE(F172,false);
            SETTEXTVISIBLE(F167,false);
            SETTEXTVISIBLE(F168,false);
            SETTEXTVISIBLE(F163,false);
            SETTEXTVISIBLE(F164,false);
            // The array order sets the package order: the two score lines first, then for each
            // window track1, track2, the flag-1 fill and the flag-0 fill, running from 40 bars
            // down to 4.
            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]
                                                                {
                                                                    F161,
                                                                    F162,
                                                                    F163,
                                                                    F164,
                                                                    F165,
                                                                    F166,
                                                                    F167,
                                                                    F168,
                                                                    F169,
                                                                    F170,
                                                                    F171,
                                                                    F172,
                                                                    F173,
                                                                    F174,
                                                                    F175,
                                                                    F176,
                                                                    F177,
                                                                    F178,
                                                                    F179,
                                                                    F180,
                                                                    F181,
                                                                    F182,
                                                                    F183,
                                                                    F184,
                                                                    F185,
                                                                    F186,
                                                                    F187,
                                                                    F188,
                                                                    F189,
                                                                    F190,
                                                                    F191,
                                                                    F192,
                                                                    F193,
                                                                    F194,
                                                                    F195,
                                                                    F196,
                                                                    F197,
                                                                    F198,
                                                                    F199,
                                                                    F200,
                                                                    F201,
                                                                    F202
                                                                }, ""); 
        }
        /// <summary>
        /// Display name reported for the study.
        /// </summary>
        public override String LongName
        {
            get
            {
                return "Bands";
            }
        }

        public override String Description
        {
            get
            {
                return "";
            }
        }
        
        
    }
}
