/*
 * Ten percentage price oscillators are built from successive pairs of close-price EMAs, from 6/12
 * up to 60/66, and each is compared with its own EMA signal line to form a 0/1 flag. Run builds
 * every series in sequence: oscillators, signal lines, flags, then a 0–100 score with its 3-period
 * MA, then eleven fixed levels from 100 down to 0. Each flag colours one strip between two
 * adjacent levels, with one brush when the flag is 1 and another when it is 0. The longest pair
 * sits in the top strip and the shortest in the bottom one. Score, smoothed score, track lines and
 * fills are returned together as one package.
 */
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    using EDGE = JalveVel.Edge.Scripting.FormulaBase;

/// <summary><para>HK Oracle_Bands_PPO_v3.6_Thru_60</para></summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_PPO_v3_6_Thru_60 : FormulaBase
{
    /// <summary>
    /// Run derives every series from CLOSE, so each returned value is recomputed bar by bar from
    /// the price data the provider supplies.
    /// </summary>
    public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
    {
        // The provider is stored before any CLOSE or EMA call below, so all series here are built
        // against this run's data.
        DataProvider = DP;

        // Each oscillator is (fast EMA - slow EMA) / slow EMA * 100. For example, EMA6 = 102 and
        // EMA12 = 100 give PPO5 = 2. Each following pair moves both periods up by 6.
        FormulaData PPO5 = (((EMA(CLOSE,6))-(EMA(CLOSE,12)))/(EMA(CLOSE,12))*100); PPO5.Name="PPO5";
        // The signal line is an EMA of the oscillator itself. Its period is 3 here, then 6, 12, 18
        // and so on up to 54 for M50.
        FormulaData M5 = EMA(PPO5,3); M5.Name="M5";
        FormulaData PPO10 = (((EMA(CLOSE,12))-(EMA(CLOSE,18)))/(EMA(CLOSE,18))*100); PPO10.Name="PPO10";
        FormulaData M10 = EMA(PPO10,6); M10.Name="M10";
        FormulaData PPO15 = (((EMA(CLOSE,18))-(EMA(CLOSE,24)))/(EMA(CLOSE,24))*100); PPO15.Name="PPO15";
        FormulaData M15 = EMA(PPO15,12); M15.Name="M15";
        FormulaData PPO20 = (((EMA(CLOSE,24))-(EMA(CLOSE,30)))/(EMA(CLOSE,30))*100); PPO20.Name="PPO20";
        FormulaData M20 = EMA(PPO20,18); M20.Name="M20";
        FormulaData PPO25 = (((EMA(CLOSE,30))-(EMA(CLOSE,36)))/(EMA(CLOSE,36))*100); PPO25.Name="PPO25";
        FormulaData M25 = EMA(PPO25,24); M25.Name="M25";
        FormulaData PPO30 = (((EMA(CLOSE,36))-(EMA(CLOSE,42)))/(EMA(CLOSE,42))*100); PPO30.Name="PPO30";
        FormulaData M30 = EMA(PPO30,30); M30.Name="M30";
        FormulaData PPO35 = (((EMA(CLOSE,42))-(EMA(CLOSE,48)))/(EMA(CLOSE,48))*100); PPO35.Name="PPO35";
        FormulaData M35 = EMA(PPO35,36); M35.Name="M35";
        FormulaData PPO40 = (((EMA(CLOSE,48))-(EMA(CLOSE,54)))/(EMA(CLOSE,54))*100); PPO40.Name="PPO40";
        FormulaData M40 = EMA(PPO40,42); M40.Name="M40";
        FormulaData PPO45 = (((EMA(CLOSE,54))-(EMA(CLOSE,60)))/(EMA(CLOSE,60))*100); PPO45.Name="PPO45";
        FormulaData M45 = EMA(PPO45,48); M45.Name="M45";
        // This last pair, 60 and 66, is the longest lookback in the indicator, so it needs the
        // most bars before it settles.
        FormulaData PPO50 = (((EMA(CLOSE,60))-(EMA(CLOSE,66)))/(EMA(CLOSE,66))*100); PPO50.Name="PPO50";
        FormulaData M50 = EMA(PPO50,54); M50.Name="M50";

        // width, lowest and highest are constant series. They only set the spacing of the fixed
        // levels and do not depend on price.
        FormulaData width = 11; width.Name="width";
        FormulaData lowest = 0; lowest.Name="lowest";
        FormulaData highest = 110; highest.Name="highest";
        // BandWidth = (110 - 0) / 11 = 10, so every level below sits 10 under the previous one.
        FormulaData BandWidth = ((highest-lowest)/width); BandWidth.Name="BandWidth";

        // The levels step down from highest: band1 = 100, band2 = 90, through band11 = 0. These
        // eleven levels bound ten strips, one per flag.
        FormulaData band1 = highest-BandWidth; band1.Name="band1";
            band1.SetAttrs("Width2,ColorBlack");
        FormulaData band2 = band1-BandWidth; band2.Name="band2";
            band2.SetAttrs("Width2,ColorBlack");
        FormulaData band3 = band2-BandWidth; band3.Name="band3";
            band3.SetAttrs("Width2,ColorBlack");
        FormulaData band4 = band3-BandWidth; band4.Name="band4";
            band4.SetAttrs("Width2,ColorBlack");
        FormulaData band5 = band4-BandWidth; band5.Name="band5";
            band5.SetAttrs("Width2,ColorBlack");
        FormulaData band6 = band5-BandWidth; band6.Name="band6";
            band6.SetAttrs("Width2,ColorBlack");
        FormulaData band7 = band6-BandWidth; band7.Name="band7";
            band7.SetAttrs("Width2,ColorBlack");
        FormulaData band8 = band7-BandWidth; band8.Name="band8";
            band8.SetAttrs("Width2,ColorBlack");
        FormulaData band9 = band8-BandWidth; band9.Name="band9";
            band9.SetAttrs("Width2,ColorBlack");
        FormulaData band10 = band9-BandWidth; band10.Name="band10";
            band10.SetAttrs("Width2,ColorBlack");
        FormulaData band11 = band10-BandWidth; band11.Name="band11";
            band11.SetAttrs("Width2,ColorBlack");

        // A flag is 1 when the oscillator is at or above its signal line, so a tie counts as 1.
        // Otherwise it is 0, and no other value occurs.
        FormulaData A5  = IF(PPO5>=M5,1,0);          A5.Name="A5";
        FormulaData A10 = IF(PPO10>=M10,1,0);        A10.Name="A10";
        FormulaData A15 = IF(PPO15>=M15,1,0);        A15.Name="A15";
        FormulaData A20 = IF(PPO20>=M20,1,0);        A20.Name="A20";
        FormulaData A25 = IF(PPO25>=M25,1,0);        A25.Name="A25";
        FormulaData A30 = IF(PPO30>=M30,1,0);        A30.Name="A30";
        FormulaData A35 = IF(PPO35>=M35,1,0);        A35.Name="A35";
        FormulaData A40 = IF(PPO40>=M40,1,0);        A40.Name="A40";
        FormulaData A45 = IF(PPO45>=M45,1,0);        A45.Name="A45";
        FormulaData A50 = IF(PPO50>=M50,1,0);        A50.Name="A50";

        // The flags are summed and scaled by 10, giving a value from 0 to 100. For example, seven
        // flags at 1 give Total = 70.
        FormulaData Total = ((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10); Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
        // TotalA is a 3-period MA of Total, drawn with a different colour so the two lines can be
        // told apart.
        FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

        // The two track lines trade places depending on the flag. When A50 is 1, track1 is band1
        // (100) and track2 is band2 (90); when it is 0 they swap. Either way the pair spans the
        // same 90–100 strip. The output names set here differ from the variable names.
        FormulaData track1_A50 = IF(A50==1,band1,band2); track1_A50.Name="track1_AR50";
            track1_A50.SetAttrs("width2,ColorBlack");
        FormulaData track2_A50 = IF(A50==1,band2,band1); track2_A50.Name="track2_AR50";
            track2_A50.SetAttrs("width2,ColorBlack");
        // The two fills use opposite conditions on the same pair of tracks. Since A50 is only 0 or
        // 1, each bar gets exactly one of the two brushes over its strip.
        FormulaData A50G = FILLRGN(A50==1,track1_A50,track2_A50); A50G.SetAttrs("Brush#70008000");
        FormulaData A50R = FILLRGN(A50==0,track1_A50,track2_A50); A50R.SetAttrs("Brush#70800000");

        // The same pattern repeats one strip lower, from 80 to 90, for A45. Each later block moves
        // down by one level in turn.
        FormulaData track1_A45 = IF(A45==1,band2,band3); track1_A45.Name="track1_AR45";
            track1_A45.SetAttrs("width2,ColorBlack");
        FormulaData track2_A45 = IF(A45==1,band3,band2); track2_A45.Name="track2_AR45";
            track2_A45.SetAttrs("width2,ColorBlack");
        FormulaData A45G = FILLRGN(A45==1,track1_A45,track2_A45); A45G.SetAttrs("Brush#70008000");
        FormulaData A45R = FILLRGN(A45==0,track1_A45,track2_A45); A45R.SetAttrs("Brush#70800000");

        FormulaData track1_A40 = IF(A40==1,band3,band4); track1_A40.Name="track1_AR40";
            track1_A40.SetAttrs("width2,ColorBlack");
        FormulaData track2_A40 = IF(A40==1,band4,band3); track2_A40.Name="track2_AR40";
            track2_A40.SetAttrs("width2,ColorBlack");
        FormulaData A40G = FILLRGN(A40==1,track1_A40,track2_A40); A40G.SetAttrs("Brush#70008000");
        FormulaData A40R = FILLRGN(A40==0,track1_A40,track2_A40); A40R.SetAttrs("Brush#70800000");

        FormulaData track1_A35 = IF(A35==1,band4,band5); track1_A35.Name="track1_AR35";
            track1_A35.SetAttrs("width2,ColorBlack"); 
        FormulaData track2_A35 = IF(A35==1,band5,band4); track2_A35.Name="track2_AR35";
            track2_A35.SetAttrs("width2,ColorBlack");
        FormulaData A35G = FILLRGN(A35==1,track1_A35,track2_A35); A35G.SetAttrs("Brush#70008000");
        FormulaData A35R = FILLRGN(A35==0,track1_A35,track2_A35); A35R.SetAttrs("Brush#70800000");

        FormulaData track1_A30 = IF(A30==1,band5,band6); track1_A30.Name="track1_AR30";
            track1_A30.SetAttrs("width2,ColorBlack");
        FormulaData track2_A30 = IF(A30==1,band6,band5); track2_A30.Name="track2_AR30";
            track2_A30.SetAttrs("width2,ColorBlack");
        FormulaData A30G = FILLRGN(A30==1,track1_A30,track2_A30); A30G.SetAttrs("Brush#70008000");
        FormulaData A30R = FILLRGN(A30==0,track1_A30,track2_A30); A30R.SetAttrs("Brush#70800000");

        FormulaData track1_A25 = IF(A25==1,band6,band7); track1_A25.Name="track1_AR25";
            track1_A25.SetAttrs("width2,ColorBlack");
        FormulaData track2_A25 = IF(A25==1,band7,band6); track2_A25.Name="track2_AR25";
            track2_A25.SetAttrs("width2,ColorBlack");
        FormulaData A25G = FILLRGN(A25==1,track1_A25,track2_A25); A25G.SetAttrs("Brush#70008000");
        FormulaData A25R = FILLRGN(A25==0,track1_A25,track2_A25); A25R.SetAttrs("Brush#70800000");

        FormulaData track1_A20 = IF(A20==1,band7,band8); track1_A20.Name="track1_AR20";
            track1_A20.SetAttrs("width2,ColorBlack");
        FormulaData track2_A20 = IF(A20==1,band8,band7); track2_A20.Name="track2_AR20";
            track2_A20.SetAttrs("width2,ColorBlack");
        FormulaData A20G = FILLRGN(A20==1,track1_A20,track2_A20); A20G.SetAttrs("Brush#70008000");
        FormulaData A20R = FILLRGN(A20==0,track1_A20,track2_A20); A20R.SetAttrs("Brush#70800000");

        FormulaData track1_A15 = IF(A15==1,band8,band9); track1_A15.Name="track1_AR15";
            track1_A15.SetAttrs("width2,ColorBlack");
        FormulaData track2_A15 = IF(A15==1,band9,band8); track2_A15.Name="track2_AR15";
            track2_A15.SetAttrs("width2,ColorBlack");
        FormulaData A15G = FILLRGN(A15==1,track1_A15,track2_A15); A15G.SetAttrs("Brush#70008000");
        FormulaData A15R = FILLRGN(A15==0,track1_A15,track2_A15); A15R.SetAttrs("Brush#70800000");

        FormulaData track1_A10 = IF(A10==1,band9,band10); track1_A10.Name="track1_AR10";
            track1_A10.SetAttrs("width2,ColorBlack");
        FormulaData track2_A10 = IF(A10==1,band10,band9); track2_A10.Name="track2_AR10";
            track2_A10.SetAttrs("width2,ColorBlack");
        FormulaData A10G = FILLRGN(A10==1,track1_A10,track2_A10); A10G.SetAttrs("Brush#70008000");
        FormulaData A10R = FILLRGN(A10==0,track1_A10,track2_A10); A10R.SetAttrs("Brush#70800000");

        // The bottom strip, from 0 to 10, belongs to A5, the shortest EMA pair. The package
        // therefore runs from the slowest oscillator at the top to the fastest at the bottom.
        FormulaData track1_A5 = IF(A5==1,band10,band11); track1_A5.Name="track1_AR5";
            track1_A5.SetAttrs("width2,ColorBlack");
        FormulaData track2_A5 = IF(A5==1,band11,band10); track2_A5.Name="track2_AR5";
            track2_A5.SetAttrs("width2,ColorBlack");
        FormulaData A5G = FILLRGN(A5==1,track1_A5,track2_A5); A5G.SetAttrs("Brush#70008000");
        FormulaData A5R = FILLRGN(A5==0,track1_A5,track2_A5); A5R.SetAttrs("Brush#70800000");

        // Text visibility
        SETTEXTVISIBLE(track1_A5,false);
        // Value text is hidden on both track lines of all ten strips. Total, TotalA and the fills
        // are not passed here, so their text setting is left as it is.
        SETTEXTVISIBLE(track2_A5,false);
        SETTEXTVISIBLE(track1_A10,false);
        SETTEXTVISIBLE(track2_A10,false);
        SETTEXTVISIBLE(track1_A15,false);
        SETTEXTVISIBLE(track2_A15,false);
        SETTEXTVISIBLE(track1_A20,false);
        SETTEXTVISIBLE(track2_A20,false);
        SETTEXTVISIBLE(track1_A25,false);
        SETTEXTVISIBLE(track2_A25,false);
        SETTEXTVISIBLE(track1_A30,false);
        SETTEXTVISIBLE(track2_A30,false);
        SETTEXTVISIBLE(track1_A35,false);
        SETTEXTVISIBLE(track2_A35,false);
        SETTEXTVISIBLE(track1_A40,false);
        SETTEXTVISIBLE(track2_A40,false);
        SETTEXTVISIBLE(track1_A45,false);
        SETTEXTVISIBLE(track2_A45,false);
        SETTEXTVISIBLE(track1_A50,false);
        SETTEXTVISIBLE(track2_A50,false);

        // The package holds 42 series. Total and TotalA come first, then each strip from top (A50)
        // to bottom (A5) as its two tracks followed by its two fills. Keep this grouping when
        // adding or removing a strip.
        return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_A50,track2_A50,A50G,A50R,track1_A45,track2_A45,A45G,A45R,
            track1_A40,track2_A40,A40G,A40R,track1_A35,track2_A35,A35G,A35R,track1_A30,track2_A30,A30G,A30R,track1_A25,track2_A25,A25G,A25R,
            track1_A20,track2_A20,A20G,A20R,track1_A15,track2_A15,A15G,A15R,track1_A10,track2_A10,A10G,A10R,track1_A5,track2_A5,A5G,A5R}, "");
    }
    /// <summary>
    /// LongName and Description are fixed strings and do not depend on any computed series.
    /// </summary>
    public override string LongName => "Bands";
    public override string Description => "";
}
}
