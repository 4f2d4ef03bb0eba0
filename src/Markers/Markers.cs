/*
 * Declares two empty classes with no members or behaviour.
 */
namespace Markers
{
    #region NodeMarker
    public class NodeMarker
    {
        
    }
    #endregion

    #region EdgeMarker
    public class EdgeMarker
    {
        
    }
    #endregion
}
