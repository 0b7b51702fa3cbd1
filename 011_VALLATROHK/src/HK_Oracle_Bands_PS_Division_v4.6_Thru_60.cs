/*
 * Computes ten 0/1 trend flags, one per lookback window from 6 to 60 closes, and adds them into a
 * Total from 0 to 100 with a 3-bar MA drawn over it. Each flag compares the SLOPELR value divided
 * by the close against its own 3-bar MA and asks which side it crossed to most recently. The same
 * ten flags are also drawn as a stack of horizontal lanes between fixed levels from 100 down to 0,
 * and each lane is filled one way when its flag is 1 and the other way when it is 0. All the work
 * is in Run, which builds each series only after the series it depends on, hides the track lines'
 * text and returns the drawn series as one package.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute and the FormulaBase base class are what the host uses to find and run
    /// this study. The class has no fields of its own, so each call to Run rebuilds every series
    /// from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v4_6_Thru_60 : FormulaBase
    {
        /// <summary>
        /// Does nothing at construction. All setup happens in Run, because the data is only
        /// available once a provider is passed in.
        /// </summary>
        public HK_Oracle_Bands_PS_Division_v4_6_Thru_60() { }

        #region Run
        /// <summary>
        /// Builds every series from the provider's bars and returns the ones to draw. The order is
        /// fixed by dependency: slope ratios, then the A/B flags, then the Long/Short flags, then
        /// Total and the bands, then the tracks and fills. A series can only be built once the
        /// series it uses exist.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else, so that C and the series functions below all work on
            // the provider passed to this call rather than on one left over from an earlier call.
            DataProvider = DP;

            // Var5:= SLOPELR (C, 6)/C;
            FormulaData var5 = SLOPELR(C, 6) / C;
            // Names are set to match the formula-language comments above each step. This lets each
            // built series be matched to its definition.
            var5.Name = "Var5";
            
            // A5:=Var5>MA(Var5,3*1);
            FormulaData a5 = var5 > MA(var5, 3 * 1);
            a5.Name = "A5";
            
            // B5:=Var5<MA(Var5,3*1);
            FormulaData b5 = var5 < MA(var5, 3 * 1);
            b5.Name = "B5";
            
            // Long5:=BARSSINCE(A5)<BARSSINCE(B5),COLORGREEN;
            FormulaData long5 = BARSSINCE(a5) < BARSSINCE(b5);
            long5.Name = "Long5";
            // The colour attribute is kept even though Long5 is not in the returned package. Only
            // its 0/1 value feeds Total and the lane fill below.
            long5.SetAttrs("ColorGreen");
            
            // Short5:=BARSSINCE(A5)>BARSSINCE(B5),COLORRED;
            FormulaData short5 = BARSSINCE(a5) > BARSSINCE(b5);
            short5.Name = "Short5";
            short5.SetAttrs("ColorRed");
            
            // Var10:= SLOPELR (C, 12)/C;
            FormulaData var10 = SLOPELR(C, 12) / C;
            var10.Name = "Var10";
            
            // A10:=Var10>MA(Var10,3*1);
            FormulaData a10 = var10 > MA(var10, 3 * 1);
            a10.Name = "A10";
            
            // B10:=Var10<MA(Var10,3*1);
            FormulaData b10 = var10 < MA(var10, 3 * 1);
            b10.Name = "B10";
            
            // Long10:=BARSSINCE(A10)<BARSSINCE(B10),COLORGREEN;
            FormulaData long10 = BARSSINCE(a10) < BARSSINCE(b10);
            long10.Name = "Long10";
            long10.SetAttrs("ColorGreen");
            
            // Short10:=BARSSINCE(A10)>BARSSINCE(B10),COLORRED;
            FormulaData short10 = BARSSINCE(a10) > BARSSINCE(b10);
            short10.Name = "Short10";
            short10.SetAttrs("ColorRed");
            
            // Var15:= SLOPELR (C, 18)/C;
            FormulaData var15 = SLOPELR(C, 18) / C;
            var15.Name = "Var15";
            
            // A15:=Var15>MA(Var15,3*1);
            FormulaData a15 = var15 > MA(var15, 3 * 1);
            a15.Name = "A15";
            
            // B15:=Var15<MA(Var15,3*1);
            FormulaData b15 = var15 < MA(var15, 3 * 1);
            b15.Name = "B15";
            
            // Long15:=BARSSINCE(A15)<BARSSINCE(B15),COLORGREEN;
            FormulaData long15 = BARSSINCE(a15) < BARSSINCE(b15);
            long15.Name = "Long15";
            long15.SetAttrs("ColorGreen");
            
            // Short15:=BARSSINCE(A15)>BARSSINCE(B15),COLORRED;
            FormulaData short15 = BARSSINCE(a15) > BARSSINCE(b15);
            short15.Name = "Short15";
            short15.SetAttrs("ColorRed");
            
            // Var20:= SLOPELR (C, 24)/C;
            FormulaData var20 = SLOPELR(C, 24) / C;
            var20.Name = "Var20";
            
            // A20:=Var20>MA(Var20,3*1);
            FormulaData a20 = var20 > MA(var20, 3 * 1);
            a20.Name = "A20";
            
            // B20:=Var20<MA(Var20,3*1);
            FormulaData b20 = var20 < MA(var20, 3 * 1);
            b20.Name = "B20";
            
            // Long20:=BARSSINCE(A20)<BARSSINCE(B20),COLORGREEN;
            FormulaData long20 = BARSSINCE(a20) < BARSSINCE(b20);
            long20.Name = "Long20";
            long20.SetAttrs("ColorGreen");
            
            // Short20:=BARSSINCE(A20)>BARSSINCE(B20),COLORRED;
            FormulaData short20 = BARSSINCE(a20) > BARSSINCE(b20);
            short20.Name = "Short20";
            short20.SetAttrs("ColorRed");
            
            // Var25:= SLOPELR (C, 30)/C;
            FormulaData var25 = SLOPELR(C, 30) / C;
            var25.Name = "Var25";
            
            // A25:=Var25>MA(Var25,3*1);
            FormulaData a25 = var25 > MA(var25, 3 * 1);
            a25.Name = "A25";
            
            // B25:=Var25<MA(Var25,3*1);
            FormulaData b25 = var25 < MA(var25, 3 * 1);
            b25.Name = "B25";
            
            // Long25:=BARSSINCE(A25)<BARSSINCE(B25),COLORGREEN;
            FormulaData long25 = BARSSINCE(a25) < BARSSINCE(b25);
            long25.Name = "Long25";
            long25.SetAttrs("ColorGreen");
            
            // Short25:=BARSSINCE(A25)>BARSSINCE(B25),COLORRED;
            FormulaData short25 = BARSSINCE(a25) > BARSSINCE(b25);
            short25.Name = "Short25";
            short25.SetAttrs("ColorRed");
            
            // Var30:= SLOPELR (C, 36)/C;
            FormulaData var30 = SLOPELR(C, 36) / C;
            var30.Name = "Var30";
            
            // A30:=Var30>MA(Var30,3*1);
            FormulaData a30 = var30 > MA(var30, 3 * 1);
            a30.Name = "A30";
            
            // B30:=Var30<MA(Var30,3*1);
            FormulaData b30 = var30 < MA(var30, 3 * 1);
            b30.Name = "B30";
            
            // Long30:=BARSSINCE(A30)<BARSSINCE(B30),COLORGREEN;
            FormulaData long30 = BARSSINCE(a30) < BARSSINCE(b30);
            long30.Name = "Long30";
            long30.SetAttrs("ColorGreen");
            
            // Short30:=BARSSINCE(A30)>BARSSINCE(B30),COLORRED;
            FormulaData short30 = BARSSINCE(a30) > BARSSINCE(b30);
            short30.Name = "Short30";
            short30.SetAttrs("ColorRed");
            
            // Var35:= SLOPELR (C, 42)/C;
            FormulaData var35 = SLOPELR(C, 42) / C;
            var35.Name = "Var35";
            
            // A35:=Var35>MA(Var35,3*1);
            FormulaData a35 = var35 > MA(var35, 3 * 1);
            a35.Name = "A35";
            
            // B35:=Var35<MA(Var35,3*1);
            FormulaData b35 = var35 < MA(var35, 3 * 1);
            b35.Name = "B35";
            
            // Long35:=BARSSINCE(A35)<BARSSINCE(B35),COLORGREEN;
            FormulaData long35 = BARSSINCE(a35) < BARSSINCE(b35);
            long35.Name = "Long35";
            long35.SetAttrs("ColorGreen");
            
            // Short35:=BARSSINCE(A35)>BARSSINCE(B35),COLORRED;
            FormulaData short35 = BARSSINCE(a35) > BARSSINCE(b35);
            short35.Name = "Short35";
            short35.SetAttrs("ColorRed");
            
            // Var40:= SLOPELR (C, 48)/C;
            FormulaData var40 = SLOPELR(C, 48) / C;
            var40.Name = "Var40";
            
            // A40:=Var40>MA(Var40,3*1);
            FormulaData a40 = var40 > MA(var40, 3 * 1);
            a40.Name = "A40";
            
            // B40:=Var40<MA(Var40,3*1);
            FormulaData b40 = var40 < MA(var40, 3 * 1);
            b40.Name = "B40";
            
            // Long40:=BARSSINCE(A40)<BARSSINCE(B40),COLORGREEN;
            FormulaData long40 = BARSSINCE(a40) < BARSSINCE(b40);
            long40.Name = "Long40";
            long40.SetAttrs("ColorGreen");
            
            // Short40:=BARSSINCE(A40)>BARSSINCE(B40),COLORRED;
            FormulaData short40 = BARSSINCE(a40) > BARSSINCE(b40);
            short40.Name = "Short40";
            short40.SetAttrs("ColorRed");
            
            // Var45:= SLOPELR (C, 54)/C;
            FormulaData var45 = SLOPELR(C, 54) / C;
            var45.Name = "Var45";
            
            // A45:=Var45>MA(Var45,3*1);
            FormulaData a45 = var45 > MA(var45, 3 * 1);
            a45.Name = "A45";
            
            // B45:=Var45<MA(Var45,3*1);
            FormulaData b45 = var45 < MA(var45, 3 * 1);
            b45.Name = "B45";
            
            // Long45:=BARSSINCE(A45)<BARSSINCE(B45),COLORGREEN;
            FormulaData long45 = BARSSINCE(a45) < BARSSINCE(b45);
            long45.Name = "Long45";
            long45.SetAttrs("ColorGreen");
            
            // Short45:=BARSSINCE(A45)>BARSSINCE(B45),COLORRED;
            FormulaData short45 = BARSSINCE(a45) > BARSSINCE(b45);
            short45.Name = "Short45";
            short45.SetAttrs("ColorRed");
            
            // Var50:= SLOPELR (C, 60)/C;
            FormulaData var50 = SLOPELR(C, 60) / C;
            var50.Name = "Var50";
            
            // A50:=Var50>MA(Var50,3*1);
            FormulaData a50 = var50 > MA(var50, 3 * 1);
            a50.Name = "A50";
            
            // B50:=Var50<MA(Var50,3*1);
            FormulaData b50 = var50 < MA(var50, 3 * 1);
            b50.Name = "B50";
            
            // Long50:=BARSSINCE(A50)<BARSSINCE(B50),COLORGREEN;
            FormulaData long50 = BARSSINCE(a50) < BARSSINCE(b50);
            long50.Name = "Long50";
            long50.SetAttrs("ColorGreen");
            
            // Short50:=BARSSINCE(A50)>BARSSINCE(B50),COLORRED;
            FormulaData short50 = BARSSINCE(a50) > BARSSINCE(b50);
            short50.Name = "Short50";
            short50.SetAttrs("ColorRed");
            
            // Total:(Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10, WIDTH2,COLORBLACK;
            FormulaData total = (long5 + long10 + long15 + long20 + long25 + long30 + long35 + long40 + long45 + long50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            
            // TotalA: MA(Total,3), WIDTH2,COLORRED;
            FormulaData totala = MA(total, 3);
            totala.Name = "TotalA";
            totala.SetAttrs("Width2,ColorRed");
            
            // width:=11;
            FormulaData width = 11;
            width.Name = "width";
            
            // lowest :=0;
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            
            // highest :=110;
            FormulaData highest = 110;
            highest.Name = "highest";
            
            // BandWidth :=(highest -lowest)/width;
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";
            
            // band1:highest-BandWidth,WIDTH2,COLORBLACK;
            FormulaData band1 = highest - bandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            
            // band2:band1-BandWidth,WIDTH2,COLORBLACK;
            FormulaData band2 = band1 - bandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            
            // band3:band2-BandWidth,WIDTH2,COLORBLACK;
            FormulaData band3 = band2 - bandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            
            // band4:band3-BandWidth,WIDTH2,COLORBLACK;
            FormulaData band4 = band3 - bandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            
            // band5:band4-BandWidth,WIDTH2,COLORBLACK;
            FormulaData band5 = band4 - bandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            
            // band6:band5-BandWidth,WIDTH2,COLORBLACK;
            FormulaData band6 = band5 - bandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            
            // band7:band6-BandWidth,WIDTH2,COLORBLACK;
            FormulaData band7 = band6 - bandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            
            // band8:band7-BandWidth,WIDTH2,COLORBLACK;
            FormulaData band8 = band7 - bandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            
            // band9:band8-BandWidth,WIDTH2,COLORBLACK;
            FormulaData band9 = band8 - bandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            
            // band10:band9-BandWidth,WIDTH2,COLORBLACK;
            FormulaData band10 = band9 - bandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            
            // band11:band10-BandWidth,WIDTH2,COLORBLACK;
            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            
            // track1_Long5:IF(Long5=1,band1,band2),WIDTH2 COLORBLACK;
            FormulaData track1Long5 = IF(long5 == 1, band1, band2);
            track1Long5.Name = "track1_Long5";
            // Lowercase width2 with a leading space differs in form from the Width2 used on Total
            // and the bands. Check how SetAttrs parses it before changing the string.
            track1Long5.SetAttrs(" width2,ColorBlack");
            
            // track2_Long5:IF(Long5=1,band2,band1),WIDTH2 COLORBLACK;
            FormulaData track2Long5 = IF(long5 == 1, band2, band1);
            track2Long5.Name = "track2_Long5";
            track2Long5.SetAttrs(" width2,ColorBlack");
            
            // FILLRGN(Long5=1,track1_Long5,track2_Long5),BRUSH(COLORGREEN);
            FormulaData longRegion = FILLRGN(long5 == 1, track1Long5, track2Long5);
            // The brush is given as a literal string. The long fills in all ten lanes use this
            // same string, so a colour change has to be made in all ten places.
            longRegion.SetAttrs("Brush#70008000");
            
            // FILLRGN(Long5=0,track1_Long5,track2_Long5),BRUSH(COLORRED);
            FormulaData shortRegion = FILLRGN(long5 == 0, track1Long5, track2Long5);
            // The short fills in all ten lanes share this brush string, just as the long fills
            // share theirs.
            shortRegion.SetAttrs("Brush#70800000");
            
            // track1_Long10:IF(Long10=1,band2,band3),WIDTH2 COLORBLACK;
            FormulaData track1Long10 = IF(long10 == 1, band2, band3);
            track1Long10.Name = "track1_Long10";
            track1Long10.SetAttrs(" width2,ColorBlack");
            
            // track2_Long10:IF(Long10=1,band3,band2),WIDTH2 COLORBLACK;
            FormulaData track2Long10 = IF(long10 == 1, band3, band2);
            track2Long10.Name = "track2_Long10";
            track2Long10.SetAttrs(" width2,ColorBlack");
            
            // FILLRGN(Long10=1,track1_Long10,track2_Long10),BRUSH(COLORGREEN);
            FormulaData longRegion10 = FILLRGN(long10 == 1, track1Long10, track2Long10);
            longRegion10.SetAttrs("Brush#70008000");
            
            // FILLRGN(Long10=0,track1_Long10,track2_Long10),BRUSH(COLORRED);
            FormulaData shortRegion10 = FILLRGN(long10 == 0, track1Long10, track2Long10);
            shortRegion10.SetAttrs("Brush#70800000");
            
            // track1_Long15:IF(Long15=1,band3,band4),WIDTH2 COLORBLACK;
            FormulaData track1Long15 = IF(long15 == 1, band3, band4);
            track1Long15.Name = "track1_Long15";
            track1Long15.SetAttrs(" width2,ColorBlack");
            
            // track2_Long15:IF(Long15=1,band4,band3),WIDTH2 COLORBLACK;
            FormulaData track2Long15 = IF(long15 == 1, band4, band3);
            track2Long15.Name = "track2_Long15";
            track2Long15.SetAttrs(" width2,ColorBlack");
            
            // FILLRGN(Long15=1,track1_Long15,track2_Long15),BRUSH(COLORGREEN);
            FormulaData longRegion15 = FILLRGN(long15 == 1, track1Long15, track2Long15);
            longRegion15.SetAttrs("Brush#70008000");
            
            // FILLRGN(Long15=0,track1_Long15,track2_Long15),BRUSH(COLORRED);
            FormulaData shortRegion15 = FILLRGN(long15 == 0, track1Long15, track2Long15);
            shortRegion15.SetAttrs("Brush#70800000");
            
            // track1_Long20:IF(Long20=1,band4,band5),WIDTH2 COLORBLACK;
            FormulaData track1Long20 = IF(long20 == 1, band4, band5);
            track1Long20.Name = "track1_Long20";
            track1Long20.SetAttrs(" width2,ColorBlack");
            
            // track2_Long20:IF(Long20=1,band5,band4),WIDTH2 COLORBLACK;
            FormulaData track2Long20 = IF(long20 == 1, band5, band4);
            track2Long20.Name = "track2_Long20";
            track2Long20.SetAttrs(" width2,ColorBlack");
            
            // FILLRGN(Long20=1,track1_Long20,track2_Long20),BRUSH(COLORGREEN);
            FormulaData longRegion20 = FILLRGN(long20 == 1, track1Long20, track2Long20);
            longRegion20.SetAttrs("Brush#70008000");
            
            // FILLRGN(Long20=0,track1_Long20,track2_Long20),BRUSH(COLORRED);
            FormulaData shortRegion20 = FILLRGN(long20 == 0, track1Long20, track2Long20);
            shortRegion20.SetAttrs("Brush#70800000");
            
            // track1_Long25:IF(Long25=1,band5,band6),WIDTH2 COLORBLACK;
            FormulaData track1Long25 = IF(long25 == 1, band5, band6);
            track1Long25.Name = "track1_Long25";
            track1Long25.SetAttrs(" width2,ColorBlack");
            
            // track2_Long25:IF(Long25=1,band6,band5),WIDTH2 COLORBLACK;
            FormulaData track2Long25 = IF(long25 == 1, band6, band5);
            track2Long25.Name = "track2_Long25";
            track2Long25.SetAttrs(" width2,ColorBlack");
            
            // FILLRGN(Long25=1,track1_Long25,track2_Long25),BRUSH(COLORGREEN);
            FormulaData longRegion25 = FILLRGN(long25 == 1, track1Long25, track2Long25);
            longRegion25.SetAttrs("Brush#70008000");
            
            // FILLRGN(Long25=0,track1_Long25,track2_Long25),BRUSH(COLORRED);
            FormulaData shortRegion25 = FILLRGN(long25 == 0, track1Long25, track2Long25);
            shortRegion25.SetAttrs("Brush#70800000");
            
            // track1_Long30:IF(Long30=1,band6,band7),WIDTH2 COLORBLACK;
            FormulaData track1Long30 = IF(long30 == 1, band6, band7);
            track1Long30.Name = "track1_Long30";
            track1Long30.SetAttrs(" width2,ColorBlack");
            
            // track2_Long30:IF(Long30=1,band7,band6),WIDTH2 COLORBLACK;
            FormulaData track2Long30 = IF(long30 == 1, band7, band6);
            track2Long30.Name = "track2_Long30";
            track2Long30.SetAttrs(" width2,ColorBlack");
            
            // FILLRGN(Long30=1,track1_Long30,track2_Long30),BRUSH(COLORGREEN);
            FormulaData longRegion30 = FILLRGN(long30 == 1, track1Long30, track2Long30);
            longRegion30.SetAttrs("Brush#70008000");
            
            // FILLRGN(Long30=0,track1_Long30,track2_Long30),BRUSH(COLORRED);
            FormulaData shortRegion30 = FILLRGN(long30 == 0, track1Long30, track2Long30);
            shortRegion30.SetAttrs("Brush#70800000");
            
            // track1_Long35:IF(Long35=1,band7,band8),WIDTH2 COLORBLACK;
            FormulaData track1Long35 = IF(long35 == 1, band7, band8);
            track1Long35.Name = "track1_Long35";
            track1Long35.SetAttrs(" width2,ColorBlack");
            
            // track2_Long35:IF(Long35=1,band8,band7),WIDTH2 COLORBLACK;
            FormulaData track2Long35 = IF(long35 == 1, band8, band7);
            track2Long35.Name = "track2_Long35";
            track2Long35.SetAttrs(" width2,ColorBlack");
            
            // FILLRGN(Long35=1,track1_Long35,track2_Long35),BRUSH(COLORGREEN);
            FormulaData longRegion35 = FILLRGN(long35 == 1, track1Long35, track2Long35);
            longRegion35.SetAttrs("Brush#70008000");
            
            // FILLRGN(Long35=0,track1_Long35,track2_Long35),BRUSH(COLORRED);
            FormulaData shortRegion35 = FILLRGN(long35 == 0, track1Long35, track2Long35);
            shortRegion35.SetAttrs("Brush#70800000");
            
            // track1_Long40:IF(Long40=1,band8,band9),WIDTH2 COLORBLACK;
            FormulaData track1Long40 = IF(long40 == 1, band8, band9);
            track1Long40.Name = "track1_Long40";
            track1Long40.SetAttrs(" width2,ColorBlack");
            
            // track2_Long40:IF(Long40=1,band9,band8),WIDTH2 COLORBLACK;
            FormulaData track2Long40 = IF(long40 == 1, band9, band8);
            track2Long40.Name = "track2_Long40";
            track2Long40.SetAttrs(" width2,ColorBlack");
            
            // FILLRGN(Long40=1,track1_Long40,track2_Long40),BRUSH(COLORGREEN);
            FormulaData longRegion40 = FILLRGN(long40 == 1, track1Long40, track2Long40);
            longRegion40.SetAttrs("Brush#70008000");
            
            // FILLRGN(Long40=0,track1_Long40,track2_Long40),BRUSH(COLORRED);
            FormulaData shortRegion40 = FILLRGN(long40 == 0, track1Long40, track2Long40);
            shortRegion40.SetAttrs("Brush#70800000");
            
            // track1_Long45:IF(Long45=1,band9,band10),WIDTH2 COLORBLACK;
            FormulaData track1Long45 = IF(long45 == 1, band9, band10);
            track1Long45.Name = "track1_Long45";
            track1Long45.SetAttrs(" width2,ColorBlack");
            
            // track2_Long45:IF(Long45=1,band10,band9),WIDTH2 COLORBLACK;
            FormulaData track2Long45 = IF(long45 == 1, band10, band9);
            track2Long45.Name = "track2_Long45";
            track2Long45.SetAttrs(" width2,ColorBlack");
            
            // FILLRGN(Long45=1,track1_Long45,track2_Long45),BRUSH(COLORGREEN);
            FormulaData longRegion45 = FILLRGN(long45 == 1, track1Long45, track2Long45);
            longRegion45.SetAttrs("Brush#70008000");
            
            // FILLRGN(Long45=0,track1_Long45,track2_Long45),BRUSH(COLORRED);
            FormulaData shortRegion45 = FILLRGN(long45 == 0, track1Long45, track2Long45);
            shortRegion45.SetAttrs("Brush#70800000");
            
            // track1_Long50:IF(Long50=1,band10,band11),WIDTH2 COLORBLACK;
            FormulaData track1Long50 = IF(long50 == 1, band10, band11);
            track1Long50.Name = "track1_Long50";
            track1Long50.SetAttrs(" width2,ColorBlack");
            
            // track2_Long50:IF(Long50=1,band11,band10),WIDTH2 COLORBLACK;
            FormulaData track2Long50 = IF(long50 == 1, band11, band10);
            track2Long50.Name = "track2_Long50";
            track2Long50.SetAttrs(" width2,ColorBlack");
            
            // FILLRGN(Long50=1,track1_Long50,track2_Long50),BRUSH(COLORGREEN);
            FormulaData longRegion50 = FILLRGN(long50 == 1, track1Long50, track2Long50);
            longRegion50.SetAttrs("Brush#70008000");
            
            // FILLRGN(Long50=0,track1_Long50,track2_Long50),BRUSH(COLORRED);
            FormulaData shortRegion50 = FILLRGN(long50 == 0, track1Long50, track2Long50);
            shortRegion50.SetAttrs("Brush#70800000");
            
            // SETTEXTVISIBLE(track1_Long5,False);
            SETTEXTVISIBLE(track1Long5, false);
            
            // SETTEXTVISIBLE(track2_Long5,False);
            SETTEXTVISIBLE(track2Long5, false);
            
            // SETTEXTVISIBLE(track1_Long10,False);
            SETTEXTVISIBLE(track1Long10, false);
            
            // SETTEXTVISIBLE(track2_Long10,False);
            SETTEXTVISIBLE(track2Long10, false);
            
            // SETTEXTVISIBLE(track1_Long15,False);
            SETTEXTVISIBLE(track1Long15, false);
            
            // SETTEXTVISIBLE(track2_Long15,False);
            SETTEXTVISIBLE(track2Long15, false);
            
            // SETTEXTVISIBLE(track1_Long20,False);
            SETTEXTVISIBLE(track1Long20, false);
            
            // SETTEXTVISIBLE(track2_Long20,False);
            SETTEXTVISIBLE(track2Long20, false);
            
            // SETTEXTVISIBLE(track1_Long25,False);
            SETTEXTVISIBLE(track1Long25, false);
            
            // SETTEXTVISIBLE(track2_Long25,False);
            SETTEXTVISIBLE(track2Long25, false);
            
            // SETTEXTVISIBLE(track1_Long30,False);
            SETTEXTVISIBLE(track1Long30, false);
            
            // SETTEXTVISIBLE(track2_Long30,False);
            SETTEXTVISIBLE(track2Long30, false);
            
            // SETTEXTVISIBLE(track1_Long35,False);
            SETTEXTVISIBLE(track1Long35, false);
            
            // SETTEXTVISIBLE(track2_Long35,False);
            SETTEXTVISIBLE(track2Long35, false);
            
            // SETTEXTVISIBLE(track1_Long40,False);
            SETTEXTVISIBLE(track1Long40, false);
            
            // SETTEXTVISIBLE(track2_Long40,False);
            SETTEXTVISIBLE(track2Long40, false);
            
            // SETTEXTVISIBLE(track1_Long45,False);
            SETTEXTVISIBLE(track1Long45, false);
            
            // SETTEXTVISIBLE(track2_Long45,False);
            SETTEXTVISIBLE(track2Long45, false);
            
            // SETTEXTVISIBLE(track1_Long50,False);
            SETTEXTVISIBLE(track1Long50, false);
            
            // SETTEXTVISIBLE(track2_Long50,False);
            SETTEXTVISIBLE(track2Long50, false);

            // The order here is Total, TotalA, then four series per lane from top to bottom:
            // track1, track2, long fill, short fill. The bands and the Long/Short flags are not in
            // this list; they only feed the series that are. The second argument is an empty
            // string.
            return new FormulaPackage(new FormulaData[] { 
            	// Indicators / Studies
            	total, totala, track1Long5, track2Long5, longRegion, shortRegion, track1Long10, track2Long10, longRegion10, shortRegion10, track1Long15, track2Long15, longRegion15, shortRegion15, track1Long20, track2Long20, longRegion20, shortRegion20, track1Long25, track2Long25, longRegion25, shortRegion25, track1Long30, track2Long30, longRegion30, shortRegion30, track1Long35, track2Long35, longRegion35, shortRegion35, track1Long40, track2Long40, longRegion40, shortRegion40, track1Long45, track2Long45, longRegion45, shortRegion45, track1Long50, track2Long50, longRegion50, shortRegion50
            }, "");
        }
        #endregion

        #region Formula Properties
        /// <summary>
        /// Display name reported to the host for this study.
        /// </summary>
        public override string LongName
        {
            get { return @"Bands"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return @""; }
        }
        #endregion
    }
}
