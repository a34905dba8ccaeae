/*
 * A named list of strings, which XmlSerializer writes as a Name attribute plus one Item element
 * per entry.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;

namespace draviLio.AppLogic {
	[DebuggerDisplay("{Name}")]
	public sealed class Category {
		[XmlAttribute]
		public string Name {
			get;
			set;
		}//Name

		/// <summary>
		/// The list has no setter, so deserialization appends entries to the existing instance
		/// instead of replacing it.
		/// </summary>
		[XmlElement("Item")]
		public List<string> Items { get; } = new List<string>();
	}// class Category
}// namespace
