/*
 * Declares twelve double fields, N1 to N12, and the constructor calls the base class AddParam once
 * for each name, with a default value string.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public partial class HK_6_EMA_Rank_w_MTF_V2_Signal : JalveVel.Edge.Scripting.FormulaBase
    {
	/// <summary>
	/// The defaults passed below form two ladders: N1 to N6 rise by 3 from 3 to 18, and N7 to N12
	/// rise by 15 from 15 to 90.
	/// </summary>
	public double N1;
public double N10;
public double N11;
public double N12;
public double N2;
public double N3;
public double N4;
public double N5;
public double N6;
public double N7;
public double N8;
public double N9;
        public HK_6_EMA_Rank_w_MTF_V2_Signal()
        {
		   // Each call names its field only by string, so renaming a field means changing its
		   // string to match. The calls run in text sort order (N1, N10, N11, N12, N2 and so on).
		   base.AddParam("N1", "3", "0", "1000", "", 0

);
base.AddParam("N10", "60", "0", "1000", "", 0

);
base.AddParam("N11", "75", "0", "1000", "", 0

);
base.AddParam("N12", "90", "0", "1000", "", 0

);
base.AddParam("N2", "6", "0", "1000", "", 0

);
base.AddParam("N3", "9", "0", "1000", "", 0

);
base.AddParam("N4", "12", "0", "1000", "", 0

);
base.AddParam("N5", "15", "0", "1000", "", 0

);
base.AddParam("N6", "18", "0", "1000", "", 0

);
base.AddParam("N7", "15", "0", "1000", "", 0

);
base.AddParam("N8", "30", "0", "1000", "", 0

);
base.AddParam("N9", "45", "0", "1000", "", 0

);

		}

}
}
