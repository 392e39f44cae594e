/*
 * Base for objects placed on the map grid, and their XML round trip. Each subclass's WriteXml
 * calls the base first. The base opens an element named after the runtime type's full name and
 * writes GridPosition and TileIndex; the subclass then adds its own attributes and closes the
 * element. FromXml reverses this: it switches on the element's local name to build the matching
 * subclass, reads that subclass's attributes, and then fills in the shared position and tile.
 */
using System.Xml;

namespace Renrorio.MapData
{
	public abstract class ThingDefinition
	{
		public static ThingDefinition FromXml(XmlReader reader)
		{
			ThingDefinition td = null;
			// The case strings must match what GetType().ToString() produces in WriteXml, which is
			// the namespace plus the class name. Renaming a class or namespace would leave saved
			// elements unreadable.
			switch (reader.LocalName)
			{
				case "Renrorio.MapData.PickupItemDefinition":
					{
						td = new PickupItemDefinition(
							(VisibleItemTypes)System.Enum.Parse(typeof(VisibleItemTypes), reader["ItemType"], true),
							int.Parse(reader["Value"]));
						break;
					}
				case "Renrorio.MapData.DecorationDefinition":
					{
						td = new DecorationDefinition();
						((DecorationDefinition)td).AnimationSpeed = (AnimationSpeeds)System.Enum.Parse(typeof(AnimationSpeeds), reader["AnimationSpeed"], true);
						((DecorationDefinition)td).Frames = int.Parse(reader["Frames"]);
						break;
					}
				case "Renrorio.MapData.TriggerDefinition":
					{
						td = new TriggerDefinition(
							(GateGroups)System.Enum.Parse(typeof(GateGroups), reader["GateGroup"], true));
						break;
					}
				case "Renrorio.MapData.GateDefinition":
					{
						td = new GateDefinition(
							(GateGroups)System.Enum.Parse(typeof(GateGroups), reader["GateGroup"], true));
						// If the CollisionType attribute is missing, the GateDefinition default of
						// Wall is kept.
						if (reader["CollisionType"] != null)
						{
							((GateDefinition)td).CollisionType = (CollisionTypes)System.Enum.Parse(typeof(CollisionTypes), reader["CollisionType"], true);
						}
						break;
					}
				case "Renrorio.MapData.SpawnerDefinition":
					{
						td = new SpawnerDefinition();
						((SpawnerDefinition)td).MonsterType = (CreatureTypes)System.Enum.Parse(typeof(CreatureTypes), reader["MonsterType"], true);
						((SpawnerDefinition)td).TotalMonsters = int.Parse(reader["TotalMonsters"]);
						((SpawnerDefinition)td).SpawnInterval = int.Parse(reader["SpawnInterval"]);
						break;
					}
				case "Renrorio.MapData.ShopDefinition":
					{
						td = new ShopDefinition();
						break;
					}
				case "Renrorio.MapData.ExitDefinition":
					{
						td = new ExitDefinition();
						((ExitDefinition)td).ExitToFloorName = reader["ExitToFloorName"];
						break;
					}
			}
			// An unrecognized element name returns null instead of throwing, so callers must
			// handle null.
			if (td == null)
				return null;
			// Position and tile are applied after the switch, so they replace any tile set during
			// construction. For a spawner, the saved TileIndex overrides the tile that the
			// MonsterType setter picked.
			td.GridPosition = MapGridPosition.FromString(reader["GridPosition"]);
			td.TileIndex = TileIndex.FromString(reader["TileIndex"]);
			return td;
		}

		public MapGridPosition GridPosition;
		public TileIndex TileIndex;

		/// <summary>
		/// This leaves the element open; every override must finish with WriteEndElement.
		/// </summary>
		public virtual void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(this.GetType().ToString());
			writer.WriteAttributeString("GridPosition", GridPosition.ToString());
			writer.WriteAttributeString("TileIndex", TileIndex.ToString());
		}
	}

	public class TriggerDefinition : ThingDefinition
	{
		public readonly GateGroups GateGroup;

		public TriggerDefinition(GateGroups gateGroup)
		{
			GateGroup = gateGroup;
		}

		public TriggerDefinition(GateGroups gateGroup, TileIndex tileIndex)
		{
			this.GateGroup = gateGroup;
			this.TileIndex = tileIndex;
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteAttributeString("GateGroup", GateGroup.ToString());
			writer.WriteEndElement();
		}
	}

	public class GateDefinition : ThingDefinition
	{
		public readonly GateGroups GateGroup;
		public CollisionTypes CollisionType = CollisionTypes.Wall;

		public GateDefinition(GateGroups gateGroup)
		{
			GateGroup = gateGroup;
		}

		public GateDefinition(GateGroups gateGroup, TileIndex tileIndex)
		{
			this.GateGroup = gateGroup;
			this.TileIndex = tileIndex;
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteAttributeString("GateGroup", GateGroup.ToString());
			writer.WriteAttributeString("CollisionType", CollisionType.ToString());
			writer.WriteEndElement();
		}

		public override string ToString()
		{
			return "Gate: " + GateGroup + ", " + CollisionType + ", " + GridPosition;
		}
	}

	public class PickupItemDefinition : ThingDefinition
	{
		public readonly VisibleItemTypes Type;
		public readonly int Value;

		public PickupItemDefinition(VisibleItemTypes type, MapGridPosition position, int val)
		{
			Type = type;
			GridPosition = position;
			Value = val;
		}

		public PickupItemDefinition(VisibleItemTypes type, int value)
		{
			Type = type;
			Value = value;
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteAttributeString("ItemType", Type.ToString());
			writer.WriteAttributeString("Value", Value.ToString());
			writer.WriteEndElement();
		}
	}
}
