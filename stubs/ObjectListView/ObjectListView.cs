// Stand-in for the BrightIdeasSoftware ObjectListView library: a details ListView whose
// columns each show, for every object added, the value named by the column's AspectName.
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView
    {
        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        public void ClearObjects()
        {
            Items.Clear();
        }

        public void AddObjects(ICollection modelObjects)
        {
            BeginUpdate();
            foreach (object model in modelObjects)
            {
                var item = new ListViewItem();
                for (int i = 0; i < Columns.Count; i++)
                {
                    var column = Columns[i] as OLVColumn;
                    object value = column == null ? null : column.GetValue(model);
                    string text = value == null ? "" : value.ToString();
                    if (i == 0) item.Text = text; else item.SubItems.Add(text);
                }
                Items.Add(item);
            }
            EndUpdate();
        }
    }

    public class FastObjectListView : ObjectListView
    {
    }

    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        /// <summary>
        /// In this stub, Groupable, HeaderForeColor, Searchable and UseFiltering are only stored.
        /// In ObjectListView they drive grouping, the header text colour, searching and filtering.
        /// </summary>
        public bool Groupable { get; set; }
        public Color HeaderForeColor { get; set; }
        public bool Searchable { get; set; }
        public bool UseFiltering { get; set; }

        public object GetValue(object model)
        {
            var row = model as DataRow;
            if (row != null) return row.Table.Columns.Contains(AspectName) ? row[AspectName] : null;
            var property = model.GetType().GetProperty(AspectName);
            return property == null ? null : property.GetValue(model, null);
        }
    }
}
