// Stand-in for the few Excel automation types that the export calls (Excel is a host program
// that this machine does not have). It keeps the cells it is given, and SaveCopyAs writes them
// to the file: one row a line, cells split by tabs.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Application
    {
        bool Visible { get; set; }
        Workbooks Workbooks { get; }
        Range Cells { get; }
    }

    public class ApplicationClass : _Application
    {
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; }
        public Range Cells => Workbooks.Active?.Cells;

        public ApplicationClass()
        {
            Workbooks = new Workbooks();
        }
    }

    public class Workbooks
    {
        internal _Workbook Active;

        public _Workbook Add(object template)
        {
            Active = new _Workbook();
            return Active;
        }
    }

    public class _Workbook
    {
        internal readonly Range Cells = new Range();

        public void SaveCopyAs(object filename)
        {
            var cells = Cells.Values;
            int rows = cells.Keys.Select(k => k.Item1).DefaultIfEmpty(0).Max();
            int columns = cells.Keys.Select(k => k.Item2).DefaultIfEmpty(0).Max();
            var lines = Enumerable.Range(1, rows).Select(row => string.Join("\t",
                Enumerable.Range(1, columns).Select(column => cells.TryGetValue(System.Tuple.Create(row, column), out object value) ? System.Convert.ToString(value) : "")));
            File.WriteAllLines((string)filename, lines);
        }
    }

    public class Range
    {
        internal readonly Dictionary<System.Tuple<int, int>, object> Values = new Dictionary<System.Tuple<int, int>, object>();

        public object this[object row, object column]
        {
            set { Values[System.Tuple.Create(System.Convert.ToInt32(row), System.Convert.ToInt32(column))] = value; }
        }
    }
}
