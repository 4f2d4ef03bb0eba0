/*
 * Session record for one open project: its file path, one tab-reopen index per class diagram in
 * tree order, and an id that defaults to -1.
 */
using System.Collections.Generic;

namespace Preferences
{
	public class ProjectData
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
		private List<int> classIndices = new List<int>();

		public List<int> ClassIndices
		{
			get
			{
				return classIndices;
			}
			set
			{
				classIndices = value;
			}
		}
		private int id = -1;

		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
	}
}
