/*
 * Defines a monster spawner placed on the map: which creature it produces, how many, and how
 * often. These are written as attributes after the base position and tile. Setting MonsterType
 * also picks the spawner's tile, so the creature choice and its tile stay in step unless TileIndex
 * is assigned afterwards.
 */
using System.Xml;

namespace Renrorio.MapData
{
	public class SpawnerDefinition : ThingDefinition
	{
		private CreatureTypes _monsterType;
		public CreatureTypes MonsterType
		{
			get { return _monsterType; }
			set
			{
				_monsterType = value;
				// Each creature family shares one tile whose second coordinate is 5; for example,
				// every rat variant gets (3, 5) and every bat variant gets (6, 5). Any creature
				// not listed falls to (0, 5).
				switch (MonsterType)
				{
					case CreatureTypes.Rat:
					case CreatureTypes.BossRat:
					case CreatureTypes.ScaryRat:
					case CreatureTypes.ScorpionRat:
						TileIndex = new TileIndex(3, 5);
						break;
					case CreatureTypes.Bat:
					case CreatureTypes.BossBat:
					case CreatureTypes.ScaryBat:
					case CreatureTypes.MotherBat:
						TileIndex = new TileIndex(6, 5);
						break;
					case CreatureTypes.Zombie:
					case CreatureTypes.BossZombie:
					case CreatureTypes.ScaryZombie:
					case CreatureTypes.SeekerZombie:
						TileIndex = new TileIndex(9, 5);
						break;
					case CreatureTypes.Reaper:
					case CreatureTypes.BossReaper:
					case CreatureTypes.ScaryReaper:
					case CreatureTypes.MimicReaper:
						TileIndex = new TileIndex(12, 5);
						break;
					case CreatureTypes.Merchant:
						TileIndex = new TileIndex(2, 5);
						break;
					default:
						TileIndex = new TileIndex(0, 5);
						break;
				}
			}
		}
		public int TotalMonsters;
		public int SpawnInterval;

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteAttributeString("MonsterType", _monsterType.ToString());
			writer.WriteAttributeString("TotalMonsters", TotalMonsters.ToString());
			writer.WriteAttributeString("SpawnInterval", SpawnInterval.ToString());
			// This closes the element opened by the base WriteXml, so the base call must come
			// before these attributes.
			writer.WriteEndElement();
		}

		public SpawnerDefinition(CreatureTypes monsterType, int totalMonsters, int spawnInterval, TileIndex tileIndex)
		{
			MonsterType = monsterType;
			TotalMonsters = totalMonsters;
			SpawnInterval = spawnInterval;
		}

		public SpawnerDefinition()
		{
			MonsterType = CreatureTypes.Zombie;
			TotalMonsters = 1;
			SpawnInterval = 60;

			// Only this constructor sets a position, placing a new default spawner at the grid
			// origin.
			GridPosition = new MapGridPosition(0, 0);
		}

		public object Clone()
		{
			return new SpawnerDefinition(MonsterType, TotalMonsters, SpawnInterval, TileIndex);
		}

		public override string ToString()
		{
			return "MonsterType: " + MonsterType + ", Total: " + TotalMonsters + ", Interval: " + SpawnInterval;
		}
	}
}
