/*
 * Shows open UML projects as a two-level tree, with projects at the root and their class diagrams
 * below, and links each diagram node to its document tab through the node's Tag. Projects come in
 * from saved session data through LoadProjects, or from a file picked in the context menu. They go
 * out through WriteProjectFile, which takes each diagram's shapes and zoom from its tab's editor
 * or, when there is no tab, from the node. Tabs are opened by raising NodeSelected and then taking
 * the last page of the tab control, so SetTabControl must be called first. Save, close and
 * save-all prompts combine diagram modified flags with the project's dirty flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using UmlEditor.TreeNodes;
using Preferences;
using Abstractions;
using ClassItems;
using Comments;
using DiagramEditing;
using DiagramPersistence;
using DocumentTabs;


namespace AttributeEditing
{
	public class ProjectTree : TreeView
	{
		/// <summary>
		/// Raised with the node that should get a tab; the code then uses the last tab page as that
		/// node's tab, so handlers must append it.
		/// </summary>
		public delegate void NodeSelectedHandler(BaseTreeNode baseTreeNode);
		public delegate void ProjectModifiedHandler();
		public delegate void SaveRequestedHandler();
		public delegate void ProjectClosedHandler();
		/// <summary>
		/// Must be set through SetTabControl before LoadProjects runs or a node is double-clicked,
		/// since both read its pages.
		/// </summary>
		private TabControl tabControl;
		private IContainer components;

		private ContextMenuStrip contextMenuAll;
		private ContextMenuStrip contextMenuProject;
		private ContextMenuStrip contextMenuFile;
		private OpenFileDialog openFileDialog;
		private ToolStripMenuItem toolStripNewMenu;
		private ToolStripMenuItem toolStripMenuOpenProject;
		private ToolStripMenuItem tsmnuProjectAdd;
		private ToolStripMenuItem tsmnuProjectSave;
		private ToolStripMenuItem tsmnuProjectClose;
		private ToolStripMenuItem tsmnuFileChangeName;
		private ToolStripMenuItem tsmnuDeleteFromProject;
		private ToolStripSeparator toolStripSeparator1;
		private SaveFileDialog saveFileDialog;
		private ToolStripMenuItem tsmnuAddClass;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem tsmnuProjectSaveAs;
		private ToolStripMenuItem tsmnuProjectRename;
		private ToolStripSeparator toolStripSeparator3;

		public void SetTabControl(TabControl tabs)
		{
			tabControl = tabs;
		}
		public event NodeSelectedHandler NodeSelected;

		public event ProjectModifiedHandler ProjectModified;
		public event ProjectClosedHandler ProjectClosed;

		public ProjectTree():base()
		{
			this.InitializeComponent();
			// LabelEdit lets the rename menu items call BeginEdit; the empty-area menu is the
			// default until a node is clicked.
			this.LabelEdit = true;
			this.ContextMenuStrip = this.contextMenuAll;
		}
		/// <summary>
		/// Rebuilds the tree from saved session data and reopens tabs. Entries with an empty path
		/// are skipped, and a file that fails to load is reported and skipped without stopping the
		/// others.
		/// </summary>
		public void LoadProjects(List<ProjectData> projects, int selectedIndex)
		{
			// Keyed by ClassIndex so tabs reopen in ascending index order: nodes with indices 2,
			// -1 and 0 open index 0 first, then 2, and the -1 node gets no tab. On a duplicate
			// index the first node wins.
			SortedList<int, BaseTreeNode> classNodes = new SortedList<int, BaseTreeNode>();
			foreach (ProjectData data in projects)
			{
				if (!string.IsNullOrEmpty(data.FilePath))
				{
					string title = string.Empty;
					List<DiagramItemData> items = null;
					try
					{
						DiagramFile file = new DiagramFile();
						items = file.LoadDiagram(data.FilePath, out title);
					}
					catch (Exception ex)
					{
						MessageBox.Show(string.Concat(new string[]
						{
							"ファイル[",
							data.FilePath,
							"]の\n読み込み中にエラーが発生しました。\n\n【エラー内容：",
							ex.Message
						}), "TorreRix", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						continue;
					}
					ProjectNode projectNode = new ProjectNode();
					projectNode.Text = title;
					projectNode.FilePath = data.FilePath;
					this.Nodes.Add(projectNode);
					// index counts only ClassItem entries, so the n-th class diagram in the file
					// reads the n-th entry of ClassIndices, the order GetProjectData writes them
					// in.
					int index = -1;
					if (items != null && items.Count != 0)
					{
						index = -1;
						foreach (DiagramItemData item in items)
						{
							if (item.GetType() == typeof(ClassItem))
							{
								ClassDiagramNode classNode = new ClassDiagramNode();
								classNode.Text = item.Name;
								classNode.Elements = ((ClassItem)item).Shapes;
								classNode.Scale = item.Scale;
								index++;
								classNode.ClassIndex = data.ClassIndices[index];
								projectNode.Nodes.Add(classNode);
								if (classNode.ClassIndex != -1 && !classNodes.ContainsKey(classNode.ClassIndex))
								{
									classNodes.Add(classNode.ClassIndex, classNode);
								}
							}
						}
					}
					projectNode.ExpandAll();
				}
			}
			this.tabControl.Visible = false;
			try
			{
				foreach (BaseTreeNode node in classNodes.Values)
				{
					if (node is ClassDiagramNode)
					{
						ClassDiagramNode classNode = (ClassDiagramNode)node;
						if (this.NodeSelected != null)
						{
							this.NodeSelected(classNode);
						}
						// The last page is taken as this node's tab, so the NodeSelected handler
						// must have appended it.
						int lastIndex = this.tabControl.TabPages.Count - 1;
						if (classNode.Elements != null)
						{
							DiagramEditor editor = (DiagramEditor)this.tabControl.TabPages[lastIndex].Controls[0];
							editor.SetElements(classNode.Elements);
							editor.ApplyDrawStyle();
							editor.Zoom = classNode.Scale;
							// Tag is set only when Elements is non-null; otherwise the node keeps
							// a null Tag and the double-click handler treats it as having no tab.
							classNode.Tag = this.tabControl.TabPages[lastIndex];
						}
					}
				}
				// The second test keeps the index inside the pages: with 3 tabs, 2 passes and 3 is
				// ignored. The page's Tag must hold its tree node.
				if (selectedIndex != -1 && selectedIndex + 1 <= this.tabControl.TabPages.Count)
				{
					this.tabControl.SelectedIndex = selectedIndex;
					BaseTreeNode selected = (BaseTreeNode)this.tabControl.TabPages[selectedIndex].Tag;
					this.SelectedNode = selected;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("タブ設定中にエラーが発生しました。\r\n" + ex.Message);
			}
		}

		/// <summary>
		/// Snapshots each project as its path plus one ClassIndex per child, in tree order, for
		/// LoadProjects to read back. All indices are first set to -1 and ProjectModified is raised
		/// afterwards, so only indices set by its handlers survive; a -1 entry means that diagram
		/// gets no tab on load. Callers get these side effects too, including
		/// OpenProjectMenu_Click.
		/// </summary>
		public List<ProjectData> GetProjectData()
		{
			this.ResetClassIndices();
			if (this.ProjectModified != null)
			{
				this.ProjectModified();
			}
			List<ProjectData> result = new List<ProjectData>();
			int classIndex = 0;
			int count = base.Nodes.Count;
			for (int i = 0; i < count; i++)
			{
				if (base.Nodes[i].Level == 0)
				{
					ProjectNode projectNode = (ProjectNode)base.Nodes[i];
					ProjectData data = new ProjectData();
					data.FilePath = projectNode.FilePath;
					IEnumerator enumerator = projectNode.Nodes.GetEnumerator();
					{
						while (enumerator.MoveNext())
						{
							object child = enumerator.Current;
							classIndex = ((BaseTreeNode)child).ClassIndex;
							data.ClassIndices.Add(classIndex);
						}
					}
					result.Add(data);
				}
			}
			return result;
		}
		/// <summary>
		/// Selects the first root whose path matches exactly; an unknown path leaves the selection
		/// unchanged.
		/// </summary>
		private void SelectProject(string filePath)
		{
			int count = base.Nodes.Count;
			for (int i = 0; i < count; i++)
			{
				if (base.Nodes[i].Level == 0 && ((ProjectNode)base.Nodes[i]).FilePath == filePath)
				{
					this.SelectedNode = base.Nodes[i];
					return;
				}
			}
		}
		/// <summary>
		/// Adds one project from a file. Unlike LoadProjects it sets neither Scale nor ClassIndex
		/// and opens no tabs, so each diagram stays closed until double-clicked; a load error is
		/// reported and adds nothing.
		/// </summary>
		private void OpenProject(string filePath)
		{
			string text = string.Empty;
			List<DiagramItemData> list = null;
			try
			{
				DiagramFile file = new DiagramFile();
				list = file.LoadDiagram(filePath, out text);
			}
			catch (Exception ex)
			{
				MessageBox.Show("データファイル[" + filePath + "]の読み込み中にエラーが発生しました。\n\n【エラー内容】" + ex.Message, "TorreRix", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			ProjectNode projectNode = new ProjectNode();
			projectNode.Text = text;
			projectNode.FilePath = filePath;
			this.Nodes.Add(projectNode);
			using (List<DiagramItemData>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					DiagramItemData current = enumerator.Current;
					if (current is ClassItem)
					{
						ClassDiagramNode classNode = new ClassDiagramNode();
						classNode.Text = current.Name;
						classNode.Elements = ((ClassItem)current).Shapes;
						projectNode.Nodes.Add(classNode);
					}
				}
			}
			projectNode.ExpandAll();
		}
		/// <summary>
		/// Asks for a path only when the project has none or its file no longer exists. Otherwise
		/// it overwrites the existing file. Returns false when the save dialog is cancelled.
		/// </summary>
		public bool SaveProject(ProjectNode project)
		{
			string fileName = "";
			if (string.IsNullOrEmpty(project.FilePath) || !File.Exists(project.FilePath))
			{
				if (this.ShowSaveDialog("", out fileName) != DialogResult.OK)
				{
					return false;
				}
				project.FilePath = fileName;
			}
			this.WriteProject(project);
			return true;
		}
		/// <summary>
		/// Always asks for a path, starting from the current file, and writes nothing when the
		/// dialog is cancelled; write errors reach the caller.
		/// </summary>
		private void SaveProjectAs(ProjectNode project)
		{
			string fileName = "";
			if (this.ShowSaveDialog(project.FilePath, out fileName) != DialogResult.OK)
			{
				return;
			}
			project.FilePath = fileName;
			this.WriteProject(project);
		}
		/// <summary>
		/// Picks the start folder in three steps. It uses the folder of an existing current file,
		/// which is also stored in AppSettings.ProjectFolder. Otherwise it uses the stored folder
		/// if it still exists, and otherwise the dialog default. fileName is empty unless the
		/// result is OK.
		/// </summary>
		private DialogResult ShowSaveDialog(string currentPath, out string fileName)
		{
			fileName = "";
			if (File.Exists(currentPath))
			{
				string directory = Path.GetDirectoryName(currentPath);
				this.saveFileDialog.InitialDirectory = directory;
				AppSettings.ProjectFolder = directory;
				this.saveFileDialog.FileName = Path.GetFileName(currentPath);
			}
			else
			{
				if (Directory.Exists(AppSettings.ProjectFolder))
				{
					this.saveFileDialog.InitialDirectory = AppSettings.ProjectFolder;
					this.saveFileDialog.FileName = "";
				}
				else
				{
					this.saveFileDialog.InitialDirectory = "";
					this.saveFileDialog.FileName = "";
				}
			}
			this.saveFileDialog.Filter = "UMLファイル(*.nnu)|*.nnu";
			DialogResult dialogResult = this.saveFileDialog.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				fileName = this.saveFileDialog.FileName;
				return dialogResult;
			}
			fileName = "";
			return dialogResult;
		}
		/// <summary>
		/// ProjectModified is raised before writing. IsDirty is cleared, and the caption of the
		/// control five parents up loses its asterisk, only after the write returns, so a throwing
		/// write leaves the project dirty.
		/// </summary>
		private void WriteProject(ProjectNode project)
		{
			if (this.ProjectModified != null)
			{
				this.ProjectModified();
			}
			this.WriteProjectFile(project.FilePath, project);
			project.IsDirty = false;
			this.Parent.Parent.Parent.Parent.Parent.Text = "TorreRix";
		}
		/// <summary>
		/// Builds one ClassItem per diagram node. A node with a Tag uses its tab editor's shapes
		/// and zoom, even if that tab was closed; a node without one uses its stored Elements and
		/// Scale. Nodes whose tab holds no DiagramEditor, and tabless nodes that are not
		/// ClassDiagramNode, are left out of the file.
		/// </summary>
		private void WriteProjectFile(string filePath, ProjectNode project)
		{
			ClassItem classItem = null;
			List<DiagramItemData> list = new List<DiagramItemData>();
			foreach (BaseTreeNode current in project.Nodes)
			{
				TabPage tabPage = (TabPage)current.Tag;
				if (current.Tag != null)
				{
					Control control = tabPage.Controls[0];
					if (control is DiagramEditor)
					{
						classItem = new ClassItem();
						classItem.Name = current.Text;
						classItem.Shapes = ((DiagramEditor)control).Shapes;
						classItem.Scale = ((DiagramEditor)control).Zoom;
						list.Add(classItem);
						continue;
					}
				}
				else
				{
					if (current is ClassDiagramNode)
					{
						classItem = new ClassItem();
						classItem.Name = current.Text;
						classItem.Shapes = ((ClassDiagramNode)current).Elements;
						classItem.Scale = current.Scale;
						list.Add(classItem);
						continue;
					}
				}
			}
			DiagramFile diagramFile = new DiagramFile();
			diagramFile.SaveDiagram(filePath, project.Text, list);
			// Clearing IsModified also resets the tab panel's SilentDirty through the BaseTreeNode
			// setter.
			foreach (object child in project.Nodes)
			{
				((ClassDiagramNode)child).IsModified = false;
			}
		}
		private List<ProjectNode> GetProjectNodes()
		{
			List<ProjectNode> list = new List<ProjectNode>();
			foreach (TreeNode treeNode in base.Nodes)
			{
				if (treeNode.Level == 0)
				{
					list.Add((ProjectNode)treeNode);
				}
			}
			return list;
		}
		/// <summary>
		/// Each project is listed once, at its first modified child; ProjectNode.IsDirty is not
		/// consulted here, unlike IsProjectModified. names joins the titles with CRLF, so A and B
		/// give A, CRLF, B.
		/// </summary>
		private List<ProjectNode> GetModifiedProjects(List<ProjectNode> projects, out string names)
		{
			List<ProjectNode> modified = new List<ProjectNode>();
			List<string> modifiedNames = new List<string>();
			names = "";
			foreach (ProjectNode current in projects)
			{
				foreach (object child in current.Nodes)
				{
					if (((BaseTreeNode)child).IsModified)
					{
						modified.Add(current);
						modifiedNames.Add(current.Text);
						break;
					}
				}
			}
			foreach (string name in modifiedNames)
			{
				if (names == "")
				{
					names = name;
				}
				else
				{
					names = names + "\r\n" + name;
				}
			}
			return modified;
		}
		/// <summary>
		/// Maps a selected project or diagram to its project; a deeper selection yields null.
		/// </summary>
		public ProjectNode GetSelectedProject()
		{
			ProjectNode result = null;
			if (this.SelectedNode.Level == 0)
			{
				result = (ProjectNode)this.SelectedNode;
			}
			else
			{
				if (this.SelectedNode.Level == 1)
				{
					result = (ProjectNode)this.SelectedNode.Parent;
				}
			}
			return result;
		}
		/// <summary>
		/// True when the project is dirty or any diagram under it is modified; false for a clear
		/// project with no children.
		/// </summary>
		private bool IsProjectModified(ProjectNode project)
		{
			bool result;
			if (project.IsDirty)
			{
				result = true;
			}
			else
			{
				IEnumerator enumerator = project.Nodes.GetEnumerator();
				{
					while (enumerator.MoveNext())
					{
						object current = enumerator.Current;
						if (((BaseTreeNode)current).IsModified)
						{
							result = true;
							return result;
						}
					}
				}
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Yes means the caller can go ahead, either because nothing is modified or because every
		/// save succeeded. A failed or cancelled save turns the answer into Cancel so the caller
		/// stops.
		/// </summary>
		public DialogResult ConfirmSaveAll()
		{
			string names = string.Empty;
			if (this.ProjectModified != null)
			{
				this.ProjectModified();
			}
			List<ProjectNode> projects = this.GetProjectNodes();
			List<ProjectNode> modifiedProjects = this.GetModifiedProjects(projects, out names);
			DialogResult result;
			if (modifiedProjects.Count == 0)
			{
				result = DialogResult.Yes;
			}
			else
			{
				DialogResult dialogResult = MessageBox.Show("以下のプロジェクトへの変更を保存しますか？\r\n" + names, "TorreRix", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
				if (dialogResult == DialogResult.Yes)
				{
					bool saveFailed = false;
					// Every modified project gets a save attempt even after an earlier one fails;
					// failures only set saveFailed.
					foreach (ProjectNode current in modifiedProjects)
					{
						try
						{
							if (!this.SaveProject(current))
							{
								saveFailed = true;
							}
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message, "TorreRix", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							saveFailed = true;
						}
					}
					if (saveFailed)
					{
						result = DialogResult.Cancel;
						return result;
					}
				}
				// No and Cancel pass through without saving; Yes reaches here only when every save
				// succeeded.
				result = dialogResult;
			}
			return result;
		}
		/// <summary>
		/// Ignore means the project had nothing to save and was closed without asking. Yes and No
		/// close it and Cancel keeps it open. A failed or cancelled save also keeps it open.
		/// </summary>
		public DialogResult CloseProject()
		{
			if (this.ProjectModified != null)
			{
				this.ProjectModified();
			}
			ProjectNode project = this.GetSelectedProject();
			DialogResult result;
			if (!this.IsProjectModified(project))
			{
				this.RemoveProject(project);
				result = DialogResult.Ignore;
			}
			else
			{
				DialogResult answer = MessageBox.Show(project.Text + "への変更を保存しますか?", "TorreRix", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
				if (answer == DialogResult.Yes)
				{
					try
					{
						if (!this.SaveProject(project))
						{
							result = DialogResult.Cancel;
							return result;
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, "TorreRix", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						result = DialogResult.Cancel;
						return result;
					}
				}
				// No also closes without saving; Yes reaches here only after a successful save.
				if (answer != DialogResult.Cancel)
				{
					this.RemoveProject(project);
				}
				result = answer;
			}
			return result;
		}
		/// <summary>
		/// Only open tabs are removed here, and the flag is cleared first. ProjectClosed is
		/// raised while the node is still in the tree.
		/// </summary>
		private void RemoveProject(ProjectNode project)
		{
			foreach (object current in project.Nodes)
			{
				DocumentTab tab = (DocumentTab)((BaseTreeNode)current).Tag;
				if (tab != null && tab.IsOpen)
				{
					tab.IsOpen = false;
					((System.Windows.Forms.TabControl)tab.Parent).TabPages.Remove(tab);
				}
			}
			if (this.ProjectClosed != null)
			{
				this.ProjectClosed();
			}
			this.Nodes.Remove(project);
		}

		/// <summary>
		/// Takes focus on hover, so the tree gets keyboard input without a click.
		/// </summary>
		private void OnMouseHover(object sender, EventArgs e)
		{
			this.Select();
		}

		/// <summary>
		/// A press on empty space restores the new/open menu; node clicks pick the node menus in
		/// OnNodeMouseClick, and the last menu stays until one of these runs.
		/// </summary>
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (this.HitTest(e.X, e.Y).Node == null)
			{
				this.ContextMenuStrip = this.contextMenuAll;
			}
		}

		private void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// A right-click selects the node too, so its menu acts on it.
			this.SelectedNode = e.Node;
			if (e.Node.Level == 0)
			{
				this.ContextMenuStrip = this.contextMenuProject;
				return;
			}
			if (e.Node.Level == 1)
			{
				this.ContextMenuStrip = this.contextMenuFile;
			}
		}

		/// <summary>
		/// Only diagram nodes open tabs. Each path that needs a new tab raises NodeSelected and
		/// then takes the last tab page as the node's tab.
		/// </summary>
		private void OnNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Node.Level == 1)
			{
				// No Tag means the node never had a tab, so its stored Elements fill the new
				// editor.
				if (e.Node.Tag == null)
				{
					if (this.NodeSelected != null)
					{
						this.NodeSelected((BaseTreeNode)e.Node);
					}
					e.Node.Tag = (DocumentTab)this.tabControl.TabPages[this.tabControl.TabPages.Count - 1];
					if (e.Node is ClassDiagramNode)
					{
						ClassDiagramNode classNode = (ClassDiagramNode)e.Node;
						DiagramEditor editor = (DiagramEditor)this.tabControl.TabPages[this.tabControl.TabPages.Count - 1].Controls[0];
						editor.SetElements(classNode.Elements);
						editor.ApplyDrawStyle();
						editor.RefreshCanvas();
						return;
					}
				}
				else
				{
					DocumentTab oldTab = (DocumentTab)e.Node.Tag;
					// An open tab is only brought to the front, so its edits are not replaced by a
					// new tab.
					if (oldTab.IsOpen)
					{
						this.tabControl.SelectedTab = oldTab;
						return;
					}
					// A closed tab is replaced by a new one, which copies the view state of the
					// closed tab's editor.
					if (this.NodeSelected != null)
					{
						this.NodeSelected((BaseTreeNode)e.Node);
					}
					e.Node.Tag = (DocumentTab)this.tabControl.TabPages[this.tabControl.TabPages.Count - 1];
					DocumentTab newTab = (DocumentTab)e.Node.Tag;
					if (e.Node is ClassDiagramNode)
					{
						DiagramEditor editor = (DiagramEditor)oldTab.Controls[0];
						newTab.CopyViewState(editor);
						editor.ApplyDrawStyle();
						editor.Zoom = ((BaseTreeNode)e.Node).Scale;
						editor.RefreshCanvas();
						return;
					}
				}
			}
		}
		/// <summary>
		/// A new project starts with no file path and one unmodified untitled diagram, so closing
		/// it asks nothing and its first save asks for a path.
		/// </summary>
		private void NewProjectMenu_Click(object sender, EventArgs e)
		{
			ProjectNode projectNode = new ProjectNode();
			projectNode.Text = "Project";
			ClassDiagramNode classNode = new ClassDiagramNode();
			classNode.Text = "(無題)クラス図";
			classNode.IsModified = false;
			classNode.Elements = new List<ShapeBase>();
			projectNode.Nodes.Add(classNode);
			projectNode.ExpandAll();
			base.Nodes.Add(projectNode);
		}
		private void OpenProjectMenu_Click(object sender, EventArgs e)
		{
			this.openFileDialog.FileName = "";
			if (Directory.Exists(AppSettings.ProjectFolder))
			{
				this.openFileDialog.InitialDirectory = AppSettings.ProjectFolder;
			}
			else
			{
				this.openFileDialog.InitialDirectory = "";
			}
			this.openFileDialog.Filter = "UMLファイル(*.nnu)|*.nnu";
			if (this.openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string text = this.openFileDialog.FileName;
				// GetProjectData is read only for its paths here, but it also resets class indices
				// and raises ProjectModified. A file already open, matched by exact path, is
				// selected instead of being loaded twice.
				foreach (ProjectData current in this.GetProjectData())
				{
					if (current.FilePath == text)
					{
						this.SelectProject(text);
						return;
					}
				}
				this.OpenProject(text);
			}
		}
		/// <summary>
		/// Reached from the project menu, so SelectedNode is the project chosen in
		/// OnNodeMouseClick. The new diagram is marked modified so save prompts include it, and the
		/// caption of the control five parents up gets an asterisk.
		/// </summary>
		private void AddClassMenu_Click(object sender, EventArgs e)
		{
			ClassDiagramNode classNode = new ClassDiagramNode();
			classNode.Text = "(無題)クラス図";
			classNode.IsModified = true;
			classNode.Elements = new List<ShapeBase>();
			this.SelectedNode.Nodes.Add(classNode);
			this.SelectedNode.ExpandAll();
			this.Refresh();
			this.Parent.Parent.Parent.Parent.Parent.Text = "TorreRix*";
		}
		/// <summary>
		/// The result of SaveProject is ignored, so a cancelled dialog just does nothing; write
		/// errors are shown in a message box.
		/// </summary>
		private void SaveMenu_Click(object sender, EventArgs e)
		{
			ProjectNode project = this.GetSelectedProject();
			try
			{
				this.SaveProject(project);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "TorreRix", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		private void SaveAsMenu_Click(object sender, EventArgs e)
		{
			ProjectNode project = this.GetSelectedProject();
			try
			{
				this.SaveProjectAs(project);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "TorreRix", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// Edits the label in place, which LabelEdit allows; the project text is written as the
		/// diagram title on the next save.
		/// </summary>
		private void RenameProjectMenu_Click(object sender, EventArgs e)
		{
			this.SelectedNode.BeginEdit();
		}
		private void CloseMenu_Click(object sender, EventArgs e)
		{
			this.CloseProject();
		}
		private void RenameFileMenu_Click(object sender, EventArgs e)
		{
			this.SelectedNode.BeginEdit();
		}
		/// <summary>
		/// Project nodes are never deleted here. After confirmation the diagram leaves the tree and
		/// its tab is closed if open.
		/// </summary>
		private void DeleteFromProjectMenu_Click(object sender, EventArgs e)
		{
			if (this.SelectedNode == null || this.SelectedNode.Level == 0)
			{
				return;
			}
			ClassDiagramNode classNode = (ClassDiagramNode)this.SelectedNode;
			if (MessageBox.Show("プロジェクトより削除します。よろしいですか？", "TorreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
			{
				this.Nodes.Remove(classNode);
				DocumentTab tab = (DocumentTab)classNode.Tag;
				if (tab != null && tab.IsOpen)
				{
					tab.IsOpen = false;
					((System.Windows.Forms.TabControl)tab.Parent).TabPages.Remove(tab);
				}
			}
		}

		/// <summary>
		/// Only diagram renames reach the tab caption; a project rename changes the node text
		/// alone.
		/// </summary>
		private void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			string label = e.Label;
			if (e.Node.Level != 1)
			{
				return;
			}
			// The label is null when the edit is cancelled or leaves the name unchanged.
			if (e.Node.Tag != null && label != null)
			{
				((DocumentTab)e.Node.Tag).Text = label;
			}
		}
		/// <summary>
		/// Sets every diagram's ClassIndex to -1; each child of a root must be a ClassDiagramNode.
		/// </summary>
		private void ResetClassIndices()
		{
			int count = base.Nodes.Count;
			for (int i = 0; i < count; i++)
			{
				IEnumerator enumerator = this.Nodes[i].Nodes.GetEnumerator();
				{
					while (enumerator.MoveNext())
					{
						object child = enumerator.Current;
						((ClassDiagramNode)child).ClassIndex = -1;
					}
				}
			}
		}
		/// <summary>
		/// Disposes the context menus created with components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds three menus. The empty-area menu holds new and open, the project menu holds add
		/// class diagram, save, save as, rename and close, and the diagram menu holds rename and
		/// remove from project. It then wires the tree's click, double-click, hover, mouse-down and
		/// label-edit events.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.contextMenuAll = new ContextMenuStrip(this.components);
			this.toolStripNewMenu = new ToolStripMenuItem();
			this.toolStripMenuOpenProject = new ToolStripMenuItem();
			this.contextMenuProject = new ContextMenuStrip(this.components);
			this.tsmnuProjectAdd = new ToolStripMenuItem();
			this.tsmnuAddClass = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.tsmnuProjectSave = new ToolStripMenuItem();
			this.tsmnuProjectSaveAs = new ToolStripMenuItem();
			this.tsmnuProjectRename = new ToolStripMenuItem();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.tsmnuProjectClose = new ToolStripMenuItem();
			this.contextMenuFile = new ContextMenuStrip(this.components);
			this.tsmnuFileChangeName = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.tsmnuDeleteFromProject = new ToolStripMenuItem();
			this.openFileDialog = new OpenFileDialog();
			this.saveFileDialog = new SaveFileDialog();
			this.contextMenuAll.SuspendLayout();
			this.contextMenuProject.SuspendLayout();
			this.contextMenuFile.SuspendLayout();
			base.SuspendLayout();
			this.contextMenuAll.Items.AddRange(new ToolStripItem[]
			{
				this.toolStripNewMenu,
				this.toolStripMenuOpenProject
			});
			this.contextMenuAll.Name = "contextMenuAll";
			this.contextMenuAll.Size = new System.Drawing.Size(185, 48);
			this.toolStripNewMenu.Name = "toolStripNewMenu";
			this.toolStripNewMenu.Size = new System.Drawing.Size(184, 22);
			this.toolStripNewMenu.Text = "新しいプロジェクト";
			this.toolStripNewMenu.Click += new EventHandler(this.NewProjectMenu_Click);
			this.toolStripMenuOpenProject.Name = "toolStripMenuOpenProject";
			this.toolStripMenuOpenProject.Size = new System.Drawing.Size(184, 22);
			this.toolStripMenuOpenProject.Text = "開く";
			this.toolStripMenuOpenProject.Click += new EventHandler(this.OpenProjectMenu_Click);
			this.contextMenuProject.Items.AddRange(new ToolStripItem[]
			{
				this.tsmnuProjectAdd,
				this.toolStripSeparator2,
				this.tsmnuProjectSave,
				this.tsmnuProjectSaveAs,
				this.tsmnuProjectRename,
				this.toolStripSeparator3,
				this.tsmnuProjectClose
			});
			this.contextMenuProject.Name = "contextMenuProject";
			this.contextMenuProject.Size = new System.Drawing.Size(173, 126);
			this.tsmnuProjectAdd.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.tsmnuAddClass
			});
			this.tsmnuProjectAdd.Name = "tsmnuProjectAdd";
			this.tsmnuProjectAdd.Size = new System.Drawing.Size(172, 22);
			this.tsmnuProjectAdd.Text = "追加";
			this.tsmnuAddClass.Name = "tsmnuAddClass";
			this.tsmnuAddClass.Size = new System.Drawing.Size(152, 22);
			this.tsmnuAddClass.Text = "クラス図";
			this.tsmnuAddClass.Click += new EventHandler(this.AddClassMenu_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(169, 6);
			this.tsmnuProjectSave.Name = "tsmnuProjectSave";
			this.tsmnuProjectSave.Size = new System.Drawing.Size(172, 22);
			this.tsmnuProjectSave.Text = "上書き保存";
			this.tsmnuProjectSave.Click += new EventHandler(this.SaveMenu_Click);
			this.tsmnuProjectSaveAs.Name = "tsmnuProjectSaveAs";
			this.tsmnuProjectSaveAs.Size = new System.Drawing.Size(172, 22);
			this.tsmnuProjectSaveAs.Text = "名前をつけて保存";
			this.tsmnuProjectSaveAs.Click += new EventHandler(this.SaveAsMenu_Click);
			this.tsmnuProjectRename.Name = "tsmnuProjectRename";
			this.tsmnuProjectRename.Size = new System.Drawing.Size(172, 22);
			this.tsmnuProjectRename.Text = "名前変更";
			this.tsmnuProjectRename.Click += new EventHandler(this.RenameProjectMenu_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(169, 6);
			this.tsmnuProjectClose.Name = "tsmnuProjectClose";
			this.tsmnuProjectClose.Size = new System.Drawing.Size(172, 22);
			this.tsmnuProjectClose.Text = "閉じる";
			this.tsmnuProjectClose.Click += new EventHandler(this.CloseMenu_Click);
			this.contextMenuFile.Items.AddRange(new ToolStripItem[]
			{
				this.tsmnuFileChangeName,
				this.toolStripSeparator1,
				this.tsmnuDeleteFromProject
			});
			this.contextMenuFile.Name = "contextMenuFile";
			this.contextMenuFile.Size = new System.Drawing.Size(197, 54);
			this.tsmnuFileChangeName.Name = "tsmnuFileChangeName";
			this.tsmnuFileChangeName.Size = new System.Drawing.Size(196, 22);
			this.tsmnuFileChangeName.Text = "名前を変更";
			this.tsmnuFileChangeName.Click += new EventHandler(this.RenameFileMenu_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(193, 6);
			this.tsmnuDeleteFromProject.Name = "tsmnuDeleteFromProject";
			this.tsmnuDeleteFromProject.Size = new System.Drawing.Size(196, 22);
			this.tsmnuDeleteFromProject.Text = "プロジェクトより削除";
			this.tsmnuDeleteFromProject.Click += new EventHandler(this.DeleteFromProjectMenu_Click);
			this.openFileDialog.FileName = "openFileDialog1";
			this.HideSelection = false;
			this.LineColor = System.Drawing.Color.Black;
			this.AfterLabelEdit += new NodeLabelEditEventHandler(this.OnAfterLabelEdit);
			this.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.OnNodeMouseClick);
			this.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.OnNodeMouseDoubleClick);
			this.MouseDown += new MouseEventHandler(this.OnMouseDown);
			this.MouseHover += new EventHandler(this.OnMouseHover);
			this.contextMenuAll.ResumeLayout(false);
			this.contextMenuProject.ResumeLayout(false);
			this.contextMenuFile.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
