// Stand-in for Office's core types (Microsoft.Office.Core): the enums that src/ uses, with
// Office's values.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }

    public enum MsoShapeType
    {
        msoPicture = 13
    }
}
