using System.Data;
using System.Windows.Forms;

namespace NodeModels
{
    /// <summary>
    /// One table of the source: its name, its data once read, and its node in the tree.
    /// </summary>
    public class TreeDataHolder
    {
        private string lookupKey;
        private DataTable dataTable;
        private TreeNode selectedNode;

        public void SetLookupKey(string key)
        {
            lookupKey = key;
        }

        public string GetLookupKey()
        {
            return lookupKey;
        }

        public void SetDataTable(DataTable table)
        {
            dataTable = table;
        }

        public DataTable GetDataTable()
        {
            return dataTable;
        }

        public void SetSelectedNode(TreeNode node)
        {
            selectedNode = node;
        }

        public TreeNode GetSelectedNode()
        {
            return selectedNode;
        }
    }
}
