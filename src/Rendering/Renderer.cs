/*
 * Base for turning a class box shape into a string.
 */
namespace Rendering
{
    /// <summary>
    /// クラス図形から文字列を作る描画処理の基底クラス
    /// </summary>
    public abstract class Renderer
    {
        public abstract string Render(Comments.BoxShape shape);
    }
}
