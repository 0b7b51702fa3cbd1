/*
 * Rates the close price with stochastic RSI over ten periods, 11, 22 and so on up to 110, and
 * reduces each one to a 0/1 flag that is set when the value is at least 0.5. The ten flags are
 * summed and scaled to a 0–100 score, which is returned with a 3-bar moving average of it. Each
 * flag is also drawn as its own horizontal strip between fixed levels from 110 down to 0. The
 * longest period gets the top strip and the shortest gets the bottom strip. Each strip is filled
 * with one brush on bars where the flag is 1 and with the other brush where it is 0.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
// ReSharper disable InvokeAsExtensionMethod

namespace VALLATRO.HK
{
    /// <summary>
    /// The class has no fields, so every series is rebuilt from the supplied provider on each Run
    /// call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_11_Thru_110 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before CLOSE, HIGH or LOW are first read below.
            DataProvider = DP;

            // Each of the ten blocks uses one period for both the RSI and its LLV/HHV window, 11
            // times k for k from 1 to 10. The numeric suffixes in the variable names do not match
            // those periods and are kept as they stand.
            var Wrsi5 = RSI(CLOSE,11);
            Wrsi5.Name = "WRSI5";
            // Stochastic RSI places the current RSI inside its own lowest-to-highest range over
            // the window, so it falls between 0 and 1. For example, RSI 60 with a window low of 40
            // and high of 80 gives (60-40)/(80-40) = 0.5. When RSI is flat across the whole
            // window, the denominator is zero.
            var StochRsi5 = (Wrsi5-LLV(Wrsi5,11))/(HHV(Wrsi5,11)-LLV(Wrsi5,11));
            StochRsi5.Name = "STOCHRSI5";
            var Wrsi10 = RSI(CLOSE,22);
            Wrsi10.Name = "WRSI10";
            var StochRsi10 = (Wrsi10-LLV(Wrsi10,22))/(HHV(Wrsi10,22)-LLV(Wrsi10,22));
            StochRsi10.Name = "STOCHRSI10";
            var Wrsi15 = RSI(CLOSE,33);
            Wrsi15.Name = "WRSI15";
            var StochRsi15 = (Wrsi15-LLV(Wrsi15,33))/(HHV(Wrsi15,33)-LLV(Wrsi15,33));
            StochRsi15.Name = "STOCHRSI15";
            var Wrsi20 = RSI(CLOSE,44);
            Wrsi20.Name = "WRSI20";
            var StochRsi20 = (Wrsi20-LLV(Wrsi20,44))/(HHV(Wrsi20,44)-LLV(Wrsi20,44));
            StochRsi20.Name = "STOCHRSI20";
            var Wrsi25 = RSI(CLOSE,55);
            Wrsi25.Name = "WRSI25";
            var StochRsi25 = (Wrsi25-LLV(Wrsi25,55))/(HHV(Wrsi25,55)-LLV(Wrsi25,55));
            StochRsi25.Name = "STOCHRSI25";
            var Wrsi30 = RSI(CLOSE,66);
            Wrsi30.Name = "WRSI30";
            var StochRsi30 = (Wrsi30-LLV(Wrsi30,66))/(HHV(Wrsi30,66)-LLV(Wrsi30,66));
            StochRsi30.Name = "STOCHRSI30";
            var Wrsi35 = RSI(CLOSE,77);
            Wrsi35.Name = "WRSI35";
            var StochRsi35 = (Wrsi35-LLV(Wrsi35,77))/(HHV(Wrsi35,77)-LLV(Wrsi35,77));
            StochRsi35.Name = "STOCHRSI35";
            var Wrsi40 = RSI(CLOSE,88);
            Wrsi40.Name = "WRSI40";
            var StochRsi40 = (Wrsi40-LLV(Wrsi40,88))/(HHV(Wrsi40,88)-LLV(Wrsi40,88));
            StochRsi40.Name = "STOCHRSI40";
            var Wrsi45 = RSI(CLOSE,99);
            Wrsi45.Name = "WRSI45";
            var StochRsi45 = (Wrsi45-LLV(Wrsi45,99))/(HHV(Wrsi45,99)-LLV(Wrsi45,99));
            StochRsi45.Name = "STOCHRSI45";
            var Wrsi50 = RSI(CLOSE,110);
            Wrsi50.Name = "WRSI50";
            var StochRsi50 = (Wrsi50-LLV(Wrsi50,110))/(HHV(Wrsi50,110)-LLV(Wrsi50,110));
            StochRsi50.Name = "STOCHRSI50";
            // These three constants fix the strip layout. Changing any of them moves every band,
            // because each band is derived from the one above it.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 gives a strip height of 10.
            var BandWidth = (highest-lowest)/width;
            BandWidth.Name = "BandWidth";
            // Each band steps down by one BandWidth from the previous band: band1 = 100, band2 =
            // 90, and so on to band11 = 110 - 11*10 = 0, which equals lowest. The eleven levels
            // bound ten strips, one per period.
            var band1 = highest-BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1-BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2-BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3-BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4-BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5-BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6-BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7-BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8-BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9-BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10-BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            var TYP = (HIGH+LOW+CLOSE)/3;
            TYP.Name = "TYP";
            // The test uses >=, so a value of exactly 0.5 counts as 1. Each A series holds only 0
            // or 1, and the later ==1 and ==0 tests depend on that.
            var A5 = IF(StochRsi5 >= 0.5,1,0);
            A5.Name = "A5";
            var A10 = IF(StochRsi10 >= 0.5,1,0);
            A10.Name = "A10";
            var A15 = IF(StochRsi15 >= 0.5,1,0);
            A15.Name = "A15";
            var A20 = IF(StochRsi20 >= 0.5,1,0);
            A20.Name = "A20";
            var A25 = IF(StochRsi25 >= 0.5,1,0);
            A25.Name = "A25";
            var A30 = IF(StochRsi30 >= 0.5,1,0);
            A30.Name = "A30";
            var A35 = IF(StochRsi35 >= 0.5,1,0);
            A35.Name = "A35";
            var A40 = IF(StochRsi40 >= 0.5,1,0);
            A40.Name = "A40";
            var A45 = IF(StochRsi45 >= 0.5,1,0);
            A45.Name = "A45";
            var A50 = IF(StochRsi50 >= 0.5,1,0);
            A50.Name = "A50";
            // The score counts how many of the ten flags are set, times 10, so it lies between 0
            // and 100 in steps of 10. For example, seven set flags give 70.
            var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // This is a 3-bar moving average of the score. For example, scores of 70, 80 and 90
            // give 80 on the third bar.
            var TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The 110-period flag owns the top strip between band1 (100) and band2 (90). When the
            // flag is 1, track1 sits on band1 and track2 on band2. When it is 0, the two tracks
            // swap places, so both tracks always span the same strip and only their order changes.
            var track1_AR50 = IF(A50==1,band1,band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50==1,band2,band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions, A50==1 and A50==0. Because A50 is only
            // ever 0 or 1, every bar of the strip gets exactly one of the two brushes.
            var AR50up = FILLRGN(A50==1,track1_AR50,track2_AR50);
            AR50up.SetAttrs("Brush#70008000");
            var AR50down = FILLRGN(A50==0,track1_AR50,track2_AR50);
            AR50down.SetAttrs("Brush#70800000");
            // The same pattern repeats one strip lower for each shorter period. The 99-period flag
            // uses band2 to band3, the 88-period flag uses band3 to band4, and so on.
            var track1_AR45 = IF(A45==1,band2,band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45==1,band3,band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            var AR45up = FILLRGN(A45==1,track1_AR45,track2_AR45);
            AR45up.SetAttrs("Brush#70008000");
            var AR45down = FILLRGN(A45==0,track1_AR45,track2_AR45);
            AR45down.SetAttrs("Brush#70800000");
            var track1_AR40 = IF(A40==1,band3,band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40==1,band4,band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            var AR40up = FILLRGN(A40==1,track1_AR40,track2_AR40);
            AR40up.SetAttrs("Brush#70008000");
            var AR40down = FILLRGN(A40==0,track1_AR40,track2_AR40);
            AR40down.SetAttrs("Brush#70800000");
            var track1_AR35 = IF(A35==1,band4,band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35==1,band5,band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            var AR35up = FILLRGN(A35==1,track1_AR35,track2_AR35);
            AR35up.SetAttrs("Brush#70008000");
            var AR35down = FILLRGN(A35==0,track1_AR35,track2_AR35);
            AR35down.SetAttrs("Brush#70800000");
            var track1_AR30 = IF(A30==1,band5,band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30==1,band6,band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            var AR30up = FILLRGN(A30==1,track1_AR30,track2_AR30);
            AR30up.SetAttrs("Brush#70008000");
            var AR30down = FILLRGN(A30==0,track1_AR30,track2_AR30);
            AR30down.SetAttrs("Brush#70800000");
            var track1_AR25 = IF(A25==1,band6,band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25==1,band7,band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            var AR25up = FILLRGN(A25==1,track1_AR25,track2_AR25);
            AR25up.SetAttrs("Brush#70008000");
            var AR25down = FILLRGN(A25==0,track1_AR25,track2_AR25);
            AR25down.SetAttrs("Brush#70800000");
            var track1_AR20 = IF(A20==1,band7,band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20==1,band8,band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            var AR20up = FILLRGN(A20==1,track1_AR20,track2_AR20);
            AR20up.SetAttrs("Brush#70008000");
            var AR20down = FILLRGN(A20==0,track1_AR20,track2_AR20);
            AR20down.SetAttrs("Brush#70800000");
            var track1_AR15 = IF(A15==1,band8,band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15==1,band9,band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var AR15up = FILLRGN(A15==1,track1_AR15,track2_AR15);
            AR15up.SetAttrs("Brush#70008000");
            var AR15down = FILLRGN(A15==0,track1_AR15,track2_AR15);
            AR15down.SetAttrs("Brush#70800000");
            var track1_AR10 = IF(A10==1,band9,band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10==1,band10,band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var AR10up = FILLRGN(A10==1,track1_AR10,track2_AR10);
            AR10up.SetAttrs("Brush#70008000");
            var AR10down = FILLRGN(A10==0,track1_AR10,track2_AR10);
            AR10down.SetAttrs("Brush#70800000");
            // The 11-period flag takes the bottom strip, from band10 (10) to band11 (0).
            var track1_AR5 = IF(A5==1,band10,band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5==1,band11,band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var AR5up = FILLRGN(A5==1,track1_AR5,track2_AR5);
            AR5up.SetAttrs("Brush#70008000");
            var AR5down = FILLRGN(A5==0,track1_AR5,track2_AR5);
            AR5down.SetAttrs("Brush#70800000");
            // Only the twenty track lines have their value text hidden here. The fills and the two
            // score series are not passed to SETTEXTVISIBLE.
            SETTEXTVISIBLE(track1_AR5,false);
            SETTEXTVISIBLE(track2_AR5,false);
            SETTEXTVISIBLE(track1_AR10,false);
            SETTEXTVISIBLE(track2_AR10,false);
            SETTEXTVISIBLE(track1_AR15,false);
            SETTEXTVISIBLE(track2_AR15,false);
            SETTEXTVISIBLE(track1_AR20,false);
            SETTEXTVISIBLE(track2_AR20,false);
            SETTEXTVISIBLE(track1_AR25,false);
            SETTEXTVISIBLE(track2_AR25,false);
            SETTEXTVISIBLE(track1_AR30,false);
            SETTEXTVISIBLE(track2_AR30,false);
            SETTEXTVISIBLE(track1_AR35,false);
            SETTEXTVISIBLE(track2_AR35,false);
            SETTEXTVISIBLE(track1_AR40,false);
            SETTEXTVISIBLE(track2_AR40,false);
            SETTEXTVISIBLE(track1_AR45,false);
            SETTEXTVISIBLE(track2_AR45,false);
            SETTEXTVISIBLE(track1_AR50,false);
            SETTEXTVISIBLE(track2_AR50,false);
            // The package holds 42 series: Total and TotalA first, then four series for each
            // period from 110 down to 11, as track1, track2, up fill and down fill. TYP is not
            // among them.
            return new FormulaPackage(new[]{Total,TotalA,track1_AR50,track2_AR50,AR50up,AR50down,track1_AR45,track2_AR45,AR45up,AR45down,track1_AR40,track2_AR40,AR40up,AR40down,track1_AR35,track2_AR35,AR35up,AR35down,track1_AR30,track2_AR30,AR30up,AR30down,track1_AR25,track2_AR25,AR25up,AR25down,track1_AR20,track2_AR20,AR20up,AR20down,track1_AR15,track2_AR15,AR15up,AR15down,track1_AR10,track2_AR10,AR10up,AR10down,track1_AR5,track2_AR5,AR5up,AR5down},"");
        }
        
        /// <summary>
        /// A fixed display name that is independent of the input data.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        
        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
