namespace VALLATRO.ND
{
    // The parameter field that the AddParam call of IS_INDEX_CONSTITUENT (NorgateDataScripts_xml.cs) registers and Run reads.
    public partial class IS_INDEX_CONSTITUENT
    {
        public string INDEX_NAME;
    }
}
