/*
 * Holds per-diagram state for tree nodes: label, diagram kind, tab-reopen index, modified flag and
 * zoom scale.
 */
using System;
using System.Windows.Forms;

namespace UmlEditor.TreeNodes
{
    public class BaseTreeNode : TreeNode
    {
        private Preferences.UmlTypes.DiagramType diagramKind;
        private string label = "";

        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        public Preferences.UmlTypes.DiagramType DiagramKind
        {
            get { return diagramKind; }
            set { diagramKind = value; }
        }

        /// <summary>
        /// -1 means the diagram has no tab to reopen on the next load.
        /// </summary>
        private int classIndex = -1;
        public int ClassIndex
        {
            get { return classIndex; }
            set { classIndex = value; }
        }

        private bool isModified;

        /// <summary>
        /// Setting the flag also copies it to SilentDirty on the first control of the node's tab,
        /// which must be a DiagramPanel; a node without a tab, or with an empty tab, only stores
        /// the flag.
        /// </summary>
        public bool IsModified
        {
            get { return isModified; }
            set
            {
                isModified = value;
                DocumentTabs.DocumentTab tab = (DocumentTabs.DocumentTab)Tag;
                if (tab != null && 0 < tab.Controls.Count)
                {
                    DiagramEditing.DiagramPanel panel = (DiagramEditing.DiagramPanel)tab.Controls[0];

                    if (panel != null)
                    {
                        panel.SilentDirty = value;
                    }
                }
            }
        }

        /// <summary>
        /// Zoom that is saved when the diagram has no editor tab to read it from.
        /// </summary>
        private float scale = 1.0f;

        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }
    }
}
