namespace VALLATRO.Stop
{
	// The parameter fields that the AddParam calls in Chandelier.cs register and Run reads.
	public partial class Chandelier
	{
		public double N;
		public double M;
	}
}
