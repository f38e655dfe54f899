// Stands in for the Sheela renderer's types: the kinds of content in Sheela.Lib.Extractor.
namespace Ixvera.Ctlrsvc.Sheela.Lib.Extractor
{
    public enum ValueType
    {
        Image,
        ColorBar,
        InfoBar,
        Rip,
        PageNumber
    }

    public enum MarkCategory
    {
        Trim,
        Stitch,
        Cut,
        Fold,
        Punch
    }

    public struct MarkType
    {
        public MarkCategory MarkCategory { get; set; }
        public string MarkId { get; set; }
    }
}
