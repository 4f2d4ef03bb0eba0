/*
 * Adds to a tree node the shape list a class diagram edits and a source index that defaults to -1.
 */
using System.Collections.Generic;

namespace UmlEditor.TreeNodes
{
	public class ClassDiagramNode : BaseTreeNode
	{
		private List<Comments.ShapeBase> elements;

		public List<Comments.ShapeBase> Elements
		{
			get
			{
				return elements;
			}
			set
			{
				elements = value;
			}
		}

		private int sourceIndex = -1;
		public int SourceIndex
		{
			get
			{
				return sourceIndex;
			}
			set
			{
				sourceIndex = value;
			}
		}
	}
}
