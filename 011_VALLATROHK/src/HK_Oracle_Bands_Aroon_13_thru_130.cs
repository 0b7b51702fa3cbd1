/*
 * Builds a chart study that scores trend direction over ten Aroon lookbacks, 13 through 130 in
 * steps of 13, and draws each score as a colored strip in a stacked 0-to-100 panel. Run first
 * derives eleven horizontal levels 10 units apart. It then pulls the up and down lines of each
 * Aroon period through FML and turns each pair into a 0/1 score. The ten scores are summed into a
 * 0-to-100 total, which is returned with its 3-bar moving average and a constant 50 line. Each
 * score also decides the order of two boundary lines whose gap is filled with one of two brushes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   /// <summary>
   /// Listed under the HK category. The unqualified helpers used below (FML, IF, MA, FILLRGN,
   /// SETTEXTVISIBLE) come from FormulaBase, since the class declares none of them.
   /// </summary>
   [UserCategory("HK")]
   public class HK_Oracle_Bands_Aroon_13_thru_130 : FormulaBase
   {
      public HK_Oracle_Bands_Aroon_13_thru_130() { }
      /// <summary>
      /// Rebuilds the whole study from DP on each call. Series are built in dependency order:
      /// levels, then scores, then the total and the strips. Only the series listed in the final
      /// array are handed back.
      /// </summary>
      public override FormulaPackage Run(IDataProvider DP)
      {
         DataProvider=DP;

         FormulaData width;
         FormulaData lowest;
         FormulaData highest;
         FormulaData Band;

         // width, lowest and highest only feed the spacing, (110 - 0) / 11 = 10. Changing any of
         // them moves every level below at once.
         width=11;
         width.Name="width";
         lowest=0;
         lowest.Name="lowest";
         highest=110;
         highest.Name="highest";
         Band=(highest-lowest)/width;
         Band.Name="BandWidth";

         FormulaData Band1;
         FormulaData Band2;
         FormulaData Band3;
         FormulaData Band4;
         FormulaData Band5;
         FormulaData Band6;
         FormulaData Band7;
         FormulaData Band8;
         FormulaData Band9;
         FormulaData Band10;
         FormulaData Band11;

         // Each level sits one spacing below the one before: Band1 = 110 - 10 = 100, Band2 = 90,
         // and so on down to Band11 = 0. That gives ten strips, each 10 units tall, between
         // consecutive levels.
         Band1=highest-Band;
         Band2=Band1-Band;
         Band3=Band2-Band;
         Band4=Band3-Band;
         Band5=Band4-Band;
         Band6=Band5-Band;
         Band7=Band6-Band;
         Band8=Band7-Band;
         Band9=Band8-Band;
         Band10=Band9-Band;
         Band11=Band10-Band;

         // None of these levels is in the returned array. They reach the chart only as the values
         // the track series take below.
         Band1.Name="band1";
         Band1.SetAttrs("Width2,ColorBlack");
         Band2.Name="band2";
         Band2.SetAttrs("Width2,ColorBlack");
         Band3.Name="band3";
         Band3.SetAttrs("Width2,ColorBlack");
         Band4.Name="band4";
         Band4.SetAttrs("Width2,ColorBlack");
         Band5.Name="band5";
         Band5.SetAttrs("Width2,ColorBlack");
         Band6.Name="band6";
         Band6.SetAttrs("Width2,ColorBlack");
         Band7.Name="band7";
         Band7.SetAttrs("Width2,ColorBlack");
         Band8.Name="band8";
         Band8.SetAttrs("Width2,ColorBlack");
         Band9.Name="band9";
         Band9.SetAttrs("Width2,ColorBlack");
         Band10.Name="band10";
         Band10.SetAttrs("Width2,ColorBlack");
         Band11.Name="band11";
         Band11.SetAttrs("Width2,ColorBlack");

         FormulaData AroonUpP, AroonDownP;
         FormulaData Score_AroonIndex5, Score_AroonIndex10, Score_AroonIndex15, Score_AroonIndex20, Score_AroonIndex25, 
                     Score_AroonIndex30, Score_AroonIndex35, Score_AroonIndex40, Score_AroonIndex45, Score_AroonIndex50;

         // Aroon 13, 26, 39, 52, 65, 78, 91, 104, 117, 130
         AroonUpP=FML("Aroon(13)[UP]");
         AroonDownP=FML("Aroon(13)[DOWN]");

         // A period scores 1 when its Aroon up line is at or above its down line, so a tie counts
         // as 1; otherwise it scores 0. The labels A5 to A50 number the ten slots in order, not
         // the lookback periods.
         Score_AroonIndex5=IF((AroonUpP-AroonDownP)>=0,1,0);
         Score_AroonIndex5.Name="A5";
         // AroonUpP and AroonDownP are reused for every period, so each score has to be built
         // before the next pair of FML calls replaces them. Moving a score line below the
         // following FML pair would score the wrong period.
         AroonUpP=FML("Aroon(26)[UP]");
         AroonDownP=FML("Aroon(26)[DOWN]");

         Score_AroonIndex10=IF((AroonUpP-AroonDownP)>=0,1,0);
         Score_AroonIndex10.Name=("A10");
         AroonUpP=FML("Aroon(39)[UP]");
         AroonDownP=FML("Aroon(39)[DOWN]");

         Score_AroonIndex15=IF((AroonUpP-AroonDownP)>=0,1,0);
         Score_AroonIndex15.Name=("A15");
         AroonUpP=FML("Aroon(52)[UP]");
         AroonDownP=FML("Aroon(52)[DOWN]");

         Score_AroonIndex20=IF((AroonUpP-AroonDownP)>=0,1,0);
         Score_AroonIndex20.Name=("A20");
         AroonUpP=FML("Aroon(65)[UP]");
         AroonDownP=FML("Aroon(65)[DOWN]");

         Score_AroonIndex25=IF((AroonUpP-AroonDownP)>=0,1,0);
         Score_AroonIndex25.Name=("A25");
         AroonUpP=FML("Aroon(78)[UP]");
         AroonDownP=FML("Aroon(78)[DOWN]");

         Score_AroonIndex30=IF((AroonUpP-AroonDownP)>=0,1,0);
         Score_AroonIndex30.Name=("A30");
         AroonUpP=FML("Aroon(91)[UP]");
         AroonDownP=FML("Aroon(91)[DOWN]");

         Score_AroonIndex35=IF((AroonUpP-AroonDownP)>=0,1,0);
         Score_AroonIndex35.Name=("A35");
         AroonUpP=FML("Aroon(104)[UP]");
         AroonDownP=FML("Aroon(104)[DOWN]");

         Score_AroonIndex40=IF((AroonUpP-AroonDownP)>=0,1,0);
         Score_AroonIndex40.Name=("A40");
         AroonUpP=FML("Aroon(117)[UP]");
         AroonDownP=FML("Aroon(117)[DOWN]");

         Score_AroonIndex45=IF((AroonUpP-AroonDownP)>=0,1,0);
         Score_AroonIndex45.Name=("A45");
         AroonUpP=FML("Aroon(130)[UP]");
         AroonDownP=FML("Aroon(130)[DOWN]");

         Score_AroonIndex50=IF((AroonUpP-AroonDownP)>=0,1,0);  // Long Term
         Score_AroonIndex50.Name=("A50");

         FormulaData Total;
         FormulaData TotalA;
         FormulaData f50;
         FormulaData track1_AR50;
         FormulaData track2_AR50;
         FormulaData up_fill_AR50;
         FormulaData down_fill_AR50;
         FormulaData track1_AR45;
         FormulaData track2_AR45;
         FormulaData up_fill_AR45;
         FormulaData down_fill_AR45;
         FormulaData track1_AR40;
         FormulaData track2_AR40;
         FormulaData up_fill_AR40;
         FormulaData down_fill_AR40;
         FormulaData track1_AR35;
         FormulaData track2_AR35;
         FormulaData up_fill_AR35;
         FormulaData down_fill_AR35;
         FormulaData track1_AR30;
         FormulaData track2_AR30;
         FormulaData up_fill_AR30;
         FormulaData down_fill_AR30;
         FormulaData track1_AR25;
         FormulaData track2_AR25;
         FormulaData up_fill_AR25;
         FormulaData down_fill_AR25;
         FormulaData track1_AR20;
         FormulaData track2_AR20;
         FormulaData up_fill_AR20;
         FormulaData down_fill_AR20;
         FormulaData track1_AR15;
         FormulaData track2_AR15;
         FormulaData up_fill_AR15;
         FormulaData down_fill_AR15;
         FormulaData track1_AR10;
         FormulaData track2_AR10;
         FormulaData up_fill_AR10;
         FormulaData down_fill_AR10;
         FormulaData track1_AR5;
         FormulaData track2_AR5;
         FormulaData up_fill_AR5;
         FormulaData down_fill_AR5;

         // Each score is 0 or 1, so the sum runs from 0 to 10, and multiplying by 10 puts it on
         // the same 0-to-100 scale as the bands. For example, seven periods scoring 1 give 70.
         Total=(Score_AroonIndex5+Score_AroonIndex10+Score_AroonIndex15+Score_AroonIndex20+Score_AroonIndex25+Score_AroonIndex30+Score_AroonIndex35+Score_AroonIndex40+Score_AroonIndex45+Score_AroonIndex50)*10;
         Total.Name="Total";
         Total.SetAttrs("Width3,ColorBlack");
         // Three-bar moving average of Total. Totals of 60, 70 and 80 on the last three bars give
         // 70.
         TotalA=MA(Total,3);
         TotalA.Name="TotalA";
         TotalA.SetAttrs("Width3,ColorRed");

         // Constant line at 50, the value Total takes when exactly five of the ten periods score
         // 1.
         f50=50;
         f50.SetAttrs(" Color#FF000000,Width2,Label50");

         // The 130-bar score takes the top strip, from Band1 (100) down to Band2 (90). Both track
         // lines always hold those same two levels; the score only decides which line holds the
         // upper one. Score 1 gives track1 = 100 and track2 = 90, and score 0 swaps them to 90 and
         // 100.
         track1_AR50=IF(Score_AroonIndex50==1,Band1,Band2);
         track1_AR50.Name="track1_AR50";
         track1_AR50.SetAttrs("width2,ColorBlack");
         track2_AR50=IF(Score_AroonIndex50==1,Band2,Band1);
         track2_AR50.Name="track2_AR50";
         track2_AR50.SetAttrs("width2,ColorBlack");
         // The two fills cover the same strip but split it by score: up_fill covers bars where the
         // score is 1, down_fill covers bars where it is 0, each with its own brush. Each bar's
         // strip is therefore filled by one of the two.
         up_fill_AR50=FILLRGN(Score_AroonIndex50==1,track1_AR50,track2_AR50);
         up_fill_AR50.SetAttrs("Brush#70008000");
         down_fill_AR50=FILLRGN(Score_AroonIndex50==0,track1_AR50,track2_AR50);
         down_fill_AR50.SetAttrs("Brush#70800000");

         // Same pattern one strip lower, from Band2 (90) to Band3 (80), for the 117-bar score.
         // Each following block steps down one level and uses the next shorter period.
         track1_AR45=IF(Score_AroonIndex45==1,Band2,Band3);
         track1_AR45.Name="track1_AR45";
         track1_AR45.SetAttrs("width2,ColorBlack");
         track2_AR45=IF(Score_AroonIndex45==1,Band3,Band2);
         track2_AR45.Name="track2_AR45";
         track2_AR45.SetAttrs("width2,ColorBlack");
         up_fill_AR45=FILLRGN(Score_AroonIndex45==1,track1_AR45,track2_AR45);
         up_fill_AR45.SetAttrs("Brush#70008000");
         down_fill_AR45=FILLRGN(Score_AroonIndex45==0,track1_AR45,track2_AR45);
         down_fill_AR45.SetAttrs("Brush#70800000");

         track1_AR40=IF(Score_AroonIndex40==1,Band3,Band4);
         track1_AR40.Name="track1_AR40";
         track1_AR40.SetAttrs("width2,ColorBlack");
         track2_AR40=IF(Score_AroonIndex40==1,Band4,Band3);
         track2_AR40.Name="track2_AR40";
         track2_AR40.SetAttrs("width2,ColorBlack");
         up_fill_AR40=FILLRGN(Score_AroonIndex40==1,track1_AR40,track2_AR40);
         up_fill_AR40.SetAttrs("Brush#70008000");
         down_fill_AR40=FILLRGN(Score_AroonIndex40==0,track1_AR40,track2_AR40);
         down_fill_AR40.SetAttrs("Brush#70800000");

         track1_AR35=IF(Score_AroonIndex35==1,Band4,Band5);
         track1_AR35.Name="track1_AR35";
         track1_AR35.SetAttrs("width2,ColorBlack");
         track2_AR35=IF(Score_AroonIndex35==1,Band5,Band4);
         track2_AR35.Name="track2_AR35";
         track2_AR35.SetAttrs("width2,ColorBlack");
         up_fill_AR35=FILLRGN(Score_AroonIndex35==1,track1_AR35,track2_AR35);
         up_fill_AR35.SetAttrs("Brush#70008000");
         down_fill_AR35=FILLRGN(Score_AroonIndex35==0,track1_AR35,track2_AR35);
         down_fill_AR35.SetAttrs("Brush#70800000");

         track1_AR30=IF(Score_AroonIndex30==1,Band5,Band6);
         track1_AR30.Name="track1_AR30";
         track1_AR30.SetAttrs("width2,ColorBlack");
         track2_AR30=IF(Score_AroonIndex30==1,Band6,Band5);
         track2_AR30.Name="track2_AR30";
         track2_AR30.SetAttrs("width2,ColorBlack");
         up_fill_AR30=FILLRGN(Score_AroonIndex30==1,track1_AR30,track2_AR30);
         up_fill_AR30.SetAttrs("Brush#70008000");
         down_fill_AR30=FILLRGN(Score_AroonIndex30==0,track1_AR30,track2_AR30);
         down_fill_AR30.SetAttrs("Brush#70800000");

         track1_AR25=IF(Score_AroonIndex25==1,Band6,Band7);
         track1_AR25.Name="track1_AR25";
         track1_AR25.SetAttrs("width2,ColorBlack");
         track2_AR25=IF(Score_AroonIndex25==1,Band7,Band6);
         track2_AR25.Name="track2_AR25";
         track2_AR25.SetAttrs("width2,ColorBlack");
         up_fill_AR25=FILLRGN(Score_AroonIndex25==1,track1_AR25,track2_AR25);
         up_fill_AR25.SetAttrs("Brush#70008000");
         down_fill_AR25=FILLRGN(Score_AroonIndex25==0,track1_AR25,track2_AR25);
         down_fill_AR25.SetAttrs("Brush#70800000");

         track1_AR20=IF(Score_AroonIndex20==1,Band7,Band8);
         track1_AR20.Name="track1_AR20";
         track1_AR20.SetAttrs("width2,ColorBlack");
         track2_AR20=IF(Score_AroonIndex20==1,Band8,Band7);
         track2_AR20.Name="track2_AR20";
         track2_AR20.SetAttrs("width2,ColorBlack");
         up_fill_AR20=FILLRGN(Score_AroonIndex20==1,track1_AR20,track2_AR20);
         up_fill_AR20.SetAttrs("Brush#70008000");
         down_fill_AR20=FILLRGN(Score_AroonIndex20==0,track1_AR20,track2_AR20);
         down_fill_AR20.SetAttrs("Brush#70800000");

         track1_AR15=IF(Score_AroonIndex15==1,Band8,Band9);
         track1_AR15.Name="track1_AR15";
         track1_AR15.SetAttrs("width2,ColorBlack");
         track2_AR15=IF(Score_AroonIndex15==1,Band9,Band8);
         track2_AR15.Name="track2_AR15";
         track2_AR15.SetAttrs("width2,ColorBlack");
         up_fill_AR15=FILLRGN(Score_AroonIndex15==1,track1_AR15,track2_AR15);
         up_fill_AR15.SetAttrs("Brush#70008000");
         down_fill_AR15=FILLRGN(Score_AroonIndex15==0,track1_AR15,track2_AR15);
         down_fill_AR15.SetAttrs("Brush#70800000");

         track1_AR10=IF(Score_AroonIndex10==1,Band9,Band10);
         track1_AR10.Name="track1_AR10";
         track1_AR10.SetAttrs("width2,ColorBlack");
         track2_AR10=IF(Score_AroonIndex10==1,Band10,Band9);
         track2_AR10.Name="track2_AR10";
         track2_AR10.SetAttrs("width2,ColorBlack");
         up_fill_AR10=FILLRGN(Score_AroonIndex10==1,track1_AR10,track2_AR10);
         up_fill_AR10.SetAttrs("Brush#70008000");
         down_fill_AR10=FILLRGN(Score_AroonIndex10==0,track1_AR10,track2_AR10);
         down_fill_AR10.SetAttrs("Brush#70800000");

         // The 13-bar score takes the bottom strip, from Band10 (10) to Band11 (0). The strips
         // therefore run from the longest lookback at the top to the shortest at the bottom.
         track1_AR5=IF(Score_AroonIndex5==1,Band10,Band11);
         track1_AR5.Name="track1_AR5";
         track1_AR5.SetAttrs("width2,ColorBlack");
         track2_AR5=IF(Score_AroonIndex5==1,Band11,Band10);
         track2_AR5.Name="track2_AR5";
         track2_AR5.SetAttrs("width2,ColorBlack");
         up_fill_AR5=FILLRGN(Score_AroonIndex5==1,track1_AR5,track2_AR5);
         up_fill_AR5.SetAttrs("Brush#70008000");
         down_fill_AR5=FILLRGN(Score_AroonIndex5==0,track1_AR5,track2_AR5);
         down_fill_AR5.SetAttrs("Brush#70800000");

         // hide text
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
         
         // return
         return new FormulaPackage(new FormulaData[] {
             Total, TotalA, f50,
             track1_AR50, track2_AR50, up_fill_AR50, down_fill_AR50, 
             track1_AR45, track2_AR45, up_fill_AR45, down_fill_AR45, 
             track1_AR40, track2_AR40, up_fill_AR40, down_fill_AR40, 
             track1_AR35, track2_AR35, up_fill_AR35, down_fill_AR35, 
             track1_AR30, track2_AR30, up_fill_AR30, down_fill_AR30, 
             track1_AR25, track2_AR25, up_fill_AR25, down_fill_AR25, 
             track1_AR20, track2_AR20, up_fill_AR20, down_fill_AR20, 
             track1_AR15, track2_AR15, up_fill_AR15, down_fill_AR15, 
             track1_AR10, track2_AR10, up_fill_AR10, down_fill_AR10, 
             track1_AR5, track2_AR5, up_fill_AR5, down_fill_AR5 
             }, "");
      }
      /// <summary>
      /// LongName and Description are fixed strings that depend neither on the data nor on Run.
      /// </summary>
      public override string LongName { get { return "Bands"; } }
      public override string Description { get { return ""; } }
   }
}
