/*
 * Folder to scan, named and located by path, holding nested Share entries in Children so that
 * folders form a tree; AddChild appends to whichever list Children currently holds.
 */
using System;
using System.Collections;

namespace MPMovieCatalog.Domain
{
	/// <summary>
	/// Summary description for Share
	/// </summary>
    [Serializable]
	public class Share
	{

		#region Constructors

        public Share() { }

		public Share(string name, string path)
		{
			Name = name;
			Path = path;
		}

		#endregion

		#region Properties

		public string Name { get; set; }

		public string Path { get; set; }

		ArrayList m_children = new ArrayList();
		public ArrayList Children
		{
			get { return m_children; }
			set { m_children = value; }
		}

		#endregion

		#region Public methods

		public void AddChild(Share share)
		{
			m_children.Add(share);
        }

        #endregion
    }
}
