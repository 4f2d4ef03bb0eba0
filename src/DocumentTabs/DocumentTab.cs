/*
 * Hosts one class diagram node and its diagram editor in a tab page, and shows the node's modified
 * state in the title of a window six parents up: the title is a fixed text, with a trailing
 * asterisk while modified. SetDocument must run before AttachView or RefreshTitle, since both read
 * the node. AttachView subscribes to the editor's dirty events, so later edits update the node's
 * flag and the title together.
 */
namespace DocumentTabs {
    using System;
    using System.Windows.Forms;

    public class DocumentTab : TabPage {
        private UmlEditor.TreeNodes.ClassDiagramNode document;
        private DiagramEditing.DiagramEditor editor;
        private bool isOpen = true;
        /// <summary>
        /// Clone of the editor, taken in AttachView and RefreshCurrentView; RestoreView points the
        /// editor field back at it.
        /// </summary>
        private DiagramEditing.DiagramEditor currentView;

        public bool IsOpen {
            get {
                return isOpen;
            }
            set {
                isOpen = value;
            }
        }

        public DiagramEditing.DiagramEditor CurrentView {
            get {
                return currentView;
            }
        }

        public void SetDocument(UmlEditor.TreeNodes.ClassDiagramNode node) {
            document = node;
            // Tag also carries the node, so code holding only the tab page can reach it.
            Tag = document;
        }

        public void ClearControls() {
            if (0 < Controls.Count) Controls.Clear();
        }

        public void AttachView(DiagramEditing.DiagramEditor view) {
            editor = view;
            currentView = (DiagramEditing.DiagramEditor)editor.Clone();
            // Each dirty change goes through OnDirtyChanged, which copies the flag onto the node
            // and then retitles.
            editor.DirtyFlagChanged += new DiagramEditing.DiagramPanel.DirtyChangedHandler(OnDirtyChanged);
            Controls.Add(view);
            isOpen = true;
            // Requires SetDocument to have run first, since document is read here.
            UpdateTitle(document.IsModified);
        }

        public void CopyViewState(DiagramEditing.DiagramEditor source) {
            // Only Shapes is taken from the source editor; the editor's other state stays as it
            // is.
            editor.Shapes = source.Shapes;
            isOpen = true;
        }

        public void RefreshCurrentView() {
            currentView = (DiagramEditing.DiagramEditor)editor.Clone();
        }

        public void RestoreView() {
            // Only the field changes; the control in Controls and the dirty event subscription
            // stay with the editor passed to AttachView.
            editor = currentView;
        }

        public void RefreshTitle() {
            UpdateTitle(document.IsModified);
        }

        private void UpdateTitle(bool modified) {
            string str;
            if(modified) {
                str = "NNUml*"; 
            }
            else {
                str = "NNUml"; 
            }
            // Every one of the six Parent links must be non-null, so the tab must already sit in
            // that nesting when this runs.
            Parent.Parent.Parent.Parent.Parent.Parent.Text = str;
        }

        private void OnDirtyChanged(bool modified) {
            document.IsModified = modified;
            UpdateTitle(modified);
        }

        private void InitializeComponent() {
            SuspendLayout();
            ResumeLayout(false);
        }
    }
}
