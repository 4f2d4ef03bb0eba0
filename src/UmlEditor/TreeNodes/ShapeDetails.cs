/*
 * A tree node that carries a list of node markers and a list of edge markers through plain
 * properties; nothing here creates either list, so each stays null until a caller assigns it.
 */
using System.Collections.Generic;
using Connectors;
using Comments;
using System.Windows.Forms;
using Markers;

using Preferences;
namespace UmlEditor.TreeNodes
{
    /// <summary>
    /// 図形のマーカー情報を保持するツリーノード
    /// </summary>
    public class ShapeDetails : BaseTreeNode
    {
        #region 内部変数定義
        private List<Markers.NodeMarker> nodeMarkers;
        private List<Markers.EdgeMarker> edgeMarkers;
        #endregion

        public List<Markers.NodeMarker> NodeMarkers
        {
            set { nodeMarkers = value; }
            get { return nodeMarkers; }
        }

        public List<Markers.EdgeMarker> EdgeMarkers
        {
            set { edgeMarkers = value; }
            get { return edgeMarkers; }
        }
    }
}
