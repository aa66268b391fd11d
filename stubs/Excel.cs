// Stand-in for Excel's primary interop assembly (Microsoft.Office.Interop.Excel): declarations
// only, as in the interop assembly, with the members that src/ calls. Excel implements them, and
// Excel is not rebuilt here.
using System.Collections;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlDirection
    {
        xlToLeft = -4159
    }

    public enum XlSearchDirection
    {
        xlNext = 1
    }

    public interface _Application
    {
        object ActiveSheet { get; }
        Range ActiveCell { get; }
    }

    public interface Application : _Application
    {
    }

    public interface Worksheet
    {
        Shapes Shapes { get; }
        Range UsedRange { get; }
    }

    public interface Range
    {
        object Left { get; }
        object Top { get; }
        object Width { get; }
        object Height { get; }
        object Text { get; }
        object Value2 { get; }
        int Column { get; }
        Range MergeArea { get; }
        Range get_End(XlDirection Direction);
        Range get_Offset(object RowOffset = null, object ColumnOffset = null);
        /// <summary>
        /// Excel's Range.Find also takes a SearchFormat argument and lets callers omit its optional
        /// arguments; this declaration has no SearchFormat and requires all eight arguments.
        /// </summary>
        Range Find(object What, object After, object LookIn, object LookAt, object SearchOrder,
            XlSearchDirection SearchDirection, object MatchCase, object MatchByte);
    }

    public interface Shapes : IEnumerable
    {
        Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument,
            float Left, float Top, float Width, float Height);
    }

    public interface Shape
    {
        MsoShapeType Type { get; }
        MsoTriState LockAspectRatio { get; set; }
        float Left { get; set; }
        float Top { get; set; }
        float Width { get; set; }
        float Height { get; set; }
        Range TopLeftCell { get; }
        string AlternativeText { get; set; }
        string Name { get; set; }
    }
}
