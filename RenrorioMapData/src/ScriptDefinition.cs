/*
 * Holds the script tied to a gate group (sound effect, song, tutorial tooltip and an optional
 * story sequence) and converts it to and from a Script XML element. WriteXml writes the four enums
 * as attributes and nests the story sequence as a child element. FromXml reads the same attributes
 * back, and reads a story sequence only when the element has content.
 */
using System;
using System.Xml;

namespace Renrorio.MapData
{
	public class ScriptDefinition
	{
		public readonly GateGroups GateGroup;
		public ScriptSoundEffects ActivatedSoundEffect = ScriptSoundEffects.StoneGateOpen;
		public Songs ActivatedSong;
		public StorySequence StorySequence = null;
		public TutorialToolTips ActivatedTutorial;

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("Script");
			writer.WriteAttributeString("GateGroup", GateGroup.ToString());
			writer.WriteAttributeString("ActivatedSoundEffect", ActivatedSoundEffect.ToString());
			writer.WriteAttributeString("ActivatedSong", ActivatedSong.ToString());
			writer.WriteAttributeString("ActivatedTutorial", ActivatedTutorial.ToString());
			if (StorySequence != null)
				StorySequence.WriteXml(writer);
			writer.WriteEndElement();
		}

		public ScriptDefinition(GateGroups group)
		{
			GateGroup = group;
		}

		public override string ToString()
		{
			return "[" + GateGroup + "]";
		}

		public static ScriptDefinition FromXml(XmlReader reader)
		{
			// Enum.Parse ignores case here, but it throws if an attribute is missing or names no
			// member, so all four attributes must be present.
			ScriptDefinition definition = new ScriptDefinition((GateGroups)System.Enum.Parse(typeof(GateGroups), reader["GateGroup"], true));
			definition.ActivatedSong = (Songs)System.Enum.Parse(typeof(Songs), reader["ActivatedSong"], true);
			definition.ActivatedSoundEffect = (ScriptSoundEffects)System.Enum.Parse(typeof(ScriptSoundEffects), reader["ActivatedSoundEffect"], true);
			definition.ActivatedTutorial = (TutorialToolTips)System.Enum.Parse(typeof(TutorialToolTips), reader["ActivatedTutorial"], true);

			// An empty element means no story sequence was written, so StorySequence stays null.
			if (!reader.IsEmptyElement)
			{
				reader.ReadStartElement();
				definition.StorySequence = StorySequence.FromXml(reader);
			}

			return definition;
		}
	}
}
