/*
 * Root tree node for one project, holding the file it saves to (empty until first saved), a
 * revision number and a dirty flag.
 */
using System.Windows.Forms;

namespace UmlEditor.TreeNodes
{
	public class ProjectNode : TreeNode
	{
		private string filePath = "";

		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				filePath = value;
			}
		}

		private int revision;
		public int Revision
		{
			get
			{
				return revision;
			}
			set
			{
				revision = value;
			}
		}

		private bool isDirty;
		public bool IsDirty
		{
			get
			{
				return isDirty;
			}
			set
			{
				isDirty = value;
			}
		}
	}
}
