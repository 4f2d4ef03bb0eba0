/*
 * Base record for one diagram in a project file, carrying its name, a zoom scale defaulting to 1
 * and an element kind defaulting to class.
 */
namespace Abstractions
{
	public class DiagramItemData
	{
		private float scale = 1f;

		public float Scale
		{
			get
			{
				return scale;
			}
			set
			{
				scale = value;
			}
		}

		private string name = "";
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		private Preferences.UmlTypes.ElementType kind = Preferences.UmlTypes.ElementType.Class;

		public Preferences.UmlTypes.ElementType Kind
		{
			get
			{
				return kind;
			}
			set
			{
				kind = value;
			}
		}
	}
}
