using System;
using System.Collections.Generic;
using System.Xml;

namespace Renrorio.MapData
{
	/// <summary>
	/// The dialog a script shows: pages of text, each beside a portrait. It is written as a
	/// "StorySequence" element with one "Page" child a page.
	/// </summary>
	public class StorySequence
	{
		/// <summary>
		/// Columns at which story text wraps; each game sets its own.
		/// </summary>
		public static int TextWrapColumns;

		public class Page
		{
			public Portraits Portrait;
			public string Text;
		}

		public readonly List<Page> Pages = new List<Page>();

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("StorySequence");
			foreach (var page in Pages)
			{
				writer.WriteStartElement("Page");
				writer.WriteAttributeString("Portrait", page.Portrait.ToString());
				writer.WriteAttributeString("Text", page.Text);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Expects the reader on the StorySequence element and leaves it on the node after that
		/// element's end, which is the closing tag of the script that holds it.
		/// </summary>
		public static StorySequence FromXml(XmlReader reader)
		{
			var sequence = new StorySequence();
			if (reader.IsEmptyElement)
			{
				reader.Read();
				return sequence;
			}
			reader.ReadStartElement("StorySequence");
			while (reader.IsStartElement("Page"))
			{
				sequence.Pages.Add(new Page
				{
					Portrait = (Portraits)Enum.Parse(typeof(Portraits), reader["Portrait"], true),
					Text = reader["Text"]
				});
				reader.Read();
			}
			reader.ReadEndElement();
			return sequence;
		}
	}
}
