/*
 * Builds a chart study that compares ten pairs of RWI_H and RWI_L series and turns each comparison
 * into a 0/1 flag on each bar. It plots two things from these flags: a scaled count of the set
 * flags, and a stack of ten shaded strips with one strip per flag. Run does all the work in one
 * pass. It stores the provider, derives the flags and computes eleven fixed band levels from 100
 * down to 0. It then builds two swapping track lines and two conditional fill regions for each
 * strip, ordered from the 30/60 pair at the top to the 3/6 pair at the bottom. Only the count, its
 * average, the tracks and the regions are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_RWI_6_Thru_60 : FormulaBase
  {
    public HK_Oracle_Bands_RWI_6_Thru_60()
    {

    }

    /// <summary>
    /// Builds every series in a fixed order, because each later step reads the values made earlier.
    /// The order is: the RWI pairs, then the flags, then the count. The band levels come next, then
    /// the tracks that pick between bands, and finally the regions that use the tracks.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Assigned to the inherited property before any series below is built.
      DataProvider = DP;

      // The Nth pair uses the arguments (3N, 6N), so the pairs run from (3, 6) to (30, 60). The
      // number in each display name is 5N and does not match the arguments. Each H series is
      // tagged blue and each L series red.
      FormulaData rwih5 = RWI_H(3, 6);
      rwih5.Name = "RWIH5";
      rwih5.SetAttrs("colorblue");

      FormulaData rwil5 = RWI_L(3, 6);
      rwil5.Name = "RWIL5";
      rwil5.SetAttrs("colorred");

      FormulaData rwih10 = RWI_H(6, 12);
      rwih10.Name = "RWIH10";
      rwih10.SetAttrs("colorblue");

      FormulaData rwil10 = RWI_L(6, 12);
      rwil10.Name = "RWIL10";
      rwil10.SetAttrs("colorred");

      FormulaData rwiH15 = RWI_H(9, 18);
      rwiH15.Name = "RWIH15";
      rwiH15.SetAttrs("colorblue");

      FormulaData rwiL15 = RWI_L(9, 18);
      rwiL15.Name = "RWIL15";
      rwiL15.SetAttrs("colorred");

      FormulaData rwiH20 = RWI_H(12, 24);
      rwiH20.Name = "RWIH20";
      rwiH20.SetAttrs("colorblue");

      FormulaData rwiL20 = RWI_L(12, 24);
      rwiL20.Name = "RWIL20";
      rwiL20.SetAttrs("colorred");

      FormulaData rwiH25 = RWI_H(15, 30);
      rwiH25.Name = "RWIH25";
      rwiH25.SetAttrs("colorblue");

      FormulaData rwiL25 = RWI_L(15, 30);
      rwiL25.Name = "RWIL25";
      rwiL25.SetAttrs("colorred");

      FormulaData rwiH30 = RWI_H(18, 36);
      rwiH30.Name = "RWIH30";
      rwiH30.SetAttrs("colorblue");

      FormulaData rwiL30 = RWI_L(18, 36);
      rwiL30.Name = "RWIL30";
      rwiL30.SetAttrs("colorred");

      FormulaData rwiH35 = RWI_H(21, 42);
      rwiH35.Name = "RWIH35";
      rwiH35.SetAttrs("colorblue");

      FormulaData rwiL35 = RWI_L(21, 42);
      rwiL35.Name = "RWIL35";
      rwiL35.SetAttrs("colorred");

      FormulaData rwiH40 = RWI_H(24, 48);
      rwiH40.Name = "RWIH40";
      rwiH40.SetAttrs("colorblue");

      FormulaData rwiL40 = RWI_L(24, 48);
      rwiL40.Name = "RWIL40";
      rwiL40.SetAttrs("colorred");

      FormulaData rwiH45 = RWI_H(27, 54);
      rwiH45.Name = "RWIH45";
      rwiH45.SetAttrs("colorblue");

      FormulaData rwiL45 = RWI_L(27, 54);
      rwiL45.Name = "RWIL45";
      rwiL45.SetAttrs("colorred");

      FormulaData rwiH50 = RWI_H(30, 60);
      rwiH50.Name = "RWIH50";
      rwiH50.SetAttrs("colorblue");

      FormulaData rwiL50 = RWI_L(30, 60);
      rwiL50.Name = "RWIL50";
      rwiL50.SetAttrs("colorred");

      // These three values fix the strip scale: BandWidth = (110 - 0) / 11 = 10.
      FormulaData width = 11;
      width.Name = "width";

      FormulaData lowest = 0;
      lowest.Name = "lowest";

      FormulaData highest = 110;
      highest.Name = "highest";

      FormulaData bw = (highest - lowest) / width;
      bw.Name = "BandWidth";

      // Each band is one BandWidth below the one before it: band1 = 100, band2 = 90, and so on
      // down to band11 = 0. Because exactly eleven bands are written out, band11 = highest - 11 *
      // bw = lowest only while width stays 11. Changing width without adding or removing bands
      // breaks that match.
      FormulaData band1 = highest - bw;
      band1.Name = "band1";
      band1.SetAttrs("Width2,ColorBlack");

      FormulaData band2 = band1 - bw;
      band2.Name = "band2";
      band2.SetAttrs("Width2,ColorBlack");

      FormulaData band3 = band2 - bw;
      band3.Name = "band3";
      band3.SetAttrs("Width2,ColorBlack");

      FormulaData band4 = band3 - bw;
      band4.Name = "band4";
      band4.SetAttrs("Width2,ColorBlack");

      FormulaData band5 = band4 - bw;
      band5.Name = "band5";
      band5.SetAttrs("Width2,ColorBlack");

      FormulaData band6 = band5 - bw;
      band6.Name = "band6";
      band6.SetAttrs("Width2,ColorBlack");

      FormulaData band7 = band6 - bw;
      band7.Name = "band7";
      band7.SetAttrs("Width2,ColorBlack");

      FormulaData band8 = band7 - bw;
      band8.Name = "band8";
      band8.SetAttrs("Width2,ColorBlack");

      FormulaData band9 = band8 - bw;
      band9.Name = "band9";
      band9.SetAttrs("Width2,ColorBlack");

      FormulaData band10 = band9 - bw;
      band10.Name = "band10";
      band10.SetAttrs("Width2,ColorBlack");

      FormulaData band11 = band10 - bw;
      band11.Name = "band11";
      band11.SetAttrs("Width2,ColorBlack");

      // Typical price of each bar. For example, high 12, low 10 and close 11 give (12 + 10 + 11) /
      // 3 = 11.
      FormulaData typ = (HIGH + LOW + CLOSE) / 3;
      typ.Name = "TYP";

      // The flag is 1 when the H series is at or above the L series, so a tie also counts as 1.
      // The other nine flags below follow the same rule for their own pair.
      FormulaData a5 = IF((rwih5 >= rwil5),1,0);
      a5.Name = "A5";

      FormulaData a10 = IF((rwih10 >= rwil10),1,0);
      a10.Name = "A10";

      FormulaData a15 = IF((rwiH15 >= rwiL15),1,0);
      a15.Name = "A15";

      FormulaData a20 = IF((rwiH20 >= rwiL20),1,0);
      a20.Name = "A20";

      FormulaData a25 = IF((rwiH25 >= rwiL25),1,0);
      a25.Name = "A25";

      FormulaData a30 = IF((rwiH30 >= rwiL30),1,0);
      a30.Name = "A30";

      FormulaData a35 = IF((rwiH35 >= rwiL35),1,0);
      a35.Name = "A35";

      FormulaData a40 = IF((rwiH40 >= rwiL40),1,0);
      a40.Name = "A40";

      FormulaData a45 = IF((rwiH45 >= rwiL45),1,0);
      a45.Name = "A45";

      FormulaData a50 = IF((rwiH50 >= rwiL50),1,0);
      a50.Name = "A50";

      // Ten flags of 0 or 1, times 10, keep Total between 0 and 100, the same range the bands
      // cover. For example, seven set flags give 7 * 10 = 70.
      FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
      total.Name = "Total";
      total.SetAttrs("Width2,ColorBlack");

      // Three-bar average of Total. For example, Total values of 60, 70 and 80 give 70. It is
      // drawn in red against the black Total.
      FormulaData totalA = MA(total, 3);
      totalA.Name = "TotalA";
      totalA.SetAttrs("Width2,ColorRed");

      // This is the top strip, between band1 (100) and band2 (90). When A50 is 1, track1 sits on
      // band1 and track2 on band2. When A50 is 0 the two swap, so both lines always cover the same
      // strip and only their order changes.
      FormulaData track1_A50 = IF((a50 == 1), band1, band2);
      track1_A50.Name = "track1_AR50";
      track1_A50.SetAttrs("width2,ColorBlack");

      FormulaData track2_A50 = IF((a50 == 1), band2, band1);
      track2_A50.Name = "track2_AR50";
      track2_A50.SetAttrs("width2,ColorBlack");

      // The two FILLRGN calls for a strip use the conditions A50 == 1 and A50 == 0. Since A50 is
      // only ever 0 or 1, exactly one of the two conditions holds on each bar. The two brushes
      // tell a set flag apart from a cleared one.
      FormulaData RGN_ABOV_MOBN_A50 = FILLRGN((a50 == 1), track1_A50, track2_A50);
      RGN_ABOV_MOBN_A50.SetAttrs("Brush#70008000");

      FormulaData RGN_BLOW_MOB_MOBN_A50 = FILLRGN((a50 == 0), track1_A50, track2_A50);
      RGN_BLOW_MOB_MOBN_A50.SetAttrs("Brush#70800000");

      // The same swap-and-fill pattern is used for A45, one strip lower, between band2 (90) and
      // band3 (80). Each following pair moves down one band in the same way.
      FormulaData track1_A45 = IF((a45 == 1), band2, band3);
      track1_A45.Name = "track1_AR45";
      track1_A45.SetAttrs("width2,ColorBlack");

      FormulaData track2_A45 = IF((a45 == 1), band3, band2);
      track2_A45.Name = "track2_AR45";
      track2_A45.SetAttrs("width2,ColorBlack");

      FormulaData RGN_ABOV_MOBN_A45 = FILLRGN((a45 == 1), track1_A45, track2_A45);
      RGN_ABOV_MOBN_A45.SetAttrs("Brush#70008000");

      FormulaData RGN_BLOW_MOB_MOBN_A45 = FILLRGN((a45 == 0), track1_A45, track2_A45);
      RGN_BLOW_MOB_MOBN_A45.SetAttrs("Brush#70800000");

      FormulaData track1_A40 = IF((a40 == 1), band3, band4);
      track1_A40.Name = "track1_AR40";
      track1_A40.SetAttrs("width2,ColorBlack");

      FormulaData track2_A40 = IF((a40 == 1), band4, band3);
      track2_A40.Name = "track2_AR40";
      track2_A40.SetAttrs("width2,ColorBlack");

      FormulaData RGN_ABOV_MOBN_A40 = FILLRGN((a40 == 1), track1_A40, track2_A40);
      RGN_ABOV_MOBN_A40.SetAttrs("Brush#70008000");

      FormulaData RGN_BLOW_MOB_MOBN_A40 = FILLRGN((a40 == 0), track1_A40, track2_A40);
      RGN_BLOW_MOB_MOBN_A40.SetAttrs("Brush#70800000");

      // This strip uses band4 (70) and band5 (60). It is the fourth strip from the top.
      FormulaData track1_A35 = IF((a35 == 1), band4, band5);
      track1_A35.Name = "track1_AR35";
      track1_A35.SetAttrs("width2,ColorBlack");

      FormulaData track2_A35 = IF((a35 == 1), band5, band4);
      track2_A35.Name = "track2_AR35";
      track2_A35.SetAttrs("width2,ColorBlack");

      FormulaData RGN_ABOV_MOBN_A35 = FILLRGN((a35 == 1), track1_A35, track2_A35);
      RGN_ABOV_MOBN_A35.SetAttrs("Brush#70008000");

      FormulaData RGN_BLOW_MOB_MOBN_A35 = FILLRGN((a35 == 0), track1_A35, track2_A35);
      RGN_BLOW_MOB_MOBN_A35.SetAttrs("Brush#70800000");

      FormulaData track1_A30 = IF((a30 == 1), band5, band6);
      track1_A30.Name = "track1_AR30";
      track1_A30.SetAttrs("width2,ColorBlack");

      FormulaData track2_A30 = IF((a30 == 1), band6, band5);
      track2_A30.Name = "track2_AR30";
      track2_A30.SetAttrs("width2,ColorBlack");

      FormulaData RGN_ABOV_MOBN_A30 = FILLRGN((a30 == 1), track1_A30, track2_A30);
      RGN_ABOV_MOBN_A30.SetAttrs("Brush#70008000");

      FormulaData RGN_BLOW_MOB_MOBN_A30 = FILLRGN((a30 == 0), track1_A30, track2_A30);
      RGN_BLOW_MOB_MOBN_A30.SetAttrs("Brush#70800000");

      // This strip uses band6 (50) and band7 (40). It is the sixth strip from the top.
      FormulaData track1_A25 = IF((a25 == 1), band6, band7);
      track1_A25.Name = "track1_AR25";
      track1_A25.SetAttrs("width2,ColorBlack");

      FormulaData track2_A25 = IF((a25 == 1), band7, band6);
      track2_A25.Name = "track2_AR25";
      track2_A25.SetAttrs("width2,ColorBlack");

      FormulaData RGN_ABOV_MOBN_A25 = FILLRGN((a25 == 1), track1_A25, track2_A25);
      RGN_ABOV_MOBN_A25.SetAttrs("Brush#70008000");

      FormulaData RGN_BLOW_MOB_MOBN_A25 = FILLRGN((a25 == 0), track1_A25, track2_A25);
      RGN_BLOW_MOB_MOBN_A25.SetAttrs("Brush#70800000");

      FormulaData track1_A20 = IF((a20 == 1), band7, band8);
      track1_A20.Name = "track1_AR20";
      track1_A20.SetAttrs("width2,ColorBlack");

      FormulaData track2_A20 = IF((a20 == 1), band8, band7);
      track2_A20.Name = "track2_AR20";
      track2_A20.SetAttrs("width2,ColorBlack");

      FormulaData RGN_ABOV_MOBN_A20 = FILLRGN((a20 == 1), track1_A20, track2_A20);
      RGN_ABOV_MOBN_A20.SetAttrs("Brush#70008000");

      FormulaData RGN_BLOW_MOB_MOBN_A20 = FILLRGN((a20 == 0), track1_A20, track2_A20);
      RGN_BLOW_MOB_MOBN_A20.SetAttrs("Brush#70800000");

      // This strip uses band8 (30) and band9 (20). It is the eighth strip from the top.
      FormulaData track1_A15 = IF((a15 == 1), band8, band9);
      track1_A15.Name = "track1_AR15";
      track1_A15.SetAttrs("width2,ColorBlack");

      FormulaData track2_A15 = IF((a15 == 1), band9, band8);
      track2_A15.Name = "track2_AR15";
      track2_A15.SetAttrs("width2,ColorBlack");

      FormulaData RGN_ABOV_MOBN_A15 = FILLRGN((a15 == 1), track1_A15, track2_A15);
      RGN_ABOV_MOBN_A15.SetAttrs("Brush#70008000");

      FormulaData RGN_BLOW_MOB_MOBN_A15 = FILLRGN((a15 == 0), track1_A15, track2_A15);
      RGN_BLOW_MOB_MOBN_A15.SetAttrs("Brush#70800000");

      FormulaData track1_A10 = IF((a10 == 1), band9, band10);
      track1_A10.Name = "track1_AR10";
      track1_A10.SetAttrs("width2,ColorBlack");

      FormulaData track2_A10 = IF((a10 == 1), band10, band9);
      track2_A10.Name = "track2_AR10";
      track2_A10.SetAttrs("width2,ColorBlack");

      FormulaData RGN_ABOV_MOBN_A10 = FILLRGN((a10 == 1), track1_A10, track2_A10);
      RGN_ABOV_MOBN_A10.SetAttrs("Brush#70008000");

      FormulaData RGN_BLOW_MOB_MOBN_A10 = FILLRGN((a10 == 0), track1_A10, track2_A10);
      RGN_BLOW_MOB_MOBN_A10.SetAttrs("Brush#70800000");

      // This is the bottom strip, between band10 (10) and band11 (0). It ends at lowest.
      FormulaData track1_A5 = IF((a5 == 1), band10, band11);
      track1_A5.Name = "track1_AR5";
      track1_A5.SetAttrs("width2,ColorBlack");

      FormulaData track2_A5 = IF((a5 == 1), band11, band10);
      track2_A5.Name = "track2_AR5";
      track2_A5.SetAttrs("width2,ColorBlack");

      FormulaData RGN_ABOV_MOBN_A5 = FILLRGN((a5 == 1), track1_A5, track2_A5);
      RGN_ABOV_MOBN_A5.SetAttrs("Brush#70008000");

      FormulaData RGN_BLOW_MOB_MOBN_A5 = FILLRGN((a5 == 0), track1_A5, track2_A5);
      RGN_BLOW_MOB_MOBN_A5.SetAttrs("Brush#70800000");

      // All twenty track lines are passed with false, one call per line. The two lines of each
      // strip appear next to each other in the list.
      SETTEXTVISIBLE(track1_A5, false);
      SETTEXTVISIBLE(track2_A5, false);
      SETTEXTVISIBLE(track1_A10, false);
      SETTEXTVISIBLE(track2_A10, false);
      SETTEXTVISIBLE(track1_A15, false);
      SETTEXTVISIBLE(track2_A15, false);
      SETTEXTVISIBLE(track1_A20, false);
      SETTEXTVISIBLE(track2_A20, false);
      SETTEXTVISIBLE(track1_A25, false);
      SETTEXTVISIBLE(track2_A25, false);
      SETTEXTVISIBLE(track1_A30, false);
      SETTEXTVISIBLE(track2_A30, false);
      SETTEXTVISIBLE(track1_A35, false);
      SETTEXTVISIBLE(track2_A35, false);
      SETTEXTVISIBLE(track1_A40, false);
      SETTEXTVISIBLE(track2_A40, false);
      SETTEXTVISIBLE(track1_A45, false);
      SETTEXTVISIBLE(track2_A45, false);
      SETTEXTVISIBLE(track1_A50, false);
      SETTEXTVISIBLE(track2_A50, false);

      // The output holds 42 series. Total and TotalA come first. They are followed by ten groups
      // of four, from A50 down to A5. Each group holds track1, track2, the region for a set flag
      // and the region for a cleared flag. The RWI series, the flags, the bands and TYP are used
      // only to build these.
      var dataOutput = new FormulaData[] { total, totalA, track1_A50, track2_A50, RGN_ABOV_MOBN_A50,RGN_BLOW_MOB_MOBN_A50,
      track1_A45, track2_A45,RGN_ABOV_MOBN_A45,RGN_BLOW_MOB_MOBN_A45 , track1_A40, track2_A40, RGN_ABOV_MOBN_A40,RGN_BLOW_MOB_MOBN_A40,
      track1_A35, track2_A35, RGN_ABOV_MOBN_A35, RGN_BLOW_MOB_MOBN_A35, track1_A30, track2_A30, RGN_ABOV_MOBN_A30, RGN_BLOW_MOB_MOBN_A30,
      track1_A25, track2_A25, RGN_ABOV_MOBN_A25, RGN_BLOW_MOB_MOBN_A25, track1_A20, track2_A20, RGN_ABOV_MOBN_A20, RGN_BLOW_MOB_MOBN_A20,
      track1_A15, track2_A15, RGN_ABOV_MOBN_A15, RGN_BLOW_MOB_MOBN_A15, track1_A10, track2_A10, RGN_ABOV_MOBN_A10, RGN_BLOW_MOB_MOBN_A10,
      track1_A5, track2_A5, RGN_ABOV_MOBN_A5, RGN_BLOW_MOB_MOBN_A5};

      // The output array is passed with an empty string as the second argument.
      return new FormulaPackage(dataOutput, "");
    }
    /// <summary>
    /// Display name of the study. Description below is empty.
    /// </summary>
    public override string LongName => "Bands";
    public override string Description => "";
  }


}
