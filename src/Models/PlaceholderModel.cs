/*
 * A public class with no members; it holds no data yet.
 */
namespace Models
{
    public class PlaceholderModel
    {
    }
}
