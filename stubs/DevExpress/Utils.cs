// Stands in for the DevExpress controls, which no registry here serves: plain Windows Forms code
// with only the members the program's forms use.
namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }
}
