/*
 * Builds a chart indicator that tests, over ten lookback windows from 7 to 70 bars, whether the
 * close sits more than two 10-bar ATRs above the window's lowest low, and draws each window's
 * result as a filled horizontal strip. Run sets the data provider first, then derives the
 * per-window flags, a fixed ladder of eleven levels from 100 down to 0, and the count of true
 * flags scaled to 0..100 with its 3-bar average. Each flag picks one of two fill brushes for its
 * strip, with the longest window on top.
 */
using JalveVel.Edge; 
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Close_Breakout_7:FormulaBase   
    {
        /// <summary>
        /// Nothing is initialised here; every series is built fresh inside Run on each call.
        /// </summary>
        public HK_Oracle_Bands_Close_Breakout_7()   
        {
        }

        //Formula Signature
        public override FormulaPackage Run(IDataProvider DP)
        {   //Mandatory line
            // Must come before every expression below, because C, L, H and ATR read their bars
            // through this provider.
            DataProvider=DP;

            // Per bar, A5 is true when the close clears the 7-bar lowest low by more than 2
            // ATR(10), and B5 is the mirror test below the 7-bar highest high. Example: lowest low
            // 100, highest high 108, ATR 2, close 105 gives A5 = 105 > 104, true, and B5 = 105 <
            // 104, false.
            FormulaData A5=C>LLV(L,7)+2*ATR(10); A5.Name="A5";
            FormulaData B5=C<HHV(H,7)-2*ATR(10); B5.Name="B5";

            // BARSSINCE counts bars back to the latest true bar, so AB5 is 1 when the upward test
            // fired more recently than the downward one. If both fired on the same bar the counts
            // tie and the result is 0.
            FormulaData AB5=IF(BARSSINCE(A5)<BARSSINCE(B5),1,0);
            AB5.Name="AB5";
            AB5.SetAttrs("Colorstick");

            // Each later window adds seven bars (14, 21 … 70), so the suffix is not the lookback:
            // the window is the suffix times 7/5. The ATR period stays at 10 in every window; only
            // the high/low lookback changes.
            FormulaData A10=C>LLV(L,14)+2*ATR(10); A10.Name="A10";
            FormulaData B10=C<HHV(H,14)-2*ATR(10); B10.Name="B10";

            FormulaData AB10=IF(BARSSINCE(A10)<BARSSINCE(B10),1,0);
            AB10.Name="AB10";
            AB10.SetAttrs("Colorstick");

            FormulaData A15=C>LLV(L,21)+2*ATR(10); A15.Name="A15";
            FormulaData B15=C<HHV(H,21)-2*ATR(10); B15.Name="B15";

            FormulaData AB15=IF(BARSSINCE(A15)<BARSSINCE(B15),1,0);
            AB15.Name="AB15";
            AB15.SetAttrs("Colorstick");

            FormulaData A20=C>LLV(L,28)+2*ATR(10); A20.Name="A20";
            FormulaData B20=C<HHV(H,28)-2*ATR(10); B20.Name="B20";

            FormulaData AB20=IF(BARSSINCE(A20)<BARSSINCE(B20),1,0);
            AB20.Name="AB20";
            AB20.SetAttrs("Colorstick");

            FormulaData A25=C>LLV(L,35)+2*ATR(10); A25.Name="A25";
            FormulaData B25=C<HHV(H,35)-2*ATR(10); B25.Name="B25";

            FormulaData AB25=IF(BARSSINCE(A25)<BARSSINCE(B25),1,0);
            AB25.Name="AB25";
            AB25.SetAttrs("Colorstick");

            FormulaData A30=C>LLV(L,42)+2*ATR(10); A30.Name="A30";
            FormulaData B30=C<HHV(H,42)-2*ATR(10); B30.Name="B30";

            FormulaData AB30=IF(BARSSINCE(A30)<BARSSINCE(B30),1,0);
            AB30.Name="AB30";
            AB30.SetAttrs("Colorstick");

            FormulaData A35=C>LLV(L,49)+2*ATR(10); A35.Name="A35";
            FormulaData B35=C<HHV(H,49)-2*ATR(10); B35.Name="B35";

            FormulaData AB35=IF(BARSSINCE(A35)<BARSSINCE(B35),1,0);
            AB35.Name="AB35";
            AB35.SetAttrs("Colorstick");

            FormulaData A40=C>LLV(L,56)+2*ATR(10); A40.Name="A40";
            FormulaData B40=C<HHV(H,56)-2*ATR(10); B40.Name="B40";

            FormulaData AB40=IF(BARSSINCE(A40)<BARSSINCE(B40),1,0);
            AB40.Name="AB40";
            AB40.SetAttrs("Colorstick");

            FormulaData A45=C>LLV(L,63)+2*ATR(10); A45.Name="A45";
            FormulaData B45=C<HHV(H,63)-2*ATR(10); B45.Name="B45";

            FormulaData AB45=IF(BARSSINCE(A45)<BARSSINCE(B45),1,0);
            AB45.Name="AB45";
            AB45.SetAttrs("Colorstick");

            FormulaData A50=C>LLV(L,70)+2*ATR(10); A50.Name="A50";
            FormulaData B50=C<HHV(H,70)-2*ATR(10); B50.Name="B50";

            FormulaData AB50=IF(BARSSINCE(A50)<BARSSINCE(B50),1,0);
            AB50.Name="AB50";
            AB50.SetAttrs("Colorstick");


            // The ladder divides 0..110 into eleven steps: (110 - 0) / 11 = 10, so BandWidth is
            // 10.
            FormulaData width=11;width.Name="width";

            FormulaData lowest=0; lowest.Name="lowest";
            FormulaData highest=110; highest.Name="highest";

            FormulaData BandWidth=(highest-lowest)/width; BandWidth.Name="BandWidth";
            // Each band steps down one BandWidth from the one above it, giving band1 = 100, band2
            // = 90 … band10 = 10, band11 = 0. Changing highest, lowest or width moves all eleven
            // levels together.
            FormulaData band1=(highest-BandWidth); band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2=(band1-BandWidth); band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3=(band2-BandWidth); band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4=(band3-BandWidth); band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5=(band4-BandWidth); band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6=(band5-BandWidth); band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7=(band6-BandWidth); band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8=(band7-BandWidth); band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9=(band8-BandWidth); band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10=(band9-BandWidth); band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11=(band10-BandWidth); band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");

            // Adds the ten 0/1 flags and scales by 10, so Total runs from 0 to 100 on the same
            // scale as the ladder. Example: six true flags give 60, which lines up with band5.
            FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total";
            Total.SetAttrs("width3,ColorBlack");

            // Smooths Total over the last three bars; values 60, 70 and 80 give 70.
            FormulaData TotalA=MA(Total,3); TotalA.Name="TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The 70-bar flag owns the top strip between band1 (100) and band2 (90). The two
            // tracks trade levels when A50 changes, but on every bar one sits at 100 and the other
            // at 90, so the strip keeps the same edges.
            FormulaData track1_AR50=IF(A50==1,band1,band2); track1_AR50.Name="track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50=IF(A50==1,band2,band1); track2_AR50.Name="track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fills use complementary conditions on the same pair of tracks. With A50 at 0
            // or 1, each bar of the strip takes exactly one of the two brushes.
            FormulaData return1_AR50=FILLRGN(A50==1,track1_AR50,track2_AR50);
            return1_AR50.SetAttrs("extendLR,Brush#70008000");

            // Fills the same strip as the line above, using the second brush on bars where the
            // 70-bar flag is 0.
            FormulaData return02_AR50=FILLRGN(A50==0,track1_AR50,track2_AR50);
            return02_AR50.SetAttrs("extendLR,Brush#70800000");

            // Each shorter window sits one strip lower; the 63-bar flag uses band2 to band3 (90 to
            // 80). The track, fill and brush pattern repeats unchanged.
            FormulaData track1_AR45=IF(A45==1,band2,band3); track1_AR45.Name="track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45=IF(A45==1,band3,band2); track2_AR45.Name="track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData return1_AR45=FILLRGN(A45==1,track1_AR45,track2_AR45);
            return1_AR45.SetAttrs("extendLR,Brush#70008000");

            FormulaData return02_AR45=FILLRGN(A45==0,track1_AR45,track2_AR45);
            return02_AR45.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR40=IF(A40==1,band3,band4); track1_AR40.Name="track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40=IF(A40==1,band4,band3); track2_AR40.Name="track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData return1_AR40=FILLRGN(A40==1,track1_AR40,track2_AR40);
            return1_AR40.SetAttrs("extendLR,Brush#70008000");

            FormulaData return02_AR40=FILLRGN(A40==0,track1_AR40,track2_AR40);
            return02_AR40.SetAttrs("extendLR,Brush#70800000");

            // The 49-bar flag takes the fourth strip, between band4 (70) and band5 (60).
            FormulaData track1_AR35=IF(A35==1,band4,band5); track1_AR35.Name="track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35=IF(A35==1,band5,band4); track2_AR35.Name="track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData return1_AR35=FILLRGN(A35==1,track1_AR35,track2_AR35);
            return1_AR35.SetAttrs("extendLR,Brush#70008000");

            FormulaData return02_AR35=FILLRGN(A35==0,track1_AR35,track2_AR35);
            return02_AR35.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR30=IF(A30==1,band5,band6); track1_AR30.Name="track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30=IF(A30==1,band6,band5); track2_AR30.Name="track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData return1_AR30=FILLRGN(A30==1,track1_AR30,track2_AR30);
            return1_AR30.SetAttrs("extendLR,Brush#70008000");

            FormulaData return02_AR30=FILLRGN(A30==0,track1_AR30,track2_AR30);
            return02_AR30.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR25=IF(A25==1,band6,band7); track1_AR25.Name="track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25=IF(A25==1,band7,band6); track2_AR25.Name="track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData return1_AR25=FILLRGN(A25==1,track1_AR25,track2_AR25);
            return1_AR25.SetAttrs("extendLR,Brush#70008000");

            FormulaData return02_AR25=FILLRGN(A25==0,track1_AR25,track2_AR25);
            return02_AR25.SetAttrs("extendLR,Brush#70800000");

            // The 28-bar flag takes the seventh strip, between band7 (40) and band8 (30).
            FormulaData track1_AR20=IF(A20==1,band7,band8); track1_AR20.Name="track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20=IF(A20==1,band8,band7); track2_AR20.Name="track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData return1_AR20=FILLRGN(A20==1,track1_AR20,track2_AR20);
            return1_AR20.SetAttrs("extendLR,Brush#70008000");

            FormulaData return02_AR20=FILLRGN(A20==0,track1_AR20,track2_AR20);
            return02_AR20.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR15=IF(A15==1,band8,band9); track1_AR15.Name="track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15=IF(A15==1,band9,band8); track2_AR15.Name="track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData return1_AR15=FILLRGN(A15==1,track1_AR15,track2_AR15);
            return1_AR15.SetAttrs("extendLR,Brush#70008000");

            FormulaData return02_AR15=FILLRGN(A15==0,track1_AR15,track2_AR15);
            return02_AR15.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR10=IF(A10==1,band9,band10); track1_AR10.Name="track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10=IF(A10==1,band10,band9); track2_AR10.Name="track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData return1_AR10=FILLRGN(A10==1,track1_AR10,track2_AR10);
            return1_AR10.SetAttrs("extendLR,Brush#70008000");

            FormulaData return02_AR10=FILLRGN(A10==0,track1_AR10,track2_AR10);
            return02_AR10.SetAttrs("extendLR,Brush#70800000");

            // The 7-bar flag takes the bottom strip, between band10 (10) and band11 (0). Because
            // this strip is lowest, the vertical order matches window length, longest at the top.
            FormulaData track1_AR5=IF(A5==1,band10,band11); track1_AR5.Name="track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5=IF(A5==1,band11,band10); track2_AR5.Name="track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData return1_AR5=FILLRGN(A5==1,track1_AR5,track2_AR5);
            return1_AR5.SetAttrs("extendLR,Brush#70008000");

            FormulaData return02_AR5=FILLRGN(A5==0,track1_AR5,track2_AR5);
            return02_AR5.SetAttrs("extendLR,Brush#70800000");

            // Hides the text shown for all twenty track series; Total and TotalA are not passed
            // here.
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

            // The package opens with Total and TotalA, then four series per strip from the 70-bar
            // window down to the 7-bar one: both tracks, then the fill for flag 1 and the fill for
            // flag 0. The bands reach the chart only through the tracks that select them.
            return new FormulaPackage(new FormulaData[]
            {Total,TotalA,track1_AR50,track2_AR50,return1_AR50,return02_AR50,
            track1_AR45,track2_AR45,return1_AR45,return02_AR45,
                track1_AR40,track2_AR40,return1_AR40,return02_AR40,
                track1_AR35,track2_AR35,return1_AR35,return02_AR35,
                track1_AR30,track2_AR30,return1_AR30,return02_AR30,
                track1_AR25,track2_AR25,return1_AR25,return02_AR25,
                track1_AR20,track2_AR20,return1_AR20,return02_AR20,
                track1_AR15,track2_AR15,return1_AR15,return02_AR15,
                track1_AR10,track2_AR10,return1_AR10,return02_AR10,
                track1_AR5,track2_AR5,return1_AR5,return02_AR5
            },"");
        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get
            { return "Bands"; }
        }

        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description
        {
            get
            { return "";}
        }
    }
}
